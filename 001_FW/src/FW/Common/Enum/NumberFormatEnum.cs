using System;
using System.Text;

namespace AppFrameWork
{
    /// <summary>
    /// Defines number formats
    /// </summary>
    public enum NumberFormat
    {
        /// <summary>
        /// Hex Format
        /// </summary>
        HEX,
        /// <summary>
        /// Decimal Format
        /// </summary>
        Decimal,
        /// <summary>
        /// Binary Format
        /// </summary>
        Binary,
        /// <summary>
        /// Octal Format
        /// </summary>
        Octal,
        /// <summary>
        /// Ascii Format
        /// </summary>
        ASCII,
        /// <summary>
        /// Hex equals HEX (0), the value of an unset field. The others follow position, from
        /// Decimal at 1 to ASCII at 4.
        /// </summary>
        Hex = HEX
    }
}
