// The members of the Pinduoduo e-waybill presenter (part 140's PddWaybillCodeGetPresenter*.cs, one class) that its files call or its
// interface names and no part holds, written from their callers, after the presenter's own sister members (the print and check of the
// account without a shop, NotPddWaybillPrint/NotPddWaybillPrintCheck; the factory shop's check, PddCJDDWaybillPrintCheck) and the
// cainiao share presenter (CNWaybillCodeGetPresenter): its services and fields, the print of a shop's e-waybills (the accounts'
// check, then the numbers in ten-group batches on a worker thread), the shared account's check, one order's request parameters and
// the standard template's address.
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class PddWaybillCodeGetPresenter
    {
        private IOrderPrintByCaiNiaoService _service;

        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;

        private ISplitRecordService _splitRecordService;

        private ITempDZMDShareUseLogService _tempDZMDShareUseLogService;

        private IPrintCommonPresenter _printCommonPresenter;

        private PddDZMDAccountView _pddDZMDAccountView;

        private List<EventWaitHandle> _waits;

        /// <summary>
        /// 所有店铺都用同一个拼多多店铺取号（打印设置），及这个店铺
        /// </summary>
        private bool _pddSetOnly;

        private int _pddShopId;

        /// <summary>
        /// 记录一键取号操作母单订单号与对应需要取号数的字典
        /// </summary>
        Dictionary<string, int> ordercodeAndNumDic = new Dictionary<string, int>();

        public PddWaybillCodeGetPresenter(IOrderPrintByCaiNiaoService service, ICaiNiaoPrintSetService caiNiaoPrintSetService, ISplitRecordService splitRecordService, ITempDZMDShareUseLogService tempDZMDShareUseLogService)
        {
            _service = service;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
            _splitRecordService = splitRecordService;
            _tempDZMDShareUseLogService = tempDZMDShareUseLogService;
        }

        public IPrintCommonPresenter PrintCommonPresenter
        {
            get { return _printCommonPresenter ?? (_printCommonPresenter = ObjectGetter.GetPresenter<IPrintCommonPresenter>()); }
        }

        public PddDZMDAccountView PddDZMDAccountView
        {
            get { return _pddDZMDAccountView ?? (_pddDZMDAccountView = new PddDZMDAccountView()); }
        }

        /// <summary>
        /// 重置map，按需要取号数取号
        /// </summary>
        public void reSetordercodeAndNumDic()
        {
            ordercodeAndNumDic = new Dictionary<string, int>();
        }

        /// <summary>
        /// 拼多多电子面单打印（取号）：先检查店铺（或共享）账号，再按十组一批取号
        /// </summary>
        public void PddWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isCaiNiaoTool, int sysId, bool isSplit, Dictionary<string, bool> isPrintDic)
        {
            int logisticscompanyid = 0;
            int shopId = 0;
            IList<int> shopIds = new List<int>();
            foreach (IList<Bill_orders> orderList in dicPrintNoAndOrderList.Values)
            {
                if (orderList != null && orderList.Count > 0)
                {
                    logisticscompanyid = orderList[0].Logisticscompanyid;
                    shopId = orderList[0].Shopid;
                    if (!shopIds.Contains(shopId))
                    {
                        shopIds.Add(shopId);
                    }
                }
            }
            string errorMessage = string.Empty;
            Dictionary<int, PddWaybillDelivery> dicDelivery = GetWaybillDelivery(logisticscompanyid, shopId, ref errorMessage, true, dicPrintNoAndOrderList.Count, shopIds);
            if (string.IsNullOrEmpty(errorMessage))
            {
                ExcuteUseProgessBar.Excute("获取单号", PddWaybillPrint, dicPrintNoAndOrderList, isCaiNiaoTool, sysId, isSplit, isPrintDic, dicDelivery);
                if (sysId == 50 || sysId == 63 || sysId == 26)
                {
                    PrintCommonPresenter.UpLogisticsNos(null);
                }
            }
            else if (errorMessage.Contains("未开通"))
            {
                if (XtraMessageBox.Show("您当前未开通此快递，请先开通！", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    UrlUtil.OpenUrlUseDefaultBrowser("https://mms.pinduoduo.com/logistics/open");
                }
            }
            else
            {
                XtraMessageBox.Show(errorMessage, "提示");
            }
        }

        /// <summary>
        /// Progress-bar body: every group becomes one print entity, all handed to one worker thread; waits for it.
        /// </summary>
        private string PddWaybillPrint(params object[] parms)
        {
            _waits = new List<EventWaitHandle>();
            IList<PddWaybillPrintEntity> entities = new List<PddWaybillPrintEntity>();
            foreach (IList<Bill_orders> orderList in ((Dictionary<string, IList<Bill_orders>>)parms[0]).Values)
            {
                entities.Add(new PddWaybillPrintEntity
                {
                    isCaiNiaoTool = DataConvert.ToBoolean(parms[1]),
                    SysId = DataConvert.ToInt(parms[2]),
                    IsSplit = DataConvert.ToBoolean(parms[3]),
                    isPrintDic = parms[4] as Dictionary<string, bool>,
                    dicDelivery = parms[5] as Dictionary<int, PddWaybillDelivery>,
                    OrderList = orderList
                });
            }
            if (entities.Count > 0)
            {
                ManualResetEvent wait = new ManualResetEvent(false);
                _waits.Add(wait);
                new Thread(PddWaybillPrint) { IsBackground = true }.Start(new Dictionary<EventWaitHandle, IList<PddWaybillPrintEntity>> { { wait, entities } });
                PrintCommonPresenter.WaitAllThreadListClose(_waits);
            }
            return "";
        }

        /// <summary>
        /// Worker: the template address of the first group's courier is kept for the requests, then the groups are fetched ten at a
        /// time (a packaged group, IsPackage 1, only refreshes the template address); the handle is set when all are done.
        /// </summary>
        private void PddWaybillPrint(object item)
        {
            foreach (KeyValuePair<EventWaitHandle, IList<PddWaybillPrintEntity>> kv in (Dictionary<EventWaitHandle, IList<PddWaybillPrintEntity>>)item)
            {
                PddWaybillPrintEntity first = kv.Value[0];
                if (first.IsSplit)
                {
                    reSetordercodeAndNumDic();
                }
                IList<IList<Bill_orders>> batch = new List<IList<Bill_orders>>();
                for (int i = 0; i < kv.Value.Count; i++)
                {
                    Bill_orders report = kv.Value[i].OrderList[0];
                    string cpCode = PddLogisticsCompanyGetter.GetLogisticsCompany(report.Logisticscompanyid);
                    if (i == 0)
                    {
                        string pageType = PageType(report);
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTempalteUrl", cpCode + "_" + pageType + "_pddTempalteUrlValue", PddWaybillTemplateUrlGet(cpCode, pageType));
                    }
                    if (report.IsPackage == 1 && !first.IsSplit)
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTempalteUrl", "pddTempalteUrlValue", PddWaybillTemplateUrlGet(cpCode, PageType(report)));
                    }
                    if (report.IsPackage == 0 || first.IsSplit)
                    {
                        batch.Add(kv.Value[i].OrderList);
                    }
                    if (batch.Count > 0 && (batch.Count == 10 || i == kv.Value.Count - 1))
                    {
                        if (first.IsSplit)
                        {
                            PddWaybillGetBySplit(batch, first.dicDelivery, first.SysId, first.isPrintDic);
                        }
                        else
                        {
                            PddWaybillGet(batch, first.dicDelivery, first.SysId);
                        }
                        batch = new List<IList<Bill_orders>>();
                    }
                }
                kv.Key.Set();
            }
        }

        /// <summary>
        /// 获取订单面单：每组取一个单号（订单编号用逗号连起来），组里其余订单用第一单的单号
        /// </summary>
        public void PddWaybillGet(IList<IList<Bill_orders>> orderList, Dictionary<int, PddWaybillDelivery> dicDelivery, int sysId)
        {
            foreach (IList<Bill_orders> orders in orderList)
            {
                List<string> ordercodes = new List<string>();
                foreach (Bill_orders o in orders)
                {
                    ordercodes.Add(o.Ordercode);
                }
                Bill_orders result = PddWaybillGet(orders[0], dicDelivery, string.Join(",", ordercodes), sysId, false);
                for (int j = 1; j < orders.Count; j++)
                {
                    PrintCommonPresenter.GetBill(orders[j], result, _pddShopId);
                    _service.UpdateOrderLogisticNo(sysId, new List<Bill_orders> { orders[j] });
                }
            }
        }

        /// <summary>
        /// 拼多多店铺电子面单检查：每个订单店铺（或打印设置里所有店铺共用的那个店铺）用的拼多多店铺是否开通此快递、有没有可用单号，
        /// 及发货地址；按订单店铺（共用时按那个店铺）存放
        /// </summary>
        public Dictionary<int, PddWaybillDelivery> PddWaybillPrintCheck(int logisticscompanyid, int orderShopId, ref string errorMessage, IList<int> shopIds)
        {
            Dictionary<int, PddWaybillDelivery> dicDelivery = new Dictionary<int, PddWaybillDelivery>();
            _pddSetOnly = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsSetPddDzmdShop", "IsSetPddDzmdShopValue", "false") != "true";
            _pddShopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", ""));
            IList<int> shops = _pddSetOnly ? new List<int> { _pddShopId } : (shopIds != null && shopIds.Count > 0 ? shopIds : new List<int> { orderShopId });
            foreach (int shopId in shops)
            {
                int printShopId = _pddSetOnly ? shopId : DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetPddDzmdShop", shopId.ToString(), ""));
                if (printShopId == 0)
                {
                    errorMessage = "请先在打印设置里设置取拼多多电子面单的店铺！";
                    break;
                }
                PddWaybillDelivery delivery = PddCJDDWaybillPrintCheck(printShopId, logisticscompanyid, ref errorMessage);
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    break;
                }
                dicDelivery[shopId] = delivery;
            }
            return dicDelivery;
        }

        /// <summary>
        /// 拼多多共享电子面单检查：此快递设置的分享是否还在、剩余单号够不够打印数，分享者的发货地址和授权；按分享编号存放
        /// </summary>
        public Dictionary<int, PddWaybillDelivery> PddWaybillPrintCheck(int logisticscompanyid, ref string errorMessage, bool isShare, int printCount)
        {
            int shareId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", logisticscompanyid + "ShareIdValue", ""));
            DZMDShareInfo share = GetResponse.GetShareById(shareId, printCount);
            if (share == null)
            {
                errorMessage = "获取分享数据失败！";
                return null;
            }
            if (share.Isstop == 1)
            {
                errorMessage = "分享者已关闭此快递网点的分享单号功能，请找相关人员重新开通！";
                return null;
            }
            if (DataConvert.ToInt(share.Surplusquantity) < printCount)
            {
                errorMessage = "分享的可用电子面单数为" + DataConvert.ToInt(share.Surplusquantity) + "，不够打印，请找分享者充值！";
                return null;
            }
            return new Dictionary<int, PddWaybillDelivery>
            {
                {
                    shareId, new PddWaybillDelivery
                    {
                        pdd_province = share.Province, pdd_city = share.City, pdd_district = share.District, pdd_streetaddress = share.Detailaddress,
                        count = DataConvert.ToInt(share.Surplusquantity), MailID = share.Mallid, Token = share.Token, ReflushToken = share.ReflushToken
                    }
                }
            };
        }

        /// <summary>
        /// 拼多多面单获取的参数整理：快递公司代码、收件人省市区和电话、发件人（订单的发货地址，没有时用默认的）和电话、订单来源、
        /// 商品名称、这个快递和纸张的标准模板地址、面单用户（订单店铺）
        /// </summary>
        public PddWaybillParasEntity PddWaybillParasGet(Bill_orders order, string ordercodes, int sysId)
        {
            PddWaybillParasEntity paras = new PddWaybillParasEntity { Province = string.Empty, City = string.Empty, Area = string.Empty };
            paras.CpCode = PddLogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            Bill_delivery address = order.Deliveryaddressid == 0 ? null : _service.GetBillDeliveryAddress(sysId, order.Deliveryaddressid);
            if (address == null)
            {
                foreach (Bill_delivery delivery in _service.GetBillDeliveryAddressesList(sysId) ?? new List<Bill_delivery>())
                {
                    if (address == null || delivery.Isdefault)
                    {
                        address = delivery;
                    }
                }
            }
            paras.DeliveryAddress = address ?? new Bill_delivery();
            paras.SendPhone = Phone(paras.DeliveryAddress.Mobile, paras.DeliveryAddress.Telephone);
            paras.ConsigneePhone = Phone(order.Receivermobile, order.Receiverphone);
            string[] district = (string.IsNullOrEmpty(order.PddReceiverDistrict) ? order.Receiverdistrict ?? string.Empty : order.PddReceiverDistrict).Split(' ');
            paras.Province = PrintCommonPresenter.GetConvertStr(district[0]);
            if (district.Length > 1)
            {
                paras.City = PrintCommonPresenter.GetConvertStr(district[1]);
            }
            if (district.Length > 2)
            {
                paras.Area = PrintCommonPresenter.GetConvertStr(district[2]);
            }
            paras.SourceFrom = sysId == 26 || sysId == 57 ? "PIN_DUO_DUO" : "OTHERS";
            string itemName = PrintCommonPresenter.GetConvertStr((order.Productname ?? string.Empty).Split(',')[0]);
            paras.ItemName = itemName.Length > 30 ? itemName.Substring(0, 30) : itemName;
            paras.TemplateUrl = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTempalteUrl", paras.CpCode + "_" + PageType(order) + "_pddTempalteUrlValue", "");
            Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
            paras.UserId = shop == null ? string.Empty : shop.UserId.ToString();
            return paras;
        }

        /// <summary>
        /// 手机，没有时用电话（最多19位）
        /// </summary>
        private string Phone(string mobile, string telephone)
        {
            string phone = PrintCommonPresenter.GetConvertStr(string.IsNullOrEmpty(mobile) ? telephone ?? string.Empty : mobile);
            return phone.Length > 19 ? phone.Substring(0, 19) : phone;
        }

        /// <summary>
        /// 订单快递单模板（按名称，没有时按快递公司）的纸张设置：firstPage 或 secondPage（默认）
        /// </summary>
        private string PageType(Bill_orders order)
        {
            Sys_shipTemplate template = _caiNiaoPrintSetService.GetTemplateByName(order.Logisticsprinttmpname) ?? _caiNiaoPrintSetService.GetTemplateById(order.Logisticscompanyid);
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", (template == null ? 0 : template.Id) + "CaiNiaoPrintPageValue", "secondPage");
        }

        /// <summary>
        /// 获取模板地址：拼多多这个快递的标准模板，一联（firstPage）用类型 3，二联用类型 1，都没有时用第一个
        /// </summary>
        public string PddWaybillTemplateUrlGet(string cpCode, string pageType)
        {
            OBLALIA.Request.dzmd.PddCloudprintStdtemplatesGetRequest request = new OBLALIA.Request.dzmd.PddCloudprintStdtemplatesGetRequest();
            request.WpCode = cpCode;
            OBLALIA.Response.dzmd.PddCloudprintStdtemplatesGetResponse response = ToolServer.PDD.NewOrder.PddCloudprintStdtemplatesGet(request, _pddShopId);
            if (response == null || response.pdd_cloudprint_stdtemplates_get_response == null || response.pdd_cloudprint_stdtemplates_get_response.Result == null
                || response.pdd_cloudprint_stdtemplates_get_response.Result.Datas == null || response.pdd_cloudprint_stdtemplates_get_response.Result.Datas.Count == 0)
            {
                return string.Empty;
            }
            IList<OBLALIA.Response.dzmd.standard_template> templates = response.pdd_cloudprint_stdtemplates_get_response.Result.Datas[0].standard_templates;
            if (templates == null || templates.Count == 0)
            {
                return string.Empty;
            }
            string waybillType = pageType == "firstPage" ? "3" : "1";
            foreach (OBLALIA.Response.dzmd.standard_template template in templates)
            {
                if (template.standard_waybill_type == waybillType)
                {
                    return template.standard_template_url;
                }
            }
            return templates[0].standard_template_url;
        }
    }
}
