using System;
using System.Collections;
using System.Collections.Generic;
using Galnetia;

/*
    Wraps together string and type of data bytes represent
*/
public class TerminalRTFText
{
    public string Text;
    public TerminalRTFTextFormat Format;
    public bool LineFull;

    public TerminalRTFText(string _text, TerminalRTFTextFormat _format, bool _lineFull)
    {
        Text = _text;
        Format = _format;
        LineFull = _lineFull;
    }
        
    public TerminalRTFText() { }
}

/* 
    TerminalRTFFormater gathers bytes, send and received, in format
    which is easy to display in rich terminal text box.

    Maximum 8 bytes are shown in one line: first their hex codes, then
    the characters they represent. Codes 0x00 and 0x07 - 0x0D have no
    visible character, so BLANK_CHARACTER is displayed in their place.

    Every line filled with 8 bytes is marked as full and a new line
    is started for the following bytes.
*/
public class TerminalRTFFormater
{
    public static char BLANK_CHARACTER = (char)1; // 1 in RTF is displayed as empty space
    public static string EMPTY_CHAR = "_";

    // Empty line: blank hex codes of bytes followed by blank characters
    public static string EMPTY_LINE = "__ __ __ __|__ __ __ __  ________";

    private static string _NL = "\n";
    public static Queue LinesToDisplay = System.Collections.Queue.Synchronized(new System.Collections.Queue());
    private static Queue bytesInCurrentLine = new System.Collections.Queue();
    private static TerminalRTFTextFormat lastBytesFormat = TerminalRTFTextFormat.NULL;

    /*
        Converts byte to valid character or to blank character if
        byte is not valid character code(no 1:1 correspondence)
    */
    public static char ByteToValidChar(byte _byte, char _blank)
    {
        // Convert.ToChar maps the byte to the same code point, so 0x80 to 0xFF come out as Latin-1
        // characters.
        if( ( _byte >= 0x01 && _byte <= 0x06 ) || // 0x01 - 0x06
            ( _byte >= 0x0E && _byte <= 0xFF )    ) // 0x0E - 0xFF
            return Convert.ToChar(_byte);
        else
            return _blank;        
    }

    /// <summary>
    /// In the EMPTY_LINE layout, byte i's two hex digits go to positions 3i and 3i+1 and its
    /// character to 25+i. Position 11 keeps the '|' between bytes 3 and 4. At most 8 items fit,
    /// since a ninth would index past the 33-character line. Items must be boxed bytes, or the
    /// unboxing cast throws.
    /// </summary>
    public static string GenerateLineFromQueue(Queue _byteQueue)
    {       
        char[] line = EMPTY_LINE.ToCharArray();        
        object[] items = _byteQueue.ToArray();
        
        for (int i=0, j=0; i<items.Length; ++i, j+=3)
        {                            
            string hexStr = Galnetia.Parser.IntToHexString((byte)items[i]);
            line[j] = hexStr[0]; 
            line[j+1] = hexStr[1];
            line[i+25] = ByteToValidChar((byte)items[i], TerminalRTFFormater.BLANK_CHARACTER);
        }

        return new String(line);        
    }

    /*
        Adds byte to display and its format.
    */
    public static void ProcessNewByteToDisplay(byte _byte, TerminalRTFTextFormat _format)
    {
        TerminalRTFText newTerminalLine = new TerminalRTFText();

        // If format changes, lose old bytes, if format is changed, but stays equal to 
        // TerminalRTFTextFormat.NULL, don't lose anything
        if (lastBytesFormat != _format && lastBytesFormat != TerminalRTFTextFormat.NULL)
            bytesInCurrentLine.Clear();

        // Add new byte to the line being worked with
        bytesInCurrentLine.Enqueue(_byte);
        // A snapshot of the whole current line is queued after every byte, so 8 bytes yield 8
        // entries, and only the last one is marked LineFull.
        newTerminalLine.Text = TerminalRTFFormater.GenerateLineFromQueue(bytesInCurrentLine);
        newTerminalLine.Format = _format;

        if (bytesInCurrentLine.Count == 8)
        {
            bytesInCurrentLine.Clear();
            newTerminalLine.LineFull = true;
        }

        lastBytesFormat = _format;
        LinesToDisplay.Enqueue(newTerminalLine);
    }
    
    public static void Reset()
    {
        // LinesToDisplay is left as it is; only the line being built is discarded.
        lastBytesFormat = TerminalRTFTextFormat.NULL;
        bytesInCurrentLine.Clear();
    }
}
