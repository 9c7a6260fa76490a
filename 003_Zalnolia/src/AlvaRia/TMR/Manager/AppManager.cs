/*
 * Holds the program's single shared weighing, view and ration managers and its port settings as
 * static fields, which are created when the class is first used. Init loads the ration first and
 * shows the TMR view only if that load succeeds. If the load fails, it shows a message box and
 * returns without showing the view.
 */
using System.Reflection;
using System.IO;
using Zalnolia.quaraRen;
using Zalnolia.quaraRen.Data;
using System.Windows.Forms;

namespace AlvaRia.TMR.Manager
{
    public class AppManager
    {
        public static string AppFolder
        {
            // The folder is the directory of the file behind the executing assembly's first
            // module, so it is found from the program's location and not from the current
            // directory.
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName); }
        }

        /// <summary>
        /// This is computed once, when the type is initialized, by joining AppFolder and a
        /// backslash-prefixed name as plain strings.
        /// </summary>
        public static readonly string DataFolder = AppFolder + @"\data";
        private static WeighManager m_WeighManager = new WeighManager();
        private static ViewManager m_ViewMgr = new ViewManager();
        private static RationManager m_RationMgr = new RationManager();
        private static PortConfig m_PortConfig = new PortConfig();

        private static bool m_bAppClosed = false;

        public static RationManager RationManager
        {
            get { return AppManager.m_RationMgr; }
        }

        public static WeighManager WeighManager
        {
            get { return m_WeighManager; }
        }

        public static ViewManager ViewManager
        {
            get { return m_ViewMgr; }
        }

        public static PortConfig PortConfig
        {
            get { return m_PortConfig; }
        }

        public static bool AppClosed
        {
            get { return m_bAppClosed; }
            set { m_bAppClosed = value; }
        }

        public static void Init()
        {
            if (!m_RationMgr.Load())
            {
                MessageBox.Show("Error in loading ration!", "TMR Manager");
                return;
            }
            
            m_ViewMgr.ShowTMR();
        }
    }
}
