/// <summary>
/// Lists fourteen named values numbered 0 to 13. Loading from the module, saving to the module,
/// autodetection and sending bytes each have a START and an END member.
/// </summary>
public enum InterfaceEnablerVariants
{
	TESTMODE							= 13,
	SEND_BYTES_END						= 12,
	SEND_BYTES_START					= 11,
	MODE_TERMINAL						= 10,
	MODE_CONFIGURATION					= 9,
	AUTODETECTION_END					= 8,
	AUTODETECTION_START					= 7,
	DISCONNECT							= 6,
	CONNECT								= 5,
	CONFIG_LOAD_FROM_FILE				= 4,
	CONFIG_SAVE_TO_MODULE_END			= 3,
	CONFIG_SAVE_TO_MODULE_START			= 2,
	CONFIG_LOAD_FROM_MODULE_END			= 1,
	CONFIG_LOAD_FROM_MODULE_START		= 0,
}
