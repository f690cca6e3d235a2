// BillOrderExpressCheckService: the express-trace check of shipped orders (快递检查) that OrderListService hands orders to, written from its
// callers and the KS tool's copy (part 109): each order's trace is asked of the courier service (KdSDK) and its state and last step are
// saved through BillOrderExpressCheckDao (part 114); no part of this tool holds it.
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IService;
using KD.Api.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.Service
{
    public class BillOrderExpressCheckService : IBillOrderExpressCheckService, IServiceBase
    {
        private IBillOrderExpressCheckDao _dao;

        public BillOrderExpressCheckService(IBillOrderExpressCheckDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 是否只查一次（true时不再换用第二个查询地址）
        /// </summary>
        public bool IsTurn { get; set; }

        /// <summary>
        /// 更新订单的物流信息，返回查到的物流状态（不重复）；message为最后一个出错说明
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
                // this address's states are the courier's own (2 在途, 3 签收, 4 问题件) and are turned into the tool's (LogisticsStateGetter), as in the KS tool's service
                bool isStateTurn = context != null && context.Data != null && context.Data.Count > 0;
                if (!isStateTurn && !IsTurn)
                {
                    context = KdSDK.GetKdExpressMessage.ExpressMessgeResponseGet(order.Logisticsno, DataConvert.ToString(order.Logisticscompanyid));
                }
                if (context != null && context.Data != null && context.Data.Count > 0)
                {
                    Data last = context.Data[context.Data.Count - 1];
                    order.ExpressState = DataConvert.ToInt(isStateTurn ? LogisticsStateGetter.GetStateByLogisticState(DataConvert.ToInt(context.State)) : context.State);
                    order.ExpressMessage = last.Time + " " + last.Context;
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
                if (!stateList.Contains(order.ExpressState))
                {
                    stateList.Add(order.ExpressState);
                }
            }
            return stateList;
        }
    }
}
