using System;
using System.Collections;

namespace AppFrameWork
{
    /// <summary>
    /// Interface for accessing BusElement class
    /// </summary>
    public interface IBusElement
    {
        /// <summary>
        /// Start Index of Bus Element
        /// </summary>
        double StartIndex { get; set; }

        /// <summary>
        /// Stop index of Bus Element
        /// </summary>
        double StopIndex { get; set; }

        /// <summary>
        /// Ten bit data
        /// </summary>
        int Data_10BitValue { get; set; }

        /// <summary>
        /// Bu element`s data
        /// </summary>
        string Data { get; set; }

        /// <summary>
        /// Descrmabled value
        /// </summary>
        int Data_DeScrambledValue { get; set; }

        /// <summary>
        /// Color index of bus element
        /// </summary>
        byte ColorIndex { get; set; }

        /// <summary>
        /// Is bus element in right direction
        /// </summary>
        bool IsRightDirected { get; set; }

        /// <summary>
        /// Returns the table - an array list of array lists containing the element info to be added in the result table
        /// </summary>
        /// <returns></returns>
        ArrayList GetResultTableArray();
    }
}
