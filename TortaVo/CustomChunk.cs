/*
 * Shows a device picture as a WinForms control whose look follows its Type, keeps a caption label
 * as a sibling inside the parent, and records outgoing links to other connectable elements in an
 * untyped list. Connection queries combine this side's list with the target's own one-way check,
 * and RemoveConnection also asks the target to drop its reverse link. SuspendUpdating stops the
 * setters from repainting and the connection methods from raising ConnectionsChanged until
 * ResumeUpdating. State is saved through ISerializable or copied through the nested Serializer,
 * and Clone copies the link list shallowly.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TortaVo.Properties;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;

namespace TortaVo
{
    [Serializable]
    public class CustomChunk : UserControl, ISelectable, IConnectableWithArrow, IHasDescriptionLabel, ICloneable, ISerializable
    {

        /// <summary>
        /// Snapshot of the six persisted values, which FromSerializer writes back onto a control.
        /// It keeps the same ArrayList instance rather than a copy, so later changes to the list
        /// show on both sides.
        /// </summary>
        [Serializable]
        public class Serializer
        {
            private ArrayList connectionList;
            private bool IsSelected;
            private string Description;
            private LabelAlign DescriptionLabelAlign;
            private CustomChunkType Type;
            private Point Location;

            public Serializer(CustomChunk cc)
            {
                connectionList = cc.connectionList;
                IsSelected = cc.IsSelected;
                Description = cc.Description;
                DescriptionLabelAlign = cc.DescriptionLabelAlign;
                Type = cc.Type;
                Location = cc.Location;
            }

            /// <summary>
            /// Type is set before Location so the control already has its picture size.
            /// DescriptionLabelAlign comes last, and its setter places the caption again with the
            /// final alignment.
            /// </summary>
            public void FromSerializer(CustomChunk cc)
            {
                cc.connectionList = this.connectionList;
                cc.IsSelected = this.IsSelected;
                cc.Type = this.Type;
                cc.Location = this.Location;
                cc.Description = this.Description;
                cc.DescriptionLabelAlign = this.DescriptionLabelAlign;
            }
        }

        private IContainer components;

        /// <summary>
        /// The caption lives in the parent's Controls, not in this control's (see OnParentChanged).
        /// The constructor replaces this initial instance.
        /// </summary>
        private Label labelDescription = new Label();

        /// <summary>
        /// The caption is not a child control, so it has to be disposed here explicitly.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                labelDescription.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
        
        private Image localImage;

        /// <summary>
        /// A non-null image resizes the control to the image's size. Null keeps the current size,
        /// and OnPaint then draws no picture.
        /// </summary>
        public Image Image
        {
            get { return localImage; }
            set
            {
                localImage = value;
                if (value != null)
                {
                    Size = localImage.Size;
                }
                if (!isUpdatingSuspended)
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// In the control's own coordinates, so a 64 by 48 control gives (32, 24) wherever it sits.
        /// BoundsForArrow, by contrast, is in parent coordinates.
        /// </summary>
        public Point CenterForArrow
        {
            get { return new Point(Width / 2, Height / 2); }
        }

        public Rectangle BoundsForArrow
        {
            get { return Bounds; }
        }

        private bool localIsSelected;

        public bool IsSelected
        {
            get { return localIsSelected; }
            set
            {
                localIsSelected = value;
                if (!isUpdatingSuspended)
                {
                    Invalidate();
                }
            }
        }

        private string localDescription = "";

        /// <summary>
        /// An empty text hides the caption. The caption is placed again from the current Bounds and
        /// alignment on every set.
        /// </summary>
        public string Description
        {
            get { return localDescription; }
            set
            {
                localDescription = value;
                labelDescription.Text = value;
                if (labelDescription.Text == "")
                {
                    labelDescription.Visible = false;
                }
                else
                {
                    labelDescription.Visible = true;
                }

                labelDescription.Location = DescriptionLabel.GetLocationForLabel(labelDescription, Bounds, DescriptionLabelAlign);
            }
        }

        private LabelAlign localDescriptionLabelAlign;

        public LabelAlign DescriptionLabelAlign
        {
            get { return localDescriptionLabelAlign; }
            set
            {
                localDescriptionLabelAlign = value;
                labelDescription.Location = DescriptionLabel.GetLocationForLabel(labelDescription, Bounds, DescriptionLabelAlign);
            }
        }

        private CustomChunkType localType = CustomChunkType.BULB;

        /// <summary>
        /// Each of the eight types maps to one picture, and the Image setter then resizes the
        /// control to it. The caption is not moved here.
        /// </summary>
        public CustomChunkType Type
        {
            get { return localType; }
            set
            {
                localType = value;
                switch (localType)
                {
                    case CustomChunkType.ACTUATOR:
                        Image = Resources.engine_shadowed;
                        break;
                    case CustomChunkType.BOARD:
                        Image = Resources.electronics_shadowed;
                        break;
                    case CustomChunkType.BULB:
                        Image = Resources.bulb_shadowed;
                        break;
                    case CustomChunkType.GSM:
                        Image = Resources.mobile_shadowed;
                        break;
                    case CustomChunkType.LAPTOP:
                        Image = Resources.dell_laptop_shadowed;
                        break;
                    case CustomChunkType.MULTIMETER:
                        Image = Resources.multimeter_shadowed;
                        break;
                    case CustomChunkType.PC:
                        Image = Resources.pc_shadowed;
                        break;
                    case CustomChunkType.SWITCH:
                        Image = Resources.switch_shadowed;
                        break;
                }
            }
        }

        /// <summary>
        /// Outgoing links of this element. AddConnection never adds null or a target that IndexOf
        /// already finds.
        /// </summary>
        ArrayList connectionList = new ArrayList();

        public CustomChunk()
        {
            InitializeComponent();

            // The picture of the default type, BULB, which localType starts with.
            this.Image = Resources.bulb_shadowed;

            // The parent is still null at this point, so OnParentChanged adds this label later.
            this.labelDescription = DescriptionLabel.CreateDescriptionLabel();

            // Double buffering with user painting makes each frame one buffered pass, without a
            // separate background erase.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }
 
        #region Override & Event handling

        /// <summary>
        /// OnPaint draws the border while this is true, just as it does for selection.
        /// </summary>
        bool isMouseOver = false;

        
        /// <summary>
        /// The caption is a sibling control and does not follow this one, so it is moved here after
        /// every move.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);

            labelDescription.Location = DescriptionLabel.GetLocationForLabel(labelDescription, Bounds, localDescriptionLabelAlign);

        }

        Control formerParent;

        /// <summary>
        /// Moves the caption from the old parent to the new one so the two always share a parent.
        /// With a null new parent the caption is only removed. formerParent remembers the parent
        /// for the next change.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            if (formerParent != null)
            {
                formerParent.Controls.Remove(labelDescription);
            }

            if (this.Parent != null)
            {
                this.Parent.Controls.Add(labelDescription);
            }

            formerParent = this.Parent;
        }

        /// <summary>
        /// The image is drawn at its own size from the top-left corner. Selection and hover both
        /// call DrawBorder, so a selected control under the mouse gets the same frame drawn twice.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (localImage != null)
            {
                e.Graphics.DrawImage(localImage, new Rectangle(0, 0, localImage.Width, localImage.Height));
            }

            if (localIsSelected)
            {
                DrawBorder(e.Graphics);
            }

            if (isMouseOver)
            {
                DrawBorder(e.Graphics);
            }
        }

        /// <summary>
        /// Raises the control above its siblings and then the caption above the control, so neither
        /// is hidden while hovered.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            isMouseOver = true;
            BringToFront();
            labelDescription.BringToFront();
            Invalidate();

            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            isMouseOver = false;
            Invalidate();

            base.OnMouseLeave(e);
        }
        #endregion

        /// <summary>
        /// Fills a frame CONST.SelectionRectangleWidth pixels thick: the whole client rectangle
        /// minus an inner rectangle inset by that width on every side. For a 64 by 48 control and
        /// width 3, the inner rectangle is (3, 3, 58, 42). The gradient runs diagonally from the
        /// top-left to the bottom-right.
        /// </summary>
        private void DrawBorder(Graphics g)
        {

            LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(Width, Height), CONST.SelectionRectangleColor1, CONST.SelectionRectangleColor2);
            Region region = new Region(new Rectangle(0, 0, Width, Height));
            region.Exclude(new Rectangle(CONST.SelectionRectangleWidth, CONST.SelectionRectangleWidth, Width - 2 * (CONST.SelectionRectangleWidth), Height - 2 * (CONST.SelectionRectangleWidth)));
            g.FillRegion(brush, region);
            brush.Dispose();
            region.Dispose();
        }

        #region Connections

        /// <summary>
        /// True only when this element's own list holds the target. Links recorded by the target
        /// are not seen here.
        /// </summary>
        public bool CheckConnectionOneWay(IConnectableWithArrow _target)
        {
            ConnectionArrowType type = ConnectionArrowType.NONE;

            if (connectionList.IndexOf(_target) != -1)
            {
                type = ConnectionArrowType.CUSTOM_DEVICE;
            }

            if (type != ConnectionArrowType.NONE)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A link found here is reported as CUSTOM_DEVICE with direction NONE. With no link, both
        /// outs stay NONE.
        /// </summary>
        public bool CheckConnectionOneWay(IConnectableWithArrow _target, out ConnectionArrowType _type, out ConnectionArrowDirection _direction)
        {
            _type = ConnectionArrowType.NONE;
            _direction = ConnectionArrowDirection.NONE;

            if (connectionList.IndexOf(_target) != -1)
            {
                _type = ConnectionArrowType.CUSTOM_DEVICE;
                _direction = ConnectionArrowDirection.NONE;
            }

            if (_type != ConnectionArrowType.NONE)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A link in either direction gives true and CUSTOM_DEVICE. The direction comes from this
        /// side's one-way check, which always leaves it NONE.
        /// </summary>
        public bool CheckConnection(IConnectableWithArrow _target, out ConnectionArrowType _type, out ConnectionArrowDirection _direction)
        {
                
            _type = ConnectionArrowType.NONE;
            _direction = ConnectionArrowDirection.NONE;

            ConnectionArrowType type_2;
            ConnectionArrowDirection direction_2;

            this.CheckConnectionOneWay(_target, out _type, out _direction);
            _target.CheckConnectionOneWay(this, out type_2, out direction_2);
            if (_type != ConnectionArrowType.NONE || type_2 != ConnectionArrowType.NONE)
            {
                _type = ConnectionArrowType.CUSTOM_DEVICE;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same two-sided test without outputs. The target's own check is called directly, so a
        /// null target throws a NullReferenceException.
        /// </summary>
        public bool CheckConnection(IConnectableWithArrow _target)
        {
            ConnectionArrowType type_2;
            ConnectionArrowDirection direction_2;

            ConnectionArrowType type;
            ConnectionArrowDirection direction;

            this.CheckConnectionOneWay(_target, out type, out direction);
            _target.CheckConnectionOneWay(this, out type_2, out direction_2);
            if (type != ConnectionArrowType.NONE || type_2 != ConnectionArrowType.NONE)
            {
                return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Raised after AddConnection adds a new link, and after every RemoveConnection with a
        /// non-null target even when nothing was listed, unless updating is suspended.
        /// </summary>
        public event EventHandler ConnectionsChanged;

        /// <summary>
        /// Adds a one-way link only and leaves the target's list untouched. A null or already
        /// listed target changes nothing and raises no event.
        /// </summary>
        public void AddConnection(IConnectableWithArrow _target)
        {

            if (_target != null)
            {
                if (connectionList.IndexOf(_target) == -1)
                {
                    connectionList.Add(_target);
                    if (!isUpdatingSuspended)
                    {
                        if (ConnectionsChanged != null)
                        {
                            ConnectionsChanged(this, new EventArgs());
                        }
                    }
                }
            }
        }
   
        /// <summary>
        /// Drops the link on both sides: after removing the target here, it calls the target's
        /// RemoveConnection if the target still links back. When the target is another CustomChunk,
        /// that call finds no link back from this side and stops, so the recursion ends after one
        /// step.
        /// </summary>
        public void RemoveConnection(IConnectableWithArrow _target)
        {
            if (_target != null)
            {

                connectionList.Remove(_target);

                if (_target.CheckConnectionOneWay(this))
                {
                    _target.RemoveConnection(this);
                }

                if (!isUpdatingSuspended)
                {
                    if (ConnectionsChanged != null)
                    {
                        ConnectionsChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Calls RemoveConnection for every connectable control in the collection, linked or not,
        /// so ConnectionsChanged can fire once per such control.
        /// </summary>
        public void RemoveAllConnections(Control.ControlCollection allElements)
        {
            IConnectableWithArrow c;
            foreach (Control item in allElements)
            {
                c = item as IConnectableWithArrow;
                if (c != null)
                {
                    this.RemoveConnection(c);
                }
            }
        }
        #region ICloneable Members

        /// <summary>
        /// The clone gets a new ArrayList holding the same target objects, so adding to one list
        /// leaves the other alone. The clone has no parent yet, and its constructor starts it as a
        /// BULB until Type is copied.
        /// </summary>
        public object Clone()
        {
            CustomChunk c = new CustomChunk();
            c.connectionList = (ArrayList)this.connectionList.Clone();
            // Type comes first, so the caption is placed on the resized control.
            c.Type = this.Type;
            c.Description = this.Description;
            c.IsSelected = this.IsSelected;
            c.DescriptionLabelAlign = this.DescriptionLabelAlign;
            c.Location = this.Location;

            return c;
        }

        #endregion

        /// <summary>
        /// While this is true, the Image and IsSelected setters skip Invalidate and the connection
        /// methods skip ConnectionsChanged. ResumeUpdating neither repaints nor raises the skipped
        /// events.
        /// </summary>
        private bool isUpdatingSuspended = false;

        public void SuspendUpdating()
        {
            isUpdatingSuspended = true;
        }

        public void ResumeUpdating()
        {
            isUpdatingSuspended = false;
        }

        /// <summary>
        /// Clears only this side's list, without the reverse removal or the event that
        /// RemoveConnection performs.
        /// </summary>
        public void CleanConnectionArray()
        {
            connectionList.Clear();
        }

        #region ISerializable Members

        /// <summary>
        /// Forwards to Control.Parent, so setting a parent through ISelectable also runs
        /// OnParentChanged and moves the caption.
        /// </summary>
        Control ISelectable.Parent
        {
            get
            {
                return this.Parent;
            }
            set
            {
                this.Parent = value;
            }
        }
		/// <summary>
		/// Values are read by key, so their order can differ from GetObjectData. Type resizes the
		/// control before Location, and Location comes before Description, so the Description
		/// setter places the caption on the final size and position.
		/// </summary>
		public CustomChunk(SerializationInfo info, StreamingContext ctxt)
            : this()
        {
            this.connectionList = (ArrayList)info.GetValue("this.connectionList", typeof(ArrayList));
            this.IsSelected = (bool)info.GetValue("this.IsSelected", typeof(bool));
            this.DescriptionLabelAlign = (LabelAlign)info.GetValue("this.DescriptionLabelAlign", typeof(LabelAlign));
            this.Type = (CustomChunkType)info.GetValue("this.Type", typeof(CustomChunkType));
            this.Location = (Point)info.GetValue("this.Location", typeof(Point));
            this.Description = (string)info.GetValue("this.Description", typeof(string));
        }

        /// <summary>
        /// Stores the six values under the keys the deserialization constructor reads. The
        /// connection list is stored together with the target objects it holds.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("this.connectionList", this.connectionList);
            info.AddValue("this.IsSelected", this.IsSelected);
            info.AddValue("this.Description", this.Description);
            info.AddValue("this.DescriptionLabelAlign", this.DescriptionLabelAlign);
            info.AddValue("this.Type", this.Type);
            info.AddValue("this.Location", this.Location);
        }

        #endregion

        /// <summary>
        /// Tests both sides but adds one way only. If just the target links here, the call removes
        /// that back link instead of adding one; if neither side links, it adds a link from this
        /// element only.
        /// </summary>
        public void ToggleConnection(IConnectableWithArrow target)
        {
            if (!this.CheckConnection(target))
            {
                this.AddConnection(target);
            }
            else
            {
                this.RemoveConnection(target);
            }
        }
    }
}
