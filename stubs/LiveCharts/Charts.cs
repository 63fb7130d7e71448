// Stand-in for LiveCharts 0.x (WPF chart controls), which no package registry serves.
// Only what the code uses: Chart with DisableAnimation, SecondaryAxis (labels) and Series;
// BarChart, StackedBarChart and LineChart; Axis.Labels; BarSeries, StackedBarSeries and
// LineSeries with PrimaryValues. The charts are drawn plainly on a canvas.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LiveCharts.Charts
{
    /// <summary>
    /// Base of the charts: one value axis from zero to the largest value, one label axis.
    /// </summary>
    public abstract class Chart : UserControl
    {
        private static readonly Brush[] Palette = { Brushes.SteelBlue, Brushes.IndianRed, Brushes.SeaGreen, Brushes.Goldenrod };
        private readonly Canvas _canvas = new Canvas { ClipToBounds = true };

        protected Chart()
        {
            Series = new ObservableCollection<Series>();
            Series.CollectionChanged += (s, e) => Redraw();
            Content = _canvas;
            SizeChanged += (s, e) => Redraw();
        }

        /// <summary>
        /// No animation is drawn in any case.
        /// </summary>
        public bool DisableAnimation { get; set; }

        /// <summary>
        /// The label (horizontal) axis.
        /// </summary>
        public Axis SecondaryAxis { get; set; }

        public ObservableCollection<Series> Series { get; private set; }

        protected static Brush BrushOf(int index)
        {
            return Palette[index % Palette.Length];
        }

        /// <summary>
        /// Largest value the value axis has to reach.
        /// </summary>
        protected virtual double MaxValue()
        {
            return Series.SelectMany(s => s.Values()).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// Draws every series within the plot area; slot is the width given to one label.
        /// </summary>
        protected abstract void Draw(Canvas canvas, double slot, double height, double scale);

        private void Redraw()
        {
            _canvas.Children.Clear();
            int count = Math.Max(Series.Select(s => s.Values().Count).DefaultIfEmpty(0).Max(), SecondaryAxis == null || SecondaryAxis.Labels == null ? 0 : SecondaryAxis.Labels.Count);
            double labelHeight = 20, height = ActualHeight - labelHeight, max = MaxValue();
            if (count == 0 || height <= 0 || ActualWidth <= 0)
                return;
            double slot = ActualWidth / count;
            Draw(_canvas, slot, height, max > 0 ? height / max : 0);
            if (SecondaryAxis != null && SecondaryAxis.Labels != null)
            {
                for (int i = 0; i < SecondaryAxis.Labels.Count; i++)
                {
                    var label = new TextBlock { Text = SecondaryAxis.Labels[i], Width = slot, TextAlignment = TextAlignment.Center };
                    Canvas.SetLeft(label, i * slot);
                    Canvas.SetTop(label, height);
                    _canvas.Children.Add(label);
                }
            }
        }
    }
}

namespace LiveCharts
{
    using LiveCharts.Charts;

    public class Axis
    {
        public IList<string> Labels { get; set; }
    }

    public abstract class Series
    {
        public IList<double> PrimaryValues { get; set; }

        internal IList<double> Values()
        {
            return PrimaryValues ?? new List<double>();
        }
    }

    public class BarSeries : Series
    {
    }

    public class StackedBarSeries : Series
    {
    }

    public class LineSeries : Series
    {
    }

    /// <summary>
    /// Bars of the series side by side for each label.
    /// </summary>
    public class BarChart : Chart
    {
        protected override void Draw(Canvas canvas, double slot, double height, double scale)
        {
            double width = slot * 0.8 / Math.Max(1, Series.Count);
            for (int s = 0; s < Series.Count; s++)
            {
                var values = Series[s].Values();
                for (int i = 0; i < values.Count; i++)
                {
                    var bar = new Rectangle { Width = width, Height = values[i] * scale, Fill = BrushOf(s) };
                    Canvas.SetLeft(bar, i * slot + slot * 0.1 + s * width);
                    Canvas.SetTop(bar, height - bar.Height);
                    canvas.Children.Add(bar);
                }
            }
        }
    }

    /// <summary>
    /// The series stacked in one bar for each label.
    /// </summary>
    public class StackedBarChart : Chart
    {
        protected override double MaxValue()
        {
            int count = Series.Select(s => s.Values().Count).DefaultIfEmpty(0).Max();
            return Enumerable.Range(0, count).Select(i => Series.Sum(s => i < s.Values().Count ? s.Values()[i] : 0)).DefaultIfEmpty(0).Max();
        }

        protected override void Draw(Canvas canvas, double slot, double height, double scale)
        {
            var tops = new Dictionary<int, double>();
            for (int s = 0; s < Series.Count; s++)
            {
                var values = Series[s].Values();
                for (int i = 0; i < values.Count; i++)
                {
                    double top;
                    tops.TryGetValue(i, out top);
                    var bar = new Rectangle { Width = slot * 0.8, Height = values[i] * scale, Fill = BrushOf(s) };
                    Canvas.SetLeft(bar, i * slot + slot * 0.1);
                    Canvas.SetTop(bar, height - top - bar.Height);
                    canvas.Children.Add(bar);
                    tops[i] = top + bar.Height;
                }
            }
        }
    }

    /// <summary>
    /// One line per series through the middle of each label.
    /// </summary>
    public class LineChart : Chart
    {
        protected override void Draw(Canvas canvas, double slot, double height, double scale)
        {
            for (int s = 0; s < Series.Count; s++)
            {
                var line = new Polyline { Stroke = BrushOf(s), StrokeThickness = 2 };
                var values = Series[s].Values();
                for (int i = 0; i < values.Count; i++)
                    line.Points.Add(new Point(i * slot + slot / 2, height - values[i] * scale));
                canvas.Children.Add(line);
            }
        }
    }
}
