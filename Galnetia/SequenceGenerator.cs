/*
 * Builds step strings for Connection.Sequence from configuration memory contents. The two
 * non-volatile builders emit address/value pairs as 'd' steps, for every unlocked cell or only for
 * those that differ. They wrap the pairs between SEQUENCES.NVMEM_SEND_START and NVMEM_SEND_END and
 * return an empty string when no pair is produced. GenerateSequenceForVM emits three
 * command-and-value exchanges, each followed by a wait for one reply byte.
 */
using System;

namespace Galnetia
{
    class SequenceGenerator
    {
        private static string _NL = "\n";
        public static string GenerateSequenceForNonVMChanges(ConfigurationMemory _loaded, ConfigurationMemory _toLoad, byte[] _lockedCells)
        {            
            int i;
            string _seq = "";
            for (i = 0; i < _toLoad.Length; i++)
            {
                // The (byte)i cast wraps for indices of 256 and above, so index 256 would match a
                // lock on cell 0. A null _lockedCells makes Array.IndexOf throw
                // ArgumentNullException.
                if (Array.IndexOf(_lockedCells, (byte) i) == -1) {
                    if (_loaded[i] != _toLoad[i])
                    {                        
                        // Example: cell 3 changing to 17 adds "d3" and "d17", each on its own
                        // line.
                        _seq += "d" + Convert.ToString(i) + _NL;                                               
                        _seq += "d"  + Convert.ToString(_toLoad[i]) + _NL;                                         
                    }
                }
            }
            if(_seq != "")
            {
                _seq = SEQUENCES.NVMEM_SEND_START + _seq + SEQUENCES.NVMEM_SEND_END;
            }           
            return _seq;
        }
        public static string GenerateSequenceForVM(byte _channel, byte _power, byte _destid)
        {           
            string _seq = "";                 
            // Example: channel 5, power 2 and destid 9 yield aC, #>, d5, #>, aP, #>, d2, #>, aT,
            // #>, d9, #>, each on its own line.
            _seq += "aC" + _NL + "#>" + _NL;
            _seq += "d" + Convert.ToString(_channel) + _NL + "#>" + _NL;
            _seq += "aP" + _NL + "#>" + _NL;
            _seq += "d" + Convert.ToString(_power) + _NL + "#>" + _NL;
            _seq += "aT" + _NL + "#>" + _NL;
            _seq += "d" + Convert.ToString(_destid) + _NL + "#>" + _NL;
            return _seq;
        }
        public static string GenerateSequenceForNonVM(ConfigurationMemory _toLoad, byte[] _lockedCells)
        {            
            int i;
            string _seq = "";
            for (i = 0; i < _toLoad.Length; i++)
            {
                // Every unlocked cell is sent, whether or not its value changed.
                if (Array.IndexOf(_lockedCells, (byte)i) == -1)
                {
                        _seq += "d" + Convert.ToString(i) + _NL;
                        _seq += "d" + Convert.ToString(_toLoad[i]) + _NL;                                        
                }
            }
            if (_seq != "")
            {
                _seq = SEQUENCES.NVMEM_SEND_START + _seq + SEQUENCES.NVMEM_SEND_END;
            }
            return _seq;
        }    
    }
}
