/*
 * Exception type whose only constructor requires a message text.
 */
using System;

namespace Galnetia
{
    public class IllegalSequenceException : Exception
    {
        public IllegalSequenceException(string _message) : base(_message)
        {
        }
    }
}
