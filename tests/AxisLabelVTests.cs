// Tests of Galnetia: the vertical axis labels.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Galnetia;

static class AxisLabelVTests
{
    public static void LabelsSnapToTheSpacingAndStayInsideTheControl()
    {
        RCAxisLabelVControl axis = new RCAxisLabelVControl();
        axis.Height = 400;
        axis.Minimum = -95;
        axis.Maximum = 0;
        axis.MarkerSpacing = 20;
        List<string> texts = new List<string>();
        foreach (Control label in axis.Controls) texts.Add(label.Text);
        // -80 is the first multiple of the spacing 20 at or above the minimum of -95.
        Check.Equal(-80f, axis.MinimumValueDrawn, "first value drawn");
        // The label for 0, the maximum, would lie on the control's top edge and is left out.
        Check.Equal("-80 -60 -40 -20", string.Join(" ", texts.ToArray()), "labels, the top one cut off at the edge");
        Control first = axis.Controls[0];
        // A spacing of 0 gives no markers at all, and the old labels are disposed rather than
        // kept.
        axis.MarkerSpacing = 0;
        Check.Equal(0, axis.Controls.Count, "no labels without a spacing");
        Check.That(first.IsDisposed, "a replaced label is disposed");
    }

    public static void TheAxisLineStandsBesideItsLabels()
    {
        RCAxisLabelVControl axis = new RCAxisLabelVControl();
        axis.Side = RCAxisLabelVSide.RIGHT;
        using (Bitmap picture = new Bitmap(axis.Width, axis.Height))
        {
            // PaintLines is reached through reflection and drawn into a new bitmap whose pixels
            // start fully transparent, so alpha shows where anything was painted.
            using (Graphics g = Graphics.FromImage(picture)) Check.Call(axis, "PaintLines", g);
            Check.Equal(255, (int)picture.GetPixel(16, 1).A, "axis line 16 px from the left edge");
            Check.Equal(0, (int)picture.GetPixel(axis.Width - 16, 1).A, "nothing at the right edge");
        }
    }
}
