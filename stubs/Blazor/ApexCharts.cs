// Stand-in for the Blazor-ApexCharts package (not served): ApexChart<T>, ApexPointSeries<T> and the
// option classes the app sets. Draws each series plainly as an SVG polyline; options are kept, not drawn.
using System.Globalization;
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace ApexCharts
{
    /// <summary>
    /// XAxisType is never read in this stub, so the x axis is always scaled as plain numbers from
    /// the smallest to the largest x. ApexCharts instead lays out dates for Datetime and labels for
    /// Category.
    /// </summary>
    public enum XAxisType { Category, Datetime, Numeric }
    public enum SeriesType { Line, Area, Bar, Scatter }
    public enum ZoomType { X, Y, XY }

    public class ApexChartOptions<TItem> where TItem : class
    {
        public bool? Debug { get; set; }
        public Tooltip Tooltip { get; set; }
        public XAxis Xaxis { get; set; }
        public List<YAxis> Yaxis { get; set; }
        public Chart Chart { get; set; } = new Chart();
        public Annotations Annotations { get; set; }
        public Stroke Stroke { get; set; }
        public Grid Grid { get; set; }
    }
    public class Chart { public object Width { get; set; } public Zoom Zoom { get; set; } }
    public class Zoom { public bool? Enabled { get; set; } public ZoomType? Type { get; set; } public bool? AutoScaleYaxis { get; set; } }
    public class Tooltip { public TooltipX X { get; set; } public TooltipY Y { get; set; } }
    public class TooltipX { public string Format { get; set; } }
    public class TooltipY { public TooltipYTitle Title { get; set; } public string Formatter { get; set; } }
    public class TooltipYTitle { public string Formatter { get; set; } }
    public class XAxis { public AxisTitle Title { get; set; } public AxisBorder AxisBorder { get; set; } public double? TickAmount { get; set; } }
    public class YAxis
    {
        public bool? Opposite { get; set; }
        public int? DecimalsInFloat { get; set; }
        public YAxisLabels Labels { get; set; }
        public AxisTitle Title { get; set; }
        public string SeriesName { get; set; }
        public double? TickAmount { get; set; }
    }
    public class AxisTitle { public double? OffsetY { get; set; } public string Text { get; set; } public AxisTitleStyle Style { get; set; } }
    public class AxisTitleStyle { public string FontSize { get; set; } public string Color { get; set; } }
    public class AxisBorder { public double? Height { get; set; } }
    public class YAxisLabels { public double? Rotate { get; set; } public AxisLabelStyle Style { get; set; } }
    public class AxisLabelStyle { public string FontSize { get; set; } }
    public class Annotations { public List<AnnotationsYAxis> Yaxis { get; set; } }
    public class AnnotationsYAxis
    {
        public object Y { get; set; }
        public double? BorderWidth { get; set; }
        public double? StrokeDashArray { get; set; }
        public string BorderColor { get; set; }
        public Label Label { get; set; }
    }
    public class Label { public string Text { get; set; } }
    public class Stroke { public double? Width { get; set; } }
    public class SeriesStroke { public double? Width { get; set; } public string Color { get; set; } }
    public class Grid { public string BorderColor { get; set; } public double? StrokeDashArray { get; set; } public GridRow Row { get; set; } }
    public class GridRow { public double? Opacity { get; set; } }

    internal interface IApexSeries
    {
        string Name { get; }
        string Color { get; }
        List<(double x, double y)> Points();
    }

    public class ApexChart<TItem> : ComponentBase where TItem : class
    {
        [Parameter] public XAxisType? XAxisType { get; set; }
        [Parameter] public object Height { get; set; }
        [Parameter] public ApexChartOptions<TItem> Options { get; set; }
        [Parameter] public EventCallback OnRendered { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }

        private readonly List<IApexSeries> series = new();
        internal void AddSeries(IApexSeries s) { if (!series.Contains(s)) series.Add(s); }
        internal void RemoveSeries(IApexSeries s) { series.Remove(s); }

        /// <summary>
        /// The redrawPaths argument here, and animate in UpdateSeriesAsync, are ignored: each of
        /// these three calls only re-renders this component. The library instead passes the options
        /// or series to the ApexCharts script in the browser.
        /// </summary>
        public Task UpdateOptionsAsync(bool redrawPaths) => InvokeAsync(StateHasChanged);
        public Task UpdateSeriesAsync(bool animate = true) => InvokeAsync(StateHasChanged);
        public Task RenderAsync() => InvokeAsync(StateHasChanged);

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            double h = Convert.ToDouble(Height ?? 350, CultureInfo.InvariantCulture), w = 1000;
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "apex-chart-standin");
            builder.OpenComponent<CascadingValue<ApexChart<TItem>>>(2);
            builder.AddAttribute(3, "Value", this);
            builder.AddAttribute(4, "IsFixed", true);
            builder.AddAttribute(5, "ChildContent", ChildContent);
            builder.CloseComponent();
            var all = series.Select(s => (s, p: s.Points())).ToList();
            var pts = all.SelectMany(a => a.p).ToList();
            double minX = pts.Count > 0 ? pts.Min(p => p.x) : 0, maxX = pts.Count > 0 ? pts.Max(p => p.x) : 1;
            double minY = pts.Count > 0 ? pts.Min(p => p.y) : 0, maxY = pts.Count > 0 ? pts.Max(p => p.y) : 1;
            if (maxX == minX) maxX = minX + 1;
            if (maxY == minY) maxY = minY + 1;
            builder.OpenElement(6, "svg");
            builder.AddAttribute(7, "viewBox", $"0 0 {w} {h}");
            builder.AddAttribute(8, "style", $"width:100%;height:{h}px;border:1px solid #6F7378");
            foreach (var (s, p) in all)
            {
                var sb = new StringBuilder();
                foreach (var (x, y) in p)
                    sb.Append(((x - minX) / (maxX - minX) * w).ToString("0.##", CultureInfo.InvariantCulture)).Append(',')
                      .Append((h - (y - minY) / (maxY - minY) * h).ToString("0.##", CultureInfo.InvariantCulture)).Append(' ');
                builder.OpenElement(9, "polyline");
                builder.AddAttribute(10, "points", sb.ToString());
                builder.AddAttribute(11, "fill", "none");
                builder.AddAttribute(12, "stroke", s.Color ?? "black");
                builder.AddAttribute(13, "data-series", s.Name);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.OpenElement(14, "div");
            foreach (var (s, p) in all)
            {
                builder.OpenElement(15, "span");
                builder.AddAttribute(16, "style", $"color:{s.Color};margin-right:8px");
                builder.AddContent(17, $"{s.Name} ({p.Count})");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override Task OnAfterRenderAsync(bool firstRender) => firstRender ? OnRendered.InvokeAsync() : Task.CompletedTask;
    }

    public class ApexPointSeries<TItem> : ComponentBase, IApexSeries, IDisposable where TItem : class
    {
        [CascadingParameter] public ApexChart<TItem> Chart { get; set; }
        [Parameter] public IEnumerable<TItem> Items { get; set; }
        [Parameter] public string Name { get; set; }
        [Parameter] public SeriesType SeriesType { get; set; }
        [Parameter] public Func<TItem, object> XValue { get; set; }
        [Parameter] public Func<TItem, decimal?> YValue { get; set; }
        [Parameter] public SeriesStroke Stroke { get; set; }

        public string Color => Stroke?.Color;

        /// <summary>
        /// Every XValue is converted to a double, so x values must be numeric in this stub: a
        /// DateTime gives an InvalidCastException and a non-numeric string gives a FormatException.
        /// The library accepts dates for a Datetime axis and strings for categories.
        /// </summary>
        public List<(double x, double y)> Points() =>
            (Items ?? Enumerable.Empty<TItem>()).Select(i => (x: Convert.ToDouble(XValue(i), CultureInfo.InvariantCulture), y: YValue(i)))
                .Where(p => p.y.HasValue).Select(p => (p.x, (double)p.y.Value)).ToList();

        protected override void OnParametersSet() => Chart?.AddSeries(this);
        public void Dispose() => Chart?.RemoveSeries(this);
    }
}
