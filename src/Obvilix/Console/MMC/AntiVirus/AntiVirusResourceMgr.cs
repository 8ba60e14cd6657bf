using System;
using System.Globalization;

namespace Obvilix.Console.MMC.AntiVirus
{
	/// <summary>
	/// String resources
	/// </summary>
	internal class AntiVirusResourceMgr
	{

		#region Private member variables

		/// <summary>
		/// All members are static, so one resource manager serves the whole process.
		/// </summary>
		private static Obvilix.Console.Common.Tracing m_tracer = new Obvilix.Console.Common.Tracing("Loadins", "AntiVirus"); 
		private static Obvilix.Console.Common.ResourceMgr m_resourceMgr = null;
		/// <summary>
		/// Initialize must run before any getter. Each getter only asserts this through the tracer
		/// and then uses m_resourceMgr.
		/// </summary>
		private static bool m_bInitDone = false;

		#endregion  

		#region Public properties
 
		/// <summary>
		/// Returns the current Culture
		/// </summary>
		public static CultureInfo CurrCulture
		{
			get
			{
				m_tracer.Assert(m_bInitDone);
				return m_resourceMgr.CurrCulture;
			}
		}

		/// <summary>
		/// Returns the current Culture name
		/// </summary>
		public static string CultureName
		{
			get
			{
				m_tracer.Assert(m_bInitDone);
				return m_resourceMgr.CultureName;
			} 
		}

		/// <summary>
		/// Returns the current two letter language name
		/// </summary>
		public static string TwoLetterLanguageName
		{
			get
			{
				m_tracer.Assert(m_bInitDone);
				return m_resourceMgr.TwoLetterLanguageName;
			} 
		}

		#endregion  

		#region Public methods

		/// <summary>
		/// Initialize this manager
		/// </summary>
		public static void Initialize(string resxRootName, System.Reflection.Assembly assembly)
		{
			// A later call replaces the manager, so the last resx root and assembly win.
			m_resourceMgr = new Obvilix.Console.Common.ResourceMgr(resxRootName, assembly, m_tracer);
			m_bInitDone = true;
		}  

		/// <summary>
		/// Returns the resource string for the given key
		/// </summary>
		public static string GetString(string key)
		{
			m_tracer.Assert(m_bInitDone);
			return m_resourceMgr.GetString(key);
		}

		public static System.Drawing.Icon GetIcon(string key)
		{
			m_tracer.Assert(m_bInitDone);
			return m_resourceMgr.GetIcon(key);
		} 
		
		/// <summary>
		/// Returns the raw resource object; callers check its type themselves.
		/// </summary>
		public static object GetObject(string key)
		{
			m_tracer.Assert(m_bInitDone);
			return m_resourceMgr.GetObject(key);
		}
		#endregion
	}
}
