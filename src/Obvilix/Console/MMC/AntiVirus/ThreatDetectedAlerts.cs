/*
 * Turns one batch of workstation events into per-category threat alerts.
 * CheckAndAddAlertIfRequired keeps events with one of four event codes, reads each event's TNAME
 * and CATEGORY elements, and sorts it into a bucket chosen by the first of six keywords found in
 * the lower-cased category. Each non-empty bucket becomes one alert whose model code is the
 * integer value of its AVAlertType, whose text comes from GetResourceStringTag, and whose
 * workstations are those that reported that category. An exception while reading events is logged
 * and no alerts are posted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Obvilix.Console.MMC.AntiVirus
{
	using Obvilix.Console.Common;
	using Obvilix.Console.SDK;
	using Obvilix.Console.SDK.Datastore;


	class ThreatDetectedAlerts : AlertModelBase
	{
		private readonly ICoreServer _OwnerServer;
		/// <summary>
		/// The batch is used as given; no time filtering happens here.
		/// </summary>
		private List<WorkstationProductEvent> lstEventsRecievedEveryHour;

		/// <summary>
		/// Two key sets per category: the workstations that reported it and the distinct threat
		/// names.
		/// </summary>
		private class VirusDetectedAlertInfo
		{
			public Dictionary<WorkstationId, object> m_workstationIds { get; set; }
			public Dictionary<string, object> m_threatNames { get; set; }

			public VirusDetectedAlertInfo()
			{
				m_workstationIds = new Dictionary<WorkstationId, object>();
				m_threatNames = new Dictionary<string, object>();
			}
		}

		public ThreatDetectedAlerts(ICoreServer ownerServer, List<WorkstationProductEvent> events)
		{
			_OwnerServer = ownerServer;
			lstEventsRecievedEveryHour = events;
		}

		public override void CheckAndAddAlertIfRequired()
		{
			try
			{
				Dictionary<AVAlertType, VirusDetectedAlertInfo> virusAlertInfos = new Dictionary<AVAlertType, VirusDetectedAlertInfo>();

				foreach (WorkstationProductEvent eventLog in lstEventsRecievedEveryHour)
				{
					if (eventLog.EventId.EventCode != 7001 &&
						eventLog.EventId.EventCode != 7011 &&
						eventLog.EventId.EventCode != 7012 &&
						eventLog.EventId.EventCode != 7010)
					{
						continue;
					}

					if (eventLog.XmlData != null && eventLog.XmlData != null)
					{
						ThreatInfo threatInfo = GetThreatInfo(eventLog.XmlData);
						// Events with a missing or empty CATEGORY are ignored even when they carry
						// a name.
						if (!string.IsNullOrEmpty(threatInfo.m_ThreatCatagory))
						{
							// Keywords are tested by substring in a fixed order and the first
							// match wins: 'Adware' lands under Adware, while 'Spyware/Virus' lands
							// under Virus because virus is tested first; a category matching none
							// of the six is ignored.
							string name = threatInfo.m_ThreatCatagory.ToLower();
							string tName = threatInfo.m_ThreatName;
							if (name.Contains("virus"))
							{
								if (!virusAlertInfos.ContainsKey(AVAlertType.Virus))
								{
									virusAlertInfos[AVAlertType.Virus] = new VirusDetectedAlertInfo();
								}
								var alertInfo = virusAlertInfos[AVAlertType.Virus];
								// Indexer assignment adds or overwrites, so a workstation or name
								// seen twice stays one entry.
								alertInfo.m_workstationIds[eventLog.Workstation] = null;
								alertInfo.m_threatNames[tName] = null;
							}
							else if (name.Contains("spyware"))
							{
								if (!virusAlertInfos.ContainsKey(AVAlertType.Spyware))
								{
									virusAlertInfos[AVAlertType.Spyware] = new VirusDetectedAlertInfo();
								}
								var alertInfo = virusAlertInfos[AVAlertType.Spyware];
								alertInfo.m_workstationIds[eventLog.Workstation] = null;
								alertInfo.m_threatNames[tName] = null;
							}
							else if (name.Contains("adware"))
							{
								if (!virusAlertInfos.ContainsKey(AVAlertType.Adware))
								{
									virusAlertInfos[AVAlertType.Adware] = new VirusDetectedAlertInfo();
								}
								var alertInfo = virusAlertInfos[AVAlertType.Adware];
								alertInfo.m_workstationIds[eventLog.Workstation] = null;
								alertInfo.m_threatNames[tName] = null;
							}
							else if (name.Contains("dialer"))
							{
								if (!virusAlertInfos.ContainsKey(AVAlertType.Dialer))
								{
									virusAlertInfos[AVAlertType.Dialer] = new VirusDetectedAlertInfo();
								}
								var alertInfo = virusAlertInfos[AVAlertType.Dialer];
								alertInfo.m_workstationIds[eventLog.Workstation] = null;
								alertInfo.m_threatNames[tName] = null;
							}
							else if (name.Contains("app"))
							{
								// Any category containing the letters app, such as Application,
								// lands here when no earlier keyword matched.
								if (!virusAlertInfos.ContainsKey(AVAlertType.App))
								{
									virusAlertInfos[AVAlertType.App] = new VirusDetectedAlertInfo();
								}
								var alertInfo = virusAlertInfos[AVAlertType.App];
								alertInfo.m_workstationIds[eventLog.Workstation] = null;
								alertInfo.m_threatNames[tName] = null;
							}
							else if (name.Contains("archbomb"))
							{
								if (!virusAlertInfos.ContainsKey(AVAlertType.Archbomb))
								{
									virusAlertInfos[AVAlertType.Archbomb] = new VirusDetectedAlertInfo();
								}
								var alertInfo = virusAlertInfos[AVAlertType.Archbomb];
								alertInfo.m_workstationIds[eventLog.Workstation] = null;
								alertInfo.m_threatNames[tName] = null;
							}
						}
					}
				}

				if (virusAlertInfos.Any())
				{
					foreach (var alertInfoSet in virusAlertInfos)
					{
						AlertInfo alertInfo = null;
						VirusDetectedAlertInfo virusDetectedAlertInfo = alertInfoSet.Value;
						if (virusDetectedAlertInfo != null)
						{
							// The singular or plural resource follows the number of distinct names
							// in this bucket.
							string resourceString = GetResourceStringTag(alertInfoSet.Key, virusDetectedAlertInfo.m_threatNames.Keys.Count);
							// Example: names X.A and X.B under Virus give "X.A, X.B", formatted
							// into the plural virus resource.
							string threatslistStr = String.Join(", ", virusDetectedAlertInfo.m_threatNames.Keys.ToArray());
							// The enum's integer value doubles as the alert model code, so each
							// category posts under its own code.
							alertInfo = new AlertInfo(new AlertModelId(AntiVirusConstants.ProductId, (int)alertInfoSet.Key),
							new System.Collections.Generic.List<WorkstationId>(virusDetectedAlertInfo.m_workstationIds.Keys),
							String.Format(AntiVirusResourceMgr.GetString(resourceString), threatslistStr));

							if (alertInfo != null)
							{
								AddAlert(alertInfo);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				_Tracer.Error("Got exception in ThreatDetectedAlerts.CheckAndAddAlertIfRequired(). ", ex);
			}
		}
		
		/// <summary>
		/// Exactly one name selects the singular tag; any other count selects the plural tag.
		/// </summary>
		private string GetResourceStringTag(AVAlertType avAlertType, int threatCounts)
		{
			string resourceStringTag = "";
			
			switch (avAlertType)
			{
				case AVAlertType.Virus:
					{
						if (threatCounts == 1)
						{
							resourceStringTag = "tag_VirusDetectedAlert";
						}
						else
						{
							resourceStringTag = "tag_VirusesDetectedAlert";
						}
						break;
					}
				case AVAlertType.Spyware:
					{
						if (threatCounts == 1)
						{
							resourceStringTag = "tag_SpywareDetectedAlert";
						}
						else
						{
							resourceStringTag = "tag_SpywaresDetectedAlert";
						}
						break;
					}
				case AVAlertType.Adware:
					{
						if (threatCounts == 1)
						{
							resourceStringTag = "tag_AdwareDetectedAlert";
						}
						else
						{
							resourceStringTag = "tag_AdwaresDetectedAlert";
						}
						break;
					}
				case AVAlertType.Dialer:
					{
						if (threatCounts == 1)
						{
							resourceStringTag = "tag_DialerDetectedAlert";
						}
						else
						{
							resourceStringTag = "tag_DialersDetectedAlert";
						}
						break;
					}
				case AVAlertType.App:
					{
						if (threatCounts == 1)
						{
							resourceStringTag = "tag_MaliciousAppDetectedAlert";
						}
						else
						{
							resourceStringTag = "tag_MaliciousAppsDetectedAlert";
						}
						break;
					}
				case AVAlertType.Archbomb:
					{
						if (threatCounts == 1)
						{
							resourceStringTag = "tag_ArchbombDetectedAlert";
						}
						else
						{
							resourceStringTag = "tag_ArchbombsDetectedAlert";
						}
						break;
					}
				// An unlisted alert type falls back to the virus tags.
				default:
					{
						if (threatCounts == 1)
						{
							resourceStringTag = "tag_VirusDetectedAlert";
						}
						else
						{
							resourceStringTag = "tag_VirusesDetectedAlert";
						}
						break;
					}
			}
			return resourceStringTag;
		}

		/// <summary>
		/// Posting failures are logged here, so one failed category does not stop the remaining
		/// ones.
		/// </summary>
		private void AddAlert(AlertInfo alertInfo)
		{
			try
			{
				_OwnerServer.AlertsManager.AddAlert(alertInfo);
			}
			catch (Exception ex)
			{
				_Tracer.Error("Got exception in ThreatDetectedAlerts.AddAlert().", ex);
			}
		}

		//<EVENT><TID>00000000</TID><TNAME>Adware.180Solutions</TNAME><CATEGORY>Adware</CATEGORY><SNAME>C:\Documents and Settings\All Users\Start Menu\Programs\PowerFolders\Power Folders.lnk</SNAME></EVENT>
		private ThreatInfo GetThreatInfo(XmlDocument xmlData)
		{
			ThreatInfo threatInfo = new ThreatInfo();
			XmlElement docElement = xmlData.DocumentElement;
			threatInfo.m_ThreatName = GetInnerText(docElement, "TNAME");
			threatInfo.m_ThreatCatagory = GetInnerText(docElement, "CATEGORY");
			return threatInfo;
		}
		
		private string GetInnerText(XmlElement doc, string nodeName)
		{
			XmlNode threatNode = doc.SelectSingleNode(nodeName);
			if (threatNode == null)
			{
				// A missing element yields an empty string; for CATEGORY that drops the event, for
				// TNAME the empty string becomes a listed name.
				return "";
			}
			return threatNode.InnerXml;
		}
	}
}
