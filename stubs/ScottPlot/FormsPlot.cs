// Stand-in for ScottPlot.WinForms 4 (not served here): the FormsPlot control and the version 4 names
// that MainForm calls, handing the drawing to ScottPlot 5.1.59. The control shows its plot whenever
// it paints; it has no mouse interaction, so the Configuration settings are only kept.
extern alias ScottPlot5;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SP5 = ScottPlot5::ScottPlot;

namespace ScottPlot
{
    public enum Alignment { LowerRight }

    public enum LineStyle { Dash }

    public class FormsPlot : UserControl
    {
        public Plot Plot { get; } = new Plot();
        public Control.Configuration Configuration { get; } = new Control.Configuration();

        public FormsPlot()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// Both arguments are ignored in this stub, which just repaints the control so that OnPaint
        /// draws the whole plot again; in ScottPlot 4 they choose a lower render quality and skip a
        /// render while one is already running.
        /// </summary>
        public void Render(bool skipIfCurrentlyRendering = false, bool lowQuality = false)
        {
            Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Width > 0 && Height > 0)
            {
                using (var stream = new MemoryStream(Plot.Plot5.GetImageBytes(Width, Height, SP5.ImageFormat.Bmp)))
                using (var image = Image.FromStream(stream))
                {
                    e.Graphics.DrawImage(image, 0, 0, Width, Height);
                }
            }
        }
    }

    public class Plot
    {
        internal readonly SP5.Plot Plot5 = new SP5.Plot();

        public Renderable.Axis YAxis => new Renderable.Axis(Plot5.Axes.Left);

        public Plottable.SignalPlot AddSignal(double[] ys)
        {
            return new Plottable.SignalPlot(Plot5.Add.Signal(ys));
        }

        public void AddScatterLines(double[] xs, double[] ys)
        {
            Plot5.Add.ScatterLine(xs, ys);
            Plot5.Axes.AutoScale();
        }

        public Plottable.Crosshair AddCrosshair(double x, double y)
        {
            return new Plottable.Crosshair(Plot5.Add.Crosshair(x, y));
        }

        public Renderable.Legend Legend(Alignment location)
        {
            Plot5.Legend.IsVisible = true;
            Plot5.Legend.Alignment = (SP5.Alignment)Enum.Parse(typeof(SP5.Alignment), location.ToString());
            return new Renderable.Legend(Plot5.Legend);
        }

        public void Title(string label) => Plot5.Title(label);

        public void XLabel(string label) => Plot5.XLabel(label);

        public void YLabel(string label) => Plot5.YLabel(label);

        public void Grid(bool enable)
        {
            if (enable)
            {
                Plot5.ShowGrid();
            }
            else
            {
                Plot5.HideGrid();
            }
        }

        public void AxisAutoX(double margin = .05)
        {
            Plot5.Axes.MarginsX(margin);
            Plot5.Axes.AutoScaleX();
        }

        public void SetAxisLimits(double? xMin = null, double? xMax = null, double? yMin = null, double? yMax = null)
        {
            Plot5.Axes.SetLimits(xMin, xMax, yMin, yMax);
        }

        public void Clear() => Plot5.Clear();
    }
}

namespace ScottPlot.Control
{
    public enum QualityMode { LowWhileDragging }

    public class Configuration
    {
        public bool LockHorizontalAxis { get; set; }
        public bool LockVerticalAxis { get; set; }
        public bool LeftClickDragPan { get; set; } = true;
        public bool ScrollWheelZoom { get; set; } = true;
        public bool DoubleClickBenchmark { get; set; } = true;
        public QualityMode Quality { get; set; }
    }
}

namespace ScottPlot.Plottable
{
    public class SignalPlot
    {
        private readonly SP5.Plottables.Signal signal;

        internal SignalPlot(SP5.Plottables.Signal signal) => this.signal = signal;

        public string Label { set => signal.LegendText = value; }
    }

    public class Crosshair
    {
        private readonly SP5.Plottables.Crosshair crosshair;

        internal Crosshair(SP5.Plottables.Crosshair crosshair) => this.crosshair = crosshair;

        /// <summary>Only LineStyle.Dash is called for: a dashed crosshair.</summary>
        public LineStyle LineStyle { set => crosshair.LinePattern = SP5.LinePattern.Dashed; }
        public AxisLine HorizontalLine => new AxisLine(crosshair.HorizontalLine);
        public AxisLine VerticalLine => new AxisLine(crosshair.VerticalLine);
    }

    public class AxisLine
    {
        private readonly SP5.Plottables.AxisLine line;

        internal AxisLine(SP5.Plottables.AxisLine line) => this.line = line;

        /// <summary>Labels the line, on its axis, with its position as the function formats it.</summary>
        public Func<double, string> PositionFormatter { set => line.LabelText = value(line.Position); }
    }
}

namespace ScottPlot.Renderable
{
    public class Axis
    {
        private readonly SP5.IAxis axis;

        internal Axis(SP5.IAxis axis) => this.axis = axis;

        public void SetSizeLimit(float? min = null, float? max = null)
        {
            axis.MinimumSize = min ?? 0;
            axis.MaximumSize = max ?? float.MaxValue;
        }
    }

    public class Legend
    {
        private readonly SP5.Legend legend;

        internal Legend(SP5.Legend legend) => this.legend = legend;

        public float FontSize { set => legend.FontSize = value; }
    }
}
