/*
 * A radio button that adds a window-edge border to its native window, but only outside Windows NT,
 * where the coredll imports can resolve. The constructor calls SetRadioControlStyle once. That
 * method makes the control take mouse capture so GetCapture can return the native handle, then ORs
 * WS_EX_WINDOWEDGE into that handle's extended style. It finally calls SetWindowPos with only the
 * frame-changed flag doing work, so the new border is drawn.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Zalnolia.Controls
{
    public class CustomRadioControl : RadioButton
    {
        /// <summary>
        /// These entry points are bound from coredll, so they can only be called on platforms that
        /// ship it; the Win32NT check below keeps desktop Windows away from them.
        /// </summary>
        [DllImport("coredll")]
        private extern static IntPtr GetCapture();

        [DllImport("coredll")]
        private extern static int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("coredll")]
        private extern static int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("coredll")]
        private extern static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);
        
        /// <summary>
        /// Index passed to GetWindowLong and SetWindowLong to select the extended style word.
        /// </summary>
        private const int GWL_EXSTYLE = (-20);
        private const int WS_EX_WINDOWEDGE = 0x00000100;
        private const int WS_EX_CLIENTEDGE = 0x00000200;
        
        /// <summary>
        /// Combined in SetWindowPos so size, position, z-order and activation stay unchanged and
        /// only the frame is recalculated.
        /// </summary>
        private const int SWP_NOSIZE         = 0x0001;
        private const int SWP_NOMOVE         = 0x0002;
        private const int SWP_NOZORDER       = 0x0004;
        private const int SWP_NOACTIVATE     = 0x0010;
        private const int SWP_FRAMECHANGED   = 0x0020;	/* The frame changed: send WM_NCCALCSIZE */

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			components = new System.ComponentModel.Container();
		}
		#endregion


        public CustomRadioControl()
        {
            InitializeComponent();
            // Runs in the constructor, so the style is applied once, when the control is created.
            SetRadioControlStyle();
        }

        private void SetRadioControlStyle()
        {
            // On NT-based Windows the method exits before any coredll call.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return;
            }
            //	Get Hidden Parent Handle
            IntPtr hWnd = this.Handle;
            // While this control holds capture, GetCapture returns the handle that holds it;
            // capture is released right after reading it.
            this.Capture = true;
            hWnd = GetCapture();
            this.Capture = false;
            int nValue = GetWindowLong(hWnd, GWL_EXSTYLE);
            // OR keeps every existing extended style bit and only adds the window edge.
            SetWindowLong(hWnd, GWL_EXSTYLE, nValue | WS_EX_WINDOWEDGE);
            // redraw for changes
            SetWindowPos(hWnd, IntPtr.Zero, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE | SWP_FRAMECHANGED);
        }
    }
}
