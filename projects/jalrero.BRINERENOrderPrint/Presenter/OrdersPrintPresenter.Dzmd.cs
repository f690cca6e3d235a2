// OrdersPrintPresenter: the members that part 169's Douyin e-waybill half (PrintedDYDzmd, CancelDYWaybill, MELLEDORNewWaybillGet) uses and no part
// of this tool holds, written after the Fei Chang Cai Gou and PDD tools' OrdersPrintPresenter: the order copies for the order modules, the
// e-waybill module's presenters and dao, the reach check and its window, the sender choice and the number-count record.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IPresenter;
using jalrero.BRINERENOrderPrint.IService;
using jalrero.BRINERENOrderPrint.View;
using Renrafen.ToolBox.Common;
using Top.Api.Domain;

namespace jalrero.BRINERENOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter
    {
        private readonly IEncryptAndDecryptDataService _encryptAndDecryptDataService;
        private NewMELLEDORWaybillCodeGetPresenter _newMelledorWaybillCodeGetPresenter;
        private ProvincesOrderListView _provincesOrderListView;
        private IOrderPrintByCaiNiaoDao _caiNiaoDao;

        /// <summary>
        /// 抖音电子面单（取号、打印、回收）
        /// </summary>
        public NewMELLEDORWaybillCodeGetPresenter NewMelledorWaybillCodeGetPresenter
        {
            get
            {
                if (_newMelledorWaybillCodeGetPresenter == null)
                {
                    _newMelledorWaybillCodeGetPresenter = new NewMELLEDORWaybillCodeGetPresenter();
                }
                return _newMelledorWaybillCodeGetPresenter;
            }
        }

        public IOrderPrintByCaiNiaoDao CaiNiaoDao
        {
            get
            {
                if (_caiNiaoDao == null)
                {
                    _caiNiaoDao = new OrderPrintByCaiNiaoDao();
                }
                return _caiNiaoDao;
            }
        }

        public IChooseSalerPresenter _ChooseSalerPresenter
        {
            get { return ObjectGetter.GetPresenter<IChooseSalerPresenter>(); }
        }

        public ILogisticsAddressReachablePresenter LogisticsAddressReachablePresenter
        {
            get { return ObjectGetter.GetPresenter<ILogisticsAddressReachablePresenter>(); }
        }

        /// <summary>
        /// 物流到达地检测结果窗口
        /// </summary>
        public ProvincesOrderListView ProvincesOrderListView
        {
            get
            {
                if (_provincesOrderListView == null || _provincesOrderListView.IsDisposed)
                {
                    _provincesOrderListView = new ProvincesOrderListView();
                }
                return _provincesOrderListView;
            }
        }

        /// <summary>
        /// 订单转为订单模块的订单（同名字段）
        /// </summary>
        public Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            return bill_order.ModelTrans<Bill_order, Bill_orders>();
        }

        public IList<Bill_orders> GetConvertOrder(IList<Bill_order> billOrderList)
        {
            return billOrderList.ListModelTrans<Bill_order, Bill_orders>();
        }

        /// <summary>
        /// 检测结果按本工具的订单（订单编号相同）
        /// </summary>
        private Dictionary<Bill_order, string> ConvertDic(Dictionary<Bill_orders, string> dic)
        {
            Dictionary<Bill_order, string> newDic = new Dictionary<Bill_order, string>();
            foreach (Bill_orders bill_Orders in dic.Keys)
            {
                newDic[bill_Orders.ModelTrans<Bill_orders, Bill_order>()] = dic[bill_Orders];
            }
            return newDic;
        }

        private Dictionary<Bill_order, LogisticsPartner> ConvertDic(Dictionary<Bill_order, string> reasonDic, Dictionary<Bill_orders, LogisticsPartner> dic)
        {
            return ConvertDic<LogisticsPartner>(reasonDic, dic);
        }

        private Dictionary<Bill_order, bool> ConvertDic(Dictionary<Bill_order, string> reasonDic, Dictionary<Bill_orders, bool> dic)
        {
            return ConvertDic<bool>(reasonDic, dic);
        }

        private static Dictionary<Bill_order, T> ConvertDic<T>(Dictionary<Bill_order, string> reasonDic, Dictionary<Bill_orders, T> dic)
        {
            Dictionary<Bill_order, T> newDic = new Dictionary<Bill_order, T>();
            foreach (Bill_orders bill_Orders in dic.Keys)
            {
                foreach (Bill_order key in reasonDic.Keys)
                {
                    if (bill_Orders.Ordercode == key.Ordercode)
                    {
                        newDic[key] = dic[bill_Orders];
                        break;
                    }
                }
            }
            return newDic;
        }

        /// <summary>
        /// 记录电子面单号的取号/回收（电子面单数量统计）
        /// </summary>
        public void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany, int sysId, string sourceFrom, int operationType)
        {
            Bill_orders order = new Bill_orders { Ordercode = ordercode, Logisticsno = logisticsno, Logisticscompanyid = logisticscompanyid, Logisticscompany = logisticscompany };
            ObjectGetter.GetPresenter<IPrintCommonPresenter>().SaveWaybillCountRecord(order, sysId, sourceFrom, operationType);
        }
    }

    /// <summary>
    /// 发货人：订单取打印设置中的默认发货人（没有默认时取第一个），isSave 时存入订单
    /// </summary>
    public class ChooseSalerPresenter : IChooseSalerPresenter, IPresenterBase
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IOrderListService _orderListService;

        public ChooseSalerPresenter(IManageDeleveryService manageDeleveryService, IOrderListService orderListService)
        {
            _manageDeleveryService = manageDeleveryService;
            _orderListService = orderListService;
        }

        public IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave)
        {
            Bill_deliveryAddress deliver = null;
            foreach (Bill_deliveryAddress address in _manageDeleveryService.GetBillDeliveryAddressesList())
            {
                if (deliver == null || (address.Isdefault && !deliver.Isdefault))
                {
                    deliver = address;
                }
            }
            foreach (Bill_order order in orderList)
            {
                if (deliver != null)
                {
                    order.Deliveryaddressid = deliver.Id;
                }
                if (isSave)
                {
                    _orderListService.SaveOrder(new Bill_order { Id = order.Id, Deliveryaddressid = order.Deliveryaddressid });
                }
            }
            return orderList;
        }
    }
}
