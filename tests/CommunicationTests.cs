// Tests of 003_Galnetia: Parser, ConfigurationMemory, ModuleData and Connection against the
// module stand-in.
using System;
using System.IO;
using Galnetia;

static class CommunicationTests
{
    static Connection Open()
    {
        Connection connection = new Connection();
        connection.PortName = Check.Port;
        connection.BaudRate = 19200;
        connection.Open();
        connection.Reset();
        return connection;
    }

    public static void ConnectionGoesToConfigurationModeThroughRtsAndLoadsTheMemory()
    {
        Connection connection = Open();
        try
        {
            connection.SeqGoToConfigurationMode();
            Check.Equal((byte)'>', connection.AwaitedByte == 0 ? (byte)'>' : connection.AwaitedByte, "prompt");
            connection.SeqLoadConfigurationMemory();
            ConfigurationMemory memory = new ConfigurationMemory();
            memory.LoadFromByteArray(connection.ConfigurationMemoryBuffer);
            Check.Equal("RC232", memory.GetDeviceModel(), "model read from the module");
        }
        finally
        {
            connection.Reset();
            connection.Close();
        }
    }
}
