// Chart stand-in: Mono's System.Windows.Forms.DataVisualization throws NotImplementedException as soon as a
// chart area or series is added, and no registry serves a replacement. This library of the same name and
// namespace has only the chart members ShopLog calls (Home's sparklines, the Trends report) and paints them itself.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Only three of the real chart types exist here, with the real values; OnPaint draws any type
    /// other than Column and Spline as straight lines.
    /// </summary>
    public enum SeriesChartType { Line = 3, Spline = 4, Column = 10 }

    public enum Docking { Top = 0, Right = 1, Bottom = 2, Left = 3 }

    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float Width { get; set; } = 100F;
        public float Height { get; set; } = 100F;
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
    }

    public class TickMark { public bool Enabled { get; set; } = true; }

    public class LabelStyle { public bool Enabled { get; set; } = true; }

    public class Axis
    {
        public bool IsMarginVisible { get; set; } = true;
        /// <summary>
        /// OnPaint draws no axis lines or tick marks, so LineWidth and MajorTickMark have no effect
        /// here, unlike in the real chart.
        /// </summary>
        public int LineWidth { get; set; } = 1;
        public double Interval { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
    }

    public abstract class ChartNamedElement
    {
        public string Name { get; set; } = "";
        internal Chart Chart;
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart chart;
        internal ChartNamedElementCollection(Chart chart) { this.chart = chart; }

        public T this[string name] => this.FirstOrDefault(e => e.Name == name) ?? throw new ArgumentException("No element named " + name);

        protected override void InsertItem(int index, T item)
        {
            item.Chart = chart;
            base.InsertItem(index, item);
            chart.Invalidate();
        }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea() { }
        public ChartArea(string name) { Name = name; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Color BackColor { get; set; } = Color.Empty;
        /// <summary>
        /// Position and InnerPlotPosition are kept but never read, so the area always fills the
        /// control, unlike the real chart, which places it by them when Auto is false.
        /// </summary>
        public ElementPosition Position { get; } = new ElementPosition();
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition();
    }

    public class Legend : ChartNamedElement
    {
        public Legend() { }
        public Legend(string name) { Name = name; }
        /// <summary>
        /// Docking is kept but ignored, and the legend is always drawn in a row along the top,
        /// unlike the real chart, which docks it on this side.
        /// </summary>
        public Docking Docking { get; set; } = Docking.Right;
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[1];
        public string AxisLabel { get; set; } = "";
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;
        internal DataPointCollection(Series series) { this.series = series; }

        /// <summary>A string X becomes the point's axis label, as in the real chart.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            var point = new DataPoint { YValues = yValue.Select(Convert.ToDouble).ToArray() };
            if (xValue is string label) point.AxisLabel = label;
            else point.XValue = Convert.ToDouble(xValue);
            Add(point);
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); series.Chart?.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); series.Chart?.Invalidate(); }
    }

    public class Series : ChartNamedElement
    {
        public Series() { Points = new DataPointCollection(this); }
        public Series(string name) : this() { Name = name; }
        public string ChartArea { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        /// <summary>
        /// A fixed default colour, unlike the real chart, which leaves Color empty and takes a
        /// colour from its palette.
        /// </summary>
        public Color Color { get; set; } = Color.SteelBlue;
        public int BorderWidth { get; set; } = 1;
        public bool IsVisibleInLegend { get; set; } = true;
        public string Legend { get; set; } = "";
        public string LegendText { get; set; } = "";
        public DataPointCollection Points { get; }
    }

    /// <summary>Paints its first chart area: columns side by side, lines and splines across, Y grid and labels, X labels, legend.</summary>
    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
            Series = new ChartNamedElementCollection<Series>(this);
            Legends = new ChartNamedElementCollection<Legend>(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; }
        public ChartNamedElementCollection<Series> Series { get; }
        public ChartNamedElementCollection<Legend> Legends { get; }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (ChartAreas.Count == 0) return;
            // Only the first chart area is drawn, while the real chart draws every area.
            ChartArea area = ChartAreas[0];
            var series = Series.Where(s => s.ChartArea == "" || s.ChartArea == area.Name).ToList();
            var legend = series.Where(s => s.IsVisibleInLegend && Legends.Count > 0).ToList();

            Rectangle plot = ClientRectangle;
            if (legend.Count > 0) { plot.Y += Font.Height + 6; plot.Height -= Font.Height + 6; }
            if (area.AxisY.LabelStyle.Enabled) { plot.X += 60; plot.Width -= 70; }
            if (area.AxisX.LabelStyle.Enabled) plot.Height -= Font.Height * 2 + 6;
            if (plot.Width <= 0 || plot.Height <= 0) return;
            if (area.BackColor != Color.Empty) using (var b = new SolidBrush(area.BackColor)) g.FillRectangle(b, plot);

            int count = series.Count == 0 ? 0 : series.Max(s => s.Points.Count);
            double max = Math.Max(0, series.SelectMany(s => s.Points).Select(p => p.YValues[0]).DefaultIfEmpty(0).Max());
            double min = Math.Min(0, series.SelectMany(s => s.Points).Select(p => p.YValues[0]).DefaultIfEmpty(0).Min());
            if (max == min) max = min + 1;
            Func<double, float> y = v => (float)(plot.Bottom - (v - min) / (max - min) * plot.Height);

            using (var gridPen = new Pen(area.AxisY.MajorGrid.LineColor))
                for (int i = 0; i <= 4; i++)
                {
                    double v = min + (max - min) * i / 4;
                    if (area.AxisY.MajorGrid.Enabled) g.DrawLine(gridPen, plot.Left, y(v), plot.Right, y(v));
                    if (area.AxisY.LabelStyle.Enabled)
                        TextRenderer.DrawText(g, v.ToString("N0"), Font, new Rectangle(0, (int)y(v) - Font.Height / 2, plot.Left - 4, Font.Height),
                            ForeColor, TextFormatFlags.Right);
                }
            if (count == 0) return;

            float slot = (float)plot.Width / count;
            var columns = series.Where(s => s.ChartType == SeriesChartType.Column).ToList();
            foreach (Series s in series)
            {
                using (var brush = new SolidBrush(s.Color))
                using (var pen = new Pen(s.Color, s.BorderWidth))
                {
                    if (s.ChartType == SeriesChartType.Column)
                    {
                        float width = slot * 0.8F / columns.Count;
                        for (int i = 0; i < s.Points.Count; i++)
                        {
                            float top = y(Math.Max(0, s.Points[i].YValues[0])), bottom = y(Math.Min(0, s.Points[i].YValues[0]));
                            g.FillRectangle(brush, plot.Left + slot * (i + 0.1F) + width * columns.IndexOf(s), top, Math.Max(1, width - 1), Math.Max(1, bottom - top));
                        }
                    }
                    else if (s.Points.Count > 1)
                    {
                        float step = area.AxisX.IsMarginVisible ? slot : (float)plot.Width / (s.Points.Count - 1);
                        float start = area.AxisX.IsMarginVisible ? plot.Left + slot / 2 : plot.Left;
                        PointF[] line = s.Points.Select((p, i) => new PointF(start + step * i, y(p.YValues[0]))).ToArray();
                        if (s.ChartType == SeriesChartType.Spline) g.DrawCurve(pen, line); else g.DrawLines(pen, line);
                    }
                }
            }

            if (area.AxisX.LabelStyle.Enabled && series.Count > 0)
            {
                Series first = series.First(s => s.Points.Count == count);
                int every = area.AxisX.Interval >= 1 ? (int)area.AxisX.Interval : 1;
                int width = first.Points.Max(p => TextRenderer.MeasureText(p.AxisLabel, Font).Width) + 4;
                while (every * slot < width && every < count) every++;
                for (int i = 0; i < count; i += every)
                    TextRenderer.DrawText(g, first.Points[i].AxisLabel, Font,
                        new Rectangle((int)(plot.Left + slot * i + slot / 2 - width / 2), plot.Bottom + 4, width, Font.Height), ForeColor, TextFormatFlags.HorizontalCenter);
            }

            int x = plot.Left;
            foreach (Series s in legend)
            {
                string text = s.LegendText == "" ? s.Name : s.LegendText;
                using (var brush = new SolidBrush(s.Color)) g.FillRectangle(brush, x, 4, Font.Height, Font.Height);
                TextRenderer.DrawText(g, text, Font, new Point(x + Font.Height + 4, 4), ForeColor);
                x += Font.Height + 16 + TextRenderer.MeasureText(text, Font).Width;
            }
        }
    }
}
