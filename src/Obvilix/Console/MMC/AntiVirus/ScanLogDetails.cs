/*
 * Collects the outcome of one scan and serializes it into a ScanEvent XML document. The
 * constructor creates the nested ScanerResult, CleanerResult and Threats list, which ToXMLString
 * reads without null checks. Scan metadata becomes ScanEvent attributes. ScannerResults and
 * CleanerResults become nested elements copying those objects' counters, and each list entry
 * becomes one Threat element under Threats.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class ScanLogDetails
    {
        public string Version { get; set; }
        public LogScanType ScanType { get; set; }
        public RunType RunType { get; set; }
        public string ThreatDB { get; set; }
        public DateTime ThreatDBDate { get; set; }
        public bool IsScanAborted { get; set; }
        public ScanerResult ScannerResult { get; set; }
        public CleanerResult CleanerResult { get; set; }
        public List<Threat> Threats { get; set; }
        public WorkstationId WksId { get; set; }

        /// <summary>
        /// With zero counters and an empty Threats list, a freshly built instance still produces a
        /// complete document; null strings such as Version come out as empty attributes.
        /// </summary>
        public ScanLogDetails()
        {
            ScannerResult = new ScanerResult();
            CleanerResult = new CleanerResult();
            Threats = new List<Threat>();
            
            ScanType = LogScanType.Default;
            RunType = RunType.Default;
            
        }

        /// <summary>
        /// Returns the builder's text after the writer is flushed and closed. An exception thrown
        /// while writing is caught and discarded, and no later element is written.
        /// </summary>
        public string ToXMLString()
        {
            XmlWriter w = null;
            StringBuilder stringBuilder = null;

            try
            {
                stringBuilder = new StringBuilder();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.Unicode;
                settings.Indent = true;
                settings.IndentChars = "\t";

                w = XmlWriter.Create(stringBuilder, settings);
                w.WriteStartDocument(true);

                w.WriteStartElement("ScanEvent");
                w.WriteAttributeString("Version", Version);
                w.WriteAttributeString("ScanType", Convert.ToInt32(ScanType).ToString());
                w.WriteAttributeString("RunType", Convert.ToInt32(RunType).ToString());
                w.WriteAttributeString("ThreatDefinitionVersion", ThreatDB);
                // The date and the ScanAborted flag use plain ToString(): culture-dependent text,
                // and True or False with a capital letter.
                w.WriteAttributeString("ThreatDefinitionVersionDate", ThreatDBDate.ToString());
                w.WriteAttributeString("ScanAborted", IsScanAborted.ToString());

                w.WriteStartElement("ScannerResults");

                // ScanStart and ScanEnd are formatted as stored, using the current culture's
                // default pattern; nothing here converts them.
                w.WriteStartElement("DateTimeStampUTC");
                w.WriteAttributeString("ScanStart", ScannerResult.ScanStart.ToString());
                w.WriteAttributeString("ScanEnd", ScannerResult.ScanEnd.ToString());
                w.WriteEndElement();

                w.WriteStartElement("NumThreats");
                w.WriteAttributeString("Found", ScannerResult.TotalFound.ToString());
                w.WriteEndElement();

                w.WriteStartElement("NumTracesScanned");
                w.WriteAttributeString("Registry", ScannerResult.Registry.ToString());
                w.WriteAttributeString("Files", ScannerResult.Files.ToString());
                w.WriteAttributeString("Processes", ScannerResult.Processes.ToString());
                w.WriteEndElement();

                // NumTracesFound reuses the Registry, Files and Processes names of
                // NumTracesScanned but takes the ...Traces counters.
                w.WriteStartElement("NumTracesFound");
                w.WriteAttributeString("Registry", ScannerResult.RegistryTraces.ToString());
                w.WriteAttributeString("Files", ScannerResult.FilesTraces.ToString());
                w.WriteAttributeString("Processes", ScannerResult.ProcessesTraces.ToString());
                w.WriteEndElement();

                w.WriteEndElement();

                // CleanerResults holds one NumThreats child; the two WriteEndElement calls close
                // that child and then CleanerResults.
                w.WriteStartElement("CleanerResults");
                w.WriteStartElement("NumThreats");
                w.WriteAttributeString("Deleted", CleanerResult.Deleted.ToString());
                w.WriteAttributeString("Quarantined", CleanerResult.Quarantined.ToString());
                w.WriteAttributeString("Reportonly", CleanerResult.ReportOnly.ToString());
                w.WriteAttributeString("Total", CleanerResult.Total.ToString());

                w.WriteEndElement();
                w.WriteEndElement();

                // An empty Threats list still produces an empty Threats element.
                w.WriteStartElement("Threats");
                foreach (Threat threat in Threats)
                {
                    w.WriteStartElement("Threat");
                    w.WriteAttributeString("Name", threat.Name);
                    // RiskCategory is a string parsed by Convert.ToInt32: null gives 0 and "3"
                    // gives 3. Non-numeric text throws FormatException, which the catch below
                    // swallows, so nothing after it is written.
                    w.WriteAttributeString("Category", Convert.ToInt32(threat.RiskCategory).ToString());
                    w.WriteAttributeString("CleanerResult", Convert.ToInt32(threat.CleanAction).ToString());
                    w.WriteAttributeString("NumTraces", threat.RiskTraces.ToString());
                    w.WriteEndElement();
                }
                w.WriteEndElement();

                w.WriteEndElement();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (w != null)
                {
                    w.Flush();
                    w.Close();
                }
            }
            return stringBuilder.ToString();
        }

    }
}
