/*
 * Draws a vertical value axis as a WinForms user control: a line near one border, large ticks
 * every MarkerSpacing units with NumberOfSmallMarkers small ticks between them, and child Label
 * controls showing tick values beside the line. Values map linearly to pixels, with Minimum at the
 * bottom edge and Maximum at the top. The range, spacing, font and side setters call Rebuild,
 * which disposes every child control and recreates the labels, and then Invalidate, so Paint
 * redraws the lines. The allowRebuild flag blocks rebuilding while the constructor applies
 * defaults. Load and Resize also recreate the labels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Galnetia
{
		public enum RCAxisLabelVSide
		{
				LEFT = 0,
				RIGHT = 1
		}

		public class RCAxisLabelVControl : System.Windows.Forms.UserControl {

				private System.ComponentModel.Container components;

				private bool allowRebuild;

				private int numberOfSmallMarkers;

				private int widestLabel;

				private float markerSpacing;

				private float minimum;

				private float maximum;

				private float minimumValueDrawn;

				static private int SPACING_LABEL_TO_LINE = 10;

				static private int LINE_WIDTH_LARGE = 16;

				static private int LINE_WIDTH_SMALL = 8;

				static private int SPACING_LINE_TO_BORDER = 16;

				private Color linesColor;

				private Font font;

				private RCAxisLabelVSide labelSide;

				public RCAxisLabelVControl () {
				// Required for Windows Form Designer support.
						try {
								InitializeComponent ();


								// While this is false, each setter below only stores its value and
								// invalidates. No labels exist until Load or a later resize or
								// setter builds them.
								allowRebuild = false;
								Minimum = -100;
								Maximum = 100;
								MarkerSpacing = 10;
								LinesColor = Color.Black;
								NumberOfSmallMarkers = 4;

								allowRebuild = true;
						} catch {
								base.Dispose (true);
								throw;
						}
				}

				/// <summary>
				/// Clean up any resources being used.
				/// </summary>
				protected override void Dispose (bool disposing)
				{
						// Only an explicit dispose releases the components container. Its
						// base.Dispose sits in a finally so it still runs if that release throws.
						if (disposing) {
								try {
										DynamicDispose ();
								} finally {
										base.Dispose (true);
								}
						}
						else
								base.Dispose (false);
				}

				private void DynamicDispose () {
						if (components != null) {
								components.Dispose ();
						}

				}



				public int NumberOfSmallMarkers {
						get { return numberOfSmallMarkers; }
						set {
								// Negative counts are ignored. No Rebuild is needed because the
								// small markers are painted and don't affect the labels.
								if (value >= 0) {
										numberOfSmallMarkers = value;
										this.Invalidate ();
								}
						}
				}

				public float Minimum {
						get { return minimum; }
						set {
								minimum = value;


								Rebuild ();
								this.Invalidate ();
						}
				}

				public float Maximum {
						get { return maximum; }
						set {
								maximum = value;

								Rebuild ();
								this.Invalidate ();
						}
				}

				public float MarkerSpacing {
						get { return markerSpacing; }
						set {
								markerSpacing = value;

								Rebuild ();
								this.Invalidate ();
						}
				}


				public float MinimumValueDrawn {
						get { return minimumValueDrawn; }
				}

				public Color LinesColor {
						get { return linesColor; }
						set {
								linesColor = value;
								this.Invalidate ();
						}
				}

				public Font LabelFont {
						get { return font; }
						set {
								font = value;
								Rebuild ();
								this.Invalidate ();
						}
				}

				public RCAxisLabelVSide Side {
						get { return labelSide; }
						set {
								labelSide = value;
								Rebuild ();
								this.Invalidate ();
						}
				}



				/// <summary>
				/// Gives the pixel distance from the bottom edge. Example: Height 200, range -100
				/// to 100, value 0 gives 200 / 200 * 100 = 100.
				/// </summary>
				private float GetHeightForValue (float _value) {
						return (float)(this.Height / ((double)maximum - minimum) * ((double)_value - minimum));
				}

				/// <summary>
				/// Measures the preferred height of a throwaway label set in the current font.
				/// </summary>
				private int GetLabelHeight () {
						Label sample = new Label ();
						sample.AutoSize = true;
						sample.Font = font;
						sample.Text = "123";
						return sample.PreferredHeight;
				}

				private int CreateLabels () {
						float value;
						int widest = 0;
						Rectangle bounds = new Rectangle (0, 0, Width, Height);

						Label label;

						if (markerSpacing == 0)
								return widest;

						if (markerSpacing > 0)
								value = minimum;
						else
								value = maximum;

						// Truncates toward zero to a multiple of the spacing, then steps one
						// spacing back into range. Example: minimum -95 and spacing 10 give -9.5,
						// truncated to -9, so -90. Minimum 5 gives 0, which is below 5, so 10.
						value = (int)(value / markerSpacing) * markerSpacing;
						if (value < minimum)
								value += markerSpacing;
						else if (value > maximum)
								value -= markerSpacing;

						// Records the first labelled value for MinimumValueDrawn.
						minimumValueDrawn = value;

						AnchorStyles anchorStyle = AnchorStyles.Left;
						if (labelSide != RCAxisLabelVSide.LEFT)
								anchorStyle = AnchorStyles.Right;

						if (value <= maximum) {
								while (value >= minimum) {
										label = new Label ();
										label.AutoSize = true;
										label.Font = font;
										label.Anchor = anchorStyle;
										if (labelSide == RCAxisLabelVSide.LEFT)
												label.TextAlign = ContentAlignment.MiddleRight;
										else
												label.TextAlign = ContentAlignment.MiddleLeft;


										label.Text = Convert.ToString (value);
										int labelPos;

										// Labels on the left end SPACING_LABEL_TO_LINE pixels
										// before the axis line, so their right edge lines up.
										// Labels on the right start that far past the line.
										if (labelSide == RCAxisLabelVSide.LEFT)
												labelPos = this.Width - SPACING_LABEL_TO_LINE - SPACING_LINE_TO_BORDER - label.PreferredWidth;
										else
												labelPos = SPACING_LINE_TO_BORDER + SPACING_LABEL_TO_LINE;

										int labelHeight = label.PreferredHeight / 2;
										// Subtracting half the label height centres the label's
										// text on its tick rather than putting its top there.
										float top = this.Height - labelHeight;

										int labelTop = (int)(top - GetHeightForValue (value));
										label.Location = new Point (labelPos, labelTop);
										Rectangle rect = new Rectangle (labelPos, labelTop, label.PreferredWidth, label.PreferredHeight);
										// A label whose preferred rectangle would cross a border
										// is disposed instead of added. Values near the extremes
										// can therefore have no label, and only added labels count
										// toward the returned width.
										if (bounds.Contains (rect)) {
												this.Controls.Add (label);
												if (widest < label.Width)
														widest = label.Width;
										} else
												label.Dispose ();

										value += markerSpacing;
										if (value > maximum)
												break;
								}
						}
						return widest;
				}

				private void PaintLines (Graphics g) {
						float value;
						float axisX;
						int marker;
						Pen p = new Pen (linesColor);
						float largeLeft, smallLeft, largeRight, smallRight;

						// The small markers divide each gap into numberOfSmallMarkers + 1 parts,
						// so the last one falls short of the next large tick.
						float smallMarkerSpacing = markerSpacing / (numberOfSmallMarkers + 1);


						// The axis line sits SPACING_LINE_TO_BORDER from the edge away from the
						// labels: the right edge for labels on the left, the left edge otherwise.
						if (labelSide == RCAxisLabelVSide.LEFT)
								axisX = this.Width - SPACING_LINE_TO_BORDER;
						else
								axisX = SPACING_LINE_TO_BORDER;
						// The axis is drawn before the zero-spacing check, so it still shows when
						// there are no ticks.
						g.DrawLine (p, axisX, 0, axisX, Height);
						if (markerSpacing == 0) {
								p.Dispose ();
								return;
						}
						if (markerSpacing > 0)
								value = minimum;
						else
								value = maximum;


						// Starting one spacing below the truncated value also draws the small
						// ticks under the first labelled value. Example: minimum -95 and spacing
						// 10 start at -100. Ticks that land outside the control are simply
						// clipped.
						value = (int)(value / markerSpacing) * markerSpacing - markerSpacing;

						if (value <= maximum) {
								// Integer division halves the tick width, here to 8, so each tick
								// is centred on the axis.
								largeRight = axisX + LINE_WIDTH_LARGE / 2;
								largeLeft = axisX - LINE_WIDTH_LARGE / 2;
								do {
										float height = Height - GetHeightForValue (value);
										g.DrawLine (p, largeLeft, height, largeRight, height);


										// With spacing 10 and 4 small markers, the small spacing
										// is 2, so ticks fall at value + 2, 4, 6 and 8.
										for (marker = 1; marker < numberOfSmallMarkers + 1; marker++) {
												smallRight = axisX + LINE_WIDTH_SMALL / 2;
												smallLeft = axisX - LINE_WIDTH_SMALL / 2;
												height = Height - GetHeightForValue (marker * smallMarkerSpacing + value);
												g.DrawLine (p, smallLeft, height, smallRight, height);
										}

										value += markerSpacing;
								} while (value <= maximum);
						}
						p.Dispose ();

				}


				private void Rebuild () {
						// Every child control is removed, not only the labels CreateLabels made.
						if (allowRebuild) {
								//Clear all; disposing a label frees its handle and removes it
								while (this.Controls.Count > 0)
										this.Controls [0].Dispose ();
								//Recreate
								CreateLabels ();
						}
				}

				private void InitializeComponent ()
				{
						this.SuspendLayout ();
						//
						// RCAxisLabelVControl
						//
						this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
						this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
						this.Name = "RCAxisLabelVControl";
						this.Size = new System.Drawing.Size (358, 489);
						// Load builds the first labels, Resize rebuilds them, and Paint draws only
						// the lines, since the labels paint themselves as child controls.
						this.Load += new System.EventHandler(this.RCAxisLabelVControl_Load);
						this.Resize += new System.EventHandler(this.RCAxisLabelVControl_Resize);
						this.Paint += new System.Windows.Forms.PaintEventHandler (this.RCAxisLabelVControl_Paint);
						this.ResumeLayout (false);
				
				}

				private void RCAxisLabelVControl_Load (object sender, System.EventArgs e) {
						// The result is kept only here; Rebuild discards the width CreateLabels
						// returns. Labels a setter or resize built before Load are replaced.
						while (this.Controls.Count > 0)
								this.Controls [0].Dispose ();
						widestLabel = CreateLabels ();
				}

				private void RCAxisLabelVControl_Paint (object sender, System.Windows.Forms.PaintEventArgs e) {
						PaintLines (e.Graphics);
				}

				// Control specific event handlers
    
				private void RCAxisLabelVControl_Resize (object sender, System.EventArgs e) {
						// Label positions depend on Width and Height, so they are recreated.
						// Invalidate repaints the lines, which are also scaled to the new size.
						Rebuild ();
						this.Invalidate ();
				}

		}
}
