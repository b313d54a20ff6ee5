/*
 * Main window that edits a design of module and custom-device chunks on a workspace panel, with a
 * side info panel showing the selected modules. Workspace events keep that panel bound to the
 * current selection and refreshed after links, moves and ID changes. Menus and keys add, describe,
 * align, delete, copy and paste chunks, and designs are saved and loaded through Serializer.
 * Selected modules are programmed or read through a Connection opened on each module's port and
 * baud rate. Bulk changes run between LockValidating and UnlockValidatingAndBuildArrows, so the
 * arrows are rebuilt after all chunks are in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Galnetia;
using TortaVo.Controls;

namespace TortaVo
{
    /// <summary>
    /// Main window: the workspace with the module and custom-device chunks, and the information
    /// panel of the selected modules beside it.
    /// </summary>
    public class Form1 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem addModuleToolStripMenuItem;
        private ToolStripMenuItem addCustomDeviceToolStripMenuItem;
        private ToolStripMenuItem descriptionToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem setUniqueIDsToolStripMenuItem;
        private ToolStripMenuItem deviceToolStripMenuItem;
        private ToolStripMenuItem programToolStripMenuItem;
        private ToolStripMenuItem readConfigurationToolStripMenuItem;
        private PanelWorkspace panelWorkspace;
        private InfoPanelModuleChunk infoPanelModuleChunk;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;

        // chunks copied with Ctrl+C, cloned again on every paste
        private List<object> clipboard = new List<object>();
        /// <summary>
        /// Set by the paste-mode keys in Form1_KeyDown and applied to every later paste; it starts
        /// in the mode that resets unique IDs.
        /// </summary>
        private PasteMode pasteMode = PasteMode.RESET_UID;

        public Form1()
        {
            InitializeComponent();

            // The info panel is given the workspace, the model names found in the module data
            // directory, and the port names. GetModels throws if that directory does not exist.
            infoPanelModuleChunk.PanelWorkspace = panelWorkspace;
            infoPanelModuleChunk.SetModels(GetModels());
            infoPanelModuleChunk.SetPortNames();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The add-custom-device submenu gets one item per CustomChunkTypeDescription entry, with
        /// the type stored in Tag for addCustomDeviceItem_Click to read back. The fill-docked
        /// workspace is added before the right-docked panel and the menu, so it is laid out last
        /// and takes only the space they leave. KeyPreview lets Form1_KeyDown see keys before the
        /// focused control does.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.newToolStripMenuItem = new ToolStripMenuItem();
            this.openToolStripMenuItem = new ToolStripMenuItem();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.addModuleToolStripMenuItem = new ToolStripMenuItem();
            this.addCustomDeviceToolStripMenuItem = new ToolStripMenuItem();
            this.descriptionToolStripMenuItem = new ToolStripMenuItem();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.copyToolStripMenuItem = new ToolStripMenuItem();
            this.pasteToolStripMenuItem = new ToolStripMenuItem();
            this.setUniqueIDsToolStripMenuItem = new ToolStripMenuItem();
            this.deviceToolStripMenuItem = new ToolStripMenuItem();
            this.programToolStripMenuItem = new ToolStripMenuItem();
            this.readConfigurationToolStripMenuItem = new ToolStripMenuItem();
            this.panelWorkspace = new PanelWorkspace();
            this.infoPanelModuleChunk = new InfoPanelModuleChunk();
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deviceToolStripMenuItem});
            this.menuStrip.Name = "menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Text = "&File";
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.N;
            this.newToolStripMenuItem.Click += new EventHandler(this.newToolStripMenuItem_Click);
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            this.openToolStripMenuItem.Click += new EventHandler(this.openToolStripMenuItem_Click);
            this.saveToolStripMenuItem.Text = "&Save...";
            this.saveToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
            this.saveToolStripMenuItem.Click += new EventHandler(this.saveToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.addModuleToolStripMenuItem,
            this.addCustomDeviceToolStripMenuItem,
            this.descriptionToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.setUniqueIDsToolStripMenuItem});
            this.editToolStripMenuItem.Text = "&Edit";
            this.addModuleToolStripMenuItem.Text = "Add &module";
            this.addModuleToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Ins";
            this.addModuleToolStripMenuItem.Click += new EventHandler(this.addModuleToolStripMenuItem_Click);
            this.addCustomDeviceToolStripMenuItem.Text = "Add custom &device";
            foreach (KeyValuePair<CustomChunkType, string> type in CustomChunkTypeDescription.Item)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(type.Value);
                item.Tag = type.Key;
                item.Click += new EventHandler(this.addCustomDeviceItem_Click);
                this.addCustomDeviceToolStripMenuItem.DropDownItems.Add(item);
            }
            this.descriptionToolStripMenuItem.Text = "Descri&ption...";
            this.descriptionToolStripMenuItem.Click += new EventHandler(this.descriptionToolStripMenuItem_Click);
            this.deleteToolStripMenuItem.Text = "De&lete";
            this.deleteToolStripMenuItem.Click += new EventHandler(this.deleteToolStripMenuItem_Click);
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.C;
            this.copyToolStripMenuItem.Click += new EventHandler(this.copyToolStripMenuItem_Click);
            this.pasteToolStripMenuItem.Text = "&Paste";
            this.pasteToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.V;
            this.pasteToolStripMenuItem.Click += new EventHandler(this.pasteToolStripMenuItem_Click);
            this.setUniqueIDsToolStripMenuItem.Text = "Set &unique IDs";
            this.setUniqueIDsToolStripMenuItem.Click += new EventHandler(this.setUniqueIDsToolStripMenuItem_Click);
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.programToolStripMenuItem,
            this.readConfigurationToolStripMenuItem});
            this.deviceToolStripMenuItem.Text = "&Device";
            this.programToolStripMenuItem.Text = "&Program selected modules";
            this.programToolStripMenuItem.Click += new EventHandler(this.programToolStripMenuItem_Click);
            this.readConfigurationToolStripMenuItem.Text = "&Read configuration from device";
            this.readConfigurationToolStripMenuItem.Click += new EventHandler(this.readConfigurationToolStripMenuItem_Click);
            // 
            // panelWorkspace
            // 
            this.panelWorkspace.AutoScroll = true;
            this.panelWorkspace.BackColor = Color.White;
            this.panelWorkspace.Dock = DockStyle.Fill;
            this.panelWorkspace.Name = "panelWorkspace";
            this.panelWorkspace.SelectionChanged += new SelectionChangedEventHandler(this.panelWorkspace_SelectionChanged);
            this.panelWorkspace.IncrementUID += new IncrementUIDEventHandler(this.panelWorkspace_IncrementUID);
            this.panelWorkspace.StateChanged += new EventHandler(this.panelWorkspace_StateChanged);
            // 
            // infoPanelModuleChunk
            // 
            this.infoPanelModuleChunk.Dock = DockStyle.Right;
            this.infoPanelModuleChunk.Name = "infoPanelModuleChunk";
            // 
            // openFileDialog, saveFileDialog
            // 
            this.openFileDialog.Filter = "Designs (*.rdd)|*.rdd|All files (*.*)|*.*";
            this.saveFileDialog.Filter = "Designs (*.rdd)|*.rdd|All files (*.*)|*.*";
            // 
            // Form1
            // 
            this.ClientSize = new Size(900, 600);
            this.Controls.Add(this.panelWorkspace);
            this.Controls.Add(this.infoPanelModuleChunk);
            this.Controls.Add(this.menuStrip);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Form1";
            this.Text = CONST.Application.Caption;
            this.KeyDown += new KeyEventHandler(this.Form1_KeyDown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The model names of the module data files.
        /// </summary>
        private static string[] GetModels()
        {
            List<string> models = new List<string>();
            // Model names are the file names without the .rmd extension, sorted, so B.rmd and
            // A.rmd give A, then B.
            foreach (string path in Directory.GetFiles(CONST.PathDirectoryWithModuleData, "*.rmd"))
            {
                models.Add(Path.GetFileNameWithoutExtension(path));
            }
            models.Sort();
            return models.ToArray();
        }

        /// <summary>
        /// AllModules and SelectedModules query the workspace on every read, so each use sees the
        /// controls present at that moment.
        /// </summary>
        private ModuleChunk[] AllModules
        {
            get { return panelWorkspace.ExtractControls(typeof(ModuleChunk)) as ModuleChunk[]; }
        }

        private ModuleChunk[] SelectedModules
        {
            get { return panelWorkspace.ExtractControls(typeof(ModuleChunk), true) as ModuleChunk[]; }
        }

        private void ClearWorkspace()
        {
            // The info panel is unbound before the controls go, so it no longer shows modules that
            // are about to be removed. The arrow list is then rebuilt for the empty workspace and
            // the panel repainted.
            infoPanelModuleChunk.UnbindModules();
            panelWorkspace.Controls.Clear();
            panelWorkspace.BuildArrowList();
            panelWorkspace.Invalidate();
        }

        private void AddChunk(Control chunk)
        {
            // A new chunk is placed at the last left-click position and becomes the only
            // selection, and the info panel is rebound to the modules now selected.
            chunk.Location = panelWorkspace.ClickLocationLeft;
            panelWorkspace.Add(chunk);
            panelWorkspace.SelectNone();
            (chunk as ISelectable).IsSelected = true;
            infoPanelModuleChunk.BindModules(SelectedModules);
        }

        #endregion

        #region Workspace events

        private void panelWorkspace_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The info panel is rebound on every selection change to the modules taken from the
            // event's selected items.
            infoPanelModuleChunk.BindModules(ModuleChunk.Extract(e.SelectedItems));
        }

        /// <summary>
        /// A link or a move changes the modules' values: the panel shows them anew.
        /// </summary>
        private void panelWorkspace_StateChanged(object sender, EventArgs e)
        {
            infoPanelModuleChunk.RefreshFields();
        }

        /// <summary>
        /// Alt+click gives the clicked module the next free unique ID above its own in its network.
        /// </summary>
        private void panelWorkspace_IncrementUID(object sender, IncrementUIDEventArgs e)
        {
            try
            {
                // The search starts one above the clicked module's ID. An
                // ArgumentOutOfRangeException from AutoSetUniqueID is reported as an
                // identifier-out-of-range message.
                ModuleChunk.AutoSetUniqueID(AllModules, e.SelectedItem.UniqueID + 1, false);
            }
            catch (ArgumentOutOfRangeException)
            {
                RCDialogBoxControl.ShowError(this, CONST.Messages.IdentifierOutOfRange);
            }
            // The clicked module is selected again whether or not the ID change succeeded.
            e.SelectedItem.IsSelected = true;
        }

        /// <summary>
        /// Mono takes arrow keys for focus moves whatever the modifiers, before KeyDown: the label
        /// side keys are handed to Form1_KeyDown here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            KeyEventArgs e = new KeyEventArgs(keyData);
            Keys[] sides = { CONST.UI.KeyLabelAlignUp, CONST.UI.KeyLabelAlignDown, CONST.UI.KeyLabelAlignLeft, CONST.UI.KeyLabelAlignRight };
            // Only the exact label-align modifier with one of the four direction keys is diverted.
            // Returning true ends processing, so these keys never move focus.
            if (e.Modifiers == CONST.UI.KeyModifierLabelAlign && Array.IndexOf(sides, e.KeyCode) >= 0)
            {
                Form1_KeyDown(this, e);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // The branches are tested in order and the first match wins, so a key combination
            // claimed by an earlier branch never reaches a later one.
            if (e.KeyCode == CONST.UI.KeyAddNewCustomDevice && e.Modifiers == CONST.UI.KeyModifierAddNewCustomDevice)
            {
                AddChunk(new CustomChunk());
            }
            else if (e.KeyCode == CONST.UI.KeyAddNewModule && e.Modifiers == CONST.UI.KeyModifierAddNewModule)
            {
                AddChunk(new ModuleChunk());
            }
            else if (e.Modifiers == CONST.UI.KeyModifierPasteMode && e.KeyCode == CONST.UI.KeyPasteModeResetUID)
            {
                pasteMode = PasteMode.RESET_UID;
            }
            else if (e.Modifiers == CONST.UI.KeyModifierPasteMode && e.KeyCode == CONST.UI.KeyPasteModeChangeChannel)
            {
                pasteMode = PasteMode.CHANGE_CHANNELS;
            }
            else if (e.Modifiers == CONST.UI.KeyModifierPasteMode && e.KeyCode == CONST.UI.KeyPasteModeChangeSID)
            {
                pasteMode = PasteMode.CHANGE_SYSTEM_ID;
            }
            else if (e.Modifiers == CONST.UI.KeyModifierPasteMode && e.KeyCode == CONST.UI.KeyPasteModeLeaveAsIs)
            {
                pasteMode = PasteMode.KEEP_AS_IS;
            }
            else if (e.Modifiers == CONST.UI.KeyModifierLabelAlign && e.KeyCode == CONST.UI.KeyLabelAlignUp)
            {
                AlignLabels(LabelAlign.TOP);
            }
            else if (e.Modifiers == CONST.UI.KeyModifierLabelAlign && e.KeyCode == CONST.UI.KeyLabelAlignDown)
            {
                AlignLabels(LabelAlign.BOTTOM);
            }
            else if (e.Modifiers == CONST.UI.KeyModifierLabelAlign && e.KeyCode == CONST.UI.KeyLabelAlignLeft)
            {
                AlignLabels(LabelAlign.LEFT);
            }
            else if (e.Modifiers == CONST.UI.KeyModifierLabelAlign && e.KeyCode == CONST.UI.KeyLabelAlignRight)
            {
                AlignLabels(LabelAlign.RIGHT);
            }
            else if (e.KeyCode == CONST.UI.KeyDecOrHex)
            {
                // The decimal/hex toggle matches on the key code alone, so it fires with any
                // modifiers that no earlier branch claimed.
                infoPanelModuleChunk.DisplayAsHex = !infoPanelModuleChunk.DisplayAsHex;
            }
            else
            {
                // Unmatched keys return early, so e.Handled stays false and the key goes on to the
                // focused control as usual.
                return;
            }
            e.Handled = true;
        }

        private void AlignLabels(LabelAlign align)
        {
            // Applies the same side to the description label of every selected chunk.
            foreach (Control c in panelWorkspace.GetSelectedControls())
            {
                (c as IHasDescriptionLabel).DescriptionLabelAlign = align;
            }
        }

        #endregion

        #region File menu

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a workspace holding at least one module or custom chunk asks to save first. No,
            // or Yes followed by a successful save, clears the workspace. Yes followed by a
            // cancelled or failed save keeps the design.
            if (panelWorkspace.ExtractControls(typeof(ModuleChunk)).Length + panelWorkspace.ExtractControls(typeof(CustomChunk)).Length > 0)
            {
                RCDialogBoxControl box = new RCDialogBoxControl(CONST.MsgSplashSave, CONST.Application.Caption, RCDialogBoxButtons.YES_NO, RCDialogBoxIcon.MODULE_QUESTION, false);
                box.ShowDialog(this);
                if (box.ButtonPressed == RCDialogBoxButtonPressed.YES && !SaveDesign())
                {
                    return;
                }
            }
            ClearWorkspace();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                OpenDesign(openFileDialog.FileName);
            }
        }

        private void OpenDesign(string fileName)
        {
            Serializer serializer = new Serializer();
            // A design that fails to load is reported with the exception's message. The current
            // workspace stays untouched, because ClearWorkspace runs only after a successful load.
            try
            {
                serializer.LoadFromFile(fileName);
            }
            catch (Exception e)
            {
                RCDialogBoxControl.ShowError(this, e.Message);
                return;
            }
            ClearWorkspace();
            // Validation stays locked while all modules and then all custom chunks are added; the
            // arrows are built once everything is on the workspace.
            panelWorkspace.LockValidating();
            foreach (ModuleChunk mc in serializer.ModuleChunks)
            {
                panelWorkspace.Add(mc);
            }
            foreach (CustomChunk cc in serializer.CustomChunks)
            {
                panelWorkspace.Add(cc);
            }
            panelWorkspace.UnlockValidatingAndBuildArrows();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveDesign();
        }

        /// <summary>
        /// Returns false when the user cancels or the file cannot be written.
        /// </summary>
        private bool SaveDesign()
        {
            // Cancelling the dialog returns false without writing anything. Any exception while
            // writing is reported with a fixed message instead of its own text.
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }
            try
            {
                // The serializer receives the workspace's whole control collection.
                new Serializer(panelWorkspace.Controls).SaveToFile(saveFileDialog.FileName);
                return true;
            }
            catch (Exception)
            {
                RCDialogBoxControl.ShowError(this, CONST.Messages.SaveToFileFailed);
                return false;
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Edit menu

        private void addModuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddChunk(new ModuleChunk());
        }

        private void addCustomDeviceItem_Click(object sender, EventArgs e)
        {
            CustomChunk cc = new CustomChunk();
            // The custom type comes from the Tag set on the submenu item in InitializeComponent.
            cc.Type = (CustomChunkType)(sender as ToolStripMenuItem).Tag;
            AddChunk(cc);
        }

        private void descriptionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control[] selected = panelWorkspace.GetSelectedControls();
            if (selected.Length == 0)
            {
                return;
            }
            // The input box is prefilled with the first selected chunk's description.
            string description = Microsoft.VisualBasic.Interaction.InputBox("Description:", CONST.Application.Caption, (selected[0] as IHasDescriptionLabel).Description, -1, -1);
            // An empty answer, which is also what the input box returns on Cancel, changes
            // nothing, so no description can be set to empty here.
            if (description == "")
            {
                return;
            }
            foreach (Control c in selected)
            {
                (c as IHasDescriptionLabel).Description = description;
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            panelWorkspace.LockValidating();
            // The loop runs over an array taken before any removal, so removing controls does not
            // disturb it. Each chunk drops its connections to the other workspace controls before
            // it leaves.
            foreach (Control c in panelWorkspace.GetSelectedControls())
            {
                (c as IConnectableWithArrow).RemoveAllConnections(panelWorkspace.Controls);
                panelWorkspace.Remove(c);
            }
            // The info panel is unbound and the arrows are rebuilt once, after all deletions.
            infoPanelModuleChunk.UnbindModules();
            panelWorkspace.UnlockValidatingAndBuildArrows();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The clipboard is emptied and refilled with clones of the selected controls; an empty
            // selection leaves it empty.
            clipboard.Clear();
            foreach (Control c in panelWorkspace.GetSelectedControls())
            {
                clipboard.Add((c as ICloneable).Clone());
            }
        }

        /// <summary>
        /// Pastes clones of the copied chunks beside the originals, changed as the paste mode says.
        /// </summary>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<object> pasted = new List<object>();
            foreach (object o in clipboard)
            {
                // Each paste clones the clipboard items again, so every paste yields new, separate
                // controls. Each is placed 20 pixels right and down of its clone's location.
                Control c = (o as ICloneable).Clone() as Control;
                c.Location = c.Location + new Size(20, 20);
                pasted.Add(c);
            }
            ModuleChunk[] modules = ModuleChunk.Extract(pasted);
            panelWorkspace.LockValidating();
            // The previous selection is cleared so that only the pasted chunks end up selected.
            panelWorkspace.SelectNone();
            try
            {
                if (pasteMode == PasteMode.RESET_UID)
                {
                    foreach (ModuleChunk mc in modules)
                    {
                        // In reset mode each pasted module gets a unique ID of -1 and nothing is
                        // placed yet; the final loop adds the modules.
                        mc.UniqueID = -1;
                    }
                }
                else if (pasteMode != PasteMode.KEEP_AS_IS)
                {
                    // In channel and system-ID modes, the pasted modules are grouped by
                    // ModuleChunk.Separator. Each group gets one shared new value, chosen from its
                    // first module's model, channel and system ID, so all members of a group keep
                    // matching values.
                    foreach (ModuleChunk[] network in new ModuleChunk.Separator(modules))
                    {
                        ModuleChunk first = network[0];
                        if (pasteMode == PasteMode.CHANGE_SYSTEM_ID)
                        {
                            // The search covers every module on the workspace at this moment,
                            // including groups placed earlier in this loop.
                            int sid = ModuleChunk.GetNextFreeSystemID(AllModules, first.Model, first.Channel, first.SystemID);
                            foreach (ModuleChunk mc in network)
                            {
                                mc.SystemID = sid;
                            }
                        }
                        else
                        {
                            // The channel count comes from the module data of the first module's
                            // model.
                            int channel = ModuleChunk.GetNextFreeChannel(AllModules, first.Model, first.SystemID, first.Channel, ModuleChunk.ModuleDataDictionary[first.Model].NumberOfChannels);
                            foreach (ModuleChunk mc in network)
                            {
                                mc.Channel = channel;
                            }
                        }
                        // each network is placed before the next one looks for a free value
                        foreach (ModuleChunk mc in network)
                        {
                            panelWorkspace.Add(mc);
                        }
                    }
                }
            }
            catch (NoFreeIDException ex)
            {
                // The group whose search failed and every later group keep their copied values.
                // The last loop still adds them after the error is shown.
                RCDialogBoxControl.ShowError(this, ex.Message);
            }
            foreach (object o in pasted)
            {
                // Anything not yet placed is added here: custom chunks always, modules in reset or
                // keep mode, and groups left over after an error. Every pasted item ends up
                // selected.
                if ((o as Control).Parent == null)
                {
                    panelWorkspace.Add(o);
                }
                (o as ISelectable).IsSelected = true;
            }
            panelWorkspace.UnlockValidatingAndBuildArrows();
            infoPanelModuleChunk.BindModules(SelectedModules);
        }

        private void setUniqueIDsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Numbering starts at 0 over all modules. The info panel is refreshed afterwards
                // even when an out-of-range error was reported.
                ModuleChunk.AutoSetUniqueID(AllModules, 0, true);
            }
            catch (ArgumentOutOfRangeException)
            {
                RCDialogBoxControl.ShowError(this, CONST.Messages.IdentifierOutOfRange);
            }
            infoPanelModuleChunk.RefreshFields();
        }

        #endregion

        #region Device menu

        /// <summary>
        /// Opens a connection to the module's device and brings it into configuration mode through
        /// RTS. Reports the failure and returns null when that does not succeed.
        /// </summary>
        private Connection ConnectToDevice(ModuleChunk mc)
        {
            Connection connection = new Connection();
            connection.PortName = mc.PortName;
            connection.BaudRate = mc.BaudRate;
            try
            {
                connection.Open();
            }
            catch (Exception)
            {
                // Any failure to open, whatever its type, is reported as a closed port, and null
                // is returned before the wait box appears.
                RCDialogBoxControl.ShowError(this, CONST.Messages.PortClosed);
                return null;
            }
            // A non-modal wait box stays visible during Reset and the switch to configuration
            // mode, and the finally block closes it on every path.
            RCDialogBoxControl box = new RCDialogBoxControl(CONST.Messages.WaitingForPrompt, "", RCDialogBoxButtons.NONE, RCDialogBoxIcon.MODULE_PROMPT, true);
            box.Show(this);
            try
            {
                connection.Reset();
                connection.SeqGoToConfigurationMode();
                // On success the connection is returned still open, and the caller must close it.
                return connection;
            }
            catch (WaitingForByteTimeoutException)
            {
                RCDialogBoxControl.ShowError(this, CONST.Messages.TimeoutExceeded);
            }
            catch (OtherCharacterThanPromptReceivedException)
            {
                RCDialogBoxControl.ShowError(this, CONST.Messages.OtherCharacterThanPromptReceived);
            }
            finally
            {
                box.Close();
            }
            // Reached only after a timeout or an unexpected character instead of the prompt; the
            // port is closed before null is returned.
            connection.Close();
            return null;
        }

        private void programToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ModuleChunk mc in SelectedModules)
            {
                string sequence = mc.GenerateProgrammingSequence();
                // An empty sequence skips that module with an error and moves on to the next
                // selected one.
                if (sequence == "")
                {
                    RCDialogBoxControl.ShowError(this, CONST.Messages.ConfigurationNotFilled);
                    continue;
                }
                Connection connection = ConnectToDevice(mc);
                if (connection == null)
                {
                    continue;
                }
                try
                {
                    // The module is marked as sent only after both the sequence and the reset
                    // finish, so a timeout leaves the mark unchanged.
                    connection.Sequence(sequence);
                    connection.Reset();
                    mc.WasConfigurationSent = true;
                }
                catch (WaitingForByteTimeoutException)
                {
                    RCDialogBoxControl.ShowError(this, CONST.Messages.TimeoutExceeded);
                }
                finally
                {
                    connection.Close();
                }
            }
            // Turned on after the loop however many modules succeeded, including none.
            panelWorkspace.ShowIfConfigurationWasSent = true;
        }

        private void readConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the first selected module is read, even when several are selected; with none
            // selected nothing happens.
            ModuleChunk[] selected = SelectedModules;
            if (selected.Length == 0)
            {
                return;
            }
            Connection connection = ConnectToDevice(selected[0]);
            if (connection == null)
            {
                return;
            }
            try
            {
                connection.SeqLoadConfigurationMemory();
                connection.Reset();
                // The module takes its values from the connection's configuration memory buffer
                // after the load sequence and the reset, and the info panel then shows them.
                selected[0].LoadDataFromConfigurationMemory(connection.ConfigurationMemoryBuffer);
                infoPanelModuleChunk.RefreshFields();
            }
            catch (WaitingForByteTimeoutException)
            {
                RCDialogBoxControl.ShowError(this, CONST.Messages.TimeoutExceeded);
            }
            finally
            {
                connection.Close();
            }
        }

        #endregion
    }
}
