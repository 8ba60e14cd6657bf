/*
 * Folds one batch of workstation events into the shared PendingThreatAlertInfo instead of raising
 * an alert itself. Events with one of four event codes and non-null XML add their TNAME value and
 * workstation to its two key sets; the pending object's hourly timer later turns the gathered sets
 * into a single alert.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Obvilix.Console.MMC.AntiVirus
{
	using Obvilix.Console.Common;
	using Obvilix.Console.SDK;
	using Obvilix.Console.SDK.Datastore;


	class MediumThreatDetectedAlerts : AlertModelBase
	{
		private List<WorkstationProductEvent> EventsRecievedEveryHour;
		private PendingThreatAlertInfo PendingAlert;

		public MediumThreatDetectedAlerts(List<WorkstationProductEvent> events, PendingThreatAlertInfo pendingAlert)
		{
			EventsRecievedEveryHour = events;
			PendingAlert = pendingAlert;
		}

		public override void CheckAndAddAlertIfRequired()
		{
			try
			{
				bool isDirty = false;
				foreach (WorkstationProductEvent eventLog in EventsRecievedEveryHour)
				{
					if (eventLog.EventId.EventCode != 7001 &&
						eventLog.EventId.EventCode != 7011 &&
						eventLog.EventId.EventCode != 7012 &&
						eventLog.EventId.EventCode != 7010)
					{
						continue;
					}
					
					if (eventLog.XmlData != null)
					{
						ThreatInfo threatInfo = GetThreatInfo(eventLog.XmlData);
						
						if (!PendingAlert.ThreatFoundDetails.ThreatsFound.ContainsKey(threatInfo.m_ThreatName))
						{
							PendingAlert.ThreatFoundDetails.ThreatsFound.Add(threatInfo.m_ThreatName, null);
							isDirty = true;
						}
						
						if (!PendingAlert.ThreatFoundDetails.InfectedWorkstations.ContainsKey(eventLog.Workstation))
						{
							PendingAlert.ThreatFoundDetails.InfectedWorkstations.Add(eventLog.Workstation, null);
							isDirty = true;
						}
					}
				}
				
				// Setting IsDirty on the pending object writes its details to disk at once, so
				// this happens only when the batch added a new name or workstation.
				if (isDirty)
				{
					PendingAlert.IsDirty = true;
				}
				
			}
			catch (Exception ex)
			{
				_Tracer.Error("Got exception in MediumThreatDetectedAlerts.CheckAndAddAlertIfRequired(). ", ex);
			}
		}
		
		private ThreatInfo GetThreatInfo(XmlDocument xmlData)
		{
			ThreatInfo threatInfo = new ThreatInfo();
			XmlElement docElement = xmlData.DocumentElement;
			threatInfo.m_ThreatName = GetInnerText(docElement, "TNAME");
			return threatInfo;
		}
		
		private string GetInnerText(XmlElement doc, string nodeName)
		{
			XmlNode threatNode = doc.SelectSingleNode(nodeName);
			if (threatNode == null)
			{
				// A missing TNAME element gives an empty-string threat name, which is still added.
				return "";
			}
			return threatNode.InnerXml;
		}
	}
}
