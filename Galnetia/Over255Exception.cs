/*
 * Thrown by ModuleData when a byte list value falls outside 0 to 255.
 */
using System;

namespace Galnetia
{
    public class Over255Exception : Exception
    {
        public Over255Exception(string _message) : base(_message)
        {
        }
    }
}
