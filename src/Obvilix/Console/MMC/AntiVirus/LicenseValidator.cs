/*
 * Runs a license key through the native validation call and exposes whether it has expired,
 * whether its type carries an expiry date, and that date worked out from the days left.
 */
using Obvilix.Console.Common;
using System;

namespace Obvilix.Console.MMC.AntiVirus
{
	public class LicenseValidator
	{
		public DateTime ExpiryDate { get; set; }

		public bool IsLicenseExpired { set; get; }

		public bool IsLicenseHasExpiryDate { get; set; }

		public LicenseValidator()
		{
			this.ExpiryDate = default(DateTime);
		}

		public bool ValidateLicKey(string strLicenseKey)
		{
			bool ret = false;
			AntiVirusLicnseType licenseType = AntiVirusLicnseType.LicenseType_None;

			// Only a null or empty key returns false; any other key returns true whatever the
			// validation reports.
			if (!String.IsNullOrEmpty(strLicenseKey))
			{
				bool isLicExpired = false;
				int licType = 0;
				int nDaysLeft = 0;

				// The previous-validation time passed on is now minus 24 hours, formatted by
				// ToString with the current culture.
				DateTime lastValidatedDateTime = DateTime.Now.Subtract(new TimeSpan(24, 0, 0));
				AntiVirusLiscenseValidater._ValidateLicense(strLicenseKey, lastValidatedDateTime.ToString(), ref isLicExpired, ref licType, ref nDaysLeft);

				this.IsLicenseExpired = isLicExpired;
				licenseType = (AntiVirusLicnseType)licType;

				// NotForResale and Standard licenses carry no expiry, so ExpiryDate keeps its
				// default.
				this.IsLicenseHasExpiryDate = (licenseType != AntiVirusLicnseType.LicenseType_NotForResale)
					&& (licenseType != AntiVirusLicnseType.LicenseType_Standard);

				if (this.IsLicenseHasExpiryDate)
				{
					this.ExpiryDate = DateTime.Now.AddDays((double)nDaysLeft);
				}

				ret = true;
			}

			return ret;
		}
	}
}
