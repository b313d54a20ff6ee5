/*
 * Exception type whose only constructor requires a message text.
 */
using System;

namespace Galnetia
{
    public class ModelsDoNotMatchException : Exception
    {
        public ModelsDoNotMatchException(string _message) : base(_message)
        {
        }
    }
}
