/*
 * Draws eight ADC channel series from an injected plot model as an ApexCharts line chart and keeps
 * that chart up to date. A one-second System.Timers timer runs Tick. While the host is in Capture
 * state, Tick reloads the configured port channels into the model and pushes the new series to the
 * chart. The BaseModel ApexChartInvoke event runs TriggerAppexTimer, which either requests a
 * re-render, starts the timer and refreshes options, stops the timer and re-renders the chart, or
 * loads offline data. The chart reference is captured during rendering and shared by every refresh
 * path, and each path skips chart calls until it is set. OnInitialized creates the timer,
 * subscribes to the event and fills the options; Dispose releases the timer and the subscription.
 */
using ApexCharts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using SideBandApp.Data;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using System;
using System.Collections.Generic;


namespace SideBandApp.Components
{
    public class PlotApexChartComponent : ComponentBase, IDisposable
    {
        [Inject] private ApexPlotModal apexPLotModel { get; set; }
        [Inject] private IToastService toastService { get; set; }
        [Inject] private BaseModal BaseModel { get; set; }
        [Inject] private SpinnerService _spinnerService { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ConnectionModal ConModal { get; set; }
        [Inject] private CCPacket CCPacket { get; set; }
        [Inject] private AnalyzerModal AnalyzerModal { get; set; }
        [Inject] private ExerciserModal ExerciserModal { get; set; }

        /// <summary>
        /// Stays null until the reference capture in BuildRenderTree runs after the first render,
        /// so every refresh path checks it before use.
        /// </summary>
        private ApexChart<SimpleValue> chart;
        /// <summary>
        /// Elapsed runs on a thread-pool thread, not on the renderer's context, so Tick reaches the
        /// UI through InvokeAsync.
        /// </summary>
        private System.Timers.Timer? aTimer = null;
        private string Desc = "";
        private bool IschartInitlized = false;
        private bool IschartInitlizedOffline = false;
        /// <summary>
        /// The same options instance is handed to the chart on each render; changes made to it
        /// reach the browser through UpdateOptionsAsync.
        /// </summary>
        ApexChartOptions<SimpleValue> options = new();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers must stay fixed for each position. Each AddSeries call uses its
            // start value through start+6, so the calls start 8 apart: 6..12, 14..20, and so on up
            // to 62..68. The reference capture at 69 therefore never collides with a series.
            builder.OpenComponent<ApexChart<SimpleValue>>(0);
            builder.AddAttribute(1, "XAxisType", (XAxisType?)XAxisType.Numeric);
            builder.AddAttribute(2, "Height", (object)350);
            builder.AddAttribute(3, "Options", options);
            // After the chart renders it calls back into this component, which re-renders it and
            // so runs OnAfterRenderAsync, where a pending options update is applied.
            builder.AddAttribute(4, "OnRendered", EventCallback.Factory.Create(this, Statehaschanged));
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(seriesBuilder =>
            {
                // Each series reads the list the model holds at render time. Because Tick and
                // GetOfflineSeriesData replace these lists instead of filling them, a re-render is
                // needed before the chart sees new data.
                AddSeries(seriesBuilder, 6, apexPLotModel.VBUS_CURRENT, AppFrameWork.LSADCChannel.VBUS_CURRENT, "#00008B");
                AddSeries(seriesBuilder, 14, apexPLotModel.D_PLUS, AppFrameWork.LSADCChannel.D_PLUS, "#000000");
                AddSeries(seriesBuilder, 22, apexPLotModel.D_MINUS, AppFrameWork.LSADCChannel.D_MINUS, "#2F4F4F");
                AddSeries(seriesBuilder, 30, apexPLotModel.CC1_VOLTAGE, AppFrameWork.LSADCChannel.CC1_VOLTAGE, "#00FF00");
                AddSeries(seriesBuilder, 38, apexPLotModel.CC2_VOLTAGE, AppFrameWork.LSADCChannel.CC2_VOLTAGE, "#FFFF00");
                AddSeries(seriesBuilder, 46, apexPLotModel.VBUS_DC_VOLTAGE, AppFrameWork.LSADCChannel.VBUS_DC_VOLTAGE, "#FF0000");
                AddSeries(seriesBuilder, 54, apexPLotModel.CC1_CURRENT, AppFrameWork.LSADCChannel.CC1_CURRENT, "#87CEEB");
                AddSeries(seriesBuilder, 62, apexPLotModel.CC2_CURRENT, AppFrameWork.LSADCChannel.CC2_CURRENT, "#FFC0CB");
            }));
            builder.AddComponentReferenceCapture(69, value => chart = (ApexChart<SimpleValue>)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Adds one line series to the chart's child content. The series takes its legend name from
        /// the channel's enum name, uses Timestamp_X as the x value, and casts Voltage_Y to
        /// decimal? for the y value.
        /// </summary>
        private void AddSeries(RenderTreeBuilder builder, int sequence, IEnumerable<SimpleValue> items, AppFrameWork.LSADCChannel channel, string color)
        {
            builder.OpenComponent<ApexPointSeries<SimpleValue>>(sequence);
            builder.AddAttribute(sequence + 1, "Items", items);
            builder.AddAttribute(sequence + 2, "Name", channel.ToString());
            builder.AddAttribute(sequence + 3, "SeriesType", SeriesType.Line);
            builder.AddAttribute(sequence + 4, "XValue", new Func<SimpleValue, object>(e => e.Timestamp_X));
            builder.AddAttribute(sequence + 5, "YValue", new Func<SimpleValue, decimal?>(e => (decimal?)e.Voltage_Y));
            builder.AddAttribute(sequence + 6, "Stroke", new SeriesStroke { Width = 2, Color = color });
            builder.CloseComponent();
        }

        /// <summary>
        /// Refreshes the model from the channels listed as available offline, then redraws.
        /// Channels missing from that list keep whatever data they already had, and values outside
        /// the eight cases are ignored. Being async void, it cannot be awaited by its caller, so
        /// every exception is caught here.
        /// </summary>
        private async void GetOfflineSeriesData()
        {
            try
            {
                List<AppFrameWork.LSADCChannel> lstOfflineCH = AnalyzerModal.ChannelAvailableOffline;
                foreach (AppFrameWork.LSADCChannel id in lstOfflineCH)
                {
                    switch (id)
                    {
                        case AppFrameWork.LSADCChannel.VBUS_CURRENT:
                            // Every channel is fetched with the same arguments (0, 0, -1); only
                            // the channel id, cast to int, changes.
                            apexPLotModel.VBUS_CURRENT = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                            break;
                        case AppFrameWork.LSADCChannel.D_PLUS:
                            apexPLotModel.D_PLUS = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                            break;
                        case AppFrameWork.LSADCChannel.D_MINUS:
                            apexPLotModel.D_MINUS = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                            break;
                        case AppFrameWork.LSADCChannel.CC1_VOLTAGE:
                            apexPLotModel.CC1_VOLTAGE = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                            break;
                        case AppFrameWork.LSADCChannel.CC2_VOLTAGE:
                            apexPLotModel.CC2_VOLTAGE = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                            break;
                        case AppFrameWork.LSADCChannel.VBUS_DC_VOLTAGE:
                            apexPLotModel.VBUS_DC_VOLTAGE = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                            break;
                        case AppFrameWork.LSADCChannel.CC1_CURRENT:
                            apexPLotModel.CC1_CURRENT = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                            break;
                        case AppFrameWork.LSADCChannel.CC2_CURRENT:
                            apexPLotModel.CC2_CURRENT = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                            break;
                    }
                }

                // StateHasChanged first hands the replaced lists to the series components, and
                // then UpdateOptionsAsync pushes the options to the browser chart.
                if (chart != null)
                {
                    StateHasChanged();
                    await chart.UpdateOptionsAsync(false);
                }

            }
            catch (Exception ex)
            {
                
            }
           
        }
        /// <summary>
        /// Timer callback for live capture. It disables the timer on entry so a slow tick, which
        /// awaits UI work, cannot overlap the next Elapsed event, and it re-enables the timer when
        /// done. When the host is not in Capture state, it does nothing except re-arm.
        /// </summary>
        private async void Tick(Object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                aTimer.Enabled = false;
                
                if(AppFrameWork.FWAppObj.FWHost.HostState == AppFrameWork.HostState.Capture)
                 {
                    // The model is refreshed only when at least one sideband channel is
                    // configured; otherwise the previous series stay as they are.
                    if (Brivatra.AppController.AppController.ObjCtrlrHlpr.m_AdcChnConfig.GetAllChannelsSB().Count > 0)
                    {
                        List<AppFrameWork.LSADCChannel> lstCH = Brivatra.AppController.AppController.ObjCtrlrHlpr.m_AdcChnConfig.Port_Channels;

                        foreach (AppFrameWork.LSADCChannel id in lstCH)
                        {
                            switch (id)
                            {
                                case AppFrameWork.LSADCChannel.VBUS_CURRENT:
                                    apexPLotModel.VBUS_CURRENT = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                                    break;
                                case AppFrameWork.LSADCChannel.D_PLUS:
                                    apexPLotModel.D_PLUS = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                                    break;
                                case AppFrameWork.LSADCChannel.D_MINUS:
                                    apexPLotModel.D_MINUS = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                                    break;
                                case AppFrameWork.LSADCChannel.CC1_VOLTAGE:
                                    apexPLotModel.CC1_VOLTAGE = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                                    break;
                                case AppFrameWork.LSADCChannel.CC2_VOLTAGE:
                                    apexPLotModel.CC2_VOLTAGE = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                                    break;
                                case AppFrameWork.LSADCChannel.VBUS_DC_VOLTAGE:
                                    apexPLotModel.VBUS_DC_VOLTAGE = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                                    break;
                                case AppFrameWork.LSADCChannel.CC1_CURRENT:
                                    apexPLotModel.CC1_CURRENT = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                                    break;
                                case AppFrameWork.LSADCChannel.CC2_CURRENT:
                                    apexPLotModel.CC2_CURRENT = SampleData.GetSignalPlotDetails((int)id, 0, 0, -1);
                                    break;
                            }
                        }
                    }

                    if (chart != null)
                    {
                        // StateHasChanged must run on the renderer's context, so it is marshalled
                        // through InvokeAsync from this timer thread before the series update is
                        // sent.
                        await InvokeAsync(StateHasChanged);
                        await chart.UpdateSeriesAsync(false);
                    }
                }

                // Re-enabling restarts the 1000 ms countdown, so each tick starts about one second
                // after the previous one finished, not on a fixed schedule.
                aTimer.Enabled = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The timer is re-armed even after a failure, so one bad tick does not stop live
                // updates. ObjectDisposedException is swallowed for the case where Dispose has
                // already released the timer.
                try { aTimer.Enabled = true; } catch (ObjectDisposedException) { }
            }
        }

        /// <summary>
        /// Disposes the timer and unsubscribes from ApexChartInvoke, so later raises of that event
        /// no longer reach this component.
        /// </summary>
        public void Dispose()
        {
            try
            {
                aTimer?.Dispose();
                BaseModel.ApexChartInvoke -= TriggerAppexTimer;
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Applies an options update that TriggerAppexTimer requested through isApexStateChangeReq.
        /// The flag is cleared only once the chart exists, so the request survives renders that
        /// happen before the reference is captured.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if(AnalyzerModal.isApexStateChangeReq) 
            {
                if (chart != null)
                {
                    await chart.UpdateOptionsAsync(false);
                    AnalyzerModal.isApexStateChangeReq = false;
                    Console.WriteLine("Reset");
                }
            }        
        }

        /// <summary>
        /// Handler for BaseModel.ApexChartInvoke. A pending state-change request takes priority.
        /// Otherwise online mode either starts the timer and refreshes options while capturing, or
        /// stops the timer and re-renders the chart. Offline mode loads offline series instead.
        /// </summary>
        private void TriggerAppexTimer()
        {
            try{
                if(AnalyzerModal.isApexStateChangeReq)
                {
                    if (chart != null)
                    {
                        // This only triggers a render; OnAfterRenderAsync then performs the actual
                        // options update and clears the flag.
                        StateHasChanged();
                    }
                }
                else if (!CCPacket.IsOfflineMode)
                {
                    if (AppFrameWork.FWAppObj.FWHost.HostState == AppFrameWork.HostState.Capture)
                    {
                        aTimer?.Start();
                        if (chart != null)
                        {
                            chart.UpdateOptionsAsync(false);
                        }
                    }
                    else
                    {
                        aTimer?.Stop();
                        if (chart != null)
                        {
                            chart.RenderAsync();
                        }
                    }
                }
                else
                {
                    GetOfflineSeriesData();
                }
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Parameterless public wrapper, so it can be passed to EventCallback.Factory.Create for
        /// OnRendered.
        /// </summary>
        public void Statehaschanged()
        {
            StateHasChanged();
        }
        /// <summary>
        /// Must complete before any events or timer ticks, because Tick and TriggerAppexTimer rely
        /// on the timer and options created here.
        /// </summary>
        protected override void OnInitialized()
        {
            IschartInitlized = false;

            // The timer starts at once, but Tick does chart work only in Capture state.
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new System.Timers.ElapsedEventHandler(Tick);
            aTimer.Start();

			BaseModel.ApexChartInvoke += TriggerAppexTimer;

            options.Debug = false;
            options.Tooltip = new Tooltip
            {
                X = new TooltipX
                {
                    Format = @"MMMM \ yyyy"
                }
            };

            // Both formatters are JavaScript source strings run by the chart in the browser. The
            // title formatter appends a colon to the series name, and the value is shown
            // unchanged.
            options.Tooltip = new Tooltip
			{
                Y = new TooltipY
				{
					Title = new TooltipYTitle
					{
						Formatter = "function(name) { return name + ':' }"
					},
					Formatter = @"function(value, { series, seriesIndex, dataPointIndex, w }) { return value }"
				}
			};

			// Gives the numeric x axis a "Time" title and a 2-pixel border, and asks for about ten
			// ticks.
			options.Xaxis = new XAxis
			{
				Title = new AxisTitle
				{
                    OffsetY=10,
					Text = "Time",
					Style = new AxisTitleStyle
					{
						FontSize = "14px",
						Color = "lightgrey"
					}
				},
                AxisBorder = new AxisBorder()
                {
                    Height = 2
                },
				TickAmount = 10
			};
			options.Chart.Width = "100%";

			// Zooming works on the x axis only. With AutoScaleYaxis false, the y range does not
			// rescale to the zoomed data.
			options.Chart.Zoom = new Zoom
			{
				Enabled = true,
				Type = ZoomType.X,
				AutoScaleYaxis = false
			};

			options.Annotations = new Annotations
			{
				Yaxis = new List<AnnotationsYAxis>()
			};

			// A dashed red horizontal line with a label at y = 50000. It is drawn whatever the
			// plotted data is.
			options.Annotations.Yaxis.Add(new AnnotationsYAxis()
			{
				Y = 50000,
				BorderWidth = 2,
				StrokeDashArray = 5,
				BorderColor = "red",
				Label = new Label()
				{
					Text = "Monthly Target"
				}
			});

            // A single left-side y axis. DecimalsInFloat = 0 makes the labels show whole numbers,
            // so a value of 3.3 appears as 3.
            options.Yaxis = new List<ApexCharts.YAxis>();
            ApexCharts.YAxis yaxis = new ApexCharts.YAxis()
            {
                Opposite = false,
                DecimalsInFloat = 0,
                Labels = new YAxisLabels
                {
                    Rotate = 0,
                    Style = new AxisLabelStyle
                    {
                        FontSize = "8px"
                    }
                },
                Title = new AxisTitle
                {
                    Text = "Voltage",
                    Style = new AxisTitleStyle
                    {
                        FontSize = "14px",
                         Color = "lightgrey"
                    }
                },
                SeriesName = "Volt",
                TickAmount = 6,
            };

            options.Yaxis.Add(yaxis);

            options.Stroke = new Stroke()
            {
                Width = 2,
            };

			// Row opacity 0 leaves the grid rows unshaded, so only the dashed grid lines in
			// #6F7378 are drawn.
			options.Grid = new ApexCharts.Grid()
			{
                BorderColor = "#6F7378",
				StrokeDashArray = 3,
				Row = new GridRow()
				{
					Opacity = 0.0
				}
			};
        }
    }
}
