// Tests of Galnetia: the horizontal axis labels.
using System.Collections.Generic;
using System.Windows.Forms;
using Galnetia;

static class AxisLabelHTests
{
    static List<string> Labels(Control control)
    {
        List<string> texts = new List<string>();
        foreach (Control label in control.Controls) texts.Add(label.Text);
        return texts;
    }

    public static void LabelsStartAtTheFirstValueAndFollowTheStep()
    {
        RCAxisLabelHControl axis = new RCAxisLabelHControl();
        // A new axis already carries labels; only the first three are compared, so the check holds
        // whatever its default maximum is.
        Check.Equal("2 4 6", string.Join(" ", Labels(axis).GetRange(0, 3).ToArray()), "labels built at the start");
        // The first label is kept so the next check can show it was disposed when the settings
        // below rebuilt the labels.
        Control first = axis.Controls[0];
        axis.Minimum = 1;
        axis.Maximum = 10;
        axis.Step = 3;
        axis.FirstValueToShow = 1;
        Check.Equal("1 4 7 10", string.Join(" ", Labels(axis).ToArray()), "labels");
        Check.That(first.IsDisposed, "a replaced label is disposed");
        // 11 lies above the Maximum of 10, so the setter keeps the earlier value 1.
        axis.FirstValueToShow = 11;
        Check.Equal(1, axis.FirstValueToShow, "a first value outside the range is dropped");
    }
}
