/*
 * Collects named curves of timed readings and draws them as line charts on a control. AddPoint
 * parses each value, finds or creates the curve by name, appends the point and invalidates the
 * control; Clear empties every curve. OnPaint first scans all curves for the time and value
 * ranges. It then draws a five-line grid with labels and maps each point linearly into the plot
 * rectangle, breaking the line at NaN values. Last, it draws one legend row per curve. Colours and
 * legend rows follow each curve's position in Curves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace RenreZa.Usercontrol
{
    /// <summary>
    /// 曲线: one meter's points; a NaN value is a gap in its line
    /// </summary>
    public class Curve
    {
        /// <summary>
        /// The key AddPoint matches on; curves built through AddPoint never share a name.
        /// </summary>
        public string Name;
        /// <summary>
        /// Times and Values are parallel: entry i of one belongs with entry i of the other. OnPaint
        /// indexes Values by Times.Count, so both lists must keep the same length.
        /// </summary>
        public List<DateTime> Times = new List<DateTime>();
        public List<double> Values = new List<double>();
    }

    /// <summary>
    /// 曲线图: curves of (time, value) points drawn with System.Drawing, time along the bottom,
    /// value up the side, a legend at the right (Mono's Chart control is not implemented)
    /// </summary>
    public class CurveChart : Control
    {
        /// <summary>
        /// Reused in a cycle by curve position: the twelfth curve (n = 11) gets colors[1], Blue.
        /// </summary>
        private static readonly Color[] colors = { Color.Red, Color.Blue, Color.Green, Color.DarkOrange, Color.Purple,
            Color.Teal, Color.Brown, Color.Magenta, Color.Olive, Color.Navy };
        public readonly List<Curve> Curves = new List<Curve>();

        public CurveChart()
        {
            // Each AddPoint invalidates, so double buffering avoids flicker on every point.
            // ResizeRedraw repaints the whole control because the plot size depends on Width and
            // Height.
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
        }

        // A value that is not a number ("-", HH, LL, ERROR, TO) is a gap.
        public void AddPoint(string name, DateTime time, string value)
        {
            double pv;
            // The invariant culture makes "25.3" parse the same on every locale; null or empty
            // text also becomes NaN.
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out pv))
            {
                pv = double.NaN;
            }
            // A linear search by name; the first point of a new name appends the curve, which
            // fixes its colour and legend row.
            Curve c = Curves.Find(_ => _.Name == name);
            if (c == null)
            {
                c = new Curve() { Name = name };
                Curves.Add(c);
            }
            c.Times.Add(time);
            c.Values.Add(pv);
            // Invalidate only queues a repaint, so a burst of AddPoint calls paints once.
            Invalidate();
        }

        public void Clear()
        {
            Curves.Clear();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Leaves 60 px on the left for value labels, 45 px below for time labels and 170 px on
            // the right for the legend. For example, an 800x400 control gives a plot at (60,10) of
            // 570x355. The minimum of 10 keeps the rectangle valid on a tiny control.
            Rectangle plot = new Rectangle(60, 10, Math.Max(Width - 230, 10), Math.Max(Height - 45, 10));
            g.DrawRectangle(Pens.Black, plot);
            // 范围: time over all points, value over the numeric ones
            DateTime t0 = DateTime.MaxValue, t1 = DateTime.MinValue;
            double v0 = double.MaxValue, v1 = double.MinValue;
            foreach (Curve c in Curves)
            {
                for (int i = 0; i < c.Times.Count; i++)
                {
                    if (c.Times[i] < t0) t0 = c.Times[i];
                    if (c.Times[i] > t1) t1 = c.Times[i];
                    if (double.IsNaN(c.Values[i])) continue;
                    v0 = Math.Min(v0, c.Values[i]);
                    v1 = Math.Max(v1, c.Values[i]);
                }
            }
            // t0 > t1 only when no curve has a single point; the empty frame has already been
            // drawn.
            if (t0 > t1) return; // no point
            // When every value is a gap, a 0 to 1 range still gives labelled axes.
            if (v0 > v1) { v0 = 0; v1 = 1; } // gaps only
            // A range narrower than 1 is widened by 1 on each side, so all values at 5 give 4 to
            // 6. This also avoids dividing by zero when points are mapped.
            if (v1 - v0 < 1) { v0 -= 1; v1 += 1; }
            // At least one second, so a single timestamp does not divide by zero; all its points
            // sit at plot.Left.
            double span = Math.Max((t1 - t0).TotalSeconds, 1);
            // A span under a day shows only the time; a day or more adds month and day.
            string tfmt = span < 86400 ? "HH:mm:ss" : "MM-dd HH:mm";
            for (int k = 0; k <= 4; k++)
            {
                // k from 0 to 4 gives five lines at quarter steps. With v0 4 and v1 6 the labels
                // are 4, 4.5, 5, 5.5 and 6.
                float y = plot.Bottom - plot.Height * k / 4f;
                float x = plot.Left + plot.Width * k / 4f;
                g.DrawLine(Pens.LightGray, plot.Left, y, plot.Right, y);
                g.DrawString((v0 + (v1 - v0) * k / 4).ToString("0.##"), Font, Brushes.Black, 2, y - 7);
                g.DrawString(t0.AddSeconds(span * k / 4).ToString(tfmt), Font, Brushes.Black, x - 25, plot.Bottom + 5);
            }
            for (int n = 0; n < Curves.Count; n++)
            {
                Curve c = Curves[n];
                using (Pen pen = new Pen(colors[n % colors.Length], 2))
                using (Brush brush = new SolidBrush(pen.Color))
                {
                    PointF? last = null;
                    for (int i = 0; i < c.Times.Count; i++)
                    {
                        if (double.IsNaN(c.Values[i]))
                        {
                            last = null; // 断点
                            continue;
                        }
                        // x is Left plus the elapsed fraction of span times Width. y is flipped
                        // because screen y grows downward: v0 lands on Bottom and v1 on Top.
                        PointF p = new PointF(plot.Left + (float)((c.Times[i] - t0).TotalSeconds / span * plot.Width),
                            plot.Bottom - (float)((c.Values[i] - v0) / (v1 - v0) * plot.Height));
                        // A segment joins only two numeric points with no gap between them; an
                        // isolated point still gets its 4x4 square.
                        if (last.HasValue) g.DrawLine(pen, last.Value, p);
                        g.FillRectangle(brush, p.X - 2, p.Y - 2, 4, 4);
                        last = p;
                    }
                    // 图例
                    g.DrawLine(pen, plot.Right + 10, 20 + n * 18, plot.Right + 30, 20 + n * 18);
                    // Legend rows are 18 px apart, and the text starts 7 px above its sample line
                    // so the two line up.
                    g.DrawString(c.Name, Font, Brushes.Black, plot.Right + 35, 13 + n * 18);
                }
            }
        }
    }
}
