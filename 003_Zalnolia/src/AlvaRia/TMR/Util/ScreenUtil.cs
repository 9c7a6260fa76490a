/*
 * Rotates a Windows CE screen to 90 or 0 degrees. The static methods create the nested
 * RotationScreen by its type name from the executing assembly. When that succeeds, they call it
 * through IRotation, which sets SystemSettings.ScreenOrientation.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace AlvaRia.TMR.Util
{
    public class ScreenUtil
    {
        #region IRotation
        public interface IRotation
        {
            void Rotate90();
            void Rotate0();
        }
        #endregion

        #region compact framework
        public class RotationScreen : IRotation
        {
           
            public void Rotate90()
            {
                SystemSettings.ScreenOrientation = ScreenOrientation.Angle90;
            }


            public void Rotate0()
            {
                SystemSettings.ScreenOrientation = ScreenOrientation.Angle0;

            }
        }
        #endregion

        public static void Rotate90()
        {
            RotationScreen rs = new RotationScreen();
            Type t = rs.GetType();
            string tname = t.FullName;
            // The plus sign names a nested type, and if no such type is found, CreateInstance
            // returns null and no rotation happens.
            IRotation r = Assembly.GetExecutingAssembly().CreateInstance("AlvaRia.TMR.Util.ScreenUtil+RotationScreen") as IRotation;
            if (r != null)
            {
                r.Rotate90();
            }
        }

        /// <summary>
        /// Uses the same lookup as Rotate90 but sets the orientation back to Angle0.
        /// </summary>
        public static void Rotate0()
        {
            IRotation r = Assembly.GetExecutingAssembly().CreateInstance("AlvaRia.TMR.Util.ScreenUtil+RotationScreen") as IRotation;
            if (r != null)
            {
                r.Rotate0();
            }
        }
    }
}
