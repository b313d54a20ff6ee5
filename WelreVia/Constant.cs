/*
 * Holds the application's user-facing messages, labels, dialog and hint texts, along with
 * timeouts, key codes, path fragments, colours and grid column indexes, as static fields of one
 * class, so other code reads them by name instead of repeating literals. They are plain static
 * fields, not const, so they are set during type initialization in the order they appear. That
 * order matters because several strings are built from earlier fields such as _NL, APP_NAME and
 * APP_VERSION. Some messages come in numbered parts whose leading or trailing newlines leave room
 * for text placed between them.
 */
using System;
using System.Drawing;

/*
    Constant defines constants for the application
*/
class Constant
{
    #region Constants
    // Current app version
    public static string APP_VERSION = "1.10";

    // BEGIN Error messages
    private static string _NL = "\n";
    public static string MSG_ERR_CONFIGMODE = "Could not go into CONFIG mode!";
    public static string MSG_ERR_CONNECT = "Could not connect!";
    public static string MSG_ERR_COULD_NOT_PARSE = "Could not parse some sequence!";    
    public static string MSG_ERR_DISCONNECT = "Error when disconecting!";
    public static string MSG_ERR_LOAD_FILE = "Error while loading!";
    /// <summary>
    /// Parts _1 and _2 go on either side of a directory name: _1 ends with two newlines and _2
    /// begins with two, so the joined text shows the name as its own paragraph, e.g. _1 +
    /// "Modules/" + _2.
    /// </summary>
    public static string MSG_ERR_MODULES_DIR_NOT_FOUND_1 = "Cannot find directory:\n\n";
    public static string MSG_ERR_MODULES_DIR_NOT_FOUND_2 = "\n\nReinstalling the software should solve the problem";
    public static string MSG_ERR_NOFILE = "File not found!";    
    /// <summary>
    /// Same layout as the directory message: a model name placed between _1 and _2 gets a blank
    /// line above and below it.
    /// </summary>
    public static string MSG_ERR_NO_FILE_FOR_MODEL_1 = "No .RMD file found for model\n\n";
    public static string MSG_ERR_NO_FILE_FOR_MODEL_2 = "\n\nCheck www.galnetia.com for the latest version of\nRC232-CCT software";
    /// <summary>
    /// _NL is declared above every message that uses it because static initializers run top to
    /// bottom; a field that used _NL before its declaration would see null, concatenate it as an
    /// empty string and lose the line break.
    /// </summary>
    public static string MSG_ERR_NO_MODEL = "No model found!" + _NL + "Please load configuration from module or select model manually";
    public static string MSG_ERR_OTHER_THAN_PROMPT = "Other character than prompt received!";
    public static string MSG_ERR_OPEN_FILE = "Error while opening the file";
    /// <summary>
    /// The range &lt;0,255&gt; is exactly what fits in one byte, the same limit given in
    /// HINT_TB_TERMINAL.
    /// </summary>
    public static string MSG_ERR_PARSE_OVER255 = "All the numbers should be in a range of <0,255>!";
    public static string MSG_ERR_PROBLEM_WITH_LOADING_OR_SENDING_CONFIGURATION = "Some problems with communication with the module occurred!" + _NL + "It is recommended to check connection and restart module.";
    public static string MSG_ERR_SAVE_FILE = "Error while saving!";
    public static string MSG_ERR_TIMEOUT = "Timeout exceeded!";
    public static string MSG_ERR_UNEXPECTED = "Unexpected error!";
    /// <summary>
    /// _1 is the full explanation, and _2 and _3 are the labels for the current model and the one
    /// being loaded. The unnumbered MSG_ERR_WRONG_MODEL_CONF_LOAD is a separate message for when no
    /// model name is known yet.
    /// </summary>
    public static string MSG_ERR_WRONG_MODEL_CONF_LOAD_1 = "Wrong model!" + _NL + "Model of configuration file does not match currently loaded model!" + _NL + "Load configuration from module again or select other file.";
    public static string MSG_ERR_WRONG_MODEL_CONF_LOAD_2 = "Current model:";
    public static string MSG_ERR_WRONG_MODEL_CONF_LOAD_3 = "Trying to load:";
    public static string MSG_ERR_WRONG_MODEL_CONF_LOAD = "Model's name not found, load configuration for module first";

    public static string MSG_SAMECONFIGS   = "No changes in configuration to send!";
    public static string MSG_NO_WORK_CONFIG = "First you should load a configuration either from file or from module.";
    public static string MSG_NO_BAUD_DETECTED = "No proper BAUD rate detected.";
    public static string MSG_PUT_VALID_VALUE = "Put valid values, please.";
    /// <summary>
    /// Literals joined with "\n\n" between them, so the message shows as separate paragraphs with
    /// blank lines in between.
    /// </summary>
    public static string MSG_VERSIONS_DO_NOT_MATCH = "Version of RC232-CCT application is older than .RMD file for this model!" + 
                                                     "\n\n" +
                                                     "You should download the newest version of software from" + 
                                                     "\n\n" +
                                                     "WWW.GALNETIA.COM" + 
                                                     "\n\n" +
                                                     "to support all features for this model!";  
    // END Error messages

    // BEGIN Labels
    public static string LABEL_NO_MODEL_CONSTRAINTS = "<NONE>";
    /// <summary>
    /// Texts for the two connection states, shown as a status label.
    /// </summary>
    public static string LABEL_TXT_CONNECTED = "CONNECTED";
    public static string LABEL_TXT_DISCONNECTED = "DISCONNECTED";
    // END Labels

    // Title of the application's main window
    public static string APP_NAME = "RC232 Configuration and Communication Tool";
    /// <summary>
    /// Computed once during type initialization, giving APP_NAME + " v1.10". Assigning APP_VERSION
    /// at run time later does not change this caption, because the concatenation is not evaluated
    /// again.
    /// </summary>
    public static string APP_CAPTION = APP_NAME + " v" + APP_VERSION;

    public static String APP_SPLASH_COPYRIGHT = "Copyright (c) 2007 Galnetia";

    // Sequence of characters to be sent when Terminal's 'Send continously' is checked
    public static string SEQ_SEND_CONTINOUSLY = "SAMPLE    STRING";
    public static string SEQ_DUMMY = "a@\n#>\n";

    // Path to settings file
    public static string PATH_APPSETTINGS = ".\\" + "RC232CCT.set";

    /// <summary>
    /// The directory prefix carries its trailing forward slash and the extension carries its dot,
    /// so joining them around a name needs no extra separators.
    /// </summary>
    public static string PATH_DIR_MODULE_DATA = "Modules/";
    public static string PATH_POSTFIX_MODULE_DATA = ".rmd";

    // BEGIN Keys
    public static char KEY_ENTER = (char)13;
    /// <summary>
    /// 13 and 27 are the ASCII carriage return and escape codes, the characters sent by the Enter
    /// and Esc keys.
    /// </summary>
    public static char KEY_ESCAPE = (char)27;
    // END Keys

    // BEGIN Timeouts
    // In milisec
    public static int TIMEOUT_BAUD_AUTODETECTION_PROMPT = 500;    
    /// <summary>
    /// All timeouts are in milliseconds: 100 and 500 are fractions of a second, while 15000 is 15
    /// seconds.
    /// </summary>
    public static int TIMEOUT_BAUD_AUTODETECTION_RTS_LOW = 500;
    public static int TIMEOUT_BAUD_AUTODETECTION_RESET = 100;
    public static int TIMEOUT_BAUD_AUTODETECTION_SEQUENCE = 100;
    public static int TIMEOUT_GO_TO_CONFIG_MODE = 15000;
    // END Timeouts
    public static string ABOUT_CAPTION = "About RC232-CCT...";

    // BEGIN Dialogs
    public static string DIALOG_PROMPT = "Waiting for a prompt sign," + _NL +
                                         "press CONFIG button!";
    public static string DIALOG_BAUD_CHOICE = "Press CONFIG button, so the module" + _NL +
                                              "is in configuration mode" + _NL + "or use RTS line";
    /// <summary>
    /// Two _NL in a row leave a blank line before "Trying...".
    /// </summary>
    public static string DIALOG_BAUD_TRY = "BAUD rate autodetection..." + _NL + _NL + 
                                           "Trying...";
   public static string DIALOG_DROP_SEND = "Should I send this configuration to module?";
   public static string DIALOG_PLAIN_OR_PARSE = "Should I parse the file or send as is?";
   public static string DIALOG_LOADING_DEFAULTS_INFO = "Loading defaults for ";
   /// <summary>
   /// _1 ends with two line breaks and _2 starts with two, so a model name placed between them
   /// stands on its own line with blank lines around it.
   /// </summary>
   public static string DIALOG_LOADING_DEFAULTS_WARNING_1 = "Are you sure you want to load default configuration for this model:" + _NL +
                                                            _NL;
   public static string DIALOG_LOADING_DEFAULTS_WARNING_2 = _NL + _NL + 
                                                            "Be aware, that loading defaults for a different model than you are actually"+ _NL +
                                                            "using will for sure cause its malfunction and may lead to module’s damage!";
   /// <summary>
   /// Each sentence fragment ends with _NL, and a lone _NL adds a blank line before the closing
   /// instruction.
   /// </summary>
   public static string DIALOG_TESTMODE_SPLASH = "For this module, duration of test modes is time-limited due to hardware issues" + _NL +
                                                 "If you press OK, module will go into a test mode for a certain period and after" + _NL + 
                                                 "that will break test mode by going into terminal mode. You can also break test" + _NL + 
                                                 "mode manually, by pressing a button." + _NL +
                                                 _NL +
                                                 "To go to a test mode, press OK";
   public static string DIALOG_TESTMODE_WAIT = "Press button to break" + _NL + "the test mode";
    // END Dialogs
    // Highlighting dataGridView2's(NVM) advanced rows
    public static Color COLOR_ADVANCED_ROWS_BACK = Color.LightGray;
    // Highlighting in terminal
    public static Color COLOR_TERMINAL_TEXT_SEND_BACK = Color.LightBlue;
    /// <summary>
    /// Background colours from System.Drawing.Color that tell sent and received terminal text
    /// apart.
    /// </summary>
    public static Color COLOR_TERMINAL_TEXT_RECEIVED_BACK = Color.LightGreen;

    /// <summary>
    /// Column positions 0 to 4 in the non-volatile memory grid. They must change together with the
    /// grid's column layout, or reads and writes will address the wrong cell.
    /// </summary>
    public static int COLUMN_NONV_INDEX_ADDRESS_BYTE = 0;
    public static int COLUMN_NONV_INDEX_ADDRESS_DISPLAY = 1;
    public static int COLUMN_NONV_INDEX_NAME = 2;
    public static int COLUMN_NONV_INDEX_VALUE_DEC = 3;
    public static int COLUMN_NONV_INDEX_VALUE_HEX = 4;    

    #region Hints for components
    /// <summary>
    /// Tooltip texts for buttons, combo boxes and text boxes. Names ending in _V belong to fields
    /// whose values go only to volatile memory.
    /// </summary>
    public static string HINT_BTN_AUTODETECT = "Autodetect baud rate." + _NL + _NL + "If not detected correctly the first time, try again.";
    public static string HINT_BTN_CLEAR_TERMINAL = "Clear the terminal window";
    public static string HINT_BTN_CONNECT = "Connect / disconnect with a module using the serial port";
    public static string HINT_BTN_MODE_CONFIG = "Enter configuration mode";
    public static string HINT_BTN_MODE_TERMINAL = "Enter terminal mode";
    public static string HINT_BTN_SEND_CONTINOUSLY = "Send the terminal line string repeatedly every second";
    public static string HINT_BTN_LOAD_FROM_MODULE = "Load configuration from the modules non-volatile memory";
    public static string HINT_BTN_SEND_TO_MODULE = "Send configuration to the non-volatile memory";
    public static string HINT_BTN_SEND_TO_MODULE_V = "Send configuration to the volatile memory";
    public static string HINT_BTN_TESTMODE_GO = "Go into the selected testmode.";
    public static string HINT_BTN_TESTMODE_LOCK = "Lock the selected testmode." +_NL + "Go into the selected test mode every time the configuration is sent to the volatile memory";
    public static string HINT_BTN_TERMINALSEND = "Send the content of the terminal line to the serial port";
    public static string HINT_BTN_RTS_DISABLE = "Lock / unlock the RTS pin state. When locked – pin remains high. " + _NL +
                                                "When unlocked – pin is used as it would be connected to CONFIG pin of the module so there " + _NL +
                                                "is no need to press the CONFIG button to go to configuration mode";
    
    public static string HINT_COMBO_BAUD = "Select Baud rate";
    public static string HINT_COMBO_COM = "Select communication port";

    /// <summary>
    /// Each _V text-box hint gives the setting name, its command character with the ASCII code ('T'
    /// 0x54, 'C' 0x43, 'P' 0x50), the allowed range and a note that the value is volatile only.
    /// </summary>
    public static string HINT_TB_DESTINATION_ID_V = "Destination address" + _NL + "Command: ‘T’ – 0x54" + _NL + _NL + 
                                                            "0x00 – 0xFF <0-255>" + _NL + _NL +
                                                            "Data is stored in volatile memory only.";
    public static string HINT_TB_RF_CHANNEL_V = "Channel" + _NL + "Command: ‘C’ - 0x43" + _NL + _NL + 
                                                            "Data is stored in volatile memory only." + _NL + 
                                                            "For details refer to the module data sheet.";
    public static string HINT_TB_RF_POWER_V = "Output power" + _NL + "Command: ‘P’ – 0x50" + _NL + _NL + 
                                                            "<1-5>" + _NL + _NL + 
                                                            "Data is stored in volatile memory only.";
    /// <summary>
    /// Tabs line up the example column. In the examples, '12 0xAB 0x1b' gives the three bytes 12,
    /// 171 and 27, and the last one is invalid because both 500 and 0xab1 (2737) exceed 255.
    /// </summary>
    public static string HINT_TB_TERMINAL = "Terminal line" + _NL + _NL +
                                                            "Type characters to be sent here." + _NL +
                                                            "Text enclosed in apostrophes is interpreted" + _NL +
                                                            "as numbers, can be in decimal or hexadecimal" + _NL +
                                                            "format, must be in the range 0-255, e.g.:" + _NL + _NL +

                                                            "abcd ABCD\t\t- send as characters" + _NL +
                                                            "'12 0xAB 0x1b'\t\t- three bytes" + _NL +
                                                            "abcd'123 0xab'\t\t- characters and bytes" + _NL +
                                                            "'500 0xab1'\t\t- wrong, must be less than 256";

    /// <summary>
    /// Fallback tooltip text for a control that has no hint of its own.
    /// </summary>
    public static string HINT_NO_HINT = "No tip available";
    #endregion
}
#endregion
