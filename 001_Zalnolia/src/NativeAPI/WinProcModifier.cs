/*
 * Subclasses one native window so callers can observe chosen messages. Attach reads the window's
 * current procedure with GetWindowLong and installs the managed WndProc in its place. WndProc
 * looks up the listener registered for the incoming message, calls it, and then passes the message
 * on to the saved procedure with CallWindowProc, returning that result. Listeners can be
 * registered or removed at any time, and Detach puts the saved procedure back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;

namespace Zalnolia.NativeAPI
{
    public class WinProcModifier
    {
        #region members

        /// <summary>
        /// Index that makes GetWindowLong and SetWindowLong read or replace the window procedure.
        /// </summary>
        private const int GWL_WNDPROC = -4;

        /// <summary>
        /// Message and key-state values exposed for callers that register listeners.
        /// </summary>
        public const uint WM_LBUTTONDOWN = 0x0201u;
        public const uint WM_LBUTTONUP = 0x0202u;

        public const uint MK_LBUTTON = 0x0001u;
        #endregion

        #region members

        // attaching window handle
        private IntPtr m_hWnd = IntPtr.Zero;

        // window procedure delegates
        private Hashtable m_Listeners = new Hashtable();

        // original window procedure pointer
        private IntPtr m_hOldWinProc = IntPtr.Zero;

        // installed window procedure, kept alive while attached
        private WndProcDelegate m_NewWinProc;
        #endregion
        
        /// <summary>
        /// constructor
        /// </summary>
        public WinProcModifier(IntPtr hWnd)
        {
            // Attaching happens inside the constructor, so a failure to read or replace the
            // procedure throws from new.
            Attach(hWnd);
        }

        /// <summary>
        /// Each message keeps one listener, and registering again for the same message replaces it;
        /// keys are uint, as WndProc looks them up.
        /// </summary>
        public void Register(uint msg, WndProcDelegate proc)
        {
            if (m_Listeners.Contains(msg) == true)
                m_Listeners[msg] = proc;
            else
                m_Listeners.Add(msg, proc);
        }

        /// <summary>
        /// Removing a message that has no listener does nothing.
        /// </summary>
        public void UnRegister(uint msg)
        {
            if (m_Listeners.Contains(msg) == true)
                m_Listeners.Remove(msg);
        }

        public void Attach(IntPtr hWnd)
        {
            // A non-zero saved procedure means this instance is attached, so a second Attach
            // throws until Detach runs.
            if (m_hOldWinProc != IntPtr.Zero)
                throw new Win32Exception((int)EErrorCode.MultipleWinProcError, "Only one WinProc is registered.");

            m_hWnd = hWnd;
            // get original window procedure
            int nPtr = WinAPI.Instance.GetWindowLong(hWnd, GWL_WNDPROC);
            // A zero result from GetWindowLong is treated as a failed read.
            if (nPtr == 0)
                throw new Win32Exception((int)EErrorCode.GetWinProcPtrError, "Failed to get WinProc.");
            m_hOldWinProc = new IntPtr(nPtr);
            
            // set new window procedure
            m_NewWinProc = new WndProcDelegate(WndProc);
            nPtr = WinAPI.Instance.SetWindowLong(hWnd, GWL_WNDPROC, m_NewWinProc);
            // m_hOldWinProc is already set when this check throws, so the instance still counts as
            // attached.
            if (nPtr == 0)
                throw new Win32Exception((int)EErrorCode.SetWinProcPtrError, "Failed to set WinProc.");
        }

        /// <summary>
        /// Restores the handle saved by Attach; the hWnd argument is not read.
        /// </summary>
        public void Detach(IntPtr hWnd)
        {
            // if there's no attached window procedure, throw
            if (m_hOldWinProc == IntPtr.Zero)
                throw new Win32Exception((int)EErrorCode.SetWinProcPtrError, "There is no WinProc to detach.");

            WinAPI.Instance.SetWindowLong(m_hWnd, GWL_WNDPROC, m_hOldWinProc);

            // Clearing the saved pointer allows Attach to be called again.
            m_hOldWinProc = IntPtr.Zero;
        }

        protected int WndProc(IntPtr hWnd, uint msg, IntPtr wparam, IntPtr lparam)
        {
            // Any exception from a listener is swallowed, so the message still reaches the
            // original procedure.
            try
            {
                // call back user defined windows procedure
                WndProcDelegate proc = m_Listeners[msg] as WndProcDelegate;
                // The listener's return value is discarded, so a listener can observe a message
                // but cannot replace its result.
                if (proc != null)
                    proc(hWnd, msg, wparam, lparam);
            }
            catch
            { }
            
            // Every message, with or without a listener, is forwarded, and the original
            // procedure's result is returned.
            return WinAPI.Instance.CallWindowProc(m_hOldWinProc, hWnd, msg, wparam, lparam);
        }
    }
}
