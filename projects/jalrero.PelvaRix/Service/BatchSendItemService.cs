// BatchSendItemService: ships the chosen orders (no part of this tool holds it), after the Kuaishou tool's BatchSendItemService (part 109),
// in its plainest form: one order after another, through the platform's ship call (the shell's GALLATOR client, order/perform) with the
// courier's code (LogisticsCompanyGetter) and the waybill number given for the order; a shipped order keeps its courier and waybill and is
// set to state 2 (已发货) in the tool's database. Each order's result comes back as a SendItemStateEntity.
using System;
using System.Collections.Generic;
using ELVIVEL.Request;
using ELVIVEL.Response;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.DbEntity.Enum;
using jalrero.PelvaRix.IDao;
using jalrero.PelvaRix.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.PelvaRix.Service
{
    public class BatchSendItemService : IBatchSendItemService, IServiceBase
    {
        private readonly IOrderListDao _dao;

        public BatchSendItemService(IOrderListDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 发货：每个订单带着所选快递公司（Logisticscompanyid、Logisticscompany）和运单号（Logisticsno）
        /// </summary>
        public List<SendItemStateEntity> SendItem(IList<Bill_order> listOrder)
        {
            List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
            foreach (Bill_order order in listOrder)
            {
                SendItemStateEntity entity = new SendItemStateEntity();
                entity.orderId = order.Id;
                entity.Errors = Send(order);
                entity.Success = entity.Errors.Length == 0;
                listSendState.Add(entity);
            }
            return listSendState;
        }

        /// <summary>
        /// 发一个订单，失败时返回原因
        /// </summary>
        private string Send(Bill_order order)
        {
            Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
            if (shop == null)
            {
                Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                return "获取网店数据失败";
            }
            OrderPerformRequest request = new OrderPerformRequest();
            request.OrderViewId = order.Ordercode;
            request.ExpressInfoList = new List<OrderPerformRequest.express_info>
            {
                new OrderPerformRequest.express_info { expressCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid), expressNo = order.Logisticsno }
            };
            OrderPerformResponse response;
            try
            {
                response = ToolServer.GALLATOR.Order.OrderPerform(request, shop.Id);
            }
            catch (Exception ex)
            {
                Log.WriteLog("发货失败，订单号：" + order.Ordercode + "，" + ex);
                return "发货失败：" + ex.Message;
            }
            if (response == null || response.code != 0)
            {
                return response == null || string.IsNullOrEmpty(response.message) ? "发货失败" : response.message;
            }
            Bill_order oldOrder = _dao.GetBillOrderById(order.Id);
            oldOrder.Logisticscompanyid = order.Logisticscompanyid;
            oldOrder.Logisticscompany = order.Logisticscompany;
            oldOrder.Logisticsno = order.Logisticsno;
            oldOrder.State = (int)OrderStateEnum.等待确认收货;
            oldOrder.Deliverytime = DateTime.Now;
            oldOrder.Modifytime = DateTime.Now;
            _dao.SaveOrder(oldOrder);
            return string.Empty;
        }
    }
}
