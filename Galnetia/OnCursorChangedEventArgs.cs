/*
 * Event data for the cursor events: the cursor's layer and bar indices plus the value array passed
 * in, held by reference and read as m_value[layer, bar].
 */
using System;

namespace Galnetia
{
    public class OnCursorChangedEventArgs : System.EventArgs
    {
        public int m_layerIndex;
        public int m_barIndex;
        public float[,] m_value;

        public OnCursorChangedEventArgs(int _layerIndex, int _barIndex, float[,] _value) 
        {
            this.m_layerIndex = _layerIndex;
            this.m_barIndex = _barIndex;
            this.m_value = _value;
        }
    }
}
