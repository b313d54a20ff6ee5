/*
 * Holds a fixed image of 256 configuration cells that can be indexed directly, loaded from a byte
 * array or a file, and written back to a file. Every load goes through LoadFromByteArray, which
 * copies into the existing cells rather than replacing them. Three text fields are read from fixed
 * address ranges, one character per byte.
 */
using System;
using System.IO;

namespace Galnetia
{
    /// <summary>
    /// The module's configuration memory: 256 cells. A configuration file (.rcc) holds the cells
    /// as raw bytes.
    /// </summary>
    public class ConfigurationMemory
    {
        private byte[] cells = new byte[256];
        /// <summary>
        /// Addresses outside 0 to 255 throw IndexOutOfRangeException from the array.
        /// </summary>
        public byte this[int _address] { get { return cells[_address]; } set { cells[_address] = value; } }
        public int Length { get { return cells.Length; } }

        ///////////////////////////////////////////////////////////////////////////
        public ConfigurationMemory Clone()
        {
            ConfigurationMemory _clone = new ConfigurationMemory();
            // The new instance starts with zeroed cells and receives all 256 values into its own
            // array, so the clone and this instance never share storage.
            _clone.LoadFromByteArray(cells);
            return _clone;
        }
        ///////////////////////////////////////////////////////////////////////////
        public void LoadFromByteArray(byte[] _bytes)
        {
            // Copies only as many bytes as both arrays hold. A 300-byte input fills all 256 cells
            // and drops the rest. A 10-byte input overwrites cells 0 to 9 and leaves cells 10 to
            // 255 as they were.
            Array.Copy(_bytes, cells, Math.Min(_bytes.Length, cells.Length));
        }
        ///////////////////////////////////////////////////////////////////////////
        public void LoadFromFile(string _path)
        {
            LoadFromByteArray(File.ReadAllBytes(_path));
        }
        ///////////////////////////////////////////////////////////////////////////
        public void SaveToFile(string _path)
        {
            // Always writes all 256 cells, whatever length the loaded file had.
            File.WriteAllBytes(_path, cells);
        }
        ///////////////////////////////////////////////////////////////////////////
        public string GetDeviceModel()
        {
            // The model text spans cells 0x3C to 0x43 inclusive, which is eight characters before
            // trimming; the firmware text has five and the hardware text four.
            return GetText(0x3C, 0x43);
        }
        ///////////////////////////////////////////////////////////////////////////
        public string GetFirmwareVersion()
        {
            return GetText(0x44, 0x48);
        }
        ///////////////////////////////////////////////////////////////////////////
        public string GetHardwareVersion()
        {
            return GetText(0x49, 0x4C);
        }
        ///////////////////////////////////////////////////////////////////////////
        // Reads the ASCII cells _first.._last, trailing 0x00, 0xFF and spaces trimmed.
        private string GetText(int _first, int _last)
        {
            string _text = "";
            for (int i = _first; i <= _last; i++)
            {
                // Each byte becomes the char with the same code, 0 to 255, with no text encoding
                // applied.
                _text += (char)cells[i];
            }
            // Only trailing filler is removed. Cells 'A','B',0x00,'C',0xFF give "AB\0C", because
            // the inner 0x00 stays.
            return _text.TrimEnd('\0', (char)0xFF, ' ');
        }
    }
}
