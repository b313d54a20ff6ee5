using System;

namespace Galnetia
{
    /// <summary>
    /// Carries no message; only its type tells the cause.
    /// </summary>
    public class WaitingInterruptedException : Exception
    {
        public WaitingInterruptedException()
        {
        }
    }
}
