// Stand-in for the framework's chart control (System.Windows.Forms.DataVisualization.Charting),
// whose Mono build throws NotImplementedException. Built into the program on non-Windows only.
// It holds just the types and members that the program's files use: it keeps the series points,
// the axes' views and label formats, draws each series as lines in its colour with the axes'
// range labels, maps pixel positions to values for zooming, and saves what it draws as an image.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum AntiAliasingStyles { None, Text, Graphics, All }
    public enum IntervalAutoMode { FixedCount, VariableCount }
    public enum DateTimeIntervalType { Auto, Number }
    public enum ChartDashStyle { NotSet, Dash, Solid }
    public enum Docking { Top, Right, Bottom, Left }
    public enum ChartColorPalette { None, Bright }
    public enum SeriesChartType { Line, Spline }
    public enum ChartValueType { Auto, Double }
    public enum ChartImageFormat { Jpeg, Png, Bmp }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
            Legends = new ChartNamedElementCollection<Legend>(this);
            Series = new ChartNamedElementCollection<Series>(this);
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; }
        public ChartNamedElementCollection<Legend> Legends { get; }
        public ChartNamedElementCollection<Series> Series { get; }
        public AntiAliasingStyles AntiAliasing { get; set; }
        public Color BorderlineColor { get; set; }
        public int BorderlineWidth { get; set; }
        public bool IsSoftShadows { get; set; }
        public ChartColorPalette Palette { get; set; }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        /// <summary>The rectangle that the axes span, in pixels of this control.</summary>
        internal Rectangle PlotArea
        {
            get { return new Rectangle(70, 30, Math.Max(1, Width - 90), Math.Max(1, Height - 60)); }
        }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(OpaqueBackground());
                    Draw(graphics);
                }
                bitmap.Save(imageFileName, format == ChartImageFormat.Jpeg ? ImageFormat.Jpeg : format == ChartImageFormat.Bmp ? ImageFormat.Bmp : ImageFormat.Png);
            }
        }

        /// <summary>
        /// Windows hands the mouse wheel to the window under the cursor, Mono to the focused one;
        /// taking the focus on entry lets the wheel reach this chart's MouseWheel handlers here too.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics);
        }

        private Color OpaqueBackground()
        {
            for (Control control = this; control != null; control = control.Parent)
            {
                if (control.BackColor.A == 255)
                {
                    return control.BackColor;
                }
            }
            return Color.Black;
        }

        private void Draw(Graphics g)
        {
            if (ChartAreas.Count == 0)
            {
                return;
            }
            Axis xAxis = ChartAreas[0].AxisX, yAxis = ChartAreas[0].AxisY;
            Rectangle plot = PlotArea;
            // Unless zoomed, the view spans exactly the smallest and largest data value. The
            // framework rounds an automatic axis to whole intervals and draws grid lines, tick
            // marks and a label per interval, whereas this stub draws only a frame and the two end
            // labels of each axis.
            double xMin = xAxis.ScaleView.ViewMinimum, xMax = xAxis.ScaleView.ViewMaximum;
            double yMin = yAxis.ScaleView.ViewMinimum, yMax = yAxis.ScaleView.ViewMaximum;
            using (Pen frame = new Pen(yAxis.LabelStyle.ForeColor))
            {
                g.DrawRectangle(frame, plot);
            }
            DrawLabel(g, xAxis, xMin, plot.Left, plot.Bottom + 4, false);
            DrawLabel(g, xAxis, xMax, plot.Right, plot.Bottom + 4, true);
            DrawLabel(g, yAxis, yMin, plot.Left - 4, plot.Bottom - 14, true);
            DrawLabel(g, yAxis, yMax, plot.Left - 4, plot.Top, true);

            float legendX = plot.Left;
            Region clip = g.Clip;
            // Every series name is written across the top whether or not Legends holds a Legend,
            // whereas the framework draws a legend only for a Legend in that collection.
            foreach (Series series in Series)
            {
                using (Brush brush = new SolidBrush(series.Color))
                {
                    g.DrawString(series.Name, Font, brush, legendX, 6);
                    legendX += g.MeasureString(series.Name, Font).Width + 20;
                }
                if (series.Points.Count < 2)
                {
                    continue;
                }
                // ChartType and the series' ChartArea are ignored: a Spline is drawn as straight
                // segments, and every series is plotted against the first area's axes, unlike the
                // framework, which draws a spline as a curve.
                PointF[] line = series.Points.Select(p => new PointF(
                    (float)(plot.Left + (p.XValue - xMin) / (xMax - xMin) * plot.Width),
                    (float)(plot.Bottom - (p.YValues[0] - yMin) / (yMax - yMin) * plot.Height))).ToArray();
                using (Pen pen = new Pen(series.Color, Math.Max(1, series.BorderWidth)))
                {
                    g.SetClip(plot);
                    g.DrawLines(pen, line);
                    g.Clip = clip;
                }
            }
        }

        private void DrawLabel(Graphics g, Axis axis, double value, float x, float y, bool alignRight)
        {
            string text = axis.FormatLabel(value);
            Font font = axis.LabelStyle.Font ?? Font;
            if (alignRight)
            {
                x -= g.MeasureString(text, font).Width;
            }
            using (Brush brush = new SolidBrush(axis.LabelStyle.ForeColor))
            {
                g.DrawString(text, font, brush, x, y);
            }
        }
    }

    public abstract class ChartNamedElement
    {
        public string Name { get; set; }
        internal Chart Chart { get; set; }
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart chart;

        internal ChartNamedElementCollection(Chart chart)
        {
            this.chart = chart;
        }

        public T this[string name]
        {
            get { return this.First(element => element.Name == name); }
        }

        protected override void InsertItem(int index, T item)
        {
            // Names are not checked, so a duplicate name is accepted and the string indexer
            // returns the first match, whereas the framework rejects a duplicate name with an
            // exception.
            item.Chart = chart;
            base.InsertItem(index, item);
        }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis(this, true);
            AxisY = new Axis(this, false);
            AxisY2 = new Axis(this, false);
        }

        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Axis AxisY2 { get; }
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        public int BorderWidth { get; set; }
    }

    public class Axis
    {
        private readonly ChartArea area;
        private readonly bool isX;

        internal Axis(ChartArea area, bool isX)
        {
            this.area = area;
            this.isX = isX;
            ScaleView = new AxisScaleView(this);
        }

        /// <summary>
        /// Grids, tick marks, the scroll bar, the interval settings and IsLogarithmic are only
        /// stored and never read by Draw, so values are always plotted on a linear scale without
        /// grid lines, unlike the framework, which draws and applies them.
        /// </summary>
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public AxisScaleView ScaleView { get; }
        public Color InterlacedColor { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public bool IsLabelAutoFit { get; set; }
        public bool IsMarginVisible { get; set; }
        public bool IsLogarithmic { get; set; }
        public Color LineColor { get; set; }
        public int LineWidth { get; set; }
        public Font TitleFont { get; set; }
        public Color TitleForeColor { get; set; }

        internal Chart Chart
        {
            get { return area.Chart; }
        }

        /// <summary>The smallest and largest value of all points on this axis; 0 to 1 without points.</summary>
        internal void DataRange(out double minimum, out double maximum)
        {
            List<double> values = Chart == null ? new List<double>() : Chart.Series.SelectMany(s => s.Points).Select(p => isX ? p.XValue : p.YValues[0]).ToList();
            minimum = values.Count > 0 ? values.Min() : 0;
            maximum = values.Count > 0 ? values.Max() : 1;
            if (minimum == maximum)
            {
                minimum -= 1;
                maximum += 1;
            }
        }

        public double PixelPositionToValue(double position)
        {
            Rectangle plot = Chart.PlotArea;
            double span = ScaleView.ViewMaximum - ScaleView.ViewMinimum;
            return isX
                ? ScaleView.ViewMinimum + (position - plot.Left) / plot.Width * span
                : ScaleView.ViewMaximum - (position - plot.Top) / plot.Height * span;
        }

        /// <summary>Each "{format}" in LabelStyle.Format is the value in that numeric format, e.g. "{F1} ms".</summary>
        internal string FormatLabel(double value)
        {
            if (String.IsNullOrEmpty(LabelStyle.Format))
            {
                return value.ToString(CultureInfo.CurrentCulture);
            }
            return Regex.Replace(LabelStyle.Format, @"\{([^}]*)\}", m => value.ToString(m.Groups[1].Value, CultureInfo.CurrentCulture));
        }
    }

    public class AxisScaleView
    {
        private readonly Axis axis;
        private double zoomStart, zoomEnd;

        internal AxisScaleView(Axis axis)
        {
            this.axis = axis;
        }

        public bool Zoomable { get; set; }
        public DateTimeIntervalType SizeType { get; set; }
        public DateTimeIntervalType MinSizeType { get; set; }
        public bool IsZoomed { get; private set; }

        public double ViewMinimum
        {
            get
            {
                if (IsZoomed)
                {
                    return zoomStart;
                }
                double minimum, maximum;
                axis.DataRange(out minimum, out maximum);
                return minimum;
            }
        }

        public double ViewMaximum
        {
            get
            {
                if (IsZoomed)
                {
                    return zoomEnd;
                }
                double minimum, maximum;
                axis.DataRange(out minimum, out maximum);
                return maximum;
            }
        }

        public void Zoom(double viewStart, double viewEnd)
        {
            if (!Zoomable || viewStart >= viewEnd)
            {
                return;
            }
            zoomStart = viewStart;
            zoomEnd = viewEnd;
            IsZoomed = true;
            axis.Chart?.Invalidate();
        }

        /// <summary>
        /// One call drops the zoom entirely and returns to the full data range, whereas the
        /// framework's ZoomReset() without arguments undoes only the last of its stacked zoom
        /// levels.
        /// </summary>
        public void ZoomReset()
        {
            IsZoomed = false;
            axis.Chart?.Invalidate();
        }
    }

    public class LabelStyle
    {
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public string Format { get; set; } = "";
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public Color LineColor { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
    }

    public class TickMark : Grid
    {
    }

    public class AxisScrollBar
    {
        public Color LineColor { get; set; }
    }

    public class Cursor
    {
        public bool AutoScroll { get; set; }
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public Color LineColor { get; set; }
        public Color SelectionColor { get; set; }
    }

    public class Legend : ChartNamedElement
    {
        public StringAlignment Alignment { get; set; }
        public Color BackColor { get; set; }
        public Docking Docking { get; set; }
        public Color ForeColor { get; set; }
        public Color HeaderSeparatorColor { get; set; }
        public Color ItemColumnSeparatorColor { get; set; }
        public Font TitleFont { get; set; }
    }

    public class Series : ChartNamedElement
    {
        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public DataPointCollection Points { get; }
        public Color BackSecondaryColor { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        public string CustomProperties { get; set; }
        public Color LabelBackColor { get; set; }
        public Color LabelBorderColor { get; set; }
        public Color LabelForeColor { get; set; }
        public string Legend { get; set; }
        public int MarkerStep { get; set; }
        public Color ShadowColor { get; set; }
        public int ShadowOffset { get; set; }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
    }

    public class DataPoint
    {
        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        public void AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
        }

        public void DataBindXY(IEnumerable<double> xValues, IEnumerable<double> yValues)
        {
            Clear();
            foreach (DataPoint point in xValues.Zip(yValues, (x, y) => new DataPoint(x, y)))
            {
                Add(point);
            }
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            series.Chart?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.Chart?.Invalidate();
        }
    }
}
