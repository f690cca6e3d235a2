// GALLATORApiService: the one-order ship that this tool's scan-code ship (BatchSendItemService.ScanCodeSendItem) hands its order to; no part holds it.
// Written from that caller: it sends the order's waybill to the distribution platform as the batch ship does (a printed order without a kept
// delivery id through iop.waybillReturn, any other through iop.waybillUpdate) and gives the error text, empty on success.
using System;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IService;
using JALDATRO.Request.IOP;
using JALDATRO.Response.IOP;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.DYDDOrderPrint.Service
{
    public class GALLATORApiService
    {
        private readonly IOrderListService _orderListService;

        public GALLATORApiService(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        /// <summary>
        /// 发货：回传订单的物流单号，返回错误信息（成功为空）
        /// </summary>
        public string DealItem(Sys_shop sys, Bill_order order)
        {
            string companyCode = MELLEDORLogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            string message;
            if (order.State == (int)DbEntity.OrderStateEnum.已打印 && string.IsNullOrEmpty(order.Buyercustom3))
            {
                IopWaybillReturnResponse response = ToolServer.DYXDCJDD.Order.IopWaybillReturn(new IopWaybillReturnRequest { user_id = Convert.ToInt32(order.Buyercustom1), distr_order_id = order.Ordercode, company_code = companyCode, track_no = order.Logisticsno, is_refund_reject = true }, sys.Id);
                message = response == null ? string.Empty : response.data != null ? null : response.message;
            }
            else
            {
                IopWaybillUpdateResponse response = ToolServer.DYXDCJDD.Order.IopWaybillUpdate(new IopWaybillUpdateRequest { user_id = Convert.ToInt32(order.Buyercustom1), distr_order_id = order.Ordercode, company_code = companyCode, track_no = order.Logisticsno, delivery_id = order.Buyercustom3 }, sys.Id);
                message = response == null ? string.Empty : response.data != null ? null : response.message;
            }
            // no answer: the bare failure; an answer without data: the failure with the platform's message
            return message == null ? string.Empty : "发货失败!订单编号:" + order.Ordercode + (message.Length > 0 ? "  原因：" + message : "");
        }
    }
}
