/*
 * Holds one arrow between two connectable elements: its two ends, a type and a direction, set
 * either field by field or all at once by the four-argument constructor.
 */
using System;

namespace TortaVo
{
    public class ConnectionArrow
    {
        public IConnectableWithArrow Start;

        public IConnectableWithArrow End;

        public ConnectionArrowType Type;

        public ConnectionArrowDirection Direction;

        public ConnectionArrow()
        {
        }

        public ConnectionArrow(IConnectableWithArrow _Start, IConnectableWithArrow _End, ConnectionArrowType _Type, ConnectionArrowDirection _Direction)
        {
            this.Start = _Start;
            this.End = _End;
            this.Type = _Type;
            this.Direction = _Direction;
        }
    }
}
