/*
 * Builds at most one alert per check from the shared event list, using events with code 7001,
 * 7010, 7011 or 7012 that carry XML data. The threat name comes from each event's TNAME element.
 * Distinct names and distinct workstations are gathered in dictionaries used as sets. One name
 * fills the singular resource message, several names joined by commas fill the plural one, and
 * with none no alert is built. The alert, with model id 2002, goes to the owner server's alert
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    class HighThreatDetectedAlerts : AlertModelBase
    {
        private readonly ICoreServer _OwnerServer; // To raise the alerts
        /// <summary>
        /// The caller's list itself, so each check reads whatever it holds at that moment.
        /// </summary>
        private List<WorkstationProductEvent> lstEventsRecievedEveryHour;
        
        public HighThreatDetectedAlerts(ICoreServer ownerServer, AntiVirusServerConfiguration serverConfiguration, List<WorkstationProductEvent> events)
        {
            _OwnerServer = ownerServer; 
            lstEventsRecievedEveryHour = events;
        }

        public override void CheckAndAddAlertIfRequired()
        {
            try
            {                
                // Keys act as sets of distinct names and workstations; the values are always null.
                Dictionary<string, object> threats = new Dictionary<string, object>();
                Dictionary<WorkstationId, object> wks = new Dictionary<WorkstationId, object>();

                foreach (WorkstationProductEvent productEvent in lstEventsRecievedEveryHour)
                {
                    if ((productEvent.EventId.EventCode == 7001 ||
                        productEvent.EventId.EventCode == 7011 ||
                        productEvent.EventId.EventCode == 7012 ||
                        productEvent.EventId.EventCode == 7010)
                        && productEvent.XmlData != null && productEvent.XmlData != null)
                    {
                        // An event without a TNAME element yields an empty name, and that empty
                        // name still counts as one distinct threat.
                        ThreatInfo threatInfo = GetThreatInfo(productEvent.XmlData);
                        if (!threats.ContainsKey(threatInfo.m_ThreatName))
                        {
                            threats.Add(threatInfo.m_ThreatName,null);
                        }
                        if (!wks.ContainsKey(productEvent.Workstation))
                        {
                            wks.Add(productEvent.Workstation,null);
                        }
                    }
                }

                AlertInfo alertInfo = null;
                // Example: events naming X on wks1, Y on wks2 and X again on wks1 give two names
                // and two workstations, so the plural message lists both names and the alert
                // covers wks1 and wks2.
                if (threats.Keys.Count > 1)
                {
                    // Generate the alert
                    var threatNames = String.Join(", ",threats.Keys.ToArray());
                    alertInfo = new AlertInfo(new AlertModelId(AntiVirusConstants.ProductId, 2002), wks.Keys.ToList(),
                                   String.Format(AntiVirusResourceMgr.GetString("tag_HighThreatsAlert"), threatNames));
                }
                else if (threats.Keys.Count == 1)
                {
                    // Generate the alert
                    alertInfo = new AlertInfo(new AlertModelId(AntiVirusConstants.ProductId, 2002), wks.Keys.ToList(),
                               String.Format(AntiVirusResourceMgr.GetString("tag_HighThreatAlert"), threats.Keys.ToList()[0]));
                }

                // Null only when no matching event was found.
                if (alertInfo != null) AddAlert(alertInfo);
            }
            catch (Exception ex)
            {
                _Tracer.Error("Got exception in HighThreatDetectedAlerts.CheckAndAddAlertIfRequired(). ", ex);
            }
        }

        /// <summary>
        /// Failures are traced, not rethrown, so a failed add ends this check without an alert
        /// being added.
        /// </summary>
        private void AddAlert(AlertInfo alertInfo)
        {
            try
            {
                _OwnerServer.AlertsManager.AddAlert(alertInfo);
            }
            catch (Exception ex)
            {
                _Tracer.Error("Got exception in HighThreatDetectedAlerts.AddAlert().", ex);
            }
        }

        private ThreatInfo GetThreatInfo(XmlDocument xmlData)
        {
            ThreatInfo threatInfo = new ThreatInfo();
            XmlElement doc = xmlData.DocumentElement;

            threatInfo.m_ThreatName = GetInnerText(doc, "TNAME");

            return threatInfo;
        }

        private string GetInnerText(XmlElement doc, string nodeName)
        {
            // The path is relative to the root element, so only a TNAME child directly under the
            // root matches.
            XmlNode node = doc.SelectSingleNode(nodeName);
            if (node == null)
            {
                return "";
            }
            // InnerXml keeps markup and entity escapes as written, so a name containing an
            // ampersand comes back as &amp;.
            return node.InnerXml;
        }
    }
}
