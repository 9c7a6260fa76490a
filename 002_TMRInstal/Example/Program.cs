using System;
using System.Collections;
using System.Configuration.Install;
using System.Reflection;
using TMRInstal;

namespace TMRInstalExample
{
	/// <summary>
	/// Does the installer host's part for TMRInstal.dll, which Mono's installutil leaves undone:
	/// gives CustomInstaller its InstallContext and raises the before-install step.
	/// </summary>
	class Program
	{
		static void Main()
		{
			CustomInstaller installer = new CustomInstaller();
			installer.Context = new InstallContext(null, new string[] { "LogtoConsole=true" });
			installer.Context.Parameters["AssemblyPath"] = typeof(CustomInstaller).Assembly.Location;
			typeof(Installer).GetMethod("OnBeforeInstall", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(installer, new object[] { new Hashtable() });
		}
	}
}
