/*
 * Holds application-wide values as public static fields. They cover serial defaults, layer indices
 * and colours for the bar, average, peak-hold and threshold overlays, command sequences, file
 * paths, mouse and key bindings for scan limits, a prompt timeout, and user-facing captions and
 * messages. None of the fields is readonly or const, so any code can reassign them at runtime.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

// Constants for this application
namespace RCSpectrAn {

    class Constant
    {
	public static string		APP_VERSION			= "1.10";

	public static int			BAUD_DEFAULT			= 19200; // 19200 Baud
	public static string		PORT_DEFAULT			= "COM1";
	public static int			RSSI_MAX				= 80;
	public static string		MSG_ERR_CONNECT		= "Could not connect!";

	/// <summary>
	/// Layer indices are PEAKHOLD_LAYER 0, MAIN_BARS_LAYER 1 and AVERAGE_LAYER 2, and
	/// LAYER_TOTAL_NUMBER counts these three. THRESHOLD_LAYER below also uses index 1.
	/// </summary>
	public static int			MAIN_BARS_LAYER	= 1;
	public static int			AVERAGE_LAYER	= 2;
	public static int			PEAKHOLD_LAYER	= 0;
	public static int			LAYER_TOTAL_NUMBER		= 3;
	/// <summary>
	/// Alpha 128 out of 255 draws the bars about half transparent over whatever lies beneath them.
	/// </summary>
	public static Color			MAIN_BARS_COLOR		= Color.FromArgb(128, 0, 128, 128); // Teal


	public static Color			AVERAGE_COLOR			= Color.Silver;
	public static int			AVERAGE_WIDTH			= 99;
	public static int			AVERAGE_MAX_DEPTH		= 100;

	public static Color			PEAKHOLD_COLOR		= Color.SteelBlue;
	public static int			PEAKHOLD_WIDTH		= 80;
	public static int			PEAKHOLD_HEIGHT		= 2;

	public static int			THRESHOLD_LAYER		= 1;
	/// <summary>
	/// Color.FromArgb(alpha, baseColor) keeps the RGB of MediumBlue and replaces only its alpha.
	/// </summary>
	public static Color			THRESHOLD_COLOR		= Color.FromArgb(128, Color.MediumBlue);	// Semi-transparent medium blue

	/// <summary>
	/// These sequences are plain text, and each line in them ends with "\n".
	/// </summary>
	public static string		SEQ_LOADCONFIG_MEMORY		= "#0\n#>\n";
	public static string		SEQ_GET_SIGNAL_STRENGTH	= "aS\n#.\n#>\n";
	public static string		SEQ_WAIT_AFTER_S			= "#.\n#>\n";
	public static string		SEQ_SEND_S					= "aS";

	public static string		PATH_MODULE_DATA_FILES		= "Modules/";
	public static string		PATH_APPSETTINGS			= @"RC232SA.set";
	
	public static string		PATH_MODULE_DATA_FILES_EXT	= ".rmd";

	// Scanlimits
	public static string		TXT_SCAN_LIMIT_NONE			= "NONE";
	public static MouseButtons	MOUSE_BUTTON_THRESHOLD		= MouseButtons.Right;
	/// <summary>
	/// MOUSE_BUTTON_CURSOR and MOUSE_BUTTON_LIMIT_SCANNING are both the left button, so a left
	/// click is bound to both roles.
	/// </summary>
	public static MouseButtons	MOUSE_BUTTON_CURSOR			= MouseButtons.Left;
	public static MouseButtons	MOUSE_BUTTON_LIMIT_SCANNING	= MouseButtons.Left;
	public static Keys			SCANLIMIT_KEY				= Keys.Control;
	public static Color			SCANLIMIT_SHADE_COLOR		= Color.Black;
	/// <summary>
	/// Alpha 25 out of 255, to be paired with SCANLIMIT_SHADE_COLOR, gives a faint dark tint.
	/// </summary>
	public static int			SCANLIMIT_SHADE_ALPHA		= 25;

	public static int			TIMEOUT_WAITING_FOR_PROMPT = 15000;

	public static string		APP_NAME					= "RC232 Spectrum Analyser";
	/// <summary>
	/// Static initialisers run in textual order, so APP_NAME and APP_VERSION must stay declared
	/// above this line. With the values shown, the caption reads "RC232 Spectrum Analyser v1.10".
	/// </summary>
	public static string		APP_CAPTION					= APP_NAME + " v" + APP_VERSION;
	public static string		APP_SPLASH_COPYRIGHT		= "Copyright (c) 2007 Galnetia";
	public static string		ABOUT_CAPTION				= "About RC232-SA...";
	public static int			FORMINFO_OFFSET_X			= -5;
	public static int			FORMINFO_OFFSET_Y			= 101;

	public static string		DIALOG_PROMPT_WAITING		= "Waiting for a prompt sign...\npress CONFIG button!";
	public static string		DIALOG_PROMPT_RECEIVED		= "Waiting for a prompt sign...\nPrompt received!";
	
	public static string		MSG_PROMPT_TIMEOUT			= "Timeout for prompt exceeded";
	public static string		MSG_RMD_VERSION_NOT_SUPPORTED = "Version of RC232CCT application is older than .rmd file for this model!\n\nYou should download the newest version of software from\nwww.vendor.example\nto support all features for this model!";
	public static string		MSG_OTHER_CHARACTER_THAN_PROMPT = "Other character than prompt \">\" has been received";
	public static string		MSG_FILE_NOT_FOUND			= "Could not find file:\n";
	public static string		MSG_PORT_CLOSED				= "Could not connect, the port is closed";
    }
}
