/*
 * Holds one precomputed histogram and, on request, installs it as the histogram of the
 * simulation's active viewport. The histogram data passed to the constructor may be null. IsValid
 * reports whether there is anything to show. ShowHistogram either shows a message or replaces the
 * viewport histogram, hides the first label and repaints.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Geometry;

namespace devDept.CustomControls.Controls.Simulation
{
    public class HistogramQualityNode : SimulationNode
    {
        HistogramData _histogram;
        string _histogramTitle;

        public bool IsValid => _histogram != null;

        public HistogramQualityNode(Eyeshot.Control.Simulation simulation, HistogramData histogram, string histogramDesc, string histogramTitle) : base(histogramDesc, simulation)
        {
            _histogram = histogram;
            _histogramTitle = histogramTitle;
        }

        public void ShowHistogram()
        {
            if (_histogram == null)
            {
                System.Windows.Forms.MessageBox.Show("Requested histogram has not been computed.");
                return;
            }

            var title = _histogramTitle ?? "";
            // Values near zero or very large switch to scientific notation. A minimum of 0.00005
            // or a last bin upper bound of 25000 gives "{0:e2}", while a range of 0.5 to 120 keeps
            // two fixed decimals. Reading Bins[0] requires at least one bin.
            var valuesFormatString = (_histogram.Min < 0.0001 || _histogram.Max > 10000 ||
                                      _histogram.Bins[0].Item1 < 0.0001 || _histogram.Bins[_histogram.Bins.Length - 1].Item2 > 10000) ? "{0:e2}" : "{0:0.00}";

            Simulation.ActiveViewport.Histogram = new Histogram(histogram: _histogram, decimalsCount: 100, titleFontSize: 30,
                title: title, barsColor: System.Drawing.Color.Blue,
                barsOutlineColor: System.Drawing.Color.Gray, minMaxLinesColor: System.Drawing.Color.Black,
                limitsLinesColor: System.Drawing.Color.Orange, outboundBarsColor: System.Drawing.Color.Yellow,
                showOutBoundsValues: true, showMinMaxValues: true, singleInterval: false,
                valuesFormatString: valuesFormatString);

            if (Simulation.Labels.Count > 0)
                Simulation.Labels[0].Visible = false;

            Simulation.Invalidate();
        }
    }
}
