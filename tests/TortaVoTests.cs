// Tests of TortaVo, the RC232 Deployment Tool: its jobs through Form1 and the parts as the
// program joins them, against the module stand-in where a device is involved, then the rules.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Galnetia;
using TortaVo;
using TortaVo.Controls;

static class TortaVoTests
{
    /// <summary>
    /// The program's assembly, reached through ModuleChunk. The settings, Program and CONST types
    /// are looked up in it by name.
    /// </summary>
    static Assembly program = typeof(ModuleChunk).Assembly;

    static object Settings()
    {
        // Returns the static Default member of the program's settings class, read by name. Splash
        // sets its ShowLicenceSplash flag through it, and the splash test reads the flag back.
        return Check.Get(program.GetType("TortaVo.Properties.Settings"), "Default");
    }

    /// <summary>
    /// The program's start: the licence splash, pressed through the given button.
    /// </summary>
    static bool Splash(string button)
    {
        // Forcing the flag to true makes the splash appear even when an earlier test ticked
        // don't-show-again. The button press is queued before the call that shows the box.
        Check.Set(Settings(), "ShowLicenceSplash", true);
        Check.PressOnNextBox(button);
        // Program.ShowLicenceSplash is invoked by name. Its boolean is true after Accept and false
        // after Decline, as the splash test expects.
        return (bool)Check.Call(program.GetType("TortaVo.Program"), "ShowLicenceSplash");
    }

    static Form1 Start()
    {
        // Check.That fails the test unless the licence was accepted. Every job starts from an
        // accepted splash and a shown, empty Form1.
        Check.That(Splash("&Accept"), "licence accepted");
        Form1 form = new Form1();
        form.Show();
        return form;
    }

    static PanelWorkspace Workspace(Form1 form)
    {
        // The form's workspace and info panel are private fields, read by name.
        return (PanelWorkspace)Check.Get(form, "panelWorkspace");
    }

    static InfoPanelModuleChunk Panel(Form1 form)
    {
        return (InfoPanelModuleChunk)Check.Get(form, "infoPanelModuleChunk");
    }

    static ModuleChunk[] Modules(Form1 form)
    {
        // ExtractControls returns the workspace's controls of the given type, and the result is
        // cast to a typed array. AddModule takes the last element as the module just added.
        return (ModuleChunk[])Workspace(form).ExtractControls(typeof(ModuleChunk));
    }

    static CustomChunk[] Devices(Form1 form)
    {
        return (CustomChunk[])Workspace(form).ExtractControls(typeof(CustomChunk));
    }

    static void Menu(Form1 form, string item)
    {
        // Calls the click handler whose name is built from the item. For example, Menu(form,
        // "copy") calls copyToolStripMenuItem_Click with the form as sender.
        Check.Call(form, item + "ToolStripMenuItem_Click", form, EventArgs.Empty);
    }

    static void Key(Form1 form, Keys keys)
    {
        // Keyboard shortcuts are driven by calling the form's KeyDown handler directly with the
        // given key combination.
        Check.Call(form, "Form1_KeyDown", form, new KeyEventArgs(keys));
    }

    static ModuleChunk Module(int channel, int systemID, int uniqueID, int destinationID, int broadcast)
    {
        // Builds a module outside any workspace for the rule tests. Model is set first because a
        // channel is refused while no model is set, as SettersKeepTheirRanges shows.
        ModuleChunk m = new ModuleChunk();
        m.Model = "RC232";
        m.Channel = channel;
        m.SystemID = systemID;
        m.UniqueID = uniqueID;
        m.DestinationID = destinationID;
        m.BroadcastAddress = broadcast;
        return m;
    }

    static ModuleChunk AddModule(Form1 form, int uniqueID)
    {
        // Ctrl+Insert adds a module through the form. The new module is then configured to channel
        // 1, system 1, destination 2 and broadcast 255, with the given unique ID. Model again
        // comes before Channel.
        Key(form, Keys.Control | Keys.Insert);
        ModuleChunk m = Modules(form)[Modules(form).Length - 1];
        m.Model = "RC232";
        m.Channel = 1;
        m.SystemID = 1;
        m.UniqueID = uniqueID;
        m.DestinationID = 2;
        m.BroadcastAddress = 255;
        return m;
    }

    static void Edit(Form1 form, string box, string text)
    {
        // Writes text into a named box of the panel. It then calls box_Validated with that box as
        // sender, the step that commits the text to the bound modules or restores the box.
        Control c = (Control)Check.Get(Panel(form), box);
        c.Text = text;
        Check.Call(Panel(form), "box_Validated", c, EventArgs.Empty);
    }

    // Jobs

    public static void TheLicenceSplashIsAcceptedOrDeclined()
    {
        // The Decline press returns false, the value the program treats as ending.
        Check.Equal(false, Splash("&Decline"), "declining ends the program");
        // The tick applies to the next splash, the accepted one on the following line, so the
        // settings flag becomes false.
        Check.TickDontShowAgainOnNextSplash();
        Check.Equal(true, Splash("&Accept"), "accepted");
        Check.Equal(false, Check.Get(Settings(), "ShowLicenceSplash"), "don't show again kept in the settings");
        // No press is queued here, yet the call returns true, because the flag now keeps the
        // splash from showing.
        Check.Equal(true, (bool)Check.Call(program.GetType("TortaVo.Program"), "ShowLicenceSplash"), "starts without the splash");
    }

    public static void ModulesAndDevicesAreAddedAndBoundToThePanel()
    {
        Form1 form = Start();
        // The expected caption comes from CONST.Application.Caption, read by reflection.
        Check.Equal(CONST_Caption(), form.Text, "caption");
        Key(form, Keys.Control | Keys.Insert);
        // Ctrl+Shift+Insert adds a device of the default type, which the test expects to be BULB.
        Key(form, Keys.Control | Keys.Shift | Keys.Insert);
        ToolStripMenuItem devices = (ToolStripMenuItem)Check.Get(form, "addCustomDeviceToolStripMenuItem");
        Check.Equal(8, devices.DropDownItems.Count, "a menu item a device type");
        // The menu holds eight items, one for each device type. Item 6 is expected to add a PC.
        devices.DropDownItems[6].PerformClick();
        Check.Equal(1, Modules(form).Length, "module added");
        Check.Equal(2, Devices(form).Length, "devices added");
        Check.Equal(CustomChunkType.BULB, Devices(form)[0].Type, "the default device");
        Check.Equal(CustomChunkType.PC, Devices(form)[1].Type, "the chosen device");
        ComboBox models = (ComboBox)Check.Get(Panel(form), "comboBox_Model");
        // Two models are expected in the panel's model box, from the module data files.
        Check.Equal(2, models.Items.Count, "models from the module data files");
        form.Close();
    }

    public static void SelectionByClickAndFrameBindsThePanel()
    {
        Form1 form = Start();
        PanelWorkspace workspace = Workspace(form);
        ModuleChunk a = AddModule(form, 1), b = AddModule(form, 2);
        a.Location = new System.Drawing.Point(10, 10);
        b.Location = new System.Drawing.Point(200, 200);
        // The click at (150,150) lies between a at (10,10) and b at (200,200). The test expects it
        // to hit neither, so nothing is selected.
        Check.Call(workspace, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 150, 150, 0));
        Check.Equal(0, workspace.GetSelectedControls().Length, "a click on the bare workspace selects nothing");
        // Dragging to (300,300) spans a frame from (150,150) to (300,300). The frame covers b's
        // corner but not a, so only b is selected.
        Check.Call(workspace, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, 300, 300, 0));
        Check.Call(workspace, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 300, 300, 0));
        Check.Equal(true, b.IsSelected && !a.IsSelected, "the frame selects what it covers");
        // With b alone selected, the panel shows b's unique ID of 2.
        Check.Equal("2", ((Control)Check.Get(Panel(form), "textBox_UniqueID")).Text, "panel bound to the selection");
        // Moving from (0,0) to (30,40) is an offset of (30,40), so b goes from (200,200) to
        // (230,240).
        workspace.MoveControls(workspace.GetSelectedControls(), new System.Drawing.Point(0, 0), new System.Drawing.Point(30, 40));
        Check.Equal(new System.Drawing.Point(230, 240), b.Location, "the selection moved");
        form.Close();
    }

    public static void ThePanelEditsTheSelectedModulesInDecimalAndHex()
    {
        Form1 form = Start();
        ModuleChunk m = AddModule(form, 1);
        Edit(form, "textBox_Channel", "5");
        Check.Equal(5, m.Channel, "channel");
        // The 0x prefix makes the box read hex, so 0x10 sets system ID 16.
        Edit(form, "textBox_SystemID", "0x10");
        Check.Equal(16, m.SystemID, "system ID in hex");
        // Text that does not parse leaves the unique ID at 1, and validation puts 1 back into the
        // box.
        Edit(form, "textBox_UniqueID", "zz");
        Check.Equal(1, m.UniqueID, "bad input leaves the value");
        Check.Equal("1", ((Control)Check.Get(Panel(form), "textBox_UniqueID")).Text, "and restores the box");
        // Channel 17 is refused for an RC232, whose channels end at 16 in these tests, so the
        // channel stays 5.
        Edit(form, "textBox_Channel", "17");
        Check.Equal(5, m.Channel, "a channel the model lacks is refused");
        Edit(form, "comboBox_portName", "/dev/ttyX");
        Check.Equal("/dev/ttyX", m.PortName, "port");
        // F4 switches the panel to hex display, so system ID 16 shows as 0x10.
        Key(form, Keys.F4);
        Check.Equal("0x10", ((Control)Check.Get(Panel(form), "textBox_SystemID")).Text, "hex display");
        // Clicking the lock box sets LockTransmission on the module bound at that moment.
        Check.Call(Check.Get(Panel(form), "checkBox_lockTX"), "OnClick", EventArgs.Empty);
        Check.Equal(true, m.LockTransmission, "lock");
        ModuleChunk other = AddModule(form, 2);
        // Binding a second module does not copy the panel's lock state onto it.
        Panel(form).BindModules(new ModuleChunk[] { m, other }); // as Shift+click selects both
        Check.Equal(false, other.LockTransmission, "a second selected module keeps its lock");
        form.Close();
    }

    public static void ConnectionsMakeArrowsByType()
    {
        Form1 form = Start();
        ModuleChunk a = AddModule(form, 1), b = AddModule(form, 3);
        CustomChunk pc = new CustomChunk();
        Workspace(form).Add(pc);
        // Destination 9 keeps b from pointing back at a, so the module arrow is expected to be
        // FORWARD.
        b.DestinationID = 9;
        Panel(form).BindModules(new ModuleChunk[] { a });
        // AddConnection points a's destination at b's unique ID 3.
        a.AddConnection(b); // then the workspace tells of it, as after a Ctrl+click on b
        ((EventHandler)Check.Get(Workspace(form), "StateChanged"))(Workspace(form), EventArgs.Empty);
        // The StateChanged delegate, invoked by name just above, refreshes the panel, which then
        // shows destination 3.
        Check.Equal("3", ((Control)Check.Get(Panel(form), "textBox_DestinationID")).Text, "the panel shows the new destination");
        pc.AddConnection(a);
        // BuildArrowList rebuilds allArrows. The module link is expected first and the device link
        // second.
        Workspace(form).BuildArrowList();
        ConnectionArrow[] arrows = (ConnectionArrow[])Check.Get(Workspace(form), "allArrows");
        Check.Equal(2, arrows.Length, "a module link and a device link");
        Check.Equal(ConnectionArrowType.NORMAL, arrows[0].Type, "module to module");
        Check.Equal(ConnectionArrowDirection.FORWARD, arrows[0].Direction, "one way");
        Check.Equal(ConnectionArrowType.CUSTOM_DEVICE, arrows[1].Type, "device link");
        form.Close();
    }

    public static void AltClickAndSetUniqueIDs()
    {
        Form1 form = Start();
        // Module c has unique ID -1, the value the tests use for an unknown ID.
        ModuleChunk a = AddModule(form, 3), b = AddModule(form, 4), c = AddModule(form, -1);
        Workspace(form).SelectNone();
        a.IsSelected = true; // as the workspace selects the module that is Alt+clicked
        // The handler raises a's unique ID from 3. The ID 4 is taken by b, so a gets 5.
        Check.Call(form, "panelWorkspace_IncrementUID", form, new IncrementUIDEventArgs(a));
        Check.Equal(5, a.UniqueID, "the next free ID above its own");
        Workspace(form).SelectNone();
        b.IsSelected = c.IsSelected = true;
        // With only b and c selected, setUniqueIDs keeps b's known 4 and gives c the ID 1.
        Menu(form, "setUniqueIDs");
        Check.Equal(4, b.UniqueID, "a known ID kept");
        Check.Equal(1, c.UniqueID, "an unknown ID set, after the number the known one uses up");
        form.Close();
    }

    public static void DescriptionsAndTheirLabelSides()
    {
        Form1 form = Start();
        ModuleChunk m = AddModule(form, 1);
        // The box the description menu opens gets "gateway" typed into it and is confirmed with
        // OK.
        Check.TypeOnNextBox("gateway", "OK");
        Menu(form, "description");
        Check.Equal("gateway", m.Description, "description");
        // Ctrl plus an arrow key sets the side of the description label: Left gives LEFT and Down
        // gives BOTTOM.
        Key(form, Keys.Control | Keys.Left);
        Check.Equal(LabelAlign.LEFT, m.DescriptionLabelAlign, "label left");
        Key(form, Keys.Control | Keys.Down);
        Check.Equal(LabelAlign.BOTTOM, m.DescriptionLabelAlign, "label below");
        form.Close();
    }

    public static void CopyAndPasteInEachMode()
    {
        Form1 form = Start();
        AddModule(form, 1);
        // The copy holds the single module with unique ID 1, channel 1 and system 1. Each paste
        // below appends one module, at indexes 1 to 4.
        Menu(form, "copy");
        // Ctrl+1 to Ctrl+4 choose the paste mode before each paste. Ctrl+1 resets the unique ID to
        // -1.
        Key(form, Keys.Control | Keys.D1);
        Menu(form, "paste");
        Check.Equal(-1, Modules(form)[1].UniqueID, "reset UID");
        // Ctrl+3 gives the paste the next free system ID. System 1 is in use on channel 1, so the
        // paste gets 2.
        Key(form, Keys.Control | Keys.D3);
        Menu(form, "paste");
        Check.Equal(2, Modules(form)[2].SystemID, "the next free system ID");
        // Ctrl+2 gives the paste the next free channel, 2 after channel 1.
        Key(form, Keys.Control | Keys.D2);
        Menu(form, "paste");
        Check.Equal(2, Modules(form)[3].Channel, "the next free channel");
        // Ctrl+4 pastes the module unchanged, unique ID 1 included.
        Key(form, Keys.Control | Keys.D4);
        Menu(form, "paste");
        Check.Equal(1, Modules(form)[4].UniqueID, "kept as is");
        Check.Equal(true, Modules(form)[4].IsSelected && !Modules(form)[0].IsSelected, "the pasted chunks selected");
        // Only the last pasted module is selected, so delete leaves four modules.
        Menu(form, "delete");
        Check.Equal(4, Modules(form).Length, "selection deleted");
        form.Close();
    }

    public static void ADesignIsSavedOpenedAndRenewed()
    {
        Form1 form = Start();
        ModuleChunk a = AddModule(form, 1);
        CustomChunk pc = new CustomChunk();
        Workspace(form).Add(pc);
        pc.AddConnection(a);
        string path = Check.NewFile(".rdd");
        Check.TypeOnNextBox(path, "Save");
        Menu(form, "save");
        // The box raised by the new command is answered No.
        Check.PressOnNextBox("&No");
        Menu(form, "new");
        Check.Equal(0, Modules(form).Length + Devices(form).Length, "new design");
        Check.TypeOnNextBox(path, "Open");
        Menu(form, "open");
        Check.Equal(1, Modules(form).Length, "module opened");
        Check.Equal(1, Modules(form)[0].UniqueID, "with its configuration");
        // The device is reopened still linked to the reopened module.
        Check.Equal(true, Devices(form)[0].CheckConnection(Modules(form)[0]), "device opened with its link");
        // Overwrites the design file with another serialisable type's data, written by
        // BinaryFormatter.
        using (FileStream other = File.Create(path)) new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(other, new OtherProgramsData());
        Check.TypeOnNextBox(path, "Open");
        // OK dismisses the box that the failed open shows.
        Check.PressOnNextBox("&OK");
        Menu(form, "open");
        // Made stays false when open does not deserialise the file into OtherProgramsData.
        Check.Equal(false, OtherProgramsData.Made, "another program's data is not made from the file");
        Check.Equal(1, Modules(form).Length, "the design stays");
        File.Delete(path);
        form.Close();
    }

    [Serializable]
    class OtherProgramsData : System.Runtime.Serialization.ISerializable
    {
        public static bool Made;
        public OtherProgramsData() { }
        OtherProgramsData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { Made = true; }
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { }
    }

    public static void ModulesAreProgrammedAndReadBack()
    {
        Form1 form = Start();
        ModuleChunk a = AddModule(form, 7), b = AddModule(form, 8);
        // Both modules use the port named by Check.Port and are selected, so the program command
        // sends each of them.
        a.PortName = b.PortName = Check.Port;
        a.IsSelected = b.IsSelected = true;
        Menu(form, "program");
        Check.Equal(true, a.WasConfigurationSent && b.WasConfigurationSent, "both sent");
        Check.Equal(true, Workspace(form).ShowIfConfigurationWasSent, "sent marks shown");
        Workspace(form).SelectNone();
        // A fresh module on the same port reads back what the port's module last received. That is
        // b's configuration, unique ID 8, with destination 2 from AddModule.
        ModuleChunk reader = new ModuleChunk();
        reader.PortName = Check.Port;
        Workspace(form).Add(reader);
        reader.IsSelected = true;
        Menu(form, "readConfiguration");
        Check.Equal("RC232", reader.Model, "model read");
        Check.Equal(8, reader.UniqueID, "the last module programmed");
        Check.Equal(2, reader.DestinationID, "destination read");
        form.Close();
    }

    public static void ProgrammingFailuresAreReported()
    {
        Form1 form = Start();
        ModuleChunk m = AddModule(form, 1);
        // Broadcast address -1 leaves the configuration incomplete, so nothing is sent and a box
        // is shown, answered with OK.
        m.BroadcastAddress = -1;
        m.PortName = Check.Port;
        Check.PressOnNextBox("&OK");
        Menu(form, "program");
        Check.Equal(false, m.WasConfigurationSent, "incomplete configuration not sent");
        m.BroadcastAddress = 255;
        // A port path that does not exist cannot be opened, so nothing is sent.
        m.PortName = "/nonexistent/tty";
        Check.PressOnNextBox("&OK");
        Menu(form, "program");
        Check.Equal(false, m.WasConfigurationSent, "port not opened");
        // The silent port's link never answers, so the programming gets no prompt and the module
        // stays unsent. The port is disposed after the attempt.
        using (Check.SilentPort silent = new Check.SilentPort())
        {
            m.PortName = silent.Link;
            Check.PressOnNextBox("&OK");
            Menu(form, "program");
        }
        Check.Equal(false, m.WasConfigurationSent, "no prompt");
        form.Close();
    }

    static string CONST_Caption()
    {
        // The + in the name is how reflection names Application as a type nested in CONST.
        return (string)Check.Get(program.GetType("TortaVo.CONST+Application"), "Caption");
    }

    // Rules

    public static void ConnectionTypesAndDirections()
    {
        // Both modules are on channel 1, system 1. a (UID 1) points to 2 and b (UID 2) points to
        // 1, so each reaches the other.
        ModuleChunk a = Module(1, 1, 1, 2, 255), b = Module(1, 1, 2, 1, 255);
        ConnectionArrowType type;
        ConnectionArrowDirection direction;
        Check.Equal(true, a.CheckConnection(b, out type, out direction), "linked");
        Check.Equal(ConnectionArrowDirection.BIDIRECTIONAL, direction, "both ways");
        // b's destination 255 equals the broadcast address, so the link is typed BROADCAST.
        b.DestinationID = 255;
        a.CheckConnection(b, out type, out direction);
        Check.Equal(ConnectionArrowType.BROADCAST, type, "to the broadcast address");
        b.UniqueID = 255;
        b.DestinationID = 9;
        // a's destination 255 is both b's unique ID and the broadcast address, which gives OTHER.
        // b's destination 9 leaves the link one way.
        a.DestinationID = 255;
        a.CheckConnection(b, out type, out direction);
        Check.Equal(ConnectionArrowType.OTHER, type, "destination both unique ID and broadcast address");
        Check.Equal(ConnectionArrowDirection.FORWARD, direction, "one way");
        a.LockTransmission = true;
        Check.Equal(false, a.CheckConnection(b), "locked transmission");
        // The modules differ only in channel, 2 against 1, so they are not linked.
        Check.Equal(false, Module(2, 1, 2, 1, 255).CheckConnection(Module(1, 1, 1, 2, 255)), "other channel");
    }

    public static void SettersKeepTheirRanges()
    {
        ModuleChunk m = new ModuleChunk();
        // No model is set yet, so channel 3 is refused and the channel stays -1.
        m.Channel = 3;
        Check.Equal(-1, m.Channel, "no channel without a model");
        m.Model = "RC232HP";
        // An RC232HP accepts channel 10 and refuses 11, which keeps 10.
        m.Channel = 10;
        Check.Equal(10, m.Channel, "the model's last channel");
        m.Channel = 11;
        Check.Equal(10, m.Channel, "past the model's channels");
        m.Model = "RC232";
        m.Channel = 16;
        m.Model = "RC232HP";
        // Channel 16 is valid on an RC232 but past the RC232HP's 10, so changing the model resets
        // the channel to -1.
        Check.Equal(-1, m.Channel, "a model with fewer channels resets the channel");
        m.SystemID = 256;
        Check.Equal(-1, m.SystemID, "past a byte");
        m.UniqueID = 255;
        Check.Equal(255, m.UniqueID, "a byte");
    }

    public static void FreeIdentifiersAndTheirExhaustion()
    {
        // Systems 0 and 1 sit on channel 1, and system 5 sits on channel 2. The next free system
        // ID after 0 on channel 1 is therefore 2, and the next free channel for system 5 is 3.
        ModuleChunk[] all = { Module(1, 0, 1, 2, 255), Module(1, 1, 1, 2, 255), Module(2, 5, 1, 2, 255) };
        Check.Equal(2, ModuleChunk.GetNextFreeSystemID(all, "RC232", 1, 0), "next free system ID on channel 1");
        Check.Equal(3, ModuleChunk.GetNextFreeChannel(all, "RC232", 5, 2, 16), "next free channel for system 5");
        ModuleChunk[] full = new ModuleChunk[16];
        // Sixteen modules of system 1 fill channels 1 to 16, so no channel is left and
        // NoFreeIDException is expected.
        for (int i = 0; i < 16; i++) full[i] = Module(i + 1, 1, 1, 2, 255);
        Check.Throws<NoFreeIDException>(delegate { ModuleChunk.GetNextFreeChannel(full, "RC232", 1, 1, 16); });
        ModuleChunk[] group = { Module(1, 1, 0, 2, 255), Module(1, 1, 1, 2, 255), Module(1, 1, -1, 2, 255), Module(1, 1, -1, 2, 255) };
        group[2].IsSelected = group[3].IsSelected = true;
        // Unique IDs 0 and 1 are taken, so the two selected modules with ID -1 get 2 and 3.
        ModuleChunk.AutoSetUniqueID(group, 0, true);
        Check.Equal("2 3", group[2].UniqueID + " " + group[3].UniqueID, "unknown IDs get the free ones");
    }

    public static void SeparatorGroupsNetworks()
    {
        // Modules 0 and 2 share channel 1 and system 1. Module 1 is alone on channel 2. The module
        // with nothing set is not enumerated, which gives 2 groups with 3 members.
        ModuleChunk[] all = { Module(1, 1, 1, 2, 255), Module(2, 1, 1, 2, 255), Module(1, 1, 2, 1, 255), new ModuleChunk() };
        int groups = 0, members = 0;
        foreach (ModuleChunk[] network in new ModuleChunk.Separator(all))
        {
            groups++;
            members += network.Length;
        }
        Check.Equal(2, groups, "two networks, the unset module left out");
        Check.Equal(3, members, "their members");
    }

    public static void TheProgrammingSequence()
    {
        // The whole string is compared, so any change to the order or format of the steps fails
        // this test.
        Check.Equal("aM #> d0 d1 d26 d1 d25 d3 d33 d4 d40 d255 d255 #>", Module(1, 1, 3, 4, 255).GenerateProgrammingSequence(), "sequence");
        // A system ID of -1 makes the configuration incomplete, and the sequence is empty.
        Check.Equal("", Module(1, -1, 3, 4, 255).GenerateProgrammingSequence(), "nothing for an incomplete configuration");
    }

    public static void CustomDevicesLinkToModules()
    {
        CustomChunk pc = new CustomChunk();
        ModuleChunk m = Module(1, 1, 1, 2, 255);
        // ToggleConnection links on the first call and unlinks on the second. The link is seen
        // from the module's side too.
        pc.ToggleConnection(m);
        Check.Equal(true, pc.CheckConnection(m) && m.CheckConnection(pc), "linked either way round");
        pc.ToggleConnection(m);
        Check.Equal(false, pc.CheckConnection(m), "unlinked");
        CustomChunk copy = (CustomChunk)pc.Clone();
        Check.Equal(pc.Type, copy.Type, "a clone keeps the type");
    }
}
