using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;

namespace SideBandApp.Components
{
    /// <summary>
    /// Represents a component used for displaying EDID information.
    /// </summary>
    public partial class EDIDComponent : ComponentBase
    {
        /// <summary>
        /// Gets or sets the list of register metadata.
        /// </summary>
        [Parameter]
        public List<DPAuxDecoder.Models.RegisterMetaData> registerMetaData { get; set; }
        /// <summary>
        /// Gets or sets the list of EDID payloads.
        /// </summary>
        [Parameter]
        public List<DPAuxDecoder.Models.EDIDPayload> EDIDPayload { get; set; }
        /// <summary>
        /// Gets or sets the list of EDID CEA extension blocks.
        /// </summary>
        [Parameter]
        public List<DPDecoder.Models.EDIDCEAMainEle> EDIDCEAMainEle { get; set; }
        /// <summary>
        /// Gets or sets the size style applied to the EDID field panel.
        /// </summary>
        [Parameter]
        public string dpLytSize { get; set; }
        /// <summary>
        /// Gets or sets the count of EDID subfields.
        /// </summary>
        [Parameter]
        public int SubFieldsCount { get; set; }
        /// <summary>
        /// Gets or sets the count of CEA subfields.
        /// </summary>
        [Parameter]
        public int SubfieldsCEA { get; set; }
        /// <summary>
        /// Gets or sets the collection of port information associated with SINK (DUT).
        /// </summary>
        [Parameter]
        public SideBandApp.Models.Exerciser.PortInformation PortInfoSink { get; set; }
        /// <summary>
        /// Gets or sets the collection of port information associated with SOURCE (EXERCISER).
        /// </summary>
        [Parameter]
        public SideBandApp.Models.Exerciser.PortInformation PortInfoSource { get; set; }
        /// <summary>
        /// Gets or sets the height of the EDID DisplayPort field panel.
        /// </summary>
        public string edidHeight { get; set; }
        /// <summary>
        /// Subscribes to the height change notifications of the base modal.
        /// </summary>
        protected override void OnInitialized()
        {
            // If subscribing throws, the exception is swallowed, so the component still renders
            // but edidHeight stays null.
            try
            {
                // Every subscription must be matched by the removal in Dispose, or baseModal keeps
                // a reference to this component and keeps calling ChangeHeights after it is gone.
                baseModal.OnChange += ChangeHeights;
            }
            catch (Exception)
            {
                //Nothing to do
            }
        }
        /// <summary>
        /// Event handler for the OnChange event of the base modal.
        /// </summary>
        public void ChangeHeights()
        {
            try
            {
                edidHeight = baseModal.DPFieldHeight;
                // ChangeHeights runs from the baseModal event rather than from a render cycle, so
                // without this call the new height would not be shown until some other re-render.
                StateHasChanged();
            }
            catch (Exception)
            {
                //Nothing to do
            }
        }
        /// <summary>
        /// Unsubscribes from the height change notifications of the base modal.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Removing a handler that was never added does nothing, so this still works if
                // subscribing failed in OnInitialized.
                baseModal.OnChange -= ChangeHeights;
            }
            catch (Exception)
            {
                //Nothing to do
            }
        }
    }
}
