/*
 * Collects anti-virus report data from workstations through console tasks and turns it into an XML
 * and an HTML report stored by the console's report manager. GenerateReport enqueues one report
 * task per eligible console and counts it. OnTaskEvent receives each completion, copies the
 * per-workstation ReportDataInfo lists into a shared list, and calls FinishReport once as many
 * events have arrived as tasks were added. FinishReport wraps the ReportGenerationArgs settings in
 * an OverallReportInfo, builds the XML with CreateReportXml, transforms it with a cached XSLT in
 * ParseXmlToHtml, and checks both files plus images into the report. The counters and the
 * collected list are then reset so the instance can run another report.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using Obvilix.Console.SDK;
using System.Security;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Settings for one report run, set by the caller through ReportGenArgs and read by
    /// FinishReport. The date range becomes the summary range, ReportsType picks the subtitle,
    /// IsGlobalReport picks the summary layout, and XsltFilePath must be non-null for any files to
    /// be stored.
    /// </summary>
    [Serializable]
    public class ReportGenerationArgs
    {
        public List<WorkstationInfo> workstations;
        public bool GetAllWorkstations;
        private DateTime m_dtFrom;
        private DateTime m_dtTo;
        private ReportId m_reportId;
        private String m_reportName;
        /// <summary>
        /// Public so FinishReport can pass it by ref to CheckinReport; the ReportInfo property
        /// wraps this same field.
        /// </summary>
        public ReportInfo m_reportInfo;
        private ActionId m_reportType;
        private bool m_bIsGlobalReport;
        private int m_iNoOfWks;
        private string m_strXsltFilePath;

        public string XsltFilePath
        {
          get { return m_strXsltFilePath; }
          set { m_strXsltFilePath = value; }
        }

        public int NumOfWks
        {
          get { return m_iNoOfWks; }
          set { m_iNoOfWks = value; }
        }
        public DateTime DateFrom
        {
          get { return m_dtFrom; }
          set { m_dtFrom = value; }
        }

        public DateTime DateTo
        {
          get { return m_dtTo; }
          set { m_dtTo = value; }
        }

        public ReportId ReportId
        {
          get { return m_reportId; }
          set { m_reportId = value; }
        }

        public string ReportName
        {

          get { return m_reportName; }
          set { m_reportName = value; }
        }

        public ReportInfo ReportInfo
        {
          get { return m_reportInfo; }
          set { m_reportInfo = value; }
        }

        public ActionId ReportsType
        {
          get { return m_reportType; }
          set { m_reportType = value; }
        }

        public bool IsGlobalReport
        {
          get { return m_bIsGlobalReport; }
          set { m_bIsGlobalReport = value; }
        }
    }


    class SystemEventInfo
    {
      public String m_EventDate;
      public String m_SubSystem;
      public String m_Description;

      public SystemEventInfo()
      {
      }
    }

    class ReportDetailInfo
    {
        public String m_EventDate;
        public String m_AttachmentName;
        public String m_ActionTaken;
        public String m_RiskName;
        public String m_RiskCategory;
        public String m_EventType;
        public String m_MonitorType; 
        public String m_ApplicationPath;
        public String m_RiskLevel;
        public String m_QuantineBy;

        public ReportDetailInfo()
        {
        }
    }

    class ThreatInfo
    {
      public String m_ThreatName;
      public String m_FileName;
      public String m_OriginalLocation;
      public String m_PolicyName;
      public String m_ThreatCatagory;
      public String m_LastScan;
      public int m_NumOccurrence;

      public ThreatInfo()
      {
      }
    };

    class FirewallDailyNetworkActivityInfo
    {
      public string m_EventDate;
      public string m_Policy;
      public UInt64 m_ICMPIn;
      public UInt64 m_ICMPOut;
      public UInt64 m_UDPIn;
      public UInt64 m_UDPOut;
      public UInt64 m_TCPIn;
      public UInt64 m_TCPOut;
      public UInt64 m_OtherIn;
      public UInt64 m_OtherOut;

      public FirewallDailyNetworkActivityInfo()
      {
        m_ICMPIn = 0;
        m_ICMPOut = 0;
        m_UDPIn = 0;
        m_UDPOut = 0;
        m_TCPIn = 0;
        m_TCPOut = 0;
        m_OtherIn = 0;
        m_OtherOut = 0;
      }
    }

    class LastScanInfo
    {
      public String m_ScanEngineVersion;
      public int m_ThreatCount;
      public int m_ProcessRisks;
      public int m_RegistryRisks;
      public int m_FileRisks;
      public int m_DeletedThreatCount;
      public int m_QrnthratCount;
    }


    /// <summary>
    /// Report data structures
    /// </summary>
    [Serializable]
    public class ReportDataInfo
    {
      //A. For the fields used by both Top-Infected Machine Report and Threat Detection Report
      //1. for Top-Infected Machine Report (the first part of this report),
      //the fields defined here are used to record the workstation's information
      //and its machine-based infection-status
      public String WksGuid;
      //The date-time range that define the scope of scanning activities we are concerned with
      public DateTime timeWindowEnd = OverallReportInfo.timeWindowEnd_Default;
      public DateTime timeWindowStart = OverallReportInfo.timeWindowStart_Default;

      //2. for Threat Detection Report (the second part of this report)
      //the fields defined here will be used along with reportDataItem
      //to record what threats have been detected on a give workstation(specified by "WksGuid")
      public string WksReportHeader = "";
      public string WksReportFooter = "";

      //This list can be shared by both Top-Infected Machines Report and Threats Detection Report
      //but they mean very different things
      private List<ReportData> listReportDataItem = new System.Collections.Generic.List<ReportData>();
      /// <summary>
      /// CreateReportXml writes each ReportData in list order as its header, then its items, then
      /// its footer.
      /// </summary>
      public List<ReportData> ListReportDataItem
      {
        get { return listReportDataItem; }
        set { listReportDataItem = value; }
      }

    }

    //B.For the fields used by Threat Detection Report only
    [Serializable]
    public class ReportData
    {
      //Part 1- the info (from reportDataItemHeader to reportDataItemFooter)
      //   collectively it records all info about a particular threat detected
      //   on a particular workstation
      public string ReportItemHeader
      {
        get { return WksReportItemHeader; } 
        set { WksReportItemHeader = value;} 
      }

      private string WksReportItemHeader = "";
      
      //the set of separate, independency items-i.e., the set of lines in the
      //report with name and parameters 
      public List<string> listReportItem = new List<string>();      

      public string ReportItemFooter
      {
        get { return WksReportItemFooter; }
        set { WksReportItemFooter = value; }
      }
      private string WksReportItemFooter = "";
    }

    /// <summary>
    /// Report-wide settings that FinishReport fills from ReportGenerationArgs and that
    /// CreateReportXml reads to write the title, summary box and the collected per-workstation data
    /// held in Reports.
    /// </summary>
    class OverallReportInfo
    {
      // time window of the report, defaulting to the widest possible range
      internal static readonly DateTime timeWindowEnd_Default = DateTime.MaxValue;
      internal static readonly DateTime timeWindowStart_Default = DateTime.MinValue;

      internal DateTime timeWindowEnd = timeWindowEnd_Default;
      internal DateTime timeWindowStart = timeWindowStart_Default;

      internal DateTime creationDateTime = DateTime.MinValue;
      internal string reportName = "";
      public string commentToGoInXml;

      private ActionId m_ActionType;
      private bool m_IsGlobalReport;

      public bool IsGlobalReport
      {
        get { return m_IsGlobalReport; }
        set { m_IsGlobalReport = value; }
      }

      public ActionId ReportsType
      {
        get { return m_ActionType; }
        set { m_ActionType = value; }
      }  

      private List<ReportDataInfo> m_allReports = new System.Collections.Generic.List<ReportDataInfo>();
      public List<ReportDataInfo> Reports
      {
          get { return m_allReports; }
          set { lock (m_allReports) { m_allReports = value; } }
      }
    }

  /// <summary>
  /// An instance needs OwnerConsole or CoreConsoleMultiServer set before GenerateReport. As an
  /// ITaskEventSubscriber it gets task completions back through OnTaskEvent.
  /// </summary>
  class ServerBasedAVReport : ITaskEventSubscriber
  {
    private ICoreConsole m_console;
    private ICoreConsoleMultiServer m_coreConsoleMultiServer;
    
    private ReportGenerationArgs m_ReportGenArgs;

    /// <summary>
    /// Set by OnReportCancelled. FinishReport checks it before building the XML and again
    /// afterwards, so a cancel that arrives while the XML is being built still stops the files from
    /// being stored.
    /// </summary>
    private bool m_bReportHasBeenCancelled;


    /// management data structure
    private List<ReportDataInfo> m_listReportDataInfo = new List<ReportDataInfo>();    
    /// <summary>
    /// Number of tasks enqueued by AddReportTask. OnTaskEvent compares its own call count with it
    /// to tell when the last task has reported. Example: two servers get one task each, so the
    /// count is 2 and FinishReport runs on the second event.
    /// </summary>
    private int m_tasksAddedCount;
    private int m_onTaskEventCount;
    /// <summary>
    /// Workstations whose action result carried report data; FinishReport passes it on as the
    /// workstation count shown in non-global summaries.
    /// </summary>
    private int m_iSucceedWksCount;


    /// <summary>
    /// m_iSucceedWksCount and the cancel flag keep their default values, zero and false.
    /// </summary>
    public ServerBasedAVReport()
    {
      m_ReportGenArgs = new ReportGenerationArgs();
      m_tasksAddedCount = 0;
      m_onTaskEventCount = 0;   
    }

    public ReportGenerationArgs ReportGenArgs
    {
        get { return m_ReportGenArgs; }
        set { m_ReportGenArgs = value; }
    }

    /// <summary>
    /// Adds every file in the shared anti-virus Images folder to the report under .\Images\. If the
    /// folder does not exist, GetFiles throws and the catch in FinishReport handles the exception.
    /// </summary>
    private void AddImagesForReports(ICoreConsole console, ReportId reportId)
    {
      string xslTranformDetPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                      @"\Obvilix\Obvilix Core 3\Loadins\Anti-Virus 4\Images\";
      DirectoryInfo imageInfo = new DirectoryInfo(xslTranformDetPath);
      FileInfo[] imageFileList = imageInfo.GetFiles();
      foreach (FileInfo imageFile in imageFileList)
      {
        console.ReportManager.AddFile(reportId, imageFile.FullName, ".\\Images\\");
      }

    }

    /// <summary>
    /// With a multi-server connection, one task is added on each connected console that has the
    /// anti-virus product; otherwise a single task goes to OwnerConsole. Every console gets the
    /// same parameters and workstation selection.
    /// </summary>
    public void GenerateReport(Obvilix.Console.SDK.TaskActionParams param, TaskWorkstations selectedWorkstations)
    {
      // generate report
      if (m_coreConsoleMultiServer != null)
      {
        foreach (ICoreConsole console in m_coreConsoleMultiServer.CurrentServerConnections)
        {
          if (console.HasVelmeto(AntiVirusConstants.ProductId))
          {
            AddReportTask(console, param, selectedWorkstations);
          }
        }
      }
      else
      {
          AddReportTask(OwnerConsole, param, selectedWorkstations);
      }

    }

    /// <summary>
    /// Creates a run-now task that shows progress and results and has report behaviour. When the
    /// factory returns null, nothing is counted, so m_tasksAddedCount only includes tasks that were
    /// actually created.
    /// </summary>
    private void AddReportTask(ICoreConsole console, TaskActionParams taskConfiguration, TaskWorkstations taskWks)
    {
      Task task = console.TaskProcessor.Factory.CreateTask(taskConfiguration, taskWks, ETaskTense.RunNow);
      if (task == null) return;
      task.DisplayOptions = EDisplayOptions.ProgressAndResults;
      task.Behaviour = ActionBehaviour.CreateReportActionBehaviour();
      // The subscription is registered before EnqueueTask, so it is already in place when the task
      // can start running.
      console.TaskProcessor.SubscribeToTaskEvents(task.Id, ETaskEventType.eTaskCompleted, this);
      m_tasksAddedCount++;
      console.TaskProcessor.EnqueueTask(task);
    }

    /// <summary>
    /// Returns at once on a null list. Otherwise it marks the report as being filled and, unless
    /// cancelled, builds the XML. Only when XsltFilePath is set does it produce the HTML, store
    /// both files, finalize the report and select its node. Any exception is caught and written to
    /// standard error.
    /// </summary>
    protected virtual void FinishReport(ICoreConsole console, ReportGenerationArgs reportGenArgs,
      List<ReportDataInfo> listReportDataInfo, int numberOfWks)
    {

      if (listReportDataInfo == null)
      {
        return;
      }
       
      try
      {
        // This status is set before the cancel check, so a cancelled run still gets it.
        console.UpdateReportStatus(reportGenArgs.ReportId, ReportStatus.eBeingFilled);
        OverallReportInfo reportInfo = new OverallReportInfo();

        reportInfo.reportName = reportGenArgs.ReportName;
        reportInfo.creationDateTime = DateTime.Now;
        reportInfo.timeWindowStart = reportGenArgs.DateFrom;
        reportInfo.timeWindowEnd = reportGenArgs.DateTo;
        reportInfo.ReportsType = reportGenArgs.ReportsType;
        reportInfo.IsGlobalReport = reportGenArgs.IsGlobalReport;


        if (!m_bReportHasBeenCancelled)
        {
          String commentToGoInXml = AntiVirusResourceMgr.GetString("tag_rep_ReportComment"); ;

          reportInfo.commentToGoInXml = commentToGoInXml;
          reportInfo.Reports = listReportDataInfo;
          // The XML is built from all collected entries; numberOfWks appears only in non-global
          // summaries.
          MemoryStream xmlReport = CreateReportXml(console, reportInfo, numberOfWks);
          if (xmlReport != null && xmlReport.Length > 0 &&
              !m_bReportHasBeenCancelled)
          {
            // Without an XSLT path nothing is transformed or stored, and the report is not
            // finalized.
            if (reportGenArgs.XsltFilePath != null)
            {
              // add raw data
              string xmlStringFormat = "";
              string htmlStringFormat = "";
              {
                // code comments:
                //Here we materialize the two MemoryStream objects [xmlReport and htmlView]
                //into two Strings for automatic disposal.
                //Note: the xmlReport and htmlView themselves wouldn't have the chance for automatic disposal,
                //even if we have [using] there.
                MemoryStream htmlView = ParseXmlToHtml(xmlReport, reportGenArgs.XsltFilePath);
                // The transform moved the stream's position, so it is rewound before the XML text
                // is read back.
                xmlReport.Seek(0, SeekOrigin.Begin);
                using (StreamReader sr = new StreamReader(xmlReport))
                {
                  xmlStringFormat = sr.ReadToEnd();
                }

                // Rewinding makes ReadToEnd return the HTML from its first byte.
                htmlView.Seek(0, SeekOrigin.Begin);
                using (StreamReader sr2 = new StreamReader(htmlView))
                {
                  htmlStringFormat = sr2.ReadToEnd();
                }

              }

              // CheckinReport takes its argument by ref, which is why the field is passed here: a
              // property cannot be passed by ref.
              console.ReportManager.CheckinReport(ref reportGenArgs.m_reportInfo, true);
              reportGenArgs.ReportInfo.RawDataFilename = reportGenArgs.ReportName + ".xml";
              reportGenArgs.ReportInfo.BaseHtmlFilename = reportGenArgs.ReportName + ".htm";
              String beginString = "";
              if (reportGenArgs.m_reportInfo.BaseHtmlFilename.Length > 0)
              {
                beginString = m_ReportGenArgs.m_reportInfo.BaseHtmlFilename;
                // Drops the last four characters, the ".htm" extension set just above. For
                // example, "Weekly.htm" becomes "Weekly", so the stored files are "\Weekly.xml"
                // and "\Weekly.htm".
                beginString = beginString.Substring(0, beginString.Length - 4);
              }
              else
              {
                beginString = reportGenArgs.ReportName;
              }
              console.ReportManager.AddFileContents(reportGenArgs.ReportId, xmlStringFormat, "\\" + beginString + ".xml");
              console.ReportManager.AddFileContents(reportGenArgs.ReportId, htmlStringFormat, "\\" + beginString + ".htm");

              console.ReportManager.UpdateReportInfo(reportGenArgs.ReportInfo);
              AddImagesForReports(console, reportGenArgs.ReportId);

              // FinalizeReport runs after all file contents, the info update and the images have
              // been added.
              console.FinalizeReport(reportGenArgs.ReportId);

              //select report node
              foreach (IConsoleScopeNode child in console.GetConsoleScopeNode(ConsoleNode.ReportsNode).ScopeNodeChildren)
              {
                // Selects the first reports-tree child whose display name equals the report name;
                // if none matches, nothing is selected.
                if (child.DisplayName.Equals(reportGenArgs.ReportName))
                {
                  console.SelectScopeNode(child);
                  break;
                }
              }

            }
            
          }
        }
      }
      catch (Exception DBGe)
      {
        System.Console.Error.WriteLine("DBG " + DBGe);
      }

    }


    /// <summary>
    /// Transforms the XML stream with the XSLT at xsltFileName into a new MemoryStream. Every
    /// exception from loading or transforming is caught, and the stream is returned with whatever
    /// output was written, which may be none.
    /// </summary>
    internal MemoryStream ParseXmlToHtml(Stream xmlReport, String xsltFileName)
    {
      XslCompiledTransform xslTransform = null;

      MemoryStream htmlView = new MemoryStream();

      // write the outputhtml from the view.xslt onto memorystream
      XmlWriter htmlViewWriter = XmlWriter.Create(htmlView);
      try
      {
        // Compiled transforms are kept in the static cache keyed by path, so each XSLT file is
        // loaded once and every later report in any instance reuses it. A file that changes on
        // disk is not reloaded.
        if (s_xslTransformsCache.ContainsKey(xsltFileName))
        {
          xslTransform = s_xslTransformsCache[xsltFileName];
        }
        else
        {
          xslTransform = new XslCompiledTransform();
          xslTransform.Load(xsltFileName);
          s_xslTransformsCache.Add(xsltFileName, xslTransform);
        }

        // The stream arrives with its position at the end of what CreateReportXml wrote, so it is
        // rewound before the reader starts.
        xmlReport.Seek(0, SeekOrigin.Begin);
        XmlReader reader = XmlReader.Create(xmlReport);
        xslTransform.Transform(reader, htmlViewWriter);
      }
      catch (ArgumentNullException)
      {
      }
      catch (XsltException)
      {
      }
      catch (FileNotFoundException)
      {
      }
      catch (DirectoryNotFoundException)
      {
      }
      catch (UriFormatException)
      {
      }
      catch (XmlException)
      {
      }
      catch (Exception)
      {
      }

      return htmlView;
    }


    /// <summary>
    /// Writes the whole report into a MemoryStream: a standalone XML declaration and a comment,
    /// then a reportXml root holding the title, subtitle and print label, a summary box, and the
    /// collected data as raw fragments between one shared header and footer. Argument,
    /// invalid-operation, IO and access errors show a message box, and the partly written stream is
    /// still returned; other exceptions reach the caller.
    /// </summary>
    public MemoryStream CreateReportXml(ICoreConsole console, OverallReportInfo reportInfo, int numberOfWks)
    {
      MemoryStream msReport = new MemoryStream();

      List<ReportDataInfo> allReports = reportInfo.Reports;

      string reportVersion = "1.0.1";
      XmlWriter xmlReport = null;
      try
      {
        xmlReport = XmlWriter.Create(msReport);
        // The true argument writes standalone="yes" in the XML declaration.
        xmlReport.WriteStartDocument(true);

        // insert comment, using reportComment variable
        xmlReport.WriteComment(reportInfo.commentToGoInXml);

        xmlReport.WriteStartElement("reportXml");
        xmlReport.WriteAttributeString("title", AntiVirusResourceMgr.GetString("tag_wlv_Report_Title"));
        xmlReport.WriteAttributeString("docVersion", reportVersion);

        xmlReport.WriteElementString("reportTitle", AntiVirusResourceMgr.GetString("tag_wlv_Report_Title"));
        // The subtitle depends on the report type; a type that matches none of these branches gets
        // no reportSubTitle element.
        if (reportInfo.ReportsType.Equals(AntiVirusConstants.antiVirusReport_InfectedMachines))
        {
          xmlReport.WriteElementString("reportSubTitle", AntiVirusResourceMgr.GetString("tag_wlv_GlobalRep_TopInfectedMachines"));
        }
        else if (reportInfo.ReportsType.Equals(AntiVirusConstants.antiVirusReport_ThreatDetections))
        {
          xmlReport.WriteElementString("reportSubTitle", AntiVirusResourceMgr.GetString("tag_wlv_GlobalRep_ThreatDetections"));
        }        
        else if (reportInfo.ReportsType.Equals(AntiVirusConstants.antiVirus_lastScan))
        {
          xmlReport.WriteElementString("reportSubTitle", AntiVirusResourceMgr.GetString("tag_Report_LastScan"));
        }
        else if (reportInfo.ReportsType.Equals(AntiVirusConstants.antiVirus_Quarantine))
        {
          xmlReport.WriteElementString("reportSubTitle", AntiVirusResourceMgr.GetString("tag_wlv_Rep_Quarantine"));
        }
        else if (reportInfo.ReportsType.Equals(AntiVirusConstants.antiVirus_scanHistory))
        {
          xmlReport.WriteElementString("reportSubTitle", AntiVirusResourceMgr.GetString("tag_wlv_Rep_ScanHistory"));
        }
        else if (reportInfo.ReportsType.Equals(AntiVirusConstants.antiVirus_threatsHistory))
        {
          xmlReport.WriteElementString("reportSubTitle", AntiVirusResourceMgr.GetString("tag_wlv_Rep_ActiveProtectionHistory"));
        }
        else if (reportInfo.ReportsType.Equals(AntiVirusConstants.antiVirus_wksDetatis))
        {
          xmlReport.WriteElementString("reportSubTitle", AntiVirusResourceMgr.GetString("tag_wlv_Rep_WksDetails"));
        }
        else if (reportInfo.ReportsType.Equals(AntiVirusConstants.antiVirus_FirewallDailyNetworkActivity))
        {
          xmlReport.WriteElementString("reportSubTitle", AntiVirusResourceMgr.GetString("tag_Rep_FirewallDailyNetworkActivity"));
        }
        xmlReport.WriteElementString("reportPrint", AntiVirusResourceMgr.GetString("tag_wlv_Report_PrintBtnText"));

      // create the report summary box
      xmlReport.WriteStartElement("reportSummary");
      // Global reports get a different summary title and, further down, no workstation count.
      if (reportInfo.IsGlobalReport)
      {
        xmlReport.WriteElementString("SummaryTitle", AntiVirusResourceMgr.GetString("tag_wlv_Rep_GlobalReportSummary"));
      }
      else
      {
        xmlReport.WriteElementString("SummaryTitle", AntiVirusResourceMgr.GetString("tag_wlv_Rep_WksReportSummary"));
      }
      xmlReport.WriteStartElement("SummaryInfo");

      xmlReport.WriteStartElement("SummaryDesc");
      xmlReport.WriteElementString("tagLabel", AntiVirusResourceMgr.GetString("tag_wlv_Rep_ReportName"));
      xmlReport.WriteElementString("Value", reportInfo.reportName);
      
      xmlReport.WriteEndElement();

      xmlReport.WriteStartElement("SummaryDesc");
      xmlReport.WriteElementString("tagLabel", AntiVirusResourceMgr.GetString("tag_wlv_Rep_ReportCreated"));
      xmlReport.WriteElementString("Value", DateTime.Now.ToString());
      xmlReport.WriteEndElement();

      xmlReport.WriteStartElement("SummaryDesc");
      xmlReport.WriteElementString("tagLabel", AntiVirusResourceMgr.GetString("tag_wlv_Rep_ReportRange"));
      // With the default window the text spans DateTime.MinValue to MaxValue, for example
      // "1/1/0001 - 12/31/9999" in a US culture.
      xmlReport.WriteElementString("Value", reportInfo.timeWindowStart.ToShortDateString()+ " - "
          + reportInfo.timeWindowEnd.ToShortDateString());
      
      xmlReport.WriteEndElement();
      
      if (!reportInfo.IsGlobalReport)
      {
        xmlReport.WriteStartElement("SummaryDesc");
        xmlReport.WriteElementString("tagLabel", AntiVirusResourceMgr.GetString("tag_wlv_Rep_NumOfWks"));
        xmlReport.WriteElementString("Value", numberOfWks.ToString());

        xmlReport.WriteEndElement();
      }

      // Closes SummaryInfo; the next line closes reportSummary.
      xmlReport.WriteEndElement();
      xmlReport.WriteEndElement();

      // The header and footer are taken from the first workstation that supplied non-empty ones,
      // and they wrap the items of all workstations.
      string reportStartHdr = GetWksReportHeader(allReports);

      // WriteRaw writes text without escaping or checking it. Headers, items and footers must
      // therefore already be well-formed markup that fits after reportSummary and before the
      // closing reportXml tag.
      xmlReport.WriteRaw(reportStartHdr);

        foreach(ReportDataInfo curAllInOneWksData in allReports)
        {
          List<ReportData> allItemsOnCurrentWks 
            = curAllInOneWksData.ListReportDataItem;
          
          //Write all items (all threat detections)
          //on current workstation, without header and footer
          for (int j = 0; j < allItemsOnCurrentWks.Count; j++)
          {
            ReportData curReportItemData
              = allItemsOnCurrentWks[j];

            xmlReport.WriteRaw(curReportItemData.ReportItemHeader);

            foreach ( string reportItemStr
              in curReportItemData.listReportItem)
            {
              xmlReport.WriteRaw(reportItemStr);
            }

            xmlReport.WriteRaw(curReportItemData.ReportItemFooter);
          }
        }

      	string reportEndFooter = GetWksReportFooter(allReports);
        xmlReport.WriteRaw(reportEndFooter);


        // Closes reportXml, the root element opened above.
        xmlReport.WriteEndElement();
      }
      catch (ArgumentException)
      {
        console.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_RepNoti_CommonErrorMsg"),
          AntiVirusResourceMgr.GetString("tag_RepNoti_DlgCaption"), MessageBoxButtons.OK,
          MessageBoxIcon.Error);
      }
      catch (InvalidOperationException)
      {
        console.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_RepNoti_CommonErrorMsg"),
          AntiVirusResourceMgr.GetString("tag_RepNoti_DlgCaption"), MessageBoxButtons.OK,
          MessageBoxIcon.Error);
      }
      catch (System.IO.IOException)
      {
        // Any IOException, including its subclasses, gets the path-or-name-too-long message.
        String szErrMsg = AntiVirusResourceMgr.GetString("tag_RepNoti_PathOrNameTooLong");
                    
            console.ShowMessageBox(szErrMsg,
          AntiVirusResourceMgr.GetString("tag_RepNoti_DlgCaption"), MessageBoxButtons.OK,
          MessageBoxIcon.Error);
      }
      catch (UnauthorizedAccessException)
      {
        console.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_RepNoti_AccessDenied"),
          AntiVirusResourceMgr.GetString("tag_RepNoti_DlgCaption"), MessageBoxButtons.OK,
          MessageBoxIcon.Error);
      }
      catch (SecurityException)
      {
        console.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_RepNoti_AccessDenied"),
          AntiVirusResourceMgr.GetString("tag_RepNoti_DlgCaption"), MessageBoxButtons.OK,
          MessageBoxIcon.Error);
      }finally
      {
        // Flush pushes buffered output into msReport. With the default settings of
        // XmlWriter.Create, Close leaves msReport open, so FinishReport can still seek in it and
        // read it.
        if (xmlReport != null)
        {
          xmlReport.Flush();
          xmlReport.Close();
        }
      }


      // The position is left at the end of the written data, so readers must seek back to the
      // start.
      return msReport;
    }

    /// <summary>
    /// Returns the first non-empty WksReportHeader in list order, or an empty string when none is
    /// set or the list is empty.
    /// </summary>
    private string GetWksReportHeader( List<ReportDataInfo> reportsDataInfo)
    {      
      string reportStartHdr = "";

      foreach(ReportDataInfo curReport in reportsDataInfo)
      {
        if(!string.IsNullOrEmpty(curReport.WksReportHeader))
        {
          reportStartHdr = curReport.WksReportHeader;
        	break;
        }
      }

      return reportStartHdr;
     
    }

    /// <summary>
    /// Same rule as GetWksReportHeader, applied to WksReportFooter.
    /// </summary>
    private string GetWksReportFooter(List<ReportDataInfo> reportsDataInfo)
    {       
      string reportEndFooter = "";	
	
	  foreach(ReportDataInfo curReport in reportsDataInfo)
      {
        if(!string.IsNullOrEmpty(curReport.WksReportFooter))
        {
          reportEndFooter = curReport.WksReportFooter;
        	break;
        }
      }

	  return reportEndFooter;
      
    }
    /// <summary>
    /// Only sets the flag that FinishReport checks.
    /// </summary>
    public void OnReportCancelled(object sender, ReportCancelledEventArgs args)
    {
      m_bReportHasBeenCancelled = true;
    }

    /// <summary>
    /// Reads threat fields from child elements of the document root; missing elements become empty
    /// strings, and m_NumOccurrence stays 0.
    /// </summary>
    private ThreatInfo GetThreatInfo(XmlDocument xmlData)
    {
      ThreatInfo threatInfo = new ThreatInfo();
      XmlElement doc = xmlData.DocumentElement;

      threatInfo.m_ThreatName    = GetInnerText(doc,"TNAME");
      threatInfo.m_ThreatCatagory   = GetInnerText(doc,"CATEGORY");
      threatInfo.m_OriginalLocation = GetInnerText(doc,"FPATH");
      // The file name is the text after the last '/': "c:/scan/a.exe" gives "a.exe". With no '/',
      // LastIndexOf returns -1, the start index becomes 0 and the whole path is kept; an empty
      // path gives an empty name.
      threatInfo.m_FileName      = threatInfo.m_OriginalLocation.Substring(threatInfo.m_OriginalLocation.LastIndexOf('/')+1);

      threatInfo.m_PolicyName    = GetInnerText(doc,"PNAME");
      threatInfo.m_LastScan      = GetInnerText(doc,"LSCAN");

      return threatInfo;
    }

    /// <summary>
    /// SelectSingleNode reads NodeName as an XPath expression relative to doc, so a plain name
    /// matches only a direct child, and the first such child is used.
    /// </summary>
    private string GetInnerText(XmlElement doc, string NodeName)
    {
      XmlNode node = doc.SelectSingleNode(NodeName);
      if(node == null)
      {
        return "";
      }
      return node.InnerText;
    }

    public ICoreConsole OwnerConsole
    {
        get { return m_console; }
        set { m_console = value; }
    }

    public ICoreConsoleMultiServer CoreConsoleMultiServer
    {
        get { return m_coreConsoleMultiServer; }
        set { m_coreConsoleMultiServer = value; }
    }

    /// <summary>
    /// Counts every call. On completion events it finds the console that knows the task and adds
    /// its workstation results. When the call count reaches the number of added tasks, the report
    /// is finished and all per-run state is reset for the next GenerateReport.
    /// </summary>
    public void OnTaskEvent(TaskId taskId, Task task, ETaskEventType taskEventType)
    {
      m_onTaskEventCount++;
      
      // eTaskCompleted is tested as a bit flag, so an event type that combines it with other flags
      // still counts as a completion.
      if (taskId != null && 
        0 < ((int)ETaskEventType.eTaskCompleted & (int)taskEventType))
      {
        if (m_coreConsoleMultiServer != null)
        {
            foreach (ICoreConsole console in m_coreConsoleMultiServer.CurrentServerConnections)
            {
                if (console.HasVelmeto(AntiVirusConstants.ProductId))
                {
                    //this console contains current task
                    TaskStatus taskStatus = console.TaskProcessor.GetTaskStatus(taskId);
                    // A non-null status marks the console that owns the task; the loop stops there
                    // so its results are added only once.
                    if (taskStatus != null)
                    {
                        AddReportData(taskStatus, taskId);
                        break; //break out of foreach
                    }
                }
            }
        }
        else
        {
            //single server
            TaskStatus taskStatus = m_console.TaskProcessor.GetTaskStatus(taskId);
            if (taskStatus != null)
            {
                AddReportData(taskStatus, taskId);
            }
        }
      }

      // Example: with three tasks added, the third call finishes the report, while calls one and
      // two only collect data.
      if (m_onTaskEventCount == m_tasksAddedCount)
      {
        // The report is written through m_console (OwnerConsole), also when the tasks ran on
        // several servers.
        FinishReport(m_console, m_ReportGenArgs, m_listReportDataInfo, m_iSucceedWksCount);
        m_onTaskEventCount = 0;
        m_tasksAddedCount = 0;
        m_iSucceedWksCount = 0;
        // Clear runs after FinishReport has used the list. OverallReportInfo.Reports was given
        // this same list object, not a copy.
        m_listReportDataInfo.Clear();
      }
    }

    /// <summary>
    /// Merges the ReportDataInfo entries of each workstation whose result is a
    /// GetReportActionResult with data; all other workstations are skipped and not counted.
    /// </summary>
    private void AddReportData(TaskStatus taskStatus, TaskId taskId)
    {
        WorkstationTaskStatusCollection workstationStatuses =
          taskStatus.Workstations.All;

        foreach (WorkstationTaskStatus workstationStatus in workstationStatuses)
        {
          ICoreActionResult iCoreActionResult = workstationStatus.ActionResult;
          GetReportActionResult reportActionResult = iCoreActionResult as GetReportActionResult;
          if (reportActionResult == null || reportActionResult.ReportDataInfo == null)
          {
            continue;
          }
          m_listReportDataInfo.AddRange(reportActionResult.ReportDataInfo);
          // Adds one per workstation, however many entries AddRange appended.
          m_iSucceedWksCount++;
        }

    }

    // cache the file as we open it per session since it wont change
    private static Dictionary<String, XslCompiledTransform> s_xslTransformsCache = new Dictionary<string, XslCompiledTransform>();
  }
}
