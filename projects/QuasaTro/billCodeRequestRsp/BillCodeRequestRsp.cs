/*
 * Reply model for BillCodeRequest, filled by JSON deserialization in
 * BillCodeRequestReq.makeResponse. A property stays null when its key is absent from the reply.
 */
using Base;

namespace billCodeRequestRsp
{
    public class BillCodeRequestRsp : BaseResponse
    {
        private string _count;
        private string _errorCode;
        private string _result;
        private string _errorDesc;
        /// <summary>
        /// Held as a string, so any numeric use needs parsing by the caller.
        /// </summary>
        public string count
        {
            get { return _count; }
            set { _count = value; }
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

        public string errorDesc
        {
            get { return _errorDesc; }
            set { _errorDesc = value; }
        }
    }
}
