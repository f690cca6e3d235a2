/*
 * Drives printing of electronic waybills for orders split into several parcels, on top of a
 * Windows Forms print dialog. InitView fixes the shop list and `_sysid` from the orders, then
 * opens the modal view. Most print entry points follow the same order of steps. They refresh the
 * orders from the view and group them into a dictionary of parcel lists. A carrier-specific
 * waybill presenter fills in the waybill data, each successful order gets a split-print record,
 * and the service then prints or previews the dictionary. `_bills` is shared state: Initbills
 * empties it, SaveSplitRecord fills it, and SaveproductLogistics reads it, so those three must run
 * in that order.
 */
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Newtonsoft.Json;
using System.Data;
using Renrafen.CommonUtil;
using Top.Api.Request;
using System.Linq;
using Renrafen.ToolBox.Tool;
using Autofac;
using System.Windows.Forms;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using System.Drawing.Printing;

namespace Jalrero.OrderCommon.LogisticsTmp.Presenter
{
    /// <summary>
    /// 新版快递面单打印 逻辑处理层
    /// </summary>
    public class LogisticsSplitSinglePrintPresenter : ILogisticsSplitSinglePrintPresenter, IPresenterBase
    {
        #region 字段   

        /// <summary>
        /// Order, address and print service behind this presenter. The print and preview calls, the
        /// order saving and the SQL batch in SaveproductLogistics all go through it.
        /// </summary>
        private ILogisticsSplitSinglePrintService _service;

        /// <summary>
        /// 电子面单打印的Service
        /// </summary>
        private IShipTemplateService _shipTemplateService;

        /// <summary>
        /// 打印记录
        /// </summary>
        private ISplitRecordService _splitRecordService;

        /// <summary>
        /// 菜鸟电子面单的被动submit Service
        /// </summary>
        private IOrderPrintByCaiNiaoService _orderPrintByCaiNiaoService;
        /// <summary>
        /// 当前用户ID
        /// </summary>
        private int _sysid;
        /// <summary>
        /// 电子面单打印 视图
        /// </summary>
        private LogisticsSplitSinglePrintView _logisticsSplitSinglePrintView;
        /// <summary>
        /// 获取电子面单提示页面
        /// </summary>
        private OrdertipsView _ordertipsView;
        /// <summary>
        /// Dialog shown on the isSF paths when the MonthAccount or CardNumber user config value is
        /// empty.
        /// </summary>
        private AddDzmdInfoView _addDzmdInfoView;
        /// <summary>
        /// 选批发客户发货地、退货地
        /// </summary>
        private ChooseDiffPeopleView _chooseDiffPeopleView;

        /// <summary>
        /// Backing field for NewDyddWaybillAndPrintPresenter; it is built with new on first read
        /// rather than resolved through ObjectGetter.
        /// </summary>
        NewDYDDWaybillAndPrintPresenter _newDyddWaybillAndPrintPresenter;
        /// <summary>
        /// 新抖音菜单
        /// </summary>
        private NewMELLEDORWaybillCodeGetPresenter _newMelledorWaybillCodeGetPresenter;

        /// <summary>
        /// 抖音菜单--抖音电子面单获取
        /// </summary>
        IDYXDWaybillCodeGetPresenter _melleDorWaybillCodeGetPresenter;

        /// <summary>
        /// These presenter fields stay null until their property is first read. Each property then
        /// resolves the presenter through ObjectGetter.GetPresenter and caches it here.
        /// </summary>
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private IWjWaybillCodeGetPresenter _wjWaybillCodeGetPresenter;

        private ITmsWaybillCodeGetPresenter _tmsWaybillCodeGetPresenter;
    
      

        private IPddWaybillCodeGetPresenter _pddWaybillCodeGetPresenter;
  
        /// <summary>
        /// 顺丰微店签到
        /// </summary>
        private IWdWaybillCodeGetPresenter _wdWaybillCodeGetPresenter;
        /// <summary>
        /// Like the fields above, filled lazily by the matching property; most of them can also be
        /// replaced through that property's setter.
        /// </summary>
        private IKdnWaybillCodeGetPresenter _kdnWaybillCodeGetPresenter;
        private IOrderPrintByCaiNiaoPresenter _orderPrintByCaiNiaoPresenter;
        private ICNWaybillCodeGetPresenter _cnWaybillCodeGetPresenter;
        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private IPrintSetPresenter _printSetPresenter;
        private ISendGoodsAddressPresenter _sendGoodsAddressPresenter;
        /// <summary>
        /// 订单涉及的店铺ID
        /// </summary>
        private IList<int> _shopIdList;
        #endregion

        #region 构造函数
        /// <summary>
        /// Only these four services are injected. `_sysid` starts at 0 and `_shopIdList` at null
        /// until InitView or StartChooseSaler sets them. Views and sub-presenters are created on
        /// first use by their properties.
        /// </summary>
        public LogisticsSplitSinglePrintPresenter(ILogisticsSplitSinglePrintService service, IShipTemplateService shipTemplateService, ISplitRecordService splitRecordService, IOrderPrintByCaiNiaoService orderPrintByCaiNiaoService)
        {
            _service = service;
            _shipTemplateService = shipTemplateService;
            _splitRecordService = splitRecordService;
            _orderPrintByCaiNiaoService = orderPrintByCaiNiaoService;
        }
        #endregion

        #region 属性

        /// <summary>
        /// 当前选择的快递模板
        /// </summary>
        public Sys_shipTemplate ShipTemplate
        {
            // Reading the template goes through the LogisticsSplitSinglePrintView property, which
            // builds the view if none exists yet.
            get
            {
                if (LogisticsSplitSinglePrintView == null)
                {
                    return null;
                }
                return LogisticsSplitSinglePrintView.CurrentShipTemplate;
            }
        }

        /// <summary>
        /// 当前选择的打印机
        /// </summary>
        public string Printer
        {
            // Like ShipTemplate, this reads through the view property and so can create the view
            // as a side effect.
            get
            {
                if (LogisticsSplitSinglePrintView == null)
                {
                    return string.Empty;
                }
                return LogisticsSplitSinglePrintView.Printer;
            }
        }

        /// <summary>
        /// 取打印视图
        /// </summary>
        public LogisticsSplitSinglePrintView LogisticsSplitSinglePrintView
        {
            get
            {
                // The view is built once, with whatever `_shopIdList` holds at that moment.
                // InitView fills the list before its first view access, so a view first created
                // there receives the populated list.
                if (_logisticsSplitSinglePrintView == null)
                {
                    _logisticsSplitSinglePrintView = new LogisticsSplitSinglePrintView(_shopIdList);
                    // The view calls back into this presenter, so this must be set before the view
                    // is shown.
                    _logisticsSplitSinglePrintView.Presenter = this;
                }
                return _logisticsSplitSinglePrintView;
            }
            // A view assigned here is used as is; the getter builds a new one only while the field
            // is null.
            set
            {
                _logisticsSplitSinglePrintView = value;
            }
        }

        /// <summary>
        /// 电子面单打印建议提示
        /// </summary>
        public OrdertipsView OrdertipsView
        {
            get
            {
                if (_ordertipsView == null)
                {
                    // Created without a presenter; the DZMD print path shows it as a tips dialog.
                    _ordertipsView = new OrdertipsView();
                }
                return _ordertipsView;
            }
            set
            {
                _ordertipsView = value;
            }
        }

        /// <summary>
        /// 请输入相关信息
        /// </summary>
        public AddDzmdInfoView AddDzmdInfoView
        {
            get
            {
                if (_addDzmdInfoView == null)
                {
                    // Filled in by the user when the monthly account or card number configuration
                    // is missing.
                    _addDzmdInfoView = new AddDzmdInfoView();
                }
                return _addDzmdInfoView;
            }
            set
            {
                _addDzmdInfoView = value;
            }
        }

        /// <summary>
        /// 发货地需要提示信息列表
        /// </summary>
        public ChooseDiffPeopleView ChooseDiffPeopleView
        {
            get
            {
                if (_chooseDiffPeopleView == null)
                {
                    _chooseDiffPeopleView = new ChooseDiffPeopleView();
                    // The chooser needs this presenter to call back for address and shop data.
                    _chooseDiffPeopleView.Presenter = this;
                }
                return _chooseDiffPeopleView;
            }
            set
            {
                _chooseDiffPeopleView = value;
            }
        }

        /// <summary>
        /// 新面单获取及打印
        /// </summary>
        public NewDYDDWaybillAndPrintPresenter NewDyddWaybillAndPrintPresenter
        {
            get
            {
                if (_newDyddWaybillAndPrintPresenter == null)
                {
                    // Has no setter, so this instance cannot be replaced from outside.
                    _newDyddWaybillAndPrintPresenter = new NewDYDDWaybillAndPrintPresenter();
                }
                return _newDyddWaybillAndPrintPresenter;
            }
        }

        /// <summary>
        /// 新抖音面单获取
        /// </summary>
        public NewMELLEDORWaybillCodeGetPresenter NewMelledorWaybillCodeGetPresenter
        {
            get
            {
                if (_newMelledorWaybillCodeGetPresenter == null)
                {
                    // Like the field above, constructed directly and without a setter;
                    // MELLEDORSplitPrint is its caller here.
                    _newMelledorWaybillCodeGetPresenter = new NewMELLEDORWaybillCodeGetPresenter();
                }
                return _newMelledorWaybillCodeGetPresenter;
            }
        }

        /// <summary>
        /// 抖音面单获取
        /// </summary>
        public IDYXDWaybillCodeGetPresenter MELLEDORWaybillCodeGetPresenter
        {
            get
            {
                if (_melleDorWaybillCodeGetPresenter == null)
                {
                    // Resolved from the container once; later reads return the cached instance
                    // unless the setter replaces it.
                    _melleDorWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IDYXDWaybillCodeGetPresenter>();
                }
                return _melleDorWaybillCodeGetPresenter;
            }
            set
            {
                _melleDorWaybillCodeGetPresenter = value;
            }
        }

        public IDzmdShipTemplatePresenter DzmdShipTemplatePresenter
        {
            get
            {
                if (_dzmdShipTemplatePresenter == null)
                {
                    // Used by CanDzmdManage to open template management for a given id.
                    _dzmdShipTemplatePresenter = ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>();
                }
                return _dzmdShipTemplatePresenter;
            }
            set
            {
                _dzmdShipTemplatePresenter = value;
            }
        }

        /// <summary>
        /// 聚水潭面单获取
        /// </summary>
        public IWjWaybillCodeGetPresenter WjWaybillCodeGetPresenter
        {
            get
            {
                if (_wjWaybillCodeGetPresenter == null)
                {
                    // JdAlphaSplitPrint hands its parcel dictionary to this presenter.
                    _wjWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IWjWaybillCodeGetPresenter>();
                }
                return _wjWaybillCodeGetPresenter;
            }
            set
            {
                _wjWaybillCodeGetPresenter = value;
            }
        }
        /// <summary>
        /// 快递100面单获取
        /// </summary>
        public ITmsWaybillCodeGetPresenter TmsWaybillCodeGetPresenter
        {
            get
            {
                if (_tmsWaybillCodeGetPresenter == null)
                {
                    // TMSSplitPrint requests its waybills through this presenter.
                    _tmsWaybillCodeGetPresenter = ObjectGetter.GetPresenter<ITmsWaybillCodeGetPresenter>();
                }
                return _tmsWaybillCodeGetPresenter;
            }
            set
            {
                _tmsWaybillCodeGetPresenter = value;
            }
        }
        /// <summary>
        /// 拼多多面单获取
        /// </summary>
        public IPddWaybillCodeGetPresenter PddWaybillCodeGetPresenter
        {
            get
            {
                if (_pddWaybillCodeGetPresenter == null)
                {
                    // Serves PddWaybillPrint (both the isNotPdd and normal branch) and
                    // PddCJDDWaybillPrint.
                    _pddWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>();
                }
                return _pddWaybillCodeGetPresenter;
            }
            set
            {
                _pddWaybillCodeGetPresenter = value;
            }
        }

        /// <summary>
        /// 微店面单获取
        /// </summary>
        public IWdWaybillCodeGetPresenter WdWaybillCodeGetPresenter
        {
            get
            {
                if (_wdWaybillCodeGetPresenter == null)
                {
                    // LogisticsPrintedViewDzmd uses this for every kdName that is neither 中通 nor
                    // 顺丰.
                    _wdWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IWdWaybillCodeGetPresenter>();
                }
                return _wdWaybillCodeGetPresenter;
            }
            set
            {
                _wdWaybillCodeGetPresenter = value;
            }
        }
        /// <summary>
        /// 获取快递鸟面单
        /// </summary>
        public IKdnWaybillCodeGetPresenter KdnWaybillCodeGetPresenter
        {
            get
            {
                if (_kdnWaybillCodeGetPresenter == null)
                {
                    // LogisticsPrintedViewDzmd uses this for the 中通 and 顺丰 kdName branches.
                    _kdnWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IKdnWaybillCodeGetPresenter>();
                }
                return _kdnWaybillCodeGetPresenter;
            }
            set
            {
                _kdnWaybillCodeGetPresenter = value;
            }
        }
        /// <summary>
        /// 获取菜鸟面单
        /// </summary>
        public IOrderPrintByCaiNiaoPresenter OrderPrintByCaiNiaoPresenter
        {
            get
            {
                if (_orderPrintByCaiNiaoPresenter == null)
                {
                    // Checks the shop and carrier state and, on the DZMD path, requests waybills
                    // from the API.
                    _orderPrintByCaiNiaoPresenter = ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>();
                }
                return _orderPrintByCaiNiaoPresenter;
            }
            set
            {
                _orderPrintByCaiNiaoPresenter = value;
            }
        }

        /// <summary>
        /// 获取菜鸟面单
        /// </summary>
        public ICNWaybillCodeGetPresenter CNWaybillCodeGetPresenter
        {
            get
            {
                if (_cnWaybillCodeGetPresenter == null)
                {
                    // No setter here, so the resolved presenter stays for the life of this object.
                    // Used when the 1_ShareOpenValue flag is true.
                    _cnWaybillCodeGetPresenter = ObjectGetter.GetPresenter<ICNWaybillCodeGetPresenter>();
                }
                return _cnWaybillCodeGetPresenter;
            }
        }
        /// <summary>
        /// 菜鸟404面单模板管理
        /// </summary>
        public IShipTemplateManagePresenter ShipTemplateManagePresenter
        {
            get
            {
                if (_shipTemplateManagePresenter == null)
                {
                    // Backs OnShipTemplateManage and GetShipTemplateById.
                    _shipTemplateManagePresenter = ObjectGetter.GetPresenter<IShipTemplateManagePresenter>();
                }
                return _shipTemplateManagePresenter;
            }
            set
            {
                _shipTemplateManagePresenter = value;
            }
        }
        /// <summary>
        /// 打印项目设置
        /// </summary>
        public IPrintSetPresenter PrintSetPresenter
        {
            get
            {
                if (_printSetPresenter == null)
                {
                    // SaveShipTemplate passes single templates to this presenter.
                    _printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();
                }
                return _printSetPresenter;
            }
            set
            {
                _printSetPresenter = value;
            }
        }

        private IPrintCommonPresenter _printCommonPresenter;
        /// <summary>
        /// 打印公共接口
        /// </summary>
        public IPrintCommonPresenter PrintCommonPresenter
        {
            get
            {
                if (_printCommonPresenter == null)
                {
                    // SaveSplitRecord asks it, through CheckKY, whether a CN record needs a lookup
                    // before insert.
                    _printCommonPresenter = ObjectGetter.GetPresenter<IPrintCommonPresenter>();
                }
                return _printCommonPresenter;
            }
        }
        /// <summary>
        /// 发货地管理
        /// </summary>
        public ISendGoodsAddressPresenter sendGoodsAddressPresenter
        {
            get
            {
                if (_sendGoodsAddressPresenter == null)
                {
                    // SendGoodsAddressManage picks one of its dialogs by printType.
                    _sendGoodsAddressPresenter = ObjectGetter.GetPresenter<ISendGoodsAddressPresenter>();
                }
                return _sendGoodsAddressPresenter;
            }
            set
            {
                _sendGoodsAddressPresenter = value;
            }
        }
        #endregion

        #region 方法
          /// <summary>
        /// 选择批发客户
        /// </summary>
        /// <param name="billDeliveryAddress">返回业务数据</param>
        public void ChoosePeople(out Jalrero.OrderCommon.LogisticsTmp.DbEntity.Bill_deliveryAddress billDeliveryAddress)
        {
            //获取选择的订单地址
            IList<Jalrero.OrderCommon.LogisticsTmp.DbEntity.Bill_deliveryAddress> billDeliveryAddressesList = _service.GetBillDeliveryAddressesList(_sysid);
            //绑定视图
            ChooseDiffPeopleView.BindView(billDeliveryAddressesList, _shopIdList);
            // An out parameter must be assigned before the method returns. It is set to null here
            // and not touched after the dialog, so callers receive null whatever is picked in the
            // dialog.
            billDeliveryAddress = null;
            // Modal: blocks until the chooser closes. It was bound with the current `_shopIdList`,
            // so that list should be set first by InitView or StartChooseSaler.
            ChooseDiffPeopleView.ShowDialog();
        }

        /// <summary>
        /// 需点选批发客户对应信息入口
        /// </summary>
        /// <param name="shopIdList"></param>
        public void StartChooseSaler(IList<int> shopIdList)
        {
            // Sets only the shop list. `_sysid` keeps its current value, and a chooser view
            // created later is built with this list.
            _shopIdList = shopIdList;
        }

        /// <summary>
        /// 耕耘店铺信息获取
        /// </summary>
        public Sys_shop GetShopById(int shopId)
        {
            // InitView uses the returned shop's Sysid to set `_sysid`.
            return _service.GetShopById(shopId);
        }

        /// <summary>
        /// 初始化批发客户收货地址和寄件地址下拉列
        /// </summary>
        public DataTable GetPeopleByShopId()
        {
            // Depends on `_sysid`, so results differ before and after InitView has run.
            return _service.GetPeopleByShopId(_sysid);
        }

        /// <summary>
        /// 批发客户默认地址
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DataTable GetShopDefault(int shopId)
        {
            // Same service call as GetShopDefaultByShopId, so both methods return the same table
            // for the same shop.
            return _service.GetShopDefaultByShopId(shopId, _sysid);
        }
        /// <summary>
        /// 批发客户默认地址
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DataTable GetShopDefaultByShopId(int shopId)
        {
            // Scoped by `_sysid` as well as by shop id.
            return _service.GetShopDefaultByShopId(shopId, _sysid);
        }
        /// <summary>
        /// 批发客户默认地址
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            // Returns the entity form of the default address rather than a DataTable.
            return _service.GetDefaultAddressByShopId(shopId, _sysid);
        }


        /// <summary>
        /// 批发客户默认地址 修改,插入操作
        /// </summary>
        /// <param name="shopDefault"></param>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            // The service receives `_sysid` alongside the entity.
            _service.UpdateShopDefault(shopDefault, _sysid);
        }

        /// <summary>
        /// 所有电子面单快递公司
        /// </summary>
        /// <returns></returns>
        public List<Sys_shipTemplate> GetDZMDShipTemplate(bool? show)
        {
            // The nullable flag is passed through unchanged to the service.
            return _service.GetDZMDShipTemplate(show, _sysid);
        }

        /// <summary>
        /// 获取打印机列表
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            // Builds the list with the default printer first, then each installed printer not
            // already in it. Example: default "B", installed "A","B" gives ["B","A"]. Any
            // exception is logged and the list built so far is returned, which can be empty.
            List<string> ps = new List<string>();

            try
            {
                PrintDocument pd = new PrintDocument();
                // A fresh PrintDocument reports the system default printer in
                // PrinterSettings.PrinterName.
                string defaultPrinterName = pd.PrinterSettings.PrinterName;
                //未设置默认打印机怎么处理
                if (!string.IsNullOrEmpty(defaultPrinterName) && defaultPrinterName.IndexOf("未设置默认打印机") <= -1)
                {
                    // Skipped when the name is empty or contains the not-set marker text compared
                    // just above.
                    ps.Add(defaultPrinterName);
                }
                //获取本地打印机名称
                foreach (string s in PrinterSettings.InstalledPrinters)
                {
                    // IndexOf returns -1 when absent, so this check keeps the default printer from
                    // appearing twice.
                    if (ps.IndexOf(s) <= -1)
                    {
                        ps.Add(s);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions do not reach the caller; they go to the log only.
                Log.WriteLog(ex);
            }
            return ps;
        }

        /// <summary>
        /// 初始化界面信息
        /// </summary>
        /// <param name="billOrderList"></param>
        public void InitView(IList<Bill_orders> billOrderList)
        {
            // Rebuilt on every call, so shops from an earlier batch do not carry over.
            _shopIdList = new List<int>();
            // With an empty order list `_sysid` keeps its previous value (0 on first use) and the
            // shop list stays empty.
            if (billOrderList.Count > 0)
            {
                // Only the first order's shop decides `_sysid`, and shop id 0 is skipped. If
                // GetShopById returns null for that id, reading Sysid throws.
                if (billOrderList[0].Shopid != 0)
                {
                    _sysid = GetShopById(billOrderList[0].Shopid).Sysid;//用于发货地地的控制
                }

                // Collects distinct shop ids in first-seen order. Example: orders in shops 5, 7, 5
                // give [5, 7].
                foreach (Bill_orders bill_Order in billOrderList)
                {
                    if (!_shopIdList.Contains(bill_Order.Shopid))
                        _shopIdList.Add(bill_Order.Shopid);
                }
            }
            // The order list is loaded before the chooser and print settings are initialised.
            // ShowDialog last blocks until the print window closes.
            LogisticsSplitSinglePrintView.InitOrder(billOrderList);
            LogisticsSplitSinglePrintView.InitalChoosePeopleView(_shopIdList);
            LogisticsSplitSinglePrintView.InitalPrintView();
            LogisticsSplitSinglePrintView.ShowDialog();

        }

        /// <summary>
        /// 跳入模板管理入口
        /// </summary>
        /// <param name="Id"></param>
        public void CanDzmdManage(int Id)
        {
            // Opens template management for the given id through the lazily resolved template
            // presenter.
            DzmdShipTemplatePresenter.Start(Id);
        }

        /// <summary>
        /// 管理电子面单模板
        /// </summary>
        /// <param name="templateName"></param>
        /// <param name="isCaiNiaoPrint"></param>
        public void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint)
        {
            // Delegates with the template name and the CaiNiao flag unchanged.
            ShipTemplateManagePresenter.Start(templateName, isCaiNiaoPrint);
        }


        /// <summary>
        /// 发货地管理单
        /// </summary>
        /// <param name="id"></param>
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            // The lookup goes through the template management presenter, not the local service.
            return ShipTemplateManagePresenter.GetShipTemplateById(id);
        }

        /// <summary>
        /// 获取使用拼多多或淘宝电子面单的快递公司
        /// </summary>
        public DataTable GetShowShipCompnay()
        {
            // The only service call here that takes no `_sysid`.
            return _service.GetShowShipCompnay();
        }

        /// <summary>
        /// 输入电子面单相关参数
        /// </summary>
        /// <param name="templateId">电子面单模板ID</param>
        /// <param name="printType">物流打印: ByPDD : 拼多多面单;ByShop : 菜鸟面单; ByZT: 中通; ByWJ : 聚水潭 ; ByKDN : 快递鸟 ;ByAccount : 快递100;ByWD：微店;ByMELLEDOR:抖音打印</param>
        public void SendGoodsAddressManage(int templateId, string printType)
        {
            // Five printType values have a branch; ByMELLEDOR and ByDYXDCJDD share one. Any other
            // value, such as ByWJ or ByKDN, returns without opening anything.
            if (printType == "ByShop")
            {
                sendGoodsAddressPresenter.Start(templateId);
            }
            else if (printType == "ByPDD")
            {
                sendGoodsAddressPresenter.ShowPDDAddress(templateId);
            }
            else if (printType == "ByAccount")
            {
                sendGoodsAddressPresenter.ShowTMSAddress(templateId);
            }
            else if (printType == "ByMELLEDOR" || printType == "ByDYXDCJDD")
            {
                // These two types share one dialog, which receives printType to tell them apart.
                sendGoodsAddressPresenter.ShowSendAddress(printType, templateId);
            }
        }

        /// <summary>
        /// 电子面单打印方法(打印建议)
        /// </summary>
        /// <param name="_billOrderList">打印订单List</param>
        /// <param name="isUnite">是否同步物流单号</param>
        /// <param name="isSF">是否顺丰打印(—顺丰发货确认)</param>
        /// <param name="isCaiNiaoPrint">是否菜鸟打印（—菜鸟发货确认）</param>
        /// <param name="isView">是否打印预览</param>
        /// <param name="isSingle">是否批量(单笔)</param>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_orders> _billOrderList, bool isView, Dictionary<string, int> orderSplitNumDic, Dictionary<string, bool> isPrintDic, Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic, int splitNums)
        {
            // Empties `_bills` so that only orders recorded in this run reach
            // SaveproductLogistics.
            Initbills();
            string errorMsg = string.Empty;
            // isSave is false here: the orders are refreshed from the view but not saved, unlike
            // the other print paths, which pass true.
            _billOrderList = SaveOrder(_billOrderList, false);
            Dictionary<string, IList<Bill_orders>> BillOrderDic = new Dictionary<string, IList<Bill_orders>>();
            // The empty dictionary created above is replaced by the view's grouping. errorMsg is
            // decided later, on the preview or print step.
            BillOrderDic = LogisticsSplitSinglePrintView.SaveLogisticCompanyByWd(_billOrderList, false, true, out errorMsg);

            // kdName selects how waybills are fetched: 中通 in one call, 顺丰 one call per order
            // group, anything else through the Wd presenter.
            if (kdName == "中通")
            {
                // The whole parcel dictionary goes in one call, with isPrintDic and splitNums.
                KdnWaybillCodeGetPresenter.LogisticsPrintKdn(false, false, BillOrderDic, _sysid, isView,true,isPrintDic, splitNums);
            }
            else if (kdName == "顺丰")
            {
                // Parcels are grouped by the order code of each parcel's first order, so each
                // order's parcels are fetched in one call. The grouping reads pair.Value[0], so
                // empty parcel lists are skipped.
                Dictionary<string, Dictionary<string, IList<Bill_orders>>> dicByOrderCode = new Dictionary<string, Dictionary<string, IList<Bill_orders>>>();
                foreach (KeyValuePair<string, IList<Bill_orders>> pair in BillOrderDic)
                {
                    if (pair.Value == null || pair.Value.Count <= 0)
                        continue;
                    if (!dicByOrderCode.ContainsKey(pair.Value[0].Ordercode))
                    {
                        dicByOrderCode[pair.Value[0].Ordercode] = new Dictionary<string, IList<Bill_orders>>();
                    }
                    dicByOrderCode[pair.Value[0].Ordercode].Add(pair.Key,pair.Value);
                }

                foreach (KeyValuePair<string, Dictionary<string, IList<Bill_orders>>> pair in dicByOrderCode)
                {
                    // One call per order code, so each call sees only that order's parcels.
                    KdnWaybillCodeGetPresenter.LogisticsPrintKdn(false,false , pair.Value, _sysid, isView, true, isPrintDic, splitNums);

                    //原始子单号
                    string zdLogisticsno = string.Empty;
                    // Reads the sub-waybill string from the first parcel's first order and stops
                    // after the first key. Groups hold only non-empty lists, so this reads the
                    // first parcel.
                    foreach (string key in pair.Value.Keys)
                    {
                        IList<Bill_orders> bill_orders = pair.Value[key];
                        if (bill_orders.Count <= 0)
                            break;
                        zdLogisticsno = bill_orders[0].ZDLogisticsno;
                        break;
                    }

                    int index = 0;
                    string[] zdLogisticsNoArry = null;
                    if (!string.IsNullOrEmpty(zdLogisticsno))
                    {
                        // The sub-waybill string is comma separated, one entry per parcel.
                        zdLogisticsNoArry = zdLogisticsno.Split(',');
                    }

                    if (zdLogisticsNoArry != null && zdLogisticsNoArry.Length > 0)
                    {
                        foreach (string key in pair.Value.Keys)
                        {
                            IList<Bill_orders> bill_orders = pair.Value[key];
                            if (bill_orders.Count <= 0)
                                continue;
                     
                            // Deals the entries out to the parcels in key order. Example: "A,B,C"
                            // with three parcels gives parcel 1 A, parcel 2 B and parcel 3 C. If
                            // there are more non-empty parcels than entries, the array index
                            // throws IndexOutOfRangeException.
                            bill_orders[0].ZDLogisticsno = zdLogisticsNoArry[index];
                            index++;
                            
                        }
                    }
                }
                
              
            }
            else
            {
                // Every other kdName goes here in a single call.
                WdWaybillCodeGetPresenter.LogisticsPrintedViewDzmd(kdName,false,false, BillOrderDic, _sysid, isView, true);
            }

            // Records go to orders whose ErrorMsg is empty. All of them are saved with type WD,
            // whichever branch fetched the waybill.
            foreach (string key in BillOrderDic.Keys)
            {
                IList<Bill_orders> BillOrders = BillOrderDic[key];
                if (BillOrders.Count > 0)
                {
                    foreach (var Item in BillOrders)
                    {
                        if (string.IsNullOrEmpty(Item.ErrorMsg))
                        {
                            SaveSplitRecord(Item, "WD");//保存打印记录
                        }
                    }


                }
            }

            //传递货品和物流信息
            SaveproductLogistics(OrderItemSplitDic);
            // In preview mode a non-empty errorMsg replaces the preview with a message. Nothing is
            // uploaded in preview mode.
            if (isView)
            {
                if (string.IsNullOrEmpty(errorMsg))
                {
                    LogisticsSplitSinglePrintView.RefDataGrid(BillOrderDic);
                    // The same dictionary is passed twice, in the first and fourth argument
                    // positions.
                    _service.LogisticsPrintedView(BillOrderDic, ShipTemplate, false, BillOrderDic, _sysid, OrderItemSplitDic);
                }
                else
                {
                    LogisticsSplitSinglePrintView.ShowMsg(errorMsg);
                }
            }
            else
            {
                // When kdName is 韵达, the non-preview path does nothing more: no print, no message
                // and no count upload.
                if (kdName != "韵达")
                {
                    if (string.IsNullOrEmpty(errorMsg))
                    {
                        // Unlike the other paths, null goes in the fourth argument position here.
                        _service.LogisticsPrinted(BillOrderDic, ShipTemplate, false, null, _sysid, OrderItemSplitDic);
                    }
                    else
                    {
                        LogisticsSplitSinglePrintView.ShowMsg(errorMsg);
                    }
                    // The count is the number of orders, not the number of parcels.
                    UploadPrintedNums(_billOrderList.Count, true);//统计数据上报,实际打印数量
                }

            }
        }


        #region 打印数量统计
        /// <summary>
        /// 统计数据上报,实际打印数量
        /// </summary>
        private void UploadPrintedNums(int nums, bool isLogistics)
        {
            // Every call in this class passes true, so the logistics label is the one reported.
            string name = string.Empty;
            if (isLogistics) name = "打印快递单数量"; else name = "打印发货单数量";
            // The number is passed for both count arguments, with 0 after them, and stamped with
            // the current time.
            ToolServer.RenrafenData.UploadFunDataNum("OrderPrint", name, nums, nums, 0, DateTime.Now);

        }
        #endregion

        /// <summary>
        /// 保存订单信息
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public IList<Bill_orders> SaveOrder(IList<Bill_orders> orderList, bool isSave)
        {
            // The view may return a different list from the one passed in; callers replace their
            // reference with this result.
            IList<Bill_orders> _billOrderList = LogisticsSplitSinglePrintView.GetOrder(orderList);
            if (isSave)
            {
                // Saved under `_sysid` only when isSave is true.
                _service.SaveOrder(_billOrderList, _sysid);
            }
            return _billOrderList;
        }

        /// <summary>
        /// 更新订单表运单号
        /// </summary>
        /// <param name="listOrder"></param>
        public void UpdateOrderLogisticNo(IList<Bill_orders> listOrder)
        {
            // Saves the waybill numbers already set on the given orders.
            _service.UpdateOrderLogisticNo(listOrder, _sysid);
        }

        /// <summary> 
        /// 保存模板使用面单计数
        /// </summary>
        /// <param name="bill_logisticsNo"></param>
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            // Goes through the ship template service rather than the order service.
            _shipTemplateService.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        /// <summary>
        /// 保存模板
        /// </summary>
        /// <param name="template"></param>
        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            // Wrapped in a one-item list because PrintSetPresenter saves a list.
            PrintSetPresenter.SaveShipTemplate(new List<Sys_shipTemplate>() { template });
        }

        /// <summary>
        /// 拼多多电子面单打印
        /// </summary>
        /// <param name="_billOrderList">订单List</param>
        /// <param name="isUnite">是否同步物流单号</param>
        /// <param name="isSF">是否顺丰物流</param>
        /// <param name="isCaiNiaoPrint">顺丰物流是否开通菜鸟打印</param>
        public void PddWaybillPrint(IList<Bill_orders> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, Dictionary<string, int> orderSplitNumDic, Dictionary<string, bool> isPrintDic, Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic, bool isNotPdd)
        {
            Initbills();
            // Orders are saved before the parcels are built, so later removals do not undo the
            // save.
            _billOrderList = SaveOrder(_billOrderList, true);
            Dictionary<string, IList<Bill_orders>> BillOrderDic = new Dictionary<string, IList<Bill_orders>>();

            string errorMsg = string.Empty;
            // The parcel lists hold the same order objects that are in _billOrderList, which is
            // why removal below matches on Ordercode.
            BillOrderDic = LogisticsSplitSinglePrintView.SaveLogisticCompanyByWd(_billOrderList,false, true, out errorMsg);

            // This filter only applies when the first order's carrier is not 顺丰. Orders with
            // Buyeremail equal to "1" are treated as better sent by 顺丰: the view shows a
            // recommendation and those orders are taken out of the list and the parcels.
            if (_billOrderList.Count > 0 && !_billOrderList[0].Logisticscompany.Contains("顺丰"))
            {
                IList<Bill_orders> _billOrdersSF = new List<Bill_orders>();
                foreach (Bill_orders bill in _billOrderList)
                {
                    if (bill.Buyeremail == "1")
                    {
                        _billOrdersSF.Add(bill);
                    }
                }

                if (_billOrdersSF.Count > 0)
                {
                    // The recommendation is shown once, however many orders match.
                    LogisticsSplitSinglePrintView.SFRecommand();

                    foreach (var billSF in _billOrdersSF)
                    {
                        // Removes by reference, from the list that SaveOrder returned.
                        _billOrderList.Remove(billSF);
                        // Iterates over a ToList copy of the keys, so removing a key inside the
                        // loop does not break the enumeration.
                        foreach (string key in BillOrderDic.Keys.ToList())
                        {
                            IList<Bill_orders> parcel = BillOrderDic[key];
                            int before = parcel.Count;
                            // Walks backwards so RemoveAt does not shift unvisited items.
                            for (int i = parcel.Count - 1; i >= 0; i--)
                            {
                                if (parcel[i].Ordercode == billSF.Ordercode)
                                    parcel.RemoveAt(i);
                            }
                            // Drops only parcels emptied by this removal. Example: a parcel [X]
                            // where X is removed goes away, while a parcel that was already empty
                            // stays.
                            if (before > 0 && parcel.Count <= 0)
                                BillOrderDic.Remove(key);
                        }
                    }

                    // With every order removed the method returns before any waybill request,
                    // record, print or count upload.
                    if (_billOrderList.Count <= 0)
                    {
                        return;
                    }
                }
            }

            // isNotPdd chooses between two request methods; both get a null print dictionary and
            // the same other arguments.
            if (isNotPdd)
                PddWaybillCodeGetPresenter.NotPddWaybillPrint(BillOrderDic, isCaiNiaoPrint, _sysid, true, (Dictionary<string, bool>)null);
            else
                PddWaybillCodeGetPresenter.PddWaybillPrint(BillOrderDic, isCaiNiaoPrint, _sysid, true, (Dictionary<string, bool>)null);

            //海淘的地址数量
            string mlsurl = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            // The MLSPrintTime user config keeps comma-separated print timestamps. An empty value
            // splits into one empty entry, so the first run stores ",2024-..." with a leading
            // comma that Trim() keeps.
            string[] printcount = mlsurl.Split(',');
            // Over five entries, the oldest is dropped before the new one is added, so the list
            // stays at six. The second test adds the entry count to the 19-character timestamp
            // length.
            if (printcount.Length > 5 || printcount.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
            {
                bool isFirst = true;
                mlsurl = "";
                foreach (string s in printcount)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        continue;
                    }
                    mlsurl = mlsurl + s + ",";
                }
                // Example: "t1,...,t6" becomes "t2,...,t6," followed by the new timestamp.
                mlsurl = mlsurl + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                mlsurl = mlsurl + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            mlsurl = mlsurl.Trim();
            if (mlsurl.Length >= 200)
            {
                // If the value still reaches 200 characters, everything up to the first comma is
                // cut and leading or trailing commas are trimmed.
                mlsurl = mlsurl.Substring(mlsurl.IndexOf(',')).Trim(new char[] { ',' });
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", mlsurl);

            // Collects each failed order's ErrorMsg, separated by full-width semicolons.
            string logisticsNotPrintedOrderCode = string.Empty;
            foreach (string key in BillOrderDic.Keys)
            {
                IList<Bill_orders> BillOrders = BillOrderDic[key];
                if (BillOrders.Count > 0)
                {
                    foreach (var Item in BillOrders)
                    {
                        // Orders with an error are listed and get no split record.
                        if (!string.IsNullOrEmpty(Item.ErrorMsg))//有错误订单
                        {
                            logisticsNotPrintedOrderCode = logisticsNotPrintedOrderCode + Item.ErrorMsg + "；";
                            continue;
                        }
                        // Saved with type PDD, so SaveSplitRecord looks for an existing record
                        // before inserting.
                        SaveSplitRecord(Item, "PDD");//保存打印记录
                    }
                }
            }
            //传递货品和物流信息
            SaveproductLogistics(OrderItemSplitDic);
            if (!string.IsNullOrEmpty(logisticsNotPrintedOrderCode))
            {
                // Only the trailing separator is removed; an empty list never reaches this
                // message.
                logisticsNotPrintedOrderCode = logisticsNotPrintedOrderCode.Trim(new char[] { '；' });
                string errMsg = "以下订单获取电子面单失败，请查看订单信息是否有误：" + System.Environment.NewLine + logisticsNotPrintedOrderCode;
                // The message does not stop the method; preview or printing follows.
                LogisticsSplitSinglePrintView.ShowMsg(errMsg);
            }

            if (isView)
            {
                LogisticsSplitSinglePrintView.RefDataGrid(BillOrderDic);
                // The grid is refreshed before the preview so it shows the waybill numbers just
                // fetched.
                _service.LogisticsPrintedView(BillOrderDic, ShipTemplate, isCaiNiaoPrint, BillOrderDic, _sysid, OrderItemSplitDic);
            }
            else
            {
                _service.LogisticsPrinted(BillOrderDic, ShipTemplate, isCaiNiaoPrint, BillOrderDic, _sysid, OrderItemSplitDic);
            }


            // Counts the orders left after the removals above, not the original count.
            UploadPrintedNums(_billOrderList.Count, true);//统计数据上报,实际打印数量
        }

        #region 打印拼多多承接订单
        /// <summary>
        /// 拼多多电子面单打印
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isCaiNiaoPrint"></param>
        /// <param name="isView"></param>
        /// <param name="isSingle"></param>
        public void PddCJDDWaybillPrint(IList<Bill_orders> _billOrderList, bool isUnite, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, Dictionary<string, int> orderSplitNumDic, Dictionary<string, bool> isPrintDic, Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic)
        {
            // Differs from PddWaybillPrint: there is no filter, printing comes before the records,
            // and failures are detected by an empty Logisticsno.
            Initbills();
            _billOrderList = SaveOrder(_billOrderList, true);
            Dictionary<string, IList<Bill_orders>> BillOrderDic = new Dictionary<string, IList<Bill_orders>>();

            string errorMsg = string.Empty;
            BillOrderDic = LogisticsSplitSinglePrintView.SaveLogisticCompanyByWd(_billOrderList, false, true, out errorMsg);


            // A null print dictionary is passed, as on the normal Pdd path.
            PddWaybillCodeGetPresenter.PddCJDDWaybillPrint(BillOrderDic, isCaiNiaoPrint, _sysid, true, (Dictionary<string, bool>)null);

            //海淘的地址数量
            string mlsurl = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            // Same timestamp rotation as in PddWaybillPrint: at most six entries, oldest dropped
            // first.
            string[] printcount = mlsurl.Split(',');
            if (printcount.Length > 5 || printcount.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
            {
                bool isFirst = true;
                mlsurl = "";
                foreach (string s in printcount)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        continue;
                    }
                    mlsurl = mlsurl + s + ",";
                }
                mlsurl = mlsurl + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                mlsurl = mlsurl + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            mlsurl = mlsurl.Trim();
            if (mlsurl.Length >= 200)
            {
                mlsurl = mlsurl.Substring(mlsurl.IndexOf(',')).Trim(new char[] { ',' });
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", mlsurl);

            // Printing or preview happens here, before the split records are saved below.
            if (isView)
            {
                LogisticsSplitSinglePrintView.RefDataGrid(BillOrderDic);
                _service.LogisticsPrintedView(BillOrderDic, ShipTemplate, isCaiNiaoPrint, BillOrderDic, _sysid, OrderItemSplitDic);
            }
            else
            {
                _service.LogisticsPrinted(BillOrderDic, ShipTemplate, isCaiNiaoPrint, BillOrderDic, _sysid, OrderItemSplitDic);
            }
            string logisticsNotPrintedOrderCode = string.Empty;
            foreach (string key in BillOrderDic.Keys)
            {
                IList<Bill_orders> BillOrders = BillOrderDic[key];
                if (BillOrders.Count > 0)
                {
                    foreach (var Item in BillOrders)
                    {
                        // Failure means no waybill number. Here the failed orders are listed by
                        // order code, not by ErrorMsg.
                        if (string.IsNullOrEmpty(Item.Logisticsno))//保存获取不到物流单号的订单
                        {
                            logisticsNotPrintedOrderCode = logisticsNotPrintedOrderCode + Item.Ordercode + ",";
                            continue;
                        }
                        // The type PDD is shared with the normal Pdd path, so records from both
                        // meet in the same lookup.
                        SaveSplitRecord(Item, "PDD");//保存打印记录
                    }
                }
            }
            //传递货品和物流信息
            SaveproductLogistics(OrderItemSplitDic);
            if (!string.IsNullOrEmpty(logisticsNotPrintedOrderCode))
            {
                logisticsNotPrintedOrderCode = logisticsNotPrintedOrderCode.Trim(new char[] { ',' });
                // No line break before the list, unlike the ErrorMsg-based messages.
                string errMsg = "以下订单获取电子面单失败，请查看订单信息是否有误：" + logisticsNotPrintedOrderCode;
                LogisticsSplitSinglePrintView.ShowMsg(errMsg);
            }

            UploadPrintedNums(_billOrderList.Count, true);//统计数据上报,实际打印数量
        }
        #endregion

        /// <summary>
        /// TMS100电子面单打印
        /// </summary>
        /// <param name="_billOrderList">订单List</param>
        /// <param name="isUnite">是否同步物流单号</param>
        /// <param name="isSF">是否顺丰物流</param>
        /// <param name="isCaiNiaoPrint">顺丰物流是否开通菜鸟打印</param>
        public void TMSSplitPrint(IList<Bill_orders> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, Dictionary<string, int> orderSplitNumDic, Dictionary<string, bool> isPrintDic, Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic)
        {
            // Same shape as PddCJDDWaybillPrint, but for the TMS presenter, with isPrintDic passed
            // on.
            Initbills();
            _billOrderList = SaveOrder(_billOrderList, true);
            Dictionary<string, IList<Bill_orders>> BillOrderDic = new Dictionary<string, IList<Bill_orders>>();

            string errorMsg = string.Empty;
            BillOrderDic = LogisticsSplitSinglePrintView.SaveLogisticCompanyByWd(_billOrderList,false, true, out errorMsg);



            // The account check applies only when isSF is true. The method goes on to TMSPrint
            // after the dialog closes, whatever was entered.
            if (isSF)
            {
                string MonthcodeConfigStr = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                string CardNumberStr = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                if (string.IsNullOrEmpty(MonthcodeConfigStr) || string.IsNullOrEmpty(CardNumberStr))
                {
                    //顺丰月结账号
                    AddDzmdInfoView.ShowDialog();
                }
            }

            // Passes isPrintDic, where the Pdd paths pass null.
            TmsWaybillCodeGetPresenter.TMSPrint(BillOrderDic, isCaiNiaoPrint, _sysid, true, isPrintDic);

            //海淘的地址数量
            string mlsurl = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            string[] printcount = mlsurl.Split(',');
            // Same rotation as the other paths: over five stored timestamps the oldest is dropped.
            if (printcount.Length > 5 || printcount.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
            {
                bool isFirst = true;
                mlsurl = "";
                foreach (string s in printcount)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        continue;
                    }
                    mlsurl = mlsurl + s + ",";
                }
                mlsurl = mlsurl + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                mlsurl = mlsurl + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            mlsurl = mlsurl.Trim();
            if (mlsurl.Length >= 200)
            {
                mlsurl = mlsurl.Substring(mlsurl.IndexOf(',')).Trim(new char[] { ',' });
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", mlsurl);

            // As on the PddCJDD path, printing comes before the records are saved.
            if (isView)
            {
                LogisticsSplitSinglePrintView.RefDataGrid(BillOrderDic);
                _service.LogisticsPrintedView(BillOrderDic, ShipTemplate, isCaiNiaoPrint, BillOrderDic, _sysid, OrderItemSplitDic);
            }
            else
            {
                _service.LogisticsPrinted(BillOrderDic, ShipTemplate, isCaiNiaoPrint, BillOrderDic, _sysid, OrderItemSplitDic);
            }
            string logisticsNotPrintedOrderCode = string.Empty;
            foreach (string key in BillOrderDic.Keys)
            {
                IList<Bill_orders> BillOrders = BillOrderDic[key];
                if (BillOrders.Count > 0)
                {
                    foreach (var Item in BillOrders)
                    {
                        if (string.IsNullOrEmpty(Item.Logisticsno))//保存获取不到物流单号的订单
                        {
                            logisticsNotPrintedOrderCode = logisticsNotPrintedOrderCode + Item.Ordercode + ",";
                            continue;
                        }
                        // TMSCN matches none of the lookup types in SaveSplitRecord, so each call
                        // inserts a new record with PrintType TMSCN.
                        SaveSplitRecord(Item, "TMSCN");//保存打印记录
                    }
                }
            }
            //传递货品和物流信息
            SaveproductLogistics(OrderItemSplitDic);
            if (!string.IsNullOrEmpty(logisticsNotPrintedOrderCode))
            {
                logisticsNotPrintedOrderCode = logisticsNotPrintedOrderCode.Trim(new char[] { ',' });
                string errMsg = "以下订单获取电子面单失败，请查看订单信息是否有误：" + logisticsNotPrintedOrderCode;
                LogisticsSplitSinglePrintView.ShowMsg(errMsg);
            }

            UploadPrintedNums(_billOrderList.Count, true);//统计数据上报,实际打印数量
        }

        /// <summary>
        /// 电子面单菜鸟打印
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isSF"></param>
        /// <param name="isCaiNiaoPrint"></param>
        /// <param name="isView"></param>
        /// <param name="isSingle"></param>
        /// <param name="isLogisticsAndDelivery"></param>
        public void LogisticsPrintedDzmd(IList<Bill_orders> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, Dictionary<string, int> orderSplitNumDic, Dictionary<string, bool> isPrintDic, Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic)
        {
            Initbills();
            _billOrderList = SaveOrder(_billOrderList, true);

            // Stays false for the whole method and is passed as is to GetInfoFromAPIDZMD.
            bool hasNotValidCaiNiao = false;
            Dictionary<string, IList<Bill_orders>> BillOrderDic = new Dictionary<string, IList<Bill_orders>>();

            string errorMsg = string.Empty;
            BillOrderDic = LogisticsSplitSinglePrintView.SaveLogisticCompanyByWd(_billOrderList, false, true, out errorMsg);
            // Holds the same list objects as BillOrderDic, not copies, for non-empty parcels only.
            // Changes to their orders therefore show through both dictionaries.
            Dictionary<string, IList<Bill_orders>> BillOrderDic_cn = new Dictionary<string, IList<Bill_orders>>();
            IList<int> shopIds = new List<int>();
            foreach (string key in BillOrderDic.Keys)
            {
                IList<Bill_orders> indexList = new List<Bill_orders>();
                IList<Bill_orders> tempList = BillOrderDic[key];
                indexList = tempList;
                if (indexList.Count > 0)
                {
                    BillOrderDic_cn.Add(key, indexList);
                }
                foreach (Bill_orders item in tempList)
                {

                    // Distinct shop ids across all parcels, fed to the shop state checks below.
                    if (!shopIds.Contains(item.Shopid))
                    {
                        shopIds.Add(item.Shopid);
                    }
                }
            }
            List<Sys_shop> shopList = new List<Sys_shop>();
                foreach (int shopId in shopIds)
                {
                    // One shop lookup per distinct id, through ToolServer rather than the local
                    // service.
                    Sys_shop temp_shop = ToolServer.ShopData.GetShopById(shopId);
                    shopList.Add(temp_shop);
                }
            // When ChoiceShopid is empty, the shop check below runs and may show a recommendation.
            string notFirst = ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
            bool isCaiNiaoShow = true;
            //先选中菜鸟
            if (string.IsNullOrEmpty(notFirst))
            {
                // The second lookup runs only when the first code array returns no shops.
                // isCaiNiaoShow turns false only if both return none.
                int[] taoServiceCode = new int[] { 1 };
                if (ToolServer.ShopData.GetShopsBySys(taoServiceCode).Count <= 0)
                {
                    //采果的:是否有菜鸟店铺
                    int[] syscode = new int[] { 11 };//老板菜鸟电子面单不可用
                    if (ToolServer.ShopData.GetShopsBySys(syscode).Count <= 0)
                    {
                        isCaiNiaoShow = false;
                        LogisticsSplitSinglePrintView.printRecommand();
                    }
                }
            }
            // A default entity is used as is when the share flag is on, since no state check runs
            // then.
            CaiNiaoEntity cnEntity = new CaiNiaoEntity();
                    // The flag is compared to "true" ignoring case; the default value is "false".
                    string kdniaoUrl = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");
                    if (kdniaoUrl.ToLower() != "true")
                    {
                        // The Tmall delivery check is chosen when `_sysid` is 1 and the first
                        // order has TmallDelivery 1. Both checks use the first order's shops and
                        // carrier id. An empty order list makes `_billOrderList[0]` throw.
                        if (_sysid == 1)
                        {
                            if (_billOrderList[0].TmallDelivery == 1)
                            {
                                cnEntity = OrderPrintByCaiNiaoPresenter.CheckTmallDeliveryCaiNiaoState(shopList, _billOrderList[0].Logisticscompanyid);
                            }
                            else
                            {
                                cnEntity = OrderPrintByCaiNiaoPresenter.CheckCaiNiaoState(shopList, _billOrderList[0].Logisticscompanyid);
                            }
                        }
                        else
                        {
                            cnEntity = OrderPrintByCaiNiaoPresenter.CheckCaiNiaoState(shopList, _billOrderList[0].Logisticscompanyid);
                        }
                    }

                    // Waybills are requested when the shop state is open or the share flag is on.
                    // Otherwise control falls to the recommend or tips branch below.
                    if (cnEntity.IsOpen || kdniaoUrl.ToLower() == "true")
                    {
                        if (isSF)
                        {
                            string MonthcodeConfigStr = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                            string CardNumberStr = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                            if (string.IsNullOrEmpty(MonthcodeConfigStr) || string.IsNullOrEmpty(CardNumberStr))
                            {
                                //顺丰月结账号
                                AddDzmdInfoView.ShowDialog();
                            }
                        }

                        // With the share flag on, the CN presenter requests waybills; otherwise
                        // the API call uses the shops, branches and addresses from the state
                        // check.
                        if (kdniaoUrl.ToLower() == "true")
                        {
                            CNWaybillCodeGetPresenter.CNWaybillPrint(BillOrderDic_cn, isCaiNiaoPrint, _sysid, true, isPrintDic);
                        }
                        else
                        {
                            OrderPrintByCaiNiaoPresenter.GetInfoFromAPIDZMD(BillOrderDic_cn, cnEntity.SearchList, hasNotValidCaiNiao, cnEntity.Branch, cnEntity.shopID, cnEntity.IsFenxiao, isCaiNiaoPrint, _sysid, cnEntity.SendAddress, true, isPrintDic, cnEntity.dicSearchList, cnEntity.dicBranchList);
                        }
                        // A non-empty errorMsg skips the rotation, the records and the printing,
                        // but the count is still uploaded below.
                        if (string.IsNullOrEmpty(errorMsg))
                        {
                            string mlsurl = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
                            string[] printcount = mlsurl.Split(',');
                            // Same timestamp rotation as the other paths: over five entries the
                            // oldest is dropped.
                            if (printcount.Length > 5 || printcount.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
                            {
                                bool isFirst = true;
                                mlsurl = "";
                                foreach (string s in printcount)
                                {
                                    if (isFirst)
                                    {
                                        isFirst = false;
                                        continue;
                                    }
                                    mlsurl = mlsurl + s + ",";
                                }
                                mlsurl = mlsurl + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            else
                            {
                                mlsurl = mlsurl + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            mlsurl = mlsurl.Trim();
                            if (mlsurl.Length >= 200)
                            {
                                mlsurl = mlsurl.Substring(mlsurl.IndexOf(',')).Trim(new char[] { ',' });
                            }
                            ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", mlsurl);
                            // Matches parcels by key, then orders by Ordercode, and copies the
                            // waybill and routing fields from the CN list onto the order in
                            // BillOrderDic.
                            foreach (string key in BillOrderDic.Keys)
                            {
                                foreach (string key_cn in BillOrderDic_cn.Keys)
                                {
                                    if (key_cn == key)
                                    {
                                        IList<Bill_orders> list_cn = BillOrderDic_cn[key_cn];
                                        IList<Bill_orders> list = BillOrderDic[key];
                                        foreach (var Item in list_cn)
                                        {
                                            foreach (var InnerItem in list)
                                            {
                                                // Example: an order "A" in the CN list with a new
                                                // Logisticsno passes that number and the other
                                                // fields to order "A" in the same parcel key.
                                                if (InnerItem.Ordercode == Item.Ordercode)
                                                {
                                                    InnerItem.Logisticsno = Item.Logisticsno;
                                                    //短地址                              
                                                    InnerItem.ShortAddress = Item.ShortAddress;
                                                    //发货人店铺名称
                                                    InnerItem.SellShopName = Item.SellShopName;
                                                    //货到付款目的地地名字  
                                                    InnerItem.HTKYDestAddress = Item.HTKYDestAddress;
                                                    //笼子标识  STO笼区代码，第一个大写字母开头为大类编码代表包裹大类，第二个小写字母开头为中转场编码代表包裹指向的中转场，第三个大写字母开头为线路编码代表包裹走的路径。例如AZHACFHQA、BZHACFHQA Integer   
                                                    InnerItem.STODesteAddress = Item.STODesteAddress;
                                                    //集包地编码:仓储系统中的集包地编码  
                                                    InnerItem.PackageCenterCode = Item.PackageCenterCode;
                                                    //集包地名称:仓储系统中的集包地名称 
                                                    InnerItem.PackageCenterName = Item.PackageCenterName;
                                                    //是否集包件   
                                                    InnerItem.IsPackage = Item.IsPackage;
                                                    //始发站点：仓储系统，如果有，则传入  
                                                    InnerItem.ShippingBranchName = Item.ShippingBranchName;
                                                    //始发网点编码：仓储系统，如果有，则传入 
                                                    InnerItem.ShippingBranchCode = Item.ShippingBranchCode;
                                                    //返回店铺属性 
                                                    InnerItem.CN_ShopID = Item.CN_ShopID;
                                                    //返回店铺属性 
                                                    InnerItem.CN_IsJoin = Item.CN_IsJoin;
                                                    //返回店铺属性 
                                                    InnerItem.CN_IsFenxiao = Item.CN_IsFenxiao;
                                                    InnerItem.PrintedShopId = Item.PrintedShopId;
                                                    InnerItem.MonthAccount = Item.MonthAccount;
                                                    InnerItem.CardNumber = Item.CardNumber;
                                                    InnerItem.PrintBatchTime = Item.PrintBatchTime;
                                                    InnerItem.PrintPageIndex = Item.PrintPageIndex;

                                                }

                                            }

                                        }

                                        // Keys are unique, so the search stops at the first match.
                                        break;
                                    }
                                }
                            }
                            string logisticsNotPrintedOrderCode = string.Empty;
                            foreach (string key in BillOrderDic.Keys)
                            {
                                IList<Bill_orders> BillOrders = BillOrderDic[key];
                                if (BillOrders.Count > 0)
                                {
                                    foreach (var Item in BillOrders)
                                    {
                                        // Failures are found here by ErrorMsg, not by an empty
                                        // Logisticsno.
                                        if (!string.IsNullOrEmpty(Item.ErrorMsg))//保存获取不到物流单号的订单
                                        {
                                            logisticsNotPrintedOrderCode = logisticsNotPrintedOrderCode + Item.ErrorMsg + "；";
                                            continue;
                                        }
                                        // With type CN, SaveSplitRecord first looks for an
                                        // existing record, unless CheckKY is true for the carrier.
                                        SaveSplitRecord(Item, "CN");//保存打印记录
                                    }
                                }
                            }
                            //传递货品和物流信息
                            SaveproductLogistics(OrderItemSplitDic);
                            if (!string.IsNullOrEmpty(logisticsNotPrintedOrderCode))
                            {
                                logisticsNotPrintedOrderCode = logisticsNotPrintedOrderCode.Trim(new char[] { '；' });
                                string errMsg = "以下订单获取电子面单失败，请查看订单信息是否有误：" + System.Environment.NewLine + logisticsNotPrintedOrderCode;
                                LogisticsSplitSinglePrintView.ShowMsg(errMsg);
                            }

                            if (isView)
                            {
                                LogisticsSplitSinglePrintView.RefDataGrid(BillOrderDic);
                                // BillOrderDic_cn is passed as the fourth argument, while the
                                // other paths pass the main dictionary.
                                _service.LogisticsPrintedView(BillOrderDic, ShipTemplate, isCaiNiaoPrint, BillOrderDic_cn, _sysid, OrderItemSplitDic);
                            }
                            else
                            {
                                _service.LogisticsPrinted(BillOrderDic, ShipTemplate, isCaiNiaoPrint, BillOrderDic_cn, _sysid, OrderItemSplitDic);

                            }
                        }
                        else
                        {
                            LogisticsSplitSinglePrintView.ShowMsg(errorMsg);
                        }

                        // Counts orders even when errorMsg blocked the printing.
                        UploadPrintedNums(_billOrderList.Count, true);//统计数据上报,实际打印数量
                        // The recommend and tips branches below therefore run only when the shop
                        // state is not open and the share flag is off.
                        return;
                        
                    }
                    // Under a recommendation, the first order without a waybill number shows a
                    // tips message for that parcel's carrier, and the scan stops.
                    if(cnEntity.IsRecommand)
                    {
                                bool need = false;
                        foreach (string key in BillOrderDic.Keys)
                        {
                            IList<Bill_orders> BillOrders = BillOrderDic[key];
                            if (BillOrders.Count > 0)
                            {
                                foreach (var Item in BillOrders)
                                {
                                        if (string.IsNullOrEmpty(Item.Logisticsno))
                                        {
                                        need = true;
                                            LogisticsSplitSinglePrintView.QuantityTips(BillOrders[0].Logisticscompany);
                                            break;//插入电子面单时做出买断提示
                                        }
                                }
                            }
                            if (need)
                                break;
                        }
                        // With every order already numbered, printing uses the existing numbers.
                        // No new request, record or count upload happens here.
                        if (!need && BillOrderDic.Count > 0)
                        {
                    if (isView)
                    {
                        LogisticsSplitSinglePrintView.RefDataGrid(BillOrderDic);
                        _service.LogisticsPrintedView(BillOrderDic, ShipTemplate, isCaiNiaoPrint, BillOrderDic_cn, _sysid, OrderItemSplitDic);
                    }
                    else
                    {
                        _service.LogisticsPrinted(BillOrderDic, ShipTemplate, isCaiNiaoPrint, BillOrderDic_cn, _sysid, OrderItemSplitDic);
                    }
                        }
                   }  
                    else if (isCaiNiaoShow)
                    {
                        OrdertipsView.ShowDialog();
                    }
                    // Both fallback branches end here without uploading a count.
                    return;
        }

        /// <summary>
        /// 聚水潭打印菜鸟电子面单
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isSF"></param>
        /// <param name="isCaiNiaoPrint"></param>
        /// <param name="isView"></param>
        /// <param name="isSingle"></param>
        /// <param name="isLogisticsAndDelivery"></param>
        public void JdAlphaSplitPrint(IList<Bill_orders> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, Dictionary<string, int> orderSplitNumDic, Dictionary<string, bool> isPrintDic, Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic)
        {
            Initbills();
            _billOrderList = SaveOrder(_billOrderList, true);
            Dictionary<string, IList<Bill_orders>> BillOrderDic = new Dictionary<string, IList<Bill_orders>>();
            string errorMsg1 = string.Empty;
            BillOrderDic = LogisticsSplitSinglePrintView.SaveLogisticCompanyByWd(_billOrderList, false, true, out errorMsg1);
            // Waybills are requested before errorMsg1 is checked. A non-empty message skips the
            // rest but the request has already run.
            WjWaybillCodeGetPresenter.JdAlphaPrint(BillOrderDic, isCaiNiaoPrint, true, isPrintDic);

            if (string.IsNullOrEmpty(errorMsg1))
            {
                string mlsurl = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
                string[] printcount = mlsurl.Split(',');
                // Same timestamp rotation as the other paths.
                if (printcount.Length > 5 || printcount.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
                {
                    bool isFirst = true;
                    mlsurl = "";
                    foreach (string s in printcount)
                    {
                        if (isFirst)
                        {
                            isFirst = false;
                            continue;
                        }
                        mlsurl = mlsurl + s + ",";
                    }
                    mlsurl = mlsurl + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    mlsurl = mlsurl + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                mlsurl = mlsurl.Trim();
                if (mlsurl.Length >= 200)
                {
                    mlsurl = mlsurl.Substring(mlsurl.IndexOf(',')).Trim(new char[] { ',' });
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", mlsurl);
                if (isView)
                {
                    LogisticsSplitSinglePrintView.RefDataGrid(BillOrderDic);
                    _service.LogisticsPrintedView(BillOrderDic, ShipTemplate, isCaiNiaoPrint, BillOrderDic, _sysid, OrderItemSplitDic);
                }
                else
                {
                    _service.LogisticsPrinted(BillOrderDic, ShipTemplate, isCaiNiaoPrint, BillOrderDic, _sysid, OrderItemSplitDic);
                }
                string logisticsNotPrintedOrderCode = string.Empty;
                foreach (string key in BillOrderDic.Keys)
                {
                    IList<Bill_orders> BillOrders = BillOrderDic[key];
                    if (BillOrders.Count > 0)
                    {
                        foreach (var Item in BillOrders)
                        {
                            // Orders without a waybill number are listed by order code and get no
                            // record.
                            if (string.IsNullOrEmpty(Item.Logisticsno))//保存获取不到物流单号的订单
                            {
                                logisticsNotPrintedOrderCode = logisticsNotPrintedOrderCode + Item.Ordercode + ",";
                                continue;
                            }
                            // Saved with type WJ, which SaveSplitRecord looks up before inserting.
                            SaveSplitRecord(Item, "WJ");//保存打印记录
                        }
                    }
                }
                //传递货品和物流信息
                SaveproductLogistics(OrderItemSplitDic);
                if (!string.IsNullOrEmpty(logisticsNotPrintedOrderCode))
                {
                    logisticsNotPrintedOrderCode = logisticsNotPrintedOrderCode.Trim(new char[] { ',' });
                    string errMsg = "以下订单获取电子面单失败，请查看订单信息是否有误：" + logisticsNotPrintedOrderCode;
                    LogisticsSplitSinglePrintView.ShowMsg(errMsg);
                }
            }
            else
            {
                LogisticsSplitSinglePrintView.ShowMsg(errorMsg1);
            }

            // Uploaded on both the success and the error branch.
            UploadPrintedNums(_billOrderList.Count, true);//统计数据上报,实际打印数量
        }

        /// <summary>
        /// 抖音电子面单打印
        /// </summary>
        /// <param name="billOrderList"></param>
        public void MELLEDORSplitPrint(IList<Bill_orders> billOrderList, int sysId, PrintToolEnum printTool, bool isView, Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic)
        {
            // This path neither empties `_bills`, nor saves split records, nor uploads a count.
            // The sysId argument is used instead of `_sysid`.
            string errorMessage = string.Empty;

            billOrderList = SaveOrder(billOrderList, true);
            Dictionary<string, IList<Bill_orders>> BillOrderDic = new Dictionary<string, IList<Bill_orders>>();
            BillOrderDic = LogisticsSplitSinglePrintView.SaveLogisticCompanyByWd(billOrderList, false, true, out errorMessage);

            //获取指定打印机的边距
            int topOffSet = 0, leftOffSet = 0;
            // A null ShipTemplate would throw here. Offsets stay 0 unless the template value is
            // non-zero; example: TopOffSet 5 gives topOffSet 5.
            if (ShipTemplate.TopOffSet != 0)
            {
                if (!string.IsNullOrEmpty(ShipTemplate.TopOffSet.ToString()))
                {
                    topOffSet = DataConvert.ToInt(ShipTemplate.TopOffSet);
                }
            }

            if (ShipTemplate.LeftOffSet != 0)
            {
                if (!string.IsNullOrEmpty(ShipTemplate.LeftOffSet.ToString()))
                {
                    leftOffSet = DataConvert.ToInt(ShipTemplate.LeftOffSet);
                }
            }
            // isView is negated into the print flag, so a preview request reaches the presenter as
            // print false.
            NewMelledorWaybillCodeGetPresenter.MELLEDORWaybillPrint(BillOrderDic, sysId, DZMDEnum.OpenDYXDDZM, printTool, this.ShipTemplate, this.Printer, leftOffSet, topOffSet, false, !isView, true, false,OrderItemSplitDic);
        }

        /// <summary>
        /// 抖音打印物流单
        /// </summary>
        /// <param name="billOrderList"></param>
        public void DYDDSplitPrint(IList<Bill_orders> billOrderList, int sysId, PrintToolEnum printTool, bool isView,Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic)
        {
            // Same steps as MELLEDORSplitPrint, but the waybill call goes to the directly
            // constructed DYDD presenter.
            string errorMessage = string.Empty;

            billOrderList = SaveOrder(billOrderList, true);
            Dictionary<string, IList<Bill_orders>> BillOrderDic = new Dictionary<string, IList<Bill_orders>>();
            BillOrderDic = LogisticsSplitSinglePrintView.SaveLogisticCompanyByWd(billOrderList,false, true, out errorMessage);

            //获取指定打印机的边距
            int topOffSet = 0, leftOffSet = 0;
            // As on the MELLEDOR path, the offsets stay 0 unless the template value is non-zero.
            if (ShipTemplate.TopOffSet != 0)
            {
                if (!string.IsNullOrEmpty(ShipTemplate.TopOffSet.ToString()))
                {
                    topOffSet = DataConvert.ToInt(ShipTemplate.TopOffSet);
                }
            }

            if (ShipTemplate.LeftOffSet != 0)
            {
                if (!string.IsNullOrEmpty(ShipTemplate.LeftOffSet.ToString()))
                {
                    leftOffSet = DataConvert.ToInt(ShipTemplate.LeftOffSet);
                }
            }
            // Gets the same fixed enum value and flags as the MELLEDOR call, including the negated
            // isView.
            NewDyddWaybillAndPrintPresenter.DYDDWaybillPrint(BillOrderDic, sysId, DZMDEnum.OpenDYXDDZM, printTool, this.ShipTemplate, this.Printer, leftOffSet, topOffSet, false, !isView, true, false,OrderItemSplitDic);

        }

        /// <summary>
        /// 检测菜鸟电子面单是否正规
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="num"></param>
        /// <param name="logisticNo"></param>
        /// <param name="shopid"></param>
        /// <param name="Logisticscompanyid"></param>
        /// <param name="shops"></param>
        /// <returns></returns>
        public bool CheckIsPrinted(string orderCode,int num,string logisticNo,int shopid,int Logisticscompanyid,IList<Sys_shop> shops)
        {
            // An empty waybill number returns false at once, without calling the API.
            if (string.IsNullOrEmpty(logisticNo))
                return false;
            // The state check supplies the shop id used for the query below.
            CaiNiaoEntity cnEntity = OrderPrintByCaiNiaoPresenter.CheckCaiNiaoState(shops, Logisticscompanyid);
            CainiaoWaybillIiQueryByTradecodeRequest cnInfoRequest = new CainiaoWaybillIiQueryByTradecodeRequest();
            List<CainiaoWaybillIiQueryByTradecodeRequest.WaybillDetailQueryByBizSubCodeRequestDomain> WaybillDetailQuery_list = new List<CainiaoWaybillIiQueryByTradecodeRequest.WaybillDetailQueryByBizSubCodeRequestDomain>();
            CainiaoWaybillIiQueryByTradecodeRequest.WaybillDetailQueryByBizSubCodeRequestDomain BigSend = new CainiaoWaybillIiQueryByTradecodeRequest.WaybillDetailQueryByBizSubCodeRequestDomain();
            WaybillDetailQuery_list.Add(BigSend);
            // The sub code is the order code, "E" and num minus one padded to four digits.
            // Example: "123" with num 3 gives "123E0002"; num 1 gives "123E0000".
            BigSend.BizSubCode = orderCode + "E" + (num - 1).ToString().PadLeft(4, '0');
            BigSend.ObjectId = orderCode + "E" + (num - 1).ToString().PadLeft(4, '0');
            cnInfoRequest.ParamList_ = WaybillDetailQuery_list;
            Top.Api.Response.CainiaoWaybillIiQueryByTradecodeResponse response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiQueryByTradecode(cnInfoRequest, cnEntity.shopID);
            if (response != null && !response.IsError && response.Modules != null && response.Modules.Count > 0)
            {
                foreach (Top.Api.Response.CainiaoWaybillIiQueryByTradecodeResponse.WaybillCloudPrintWithResultDescResponseDomain domain in response.Modules)
                {
                    // False as soon as any returned waybill code equals logisticNo. An error,
                    // empty or null response reaches the final return true.
                    if (domain != null && domain.WaybillCloudPrintResponse != null && domain.WaybillCloudPrintResponse.WaybillCode == logisticNo)
                    {
                        return false;
                    }
                }
            }
            return true;

        }

        /// <summary>
        /// 检测菜鸟电子面单是否正规
        /// </summary>
        /// <param name="isPrintedDic"></param>
        /// <param name="printNumDic"></param>
        /// <param name="logisticNoDic"></param>
        /// <param name="shopid"></param>
        /// <param name="Logisticscompanyid"></param>
        /// <param name="shops"></param>
        public void CheckIsPrinted(Dictionary<string, bool> isPrintedDic, Dictionary<string, int> printNumDic, Dictionary<string, string> logisticNoDic, int shopid, int Logisticscompanyid, IList<Sys_shop> shops)
        {
            // Only the ByShop setting, which is also the default, runs the state check. Otherwise
            // the default entity's shop id is used for the queries.
            string caiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            CaiNiaoEntity cnEntity = new CaiNiaoEntity();
            if (caiNiaoPrintType == "ByShop")
            {
                cnEntity = OrderPrintByCaiNiaoPresenter.CheckCaiNiaoState(shops, Logisticscompanyid);
            }
            int index = 0;
            Dictionary<string, bool> dicTempIsPrinted = new Dictionary<string, bool>();
            string bizSubCodes = "";
            // Keys marked true with a print count above 1 add the sub code for count minus one; a
            // count of 1 is skipped.
            foreach (string key in isPrintedDic.Keys)
            {
                if (isPrintedDic[key])
                {
                    if (printNumDic.ContainsKey(key))
                    {
                        if (printNumDic[key] == 1)
                            continue;
                        bizSubCodes = bizSubCodes + key + "E" + (printNumDic[key] - 1).ToString().PadLeft(4, '0') + ",";
                        index++;
                    }
                    // Sends one query per ten buffered codes. A key missing from printNumDic adds
                    // nothing but still reaches this test, so with index 0 a query can go out with
                    // an empty buffer.
                    if (index % 10 == 0)
                    {
                        CainiaoWaybillIiQueryByTradecodeRequest cnInfoRequest = new CainiaoWaybillIiQueryByTradecodeRequest();
                        List<CainiaoWaybillIiQueryByTradecodeRequest.WaybillDetailQueryByBizSubCodeRequestDomain> WaybillDetailQuery_list = new List<CainiaoWaybillIiQueryByTradecodeRequest.WaybillDetailQueryByBizSubCodeRequestDomain>();

                        foreach (string bizSubCode in bizSubCodes.Trim(new char[] { ',' }).Split(','))
                        {
                            CainiaoWaybillIiQueryByTradecodeRequest.WaybillDetailQueryByBizSubCodeRequestDomain BigSend = new CainiaoWaybillIiQueryByTradecodeRequest.WaybillDetailQueryByBizSubCodeRequestDomain();
                            WaybillDetailQuery_list.Add(BigSend);
                            BigSend.BizSubCode = bizSubCode;
                            BigSend.ObjectId = bizSubCode;
                        }
                        cnInfoRequest.ParamList_ = WaybillDetailQuery_list;
                        Top.Api.Response.CainiaoWaybillIiQueryByTradecodeResponse response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiQueryByTradecode(cnInfoRequest, cnEntity.shopID);
                        if (response != null && !response.IsError && response.Modules != null && response.Modules.Count > 0)
                        {
                            foreach (var domain in response.Modules)
                            {
                                if (domain != null && domain.WaybillCloudPrintResponse != null)
                                {
                                    // Each returned waybill code is compared with every value in
                                    // logisticNoDic, and a match marks that key false.
                                    foreach (string noKey in logisticNoDic.Keys)
                                    {
                                        if (domain.WaybillCloudPrintResponse.WaybillCode == logisticNoDic[noKey])
                                        {
                                            dicTempIsPrinted[noKey] = false;
                                        }
                                    }
                                }
                            }
                        }
                        bizSubCodes = "";
                    }
                }
            }
            // Batch results are copied back only for keys already in isPrintedDic, and before the
            // final batch runs.
            foreach (string key in dicTempIsPrinted.Keys)
            {
                if (isPrintedDic.ContainsKey(key))
                {
                    isPrintedDic[key] = dicTempIsPrinted[key];
                }
            }
            //收尾
            if (!string.IsNullOrEmpty(bizSubCodes))
            {
                CainiaoWaybillIiQueryByTradecodeRequest cnInfoRequest = new CainiaoWaybillIiQueryByTradecodeRequest();
                List<CainiaoWaybillIiQueryByTradecodeRequest.WaybillDetailQueryByBizSubCodeRequestDomain> WaybillDetailQuery_list = new List<CainiaoWaybillIiQueryByTradecodeRequest.WaybillDetailQueryByBizSubCodeRequestDomain>();

                foreach (string bizSubCode in bizSubCodes.Trim(new char[] { ',' }).Split(','))
                {
                    CainiaoWaybillIiQueryByTradecodeRequest.WaybillDetailQueryByBizSubCodeRequestDomain BigSend = new CainiaoWaybillIiQueryByTradecodeRequest.WaybillDetailQueryByBizSubCodeRequestDomain();
                    WaybillDetailQuery_list.Add(BigSend);
                    BigSend.BizSubCode = bizSubCode;
                    BigSend.ObjectId = bizSubCode;
                }
                cnInfoRequest.ParamList_ = WaybillDetailQuery_list;
                Top.Api.Response.CainiaoWaybillIiQueryByTradecodeResponse response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiQueryByTradecode(cnInfoRequest, cnEntity.shopID);
                if (response != null && !response.IsError && response.Modules != null && response.Modules.Count > 0)
                {
                    foreach (var domain in response.Modules)
                    {
                        if (domain != null && domain.WaybillCloudPrintResponse != null)
                        {
                            foreach (string key in logisticNoDic.Keys)
                            {
                                if (domain.WaybillCloudPrintResponse.WaybillCode == logisticNoDic[key])
                                {
                                    isPrintedDic[key] = false;
                                }
                            }
                        }
                    }
                }
                bizSubCodes = "";
            }
        }

        /// <summary>
        /// 初始化订单商品
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetProductsByCode(string orderCode)
        {
            // Product lookup is scoped by `_sysid` as well as by order code.
            return _service.GetProductsByCode(orderCode,_sysid);
        }



        #region 传递货品和物流信息接口

        private void SaveSplitRecord(Bill_orders Item,string PrintType)
        {

            // Orders with an error get neither a record nor a place in `_bills`.
            if (string.IsNullOrEmpty(Item.ErrorMsg))
            {
                Bill_SplitRecord record = null;
                // WJ, WD, PDD, and CN when CheckKY is false, look for an existing record first.
                // Other types go straight to insert.
                if(PrintType == "WJ" || PrintType == "WD" || PrintType == "PDD" || (PrintType == "CN" && !PrintCommonPresenter.CheckKY(Item.Logisticscompany)))
                {
                    if (PrintType == "TMSCN")  PrintType = "CN" ;
                    record = _splitRecordService.GetSplitRecord(Item.Ordercode, Item.Logisticsno, PrintType);
                }

                // When a matching record exists nothing is written, but the order is still added
                // to `_bills` below.
                if (record == null)
                {
                    record = new Bill_SplitRecord();
                    record.OrderCode = Item.Ordercode;
                    record.WaybillCode = Item.Logisticsno;
                    record.PrintType = PrintType;
                    record.IsSplitPrinted = 1;
                    // PrintIndex is taken from the order's KcSaleCheckInId.
                    record.PrintIndex = Item.KcSaleCheckInId;
                    record.CreateTime = DateTime.Now;
                    _splitRecordService.InsertOrUpdate(record);
                }
                // Adds the order to the list that SaveproductLogistics pairs with parcels.
                AddBillList(Item);
            }
            
        }
        #endregion

        public Bill_orders GetOrderByOrderCode(string ordercode)
        {
            // Looks the order up under `_sysid`.
            return _service.GetOrderByOrderCode(ordercode,_sysid);
        }

        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            // These record helpers pass straight through to the split record service with no
            // `_sysid`.
            return _splitRecordService.GetSplitRecord(orderCode, waybillCode, printType);
        }

        public IList<Bill_SplitRecord> GetSplitRecordList(string orderCode, string printType)
        {
            return _splitRecordService.GetSplitRecordList(orderCode, printType);
        }

        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            _splitRecordService.InsertOrUpdate(record);
        }

        public Bill_LogisticsNoCounts GetLogisticsNoCount(string orderCode, int sysId)
        {
           // Uses the CaiNiao order print service, with the sysId the caller gives.
           return _orderPrintByCaiNiaoService.GetLogisticsNoCount(orderCode, sysId);
        }

        /// <summary>
        /// 订单发货方式信息
        /// </summary>
        private void Initbills()
        {
            // Replacing the list and forcing a garbage collection happens once at the start of
            // each print run that records orders.
            _bills = new List<Bill_orders>();
            GC.Collect();
        }

        /// <summary>
        /// Orders recorded in the current print run, in record order. SaveproductLogistics relies
        /// on that order.
        /// </summary>
        private List<Bill_orders> _bills = new List<Bill_orders>();
        /// <summary>
        /// 增加订单
        /// </summary>
        /// <param name="Item"></param>
        private void AddBillList(Bill_orders Item)
        {
            // For any other `_sysid`, `_bills` stays empty, and SaveproductLogistics returns early
            // too.
            if (_sysid != 50)
            {
                return;
            }
            // Contains uses the orders' equality, so the same order recorded twice is kept once.
            if (!_bills.Contains(Item))
            {
                _bills.Add(Item);
            }
        }

        /// <summary>
        /// 保存货品物流信息
        /// </summary>
        /// <param name="dic">key:订单号，value{ key:子父包裹id,value{key:货品ID,value:快递id} } </param>
        private void SaveproductLogistics(Dictionary<string, Dictionary<int, Dictionary<string, int>>> dic)
        {
            // Returns without writing unless `_sysid` is 50, the dictionary has entries and
            // `_bills` has recorded orders.
            if (_sysid != 50)
            {
                return;
            }

            List<Bill_orders> os = _bills;
            if (dic.Count<=0)
            {
                return;
            }
            if (os.Count <=0)
            {
                return;
            }

            // Maps each order id, converted from the outer key, to its parcels sorted by packid.
            // Two keys that convert to the same int make Add throw.
            Dictionary<int, List<packlogistics>> pkl = new Dictionary<int, List<packlogistics>>();
            foreach (var d in dic)
            {
                if (d.Value != null && d.Value.Count>0)
                {
                    List<packlogistics> pks = new List<packlogistics>();
                    foreach (var pk in d.Value)
                    {
                        packlogistics pack = new packlogistics();
                        pack.packid = pk.Key;
                        List<int> products = new List<int>();
                        foreach (var pd in pk.Value)
                        {
                            // Product keys are converted to ints; the inner values are not used.
                            products.Add(DataConvert.ToInt(pd.Key));
                        }
                        pack.productids = products;
                        pks.Add(pack);
                    }
                    pks.Sort((s1, s2) => s1.packid.CompareTo(s2.packid));
                    pkl.Add(DataConvert.ToInt(d.Key), pks);
                }
                
            }

            List<string> listsql = new List<string>();

            foreach (KeyValuePair<int, List<packlogistics>> KeyValue in pkl) //循环多个订单
            {
                int oid = KeyValue.Key; //订单id
                // Recorded orders with this id, in record order, are paired with the sorted
                // parcels by position. Example: parcels [1, 2] and orders A, B give parcel 1 A's
                // waybill and parcel 2 B's.
                List<Bill_orders> sordertist = os.FindAll(a => a.Id == oid); 
                if (sordertist!=null && sordertist.Count>0)
                {
                    for(int ii = 0;ii<KeyValue.Value.Count;ii++)
                    {
                        // Parcels beyond the number of matching recorded orders are skipped.
                        if ((sordertist.Count-1) >= ii )
                        {   
                            foreach (var pds in KeyValue.Value[ii].productids)
                            {
                                // Single quotes are doubled because the values go straight into a
                                // SQL string literal.
                                string logisticscode = (sordertist[ii].Logisticsno ?? string.Empty).Replace("'", "''");
                                string logisticscompany = (sordertist[ii].Logisticscompany ?? string.Empty).Replace("'", "''");
                                int logisticscompanyid = sordertist[ii].Logisticscompanyid;
                                int productid = pds;
                                // One update per product id, carrying that parcel's waybill
                                // number, carrier name and carrier id.
                                listsql.Add(string.Format("update bill_orderProduct set logistics_code='{0}',logistics_company='{1}',logistics_companyId='{2}' where id='{3}'", logisticscode, logisticscompany, logisticscompanyid, productid));
                            }
                        } 
                        
                    }
                }  
            }

            if (listsql.Count > 0)
            {
                // The statements are sent together under `_sysid`; nothing runs when no product
                // matched.
                _service.SaveLogisticsBySql(listsql, _sysid);
            }

            
        }
        /// <summary>
        /// 包裹货品记录
        /// </summary>
        public class packlogistics
        {
            /// <summary>
            /// Parcel id from the inner dictionary key; sorting by it decides which recorded order
            /// each parcel is paired with.
            /// </summary>
            public int packid { get; set; }
            /// <summary>
            /// Product ids converted from the innermost dictionary keys.
            /// </summary>
            public List<int> productids { get; set; }
        }

         
        #endregion
    }
}
