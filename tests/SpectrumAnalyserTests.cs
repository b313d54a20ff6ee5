// Tests of RCSpectrAn, the RC232 Spectrum Analyser: its jobs through Form1 against the module
// stand-in, then the rules they rest on.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Galnetia;

/// <summary>
/// Loads RCSpectrAn.exe by reflection and drives its main window, Form1, through Check: it calls
/// the window's private handlers and reads or sets its fields, with the module on Check.Port
/// answering. The program keeps its state in static fields of Misc and AppSettings. Start resets
/// those statics before making each window, and AfterEach, which the runner calls after every test,
/// ends the program's threads and closes its port. Connected joins Start to Connect, which waits
/// until the scan has filled the graph. The rule tests reach MovingAverage, the scan limits,
/// FormInfo and ScaleRSSI directly.
/// </summary>
static class SpectrumAnalyserTests
{
    /// <summary>
    /// The assembly is loaded once per run, so its static state lives on across tests and has to be
    /// reset by hand.
    /// </summary>
    static Assembly program = Assembly.LoadFrom("RCSpectrAn.exe");
    static Type misc = program.GetType("RCSpectrAn.Misc");
    static Type settings = program.GetType("RCSpectrAn.AppSettings");
    static Type constant = program.GetType("RCSpectrAn.Constant");
    /// <summary>
    /// Deleted before a start so that no earlier run's settings carry over.
    /// </summary>
    const string SettingsFile = "RC232SA.set";
    /// <summary>
    /// Layer indices of the bar graph's three series, as get_Item and get_Visible take them.
    /// </summary>
    const int Main = 1, Average = 2, Peakhold = 0;

    /// <summary>
    /// Starts the program's window behind its licence splash, pressed through the given button.
    /// </summary>
    static Form Start(string splashButton)
    {
        // The statics outlive any window, so each one a test can change is set back before a new
        // Form1 is made.
        File.Delete(SettingsFile);
        Check.Set(settings, "showLicenceSplash", true);
        Check.Set(misc, "flagFinishAllThreads", false);
        Check.Set(misc, "flagRSSIThreadWait", false);
        Check.Set(misc, "scanLimitEnable", false);
        Check.Set(misc, "powerAverages", null);
        Check.Set(misc, "moduleData", new ModuleData());
        ((Connection)Check.Get(misc, "connection")).LockRTSLine = false;
        // Form1 is known only from the loaded assembly, so it is created through Activator.
        Form form = (Form)Activator.CreateInstance(program.GetType("RCSpectrAn.Form1"));
        // The press is armed before Show, because showing the window brings up the licence splash
        // modally.
        Check.PressOnNextBox(splashButton);
        form.Show();
        return form;
    }

    static Form Connected()
    {
        Form form = Start("&Accept");
        Connect(form);
        return form;
    }

    static void Connect(Form form)
    {
        ((ToolStripComboBox)Check.Get(form, "toolStripComboBox_portName")).Text = Check.Port;
        // The click handler is called directly with the form as sender.
        Check.Call(form, "button_connect_Click", form, EventArgs.Empty);
        Check.Equal(true, Check.Get(misc, "isConnected"), "connected");
        DravaRiaControl graph = Graph(form);
        // Connecting only starts the scan. Waiting until bar 15 rises above the -130 floor shows
        // the last channel has been scanned at least once, within 8 s.
        Check.WaitUntil(delegate { return graph.get_Item(Main, 15) > -130f; }, 8000);
    }

    /// <summary>
    /// Enter typed while the averaging drop-down is open is the drop-down's key, with the box selected.
    /// </summary>
    static void EnterDepth(Form form, string typed)
    {
        ToolStripTextBox depth = (ToolStripTextBox)Check.Get(form, "toolStripTextBox_average");
        ToolStripDropDownItem average = (ToolStripDropDownItem)Check.Get(form, "toolStripSplitButton2");
        average.ShowDropDown();
        depth.Select();
        depth.Text = typed;
        // ProcessDialogKey is not public, so it is reached through Check.Call rather than by
        // sending a key.
        Check.Call(average.DropDown, "ProcessDialogKey", Keys.Enter);
    }

    static void Stop(Form form)
    {
        // The same handler connects and disconnects, so it is called only while connected.
        if ((bool)Check.Get(misc, "isConnected")) Check.Call(form, "button_connect_Click", form, EventArgs.Empty);
        form.Close();
    }

    /// <summary>
    /// The program leaves its port open when its window closes (the process ends there); a test
    /// closes it, so that the next test has the port to itself.
    /// </summary>
    static void AfterEach()
    {
        // Clearing isConnected and raising flagFinishAllThreads lets the program's threads end;
        // the 100 ms pump gives them time before the port is closed under them.
        Check.Set(misc, "isConnected", false);
        Check.Set(misc, "flagFinishAllThreads", true);
        Check.Pump(100);
        ((Connection)Check.Get(misc, "connection")).Close();
    }

    static DravaRiaControl Graph(Form form)
    {
        return (DravaRiaControl)Check.Get(form, "rcBarGraph");
    }

    static string Text(Form form, string item)
    {
        return ((ToolStripItem)Check.Get(form, item)).Text;
    }

    // Jobs

    public static void LicenceSplashDontShowAgainIsKept()
    {
        File.Delete(SettingsFile);
        Check.Set(settings, "showLicenceSplash", true);
        Form form = (Form)Activator.CreateInstance(program.GetType("RCSpectrAn.Form1"));
        // The splash's don't-show-again box is ticked as it appears, and Accept then closes it.
        Check.TickDontShowAgainOnNextSplash();
        Check.PressOnNextBox("&Accept");
        form.Show();
        Check.Equal(true, form.Visible, "started");
        // At start-up the bottom axis label must span exactly the bar panel.
        Check.Equal(((Control)Check.Get(form, "panel_bargraph_inner")).Width, ((Control)Check.Get(form, "rcAxisLabelH_bargraph_bottom")).Width, "start-up axis as wide as the bars");
        form.Close();
        // The flag is forced back to true first, so only LoadFromFile can make it false, which
        // shows the choice was written to the settings file.
        Check.Set(settings, "showLicenceSplash", true);
        Check.Call(settings, "LoadFromFile");
        Check.Equal(false, Check.Get(settings, "showLicenceSplash"), "splash switched off in the settings file");
    }

    public static void DecliningTheLicenceEndsTheProgram()
    {
        Form form = Start("&Decline");
        // Declining ends the window during Show, so it is already disposed when Start returns.
        Check.Equal(true, form.IsDisposed, "ended");
    }

    public static void ConnectingScansEveryChannelLive()
    {
        Form form = Connected();
        DravaRiaControl graph = Graph(form);
        Check.Equal("RC232", Text(form, "toolStripLabel_deviceModel"), "model");
        Check.Equal("16", Text(form, "toolStripLabel_numberOfChannels"), "channels");
        Check.Equal(16, graph.NumberOfBars, "a bar a channel");
        Check.Equal(-130f, graph.Minimum, "scale from the module data");
        // -30 is where the unsigned scale puts RSSI 200: 200 x 0.5 - 130.
        Check.Equal(-30f, graph.Maximum, "scale up to saturation");
        // Bars are zero-based, so index 1 is channel 2 and index 2 is channel 3; -70 and -100
        // leave wide margins around the strong and quiet readings.
        Check.That(graph.get_Item(Main, 1) > -70 && graph.get_Item(Main, 2) < -100, "channel 2 strong, channel 3 quiet: " + graph.get_Item(Main, 1) + " " + graph.get_Item(Main, 2));
        Check.That(graph.get_Item(Peakhold, 1) >= graph.get_Item(Main, 1), "peak hold at least the current value");
        Check.That(graph.get_Item(Average, 1) > -130, "average follows");
        Check.Call(form, "button_connect_Click", form, EventArgs.Empty);
        Check.Equal(false, Check.Get(misc, "isConnected"), "disconnected");
        // Disconnecting clears the model label, not only the flag.
        Check.Equal("", Text(form, "toolStripLabel_deviceModel"), "model cleared");
        form.Close();
    }

    public static void APromptThatNeverComesWithRtsLocked()
    {
        Form form = Start("&Accept");
        Check.Call(form, "toolStripButton_lockRTS_Click", form, EventArgs.Empty);
        Check.Equal(true, ((Connection)Check.Get(misc, "connection")).LockRTSLine, "RTS locked");
        // SilentPort gives a port on which nothing answers. Connecting there with RTS locked must
        // time out, and the armed OK closes the box the program shows.
        using (Check.SilentPort silent = new Check.SilentPort())
        {
            ((ToolStripComboBox)Check.Get(form, "toolStripComboBox_portName")).Text = silent.Link;
            Check.PressOnNextBox("&OK");
            Check.Call(form, "button_connect_Click", form, EventArgs.Empty);
        }
        Check.Equal(false, Check.Get(misc, "isConnected"), "not connected after the timeout");
        Check.Call(form, "toolStripButton_lockRTS_Click", form, EventArgs.Empty);
        Check.Equal(false, ((Connection)Check.Get(misc, "connection")).LockRTSLine, "RTS released");
        form.Close();
    }

    public static void AModelWithoutModuleDataIsReported()
    {
        string folder = Check.NewFile("/");
        Directory.CreateDirectory(folder);
        // Pointing the module data folder at a new empty folder leaves the RC232 model without a
        // file; finally restores the shipped path so later tests find their files.
        string shipped = (string)Check.Get(constant, "PATH_MODULE_DATA_FILES");
        Check.Set(constant, "PATH_MODULE_DATA_FILES", folder);
        try
        {
            Form form = Start("&Accept");
            ((ToolStripComboBox)Check.Get(form, "toolStripComboBox_portName")).Text = Check.Port;
            Check.PressOnNextBox("&OK");
            Check.Call(form, "button_connect_Click", form, EventArgs.Empty);
            Check.Equal(false, Check.Get(misc, "isConnected"), "not connected");
            form.Close();
        }
        finally
        {
            Check.Set(constant, "PATH_MODULE_DATA_FILES", shipped);
            // Directory.Delete without recursion succeeds only because the folder stayed empty.
            Directory.Delete(folder);
        }
    }

    public static void ThresholdCursorAndInformationWindow()
    {
        Form form = Connected();
        DravaRiaControl graph = Graph(form);
        // A right click sets the threshold. At half the graph height it lands in the middle of the
        // -130 to -30 scale: (-130 + -30) / 2 = -80.
        Check.Call(form, "rcBarGraph_MouseDown", graph, new MouseEventArgs(MouseButtons.Right, 1, 10, graph.Height / 2, 0));
        Check.Equal("-80 dBm", Text(form, "toolStripLabel_thresholdValue"), "threshold in the middle of the scale");
        int x = (int)graph.GetBarCenter(1);
        // A left click at bar 1's centre puts the cursor on channel 2.
        Check.Call(form, "rcBarGraph_MouseDown", graph, new MouseEventArgs(MouseButtons.Left, 1, x, 10, 0));
        Check.Equal(1, graph.CursorBarIndex, "cursor on channel 2");
        Check.Call(form, "toolStripButton_information_Click", form, EventArgs.Empty);
        Form info = (Form)Check.Get(form, "formInfo");
        Check.Equal(true, info.Visible, "information window shown");
        // Pumps messages so the information window can update its labels before they are read.
        Check.Pump(300);
        Check.Equal("2", ((Label)Check.Get(info, "label_selChannelNumber")).Text, "channel");
        // The band 868.1 - 869.7 over 16 channels gives 0.1 MHz per channel, so channel 1 is
        // centred at 868.15 and channel 2 at 868.25.
        Check.Equal("868.25 MHz", ((Label)Check.Get(info, "label_selChannelFreq")).Text, "frequency");
        Check.Equal("868.1 - 869.7 MHz", ((Label)Check.Get(info, "label_freqBand")).Text, "the band of the module's 16 channels");
        Check.That(((Label)Check.Get(info, "label_valCurrent")).Text.EndsWith(" dBm"), "current value");
        Check.Call(form, "toolStripButton_information_Click", form, EventArgs.Empty);
        Check.Equal(false, info.Visible, "information window hidden");
        Stop(form);
    }

    public static void ScanLimitsAndTheirReset()
    {
        Form form = Connected();
        DravaRiaControl graph = Graph(form);
        Check.Call(form, "resetToolStripMenuItem_peakhold_Click", form, EventArgs.Empty);
        Check.Equal(graph.get_Item(Main, 5), graph.get_Item(Peakhold, 5), "peak hold reset to the current values");
        // Both limit ends are set to index 8 (channel 9) with a drag in progress. The mouse-up at
        // bar 4 ends the drag at indices 4 to 8, shown one-based as 5-9.
        Check.Set(misc, "ScanLimit1", 8);
        Check.Set(misc, "ScanLimit2", 8);
        Check.Set(misc, "scanLimitDrag", true);
        Check.Call(form, "rcBarGraph_MouseUp", graph, new MouseEventArgs(MouseButtons.Left, 1, (int)graph.GetBarCenter(4), 10, 0));
        Check.Equal("5-9", Text(form, "toolStripLabel_scanLimit"), "limits dragged from channel 9 to 5");
        Check.Pump(3500); // longer than a lost answer's timeout, so the scan is inside the limits
        // Flooring every main bar at -130 once the scan has settled means any bar that rises again
        // must have been scanned since.
        graph.Fill(-130f, Main);
        Check.Pump(1500);
        for (int bar = 0; bar < 16; bar++)
            if (bar < 4 || bar > 8) Check.Equal(-130f, graph.get_Item(Main, bar), "bar " + bar + " outside the limits not scanned");
        Check.That(Check.WaitUntil(delegate { return graph.get_Item(Main, 8) > -100f; }, 8000), "channel 9 inside the limits scanned");
        Check.Call(form, "toolStripButton_scanLimit_Click", form, EventArgs.Empty);
        // The scan-limit button clears the limits back to NONE.
        Check.Equal("NONE", Text(form, "toolStripLabel_scanLimit"), "limits reset");
        Stop(form);
    }

    public static void SmoothingAverageDepthAndLayers()
    {
        Form form = Start("&Accept");
        Check.Set(misc, "moduleData", new ModuleData(CommunicationTests.RMD));
        // The menu items share one handler, and the sender decides the depth.
        Check.Call(form, "averageToolStripMenuItem_current_Click", Check.Get(form, "averageX3ToolStripMenuItem_current"), EventArgs.Empty);
        Check.Equal(3, Check.Get(misc, "currentAveragingDepth"), "smoothing 3x");
        Check.Call(form, "averageToolStripMenuItem_current_Click", Check.Get(form, "averageX1ToolStripMenuItem_current"), EventArgs.Empty);
        Check.Equal(1, Check.Get(misc, "currentAveragingDepth"), "no smoothing");
        ToolStripTextBox depth = (ToolStripTextBox)Check.Get(form, "toolStripTextBox_average");
        // 20 is accepted; abc is not a number, and 101 and 0 change nothing. Entering the valid
        // value first shows that the later bad entries leave it in place.
        foreach (string typed in new string[] { "20", "abc", "101", "0" }) EnterDepth(form, typed);
        Check.Equal(20, Check.Get(misc, "averagingDepth"), "depth kept from the last valid input");
        Check.Equal("20", depth.Text, "box shows the depth");
        depth.Dispose(); // Mono's form leaves a shown drop-down's box to the finalizer, which lays it out with freed fonts at exit
        DravaRiaControl graph = Graph(form);
        // Each split button toggles its own layer, so one click each shows average and hides
        // current and peak hold.
        Check.Call(form, "toolStripSplitButton2_ButtonClick", form, EventArgs.Empty);
        Check.Equal(true, graph.get_Visible(Average), "average shown");
        Check.Call(form, "toolStripSplitButton1_ButtonClick", form, EventArgs.Empty);
        Check.Equal(false, graph.get_Visible(Main), "current hidden");
        Check.Call(form, "toolStripSplitButton3_ButtonClick", form, EventArgs.Empty);
        Check.Equal(false, graph.get_Visible(Peakhold), "peak hold hidden");
        form.Close();
    }

    public static void ADepthEnteredBeforeConnectingCoversEveryChannel()
    {
        Form form = Start("&Accept");
        // The depth is entered before connecting, and every channel's average made on connecting
        // must take it.
        EnterDepth(form, "12");
        ((ToolStripTextBox)Check.Get(form, "toolStripTextBox_average")).Dispose();
        Connect(form);
        Array averages = (Array)Check.Get(misc, "powerAverages");
        Check.Equal(16, averages.Length, "an average a channel");
        foreach (object channel in averages) Check.Equal(12, Check.Get(channel, "depth"), "the depth entered");
        Stop(form);
    }

    public static void PauseResumeAndAbout()
    {
        Form form = Start("&Accept");
        // F9 toggles the pause, marked by [STOPPED] at the end of the title.
        Check.Call(form, "Form1_KeyDown", form, new KeyEventArgs(Keys.F9));
        Check.That(form.Text.EndsWith("[STOPPED]"), "paused: " + form.Text);
        Check.Call(form, "Form1_KeyDown", form, new KeyEventArgs(Keys.F9));
        Check.Equal(false, form.Text.EndsWith("[STOPPED]"), "resumed");
        // About opens a modal box, closed by the armed OK.
        Check.PressOnNextBox("&OK");
        Check.Call(form, "toolStripButton_about_Click", form, EventArgs.Empty);
        form.Close();
    }

    // Rules

    public static void MovingAverageKeepsItsWindow()
    {
        Type type = program.GetType("RCSpectrAn.MovingAverage");
        // A window of four samples, all starting at -100.
        object average = Activator.CreateInstance(type, 4, -100f);
        Check.Equal(true, Check.Get(average, "IsVirgin"), "virgin at first");
        Check.Equal(-100f, Check.Get(average, "Value"), "initial value");
        Check.Set(average, "Value", -60f);
        // One sample of -60 replaces one -100: (3 x -100 + -60) / 4 = -90.
        Check.Equal(-90f, Check.Get(average, "Value"), "one sample in a window of four");
        Check.Equal(false, Check.Get(average, "IsVirgin"), "no longer virgin");
        foreach (float sample in new float[] { -60f, -60f, -60f, -20f }) Check.Set(average, "Value", sample);
        // After four more samples the window is -60, -60, -60, -20, averaging -50; the first -60
        // has left.
        Check.Equal(-50f, Check.Get(average, "Value"), "the oldest sample leaves the window");
        Check.Call(average, "Set", -10f);
        Check.Set(average, "Value", -50f);
        // Set fills all four slots with -10, so one later -50 gives (3 x -10 + -50) / 4 = -20.
        Check.Equal(-20f, Check.Get(average, "Value"), "Set fills the whole window");
    }

    public static void ScanLimitsAreClampedAndKeptInOrder()
    {
        Check.Set(misc, "moduleData", new ModuleData(CommunicationTests.RMD));
        // 20 is past the last index 15 and -3 is below 0. The ends are given in reverse order and
        // come back clamped and sorted as Low and High.
        Check.Set(misc, "ScanLimit1", 20);
        Check.Set(misc, "ScanLimit2", -3);
        Check.Equal(0, Check.Get(misc, "ScanLimitLow"), "low clamped to the first channel");
        Check.Equal(15, Check.Get(misc, "ScanLimitHigh"), "high clamped to the last channel");
        Check.Set(misc, "ScanLimitLow", 12);
        Check.Set(misc, "ScanLimitHigh", 9);
        // Setting High to 9, below Low's 12, pulls Low down to 9.
        Check.Equal(9, Check.Get(misc, "ScanLimitLow"), "a high below the low lowers the low");
        Check.Set(misc, "ScanLimitLow", 11);
        // Setting Low to 11, above High's 9, raises High to 11.
        Check.Equal(11, Check.Get(misc, "ScanLimitHigh"), "a low above the high raises the high");
    }

    public static void InformationWindowFrequencies()
    {
        Form info = (Form)Activator.CreateInstance(program.GetType("RCSpectrAn.FormInfo"));
        Check.Set(info, "ChannelWidth", 200f);
        Check.Set(info, "FirstChannelsFrequency", 869.45f);
        Check.Set(info, "SelectedChannelNumber", 10);
        Check.Set(info, "NumberOfChannels", 10);
        // With 200 kHz channels from 869.45 MHz, channel 10 is 869.45 + 9 x 0.2 = 871.25 MHz.
        Check.Equal("871.25 MHz", ((Label)Check.Get(info, "label_selChannelFreq")).Text, "channel 10");
        // The band runs half a channel beyond the first and last centres: 869.45 - 0.1 = 869.35
        // and 871.25 + 0.1 = 871.35.
        Check.Equal("869.35 - 871.35 MHz", ((Label)Check.Get(info, "label_freqBand")).Text, "band");
        Check.Equal(192, info.Height, "frequency rows shown");
        Check.Set(info, "FirstChannelsFrequency", -1f);
        Check.Equal(false, ((Label)Check.Get(info, "label_freqBand")).Visible, "rows hidden without frequencies");
        // Hiding the frequency rows brings the height down from 192 to 129.
        Check.Equal(129, info.Height, "window shrinks");
        info.Show();
        // The test expects Application.Exit to close and dispose the window; the runner pumps
        // messages afterwards to take the quit message it posts.
        Application.Exit();
        Check.Equal(true, info.IsDisposed, "an application exit closes the window");
    }

    public static void RssiIsScaledInTwosComplementOrNot()
    {
        Form form = Start("&Accept");
        Check.Set(misc, "moduleData", new ModuleData(CommunicationTests.RMD));
        // RC232 module data reads RSSI unsigned: 200 x 0.5 - 130 = -30.
        Check.Equal(-30f, Check.Call(form, "ScaleRSSI", (byte)200), "unsigned: 200 x 0.5 - 130");
        Check.Set(misc, "moduleData", new ModuleData("Modules/RC232HP.rmd"));
        // RC232HP module data reads the byte as two's complement: 200 is -56, and -56 x 0.5 - 74 =
        // -102.
        Check.Equal(-102f, Check.Call(form, "ScaleRSSI", (byte)200), "two's complement: -56 x 0.5 - 74");
        // 127, the largest positive signed byte, gives 127 x 0.5 - 74 = -10.5.
        Check.Equal(-10.5f, Check.Call(form, "ScaleRSSI", (byte)127), "largest positive");
        form.Close();
    }
}
