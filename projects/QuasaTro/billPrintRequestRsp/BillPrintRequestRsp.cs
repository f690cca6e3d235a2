/*
 * Reply model for BillPrintRequest. It holds per-item PrintDetailRes entries alongside result,
 * errorCode and errorDesc strings, all set by JSON deserialization in
 * BillPrintRequestReq.makeResponse.
 */
using Base;
using billPrintRequest;
using System.Collections.Generic;

namespace billPrintRequestRsp
{
    public class BillPrintRequestRsp : BaseResponse
    {
        /// <summary>
        /// Null when the reply has no EDIPrintDetailList key, so check it before iterating.
        /// </summary>
        private List<PrintDetailRes> EDIPrintDetailInfo;

        private string _result;

        private string _errorCode;

        private string _errorDesc;
        public List<PrintDetailRes> EDIPrintDetailList
        {
            get { return EDIPrintDetailInfo; }
            set { EDIPrintDetailInfo = value; }
        }

        public string result
        {
            get { return _result; }
            set { _result = value; }
        }

        public string errorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        public string errorDesc
        {
            get { return _errorDesc; }
            set { _errorDesc = value; }
        }
    }
}
