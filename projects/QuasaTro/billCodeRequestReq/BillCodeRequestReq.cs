/*
 * Request carrying printMan and printSite. Its service type is BillCodeRequest, and its reply is
 * parsed from JSON into BillCodeRequestRsp.
 */
using Base;
using Utils;

namespace billCodeRequestReq
{
    public class BillCodeRequestReq : BaseRequest
    {
        private string _printMan;
        private string _printSite;
        public string printMan
        {
            get { return _printMan; }
            set { _printMan = value; }
        }

        public string printSite
        {
            get { return _printSite; }
            set { _printSite = value; }
        }

        public override string obtainServiceType()
        {
            return "BillCodeRequest";
        }

        public override BaseResponse makeResponse(string rsp, string format)
        {
            // The cast inside JsonStringToEntity succeeds because the runtime type and T name the
            // same class.
            return JsonUtil.JsonStringToEntity<billCodeRequestRsp.BillCodeRequestRsp>(rsp, typeof(billCodeRequestRsp.BillCodeRequestRsp));
        }
    }
}
