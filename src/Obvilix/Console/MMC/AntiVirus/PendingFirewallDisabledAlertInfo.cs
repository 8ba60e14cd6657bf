/*
 * Tracks the workstations waiting for a firewall alert and saves them to a binary file under the
 * common application data folder, so pending entries outlive a restart. Construction starts an
 * hourly timer and then reads back any saved set. FirewallProtectionDisableAlert records
 * workstations and sets IsDirty, which writes the file right away. Each tick with at least one
 * workstation raises a single alert with model id 2011 naming all of them, then empties the set
 * and saves the empty state.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using System.Timers;
using System.Linq;

namespace Obvilix.Console.MMC.AntiVirus
{
    sealed class PendingFirewallDisabledAlertInfo
    {
        private readonly Tracing _Tracer = new Tracing("AntiVirus Velmeto", "PendingFirewallDisabledAlertInfo");

        #region Class Members
        /// <summary>
        /// Assigning this directly does not write the file; the IsDirty property is the path that
        /// saves.
        /// </summary>
        public bool _IsDirty { get; set; }
        /// <summary>
        /// Elapsed handlers run on thread-pool threads, separate from the alert manager's worker
        /// thread.
        /// </summary>
        private System.Timers.Timer AlertTimer { get; set; }
        private ICoreServer _OwnerServer { get; set; }
        /// <summary>
        /// Swapped for the deserialized object at construction; FirewallProtectionDisableAlert
        /// reads the set through this property on each check.
        /// </summary>
        public FirewallDisabledDetails FirewallDisabledDetails { get; set; }
        #endregion

        #region Constructor
        public PendingFirewallDisabledAlertInfo(ICoreServer ownerServer)
        {
            _IsDirty = false;
            _OwnerServer = ownerServer;
            FirewallDisabledDetails = new FirewallDisabledDetails();
            ResetTimer();
            // With no saved file, or with a read that fails and is traced, the empty set created
            // above stays in use.
            FetchPendingFirewallDisabledAlertInfo();
        }        
        #endregion

        private void ResetTimer()
        {
            // One hour in milliseconds, repeating, so entries recorded between ticks wait until
            // the next tick: one added at minute 30 is reported at minute 60.
            AlertTimer = new System.Timers.Timer(3600000); //every hour
            AlertTimer.Elapsed += DisplayProc;
            AlertTimer.Start();
        }

        private void DisplayProc(object sender, ElapsedEventArgs e)
        {
            AlertInfo alertInfo = null;
            // Nothing is raised or saved when no workstation is pending.
            if (FirewallDisabledDetails.FirewallDisabledWks.Keys.Count > 0)
            {
                alertInfo = new AlertInfo(new AlertModelId(AntiVirusConstants.ProductId, 2011), FirewallDisabledDetails.FirewallDisabledWks.Keys.ToList(),
                                       AntiVirusResourceMgr.GetString("tag_FirewallDisabledAlertDetails"));
                AddAlert(alertInfo);
                // AddAlert never throws, so the pending set is emptied and saved whether or not
                // the alert was accepted.
                ResetPendingFirewallDisabledInfo();
            }
        }

        private void SaveFirewallDisabledInfoHandler()
        {
            // Reset before writing, so the flag is false afterwards even if serialization throws.
            _IsDirty = false;
            BinaryFormatter bf = new BinaryFormatter();
            try
            {
                // FileMode.Create truncates or creates the file, so a save replaces the previous
                // contents completely.
                using (Stream fs = new FileStream(BinFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    bf.Serialize(fs, FirewallDisabledDetails);
                }
            }
            catch (Exception ex)
            {
                _Tracer.Error("Got exception in PendingFirewallDisabledAlertInfo.SaveFirewallDisabledInfoHandler().", ex);
            }
        }

        private void FetchPendingFirewallDisabledAlertInfo()
        {
            if (!File.Exists(BinFilePath))
            {
                _Tracer.Trace("No Pending FirewallDisabledAlertInfo present");
                return;
            }

            BinaryFormatter bf = new BinaryFormatter();
            try
            {
                // Exclusive open; if another handle holds the file, the open throws, the exception
                // is traced and the empty set remains.
                using (Stream fs = new FileStream(BinFilePath, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    FirewallDisabledDetails = (FirewallDisabledDetails)bf.Deserialize(fs);
                }
            }
            catch (Exception ex)
            {
                _Tracer.Error("Got exception in PendingFirewallDisabledAlertInfo.FetchPendingFirewallDisabledAlertInfo().", ex);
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
                _Tracer.Error("Got exception in PendingFirewallDisabledAlertInfo.AddAlert().", ex);
            }
        }

        #region Properties
        string BinFilePath
        {
            get
            {
                return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\Faronics\Obvilix Core 3\Loadins\Anti-Virus 4\PendingFirewallDisabledAlertInfo.bin";
            }
        }

        /// <summary>
        /// A true value triggers an immediate save, after which the flag reads false again; false
        /// is stored without saving.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return _IsDirty;
            }
            set
            {
                _IsDirty = value;
                if (_IsDirty)
                {
                    SaveFirewallDisabledInfoHandler();
                }
            }
        }
        #endregion

        /// <summary>
        /// Saving the emptied set keeps a restart from reporting the same workstations a second
        /// time.
        /// </summary>
        public void ResetPendingFirewallDisabledInfo()
        {
            FirewallDisabledDetails.FirewallDisabledWks.Clear();
            IsDirty = true;
        }
    }
}
