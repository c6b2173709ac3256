// Stand-in for the Blazor.SplitPanel package (not served): SplitArea / SplitPane / SplitDirection,
// with the parameters the app sets. Draws plain flex boxes; no drag gutter.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Blazor.SplitPanel.Models;

namespace Blazor.SplitPanel.Models
{
    public enum SplitDirection { Horizontal, Vertical }
}

namespace Blazor.SplitPanel.Components
{
    public class SplitArea : ComponentBase
    {
        [Parameter] public int GutterSize { get; set; } = 8;
        [Parameter] public string CssClass { get; set; }
        [Parameter] public SplitDirection Direction { get; set; } = SplitDirection.Horizontal;
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "split-area " + CssClass);
            builder.AddAttribute(2, "style", $"display:flex;flex-direction:{(Direction == SplitDirection.Vertical ? "column" : "row")};gap:{GutterSize}px;width:100%;height:100%");
            builder.AddContent(3, ChildContent);
            builder.CloseElement();
        }
    }

    public class SplitPane : ComponentBase
    {
        [Parameter] public string CssClass { get; set; }
        [Parameter] public double? Size { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "split-pane " + CssClass);
            builder.AddAttribute(2, "style", Size.HasValue ? $"flex:0 0 {Size.Value}%;overflow:auto" : "flex:1 1 auto;overflow:auto");
            builder.AddContent(3, ChildContent);
            builder.CloseElement();
        }
    }
}
