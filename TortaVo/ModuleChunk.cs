namespace TortaVo
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Runtime.Serialization;
	using System.Text;
	using System.Windows.Forms;

    /// <summary>
    /// provides a visual device that can be configured and connected to other devices in the networks visually
    /// implements cloning and serialization
    /// </summary>
    [Serializable]
    public class ModuleChunk : UserControl, ISelectable, IConnectableWithArrow, IHasDescriptionLabel, ICloneable, ISerializable
    {
        private IContainer components = null;

        #region Variables

        /// <summary>
        /// provides informatin about CM, DU and RM modules
        /// </summary>
        public static ModuleDataDictionary ModuleDataDictionary = new ModuleDataDictionary(CONST.PathDirectoryWithModuleData);

        bool isMouseOver = false; // indicates if mouse is over control (to draw border)
        bool isUpdatingSuspended; // while true event ConnectionsChanged is not triggered 

		// variables used by the boundary arrow
		private Control formerParent; // used when parent is changing to update label
		private bool lockTransmission; // if true the module is seen as a listener only (useful for devices with incompatible models)

        #region Properties variables
        private Image image;
        private bool isSelected;
        private bool isConfigurationFilled;

        // hold the description which is a user readable string used to describe its role or something
        private Label labelDescription = new Label();
        private string description = "";
        private LabelAlign descriptionLabelAlign;
        #endregion
        #region Configuration variables
        // Note on assignment:
        // by default it is -1 and it will slow down updating
        // Program is handling this by suspending updating
        // but you must know about it when you want to assign a value
        private int systemID = -1;
        private int destinationID = -1;
        private int uniqueID = -1;
        private int broadcastAddress = -1;
        private int channel = -1;
        private string model = "";

        // used by the programming station by the serial communication manager
        private string portName = "COM1";
        private int baudRate = 19200;
        // used by the programming station to indicate whether the configuration of this module chunk was sent to its asociated device
        private bool wasConfigurationSent = false;
        #endregion
        #endregion

        #region Constructors & Destructors
        public ModuleChunk()
        {
            InitializeComponent();
            // Setting Image also resizes the control to the image.
            Image = Properties.Resources.module_shadowed_II;
            TabStop = false;

            // this enables double-buffering and help when moving or rendering many module chunks
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // set module label for this control (in this constructor and not in the initialise component because it is not handled by the Designer in any way
            labelDescription = DescriptionLabel.CreateDescriptionLabel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ModuleChunk
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "ModuleChunk";
			this.ResumeLayout(false);

		}
		#endregion

        #region Properties
        public Image Image
        {
            // get image - READ ONLY!!! to modifi use Model property 
            get
            {
                return image;
            }

            set
            {
                image = value;
                if (value != null)
                {
                    // The control takes the image's size; a null image leaves the size as it is
                    // and paints nothing.
                    Size = image.Size;
                }
                Invalidate();
            }
        }
        public Point CenterForArrow
        {
            get
            {
                return new Point(Width / 2, Height / 2);
            }
        }
        public Rectangle BoundsForArrow
        {
            get
            {
                return Bounds;
            }
        }

        /// <summary>
        /// gets and sets the state of the control whether it is selected
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                Invalidate();
            }
        }

        /// <summary>
        /// gets the state of the module whether configuration already loaded (through Informatin Panel)
        /// </summary>
        public bool IsConfigurationFilled
        {
            get
            {
                return isConfigurationFilled;
            }
        }

        #region IHasLabel interface

        /// <summary>
        /// get and sets the description of the module chunk (description is diplayed as neightbour)
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
                labelDescription.Text = value;
                // An empty description hides the label instead of showing an empty box.
                if (labelDescription.Text == "")
                {
                    labelDescription.Visible = false;
                }
                else
                {
                    labelDescription.Visible = true;
                }

                // update position of the label
                labelDescription.Location = DescriptionLabel.GetLocationForLabel(labelDescription, Bounds, DescriptionLabelAlign);
            }
        }
        /// <summary>
        /// gets and sets the position of description text label in realtion to its main box (these two are separate objects); also invokes repositioning
        /// </summary>
        public LabelAlign DescriptionLabelAlign
        {
            get
            {
                return descriptionLabelAlign;
            }
            set
            {
                descriptionLabelAlign = value;
                labelDescription.Location = DescriptionLabel.GetLocationForLabel(labelDescription, Bounds, DescriptionLabelAlign);
            }
        }
        #endregion

        #region Configuration properties (getters & setters)
        /// <summary>
        /// get and sets the system ID (this can be either in range -1 to 255)
        /// </summary>
        public int SystemID
        {
            get
            {
                return systemID;
            }
            set
            {
                // Values outside -1 to 255 are dropped without notice: the field keeps its old
                // value and neither the event nor a repaint happens. 256 is rejected, and -1 is
                // stored as unset.
                if (!IsInRangeForByte(value))
                {
                    return;
                }

                systemID = value;
                // The filled state is recomputed after each setter call, so IsConfigurationFilled
                // follows the values set through the properties.
                isConfigurationFilled = CheckConfigurationFilled();

                // these updates are to ensure that the draw method is triggered
                if (!isUpdatingSuspended)
                {
                    // While updating is suspended neither the event nor Invalidate runs.
                    // ResumeUpdating does not replay them, so the caller raises the event or
                    // repaints itself, as ConnectTo does.
                    if (ConnectionsChanged != null)
                    {
                        ConnectionsChanged(this, new EventArgs());
                    }
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// get and sets the destination ID (this can be either in range -1 to 255)
        /// </summary>
        public int DestinationID
        {
            get
            {
                return destinationID;
            }
            set
            {
                if (!IsInRangeForByte(value))
                {
                    return;
                }

                destinationID = value;
                isConfigurationFilled = CheckConfigurationFilled();

                // see SystemID for comment
                if (!isUpdatingSuspended)
                {
                    if (ConnectionsChanged != null)
                    {
                        ConnectionsChanged(this, new EventArgs());
                    }
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// get and sets the unique ID (this can be either in range -1 to 255)
        /// </summary>
        public int UniqueID
        {
            get
            {
                return uniqueID;
            }
            set
            {
                if (!IsInRangeForByte(value))
                {
                    return;
                }

                uniqueID = value;
                isConfigurationFilled = CheckConfigurationFilled();

                // see SystemID for comment
                if (!isUpdatingSuspended)
                {
                    if (ConnectionsChanged != null)
                    {
                        ConnectionsChanged(this, new EventArgs());
                    }
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// get and sets the broadcast address (this can be either in range -1 to 255)
        /// </summary>
        public int BroadcastAddress
        {
            get
            {
                return broadcastAddress;
            }
            set
            {
                if (!IsInRangeForByte(value))
                {
                    return;
                }

                broadcastAddress = value;
                isConfigurationFilled = CheckConfigurationFilled();

                // see SystemID for comment
                if (!isUpdatingSuspended)
                {
                    if (ConnectionsChanged != null)
                    {
                        ConnectionsChanged(this, new EventArgs());
                    }
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// get and sets the chanel (-1 or between 1 and 4)
        /// </summary>
        public int Channel
        {
            get
            {
                return channel;
            }
            // -1 (unset) is always accepted. Any other value must be at least 1, needs a non-empty
            // model and may not exceed that model's NumberOfChannels, so Model has to be set
            // before Channel. A rejected value returns silently, keeps the old channel and raises
            // no event. Example: a model with 4 channels accepts 1 to 4 and drops 5.
            set
            {
                // check the value to be viable
                if (value != -1)
                {
                    if (value < 1)
                    {
                        return;
                    }
                    if (model == "")
                    {
                        // if model is not defined it is not possible to determine number of channels either
                        return;
                    }
                    if (Model != null && value > ModuleDataDictionary[Model].NumberOfChannels)
                    {
                        return;
                    }
                }
                // check value to be in legal range from -1 to 255 
                if (!IsInRangeForByte(value))
                {
                    return;
                }

                // assign the value
                channel = value;
                isConfigurationFilled = CheckConfigurationFilled();

                // see SystemID for comment
                if (!isUpdatingSuspended)
                {
                    if (ConnectionsChanged != null)
                    {
                        ConnectionsChanged(this, new EventArgs());
                    }
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// get and sets the model of the devices associated with this module chunk
        /// </summary>
        public string Model
        {
            get
            {
                return model;
            }
            set
            {
                model = value;
                try
                {
                    // A channel beyond the new model's count is reset to -1, and any exception
                    // from the lookup also resets it. The reset goes through the Channel setter,
                    // so outside SuspendUpdating one model change can raise ConnectionsChanged
                    // twice.
                    if (channel > ModuleDataDictionary[value].NumberOfChannels)
                    {
                        Channel = -1;
                    }
                }
                catch
                {
                    Channel = -1;
                }
                isConfigurationFilled = CheckConfigurationFilled();

                // see SystemID for comment
                if (!isUpdatingSuspended)
                {
                    if (ConnectionsChanged != null)
                    {
                        ConnectionsChanged(this, new EventArgs());
                    }
                    Invalidate();
                }
            }
        }
        public bool LockTransmission
        {
            get
            {
                return lockTransmission;
            }
            set
            {
                lockTransmission = value;
                // Unlike the configuration setters, this one ignores SuspendUpdating and does not
                // repaint.
                if (ConnectionsChanged != null)
                {
                    ConnectionsChanged(this, new EventArgs());
                }
            }
        }
        #endregion
        #region Serial communication and programming properties
        /// <summary>
        /// for Serial Communication Manager of programming station
        /// </summary>
        public string PortName
        {
            get
            {
                return portName;
            }
            set
            {
                portName = value;
            }
        }
        /// <summary>
        /// for Serial Communication Manager of programming station
        /// </summary>
        public int BaudRate
        {
            get
            {
                return baudRate;
            }
            set
            {
                baudRate = value;
            }
        }
        /// <summary>
        /// get and sets whether the configuration was sent to its associated device
        /// </summary>
        public bool WasConfigurationSent
        {
            get
            {
                return wasConfigurationSent;
            }
            set
            {
                wasConfigurationSent = value;
                Invalidate();
            }
        }
        #endregion
        #endregion
        
        #region Events
        /// <summary>
        /// triggered when some connection or identification property was changed
        /// - a plugin should subscribe to this event and if viable update connections
        /// </summary>
        public event EventHandler ConnectionsChanged;

        #endregion
        
        #region The way this class is made serializable
        public ModuleChunk(SerializationInfo info, StreamingContext ctxt)
            : this() // with this I am calling the parameterless constructor
        { // I cannot retieve anything before I call the other constructor because it will call the parameterless constructor and so it will overwrite everything loaded
            // Fields are assigned directly, so no setter validation, no ConnectionsChanged and no
            // model dictionary lookup happen while loading; the values come back exactly as
            // stored.
            systemID = (int)info.GetValue("this.SystemID", typeof(int));
            destinationID = (int)info.GetValue("this.DestinationID", typeof(int));
            uniqueID = (int)info.GetValue("this.UniqueID", typeof(int));
            channel = (int)info.GetValue("this.Channel", typeof(int));
            broadcastAddress = (int)info.GetValue("this.BroadcastAddress", typeof(int));
            model = (string)info.GetValue("this.Model", typeof(string));
            lockTransmission = (bool)info.GetValue("this.LockTransmission", typeof(bool));
            isSelected = (bool)info.GetValue("this.IsSelected", typeof(bool));
            descriptionLabelAlign = (LabelAlign)info.GetValue("this.DescriptionLabelAlign", typeof(LabelAlign));
            Location = (Point)info.GetValue("this.Location", typeof(Point));
            // Description goes through its setter so the label text, visibility and position are
            // updated. It follows Location and descriptionLabelAlign because the label position is
            // computed from Bounds and the alignment.
            Description = (string)info.GetValue("this.Description", typeof(string));
            portName = (string)info.GetValue("this.portName", typeof(string));
            baudRate = (int)info.GetValue("this.baudRate", typeof(int));
            wasConfigurationSent = (bool)info.GetValue("this.wasConfigurationSent", typeof(bool));
            // The filled flag is taken from the stream, not recomputed from the restored values.
            isConfigurationFilled = (bool)info.GetValue("this.isConfigurationFilled", typeof(bool));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Every key here must match the names read in the deserialization constructor;
            // renaming one breaks loading of previously serialized data.
            info.AddValue("this.SystemID", SystemID);
            info.AddValue("this.DestinationID", DestinationID);
            info.AddValue("this.UniqueID", UniqueID);
            info.AddValue("this.Channel", Channel);
            info.AddValue("this.BroadcastAddress", BroadcastAddress);
            info.AddValue("this.Model", Model);
            info.AddValue("this.LockTransmission", LockTransmission);
            info.AddValue("this.IsSelected", IsSelected);
            info.AddValue("this.Description", Description);
            info.AddValue("this.DescriptionLabelAlign", DescriptionLabelAlign);
            info.AddValue("this.Location", Location);
            info.AddValue("this.portName", portName);
            info.AddValue("this.baudRate", baudRate);
            info.AddValue("this.wasConfigurationSent", wasConfigurationSent);
            info.AddValue("this.isConfigurationFilled", isConfigurationFilled);
        }
        #endregion
        
        #region Events overrides
        /// <summary>
        /// updates description label location when this module is moved
        /// </summary>
        /// <param name="e">Arguments</param>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            labelDescription.Location = DescriptionLabel.GetLocationForLabel(labelDescription, Bounds, descriptionLabelAlign);
        }
		/// <summary>
		/// updates descritpion label when parent is changed
		/// </summary>
		/// <param name="e">Arguments</param>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// The description label is a sibling in the parent's Controls, not a child of this
			// control, so it has to be moved by hand. By now Parent already holds the new parent,
			// which is why the old one is kept in formerParent.
			if (formerParent != null)
			{
				formerParent.Controls.Remove(labelDescription);
			}
			if (Parent != null)
			{
				Parent.Controls.Add(labelDescription);
				labelDescription.BringToFront();
			}
			// Remembered so that the next parent change can take the label out of this parent.
			formerParent = Parent;
		}
        /// <summary>
        /// image rendering with a status indicator
        /// </summary>
        /// <param name="e">Arguments</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // draw image
            if (image != null)
            {
                e.Graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
            }

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // draw indicator of the connection making process
            switch (CheckConfiguration())
            {
                case ModuleChunkConfigurationStatus.Incomplete:
                    // The 8 by 8 marker sits 15 pixels in from the bottom-right corner; for a 64
                    // by 64 image it covers 49 to 57 on both axes. A Complete configuration draws
                    // no marker.
                    e.Graphics.FillRectangle(Brushes.Red, new Rectangle(new Point(Size - new Size(15, 15)), new Size(8, 8)));
                    e.Graphics.DrawRectangle(Pens.White, new Rectangle(new Point(Size - new Size(15, 15)), new Size(8, 8)));
                    break;
                case ModuleChunkConfigurationStatus.Partial:
                    e.Graphics.FillRectangle(Brushes.Orange, new Rectangle(new Point(Size - new Size(15, 15)), new Size(8, 8)));
                    e.Graphics.DrawRectangle(Pens.White, new Rectangle(new Point(Size - new Size(15, 15)), new Size(8, 8)));
                    break;
            }

            // draw more status indicator for programming stations (that was the configuration sent?)
            if (Parent is PanelWorkspace && (Parent as PanelWorkspace).ShowIfConfigurationWasSent)
            {
                // The tick or check icon is placed 4 pixels in from the bottom-right corner, and
                // only when the parent is a PanelWorkspace with ShowIfConfigurationWasSent on.
                if (wasConfigurationSent)
                {
                    Image image2 = Properties.Resources.tick;
                    e.Graphics.DrawImage(image2, new Rectangle(new Point(Width - image2.Width - 4, Height - image2.Height - 4), image2.Size));
                    image2.Dispose();
                }
                else
                {
                    Image image2 = Properties.Resources.check;
                    e.Graphics.DrawImage(image2, new Rectangle(new Point(Width - image2.Width - 4, Height - image2.Height - 4), image2.Size));
                    image2.Dispose();
                }
            }

            if (isSelected)
            {
                DrawBorder(e.Graphics);
            }
            if (isMouseOver)
            {
                DrawBorder(e.Graphics);
            }
        }
        /// <summary>
        /// sets that the mouse is over
        /// brings this control to front
        /// triggers paint to happen because isMouseOver was changed and when drawing there is border drawn when isMouseOver is true
        /// </summary>
        /// <param name="e">Arguments</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            isMouseOver = true;
            // The module comes to front first and its label second, so the label stays above the
            // module it belongs to.
            BringToFront();
            labelDescription.BringToFront();
            Invalidate();
            base.OnMouseEnter(e);
        }
		/// <summary>
		/// sets that the mouse is NOT over
		/// triggers paint to happen because isMouseOver was changed and when drawing there is border drawn when isMouseOver is true 
		/// </summary>
		/// <param name="e">Arguments</param>
		protected override void OnMouseLeave(EventArgs e)
		{
			isMouseOver = false;
			Invalidate();
			base.OnMouseLeave(e);
		}
        /// <summary>
        /// draws the border around the control (used when isMouseOver = true)
        /// </summary>
        /// <param name="g">a Graphics object where the border is drawn</param>
        private void DrawBorder(Graphics g)
        {
            LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(Width, Height), CONST.SelectionRectangleColor1, CONST.SelectionRectangleColor2);
            Region r = new Region(new Rectangle(0, 0, Width, Height));
            // The inner rectangle is cut out of the full bounds, leaving a frame
            // SelectionRectangleWidth pixels thick. With a width of 3 on a 64 by 64 control, the
            // hole is 58 by 58 at (3, 3).
            r.Exclude(new Rectangle(CONST.SelectionRectangleWidth, CONST.SelectionRectangleWidth, Width - 2 * CONST.SelectionRectangleWidth, Height - 2 * CONST.SelectionRectangleWidth));
            g.FillRegion(brush, r);
            brush.Dispose();
            r.Dispose();
        }
        #endregion

        #region Helper functions
        /// <summary>
        /// function checks if the configuration contains all needed properties to send to the device
        /// </summary>
        /// <returns></returns>
        private bool CheckConfigurationFilled()
        {
            // Only Complete counts as filled, so partial modules are neither linked by
            // CheckConnection nor given a programming sequence.
            if (CheckConfiguration() == ModuleChunkConfigurationStatus.Complete)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// this function determines whether this module chunk has filled all the needed properties to send to the device
        /// </summary>
        /// <returns></returns>
        private ModuleChunkConfigurationStatus CheckConfiguration()
        {
            // this is the vital part of the configuration
            if (SystemID != -1 &&
                BroadcastAddress != -1 &&
                Channel != -1 &&
                Model != ""
                )
            {
                // this part is vital only for conections
                if (DestinationID != -1 &&
                    UniqueID != -1
                    )
                {
                    return ModuleChunkConfigurationStatus.Complete;
                }
                else
                {
                    // Partial means system ID, broadcast address, channel and model are set, but
                    // destination or unique ID is still -1.
                    return ModuleChunkConfigurationStatus.Partial;
                }
            }

            return ModuleChunkConfigurationStatus.Incomplete;
        }
        /// <summary>
        /// from IConnectableWithArrow interface
        /// </summary>
        /// <param name="_target">another object with this interface</param>
        /// <returns>true if some connection is found</returns>
        public bool CheckConnectionOneWay(IConnectableWithArrow _target)
        {
            return false; // there are no one way connections in this class
        }
        /// <summary>
        /// from IConnectableWithArrow interface
        /// </summary>
        /// <param name="_target">another object with this interface</param>
        /// <param name="_type">type of the connection</param>
        /// <param name="_direction">direction of the connection</param>
        /// <returns>true if some connection is found</returns>
        public bool CheckConnectionOneWay(
            IConnectableWithArrow _target,
            out ConnectionArrowType _type,
            out ConnectionArrowDirection _direction
            )
        {
            _type = ConnectionArrowType.NONE;
            _direction = ConnectionArrowDirection.NONE;
            return false;
        }
        /// <summary>
        /// from IConnectableWithArrow interface
        /// </summary>
        /// <param name="_target">another object with this interface</param>
        /// <param name="_type">type of the connection</param>
        /// <param name="_direction">direction of the connection</param>
        /// <returns>true if some connection is found</returns>
        public bool CheckConnection(
            IConnectableWithArrow _target,
            out ConnectionArrowType _type,
            out ConnectionArrowDirection _direction
            )
        {
            // initialisation of data to be provided
            _type = ConnectionArrowType.NONE;
            // A connection exists only between two modules with Complete configuration, the same
            // system ID and channel, and models that CanConnectToModel accepts.
            _direction = ConnectionArrowDirection.NONE;

            // check type of the object provided with the parameter
            if (_target is ModuleChunk)
            {
                // initialize some helping variables
                ConnectionArrowType t1 = ConnectionArrowType.NONE;
                // t1 describes traffic from this module to the target, t2 traffic from the target
                // to this module.
                ConnectionArrowType t2 = ConnectionArrowType.NONE;
                ModuleChunk target = _target as ModuleChunk;

                // check path for connections down to targetit; down > direction forward
                if (!IsConfigurationFilled)
                {
                    return false;
                }
                if (!target.IsConfigurationFilled)
                {
                    return false;
                }

                // is the target in the same system and channel: SystemID matches and channel matches
                bool result = ModuleDataDictionary[model].CanConnectToModel(target.model);
                {
                    if (SystemID == target.SystemID && Channel == target.Channel)
                    {
                        if (result)
                        {
                            // Example: this DestinationID 7 and target UniqueID 7 give t1 NORMAL;
                            // if the target's BroadcastAddress is also 7, t1 becomes OTHER.
                            if (DestinationID == target.UniqueID)
                            {
                                t1 = ConnectionArrowType.NORMAL;
                            }

                            if (DestinationID == target.BroadcastAddress)
                            {
                                if (t1 == ConnectionArrowType.NORMAL)
                                {
                                    t1 = ConnectionArrowType.OTHER;
                                }
                                else
                                {
                                    t1 = ConnectionArrowType.BROADCAST;
                                }
                            }

                            if (UniqueID == target.DestinationID)
                            {
                                t2 = ConnectionArrowType.NORMAL;
                            }

                            if (BroadcastAddress == target.DestinationID)
                            {
                                if (t2 == ConnectionArrowType.NORMAL)
                                {
                                    t2 = ConnectionArrowType.OTHER;
                                }
                                else
                                {
                                    t2 = ConnectionArrowType.BROADCAST;
                                }
                            }
                        }
                    }
                }

                // check if lock transmission is enebled and clear the arrow direction if so
                if (lockTransmission)
                {
                    // A module with locked transmission only listens, so its sending side is
                    // cleared; if both modules are locked no arrow remains.
                    t1 = ConnectionArrowType.NONE;
                }

                if (target.LockTransmission)
                {
                    t2 = ConnectionArrowType.NONE;
                }

                // combine these results to produce the true relation between sender and recipient
                // data down > from - one directional link
                #region lengthy if
                if (t1 == ConnectionArrowType.NONE && t2 == ConnectionArrowType.NONE)
                {
                    // This chain turns the two sides into one arrow. Only t1 set gives FORWARD,
                    // only t2 gives BACKWARD, and both give BIDIRECTIONAL. A single side keeps its
                    // own type. With both sides, the type stays NORMAL for two normal sides, is
                    // BROADCAST when broadcast meets normal, and is OTHER for two broadcasts or
                    // whenever OTHER is involved.
                    _type = ConnectionArrowType.NONE;
                    _direction = ConnectionArrowDirection.NONE;
                }
                else if (t1 == ConnectionArrowType.NORMAL && t2 == ConnectionArrowType.NONE)
                {
                    _type = ConnectionArrowType.NORMAL;
                    _direction = ConnectionArrowDirection.FORWARD;
                }
                else if (t1 == ConnectionArrowType.BROADCAST && t2 == ConnectionArrowType.NONE)
                {
                    _type = ConnectionArrowType.BROADCAST;
                    _direction = ConnectionArrowDirection.FORWARD;
                }
                else if (t1 == ConnectionArrowType.OTHER && t2 == ConnectionArrowType.NONE)
                {
                    _type = ConnectionArrowType.OTHER;
                    _direction = ConnectionArrowDirection.FORWARD;
                }
                else if (t1 == ConnectionArrowType.NONE && t2 == ConnectionArrowType.NORMAL)
                {
                    _type = ConnectionArrowType.NORMAL;
                    _direction = ConnectionArrowDirection.BACKWARD;
                }
                // data up > to - one directional link
                else if (t1 == ConnectionArrowType.NORMAL && t2 == ConnectionArrowType.NORMAL)
                {
                    _type = ConnectionArrowType.NORMAL;
                    _direction = ConnectionArrowDirection.BIDIRECTIONAL;
                }
                else if (t1 == ConnectionArrowType.BROADCAST && t2 == ConnectionArrowType.NORMAL)
                {
                    _type = ConnectionArrowType.BROADCAST;
                    _direction = ConnectionArrowDirection.BIDIRECTIONAL;
                }
                else if (t1 == ConnectionArrowType.OTHER && t2 == ConnectionArrowType.NORMAL)
                {
                    _type = ConnectionArrowType.OTHER;
                    _direction = ConnectionArrowDirection.BIDIRECTIONAL;
                }
                else if (t1 == ConnectionArrowType.NONE && t2 == ConnectionArrowType.BROADCAST)
                {
                    _type = ConnectionArrowType.BROADCAST;
                    _direction = ConnectionArrowDirection.BACKWARD;
                }
                else if (t1 == ConnectionArrowType.NORMAL && t2 == ConnectionArrowType.BROADCAST)
                {
                    _type = ConnectionArrowType.BROADCAST;
                    _direction = ConnectionArrowDirection.BIDIRECTIONAL;
                }
                else if (t1 == ConnectionArrowType.BROADCAST && t2 == ConnectionArrowType.BROADCAST)
                {
                    _type = ConnectionArrowType.OTHER;
                    _direction = ConnectionArrowDirection.BIDIRECTIONAL;
                }
                else if (t1 == ConnectionArrowType.OTHER && t2 == ConnectionArrowType.BROADCAST)
                {
                    _type = ConnectionArrowType.OTHER;
                    _direction = ConnectionArrowDirection.BIDIRECTIONAL;
                }
                else if (t1 == ConnectionArrowType.NONE && t2 == ConnectionArrowType.OTHER)
                {
                    _type = ConnectionArrowType.OTHER;
                    _direction = ConnectionArrowDirection.BACKWARD;
                }
                else if (t1 == ConnectionArrowType.NORMAL && t2 == ConnectionArrowType.OTHER)
                {
                    _type = ConnectionArrowType.OTHER;
                    _direction = ConnectionArrowDirection.BIDIRECTIONAL;
                }
                else if (t1 == ConnectionArrowType.BROADCAST && t2 == ConnectionArrowType.OTHER)
                {
                    _type = ConnectionArrowType.OTHER;
                    _direction = ConnectionArrowDirection.BIDIRECTIONAL;
                }
                else if (t1 == ConnectionArrowType.OTHER && t2 == ConnectionArrowType.OTHER)
                {
                    _type = ConnectionArrowType.OTHER;
                    _direction = ConnectionArrowDirection.BIDIRECTIONAL;
                }
                // no link
                else
                {
                    _type = ConnectionArrowType.NONE;
                    _direction = ConnectionArrowDirection.NONE;
                }
                #endregion

                // this is indicator whether there is some connection or not and return value
                if (_type != ConnectionArrowType.NONE)
                {
                    return true;
                }
            }
            // or it is something else and check it with its routine
            else if (_target is CustomChunk)
            {
                // For a CustomChunk the check is delegated with this module as its target, so type
                // and direction are whatever that class reports from its side.
                _target.CheckConnection(this, out _type, out _direction);

                // this is indicator whether there is some connection or not and return value
                if (_type != ConnectionArrowType.NONE)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// from IConnectableWithArrow interface
        /// </summary>
        /// <param name="_target">another object with this interface</param>
        /// <returns>true if some connection is found</returns>
        public bool CheckConnection(IConnectableWithArrow _target)
        {
            //type and direction are thrown away
            ConnectionArrowDirection direction;
            ConnectionArrowType type;
            return CheckConnection(_target, out type, out direction);
        }

        private bool IsInRangeForByte(int _int)
        {
            // -1 is the unset marker, so the accepted range is -1 to 255 rather than 0 to 255.
            if (_int < -1)
            {
                return false;
            }
            else if (_int > 255)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Connection functions
        /// <summary>
        /// prevents the control to trigger ConnectionsChanged event while it is waiting for some other properties to change
        /// usefull when you need to separately many updates and each would trigger a redraw (flickering, not efficient)
        /// and so changinge two properties (channel followed by system) caused indirectly in event trigger that twice produced a message that channel is out of range
        /// SuspendUpdating is here to prevent such errors
        /// </summary>
        public void SuspendUpdating()
        {
            // The flag is a plain bool, not a counter, so with nested suspend and resume pairs the
            // first ResumeUpdating already re-enables updating.
            isUpdatingSuspended = true;
        }
        /// <summary>
        /// called after SuspendUpdating
        /// </summary>
        public void ResumeUpdating()
        {
            isUpdatingSuspended = false;
        }

        /// <summary>
        /// make the control to look if configuration can be done
        /// - make the connection for custom modules
        /// </summary>
        /// <param name="_target">Target module chunk</param>
        public void ConnectTo(ModuleChunk _target)
        {
            // data propagation for connecting
            SuspendUpdating();
            
            // The four setters run suspended so that only the single event after ResumeUpdating is
            // raised. DestinationID takes the target's UniqueID, which CheckConnection reads as a
            // NORMAL link from this module to the target.
            SystemID = _target.SystemID;
			DestinationID = _target.UniqueID;
			Model = _target.Model;
			Channel = _target.Channel;

			ResumeUpdating();

            // signalling it is updated, invoking redraw and actions taken aganst it
            if (ConnectionsChanged != null)
            {
                // Raised unconditionally, whether or not every value above was accepted.
                ConnectionsChanged(this, new EventArgs());
            }
            Invalidate();
        }

        /// <summary>
        /// from IConnectableWithArrow interface
        /// </summary>
        /// <param name="_target">target object with the same interface</param>
        public void AddConnection(IConnectableWithArrow _target)
        {
            ModuleChunk m = _target as ModuleChunk;
            if (m != null)
            {
                ConnectTo(m);
            }
            // For a CustomChunk the connection is created from its side, with this module passed
            // in.
            CustomChunk c = _target as CustomChunk;
            if (c != null)
            {
                c.AddConnection(this);
            }
        }

        /// <summary>
        /// from IConnectableWithArrow interface
        /// </summary>
        /// <param name="_target">target object with the same interface</param>
        public void RemoveConnection(IConnectableWithArrow _target)
        {
            if (_target != null)
            {
                // remove connection in other instance
                if (_target.CheckConnectionOneWay(this))
                {
                    // ModuleChunk.CheckConnectionOneWay always returns false, so two module chunks
                    // never call RemoveConnection on each other in a loop.
                    _target.RemoveConnection(this);
                }

                // signalling event when message was sent
                if (!isUpdatingSuspended && ConnectionsChanged != null)
                {
                    ConnectionsChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// from IConnectableWithArrow interface
        /// </summary>
        public void RemoveAllConnections(Control.ControlCollection allElements)
        {
            // Each RemoveConnection call can raise ConnectionsChanged, so the event may fire once
            // per connectable control in the collection.
            IConnectableWithArrow conn = null;
            foreach (Control control in allElements)
            {
                conn = control as IConnectableWithArrow;
                if (conn != null)
                {
                    RemoveConnection(conn);
                }
            }
        }
        #endregion

        #region Other important functions
        /// <summary>
        /// provides copy of this class all properties are copied - need for files operation, cuting and pasting is applied
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The clone is a new control with no parent and no event subscribers. PortName,
            // BaudRate and WasConfigurationSent are not copied and keep their defaults.
            ModuleChunk moduleChunk = new ModuleChunk();

            // add all configuration
            moduleChunk.SuspendUpdating();

            moduleChunk.UniqueID = UniqueID;
            moduleChunk.SystemID = SystemID;
            moduleChunk.DestinationID = DestinationID;
            moduleChunk.BroadcastAddress = BroadcastAddress;
            // Model is set before Channel because the Channel setter checks the value against the
            // model's channel count and would drop it with no model.
            moduleChunk.Model = Model;
            moduleChunk.Channel = Channel;
            moduleChunk.Image = Image;
            moduleChunk.IsSelected = IsSelected;
            moduleChunk.Description = Description;
            moduleChunk.DescriptionLabelAlign = DescriptionLabelAlign;
            // LockTransmission raises ConnectionsChanged even while updating is suspended; the
            // fresh clone has no subscribers yet.
            moduleChunk.LockTransmission = LockTransmission;
            moduleChunk.Location = Location; // used for restore last configuration operation

            moduleChunk.ResumeUpdating();

            return moduleChunk;
        }
        /// <summary>
        /// provides copy of the class but only configuration is copied - needed for restoration operation
        /// </summary>
        /// <returns>reference to the created module chunk</returns>
        public ModuleChunk ClonePart()
        {
            // Only the six configuration values are copied; image, label, location and selection
            // keep the constructor defaults.
            ModuleChunk moduleChunk = new ModuleChunk();

            // add all configuration
            moduleChunk.SuspendUpdating();

            moduleChunk.UniqueID = UniqueID;
            moduleChunk.SystemID = SystemID;
            moduleChunk.DestinationID = DestinationID;
            moduleChunk.BroadcastAddress = BroadcastAddress;
            // Same order as in Clone: the model has to exist before the channel is checked against
            // it.
            moduleChunk.Model = Model;
            moduleChunk.Channel = Channel;

            moduleChunk.ResumeUpdating();

            return moduleChunk;
        }
        /// <summary>
        /// obsolete function (used to remove references to modules chunks)
        /// </summary>
        public void CleanConnectionArray()
        {
        }
        /// <summary>
        /// compose a string for a progamming station to send all values in buffer to the programming stations (which will send it to the device
        /// </summary>
        /// <returns></returns>
        public string GenerateProgrammingSequence()
        {
            // check whether all values are filled in
            if (!CheckConfigurationFilled())
            {
                // An empty string means the configuration is not Complete, and there is nothing to
                // send.
                return "";
            }

            // add propper prefix
            StringBuilder sb = new StringBuilder();
            // After the prefix each value is written as "d", the memory address, a space, "d" and
            // the value, plus a trailing space. The order is fixed: channel, system ID, unique ID,
            // destination ID, broadcast address. A channel of 3, for example, ends its pair with
            // "d3 ". The model is not part of the sequence.
            sb.Append("aM #> ");

            // add operation codes for setting values for properties
            sb.AppendFormat("d{0} d{1} ", CONST.MemoryAddress.Channel, channel);
            sb.AppendFormat("d{0} d{1} ", CONST.MemoryAddress.SystemID, systemID);
            sb.AppendFormat("d{0} d{1} ", CONST.MemoryAddress.UniqueID, uniqueID);
            sb.AppendFormat("d{0} d{1} ", CONST.MemoryAddress.DestinationID, destinationID);
            sb.AppendFormat("d{0} d{1} ", CONST.MemoryAddress.BroadcastAddress, broadcastAddress);

            // close the sequence
            sb.Append("d255 #>");

            return sb.ToString();
        }
        /// <summary>
        /// parse buffer for the device (into local variables)
        /// </summary>
        /// <param name="configurationMemoryBuffer"></param>
        public void LoadDataFromConfigurationMemory(byte[] configurationMemoryBuffer)
        {
            Galnetia.ConfigurationMemory memory = new Galnetia.ConfigurationMemory();
            memory.LoadFromByteArray(configurationMemoryBuffer);

            // Model is applied first so the Channel setter can check the channel against it. Each
            // value goes through its setter, so out-of-range values are dropped, and each accepted
            // one raises ConnectionsChanged unless updating is suspended.
            Model = memory.GetDeviceModel();
            Channel = memory[CONST.MemoryAddress.Channel];
            SystemID = memory[CONST.MemoryAddress.SystemID];
            UniqueID = memory[CONST.MemoryAddress.UniqueID];
            BroadcastAddress = memory[CONST.MemoryAddress.BroadcastAddress];
            DestinationID = memory[CONST.MemoryAddress.DestinationID];
        }
        /// <summary>
        /// automaticaly used function that defines what happens when the control is double-clicked
        /// </summary>
        /// <param name="target">target object to connect to</param>
        public void ToggleConnection(IConnectableWithArrow target)
        {
            // Both the check and the add or remove work from this module's point of view; for two
            // module chunks, adding means copying the target's network values through ConnectTo.
            if (!CheckConnection(target))
            {
                AddConnection(target);
            }
            else
            {
                RemoveConnection(target);
            }
        }
        #endregion

        // [Explicit arrow implementations]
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

        #region Static methods
        /// <summary>
        /// Automatic assignment of unique IDs of operaitons in yellow boxes
        /// </summary>
        /// <param name="_allModules">all module chunks on the panel</param>
        /// <param name="_startingUID">starting unique ID</param>
        /// <param name="_unknownOnly">if true only units with ID = -1 will be affected</param>
        public static void AutoSetUniqueID(ModuleChunk[] _allModules, int _startingUID, bool _unknownOnly)
        {
            // copy selected modules
            ArrayList selected = new ArrayList();
            foreach (ModuleChunk m in _allModules)
            {
                if (m.IsSelected)
                {
                    selected.Add(m);
                }
            }

            while (selected.Count > 0)
            {
                int groupSystemID = (selected[0] as ModuleChunk).SystemID;
                int groupChannel = (selected[0] as ModuleChunk).Channel;
                string groupModel = (selected[0] as ModuleChunk).Model;
                ArrayList selectedInGroup = new ArrayList();
                ArrayList group = new ArrayList();
                foreach (ModuleChunk m in _allModules)
                {
                    if (m.SystemID == groupSystemID && m.Channel == groupChannel && m.Model == groupModel)
                    {
                        group.Add(m);
                        if (m.IsSelected)
                        {
                            selectedInGroup.Add(m);
                        }
                    }
                }

                bool[] usedUID = new bool[256];
                // Every module in "all" matches the keys of selected[0], including selected[0]
                // itself, so the selected list shrinks on every pass and the while loop ends. This
                // removal must stay ahead of the skip checks below, or a skipped group would be
                // picked again forever.
                foreach (ModuleChunk m in selectedInGroup)
                {
                    selected.Remove(m);
                }
                foreach (ModuleChunk m in group)
                {
                    // && binds tighter than ||, so this reads (unselected and has an ID) or
                    // (selected and has an ID and _unknownOnly). The ID of a selected module is
                    // reserved only when that module keeps it; otherwise it can be handed out
                    // again.
                    if ((!m.IsSelected) && (m.UniqueID >= 0) || (m.IsSelected && m.UniqueID >= 0) && _unknownOnly)
                    {
                        usedUID[m.UniqueID] = true;
                    }
                }

                // Groups with an unset system ID, channel or model are skipped after their members
                // have left the selected list, so those modules keep their IDs and stay selected.
                if (groupSystemID < 0) continue; // skip new modules
                if (groupChannel < 1) continue; // skip free models
                if (groupModel == "") continue; // skip free models

                // Example: if the group has unselected IDs 0 and 1, _startingUID is 0 and two
                // selected modules have ID -1, those two get 2 and 3.
                int nextID = _startingUID;
                // assign new unused ids
                foreach (ModuleChunk m in selectedInGroup)
                {
                    // check whether ID is within limit (ie. starting ID)
                    if (nextID >= usedUID.Length)
                    {
                        // This check runs before looking at whether the module needs an ID at all.
                        // Modules renumbered before the exception keep their new IDs; nothing is
                        // rolled back.
                        throw(new ArgumentOutOfRangeException("unique ID", "Unique ID is ouf of range"));
                    }
                    // increment ID untile it is usable in the network
                    while (usedUID[nextID])
                    {
                        nextID++;
                        if (nextID >= usedUID.Length)
                        {
                            throw(new ArgumentOutOfRangeException("unique ID", "Unique ID is out of range"));
                        }
                    }
                    // check whether existing ID shouldn't be overwrited
                    if (_unknownOnly)
                    {
                        if(m.UniqueID<0)
                        {
                            // assign next free unique ID
                            m.UniqueID = nextID; // maximum limit ensured by the previous while loop (internal error)
                            // Deselection marks the module as handled. Each UniqueID assignment
                            // here raises that module's ConnectionsChanged unless that module is
                            // suspended.
                            m.IsSelected = false;
                        }
                    }
                    else
                    {
                        // assign next free unique ID
                        m.UniqueID = nextID; // maximum limit ensured by the previous while loop (internal error)
                        m.IsSelected = false;
                    }

                    // nextID advances for every module in the group, including those that keep
                    // their ID when _unknownOnly is true, so each of them still uses up a number.
                    nextID++;
                }
            }

        }
        /// <summary>
        /// similar to AutoSetUniqueID
        /// function does not change the model
        /// </summary>
        /// <param name="allModules">all modules in panel</param>
        /// <param name="model">model of the device</param>
        /// <param name="channel"></param>
        /// <param name="startingSID"></param>
        /// <returns>returns the next free SID</returns>
        public static int GetNextFreeSystemID(ModuleChunk[] allModules, string model, int channel, int startingSID)
        {
            // copy all and create fields
            bool[] used = new bool[256];
            // Only modules with the same model and channel occupy system IDs; unset IDs (-1)
            // occupy nothing. startingSID must be 0 or more, and from 256 upward the search is
            // empty and NoFreeIDException is thrown.
            foreach (ModuleChunk mc in allModules)
            {
                if (mc.Model == model && mc.Channel == channel)
                {
                    if (mc.SystemID >= 0)
                    {
                        used[mc.SystemID] = true;
                    }
                }
            }

            // get next free SID
            for (int i = startingSID; i < used.Length; i++)
            {
                // Example: with IDs 0, 1 and 3 in use, startingSID 0 returns 2 and startingSID 3
                // returns 4.
                if (!used[i])
                {
                    return i;
                }
            }

            throw(new NoFreeIDException(string.Format("No free system ID for channel {0} and model {1} with starting system ID {2}", channel, model, startingSID)));
        }
        /// <summary>
        /// similar to GetNextFreeSystemID
        /// </summary>
        /// <param name="allModules"></param>
        /// <param name="model"></param>
        /// <param name="channel"></param>
        /// <returns></returns>
        public static bool[] GetFreeSystemIDs(ModuleChunk[] allModules, string model, int channel)
        {
            // copy all and create fields
            bool[] used = new bool[256];
            // Here true means free, despite the array's name: every slot starts free, and the
            // system IDs held by matching modules are set to false. The result has 256 entries
            // indexed by system ID.
            for (int i = 0; i < used.Length; i++)
            {
                used[i] = true;
            }
            foreach (ModuleChunk mc in allModules)
            {
                if (mc.Model == model && mc.Channel == channel)
                {
                    if (mc.SystemID >= 0)
                    {
                        used[mc.SystemID] = false;
                    }
                }
            }

            return used;
        }
        /// <summary>
        /// similar to GetNextFreeSystemID
        /// function does not change the model
        /// </summary>
        /// <param name="allModules">all modules in panel</param>
        /// <param name="model">model of the device</param>
        /// <param name="systemID"></param>
        /// <param name="numberOfChannels"></param>
        /// <returns>all free channels</returns>
        public static bool[] GetFreeChannels(ModuleChunk[] allModules, string model, int systemID, int numberOfChannels)
        {
            // copy all and create fields
            bool[] used = new bool[numberOfChannels + 1];
            // The result has numberOfChannels + 1 entries indexed directly by channel, and true
            // means free. Example: 4 channels with channel 2 taken gives false, true, false, true,
            // true.
            for (int i = 0; i < used.Length; i++)
            {
                used[i] = true; // from 1 to max but indication of zero is meaningfull too             
            }
            foreach (ModuleChunk mc in allModules)
            {
                // Every channel held by a matching module must be at most numberOfChannels,
                // otherwise the index falls outside the array.
                if (mc.Model == model && mc.SystemID == systemID && mc.Channel >= 1)
                {
                    used[mc.Channel] = false;
                }
            }
            // Index 0 is not a channel and is always reported as taken.
            used[0] = false; // not in return

            return used;
        }
        /// <summary>
        /// extracts chunks from the array of objects
        /// </summary>
        /// <param name="objects"></param>
        /// <returns></returns>
        public static ModuleChunk[] Extract(IEnumerable<object> objects)
        {
            // Items that are not a ModuleChunk, including nulls, are skipped; the order of the
            // rest is kept.
            List<ModuleChunk> list = new List<ModuleChunk>();
            ModuleChunk mc;
            foreach (object obj in objects)
            {
                mc = obj as ModuleChunk;
                if (mc != null)
                {
                    list.Add(mc);
                }
            }

            return list.ToArray();
        }
        /// <summary>
        /// similar to GetNextFreeSystemID; it is used to find a new channel
        /// </summary>
        /// <param name="allModules"></param>
        /// <param name="model"></param>
        /// <param name="systemID"></param>
        /// <param name="startingChannel"></param>
        /// <returns></returns>
        public static int GetNextFreeChannel(ModuleChunk[] allModules, string model, int systemID, int startingChannel, int numberOfChannels)
        {
            // copy all and create fields
            bool[] used = new bool[257];
            // 257 slots cover every channel up to 256, more than the Channel setter allows, so
            // marking used channels cannot overflow.
            foreach (ModuleChunk mc in allModules)
            {
                if (mc.Model == model && mc.SystemID == systemID)
                {
                    if (mc.Channel >= 1)
                    {
                        used[mc.Channel] = true;
                    }
                }
            }
            // Channels start at 1, so lower starting values are raised to 1; the exception message
            // then reports the raised value.
            if (startingChannel < 1)
            {
                startingChannel = 1;
            }

            // get next free channel
            for (int i = startingChannel; i < numberOfChannels + 1; i++)
            {
                // The search ends at numberOfChannels inclusive, which must not exceed 256 to stay
                // inside the array. Example: with channels 1 and 2 taken, 4 channels and start 1,
                // the result is 3.
                if (!used[i])
                {
                    return i;
                }
            }

            throw(new NoFreeIDException(string.Format("No free channel for system ID {0} and model {1} with starting channel {2}", systemID, model, startingChannel)));
        }
        /// <summary>
        /// Return true when model, channel, and systemID is the same for both modules - this also mean that they are in the same network
        /// </summary>
        /// <param name="mc1">disitant module</param>
        /// <param name="mc2">source module</param>
        /// <returns>whether this module chunks are in the same system and channel and have same unknown deviceID and destination id is the same</returns>
        public static bool InTheSameSystem(ModuleChunk mc1, ModuleChunk mc2)
        {
            // test whether the model, channel and systemID is filled in both modules and whether model is defined
            if (mc1.Model == "" || mc1.Channel < 1 || mc1.SystemID < 0)
            {
                // Modules with unset values never count as the same system, even when both are
                // unset in the same way.
                return false;
            }
            if (mc2.Model == "" || mc2.Channel < 1 || mc2.SystemID < 0)
            {
                return false;
            }

            // return the result
            if (mc1.Model == mc2.Model && mc1.SystemID == mc2.SystemID && mc1.Channel == mc2.Channel)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Separator class
        /// <summary>
        /// separates module chunks by channel and system ID
        /// </summary>
        public class Separator : IEnumerable<ModuleChunk[]>
        {
            // variables
            private ModuleChunk[] chunks;
            private List<ModuleChunk[]> separatedList = new List<ModuleChunk[]>();
            /// <summary>
            /// Invalid groups are dropped unless a constructor passes false.
            /// </summary>
            private bool omitInvalid = true;

            // constructors
            public Separator(ModuleChunk[] moduleChunks)
            {
                this.chunks = moduleChunks;
                Separate();
            }
            public Separator(ModuleChunk[] moduleChunks, bool omitInvalid)
            {
                this.omitInvalid = omitInvalid;
                this.chunks = moduleChunks;
                Separate();
            }
            public Separator(object[] objects)
            {
                // Objects that are not a ModuleChunk are ignored, as in Extract.
                ModuleChunk m;
                List<ModuleChunk> temp = new List<ModuleChunk>();
                foreach (object obj in objects)
                {
                    m = obj as ModuleChunk;
                    if (m != null)
                    {
                        temp.Add(m);
                    }
                }
                this.chunks = temp.ToArray();
                Separate();
            }
            public Separator(object[] objects, bool omitInvalid)
            {
                this.omitInvalid = omitInvalid;
                ModuleChunk m;
                List<ModuleChunk> temp = new List<ModuleChunk>();
                foreach (object obj in objects)
                {
                    m = obj as ModuleChunk;
                    if (m != null)
                    {
                        temp.Add(m);
                    }
                }
                this.chunks = temp.ToArray();
                Separate();
            }

            /// <summary>
            /// separate submodule chunks from the provided array
            /// </summary>
            private void Separate()
            {
                // copy list
                List<ModuleChunk> local = new List<ModuleChunk>(chunks);

                List<ModuleChunk> result = new List<ModuleChunk>();
                int sid;
                int channel;
                string model;
                // Grouping is by model, channel and system ID. The first remaining module always
                // matches its own keys, so each pass removes at least one module and the loop
                // ends. Groups come out in the order of their first member.
                while (local.Count > 0)
                {
                    // take first one - this one is currently tested
                    channel = local[0].Channel;
                    sid = local[0].SystemID;
                    model = local[0].Model;

                    // result is reused for every group; the ToArray call below copies it, so Clear
                    // does not affect groups already stored.
                    result.Clear();
                    if (local.Count > 0)
                    {
                        foreach (ModuleChunk m in local)
                        {
                            if (m.Model == model && m.Channel == channel && m.SystemID == sid)
                            {
                                result.Add(m);
                            }
                        }
                    }

                    // remove found ones from the local (original) list
                    foreach (ModuleChunk m in result)
                    {
                        // Removal happens before the validity check, so modules of dropped groups
                        // are not visited again.
                        local.Remove(m);
                    }

                    if (omitInvalid)
                    {
                        // Invalid groups have a channel below 1, a negative system ID or an empty
                        // model; their modules leave the work list but appear in no group.
                        if (channel < 1 || sid < 0 || model == string.Empty)
                        {
                            continue; // skip invalids
                        }
                    }

                    // add to the list
                    separatedList.Add(result.ToArray());
                }
            }

            #region IEnumerable<List<ModuleChunk>> Members
            /// <summary>
            /// Enumeration yields the groups built once in the constructor; later changes to the
            /// modules do not regroup them.
            /// </summary>
            IEnumerator<ModuleChunk[]> IEnumerable<ModuleChunk[]>.GetEnumerator()
            {
                foreach (ModuleChunk[] mca in separatedList)
                {
                    yield return mca;
                }
            }

            #endregion

            #region IEnumerable Members
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<ModuleChunk[]>)this).GetEnumerator();
            }
            #endregion
        }
        #endregion
    }
}
