/*
 * Builds a single low-threat alert from threat events logged by every workstation over a window
 * that starts at 10:00 on the previous day and ends now. CheckAndAddAlertIfRequired queries the
 * data store for four event codes, reads the TNAME element of each event's XML through
 * GetThreatInfo and GetInnerText, and collects distinct threat names and the workstations that
 * reported them. One alert with model code 2004 is then posted, listing every collected name and
 * workstation; any exception is logged and no alert is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;

namespace Obvilix.Console.MMC.AntiVirus
{
	class LowThreatDetectedAlerts : AlertModelBase
	{
		private readonly ICoreServer _OwnerServer;

		public LowThreatDetectedAlerts(ICoreServer ownerServer, AntiVirusServerConfiguration serverConfiguration)
		{
			this._OwnerServer = ownerServer;
		}
		
		public override void CheckAndAddAlertIfRequired()
		{
			DateTime ntpTime = DateTime.Now;
			// Example: at 15:30 the start is 10:00 today, moved back 24 hours to 10:00 yesterday,
			// so the window covers about 29.5 hours; at 08:00 it covers about 22 hours.
			DateTime lastFewHoursdateTime = new DateTime(ntpTime.Year, ntpTime.Month, ntpTime.Day, 10, 0, 0);
			lastFewHoursdateTime = lastFewHoursdateTime.Subtract(new TimeSpan(24, 0, 0));
			
			try
			{
				Dictionary<string, object> threatNames = new Dictionary<string, object>();
				Dictionary<WorkstationId, object> workstationIds = new Dictionary<WorkstationId, object>();
				
				DataStoreAccessHelper dataStoreHelper = _OwnerServer.CreateDataStoreAccessHelper(false);
				List<WorkstationId> workstations = dataStoreHelper.GetAllWorkstations();
				// With no workstations no query is made and no alert is raised.
				if (workstations != null && workstations.Count > 0)
				{
					List<ProductEventId> nonInfectionEvents = new List<ProductEventId>();
					nonInfectionEvents.Add(new ProductEventId(AntiVirusConstants.ProductId, 7001));
					nonInfectionEvents.Add(new ProductEventId(AntiVirusConstants.ProductId, 7011));					nonInfectionEvents.Add(new ProductEventId(AntiVirusConstants.ProductId, 7012));
					nonInfectionEvents.Add(new ProductEventId(AntiVirusConstants.ProductId, 7010));
					LogHistoryResult eventForLastFewHours = dataStoreHelper.GetLogHistory(workstations, nonInfectionEvents, lastFewHoursdateTime, ntpTime);
					
					foreach (WorkstationId workstationId in eventForLastFewHours.DataMap.Keys)
					{
						foreach (ProductEvent productEvent in eventForLastFewHours.DataMap[workstationId])
						{
							// Events without XML data add neither a name nor a workstation.
							if (productEvent.XmlData != null)
							{
								ThreatInfo threatInfo = GetThreatInfo(productEvent.XmlData);
								// The dictionaries act as sets: only keys are read, so repeated
								// names and workstations collapse to one entry.
								if (!threatNames.ContainsKey(threatInfo.m_ThreatName))
								{
									threatNames.Add(threatInfo.m_ThreatName, null);
								}
								if (!workstationIds.ContainsKey(workstationId))
								{
									workstationIds.Add(workstationId, null);
								}
							}
						}
					}
					
					AlertInfo alertInfo = null;
					// More than one name uses the plural resource with a comma-separated list,
					// exactly one uses the singular resource, and none leaves alertInfo null.
					if (threatNames.Keys.Count > 1)
					{
						String threatslistStr = String.Join(", ", threatNames.Keys.ToArray());
						
						alertInfo = new AlertInfo(new AlertModelId(AntiVirusConstants.ProductId, 2004),
							workstationIds.Keys.ToList(),
							String.Format(AntiVirusResourceMgr.GetString("tag_LowThreatsAlert"), threatslistStr));
					}
					else if (threatNames.Keys.Count == 1)
					{
						alertInfo = new AlertInfo(new AlertModelId(AntiVirusConstants.ProductId, 2004),
							workstationIds.Keys.ToList(),
							String.Format(AntiVirusResourceMgr.GetString("tag_LowThreatAlert"), threatNames.Keys.ToList()[0]));
					}

					if (alertInfo != null)
					{
						AddAlert(alertInfo);
					}
				}
			}
			catch (Exception ex)
			{
				_Tracer.Error("Got exception in LowThreatDetectedAlerts.CheckAndAddAlertIfRequired(). ", ex);
			}
		}

		/// <summary>
		/// Posting failures are logged here, so they do not reach the caller's own handler.
		/// </summary>
		private void AddAlert(AlertInfo alertInfo)
		{
			try
			{
				_OwnerServer.AlertsManager.AddAlert(alertInfo);
			}
			catch (Exception ex)
			{
				_Tracer.Error("Got exception in LowThreatDetectedAlerts.AddAlert().", ex);
			}
		}
				
		//<EVENT><TID>00000000</TID><TNAME>Adware.180Solutions</TNAME><CATEGORY>Adware</CATEGORY><SNAME>C:\Documents and Settings\All Users\Start Menu\Programs\PowerFolders\Power Folders.lnk</SNAME></EVENT>
		private ThreatInfo GetThreatInfo(XmlDocument xmlData)
		{
			ThreatInfo threatInfo = new ThreatInfo();
			XmlElement docElement = xmlData.DocumentElement;
			threatInfo.m_ThreatName = GetInnerText(docElement, "TNAME");
			return threatInfo;
		}
		
		private string GetInnerText(XmlNode doc, string nodeName)
		{
			XmlNode threatNode = doc.SelectSingleNode(nodeName);
			if (threatNode == null)
			{
				// A missing element yields an empty string, which is still collected as a threat
				// name.
				return "";
			}
			// InnerXml keeps any markup nested inside the element, unlike InnerText.
			return threatNode.InnerXml;
		}
	}
}
