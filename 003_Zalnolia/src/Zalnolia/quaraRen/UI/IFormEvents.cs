/*
 * Contract for handlers of a form's closing event, whose arguments can cancel it, and of its
 * loading event.
 */
using System;
using System.Windows.Forms;

namespace Zalnolia.quaraRen.UI
{
    public interface IFormEvents
    {
        void OnClosing(object sender, System.ComponentModel.CancelEventArgs e);
        void OnLoading(object sender, EventArgs e);
    }
}
