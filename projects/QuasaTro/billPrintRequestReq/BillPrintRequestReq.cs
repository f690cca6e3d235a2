/*
 * Request holding a list of PrintDetailReq items plus msgId, deliveryConfirm and storeCode. Its
 * service type is BillPrintRequest, and its reply is parsed from JSON into BillPrintRequestRsp.
 */
using Base;
using billPrintRequest;
using System.Collections.Generic;
using Utils;

namespace billPrintRequestReq
{
    public class BillPrintRequestReq : BaseRequest
    {
        /// <summary>
        /// Starts null, so assign a list to EDIPrintDetailList before adding items.
        /// </summary>
        private List<PrintDetailReq> EDIPrintDetailInfo;
        private string _msgId;
        private string _deliveryConfirm;
        private string _storeCode;
        public List<PrintDetailReq> EDIPrintDetailList
        {
            get { return EDIPrintDetailInfo; }
            set { EDIPrintDetailInfo = value; }
        }

        /// <summary>
        /// msgId is stored only here, and nothing in this class copies it into SignParams.msgId.
        /// </summary>
        public string msgId
        {
            get { return _msgId; }
            set { _msgId = value; }
        }

        /// <summary>
        /// A free string, which nothing here limits to particular values.
        /// </summary>
        public string deliveryConfirm
        {
            get { return _deliveryConfirm; }
            set { _deliveryConfirm = value; }
        }

        public string storeCode
        {
            get { return _storeCode; }
            set { _storeCode = value; }
        }


        public override string obtainServiceType()
        {
            return "BillPrintRequest";
        }

        public override BaseResponse makeResponse(string rsp, string format)
        {
            return JsonUtil.JsonStringToEntity<billPrintRequestRsp.BillPrintRequestRsp>(rsp, typeof(billPrintRequestRsp.BillPrintRequestRsp));
        }
    }
}
