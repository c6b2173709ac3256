/*
 * A single decoded data object: its raw 32-bit word, a summary text and the ordered PDOElement
 * fields that the decoders fill in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppFrameWork;

namespace Brivatra.Core.CC.Decode
{
    public class PDOData
    {
        #region Local Variable
        public List<PDOElement> ElementList = new List<PDOElement>();
        public string PdoDesc = "";
        public UInt32 PdoRawData = 0;
        public int ByteCount = 0;
        #endregion


        
        public PDOData(string desc = "")
        {
            ElementList = new List<PDOElement>();
            PdoDesc = desc;
            PdoRawData = 0;
            ByteCount = 0;
        }

        /// <summary>
        /// Returns the first element of the given type. When strIndexRange is given, the element's
        /// BitIndexRange must also contain it as a substring, so "0]" matches both "[15:0]" and
        /// "[7:0]". When nothing matches, a new default PDOElement is returned, never null.
        /// </summary>
        public PDOElement GetPDOElement(PDOEnum en, string strIndexRange = "")
        {
            PDOElement elem = new PDOElement();
            foreach (PDOElement element in this.ElementList)
            {
                if (element.PdoType == en)
                {
                    if(strIndexRange == "")
                    {
                      return element;
                    }
                    else
                    {
                        if(element.BitIndexRange.Contains(strIndexRange))
                        {
                            return element;
                        }
                    }
                }
            }

            return elem;
        }

    }

}
