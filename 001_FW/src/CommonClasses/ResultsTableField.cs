namespace AppFrameWork
{
    /// <summary>
    /// Values are explicit and run 0 to 11 without gaps, so a new kind added at 12 leaves existing
    /// numbers unchanged.
    /// </summary>
    public enum ResultsTableField
    {
        STRING = 0,             // Drawing and output format will be left aligned
        PASS_FAIL_ICON = 1,
        INT = 2,                // Drawing and output format will be right aligned w/ thousands commas
        DOUBLE = 3,             // Drawing and output format will be right aligned w/ commas and 3 digit decimal precision
        BOOL = 4,
        BYTE = 5,          // Drawing and output format will be same as DOUBLE format
        INT16 = 6,           // Drawing and output format will be same as INT format
        SUB_TABLE = 7,
        CUSTOM_BUTTON = 8,
        CUSTOM_CHECKBOX = 9,
        CUSTOM_COMBOBOX = 10,
        CUSTOM_PROGRESSBAR = 11
    }
}
