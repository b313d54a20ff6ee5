/*
 * Exception for text that cannot be parsed, created with or without a message.
 */
using System;

namespace Galnetia
{
    public class CouldNotParseException : Exception
    {
        public CouldNotParseException()
        {
        }
        public CouldNotParseException(string _message) : base(_message)
        {
        }
    }
}
