/*
 * Handler pair for a form's loading and for its closing, which CancelEventArgs can cancel.
 */
using System;
using System.ComponentModel;


namespace Zalnolia.quaraRen.UI
{
    public interface IFormEvents
    {
        void OnClosing(object sender, CancelEventArgs e);
        void OnLoading(object sender, EventArgs e);
    }
}
