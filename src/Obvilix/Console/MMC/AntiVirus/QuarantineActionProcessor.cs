using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Obvilix.Console.SDK;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    class QuarantineActionParams : TaskActionParams
    {
        protected string m_OptionalParamString;

        #region ctor & cctor
        public QuarantineActionParams(ActionId actionId)
            : base(actionId)
        {
        }

        public QuarantineActionParams(QuarantineActionParams src)
            : base(src)
        {
            m_OptionalParamString = src.OptionalParamString;
        }

        public override TaskActionParams Clone()
        {
            return new QuarantineActionParams(this);
        }
        public string OptionalParamString
        {
            get { return m_OptionalParamString; }
            set { m_OptionalParamString = value; }
        }

        #endregion ctor & cctor


    }
    class QuarantineActionProcessor : ActionProcessor
    {
        
        private ActionId m_thisActionId;
        private Tracing m_Tracer;
        
        public QuarantineActionProcessor(ActionId actionId, INetworkCommunication netComm)
            : base(netComm)
        {
            m_thisActionId = actionId;
            m_Tracer = new Tracing("Anti Virus", "QuarantineActionProcessor");
        }

        #region overrides

        public override void ProcessActionThreadProc(object actionThreadProcInfo)
        {
            ActionThreadProcInfo threadProcInfo = (ActionThreadProcInfo)actionThreadProcInfo;
            TaskActionResult taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);

            QuarantineActionParams actionParams = (QuarantineActionParams)threadProcInfo.TaskActionParams;

            if (actionParams.ActionId.Equals(AntiVirusConstants.antiVirusViewQuarantine))
            {
                taskActionResult = this.GetQuarantineItemsInfo(threadProcInfo);
            }
            else if (actionParams.ActionId.Equals(AntiVirusConstants.antiVirusGetQuarantineItemDetails))
            {
                taskActionResult = this.GetQuarantineItemDetails(threadProcInfo);
            }
            else if (actionParams.ActionId.Equals(AntiVirusConstants.antiVirusDeleteQuarantineItems)
                || actionParams.ActionId.Equals(AntiVirusConstants.antiVirusRestoreQuarantineItems))
            {
                taskActionResult = this.PerformQuarantineAction(threadProcInfo);
            }
            else
            {
                taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.invalid);
            }

            threadProcInfo.Done(taskActionResult);
        }

        /// <summary>
        /// geting Task action result of quarantine Items.
        /// </summary>
        /// <param name="threadProcInfo"></param>
        /// <returns></returns>
        private TaskActionResult GetQuarantineItemsInfo(ActionThreadProcInfo threadProcInfo)
        {
            TaskActionResult taskActionResult = new QuarantineActionResult(AntiVirusActionFailureCode.no_failure);
            // invoke remote method
            object[] outParams;
           

            if (NetComm != null)
            {
                
                CommunicationResult invokeWorkstationMethodResult = NetComm.InvokeRemoteMethod
                                                                     (threadProcInfo.WorkstationId, threadProcInfo.ConnectionInfo, 
                                                                     "root\\Obvilix|AntiVirusBD_v1|", 
                                                                     "GetQuarantineItemsInfo",
                                                                     null, out outParams);

                if (invokeWorkstationMethodResult.Failed)
                {
                    taskActionResult = TaskActionResult.CreateTaskCommunicationResult(invokeWorkstationMethodResult);
                }
                else
                {
                    taskActionResult = GetTaskActionResultFromResultCode(outParams);

                    if (taskActionResult.Succeeded)
                    { 
                        QuarantineActionResult quarantineActResult = new QuarantineActionResult(
                                                                     AntiVirusActionFailureCode.no_failure);
                        String quarantineInfoXml = (String)NetComm.RetrieveParamValue(outParams, "QuarantineItems");

                        quarantineActResult.QuarantineItems.FromXML(quarantineInfoXml);
                        taskActionResult = quarantineActResult;
                    }
                }
                
            }
            return taskActionResult;
        }

        /// <summary>
        /// geting Task action result of single quarantine Item.
        /// </summary>
        /// <param name="threadProcInfo"></param>
        /// <returns></returns>
        private TaskActionResult GetQuarantineItemDetails(ActionThreadProcInfo threadProcInfo)
        {
            TaskActionResult taskActionResult = new QuarantineActionResult(AntiVirusActionFailureCode.no_failure);
            // invoke remote method
            object[] outParams;
            QuarantineActionParams actionParams = (QuarantineActionParams)threadProcInfo.TaskActionParams;      


            if (NetComm != null)
            {
                object[] inputParams = new object[] { "QRNId", "string", actionParams.OptionalParamString };
                CommunicationResult invokeWorkstationMethodResult = NetComm.InvokeRemoteMethod
                                                                    (threadProcInfo.WorkstationId, threadProcInfo.ConnectionInfo, 
                                                                    "root\\Obvilix|AntiVirusBD_v1|", 
                                                                    "GetQuarantineItemDetails",
                                                                    inputParams, out outParams);

                if (invokeWorkstationMethodResult.Failed)
                {
                    taskActionResult = TaskActionResult.CreateTaskCommunicationResult(invokeWorkstationMethodResult);
                }
                else
                {
                    taskActionResult = GetTaskActionResultFromResultCode(outParams);                    
                    if (taskActionResult.Succeeded)
                    {
                        QuarantineActionResult quarantineActResult = new QuarantineActionResult(
                                                                     AntiVirusActionFailureCode.no_failure);
                        String quarantineInfoXml = (String)NetComm.RetrieveParamValue(outParams, "ThreatDetailsXML");
                        quarantineActResult.ThreatsDetailsInfo = quarantineActResult.BreakString(quarantineInfoXml);
                        taskActionResult = quarantineActResult;
                    }
                }

            }
            return taskActionResult;
        }
        
        /// <summary>
        /// performing quarantine actions - actions are Delete quarantine or Restore quarantine
        /// </summary>
        /// <param name="threadProcInfo"></param>
        /// <returns></returns>
        private TaskActionResult PerformQuarantineAction(ActionThreadProcInfo threadProcInfo)
        {
            TaskActionResult taskActionResult = new QuarantineActionResult(AntiVirusActionFailureCode.no_failure);
            // invoke remote method
            object[] outParams;
            QuarantineActionParams actionParams = (QuarantineActionParams)threadProcInfo.TaskActionParams;


            if (NetComm != null)
            {
                object[] inputParams = new object[] { "ThreatsInfoXml", "string", actionParams.OptionalParamString };
                CommunicationResult invokeWorkstationMethodResult = NetComm.InvokeRemoteMethod
                                                                    (threadProcInfo.WorkstationId, threadProcInfo.ConnectionInfo, 
                                                                     "root\\Obvilix|AntiVirusBD_v1|",
                                                                     "PerformQuarantineAction",
                                                                     inputParams, out outParams);

                if (invokeWorkstationMethodResult.Failed)
                {
                    taskActionResult = TaskActionResult.CreateTaskCommunicationResult(invokeWorkstationMethodResult);
                }
                else
                {
                    taskActionResult = GetTaskActionResultFromResultCode(outParams);
                }

            }
            return taskActionResult;
        }

        public override ActionId ActionId
        {
            get { return m_thisActionId; }
        }

        private TaskActionResult GetTaskActionResultFromResultCode(object[] objArray)
        {
            TaskActionResult taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);

            int resultCode = -1;
            if(objArray != null && objArray.Length > 0)
            {
                object returnValue = NetComm.RetrieveParamValue(
                                 objArray, "ReturnValue");
                
                resultCode = (int)NetComm.RetrieveParamValue(
                                 objArray, "ResultCode");
                if (returnValue != null)
                {
                    switch (resultCode)
                    {
                        case (int)eServiceOperationStatus.ospsNoError:
                            if((int)returnValue != 1)
                            {
                                taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
                            }
                            else
                            {
                                taskActionResult = new QuarantineActionResult(AntiVirusActionFailureCode.no_failure);
                            }
                           
                            break;
                        case (int)eServiceOperationStatus.ospsThreatDefsUpdateInProgress:
                            taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.errorThreatDefsUpdateInProgress);
                            break;
                        case (int)eServiceOperationStatus.ospsScanInProgress:
                            taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.errorActionNotAllowedScanInProgress);
                            break;
                        case (int)eServiceOperationStatus.ospsFixNowInProgress:
                            taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.errorFixNowInProgress);
                            break;
                        case (int)eServiceOperationStatus.ospsQuarantineFailed:
                            taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.error_Quarantine_Failed);
                            break;
                        default:
                            taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
                            break;
                    }
                }
            }

            return taskActionResult;
        }

        #endregion overrides
    }

    /// <summary>
    /// TaskActionResult for View Quarantine. View Quarantine action results are XML serialized
    /// </summary>

    [Serializable]
    class QuarantineActionResult : AntiVirusActionResult
    {
      
        private QuarantineItems m_QuarantineItems;
        private string m_QuarantineItemInfoXml;
        private List<String> m_detailsInfo;
        private int m_resultCode;

        public QuarantineActionResult()
        {
            m_resultCode = 0;
            m_QuarantineItems = new QuarantineItems();
        }
        public QuarantineActionResult(AntiVirusActionFailureCode resultCode)
            : base(resultCode)
        {
            m_resultCode = (int)resultCode;
            m_QuarantineItems = new QuarantineItems();
            m_detailsInfo = new List<string>();
        }

        public QuarantineActionResult(QuarantineActionResult src)
            :base(src)
        {
             m_resultCode = src.ResultCode;
             m_QuarantineItems = src.QuarantineItems;
             m_QuarantineItemInfoXml = src.QuarantineItemInfoXml;
             m_detailsInfo = src.ThreatsDetailsInfo;
        }
       


        public QuarantineItems QuarantineItems
        {
            get { return m_QuarantineItems; }
            set {m_QuarantineItems = value;}
        }

        public string QuarantineItemInfoXml
        {
            get { return m_QuarantineItemInfoXml;}
            set {m_QuarantineItemInfoXml = value;}
        }

        public void FromXml(string qItemsInfoXml)
        {
        }

        public override string FailureMessage
        {
            get 
            {
                AntiVirusActionFailureCode resultCode = (AntiVirusActionFailureCode)m_resultCode;

                System.ComponentModel.DescriptionAttribute[] attributes = (System.ComponentModel.DescriptionAttribute[])
                    resultCode.GetType().GetField(resultCode.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                if (attributes.Length <= 0)
                    return resultCode.ToString();

                return AntiVirusResourceMgr.GetString(attributes[0].Description);
            }
        }

        public override int ResultCode
        {
            get { return (int)m_resultCode; }
        }

        public override bool Succeeded
        {
            get
            {
                return ((AntiVirusActionFailureCode)m_resultCode == AntiVirusActionFailureCode.no_failure);
            }
        }

        /// <summary>
        /// The parameter holds the List of string which hold the Quarantine Threat Details
        /// </summary>
        public List<String> ThreatsDetailsInfo
        {
            get { return m_detailsInfo;}
            set {m_detailsInfo = value;}
        }
        public override TaskActionResult Clone()
        {
            return new QuarantineActionResult(this);
        }


        /// <summary>
        /// break the big string data received from agents to chunk
        /// this is needed in order to support .net 2.0 (as did not have 
        /// data segmentation classes for WMI return values). 
        /// </summary>
        /// <param name="inHugeString">Just raw string to seperate into chunks</param>
        /// <returns></returns>
        public List<String> BreakString(String inHugeString)
        {
            Int32 chunkSize = 60000;
            Int32 stringSize = 0;
            List<String> outList = new List<string>();

            if (!String.IsNullOrEmpty(inHugeString))
                stringSize = inHugeString.Length;
            else
            {
                outList.Add(inHugeString);
                return outList;
            }
                
            if (stringSize < chunkSize)
            {
                outList.Add(inHugeString);
                return outList;
            }
            else
            {
                int index = 0;
                while (index < stringSize)
                {
                    if (index + chunkSize > stringSize)
                        chunkSize = stringSize - index;
                    String aObject = inHugeString.Substring(index, chunkSize);
                    outList.Add(aObject);
                    index = index + chunkSize;
                }
                return outList;
            }
        }


        /// <summary>
        /// the original XML is chopped into few parts
        /// and a whole thing is resumed in console in this method for future use.
        /// </summary>
        /// <param name="strLst">List of string. is the chopped XML</param>
        /// <returns></returns>
        public String GetCombinedString(List<String> strLst)
        {
            String wholeXmlString = "";
            foreach (String xmlString in strLst)
            {
                wholeXmlString = wholeXmlString + xmlString;
            }

            wholeXmlString =AddSomelocalizationInfoNode(wholeXmlString);

            return wholeXmlString;
        }
 private String AddSomelocalizationInfoNode(String s)
        {
            Int32 level = 0;
            //get config string and load into string
            System.Xml.XmlDocument ConfigXmlDoc = new System.Xml.XmlDocument();
            ConfigXmlDoc.XmlResolver = null;
            ConfigXmlDoc.LoadXml(s);
            System.Xml.XmlNode rootNode = ConfigXmlDoc.DocumentElement;
            AddNodeAfterSpecifiedNode("LRiskName", AntiVirusResourceMgr.GetString("tag_ViewQREventDetail_Report_RiskName"), ConfigXmlDoc);
            AddNodeAfterSpecifiedNode("LSource", AntiVirusResourceMgr.GetString("tag_ViewQREventDetail_Report_Source"), ConfigXmlDoc);
            AddNodeAfterSpecifiedNode("LQuarantineDatetime", AntiVirusResourceMgr.GetString("tag_ViewQREventDetail_Report_QRDateTime"), ConfigXmlDoc);
            AddNodeAfterSpecifiedNode("LRiskLevel", AntiVirusResourceMgr.GetString("tag_ViewQREventDetail_Report_RiskLevel"), ConfigXmlDoc);
            AddNodeAfterSpecifiedNode("LRiskCategory", AntiVirusResourceMgr.GetString("tag_ViewQREventDetail_Report_RiskCategory"), ConfigXmlDoc);
            AddNodeAfterSpecifiedNode("LDescription", AntiVirusResourceMgr.GetString("tag_ViewQREventDetail_Report_Description"), ConfigXmlDoc);
            AddNodeAfterSpecifiedNode("LAdvice", AntiVirusResourceMgr.GetString("tag_ViewQREventDetail_Report_Advice"), ConfigXmlDoc);

            //---Sever level string switch section
            String strAgent_ServiceLevelString = "";

            System.Xml.XmlNode node = rootNode.SelectSingleNode("LEVEL");

            if (node != null)
            {
                level = Int32.Parse(node.InnerText.ToString());
            }

            switch (level)
            {
                case 1:
                    strAgent_ServiceLevelString = AntiVirusResourceMgr.GetString("tag_Service_Level_Severe");
                    break;
                case 2:
                    strAgent_ServiceLevelString = AntiVirusResourceMgr.GetString("tag_Service_Level_High");
                    break;
                case 3:
                    strAgent_ServiceLevelString = AntiVirusResourceMgr.GetString("tag_Service_Level_Elevated");
                    break;
                case 4:
                    strAgent_ServiceLevelString = AntiVirusResourceMgr.GetString("tag_Service_Level_Moderate");
                    break;
                case 5:
                    strAgent_ServiceLevelString = AntiVirusResourceMgr.GetString("tag_Service_Level_Low");
                    break;
            }
            AddNodeAfterSpecifiedNode("LThreatSeverity", strAgent_ServiceLevelString, ConfigXmlDoc);

            //---Handing source node for scanner start
            node = rootNode.SelectSingleNode("SOURCE");

            
            String strTextHolder = "";
            if (node != null)
            {
                strTextHolder = node.InnerText.ToString();
            }
            if (strTextHolder.Equals("Scanner", StringComparison.CurrentCultureIgnoreCase))
            {
                strTextHolder = AntiVirusResourceMgr.GetString("tag_Scanner");
            }
            else if (strTextHolder.Equals("Active Protection", StringComparison.CurrentCultureIgnoreCase))
            {
                strTextHolder = AntiVirusResourceMgr.GetString("tag_Run_Type_AP");
            }
            else if (strTextHolder.Equals("Email Protection", StringComparison.CurrentCultureIgnoreCase))
            {
                strTextHolder = AntiVirusResourceMgr.GetString("tag_Run_Type_EmailAV");
            }
            if (node != null)
            {
                node.InnerText = strTextHolder;
            }
            return ConfigXmlDoc.OuterXml;
        }
         /// <summary>
        /// Adds a tag right after the first child of the document element
        /// </summary>
        /// <param name="i_strNodeName">Name of tag which is going to be added</param>
        /// <param name="i_strNodeText">Value of tag which is going to be added</param>
        /// <param name="i_ConfigXmlDoc">XML document the tag is added to</param>
        private void AddNodeAfterSpecifiedNode(String i_strNodeName, String i_strNodeText, System.Xml.XmlDocument i_ConfigXmlDoc)
        {
            //create and format tag
            System.Xml.XmlElement newNode;
            System.Xml.XmlText textnode;
            newNode = i_ConfigXmlDoc.CreateElement(i_strNodeName);
            textnode = i_ConfigXmlDoc.CreateTextNode(i_strNodeText);
            //put the text node into the newly formatted tag
            newNode.AppendChild(textnode);
            //put newly formatted tag right after the first positional node
            i_ConfigXmlDoc.DocumentElement.InsertAfter(newNode, i_ConfigXmlDoc.DocumentElement.FirstChild);
        }
    }
}
