using System;
using System.Drawing;
using System.Windows.Forms;

namespace TortaVo
{
    /// <summary>
    /// A helper class creating a label for controls with <see cref="IHasDescriptionLabel"/>
    /// </summary>
    public static class DescriptionLabel
    {
        /// <summary>
        /// The offset between the label and the control
        /// </summary>
        public static Size LabelOffset = new Size(2, 5);

        /// <summary>
        /// Creates a label which show up the name of the custom device
        /// </summary>
        /// <returns>A formatted label</returns>
        public static Label CreateDescriptionLabel()
        {
             Label descriptionLabel = new Label();
             descriptionLabel.AutoSize = true;
             descriptionLabel.UseCompatibleTextRendering = true;
             descriptionLabel.BackColor = Color.FromArgb(255, Color.Khaki);
             descriptionLabel.Visible = false;             
             descriptionLabel.BorderStyle = BorderStyle.FixedSingle;
             descriptionLabel.Padding = new Padding(2);
             descriptionLabel.TabStop = false;
             descriptionLabel.Name = "DropShadowBelowMe";
             descriptionLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
             descriptionLabel.Move += new EventHandler(InvalidateParent);
             descriptionLabel.Resize += new EventHandler(InvalidateParent);
             return descriptionLabel;
        }
        
        /// <summary>
        /// Invalidtes the parent of the <see cref="System.Windows.Forms.Label"/>.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private static void InvalidateParent(object sender, EventArgs e)
        {
            Label l = sender as Label;
            if (l != null)
                if (l.Parent != null)
                    l.Parent.Invalidate();
        }

        /// <summary>
        /// Gets the location for a <see cref="System.Windows.Forms.Label"/>.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="reference">The reference.</param>
        /// <param name="align">The <see cref="TortaVo.LabelAlign"/> of the label.</param>
        /// <returns>The location for the label</returns>
        public static Point GetLocationForLabel(Label label, Rectangle reference, LabelAlign align)
        {
            switch (align)
            {
                case LabelAlign.TOP:
                    return new Point(reference.Location.X + (reference.Width - label.PreferredWidth) / 2, reference.Location.Y - label.PreferredHeight - LabelOffset.Height);
                case LabelAlign.BOTTOM:
                default:
                    return new Point(reference.Location.X + (reference.Width - label.PreferredWidth) / 2, reference.Location.Y + reference.Height + LabelOffset.Height);                
                case LabelAlign.LEFT:
                    return new Point(reference.Location.X - label.PreferredWidth - LabelOffset.Width, reference.Location.Y + (reference.Height - label.PreferredHeight) / 2);
                case LabelAlign.RIGHT:
                    return new Point(reference.Location.X + reference.Width + LabelOffset.Width, reference.Location.Y + (reference.Height - label.PreferredHeight) / 2);
            }

        }
        
    }
}
