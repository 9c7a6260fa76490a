/*
 * Drives the custom WinForms controls and the window-procedure hook directly, showing a form only
 * where a control needs one. Press clicks keypad buttons by their visible label, so the keypad
 * tests depend on each key's Text. The WinProcModifier test sends messages by reading the
 * installed window procedure with GetWindowLong and calling it through CallWindowProc, which
 * reaches the hook the way a dispatched message would.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zalnolia.Controls;
using Zalnolia.Controls.Input;
using Zalnolia.NativeAPI;

public class ControlsTests
{
    // clicks the keypad key with this label, as a user would
    static void Press(Control keypad, string keys)
    {
        // Keys are split on single spaces, so no label can itself hold a space. First throws when
        // no button has that exact text, which fails the test instead of skipping the key.
        foreach (string key in keys.Split(' '))
            keypad.Controls.OfType<Button>().First(b => b.Text == key).PerformClick();
    }

    [Fact]
    public void StatusBarIsRedOnlyForTheCommunicationError()
    {
        var bar = new CustomStatusBarCtrl();
        bar.Text = "Unable to communicate with ISAC device.";
        Assert.Equal(Color.Red, bar.ForeColor);
        // Only the case differs from the line above, and that alone turns the text back to black.
        bar.Text = "unable to communicate with ISAC device.";
        Assert.Equal(Color.Black, bar.ForeColor);
    }

    [Fact]
    public void ProgressBarFillsItsValueOutOfOneHundred()
    {
        var bar = new MyProgressbar { Size = new Size(104, 20), ProgressValue = 50 };
        var bmp = new Bitmap(104, 20);
        bar.DrawToBitmap(bmp, new Rectangle(0, 0, 104, 20));
        // With a width of 104 and a value of 50, column 50 must be filled and column 54 must not,
        // so the fill's right edge falls between them.
        Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(50, 10).ToArgb());
        Assert.NotEqual(Color.Blue.ToArgb(), bmp.GetPixel(54, 10).ToArgb());
    }

    [Fact]
    public void KeypadHandsTheKeyedTextToItsCaller()
    {
        using (var form = new Form())
        {
            var keypad = new KeypadControl();
            string entered = null;
            bool canceled = false;
            keypad.OnEntered += (s, e) => entered = keypad.EnteredText;
            keypad.OnCanceled += (s, e) => canceled = true;
            form.Show();
            keypad.Show(form, "K");
            // G and X are typed and the back key drops the X, so Enter hands back the initial text
            // K followed by G, and the keypad hides itself.
            Press(keypad, "G X <- Enter");
            Assert.Equal("KG", entered);
            Assert.False(keypad.Visible);
            // Shown again without initial text. Cancel after typing T raises OnCanceled and leaves
            // EnteredText at the value from the last Enter.
            keypad.Show(form);
            Press(keypad, "T Cancel");
            Assert.True(canceled);
            Assert.Equal("KG", keypad.EnteredText);
        }
    }

    [Fact]
    public void NumericBoxTakesTheNumberKeyedOnItsKeypad()
    {
        using (var form = new Form())
        {
            var box = new NumericTextBoxControl { Text = "1" };
            form.Controls.Add(box);
            int entered = 0, canceled = 0;
            box.OnNumericEntered += (s, e) => entered++;
            box.OnNumericCanceled += (s, e) => canceled++;
            form.Show();
            box.ShowKeypad(true);
            // The keypad is looked up among the form's own controls. The same instance is pressed
            // again after the second ShowKeypad, so reopening must reuse it.
            var keypad = form.Controls.OfType<NumericKeypadControl>().Single();
            // The keyed digits are appended to the existing text 1, which gives 12.5.
            Press(keypad, "2 . 5 Enter");
            Assert.Equal("12.5", box.Text);
            box.ShowKeypad(true);
            // Cancel leaves the text unchanged. The counters then show that Enter and Cancel each
            // raised exactly one event.
            Press(keypad, "9 Cancel");
            Assert.Equal("12.5", box.Text);
            Assert.Equal(1, entered);
            Assert.Equal(1, canceled);
        }
    }

    [Fact]
    public void OptionBoxChecksOnlyTheCellItIsGiven()
    {
        var box = new OptionBox { CellCount = 4 };
        // The index is zero-based, so with four cells only the third one is checked.
        box.SetCheckedCell(2, true);
        Assert.Equal(new[] { false, false, true, false }, box.Cells.Select(c => c.Checked));
        box.SetCheckedCell(2, false);
        Assert.False(box.Cells[2].Checked);
    }

    [Fact]
    public void WinProcModifierCallsTheListenerOfEachMessage()
    {
        // No real window is created here; the test relies on WinAPI.Instance accepting this handle
        // value.
        var hWnd = new IntPtr(0x5150);
        var modifier = new WinProcModifier(hWnd);
        string heard = "";
        // Index -4 is GWL_WNDPROC, so this reads the current window procedure and calls it with a
        // left-button-down message.
        Action send = () => WinAPI.Instance.CallWindowProc(new IntPtr(WinAPI.Instance.GetWindowLong(hWnd, -4)),
            hWnd, WinProcModifier.WM_LBUTTONDOWN, IntPtr.Zero, IntPtr.Zero);
        modifier.Register(WinProcModifier.WM_LBUTTONDOWN, (h, m, w, l) => { heard += "a"; return 0; });
        send();
        // Registering again for the same message replaces the earlier listener, which is why the
        // second send adds only b. After UnRegister, the third send adds nothing.
        modifier.Register(WinProcModifier.WM_LBUTTONDOWN, (h, m, w, l) => { heard += "b"; return 0; });
        send();
        modifier.UnRegister(WinProcModifier.WM_LBUTTONDOWN);
        send();
        Assert.Equal("ab", heard);

        // The constructor has already attached to hWnd, so a second Attach is refused with
        // MultipleWinProcError.
        var again = Assert.Throws<Win32Exception>(() => modifier.Attach(hWnd));
        Assert.Equal((int)EErrorCode.MultipleWinProcError, again.NativeErrorCode);
        modifier.Detach(hWnd);
        // After Detach, messages no longer go through the modifier, so a listener registered now
        // is never called and heard stays ab.
        modifier.Register(WinProcModifier.WM_LBUTTONDOWN, (h, m, w, l) => { heard += "c"; return 0; });
        send();
        Assert.Equal("ab", heard);
        // Detaching a second time fails with SetWinProcPtrError. Constructing on a zero handle
        // fails inside the constructor with GetWinProcPtrError.
        var none = Assert.Throws<Win32Exception>(() => modifier.Detach(hWnd));
        Assert.Equal((int)EErrorCode.SetWinProcPtrError, none.NativeErrorCode);
        var noWindow = Assert.Throws<Win32Exception>(() => new WinProcModifier(IntPtr.Zero));
        Assert.Equal((int)EErrorCode.GetWinProcPtrError, noWindow.NativeErrorCode);
    }
}
