/*
 * Probes a connected Windows CE device over RAPI for a registry value named after a
 * compact-framework version. It reports the result as an integer code that CustomInstaller uses to
 * decide whether to install the framework first. VerifyCompactFrameWork starts RAPI
 * asynchronously, waits briefly for the connection, then opens the device's .NETCompactFramework
 * key and looks up the value. Negative codes mean the device could not be reached, 0 means the
 * value exists, and 1 or 2 mean the key or the value is missing.
 */
using System;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using System.Threading;

namespace TMRInstal
{
	public class RemoteReader
	{
		#region structure declarations
		/// <summary>
		/// Sequential layout matches the native structure that CeRapiInitEx fills in, field for
		/// field.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct RAPIINIT
		{ 
			public int cbsize; 
			public IntPtr heRapiInit; 
			public IntPtr hrRapiInit;
		}
		#endregion

		#region Unmanaged HKEYs
		/// <summary>
		/// Predefined root-key handles, passed as the first argument to the device registry calls.
		/// </summary>
		public const uint HKEY_CLASSES_ROOT			= 0x80000000;
		public const uint HKEY_CURRENT_USER			= 0x80000001;
		public const uint HKEY_LOCAL_MACHINE		= 0x80000002;
		#endregion

		#region Unmanaged Methods
		[DllImport("rapi.dll")]
		public static extern int CeRapiInitEx(ref RAPIINIT pRapiInit);
		[DllImport("rapi.dll")]
		private static extern bool CeCloseHandle(int hObject);
		[DllImport("rapi.dll")]
		private static extern uint CeRapiUninit();
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern uint CeRegOpenKeyEx (uint HKEY, string lpSubKey,
			int ulOptions, int samDesired, out uint phkResult); 
		[DllImport("rapi.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
		private static extern uint CeRegQueryValueEx (uint hKey, string lpValueName,
			int lpReserved, ref int lpType, int pValue, ref int
			lpchData); 
		[DllImport("rapi.dll", ExactSpelling = true, CharSet = CharSet.Unicode)] 
		private static extern uint CeRegQueryValueEx( uint hKey, 
			string lpValueName, int lpReserved, 
			ref int lpType, 
			System.Text.StringBuilder pValue, ref int lpchData );
		[DllImport("rapi.dll")]
		private static extern uint CeRegCloseKey(uint hkey);
		[DllImport("kernel32.dll")] 
		private static extern uint WaitForSingleObject(int hHandle, 
			int timeout); 
		#endregion
		public static int VerifyCompactFrameWork(InstallContext context)
		{
			RemoteReader.RAPIINIT riInit = new RemoteReader.RAPIINIT();            
			// CeRapiInitEx requires cbsize to hold the structure's size; in a 32-bit process that
			// is 12 bytes (one int plus two pointers).
			riInit.cbsize = Marshal.SizeOf(riInit);            
			int hr = CeRapiInitEx(ref riInit);  
			if (hr != 0)  
			{
				context.LogMessage("Cannot communicate with PDA - 1:" + hr); 
				return -1;
			}
			ManualResetEvent mre = new ManualResetEvent(false);            
			// heRapiInit is the event RAPI signals once the device connection is up; wrapping it
			// lets WaitOne wait on it for at most 500 ms.
			mre.Handle = riInit.heRapiInit;            
			if (!mre.WaitOne(500, true))         
			{						
				CeRapiUninit();
				context.LogMessage("Cannot communicate with PDA - 2."); 
				return -2;
			}  
		
            uint hkResult = 0;
			long result = CeRegOpenKeyEx(HKEY_LOCAL_MACHINE, 
                "Software\\Microsoft\\.NETCompactFramework", 
                0, 
                0, 
                out hkResult); 
			if (result != 0) 
			{ 
				CeRegCloseKey(hkResult);
				context.LogMessage("Cannot open Software\\Microsoft\\.NETCompactFramework key - " + result);
				return 1;
			}
			int lpData = 0;
			int lpcbData = 0;
			// A null buffer and zero sizes make this call only test whether the value exists,
			// without reading its data; a missing value gives a nonzero code.
			result = CeRegQueryValueEx(hkResult,"2.0.5238.00",0,ref
				lpcbData, 0, ref lpData);
			if (result != 0) 
			{
				CeRegCloseKey(hkResult);
				context.LogMessage("Cannot query [2.0.5238.00] value - " + result);
				return 2;
			}
			// Reaching this point means the value exists, so the key and the RAPI session are
			// released before returning 0.
			CeRegCloseKey(hkResult);
			CeRapiUninit();
			return 0;
		}
	}
}
