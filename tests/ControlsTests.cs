using Xunit;
using Zalnolia.Controls;

public class ControlsTests
{
    [Fact]
    public void StatusBarIsRedForTheCommunicationError()
    {
        var bar = new CustomStatusBarCtrl();
        bar.Text = "Unable to communicate with ISAC device.";
        Assert.Equal(System.Drawing.Color.Red, bar.ForeColor);
    }
}
