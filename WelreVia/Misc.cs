using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using Galnetia;

/*
    Misc is used as a static class encapsulating fields
    shared between several places in the application along
    with utility members
*/
class Misc
{
    #region Static fields
    /// <summary>
    /// Static fields live for the whole process and are shared by every form. The connection is
    /// created when Misc is first used.
    /// </summary>
    public static Connection connection = new Connection();
    /// <summary>
    /// These three stay null until assigned.
    /// </summary>
    public static Galnetia.ConfigurationMemory configMemWork;
    public static Galnetia.ModuleData moduleData;
    public static Galnetia.ConfigurationMemory configMemModule;
    #endregion
    #region Static utility members
    /// <summary>
    /// This is a non-generic queue, so items come out as object and need a cast.
    /// </summary>
    public static Queue bytesToDisplayQueue = new Queue();
    
    // Used to determine context of last byte displayed so we can add new byte to the proper line
    public static TerminalRTFTextFormat terminalsLastFormat = TerminalRTFTextFormat.NULL;  
 
    // Used to restore hint when something other than it's parent control was under mouse cursor
    // last time (so we were able to set a new hint / clear hint)
    public static Hashtable hashStatusStripHints = new Hashtable();

    // Used to restore textbox's content when entering wrong text in textbox
    public static string textBoxLastValue; 

    // User to do as point above when editing table. Entering incorrect data in table
    // cells will restore previous value
    public static string cellEnterValue;
    #endregion
    #region Temporary text for hints
    public static string hintInStatusBarForTextBoxChannelV;
    public static string hintInStatusBarForTextBoxDestinationIDV;
    public static string hintInStatusBarForTextBoxPowerV;
    #endregion
    #region Connection
    public static bool isConnected = false;

    // Used by form's functions on PacketReceived and on button 'Connect' when deciding
    // whether to go into Config mode
    public static Testmode currentTestmode; 

    // Used by RTC to lock testmode
    public static bool isTestmodeLocked = false; 
    #endregion
    #region File access
    public static float rssiOffset = 0;
    #endregion

    // Condition that lets Stuff( class) to determine whether it should clear 
    // terminalsView of startup sequence
    public static bool shouldClearTerminalFromStartupMessage = true;

    /// <summary>
    /// The private constructor keeps other classes from creating Misc instances.
    /// </summary>
    private Misc() { }

    public void EstabilishConnection()
    {        
    }
} 
