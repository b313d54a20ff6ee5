/*
 * Contract for elements that connection arrows can link: members test, add, remove, toggle and
 * clear links to other elements, raise ConnectionsChanged, and give the center and bounds an arrow
 * is drawn against.
 */
using System;
using System.Windows.Forms;
using Galnetia;
using System.Drawing;

namespace TortaVo
{
    public interface IConnectableWithArrow
    {
        event EventHandler ConnectionsChanged;
        /// <summary>
        /// Besides the boolean result, the out parameters give the kind and direction of the link
        /// that was found.
        /// </summary>
        bool CheckConnection(IConnectableWithArrow _target, out ConnectionArrowType _type,
                    out ConnectionArrowDirection _direction);
        bool CheckConnection(IConnectableWithArrow _target);
        bool CheckConnectionOneWay(IConnectableWithArrow _target, out ConnectionArrowType _type,
                    out ConnectionArrowDirection _direction);
        bool CheckConnectionOneWay(IConnectableWithArrow _target);

        void AddConnection(IConnectableWithArrow _target);
        void RemoveConnection(IConnectableWithArrow _target);
        void ToggleConnection(IConnectableWithArrow target);
        /// <summary>
        /// Takes the whole control collection rather than a single target.
        /// </summary>
        void RemoveAllConnections(Control.ControlCollection _allElements);
        void CleanConnectionArray();

        /// <summary>
        /// Gets the center for <see cref="ConnectionArrow"/>.
        /// </summary>
        /// <value>The center for arrow.</value>
        Point CenterForArrow { get; }

        /// <summary>
        /// Gets the bounds for arrow.
        /// </summary>
        /// <value>The bounds for arrow.</value>
        Rectangle BoundsForArrow { get; }
    }
}
