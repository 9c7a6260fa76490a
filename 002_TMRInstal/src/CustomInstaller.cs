/*
 * Runs during a .NET setup-project install. Before installation it finds the CE application
 * manager through the desktop registry and asks RemoteReader whether the connected device lacks
 * the compact framework. It then launches the manager with INI files that sit beside this
 * installer assembly. When the device check returns a positive code, the manager first gets the
 * framework INI, and the installer waits for that process to exit. The application's INI is
 * launched afterwards, without waiting.
 */
using System;
using System.Diagnostics;
using System.Configuration.Install;
using Microsoft.Win32;
using System.IO;
using System.Runtime.InteropServices;

namespace TMRInstal
{
	/// <summary>
	/// Custom installation class that installs the application on the device through the CE application manager.
	/// </summary>
	[System.ComponentModel.RunInstaller(true)]
	public class CustomInstaller : System.Configuration.Install.Installer
	{
		/// <summary>
		/// Desktop registry key whose default value holds the full path of the CE application
		/// manager executable; GetCEAppMgrPath reads it.
		/// </summary>
		private const string CEAPPMGR_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\CEAPPMGR.EXE";
		/// <summary>
		/// ActiveSync key; GetAppInstallDirectory joins its InstalledDir value with APP_SUBDIR.
		/// </summary>
		private const string ACTIVESYNC_INSTALL_PATH = @"SOFTWARE\Microsoft\Windows CE Services";

		private const string INSTALLED_DIR = "InstalledDir";

		private const string CEAPPMGR_EXE_FILE = "CEAPPMGR.EXE";
		private const string CEAPPMGR_INI_FILE = "TMRManager.ini";
		private const string CEAPPMGR_CPFRAMEWORK_INI_FILE = "CPFRAMEWORK.ini";
		private const string APP_SUBDIR = @"\TMR";
        private string TEMP_PATH = System.Environment.SystemDirectory + @"\TEMP\TMR";
		
		[DllImport("kernel32")] private static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpVal, string file);
		[DllImport("kernel32")] protected internal static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName);

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CustomInstaller() : base()
		{
			// This call is required by the Designer.
			InitializeComponent();
            // Hooking BeforeInstall makes the device-side work run before the installer performs
            // its own install steps.
            BeforeInstall += new InstallEventHandler(CustomInstaller_BeforeInstall);
		}

        private string GetIniFilePath(string iniFile)
		{
			// AssemblyPath comes from the install context, so the INI files are looked for in the
			// folder that holds this assembly.
			string folder = Path.GetDirectoryName(this.Context.Parameters["AssemblyPath"]);
			// The quotes keep the path a single command-line argument for the manager even when
			// the folder name contains spaces.
			return "\"" + Path.Combine(folder, iniFile) + "\"";
		}

        private string GetCEAppMgrPath()
		{
            RegistryKey keyRemote = null;
			try
			{
                // If the key is absent, OpenSubKey returns null and the GetValue call below
                // throws; the empty catch turns that into the empty-string result.
                keyRemote = Registry.LocalMachine.OpenSubKey(CEAPPMGR_PATH);
                // GetValue(null) reads the key's default (unnamed) value.
                return (string)keyRemote.GetValue(null);
			}
			catch
			{
			}
            finally
            {
                if (keyRemote != null)
                    keyRemote.Close();
            }
			return "";
        }

        void CustomInstaller_BeforeInstall(object sender, InstallEventArgs e)
        {
            string appMax = GetCEAppMgrPath();
            // Only a positive code, meaning the key or version value is missing on the device,
            // triggers the framework install. A negative code means the device was not reached,
            // and 0 means the value is present.
            if (RemoteReader.VerifyCompactFrameWork(this.Context) > 0)
            {
                Process p = Process.Start(appMax, GetIniFilePath(CEAPPMGR_CPFRAMEWORK_INI_FILE));
                // Waiting makes the framework install finish before the application's manager run
                // starts, so the two don't overlap.
                p.WaitForExit();
            }
            // This process is not awaited, so installation continues while the manager runs.
            Process.Start(appMax, GetIniFilePath(CEAPPMGR_INI_FILE));
        }

		private string GetAppInstallDirectory()
		{
			RegistryKey keyRemote = Registry.LocalMachine.OpenSubKey(ACTIVESYNC_INSTALL_PATH);		
			
			if (keyRemote == null)
			{
				throw new Exception("ActiveSync is not installed.");
			}

			string wcePath = (string)keyRemote.GetValue(INSTALLED_DIR);			
			// Example: an InstalledDir of C:\Program Files\ActiveSync yields C:\Program
			// Files\ActiveSync\TMR.
			string appPath = wcePath + APP_SUBDIR;
			keyRemote.Close();
			
			return appPath;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
