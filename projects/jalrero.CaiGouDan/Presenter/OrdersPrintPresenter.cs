// OrdersPrintPresenter: the print presenter of the purchase-order list (OrderListPresenter's PrintDelivery, PrintLogistics, PrintDeliveryAndLogistics,
// PrintSplitLogistics, Cancel, CancelMailNo, GetNewDzmdCode, CreateBSOrder); no part of this tool holds it, written after the Taobao tool's
// (projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter*.cs) with the members this tool's callers and its print dialogs use: the delivery
// notes through the tool's ChoosePrinterAndTmpPresenter and PrintDeleverBaseService; the express slips with the template, printer and sender
// chosen in the dialog, numbered from the first waybill number (plain templates) or given e-waybill numbers by the order module (网点账号
// templates through the courier's outlet account, the others through the shop's cainiao subscription), then printed through PrintLogisticsBaseService;
// the split print of the LogisticsTmp module; recycling and renewing e-waybill numbers. The order modules open this tool's database by its
// platform, 天猫供应商 (11), as the Taobao tool's calls send its own.
using System;
using System.Collections.Generic;
using System.Linq;
using grproLib;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Response;

namespace jalrero.CaiGouDan.Presenter
{
    public class OrdersPrintPresenter : IOrdersPrintPresenter, IPresenterBase
    {
        private const int SysId = 11;
        private readonly IOrdersPrintDao _ordersPrintDao;
        private readonly IPrintSetService _printSetService;
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IPrintDeleverBaseService _printDeleverBaseService;
        private readonly IPrintLogisticsBaseService _printLogisticsBaseService;
        private readonly GridppReport _deliveryReport = new GridppReport();
        private readonly GridppReport _logisticsReport = new GridppReport();
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        private Sys_shipTemplate _shipTemplate;
        private IChoosePrinterAndTmpPresenter _choosePrinterAndTmpPresenter;

        public OrdersPrintPresenter(IOrdersPrintDao ordersPrintDao, IPrintSetService printSetService, IManageDeleveryService manageDeleveryService,
            IPrintDeleverBaseService printDeleverBaseService, IPrintLogisticsBaseService printLogisticsBaseService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printSetService = printSetService;
            _manageDeleveryService = manageDeleveryService;
            _printDeleverBaseService = printDeleverBaseService;
            _printLogisticsBaseService = printLogisticsBaseService;
            _deliveryReport.FetchRecord += () => _printDeleverBaseService.ReportFetchRecord(_deliveryReport, _dicPrintNoAndOrderList);
            _logisticsReport.FetchRecord += () => _printLogisticsBaseService.ReportFetchRecord(_logisticsReport, _dicPrintNoAndOrderList, _shipTemplate);
        }

        public IChoosePrinterAndTmpPresenter _ChoosePrinterAndTmpPresenter
        {
            get { return _choosePrinterAndTmpPresenter ?? (_choosePrinterAndTmpPresenter = ObjectGetter.GetPresenter<IChoosePrinterAndTmpPresenter>()); }
        }

        private static Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService ShipTemplateService
        {
            get { return ObjectGetter.GetService<Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService>(); }
        }

        private static IOrderPrintByCaiNiaoPresenter OrderPrintByCaiNiaoPresenter
        {
            get { return ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>(); }
        }

        private static IKdnWaybillCodeGetPresenter KdnWaybillCodeGetPresenter
        {
            get { return ObjectGetter.GetPresenter<IKdnWaybillCodeGetPresenter>(); }
        }

        private static IPrintCommonPresenter PrintCommonPresenter
        {
            get { return ObjectGetter.GetPresenter<IPrintCommonPresenter>(); }
        }

        #region 打印窗体
        public void StartDeliveryView(IList<Bill_order> billOrderList)
        {
            using (DeliveryPrintView view = new DeliveryPrintView { Presenter = this })
            {
                view.InitView(billOrderList);
                _ChoosePrinterAndTmpPresenter.Start(view.ChoosePrinterAndTmpView1);
                view.ShowDialog();
            }
        }

        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            StartLogisticsView(new LogisticsSinglePrintView(false), billOrderList);
        }

        public void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            StartLogisticsView(new LogisticsSinglePrintView(true), billOrderList);
        }

        public void StartLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            StartLogisticsView(new LogisticsPluralityPrintView(false), billOrderList);
        }

        public void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            StartLogisticsView(new LogisticsPluralityPrintView(true), billOrderList);
        }

        /// <summary>
        /// 快递单（及套打）窗体：订单、模板、打印机与发货人；套打时另有发货单的打印机与模板
        /// </summary>
        private void StartLogisticsView(LogisticsSinglePrintView view, IList<Bill_order> billOrderList)
        {
            using (view)
            {
                view.Presenter = this;
                view.InitView(billOrderList, ShipTemplateService.GetAllShipTemplate(true), _ChoosePrinterAndTmpPresenter.GetPrinters(), _manageDeleveryService.GetBillDeliveryAddressesList(), _printSetService.GetPrintSet());
                if (view.ChoosePrinterAndTmpView1 != null)
                {
                    _ChoosePrinterAndTmpPresenter.Start(view.ChoosePrinterAndTmpView1);
                }
                view.ShowDialog();
            }
        }

        /// <summary>
        /// 拆分打印
        /// </summary>
        public void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders)
        {
            ObjectGetter.GetPresenter<ILogisticsSplitSinglePrintPresenter>().InitView(selectedOrders.Select(GetConvertOrder).ToList());
        }

        /// <summary>
        /// 模板在该打印机上的下一个运单号（模板记下的最后一个运单号加一），没有记录时为空
        /// </summary>
        public string GetNextLogisticsNo(Sys_shipTemplate template, string printer)
        {
            Bill_logisticsNo last = ShipTemplateService.GetLogisticsNoByTemplateId(template.Id, printer);
            return last == null || string.IsNullOrEmpty(last.Curlogisticsno) ? string.Empty : NextLogisticsNo(last.Curlogisticsno);
        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return ShipTemplateService.GetShipTemplateById(id);
        }
        #endregion

        #region 发货单
        /// <summary>
        /// 打印发货单：合并打印时同一收货人的订单一个打印单号；打印（非预览）时订单记为发货单已打印，并记下所选打印机与模板
        /// </summary>
        public string DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite, bool isView)
        {
            string check = _ChoosePrinterAndTmpPresenter.Check();
            if (!string.IsNullOrEmpty(check))
            {
                return check;
            }
            _dicPrintNoAndOrderList = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, !isView, isUnite);
            if (isView)
            {
                _printDeleverBaseService.PrintView(_deliveryReport, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);
            }
            else
            {
                _printDeleverBaseService.Print(_deliveryReport, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);
            }
            return string.Empty;
        }
        #endregion

        #region 快递单
        /// <summary>
        /// 打印快递单：订单记下发货人、模板的快递公司、模板与打印机，按打印单号（合并打印时同一收货人一个）分组取运单号后打印；
        /// 打印（非预览）时订单记为快递单已打印并记下打印时间、批次与序号。返回未能打印的订单的原因
        /// </summary>
        public string LogisticsPrinted(IList<Bill_order> billOrderList, Sys_shipTemplate template, string printer, int senderId, string firstLogisticsNo, bool isUnite, bool isView)
        {
            if (template == null)
            {
                return "请选择快递单模板";
            }
            if (string.IsNullOrEmpty(printer))
            {
                return "请选择打印机";
            }
            foreach (Bill_order order in billOrderList)
            {
                if (senderId > 0)
                {
                    order.Deliveryaddressid = senderId;
                }
                order.Logisticscompanyid = template.Shipcompanyid;
                order.Logisticscompany = template.Shipcompanyname;
                order.Logisticsprinttmpid = template.Id;
                order.Logisticsprinttmpname = template.ShipTemplateName;
                order.Logisticsprinter = printer;
            }
            Dictionary<string, IList<Bill_order>> dic = new Dictionary<string, IList<Bill_order>>();
            foreach (Bill_order order in billOrderList)
            {
                string key = isUnite ? order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress : order.Ordercode;
                if (!dic.ContainsKey(key))
                {
                    dic[key] = new List<Bill_order>();
                }
                dic[key].Add(order);
            }
            // 预览只取第一个打印单号
            if (isView)
            {
                dic = dic.Take(1).ToDictionary(p => p.Key, p => p.Value);
            }
            string error = template.IsDzmd ? GetDzmdCode(dic, template, isUnite, isView) : CreateLogisticNo(dic, template, printer, firstLogisticsNo, isView);
            if (dic.Count == 0)
            {
                return error;
            }
            _dicPrintNoAndOrderList = dic;
            _shipTemplate = template;
            if (isView)
            {
                _printLogisticsBaseService.PrintView(_logisticsReport, printer, template);
                return error;
            }
            _printLogisticsBaseService.Print(_logisticsReport, printer, template);
            string batch = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            int index = 0;
            foreach (Bill_order order in dic.Values.SelectMany(o => o))
            {
                order.Islogisticsprinted = 1;
                order.Logisticsprinttime = DateTime.Now;
                order.PrintBatchTime = batch;
                order.PrintPageIndex = ++index;
                order.PrintCount += 1;
                _ordersPrintDao.UpdateOrder(order);
            }
            return error;
        }

        /// <summary>
        /// 打印快递单（多台打印机）：订单按其打印信息（批量修改打印信息所设的模板与打印机）分组，各组用模板记下的下一个运单号打印
        /// </summary>
        public string LogisticsPluralityPrinted(IList<Bill_order> billOrderList, bool isView)
        {
            string error = string.Empty;
            foreach (IGrouping<string, Bill_order> group in billOrderList.GroupBy(o => o.Logisticsprinttmpid + ";" + o.Logisticsprinter))
            {
                Bill_order first = group.First();
                Sys_shipTemplate template = first.Logisticsprinttmpid > 0 ? GetShipTemplateById(first.Logisticsprinttmpid) : null;
                if (template == null || string.IsNullOrEmpty(first.Logisticsprinter))
                {
                    error += "订单" + string.Join(",", group.Select(o => o.Ordercode).ToArray()) + "没有设置打印信息；";
                    continue;
                }
                error += LogisticsPrinted(group.ToList(), template, first.Logisticsprinter, 0, template.IsDzmd ? string.Empty : GetNextLogisticsNo(template, first.Logisticsprinter), false, isView);
            }
            return error;
        }

        /// <summary>
        /// 普通模板的运单号：给了起始运单号时每个打印单号依次取号（模板在该打印机上记下最后一个），否则用订单已有的运单号
        /// </summary>
        private string CreateLogisticNo(Dictionary<string, IList<Bill_order>> dic, Sys_shipTemplate template, string printer, string firstLogisticsNo, bool isView)
        {
            string error = string.Empty;
            string next = firstLogisticsNo;
            string last = null;
            foreach (KeyValuePair<string, IList<Bill_order>> pair in dic.ToList())
            {
                string logisticsNo = string.IsNullOrEmpty(firstLogisticsNo) ? pair.Value[0].Logisticsno : next;
                if (string.IsNullOrEmpty(logisticsNo))
                {
                    error += "订单" + pair.Value[0].Ordercode + "没有运单号，请填写起始运单号；";
                    dic.Remove(pair.Key);
                    continue;
                }
                foreach (Bill_order order in pair.Value)
                {
                    order.Logisticsno = logisticsNo;
                }
                last = logisticsNo;
                next = NextLogisticsNo(next);
            }
            if (!isView && !string.IsNullOrEmpty(firstLogisticsNo) && last != null)
            {
                Bill_logisticsNo logisticsNo = ShipTemplateService.GetLogisticsNoByTemplateId(template.Id, printer)
                    ?? new Bill_logisticsNo { Logisticstmpid = template.Id, Logisticstmpname = template.ShipTemplateName, Printers = printer, Autoadd = 1 };
                logisticsNo.Curlogisticsno = last;
                logisticsNo.Modifytime = DateTime.Now;
                ShipTemplateService.SaveShipTmpLogisticNo(logisticsNo);
            }
            return error;
        }

        /// <summary>
        /// 运单号加一（末尾的数字部分，位数不变），如 YT0099 → YT0100
        /// </summary>
        private static string NextLogisticsNo(string logisticsNo)
        {
            if (string.IsNullOrEmpty(logisticsNo))
            {
                return logisticsNo;
            }
            int start = logisticsNo.Length;
            while (start > 0 && char.IsDigit(logisticsNo[start - 1]))
            {
                start--;
            }
            string digits = logisticsNo.Substring(start);
            return digits.Length == 0 ? logisticsNo : logisticsNo.Substring(0, start) + (decimal.Parse(digits) + 1).ToString().PadLeft(digits.Length, '0');
        }

        /// <summary>
        /// 电子面单模板的运单号：模板名含“网点”（或为百世快递(供应链)）时由快递公司的网点账号取号（中通、顺丰经快递鸟），否则由网店订购的菜鸟电子面单取号；
        /// 取号失败的打印单号不打印，返回其原因
        /// </summary>
        private string GetDzmdCode(Dictionary<string, IList<Bill_order>> dic, Sys_shipTemplate template, bool isUnite, bool isView)
        {
            Dictionary<string, IList<Bill_orders>> request = dic.ToDictionary(p => p.Key, p => (IList<Bill_orders>)p.Value.Select(GetConvertOrder).ToList());
            string kdName = WdCompanyName(template.ShipTemplateName) ?? string.Empty;
            int shopId = 0;
            if (template.ShipTemplateName.Contains("网点") || kdName == "百世供应链")
            {
                if (kdName == "中通" || kdName == "顺丰")
                {
                    KdnWaybillCodeGetPresenter.LogisticsPrintKdn(isUnite, false, request, SysId, isView, false, null);
                }
                else
                {
                    ObjectGetter.GetPresenter<IWdWaybillCodeGetPresenter>().LogisticsPrintedViewDzmd(kdName, isUnite, false, request, SysId, isView, false);
                }
            }
            else
            {
                IList<Sys_shop> shops = dic.Values.SelectMany(o => o).Select(o => o.Shopid).Distinct().Select(id => ToolServer.ShopData.GetShopById(id)).Where(s => s != null).ToList();
                Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity.CaiNiaoEntity caiNiao = OrderPrintByCaiNiaoPresenter.CheckCaiNiaoState(shops, template.Shipcompanyid);
                if (!caiNiao.IsOpen)
                {
                    dic.Clear();
                    return "网店未订购" + template.Shipcompanyname + "的菜鸟电子面单服务";
                }
                if (kdName == "顺丰" && string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "")))
                {
                    ObjectGetter.GetPresenter<IAddDzmdInfoPresenter>().Start();
                }
                shopId = caiNiao.shopID;
                OrderPrintByCaiNiaoPresenter.GetInfoFromAPIDZMD(request, caiNiao.SearchList, false, caiNiao.Branch, caiNiao.shopID, caiNiao.IsFenxiao, false, SysId, caiNiao.SendAddress, caiNiao.dicSearchList, caiNiao.dicBranchList);
            }
            string error = string.Empty;
            foreach (KeyValuePair<string, IList<Bill_order>> pair in dic.ToList())
            {
                foreach (Bill_order order in pair.Value)
                {
                    Bill_orders result = request[pair.Key].FirstOrDefault(o => o.Ordercode == order.Ordercode);
                    if (result == null || !string.IsNullOrEmpty(result.ErrorMsg) || string.IsNullOrEmpty(result.Logisticsno))
                    {
                        error += (result == null || string.IsNullOrEmpty(result.ErrorMsg) ? "订单" + order.Ordercode + "没有取到电子面单号" : result.ErrorMsg) + "；";
                        dic.Remove(pair.Key);
                        break;
                    }
                    GetBill(order, result, shopId > 0 ? shopId : order.Shopid);
                    _ordersPrintDao.UpdateOrder(order);
                }
            }
            return error;
        }
        #endregion

        #region 电子面单
        /// <summary>
        /// 回收菜鸟运单号：每个运单号回收一次，成功后持有它的订单都清除运单号，并从已拆单面单号记录中去掉
        /// </summary>
        public string Cancel(IList<Bill_order> billOrderList, out IList<Bill_order> isSuccessList)
        {
            isSuccessList = new List<Bill_order>();
            string errorStr = string.Empty;
            foreach (Bill_order first in billOrderList.GroupBy(o => o.Logisticsno).Select(g => g.First()))
            {
                IList<Bill_order> orderList = _ordersPrintDao.GetOrderByLogisticNo(first.Logisticsno);
                string ordercodes = string.Join(",", orderList.Select(o => o.Ordercode).ToArray());
                string messageStr = OrderPrintByCaiNiaoPresenter.CancelPrintedOrder(first.IsPackage, first.Ordercode, first.Logisticsno, first.Logisticscompanyid, ordercodes, first.PrintedShopId);
                if (!string.IsNullOrEmpty(messageStr))
                {
                    errorStr += messageStr + ";";
                    continue;
                }
                foreach (Bill_order order in orderList)
                {
                    Bill_LogisticsNoCount logisticsNoCount = _ordersPrintDao.GetLogisticsNoCount(order.Ordercode);
                    if (logisticsNoCount != null)
                    {
                        logisticsNoCount.LogisticsNo = string.Join(",", (logisticsNoCount.LogisticsNo ?? string.Empty).Split(',').Where(n => !string.IsNullOrEmpty(n) && n != order.Logisticsno).ToArray());
                        logisticsNoCount.Modifytime = DateTime.Now;
                        _ordersPrintDao.InsertOrUpdateLogisticNoCount(logisticsNoCount);
                    }
                    ClearLogisticsNo(order);
                    isSuccessList.Add(order);
                }
                SaveWaybillCountRecord(first, "淘宝菜鸟接口");
            }
            return errorStr;
        }

        /// <summary>
        /// 回收网点运单号：中通、顺丰经快递鸟，圆通、韵达、安能、百世供应链经各自的网点接口（账号取自电子面单网点账号设置，缺时先设置；
        /// 百世供应链另须客户编码）
        /// </summary>
        public string CancelMailNo(IList<Bill_order> billOrderList, out IList<Bill_order> isSuccessList)
        {
            isSuccessList = new List<Bill_order>();
            string errorStr = string.Empty;
            string companyName = string.Empty;
            foreach (Bill_order item in billOrderList.GroupBy(o => o.Logisticsno).Select(g => g.First()))
            {
                // The carrier comes from the print template name; a name naming none keeps the previous one.
                companyName = WdCompanyName(item.Logisticsprinttmpname) ?? companyName;
                string failure;
                if (companyName == "中通" || companyName == "顺丰")
                {
                    failure = string.Empty;
                    if (!KdnWaybillCodeGetPresenter.KdWaybillCancel(GetConvertOrder(item), SysId, ref failure))
                    {
                        errorStr += failure + ";";
                        continue;
                    }
                }
                else
                {
                    Func<string[], bool> lacks = a => companyName == "安能" ? string.IsNullOrEmpty(a[1]) : a.Take(companyName == "百世供应链" ? 3 : 2).Any(string.IsNullOrEmpty);
                    string[] account = PrintCommonPresenter.GetAccount(companyName).Split('/');
                    if (lacks(account))
                    {
                        ObjectGetter.GetPresenter<IAddKdInfoPresenter>().Start(companyName);
                        account = PrintCommonPresenter.GetAccount(companyName).Split('/');
                        if (lacks(account))
                        {
                            return string.Empty;
                        }
                    }
                    failure = CancelWdMailNo(companyName, account, item);
                    if (failure != null)
                    {
                        errorStr += failure + ";";
                        continue;
                    }
                }
                SaveWaybillCountRecord(item, companyName == "百世供应链" ? "百世供应链接口" : companyName + "网点接口");
                foreach (Bill_order order in billOrderList.Where(o => o.Logisticsno == item.Logisticsno).ToList())
                {
                    ClearLogisticsNo(order);
                    isSuccessList.Add(order);
                }
            }
            return errorStr;
        }

        /// <summary>
        /// 模板名所指的网点快递公司（百世快递(供应链) 模板为百世供应链），没有时为 null
        /// </summary>
        private static string WdCompanyName(string templateName)
        {
            string name = new[] { "圆通", "中通", "韵达", "安能", "顺丰", "百世快递(供应链)" }.FirstOrDefault(k => (templateName ?? string.Empty).Contains(k));
            return name == "百世快递(供应链)" ? "百世供应链" : name;
        }

        /// <summary>
        /// 网点接口回收一个运单号：成功时为 null，否则为接口给出的原因
        /// </summary>
        private static string CancelWdMailNo(string companyName, string[] account, Bill_order item)
        {
            string userName = account[0], psd = account[1];
            if (companyName == "圆通")
            {
                OBTEVO.CancelResponse response = OBTEVO.InterfaceAPI.Xml2Object(typeof(OBTEVO.CancelResponse), OBTEVO.InterfaceAPI.MailNoCancel(userName, psd, item.Logisticsno, item.Ordercode)) as OBTEVO.CancelResponse;
                return response == null || response.success == "true" ? null : response.reason;
            }
            if (companyName == "百世供应链")
            {
                tmsCancelOrder.TmsCancelOrderRsp rsp = new Base.Client("http://183.129.172.49/o2o/api/process", userName, psd)
                    .execute<tmsCancelOrder.TmsCancelOrderRsp>(new tmsCancelOrder.TmsCancelOrderReq { customerCode = account[2], orderCode = item.Ordercode });
                return rsp == null || rsp.result ? null : rsp.errorDescription;
            }
            if (companyName == "安能")
            {
                ANSDK.CancelResponseVO response = ANSDK.PostDateFunc.JsonStringToEntity(ANSDK.PostDateFunc.CancelSubmit(new ANSDK.CancelRequestVO { ewbNo = item.Logisticsno }), typeof(ANSDK.CancelResponseVO)) as ANSDK.CancelResponseVO;
                return response == null || response.result ? null : response.resultInfo;
            }
            YunDaSDK.Orders orders = new YunDaSDK.Orders { order = new List<YunDaSDK.Order> { new YunDaSDK.Order { order_serial_no = item.Ordercode, mailno = item.Logisticsno } } };
            YunDaSDK.RequestVO vo = new YunDaSDK.RequestVO { partnerid = userName, password = psd, version = "1.0", request = "cancel_order", xmldata = YunDaSDK.DataTransform.obj2Xml(typeof(YunDaSDK.Orders), orders) };
            YunDaSDK.ResponseData data = (YunDaSDK.DataTransform.Deserialize(typeof(YunDaSDK.ResponseVO), YunDaSDK.InterfaceAPI.CancelOrder(vo)) as YunDaSDK.ResponseVO).responseData as YunDaSDK.ResponseData;
            return data.status == "0" ? data.msg : null;
        }

        /// <summary>
        /// 订单物流信息跟踪记录：回收的运单号记一次（“已申请运单号”，键为 jalrero 加运单号，与打印时的记录分开）
        /// </summary>
        private static void SaveWaybillCountRecord(Bill_order order, string sourceFrom)
        {
            Jalrero.OrderCommon.DzmdInfo.IService.IWaybillCountService waybillCountService = ObjectGetter.GetService<Jalrero.OrderCommon.DzmdInfo.IService.IWaybillCountService>();
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoCount", "1IsOpenCount", "true") == "true" && !waybillCountService.GetWaybillCount("jalrero" + order.Logisticsno, 1, ""))
            {
                string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                waybillCountService.SaveWaybillCount(new Bill_waybillCount
                {
                    OrderCode = order.Ordercode, LogiscticsNo = "jalrero" + order.Logisticsno, ShipCompanyId = order.Logisticscompanyid, ShipCompanyName = order.Logisticscompany,
                    SysId = SysId, OperationType = 1, OperationTime = now, SourceFrom = sourceFrom, CreateTime = now, ModifyTime = now
                });
            }
        }

        private void ClearLogisticsNo(Bill_order order)
        {
            order.Logisticsno = string.Empty;
            order.Logisticscompany = string.Empty;
            order.IsPackage = 0;
            order.Deliveryprintno = string.Empty;
            _ordersPrintDao.UpdateOrder(order);
        }

        /// <summary>
        /// 获取新的运单号：每个运单号取一次。网点模板（或“ByKdn”取号方式）经网点账号取号（中通、顺丰经快递鸟），其余由订单打印时的网店
        /// 订购的菜鸟电子面单取号：加盟型网点须有可用单数，其发货地址为所存的发货地址（无则第一个）
        /// </summary>
        public string GetNewDzmdCodeLogic(IList<Bill_order> billOrderList, out IList<Bill_order> isSuccessList)
        {
            isSuccessList = new List<Bill_order>();
            string msg = string.Empty;
            string getShanMenType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "");
            if (getShanMenType != "ByKdn" && getShanMenType != "ByShop")
            {
                getShanMenType = "ByShop";
                ToolServer.ConfigData.SetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", getShanMenType);
            }
            foreach (Bill_order order in billOrderList.GroupBy(o => o.Logisticsno).Select(g => g.First()))
            {
                Bill_orders result;
                if ((order.Logisticsprinttmpname ?? string.Empty).Contains("网点") || getShanMenType == "ByKdn")
                {
                    string wdFlag = WdCompanyName(order.Logisticsprinttmpname) ?? string.Empty;
                    result = wdFlag == "中通" || wdFlag == "顺丰" ? KdnWaybillCodeGetPresenter.GetNewDzmdCodeByKdn(GetConvertOrder(order), SysId)
                        : ObjectGetter.GetPresenter<IWdWaybillCodeGetPresenter>().GetNewDzmdCodeByWD(wdFlag, GetConvertOrder(order), SysId);
                }
                else
                {
                    List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain> subscriptions = GetDzmdApiInfo.IsBuyService(order.Logisticscompanyid, order.PrintedShopId);
                    if (subscriptions.Count == 0 || subscriptions[0].BranchAccountCols == null || subscriptions[0].BranchAccountCols.Count == 0)
                    {
                        return "未订购";
                    }
                    CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain subscription = subscriptions[0];
                    // 直营（1、4）不看单数；加盟网点的可用单数都为 0 时须找网点加单号
                    bool isByCaiNiao = subscription.CpType != 1 && subscription.CpType != 4;
                    if (isByCaiNiao && subscription.BranchAccountCols.All(b => b.Quantity <= 0))
                    {
                        return order.Logisticscompany + "的可用单数是：0，需要找网点帮加单号。";
                    }
                    string sendGoodsAddress = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", order.PrintedShopId + "SaveSendGoodsAddress", "");
                    CainiaoWaybillIiSearchResponse.AddressDtoDomain address = subscription.BranchAccountCols.Where(b => !isByCaiNiao || b.Quantity > 0)
                        .SelectMany(b => b.ShippAddressCols ?? new List<CainiaoWaybillIiSearchResponse.AddressDtoDomain>())
                        .OrderBy(a => sendGoodsAddress.Contains(a.Province + a.City + a.District + a.Detail) ? 0 : 1).FirstOrDefault();
                    isByCaiNiao = isByCaiNiao || (subscription.CpType == 4 && address != null);
                    if (address != null)
                    {
                        order.JoinProvince = address.Province;
                        order.JoinCity = address.City;
                        order.JoinArea = address.District;
                        order.JoinDetailAddress = address.Detail;
                    }
                    string ordercodes = string.Join(",", _ordersPrintDao.GetOrderByLogisticNo(order.Logisticsno).Select(o => o.Ordercode).ToArray());
                    result = OrderPrintByCaiNiaoPresenter.GetNewDzmdCode(GetConvertOrder(order), ordercodes, order.PrintedShopId, isByCaiNiao, SysId);
                }
                if (!string.IsNullOrEmpty(result.ErrorMsg))
                {
                    msg += result.ErrorMsg + "；";
                    continue;
                }
                GetBill(order, result, order.PrintedShopId);
                _ordersPrintDao.UpdateOrder(order);
                isSuccessList.Add(order);
            }
            return msg;
        }

        public string CreateBSOrder(IList<int> orderIdList)
        {
            return string.Empty;
        }

        /// <summary>
        /// 取到的电子面单号及大头笔、集包地、网点等写回订单
        /// </summary>
        private static void GetBill(Bill_order bill, Bill_orders order, int shopID)
        {
            bill.Logisticsno = order.Logisticsno;
            bill.ShortAddress = order.ShortAddress;
            bill.ReCityCode = order.ReCityCode;
            bill.SellShopName = order.SellShopName;
            bill.HTKYDestAddress = order.HTKYDestAddress;
            bill.STODesteAddress = order.STODesteAddress;
            bill.BuyerShopName = order.Buyernick;
            bill.ItemPrice = bill.Payment;
            bill.ItemNums = bill.Nums;
            bill.MonthAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
            bill.CardNumber = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
            bill.PackageCenterCode = order.PackageCenterCode;
            bill.PackageCenterName = order.PackageCenterName;
            bill.PrintedShopId = shopID;
            bill.IsPackage = order.IsPackage;
            bill.PrintConfig = order.PrintConfig;
            bill.ShippingBranchName = order.ShippingBranchName;
            bill.ShippingBranchCode = order.ShippingBranchCode;
            bill.CN_ShopID = order.CN_ShopID;
            bill.CN_IsJoin = order.CN_IsJoin;
            bill.CN_IsFenxiao = order.CN_IsFenxiao;
            bill.IsCaiNiaoPrint = order.IsCaiNiaoPrint;
            bill.RouteCode = order.RouteCode;
            bill.KcSaleCheckCode = order.KcSaleCheckCode;
            bill.KcSaleCheckInCode = order.KcSaleCheckInCode;
        }

        /// <summary>
        /// 订单模块（电子面单、拆单打印）所用的订单
        /// </summary>
        private static Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            return new Bill_orders
            {
                Id = bill_order.Id, Shopid = bill_order.Shopid, Ordercode = bill_order.Ordercode, Buyernick = bill_order.Buyernick, Buyername = bill_order.Buyername,
                Logisticscompany = bill_order.Logisticscompany, Logisticscompanyid = bill_order.Logisticscompanyid, Logisticsno = bill_order.Logisticsno,
                Receiverdistrictid = bill_order.Receiverdistrictid, Receiverdistrict = bill_order.Receiverdistrict, Receiverstreetaddress = bill_order.Receiverstreetaddress,
                Receivername = bill_order.Receivername, Receivermobile = bill_order.Receivermobile, Receiverphone = bill_order.Receiverphone,
                Deliveryaddressid = bill_order.Deliveryaddressid, JoinProvince = bill_order.JoinProvince, JoinCity = bill_order.JoinCity, JoinArea = bill_order.JoinArea,
                JoinDetailAddress = bill_order.JoinDetailAddress, TemplateUrl = bill_order.TemplateUrl, DealType = bill_order.DealType, Islogisticsprinted = bill_order.Islogisticsprinted,
                Productname = bill_order.Productname, Nums = bill_order.Nums, Logisticsprinter = bill_order.Logisticsprinter, Logisticsprinttmpname = bill_order.Logisticsprinttmpname,
                Logisticsprinttime = bill_order.Logisticsprinttime, Buyermessage = bill_order.Buyermessage, Orderremark = bill_order.Orderremark, IsPackage = bill_order.IsPackage,
                PrintedShopId = bill_order.PrintedShopId, ShortAddress = bill_order.ShortAddress, IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint, Tradetime = bill_order.Tradetime,
                Deliveryprintno = bill_order.Deliveryprintno, KcSaleCheckCode = bill_order.KcSaleCheckCode, Payment = bill_order.Payment, Payacounttype = bill_order.Payacounttype.ToString(),
                PrintCount = bill_order.PrintCount, OAID = bill_order.OAID
            };
        }
        #endregion

        public void Dispose()
        {
        }
    }
}
