/*
 * Converts between text and numbers for the byte steps that Connection.Sequence runs.
 * HexStringToDec parses 0x-prefixed hexadecimal, and the other parsing methods try decimal first
 * and fall back to it. Parse turns a mix of literal characters and quoted byte numbers into
 * newline-separated 'd' steps. IntToHexString formats a value as uppercase hex without a prefix.
 * Every member is static, and the private constructor stops instances being created.
 */
using System;

namespace Galnetia
{
    public class Parser
    {        
        private Parser()
        {
        }        
        public static uint HexStringToDec(string _string)
        {
            uint _dec;
            
            uint i;
            // Requires a "0x" or "0X" prefix followed by at least one digit; otherwise it throws
            // CouldNotParseException.
            if (!_string.StartsWith("0x") && !_string.StartsWith("0X"))
            {
                throw new CouldNotParseException(_string);
            }                      
            string _trimmed = _string.Remove(0, 2);            
            if (_trimmed == "")
            {
                throw new CouldNotParseException();
            }
            _dec = 0;
            for (i = 0; i < _trimmed.Length; i++)
            {
                // Each digit shifts the total left by four bits and adds the digit value; for
                // example, "0x1F" gives 1, then 16 + 15 = 31. Digits beyond eight push the
                // earliest ones out of the 32 bits, because the shift discards high bits. The add
                // never overflows, since the shift leaves the low four bits zero.
                _dec = _dec << 4;
                switch (_trimmed[(int)i])
                {
                    case '0'        : 
                        break;
                    case '1'        : 
                        _dec += 0x00000001; 
                        break;
                    case '2'        : 
                        _dec += 0x00000002; 
                        break;
                    case '3'        : 
                        _dec += 0x00000003; 
                        break;
                    case '4'        : 
                        _dec += 0x00000004; 
                        break;
                    case '5'        : 
                        _dec += 0x00000005; 
                        break;
                    case '6'        : 
                        _dec += 0x00000006; 
                        break;
                    case '7'        : 
                        _dec += 0x00000007; 
                        break;
                    case '8'        : 
                        _dec += 0x00000008; 
                        break;
                    case '9'        : 
                        _dec += 0x00000009; 
                        break;
                    case 'A'        : 
                    case 'a'        : 
                        _dec += 0x0000000A; 
                        break;
                    case 'B'        : 
                    case 'b'        : 
                        _dec += 0x0000000B; 
                        break;
                    case 'C'        : 
                    case 'c'        : 
                        _dec += 0x0000000C; 
                        break;
                    case 'D'        : 
                    case 'd'        : 
                        _dec += 0x0000000D; 
                        break;
                    case 'E'        : 
                    case 'e'        : 
                        _dec += 0x0000000E; 
                        break;
                    case 'F'        : 
                    case 'f'        : 
                        _dec += 0x0000000F; 
                        break;
                    default               : 
                        throw new CouldNotParseException(_string);
                }
            }
            return _dec;
        }
        public static uint StringOrHexStringToDec(string _string)
        {
            uint _dec;
            try
            {
                // Decimal is tried first, so "300" gives 300; text that is neither valid decimal
                // nor 0x-hex throws CouldNotParseException from the fallback.
                _dec = Convert.ToUInt32(_string);
            }
            catch (Exception e)
            {
                _dec = HexStringToDec(_string);
            }
            return _dec;
        }
        public static int StringOrHexStringToInt32(string _string)
        {
            int _int;
            try
            {
                _int = Convert.ToInt32(_string);
            }
            catch (Exception e)
            {
                // The uint result is cast to int, so large hex values wrap to negative; for
                // example, "0xFFFFFFFF" gives -1.
                _int = (int)HexStringToDec(_string);
            }
            return _int;
        }
        public static string Parse(string _string, char _delimiter)
        {        
            int j;
            string[] _numbers;
            string _parsedString = "";
            // Splitting on the delimiter alternates between pieces outside and inside quotes. For
            // example, "AB'1 0x0A'" gives "AB", "1 0x0A" and "", which produce d65, d66, d1 and
            // d10. With an odd number of delimiters, the text after the last one is treated as
            // quoted.
            string[] _pieces = _string.Split(_delimiter);
            uint _dec;
            for (int i = 0; i < _pieces.Length; i++)
            {
                if ((i % 2) != 0)
                {
                    // Quoted numbers are separated by single spaces. Two spaces in a row produce
                    // an empty entry, which fails both parses and throws CouldNotParseException.
                    _numbers = _pieces[i].Split(' ');
                    // An empty quoted piece ('') stands for the delimiter character itself,
                    // emitted as the step a followed by the delimiter, e.g. a'.
                    if (_numbers.Length == 1 && _numbers[0] == "")
                    {
                        _parsedString += "a" + _delimiter + "\n";
                        continue;
                    }
                    else
                    {
                        for (j = 0; j < _numbers.Length; j++)
                        {
                            try
                            {
                                _dec = Convert.ToUInt32(_numbers[j]);
                            }
                            catch (Exception e)
                            {
                                try
                                {
                                    _dec = HexStringToDec(_numbers[j]);
                                }
                                catch (CouldNotParseException newExp)
                                {
                                    throw new CouldNotParseException(_numbers[j]);
                                }
                            }
                            // Numbers above 255 throw Over255Exception, since each one becomes a
                            // single byte step.
                            if (_dec > 255)
                            {
                                throw new Over255Exception(_numbers[j]);
                            }
                            else
                            {
                                _parsedString += "d" + Convert.ToString(_dec) + "\n";
                            }
                        }
                    }
                }
                else
                {
                    if (_pieces[i].Length > 0)
                    {
                        int k;
                        for (k = 0; k < _pieces[i].Length; k++)
                        {
                            // Outside the quotes, each character is sent as its character code;
                            // Convert.ToByte throws for characters above 255.
                            _parsedString += "d" + Convert.ToByte(_pieces[i][k]) + "\n";
                        }
                    }
                }
            }
            return _parsedString;
        }        
        public static string Parse(string _string)
        {
            return Parse(_string, '\'');
        }
        public static bool CanParse255(string _toparse)
        {
            uint _ui;
            try
            {
                // Decimal is tried first, then hex; the method returns true only for values 0 to
                // 255 and false for text neither parse accepts.
                _ui = Convert.ToUInt32(_toparse);
            }
            catch (Exception e)
            {
                try
                {
                    _ui = Parser.HexStringToDec(_toparse);
                }
                catch (CouldNotParseException eX)
                {
                    return false;
                }
            }
            if (_ui <= 255)
            {
                return true;
            }
            return false;
        }
        ///////////////////////////////////////////////////////////////////////////
        public static string IntToHexString(uint _ui)
        {
            string _s;
            uint _num = _ui;            
            _s = "";            
            if (_ui > 0)
            {
                // Digits are collected least significant first and the string is reversed at the
                // end; for example, 256 collects "001" and returns "100".
                while (_num > 0)
                {
                    int _hex = (int)(_num % 16);
                    _num = _num / 16;                    
                    switch (_hex)
                    {                        
                        case 0: _s += "0"; break;
                        case 1: _s += "1"; break;
                        case 2: _s += "2"; break;
                        case 3: _s += "3"; break;
                        case 4: _s += "4"; break;
                        case 5: _s += "5"; break;
                        case 6: _s += "6"; break;
                        case 7: _s += "7"; break;
                        case 8: _s += "8"; break;
                        case 9: _s += "9"; break;
                        case 10: _s += "A"; break;
                        case 11: _s += "B"; break;
                        case 12: _s += "C"; break;
                        case 13: _s += "D"; break;
                        case 14: _s += "E"; break;
                        case 15: _s += "F"; break;
                    }
                }
            }            
            // Zero gives "00", and a single-digit value gets a "0" that ends up leading after the
            // reversal, so 10 returns "0A". Values of 16 and above are not padded, so 256 stays
            // "100".
            if (_ui == 0)
            {
                _s = "00";
            }
            else if (_ui < 16)
            {
                _s += "0";
            }
            char[] charArray = _s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }
    }
}
