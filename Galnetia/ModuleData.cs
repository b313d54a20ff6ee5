/*
 * Parses a module data text file into a flat list of labelled entries and answers typed lookups on
 * them. Each entry is keyed by an identifier with up to two arguments. Values are typed while
 * parsing: quoted strings, {…} byte lists, booleans, integers and dotted floats. Lookups scan for
 * the first entry whose label matches. GetValue and the properties built on it throw
 * KeyNotFoundException when an entry is missing. NumberOfChannels, the per-address limits and the
 * frequency values fall back to defaults instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Galnetia
{
    /// <summary>
    /// Properties of one module model, read from its module data file (.rmd). Each line
    /// "IDENTIFIER [ARG1 [ARG2]] = VALUE" becomes one ModuleDataEntry; '#' starts a comment.
    /// </summary>
    public class ModuleData
    {
        public static int SupportedRMDVersionNumber = 1;
        /// <summary>
        /// Replaced as a whole by LoadFromFile. It stays empty until a file loads, so every
        /// required lookup throws until then.
        /// </summary>
        private List<ModuleDataEntry> entries = new List<ModuleDataEntry>();

        ///////////////////////////////////////////////////////////////////////////
        // Constructors
        ///////////////////////////////////////////////////////////////////////////
        public ModuleData()
        {
        }
        public ModuleData(string _path)
        {
            LoadFromFile(_path);
        }
        ///////////////////////////////////////////////////////////////////////////
        // Properties
        ///////////////////////////////////////////////////////////////////////////
        public string DeviceModel { get { return (string)GetValue("DEVICE_MODEL"); } }
        /// <summary>
        /// Converts whatever type the value was parsed to, so 1.2 (a float) gives "1.2" and 3 (a
        /// byte) gives "3".
        /// </summary>
        public string FileVersion { get { return Convert.ToString(GetValue("FILE_VERSION"), CultureInfo.InvariantCulture); } }
        /// <summary>
        /// Needs a {…} list in the file; for example {0-2, 5} yields the bytes 0, 1, 2 and 5.
        /// </summary>
        public byte[] LockedCells { get { return (byte[])GetValue("LOCKED_CELLS"); } }
        /// <summary>
        /// 0 while no module data is loaded.
        /// </summary>
        public int NumberOfChannels { get { ModuleDataEntry _entry = Find(new ModuleDataEntry("NUMBER_OF_CHANNELS")); return (_entry == null) ? 0 : Convert.ToInt32(_entry.Value); } }
        /// <summary>
        /// Needs TRUE or FALSE in the file; any other value type makes the bool cast fail.
        /// </summary>
        public bool RSSITwosComplement { get { return (bool)GetValue("RSSI_TWOS_COMPLEMENT"); } }
        /// <summary>
        /// Convert.ToSingle accepts the byte, int or float that ParseValue produced, so both 2 and
        /// 2.5 work here.
        /// </summary>
        public float RSSIScaleFactor { get { return Convert.ToSingle(GetValue("RSSI_SCALE_FACTOR")); } }
        public float RSSIOffset { get { return Convert.ToSingle(GetValue("RSSI_OFFSET")); } }
        public int RSSISaturation { get { return Convert.ToInt32(GetValue("RSSI_SATURATION")); } }
        public float RSSIScaleMin { get { return Convert.ToSingle(GetValue("RSSI_SCALE_MIN")); } }
        public float RSSIScaleMax { get { return Convert.ToSingle(GetValue("RSSI_SCALE_MAX")); } }
        /// <summary>
        /// Both entries must exist; when only one is given, the pair counts as absent.
        /// </summary>
        public bool RSSIScaleMinMaxGiven { get { return Find(new ModuleDataEntry("RSSI_SCALE_MIN")) != null && Find(new ModuleDataEntry("RSSI_SCALE_MAX")) != null; } }
        /// <summary>
        /// Negative when the file gives no frequencies.
        /// </summary>
        public float FrequencyChannelWidth { get { return GetFloatOrNegative("FREQUENCY_CHANNEL_WIDTH"); } }
        public float FrequencyChannelFirstCenter { get { return GetFloatOrNegative("FREQUENCY_CHANNEL_FIRST_CENTER"); } }

        ///////////////////////////////////////////////////////////////////////////
        public void LoadFromFile(string _path)
        {
            // Entries are collected in a fresh list and swapped in only after every line has
            // parsed. A file that throws partway leaves the previously loaded data intact.
            List<ModuleDataEntry> _entries = new List<ModuleDataEntry>();
            foreach (string _line in File.ReadAllLines(_path))
            {
                // Comments are removed before trimming, so '  KEY = 1 # note' becomes 'KEY = 1'.
                // Blank and comment-only lines then become empty and are skipped.
                string _content = StripComment(_line).Trim();
                if (_content.Length == 0)
                {
                    continue;
                }
                // Only the first '=' separates label and value; later ones stay in the value, for
                // example inside a quoted string.
                int _equals = _content.IndexOf('=');
                if (_equals < 0)
                {
                    throw new CouldNotParseException(_line);
                }
                // Label words are split on spaces and tabs, so 'M 33 MAX' gives identifier M with
                // arguments 33 and MAX.
                string[] _label = _content.Substring(0, _equals).Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                // A line with no label word (starting with '=') or with more than three words is
                // rejected, with the whole raw line as the message.
                if (_label.Length < 1 || _label.Length > 3)
                {
                    throw new CouldNotParseException(_line);
                }
                ModuleDataEntry _entry = new ModuleDataEntry(_label[0]);
                if (_label.Length > 1)
                {
                    // An argument is stored as a byte when it reads as an integer 0 to 255,
                    // otherwise as its raw text, so 300 stays the string "300".
                    _entry.Arg1 = ParseArgument(_label[1]);
                }
                if (_label.Length > 2)
                {
                    _entry.Arg2 = ParseArgument(_label[2]);
                }
                // The value text is trimmed before typing, so quotes or braces must be its
                // outermost characters.
                _entry.Value = ParseValue(_content.Substring(_equals + 1).Trim());
                _entries.Add(_entry);
            }
            entries = _entries;
        }
        ///////////////////////////////////////////////////////////////////////////
        public object GetValue(string _identifier)
        {
            return GetValue(new ModuleDataEntry(_identifier));
        }
        public object GetValue(string _identifier, object _arg1)
        {
            return GetValue(new ModuleDataEntry(_identifier, _arg1));
        }
        public object GetValue(string _identifier, object _arg1, object _arg2)
        {
            return GetValue(new ModuleDataEntry(_identifier, _arg1, _arg2));
        }
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 0 when the file's RMD version is the supported one, 1 when it is older, -1 when it is
        /// newer than the program supports.
        /// </summary>
        public int VersionsMatch(int _supportedVersion)
        {
            // RMD_VERSION is required, and a missing entry throws KeyNotFoundException. With a
            // supported version of 1, file version 2 gives -1, 1 gives 0 and 0 gives 1.
            int _fileVersion = Convert.ToInt32(GetValue("RMD_VERSION"));
            if (_fileVersion > _supportedVersion)
            {
                return -1;
            }
            return (_fileVersion == _supportedVersion) ? 0 : 1;
        }
        ///////////////////////////////////////////////////////////////////////////
        public bool IsValueAllowed(byte _address, byte _value)
        {
            // Missing MIN and MAX entries default to 0 and 255, so an address with no limits
            // accepts every byte. With MIN 10 and MAX 20, the values 9 and 21 fail while 10 and 20
            // pass.
            return _value >= GetLimit(_address, "MIN", 0) && _value <= GetLimit(_address, "MAX", 255);
        }
        ///////////////////////////////////////////////////////////////////////////
        public string GetTextWithAllowedValues(byte _address)
        {
            int _min = GetLimit(_address, "MIN", 0);
            int _max = GetLimit(_address, "MAX", 255);
            // The NAME entry for the address is required. The limits are written in decimal and
            // again through Parser.IntToHexString.
            return (string)GetValue("M", _address, "NAME") + ": allowed values " + _min + " to " + _max
                + " (0x" + Parser.IntToHexString((uint)_min) + " to 0x" + Parser.IntToHexString((uint)_max) + ")";
        }
        ///////////////////////////////////////////////////////////////////////////
        public bool CanConnectToModel(string _model)
        {
            // CONNECTS_TO is split on commas and spaces, so "A, B" and "A B" both give A and B.
            // The match is exact and case-sensitive.
            string[] _models = ((string)GetValue("CONNECTS_TO")).Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return Array.IndexOf(_models, _model) >= 0;
        }
        ///////////////////////////////////////////////////////////////////////////
        // Private methods
        ///////////////////////////////////////////////////////////////////////////
        private ModuleDataEntry Find(ModuleDataEntry _label)
        {
            // A linear scan that returns the first match, so a label repeated in the file resolves
            // to its earliest line.
            foreach (ModuleDataEntry _entry in entries)
            {
                if (_entry.EqualsByLabel(_label))
                {
                    return _entry;
                }
            }
            return null;
        }
        private object GetValue(ModuleDataEntry _label)
        {
            ModuleDataEntry _entry = Find(_label);
            if (_entry == null)
            {
                // Absence is an error here; NumberOfChannels, GetLimit and GetFloatOrNegative call
                // Find directly so they can fall back to defaults.
                throw new KeyNotFoundException("No module data entry " + _label.ToString());
            }
            return _entry.Value;
        }
        private int GetLimit(byte _address, string _which, int _default)
        {
            // Limits are looked up in the entries 'M <address> MIN' and 'M <address> MAX'.
            ModuleDataEntry _entry = Find(new ModuleDataEntry("M", _address, _which));
            return (_entry == null) ? _default : Convert.ToInt32(_entry.Value);
        }
        private float GetFloatOrNegative(string _identifier)
        {
            ModuleDataEntry _entry = Find(new ModuleDataEntry(_identifier));
            return (_entry == null) ? -1 : Convert.ToSingle(_entry.Value);
        }
        /// <summary>
        /// Drops everything from the first '#' that stands outside a "string".
        /// </summary>
        private static string StripComment(string _line)
        {
            bool _inString = false;
            for (int i = 0; i < _line.Length; i++)
            {
                if (_line[i] == '"')
                {
                    // Each quote toggles the string state. In 'NAME = "A#1" # x' the first '#' is
                    // skipped and the cut lands before ' # x'.
                    _inString = !_inString;
                }
                else if (_line[i] == '#' && !_inString)
                {
                    return _line.Substring(0, i);
                }
            }
            return _line;
        }
        private static object ParseArgument(string _argument)
        {
            int _number;
            // Negative numbers, numbers above 255 and words such as NAME all stay strings.
            if (TryParseInteger(_argument, out _number) && _number >= 0 && _number <= 255)
            {
                return (byte)_number;
            }
            return _argument;
        }
        private static object ParseValue(string _value)
        {
            int _number;
            float _float;
            // The checks run in a fixed order (string, byte list, boolean, integer, float), and
            // the first one that fits decides the type.
            if (_value.Length >= 2 && _value.StartsWith("\"") && _value.EndsWith("\""))
            {
                // The quotes are removed and each two-character \n sequence becomes a newline;
                // other backslashes stay as they are.
                return _value.Substring(1, _value.Length - 2).Replace("\\n", "\n");
            }
            if (_value.StartsWith("{") && _value.EndsWith("}"))
            {
                // An empty {} gives an empty array, because the split drops empty items.
                return ParseByteArray(_value.Substring(1, _value.Length - 2));
            }
            // Case-insensitive, so True, TRUE and false all parse as booleans.
            if (_value.ToUpper() == "TRUE" || _value.ToUpper() == "FALSE")
            {
                return _value.ToUpper() == "TRUE";
            }
            if (TryParseInteger(_value, out _number))
            {
                // Integers 0 to 255 become bytes and others ints: 200 is a byte, while 256 and -1
                // are ints.
                if (_number >= 0 && _number <= 255)
                {
                    return (byte)_number;
                }
                return _number;
            }
            // A float needs a dot and invariant-culture digits, so 2.5 parses but 2,5 does not.
            // Text that matches no rule ends in CouldNotParseException.
            if (_value.Contains(".") && float.TryParse(_value, NumberStyles.Float, CultureInfo.InvariantCulture, out _float))
            {
                return _float;
            }
            throw new CouldNotParseException(_value);
        }
        private static byte[] ParseByteArray(string _items)
        {
            List<byte> _bytes = new List<byte>();
            foreach (string _item in _items.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Each comma item is one number or a from-to range. '3-5' gives 3, 4 and 5, while
                // '7' gives 7 because its first and last parts are the same string.
                string[] _range = _item.Trim().Split('-');
                int _first;
                int _last;
                if (_range.Length > 2 || !TryParseInteger(_range[0].Trim(), out _first) || !TryParseInteger(_range[_range.Length - 1].Trim(), out _last))
                {
                    throw new CouldNotParseException(_item);
                }
                // A reversed range such as '5-3' adds nothing, because the loop body never runs.
                for (int i = _first; i <= _last; i++)
                {
                    // Values are checked one at a time, so '250-300' throws Over255Exception with
                    // the item text when it reaches 256.
                    if (i < 0 || i > 255)
                    {
                        throw new Over255Exception(_item);
                    }
                    _bytes.Add((byte)i);
                }
            }
            return _bytes.ToArray();
        }
        private static bool TryParseInteger(string _text, out int _number)
        {
            // Decimal with an optional sign is tried first. Only then is the text handed to
            // Parser.HexStringToDec, and its CouldNotParseException is taken to mean "not an
            // integer".
            if (int.TryParse(_text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out _number))
            {
                return true;
            }
            try
            {
                _number = (int)Parser.HexStringToDec(_text);
                return true;
            }
            catch (CouldNotParseException)
            {
                return false;
            }
        }
    }
}
