// The services of the list's order jobs; no part of this tool holds them, written after the Taobao tool's of the same names (part 136) for this
// tool's daos. A marketplace call (卖家备注, 批量评价) goes to the supplier's shop (the Tmall supplier shops, system 11) through the shell's
// Taobao client with the purchase order's fenxiao id, as this tool's send does.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api;

namespace jalrero.CaiGouDan.Service
{
    public class BatchDeleteOrderService : IBatchDeleteOrderService, IServiceBase
    {
        private readonly IBatchDeleteOrderDao _deleteOrderDao;

        public BatchDeleteOrderService(IBatchDeleteOrderDao deleteOrderDao)
        {
            _deleteOrderDao = deleteOrderDao;
        }

        public void Delete(IList<int> orderIds)
        {
            _deleteOrderDao.Delete(orderIds);
        }
    }

    /// <summary>
    /// 删除历史订单：在后台线程逐单删除，每删一单报告进度，删完报告结束（在界面线程）
    /// </summary>
    public class BatchDeleteOrderListService : IBatchDeleteOrderListService, IServiceBase
    {
        private readonly IBatchDeleteOrderListDao _deleteOrderListDao;
        private int _curIndex;
        private int _totalCount;
        private bool _inExc;

        public event ProgressChanged CheckProgressChanged;
        public event DeleteFinished UpdateFinished;

        public BatchDeleteOrderListService(IBatchDeleteOrderListDao deleteOrderListDao)
        {
            _deleteOrderListDao = deleteOrderListDao;
        }

        public int GetOrderListCount(string time, int shopid)
        {
            _totalCount = _deleteOrderListDao.GetOrderListCount(time, shopid);
            return _totalCount;
        }

        public void DeleteOrderList(string time, int shopid)
        {
            _curIndex = 0;
            _inExc = true;
            new Thread(() =>
            {
                try
                {
                    foreach (Bill_order order in _deleteOrderListDao.GetOrderList(time, shopid))
                    {
                        if (!_inExc)
                        {
                            break;
                        }
                        _deleteOrderListDao.Delete(new[] { order.Id });
                        _curIndex++;
                        Fire(CheckProgressChanged);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("删除历史订单失败:" + ex);
                }
                Fire(UpdateFinished);
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _inExc = false;
        }

        private void Fire(Delegate handler)
        {
            if (handler == null)
            {
                return;
            }
            string info = "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!";
            if (ToolServer.InvokeLabel != null && ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(handler, _curIndex, info);
            }
            else
            {
                handler.DynamicInvoke(_curIndex, info);
            }
        }
    }

    /// <summary>
    /// 批量修改的订单与其商品名称（多件时 "[多件] 名称 ;名称"）
    /// </summary>
    public class BatchEditService : IServiceBase
    {
        protected readonly IBatchEditDao _dao;

        public BatchEditService(IBatchEditDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_order> GetBillOrders(IList<int> orderIds, out Dictionary<int, string> productNames)
        {
            productNames = new Dictionary<int, string>();
            IList<Bill_order> orders = _dao.GetBillOrders(orderIds);
            foreach (Bill_order order in orders)
            {
                IList<Bill_orderProduct> products = _dao.GetBillOrderProduct(order.Id);
                productNames[order.Id] = products.Count > 1 ? ("[多件] " + string.Join(" ;", products.Select(p => p.Productname))) : products.Select(p => p.Productname).FirstOrDefault() ?? "";
            }
            return orders;
        }

        public IList<Bill_order> GetBillOrders(IList<int> orderIds)
        {
            return _dao.GetBillOrders(orderIds);
        }

        public IList<Bill_order> GetBillOrder(IList<int> orderIds)
        {
            return _dao.GetBillOrders(orderIds);
        }

        /// <summary>
        /// 网店的接口调用，出错时返回原因
        /// </summary>
        protected static string Call<T>(Func<T> call) where T : TopResponse
        {
            T response = call();
            return response == null ? "请求失败" : response.IsError ? (response.SubErrMsg ?? response.ErrMsg) : string.Empty;
        }
    }

    public class BatchEditPrintInfoService : BatchEditService, IBatchEditPrintInfoService
    {
        private readonly Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService;

        public BatchEditPrintInfoService(IBatchEditDao dao, Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService) : base(dao)
        {
            _shipTemplateService = shipTemplateService;
        }

        /// <summary>
        /// 快递单模板：订单模块的，同打印快递单所列
        /// </summary>
        public IList<Sys_shipTemplate> GetShipTemplates()
        {
            return _shipTemplateService.GetAllShipTemplate(true);
        }

        public void UpdateBill(IList<Bill_order> billOrders)
        {
            foreach (Bill_order order in billOrders)
            {
                _dao.Update(order);
            }
        }
    }

    public class BatchEditSalerInfoService : BatchEditService, IBatchEditSalerInfoService
    {
        private readonly IManageDeleveryDao _manageDeleveryDao;

        public BatchEditSalerInfoService(IBatchEditDao dao, IManageDeleveryDao manageDeleveryDao) : base(dao)
        {
            _manageDeleveryDao = manageDeleveryDao;
        }

        public IList<Bill_deliveryAddress> GetDeliveryAddresses()
        {
            return _manageDeleveryDao.GetBillDeliveryAddressesList();
        }

        /// <summary>
        /// 订单的发货人（打印发货单时按 deliveryaddressid 取发货人）
        /// </summary>
        public void UpdateSaler(IList<Bill_order> billOrders, Bill_deliveryAddress address)
        {
            foreach (Bill_order order in billOrders)
            {
                order.Deliveryaddressid = address.Id;
                order.Deliveryaddress = address.Province + address.City + address.District + address.Streetaddress;
                order.Modifytime = DateTime.Now;
                _dao.Update(order);
            }
        }
    }

    public class BatchEditSellerNoteService : BatchEditService, IBatchEditSellerNoteService
    {
        public BatchEditSellerNoteService(IBatchEditDao dao) : base(dao)
        {
        }

        /// <summary>
        /// 保存卖家备注并同步到网店（"[满就送]" 起的文字不上传）；失败只记日志
        /// </summary>
        public void Update(IList<Bill_order> billOrders)
        {
            foreach (Bill_order order in billOrders)
            {
                try
                {
                    _dao.Update(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("修改订单" + order.Id + "失败:" + ex);
                }
                int cut = (order.Orderremark ?? "").IndexOf("[满就送]");
                string error = UploadMemo(order, cut >= 0 ? order.Orderremark.Substring(0, cut) : order.Orderremark);
                if (error.Length > 0)
                {
                    Log.WriteLog("网店订单中修改订单" + order.Id + "失败:" + error);
                }
            }
        }

        public bool UploadRemark(Bill_order billOrder)
        {
            string error = UploadMemo(billOrder, billOrder.Orderremark);
            if (error.Length > 0)
            {
                Log.WriteLog("网店订单中修改订单" + billOrder.Id + "失败:" + error);
            }
            return error.Length == 0;
        }

        private static string UploadMemo(Bill_order order, string memo)
        {
            Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
            if (shop == null || shop.Sysid != 11)
            {
                return shop == null ? "获取网店数据失败" : string.Empty;
            }
            try
            {
                return Call(() => ToolServer.Taobao.Trade.MemoUpdate(new Top.Api.Request.TradeMemoUpdateRequest { Tid = order.FenxiaoId, Memo = memo, Flag = order.Orderremarkflag }, order.Shopid));
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }

    public class BatchTradeRateService : BatchEditService, IBatchTradeRateService
    {
        private readonly IBatchTradeRateDao _tradeRateDao;

        public BatchTradeRateService(IBatchTradeRateDao tradeRateDao) : base(tradeRateDao)
        {
            _tradeRateDao = tradeRateDao;
        }

        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            return _tradeRateDao.GetAppraiseTemplate();
        }

        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            _tradeRateDao.SaveTemplate(template);
        }

        public void DeleteTemplateById(int templateId)
        {
            _tradeRateDao.DeleteTemplateById(templateId);
        }

        /// <summary>
        /// 逐单评价（卖家评价买家）；网店接受后评价状态：买家已评的为双方已评，否则为卖家已评
        /// </summary>
        public List<TradeRateStateEntity> TradeRate(IList<Bill_order> orders, string result, string content)
        {
            List<TradeRateStateEntity> states = new List<TradeRateStateEntity>();
            foreach (Bill_order order in orders)
            {
                TradeRateStateEntity state = new TradeRateStateEntity { orderId = order.Id };
                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                try
                {
                    state.Errors = shop == null ? "获取网店数据失败" : shop.Sysid != 11 ? "暂不支持该平台"
                        : Call(() => ToolServer.Taobao.Trade.RateAdd(new Top.Api.Request.TraderateAddRequest { Tid = order.FenxiaoId, Role = "seller", Result = result, Content = content }, order.Shopid));
                }
                catch (Exception ex)
                {
                    state.Errors = ex.Message;
                }
                state.Success = state.Errors.Length == 0;
                if (state.Success)
                {
                    order.Appraisestate = order.Appraisestate == (int)AppraiseStateEnum.RATE_BUYER ? (int)AppraiseStateEnum.RATE_BUYER_SELLER : (int)AppraiseStateEnum.RATE_SELLER;
                    order.Modifytime = DateTime.Now;
                    _dao.Update(order);
                    state.AppraiseState = order.Appraisestate;
                }
                states.Add(state);
            }
            return states;
        }
    }

    public class BillOrderSortSettingService : IBillOrderSortSettingService, IServiceBase
    {
        private readonly IBillOrderSortSettingDao _dao;

        public BillOrderSortSettingService(IBillOrderSortSettingDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_column> GetAllColumn()
        {
            return _dao.GetAllColumn();
        }

        public Dictionary<string, string> GetSortColumn()
        {
            Dictionary<string, string> columns = new Dictionary<string, string>();
            foreach (string code in ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiGouDan", "SortColumn", "").Trim(',').Split(','))
            {
                Bill_column column = string.IsNullOrEmpty(code) ? null : _dao.GetColumnByColumnCode(code);
                if (column != null)
                {
                    columns[column.Columncode] = column.Columnname;
                }
            }
            return columns;
        }

        public string GetSortType()
        {
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiGouDan", "SortType", "");
        }

        public void SaveColumns(string columns, string sortType)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiGouDan", "SortColumn", columns);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiGouDan", "SortType", sortType);
        }
    }

    public class ExportOrderService : IExportOrderService, IServiceBase
    {
        private readonly IExportOrderDao _dao;

        public ExportOrderService(IExportOrderDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_exportField> GetAllExportField()
        {
            return _dao.GetAllExportField();
        }

        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _dao.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        public DataTable GetExportOrderTable(IList<int> orderIds)
        {
            return _dao.GetExportOrderTable(orderIds);
        }
    }

    public class ManageShortTitleService : IManageShortTitleService, IServiceBase
    {
        private readonly IManageShortTitleDao _dao;

        public ManageShortTitleService(IManageShortTitleDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_itemShortName> GetItemList(string text)
        {
            return _dao.GetItemList(text);
        }

        public void Update(Bill_itemShortName item, bool isDel)
        {
            _dao.Update(item, isDel);
        }
    }
}
