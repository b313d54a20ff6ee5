/// <summary>
/// Three text kinds numbered 0 to 2: RECEIVED, SENT and NULL.
/// </summary>
public enum TerminalRTFTextFormat
{
	RECEIVED	= 0,
	SENT		= 1,
	NULL		= 2,
}
