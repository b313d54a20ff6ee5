/*
 * Implements a scrollable Windows Forms panel that hosts selectable chunk controls. Users select
 * them by clicking or by dragging a rubber-band rectangle, move the selected ones as a group, and
 * link them with modifier-key clicks, while the panel paints arrows between connected children.
 * Add subscribes each child's MouseDown, MouseUp and ConnectionsChanged to handlers here.
 * ConnectionsChanged calls BuildArrowList, which fills allArrows, and OnPaint draws that array.
 * isValidatingLocked blocks painting and arrow rebuilding from LockValidating until an Unlock
 * call. mouseDownLocation, in panel client coordinates, is written by both the panel's own press
 * and a child's press.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;
using System.Threading;

namespace TortaVo
{
	public class PanelWorkspace : System.Windows.Forms.Panel
	{
		#region events

		public event SelectionChangedEventHandler SelectionChanged;
		public event IncrementUIDEventHandler IncrementUID;
		public event System.EventHandler StateChanged;
		public event System.EventHandler BuildArrowListStart;
		public event System.EventHandler BuildArrowListEnd;

		#endregion

		#region fields

		/// <summary>
		/// Created in the constructor with ThDrawArrowsAsynchProc as its entry point, so any start
		/// argument must be a ThDrawArrowAsynchProcParameters.
		/// </summary>
		private System.Threading.Thread thDrawArrowsAsynch;

		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// True from a left press on the empty panel until its release; OnMouseMove builds a drag
		/// rectangle only while it is set.
		/// </summary>
		private bool isMouseDown = false;
		private Rectangle dragRect = new Rectangle();
		/// <summary>
		/// Set by the first mouse move after such a press; OnPaint then draws dragRect, and
		/// OnMouseUp reports the resulting selection.
		/// </summary>
		private bool isDraging = false;

		/// <summary>
		/// Panel client coordinates; Selectable_MouseUp subtracts it from the release point to
		/// decide whether a child was dragged.
		/// </summary>
		private Point mouseDownLocation = new Point();
		private Point mouseUpLocation = new Point();

		/// <summary>
		/// Recorded per button only for presses on the panel itself, not on children.
		/// </summary>
		private Point clickLocationLeft = new Point();
		private Point clickLocationMiddle = new Point();
		private Point clickLocationRight = new Point();
		private Pen dragPen;

		/// <summary>
		/// Replaced only when a BuildArrowList pass finishes without being aborted; while null
		/// OnPaint draws no arrows.
		/// </summary>
		private ConnectionArrow[] allArrows = null;

		/// <summary>
		/// While true, OnPaint and BuildArrowList return at once; set by LockValidating and cleared
		/// by the Unlock methods.
		/// </summary>
		private bool isValidatingLocked = false;
		/// <summary>
		/// Abort request raised by BreakBuildingArrowList and checked in the loops of both
		/// DrawArrows and BuildArrowList.
		/// </summary>
		private bool breakBuildingArrowList = false;

		private Color gridColor = Color.Black;
		private int gridSpacing = 10;
		private Image image = null;
		/// <summary>
		/// Filled by presses on children; each child press leaves at most one of these three
		/// non-null, and a press on the panel clears all three.
		/// </summary>
		private ISelectable clickedLeft = null;
		private ISelectable clickedRight = null;
		private ISelectable clickedMiddle = null;
		private bool showIfConfigurationWasSent = false;

		#endregion

		#region drawing arrow list

		/// <summary>
		/// Turns each ConnectionArrow into two inflated rectangles, a style from its direction and
		/// a colour and width from its type, then hands them to DrawArrow. BACKWARD swaps the ends
		/// so a single-sided head lands at Start, and any direction not listed falls to the dashed
		/// undirected style. CUSTOM_DEVICE is always dashed whatever its direction, and a type not
		/// listed is skipped without drawing.
		/// </summary>
		private void DrawArrows(Graphics g, ConnectionArrow[] _arrows)
		{
			Rectangle rectStart;
			Rectangle rectEnd;
			ArrowStyle style = ArrowStyle.SINGLE_SIDED;

			if(_arrows == null)
				return;

			// Cleared at the start so an older abort request does not stop this pass; a request
			// made during the loop stops the remaining arrows.
			breakBuildingArrowList = false;

			if(BuildArrowListStart != null)
				BuildArrowListStart(this, new System.EventArgs());

			int cardinal = 0;

			foreach(ConnectionArrow ca in _arrows)
			{
				if(breakBuildingArrowList)
					break;

				if(cardinal++ > 100)
					cardinal = 0;

				switch(ca.Direction)
				{
					case ConnectionArrowDirection.FORWARD:
						rectStart = ca.Start.BoundsForArrow;
						rectEnd = ca.End.BoundsForArrow;
						style = ArrowStyle.SINGLE_SIDED;
						break;
					case ConnectionArrowDirection.BACKWARD:
						rectStart = ca.End.BoundsForArrow;
						rectEnd = ca.Start.BoundsForArrow;
						style = ArrowStyle.SINGLE_SIDED;
						break;
					case ConnectionArrowDirection.BIDIRECTIONAL:
						rectStart = ca.Start.BoundsForArrow;
						rectEnd = ca.End.BoundsForArrow;
						style = ArrowStyle.DOUBLE_SIDED;
						break;
					default:
						rectStart = ca.Start.BoundsForArrow;
						rectEnd = ca.End.BoundsForArrow;
						style = ArrowStyle.NO_DIRECTION_DASHED;
						break;
				}

				// Grows each side by ArrowMargin so the arrow stops short of the control; with
				// margin 3, a rectangle at 10,10 of size 40x20 becomes 7,7 of size 46x26.
				rectStart.Inflate(CONST.ArrowMargin, CONST.ArrowMargin);
				rectEnd.Inflate(CONST.ArrowMargin, CONST.ArrowMargin);

				switch(ca.Type)
				{
					case ConnectionArrowType.NORMAL:
						DrawArrow(g, rectStart, rectEnd, style, CONST.ConnectionNormalColor, CONST.ConnectionNormalWidth);
						break;
					case ConnectionArrowType.BROADCAST:
						DrawArrow(g, rectStart, rectEnd, style, CONST.ConnectionBroadcastColor, CONST.ConnectionBroadcastWidth);
						break;
					case ConnectionArrowType.CUSTOM_DEVICE:
						DrawArrow(g, rectStart, rectEnd, ArrowStyle.NO_DIRECTION_DASHED, CONST.ConnectionCustomDeviceColor, CONST.ConnectionCustomDeviceWidth);
						break;
					case ConnectionArrowType.OTHER:
						DrawArrow(g, rectStart, rectEnd, style, CONST.ConnectionOtherColor, CONST.ConnectionOtherWidth);
						break;
				}
			}

			if(BuildArrowListEnd != null)
				BuildArrowListEnd(this, new System.EventArgs());
		}

		/// <summary>
		/// Finds where the straight line between the two rectangle centres leaves each rectangle,
		/// trying top, bottom, left, then right, and keeping the first side that gives a hit. It
		/// returns false if either rectangle has no hit. It also computes the inner border points
		/// used for the coloured core.
		/// </summary>
		private bool GetPointsForArrow(Rectangle _rect1, Rectangle _rect2, float _arrowBorderThickness, 
			out PointF _arrowPoint1, out PointF _arrowBorderPoint1, out PointF _arrowPoint2, out PointF _arrowBorderPoint2)
		{
			// Width/2 is integer division before the float conversion, so a 5x5 rectangle at 0,0
			// has its centre at (2,2).
			PointF centerPoint1 = new PointF((_rect1.Location.X + _rect1.Width / 2), (_rect1.Location.Y + _rect1.Height / 2));
			PointF centerPoint2 = new PointF((_rect2.Location.X + _rect2.Width / 2), (_rect2.Location.Y + _rect2.Height / 2));

			// just safety measure to not have divide by zero
			if(centerPoint1.X == centerPoint2.X)
				centerPoint2.X += 0.01f;

			_arrowPoint1 = new PointF(0,0);
			_arrowPoint2 = new PointF(0,0);
			_arrowBorderPoint1 = new PointF(0,0);
			_arrowBorderPoint2 = new PointF(0,0);

			// calulate A and B of connection line ( y = A * x + B )
			float A = (centerPoint2.Y - centerPoint1.Y) / (centerPoint2.X - centerPoint1.X);
			// With centres (0,0) and (10,5), A = 5/10 = 0.5 and B = 5 - 10*0.5 = 0, giving y =
			// 0.5x.
			float B = centerPoint2.Y - (centerPoint2.X * A);

			// get first arrow point
			if(GetIntersectionWithBorder(A, B, centerPoint1, centerPoint2, new PointF(_rect1.Left, _rect1.Top), new PointF(_rect1.Right, _rect1.Top), out _arrowPoint1) == false)
				if(GetIntersectionWithBorder(A, B, centerPoint1, centerPoint2, new PointF(_rect1.Left, _rect1.Bottom), new PointF(_rect1.Right, _rect1.Bottom), out _arrowPoint1) == false)
					if(GetIntersectionWithBorder(A, B, centerPoint1, centerPoint2, new PointF(_rect1.Left, _rect1.Top), new PointF(_rect1.Left, _rect1.Bottom), out _arrowPoint1) == false)
						if(GetIntersectionWithBorder(A, B, centerPoint1, centerPoint2, new PointF(_rect1.Right, _rect1.Top), new PointF(_rect1.Right, _rect1.Bottom), out _arrowPoint1) == false)
							return false;

			// get second arrow point
			if(GetIntersectionWithBorder(A, B, centerPoint1, centerPoint2, new PointF(_rect2.Left, _rect2.Top), new PointF(_rect2.Right, _rect2.Top), out _arrowPoint2) == false)
				if(GetIntersectionWithBorder(A, B, centerPoint1, centerPoint2, new PointF(_rect2.Left, _rect2.Bottom), new PointF(_rect2.Right, _rect2.Bottom), out _arrowPoint2) == false)
					if(GetIntersectionWithBorder(A, B, centerPoint1, centerPoint2, new PointF(_rect2.Left, _rect2.Top), new PointF(_rect2.Left, _rect2.Bottom), out _arrowPoint2) == false)
						if(GetIntersectionWithBorder(A, B, centerPoint1, centerPoint2, new PointF(_rect2.Right, _rect2.Top), new PointF(_rect2.Right, _rect2.Bottom), out _arrowPoint2) == false)
							return false;

			// get border points (for the inside of the arrow)
			float stepX = (float) (_arrowBorderThickness / Math.Sqrt(1f + A * A));
			// The border points sit ArrowBorderThickness along the line from each end point:
			// stepX and stepY are the steps of a unit direction (1, A) scaled by
			// thickness/sqrt(1+A*A). With A = 0 and thickness 2 the inner line starts 2 pixels
			// further along x and y is unchanged.
			float stepY = A * stepX;

			// The signs make both inner points move toward each other along the line. If the end
			// lies left of the start, A = 0 and the thickness is 2, point 1 moves 2 left and point
			// 2 moves 2 right. For a nearly vertical line, after the 0.01 nudge, stepX is near 0
			// and stepY is close to the full thickness.
			if(centerPoint2.X > centerPoint1.X)
			{
				_arrowBorderPoint1.X = _arrowPoint1.X + stepX;
				_arrowBorderPoint2.X = _arrowPoint2.X - stepX;
				_arrowBorderPoint1.Y = _arrowPoint1.Y + stepY;
				_arrowBorderPoint2.Y = _arrowPoint2.Y - stepY;
			}
			else
			{
				_arrowBorderPoint1.X = _arrowPoint1.X - stepX;
				_arrowBorderPoint2.X = _arrowPoint2.X + stepX;
				_arrowBorderPoint1.Y = _arrowPoint1.Y - stepY;
				_arrowBorderPoint2.Y = _arrowPoint2.Y + stepY;
			}

			return true;
		}

		/// <summary>
		/// Tests one rectangle side, given by two corners, against y = A*x + B, counting only the
		/// part of the line between the two centres. A vertical side fixes x and computes y. Any
		/// other side fixes y and solves x = (y - B)/A. Each result is checked against both the
		/// centre span and the side's extent. Example: with y = 0.5x, centres at x 0 and 10, and a
		/// side at x = 4 spanning y -3..3, the hit is (4,2).
		/// </summary>
		private bool GetIntersectionWithBorder(float _A, float _B, PointF _linePoint1, PointF _linePoint2, PointF _borderPoint1, PointF _borderPoint2, out PointF _intersection)
		{
			float intersectionX = _borderPoint1.X;
			float intersectionY = _borderPoint1.Y;

			// Starts at the origin, so every false return leaves the output at (0,0).
			_intersection = (PointF) new Point(0,0);

			// check for vertical border
			if(_borderPoint1.X == _borderPoint2.X)
			{
				// check if it's outside of the line coordinates
				if((intersectionX < Math.Min(_linePoint1.X, _linePoint2.X)) || (intersectionX > Math.Max(_linePoint1.X, _linePoint2.X)))
					return false;

				intersectionY = _A * intersectionX + _B;

				// check if it's outside of border coordinates
				if((intersectionY < Math.Min(_borderPoint1.Y, _borderPoint2.Y)) || (intersectionY > Math.Max(_borderPoint1.Y, _borderPoint2.Y)))
					return false;

				_intersection.X = intersectionX;
				_intersection.Y = intersectionY;

				return true;
			}
			// check for horizontal border
			else if(_borderPoint1.Y == _borderPoint1.Y)
			{
				// check if it's outside of the line coordinates
				if((intersectionY < Math.Min(_linePoint1.Y, _linePoint2.Y)) || (intersectionY > Math.Max(_linePoint1.Y, _linePoint2.Y)))
					return false;

				// solve the linear equation to get the intersection X
				intersectionX = (intersectionY - _B) / _A;

				// check if it's outside of border coordinates
				if((intersectionX < Math.Min(_borderPoint1.X, _borderPoint2.X)) || (intersectionX > Math.Max(_borderPoint1.X, _borderPoint2.X)))
					return false;

				_intersection.X = intersectionX;
				_intersection.Y = intersectionY;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Draws three lines in order: a shadow shifted by ShadowOffset, the full-width outer line
		/// in ArrowBorderColor, and, except for the dashed style, a thinner line in the type colour
		/// between the inner border points. The outer line shows as an outline around the coloured
		/// core.
		/// </summary>
		private void DrawArrow(Graphics g, Rectangle _rStart, Rectangle _rEnd, ArrowStyle _style, Color _color, int _width)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;

			PointF arrowPoint1 = new PointF();
			PointF arrowPoint2 = new PointF();
			PointF arrowBorderPoint1, arrowBorderPoint2;

			Rectangle rectStart = _rStart;
			Rectangle rectEnd = _rEnd;

			Pen pen = new Pen(Color.Black);

			GetPointsForArrow(rectStart, rectEnd, CONST.ArrowBorderThickness, out arrowPoint1, out arrowBorderPoint1, out arrowPoint2, out arrowBorderPoint2);

			switch(_style)
			{
				case ArrowStyle.SINGLE_SIDED:
					pen.Width = _width;
					pen.StartCap = LineCap.Round;
					// For single-sided arrows the core starts at the outer start point, so only
					// the head end is pulled back inside the border.
					arrowBorderPoint1 = arrowPoint1;
							 
					pen.EndCap = LineCap.ArrowAnchor;
					break;

				case ArrowStyle.DOUBLE_SIDED:
					pen.Width = _width;
					pen.StartCap = LineCap.ArrowAnchor;
					pen.EndCap = LineCap.ArrowAnchor;
					break;

				case ArrowStyle.NO_DIRECTION_DASHED:
					// Integer division: width 3 becomes 1, and width 1 becomes 0.
					pen.Width = _width / 2;
					pen.StartCap = LineCap.Round;
					pen.EndCap = LineCap.Round;
					pen.DashStyle = DashStyle.Dash;
					pen.DashCap = DashCap.Round;
					pen.DashPattern = new float[] {1,1};
					break;
			}

			// draw the shadow
			pen.Color = CONST.ShadowColor;
			// The shadow is drawn first so the later lines cover it.
			g.DrawLine(pen, (arrowPoint1.X + CONST.ShadowOffset.Width), (arrowPoint1.Y + CONST.ShadowOffset.Height), (arrowPoint2.X + CONST.ShadowOffset.Width), (arrowPoint2.Y + CONST.ShadowOffset.Height));

			// draw the border of the arrow
			pen.Color = CONST.ArrowBorderColor;
			// For the dashed style this line is the whole visible arrow, so dashed arrows appear
			// in ArrowBorderColor rather than their type colour.
			g.DrawLine(pen, arrowPoint1, arrowPoint2);

			// draw the arrow's inside
			if(_style != ArrowStyle.NO_DIRECTION_DASHED)
			{
				// With width 6 and border thickness 2 the core is 4 wide, leaving the border
				// visible around it.
				pen.Width -= CONST.ArrowBorderThickness;
				pen.Color = _color;
				g.DrawLine(pen, arrowBorderPoint1, arrowBorderPoint2);
			}
			pen.Dispose();
		}

		/// <summary>
		/// Draws the given arrows into parameters.Buffer through a Graphics that is disposed
		/// afterwards. Any exception, including one from a null or wrong-typed parameter, is
		/// swallowed, so a failed pass can leave the buffer partly drawn with no signal.
		/// </summary>
		public void ThDrawArrowsAsynchProc(object parameter)
		{
			ThDrawArrowAsynchProcParameters parameters = parameter as ThDrawArrowAsynchProcParameters;

			try
			{
				using(Graphics g = Graphics.FromImage(parameters.Buffer))
					this.DrawArrows(g, parameters.Arrows);
			}
			catch{}
		}

		#endregion

		#region overrides

		protected override void Dispose( bool disposing )
		{
			if(disposing 
				&& (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PanelWorkspace
			// 
			this.AutoScroll = true;
			this.Size = new System.Drawing.Size(200, 200);
			this.ResumeLayout(false);
		}

		public PanelWorkspace()
		{
			InitializeComponent();

			// Painting goes to an off-screen buffer first, so the drag rectangle and arrows
			// repaint without flicker.
			this.DoubleBuffered = true;

			// Goes through the properties, so a spacing of 1 or less would be ignored by the
			// GridSpacing setter.
			GridColor = Color.Black;
			GridSpacing = 10;

			dragRect = new Rectangle();
			dragPen = new Pen(Color.Black);
			dragPen.DashStyle = DashStyle.Dot;

			this.thDrawArrowsAsynch = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(this.ThDrawArrowsAsynchProc));
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
		}

		/// <summary>
		/// Paints the drag rectangle, then a shadow under each visible Label, then the arrows, and
		/// finally calls base.OnPaint so Paint subscribers draw on top. Child controls paint over
		/// all of this. While locked it returns before base.OnPaint, so subscribers are skipped
		/// too.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			if(isValidatingLocked)
				return;

			Pen pen = new Pen(this.gridColor);
			pen.DashStyle = DashStyle.Dash;
			SolidBrush brush = new SolidBrush(CONST.ShadowColor);

			Point ptOffset = this.AutoScrollPosition;

			if(isDraging)
				e.Graphics.DrawRectangle(dragPen, dragRect);

			foreach(Control c in this.Controls)
			{
				Label l = c as Label;
				if(l != null && l.Visible == true)
					e.Graphics.FillRectangle(brush, new Rectangle(Point.Add(l.Location, CONST.ShadowOffset), l.Size));
			}

			DrawArrows(e.Graphics, allArrows);
			pen.Dispose();
			brush.Dispose();

			base.OnPaint(e);
		}

		/// <summary>
		/// Handles presses on empty panel area only, because a press on a child goes to
		/// Selectable_MouseDown instead.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			switch(e.Button)
			{
				case MouseButtons.Left:
					clickLocationLeft = e.Location;
					break;
				case MouseButtons.Right:
					clickLocationRight = e.Location;
					break;
				case MouseButtons.Middle:
					clickLocationMiddle = e.Location;
					break;
			}

			// Clears the remembered child for every button, so the Clicked properties describe
			// only presses on children.
			clickedLeft = clickedRight = clickedMiddle = null;

			if(e.Button == MouseButtons.Left)
			{
				isMouseDown = true;
				mouseDownLocation = e.Location;

				// Exact equality: holding the multi-selection key together with another modifier
				// counts as not holding it, so the selection is cleared.
				if(Control.ModifierKeys != CONST.UI.KeyModifierMultipleSelection)
				{
					SelectNone();

					if(SelectionChanged != null)
						SelectionChanged(this, new SelectionChangedEventArgs());		
				}
			}

			base.OnMouseDown(e);
		}

		/// <summary>
		/// Ends a rubber-band selection and reports it. A plain click without movement already
		/// reported an empty selection on press, so no event is raised here.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// this part of the code is here in order to catch the mouse up 
			// event from the base.OnMouseUp(e)
			if(e.Button == MouseButtons.Left)
			{
				isMouseDown = false;

				if(isDraging)
				{
					isDraging = false;

					if(SelectionChanged != null)
						SelectionChanged(this, new SelectionChangedEventArgs(this.GetSelectedControls()));

					this.Invalidate();
				}
			}
			base.OnMouseUp(e);
		}

		/// <summary>
		/// Any movement with the left button held counts as a drag, unlike child moves, which need
		/// MouseDragThreshold. Partial overlap with the rectangle is enough to select a control.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// this part of the code is here in order to catch the mouse move 
			// event from the base.OnMouseMove(e)
			if(isMouseDown)
			{
				isDraging = true;
				dragRect = CreateRectangle(mouseDownLocation, e.Location);

				if(Control.ModifierKeys == CONST.UI.KeyModifierMultipleSelection)
				{
					// if UI.multipleSelectionKeyCode is pressed then just append 
					// new control inside of dragRect to current selection
					foreach(Control c in this.Controls)
						if(c is ISelectable && dragRect.IntersectsWith(c.Bounds))
							(c as ISelectable).IsSelected = true;
				}
				else
				{
					// otherwise select only new controls inside of dragRect 
					// and deselect current selection
					foreach(Control c in this.Controls)
						if(c is ISelectable)
							if(dragRect.IntersectsWith(c.Bounds))
								(c as ISelectable).IsSelected = true;
							else
								(c as ISelectable).IsSelected = false;
				}

				this.Invalidate();
			}

			base.OnMouseMove(e);
		}

		/// <summary>
		/// Normalises two corners into a rectangle with non-negative size; (50,40) and (20,60) give
		/// X 20, Y 40, width 30, height 20.
		/// </summary>
		private Rectangle CreateRectangle(Point _point1, Point _point2)
		{
			Rectangle rect = new Rectangle();

			if(_point2.X >= _point1.X)
			{
				rect.X = _point1.X;
				rect.Width = _point2.X - _point1.X;
			}
			else
			{
				rect.X = _point2.X;
				rect.Width = _point1.X - _point2.X;
			}

			if(_point2.Y >= _point1.Y)
			{
				rect.Y = _point1.Y;
				rect.Height = _point2.Y - _point1.Y;
			}
			else
			{
				rect.Y = _point2.Y;
				rect.Height = _point1.Y - _point2.Y;
			}

			return rect;
		}

		#endregion

		#region arrows drawing

		/// <summary>
		/// Asks each unordered pair of connectable children once, since the inner index starts
		/// after the outer one, so 4 children mean 6 CheckConnection calls. The first control of
		/// the pair decides type and direction. An aborted pass keeps the previous allArrows.
		/// </summary>
		public void BuildArrowList()
		{
			if(isValidatingLocked)
				return;

			int indexA;
			int indexB;
			ConnectionArrowType tempType = ConnectionArrowType.NONE;
			ConnectionArrowDirection tempDirection = ConnectionArrowDirection.NONE;

			ArrayList allArrowsList = new ArrayList();

			if(BuildArrowListStart != null)
				BuildArrowListStart(this, new System.EventArgs());

			for(indexA = 0; indexA < this.Controls.Count; indexA++)
			{
				if(breakBuildingArrowList)
					break;

				IConnectableWithArrow child = this.Controls[indexA] as IConnectableWithArrow;

				// Cleared only after the check above, so an abort raised during an inner loop
				// still stops the outer loop on its next pass.
				breakBuildingArrowList = false;
				
				if(child != null)
				{
					for(indexB = indexA + 1; indexB < this.Controls.Count; indexB++)
					{
						if(breakBuildingArrowList)
							break;

						IConnectableWithArrow relative = this.Controls[indexB] as IConnectableWithArrow;
						
						if(relative != null && child.CheckConnection(relative, out tempType, out tempDirection))
							allArrowsList.Add(new ConnectionArrow(child, relative, tempType, tempDirection));
					}
				}

			}

			if(breakBuildingArrowList == false)
				allArrows = allArrowsList.ToArray(typeof(ConnectionArrow)) as ConnectionArrow[];

			if(BuildArrowListEnd != null)
				BuildArrowListEnd(this, new System.EventArgs());
		}

		public void BreakBuildingArrowList()
		{
			breakBuildingArrowList = true;
		}

		#endregion

		#region selection

		/// <summary>
		/// Does not raise SelectionChanged; each caller raises it itself when needed.
		/// </summary>
		public void SelectNone()
		{
			ISelectable selectable;

			foreach(Control c in this.Controls)
			{
				if(c is ISelectable)
				{
					selectable = c as ISelectable;
					selectable.IsSelected = false;
				}
			}
		}

		/// <summary>
		/// Order follows the Controls collection; converting to Control[] works because every item
		/// came from Controls.
		/// </summary>
		public Control[] GetSelectedControls()
		{
			ArrayList arrayList = new ArrayList();
			
			foreach(Control c in this.Controls)
			{
				if(c is ISelectable && (c as ISelectable).IsSelected == true)
					arrayList.Add(c as ISelectable);
			}

			return arrayList.ToArray(typeof(Control)) as Control[];
		}

		#endregion

		#region controls handling
		
		/// <summary>
		/// Handles presses on children, reading the position from MousePosition so it is in panel
		/// coordinates rather than child coordinates. A plain left click on a child reselects only
		/// when at most one control is selected, so a larger group stays intact for a drag that
		/// MouseUp then resolves. StateChanged is raised once, after all connection edits.
		/// </summary>
		private void Selectable_MouseDown(object sender, MouseEventArgs e)
		{
			bool isConnectionChanged = false;

			mouseDownLocation = this.PointToClient(Control.MousePosition);

			if(sender is ISelectable)
			{
				if(e.Button == MouseButtons.Left)
				{
					ISelectable selectable = sender as ISelectable;
					Control[] selectedControls = this.GetSelectedControls();

					if(selectable != null)
					{
						clickedLeft = selectable;
						clickedMiddle = null;
						clickedRight = null;
					}

					if(Control.ModifierKeys == Keys.None)
					{
						if(selectedControls.Length <= 1)
						{
							if(selectedControls.Length > 0)
								this.SelectNone();
						
							selectable.IsSelected = true;

							if(SelectionChanged != null)
								SelectionChanged(this, new SelectionChangedEventArgs(this.GetSelectedControls()));
						}
					}
					else if(Control.ModifierKeys == CONST.UI.KeyModifierIncrementUID)
					{
						// Only a ModuleChunk reacts to this modifier; it becomes the sole
						// selection, and IncrementUID fires before SelectionChanged.
						if(selectable is ModuleChunk)
						{
							if(selectedControls.Length > 0)
								this.SelectNone();

							selectable.IsSelected = true;

							if(IncrementUID != null)
								IncrementUID(this, new IncrementUIDEventArgs(selectable as ModuleChunk));

							if(SelectionChanged != null)
								SelectionChanged(this, new SelectionChangedEventArgs(this.GetSelectedControls()));
						}
					}
					else if(Control.ModifierKeys == CONST.UI.KeyModifierMakeConnection)
					{
						IConnectableWithArrow relative = selectable as IConnectableWithArrow;
					
						if(relative != null)
						{
							foreach(Control c in selectedControls)
							{
								ISelectable child = (ISelectable) c;

								IConnectableWithArrow lpConnectableWithArrow = child as IConnectableWithArrow;
								
								if(lpConnectableWithArrow != null)
								{
									ModuleChunk lpChild = lpConnectableWithArrow as ModuleChunk;
									ModuleChunk lpRelative = relative as ModuleChunk;

									// Two ModuleChunks are linked only with AddConnection and only
									// within the same system; any other connectable pair is
									// toggled.
									if(lpChild != null && lpRelative != null)
									{
										// must make sure the two modules belong to the same system
										if(ModuleChunk.InTheSameSystem(lpChild, lpRelative))
										{
											lpConnectableWithArrow.AddConnection(relative);
											isConnectionChanged = true;
										}
									}
									else
									{
										lpConnectableWithArrow.ToggleConnection(relative);
										isConnectionChanged = true;
									}
								}
							}
						}
					}
					else if(Control.ModifierKeys == CONST.UI.KeyModifierMakeConnectionAggresive)
					{
						IConnectableWithArrow necromance = selectable as IConnectableWithArrow;
					
						if(necromance != null)
						{
							foreach(Control c in selectedControls)
							{
								ISelectable selectee = (ISelectable) c;

								IConnectableWithArrow lpGuineaPig = selectee as IConnectableWithArrow;
								
								if(lpGuineaPig != null)
								{
									// Adds a connection from every selected connectable to the
									// clicked one, with no type or system check.
									lpGuineaPig.AddConnection(necromance);
									isConnectionChanged = true;
								}
							}
						}
					}
				}
				else if(e.Button == MouseButtons.Right)
				{
					ISelectable lpSelectable = sender as ISelectable;

					if(lpSelectable != null)
					{
						clickedLeft = null;
						clickedMiddle = null;
						clickedRight = lpSelectable;

						// Right and middle presses add the child to the selection without clearing
						// others.
						lpSelectable.IsSelected = true;
					}
				}
				else if(e.Button == MouseButtons.Middle)
				{
					ISelectable lpSelectable = sender as ISelectable;

					if(lpSelectable != null)
					{
						clickedLeft = null;
						clickedMiddle = lpSelectable;
						clickedRight = null;

						lpSelectable.IsSelected = true;
					}
				}
			}
			// if workspace area is clicked
			else if(sender is Control)
			{
				SelectNone();

				if(SelectionChanged != null)
					SelectionChanged(this, new SelectionChangedEventArgs(this.GetSelectedControls()));
			}

			if(isConnectionChanged && StateChanged != null)
				StateChanged(this, new System.EventArgs());
		}

		/// <summary>
		/// Decides between a group move and a selection change on left release. Example: with a
		/// press at (100,50) and a release at (95,52), the offset is (-5,2) and the measure is 5,
		/// so the group moves if 5 is at least MouseDragThreshold and the pressed child is
		/// selected. Otherwise the multi-selection key toggles the child, and a plain click makes
		/// it the only selection.
		/// </summary>
		private void Selectable_MouseUp(object sender, MouseEventArgs e)
		{
			bool isLocationChanged = false;
			
			mouseUpLocation = this.PointToClient(Control.MousePosition);

			Point mouseOffset = Point.Subtract(mouseUpLocation, new Size(mouseDownLocation));

			ISelectable selectable = sender as ISelectable;
			Control control = sender as Control;
			
			if(selectable != null && control != null)
			{
				if(e.Button == MouseButtons.Left)
				{
					if(Control.ModifierKeys != CONST.UI.KeyModifierMakeConnection
						&& Control.ModifierKeys != CONST.UI.KeyModifierMakeConnectionAggresive)
					{
						// if mouse was dragging the control than drag all selected ones as well
						if((Math.Max(Math.Abs(mouseOffset.X), Math.Abs(mouseOffset.Y))) >= CONST.MouseDragThreshold && ClickedLeft.IsSelected)
						{
							Control[] controlsToMoveArray = this.GetSelectedControls();

							if(controlsToMoveArray.Length > 0)
							{
								this.SuspendLayout();

								this.MoveControls(controlsToMoveArray, mouseDownLocation, mouseUpLocation);

								this.ResumeLayout();

								isLocationChanged = true;
							}
							
							this.Invalidate();
						}
						else if(Control.ModifierKeys == CONST.UI.KeyModifierMultipleSelection)
						{
							selectable.IsSelected = !selectable.IsSelected;

							if(SelectionChanged != null)
								SelectionChanged(this, new SelectionChangedEventArgs(this.GetSelectedControls()));
						}
						else if(Control.ModifierKeys != CONST.UI.KeyModifierMakeConnection
							&& Control.ModifierKeys != CONST.UI.KeyModifierMakeConnectionAggresive)
						{
							this.SelectNone();

							selectable.IsSelected = true;

							if(SelectionChanged != null)
								SelectionChanged(this, new SelectionChangedEventArgs(this.GetSelectedControls()));
						}
					}
				}
			}

			if(isLocationChanged && StateChanged != null)
				StateChanged(this, new System.EventArgs());
		}

		/// <summary>
		/// Moves all controls by the same offset, clamped so the group's left and top edges do not
		/// pass AutoScrollPosition. Example: with AutoScrollPosition (0,0), group left at 10 and
		/// offset X -30, the new left would be -20, so the offset becomes -30 - (-20) = -10 and the
		/// group stops at x 0. The right and bottom edges are not clamped.
		/// </summary>
		public void MoveControls(Control[] controlsToMove, Point startPosition, Point endPosition)
		{
			Point controlLocation = new Point();

			Point mouseOffset = Point.Subtract(endPosition, new Size(startPosition));

			Rectangle controlsToMoveRect = GetControlsBounds(controlsToMove);

			controlsToMoveRect.Offset(mouseOffset);

			controlLocation = controlsToMoveRect.Location;

			if(controlLocation.X < this.AutoScrollPosition.X)
				mouseOffset.X -= controlLocation.X - this.AutoScrollPosition.X;
			
			if(controlLocation.Y < this.AutoScrollPosition.Y)
				mouseOffset.Y -=  controlLocation.Y - this.AutoScrollPosition.Y;
			

			foreach(object o in controlsToMove)
			{
				Control c = o as Control;

				if(c != null)
				{
					controlLocation = c.Location;

					controlLocation.Offset(mouseOffset);

					c.Location = controlLocation;
				}
			}
		}

		#endregion

		#region handling designer events

		/// <summary>
		/// Rebuilds the arrows and repaints whenever a child reports changed connections.
		/// </summary>
		private void ConnectionsChanged(object sender, System.EventArgs e)
		{
			this.BuildArrowList();
			this.Invalidate();
		}

		/// <summary>
		/// Objects that are neither ModuleChunk nor CustomChunk are ignored.
		/// </summary>
		public void Add(object o)
		{
			ModuleChunk mc = o as ModuleChunk;

			if(mc != null)
			{
				this.Add(mc);
				return;
			}

			CustomChunk cchunk = o as CustomChunk;

			if(cchunk != null)
				this.Add(cchunk);
		}

		public void Add(ModuleChunk _mc)
		{
			this.Add(_mc, _mc.Location);
		}

		/// <summary>
		/// Each call subscribes the handlers again, so adding the same chunk twice would run each
		/// handler twice per event.
		/// </summary>
		public void Add(ModuleChunk _mc, Point _location)
		{
			_mc.Location = _location;
			_mc.MouseDown += new MouseEventHandler(Selectable_MouseDown);
			_mc.MouseUp += new MouseEventHandler(Selectable_MouseUp);
			_mc.ConnectionsChanged += new System.EventHandler(ConnectionsChanged);

			this.Controls.Add(_mc);

			if(StateChanged != null)
				StateChanged(this, new System.EventArgs());
		}

		public void Add(CustomChunk _cc)
		{
			this.Add(_cc, _cc.Location);
		}

		public void Add(CustomChunk _cc, Point _location)
		{
			_cc.Location = _location;
			_cc.MouseDown += new MouseEventHandler(Selectable_MouseDown);
			_cc.MouseUp += new MouseEventHandler(Selectable_MouseUp);
			_cc.ConnectionsChanged += new System.EventHandler(ConnectionsChanged);

			this.Controls.Add(_cc);

			if(StateChanged != null)
				StateChanged(this, new System.EventArgs());
		}

		/// <summary>
		/// The arrow list is not rebuilt here; arrows to the removed control stay in allArrows
		/// until BuildArrowList runs again.
		/// </summary>
		public void Remove(Control c)
		{
			this.Controls.Remove(c);

			if(StateChanged != null)
				StateChanged(this, new System.EventArgs());
		}

		/// <summary>
		/// Returns the union of all bounds, seeded by the first control; an empty array gives an
		/// empty rectangle at (0,0).
		/// </summary>
		public Rectangle GetControlsBounds(Control[] controls)
		{
			Point topLeft, bottomRight;

			topLeft = new Point(0, 0);
			bottomRight = new Point(0, 0);

			bool isFirstInitialized = true;

			foreach(Control thisChild in controls)
			{
				Control c = thisChild;
				
				if(isFirstInitialized)
				{ 
					topLeft = c.Location;
					bottomRight = c.Location + c.Size;

					isFirstInitialized = false;
				}
				else
				{
					if(topLeft.X > c.Bounds.Left)
						topLeft.X = c.Bounds.Left;
					if(topLeft.Y > c.Bounds.Top)
						topLeft.Y = c.Bounds.Top;
					
					if(bottomRight.X < c.Bounds.Right)
						bottomRight.X = c.Bounds.Right;
					if(bottomRight.Y < c.Bounds.Bottom)
						bottomRight.Y = c.Bounds.Bottom;
				}
			}

			return new Rectangle(topLeft, new Size(bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y));
		}

		/// <summary>
		/// Needs a matching Unlock call, which resumes layout and re-enables painting and arrow
		/// building.
		/// </summary>
		public void LockValidating()
		{
			this.SuspendLayout();

			isValidatingLocked = true;
		}

		public void UnlockValidating()
		{
			isValidatingLocked = false;
			this.ResumeLayout();
		}

		public void UnlockValidating(bool invalidate)
		{
			isValidatingLocked = false;
			this.ResumeLayout();

			if(invalidate)
				this.Invalidate();
		}

		/// <summary>
		/// Clears the lock before building, because BuildArrowList returns at once while locked.
		/// </summary>
		public void UnlockValidatingAndBuildArrows()
		{
			isValidatingLocked = false;

			this.BuildArrowList();
			
			this.ResumeLayout();
			this.Invalidate();
		}

		/// <summary>
		/// Matches the exact runtime type, so subclasses are excluded; the array is created with
		/// that element type, which lets callers cast it to, for example, ModuleChunk[].
		/// </summary>
		public object[] ExtractControls(Type type)
		{
			ArrayList list = new ArrayList();

			foreach(object o in this.Controls)
			{
				if(o.GetType() == type)
					list.Add(o);
			}

			return list.ToArray(type) as object[];
		}

		/// <summary>
		/// Also requires ISelectable with IsSelected equal to the argument, so selected false
		/// returns the unselected controls of that type.
		/// </summary>
		public object[] ExtractControls(Type type, bool selected)
		{
			ArrayList list = new ArrayList();
			ISelectable selectable;

			foreach(object o in this.Controls)
			{
				selectable = o as ISelectable;

				if(o.GetType() == type && selectable != null && selectable.IsSelected == selected)
					list.Add(o);
			}

			return list.ToArray(type) as object[];
		}

		#endregion

		#region properties

		public int GridSpacing
		{
			get
			{
				return this.gridSpacing;
			}
			set
			{
				// Values of 1 or less are ignored, but a repaint is still requested.
				if(value > 1)
					this.gridSpacing = value;
				this.Invalidate();
			}
		}

		public Image Image
		{
			get
			{
				return this.image;
			}
			set
			{
				this.image = value;
				this.Invalidate();
			} 
		}

		public Color GridColor
		{
			get
			{
				return this.gridColor;
			}
			set
			{
				this.gridColor = value;
				this.Invalidate();
			}
		}

		public Point ClickLocationLeft
		{
			get
			{
				return this.clickLocationLeft;
			}
		}

		public Point ClickLocationRight
		{
			get
			{
				return this.clickLocationRight;
			}
		}

		public Point ClickLocationMiddle
		{
			get
			{
				return this.clickLocationMiddle;
			}
		}

		public ISelectable ClickedLeft
		{
			get
			{
				return this.clickedLeft;
			}
		}

		public ISelectable ClickedRight
		{
			get
			{
				return this.clickedRight;
			}
		}

		public ISelectable ClickedMiddle
		{
			get
			{
				return this.clickedMiddle;
			}
		}

		public bool ShowIfConfigurationWasSent
		{
			get
			{
				return this.showIfConfigurationWasSent;
			}
			set
			{
				this.showIfConfigurationWasSent = value;

				// Each ModuleChunk is repainted so it can show the new setting.
				ModuleChunk[] modules = this.ExtractControls(typeof(ModuleChunk)) as ModuleChunk[];

				foreach(ModuleChunk mc in modules)
				{
					mc.Invalidate();
				}
			}
		}

		#endregion

		protected override void OnScroll(System.Windows.Forms.ScrollEventArgs se)
		{
			// Layout is suspended around the base scroll handling and resumed after it.
			this.SuspendLayout();
			base.OnScroll (se);
			this.ResumeLayout();
		}
	}
}
