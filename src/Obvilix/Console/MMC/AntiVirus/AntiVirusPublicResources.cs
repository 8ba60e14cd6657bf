/*
 * Extracts embedded images, a default policy XML and report XSLT files from AntiVirusResourceMgr
 * and writes them under a fixed folder in the machine-wide application data directory. The
 * constructor creates the tracer and computes the data and Xslt paths.
 * EnsureAVPublicResourcesExist then optionally wipes the Images, DefaultPolicy and Xslt
 * subfolders, recreates them, and writes only the files that are not already present.
 * CreateSpecifiedFile and DumpFile turn one resource into one file, writing string resources as
 * UTF-16 text and byte-array resources as raw bytes. AntiVirusResourceMgr.Initialize must run
 * before any of this, because every resource is fetched through its asserting GetObject.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;

namespace Obvilix.Console.MMC.AntiVirus
{
	using Obvilix.Console.Common;
	/// <summary>
	/// Writes the anti-virus public resources to the shared data directory.
	/// </summary>
	internal class AntiVirusPublicResources
	{
		#region Private Methods
	
		/// <summary>
		/// Root folder for all anti-virus output; every other path here is formed by appending a
		/// name to it.
		/// </summary>
		private string   m_AVDataDir;
		private Tracing  m_Tracer;
		/// <summary>
		/// Xslt subfolder of m_AVDataDir, ending in a backslash so file names can be appended
		/// directly.
		/// </summary>
		private string   m_AVXsltDirPath;		
		private string   m_AVDefaultRulesDir;

		private void InitMembers()
		{
			m_Tracer.Trace("InitMembers");
			// Paths are joined by plain string concatenation with Windows separators, so the
			// trailing backslash is required for the subfolder and file names added later to land
			// inside this folder.
			m_AVDataDir			    = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Obvilix\\Obvilix Core 3\\Loadins\\Anti-Virus 4\\";
			m_AVXsltDirPath			= m_AVDataDir + "Xslt\\";
		}
		#endregion

		#region Public Methods
		
		/// <summary>
		/// The tracer must exist before InitMembers runs, because InitMembers traces through it.
		/// </summary>
		public AntiVirusPublicResources()
		{
			m_Tracer  = new Tracing("Anti Virus", "AntiVirusPublicResources");
			InitMembers();	
		}		

		/// <summary>
		/// With bOverwrite true the three subfolders are deleted recursively first, so every file
		/// is rewritten from resources. Any exception stops the remaining steps and is only traced,
		/// so the caller gets no failure signal and later files may be missing.
		/// </summary>
		public void EnsureAVPublicResourcesExist(bool bOverwrite)
		{
			m_Tracer.Trace("AntiVirusPublicResources::EnsureAVPublicResourcesExist");
			try
			{
				string dirImages					    = m_AVDataDir + "Images\\";
				string dirDefaultPolicy					= m_AVDataDir + "DefaultPolicy\\";
				if(bOverwrite)
				{
					if( Directory.Exists(dirImages) )
						Directory.Delete(dirImages, true);
					if( Directory.Exists(dirDefaultPolicy) )
						Directory.Delete(dirDefaultPolicy, true);
					if( Directory.Exists(m_AVXsltDirPath) )
						Directory.Delete(m_AVXsltDirPath, true);
				}
				// The logo alone decides whether the whole image set is written: if FAVELOGO.gif
				// exists, none of the other images are saved again, even if some of them are
				// missing.
				string FaveLogoFile						= dirImages + "FAVELOGO.gif";
				CreateSpecifiedDir(dirImages);
				
				if( ! File.Exists(FaveLogoFile) )
				{					 
					(AntiVirusResourceMgr.GetObject("FAVELOGO") as System.Drawing.Bitmap).Save(FaveLogoFile);           
					(AntiVirusResourceMgr.GetObject("le1") as System.Drawing.Bitmap).Save(dirImages + "level1.gif");
					(AntiVirusResourceMgr.GetObject("le2") as System.Drawing.Bitmap).Save(dirImages + "level2.gif");
					(AntiVirusResourceMgr.GetObject("le3") as System.Drawing.Bitmap).Save(dirImages + "level3.gif");
					(AntiVirusResourceMgr.GetObject("le4") as System.Drawing.Bitmap).Save(dirImages + "level4.gif");
					(AntiVirusResourceMgr.GetObject("le5") as System.Drawing.Bitmap).Save(dirImages + "level5.gif");
					(AntiVirusResourceMgr.GetObject("Bottom") as System.Drawing.Bitmap).Save(dirImages + "Bottom.gif");
					(AntiVirusResourceMgr.GetObject("BottomLeft") as System.Drawing.Bitmap).Save(dirImages + "BottomLeft.gif");
					(AntiVirusResourceMgr.GetObject("BottomRight") as System.Drawing.Bitmap).Save(dirImages + "BottomRight.gif");
					(AntiVirusResourceMgr.GetObject("LeftSide") as System.Drawing.Bitmap).Save(dirImages + "LeftSide.gif");
					(AntiVirusResourceMgr.GetObject("RightSide") as System.Drawing.Bitmap).Save(dirImages + "RightSide.gif");
					(AntiVirusResourceMgr.GetObject("spacer") as System.Drawing.Bitmap).Save(dirImages + "spacer.gif");
					(AntiVirusResourceMgr.GetObject("Top") as System.Drawing.Bitmap).Save(dirImages + "Top.gif");
					(AntiVirusResourceMgr.GetObject("TopLeft") as System.Drawing.Bitmap).Save(dirImages + "TopLeft.gif");
					(AntiVirusResourceMgr.GetObject("TopRight") as System.Drawing.Bitmap).Save(dirImages + "TopRight.gif");
					(AntiVirusResourceMgr.GetObject("print") as System.Drawing.Bitmap).Save(dirImages + "print.gif");
					(AntiVirusResourceMgr.GetObject("ObvilixAnti_Virus") as System.Drawing.Bitmap).Save(dirImages + "ObvilixAnti-Virus.jpg");
													
					(AntiVirusResourceMgr.GetObject("LargebmpQuickScan") as System.Drawing.Bitmap).Save(dirImages + "LargebmpQuickScan.bmp");
					(AntiVirusResourceMgr.GetObject("LargebmpDeepScan") as System.Drawing.Bitmap).Save(dirImages + "LargebmpDeepScan.bmp");
					(AntiVirusResourceMgr.GetObject("LargebmpCustomScan") as System.Drawing.Bitmap).Save(dirImages + "LargebmpCustomScan.bmp");
				}
				
				// Unlike the images, each XML and XSLT file is checked and written on its own
				// through CreateSpecifiedFile.
				CreateSpecifiedDir(dirDefaultPolicy);
				CreateSpecifiedFile(dirDefaultPolicy + "DefaultPolicyConfig.xml", "DefaultPolicyConfig");	
				//Xslt files for AV Reports
				CreateSpecifiedDir(m_AVXsltDirPath);
				CreateSpecifiedFile(m_AVXsltDirPath + "AVConsoleReportFormat.xslt", "AVConsoleReportFormat");
				CreateSpecifiedFile(m_AVXsltDirPath + "ThreadDetails.xslt", "ThreadDetails");
				CreateSpecifiedFile(m_AVXsltDirPath + "APDetails.xslt", "APDetails");
				CreateSpecifiedFile(m_AVXsltDirPath + "FWDetails.xslt", "FWDetails");
				CreateSpecifiedFile(m_AVXsltDirPath + "HIPSDetails.xslt", "HIPSDetails");
				CreateSpecifiedFile(m_AVXsltDirPath + "WebFilterDetails.xslt", "WebFilterDetails");
			}
			catch(Exception exc)
			{
				m_Tracer.Trace("AntiVirusPublicResources::EnsureAVPublicResourcesExist: Exception." + exc.Message );
			}
		}

		/// <summary>
		/// Does nothing if a file already exists at strFilePath. A string resource goes through
		/// WriteRaw with Unicode encoding, so the file is UTF-16 text, and an empty string writes
		/// no file. A byte-array resource is written byte for byte. Write errors are swallowed.
		/// </summary>
		private void CreateSpecifiedFile(string strFilePath, string strResObj )
		{			
			if( !File.Exists(strFilePath) )
			{				
				object resObject = AntiVirusResourceMgr.GetObject(strResObj);
				if( resObject.GetType() == typeof(string) )
				{
					string strXmlStr = (string)resObject;
					if( strXmlStr.Length > 0 )
					{
						try
						{
							XmlTextWriter xmlthemeData = new XmlTextWriter(strFilePath, Encoding.Unicode);
							xmlthemeData.WriteRaw(strXmlStr);
							xmlthemeData.Close();
						}						
						catch(Exception){}
					}
				}
				else if( resObject != null && resObject.GetType() == typeof(byte[]) )
				{
					try
					{
						byte[] dataBytes = (byte[])resObject;
						FileStream stream = new FileStream( strFilePath, FileMode.Create);
						stream.Write( dataBytes, 0, dataBytes.GetLength(0) );
						stream.Close();
					}						
					catch(Exception){}
				}					
					
			}
		}

		/// <summary>
		/// Directory.CreateDirectory also creates any missing parent folders, so the first call
		/// builds the whole data path.
		/// </summary>
		private void CreateSpecifiedDir(string strDirPath )
		{			
			if( !Directory.Exists(strDirPath) )
			{				
				Directory.CreateDirectory(strDirPath);				
			}
		}

		// Property to get directory for anti-virus data
		public string AVDataDir
		{
			get { return m_AVDataDir; }
		}

		/// <summary>
		/// Full path of the main report stylesheet that EnsureAVPublicResourcesExist writes into
		/// the Xslt folder.
		/// </summary>
		public string AVXsltFileFullPath
		{
			get { return m_AVXsltDirPath + "AVConsoleReportFormat.xslt";}
		}

		#endregion

		#region Private methods
		
		/// <summary>
		/// Follows the same writing rules as CreateSpecifiedFile, but tests for a byte array first
		/// and reports the outcome. It returns true only if the file already existed or a
		/// byte-array resource was written; a string resource leaves the result false even when it
		/// is written.
		/// </summary>
		private bool DumpFile(string strFilePath, string strResourseName)
		{
			bool returnValue = false;
			if( !File.Exists(strFilePath) )
			{				
				object resObject = AntiVirusResourceMgr.GetObject(strResourseName);
				if( resObject != null && resObject.GetType() == typeof(byte[]) )
				{
					try
					{
						byte[] dataBytes = (byte[])resObject;
						FileStream stream = new FileStream(strFilePath, FileMode.Create);
						stream.Write( dataBytes, 0, dataBytes.GetLength(0) );
						stream.Close();
						returnValue = true;
					}						
					catch(Exception){}
				}
				else if( resObject.GetType() == typeof(string) )
				{
					string strXml = (string)resObject;
					if( strXml.Length > 0 )
					{
						try
						{
							XmlTextWriter xmlthemeData = new XmlTextWriter(strFilePath, Encoding.Unicode);
							xmlthemeData.WriteRaw(strXml);
							xmlthemeData.Close();
						}						
						catch(Exception){}
					}
				}
			}
			else
			{
				returnValue = true;
			}

			return returnValue;
		}

		#endregion
	}
}
