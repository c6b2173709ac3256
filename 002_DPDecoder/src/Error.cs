/*
 * Pairs an error type with a description. UdpateErrorDesc appends to the description instead of
 * replacing it, so repeated calls concatenate their text.
 */
using DPAuxDecoder.Enums;

namespace DPAuxDecoder.Models
{
    public class Error
    {
        public ErrorType ErrorTy { get; }
        public string Description
        {
            get { return ErrorDesc; }
        }
        private string ErrorDesc = "";
        public Error(ErrorType errType)
        {
            ErrorTy = errType;
        }
        public void UdpateErrorDesc(string errorDesc)
        {
            ErrorDesc += errorDesc;
        }
    }
}
