/*
 * Draws a bar chart with several layers inside a WinForms control: each layer holds one float per
 * bar, and values between Minimum and Maximum map linearly onto the control's height. Setters
 * store state and, while AutoRedraw is true, call Invalidate. The Paint handler then draws the
 * grid, the cached bar rectangles, the cursor crosshair and the threshold line. Rectangles are
 * cached in rectanglesToDraw and rebuilt whenever the value-to-pixel scale or the slot width
 * changes (resize, Minimum, Maximum, style, marker height, layer width), while set_Item rebuilds
 * only its own rectangle. CreateArrays reallocates and resets every per-layer array and every
 * value, so setting NumberOfBars, NumberOfLayers or DefRelativeBarWidth discards earlier per-layer
 * settings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Galnetia
{
    /// <summary>
    /// FULL_BAR is 0, so it is the default value of a new DravaRiaBarStyle element.
    /// </summary>
    public enum DravaRiaBarStyle
    {
        /// <summary>
        /// MARKER draws a rectangle MarkerHeight pixels tall, centred on the value's position,
        /// instead of a bar rising from the bottom edge.
        /// </summary>
        MARKER = 1,
        /// <summary>
        /// FULL_BAR bars rise from the bottom edge, which stands for Minimum and not for zero, up
        /// to the value's height.
        /// </summary>
        FULL_BAR = 0
    }

    /// <summary>
    /// Shared signature for both cursor events; the arguments carry the cursor indices and the
    /// value array.
    /// </summary>
    public delegate void OnCursorChangedEventHandler(object sender, OnCursorChangedEventArgs e);

    public class DravaRiaControl : UserControl
    {

        /// <summary>
        /// Raised by the CursorBarIndex and CursorLayerIndex setters on every assignment, even when
        /// the index does not change.
        /// </summary>
        public event OnCursorChangedEventHandler OnCursorPositionChanged;
        /// <summary>
        /// Raised by set_Item whenever the written bar equals the cursor bar, whatever the layer,
        /// so Fill and CreateArrays raise it once per layer for that bar.
        /// </summary>
        public event OnCursorChangedEventHandler OnCursorValueChanged;

        /// <summary>
        /// AutoRedraw stays false while the defaults are applied, so the many setters below do not
        /// each invalidate.
        /// </summary>
        public DravaRiaControl()
        {
            InitializeComponent();

            this.AutoRedraw = false;
            this.ShowGrid = true;
            this.ShowGridOnTop = false;
            this.ShowCursor = false;     
       
            // NumberOfLayers is still 0 at this point, so the per-layer arrays are first built
            // with zero length; the setter also computes horizontalSpacing from the current Width.
            this.NumberOfBars = 10;
            this.NumberOfLayers = 2;

            
            // Values filled so far used a range of 0 to 0; the CreateArrays call made by
            // DefRelativeBarWidth below refills them inside this range.
            this.Maximum = 100;
            this.Minimum = -100;

            this.DefColorFill = Color.LightBlue;
            this.DefColorBorder = Color.Black;
            this.DefColorThreshold = Color.MediumBlue;
            // DefRelativeBarWidth comes after the default colours, because its CreateArrays
            // copies them into every layer.
            this.DefRelativeBarWidth = 70;
            
            this.ThresholdLineColor = Color.Red;
            this.GridColor = Color.Silver;
            this.CursorColor = Color.GreenYellow;

            this.GridStyle = DashStyle.Dash;
            this.CursorStyle = DashStyle.Dash;

            this.HorizontalGridSpacingB = 2;
            this.VerticalGridFirstValue = this.Minimum;
            // (100 - -100) / 10 gives 20, so horizontal grid lines fall every 20 units, ten steps
            // over the range.
            this.VerticalGridSpacing = (this.Maximum - this.Minimum) / 10;

            this.ShowThresholdLine = false;
            
            // Turning AutoRedraw on here issues one Invalidate that covers all the defaults above.
            this.AutoRedraw = true;
        }

        #region "PUBLIC_PROPERTIES"

        /// <summary>
        /// While false, setters update state and caches but do not repaint; setting it to true
        /// invalidates once, so callers can batch many changes.
        /// </summary>
        public bool AutoRedraw
        {
            get { return autoRedraw; }
            set { 
                autoRedraw = value; 
                if(AutoRedraw == true) this.Invalidate();
            }
        }

        public bool ShowThresholdLine
        {
            get { return showThresholdLine; }
            set
            {
                showThresholdLine = value;
                if (AutoRedraw == true) this.Invalidate();
            }
        }

        public bool ShowGrid
        {
            get { return showGrid; }
            set
            {
                showGrid = value;
                if (AutoRedraw == true) this.Invalidate();
            }
        }

        public bool ShowGridOnTop
        {
            get { return showGridOnTop; }
            set
            {
                showGridOnTop = value;
                if (AutoRedraw == true) this.Invalidate();
            }
        }

        public bool ShowCursor
        {
            get { return showCursor; }
            set
            {
                showCursor = value;
                if (AutoRedraw == true) this.Invalidate();
            }
        }

        /// <summary>
        /// Negative values are ignored. DimensionsChanged runs before CreateArrays because the
        /// rectangles built inside CreateArrays use horizontalSpacing. Any change resets all values
        /// and per-layer settings to their defaults.
        /// </summary>
        public int NumberOfBars
        {
            get { return numberOfBars; }
            set
            {
                if (value >= 0)
                {
                    numberOfBars = value;
                    DimensionsChanged();
                    CreateArrays();

                    if (AutoRedraw == true) this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Negative values are ignored. Bar spacing does not depend on layers, so only CreateArrays
        /// runs, which resets every layer's colours, width, style, visibility, threshold flag and
        /// values.
        /// </summary>
        public int NumberOfLayers
        {
            get { return numberOfLayers; } 
            set
            {
                if (value >= 0)
                {
                    numberOfLayers = value;
                    CreateArrays();

                    if (AutoRedraw == true) this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Accepts 0 to 100 percent of a bar slot and ignores other values. The new default only
        /// reaches layers through CreateArrays, so this setter rebuilds every per-layer array and
        /// discards custom values and colours.
        /// </summary>
        public int DefRelativeBarWidth
        {
            get { return defRelativeBarWidth; }
            set { 
                if(value >= 0 && value <= 100)
                {
                    defRelativeBarWidth = value;
                    CreateArrays();

                    if (AutoRedraw == true) this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Values below 1 are ignored; DrawGrid steps its vertical lines by this many bar slots.
        /// </summary>
        public int HorizontalGridSpacingB
        {
            get { return horizontalGridSpacingB; }
            set { 
                if(value >= 1)
                {
                    horizontalGridSpacingB = value;

                    if (AutoRedraw == true) this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Values below 1 are ignored. The field starts at 0 because the constructor never sets it,
        /// so MARKER rectangles have zero height until this is assigned.
        /// </summary>
        public int MarkerHeight
        {
            get { return markerHeight; }
            set
            {
                if (value >= 1)
                {
                    markerHeight = value;
                    // Marker rectangles take their height from here.
                    CalculateAllRectangles();

                    if (AutoRedraw == true) this.Invalidate();
                }
            }
        }

        /// <summary>
        /// The value is stored without a range check; Paint draws the cursor only when the bar
        /// index is inside 0 to NumberOfBars-1. The event reports the current layer together with
        /// the new bar.
        /// </summary>
        public int CursorBarIndex
        {
            get { return cursorBarIndex; }
            set
            {      
                cursorBarIndex = value;
                if (OnCursorPositionChanged != null)
                    OnCursorPositionChanged(this, new OnCursorChangedEventArgs(  cursorLayerIndex, 
                                                                    value, 
                                                                    this.value
                                                                    )   );

                if (AutoRedraw == true) this.Invalidate();
            }
        }

        /// <summary>
        /// Stored as given; Paint draws the cursor only while this index is below NumberOfLayers.
        /// </summary>
        public int CursorLayerIndex
        {
            get { return cursorLayerIndex; }
            set
            {
                cursorLayerIndex = value;
                if (OnCursorPositionChanged != null)
                    OnCursorPositionChanged(this, new OnCursorChangedEventArgs( value, 
                                                                     cursorBarIndex, 
                                                                     this.value
                                                                     ));

                if (AutoRedraw == true) this.Invalidate();
            }
        }

        public float VerticalGridFirstValue
        {
            get { return verticalGridFirstValue; }
            set { 
                verticalGridFirstValue = value;

                if (AutoRedraw == true) this.Invalidate();
            }
        }   

        /// <summary>
        /// Returns a distance in pixels above the bottom edge, not a client y coordinate; subtract
        /// it from Height to get one.
        /// </summary>
        public float VerticalGridFirstValueY
        {
            get { return this.GetHeightForValue(verticalGridFirstValue); }
        }

        public float VerticalGridSpacing
        {
            get { return verticalGridSpacing; }
            set { 
                verticalGridSpacing = value;

                if (AutoRedraw == true) this.Invalidate();
            }
        }

        public float VerticalGridSpacingY
        {
            // Adding minimum cancels the subtraction inside GetHeightForValue, which leaves the
            // pixel height of one grid step: Height 200, range -100..100 and spacing 20 give 20
            // px.
            get { return this.GetHeightForValue(verticalGridSpacing + minimum); }
        }

        public float FirstBarOnGridLineCenterX
        {
            // Centre x of bar index HorizontalGridSpacingB-1, the first bar that carries a
            // vertical grid line.
            get { return this.horizontalGridSpacingB * this.horizontalSpacing - this.horizontalSpacing / 2; }
        }

        public float FirstBarCenterX
        {
            // Centre x of bar 0, half a slot in from the left edge.
            get { return this.horizontalSpacing / 2; }
        }

        /// <summary>
        /// In layers with thresholds enabled, bars whose value is at or above this level are
        /// painted in the threshold colour.
        /// </summary>
        public float ThresholdLevel
        {
            get { return thresholdLevel; }
            set { 
                thresholdLevel = value; 

                if (AutoRedraw == true) this.Invalidate();
            }
        }

        /// <summary>
        /// Values above Maximum are rejected, so to move the range upward past the current maximum,
        /// set Maximum first: going from -100..100 to 200..300 fails if Minimum is set to 200
        /// before Maximum. All rectangles are rebuilt because the value-to-pixel scale changed.
        /// </summary>
        public float Minimum
        {
            get { return minimum; }
            set { 
                if(value <= this.Maximum)
                {
                    minimum = value;
                    CalculateAllRectangles();

                    if (AutoRedraw == true) this.Invalidate();
                }
            }
        }     

        /// <summary>
        /// Values below Minimum are rejected; equal limits are accepted.
        /// </summary>
        public float Maximum
        {
            get { return maximum; }
            set { 
                if(value >= this.Minimum)
                {
                    maximum = value;
                    CalculateAllRectangles();

                    if (AutoRedraw == true) this.Invalidate();
                }

            }
        }

        public Color ThresholdLineColor
        {
            get { return thresholdLineColor; }
            set { 
                thresholdLineColor = value;

                if (AutoRedraw == true) this.Invalidate();
            }
        }   

        public Color GridColor
        {
            get { return gridColor; }
            set { 
                gridColor = value;

                if (AutoRedraw == true) this.Invalidate();
            }
        }

        public Color CursorColor
        {
            get { return cursorColor; }
            set { 
                cursorColor = value;

                if (AutoRedraw == true) this.Invalidate();
            }
        }

        /// <summary>
        /// This colour is copied into the per-layer colour arrays only by CreateArrays, so changing
        /// it does not recolour existing layers until NumberOfBars, NumberOfLayers or
        /// DefRelativeBarWidth is set.
        /// </summary>
        public Color DefColorFill
        {
            get { return this.defColorFill; }
            set
            {
                this.defColorFill = value;

                if (AutoRedraw == true) this.Invalidate();
            }
        }

        /// <summary>
        /// Like DefColorFill, this reaches the layers only at the next CreateArrays.
        /// </summary>
        public Color DefColorBorder
        {
            get { return this.defColorBorder; }
            set
            {
                this.defColorBorder = value;

                if (AutoRedraw == true) this.Invalidate();
            }
        }

        /// <summary>
        /// Like DefColorFill, this reaches the layers only at the next CreateArrays.
        /// </summary>
        public Color DefColorThreshold
        {
            get { return this.defColorThreshold; }
            set
            {
                this.defColorThreshold = value;

                if (AutoRedraw == true) this.Invalidate();
            }
        }

        public DashStyle GridStyle
        {
            get { return gridStyle; }
            set { 
                gridStyle = value;

                if (AutoRedraw == true) this.Invalidate();
            }
        }

        public DashStyle CursorStyle
        {
            get { return cursorStyle; }
            set { 
                cursorStyle = value;

                if (AutoRedraw == true) this.Invalidate();
            }
        }

        public DashStyle ThresholdLineStyle
        {
            get { return thresholdLineStyle; }
            set { 
                thresholdLineStyle = value;

                if (AutoRedraw == true) this.Invalidate();
            }
        }

        #region "INDEXED_PROPERTIES"
        /// <summary>
        /// The per-layer accessors index arrays sized by NumberOfLayers, so a layer outside 0 to
        /// NumberOfLayers-1 throws IndexOutOfRangeException.
        /// </summary>
        public bool get_Visible(int _layer)
        {
            return this.visible[_layer];
        }
        public void set_Visible(int _layer, bool _arg)
        {
            this.visible[_layer] = _arg;

            if (AutoRedraw == true) this.Invalidate();
        }

        public bool get_ThresholdEnable(int _layer)
        {
            return this.thresholdEnable[_layer];
        }
        /// <summary>
        /// Enabling this on any visible layer that has bars also makes Paint draw the threshold
        /// line.
        /// </summary>
        public void set_ThresholdEnable(int _layer, bool _arg)
        {
            this.thresholdEnable[_layer] = _arg;

            if (AutoRedraw == true) this.Invalidate();
        }

        public int get_RelativeBarWidth(int _layer)
        {
            return this.relativeBarWidth[_layer];
        }
        /// <summary>
        /// The value is a percentage of a bar slot and is stored as given; every rectangle is
        /// recalculated, not only this layer's.
        /// </summary>
        public void set_RelativeBarWidth(int _layer, int _arg)
        {
            this.relativeBarWidth[_layer] = _arg;

            this.DimensionsChanged();
            this.CalculateAllRectangles();

            if (AutoRedraw == true) this.Invalidate();
        }

        public float get_Item(int _layer, int _bar_index)
        {
            return this.value[_layer, _bar_index];
        }
        /// <summary>
        /// Stores the value and rebuilds only this bar's rectangle, which is why changes to the
        /// scale or slot width need CalculateAllRectangles separately.
        /// </summary>
        public void set_Item(int _layer, int _bar_index, float _arg)
        {
            this.value[_layer, _bar_index] = _arg;

            this.rectanglesToDraw[_layer, _bar_index] = this.GetRectangleForBar(_layer, _bar_index, _arg);

            if (_bar_index == this.cursorBarIndex)
            {
                // Handlers receive the control's live value array, not just the changed value.
                if (OnCursorValueChanged != null)
                    OnCursorValueChanged(this, new OnCursorChangedEventArgs(  this.cursorLayerIndex,
                                                                   this.cursorBarIndex,
                                                                   this.value
                                                                   ));
            }

            if (AutoRedraw == true) this.Invalidate();
        }

        public Color get_ColorBorder(int _layer)
        {
            return this.colorBorder[_layer];
        }
        public void set_ColorBorder(int _layer, Color _arg)
        {
            this.colorBorder[_layer] = _arg;

            if (AutoRedraw == true) this.Invalidate();
        }

        public Color get_ColorFill(int _layer)
        {
            return this.colorFill[_layer];
        }
        public void set_ColorFill(int _layer, Color _arg)
        {
            this.colorFill[_layer] = _arg;

            if (AutoRedraw == true) this.Invalidate();
        }

        public Color get_ColorThreshold(int _layer)
        {
            return this.colorThreshold[_layer];
        }
        public void set_ColorThreshold(int _layer, Color _arg)
        {
            this.colorThreshold[_layer] = _arg;

            if (AutoRedraw == true) this.Invalidate();
        }

        /// <summary>
        /// IndexerName exposes this indexer as BarStyle to languages that use named indexed
        /// properties; in C# it is used as control[layer].
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("BarStyle")]
        public DravaRiaBarStyle this[int _layer]
        {
            get { return this.barStyle[_layer]; }
            set
            {
                // Marker and full bars have different geometry, so every cached rectangle must
                // follow the new style.
                this.barStyle[_layer] = value;
                // The cached rectangles take the new shape.
                this.CalculateAllRectangles();

                if (AutoRedraw == true) this.Invalidate();
            }
        }       

        #endregion
        #endregion

        #region "PRIVATE_PROPERTIES"

        private System.ComponentModel.Container components = null;

        private bool[] visible;
        private bool[] thresholdEnable;
        private int[] relativeBarWidth; // in percent

        private bool autoRedraw;

        // grid
        private bool showGrid;
        private bool showGridOnTop;
        private bool showThresholdLine;
        private bool showCursor;

        private int numberOfBars;
        private int numberOfLayers;
        private int horizontalGridSpacingB;
        private int markerHeight;

        private int cursorBarIndex;
        private int cursorLayerIndex;

        private float minimum; // Value corresponding to bar earth.
        private float maximum; // Value corresponding to bar height limit.

        private float horizontalSpacing; // Same for all layers.
        private float verticalGridFirstValue;
        private float verticalGridSpacing; // Vertical distance between grid lines;
        private float thresholdLevel;

        private float[,] value; // array storing actual value of each bar in each layer
        /// <summary>
        /// Cached client-area rectangle for each [layer, bar], kept the same shape as value and
        /// read directly by Paint.
        /// </summary>
        private RectangleF[,] rectanglesToDraw;

        private Color[] colorFill;
        private Color[] colorBorder;
        private Color[] colorThreshold;
        private Color thresholdLineColor;
        private Color gridColor;
        private Color cursorColor;
        private DravaRiaBarStyle[] barStyle;

        private Color defColorFill;
        private Color defColorBorder;
        private Color defColorThreshold;
        private int defRelativeBarWidth;

        private DashStyle gridStyle;
        private DashStyle cursorStyle;
        private DashStyle thresholdLineStyle;

        #endregion

        #region "COMPONENTS_DESIGNER_CODE"
        /// <summary>
        /// The finally block makes sure the base control is disposed even if disposing the
        /// component container throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Turns on double buffering and wires the Resize and Paint handlers, where all
        /// recalculation on resize and all drawing happen.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DravaRiaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "DravaRiaControl";
            this.Resize += new System.EventHandler(DravaRiaControl_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(DravaRiaControl_Paint);
            this.ResumeLayout(false);

        }
        #endregion

        #region "METHODS"

        /// <summary>
        /// Reallocates every per-layer array at NumberOfLayers and resets it: colours and width
        /// come from the defaults, all layers become visible, thresholds are turned off and the
        /// style is FULL_BAR. The value and rectangle grids are sized layers by bars, and nothing
        /// from the previous arrays is kept.
        /// </summary>
        private void CreateArrays()
        {
            this.colorFill = new Color[this.NumberOfLayers];
            
            for (int i = 0; i < this.NumberOfLayers; ++i) 
                this.colorFill[i] = this.DefColorFill;

            this.colorBorder = new Color[this.NumberOfLayers];

            for (int i = 0; i < this.NumberOfLayers; ++i) 
                this.colorBorder[i] = this.DefColorBorder;

            this.colorThreshold = new Color[this.NumberOfLayers];
            
            for (int i = 0; i < this.NumberOfLayers; ++i) 
                this.colorThreshold[i] = this.DefColorThreshold;

            // visible default - true
            this.visible = new bool[this.NumberOfLayers];         

            for (int i = 0; i < this.NumberOfLayers; ++i) 
                this.visible[i] = true;

            this.thresholdEnable = new bool[this.NumberOfLayers];

            for (int i = 0; i < this.NumberOfLayers; ++i) 
                this.thresholdEnable[i] = false;

            this.relativeBarWidth = new int[this.NumberOfLayers];

            for (int i = 0; i < this.NumberOfLayers; ++i) 
                this.relativeBarWidth[i] = this.DefRelativeBarWidth;

            this.barStyle = new DravaRiaBarStyle[this.NumberOfLayers];

            for (int i = 0; i < this.NumberOfLayers; ++i) 
                this.barStyle[i] = DravaRiaBarStyle.FULL_BAR;

            // recalculations

            this.rectanglesToDraw = new RectangleF[this.NumberOfLayers, this.NumberOfBars];
            // Both grids are allocated before the fill loop because set_Item writes into each of
            // them.
            this.value = new float[this.NumberOfLayers, this.NumberOfBars];
            
            // fill bars with evenly spaced default values
            for (int i = 0; i < this.NumberOfLayers; ++i)
            {
                for (int j = 0; j < this.NumberOfBars; ++j)
                {
                    // Layer i gets (Maximum-Minimum)*(i+1)/(NumberOfLayers+1)+Minimum, which
                    // spaces the layers evenly inside the range: with -100..100 and two layers,
                    // layer 0 holds about -33.3 and layer 1 about 33.3. Writing through set_Item
                    // builds each rectangle and raises the value event for the cursor bar.
                    this.set_Item(i,j,(this.Maximum - this.Minimum)*(i+1)/(this.NumberOfLayers+1) + this.Minimum);
                }
            }
            
        }

        /// <summary>
        /// Pixels above the bottom edge for a value, linear across the range: Height 200 with
        /// -100..100 maps 0 to 100 and 50 to 150. Values outside the range give heights below 0 or
        /// above Height.
        /// </summary>
        private float GetHeightForValue(float _value)
        {
            return (this.Height / (this.maximum - this.minimum)) * (_value - this.minimum);
        }

        /// <summary>
        /// Truncates x divided by the slot width, so it returns the slot that contains x rather
        /// than the closest centre: with a 50 px slot, x 120 gives 2.
        /// </summary>
        public int GetNearestBarIndex(int _x)
        {
            return (int)(_x / this.horizontalSpacing);
        }

        /// <summary>
        /// With a 50 px slot, index 2 gives 125.
        /// </summary>
        public float GetBarCenter(int _bar_index)
        {
            return this.horizontalSpacing*(_bar_index + 0.5f);
        }

        /// <summary>
        /// Inverse of Height minus GetHeightForValue: Height 200, range -100..100 and y 50 give
        /// 150/200*200-100 = 50; y 0 maps to Maximum and y equal to Height maps to Minimum.
        /// </summary>
        public float GetValueForY(float _y)
        {
            return ((this.Height - _y) / this.Height)*(this.maximum - this.minimum) + this.minimum;
        }

        /// <summary>
        /// The width is the layer's percentage of the slot and is centred in the slot: a 50 px slot
        /// at 70 percent gives width 35 and x = 7.5 + 50*index.
        /// </summary>
        private RectangleF GetRectangleForBar(int _layer, int _bar_index, float _value)
        {
            float height;
            float width;
            float x;
            float y;

            if (this.barStyle[_layer] != DravaRiaBarStyle.MARKER)
            {
                // Full bars run from the bottom edge up to the value, so a value below Minimum
                // gives a negative height.
                height = GetHeightForValue(_value);
                width = (this.relativeBarWidth[_layer] * this.horizontalSpacing) / 100;
                x = (this.horizontalSpacing - width) / 2 + this.horizontalSpacing * _bar_index;
                y = this.Height - height;
            }
            else
            {
                height = this.markerHeight;
                width = (this.relativeBarWidth[_layer] * this.horizontalSpacing) / 100;
                x = (this.horizontalSpacing - width) / 2 + this.horizontalSpacing * _bar_index;
                // The marker is centred on the value's y; markerHeight/2 is integer division, so a
                // height of 5 shifts it up by 2.
                y = this.Height - this.GetHeightForValue(_value) - (this.markerHeight/2);
            }

            return new RectangleF(x, y, width, height);
        }

        /// <summary>
        /// Needs value and rectanglesToDraw to be at least NumberOfLayers by NumberOfBars, which
        /// CreateArrays ensures.
        /// </summary>
        private void CalculateAllRectangles()
        {
            for (int i = 0; i < this.NumberOfLayers; ++i)
            {
                for (int j = 0; j < this.NumberOfBars; ++j)
                {
                    this.rectanglesToDraw[i, j] = this.GetRectangleForBar(i, j, this.get_Item(i,j));
                }
            }
        }

        /// <summary>
        /// Slot width is Width divided by the bar count: 500 px over 10 bars gives 50. Zero bars
        /// gives 0, so no division by zero takes place.
        /// </summary>
        private void DimensionsChanged()
        {
            if (this.NumberOfBars > 0)
            {
                this.horizontalSpacing = (float)this.Width / this.NumberOfBars;
            }
            else
            {
                this.horizontalSpacing = 0;
            }
        }

        private void DrawThresholdLine(Graphics g)
        {
            Pen pen;
            // Same mapping as GetHeightForValue; subtracting it from Height gives a client y, and
            // the coordinates are truncated to whole pixels.
            float y = (this.Height / (this.maximum - this.minimum)) * (this.thresholdLevel - this.minimum);
            pen = new Pen(this.thresholdLineColor);
            pen.DashStyle = this.thresholdLineStyle;
            g.DrawLine(pen, 0, (int)(this.Height - y), this.Width, (int)(this.Height - y));
            pen.Dispose();
        }

        /// <summary>
        /// Draws vertical lines through selected bar centres and horizontal lines at multiples of
        /// VerticalGridSpacing, starting at the bottom and moving up.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            float x;
            float y;
            Pen pen;

            float verticalStep = VerticalGridSpacingY;
            pen = new Pen(this.gridColor);
            pen.DashStyle = this.gridStyle;

            // Truncating minimum/spacing toward zero picks a multiple of the spacing near Minimum:
            // Minimum -95 with spacing 20 gives -80, while Minimum 15 gives 0, which the next
            // check raises to 20 because it lies below Minimum.
            y = (int)(this.minimum / this.verticalGridSpacing) * this.verticalGridSpacing;

            if (y < this.minimum)
            {
                y += this.verticalGridSpacing;
            }
            else if (y > this.maximum)
            {
                y -= this.verticalGridSpacing;
            }

            // Converts the start value into a client y; the loop then moves upward by verticalStep
            // pixels on each pass.
            y = this.Height - this.GetHeightForValue(y);

            // Vertical lines pass through bar centres every HorizontalGridSpacingB bars. With
            // spacing 50 px and B = 2 they fall at x = 75, 175, 275 and so on. With no bars or no
            // width the spacing is 0 and there are no vertical lines.
            x = this.FirstBarOnGridLineCenterX;
            if (x >= 0 && this.horizontalSpacing > 0)
            {
                while (x <= this.Width)
                {
                    g.DrawLine(pen, x, 0, x, this.Height);
                    x += this.horizontalGridSpacingB * this.horizontalSpacing;
                    if (x < 0)
                    {
                        break;
                    }
                }
            }

            // A start y below 0 puts the first line above the top edge, and then no horizontal
            // lines are drawn.
            if (y >= 0)
            {
                while (y <= this.Height)
                {
                    //horizontal lines
                    g.DrawLine(pen, 0, y, this.Width, y);
                    // y decreases because higher values sit nearer the top of the control.
                    y -= verticalStep;
                    if (y < 0)
                    {
                        break;
                    }
                }
            }
            pen.Dispose();
        }
        #endregion

        #region "PUBLIC_METHODS"
        /// <summary>
        /// Every bar goes through set_Item, so each one rebuilds its rectangle and, with AutoRedraw
        /// on, invalidates; the cursor bar also raises the value event.
        /// </summary>
        public void Fill(float _value, int _layer)
        {
            for (int i = 0; i < this.numberOfBars; ++i)
            {
                this.set_Item(_layer, i, _value);
            }
        }

        /// <summary>
        /// Applies the same value to every bar of every layer.
        /// </summary>
        public void Fill(float _value)
        {
            for (int i = 0; i < this.numberOfLayers; ++i)
            {
                this.Fill(_value, i);
            }
        }
        #endregion

        #region "CALLBACKS"
        /// <summary>
        /// Draws in a fixed order: the grid first unless it goes on top, then layers from the last
        /// down to layer 0, so lower-numbered layers cover higher ones. After that come the grid if
        /// it goes on top, the cursor crosshair, and finally the threshold line above everything.
        /// </summary>
        private void DravaRiaControl_Paint(object sender, PaintEventArgs e)
        {
            // THIS IS WHERE THE SHIT ACTUALLY HAPPENs

            Graphics g = e.Graphics;

            // The container saves the graphics state, so EndContainer at the end undoes the clip
            // set here.
            GraphicsContainer container = g.BeginContainer();
            g.SetClip(e.ClipRectangle);

            // Set once any visible layer with at least one bar has thresholds enabled; it decides
            // whether the threshold line is drawn.
            bool somethresholds = false;
            RectangleF intersection_rectangle = e.ClipRectangle;

            if (this.showGrid == true && this.showGridOnTop == false)
            {
                this.DrawGrid(g);
            }
            
            for (int layer = (this.NumberOfLayers - 1); layer >= 0; --layer)
            {
                if (this.visible[layer] == true)
                {
                    for (int bar_index = 0; bar_index < this.NumberOfBars; ++bar_index)
                    {
                        RectangleF r = this.rectanglesToDraw[layer, bar_index];

                        if (this.get_ThresholdEnable(layer) == true)
                        {
                            somethresholds = true;
                        }

                        // Bars outside the clipped repaint area are skipped.
                        if (intersection_rectangle.IntersectsWith(r) == true)
                        {
                            // Threshold bars are filled with the threshold colour and get no
                            // border.
                            if (this.get_ThresholdEnable(layer) == true && this.get_Item(layer, bar_index) >= this.thresholdLevel)
                            {
                                System.Drawing.SolidBrush thresholdFillBrush = new System.Drawing.SolidBrush(this.get_ColorThreshold(layer));
                                g.FillRectangle(thresholdFillBrush, r);
                                thresholdFillBrush.Dispose();
                            }
                            else
                            {
                                System.Drawing.SolidBrush fillBrush = new System.Drawing.SolidBrush(this.get_ColorFill(layer));
                                System.Drawing.Pen edgePen = new System.Drawing.Pen(this.get_ColorBorder(layer));
                                g.FillRectangle(fillBrush, r);
                                g.DrawRectangle(edgePen, r.X, r.Y, r.Width, r.Height);
                                fillBrush.Dispose();
                                edgePen.Dispose();
                            }
                        }
                    }                    
                }              
            }

            if (this.showGrid == true && this.showGridOnTop == true)
            {
                this.DrawGrid(g);
            }           

            // Mouse cursors
            if ((this.showCursor == true) && (this.cursorLayerIndex < this.numberOfLayers))
            {
                // The bar index must lie inside the bar range; the layer index was checked just
                // above.
                if ((this.cursorBarIndex < this.numberOfBars) && (this.cursorBarIndex >= 0))
                {
                    float xCoordinate;
                    float yCoordinate;

                    // The crosshair crosses at the centre of the cursor bar and at the height of
                    // the cursor layer's value there.
                    xCoordinate = this.GetBarCenter(this.cursorBarIndex);

                    yCoordinate = this.Height - this.GetHeightForValue(this.get_Item(this.cursorLayerIndex, this.cursorBarIndex));

                    //underline cursors
                    Pen cursorUL = new Pen(Color.Black);   //underline cursors
                    // A solid black line is drawn first and the dashed cursor line over it, so the
                    // gaps in the dash pattern show black.
                    cursorUL.DashStyle = DashStyle.Solid;
                    g.DrawLine(cursorUL, xCoordinate, 0, xCoordinate, this.Height);
                    g.DrawLine(cursorUL, 0, yCoordinate, this.Width, yCoordinate);

                    //actual cursors
                    cursorUL.Color = this.cursorColor;
                    cursorUL.DashStyle = this.cursorStyle;
                    g.DrawLine(cursorUL, xCoordinate, 0, xCoordinate, this.Height);
                    g.DrawLine(cursorUL, 0, yCoordinate, this.Width, yCoordinate);
                    cursorUL.Dispose();
                }
            }

            if (somethresholds == true)
            {
                DrawThresholdLine(g);
            }

            g.EndContainer(container);
        }
               

        /// <summary>
        /// Recomputes the slot width and every cached rectangle for the new size, then repaints
        /// even when AutoRedraw is false.
        /// </summary>
        private void DravaRiaControl_Resize(object sender, EventArgs e)
        {
            this.DimensionsChanged();
            this.CalculateAllRectangles();
            this.Invalidate();
        }

        #endregion
    }
}
