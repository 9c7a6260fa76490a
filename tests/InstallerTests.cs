/*
 * Runs the installer's before-install step with its console output captured, once for each of
 * three device states chosen through RAPI_DEVICE. It checks which .ini files CEAPPMGR.EXE was
 * started with, as written to the CEAPPMGR_LOG file. The static constructor points Mono's registry
 * at a fresh temporary folder and runs setup.sh once before any test.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using TMRInstal;
using Xunit;

/// <summary>
/// Runs TMRInstal's CustomInstaller as its installer host does, against the stand-ins in stubs/:
/// rapi.dll (RAPI_DEVICE picks the device), the CEAPPMGR.EXE key in Mono's registry, CEAPPMGR.EXE.
/// </summary>
public class InstallerTests
{
	static InstallerTests()
	{
		Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "tmr-registry-" + Guid.NewGuid()));
		// setup.sh is found relative to this source file through CallerFilePath, so the source
		// tree must still be where the test was compiled.
		Process.Start("sh", "\"" + Path.Combine(Path.GetDirectoryName(Source()), "../stubs/ceappmgr/setup.sh") + "\"").WaitForExit();
	}

	static string Source([CallerFilePath] string path = "") => path;

	[Theory]
	[InlineData("noruntime", 1, @"Cannot open Software\Microsoft\.NETCompactFramework key - 2", "CPFRAMEWORK.ini", "TMRManager.ini")]
	[InlineData("runtime", 0, null, "TMRManager.ini")]
	[InlineData("absent", -2, "Cannot communicate with PDA - 2.", "TMRManager.ini")]
	public void BeforeInstallRunsTheManagerWithWhatTheDeviceLacks(string device, int code, string message, params string[] inis)
	{
		string log = Path.GetTempFileName();
		Environment.SetEnvironmentVariable("RAPI_DEVICE", device);
		Environment.SetEnvironmentVariable("CEAPPMGR_LOG", log);
		CustomInstaller installer = new CustomInstaller();
		// AssemblyPath tells the installer which folder is its own, and that is where the .ini
		// files are expected.
		installer.Context = new InstallContext(null, new string[] { "LogtoConsole=true" });
		installer.Context.Parameters["AssemblyPath"] = typeof(CustomInstaller).Assembly.Location;
		// The check's return code is asserted before the install step runs: 0 with the runtime, 1
		// without it, and -2 when the device is absent.
		Assert.Equal(code, RemoteReader.VerifyCompactFrameWork(installer.Context));

		TextWriter stdout = Console.Out;
		StringWriter console = new StringWriter();
		Console.SetOut(console);
		try
		{
			// OnBeforeInstall is protected, so it is invoked through reflection with an empty
			// saved state.
			typeof(Installer).GetMethod("OnBeforeInstall", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(installer, new object[] { new Hashtable() });
		}
		finally
		{
			Console.SetOut(stdout);
		}
		if (message != null)
			Assert.Contains(message, console.ToString());
		// The TMRManager.ini run is not waited for; the CPFRAMEWORK.ini one is, so it is recorded first.
		for (int i = 0; i < 50 && !File.ReadAllText(log).Contains("TMRManager.ini"); i++)
			Thread.Sleep(100);
		// The log must list the expected .ini paths in this order, and each file must exist beside
		// the installer assembly.
		string folder = Path.GetDirectoryName(typeof(CustomInstaller).Assembly.Location);
		Assert.Equal(inis.Select(ini => Path.Combine(folder, ini)), File.ReadAllLines(log));
		Assert.All(inis, ini => Assert.True(File.Exists(Path.Combine(folder, ini))));
		File.Delete(log);
	}
}
