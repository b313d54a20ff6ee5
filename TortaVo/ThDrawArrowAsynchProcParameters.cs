using System;
using System.Drawing;

namespace TortaVo
{
    /// <summary>
    /// A wrapper class for containing the argument for drawing all <see cref="ConnectionArrow"/> in
    /// a seperate thread.
    /// </summary>
    public class ThDrawArrowAsynchProcParameters
    {
        /// <summary>
        /// The buffer to draw the arrows in.
        /// </summary>
        public readonly Bitmap Buffer;


        /// <summary>
        /// An array of <see cref="ConnectionArrow"/> to be drawn.
        /// </summary>
        public readonly ConnectionArrow[] Arrows;


        /// <summary>
        /// Initializes a new instance of the <see cref="ThDrawArrowAsynchProcParameters"/> class.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="arrows">The arrows.</param>
        public ThDrawArrowAsynchProcParameters(Bitmap buffer, ConnectionArrow[] arrows)
        {
            // Only the references are stored. The drawing thread works on the same Bitmap and
            // array the caller passed in. Readonly does not stop their contents from changing.
            Buffer = buffer;
            Arrows = arrows;
        }
    }
}
