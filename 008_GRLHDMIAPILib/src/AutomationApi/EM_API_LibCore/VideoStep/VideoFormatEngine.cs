/*
 * Turns a fixed table of CTA-861 timing rows into VideoFormatDetails objects and serves them by
 * list position. SetVideoFormatLists must run first: it walks the table once, in row order, and
 * stores the built list under the DEFAULT structure key in the instance dictionary.
 * GetVideoFormatDetails then reads that dictionary directly, so a position is only meaningful
 * because the list keeps the table's row order. For interlaced rows the vertical values are halved
 * into per-field numbers while building, and the horizontal values pass through unchanged.
 */
using System;
using System.Collections.Generic;

namespace LanriNex
{
    /// <summary>
    /// CTA-861 video format timings, indexed as the callers index them:
    /// VIC 1..64 at index VIC-1, VIC 93..107 at index VIC-29.
    /// </summary>
    public class VideoFormatEngine
    {
        /// <summary>
        /// Holds one list per structure key; in the code shown only SetVideoFormatLists writes it,
        /// and only under DEFAULT, so any other key has no entry until something else adds one.
        /// </summary>
        private Dictionary<VIDEO_FORMAT_STRUCTURE, List<VideoFormatDetails>> m_VideoFormatLists = new Dictionary<VIDEO_FORMAT_STRUCTURE, List<VideoFormatDetails>>();

        // VIC, H active, V active (frame), interlaced, refresh Hz, aspect, pixel clock MHz, H total, H front, H sync, H polarity +,
        // V total (frame), V front, V sync, V back (per field), V polarity +
        private static readonly object[][] CtaTimings =
        {
            new object[] { 1, 640, 480, false, 60, ASPECTRATIO.AR4_3, 25.2, 800, 16, 96, false, 525, 10, 2, 33, false },
            new object[] { 2, 720, 480, false, 60, ASPECTRATIO.AR4_3, 27.027, 858, 16, 62, false, 525, 9, 6, 30, false },
            new object[] { 3, 720, 480, false, 60, ASPECTRATIO.AR16_9, 27.027, 858, 16, 62, false, 525, 9, 6, 30, false },
            new object[] { 4, 1280, 720, false, 60, ASPECTRATIO.AR16_9, 74.25, 1650, 110, 40, true, 750, 5, 5, 20, true },
            new object[] { 5, 1920, 1080, true, 60, ASPECTRATIO.AR16_9, 74.25, 2200, 88, 44, true, 1125, 2, 5, 15, true },
            new object[] { 6, 1440, 480, true, 60, ASPECTRATIO.AR4_3, 27.027, 1716, 38, 124, false, 525, 4, 3, 15, false },
            new object[] { 7, 1440, 480, true, 60, ASPECTRATIO.AR16_9, 27.027, 1716, 38, 124, false, 525, 4, 3, 15, false },
            new object[] { 8, 1440, 240, false, 60, ASPECTRATIO.AR4_3, 27.027, 1716, 38, 124, false, 262, 4, 3, 15, false },
            new object[] { 9, 1440, 240, false, 60, ASPECTRATIO.AR16_9, 27.027, 1716, 38, 124, false, 262, 4, 3, 15, false },
            new object[] { 10, 2880, 480, true, 60, ASPECTRATIO.AR4_3, 54.054, 3432, 76, 248, false, 525, 4, 3, 15, false },
            new object[] { 11, 2880, 480, true, 60, ASPECTRATIO.AR16_9, 54.054, 3432, 76, 248, false, 525, 4, 3, 15, false },
            new object[] { 12, 2880, 240, false, 60, ASPECTRATIO.AR4_3, 54.054, 3432, 76, 248, false, 262, 4, 3, 15, false },
            new object[] { 13, 2880, 240, false, 60, ASPECTRATIO.AR16_9, 54.054, 3432, 76, 248, false, 262, 4, 3, 15, false },
            new object[] { 14, 1440, 480, false, 60, ASPECTRATIO.AR4_3, 54.054, 1716, 32, 124, false, 525, 9, 6, 30, false },
            new object[] { 15, 1440, 480, false, 60, ASPECTRATIO.AR16_9, 54.054, 1716, 32, 124, false, 525, 9, 6, 30, false },
            new object[] { 16, 1920, 1080, false, 60, ASPECTRATIO.AR16_9, 148.5, 2200, 88, 44, true, 1125, 4, 5, 36, true },
            new object[] { 17, 720, 576, false, 50, ASPECTRATIO.AR4_3, 27.0, 864, 12, 64, false, 625, 5, 5, 39, false },
            new object[] { 18, 720, 576, false, 50, ASPECTRATIO.AR16_9, 27.0, 864, 12, 64, false, 625, 5, 5, 39, false },
            new object[] { 19, 1280, 720, false, 50, ASPECTRATIO.AR16_9, 74.25, 1980, 440, 40, true, 750, 5, 5, 20, true },
            new object[] { 20, 1920, 1080, true, 50, ASPECTRATIO.AR16_9, 74.25, 2640, 528, 44, true, 1125, 2, 5, 15, true },
            new object[] { 21, 1440, 576, true, 50, ASPECTRATIO.AR4_3, 27.0, 1728, 24, 126, false, 625, 2, 3, 19, false },
            new object[] { 22, 1440, 576, true, 50, ASPECTRATIO.AR16_9, 27.0, 1728, 24, 126, false, 625, 2, 3, 19, false },
            new object[] { 23, 1440, 288, false, 50, ASPECTRATIO.AR4_3, 27.0, 1728, 24, 126, false, 312, 2, 3, 19, false },
            new object[] { 24, 1440, 288, false, 50, ASPECTRATIO.AR16_9, 27.0, 1728, 24, 126, false, 312, 2, 3, 19, false },
            new object[] { 25, 2880, 576, true, 50, ASPECTRATIO.AR4_3, 54.0, 3456, 48, 252, false, 625, 2, 3, 19, false },
            new object[] { 26, 2880, 576, true, 50, ASPECTRATIO.AR16_9, 54.0, 3456, 48, 252, false, 625, 2, 3, 19, false },
            new object[] { 27, 2880, 288, false, 50, ASPECTRATIO.AR4_3, 54.0, 3456, 48, 252, false, 312, 2, 3, 19, false },
            new object[] { 28, 2880, 288, false, 50, ASPECTRATIO.AR16_9, 54.0, 3456, 48, 252, false, 312, 2, 3, 19, false },
            new object[] { 29, 1440, 576, false, 50, ASPECTRATIO.AR4_3, 54.0, 1728, 24, 128, false, 625, 5, 5, 39, false },
            new object[] { 30, 1440, 576, false, 50, ASPECTRATIO.AR16_9, 54.0, 1728, 24, 128, false, 625, 5, 5, 39, false },
            new object[] { 31, 1920, 1080, false, 50, ASPECTRATIO.AR16_9, 148.5, 2640, 528, 44, true, 1125, 4, 5, 36, true },
            new object[] { 32, 1920, 1080, false, 24, ASPECTRATIO.AR16_9, 74.25, 2750, 638, 44, true, 1125, 4, 5, 36, true },
            new object[] { 33, 1920, 1080, false, 25, ASPECTRATIO.AR16_9, 74.25, 2640, 528, 44, true, 1125, 4, 5, 36, true },
            new object[] { 34, 1920, 1080, false, 30, ASPECTRATIO.AR16_9, 74.25, 2200, 88, 44, true, 1125, 4, 5, 36, true },
            new object[] { 35, 2880, 480, false, 60, ASPECTRATIO.AR4_3, 108.108, 3432, 64, 248, false, 525, 9, 6, 30, false },
            new object[] { 36, 2880, 480, false, 60, ASPECTRATIO.AR16_9, 108.108, 3432, 64, 248, false, 525, 9, 6, 30, false },
            new object[] { 37, 2880, 576, false, 50, ASPECTRATIO.AR4_3, 108.0, 3456, 48, 256, false, 625, 5, 5, 39, false },
            new object[] { 38, 2880, 576, false, 50, ASPECTRATIO.AR16_9, 108.0, 3456, 48, 256, false, 625, 5, 5, 39, false },
            new object[] { 39, 1920, 1080, true, 50, ASPECTRATIO.AR16_9, 72.0, 2304, 32, 168, true, 1250, 23, 5, 57, false },
            new object[] { 40, 1920, 1080, true, 100, ASPECTRATIO.AR16_9, 148.5, 2640, 528, 44, true, 1125, 2, 5, 15, true },
            new object[] { 41, 1280, 720, false, 100, ASPECTRATIO.AR16_9, 148.5, 1980, 440, 40, true, 750, 5, 5, 20, true },
            new object[] { 42, 720, 576, false, 100, ASPECTRATIO.AR4_3, 54.0, 864, 12, 64, false, 625, 5, 5, 39, false },
            new object[] { 43, 720, 576, false, 100, ASPECTRATIO.AR16_9, 54.0, 864, 12, 64, false, 625, 5, 5, 39, false },
            new object[] { 44, 1440, 576, true, 100, ASPECTRATIO.AR4_3, 54.0, 1728, 24, 126, false, 625, 2, 3, 19, false },
            new object[] { 45, 1440, 576, true, 100, ASPECTRATIO.AR16_9, 54.0, 1728, 24, 126, false, 625, 2, 3, 19, false },
            new object[] { 46, 1920, 1080, true, 120, ASPECTRATIO.AR16_9, 148.5, 2200, 88, 44, true, 1125, 2, 5, 15, true },
            new object[] { 47, 1280, 720, false, 120, ASPECTRATIO.AR16_9, 148.5, 1650, 110, 40, true, 750, 5, 5, 20, true },
            new object[] { 48, 720, 480, false, 120, ASPECTRATIO.AR4_3, 54.054, 858, 16, 62, false, 525, 9, 6, 30, false },
            new object[] { 49, 720, 480, false, 120, ASPECTRATIO.AR16_9, 54.054, 858, 16, 62, false, 525, 9, 6, 30, false },
            new object[] { 50, 1440, 480, true, 120, ASPECTRATIO.AR4_3, 54.054, 1716, 38, 124, false, 525, 4, 3, 15, false },
            new object[] { 51, 1440, 480, true, 120, ASPECTRATIO.AR16_9, 54.054, 1716, 38, 124, false, 525, 4, 3, 15, false },
            new object[] { 52, 720, 576, false, 200, ASPECTRATIO.AR4_3, 108.0, 864, 12, 64, false, 625, 5, 5, 39, false },
            new object[] { 53, 720, 576, false, 200, ASPECTRATIO.AR16_9, 108.0, 864, 12, 64, false, 625, 5, 5, 39, false },
            new object[] { 54, 1440, 576, true, 200, ASPECTRATIO.AR4_3, 108.0, 1728, 24, 126, false, 625, 2, 3, 19, false },
            new object[] { 55, 1440, 576, true, 200, ASPECTRATIO.AR16_9, 108.0, 1728, 24, 126, false, 625, 2, 3, 19, false },
            new object[] { 56, 720, 480, false, 240, ASPECTRATIO.AR4_3, 108.108, 858, 16, 62, false, 525, 9, 6, 30, false },
            new object[] { 57, 720, 480, false, 240, ASPECTRATIO.AR16_9, 108.108, 858, 16, 62, false, 525, 9, 6, 30, false },
            new object[] { 58, 1440, 480, true, 240, ASPECTRATIO.AR4_3, 108.108, 1716, 38, 124, false, 525, 4, 3, 15, false },
            new object[] { 59, 1440, 480, true, 240, ASPECTRATIO.AR16_9, 108.108, 1716, 38, 124, false, 525, 4, 3, 15, false },
            new object[] { 60, 1280, 720, false, 24, ASPECTRATIO.AR16_9, 59.4, 3300, 1760, 40, true, 750, 5, 5, 20, true },
            new object[] { 61, 1280, 720, false, 25, ASPECTRATIO.AR16_9, 74.25, 3960, 2420, 40, true, 750, 5, 5, 20, true },
            new object[] { 62, 1280, 720, false, 30, ASPECTRATIO.AR16_9, 74.25, 3300, 1760, 40, true, 750, 5, 5, 20, true },
            new object[] { 63, 1920, 1080, false, 120, ASPECTRATIO.AR16_9, 297.0, 2200, 88, 44, true, 1125, 4, 5, 36, true },
            new object[] { 64, 1920, 1080, false, 100, ASPECTRATIO.AR16_9, 297.0, 2640, 528, 44, true, 1125, 4, 5, 36, true },
            new object[] { 93, 3840, 2160, false, 24, ASPECTRATIO.AR16_9, 297.0, 5500, 1276, 88, true, 2250, 8, 10, 72, true },
            new object[] { 94, 3840, 2160, false, 25, ASPECTRATIO.AR16_9, 297.0, 5280, 1056, 88, true, 2250, 8, 10, 72, true },
            new object[] { 95, 3840, 2160, false, 30, ASPECTRATIO.AR16_9, 297.0, 4400, 176, 88, true, 2250, 8, 10, 72, true },
            new object[] { 96, 3840, 2160, false, 50, ASPECTRATIO.AR16_9, 594.0, 5280, 1056, 88, true, 2250, 8, 10, 72, true },
            new object[] { 97, 3840, 2160, false, 60, ASPECTRATIO.AR16_9, 594.0, 4400, 176, 88, true, 2250, 8, 10, 72, true },
            new object[] { 98, 4096, 2160, false, 24, ASPECTRATIO.AR256_135, 297.0, 5500, 1020, 88, true, 2250, 8, 10, 72, true },
            new object[] { 99, 4096, 2160, false, 25, ASPECTRATIO.AR256_135, 297.0, 5280, 968, 88, true, 2250, 8, 10, 72, true },
            new object[] { 100, 4096, 2160, false, 30, ASPECTRATIO.AR256_135, 297.0, 4400, 88, 88, true, 2250, 8, 10, 72, true },
            new object[] { 101, 4096, 2160, false, 50, ASPECTRATIO.AR256_135, 594.0, 5280, 968, 88, true, 2250, 8, 10, 72, true },
            new object[] { 102, 4096, 2160, false, 60, ASPECTRATIO.AR256_135, 594.0, 4400, 88, 88, true, 2250, 8, 10, 72, true },
            new object[] { 103, 3840, 2160, false, 24, ASPECTRATIO.AR64_27, 297.0, 5500, 1276, 88, true, 2250, 8, 10, 72, true },
            new object[] { 104, 3840, 2160, false, 25, ASPECTRATIO.AR64_27, 297.0, 5280, 1056, 88, true, 2250, 8, 10, 72, true },
            new object[] { 105, 3840, 2160, false, 30, ASPECTRATIO.AR64_27, 297.0, 4400, 176, 88, true, 2250, 8, 10, 72, true },
            new object[] { 106, 3840, 2160, false, 50, ASPECTRATIO.AR64_27, 594.0, 5280, 1056, 88, true, 2250, 8, 10, 72, true },
            new object[] { 107, 3840, 2160, false, 60, ASPECTRATIO.AR64_27, 594.0, 4400, 176, 88, true, 2250, 8, 10, 72, true },
        };

        /// <summary>
        /// Fills the format list (2D timings; interlaced formats are given per field, as a DTD holds them)
        /// </summary>
        public void SetVideoFormatLists()
        {
            // A fresh list on each call, so calling SetVideoFormatLists twice rebuilds the list
            // rather than appending a second copy of every format.
            List<VideoFormatDetails> formats = new List<VideoFormatDetails>();
            // Row order fixes each format's position: 64 rows for VIC 1..64 are followed by 15
            // rows for VIC 93..107, giving 79 entries. For example, VIC 95 is the 67th row, at
            // position 66 = 95 - 29, and VIC 107 lands at the last position, 78.
            foreach (object[] t in CtaTimings)
            {
                // These casts unbox the object cells, so each column's boxed type must match
                // exactly: bool for flags, int for counts and refresh, double for the pixel clock.
                // A pixel clock typed as 27 instead of 27.0 would throw InvalidCastException here.
                bool interlaced = (bool)t[3];
                // Halves the vertical numbers of interlaced rows so they describe one field rather
                // than the whole frame; progressive rows divide by 1 and keep their frame values.
                int div = interlaced ? 2 : 1;
                // An odd frame total gives a fractional field total. For VIC 5, 1125 / 2 = 562.5
                // becomes LIMITER(562, 563) below, while VIC 4, being progressive, gives 750, so
                // both bounds are 750.
                double vTotal = (int)t[11] / (double)div;
                // Builds the label from frame values, not field values. VIC 5 reads "1920 x 1080i
                // @ 60 Hz" even though its vertical active passed below is 540.
                string format = string.Format("{0} x {1}{2} @ {3} Hz", t[1], t[2], interlaced ? "i" : "p", t[4]);
                // The pixel clock goes from MHz to Hz, so 74.25 becomes 74,250,000. The vertical
                // active is divided per field, and the sixth-from-last argument is V sync plus V
                // back: for VIC 16 that is 5 + 36 = 41. Polarity flags map true to POSITIVE and
                // false to NEGATIVE.
                formats.Add(new VideoFormatDetails(format, (int)t[4], new CEA_CODE((int)t[0], (ASPECTRATIO)t[5]), (double)t[6] * 1e6,
                    (int)t[7], (int)t[1], (int)t[8], (bool)t[10] ? POLARITY.POSITIVE : POLARITY.NEGATIVE, (int)t[9],
                    new LIMITER(Math.Floor(vTotal), Math.Ceiling(vTotal)), new LIMITER((int)t[2] / div), (int)t[13] + (int)t[14], (int)t[13],
                    (bool)t[15] ? POLARITY.POSITIVE : POLARITY.NEGATIVE, new LIMITER(0)));
            }
            // Indexer assignment rather than Add, so a repeated call overwrites the DEFAULT entry
            // instead of throwing on a duplicate key.
            m_VideoFormatLists[VIDEO_FORMAT_STRUCTURE.DEFAULT] = formats;
        }

        /// <summary>
        /// Needs a prior SetVideoFormatLists call and a position in 0..78, as reached in row order
        /// above.
        /// </summary>
        public VideoFormatDetails GetVideoFormatDetails(int index, VIDEO_FORMAT_STRUCTURE structure)
        {
            // A plain dictionary and list lookup with no checks. A structure without an entry
            // throws KeyNotFoundException, and a position outside the list throws
            // ArgumentOutOfRangeException. A VIC number passed unconverted gets a different
            // format; for example, 5 returns the row of VIC 6.
            return m_VideoFormatLists[structure][index];
        }
    }
}
