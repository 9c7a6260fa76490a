/*
 * Static helpers that change the native window styles of any WinForms control through
 * WinAPI.Instance. Each helper first finds the control's native handle by setting Capture and
 * reading GetCapture, then releasing capture. It reads a style word and writes it back with extra
 * bits ORed in, so bits already set are kept. The two edge helpers then call SetWindowPos with
 * only the frame-changed flag effective, so the border change is drawn. The helpers can be called
 * in any order and more than once, because ORing a bit that is already set changes nothing.
 */
using System;
using System.Windows.Forms;

using Zalnolia.NativeAPI;

namespace Zalnolia.Controls
{
    public class NativeWindows
    {
        private const int GWL_EXSTYLE = (-20);
        private const int WS_EX_WINDOWEDGE = 0x00000100;
        private const int WS_EX_CLIENTEDGE = 0x00000200;
        
        private const int SWP_NOSIZE         = 0x0001;
        private const int SWP_NOMOVE         = 0x0002;
        private const int SWP_NOZORDER       = 0x0004;
        private const int SWP_NOACTIVATE     = 0x0010;
        private const int SWP_FRAMECHANGED   = 0x0020;	/* The frame changed: send WM_NCCALCSIZE */

		/// <summary>
		/// GWL_STYLE selects the normal style word, as opposed to GWL_EXSTYLE for the extended one.
		/// </summary>
		private const int GWL_STYLE = (-16);
		private const int SS_NOTIFY = 0x00000100;
        private const int WS_BORDER = 0x00800000;

        private const int ES_NUMBER = 0x00002000;

        /// <summary>
        /// let static control receive mouse notify message
        /// </summary>
        public static void SetSSNotify(Control control)
        {
			// Reading Handle makes WinForms create the native window if it does not exist yet,
			// before capture is taken.
			IntPtr hWnd = control.Handle;
			control.Capture = true;
            hWnd = WinAPI.Instance.GetCapture();
			control.Capture = false;

			int nValue = WinAPI.Instance.GetWindowLong(hWnd, GWL_STYLE);
            // Both SS_NOTIFY and ES_NUMBER are ORed into the normal style, and no SetWindowPos
            // call follows, because neither bit changes the frame.
            WinAPI.Instance.SetWindowLong(hWnd, GWL_STYLE, nValue | SS_NOTIFY | ES_NUMBER);
        }

        /// <summary>
        /// set control to have window edge
        /// </summary>
        public static void SetWindowEdge(Control control)
        {
			IntPtr hWnd = control.Handle;
			control.Capture = true;
            hWnd = WinAPI.Instance.GetCapture();
			control.Capture = false;

			// WS_BORDER goes into the normal style word and WS_EX_WINDOWEDGE into the extended
			// one, so two separate read-modify-write pairs are needed.
			int nValue = WinAPI.Instance.GetWindowLong(hWnd, GWL_STYLE);
            WinAPI.Instance.SetWindowLong(hWnd, GWL_STYLE, nValue | WS_BORDER);

            int nValueEx = WinAPI.Instance.GetWindowLong(hWnd, GWL_EXSTYLE);
            WinAPI.Instance.SetWindowLong(hWnd, GWL_EXSTYLE, nValueEx | WS_EX_WINDOWEDGE);

            // redraw for changes
            WinAPI.Instance.SetWindowPos(hWnd, IntPtr.Zero, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE | SWP_FRAMECHANGED);
        }
        
        /// <summary>
        /// set control to have client edge
        /// </summary>
        public static void SetClientEdge(Control control)
        {
			IntPtr hWnd = control.Handle;
			control.Capture = true;
            hWnd = WinAPI.Instance.GetCapture();
			control.Capture = false;
            
            // Only the extended style changes here; the normal style word is left as it is.
            int nValue = WinAPI.Instance.GetWindowLong(hWnd, GWL_EXSTYLE);
            WinAPI.Instance.SetWindowLong(hWnd, GWL_EXSTYLE, nValue | WS_EX_CLIENTEDGE);

            // redraw for changes
            WinAPI.Instance.SetWindowPos(hWnd, IntPtr.Zero, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE | SWP_FRAMECHANGED);
        }
    }
}
