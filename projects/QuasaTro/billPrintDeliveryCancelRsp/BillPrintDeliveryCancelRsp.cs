/*
 * Reply model for BillPrintDeliveryCancel, holding errorDesc, errorCode and result as strings. It
 * is filled by JSON deserialization in BillPrintDeliveryCancelReq.makeResponse, and any absent key
 * leaves its property null.
 */
using Base;
namespace billPrintDeliveryCancelRsp
{
    public class BillPrintDeliveryCancelRsp : BaseResponse
    {
        private string _errorDesc;
        private string _errorCode;
        private string _result;

        public string errorDesc
        {
            get { return _errorDesc; }
            set { _errorDesc = value; }
        }

        public string errorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        public string result
        {
            get { return _result; }
            set { _result = value; }
        }
    }
}
