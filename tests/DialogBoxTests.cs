// Tests of Galnetia: the dialog box and the licence splash.
using System.Windows.Forms;
using Galnetia;

/// <summary>
/// Builds RCDialogBoxControl and RCLicenceSplashControl directly and checks their layout,
/// properties and button handling. ButtonCount finds buttons by walking the control tree, so it
/// depends on the box's first child holding a TableLayoutPanel whose second child holds the
/// buttons. Modal checks arm Check.PressOnNextBox before ShowDialog, because ShowDialog blocks
/// until a button closes the box.
/// </summary>
static class DialogBoxTests
{
    static int ButtonCount(RCDialogBoxButtons buttons)
    {
        RCDialogBoxControl box = new RCDialogBoxControl("text", "caption", buttons, RCDialogBoxIcon.MODULE, false);
        foreach (Control c in box.Controls[0].Controls)
            if (c is TableLayoutPanel)
                return c.Controls[1].Controls.Count;
        // With no TableLayoutPanel found the count is -1, which fails every check that uses it.
        return -1;
    }

    public static void EachButtonSetCreatesItsButtons()
    {
        Check.Equal(0, ButtonCount(RCDialogBoxButtons.NONE), "NONE");
        Check.Equal(1, ButtonCount(RCDialogBoxButtons.OK), "OK");
        Check.Equal(2, ButtonCount(RCDialogBoxButtons.YES_NO), "YES_NO");
        // SHOULD_PARSE and BAUD_AUTODETECTION each carry three buttons.
        Check.Equal(3, ButtonCount(RCDialogBoxButtons.SHOULD_PARSE), "SHOULD_PARSE");
        Check.Equal(3, ButtonCount(RCDialogBoxButtons.BAUD_AUTODETECTION), "BAUD_AUTODETECTION");
    }

    public static void ABoxMadeEmptyKeepsAMessageSetLater()
    {
        RCDialogBoxControl box = new RCDialogBoxControl();
        // A box built without arguments must still take a message set afterwards.
        box.MessageText = "later";
        Check.Equal("later", box.MessageText, "message");
    }

    public static void AClickSetsTheButtonPressedAndRaisesTheEvent()
    {
        RCDialogBoxControl box = new RCDialogBoxControl("Parse?", "", RCDialogBoxButtons.SHOULD_PARSE, RCDialogBoxIcon.MODULE_QUESTION, false);
        RCDialogBoxButtonPressed raised = RCDialogBoxButtonPressed.NONE;
        box.ButtonPressedEvent += delegate(object sender, ButtonPressedEventArgs e) { raised = e.ButtonPressed; };
        // The press is armed before ShowDialog, since ShowDialog blocks; the button is found by
        // its text.
        Check.PressOnNextBox("Do not parse");
        box.ShowDialog();
        // Both the property and the raised event must report DONT_PARSE for the Do not parse
        // button.
        Check.Equal(RCDialogBoxButtonPressed.DONT_PARSE, box.ButtonPressed, "ButtonPressed");
        Check.Equal(RCDialogBoxButtonPressed.DONT_PARSE, raised, "event");
        Check.That(!box.Visible, "closed after the click");
    }

    public static void TheLicenceSplashIsAcceptedOrDeclined()
    {
        RCLicenceSplashControl splash = new RCLicenceSplashControl();
        splash.LicenceText = "licence";
        Check.Equal(false, splash.IsCheckedDontShowAgain, "box unticked at first");
        // The box is ticked in Shown, since the splash's controls are only reachable once
        // ShowDialog has shown it.
        splash.Shown += delegate { Check.Find<CheckBox>(splash).Checked = true; };
        Check.PressOnNextBox("&Accept");
        splash.ShowDialog();
        Check.Equal(RCLicenceSplashControl.PRESSED_ACCEPT, splash.UserHasPressed, "accepted");
        // The tick made while the splash was open must still read back after it closed.
        Check.Equal(true, splash.IsCheckedDontShowAgain, "don't show again read back");

        RCLicenceSplashControl declined = new RCLicenceSplashControl();
        Check.PressOnNextBox("&Decline");
        declined.ShowDialog();
        // Decline is only checked as not being Accept.
        Check.That(declined.UserHasPressed != RCLicenceSplashControl.PRESSED_ACCEPT, "declined");
    }
}
