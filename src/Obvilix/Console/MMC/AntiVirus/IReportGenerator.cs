/*
 * Report generation interface defination. This interface 
 * any class which implements it, to implement GenrateReports
 */

using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Each conversion takes file paths, not contents: it reads the XML input file and writes the
    /// result to the output path.
    /// </summary>
    interface IReportGenerator
    {
        // Get action info
        ActionInfo GetActionInfo();

        // Convert input xml to Html format. 
        void ToHtml(string XmlInputFile, string HtmlOutputFile);

        // Convert  input xml to text format.
        void ToText(string XmlInputFile, string TextOutputFile);

        // Convert input xml to another filtered xml.
        void ToXml(string XmlInputFile, string XmlOutputFile);
    }
}
