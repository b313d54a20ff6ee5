/*
    Testmode class is a wrapper containing testmode's name, duration and 
    sequences that send module into and out of the test.
*/
class Testmode
{
    public string Hint;
    public string Name;
    public string SequenceOn;
    public string SequenceOff;
    public byte Number;
    public int Duration;    

    public Testmode()
    {
        // Strings start empty rather than null, so a partly filled Testmode can still be shown and
        // concatenated.
        SequenceOn = ""; SequenceOff = ""; Hint = ""; Name = "";
        Duration = 0;
        Number = 0;               
    }

    public override string ToString()
    {
        return Name;
    }
}
