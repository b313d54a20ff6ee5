/*
 * Holds the program's fixed values in one place: user-facing message texts, keyboard bindings for
 * the editor, colors and sizes for drawing arrows, shadows, connections and selection, offsets
 * into device memory, and the application's name and version. Every value is a static readonly
 * field, grouped into nested classes by purpose. Some fields are built from earlier ones in the
 * same class, so their order of declaration matters.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TortaVo
{
    /// <summary>
    /// The fields are static readonly rather than const, so they cannot be used where a
    /// compile-time constant is required, such as switch case labels or attribute arguments.
    /// </summary>
    class CONST
    {
        public class Messages
        {
            public static readonly string IdentifierOutOfRange = "An identifier is out of range.";
            /// <summary>
            /// The embedded newline splits the text into a first line stating the problem and a
            /// second line telling the user what to do.
            /// </summary>
            public static readonly string ConfigurationNotFilled = "Configuration is not filled properly.\nFill the configuration and try again";
            public static readonly string PortClosed = "Could not open the port.\nPort is used by another application";
            public static readonly string WaitingForPrompt = "Waiting for prompt...";
            public static readonly string OtherCharacterThanPromptReceived = "Other character than prompt \">\" has been received";
            public static readonly string TimeoutExceeded = "Timeout for prompt exceeded";            
            public static readonly string SaveToFileFailed = "Could not write to the file!";
        }
        public class UI
        {
            public static readonly Keys KeyModifierMultipleSelection = Keys.Shift;
            public static readonly Keys KeyModifierMakeConnectionAggresive = Keys.Control | Keys.Alt;
            /// <summary>
            /// Control alone also serves as the modifier for paste mode, label alignment and adding
            /// a module, so the main key is what tells those actions apart.
            /// </summary>
            public static readonly Keys KeyModifierMakeConnection = Keys.Control;

            public static readonly Keys KeyModifierIncrementUID = Keys.Alt;

            public static readonly Keys KeyPasteModeResetUID = Keys.D1;
            public static readonly Keys KeyPasteModeChangeChannel = Keys.D2;
            public static readonly Keys KeyPasteModeChangeSID = Keys.D3;
            public static readonly Keys KeyPasteModeLeaveAsIs = Keys.D4;
            public static readonly Keys KeyModifierPasteMode = Keys.Control;

            public static readonly Keys KeyLabelAlignUp = Keys.Up;
            public static readonly Keys KeyLabelAlignDown = Keys.Down;
            public static readonly Keys KeyLabelAlignLeft = Keys.Left;
            public static readonly Keys KeyLabelAlignRight = Keys.Right;
            public static readonly Keys KeyModifierLabelAlign = Keys.Control;
            public static readonly Keys KeyDecOrHex = Keys.F4;


            public static readonly Keys KeyAddNewCustomDevice = Keys.Insert;
            /// <summary>
            /// Adding a custom device uses the same Insert key as adding a module; only the extra
            /// Shift in this modifier separates the two.
            /// </summary>
            public static readonly Keys KeyModifierAddNewCustomDevice = Keys.Shift | Keys.Control;
            
            public static readonly Keys KeyAddNewModule = Keys.Insert;
            public static readonly Keys KeyModifierAddNewModule = Keys.Control;
}

        public static readonly int ArrowMargin = 5;
        public static readonly int ArrowBorderThickness = 2;
        public static readonly Color ArrowBorderColor = Color.Black;

        public static readonly Size ShadowOffset = new Size(5, 5);
        /// <summary>
        /// An alpha of 50 out of 255 makes the shadow about 20% opaque black.
        /// </summary>
        public static readonly Color ShadowColor = Color.FromArgb(50, Color.Black);

        public static readonly Color ConnectionNormalColor = Color.Gold;
        public static readonly int ConnectionNormalWidth = 5;

        public static readonly Color ConnectionBroadcastColor = Color.GreenYellow;
        public static readonly int ConnectionBroadcastWidth = 5;

        public static readonly Color ConnectionOtherColor = Color.Red;
        public static readonly int ConnectionOtherWidth = 5;

        public static readonly Color ConnectionCustomDeviceColor = Color.Black;
        /// <summary>
        /// Custom device connections are drawn 8 wide, against 5 for the other connection kinds.
        /// </summary>
        public static readonly int ConnectionCustomDeviceWidth = 8;

        public static readonly int SelectionRectangleWidth = 6;
        public static readonly int SelectionRectangleAlpha = 128; //0 transparent .. 255 maximum
        /// <summary>
        /// Both selection colors take their alpha from SelectionRectangleAlpha, which must stay
        /// declared above them: static initializers run in text order, so moving it below would
        /// leave both colors with alpha 0, fully transparent.
        /// </summary>
        public static readonly Color SelectionRectangleColor1 = Color.FromArgb(SelectionRectangleAlpha, 255, 233, 111);
        public static readonly Color SelectionRectangleColor2 = Color.FromArgb(SelectionRectangleAlpha, 243, 171, 0);

        public static readonly int MouseDragThreshold = 15;

        public static readonly string MsgSplashSave = "Do you want to save this design?";
        public static readonly Size AutoArrangeMargin = new Size(30, 30);

        /// <summary>
        /// Resolved once from the first command-line argument, so the folder follows the executable
        /// rather than the working directory. The trailing slash lets callers append a file
        /// name directly.
        /// </summary>
        public static readonly string PathDirectoryWithModuleData = 
            (new System.IO.FileInfo(Environment.GetCommandLineArgs()[0]).DirectoryName) + "/Modules/";
        

        /// <summary>
        /// Integer offsets used to address device memory; UniqueID at 25 sits just before SystemID
        /// at 26.
        /// </summary>
        public class MemoryAddress
        {
            public static readonly int Channel = 0;
            public static readonly int SystemID = 26;
            public static readonly int UniqueID = 25;
            public static readonly int DestinationID = 33;
            public static readonly int BroadcastAddress = 40;

        }
        
        public class Application
        {
            public static readonly String Copyright = "Copyright (c) 2007 Galnetia";
            public static readonly String Name = "RC232 Deployment Tool";
            public static readonly String Version = "1.00";
            /// <summary>
            /// Built from Name and Version, which must be declared first for the same
            /// initialization-order reason, giving "RC232 Deployment Tool v1.00".
            /// </summary>
            public static readonly String Caption = Name + " v" + Version;
        }
    }
}
