/*
 * Shows and edits the settings of a set of bound ModuleChunk objects in a two-tab panel.
 * BindModules stores the array, and RefreshFields fills every field from the first module only.
 * When a field is validated, box_Validated writes its parsed value to all bound modules and then
 * refreshes, so the display shows what the first module actually holds. Each write is wrapped in
 * LockValidating and UnlockValidatingAndBuildArrows on the optional PanelWorkspace. Numeric IDs
 * can be shown in decimal or hex, and the port and model lists are filled separately by
 * SetPortNames and SetModels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace TortaVo.Controls
{
    public partial class InfoPanelModuleChunk : UserControl
    {
        /// <summary>
        /// Optional; when it is null, edits still reach the modules, but no workspace locking or
        /// arrow rebuild happens.
        /// </summary>
        private PanelWorkspace panelWorkspace;
        public PanelWorkspace PanelWorkspace
        {
            get { return panelWorkspace; }
            set { panelWorkspace = value; }
        }

        private bool displayAsHex = false;
        public bool DisplayAsHex
        {
            /*
             *  Will automatically refresh fields when set
             */
            get { return displayAsHex; }
            set { displayAsHex = value; RefreshFields(); }
        }

        // bound modules
        private ModuleChunk[] modulesBound = new ModuleChunk[0];

        #region public access to *text* fileds

        public string SystemID
        {
            get { return textBox_SystemID.Text; }
            set { textBox_SystemID.Text = value; }
        }

        public string UniqueID
        {
            get { return textBox_UniqueID.Text; }
            set { textBox_UniqueID.Text = value; }
        }

        public string DestinationID
        {
            get { return textBox_DestinationID.Text; }
            set { textBox_DestinationID.Text = value; }
        }

        public string BroadcastAddress
        {
            get { return textBox_BroadcastAddress.Text; }
            set { textBox_BroadcastAddress.Text = value; }
        }

        public string Channel
        {
            get { return textBox_Channel.Text; }
            set { textBox_Channel.Text = value; }
        }

        public string Model
        {
            get { return comboBox_Model.Text; }
            // Items.IndexOf returns -1 for a value not in the list, so an unknown model, or "",
            // clears the selection of this drop-down list instead of showing the text.
            set { comboBox_Model.SelectedIndex = comboBox_Model.Items.IndexOf(value); }
        }

        public bool LockTransmission
        {
            get { return checkBox_lockTX.Checked; }
            set { checkBox_lockTX.Checked = value; }
        }

        #endregion

        #region public access to *connection* fields

        public string PortName
        {
            get { return comboBox_portName.Text; }
            set { comboBox_portName.Text = value; }
        }

        public int BaudRate
        {
            get 
            {
                try
                {
                    // Convert.ToInt32 throws on empty or non-numeric text, so for example ""
                    // yields -1, and box_Validated then copies that -1 to every bound module.
                    return Convert.ToInt32(comboBox_baudRate.Text);
                }
                catch
                {
                    // illegal value, return -1
                    return -1;
                }
                }
            set 
            { 
                try
                {
                    comboBox_baudRate.Text = Convert.ToString(value);
                }
                catch
                {
                    // illegal value
                    comboBox_baudRate.Text = "";
                }
            }
        }

        #endregion

        public InfoPanelModuleChunk()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Keeps a reference to the caller's array rather than a copy, so edits write to, and
        /// RefreshFields reads from, the caller's own modules.
        /// </summary>
        public void BindModules(ModuleChunk[] _modules)
        {
            // Binding null or an empty array is treated as unbinding, which keeps modulesBound
            // from ever being null.
            if (_modules == null || _modules.Length == 0)
            {
                UnbindModules();
                return;
            }

            // assign modules array
            modulesBound = _modules;

            // update displayed value to correspond with first module in array
            RefreshFields();
        }
        /// <summary>
        /// Only the parameter text fields and the model are cleared; port name, baud rate and the
        /// lock checkbox keep their last values.
        /// </summary>
        public void UnbindModules()
        {
            // clear modules array
            modulesBound = new ModuleChunk[0];

            // clear displayd values
            ClearFields();
        }

        public void RefreshFields()
        {
            // With nothing bound, the fields are left exactly as they are.
            if (modulesBound.Length < 1)
            {
                // no modules to work with...
                return;
            }

            // With several modules bound, only the first one's values are shown, while edits in
            // box_Validated are applied to all of them.
            ModuleChunk m = modulesBound[0];

            string displayString;

            if (displayAsHex == false)
            {
                SystemID = m.SystemID.ToString();
                UniqueID = m.UniqueID.ToString();
                DestinationID = m.DestinationID.ToString();
                BroadcastAddress = m.BroadcastAddress.ToString();
                Channel = m.Channel.ToString();
            }
            else
            {
                try
                {
                    // Convert.ToUInt32 throws for a negative value, so for example -1 falls back
                    // to the decimal text "-1" rather than a hex string; the same fallback applies
                    // to each field below.
                    displayString = string.Format("0x{0}", Galnetia.Parser.IntToHexString(Convert.ToUInt32(m.SystemID)));
                }
                catch
                {
                    displayString = m.SystemID.ToString();
                }
                SystemID = displayString;

                try
                {
                    displayString = string.Format("0x{0}", Galnetia.Parser.IntToHexString(Convert.ToUInt32(m.UniqueID)));
                }
                catch
                {
                    displayString = m.UniqueID.ToString();
                }
                UniqueID = displayString;

                try
                {
                    displayString = string.Format("0x{0}", Galnetia.Parser.IntToHexString(Convert.ToUInt32(m.DestinationID)));
                }
                catch
                {
                    displayString = m.DestinationID.ToString();
                }
                DestinationID = displayString;

                try
                {
                    displayString = string.Format("0x{0}", Galnetia.Parser.IntToHexString(Convert.ToUInt32(m.BroadcastAddress)));
                }
                catch
                {
                    displayString = m.BroadcastAddress.ToString();
                }
                BroadcastAddress = displayString;

                try
                {
                    displayString = string.Format("0x{0}", Galnetia.Parser.IntToHexString(Convert.ToUInt32(m.Channel)));
                }
                catch
                {
                    displayString = m.Channel.ToString();
                }
                Channel = displayString;
            }

            // Goes through the Model setter, so a model that is not in the list leaves the box
            // with no selection.
            Model = m.Model;

            // Connect tab
            PortName = m.PortName;
            // The BaudRate setter writes the number as text, e.g. 9600 becomes "9600".
            BaudRate = m.BaudRate;

            // General tab
            LockTransmission = m.LockTransmission;
        }
        public void ClearFields()
        {
            SystemID = "";
            UniqueID = "";
            DestinationID = "";
            BroadcastAddress = "";
            Channel = "";
            Model = "";
        }

        /// <summary>
        /// Handles Validated on all editable boxes and also Click on the UniqueID box; the sender
        /// decides which single property is written to the modules.
        /// </summary>
        private void box_Validated(object sender, EventArgs e)
        {
            if (panelWorkspace != null)
            {
                // Holds the workspace's validation while the modules change; the matching call at
                // the end releases it and rebuilds arrows.
                panelWorkspace.LockValidating();
            }

            if (sender == textBox_SystemID)
            {
                for (int i = 0; i < modulesBound.Length; i++)
                {
                    try
                    {
                        // A parse exception is swallowed, so that module keeps its old value; the
                        // RefreshFields call below then replaces the invalid text with the stored
                        // value.
                        modulesBound[i].SystemID = Galnetia.Parser.StringOrHexStringToInt32((sender as TextBox).Text);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else if (sender == textBox_UniqueID)
            {
                for (int i = 0; i < modulesBound.Length; i++)
                {
                    try
                    {
                        modulesBound[i].UniqueID = Galnetia.Parser.StringOrHexStringToInt32((sender as TextBox).Text);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else if (sender == textBox_DestinationID)
            {
                for (int i = 0; i < modulesBound.Length; i++)
                {
                    try
                    {
                        modulesBound[i].DestinationID = Galnetia.Parser.StringOrHexStringToInt32((sender as TextBox).Text);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else if (sender == textBox_BroadcastAddress)
            {
                for (int i = 0; i < modulesBound.Length; i++)
                {
                    try
                    {
                        modulesBound[i].BroadcastAddress = Galnetia.Parser.StringOrHexStringToInt32((sender as TextBox).Text);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else if (sender == textBox_Channel)
            {
                for (int i = 0; i < modulesBound.Length; i++)
                {
                    try
                    {
                        modulesBound[i].Channel = Galnetia.Parser.StringOrHexStringToInt32((sender as TextBox).Text);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else if (sender == comboBox_Model)
            {
                for (int i = 0; i < modulesBound.Length; i++)
                {
                    // The model text is copied as is, with no parsing.
                    modulesBound[i].Model = (sender as ComboBox).Text;
                }
            }
            else if (sender == comboBox_portName)
            {
                for (int i = 0; i < modulesBound.Length; i++)
                {
                    modulesBound[i].PortName = (sender as ComboBox).Text;
                }
            }
            else if (sender == comboBox_baudRate)
            {
                for (int i = 0; i < modulesBound.Length; i++)
                {
                    // Reads the BaudRate property, so unparsable text writes -1 to every module.
                    modulesBound[i].BaudRate = BaudRate;
                }
            }

            // Re-displays the first module's values, which reformats what was typed, for example
            // into 0x form when DisplayAsHex is set.
            RefreshFields();

            if (panelWorkspace != null)
            {
                panelWorkspace.UnlockValidatingAndBuildArrows();
            }

        }

        /// <summary>
        /// Shared KeyPress handler for every editable box on both tabs, not only the model box.
        /// </summary>
        private void comboBox_Model_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Make sure the user experiance is kept when combobox is used
            if (e.KeyChar == (char)Keys.Return)
            {
                // Enter has been pressed, trigger validation of control,
                // and release focus
                this.ProcessTabKey(true);
                // Moving focus and then calling Validate lets the Validated event fire, so
                // box_Validated commits the entry without the user tabbing away.
                this.Validate();
            }
        }

        /// <summary>
        /// Raised by the user's click only; copies the lock value onto every bound module.
        /// </summary>
        private void checkBox_lockTX_CheckedChanged(object sender, EventArgs e)
        {
            if (panelWorkspace != null)
            {
                panelWorkspace.LockValidating();
            }

            for (int i = 0; i < modulesBound.Length; i++)
            {
                // Unlike box_Validated, no RefreshFields follows, because the checkbox already
                // shows the value just written.
                modulesBound[i].LockTransmission = checkBox_lockTX.Checked;
            }

            if (panelWorkspace != null)
            {
                panelWorkspace.UnlockValidatingAndBuildArrows();
            }
        }

        /// <summary>
        /// Setup comboBox with port-names from the system
        /// </summary>
        public void SetPortNames()
        {
            // Uses the serial port names the system reports.
            SetPortNames(SerialPort.GetPortNames());   
        }

        /// <summary>
        /// Setup comboBox with port-names from input
        /// </summary>
        /// <param name="portNames">Port-Names to be presented in the portName selectbox</param>
        public void SetPortNames(string[] portNames)
        {
            comboBox_portName.Items.Clear();
            // Array.Sort reorders the caller's array in place, with numeric port order.
            Array.Sort(portNames, new PortNameComparer());
            comboBox_portName.Items.AddRange(portNames);
            if (comboBox_portName.Items.Count > 0)
            {
                // Selects the first port after sorting, which replaces any earlier text in the
                // box.
                comboBox_portName.SelectedItem = comboBox_portName.Items[0];
            }
        }
        
        /// <summary>
        /// Compares to strings that represent port names, and sorts them
        /// after ascending numbers
        /// </summary>
        private class PortNameComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                if (x.Equals(y))
                    return 0;

                // try to find ints at the end of each name

                x = x.Substring(3); // filter out "COM"
                // Drops the first three characters of both names; for example "COM10" and "COM9"
                // become "10" and "9".
                y = y.Substring(3); // filter out "COM"

                // If either suffix is not a number, Convert.ToInt32 throws and the suffixes are
                // compared as strings instead.
                try
                {
                    int x1 = Convert.ToInt32(x);
                    int y1 = Convert.ToInt32(y);

                    // Numeric comparison puts COM9 before COM10, while string comparison of "10"
                    // and "9" would put COM10 first.
                    if (x1 < y1)
                        return -1;
                    if (x1 > y1)
                        return 1;
                    if (x1 == y1)
                        return 0;
                }
                catch { }

                // fallback to simple string comparision...
                return String.Compare(x, y);
            }
        }

        /// <summary>
        /// Fills the comboBox_Model with a range of strings
        /// </summary>
        /// <param name="models">A listing of available radios/modules</param>
        public void SetModels(string[] models){
            // The previous selection goes away with the old items; RefreshFields later reselects
            // the bound module's model if it is in the new list.
            comboBox_Model.Items.Clear();
            comboBox_Model.Items.AddRange(models);
        }

    }
}
