/*
 * Drives MainForm's Graph Mode page against a simulated sensor and reads back the ScottPlot 5
 * plottables behind each chart. It checks the strip chart's three signals, the one crosshair that
 * marks each spectrum's peak, the vertical limits chosen by the range box, and the two-by-two
 * layout after a resize.
 */
extern alias ScottPlot5;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Plottables = ScottPlot5::ScottPlot.Plottables;

namespace SerialDataReader.Tests
{
    public class ChartTests
    {
        [Fact]
        public void StartPlotsTheSamplesAndTheSpectraWithTheirPeaksAndStopFreezesThem()
        {
            using (var sensor = new SimulatedSensor())
            using (var app = new FormDriver())
            {
                var start = app.Find<Button>("GraphStartButton");
                app.Click("GraphStartButton");
                // The centre pixel of the start button's image is red while the charts run and
                // green once they stop.
                Assert.Equal(Color.FromArgb(200, 0, 0), ((Bitmap)start.Image).GetPixel(16, 16));
                var sines = new[] { ("FrequencyDomainXFormsPlot", 50.0), ("FrequencyDomainYFormsPlot", 120.0), ("FrequencyDomainZFormsPlot", 300.0) };
                // Each spectrum must peak within one FFT bin of its axis's sine. 4000 Hz over 1024
                // points gives 3.90625 Hz, so X passes anywhere from 46.09 to 53.91 Hz. A chart
                // with no crosshair yet counts as 0, which keeps the wait going.
                Assert.True(app.WaitFor(() => sines.All(sine => Math.Abs((Peak(app, sine.Item1)?.X ?? 0) - sine.Item2) <= 4000.0 / 1024)));
                Assert.Equal(ScottPlot5::ScottPlot.LinePattern.Dashed, Peak(app, "FrequencyDomainXFormsPlot").HorizontalLine.LinePattern);
                var signals = app.Chart("TimeDomainFormsPlot").GetPlottables<Plottables.Signal>().ToArray();
                Assert.Equal(new[] { "X", "Y", "Z" }, signals.Select(signal => signal.LegendText));
                // The ranges expect X to swing up to about 1 g and Z to centre on about 1 g.
                Assert.InRange(signals[0].Data.GetYs().Max(), 0.9, 1.0);
                Assert.InRange(signals[2].Data.GetYs().Average(), 0.95, 1.05);
                Assert.Matches(@"^-?\d\.\d{4},-?\d\.\d{4},-?\d\.\d{4}$", app.Status());

                app.Click("GraphStartButton");
                Assert.Equal(Color.FromArgb(0, 160, 0), ((Bitmap)start.Image).GetPixel(16, 16));
                Assert.StartsWith("Connected port: USB 序列裝置", app.Status());
                // Copying the Ys and pumping for a second shows that the stopped strip chart takes
                // no more samples.
                double[] frozen = signals[0].Data.GetYs().ToArray();
                app.Pump(1000);
                Assert.Equal(frozen, signals[0].Data.GetYs());

                // Stopped after disconnecting, with no port left to list, the charts say there is no connection.
                app.Click("GraphStartButton");
                app.Select("SettingPage");
                app.Click("ConnectionButton");
                // Clearing the variable leaves the port searcher only the devices it finds under
                // /dev.
                Environment.SetEnvironmentVariable("SERIALDATAREADER_PORTS", null);
                app.Click("RefreshButton");
                app.Select("GraphModePage");
                app.Click("GraphStartButton");
                Assert.Equal("No Connection", app.Status());
            }
        }

        [Fact]
        public void TimeDomainYRangeSetsTheStripChartsVerticalLimits()
        {
            using (var app = new FormDriver())
            {
                var range = app.Find<ComboBox>("GraphTimeYcomboBox");
                Assert.Equal(new[] { "-2 ~ 2", "-4 ~ 4", "-8 ~ 8", "-16 ~ 16" }, range.Items.Cast<string>());
                // Each range label n gives limits of n plus 0.2 either way, so "-4 ~ 4" sets -4.2
                // to 4.2. Index 0 comes last, so returning to the first item is checked too.
                foreach (var (index, limit) in new[] { (1, 4.2), (2, 8.2), (3, 16.2), (0, 2.2) })
                {
                    range.SelectedIndex = index;
                    var limits = app.Chart("TimeDomainFormsPlot").Axes.GetLimits();
                    Assert.Equal(-limit, limits.Bottom, 9);
                    Assert.Equal(limit, limits.Top, 9);
                }
            }
        }

        [Fact]
        public void ResizingLaysTheChartsOutTwoByTwo()
        {
            using (var sensor = new SimulatedSensor())
            using (var app = new FormDriver())
            {
                foreach (var size in new[] { new Size(1600, 900), new Size(1000, 600) })
                {
                    app.Form.Size = size;
                    app.Pump(200);
                    Size half = app.Find<SplitContainer>("GraphSplitContainer").Panel2.ClientSize;
                    // Each chart gets half of the right-hand panel each way: time domain top left,
                    // X below it, Y top right and Z bottom right.
                    half = new Size(half.Width / 2, half.Height / 2);
                    Assert.Equal(new Rectangle(new Point(0, 0), half), app.Find<Control>("TimeDomainFormsPlot").Bounds);
                    Assert.Equal(new Rectangle(new Point(0, half.Height), half), app.Find<Control>("FrequencyDomainXFormsPlot").Bounds);
                    Assert.Equal(new Rectangle(new Point(half.Width, 0), half), app.Find<Control>("FrequencyDomainYFormsPlot").Bounds);
                    Assert.Equal(new Rectangle(new Point(half.Width, half.Height), half), app.Find<Control>("FrequencyDomainZFormsPlot").Bounds);
                }
            }
        }

        private static Plottables.Crosshair Peak(FormDriver app, string chart)
        {
            // SingleOrDefault gives null before a spectrum is drawn, and throws if a chart ever
            // holds two crosshairs.
            return app.Chart(chart).GetPlottables<Plottables.Crosshair>().SingleOrDefault();
        }
    }
}
