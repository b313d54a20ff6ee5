// Tests of WelreVia, the RC232 Configuration and Communication Tool: its jobs through Form1
// against the module stand-in, then the rules they rest on.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Galnetia;

static class WelreViaTests
{
    /// <summary>
    /// The program is loaded from WelreVia.exe in the working directory. Its static Misc and
    /// AppSettings types hold the state that these tests read and set by name.
    /// </summary>
    static Assembly program = Assembly.LoadFrom("WelreVia.exe");
    static Type misc = program.GetType("Misc");
    static Type settings = program.GetType("AppSettings");
    /// <summary>
    /// The settings file sits in the current directory. Deleting it first means no settings from an
    /// earlier window carry over.
    /// </summary>
    const string SettingsFile = ".\\RC232CCT.set";

    /// <summary>
    /// Starts the program's window behind its licence splash, accepted through its button.
    /// </summary>
    static Form Start()
    {
        File.Delete(SettingsFile);
        Check.Set(settings, "ShowLicenceSplash", true);
        // Misc keeps its state in statics, so the connection flag and the terminal startup flag
        // are reset before each new window.
        Check.Set(misc, "isConnected", false);
        Check.Set(misc, "shouldClearTerminalFromStartupMessage", true);
        // one program window a process: the handler of an earlier window is dropped
        Check.Set(Check.Get(misc, "connection"), "OnByteOnPort", null);
        Form form = (Form)Activator.CreateInstance(program.GetType("WelreVia.Form1"));
        // The Accept press is queued before Show, the step at which the splash appears.
        Check.PressOnNextBox("&Accept");
        form.Show();
        return form;
    }

    static Form Connected()
    {
        Form form = Start();
        ((ToolStripComboBox)Check.Get(form, "toolStripComboBoxPortName")).Text = Check.Port;
        // The connect button is clicked after the port name is typed. isConnected must then be
        // true, or the test fails here.
        Check.Call(form, "button_connect_Click", form, EventArgs.Empty);
        Check.Equal(true, Check.Get(misc, "isConnected"), "connected");
        Check.Pump(500); // lets the remote answer to the Reset on connecting arrive
        // Clearing the terminal leaves later reads with only the test's own bytes.
        Check.Call(form, "toolStripButton_clearTerminal_Click", form, EventArgs.Empty);
        return form;
    }

    static Form Configured()
    {
        Form form = Connected();
        // Configured enters configuration mode and then loads the module's non-volatile memory
        // into the grid.
        Check.Call(form, "button_mode_config_Click", form, EventArgs.Empty);
        Check.Call(form, "button_nonv_load_Click", form, EventArgs.Empty);
        return form;
    }

    static string Terminal(Form form)
    {
        // Pumps messages for 600 ms before reading, so echoes that arrive after a send are shown.
        Check.Pump(600);
        return ((RichTextBox)Check.Get(form, "richTextBox_terminal")).Text;
    }

    static DataGridView Grid(Form form)
    {
        return (DataGridView)Check.Get(form, "dataGridView_nonv");
    }

    static int Row(Form form, byte address)
    {
        foreach (DataGridViewRow row in Grid(form).Rows)
            if ((byte)row.Cells[0].Value == address) return row.Index;
        throw new Exception("no row for cell " + address);
    }

    static string Text(Form form, string control)
    {
        object c = Check.Get(form, control);
        // A ToolStripItem is not a Control, so each kind has its own Text.
        return c is ToolStripItem ? ((ToolStripItem)c).Text : ((Control)c).Text;
    }

    static void SetText(Form form, string control, string text)
    {
        ((Control)Check.Get(form, control)).Text = text;
    }

    static ConfigurationMemory ModuleMemory()
    {
        // configMemModule is the copy of the module's memory that the tests compare with after
        // loading.
        return (ConfigurationMemory)Check.Get(misc, "configMemModule");
    }

    // Jobs

    public static void LicenceSplashDontShowAgainIsKept()
    {
        File.Delete(SettingsFile);
        Check.Set(settings, "ShowLicenceSplash", true);
        Form form = (Form)Activator.CreateInstance(program.GetType("WelreVia.Form1"));
        // The tick and the press are queued before Show, since the splash appears when the window
        // is shown.
        Check.TickDontShowAgainOnNextSplash();
        Check.PressOnNextBox("&Accept");
        form.Show();
        form.Close();
        // Reading the file back checks that closing the window wrote the flag.
        Check.Call(settings, "LoadFromFile");
        Check.Equal(false, Check.Get(settings, "ShowLicenceSplash"), "splash switched off in the settings file");
    }

    public static void DecliningTheLicenceEndsTheProgram()
    {
        File.Delete(SettingsFile);
        Check.Set(settings, "ShowLicenceSplash", true);
        Form form = (Form)Activator.CreateInstance(program.GetType("WelreVia.Form1"));
        Check.PressOnNextBox("&Decline");
        form.Show();
        // Declining closes the window during Show, so it is disposed.
        Check.Equal(true, form.IsDisposed, "ended");
    }

    public static void ConnectAndDisconnect()
    {
        Form form = Connected();
        Check.Equal(Constant("LABEL_TXT_CONNECTED"), Text(form, "toolStripLabelConnection"), "connected label");
        // A second click of the connect button disconnects, and the terminal input is disabled.
        Check.Call(form, "button_connect_Click", form, EventArgs.Empty);
        Check.Equal(false, Check.Get(misc, "isConnected"), "disconnected");
        Check.Equal(false, ((Control)Check.Get(form, "textBox_terminal")).Enabled, "terminal off");
        form.Close();
    }

    static string Constant(string name)
    {
        return (string)Check.Get(program.GetType("Constant"), name);
    }

    public static void TerminalSendsALineWithEachLineEnding()
    {
        Form form = Connected();
        string[] endings = { "radioButton_NONE", "radioButton_CR", "radioButton_LF", "radioButton_CRLF" };
        // The quotes in AB'0x10' hold a byte in hex, so 41 42 10 is sent, followed by the line
        // ending. __ marks an empty slot, and | splits a line of eight into halves of four, so
        // CRLF puts 0A after the bar.
        string[] hex = { "41 42 10 __", "41 42 10 0D", "41 42 10 0A", "41 42 10 0D|0A" };
        for (int i = 0; i < endings.Length; i++)
        {
            Check.Call(form, "toolStripButton_clearTerminal_Click", form, EventArgs.Empty);
            ((RadioButton)Check.Get(form, endings[i])).Checked = true;
            SetText(form, "textBox_terminal", "AB'0x10'");
            Check.Call(form, "button_terminalSend_Click", form, EventArgs.Empty);
            string[] lines = Terminal(form).Split('\n');
            // The first line holds the sent bytes and the second their echo, so both must start
            // with the same hex.
            Check.That(lines.Length >= 2 && lines[0].StartsWith(hex[i]) && lines[1].StartsWith(hex[i]), "sent and echoed: " + Terminal(form));
            Check.Equal("", Text(form, "textBox_terminal"), "line cleared after sending");
        }
        form.Close();
    }

    public static void ATerminalLineOrAPortThatFailsIsReported()
    {
        Form form = Start();
        ((ToolStripComboBox)Check.Get(form, "toolStripComboBoxPortName")).Text = Check.NewFile("");
        Check.PressOnNextBox("&OK");
        Check.Call(form, "comboBox_com_port_KeyPress", form, new KeyPressEventArgs('\r'));
        Check.Equal(false, Check.Get(misc, "isConnected"), "a port that is not there");
        ((ToolStripComboBox)Check.Get(form, "toolStripComboBoxPortName")).Text = Check.Port;
        Check.Call(form, "comboBox_com_port_KeyPress", form, new KeyPressEventArgs('\r'));
        Check.Equal(true, Check.Get(misc, "isConnected"), "Enter in the port field connects");
        // The euro sign cannot be sent as a single byte. Neither Enter nor Send sends it, and it
        // stays in the box.
        SetText(form, "textBox_terminal", "\u20ac");
        Check.Call(form, "textBox_terminal_KeyPress", form, new KeyPressEventArgs('\r'));
        Check.Call(form, "button_terminalSend_Click", form, EventArgs.Empty);
        Check.Equal("\u20ac", Text(form, "textBox_terminal"), "a character that is no byte stays unsent");
        form.Close();
    }

    public static void TerminalSendsContinuouslyClearsAndSaves()
    {
        Form form = Connected();
        SetText(form, "textBox_terminal", "Z");
        Check.Call(form, "button_send_continously_Click", form, EventArgs.Empty);
        // In 2300 ms of continuous sending, at least two sends and their echoes are expected, four
        // lines or more.
        Check.Pump(2300);
        Check.Call(form, "button_send_continously_Click", form, EventArgs.Empty);
        string shown = Terminal(form);
        Check.That(shown.Split('\n').Length >= 4, "sent at least twice and echoed: " + shown);
        string path = Check.NewFile(".txt");
        Check.TypeOnNextBox(path, "Save");
        Check.Call(form, "saveTerminalToolStripMenuItem_Click", form, EventArgs.Empty);
        // The saved terminal holds Z as 5A with the rest of its half line empty.
        Check.That(File.ReadAllText(path).Contains("5A __ __ __|"), "terminal saved");
        File.Delete(path);
        Check.Call(form, "toolStripButton_clearTerminal_Click", form, EventArgs.Empty);
        Check.Equal("", ((RichTextBox)Check.Get(form, "richTextBox_terminal")).Text, "cleared");
        form.Close();
    }

    public static void ConfigurationIsLoadedFromTheModule()
    {
        Form form = Configured();
        // The grid is expected to hold nine rows, one for each cell the user may edit.
        Check.Equal(9, Grid(form).Rows.Count, "a row for each editable cell");
        Check.Equal("RC232", Text(form, "toolStripLabelDeviceModel"), "model label");
        Check.Equal("2.0", Text(form, "toolStripLabelHardware"), "hardware label");
        Check.Equal("1.10", Text(form, "toolStripLabelFirmware"), "firmware label");
        Check.Equal(2, ((ComboBox)Check.Get(form, "comboBox_testmodes")).Items.Count, "test modes");
        Check.Equal(true, ((Control)Check.Get(form, "button_nonv_save")).Enabled, "configuration controls on");
        form.Close();
    }

    public static void ConfigurationModeThroughTheConfigButtonWithRtsLocked()
    {
        Form form = Connected();
        Check.Call(form, "button_rts_disable_Click", form, EventArgs.Empty);
        Timer press = new Timer();
        press.Interval = 300;
        // The config button must be pressed while the mode call runs, so the press is scheduled on
        // a timer started just before the call.
        press.Tick += delegate { press.Stop(); Check.PressConfigButton(); };
        press.Start();
        Check.Call(form, "button_mode_config_Click", form, EventArgs.Empty);
        Check.Equal(true, ((Control)Check.Get(form, "dataGridView_nonv")).Enabled, "in configuration mode");
        Check.Call(form, "button_rts_disable_Click", form, EventArgs.Empty);
        form.Close();
    }

    public static void ACellIsEditedInDecOrHexAndSentToTheModule()
    {
        Form form = Configured();
        DataGridView grid = Grid(form);
        int row = Row(form, 0x36);
        // The new value is chosen to differ from the module's: 101 if the cell already holds 100,
        // else 100.
        byte value = (byte)(ModuleMemory()[0x36] == 100 ? 101 : 100);
        // Column 3 holds decimal and column 4 hex. The value 0 lies below the cell's minimum, so
        // the dec column gets the module's value back.
        EditCell(form, 3, row, "0");
        Check.Equal(Convert.ToString(ModuleMemory()[0x36]), grid[3, row].Value, "a value below the minimum is restored");
        // A hex edit fills the dec column. For example, 100 entered in hex reads back as 100 in
        // column 3.
        EditCell(form, 4, row, "0x" + Parser.IntToHexString(value));
        Check.Equal(value, Convert.ToByte(grid[3, row].Value), "hex edit fills the dec column");
        // Saving writes the grid to the module, and loading again reads it back for the check.
        Check.Call(form, "button_nonv_save_Click", form, EventArgs.Empty);
        Check.Call(form, "button_nonv_load_Click", form, EventArgs.Empty);
        Check.Equal(value, ModuleMemory()[0x36], "written to the module");
        form.Close();
    }

    static void EditCell(Form form, int column, int row, string text)
    {
        DataGridView grid = Grid(form);
        // EditCell makes the cell current and calls CellEnterEH_Nonv as the grid would on entering
        // it. It then edits through the grid's editing control, so EndEdit commits by the grid's
        // own handlers.
        grid.CurrentCell = grid[column, row];
        Check.Call(form, "CellEnterEH_Nonv", grid, new DataGridViewCellEventArgs(column, row));
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        grid.EndEdit(); // the grid's own end of the edit
    }

    public static void AConfigurationFileIsSavedLoadedAndDropped()
    {
        Form form = Configured();
        string path = Check.NewFile(".rcc");
        Check.TypeOnNextBox(path, "Save");
        Check.Call(form, "saveToFileToolStripMenuItem_Click", form, EventArgs.Empty);
        // The saved file is expected to be 256 bytes, one for each cell address.
        Check.Equal(256L, new FileInfo(path).Length, "configuration file saved");
        byte[] bytes = File.ReadAllBytes(path);
        byte before = bytes[0x02];
        // Cell 0x02 gets 3, or 4 when it already held 4, so the loaded grid must show a changed
        // value.
        bytes[0x02] = (byte)(before == 4 ? 3 : 4);
        File.WriteAllBytes(path, bytes);
        Check.TypeOnNextBox(path, "Open");
        Check.Call(form, "loadFromFileToolStripMenuItem_Click", form, EventArgs.Empty);
        Check.Equal(Convert.ToString(bytes[0x02]), Grid(form)[3, Row(form, 0x02)].Value, "file loaded into the grid");

        // The dropped value must differ from both the value the file just held and the module's
        // value. For example, before 4 gives 3 in the file and then 1 here.
        bytes[0x02] = (byte)(before == 1 || bytes[0x02] == 1 ? 2 : 1);
        File.WriteAllBytes(path, bytes);
        // Yes answers the drop's box, after which the dropped file reaches the module.
        Check.PressOnNextBox("&Yes");
        Check.Call(form, "Form1_DragDrop", form, Drop(path));
        Check.Call(form, "button_nonv_load_Click", form, EventArgs.Empty);
        Check.Equal(bytes[0x02], ModuleMemory()[0x02], "dropped file sent to the module");
        File.Delete(path);
        form.Close();
    }

    static DragEventArgs Drop(string path)
    {
        // A DataObject in FileDrop format holding one path is what a dropped file gives the
        // DragDrop handler.
        return new DragEventArgs(new DataObject(DataFormats.FileDrop, new string[] { path }), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
    }

    public static void ATextFileIsDroppedOnTheTerminal()
    {
        Form form = Connected();
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "Q'0x11'");
        Check.PressOnNextBox("&Parse");
        Check.Call(form, "Form1_DragDrop", form, Drop(path));
        // Parse reads '0x11' as one byte, so Q and 0x11 go out as 51 11.
        Check.That(Terminal(form).StartsWith("51 11 __"), "parsed file sent");
        Check.Call(form, "toolStripButton_clearTerminal_Click", form, EventArgs.Empty);
        Check.PressOnNextBox("Do not parse");
        Check.Call(form, "Form1_DragDrop", form, Drop(path));
        // Without parsing, the characters go out as written: Q ' 0 x are 51 27 30 78.
        Check.That(Terminal(form).StartsWith("51 27 30 78|"), "file sent as it is");
        File.Delete(path);
        form.Close();
    }

    public static void FactorySettingsOfThisAndAListedModel()
    {
        Form form = Configured();
        ToolStripMenuItem menu = (ToolStripMenuItem)Check.Get(form, "loadDefaultsToolStripMenuItem");
        ToolStripMenuItem other = null;
        foreach (ToolStripItem item in menu.DropDownItems)
            if (item.Text == "RC232HP") other = (ToolStripMenuItem)item;
        // The test needs an RC232HP entry in the Load Factory Settings menu, or it fails here.
        Check.That(other != null, "each model is in Load Factory Settings");
        Check.PressOnNextBox("&OK");
        other.PerformClick();
        // The RC232HP defaults are written to the module while the model text in memory stays
        // RC232.
        Check.Equal(0x01, (int)ModuleMemory()[0x00], "the other model's channel default");
        Check.Equal("RC232", ModuleMemory().GetDeviceModel(), "locked model text kept");
        Check.PressOnNextBox("&OK");
        Check.Call(form, "thisModelToolStripMenuItem_Click", form, EventArgs.Empty);
        // This model's defaults put 0x7C into cell 0x36.
        Check.Equal(0x7C, (int)ModuleMemory()[0x36], "this model's default");
        form.Close();
    }

    public static void VolatileMemoryAndRssi()
    {
        Form form = Configured();
        SetText(form, "textBox_channel_v", "2");
        SetText(form, "textBox_power_v", "5");
        // The volatile destination ID is entered in hex.
        SetText(form, "textBox_did_v", "0x07");
        Check.Call(form, "button_v_send_Click", form, EventArgs.Empty);
        Check.Call(form, "buttonGetRSSI_Click", form, EventArgs.Empty);
        // The label is parsed with the invariant culture, so a decimal point reads the same under
        // any locale.
        float strong = Convert.ToSingle(Text(form, "labelRSSIDMB"), System.Globalization.CultureInfo.InvariantCulture);
        SetText(form, "textBox_channel_v", "3");
        Check.Call(form, "button_v_send_Click", form, EventArgs.Empty);
        Check.Call(form, "buttonGetRSSI_Click", form, EventArgs.Empty);
        float floor = Convert.ToSingle(Text(form, "labelRSSIDMB"), System.Globalization.CultureInfo.InvariantCulture);
        // Channel 2 is expected to be strong, above -65 dBm, and channel 3 quiet, below -105 dBm.
        Check.That(strong > -65 && floor < -105, "RSSI in dBm of a strong and a quiet channel: " + strong + " " + floor);
        Check.That(Text(form, "labelRSSIByte") != "", "raw byte shown");
        form.Close();
    }

    public static void VolatileBoxAndRssiWithoutTheModule()
    {
        Form form = Start();
        // With moduleData cleared, no limits are known for the volatile boxes.
        Check.Set(misc, "moduleData", null);
        using (Check.SilentPort silent = new Check.SilentPort())
        {
            ((ToolStripComboBox)Check.Get(form, "toolStripComboBoxPortName")).Text = silent.Link;
            Check.Call(form, "button_connect_Click", form, EventArgs.Empty);
            SetText(form, "textBox_channel_v", "3");
            // Leaving the box with no module data keeps the entered 3.
            Check.Call(form, "textBox_Leave_putLastValueEH", Check.Get(form, "textBox_channel_v"), EventArgs.Empty);
            Check.Equal("3", Text(form, "textBox_channel_v"), "a value left before the module data is read is kept");
            Check.PressOnNextBox("&OK");
            Check.Call(form, "buttonGetRSSI_Click", form, EventArgs.Empty);
            // The silent port never answers, so the RSSI labels stay empty and an OK closes the
            // box shown.
            Check.Equal("", Text(form, "labelRSSIByte"), "no RSSI without an answer");
            // Clicking connect again disconnects before the silent port is disposed.
            Check.Call(form, "button_connect_Click", form, EventArgs.Empty);
        }
        form.Close();
    }

    public static void TestModesRunTimedAndLocked()
    {
        Form form = Configured();
        // Yes confirms the test mode, and the call runs it for about three seconds before
        // returning.
        Check.PressOnNextBox("&Yes");
        DateTime start = DateTime.Now;
        Check.Call(form, "button_testmode_go_Click", form, EventArgs.Empty);
        Check.That(DateTime.Now - start >= TimeSpan.FromMilliseconds(2900), "ran for its duration");
        Check.Equal(null, Check.Get(misc, "currentTestmode"), "switched off after the duration");
        Check.Call(form, "button_mode_config_Click", form, EventArgs.Empty);
        // The lock is set in configuration mode. Sending the volatile memory then starts the test
        // mode chosen at index 1, with a wait box.
        Check.Call(form, "button_testmode_lock_Click", form, EventArgs.Empty);
        Check.Equal(true, Check.Get(misc, "isTestmodeLocked"), "locked");
        ((ComboBox)Check.Get(form, "comboBox_testmodes")).SelectedIndex = 1;
        Timer stop = new Timer();
        stop.Interval = 500;
        // The timer presses OK on the wait box after 500 ms, which is expected to end the test
        // mode in under three seconds.
        stop.Tick += delegate { stop.Stop(); Check.PressOnNextBox("&OK"); };
        stop.Start();
        start = DateTime.Now;
        Check.Call(form, "button_v_send_Click", form, EventArgs.Empty);
        Check.That(DateTime.Now - start < TimeSpan.FromMilliseconds(3000), "the wait box breaks the test mode");
        form.Close();
    }

    public static void OptionsAboutAndExit()
    {
        Form form = Start();
        ToolTip tips = (ToolTip)Check.Get(form, "toolTip1");
        Check.That(tips.GetToolTip((Control)Check.Get(form, "button_terminalSend")) != "", "tooltips on");
        Form options = (Form)Check.Get(form, "formOptions");
        // When the options box shows, the check box that Check.Find returns is ticked, and Accept
        // closes the box. This is expected to switch hints off.
        options.Shown += delegate { Check.Find<CheckBox>(options).Checked = true; };
        Check.PressOnNextBox("&Accept");
        Check.Call(form, "optionsToolStripMenuItem_Click", form, EventArgs.Empty);
        Check.Equal(true, Check.Get(settings, "DontShowHints"), "tooltips off");
        Check.Equal("", tips.GetToolTip((Control)Check.Get(form, "button_terminalSend")), "no tooltip");
        Check.PressOnNextBox("&OK");
        Check.Call(form, "aboutToolStripMenuItem_Click", form, EventArgs.Empty);
        // Exit hides the window. Reading the file back shows that the options were saved on exit.
        Check.Call(form, "exitToolStripMenuItem_Click", form, EventArgs.Empty);
        Check.Equal(false, form.Visible, "exited");
        Check.Call(settings, "LoadFromFile");
        Check.Equal(true, Check.Get(settings, "DontShowHints"), "options saved on exit");
        Form fresh = (Form)Activator.CreateInstance(program.GetType("WelreVia.FormOptions"));
        // A fresh options box is cancelled, so the saved hints setting is kept.
        Check.PressOnNextBox("&Cancel");
        fresh.ShowDialog();
        Check.Equal(true, Check.Get(settings, "DontShowHints"), "a cancelled options box keeps the setting");
        // Hints are switched on again so that later tests start with tooltips.
        Check.Set(settings, "DontShowHints", false);
    }

    public static void BaudRateAutodetection()
    {
        Form form = Start();
        ((ToolStripComboBox)Check.Get(form, "toolStripComboBoxPortName")).Text = Check.Port;
        ((ToolStripComboBox)Check.Get(form, "toolStripComboBoxBaudRate")).Text = "600";
        Check.PressOnNextBox("Use RTS line");
        Check.Call(form, "button_detect_baud_Click", form, EventArgs.Empty);
        Check.Equal("19200", Text(form, "toolStripComboBoxBaudRate"), "the first rate that answers");
        // The connect button is enabled again once autodetection has ended.
        Check.Equal(true, ((ToolStripItem)Check.Get(form, "toolStripButtonConnect")).Enabled, "autodetection ended");
        form.Close();
    }

    // Rules

    public static void TerminalLinesHoldEightBytesAndBreakOnADirectionChange()
    {
        Type formatter = program.GetType("TerminalRTFFormater");
        // The formatter is static: Reset and clearing its queue drop the lines left by earlier
        // tests.
        Check.Call(formatter, "Reset");
        Queue lines = (Queue)Check.Get(formatter, "LinesToDisplay");
        lines.Clear();
        Type format = program.GetType("TerminalRTFTextFormat");
        object sent = Enum.Parse(format, "SENT"), received = Enum.Parse(format, "RECEIVED");
        // Nine sent bytes and one received byte add one snapshot each to LinesToDisplay, ten in
        // all.
        foreach (char c in "ABCDEFGHI") Check.Call(formatter, "ProcessNewByteToDisplay", (byte)c, sent);
        Check.Call(formatter, "ProcessNewByteToDisplay", (byte)7, received);
        object[] all = lines.ToArray();
        Check.Equal(10, all.Length, "a snapshot a byte");
        // The eighth snapshot, index 7, holds A to H, which fill a line of eight with their text
        // column.
        Check.Equal("41 42 43 44|45 46 47 48  ABCDEFGH", Check.Get(all[7], "Text"), "eight bytes fill a line");
        Check.Equal(true, Check.Get(all[7], "LineFull"), "line full");
        // The ninth sent byte starts a new line, with empty slots shown as __ and _.
        Check.Equal("49 __ __ __|__ __ __ __  I_______", Check.Get(all[8], "Text"), "ninth byte starts a new line");
        Check.Equal("07 __ __ __|__ __ __ __  \u0001_______", Check.Get(all[9], "Text"), "a change of direction starts a new line, bell shown blank");
        lines.Clear();
    }

    public static void SettingsAreSavedAndReadBack()
    {
        string path = Path.GetTempFileName();
        // Pointing filePath at a temporary file keeps the program's own settings file out of this
        // round trip.
        Check.Set(settings, "filePath", path);
        Check.Set(settings, "ShowLicenceSplash", false);
        Check.Set(settings, "DontShowHints", true);
        Check.Call(settings, "SaveToFile");
        Check.Set(settings, "ShowLicenceSplash", true);
        Check.Set(settings, "DontShowHints", false);
        // Both flags were changed after saving, so reading back the saved values proves the file
        // holds them.
        Check.Call(settings, "LoadFromFile");
        Check.Equal(false, Check.Get(settings, "ShowLicenceSplash"), "splash");
        Check.Equal(true, Check.Get(settings, "DontShowHints"), "hints");
        File.Delete(path);
        Check.Set(settings, "DontShowHints", false);
    }

    public static void EnteredValuesAreCheckedAgainstTheModuleData()
    {
        Form form = Start();
        // The module data built from CommunicationTests.RMD sets the limits for each cell.
        Check.Set(misc, "moduleData", new ModuleData(CommunicationTests.RMD));
        // Cell 0x00 accepts 0x10, which is 16, but refuses 17.
        Check.Equal(true, Check.Call(form, "CheckIfEnteredValueIsValid", (byte)0x00, "0x10"), "channel 16 in hex");
        Check.Equal(false, Check.Call(form, "CheckIfEnteredValueIsValid", (byte)0x00, "17"), "channel 17");
        Check.Equal(false, Check.Call(form, "CheckIfEnteredValueIsValid", (byte)0x01, ""), "empty");
        // Cell 0x19 refuses 256, past a byte, and cell 0x01 refuses empty text.
        Check.Equal(false, Check.Call(form, "CheckIfEnteredValueIsValid", (byte)0x19, "256"), "above a byte");
        form.Close();
    }

    public static void AnotherModelsConfigurationFileIsRefused()
    {
        Form form = Configured();
        string path = Path.GetTempFileName();
        byte[] bytes = new byte[256];
        // A blank 256-byte file gets RC232HP at offset 0x3C, where the model text is read from, so
        // it belongs to another model.
        System.Text.Encoding.ASCII.GetBytes("RC232HP").CopyTo(bytes, 0x3C);
        File.WriteAllBytes(path, bytes);
        // Loading with model checking throws ModelsDoNotMatchException and leaves configMemWork as
        // RC232.
        Check.Throws<ModelsDoNotMatchException>(delegate { Check.Call(form, "LoadConfigurationWithModelChecking", path); });
        Check.Equal("RC232", ((ConfigurationMemory)Check.Get(misc, "configMemWork")).GetDeviceModel(), "working configuration kept");
        string savedPath = Check.NewFile(".rcc");
        Check.TypeOnNextBox(savedPath, "Save");
        // Saving after the refused load writes the kept RC232 configuration.
        Check.Call(form, "saveToFileToolStripMenuItem_Click", form, EventArgs.Empty);
        ConfigurationMemory saved = new ConfigurationMemory();
        saved.LoadFromFile(savedPath);
        Check.Equal("RC232", saved.GetDeviceModel(), "the kept configuration is saved");
        File.Delete(path);
        File.Delete(savedPath);
        form.Close();
    }
}
