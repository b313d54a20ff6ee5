using System;

namespace Galnetia
{
    /// <summary>
    /// Carries which button of an RCDialogBoxControl was pressed.
    /// </summary>
    public class ButtonPressedEventArgs : EventArgs
    {
        private RCDialogBoxButtonPressed buttonPressed;

        public ButtonPressedEventArgs(RCDialogBoxButtonPressed _buttonPressed)
        {
            buttonPressed = _buttonPressed;
        }

        public RCDialogBoxButtonPressed ButtonPressed
        {
            get { return buttonPressed; }
        }
    }
}
