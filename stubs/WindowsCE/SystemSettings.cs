// Stand-in for Microsoft.WindowsCE.Forms (Compact Framework only): SystemSettings.ScreenOrientation, which on a
// device turns the screen. There is no device screen here, so the setting is only kept.
namespace Microsoft.WindowsCE.Forms
{
    public static class SystemSettings
    {
        public static System.Windows.Forms.ScreenOrientation ScreenOrientation { get; set; }
    }
}
