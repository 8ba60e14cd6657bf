/*
 * Holds serializable settings for the anti-virus module and wraps a native license check.
 * VirusDefServerInfo holds the virus-definition server address and flags. AVConfigSettings holds
 * the update schedule, proxy credentials and definition-update status. LicenseInfo holds a license
 * key with its install and expiry data. All three derive from XmlSerializerComparable and set
 * their defaults in parameterless constructors. AntiVirusLiscenseValidater passes a key, an
 * install date and the assembly version to the native ValidateLicense export, then recomputes the
 * expired flag from the returned license type and remaining days.
 */
using System;

namespace Obvilix.Console.MMC.AntiVirus
{
	/// <summary>
	/// Virus definition server info
	/// </summary>
	[Serializable]
	public class VirusDefServerInfo : Obvilix.Console.Common.XmlSerializerComparable
	{
		#region Public Properties

		/// <summary>
		/// True/False defines if server is enabled or not.
		/// </summary>
		public bool Enabled
		{
			get;
			set;
		}

		/// <summary>
		/// Indicates if user wants to use IP address for the virus definition server
		/// </summary>
		public bool UseIP
		{
			get;
			set;
		}

		/// <summary>
		/// Server where Anti-Virus Defanition Scan Engine is running.
		/// </summary>
		public string Server
		{
			get;
			set;
		}

		/// <summary>
		/// Port number at which the virus definition server is running.
		/// </summary>
		public int Port
		{
			get;
			set;
		}

		public bool UpdatedVirusDefInPolicies
		{
			get;
			set;
		}

		/// <summary>
		/// Defaults to true in the constructor, while the other flags of this class default to
		/// false.
		/// </summary>
		public bool UpdateServerIPOnEveryServiceStart
		{
			get;
			set;
		}	
		
		#endregion

		#region Construction / Destruction

		/// <summary>
		/// The defaults describe a disabled server with no address and port 0.
		/// </summary>
		public VirusDefServerInfo()
		{
			Enabled = false;
			UseIP = false;
			UpdatedVirusDefInPolicies = false;
			Server = string.Empty;
			Port = 0;
			UpdateServerIPOnEveryServiceStart = true;
		}
		#endregion
	}

	/// <summary>
	/// Anti Virus Settings for entire Anti virus velmeto
	/// </summary>
	[Serializable]
	public class AVConfigSettings : Obvilix.Console.Common.XmlSerializerComparable
	{
		/// <summary>
		/// These three flags start false in the constructor.
		/// </summary>
		public bool UpgradeToBDAV410
        {
			get;
			set;
        }

		public bool UpgradeToBDAV431
		{
			get;
			set;
		}

		public bool RemoveLsassRule
		{
			get;
			set;
		}

		#region Construction / Destruction
		
		/// <summary>
		/// Defaults are automatic updates every 2 hours, no proxy, Basic authentication with empty
		/// credentials, no pending update request, and a fixed scan engine version string. Fields
		/// not set here keep their CLR defaults: CurrentFullUpdateMD5 is null, and LastUpdateDate,
		/// VirusDefReleaseDate and NextUpdateDate are DateTime.MinValue.
		/// </summary>
		public AVConfigSettings()
		{
			m_AutoUpdate = true; //default
			m_Hours = 2; //default
			//Proxy
			m_UseProxy = false;
			m_Address = "";
			m_Port = 0;
			m_UseCread = false;
			m_AuthType = "Basic";
			m_UserName = "";
			m_Password = "";
			m_Domain = "";					
			m_bUpdateNow = false;
			m_bUpdateNowRelay = false;
			m_ScanEngineVersion = "4.0.3296";
			m_iFullVirusDefVersion = 0;
			m_iUpdateErrorCode = 0;
			UpgradeToBDAV410 = false;
			RemoveLsassRule = false;
			UpgradeToBDAV431 = false;
		}
		#endregion

		#region Private member variables

		//proxy info
		private bool m_UseProxy;
		private string	m_Address;
		private int	m_Port;
		private bool m_UseCread;
		private string m_UserName;
		private string m_Password;
		private string m_Domain;
		private string m_AuthType;
		private bool m_AutoUpdate;
		/// <summary>
		/// Update interval in hours, exposed as UpdateHours rather than under its own name.
		/// </summary>
		private int m_Hours;
		private bool m_bUpdateNow;
		private bool m_bUpdateNowRelay;
		private string m_ScanEngineVersion;		

		#endregion

		#region Public	Properties

		public bool UseProxy
		{
			get {return m_UseProxy;}
			set 
			{
				m_UseProxy		= value;
			}
		}
		
		public string Address
		{
			get {return m_Address;}
			set 
			{
				m_Address		= value;
			}
		}
		
		public int Port
		{
			get {return m_Port;}
			set 
			{
				m_Port			= value;
			}
		}						
		
		public bool UseCread
		{
			get {return m_UseCread;}
			set 
			{
				m_UseCread		= value;
			}
		}

		public string UserName
		{
			get {return m_UserName;}
			set 
			{
				m_UserName		= value;
			}
		}

		public string Password
		{
			get {return m_Password;}
			set 
			{
				m_Password		= value;
			}
		}	
	
		public string Domain
		{
			get {return m_Domain;}
			set 
			{
				m_Domain		= value;
			}
		}	
	
		public string AuthType
		{
			get {return m_AuthType;}
			set 
			{
				m_AuthType		= value;
			}
		}	

		public bool AutoUpdate
		{
			get {return m_AutoUpdate;}
			set 
			{
				m_AutoUpdate		= value;
			}
		}	

		public int UpdateHours
		{
			get {return m_Hours;}
			set 
			{
				m_Hours		= value;
			}
		}

		public bool UpdateNow
		{
			get {return m_bUpdateNow;}
			set 
			{
				m_bUpdateNow		= value;
			}
		}	

		public bool UpdateNowRelay
		{
			get {return m_bUpdateNowRelay;}
			set 
			{
				m_bUpdateNowRelay	= value;
			}
		}

		public string ScanEngineVersion
		{
			get {return m_ScanEngineVersion;}
			set 
			{
				m_ScanEngineVersion	= value;
			}
		}

		public string CurrentFullUpdateMD5
		{
			get {return m_strCurrentFullUpdateMD5;}
			set 
			{
				m_strCurrentFullUpdateMD5	= value;
			}
		}
		
		public int FullVirusDefVersion
		{
			get {return m_iFullVirusDefVersion;}
			set 
			{
				m_iFullVirusDefVersion	= value;
			}
		}
		
		public DateTime LastUpdateDate
		{
			get { return m_LastUpdateDate; }
			set { m_LastUpdateDate					= value; }
		}
		
		public DateTime	VirusDefReleaseDate
		{
			get { return m_dtVirusDefReleaseDate; }
			set { m_dtVirusDefReleaseDate = value; }
		}
		
		public int	UpdateErrorCode
		{
			get { return m_iUpdateErrorCode; }
			set { m_iUpdateErrorCode = value; }
		}
		
		public DateTime	NextUpdateDate
		{
			get { return m_NextUpdateDate; }
			set { m_NextUpdateDate = value; }
		}

		#endregion
		#region Private member variables

		private string		    m_strCurrentFullUpdateMD5;
		private int				m_iFullVirusDefVersion;
		private DateTime	    m_LastUpdateDate;
		private DateTime	    m_dtVirusDefReleaseDate;
		private int				m_iUpdateErrorCode;
		private DateTime	    m_NextUpdateDate;
		#endregion
	}

	/// <summary>
	/// Anti Virus License Info class
	/// </summary>
	[Serializable]
	public class LicenseInfo : Obvilix.Console.Common.XmlSerializerComparable
	{
		#region Private member variables

		private string m_Key;
		private string m_InstalledDate;
		private DateTime m_ExpiryDate;
		private int m_Type;
		private bool m_bHasExpiryDate;
		private DateTime m_dtInstalledDate;

		#endregion

		#region Construction/Destruction

		/// <summary>
		/// m_bHasExpiryDate is not set here and stays false. InstalledDateTime starts at the local
		/// time of construction, while the string InstalledDate starts empty.
		/// </summary>
		public LicenseInfo()
		{
			m_Key	= "";
			m_InstalledDate	= "";
			m_ExpiryDate	= new DateTime(1970,2,1);
			m_Type			= 0;
			m_dtInstalledDate = DateTime.Now;
		}			
															
		#endregion

		#region Public properties

		public string Key
		{
			get { return m_Key; }
			set { m_Key = value; }
		}

		/// <summary>
		/// String form of the install date, stored apart from InstalledDateTime; setting one does
		/// not change the other.
		/// </summary>
		public string InstalledDate
		{
			get { return m_InstalledDate; }
			set { m_InstalledDate = value; }
		}

		public DateTime ExpiryDate
		{
			get { return m_ExpiryDate; }
			set { m_ExpiryDate = value; }
		}

		public DateTime InstalledDateTime
		{
			get { return m_dtInstalledDate; }
			set { m_dtInstalledDate = value; }
		}

		public int Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}

		public bool HasExpiryDate
		{
			get { return m_bHasExpiryDate; }
			set { m_bHasExpiryDate = value; }
		}

		#endregion
	}
#pragma warning disable CA1401 // P/Invokes should not be visible
		public static class AntiVirusLiscenseValidater
		{
#pragma warning restore CA1401 // P/Invokes should not be visible
			#region Public methods

			/// <summary>
			/// Wrapper on exported function from FAVETVC.DLL for license validation
			/// </summary>
			[System.Runtime.InteropServices.DllImport("FAVETVC.dll",CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
			private static extern bool ValidateLicense(string i_plicense, string i_pversion, string i_pinstalledDate, ref bool bExpired, ref int nLicenseType, ref int nLicenseExpiryDays);
		
			/// <summary>
			/// Validate license and captures license attributes
			/// </summary>
			public static bool _ValidateLicense(string i_strlicense, string i_strInstalledDate, ref bool o_bExpired, ref int o_nLicenseType, ref int o_nLicenseExpiryDays)
			{
				// Returns the native result, or false if the call throws (for example when the DLL
				// cannot be loaded). Exceptions are swallowed, so in that case the ref arguments
				// keep their incoming values.
				bool returnValue = false;
				
				try
				{
					// CharSet.Unicode marshals the three strings as UTF-16, and the assembly
					// version is passed alongside the key and install date.
					returnValue = ValidateLicense(i_strlicense, AntiVirusConstants.AssemblyVersion,i_strInstalledDate, ref o_bExpired, ref o_nLicenseType, ref o_nLicenseExpiryDays); 
					// The expired flag is recomputed only when the native call did not already
					// report expiry. License types 3 and 1 keep the native result; any other type
					// counts as expired once the remaining days reach zero or below. For example,
					// type 2 with 0 days gives expired true, type 2 with 5 days stays false, and
					// type 1 with -4 days stays false.
					if( !o_bExpired )
					{
						if( o_nLicenseType != 3 )
						{
							if( o_nLicenseType != 1 )
							{
								o_bExpired = (o_nLicenseExpiryDays <= 0);
							}
						}
					}	
				}
				catch ( Exception exc )
				{
					if( exc.Message != null ) {}
				}
				return returnValue;
			}
	
		#endregion
		}
	}
