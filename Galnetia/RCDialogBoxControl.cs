using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace Galnetia
{
    /// <summary>
    /// Dialog box control. This control can be used to present the user with dialog options
    /// in order to get a response back.
    /// </summary>
    public partial class RCDialogBoxControl : Form
    {
        // Constants:
        private static string ICONRES_MODULE				= "Galnetia_module_88x58_trans";
        private static string ICONRES_MODULE_PROMPT			= "Galnetia_module_PROMPT_88x58";
        private static string ICONRES_MODULE_EXCLAMATION	= "Galnetia_module_EXCLAMATION_88x58";
        private static string ICONRES_MODULE_QUESTION		= "Galnetia_module_QUESTION_88x58";
        private static string ICONRES_MODULE_SCREW			= "Galnetia_module_SCREW_88x58";
        
        private static int BTN_DEF_WIDTH = 88;
        private static int BTN_DEF_HEIGHT = 23;
        private static int BTN_DEF_SPACING_X = 1;
        private static int BTN_DEF_SPACING_Y = 1;
        
        private static string BTN_TXT_OK = "&OK";
        private static string BTN_TXT_NO = "&No";
        private static string BTN_TXT_YES = "&Yes";
        private static string BTN_TXT_CANCEL = "&Cancel";
        private static string BTN_TXT_PARSE = "&Parse";
        private static string BTN_TXT_DONT_PARSE = "Do not parse";
        private static string BTN_TXT_USE_RTS_LINE = "Use RTS line";
        private static string BTN_TXT_CONFIG_BUTTON_PRESSED = "CONFIG button pressed";
        
        private static int LAYOUT_ADD_TO_RIGHT = 16;
        private static int LAYOUT_ADD_TO_BOTTOM = 35;
        
        
        // Internal variables:
        private string text;
        private Font font;
        private Label label;
        private int buttonXIndex;
        private int buttonYIndex;
        private bool dontClose;
        private RCDialogBoxButtonPressed buttonPressed;
        
        /// <summary>
        /// RCDialogBox constructor
        /// </summary>
        /// <param name="_text">Text to be shown inside the dialog box</param>
        /// <param name="_caption">Text to be shown inside the frame of the dialog box</param>
        /// <param name="_buttons">Wich buttons to be shown inside the dialog box</param>
        /// <param name="_icon">Wich image to show inside the dialog box</param>
        /// <param name="_flat">Whether the dialog box is shown without a window frame</param>
        public RCDialogBoxControl(string _text, string _caption, RCDialogBoxButtons _buttons, RCDialogBoxIcon _icon, bool _flat)
        {
            // InitializeComponent must run first because every later step uses its panels.
            // InitializeMyStuff then resets the button indices that CreateButtons increments.
            InitializeComponent();
            InitializeMyStuff();
            
            this.text = _text;
            this.Caption = _caption;
            
            // Without a window frame, the single-line border on panel_border is the only visible
            // outline of the box.
            if(_flat == true)
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.panel_border.BorderStyle = BorderStyle.FixedSingle;
            }
            else
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow;
                this.panel_border.BorderStyle = BorderStyle.None;
            }
            
            // The label, icon and buttons must all exist before SetLayout, because it sizes the
            // panels from their preferred sizes.
            CreateLabel();
            LoadIcon(_icon);
            CreateButtons(_buttons);
            
            SetLayout();
        }
        
        /// <summary>
        /// This constructor creates no label, icon or buttons. Only the designer-built controls and
        /// the default state exist.
        /// </summary>
        public RCDialogBoxControl()
        {
            InitializeComponent();
            InitializeMyStuff();
        }
        
        
        /// <summary>
        /// Returns wich button is pressed in the dialog box as a member of RCDialogBoxButtonPressed
        /// </summary>
        public RCDialogBoxButtonPressed ButtonPressed
        {
            // Stays NONE until a button with a recognised caption is clicked.
            get { return buttonPressed; }
        }
        
        /// <summary>
        /// Get/Set what Font the text should be in the dialog box
        /// </summary>
        public Font TextFont
        {
            get { return font; }
            set
            {
                font = value;
                // A label already shown takes the new font at once.
                if (label != null)
                    label.Font = value;
            }
        }
        
        /// <summary>
        /// Get/Set what text should be shown in the dialog box
        /// </summary>
        public string MessageText
        {
            get { return text; }
            set
            {
                text = value;
                // Setting this also updates the label that is already shown. The constructor
                // instead copies text into the label once, in CreateLabel; a box made with the
                // parameterless constructor has no label and only keeps the text.
                if (label != null)
                    label.Text = value;
            }
        }
        
        /// <summary>
        /// Get/Set what text the frame of the dialog box should display
        /// </summary>
        public string Caption
        {
            get { return this.Text; }
            // This maps to the form's Text property, which is the title shown in the window frame.
            set { this.Text = value; }
        }
        
        /// <summary>
        /// Get/Set if the dialog box should stay open when one of the buttons is pressed. If
        /// it is set to false, when a button is pressed the box will call the ButtonPressedEvent
        /// and then close. If it is true, you have to call Close manually to close the box.
        /// </summary>
        public bool DontClose
        {
            get { return dontClose; }
            set { dontClose = value; }
        }
        
        
        /// <summary>
        /// Event called when one of the buttons is pressed
        /// </summary>
        public event ButtonPressedEventHandler ButtonPressedEvent;
        
        
        private void InitializeMyStuff()
        {
            buttonPressed = RCDialogBoxButtonPressed.NONE;
            buttonXIndex = 0;
            buttonYIndex = 0;
            dontClose = false;
        }
        
        
        /// <summary>
        /// Creates the dialog box with an exclamation icon, some text and a button with OK.
        /// </summary>
        /// <param name="_owner">window that owns the dialog box</param>
        /// <param name="_text">what text should be inside the dialog box</param>
        public static void ShowError(IWin32Window _owner, string _text)
        {
            // This call is modal and blocks until a button closes the box. The caption is empty,
            // and the result is not returned to the caller. The closed box is disposed.
            RCDialogBoxControl _box = new RCDialogBoxControl(_text, "", RCDialogBoxButtons.OK, RCDialogBoxIcon.MODULE_EXCLAMATION, false);
            _box.ShowDialog(_owner);
            _box.Dispose();
        }
        
        /// <summary>
        /// Loads an icon into the dialog box out from resource file
        /// </summary>
        /// <param name="_icon">what icon to load</param>
        private void LoadIcon(RCDialogBoxIcon _icon)
        {
            string iconName;
            
            switch (_icon)
            {
                case RCDialogBoxIcon.MODULE_PROMPT:
                    iconName = ICONRES_MODULE_PROMPT;
                    break;
                    
                case RCDialogBoxIcon.MODULE_EXCLAMATION:
                    iconName = ICONRES_MODULE_EXCLAMATION;
                    break;
                    
                case RCDialogBoxIcon.MODULE_QUESTION:
                    iconName = ICONRES_MODULE_QUESTION;
                    break;
                    
                case RCDialogBoxIcon.MODULE_SCREW:
                    iconName = ICONRES_MODULE_SCREW;
                    break;
                    
                // MODULE and any value not listed above fall back to the plain module picture.
                default:
                    iconName = ICONRES_MODULE;
                    break;
            }

            // The resource base name must match the embedded resx. GetObject returns null for a
            // name that isn't there, which leaves the picture empty.
            ResourceManager rm = new ResourceManager("RCDialogBox.MyResx", Assembly.GetExecutingAssembly());
            pictureBox_icon.Image = (Image)rm.GetObject(iconName);
        }

        
        /// <summary>
        /// Create the label which shows the text in the dialog box
        /// </summary>
        private void CreateLabel()
        {
            label = new Label();
            label.Font = this.font;
            label.AutoSize = true;
            label.TextAlign = ContentAlignment.TopCenter;
            label.Text = this.text;
            label.Location = new Point(0, 0);
            this.panel_text.Controls.Add(label);
        }
        
        
        /// <summary>
        /// Adds a new button to the button panel according to the given index
        /// </summary>
        /// <param name="_text">text in the button</param>
        /// <param name="_xIndex">button location on X-axis</param>
        /// <param name="_yIndex">button location on Y-axis</param>
        private void AddButton(string _text, int _xIndex, int _yIndex)
        {
            Button newButton = new Button();
            
            newButton.Text = _text;
            // Buttons sit on a grid of whole button sizes with no gap between them. For example,
            // index x=2 gives X=176, and index y=2 gives Y=46.
            newButton.Location = new Point(_xIndex * BTN_DEF_WIDTH, _yIndex * BTN_DEF_HEIGHT);
            newButton.Size = new Size(BTN_DEF_WIDTH, BTN_DEF_HEIGHT);
            
            newButton.Click += new EventHandler(this.button_Click);
            
            this.panel_buttons.Controls.Add(newButton);
            // This is called for every new button, so the last button added is the one asked for
            // focus.
            newButton.Focus();
        }
        
        
        /// <summary>
        /// Stacks buttons in one column. buttonYIndex counts the buttons added so far in this box.
        /// </summary>
        private void AddButtonVertically(string _text)
        {
            AddButton(_text, 0, buttonYIndex);
            buttonYIndex++;
        }
        
        
        /// <summary>
        /// Places buttons in one row. buttonXIndex counts the buttons added so far in this box.
        /// </summary>
        private void AddButtonHorizontally(string _text)
        {
            AddButton(_text, buttonXIndex, 0);
            buttonXIndex++;
        }
        
        
        /// <summary>
        /// The order of the calls sets the on-screen order: left to right for horizontal sets, top
        /// to bottom for vertical sets. NONE matches no case and adds no buttons, so a box created
        /// that way can only be closed by calling Close.
        /// </summary>
        private void CreateButtons(RCDialogBoxButtons _buttons)
        {
            switch (_buttons)
            {
                case RCDialogBoxButtons.OK:
                    AddButtonHorizontally(BTN_TXT_OK);
                    break;
                    
                case RCDialogBoxButtons.OK_CANCEL:
                    AddButtonHorizontally(BTN_TXT_OK);
                    AddButtonHorizontally(BTN_TXT_CANCEL);
                    break;
                    
                case RCDialogBoxButtons.YES_NO:
                    AddButtonHorizontally(BTN_TXT_YES);
                    AddButtonHorizontally(BTN_TXT_NO);
                    break;
                    
                case RCDialogBoxButtons.SHOULD_PARSE:
                    AddButtonVertically(BTN_TXT_PARSE);
                    AddButtonVertically(BTN_TXT_DONT_PARSE);
                    AddButtonVertically(BTN_TXT_CANCEL);
                    break;
                    
                case RCDialogBoxButtons.BAUD_AUTODETECTION:
                    AddButtonVertically(BTN_TXT_CONFIG_BUTTON_PRESSED);
                    AddButtonVertically(BTN_TXT_USE_RTS_LINE);
                    AddButtonVertically(BTN_TXT_CANCEL);
                    break;

                case RCDialogBoxButtons.CANCEL:
                    AddButtonHorizontally(BTN_TXT_CANCEL);
                    break;
            }
            
            
            // Make sure the panel after "filling" it with buttons is the right size
            // The panel's size is set to fit the buttons just added, so the table cell around it
            // grows with them. For example, three vertical buttons give 88x69.
            this.panel_buttons.Size = this.panel_buttons.PreferredSize;
        }
        
        
        /// <summary>
        /// The panels are sized to their content so the auto-sized table and form can grow around
        /// the longer of the text and the button row.
        /// </summary>
        private void SetLayout()
        {
            // When the text to be shown might be longer than the buttons that should be shown follow
            // these steps:
            // - Create panels for text and another for buttons
            // - Make sure the panels size is the preferred for that content
            
            this.panel_buttons.Size = this.panel_buttons.PreferredSize;
            
            // The label is AutoSize, so the preferred size of panel_text follows the length of the
            // message.
            this.panel_text.Size = this.panel_text.PreferredSize;
            
            
            // After making sure the panels size is correct, center the button panel to the
            // card panel (tableLayoutPanel1)
            
            if (this.tableLayoutPanel1.Width > this.panel_buttons.Width)
            {
                Point p = this.panel_buttons.Location;
                p.X = (this.tableLayoutPanel1.Width - this.panel_buttons.Width) / 2;
                this.panel_buttons.Location = p;
            }
        }
        
        
        
        #region EventFunctions
        /// <summary>
        /// Event function called when one of the buttons are pressed. This will set the
        /// variable buttonPressed to contain what button was pressed, as well as send a
        /// event to notify any process that is attached to the RCDialogBoxControl object.
        /// </summary>
        /// <param name="sender">the button that notifies the event handler</param>
        /// <param name="e">event arguments, not used</param>
        private void button_Click(object sender, EventArgs e)
        {
            // Buttons are identified by their caption, so each BTN_TXT_ constant must stay unique,
            // and changing a caption here changes which result it maps to. A click whose text
            // matches none of them leaves buttonPressed at its previous value, which is NONE until
            // the first match.
            if ((sender as Button).Text == BTN_TXT_OK)
            {
                buttonPressed = RCDialogBoxButtonPressed.OK;
            }

            if ((sender as Button).Text == BTN_TXT_NO)
            {
                buttonPressed = RCDialogBoxButtonPressed.NO;
            }

            if ((sender as Button).Text == BTN_TXT_YES)
            {
                buttonPressed = RCDialogBoxButtonPressed.YES;
            }

            // Cancel appears in several button sets but always maps to CANCEL, whichever set
            // created it.
            if ((sender as Button).Text == BTN_TXT_CANCEL)
            {
                buttonPressed = RCDialogBoxButtonPressed.CANCEL;
            }

            if ((sender as Button).Text == BTN_TXT_PARSE)
            {
                buttonPressed = RCDialogBoxButtonPressed.PARSE;
            }
            
            if ((sender as Button).Text == BTN_TXT_DONT_PARSE)
            {
                buttonPressed = RCDialogBoxButtonPressed.DONT_PARSE;
            }

            if ((sender as Button).Text == BTN_TXT_USE_RTS_LINE)
            {
                buttonPressed = RCDialogBoxButtonPressed.USE_RTS_LINE;
            }

            if ((sender as Button).Text == BTN_TXT_CONFIG_BUTTON_PRESSED)
            {
                buttonPressed = RCDialogBoxButtonPressed.CONFIG_BUTTON_PRESSED;
            }

            // Notify whoever is listening on the event
            if (ButtonPressedEvent != null)
            {
                ButtonPressedEvent(this, new ButtonPressedEventArgs(buttonPressed));
            }

            // Make sure the dialog box is closed as a default
            if (!dontClose)
            {
                Close();
            }
        }
        
        
        private void RCDialogBoxControl_Load(object sender, EventArgs e)
        {
            // Make sure the box is located in the middle of it's owner
            if (this.Owner != null)
            {
                int left;
                int top;

                // For example, an owner 400x300 with a box 200x100 gives left=100 and top=100, so
                // the box is placed 100 pixels in from the owner's top-left corner. A box larger
                // than its owner gets negative offsets and extends past the owner's edges.
                top = (this.Owner.Height - this.Height) / 2;
                left = (this.Owner.Width - this.Width) / 2;

                this.Location = new Point(this.Owner.Location.X + left, this.Owner.Location.Y + top);
            }
        }
        #endregion
    }
    
    
    #region Declarations
    
    /// <summary>
    /// Handler for the event raised when one of the buttons in the dialog box is pressed
    /// </summary>
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    
    /// <summary>
    /// An enum to use when you want to specify which buttons to be shown in the dialog box
    /// Following enum members are available:
    /// NONE
    /// OK
    /// OK_CANCEL
    /// YES_NO
    /// SHOULD_PARSE
    /// BAUD_AUTODETECTION
    /// CANCEL
    /// </summary>
    public enum RCDialogBoxButtons
    {
        /// <summary>
        /// NONE is handled by no case in CreateButtons, so it produces a box without buttons.
        /// </summary>
        NONE,
        OK,
        OK_CANCEL,
        YES_NO,
        SHOULD_PARSE,
        BAUD_AUTODETECTION,
        CANCEL
    }
    
    /// <summary>
    /// An enum about what button in the dialog box that was pressed when the user have done his action
    /// Following enum members are available:
    /// NONE
    /// OK
    /// CANCEL
    /// YES
    /// NO
    /// PARSE
    /// DONT_PARSE
    /// USE_RTS_LINE
    /// CONFIG_BUTTON_PRESSED
    /// </summary>
    public enum RCDialogBoxButtonPressed
    {
        /// <summary>
        /// NONE means no recognised button has been clicked yet.
        /// </summary>
        NONE,
        OK,
        CANCEL,
        YES,
        NO,
        PARSE,
        DONT_PARSE,
        USE_RTS_LINE,
        CONFIG_BUTTON_PRESSED
    }
    
    /// <summary>
    /// An enum containing which icon that should be shown in the dialog box
    /// Following enum members are available:
    /// MODULE
    /// MODULE_PROMPT
    /// MODULE_EXCLAMATION
    /// MODULE_QUESTION
    /// MODULE_SCREW
    /// </summary>
    public enum RCDialogBoxIcon
    {
        /// <summary>
        /// MODULE is also the fallback picture in LoadIcon for any value it doesn't list.
        /// </summary>
        MODULE,
        MODULE_PROMPT,
        MODULE_EXCLAMATION,
        MODULE_QUESTION,
        MODULE_SCREW
    }
    #endregion
}
