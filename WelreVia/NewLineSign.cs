/// <summary>
/// Int-backed choice among CR, LF and CRLF line endings, plus NONE at value 3.
/// </summary>
public enum NewLineSign : int
{
    NONE = 3,
    CRLF = 2,
    LF   = 1,
    CR   = 0,
}
