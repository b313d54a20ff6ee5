// Tests of Galnetia: Parser, ConfigurationMemory, ModuleData, and Connection as the programs
// use it, against the module stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Galnetia;

/// <summary>
/// Exercises the Galnetia library in two layers. The first layer checks Parser, ConfigurationMemory
/// and ModuleData and needs only files. The second checks Connection by opening the serial port
/// named by Check.Port at 19200 baud and talking to the module there. Each port test opens through
/// Open, which resets the connection and waits for the reset's answer, and closes in a finally
/// through Close, so a failed assertion still frees the port for the next test. RMD is also read by
/// SpectrumAnalyserTests.
/// </summary>
static class CommunicationTests
{
    /// <summary>
    /// The path is relative, so the tests expect to run from a directory that holds the Modules
    /// folder.
    /// </summary>
    public const string RMD = "Modules/RC232.rmd";

    // Parser

    public static void ATerminalLineBecomesItsSteps()
    {
        // Each plain character becomes d and its decimal code (A is 65, C is 67). The apostrophed
        // part holds space-separated numbers, here 0x10 giving d16 and 5 giving d5, and every step
        // ends in a newline.
        Check.Equal("d65\nd66\nd16\nd5\nd67\n", Parser.Parse("AB'0x10 5'C"), "text and apostrophed numbers");
        // Two apostrophes in a row enclose nothing, and the expected result turns them into a
        // literal apostrophe step a' between the two letters.
        Check.Equal("d65\na'\nd66\n", Parser.Parse("A''B"), "an empty piece is the apostrophe");
    }

    public static void NumbersParseInDecimalAndHex()
    {
        // 0x1F is 1 x 16 + 15 = 31.
        Check.Equal(31u, Parser.HexStringToDec("0x1F"), "hex");
        Check.Equal(200u, Parser.StringOrHexStringToDec("200"), "decimal");
        // 0xab is 10 x 16 + 11 = 171: input that is not decimal falls back to hex, and lowercase
        // digits are accepted.
        Check.Equal(171u, Parser.StringOrHexStringToDec("0xab"), "hex fallback");
        Check.Equal(true, Parser.CanParse255("0xFF"), "255 in hex");
        Check.Equal(false, Parser.CanParse255("256"), "above 255");
        // Output is padded to at least two uppercase digits but never cut, so 500 gives the three
        // digits 1F4.
        Check.Equal("0A", Parser.IntToHexString(10), "one digit padded");
        Check.Equal("00", Parser.IntToHexString(0), "zero");
        Check.Equal("1F4", Parser.IntToHexString(500), "three digits");
    }

    public static void BadNumbersThrow()
    {
        // HexStringToDec requires the 0x prefix, and 0x alone has no digits; both fail with
        // CouldNotParseException rather than returning zero.
        Check.Throws<CouldNotParseException>(delegate { Parser.HexStringToDec("1F"); });
        Check.Throws<CouldNotParseException>(delegate { Parser.HexStringToDec("0x"); });
        // zz inside the apostrophes is neither decimal nor hex, so the whole parse fails.
        Check.Throws<CouldNotParseException>(delegate { Parser.Parse("'12 zz'"); });
        // A number that parses but exceeds a byte throws Over255Exception instead, and its message
        // carries the offending text.
        Over255Exception e = Check.Throws<Over255Exception>(delegate { Parser.Parse("'300'"); });
        Check.Equal("300", e.Message, "the value that is too big");
    }

    // ConfigurationMemory

    static byte[] MemoryWithText()
    {
        // A full 256-cell image, the size SaveToFile is later expected to write.
        byte[] bytes = new byte[256];
        // The texts start at cell 0x3C. The model takes 0x3C to 0x43 up to its NUL, the firmware
        // version takes 0x44 to 0x48 with a trailing space the reader is expected to drop, and the
        // hardware version takes 0x49 to 0x4B.
        System.Text.Encoding.ASCII.GetBytes("RC232HP\0" + "1.20 " + "3.0").CopyTo(bytes, 0x3C);
        // Cell 0x4C, right after the hardware text, holds 0xFF, so reading back 3.0 shows the
        // reader stops before it.
        bytes[0x4C] = 0xFF;
        // A known value in cell 0 lets the clone check detect whether a change to the clone
        // reaches the original.
        bytes[0] = 7;
        return bytes;
    }

    public static void ModelAndVersionsAreReadFromTheTextCells()
    {
        ConfigurationMemory memory = new ConfigurationMemory();
        memory.LoadFromByteArray(MemoryWithText());
        Check.Equal("RC232HP", memory.GetDeviceModel(), "model");
        Check.Equal("1.20", memory.GetFirmwareVersion(), "firmware");
        Check.Equal("3.0", memory.GetHardwareVersion(), "hardware");
        ConfigurationMemory clone = memory.Clone();
        // Writing 9 into the clone must leave the original's 7 in place.
        clone[0] = 9;
        Check.Equal((byte)7, memory[0], "a clone is a copy");
    }

    public static void AConfigurationFileIsSavedAndLoadedBack()
    {
        ConfigurationMemory memory = new ConfigurationMemory();
        memory.LoadFromByteArray(MemoryWithText());
        string path = Path.GetTempFileName();
        memory.SaveToFile(path);
        // The file holds only the raw cells, so its length equals the cell count.
        Check.Equal(256L, new FileInfo(path).Length, "raw cells");
        ConfigurationMemory loaded = new ConfigurationMemory();
        loaded.LoadFromFile(path);
        // Every cell is compared, not just the text cells, so a shifted or truncated load is
        // caught.
        for (int i = 0; i < 256; i++) Check.Equal(memory[i], loaded[i], "cell " + i);
        File.Delete(path);
    }

    // ModuleData

    public static void TheShippedModuleDataIsRead()
    {
        ModuleData data = new ModuleData(RMD);
        Check.Equal("RC232", data.DeviceModel, "model");
        // GetValue takes a section key, a cell address and a field; NAME comes back as a string
        // and DEF as a byte, so callers cast by field.
        Check.Equal("RF channel", data.GetValue("M", (byte)0x00, "NAME"), "a cell's name");
        Check.Equal((byte)5, data.GetValue("M", (byte)0x01, "DEF"), "a cell's default");
        // EDITABLE_CELLS is written with ranges that come back expanded to one byte per cell: 9 in
        // all, the fifth being 0x1A.
        byte[] editable = (byte[])data.GetValue("EDITABLE_CELLS");
        Check.Equal(9, editable.Length, "editable cells, ranges expanded");
        Check.Equal((byte)0x1A, editable[4], "range item");
        Check.Equal((byte)2, data.GetValue("TESTMODE", "NUMBER"), "test mode count");
        // Durations come back as int while counts come back as byte, so each expected value is
        // given in the matching boxed type.
        Check.Equal(3000, data.GetValue("TESTMODE", (byte)1, "DURATION"), "a duration is an int");
        Check.Equal(16, data.NumberOfChannels, "channels");
        Check.Equal(-130f, data.RSSIOffset, "RSSI offset");
        Check.Equal(false, data.RSSIScaleMinMaxGiven, "no RSSI scale");
        Check.Equal(145, data.LockedCells.Length, "locked cells");
    }

    public static void CellValuesAreAllowedWithinTheirBounds()
    {
        ModuleData data = new ModuleData(RMD);
        // Cell 0x00 is bounded 1 to 16: 16 passes, while 17 and 0 fail.
        Check.Equal(true, data.IsValueAllowed(0x00, 16), "at the maximum");
        Check.Equal(false, data.IsValueAllowed(0x00, 17), "past the maximum");
        Check.Equal(false, data.IsValueAllowed(0x00, 0), "below the minimum");
        // A cell with no bounds in the file accepts any byte, up to 255.
        Check.Equal(true, data.IsValueAllowed(0x19, 255), "no bounds given");
        Check.That(data.GetTextWithAllowedValues(0x00).Contains("RF channel"), "status text names the cell");
        Check.That(data.GetTextWithAllowedValues(0x00).Contains("1 to 16"), "status text gives the range");
    }

    public static void VersionsModelsAndMissingEntries()
    {
        string path = Path.GetTempFileName();
        // A small file covering the syntax: a trailing # comment after a value, integers, a comma
        // list of models, a float, and a quoted string whose # and escaped \n must stay part of
        // the string.
        File.WriteAllText(path, "DEVICE_MODEL = \"X1\" # a comment\nRMD_VERSION = 2\nCONNECTS_TO = \"X1, RC232\"\nWIDTH = 12.5\nNAME 0x0A = \"a # b\\nc\"\n");
        ModuleData data = new ModuleData(path);
        // VersionsMatch gives -1 when the file's RMD_VERSION (2) is newer than the version asked
        // for (1), and 0 when they are equal.
        Check.Equal(-1, data.VersionsMatch(1), "a newer file");
        Check.Equal(0, data.VersionsMatch(2), "the same version");
        // CONNECTS_TO entries are compared whole, so RC232HP does not match RC232.
        Check.Equal(true, data.CanConnectToModel("RC232"), "listed model");
        Check.Equal(false, data.CanConnectToModel("RC232HP"), "model not listed");
        Check.Equal(12.5f, data.GetValue("WIDTH"), "float");
        Check.Equal("a # b\nc", data.GetValue("NAME", (byte)10), "string with a hash and a newline");
        // Without frequency entries the first centre reads -1, and an empty ModuleData reports
        // zero channels.
        Check.Equal(-1f, data.FrequencyChannelFirstCenter, "no frequencies");
        Check.Equal(0, new ModuleData().NumberOfChannels, "no channels loaded");
        // A missing key throws KeyNotFoundException rather than returning null.
        Check.Throws<KeyNotFoundException>(delegate { data.GetValue("HINT"); });
        // Loading a second file into the same instance drops every entry of the first, which is
        // why WIDTH is gone afterwards.
        data.LoadFromFile(RMD);
        Check.Equal("RC232", data.DeviceModel, "a second load replaces the first");
        Check.Throws<KeyNotFoundException>(delegate { data.GetValue("WIDTH"); });
        File.Delete(path);
        Check.Throws<FileNotFoundException>(delegate { new ModuleData("Modules/NONE.rmd"); });
    }

    // Connection against the stand-in

    internal static Connection Open()
    {
        Connection connection = new Connection();
        connection.PortName = Check.Port;
        connection.BaudRate = 19200;
        connection.Open();
        // Reset before any step puts the module back into a known mode, whatever a previous test
        // left.
        connection.Reset();
        Thread.Sleep(500); // lets the remote answer to Reset's X arrive first
        return connection;
    }

    internal static void Close(Connection connection)
    {
        // Reset before closing returns the module to normal mode for the next test.
        connection.Reset();
        connection.Close();
    }

    static ConfigurationMemory Load(Connection connection)
    {
        // The sequence fills ConfigurationMemoryBuffer, which is loaded into a fresh
        // ConfigurationMemory so cells can be read by index.
        connection.SeqLoadConfigurationMemory();
        ConfigurationMemory memory = new ConfigurationMemory();
        memory.LoadFromByteArray(connection.ConfigurationMemoryBuffer);
        return memory;
    }

    public static void ConfigurationModeThroughRtsAndTheMemoryLoad()
    {
        Connection connection = Open();
        try
        {
            connection.SeqGoToConfigurationMode();
            // The test expects RTS to be released (HIGH) once the prompt has come.
            Check.Equal(PinState.HIGH, connection.RTSPinState, "RTS released after the prompt");
            Check.Equal("RC232", Load(connection).GetDeviceModel(), "model read from the module");
            connection.SeqGetRSSI();
            // After SeqGetRSSI the test expects no byte within 500 ms for the #> wait, so it ends
            // in WaitingForByteTimeoutException.
            Check.Throws<WaitingForByteTimeoutException>(delegate { connection.Sequence("#>", 500); });
            connection.Reset();
            // After Reset, sending a0 and awaiting one byte must get the 0 back as an echo, which
            // shows the module left configuration mode.
            connection.Sequence("a0 #.", 1000);
            Check.Equal((byte)'0', connection.AwaitedByte, "after Reset the module is in normal mode and echoes");
        }
        finally
        {
            Close(connection);
        }
    }

    public static void ChangedCellsAreWrittenAndLockedCellsLeftAlone()
    {
        Connection connection = Open();
        try
        {
            connection.SeqGoToConfigurationMode();
            ConfigurationMemory loaded = Load(connection);
            ConfigurationMemory changed = loaded.Clone();
            // Toggles cell 0x36 between 100 and 101, so it differs from the loaded value whatever
            // that was.
            changed[0x36] = (byte)(loaded[0x36] == 100 ? 101 : 100);
            // Cell 0x3C is the first model character, which the module data lists as locked.
            changed[0x3C] = (byte)'X';
            // A memory compared with itself gives zero cells to send; the empty array locks no
            // cell.
            Check.Equal(0, connection.SeqSendNonVolatileMemoryChanges(loaded, loaded, new byte[0]), "nothing to send");
            // Both differing cells are counted (2), yet the reread below shows the locked one was
            // not written.
            Check.Equal(2, connection.SeqSendNonVolatileMemoryChanges(loaded, changed, new ModuleData(RMD).LockedCells), "two cells differ");
            ConfigurationMemory read = Load(connection);
            Check.Equal(changed[0x36], read[0x36], "the changed cell");
            // R is the model's first letter as it was before the change.
            Check.Equal((byte)'R', read[0x3C], "the locked cell");
        }
        finally
        {
            Close(connection);
        }
    }

    public static void VolatileMemoryChannelAndRssi()
    {
        Connection connection = Open();
        try
        {
            connection.SeqGoToConfigurationMode();
            // Puts the module on channel 2, which the check below expects to read strong.
            connection.SeqSendVolatileMemory(2, 5, 7);
            connection.SeqGetRSSI();
            byte strong = connection.AwaitedByte;
            connection.SeqChangeCurrentChannel(3);
            connection.SeqGetRSSI();
            byte floor = connection.AwaitedByte;
            // The raw RSSI bytes are compared, and a margin of 50 steps keeps noise from deciding
            // the result.
            Check.That(strong > floor + 50, "channel 2 is strong, channel 3 is noise: " + strong + " " + floor);
        }
        finally
        {
            Close(connection);
        }
    }

    public static void WaitsEndInTheirExceptions()
    {
        Connection connection = Open();
        try
        {
            connection.LockRTSLine = true;
            // With RTS locked, configuration mode cannot be entered, and the 300 ms limit makes
            // the wait end quickly.
            Check.Throws<WaitingForByteTimeoutException>(delegate { connection.SeqGoToConfigurationMode(300); });
            connection.LockRTSLine = false;
            // The test expects the step x1 to be rejected before anything is sent.
            Check.Throws<IllegalSequenceException>(delegate { connection.Sequence("x1"); });
            // A Windows Forms timer ticks on this thread's message loop, so the interrupt can only
            // fire if Sequence pumps messages while it waits.
            System.Windows.Forms.Timer interrupt = new System.Windows.Forms.Timer();
            interrupt.Interval = 100;
            // The timer stops on its first tick so the interrupt is issued once.
            interrupt.Tick += delegate { interrupt.Stop(); connection.InterruptWaitingForByte(); };
            interrupt.Start();
            // The interrupt comes after 100 ms, well inside the 3000 ms limit, so it and not a
            // timeout ends the wait.
            Check.Throws<WaitingInterruptedException>(delegate { connection.Sequence("#>", 3000); });
        }
        finally
        {
            Close(connection);
        }
    }

    public static void AnotherAnswerThanThePromptIsReported()
    {
        Connection connection = Open();
        try
        {
            // RTS locked: the module stays in normal mode and echoes Reset's X instead of the prompt.
            connection.LockRTSLine = true;
            connection.Reset();
            // The echoed byte is not the prompt, and the test expects that to be reported as
            // OtherCharacterThanPromptReceivedException within the 1000 ms.
            Check.Throws<OtherCharacterThanPromptReceivedException>(delegate { connection.SeqGoToConfigurationMode(1000); });
        }
        finally
        {
            Close(connection);
        }
    }
}
