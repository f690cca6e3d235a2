// BatchProductSendItemService: the ship of chosen sub-orders (拆单/合并发货) that BatchProductSendItemPresenter drives; no part of this tool
// holds it, written after the Douyin tool's service of the same name (part 143) on this tool's ELMDDApiService: per shop, the sub-orders of
// one waybill that several orders share go out together (ChildAddSinglePack), the others order by order (ChildItem); then each order of
// the batch is 已发货 when all its sub-orders of the batch went out, 部分发货 when only some did.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IDao;
using jalrero.ELMDDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.Service
{
    public class BatchProductSendItemService : IBatchProductSendItemService, IServiceBase
    {
        private readonly IBatchSendItemDao _dao;
        private readonly IOrderListService _orderListService;
        private int _curIndex, _totalCount, _successCount, _failCount;
        private List<SendItemStateEntity> _listSendState = new List<SendItemStateEntity>();

        public event SendItemProgressChanged SendItemProgressChanged;
        public event SendItemFinished SendItemFinished;

        public BatchProductSendItemService(IBatchSendItemDao dao, IOrderListService orderListService)
        {
            _dao = dao;
            _orderListService = orderListService;
        }

        /// <summary>
        /// 在后台线程中发货这些子订单
        /// </summary>
        public void SendItem(IList<Bill_orderProduct> listOrderProduct)
        {
            _curIndex = 0;
            _successCount = 0;
            _failCount = 0;
            _totalCount = listOrderProduct.Count;
            _listSendState = new List<SendItemStateEntity>();
            Thread thread = new Thread(Send) { IsBackground = true };
            thread.Start(listOrderProduct);
        }

        private void Send(object parm)
        {
            IList<Bill_orderProduct> products = (IList<Bill_orderProduct>)parm;
            try
            {
                foreach (IGrouping<int, Bill_orderProduct> shopProducts in products.GroupBy(p => p.Shopid))
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(shopProducts.Key);
                    ILookup<bool, IGrouping<string, Bill_orderProduct>> byWaybill = shopProducts.GroupBy(p => p.logistics_code ?? string.Empty)
                        .ToLookup(g => g.Select(p => p.Ordercode).Distinct().Count() > 1);
                    foreach (IGrouping<string, Bill_orderProduct> package in byWaybill[true])
                    {
                        SendPackage(shop, package.ToList(), api => api.ChildAddSinglePack(shop, package.Key, package.ToList()), "合并发货失败!运单号:" + package.Key);
                    }
                    foreach (IGrouping<string, Bill_orderProduct> order in byWaybill[false].SelectMany(g => g).GroupBy(p => p.Ordercode))
                    {
                        SendPackage(shop, order.ToList(), api => api.ChildItem(shop, order.Key, order.ToList()), "部分发货失败!订单编号:" + order.Key);
                    }
                }
                ChangeOrderState(products);
            }
            catch (Exception ex)
            {
                Log.WriteLog("子订单发货出错，原因：" + ex);
            }
            FireSafe(() => { if (SendItemFinished != null) SendItemFinished(_listSendState); });
        }

        /// <summary>
        /// 发一个包裹（一组子订单），记下每个子订单的结果并报告进度
        /// </summary>
        private void SendPackage(Sys_shop shop, IList<Bill_orderProduct> package, Func<ELMDDApiService, string> send, string failMessage)
        {
            string result;
            if (shop == null)
            {
                result = "获取网店数据失败";
            }
            else
            {
                try
                {
                    result = send(new ELMDDApiService(_orderListService));
                }
                catch (Exception ex)
                {
                    result = failMessage;
                    Log.WriteLog(ex.Message + result);
                }
            }
            foreach (Bill_orderProduct product in package)
            {
                _listSendState.Add(new SendItemStateEntity { orderId = product.Id, Success = result.Length == 0, Errors = result });
            }
            if (result.Length == 0)
            {
                _successCount += package.Count;
            }
            else
            {
                _failCount += package.Count;
            }
            _curIndex += package.Count;
            FireSafe(() =>
            {
                if (SendItemProgressChanged != null)
                {
                    SendItemProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待发货,成功发货" + _successCount + "条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
                }
            });
        }

        /// <summary>
        /// 订单的子订单全部发出为已发货，部分发出为部分发货
        /// </summary>
        private void ChangeOrderState(IList<Bill_orderProduct> products)
        {
            DateTime now = ToolServer.Taobao.TaobaoTime;
            foreach (IGrouping<int, Bill_orderProduct> order in products.GroupBy(p => p.Bill_order_id))
            {
                int success = order.Count(p => _listSendState.Exists(s => s.orderId == p.Id && s.Success));
                if (success > 0)
                {
                    EnumOrderState state = success == order.Count() ? EnumOrderState.已发货 : EnumOrderState.部分发货;
                    _dao.UpdateOrder(new Bill_order { Id = order.Key, State = (int)state, Modifytime = now, Deliverytime = now });
                }
            }
        }

        /// <summary>
        /// 在界面线程上报告
        /// </summary>
        private static void FireSafe(Action fire)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(fire);
            }
            else
            {
                fire();
            }
        }

        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        public string GetSpilitLogisticsNo(string orderCode)
        {
            return _dao.GetLogisticNo(orderCode);
        }

        public IList<Bill_order> GetOrderList(string orderCode)
        {
            return _dao.GetOrderList(orderCode);
        }

        public IList<Bill_orderProduct> GetOrderProduct(string orderCode)
        {
            return _dao.GetOrderProduct(orderCode);
        }
    }
}
