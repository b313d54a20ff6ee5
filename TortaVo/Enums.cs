using System;
using System.Windows.Forms;
using Galnetia;

namespace TortaVo
{
    /// <summary>
    /// Specifies the connection type between modules
    /// </summary>
    public enum ConnectionType : uint
    {
        /// <summary>
        /// NONE is the zero value, so a ConnectionType field that was never assigned reads as no
        /// connection.
        /// </summary>
        NONE,
        NORMAL,
        BROADCAST,
    }
    public enum ConnectionArrowType
    {
        NONE,
        NORMAL,
        BROADCAST,
        CUSTOM_DEVICE,
        OTHER,
    }
    public enum ConnectionArrowDirection
    {
        NONE,
        FORWARD,
        BACKWARD,
        BIDIRECTIONAL
    }
    public enum ArrowStyle
    {
        SINGLE_SIDED,
        DOUBLE_SIDED,
        NO_DIRECTION_DASHED
    }

    public enum AutoArrangeStyle
    {
        Horizontal,
        Vertical,
        Square
    }

    /// <summary>
    /// Specifies the different kinds of custom chunks.
    /// </summary>
    public enum CustomChunkType
    {        
        /// <summary>
        /// Values follow declaration order, so inserting a member shifts the numbers of every
        /// member after it.
        /// </summary>
        ACTUATOR,
        BOARD,
        BULB,
        GSM,
        LAPTOP,
        MULTIMETER,
        PC,
        SWITCH,
        /// <summary>
        /// DEFAULT is an alias with BULB's underlying value, not a separate type. It compares equal
        /// to BULB and prints as one of the two names.
        /// </summary>
        DEFAULT = BULB
    }

    public enum PasteMode
    {
        CHANGE_CHANNELS,
        CHANGE_SYSTEM_ID,
        KEEP_AS_IS,
        RESET_UID,
    }



    /// <summary>
    /// Different ways to let a label align itself in respect to a box or custom device
    /// </summary>
    public enum LabelAlign
    {
        TOP,
        BOTTOM,
        LEFT,
        RIGHT        
    }

    /// <summary>
    /// Represent states of the ModuleChuck class in regard to if the object has been filled with all its configurated values.
    /// </summary>
    public enum ModuleChunkConfigurationStatus
    {
        /// <summary>
        /// Ordered from least to most configured, so the underlying values increase with
        /// completeness.
        /// </summary>
        Incomplete,
        Partial,
        Complete
    }

    public enum ResetChunkVariant
    {
         BroadcastAddress ,
         Channel ,
         ConnectionWithCustomDevices ,
         Description ,
         DestinationID ,
         Model ,
         UniqueID ,
         SystemID ,
         Type ,
         WholeDevice,
    }
}
