// BillOrderExpressCheckService: the express trace check (预发货检测, 异常物流跟踪) that OrderListService and the order list hand orders to;
// no part of this tool holds it, written after the Douyin factory tool's copy (itself after the Kuaishou tool's, part 109): each order's trace
// is asked of the courier service (KdSDK, newest step first) and its state and newest step are kept on the order through BillOrderExpressCheckDao.
using System.Collections.Generic;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IDao;
using jalrero.ELMDDOrderPrint.IService;
using KD.Api.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.ELMDDOrderPrint.Service
{
    public class BillOrderExpressCheckService : IBillOrderExpressCheckService, IServiceBase
    {
        private readonly IBillOrderExpressCheckDao _dao;

        public BillOrderExpressCheckService(IBillOrderExpressCheckDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 是否只查一次（true时不再换用第二个查询地址）
        /// </summary>
        public bool IsTurn { get; set; }

        /// <summary>
        /// 更新订单的物流信息，返回查到物流的订单Id；message为最后一个出错说明
        /// </summary>
        public IList<int> UpdateLogisticsMessage(IList<Bill_order> orderList, ref string message)
        {
            IList<int> stateList = new List<int>();
            foreach (Bill_order order in orderList)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    continue;
                }
                KdExpressContextResponse context = KdSDK.GetKdExpressMessage.ExpressMessgeGet(order.Logisticsno, DataConvert.ToString(order.Logisticscompanyid), "desc");
                if ((context == null || context.Data == null || context.Data.Count == 0) && !IsTurn)
                {
                    context = KdSDK.GetKdExpressMessage.ExpressMessgeResponseGet(order.Logisticsno, DataConvert.ToString(order.Logisticscompanyid));
                }
                if (context != null && context.Data != null && context.Data.Count > 0)
                {
                    Data last = context.Data[0];
                    order.ExpressState = DataConvert.ToInt(context.State);
                    order.ExpressMessage = last.Time + " " + last.Context;
                    stateList.Add(order.Id);
                }
                else
                {
                    order.ExpressState = -1;
                    order.ExpressMessage = context != null && !string.IsNullOrEmpty(context.ErrMessage) ? "获取物流信息出错:" + context.ErrMessage : "暂无物流信息";
                    if (context != null && !string.IsNullOrEmpty(context.ErrMessage))
                    {
                        message = context.ErrMessage;
                    }
                }
                _dao.UpdateLogisticsMessage(order);
            }
            return stateList;
        }
    }
}
