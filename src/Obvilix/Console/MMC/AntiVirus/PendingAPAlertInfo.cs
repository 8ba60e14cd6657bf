/*
 * Keeps the set of workstations waiting for an alert and saves it in a binary file under the
 * common application data folder so it survives restarts. The constructor starts an hourly timer
 * and then loads any saved set. ActiveProtectionDisableAlert adds workstations and sets IsDirty,
 * which saves at once. On each tick with a non-empty set, one alert with model id 2001 lists all
 * its workstations, and then the set is cleared and the empty set saved.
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
    sealed class PendingAPAlertInfo
    {
        private readonly Tracing _Tracer = new Tracing("AntiVirus Velmeto", "PendingAPAlertInfo");

        #region Class Members
        /// <summary>
        /// Setting this directly skips the save; only the IsDirty property writes the file.
        /// </summary>
        public bool _IsDirty { get; set; }
        /// <summary>
        /// Elapsed is raised on a thread-pool thread, not on the thread that adds workstations.
        /// </summary>
        private System.Timers.Timer AlertTimer { get; set; }
        private ICoreServer _OwnerServer { get; set; }
        /// <summary>
        /// Replaced by the loaded object during construction; ActiveProtectionDisableAlert reaches
        /// the set through this property on every check.
        /// </summary>
        public APDisabledDetails APDisabledDetails { get; set; }
        #endregion

        #region Constructor
        public PendingAPAlertInfo(ICoreServer ownerServer)
        {
            _IsDirty = false;
            _OwnerServer = ownerServer;
            APDisabledDetails = new APDisabledDetails();
            ResetTimer();
            // A missing file leaves the empty set built above; a failed read also leaves it, after
            // tracing.
            FetchPendingAPAlertInfo();
        }        
        #endregion

        private void ResetTimer()
        {
            // 3,600,000 ms is one hour and the timer repeats, so a workstation recorded 10 minutes
            // after start is reported at the 60-minute tick.
            AlertTimer = new System.Timers.Timer(3600000); //every hour
            AlertTimer.Elapsed += DisplayProc;
            AlertTimer.Start();
        }

        private void DisplayProc(object sender, ElapsedEventArgs e)
        {
            AlertInfo alertInfo = null;
            // An empty set raises no alert and writes nothing.
            if (APDisabledDetails.APDisabledWks.Keys.Count > 0)
            {
                alertInfo = new AlertInfo(new AlertModelId(AntiVirusConstants.ProductId, 2001), APDisabledDetails.APDisabledWks.Keys.ToList(),
                                       AntiVirusResourceMgr.GetString("tag_APAlertDetails"));
                AddAlert(alertInfo);
                // AddAlert traces its failures without throwing, so the set is cleared and saved
                // even when the alert was not added.
                ResetPendingAPInfo();
            }
        }

        private void SaveAPInfoHandler()
        {
            // Cleared before the write, so the flag reads false even when the write fails.
            _IsDirty = false;
            BinaryFormatter bf = new BinaryFormatter();
            try
            {
                // FileMode.Create replaces any earlier file, so each successful save leaves only
                // the current set on disk.
                using (Stream fs = new FileStream(BinFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    bf.Serialize(fs, APDisabledDetails);
                }
            }
            catch (Exception ex)
            {
                _Tracer.Error("Got exception in PendingAPAlertInfo.SaveAPInfoHandler().", ex);
            }
        }

        private void FetchPendingAPAlertInfo()
        {
            if (!File.Exists(BinFilePath))
            {
                _Tracer.Trace("No Pending APAlertInfo present");
                return;
            }

            BinaryFormatter bf = new BinaryFormatter();
            try
            {
                // Opened with FileShare.None: if the file is held open elsewhere, the open throws
                // and the empty set is kept.
                using (Stream fs = new FileStream(BinFilePath, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    APDisabledDetails = (APDisabledDetails)bf.Deserialize(fs);
                }
            }
            catch (Exception ex)
            {
                _Tracer.Error("Got exception in PendingAPAlertInfo.FetchPendingAPAlertInfo().", ex);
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
                _Tracer.Error("Got exception in PendingAPAlertInfo.AddAlert().", ex);
            }
        }

        #region Properties
        string BinFilePath
        {
            get
            {
                return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\Faronics\Obvilix Core 3\Loadins\Anti-Virus 4\PendingAPAlertInfo.bin";
            }
        }

        /// <summary>
        /// Setting true saves immediately and the save resets the flag to false; setting false only
        /// clears it.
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
                    SaveAPInfoHandler();
                }
            }
        }
        #endregion

        /// <summary>
        /// Empties the set and saves that empty state, so a restart does not raise the same alert
        /// again.
        /// </summary>
        public void ResetPendingAPInfo()
        {
            APDisabledDetails.APDisabledWks.Clear();
            IsDirty = true;
        }
    }
}
