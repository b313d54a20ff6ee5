namespace TortaVo
{
    using System;

    /// <summary>
    /// Signals that no unused identifier remains to give to a module; the message constructor lets
    /// callers say which identifier ran out.
    /// </summary>
    public class NoFreeIDException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NoFreeIDException"/> class.
        /// </summary>
        public NoFreeIDException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NoFreeIDException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public NoFreeIDException(String message) : base(message)
        {
        }
    }    
}
