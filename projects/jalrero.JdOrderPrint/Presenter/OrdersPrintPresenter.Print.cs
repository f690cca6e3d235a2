// OrdersPrintPresenter, its print half: the print, preview and e-waybill print methods that the print views (DeliveryPrintView,
// LogisticsSinglePrintView, LogisticsPluralityPrintView, LogisticsPrintSetView, DeliveryAndLogisticsSinglePrintView) call; no part of
// this tool holds them: taken over from the DYDD tool's presenter (part 205, the JD tool's sister), in this tool's namespace.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FQSDK;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Domain;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.JdOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter
    {
        /// <summary>
        /// 验证打印机和快递单模板
        /// </summary>
        /// <returns></returns>
        public string CheckPrinterAndTmp()
        {
            return _ChoosePrinterAndTmpPresenter.Check();
        }

        /// <summary>
        /// 验证卖家账户
        /// </summary>
        /// <returns></returns>
        public string CheckSaler()
        {
            return _ChooseSalerPresenter.Check();
        }

        public string CheckShipTmpAndLogisticNo()
        {
            return ShipTmpAndLogisticNoPresenter.Check();
        }

        /// <summary>
        /// 物流、发货单继续打印
        /// </summary>
        /// <param name="billOrderList"></param>
        public void DeliveryAndLogisticChangeView(IList<Bill_order> billOrderList)
        {
            // Same flow as LogisticsChangeView, but for the combined delivery-note and waybill
            // screens. The print set is read after PrintSetPresenter.Start, and nothing opens when
            // it is null.
            PrintSetPresenter.Start();
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {

                // The unused screen is hidden but kept. The screen being reopened is hidden and
                // nulled before its Start method is called.
                if (printSet.Usemultiprinter)//是否开启多打印机组合
                {
                    if (null != _deliveryAndLogisticsSinglePrintView) _deliveryAndLogisticsSinglePrintView.Hide();
                    if (null != _deliveryAndLogisticsPluralityPrintView)
                    {
                        _deliveryAndLogisticsPluralityPrintView.Hide();
                        _deliveryAndLogisticsPluralityPrintView = null;
                    }
                    StartDeliveryAndLogisticsPluralityView(billOrderList);
                }
                else
                {
                    if (null != _deliveryAndLogisticsPluralityPrintView) _deliveryAndLogisticsPluralityPrintView.Hide();
                    if (null != _deliveryAndLogisticsSinglePrintView)
                    {
                        _deliveryAndLogisticsSinglePrintView.Hide();
                        _deliveryAndLogisticsSinglePrintView = null;
                    }
                    StartDeliveryAndLogisticsSingleView(billOrderList);
                }
            }

        }

        /// <summary>
        /// 发货单打印
        /// </summary>
        /// <param name="billOrderList">订单信息</param>
        /// <param name="isUnite">生成单号是否合并</param>
        public void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite)
        {
            IList<Bill_order> orderList = new List<Bill_order>();

            foreach (Bill_order bill in billOrderList)
            {
                //获取订单打印状态
                Bill_order order = _orderListService.GetOrder(bill.Id);
                if (order.Isdeliveryprinted == 0)
                {
                    orderList.Add(order);
                }
            }
            // Orders are saved before they are grouped. SaveAndUniteOrder is called with true here
            // for a real print, while the preview passes false. isUnite decides whether orders are
            // merged.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);
            Dictionary<string, IList<Bill_order>> printNameAndSinglePrintInfo =
                _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, true, isUnite);
            _ordersPrintDeliveryService.DeliveryPrinted(printNameAndSinglePrintInfo, _ChoosePrinterAndTmpPresenter.Printer,
                                                        _ChoosePrinterAndTmpPresenter.InvoiceTmp);
            
            // The uploaded count is the size of the list returned by SaveOrder.
            UploadPrintedNums(billOrderList.Count, false);
        }

        /// <summary>
        /// 打印发货单预览
        /// </summary>
        /// <param name="billOrderList">订单信息</param>
        /// <param name="isUnite">生成单号是否合并</param>
        public void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite)
        {
            string qrcodeUrl=string.Empty;
            string shopList = string.Empty;
            // This builds a comma-separated list of the shop ids in the selection, each shop
            // listed once.
            for (int i = 0; i < billOrderList.Count;i++)
            {
                if (i == 0)
                {
                    shopList=billOrderList[i].Shopid.ToString();
                }
                else
                {
                    if (!shopList.Contains( billOrderList[i].Shopid.ToString() ))
                    {
                        shopList += "," + billOrderList[i].Shopid.ToString();
                    }
                }
            }
            string[] shopids = shopList.Split( new char[] { ',' } );
            for ( int i = 0; i < shopids.Length; i++ )
            {
                string shopid = shopids[i];
                // A QR code URL is fetched and cached in the user settings only for shops whose
                // Sysid is 1 and that have no cached URL yet.
                if (ShopData.GetShopById( Convert.ToInt32( shopid ) ).Sysid == 1 &&
                    string.IsNullOrEmpty(ConfigData.GetUserConfig("AppConfig", "qrcodeurl", shopid, "")))
                {
                    qrcodeUrl = GetQrcodeUrl(billOrderList[0].Shopid);
                    ConfigData.SetUserConfig("AppConfig", "qrcodeurl", shopid, qrcodeUrl);
                }
            }
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);
            Dictionary<string, IList<Bill_order>> printNameAndSinglePrintInfo =
                _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, false, isUnite);
            _ordersPrintDeliveryService.DeliveryPrintedView(printNameAndSinglePrintInfo, _ChoosePrinterAndTmpPresenter.Printer,
                                                            _ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }

        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return _ordersPrintLogisticsSingleService.GetShopById(shopId);
        }

        /// <summary>
        /// 获取签名图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImg(int sysId)
        {
            return _ordersPrintLogisticsSingleService.GetSysImg(sysId);
        }

        /// <summary>
        /// 获取选择订单中所有订单的应打印总数
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return ShipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        /// <summary>
        /// 物流单批量打印
        /// </summary>
        /// <param name="billOrderList"></param>
        public void LogisticsChangeView(IList<Bill_order> billOrderList)
        {
            // The print set is read only after PrintSetPresenter.Start returns, so the choice of
            // screen below follows the settings as they stand then. If no print set exists,
            // neither screen is opened.
            PrintSetPresenter.Start();
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                // The screen not in use is only hidden and keeps its reference. The screen about
                // to open is hidden and its field set to null before its Start method runs, so it
                // is always started from a null field.
                if (printSet.Usemultiprinter)//是否开启多打印机组合
                {
                    if (null != _logisticsSinglePrintView) _logisticsSinglePrintView.Hide();
                    if (null != _logisticsPluralityPrintView)
                    {
                        _logisticsPluralityPrintView.Hide();
                        _logisticsPluralityPrintView = null;
                    }
                    StartLogisticsPluralityView(billOrderList);
                }
                else
                {
                    if (null != _logisticsPluralityPrintView) _logisticsPluralityPrintView.Hide();
                    if (null != _logisticsSinglePrintView)
                    {
                        _logisticsSinglePrintView.Hide();
                        _logisticsSinglePrintView = null;
                    }
                    StartLogisticsSingleView(billOrderList);
                }
            }
        }

        /// <summary>
        /// 物流发货单复合打印
        /// </summary>
        /// <param name="printNameAndSinglePrintInfo">物流发货单打印体</param>
        public void LogisticsPluralityPrinted(
            Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo )
        {
            string logi = string.Empty;
            // Orders are saved first, then printed. Print messages are collected in logi through
            // the ref parameter.
            printNameAndSinglePrintInfo = _ChooseSalerPresenter.SaveOrder( printNameAndSinglePrintInfo );
            _ordersPrintLogisticsPluralityService.LogisticsPrinted( printNameAndSinglePrintInfo, ref logi );

            foreach (string printerName in printNameAndSinglePrintInfo.Keys)
            {    
                foreach (string tmpName in printNameAndSinglePrintInfo[printerName].Keys)
                {
                    foreach (Bill_order order in printNameAndSinglePrintInfo[printerName][tmpName])
                    {
                        // After printing, each order is reloaded and marked as logistics-printed,
                        // whatever messages were collected.
                        Bill_order bill_order = _orderListService.GetOrder(order.Id);
                        bill_order.Islogisticsprinted = 1;
                        _orderListService.SaveOrder(bill_order);
                    }
                }
            }

            if (!string.IsNullOrEmpty(logi))
            {
                // Messages that contain "订单编号" open the record dialog, and the method stops there.
                // Other messages are shown in a plain message box.
                if (logi.Contains("订单编号"))
                {
                    ShowLogisticsNoRecordView.Start(logi);
                    ShowLogisticsNoRecordView.ShowDialog();
                    return;
                }
                DeliveryAndLogisticsPluralityPrintView.ShowMsg(logi);
            }
        }

        /// <summary>
        /// 物流发货单复合打印
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">物流发货单打印体</param>
        public void LogisticsPluralityPrintedView(
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            string logi = string.Empty;
            dicPrintNoAndOrderList = _ChooseSalerPresenter.SaveOrder(dicPrintNoAndOrderList);
            // A preview collects messages the same way but never marks orders as printed.
            _ordersPrintLogisticsPluralityService.LogisticsPrintedView( dicPrintNoAndOrderList, out logi );

            if (!string.IsNullOrEmpty(logi))
            {
                if (logi.Contains("订单编号"))
                {
                    ShowLogisticsNoRecordView.Start(logi);
                    ShowLogisticsNoRecordView.ShowDialog();
                    return;
                }
                DeliveryAndLogisticsPluralityPrintView.ShowMsg(logi);
            }
        }

        /// <summary>
        /// 快递单打印
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        public void LogisticsPrinted(IList<Bill_order> billOrderList,bool isUnite)
        {
            //获取所有订单ID，完成匹配分销商信息
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList,true);
            if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "true").ToBoolean() == true)
            {
                // The result array is positional. 0 is the reachability text per order, 1 is the
                // courier partner, 2 is the sales flag, 3 is an order list and 4 is the count of
                // orders needing attention. The casts below depend on that order.
                object[] ret = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                var listIsReach = ret[0] as Dictionary<Bill_orders, string>;
                var listLogisticsPartner = ret[1] as Dictionary<Bill_orders, LogisticsPartner>;
                var listIsSales = ret[2] as Dictionary<Bill_orders, bool>;
                var billOrders = ret[3] as IList<Bill_order>;
                int iCount = Renrafen.CommonUtil.DataConvert.ToInt(ret[4]);
                Dictionary<Bill_order, string> listIsBillReach = ConvertDic(listIsReach);
                var LogisticsPartnerlistIsBillReach = ConvertDic(listIsBillReach, listLogisticsPartner);
                var isSalesListIsBillReach = ConvertDic(listIsBillReach, listIsSales);
                // The dialog appears only when the check reports at least one order that needs
                // attention. With a count of zero, every order goes ahead without asking.
                if (iCount > 0)
                {
                    ProvincesOrderListView.showView(isSalesListIsBillReach, LogisticsPartnerlistIsBillReach, listIsBillReach,true);
                    string returnValue = ProvincesOrderListView.ReturnValue;
                    // "PRINTALL" keeps the full selection and "PRINTRIGHT" removes the orders
                    // listed in ReturnDic. Any other answer, such as closing the dialog, stops
                    // printing with nothing sent.
                    if (returnValue == "PRINTALL")
                    {
                       
                    }
                    else if (returnValue == "PRINTRIGHT")
                    {
                        // Matching is by Id, because the dialog's keys are converted copies and
                        // not the same objects as those in billOrderList. The inner loop breaks
                        // right after Remove so the list is not enumerated after it changes.
                        foreach (Bill_order bill_Order in ProvincesOrderListView.ReturnDic.Keys)
                        {
                            foreach (Bill_order order in billOrderList)
                            {
                                if (order.Id == bill_Order.Id)
                                {
                                    billOrderList.Remove(order);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                if (billOrderList == null || billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    // This assignment only changes the local parameter and the method returns
                    // straight away, so the caller's list is unaffected.
                    billOrderList = billOrders;
                    return;
                }
            }
            
            // Reloads each order and keeps only those with Islogisticsprinted == 0. The waybill
            // step below still receives billOrderList and not this filtered list.
            IList<Bill_order> billOrderAll = new List<Bill_order>();
            foreach (Bill_order order in billOrderList)
            {
                Bill_order orderAll = _orderListService.GetOrder(order.Id);
                if (orderAll.Islogisticsprinted == 0)
                {
                    billOrderAll.Add(orderAll);
                }
            }

            Dictionary<string, IList<Bill_order>> orderPara = new Dictionary<string, IList<Bill_order>>();
            string errorInfo = string.Empty;
            // The third argument is true here and false in the preview path. Orders come back
            // grouped by string key, and a non-empty errorInfo stops the print call.
            orderPara = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite,true, out errorInfo);
            foreach (string item in orderPara.Keys)
            {
                IList<Bill_order> order = orderPara[item];
            }
            if (String.IsNullOrEmpty(errorInfo))
            {
                string printTmpTime = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
                string[] printTmpTimeArray = printTmpTime.Split(',');
                // Keeps the stored print-time list short. With more than five entries, or when the
                // entry count plus the 19-character timestamp reaches 200, the first entry is
                // skipped and the rest are re-joined before the new time is added. Example: six
                // stored times become five old ones plus the new one.
                if (printTmpTimeArray.Length > 5 || printTmpTimeArray.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
                {
                    bool firstItem = true;
                    printTmpTime = "";
                    foreach (string tmp in printTmpTimeArray)
                    {
                        if (firstItem)
                            firstItem = false;
                        else
                            printTmpTime = printTmpTime + tmp + ",";
                    }
                    printTmpTime = printTmpTime + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else printTmpTime = printTmpTime + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                printTmpTime = printTmpTime.Trim();
                if (printTmpTime.Length >= 200)
                {
                    // Drops everything before the first comma and then any leading or trailing
                    // commas, so the oldest entry goes. This runs only when the joined text is
                    // still 200 characters or more. IndexOf(',') is -1 when there is no comma, and
                    // Substring(-1) throws.
                    printTmpTime = printTmpTime.Substring(printTmpTime.IndexOf(',')).Trim(',');
                }

                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", printTmpTime);

                String rtnMsg = string.Empty;
                _ordersPrintLogisticsSingleService.LogisticsPrinted(orderPara, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref rtnMsg);
            }
            else
            {
                _logisticsSinglePrintView.ShowMsg(errorInfo);
            }
            // Upload runs on both the success and the error branch, using the count after the
            // reachability filter.
            UploadPrintedNums(billOrderList.Count,true);

        }

        /// <summary>
        /// 快递单打印（预览）
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isLogisticsAndDelivery">送货单与快递单是否联合打印</param>
        public void LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            // false here and true in LogisticsPrinted; the preview path passes the same flag to
            // SaveOrder and AutoCreateLogisticNo.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList,false);
            if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "true").ToBoolean() == true)
            {
                object[] ret = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                var listIsReach = ret[0] as Dictionary<Bill_orders, string>;
                var listLogisticsPartner = ret[1] as Dictionary<Bill_orders, LogisticsPartner>;
                var listIsSales = ret[2] as Dictionary<Bill_orders, bool>;
                var billOrders = ret[3] as IList<Bill_order>;
                int iCount = Renrafen.CommonUtil.DataConvert.ToInt(ret[4]);
                Dictionary<Bill_order, string> listIsBillReach = ConvertDic(listIsReach);
                var LogisticsPartnerlistIsBillReach = ConvertDic(listIsBillReach, listLogisticsPartner);
                var isSalesListIsBillReach = ConvertDic(listIsBillReach, listIsSales);
                if (iCount > 0)
                {
                    ProvincesOrderListView.showView(isSalesListIsBillReach, LogisticsPartnerlistIsBillReach, listIsBillReach,true);
                    string returnValue = ProvincesOrderListView.ReturnValue;
                    if (returnValue == "PRINTALL")
                    {

                    }
                    else if (returnValue == "PRINTRIGHT")
                    {
                        foreach (Bill_order bill_Order in ProvincesOrderListView.ReturnDic.Keys)
                        {
                            foreach (Bill_order order in billOrderList)
                            {
                                if (order.Id == bill_Order.Id)
                                {
                                    billOrderList.Remove(order);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                if (billOrderList == null || billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    billOrderList = billOrders;
                    return;
                }
            }
            
            Dictionary<string, IList<Bill_order>> orderPara = new Dictionary<string, IList<Bill_order>>();
            string errorInfo = string.Empty;
            orderPara = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite,false, out errorInfo);
            foreach (string item in orderPara.Keys)
            {
                IList<Bill_order> order = orderPara[item];
            }
            if (String.IsNullOrEmpty(errorInfo))
            {
                // Decides which preview grid shows the grouped orders before the service builds
                // the preview.
                if (isLogisticsAndDelivery)
                {
                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(orderPara);
                }
                else
                {
                    LogisticsSinglePrintView.RefDataGrid(orderPara);
                }

                String rtnMsg = string.Empty;
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(orderPara, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref rtnMsg);
            }
            else
            {
                _logisticsSinglePrintView.ShowMsg(errorInfo);
            }
        }

        /// <summary>
        /// 快递单打印（预览，电子面单）
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isLogisticsAndDelivery">送货单与快递单是否联合打印</param>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery,bool isView,bool isSingle)
        {
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList,false);
            //打印时间
            string printTmpTime = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            string[] printTmpTimeArray = printTmpTime.Split(',');
            // Same rolling print-time list as in LogisticsPrinted. Here it is updated before any
            // filtering or waybill request, so a preview, a cancelled dialog or an empty selection
            // still records a time.
            if (printTmpTimeArray.Length > 5 || printTmpTimeArray.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
            {
                bool firstItem = true;
                printTmpTime = "";
                foreach (string tmp in printTmpTimeArray)
                {
                    if (firstItem)
                        firstItem = false;
                    else
                        printTmpTime = printTmpTime + tmp + ",";
                }
                printTmpTime = printTmpTime + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else printTmpTime = printTmpTime + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            printTmpTime = printTmpTime.Trim();
            if (printTmpTime.Length >= 200)
            {
                // IndexOf(',') is -1 when the text holds no comma, and Substring(-1) throws. That
                // case can only arise if a single entry reaches 200 characters.
                printTmpTime = printTmpTime.Substring(printTmpTime.IndexOf(',')).Trim(',');
            }

            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", printTmpTime);
          
            // For electronic waybills, the per-order filter runs only for "顺丰" and only when the
            // MELLEDORCheckProvince setting is on. Other couriers skip it.
            if (kdName == "顺丰" && Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "true").ToBoolean() == true)
            {
                IList<Bill_order> successList = null;
                IList<Bill_order> failList = null;
                // Both lists start as null and must be set by GetOrderFilterResult, since
                // failList.Count is read right after.
                GetOrderFilterResult(billOrderList, ref successList, ref failList);
                if (failList.Count > 0)
                {
                    ProvincesOrderListView.showSFView(successList, failList);
                    string returnValue = ProvincesOrderListView.ReturnValue;
                    if (returnValue == "PRINTALL")
                    {

                    }
                    else if (returnValue == "PRINTRIGHT")
                    {
                        var isSalesListIsBillReach = ProvincesOrderListView.ReturnDic;
                        // "PRINTRIGHT" here removes every order in failList by Id, not the
                        // ReturnDic entries. ReturnDic is read but not used.
                        foreach (Bill_order order in failList)
                        {
                            foreach (Bill_order order1 in billOrderList)
                            {
                                if (order1.Id == order.Id)
                                {
                                    billOrderList.Remove(order1);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                if (billOrderList == null || billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    return;
                }


            }
            
            Dictionary<string, IList<Bill_order>> orderPara = new Dictionary<string, IList<Bill_order>>();
            string errorInfo = string.Empty;
            // Only the courier company is assigned at this point. Waybill numbers are requested
            // further down, per group, through the Kdn or Wd presenter.
            orderPara = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrderList, isUnite, true, out errorInfo);


            // Dictionary order is not guaranteed, so which single group is previewed is whichever
            // comes first in enumeration.
            if (isView) //如果选择的是一个预览，只取1个快递公司做预览
            {
                Dictionary<string, IList<Bill_order>> tmpClickPrintOrderPara = new Dictionary<string, IList<Bill_order>>();
                foreach (string item in orderPara.Keys)
                {
                    tmpClickPrintOrderPara.Add(item, orderPara[item]);
                    break;
                }
                orderPara = tmpClickPrintOrderPara;
            }

            // The waybill presenters work on Bill_orders, so each group is converted. Empty groups
            // are left out, which means orderPara can hold keys that clickPrintOrderPara lacks.
            var clickPrintOrderPara = new Dictionary<string, IList<Bill_orders>>();

            foreach (string item in orderPara.Keys)
            {
                IList<Bill_orders> newOrderList = new List<Bill_orders>();
                foreach (Bill_order bill_order in orderPara[item])
                {
                    Bill_orders newOrder = GetConvertOrder(bill_order);
                    newOrderList.Add(newOrder);
                }
                if(newOrderList.Count>0)
                    clickPrintOrderPara.Add(item, newOrderList);
            }
            // "中通" and "顺丰" go through the Kdn presenter and every other courier through Wd. Only
            // the Wd call receives kdName.
            if (kdName == "中通" || kdName == "顺丰")
            {
                KdnWaybillCodeGetPresenter.LogisticsPrintKdn(isUnite, isLogisticsAndDelivery, clickPrintOrderPara, SysHelper.CurrSysId, isView, false, null);
            }
            else
            {
                WdWaybillCodeGetPresenter.LogisticsPrintedViewDzmd(kdName, isUnite, isLogisticsAndDelivery, clickPrintOrderPara, SysHelper.CurrSysId, isView, false);
            }
            // Copies the waybill results back onto the Bill_order objects by Ordercode within the
            // same group key. This relies on the presenter having filled in the converted objects
            // in place.
            foreach (string keyItem in orderPara.Keys)
            {
                foreach (string orderItem in clickPrintOrderPara.Keys)
                {
                    if (orderItem == keyItem)
                    {
                        IList<Bill_orders> listOrder = clickPrintOrderPara[orderItem];
                        IList<Bill_order> listOrder1 = orderPara[keyItem];
                        foreach (Bill_orders orders in listOrder)
                        {
                            foreach (Bill_order order in listOrder1)
                            {
                                if (order.Ordercode == orders.Ordercode)
                                {
                                    order.Logisticsno = orders.Logisticsno;
                                    order.ShortAddress = orders.ShortAddress;
                                    order.PackageCenterName = orders.PackageCenterName;
                                    order.PackageCenterCode = orders.PackageCenterCode;
                                    order.ErrorMsg = orders.ErrorMsg;
                                }
                            }
                        }
                        break;
                    }
                }
            }
           
            string errorList = string.Empty;
            foreach (string item in orderPara.Keys)
            {
                IList<Bill_order> listBill_order = orderPara[item];
                if (listBill_order.Count > 0)
                {
                    foreach (Bill_order order in listBill_order)
                    {
                        if (!string.IsNullOrEmpty(order.ErrorMsg))
                        {
                            errorList = errorList + order.ErrorMsg + "；";

                            // When an order has an error and no waybill number, its courier
                            // company is cleared and saved, so it is not left assigned with no
                            // number. Only orders with an ErrorMsg are saved in this loop.
                            if (string.IsNullOrEmpty(order.Logisticsno))
                            {

                                //清空原托运信息
                                order.Logisticscompany = "";
                                order.Logisticscompanyid = 0;
                                //保存打印预览信息
                                _orderListService.SaveOrderDetail(order);
                            }
                            else
                            {

                                if (!string.IsNullOrEmpty(order.PPCod))
                                {
                                    // PPCod is read as four ';'-separated fields: company name,
                                    // company id, template name and template id. Any other field
                                    // count leaves the order unchanged.
                                    if (order.PPCod.Contains(";"))
                                    {
                                        string[] codeInfo = order.PPCod.Split(';');
                                        if (codeInfo.Length == 4)
                                        {
                                            order.Logisticscompany = codeInfo[0];
                                            order.Logisticscompanyid = codeInfo[1].ToInt();
                                            order.Logisticsprinttmpname = codeInfo[2];
                                            order.Logisticsprinttmpid = codeInfo[3].ToInt();
                                        }

                                    }
                                }
                                //保存打印预览信息
                                _orderListService.SaveOrderDetail(order);
                            }
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(errorList))
            {
                // Removes the separator left after the last message. The dialog is modal, so
                // printing continues only once it is closed.
                errorList = errorList.Trim('；');
                string noTips = "以下电子面单获取失败，将不会打印出纸，请查看错误后重新打印\n" + errorList;
                ShowLogisticsNoRecordView.Start(noTips);
                ShowLogisticsNoRecordView.ShowDialog();
            }

            
            // With isSingle false, only the preview refreshes LogisticsPrintSetView. Direct
            // printing with isSingle false does nothing further after the waybill request.
            if (isSingle)
            {
                if (isView)
                {
                    if (string.IsNullOrEmpty(errorInfo))
                    {
                        if (isLogisticsAndDelivery)
                        {
                            DeliveryAndLogisticsSinglePrintView.RefDataGrid(orderPara);
                        }
                        else
                        {
                            LogisticsSinglePrintView.RefDataGrid(orderPara);
                        }

                        String rtnMsg = string.Empty;
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(orderPara, ShipTmpAndLogisticNoPresenter.ShipTemplate, true, clickPrintOrderPara, ref rtnMsg);
                    }
                    else
                    {
                        _logisticsSinglePrintView.ShowMsg(errorInfo);
                    }
                }
                else
                {
                    // For "韵达", direct single printing stops here: the print service is not called
                    // and no count is uploaded.
                    if (kdName != "韵达")//直接打印直接分配
                    {
                        if (string.IsNullOrEmpty(errorInfo))
                        {
                            //调用打印接口
                            String rtnMsg = string.Empty;
                            _ordersPrintLogisticsSingleService.LogisticsPrinted(orderPara, ShipTmpAndLogisticNoPresenter.ShipTemplate, true, clickPrintOrderPara, ref rtnMsg);
                        }
                        else
                        {
                            _logisticsSinglePrintView.ShowMsg(errorInfo);
                        }
                        // Runs even when errorInfo blocked printing, and counts the orders left
                        // after filtering rather than those that actually received a waybill.
                        UploadPrintedNums(billOrderList.Count,true);
                    }
                }
            }
            else if (isView)
            {
               
                if (string.IsNullOrEmpty(errorInfo))
                {
                    LogisticsPrintSetView.RefDataGrid(orderPara);
                }
                else
                {
                    LogisticsPrintSetView.ShowMsg(errorInfo);
                }
            }
               
        }

        /// <summary>
        /// Gets JD waybill numbers for the orders, splits multi-package orders, then previews or
        /// prints them. A JD shop must be configured. Without one, the user may add it, and the
        /// method returns if none exists afterwards.
        /// </summary>
        public void LogisticsPrintedViewJD(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint, bool isGetNewCode)
        {
            string errorMSG = string.Empty;
            #region 先选销售员

            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, true);

            #endregion

            Dictionary<string, IList<Bill_order>> dicT = new Dictionary<string, IList<Bill_order>>();

            string needInputOrder = string.Empty;

            // The merchant code and promise type are stored per selected JD shop, under keys built
            // from the shop id. If the code is missing, the editor is opened and the code is read
            // again. It can still be empty afterwards.
            // The orders' own JD shop gets the waybills: its merchant code is kept under the shop id (as the list's 获取京东快递单号 keeps it).
            string jdShopName = billOrderList.Count > 0 ? billOrderList[0].Shopid.ToString() : string.Empty;
            string jdMerchantCode = ConfigData.GetUserConfig("AppConfig", "MerchantCode", jdShopName, "");
            string promiseType = ConfigData.GetUserConfig("AppConfig", "MerchantCode", jdShopName + "-JDMerchantPromiseType", "");
            if (string.IsNullOrEmpty(jdMerchantCode))
            {
                EditMerchantCodePresenter.Start();
                jdMerchantCode = ConfigData.GetUserConfig("AppConfig", "MerchantCode", jdShopName, "");
            }

            // CheckJD removes orders JD cannot reach before grouping, so they never get a waybill number.
            CheckJD(billOrderList, jdMerchantCode, jdShopName, promiseType);

            //拿到 根据省份分类的订单列表
            dicT = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrderList, isUnite, true, out needInputOrder);

            Dictionary<string, IList<Bill_order>> newOrderDic = new Dictionary<string, IList<Bill_order>>();

            Dictionary<string, IList<Bill_order>> newDicDict = new Dictionary<string, IList<Bill_order>>();
            foreach (string key in dicT.Keys)
            {
                IList<Bill_order> orders = new List<Bill_order>();
                IList<Bill_order> calLogist = dicT[key];

                // Any group's error is kept in errorMSG for the check before printing.
                string groupErrorMSG;
                calLogist = GetLogisticsJD(calLogist, DataConvert.ToInt(jdShopName), jdMerchantCode, out groupErrorMSG, isPrint, isGetNewCode);
                if (!string.IsNullOrEmpty(groupErrorMSG))
                {
                    errorMSG = groupErrorMSG;
                }
                if (calLogist.Count > 0 && string.IsNullOrEmpty(groupErrorMSG))
                {
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(calLogist);

                    //调用青龙发货接口
                    foreach (Bill_order order in calLogist)
                    {
                        string msg = WaybillSend(order, jdMerchantCode, DataConvert.ToInt(jdShopName), promiseType);
                        if (!string.IsNullOrEmpty(msg) && !msg.Contains("运单号已使用")) //(2及以下)青龙已经调用过是调用这个，万嘉调用过是“运单号已使用”。要做兼容
                        {
                            string tipMsg = "订单编号" + order.Ordercode + "调用青龙发货接口失败,原因：" + msg;
                            Renrafen.CommonUtil.Log.WriteLog(tipMsg);
                            _logisticsSinglePrintView.ShowMsg(tipMsg);
                        }
                    }
                }
                else
                {
                    _logisticsSinglePrintView.ShowMsg(groupErrorMSG);
                }

                // Multi-package orders are split for printing. The base number is the part before
                // the first "-", so a number that was already split does not get nested suffixes.
                // For Logisticsno "JD123" with PackageNum 3, the order itself becomes "JD123-1-3-"
                // with JDPackgeNum "1/3". Its clones become "JD123-2-3-" and "JD123-3-3-", with
                // "2/3" and "3/3".
                foreach (Bill_order each in calLogist)
                {
                    if (each.PackageNum > 1)
                    {
                        //将单号存入JdLogisticsNo便于共用打印功能
                        string logtempNo = each.Logisticsno;
                        if (logtempNo.Contains("-"))
                        {
                            logtempNo = logtempNo.Substring(0, logtempNo.IndexOf("-"));
                            each.JdLogisticsNo = logtempNo;
                        }
                        else
                        {
                            each.JdLogisticsNo = logtempNo;
                        }
                        for (int i = 1; i <= each.PackageNum; i++)
                        {
                            if (i > 1)
                            {
                                Bill_order orderClone = each.Clone();
                                orderClone.Logisticsno = logtempNo + "-" + i.ToString() + "-" + each.PackageNum.ToString() + "-";
                                orderClone.JDPackgeNum = i.ToString() + "/" + each.PackageNum.ToString();
                                // Clone Ids are offset so they differ from the source order. An
                                // order with Id 50 yields clones with Ids 2052 and 2053 for
                                // packages 2 and 3.
                                orderClone.Id = orderClone.Id + i + 2000;
                                orders.Add(orderClone);
                            }
                            else
                            {
                                each.Logisticsno = logtempNo + "-" + i.ToString() + "-" + each.PackageNum.ToString() + "-";
                                each.JDPackgeNum = i.ToString() + "/" + each.PackageNum.ToString();
                            }
                        }
                    }
                    else
                    {
                        // A PackageNum of zero or one is treated as one package. A number already
                        // carrying "-1-" is not suffixed again, and JdLogisticsNo is cut back to
                        // the part before the first "-". Example: "JD123" becomes "JD123-1-1-"
                        // with JdLogisticsNo "JD123".
                        each.PackageNum = 1;
                        if (!each.Logisticsno.Contains("-1-"))
                        {
                            each.JdLogisticsNo = each.Logisticsno;
                            each.Logisticsno = each.Logisticsno + "-1-" + each.PackageNum.ToString() + "-";
                            each.JDPackgeNum = "1" + "/" + each.PackageNum.ToString();
                        }
                        else
                        {
                            each.JdLogisticsNo = each.Logisticsno.Substring(0, each.Logisticsno.IndexOf("-"));
                        }

                    }
                }

                // newOrderDic only receives the clones for packages 2 and up. The first package
                // stays in its original group.
                if (orders != null && orders.Count > 0)
                {
                    newOrderDic.Add(key, orders);
                }
            }

            // Groups are re-keyed as nine-digit zero-padded numbers, and each clone gets a
            // one-order group of its own at the next free number after its source group. Example:
            // source key "000000003" with two clones gives "000000003" for the original list, then
            // "000000004" and "000000005" for the clones. A later group that was "000000004" then
            // moves up to "000000006".
            if (newOrderDic != null && newOrderDic.Count > 0)
            {
                long freeIndex = 0;
                foreach (string key in dicT.Keys)
                {
                    long keyIndex = DataConvert.ToLong(key);
                    if (newOrderDic.ContainsKey(string.Format("{0:d9}", keyIndex)))
                    {
                        while (newDicDict.ContainsKey(string.Format("{0:d9}", keyIndex)))
                        {
                            keyIndex++;
                        }
                        newDicDict.Add(string.Format("{0:d9}", keyIndex), dicT[key]);
                        if (newOrderDic[key].Count > 0)
                        {
                            foreach (var d in newOrderDic[key])
                            {
                                IList<Bill_order> ordrs = new List<Bill_order>();
                                ordrs.Add(d);
                                while (newDicDict.ContainsKey(string.Format("{0:d9}", keyIndex)))
                                {
                                    keyIndex++;
                                }
                                newDicDict.Add(string.Format("{0:d9}", keyIndex), ordrs);
                            }
                        }
                    }
                    else
                    {
                        while (newDicDict.ContainsKey(string.Format("{0:d9}", keyIndex)))
                        {
                            keyIndex++;
                        }
                        newDicDict.Add(string.Format("{0:d9}", keyIndex), dicT[key]);
                    }
                }
                // Any original key not found verbatim among the new keys also has its list added,
                // under the lowest free number counting from zero.
                foreach (string key in dicT.Keys)
                {
                    if (!newDicDict.ContainsKey(key))
                    {
                        while (newDicDict.ContainsKey(string.Format("{0:d9}", freeIndex)))
                        {
                            freeIndex++;
                        }
                        newDicDict.Add(string.Format("{0:d9}", freeIndex), dicT[key]);
                    }
                }
                dicT.Clear();
                dicT = newDicDict;
            }

            Dictionary<string, IList<Bill_orders>> alphaOrderDic = new Dictionary<string, IList<Bill_orders>>();
            foreach (string key in dicT.Keys)
            {
                IList<Bill_orders> ordersList = new List<Bill_orders>();
                foreach (Bill_order value in dicT[key])
                {
                    Bill_orders order = this.GetConvertOrder(value);
                    ordersList.Add(order);
                }
                if (ordersList.Count > 0)
                {
                    alphaOrderDic.Add(key, ordersList);
                }
            }

            if (isLogisticsAndDelivery)
            {
                DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicT);
            }
            else
            {
                LogisticsSinglePrintView.RefDataGrid(dicT);

            }
            // Nothing is previewed or printed through the service while errorMSG is set. The grids
            // above are still refreshed.
            if (string.IsNullOrEmpty(errorMSG))
            {
                string out1 = string.Empty;
                if (dicT != null && dicT.Count > 0)
                {
                    if (!isPrint)
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicT, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, alphaOrderDic, ref out1);

                        string actionName = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                        SaveLog(dicT, actionName);
                    }
                    else
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrinted(dicT, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, alphaOrderDic, ref out1);

                        string actionName = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                        SaveLog(dicT, actionName);
                    }
                }
            }
        }


        /// <summary>
        /// Checks addresses, gets waybill numbers through JdAlphaPrint and copies them back onto
        /// the orders. It then reports failures, drops orders that cannot be printed, and previews
        /// or prints the rest. Returns early if the province dialog is cancelled or no order is
        /// left.
        /// </summary>
        public void PrintAlphaDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            #region 先选销售员

            // The list returned after choosing the salesperson replaces the input, and every later
            // step uses it.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, true);

            #endregion

            Dictionary<string, IList<Bill_order>> newOrderDic = new Dictionary<string, IList<Bill_order>>();
            string needInputOrder = string.Empty;

            //拿到 根据省份分类的订单列表

            #region LogisticsAddressReachablePresenter
            if (DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "true")))
            {
                // This check runs only when the MELLEDORCheckProvince user setting is true. The
                // default passed in for a missing setting is "true".
                object[] objOut = LogisticsAddressReachablePresenter.
                                SmartCheckProvinceWithBill(GetConvertOrder(billOrderList),
                                ShipTmpAndLogisticNoPresenter.ShipTemplate);
                // SmartCheckProvinceWithBill returns its results by position: province text,
                // logistics partner and special flag per order, the undeliverable orders, and a
                // count. The count decides whether the province dialog is shown.
                Dictionary<Bill_orders, string> dicProvince = objOut[0] as Dictionary<Bill_orders, string>;
                Dictionary<Bill_orders, LogisticsPartner> dic = objOut[1] as Dictionary<Bill_orders, LogisticsPartner>;
                Dictionary<Bill_orders, bool> dicIsSpecial = objOut[2] as Dictionary<Bill_orders, bool>;
                IList<Bill_order> noDeliveryOrder = objOut[3] as IList<Bill_order>;
                int count = DataConvert.ToInt(objOut[4]);
                // The dialog works on Bill_order keys, so the three Bill_orders maps are converted
                // first.
                Dictionary<Bill_order, string> dicProvinceU = this.ConvertDic(dicProvince);
                Dictionary<Bill_order, LogisticsPartner> dicU = this.ConvertDic(dicProvinceU, dic);
                Dictionary<Bill_order, bool> dicIsSpecailU = this.ConvertDic(dicProvinceU, dicIsSpecial);

                if (count > 0)
                {

                    ProvincesOrderListView.showView(dicIsSpecailU, dicU, dicProvinceU, true);
                    string returnValue = ProvincesOrderListView.ReturnValue;
                    // PRINTALL keeps every order, PRINTRIGHT drops the ones listed in ReturnDic,
                    // and any other result cancels the whole print.
                    if (returnValue == "PRINTALL")
                    {
                    }
                    else if (returnValue == "PRINTRIGHT")
                    {
                        // Orders listed in ReturnDic are taken out of the batch, matched by Id
                        // rather than by reference. The break leaves the inner loop right after
                        // Remove, so the changed list is not enumerated any further.
                        foreach (Bill_order s in ProvincesOrderListView.ReturnDic.Keys)
                        {
                            foreach (Bill_order o in billOrderList)
                            {
                                if (o.Id == s.Id)
                                {
                                    billOrderList.Remove(o);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        //如果取消 则
                        return;
                    }
                }

                // If nothing is left after filtering, the user is told and the print stops here.
                if (billOrderList == null || billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    billOrderList = noDeliveryOrder;
                    return;
                }
            }

            #endregion

            //得到按省份分好的订单 
            newOrderDic = new Dictionary<string, IList<Bill_order>>();
            needInputOrder = string.Empty;
            newOrderDic = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrderList, isUnite, true, out needInputOrder);

            if (isView)
            {
                // Preview keeps only the first group the dictionary yields, so one logistics group
                // is previewed at a time.
                Dictionary<string, IList<Bill_order>> dicnew = new Dictionary<string, IList<Bill_order>>();
                foreach (var key in newOrderDic.Keys)
                {
                    dicnew.Add(key, newOrderDic[key]);
                    break;
                }
                newOrderDic = dicnew;
            }

            Dictionary<string, IList<Bill_orders>> alphaOrderDic = new Dictionary<string, IList<Bill_orders>>();
            foreach (string key in newOrderDic.Keys)
            {
                IList<Bill_orders> ordersList = new List<Bill_orders>();
                foreach (Bill_order value in newOrderDic[key])
                {
                    // IsCaiNiaoPrint is set on the source order before conversion, so the
                    // Bill_orders copy sent for waybill numbers carries it.
                    value.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders order = this.GetConvertOrder(value);
                    ordersList.Add(order);
                }
                // Empty groups are left out here, so alphaOrderDic can hold fewer keys than
                // newOrderDic.
                if (ordersList.Count > 0)
                {
                    alphaOrderDic.Add(key, ordersList);
                }
            }
            #region 万嘉获取运单号--原先调用青龙的获取运单方法 修改为调用万嘉的获取运单方法

            WjWaybillCodeGetPresenter.JdAlphaPrint(alphaOrderDic, isCaiNiaoPrint, false, null);

            string jdTime = ConfigData.GetUserConfig("AppConfig", "JdAlphaPrintTime", "JdAlphaPrintTime", "");
            string[] timeParts = jdTime.Split(',');
            // JdAlphaPrintTime holds comma-separated print times. Once more than five are stored,
            // the first one is dropped before the new time is appended, so the list stays at six
            // entries. Otherwise the new time is simply appended after a comma.
            if (timeParts.Length > 5 || timeParts.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
            {
                bool isFirst = true;
                jdTime = "";
                foreach (string part in timeParts)
                {
                    if (!isFirst)
                    {
                        jdTime += part + ",";
                    }
                    else
                    {
                        isFirst = false;
                    }
                }

                jdTime += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                jdTime += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            jdTime = jdTime.Trim();

            // A 200-character cap is kept on the stored value. Past it, the text up to the first
            // comma is removed and the leading comma trimmed.
            if (jdTime.Length >= 200)
            {
                jdTime = jdTime.Substring(jdTime.IndexOf(',')).Trim(new char[] { ',' });
            }

            ConfigData.SetUserConfig("AppConfig", "JdAlphaPrintTime", "JdAlphaPrintTime", jdTime);

            #endregion

            // Waybill fields are copied from the Bill_orders copies back onto the Bill_order
            // objects that are saved and printed. Matching is by Ordercode within the same group
            // key. If two copies share an Ordercode, the one later in the list wins.
            foreach (string key1 in newOrderDic.Keys)
            {
                foreach (string key2 in alphaOrderDic.Keys)
                {
                    if (key2 == key1)
                    {

                        IList<Bill_orders> value1 = alphaOrderDic[key2];
                        IList<Bill_order> value2 = newOrderDic[key1];
                        foreach (Bill_orders billOrders in value1)
                        {
                            foreach (Bill_order billOrder in value2)
                            {
                                if (billOrder.Ordercode == billOrders.Ordercode)
                                {
                                    billOrder.Logisticsno = billOrders.Logisticsno;
                                    billOrder.ShortAddress = billOrders.ShortAddress;
                                    billOrder.SellShopName = billOrders.SellShopName;
                                    billOrder.PackageCenterCode = billOrders.PackageCenterCode;
                                    billOrder.PackageCenterName = billOrders.PackageCenterName;
                                    billOrder.IsPackage = billOrders.IsPackage;
                                    billOrder.ShippingBranchName = billOrders.ShippingBranchName;
                                    billOrder.ShippingBranchCode = billOrders.ShippingBranchCode;
                                    billOrder.MonthAccount = billOrders.MonthAccount;
                                    billOrder.CardNumber = billOrders.CardNumber;
                                    billOrder.PrintBatchTime = billOrders.PrintBatchTime;
                                    billOrder.PrintPageIndex = billOrders.PrintPageIndex;

                                    billOrder.Buyernick = billOrders.Buyernick;
                                    billOrder.Buyermessage = billOrders.Buyermessage;
                                    billOrder.Orderremark = billOrders.Orderremark;
                                    billOrder.RouteCode = billOrders.RouteCode;
                                    billOrder.ErrorMsg = billOrders.ErrorMsg;
                                    billOrder.SiteName = billOrders.SiteName;
                                }
                            }
                        }
                        // Group keys are unique, so matching stops at the first equal key.
                        break;
                    }
                }
            }

            string errorMsg = string.Empty;
            foreach (string key in newOrderDic.Keys)
            {
                IList<Bill_orders> ordersList = new List<Bill_orders>();
                IList<Bill_order> value1 = newOrderDic[key];
                if (value1.Count > 0)
                {
                    foreach (Bill_order value2 in value1)
                    {
                        Bill_orders order = this.GetConvertOrder(value2);
                        ordersList.Add(order);
                        // Orders that came back with an error are saved at once. Without a waybill
                        // number, the logistics company is cleared. With one, the company and
                        // template are restored from PPCod, but only when it holds exactly four
                        // ';'-separated parts. Example: "A;12;B;5" sets company "A", company id
                        // 12, template "B" and template id 5.
                        if (!string.IsNullOrEmpty(value2.ErrorMsg))
                        {
                            errorMsg += value2.ErrorMsg + "；";
                            if (string.IsNullOrEmpty(value2.Logisticsno))
                            {
                                value2.Logisticscompany = "";
                                value2.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(value2);
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(value2.PPCod) && value2.PPCod.Contains(";"))
                                {
                                    string[] strs = value2.PPCod.Split(';');

                                    if (strs.Length == 4)
                                    {
                                        value2.Logisticscompany = strs[0];
                                        value2.Logisticscompanyid = DataConvert.ToInt(strs[1]);
                                        value2.Logisticsprinttmpname = strs[2];
                                        value2.Logisticsprinttmpid = DataConvert.ToInt(strs[3]);
                                    }
                                }
                                _orderListService.SaveOrderDetail(value2);
                            }

                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(errorMsg))
            {
                errorMsg = errorMsg.Trim(new char[] { ',' });

                string str = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + errorMsg;

                ShowLogisticsNoRecordView.Start(str);
                ShowLogisticsNoRecordView.ShowDialog();
            }

            StringBuilder BaseSendBull = new StringBuilder();
            StringBuilder UnArriveSendBull = new StringBuilder();
            IList<Bill_order> noLogicsList = new List<Bill_order>();

            foreach (String LogisticCode in newOrderDic.Keys)
            {
                foreach (Bill_order billOrder in newOrderDic[LogisticCode])
                {
                    bool bsend = false;
                    // Orders whose site name marks manual sorting or an undeliverable address are
                    // listed for the user and then dropped from every group. An order matching
                    // both is listed twice but dropped only once.
                    if (billOrder.SiteName.Contains("人工处理"))
                    {
                        BaseSendBull.Append(billOrder.Ordercode + ",");
                        bsend = true;
                    }
                    if (billOrder.SiteName.Contains("无法派送"))
                    {
                        UnArriveSendBull.Append(billOrder.Ordercode + ",");
                        bsend = true;
                    }
                    if (bsend)
                    {
                        if (!noLogicsList.Contains(billOrder))
                        {
                            noLogicsList.Add(billOrder);
                        }
                    }
                }
            }

            if (BaseSendBull.Length > 0 || UnArriveSendBull.Length > 0)
            {
                string tipMsg = string.Empty;

                if (BaseSendBull.Length > 0)
                {
                    tipMsg += "以下订单 暂未分配派件网点，进入人工预分拣，请您20分钟后再次进行打印!" + Environment.NewLine + BaseSendBull.ToString();
                }
                if (UnArriveSendBull.Length > 0)
                {
                    tipMsg +=  Environment.NewLine + "以下订单 收货地址超出众邮派送范围，不可打印；" + Environment.NewLine + UnArriveSendBull.ToString();
                }

                if (!string.IsNullOrEmpty(tipMsg))
                {
                    ShowLogisticsNoRecordView.Start(tipMsg);
                    ShowLogisticsNoRecordView.ShowDialog();
                }
            }

            foreach (Bill_order noked in noLogicsList)
            {
                foreach (string key1 in newOrderDic.Keys)
                {
                    IList<Bill_order> tempList = newOrderDic[key1];
                    if (tempList.Contains(noked))
                    {
                        tempList.Remove(noked);
                    }
                }
            }

            // Keys of groups emptied this way are gathered first and removed afterwards, because a
            // dictionary cannot be changed while it is being enumerated. They are dropped from
            // alphaOrderDic too, so both dictionaries stay in step.
            List<string> num = new List<string>();
            foreach (KeyValuePair<string, IList<Bill_order>> value in newOrderDic)
            {
                if (value.Value.Count == 0)
                {
                    num.Add(value.Key);
                }
            }
            if (num.Count > 0)
            {
                foreach (string str3 in num)
                {
                    newOrderDic.Remove(str3);
                    alphaOrderDic.Remove(str3);
                }
            }

            string billMsg = string.Empty;
            if (isSingle)
            {
                if (isView)
                {
                    if (isLogisticsAndDelivery)
                    {
                        DeliveryAndLogisticsSinglePrintView.RefDataGrid(newOrderDic);
                    }
                    else
                    {
                        LogisticsSinglePrintView.RefDataGrid(newOrderDic);

                    }

                    _ordersPrintLogisticsSingleService.LogisticsPrintedView(
                        newOrderDic, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint,
                                    alphaOrderDic, ref billMsg);
                }
                else
                {
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(newOrderDic, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, alphaOrderDic, ref billMsg);
                }

                if (!string.IsNullOrEmpty(billMsg))
                {

                    //提示页面
                    if (billMsg.Contains("订单编号"))
                    {
                        ShowLogisticsNoRecordView.Start(billMsg);
                        ShowLogisticsNoRecordView.ShowDialog();
                    }
                    else
                    {
                        LogisticsSinglePrintView.ShowMsg(billMsg);
                    }
                }
            }
            else
            {
                if (isView)
                {
                    LogisticsPrintSetView.RefDataGrid(newOrderDic);
                }
                else
                {
                    // For a multi-order print, the settings view is closed before the plurality
                    // view is refreshed.
                    LogisticsPrintSetView.Close();
                    LogisticsPluralityPrintView.RefDataGrid(newOrderDic, isUnite, false);
                }

            }
        }

        /// <summary>
        /// Same assignment and save as SetPrintInfo. On success it refreshes
        /// LogisticsPrintSetView's own grid instead of closing it, and leaves
        /// LogisticsPluralityPrintView untouched.
        /// </summary>
        public string SetPrintInfoView(IList<Bill_order> billOrderList, bool isUnite)
        {
            Dictionary<string, IList<Bill_order>> dicOrder = new Dictionary<string, IList<Bill_order>>();
            string isHaveError = string.Empty;
            dicOrder = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out isHaveError);
            foreach (string stringKey in dicOrder.Keys)
            {
                foreach (var item in dicOrder[stringKey])
                {
                    var bill_order = _orderListService.GetOrder(item.Id);
                    bill_order.Logisticsno = item.Logisticsno;
                    bill_order.Logisticscompany = item.Logisticscompany;
                    bill_order.Deliveryprintno = item.Deliveryprintno;
                    bill_order.Logisticsprinter = item.Logisticsprinter;
                    bill_order.Logisticsprinttmpname = item.Logisticsprinttmpname;
                    bill_order.Logisticsprinttmpid = item.Logisticsprinttmpid;
                    _orderListService.SaveOrder(bill_order);
                }
            }
            if (string.IsNullOrEmpty(isHaveError))
            {
                LogisticsPrintSetView.RefDataGrid(dicOrder);
            }
            return isHaveError;
        }

        public void TMSPrint(IList<Bill_order> billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            //淘宝菜鸟接口
            string billOrderCheckCainiao = string.Empty;
            // The Cainiao choice is saved as the text "true" or "false" so that the next print
            // starts with the same setting.
            if (isCaiNiaoPrint)
            {
                billOrderCheckCainiao = "true";
            }
            else
            {
                billOrderCheckCainiao = "false";
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", billOrderCheckCainiao);
            // The list returned here, with the saved salesperson, replaces the caller's list, and
            // everything after this point works on it.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, true);//保存销售员

            //筛选订单前，先检测一遍普通电子面单省份是否与订单的收件地址匹配。
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "true")))
            {
                Dictionary<Bill_order, string> resultListShipTmeplates = null;
                IList<Bill_order> billOrderListBefore = null;
                Dictionary<Bill_order, bool> dicProOrderList = null;
                int iProNum = 0;
                Dictionary<Bill_order, LogisticsPartner> template = null;
                bool checkProvince = false;
                // Only the QFKD courier uses this presenter's own province check. Every other
                // courier goes through the shared reachability check, which works on Bill_orders,
                // so its results have to be mapped back to Bill_order keys afterwards.
                if (billOrderList != null && billOrderList.Count >= 0 && GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "QFKD")
                {
                    checkProvince = true;
                }
               //校验前管理电子面单到达省份和订单地址
                if (checkProvince)
                {
                    // The result array has five slots: a reason per order, the matched partner per
                    // order, a pass flag per order, the list as it was before filtering, and the
                    // count of orders that failed.
                    object[] obj = SmartCheckProvinceWithBill(billOrderList);
                    resultListShipTmeplates = obj[0] as Dictionary<Bill_order, string>;
                    template = obj[1] as Dictionary<Bill_order, LogisticsPartner>;
                    dicProOrderList = obj[2] as Dictionary<Bill_order, bool>;
                    billOrderListBefore = obj[3] as IList<Bill_order>;
                    iProNum = DataConvert.ToInt(obj[4]);
                }
                else
                {
                    object[] obj = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(billOrderList),
                        ShipTmpAndLogisticNoPresenter.ShipTemplate);
             
                    Dictionary<Bill_orders, string> resultListShipTmeplatesbl = obj[0] as Dictionary<Bill_orders, string>;
                    Dictionary<Bill_orders, LogisticsPartner> templateb = obj[1] as Dictionary<Bill_orders, LogisticsPartner>;
                    Dictionary<Bill_orders, bool> dicProOrderListbl = obj[2] as Dictionary<Bill_orders, bool>;
                    billOrderListBefore = obj[3] as IList<Bill_order>;
                    iProNum = DataConvert.ToInt(obj[4]);

                    // Convert the reason map first, because the next two conversions take it as
                    // the key source for the other two maps.
                    resultListShipTmeplates = ConvertDic(resultListShipTmeplatesbl);
                    template = ConvertDic(resultListShipTmeplates, templateb);
                    dicProOrderList = ConvertDic(resultListShipTmeplates, dicProOrderListbl);
                }


                // The choice view opens only when at least one order fails the province check.
                // With no failures, every order goes on to printing.
                if (iProNum > 0)
                {
                    ProvincesOrderListView.showView(dicProOrderList, template, resultListShipTmeplates, true);

                    var returnValue = ProvincesOrderListView.ReturnValue;
                    // PRINTALL keeps all orders. PRINTRIGHT drops the orders marked false. Any
                    // other answer, such as closing the view, stops the whole print.
                    if (returnValue == "PRINTALL")
                    {
                    }
                    else if (returnValue == "PRINTRIGHT")
                    {
                        var dicProOrderListTemp = ProvincesOrderListView.ReturnDic;
                        foreach (Bill_order billorder in dicProOrderListTemp.Keys)
                        {
                            if (!dicProOrderListTemp[billorder])
                            {
                                foreach (Bill_order billorderToRemove in billOrderList)
                                {
                                    if (billorderToRemove.Id == billorder.Id)
                                    {
                                        // This flag is always false here, because the outer
                                        // condition already required it to be false, so the order
                                        // is removed.
                                        if (dicProOrderListTemp[billorder])
                                            break;
                                        billOrderList.Remove(billorderToRemove);
                                        // The break is needed because removing from billOrderList
                                        // while it is being enumerated would throw on the next
                                        // iteration.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                // If filtering leaves no orders, tell the user to change the waybill template or
                // its reachable area, and print nothing.
                if (billOrderList == null || billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    billOrderList = billOrderListBefore;
                    return;
                }
            }
         
            Dictionary<string, IList<Bill_order>> dicShiptmpOrders = new Dictionary<string, IList<Bill_order>>();
            string OrderCodesToUpdateShip = string.Empty;
            dicShiptmpOrders = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrderList, isUnite, true, out OrderCodesToUpdateShip);

            // A preview uses only the first template group, so only that group's orders get
            // numbers and are shown.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> dicShiptmpOrdersTemp = new Dictionary<string, IList<Bill_order>>();
                foreach(string key in dicShiptmpOrders.Keys)
                {
                    dicShiptmpOrdersTemp.Add(key, dicShiptmpOrders[key]);
                    break;
                }
                dicShiptmpOrders = dicShiptmpOrdersTemp;
            }

            //把Bill_order转化为Bill_orders
            Dictionary<string, IList<Bill_orders>> dicShiptmpOrderData = new Dictionary<string, IList<Bill_orders>>();
            foreach (string key in dicShiptmpOrders.Keys)
            {
                IList<Bill_orders> paraBill_OrdersList = new List<Bill_orders>();
                foreach (Bill_order orderBasic in dicShiptmpOrders[key])
                {
                    orderBasic.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders order = GetConvertOrder(orderBasic);
                    paraBill_OrdersList.Add(order);
                }
                // Groups with no orders are left out. Because of this, the copy-back below only
                // matches keys that exist in both dictionaries.
                if (paraBill_OrdersList.Count > 0)
                {
                    dicShiptmpOrderData.Add(key, paraBill_OrdersList);
                }
            }
            string msg;

            if (isSF)
            {
                // An SF print with no month account or card number opens the waybill account setup
                // before any numbers are requested.
                string username = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                string pass = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(pass))
                {
                    AddDzmdInfoPresenter.Start();
                }
            }
            // The fetch writes waybill numbers and error text into the Bill_orders objects in
            // dicShiptmpOrderData. These are separate objects from the Bill_order list, so the
            // results are copied back by order code below.
            TmsWaybillCodeGetPresenter.TMSPrint(dicShiptmpOrderData, isCaiNiaoPrint, sysId, false, null);//批量获取菜鸟电子面单订单号：包括电子面单和物流单
            // MLSPrintTime keeps a comma-separated history of recent print times.
            string MLSPrintTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            string[] timesArray = MLSPrintTime.Split(',');
            // When there are more than five entries, the oldest is dropped before the new time is
            // added. For example, "t1,t2,t3,t4,t5,t6" becomes "t2,t3,t4,t5,t6,now".
            if ((timesArray.Length > 5) || (timesArray.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200))
            {
                bool isFirst = true;
                MLSPrintTime = "";
                foreach (string time in timesArray)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        MLSPrintTime += time + ",";
                    }
                }
                MLSPrintTime = MLSPrintTime + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                MLSPrintTime = MLSPrintTime + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            MLSPrintTime = MLSPrintTime.Trim();
            // As a hard cap of 200 characters, this cuts everything up to the first comma and
            // trims the leftover commas, which removes the oldest entry.
            if (MLSPrintTime.Length >= 200)
            {
                MLSPrintTime = MLSPrintTime.Substring(MLSPrintTime.IndexOf(',')).Trim(',');
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", MLSPrintTime);
            //重新将电子面单赋值给最初的订单，解决其他接口中由于电子面单固定，导致的第二次获取电子面单可能会出错（主要是韵达、中通）
            foreach (string key1 in dicShiptmpOrders.Keys)
            {
                foreach (string key2 in dicShiptmpOrderData.Keys)
                {
                    if (key2 == key1)
                    {
                        IList<Bill_orders> billOrdersList = dicShiptmpOrderData[key2];
                        IList<Bill_order> billOrderList1 = dicShiptmpOrders[key1];
                        foreach (Bill_orders billOrders in billOrdersList)
                        {
                            foreach (Bill_order billOrder in billOrderList1)
                            {
                                
                                if (billOrder.Ordercode == billOrders.Ordercode)
                                {
                                    // Every field that any courier interface may fill is copied,
                                    // so that later steps read the results from the original
                                    // orders.
                                    billOrder.Logisticsno = billOrders.Logisticsno;
                                    billOrder.ShortAddress = billOrders.ShortAddress;
                                    billOrder.SellShopName = billOrders.SellShopName;
                                    billOrder.PackageCenterCode = billOrders.PackageCenterCode;
                                    billOrder.PackageCenterName = billOrders.PackageCenterName;
                                    billOrder.IsPackage = billOrders.IsPackage;
                                    billOrder.ShippingBranchName = billOrders.ShippingBranchName;
                                    billOrder.ShippingBranchCode = billOrders.ShippingBranchCode;
                                    billOrder.MonthAccount = billOrders.MonthAccount;
                                    billOrder.CardNumber = billOrders.CardNumber;
                                    billOrder.PrintBatchTime = billOrders.PrintBatchTime;
                                    billOrder.PrintPageIndex = billOrders.PrintPageIndex;
                                    billOrder.Buyernick = billOrders.Buyernick;
                                    billOrder.Buyermessage = billOrders.Buyermessage;
                                    billOrder.Orderremark = billOrders.Orderremark;
                                    billOrder.RouteCode = billOrders.RouteCode;
                                    billOrder.ErrorMsg = billOrders.ErrorMsg;
                                }
                            }
                        }
                        // Keys are unique, so once the matching group is found, the rest of the
                        // inner loop can be skipped.
                        break;
                    }
                }
            }
            //添加了订单失败的原因由各种接口回填到订单中（例如顺丰接口打印失败），最后的物流运单打印界面显示获取物流运单失败的原因，用户可根据原因修改订单信息重新获取电子面单并打印。但菜鸟接口异常原因在菜鸟获取电子面单时已经提示
            string msgToPrint = string.Empty;
            foreach (string key1 in dicShiptmpOrders.Keys)
            {
                IList<Bill_order> billorders = dicShiptmpOrders[key1];
                if (billorders.Count > 0)
                {
                    foreach (Bill_order bill in billorders)
                    {
                        if (!string.IsNullOrEmpty(bill.ErrorMsg))
                        {
                            msgToPrint += bill.ErrorMsg + "；";//将错误原因根据不同物流公司返回的原因已经存到错误错误信息列ErrorMsg中
                            //此处如果获取到物流单号，则还要注意将上次的物流公司id和物流公司名称保存在Logisticscompanyid和Logisticscompany中
                            //在普通电子面单、京东电子面单、苏宁电子面单获取失败时，想要保留订单选择的快递单模板中的快递公司时，要单独强行保存一次快递公司，不然会被清空
                            if (string.IsNullOrEmpty(bill.Logisticsno))
                            {
                                bill.Logisticscompany = "";
                                bill.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(bill);
                            }
                            else
                            {
                                // PPCod holds "company;companyId;templateName;templateId". Only
                                // exactly four parts restore the courier and template before
                                // saving. Any other form saves the order as it is.
                                if(!string.IsNullOrEmpty(bill.PPCod) && bill.PPCod.Contains(";"))
                                {
                                    string[] logisticsInfo = bill.PPCod.Split(';');
                                    if(logisticsInfo.Length== 4)
                                    {
                                        bill.Logisticscompany = logisticsInfo[0];
                                        bill.Logisticscompanyid = DataConvert.ToInt(logisticsInfo[1]);
                                        bill.Logisticsprinttmpname = logisticsInfo[2];
                                        bill.Logisticsprinttmpid = DataConvert.ToInt(logisticsInfo[3]);
                                    }
                                }
                                _orderListService.SaveOrderDetail(bill);
                            }
                        }
                        else
                        {
                            string test = ToolServer.ConfigData.GetUserConfig("AppConfig", "CNSinglePrint", bill.Ordercode+"IsCNSinglePrinted", "true");
                        }
                    }
                }
            }
            // All collected failure reasons are shown together in one dialog, headed by a line
            // telling the user to check the order details.
            if (!string.IsNullOrEmpty(msgToPrint))
            {
                msgToPrint = msgToPrint.Trim(',');
                string preMsg = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine;
                msg = preMsg + msgToPrint;//加上“以下订单获取电子面单失败，请查看订单信息是否有误”
                ShowLogisticsNoRecordView.Start(msg);
                ShowLogisticsNoRecordView.ShowDialog();//显示获取物流单失败原因
            }
            msg = string.Empty;
            // A single print previews or prints each order through the single-print service. A
            // batch only refreshes the grid in the set view or the batch view.
            if (isSingle)
            {
                if (isView)
                {
                    if (isLogisticsAndDelivery)
                    {
                        DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicShiptmpOrders);
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicShiptmpOrders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicShiptmpOrderData, ref msg);
                    }
                    else
                    {
                        LogisticsSinglePrintView.RefDataGrid(dicShiptmpOrders);
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicShiptmpOrders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicShiptmpOrderData, ref msg);
                    }
                }
                else
                {
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(dicShiptmpOrders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicShiptmpOrderData, ref msg);
                }
                if (!string.IsNullOrEmpty(msg))
                {
                    // A message that names order numbers lists the orders that failed to print.
                    // Any other message is a per-template summary, shown in the single-print view.
                    if (msg.Contains("订单编号"))//异常订单中包含订单编号，则提示指定订单编号打印失败，其他则是快递模板统计失败原因
                    {
                        ShowLogisticsNoRecordView.Start(msg);
                        ShowLogisticsNoRecordView.ShowDialog();
                    }
                    else
                    {
                        LogisticsSinglePrintView.ShowMsg(msg);
                    }
                }
            }
            else
            {
                if (isView)
                {
                    LogisticsPrintSetView.RefDataGrid(dicShiptmpOrders);
                }
                else
                {
                    LogisticsPrintSetView.Close();
                    LogisticsPluralityPrintView.RefDataGrid(dicShiptmpOrders, isUnite, false);
                }
            }
            // The count uploaded is the number of orders left after province filtering, not the
            // number of orders the caller passed in.
            UploadPrintedNums(billOrderList.Count, true);

        }

        /// <summary>
        /// 得到账户信息
        /// </summary>
        /// <param name="kdName"></param>
        /// <returns></returns>
        public string GetAccount(string kdName)
        {
            string account = string.Empty;
            string password = string.Empty;
            string gylPassword = string.Empty;
            if (kdName == "圆通")
            {
                // A selector of "1" or "0" reads the unsuffixed keys. Any other selector is padded
                // to two digits and appended, e.g. "3" reads "ytAccount03" and "12" reads
                // "ytAccount12". The default here is "", which matches neither value, so an unset
                // selector reads "ytAccount00". The same holds for the couriers below that default
                // to "".
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "0")
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword", "");
                }
                else
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "中通")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "0")
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword", "");
                }
                else
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "申通")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "0")
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword", "");
                }
                else
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "韵达")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "0")
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword", "");
                }
                else
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "安能")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "0")
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword", "");
                }
                else
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世")
            {
                // This courier and "百世供应链" default the selector to "0", so an unset selector reads
                // the unsuffixed keys.
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "0")
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword", "");
                    gylPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode", "");
                }
                else
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    gylPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世供应链")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "0")
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword", "");
                    gylPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode", "");
                }
                else
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    gylPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                }
            }

            // Only this courier's result carries the third, customer-code segment.
            if (kdName == "百世供应链")
            {
                return account + "/" + password + "/" + gylPassword;
            }
            return account + "/" + password;
        }

        /// <summary>
        /// 检测地址是否在模板的默认省份内
        /// </summary>
        /// <param name="tempId"></param>
        /// <param name="Address"></param>
        /// <returns></returns>
        private bool CheckProvinces(int tempId, string Address)
        {
            // An empty or missing province list means the template has no restriction, so every
            // address passes.
            string Provinces = DefaultProvincePresenter.getProvincesById(tempId);
            if (string.IsNullOrEmpty(Provinces)) return true;
            // Each ';'-separated entry is a substring match against the address; one hit is
            // enough. A trailing ';' leaves an empty entry, and IndexOf of an empty string is 0,
            // so such a list accepts every address.
            string[] provinces = Provinces.Split(';');
            foreach (string province in provinces)
            {
                if (Address.IndexOf(province) >= 0) return true;
            }
            return false;
        }

        private void SaveLog(Dictionary<string, IList<Bill_order>> trades, string url)
        {
            // Orders from all platform keys are regrouped by shop, so each shop gets exactly one
            // log entry.
            Dictionary<int, IList<Bill_order>> differentShopTrade = new Dictionary<int, IList<Bill_order>>();
            foreach (string platform in trades.Keys)
            {
                if (trades[platform] != null && trades[platform].Count > 0)
                {
                    foreach (Bill_order trade in trades[platform])
                    {
                        if (differentShopTrade.ContainsKey(trade.Shopid))
                        {
                            differentShopTrade[trade.Shopid].Add(trade);
                        }
                        else
                        {
                            differentShopTrade.Add(trade.Shopid, new List<Bill_order>() { trade });
                        }
                    }
                }
            }

            foreach (int shopid in differentShopTrade.Keys)
            {
                if (differentShopTrade[shopid] != null && differentShopTrade[shopid].Count > 0)
                {

                    Sys_sysLog log = new Sys_sysLog();
                    Sys_shop shop = ToolServer.ShopData.GetShopById(differentShopTrade[shopid][0].Shopid);
                    log.Userid = shop.Username;
                    log.Url = url;
                    log.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string tradeIds = string.Empty;
                    foreach (Bill_order trade in differentShopTrade[shopid])
                    {
                        tradeIds += trade.Ordercode + ",";
                    }

                    // Trimming removes the trailing comma left by the loop, so "A1,B2," becomes
                    // "A1,B2".
                    log.Tradeids = tradeIds.Trim(',');
                    log.Method = "order";
                    log.TouchFiles = "";
                    log.ShopId = shop.Id;
                    log.Ati = "jd";
                    ToolServer.ShopData.AddNewLog(log);
                }
            }
        }

        /// <summary>
        /// 获取店铺二维码地址
        /// </summary>
        /// <returns></returns>
        public string GetQrcodeUrl(int shopid)
        {
            string url = string.Empty;
            return url;
        }

        /// <summary>
        /// 获取丰桥筛选订单的结果
        /// </summary>
        /// <param name="_billOrderList">所有订单</param>
        /// <param name="rightList">正确的订单</param>
        /// <param name="wrongList">错误的订单</param>
        public void GetOrderFilterResult(IList<Bill_order> _billOrderList, ref IList<Bill_order> rightList, ref IList<Bill_order> wrongList)
        {
            rightList = new List<Bill_order>();
            wrongList = new List<Bill_order>();
            foreach (Bill_order order in _billOrderList)
            {
                //快递公司类型
                string kdType = "SF";

                string DAddress = string.Empty;
                string dProvince = string.Empty;
                string dCity = string.Empty;
                string dCounty = string.Empty;
                string dstreet = string.Empty;
                string dStreetAddress = string.Empty;

                Sys_sysDistrict dis = null, dis1 = null;
                dis1 = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);

                //得到等级地址（省市县）
                string ClientCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNClientCode", kdType + "KDNClientCodeValue", "");

                if (dis1 != null)
                {
                    // dis is the parent of the receiver district, used to tell a two-level address
                    // from a three-level one.
                    dis = ToolServer.BaseData.GetDistrictById(dis1.Parentid);
                    if (dis != null)
                    {
                        // A top-level parent means the receiver district is itself the city, with
                        // its parent as province. Otherwise the receiver district is the county,
                        // its parent the city and the grandparent the province.
                        if (dis.Parentid == 0)//parentid=0则代表这是市级
                        {
                            dCity = dis1.District;
                            dProvince = dis1.Parent;
                        }
                        else
                        {
                            dCity = dis1.Parent;
                            dCounty = dis1.District;
                            dProvince = dis.Parent;
                        }
                    }

                }
                else if (order != null)
                {
                    // Fallback when the district id is unknown: the text must split on single
                    // spaces into 3 or 2 parts. Any other count leaves province, city and county
                    // empty.
                    string[] str = order.Receiverdistrict.Split(' ');
                    if (str.Length == 3)
                    {
                        dProvince = str[0];
                        dCity = str[1];
                        dCounty = str[2];
                    }
                    else if (str.Length == 2)
                    {
                        dProvince = str[0];
                        dCity = str[1];
                    }
                }
                dstreet = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : order.Receiverstreetaddress;
                // The parts are joined with no separators, e.g. province "A", city "B", county "C"
                // and street "D" give "ABCD".
                DAddress = dProvince + dCity + dCounty + dstreet;





                string result = FQClient.OrderFilter(new OrderFilterRequest() 
                { FilterType = 1, Orderid = order.Ordercode, DAddress = DAddress }, ClientCode, "YOUR_FQ_CHECKWORD");
                // The same XML is parsed twice: first for the head, then, when it is "OK", for the
                // body.
                if ((FQClient.Xml2Object(typeof(OrderFilterResponseHead), result) as OrderFilterResponseHead).Head == "OK")
                {
                    OrderFilterResponseBody filterResult = FQClient.Xml2Object(typeof(OrderFilterResponseBody), result) as OrderFilterResponseBody;
                    if (filterResult != null)
                    {
                        OrderFilterResponse body = filterResult.Body;
                        if (body != null)
                        {
                            OrderFilter filter = body.OrderFilter;
                            // Only "2" counts as passing. Any other value marks the order wrong,
                            // with the response remark as its error.
                            if (filter.FilterResult == "2")
                            {
                                rightList.Add(order);
                            }
                            else
                            {
                                order.ErrorMsg = filter.Remark;
                                wrongList.Add(order);
                            }
                        }
                    }
                }
                else
                {
                    // On a non-OK head the error is logged and stored on the order, but the order
                    // is added to neither list.
                    OrderFilterResponseError err = FQClient.Xml2Object(typeof(OrderFilterResponseError), result) as OrderFilterResponseError;
                    if (err != null)
                    {
                        Log.WriteLog("筛选丰桥订单接口报错，错误原因：" + err.Error);
                        order.ErrorMsg = err.Error;
                    }
                }

            }
        }



        /// <summary>
        /// 京东快递匹配: JD's range check (jingdong.etms.range.check) of each order's receiver. An order JD cannot deliver to (200, or
        /// 150 while sorted by hand) leaves the list and its reason is shown; the others take the sort centres, site, road and
        /// transport type that the JD slip prints.
        /// </summary>
        private void CheckJD(IList<Bill_order> orderlist, string customercode, string selectedJdShopId, string promieseType)
        {
            StringBuilder removed = new StringBuilder();
            foreach (Bill_order trade in new List<Bill_order>(orderlist))
            {
                BeltaRel.request.delivery.EtmsRangeCheckRequest request = new BeltaRel.request.delivery.EtmsRangeCheckRequest();
                request.SalePlat = "0010001";
                request.GoodsType = "1";
                request.CustomerCode = customercode;
                request.SendTime = DateTime.Now;
                request.OrderId = trade.Ordercode;
                request.PromiseTimeType = promieseType;
                request.ReceiveAddress = trade.Receiverdistrict.Replace(" ", "") + trade.Receiverstreetaddress;
                BeltaRel.response.delivery.EtmsRangeCheckResponse check = ToolServer.JD.Wuliu.EtmsRangeCheck(request, DataConvert.ToInt(selectedJdShopId));
                if (check == null || check.ResultInfo == null)
                {
                    Log.WriteLog("订单：" + trade.Ordercode + "京配请求失败!");
                }
                else if (check.ResultInfo.Rcode == "200" || check.ResultInfo.Rcode == "150")
                {
                    string failMsg = check.ResultInfo.Rcode == "150" ? "人工预分拣中（建议隔一段时间再次打印此订单（建议15分钟），注意不可换单号调用，直到获取到最终结果可以京配为止）" : check.ResultInfo.Rmessage;
                    removed.Append("订单编号：" + trade.Ordercode + " " + failMsg + "\r\n");
                    orderlist.Remove(trade);
                }
                else
                {
                    trade.StartStation = check.ResultInfo.SourcetSortCenterName;
                    trade.EndStation = check.ResultInfo.TargetSortCenterName;
                    trade.ShortAddress = check.ResultInfo.SiteName;
                    trade.Road = check.ResultInfo.Road;
                    trade.originalCrossCodeAndTabletrolleyCode = check.ResultInfo.OriginalCrossCode + "-" + check.ResultInfo.OriginalTabletrolleyCode;
                    trade.destinationCrossCodeAndTabletrolleyCode = check.ResultInfo.DestinationCrossCode + "-" + check.ResultInfo.DestinationTabletrolleyCode;
                    trade.JDPromiseType = DataConvert.ToInt(promieseType);
                    trade.SiteName = check.ResultInfo.SiteName;
                    trade.JDTransType = check.ResultInfo.TransType;
                    trade.ExpressOperationMode = check.ResultInfo.ExpressOperationMode;
                }
            }
            if (removed.Length > 0)
            {
                ShowLogisticsNoRecordView.Start(removed.ToString());
                ShowLogisticsNoRecordView.ShowDialog();
            }
        }

        /// <summary>
        /// 取得京东单号
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="shopID"></param>
        /// <param name="merchantCode"></param>
        /// <param name="errorMessage"></param>
        /// <param name="isPrint"></param>
        /// <param name="isGetNewCode"></param>
        /// <returns></returns>
        public IList<Bill_order> GetLogisticsJD(IList<Bill_order> orderList, int shopID, string merchantCode, out string errorMessage, bool isPrint, bool isGetNewCode)
        {
            IList<Bill_order> newOrderList = new List<Bill_order>();
            bool getLogSuccess = false;
            errorMessage = string.Empty;
            foreach (Bill_order bill_Order in orderList)
            {
                Bill_deliveryAddress deliveryAddress = _ordersPrintLogisticsSingleService.GetDeliveryAddress(bill_Order.Deliveryaddressid);
                Sys_shop sellShop = GetShopById(bill_Order.Shopid);
                string[] receiverArea = (bill_Order.Receiverdistrict ?? string.Empty).Split(' ');
                string province = string.Empty, city = string.Empty, district = string.Empty;
                string streetAddress = string.Empty, receiver = string.Empty;
                if (deliveryAddress != null)
                {
                    province = !string.IsNullOrEmpty(deliveryAddress.Province) ? deliveryAddress.Province.Trim() : string.Empty;


                    city = !string.IsNullOrEmpty(deliveryAddress.City) ? deliveryAddress.City.Trim() : string.Empty;


                    district = !string.IsNullOrEmpty(deliveryAddress.District) ? deliveryAddress.District.Trim() : string.Empty;


                    streetAddress = !string.IsNullOrEmpty(deliveryAddress.Streetaddress) ? deliveryAddress.Streetaddress.Trim().Replace("\\", "") : string.Empty;


                    receiver = !string.IsNullOrEmpty(deliveryAddress.Contact) ? deliveryAddress.Contact.Replace("\\", "") : string.Empty;


                }
                bill_Order.SellShopName = sellShop != null ? sellShop.Name : string.Empty;
                //供前端打印订单菊花码数据使用，加在这里方便。
                bill_Order.HTKYDestAddress = receiverArea[0] + (receiverArea.Length > 1 ? receiverArea[1] : string.Empty);
                bill_Order.STODesteAddress = bill_Order.HTKYDestAddress;

            }
            // With isGetNewCode a fresh number is requested even when the orders already carry
            // one. Otherwise an existing number in the group is reused first.
            if (isGetNewCode)
            {
                #region 获取京东单号
                BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest request = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest();
                // One waybill number is requested, and ids[0] is written to every order in the
                // list, so all of them share that single number.
                request.PreNum = "1";
                //商户编码
                request.CustomerCode = merchantCode;
                errorMessage = string.Empty;
                BeltaRel.Response.Delivery.EtmsWaybillcodeGetResponse response = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(request, shopID);
                if (response != null && response.ResultInfo != null)
                {
                    List<String> ids = response.ResultInfo.DeliveryIdList;
                    if (ids != null && ids.Count > 0)
                    {
                        foreach (Bill_order bill_Order in orderList)
                        {
                            bill_Order.IsPackage = 0;
                            bill_Order.CN_ShopID = shopID;
                            bill_Order.Logisticsno = ids[0];
                            if (isPrint)
                            {
                                bill_Order.Islogisticsprinted = 1;
                            }
                            newOrderList.Add(bill_Order);
                        }
                    }
                    else
                    {

                        // On failure the orders are left unchanged and the returned list is empty.
                        // Callers detect failure from the empty list or a non-empty errorMessage.
                        errorMessage = "获取电子面单号失败，原因：" + response.ResultInfo.Message;
                        Renrafen.CommonUtil.Log.WriteLog("获取电子面单号错误:" + response.ResultInfo.Message);
                    }
                }
                else
                {
                    string failReason = response != null && response.ResultInfo != null ? response.ResultInfo.Message : string.Empty;
                    errorMessage = "获取电子面单号失败，原因：" + failReason;
                    Renrafen.CommonUtil.Log.WriteLog("获取电子面单号错误:" + failReason);
                }
                #endregion
            }
            else
            {

                #region 查看当前订单关联订单是否已获取单号

                // 当前订单关联订单已获取单号，不需要重新获取单号

                Bill_order LinkOrder = (orderList as List<Bill_order>).Find(p => p.Logisticsno != null && p.Logisticsno != "");
                if (LinkOrder != null)
                {
                    string PromiseTimeType = string.Empty;
                    if (LinkOrder.Logisticsno.Contains("-"))
                    {
                        int index = LinkOrder.Logisticsno.IndexOf('-');
                        PromiseTimeType = LinkOrder.Logisticsno.Substring(0, index);
                    }

                    foreach (Bill_order order in orderList)
                    {

                        // Only orders without a number take the linked one. Orders that already
                        // have a different number keep it.
                        if (string.IsNullOrEmpty(order.Logisticsno))
                        {
                            order.Logisticsno = LinkOrder.Logisticsno;
                        }

                        if (isPrint)
                        {
                            order.Islogisticsprinted = 1;
                        }
                    }
                    getLogSuccess = true;
                    // This returns the caller's own list instance, not a copy.
                    newOrderList = orderList;
                }

                #endregion 查看当前订单关联订单是否已获取单号

                if (!getLogSuccess)//无关联订单或关联订单不成功则获取新单号
                {
                    #region 获取京东单号
                    BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest request = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest();
                    request.PreNum = "1";
                    //商户编码
                    request.CustomerCode = merchantCode;
                    errorMessage = string.Empty;
                    BeltaRel.Response.Delivery.EtmsWaybillcodeGetResponse response = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(request, shopID);
                    if (response != null && response.ResultInfo != null)
                    {
                        List<String> ids = response.ResultInfo.DeliveryIdList;
                        if (ids != null && ids.Count > 0)
                        {
                            foreach (Bill_order bill_Order in orderList)
                            {
                                bill_Order.IsPackage = 0;
                                bill_Order.CN_ShopID = shopID;
                                bill_Order.Logisticsno = ids[0];
                                if (isPrint)
                                {
                                    bill_Order.Islogisticsprinted = 1;
                                }
                                newOrderList.Add(bill_Order);
                            }
                        }
                        else
                        {

                            errorMessage = "获取电子面单号失败，原因：" + response.ResultInfo.Message;
                            Renrafen.CommonUtil.Log.WriteLog("获取电子面单号错误:" + response.ResultInfo.Message);
                        }
                    }
                    else
                    {
                        string failReason = response != null && response.ResultInfo != null ? response.ResultInfo.Message : string.Empty;
                        errorMessage = "获取电子面单号失败，原因：" + failReason;
                        Renrafen.CommonUtil.Log.WriteLog("获取电子面单号错误:" + failReason);
                    }
                    #endregion
                }

            }

            return newOrderList;
        }

        /// <summary>
        /// 转化实体
        /// </summary>
        /// <param name="bill_order">发货单实体</param>
        /// <returns>订单实体</returns>
        public Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            // This is a field-by-field copy. Any Bill_orders field not assigned here keeps its
            // default value.
            Bill_orders order = new Bill_orders();
            order.Id = bill_order.Id;
            order.Shopid = bill_order.Shopid;
            order.Buyernick = bill_order.Buyernick;
            order.Buyername = bill_order.Buyername;
            order.Receiverdistrictid = bill_order.Receiverdistrictid;
            order.Deliveryaddressid = bill_order.Deliveryaddressid;
            order.Receivermobile = bill_order.Receivermobile;
            order.Receiverphone = bill_order.Receiverphone;
            order.Logisticscompanyid = bill_order.Logisticscompanyid;
            order.Logisticscompany = bill_order.Logisticscompany;
            order.Logisticsno = bill_order.Logisticsno;
            order.Logisticsprinter = bill_order.Logisticsprinter;
            order.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            order.Receivername = bill_order.Receivername;
            order.JoinProvince = bill_order.JoinProvince;
            order.JoinCity = bill_order.JoinCity;
            order.JoinArea = bill_order.JoinArea;
            order.JoinDetailAddress = bill_order.JoinDetailAddress;
            order.Ordercode = bill_order.Ordercode;
            order.TemplateUrl = bill_order.TemplateUrl;
            order.DealType = bill_order.DealType;
            order.Islogisticsprinted = bill_order.Islogisticsprinted;
            order.Productname = bill_order.Productname;
            order.Logisticsprinter = bill_order.Logisticsprinter;
            order.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            order.TemplateUrl = bill_order.TemplateUrl;
            order.Nums = bill_order.Nums;
            order.Buyermessage = bill_order.Buyermessage;
            order.Orderremark = bill_order.Orderremark;
            order.Receiverdistrict = bill_order.Receiverdistrict;
            order.IsPackage = bill_order.IsPackage;
            order.PrintedShopId = bill_order.PrintedShopId;
            order.ShortAddress = bill_order.ShortAddress;
            order.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            order.Buyernick = bill_order.Buyernick;
            order.Buyermessage = bill_order.Buyermessage;
            order.Orderremark = bill_order.Orderremark;

            //cainiao
            order.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            order.Tradetime = bill_order.Tradetime;
            order.PrintCount = bill_order.PrintCount;
            order.EncryptedData = bill_order.EncryptedData;
            order.Signature = bill_order.Signature;
            order.Ver = bill_order.Ver;
            order.Payment = bill_order.Payment;
            // The pay account type is stored as text on Bill_orders, so it is converted with
            // ToString.
            order.Payacounttype = bill_order.Payacounttype.ToString();
            order.PrintCount = bill_order.PrintCount;
            order.EncryptedData = bill_order.EncryptedData;
            order.Signature = bill_order.Signature;
            order.Ver = bill_order.Ver;

            order.originalCrossCodeAndTabletrolleyCode = bill_order.originalCrossCodeAndTabletrolleyCode;
            order.destinationCrossCodeAndTabletrolleyCode = bill_order.destinationCrossCodeAndTabletrolleyCode;
            order.Road = bill_order.Road;
            order.JDPackgeNum = bill_order.JDPackgeNum;
            order.JdLogisticsNo = bill_order.JdLogisticsNo;
            order.StartStation = bill_order.StartStation;
            order.EndStation = bill_order.EndStation;
            order.JdPromiseType = bill_order.JDPromiseType;
            order.SiteName = bill_order.SiteName;
            order.JDTransType = bill_order.JDTransType;
            order.ExpressOperationMode = bill_order.ExpressOperationMode;

            order.Logisticsprinttime = bill_order.Logisticsprinttime;
            order.Buyercustom1 = bill_order.Buyercustom1;
            order.Buyercustom3 = bill_order.Buyercustom3;
            return order;
        }

        /// <summary>
        /// An empty return means the courier accepted the waybill. Any other string is an error
        /// text to show the user.
        /// </summary>
        string WaybillSend(Bill_order order, string merchantCode, int jdId, string promieseType)
        {
            int packCount = order.PackageNum;
            string skuNames = string.Empty;

            #region 订单详细信息

            OrderAndProductDetailEntity orderProDetail = _orderListService.GetOrderDetailInfoByOrderId(order.Id);//方法中可以用订单的ID查询
            Bill_order billOrder = orderProDetail.billOrder;
            IList<Bill_orderProduct> bill_orderProduct = orderProDetail.billOrderProductList;
            #endregion

            // With no merchant code the service is never called, and the caller gets a setup hint
            // instead.
            if (!string.IsNullOrEmpty(merchantCode))
            {
                #region WaybillSend
                BeltaRel.Request.Delivery.EtmsWaybillSendRequest request = new BeltaRel.Request.Delivery.EtmsWaybillSendRequest();
                Bill_deliveryAddress SenderAddress = _ordersPrintLogisticsSingleService.GetDeliveryAddress(billOrder.Deliveryaddressid);
                //系统编号
                if (billOrder.Logisticsno.Contains("-"))
                {
                    request.DeliveryId = billOrder.Logisticsno.Substring(0, billOrder.Logisticsno.IndexOf('-'));
                }
                else
                {
                    request.DeliveryId = billOrder.Logisticsno;
                }
                //来源
               
                request.SalePlat = "0030001";
                //商家编码
                request.CustomerCode = merchantCode;
                if (SenderAddress != null)
                {
                    request.SenderName = SenderAddress.Deliveryname;
                    request.SenderTel = SenderAddress.Telephone;
                    request.SenderMobile = SenderAddress.Mobile;
                }
                if (billOrder != null)
                {
                    request.OrderId = billOrder.Ordercode;
                    request.ThrOrderId = billOrder.Ordercode;
                    request.SenderAddress = billOrder.Deliveryaddress;
                    request.ReceiveName = billOrder.Receivername;
                    request.ReceiveAddress = billOrder.Receiverdistrict.Replace(" ", "") + billOrder.Receiverstreetaddress;
                    int packageCount = 0;
                    // The package count is at least 1, so a PackageNum of 0 or less is sent as 1.
                    if (packCount > 1)
                    {
                        packageCount = packCount;
                    }
                    else
                    {
                        packageCount = 1;
                    }
                    request.PackageCount = packageCount;
                    request.ReceiveTel = billOrder.Receiverphone;
                    request.ReceiveMobile = billOrder.Receivermobile;
                    // A payment account type of 0 marks cash on delivery, so the order's payment
                    // is sent as the amount to collect. Any other type collects nothing.
                    if (billOrder.Payacounttype == "货到付款")//货到付款
                    {
                        request.CollectionValue = 1;
                        request.CollectionMoney = DataConvert.ToDouble(billOrder.Payment);
                    }
                    else
                    {
                        request.CollectionValue = 0;
                        request.CollectionMoney = 0;
                    }
                    request.GoodsCount = billOrder.Nums;
                }
                if (bill_orderProduct != null && bill_orderProduct.Count > 0)
                {
                    foreach (Bill_orderProduct product in bill_orderProduct)
                    {
                        skuNames = skuNames + product.Productname + ",";
                    }
                }
                if (!string.IsNullOrEmpty(skuNames))
                {
                    skuNames = skuNames.Trim(',');
                }
                request.Goods = skuNames;
                request.Weight = 0;
                request.Vloumn = 0;
                request.PromiseTimeType = DataConvert.ToInt(promieseType);
                BeltaRel.Response.Delivery.EtmsWaybillSendResponse response = ToolServer.JD.Wuliu.EtmsWaybillSend(request, jdId);
                if (response != null)
                {
                    BeltaRel.Domain.Delivery.OrderInfoJosService.SendResultInfoDTO dto = response.ResultInfo;
                    if (dto != null)
                    {
                        // Success is judged only by the message containing the success text. Any
                        // other message, including an empty one, is returned as the error.
                        if (dto.Message.Contains("成功"))
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return dto.Message;
                        }
                    }
                    else
                    {

                        return response.ErrMsg;
                    }
                }
                else
                {

                    return "发送京东运单失败";
                }
                #endregion
            }
            else
            {
                return "商家编码不能为空，请先设置好每个店铺对应的商家编码";
            }

        }
    }
}
