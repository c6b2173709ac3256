/*
 * Records one kind of error found in a PD message: its type, its bit-list start index, and a
 * description that grows with each update. Fields change only through the Update methods, which
 * wrap plain assignments in try blocks. GetPDMsgError looks up an entry by type in a list supplied
 * by the caller.
 */
using System;
using System.Collections.Generic;

namespace SelvaDex
{
    [Serializable]
    public class PDMessageErrorDetails
    {
        private PDErrorType m_pdErrorType;
        private double m_dBitLstStIndex;
        private string m_strErrorDescription;

        public PDErrorType PDErrType
        {
            get { return m_pdErrorType; }
        }
        public double BitLstStIndex
        {
            get { return m_dBitLstStIndex; }
        }
        public string ErrorDescription
        {
            get { return m_strErrorDescription; }
        }

        // Constructor
        public PDMessageErrorDetails()
        {
            
        }
        // Method to add new Error Description
        public void UpdatePDMsgError(string strErrorDesc)
        {
            try
            {
                // The first text is stored as is, and later texts are joined with " ,", so "A"
                // then "B" gives "A ,B". ErrorDescription stays null until the first call.
                if (!string.IsNullOrEmpty(m_strErrorDescription))
                    m_strErrorDescription = m_strErrorDescription + " ," + strErrorDesc;
                else
                    m_strErrorDescription = m_strErrorDescription + strErrorDesc;
            }
            catch (Exception)
            {

            }
        }
        // Method to update Error Type
        public void UpdateErrortype(PDErrorType pdErrType)
        {
            try
            {
                m_pdErrorType = pdErrType;
               
            }
            catch (Exception)
            {

            }
        }
        // Method to update Start Index of Packet
        public void UpdateBitLstStIndex(double dStIndex)
        {
            try
            {
                m_dBitLstStIndex = dStIndex;

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns the first entry whose type matches, or null when none does. A null list throws
        /// inside the try block and also ends in null.
        /// </summary>
        public PDMessageErrorDetails GetPDMsgError(List<PDMessageErrorDetails> msgErrorDetailsLst, PDErrorType pdErrorTy)
        {
           
            PDMessageErrorDetails pdMsgErr = null;
            try
            {
                foreach (PDMessageErrorDetails details in msgErrorDetailsLst)
                {
                    if (details.m_pdErrorType == pdErrorTy)
                    {
                        pdMsgErr = details;
                        return pdMsgErr;
                    }
                }
            }
            catch (Exception)
            {

            }

            return pdMsgErr;
        }
    }
}
