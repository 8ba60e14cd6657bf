/*
 * Raises a license alert when the stored license key, once decrypted, is either expired or has
 * exactly 30 whole days left. CheckAndAddAlertIfRequired decrypts the key, GetLicenseStatus
 * classifies it through LicenseValidator, and CheckAndAddLicenseAlertIfRequired throttles by
 * comparing today's date with the last fire date kept in the server configuration. After an alert
 * is posted, AddAlert stamps that fire time and writes the configuration back under a server lock.
 */
using System;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;


namespace Obvilix.Console.MMC.AntiVirus
{
	public class LicenseExpiryStatusAlerts : AlertModelBase
	{
		private readonly ICoreServer _OwnerServer;
		private readonly VelmetoUser _user;
		private AntiVirusServerConfiguration ServerConfiguration;

		public LicenseExpiryStatusAlerts(ICoreServer ownerServer, AntiVirusServerConfiguration serverConfiguration, VelmetoUser user)
		{
			_OwnerServer = ownerServer;
			ServerConfiguration = serverConfiguration;
			_user = user;
		}

		public override void CheckAndAddAlertIfRequired()
		{
			// An empty or null key means no license check and no alert.
			if (!string.IsNullOrEmpty(this.ServerConfiguration.LicenseInfo.Key))
			{
				//decrypt key
				String inputString = String.Empty;
				// DecryptString fills inputString by reference; the decrypted text, not the stored
				// value, is what gets validated.
				MsiHelper.DecryptString(this.ServerConfiguration.LicenseInfo.Key, ref inputString);
				// The user's Name is the value formatted into the alert text.
				CheckAndAddLicenseAlertIfRequired(inputString,_user.Name);
			}
		}

		private void CheckAndAddLicenseAlertIfRequired(string licenseKey,string productName)
		{
			LicenseStatus licenseStatus = GetLicenseStatus(licenseKey);
			if (licenseStatus == LicenseStatus.Valid)
			{
				return;
			}

			AlertInfo alertInfo = null;
			DateTime licenseAlertLastFireTime = ServerConfiguration.AlertsConfiguration.LicenseAlertLastFireTime;
			double totalHours = 0;
			// Both sides are cut to dates, so this is a whole number of days times 24: a last fire
			// yesterday gives 24, one earlier today gives 0.
			totalHours = (DateTime.Now.Date - licenseAlertLastFireTime.Date).TotalHours;
			// Skip while the schedule spans more hours than that; with a 24-hour schedule an alert
			// fires at most once per calendar day.
			if (ServerConfiguration.AlertsConfiguration.ScheduleTime.TotalHours > totalHours)
			{
				return;
			}

			if (licenseStatus == LicenseStatus.Expired)
			{
				// Both statuses share alert model code 2000 and differ only in the resource text.
				alertInfo = new AlertInfo(new AlertModelId(AntiVirusConstants.ProductId, 2000),
					new System.Collections.Generic.List<WorkstationId>(),
					String.Format(AntiVirusResourceMgr.GetString("tag_alert_LicenseHasExpireDesc"),productName));
			}
			else if (licenseStatus == LicenseStatus.AboutToExipre)
			{
				alertInfo = new AlertInfo(new AlertModelId(AntiVirusConstants.ProductId, 2000),
					new System.Collections.Generic.List<WorkstationId>(),
					String.Format(AntiVirusResourceMgr.GetString("tag_alert_LicenseWillExpireDesc"),productName));
			}

			if (alertInfo != null)
			{
				AddAlert(alertInfo);
			}
		}

		private LicenseStatus GetLicenseStatus(string licenseKey)
		{
			LicenseStatus result = LicenseStatus.Valid;

			LicenseValidator licenseValidator = new LicenseValidator();
			if (licenseValidator.ValidateLicKey(licenseKey))
			{
				if (licenseValidator.IsLicenseHasExpiryDate)
				{
					// The expired flag wins; otherwise the remaining days, truncated to a whole
					// number, must equal 30: 30.9 counts, 29.9 and 31.0 do not. Any other case
					// stays Valid.
					if (licenseValidator.IsLicenseExpired)
					{
						result = LicenseStatus.Expired;
					}
					else if ((int)(licenseValidator.ExpiryDate - DateTime.Now).TotalDays == 30)
					{
						result = LicenseStatus.AboutToExipre;
					}
				}
			}

			return result;
		}

		private void AddAlert(AlertInfo alertInfo)
		{
			try
			{
				_OwnerServer.AlertsManager.AddAlert(alertInfo);
			    // Stamped only after posting succeeds; if AddAlert throws, the old time stays and
			    // the next check can try again.
			    ServerConfiguration.AlertsConfiguration.LicenseAlertLastFireTime = DateTime.Now;
                LockId lockId = _OwnerServer.Lock(this.ServerConfiguration);
            // Without a lock, the new fire time lives only in the in-memory configuration.
            if (lockId != (UniqueId)null)
            {
                _OwnerServer.SaveConfiguration(lockId, this.ServerConfiguration);
                _OwnerServer.Unlock(lockId, this.ServerConfiguration);
            }
		    
            }
			catch (Exception ex)
			{
				_Tracer.Error("Got exception in LicenseExpiryStatusAlerts.AddAlert().", ex);
			}
		}
	}
}
