/*
 * Holds process-wide shared state: one weigh manager and one ration manager, both created when the
 * type initializes, a flag for app closing, and a data folder beside the executable.
 */
using System.IO;
using System.Reflection;

namespace AlvaRia.TMR.Manager
{
	public class AppManager
	{
		public static readonly string DataFolder = AppFolder + @"\data";
		static Zalnolia.quaraRen.WeighManager m_WeighManager = new Zalnolia.quaraRen.WeighManager();
		static RationManager m_RationMgr = new RationManager();
		static bool m_bAppClosed = false;

		public static string AppFolder
		{
			// Computed on each read from the executing assembly's first module path; DataFolder
			// can use it during static initialization because it is a property, not a field.
			get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName ); }
		}

		public static RationManager RationManager
		{
			get{ return m_RationMgr; }
		}

		public static Zalnolia.quaraRen.WeighManager WeighManager
		{
			get{ return m_WeighManager; }
		}

		public static bool AppClosed
		{
			get{ return m_bAppClosed; }
			set{ m_bAppClosed = value; }
		}
	}
}
