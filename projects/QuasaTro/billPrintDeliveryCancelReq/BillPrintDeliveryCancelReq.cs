/*
 * Request carrying three lists of PrintDetail records, for create, update and remove. Its service
 * type is BillPrintDeliveryCancel, and its reply is parsed from JSON into
 * BillPrintDeliveryCancelRsp.
 */
using System.Collections.Generic;
using Base;
using Utils;

namespace billPrintDeliveryCancelReq
{
    public class BillPrintDeliveryCancelReq : BaseRequest
    {
        /// <summary>
        /// Each list starts null. A caller must assign one before adding items, since nothing here
        /// creates it.
        /// </summary>
        private List<billPrintDeliveryCancel.PrintDetail> createPrintFeedback;
        private List<billPrintDeliveryCancel.PrintDetail> updatePrintFeedback;
        private List<billPrintDeliveryCancel.PrintDetail> removePrintFeedback;
        /// <summary>
        /// The setter stores the caller's list itself, so later changes to that list show through
        /// this property.
        /// </summary>
        public List<billPrintDeliveryCancel.PrintDetail> createPrintFeedbackList
        {
            get { return createPrintFeedback; }
            set { createPrintFeedback = value; }
        }

        public List<billPrintDeliveryCancel.PrintDetail> updatePrintFeedbackList
        {
            get { return updatePrintFeedback; }
            set { updatePrintFeedback = value; }
        }

        public List<billPrintDeliveryCancel.PrintDetail> removePrintFeedbackList
        {
            get { return removePrintFeedback; }
            set { removePrintFeedback = value; }
        }

        public override string obtainServiceType()
        {
            return "BillPrintDeliveryCancel";
        }

        public override Base.BaseResponse makeResponse(string rsp, string format)
        {
                return JsonUtil.JsonStringToEntity<billPrintDeliveryCancelRsp.BillPrintDeliveryCancelRsp>(rsp, typeof(billPrintDeliveryCancelRsp.BillPrintDeliveryCancelRsp));
        }
    }
}
