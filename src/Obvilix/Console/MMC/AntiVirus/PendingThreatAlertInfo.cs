/*
 * Keeps the threat names and infected workstations gathered between hourly alerts, saving them to
 * a binary file so they outlive the process. The constructor starts a one-hour timer and then
 * loads any saved file; on each tick DisplayProc posts one alert listing everything gathered, then
 * clears the sets and saves the empty state. Callers add entries to ThreatFoundDetails and set
 * IsDirty, which writes the file at once. Loading limits the types the formatter may create
 * through ThreatFoundDetailsBinder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Timers;

namespace Obvilix.Console.MMC.AntiVirus
{
	using Obvilix.Console.Common;
	using Obvilix.Console.SDK;

	[Serializable]
	class ThreatFoundDetails
	{
		/// <summary>
		/// Both dictionaries serve as sets; only their keys are read.
		/// </summary>
		public Dictionary<string, object> ThreatsFound;
		public Dictionary<WorkstationId, object> InfectedWorkstations;

		public ThreatFoundDetails()
		{
			this.ThreatsFound = new Dictionary<string, object>();
			this.InfectedWorkstations = new Dictionary<WorkstationId, object>();
		}

		[OnDeserialized]
		public void OnDeserialization(StreamingContext context)
		{
			// Dictionary restores its entries in its own deserialization callback; invoking it
			// here fills both dictionaries by the time this object's OnDeserialized step
			// completes.
			this.ThreatsFound.OnDeserialization(this);
			this.InfectedWorkstations.OnDeserialization(this);
		}
	}

	sealed class ThreatFoundDetailsBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			// Lookup by assembly-qualified name without throwing; an unknown name comes back null
			// and is rejected like a disallowed type.
			Type type = Type.GetType(typeName + ", " + assemblyName, false);
			if (type == null || !IsAllowed(type))
			{
				// The exception aborts Deserialize and is logged by FetchPendingThreatAlertInfo,
				// leaving the empty details created in the constructor.
				throw new SerializationException("Unexpected type in pending threat alert data: " + typeName);
			}
			return type;
		}

		private static bool IsAllowed(Type type)
		{
			// Arrays are judged by their element type, recursively.
			if (type.IsArray)
			{
				return IsAllowed(type.GetElementType());
			}
			if (type.Assembly == typeof(ThreatFoundDetails).Assembly || type.Assembly == typeof(WorkstationId).Assembly)
			{
				return true;
			}
			// Generic collections from the core library pass only when every type argument passes
			// too, e.g. Dictionary<string, object> passes because string and object do.
			if (type.Assembly == typeof(object).Assembly && type.Namespace == "System.Collections.Generic")
			{
				return type.GetGenericArguments().All(IsAllowed);
			}
			return type.IsPrimitive || type == typeof(string) || type == typeof(object) || type == typeof(Guid) || type == typeof(DateTime);
		}
	}
	
	sealed class PendingThreatAlertInfo
	{
		private Tracing _Tracer = new Tracing("AntiVirus Velmeto", "PendingThreatAlertInfo");

		private bool _IsDirty { get; set; }
		private Timer AlertTimer { get; set; }
		private ICoreServer _OwnerServer { get; set; }
		public ThreatFoundDetails ThreatFoundDetails { get; set; }
		
		public PendingThreatAlertInfo(ICoreServer ownerServer)
		{
			_IsDirty = false;
			_OwnerServer = ownerServer;
			this.ThreatFoundDetails = new ThreatFoundDetails();
			// The timer starts before the saved details are loaded; its first tick is an hour
			// away.
			ResetTimer();
			FetchPendingThreatAlertInfo();
		}
		
		private void ResetTimer()
		{
			// System.Timers.Timer takes milliseconds, so 3600000 is one hour, and by default it
			// repeats, running DisplayProc hourly on a thread-pool thread.
			AlertTimer = new Timer(3600000);
			AlertTimer.Elapsed += new ElapsedEventHandler(DisplayProc);
			AlertTimer.Start();
		}
		
		private void DisplayProc(object sender, ElapsedEventArgs e)
		{
			AlertInfo alertInfo = null;
			
			if (this.ThreatFoundDetails.ThreatsFound.Keys.Count > 1)
			{
				String threatslistStr = String.Join(", ", this.ThreatFoundDetails.ThreatsFound.Keys.ToArray());
				
				alertInfo = new AlertInfo(new AlertModelId(AntiVirusConstants.ProductId, 2003),
					this.ThreatFoundDetails.InfectedWorkstations.Keys.ToList(),
					String.Format(AntiVirusResourceMgr.GetString("tag_MediumThreatsAlert"), threatslistStr));
			}
			else if (this.ThreatFoundDetails.ThreatsFound.Keys.Count == 1)
			{
				alertInfo = new AlertInfo(new AlertModelId(AntiVirusConstants.ProductId, 2003),
					this.ThreatFoundDetails.InfectedWorkstations.Keys.ToList(),
					String.Format(AntiVirusResourceMgr.GetString("tag_MediumThreatAlert"), this.ThreatFoundDetails.ThreatsFound.Keys.ToList()[0]));
			}

			if (alertInfo != null)
			{
				AddAlert(alertInfo);
			}
			
			// Cleared even when no alert was built, and even if posting failed, since AddAlert
			// only logs.
			ResetPendingThreatInfo();
		}
		
		private void SaveThreatInfoHandler()
		{
			// The flag is cleared before writing, so IsDirty reads false afterwards even if the
			// write failed.
			_IsDirty = false;

			BinaryFormatter binFormatter = new BinaryFormatter();
			try
			{
				// FileMode.Create replaces the whole file with the current sets each time.
				using (Stream fStream = new FileStream(BinFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
				{
					binFormatter.Serialize(fStream, this.ThreatFoundDetails);
				}
			}
			catch (Exception ex)
			{
				_Tracer.Error("Got exception in PendingThreatAlertInfo.SaveThreatInfoHandler().", ex);
			}
		}
		
		private void FetchPendingThreatAlertInfo()
		{
			// With no saved file the empty details from the constructor stay in place.
			if (!File.Exists(BinFilePath))
			{
				_Tracer.Trace("No Pending ThreatAlertInfo present");
				return;
			}
			
			BinaryFormatter binFormatter = new BinaryFormatter();
			binFormatter.Binder = new ThreatFoundDetailsBinder();
			try
			{
				using (Stream fStream = new FileStream(BinFilePath, FileMode.Open, FileAccess.Read, FileShare.None))
				{
					this.ThreatFoundDetails = (ThreatFoundDetails)binFormatter.Deserialize(fStream);
				}
			}
			catch (Exception ex)
			{
				_Tracer.Error("Got exception in PendingThreatAlertInfo.FetchPendingThreatAlertInfo().", ex);
			}
		}
		
		private void AddAlert(AlertInfo alertInfo)
		{
			try
			{
				_OwnerServer.AlertsManager.AddAlert(alertInfo);
			}
			catch (Exception ex)
			{
				_Tracer.Error("Got exception in PendingThreatAlertInfo.AddAlert().", ex);
			}
		}
				
		private string BinFilePath
		{
			get
			{
				return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Faronics\Obvilix Core 3\Loadins\Anti-Virus 4\PendingThreatAlertInfo.bin";
			}
		}
		
		public bool IsDirty
		{
			get
			{
				return _IsDirty;
			}
			set
			{
				_IsDirty = value;
				// Assigning true saves at once and, through SaveThreatInfoHandler, resets the flag
				// to false; assigning false only clears it.
				if (_IsDirty)
				{
					SaveThreatInfoHandler();
				}
			}
		}
		
		public void ResetPendingThreatInfo()
		{
			this.ThreatFoundDetails.InfectedWorkstations.Clear();
			this.ThreatFoundDetails.ThreatsFound.Clear();
			// Saves the cleared state so a restart does not reload names already alerted.
			IsDirty = true;
		}
	}
}
