namespace AppFrameWork
{
    /// <summary>
    /// This is used to select the various framework panels that will be presented to the test engineer
    /// </summary>
    public enum PanelType
    {
        /// <summary>
        /// This is always the left most panel
        /// </summary>
        PRE_REQUISITE,
        /// <summary>
        /// This is the second panel on the left
        /// </summary>
        INSTRUMENT,
        /// <summary>
        /// This is the third panel on the left
        /// </summary>
        TEST_CONDITION,
        /// <summary>
        /// This is the fourht panel on the left
        /// </summary>
        TEST_SELECTION,
        /// <summary>
        /// This is custom framework panel that can be presented in this position, not always the custom panel, just a large screen auto hide panel
        /// </summary>
        CUSTOM,
        /// <summary>
        /// This is the left panel in the top row
        /// </summary>
        PROPERTIES,
        /// <summary>
        /// This is the middle panel of the top row
        /// </summary>
        LIMITS,
        /// <summary>
        /// This is the right most panel of the top row
        /// </summary>
        OPTIONS,
        /// <summary>
        /// This is the left most panel of the second row
        /// </summary>
        TRIGGER,
        /// <summary>
        /// This is the middle panel of the second row
        /// </summary>
        RUN,
        /// <summary>
        /// This is the right most panel of the second row
        /// </summary>
        RESULT,
        /// <summary>
        /// This is the left most panel of the third row
        /// </summary>
        EXPORT,
        /// <summary>
        /// This is the middle panel of the third row
        /// </summary>
        REPORT,
        /// <summary>
        /// This is the right most panel of the third row
        /// </summary>
        CUSTOM_RESULTS,
        /// <summary>
        /// This is the search window and this is not part of the framework generated Dev express auto hide panels and at the bottom corner always
        /// </summary>
        SEARCH,
    }
}
