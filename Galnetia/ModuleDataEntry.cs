/*
 * Holds a labelled value: an untyped label made of an identifier and up to two arguments, plus a
 * separate Value. Two entries match by label when all three label parts are equal by
 * object.Equals, whatever their Values are, and ToString prints the non-null label parts.
 */
using System;


namespace Galnetia
{
    internal class ModuleDataEntry
    {                
        public object Identifier;
        public object Arg1;
        public object Arg2;
        public object Value;
        public ModuleDataEntry(object _identifier, object _arg1, object _arg2)
        {          
            Identifier = _identifier;
            Arg1 = _arg1;
            Arg2 = _arg2;
        }
        public ModuleDataEntry(object _identifier, object _arg1)
        {   
            Identifier = _identifier;
            Arg1 = _arg1;
        }
        public ModuleDataEntry(object _identifier)
        {   
            Identifier = _identifier;            
        }
        public ModuleDataEntry()
        {
        }
        /// <summary>
        /// Value is ignored and a null part matches a null part; a null _entry throws
        /// NullReferenceException.
        /// </summary>
        public bool EqualsByLabel(ModuleDataEntry _entry)
        {
            if ((object.Equals(this.Identifier, _entry.Identifier)) && object.Equals(this.Arg1, _entry.Arg1) && object.Equals(this.Arg2, _entry.Arg2))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Example: Identifier "CH", Arg1 null and Arg2 3 give "CH 3"; all parts null give an empty
        /// string.
        /// </summary>
        public override string ToString()
        {
            string _toString = "";
            if (Identifier != null)
            {
                _toString += Identifier.ToString() + " ";
            }
            if (Arg1 != null)
            {
                _toString += Arg1.ToString() + " ";
            }
            if (Arg2 != null)
            {
                _toString += Arg2.ToString();
            }
            return _toString.Trim();
        }
    }
}
