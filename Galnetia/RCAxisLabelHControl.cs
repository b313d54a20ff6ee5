/*
 * Draws a horizontal axis as a WinForms control: a baseline with one tick per integer from minimum
 * to maximum, plus number labels under every step-th value starting at FirstValueToShow. Tick
 * lines are painted on each Paint, while the labels are child Label controls that Rebuild deletes
 * and recreates. Every setter that affects label text or placement calls Rebuild and then
 * Invalidate. The allowRebuild flag holds off rebuilding until the constructor has set all values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Galnetia
{
    public class RCAxisLabelHControl : UserControl
    {
        static Int32 LINE_LENGTH_SHORT = 6;
        static Int32 LINE_LENGTH_LONG = 12;
        static Int32 SPACING_LINE_TO_BORDER = 6;
        static Int32 SPACING_LABEL_TO_LINE = 6;

        private Container components;
        private bool allowRebuild;
        private Int32 maximum;
        private Int32 minimum;
        private Int32 firstValueToShow;
        private Int32 step;
        private Single margin;
        private Color linesColor;
        private Font font;
        
        public RCAxisLabelHControl()
        {
            InitializeComponent();
            allowRebuild = false;

            // Maximum must be set before FirstValueToShow, because that setter only accepts values
            // within minimum..maximum; otherwise maximum would still be 0 and the value 2 would be
            // dropped.
            this.Minimum = 1;
            this.Maximum = 100;
            this.Step = 2;
            this.FirstValueToShow = 2;
            this.Margin = 10;
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.LinesColor = Color.Black;

            // Rebuilding is re-enabled only here, so the labels are created once from the final
            // settings and not once per setter.
            allowRebuild = true;
            Rebuild();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RCAxisLabelHControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "RCAxisLabelHControl";
            this.Size = new Size(425, 99);
            this.Resize += new EventHandler(this.RCAxisLabelHControl_Resize);
            this.Paint += new PaintEventHandler(this.RCAxisLabelHControl_Paint);
            this.ResumeLayout(false);
        }

        public Int32 Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                Rebuild();
                Invalidate();
            }
        }
        public Int32 Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                Rebuild();
                Invalidate();
            }
        }
        public Int32 Step
        {
            get { return step; }
            set
            {
                step = value;
                Rebuild();
                Invalidate();
            }
        }
        public Int32 FirstValueToShow
        {
            get { return firstValueToShow; }
            // Values outside minimum..maximum are ignored without an error, and the previous value
            // stays in place.
            set
            {
                if (value >= minimum && value <= maximum)
                {
                    firstValueToShow = value;
                    Rebuild();
                    Invalidate();
                }
            }
        }
        public new Single Margin
        {
            get { return margin; }
            set
            {
                margin = value;
                Rebuild();
                Invalidate();
            }
        }
        public Color LinesColor
        {
            get { return linesColor; }
            set
            {
                // Only the painted lines use this color, so the labels are left as they are and
                // only a repaint is needed.
                linesColor = value;
                Invalidate();
            }
        }

        public Font LabelsFont
        {
            get { return font; }
            set
            {
                font = value;
                Rebuild();
                Invalidate();
            }
        }

        private void DrawLines(Graphics g)
        {
            Single x;
            Pen p = new Pen(linesColor);

            x = margin;
            g.DrawLine(p, margin, SPACING_LINE_TO_BORDER, Width - margin, SPACING_LINE_TO_BORDER);

            Single spacing;
            Int32 i;
            // The span between the margins is split into maximum - minimum gaps. For example,
            // Width 425, margin 10, range 1..100 gives 405 / 99 ≈ 4.09 pixels per value. Equal
            // bounds fall back to 1 so the division by zero is avoided.
            if (minimum != maximum)
            {
                spacing = (Width - margin * 2) / (maximum - minimum);
            }
            else
            {
                spacing = 1;
            }
            for (i = minimum; i < maximum + 1; i++)
            {
                // A tick is long when its distance from FirstValueToShow is a multiple of step,
                // and this works on both sides of it. With first 2 and step 2, value 1 gives -1
                // (short), while values 0 and 2 give 0 (long).
                if ((i - firstValueToShow) % step == 0)
                {
                    g.DrawLine(p, x, SPACING_LINE_TO_BORDER, x, SPACING_LINE_TO_BORDER + LINE_LENGTH_LONG);
                }
                else
                {
                    g.DrawLine(p, x, SPACING_LINE_TO_BORDER, x, SPACING_LINE_TO_BORDER + LINE_LENGTH_SHORT);
                }
                x += spacing;
            }
            p.Dispose();
        }

        private void CreateLabels()
        {
            Label tempLbl;
            Int32 i;

            Single spacing;
            if (minimum != maximum)
            {
                spacing = (Width - margin * 2) / (maximum - minimum);
            }
            else
            {
                spacing = 1;
            }

            Single horizontalSpacing = step * spacing;
            // The first label starts at the x of its tick. With the numbers above, that is 10 + (2
            // - 1) * 4.09 ≈ 14.09.
            Single labelX = margin + (firstValueToShow - minimum) * spacing;
            for (i = firstValueToShow; i <= maximum; i += step)
            {
                tempLbl = new Label();
                tempLbl.Text = Convert.ToString(i);
                tempLbl.Font = font;
                tempLbl.Size = tempLbl.PreferredSize;
                // Subtracting half the preferred width centers the text under its tick. The
                // label's top sits at 6 + 12 + 6 = 24, below the long ticks.
                tempLbl.Location = new Point((Int32)(labelX - tempLbl.PreferredWidth / 2), SPACING_LINE_TO_BORDER + LINE_LENGTH_LONG + SPACING_LABEL_TO_LINE);
                Controls.Add(tempLbl);
                labelX += horizontalSpacing;
            }
        }
        private void Rebuild()
        {
            if (allowRebuild)
            {
                // Disposing each previous label frees its handle and removes it; without this
                // every rebuild would add another set.
                while (Controls.Count > 0)
                    Controls[0].Dispose();
                CreateLabels();
            }
        }

        private void RCAxisLabelHControl_Paint(object sender, PaintEventArgs e)
        {
            DrawLines(e.Graphics);
        }

        private void RCAxisLabelHControl_Resize(object sender, EventArgs e)
        {
            // Label positions depend on Width, so a resize has to recreate them as well as repaint
            // the lines.
            Rebuild();
            Invalidate();
        }
    }
}
