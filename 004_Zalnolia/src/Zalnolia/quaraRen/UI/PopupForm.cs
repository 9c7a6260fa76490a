namespace Zalnolia.quaraRen.UI
{
	/// <summary>
	/// The dialog the quaraRen main window opens its calibration screens in: a ConfigForm hosting
	/// the screen under the given title, its status messages in the status bar.
	/// </summary>
	public class PopupForm : ConfigForm
	{
		public PopupForm(BaseUserControl ctr, string caption) : base(ctr, caption)
		{
		}
	}
}
