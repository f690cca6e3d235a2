/*
 * Drives express-waybill printing and preview for lists of orders. Each entry point first drops
 * SyPlatform.Douyin orders with FilterDYData and passes the rest through
 * _ChooseSalerPresenter.SaveOrder. Unless a user setting turns it off, it may then ask the user
 * about orders outside a template's reachable area. After that it groups the orders into
 * string-keyed batches and hands those batches to a print or preview service. The two
 * GetConvertOrder overloads copy fields between the Bill_order and Bill_orders entity types: the
 * reachability check and the waybill presenters take Bill_orders, while the rest of the code works
 * on Bill_order. LogisticsPrintedViewDzmd also requests electronic waybills, copies the returned
 * numbers back onto the grouped orders, and saves failures or split records before printing.
 */
using jalrero.DbEntity;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.IView;
using jalrero.WeldeNo.View;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.ModelInfo;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DzmdInfo;
using Renrafen.ToolBox.Tool.TopService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Top.Api.Domain;
using TrackingNumberSDK.AN;
using TrackingNumberSDK.FQ;
using TrackingNumberSDK.YTO;
using TrackingNumberSDK.YunDa;
using TrackingNumberSDK.ZTO;
using WdWaybillProvider;
using KdnWaybill;
using DevExpress.XtraEditors;
using System.Security.Cryptography;
using Jalrero.OrderCommon.PrintInfo;
using Jalrero.OrderCommon.PrintInfo.IService;
using static Renrafen.ToolBox.Tool.ToolServer;
using BeltaRel2;
using BSDzmd;
using OBLALIA.Utils;
using OBLALIA;
using OBLALIA.Queries;

namespace jalrero.WeldeNo.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// Builds a new Bill_order from a Bill_orders by copying receiver, address, logistics,
        /// print-state, encryption and payment fields one by one. Any field not listed keeps its
        /// default. Unlike the list overload, it does not copy Logisticsprinttime, JdPromiseType,
        /// SiteName or JDTransType, so those values do not survive a conversion in this direction.
        /// </summary>
        public Bill_order GetConvertOrder(Bill_orders bill_order)
        {
            Bill_order o = new Bill_order();
            o.Id = bill_order.Id;
            o.Shopid = bill_order.Shopid;
            o.Receiverdistrictid = bill_order.Receiverdistrictid;
            o.Deliveryaddressid = bill_order.Deliveryaddressid;
            o.Receivermobile = bill_order.Receivermobile;
            o.Receiverphone = bill_order.Receiverphone;
            o.Logisticscompanyid = bill_order.Logisticscompanyid;
            o.Logisticsno = bill_order.Logisticsno;
            o.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            o.Receivername = bill_order.Receivername;
            o.Buyernick = bill_order.Buyernick;
            o.Buyername = bill_order.Buyername;
            o.Logisticscompany = bill_order.Logisticscompany;
            o.JoinProvince = bill_order.JoinProvince;
            o.JoinCity = bill_order.JoinCity;
            o.JoinArea = bill_order.JoinArea;
            o.JoinDetailAddress = bill_order.JoinDetailAddress;
            o.Ordercode = bill_order.Ordercode;
            o.TemplateUrl = bill_order.TemplateUrl;
            o.DealType = bill_order.DealType;
            o.Islogisticsprinted = bill_order.Islogisticsprinted;
            o.Productname = bill_order.Productname;
            o.Logisticsprinter = bill_order.Logisticsprinter;
            o.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            o.TemplateUrl = bill_order.TemplateUrl;
            o.Nums = bill_order.Nums;
            o.Buyermessage = bill_order.Buyermessage;
            o.Orderremark = bill_order.Orderremark;
            o.Receiverdistrict = bill_order.Receiverdistrict;
            o.IsPackage = bill_order.IsPackage;
            o.PrintedShopId = bill_order.PrintedShopId;
            o.ShortAddress = bill_order.ShortAddress;
            o.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            o.Buyernick = bill_order.Buyernick;
            o.Buyermessage = bill_order.Buyermessage;
            o.Orderremark = bill_order.Orderremark;
            o.PrintCount = bill_order.PrintCount;
            o.EncryptedData = bill_order.EncryptedData;
            o.Signature = bill_order.Signature;
            o.Ver = bill_order.Ver;
            o.PddReceiverDistrict = bill_order.PddReceiverDistrict;
            o.PddReceiverdistrictid = bill_order.PddReceiverdistrictid;
            o.Payment = bill_order.Payment;

            return o;
        }
        /// <summary>
        /// Maps each Bill_order to a new Bill_orders, one output per input and in input order. The
        /// source orders are not modified, and a null list throws as soon as the foreach starts.
        /// </summary>
        public IList<Bill_orders> GetConvertOrder(IList<jalrero.WeldeNo.DbEntity.Bill_order> bill_orderlist)
        {
            IList<Bill_orders> o = new List<Bill_orders>();
            foreach (jalrero.WeldeNo.DbEntity.Bill_order q in bill_orderlist)
            {
                Bill_orders p = new Bill_orders();
                p.Id = q.Id;
                p.Shopid = q.Shopid;
                p.Receiverdistrictid = q.Receiverdistrictid;
                p.Deliveryaddressid = q.Deliveryaddressid;
                p.Receivermobile = q.Receivermobile;
                p.Receiverphone = q.Receiverphone;
                p.Logisticscompanyid = q.Logisticscompanyid;
                p.Logisticsno = q.Logisticsno;
                p.Receiverstreetaddress = q.Receiverstreetaddress;
                p.Receivername = q.Receivername;
                p.Buyernick = q.Buyernick;
                p.Buyername = q.Buyername;
                p.Logisticscompany = q.Logisticscompany;
                p.JoinProvince = q.JoinProvince;
                p.JoinCity = q.JoinCity;
                p.JoinArea = q.JoinArea;
                p.JoinDetailAddress = q.JoinDetailAddress;
                p.Ordercode = q.Ordercode;
                p.TemplateUrl = q.TemplateUrl;
                p.DealType = q.DealType;
                p.Islogisticsprinted = q.Islogisticsprinted;
                p.Productname = q.Productname;
                p.Logisticsprinter = q.Logisticsprinter;
                p.Logisticsprinttmpname = q.Logisticsprinttmpname;
                p.Logisticsprinttime = q.Logisticsprinttime;
                p.TemplateUrl = q.TemplateUrl;
                p.Nums = q.Nums;
                p.Buyermessage = q.Buyermessage;
                p.Orderremark = q.Orderremark;
                p.Receiverdistrict = q.Receiverdistrict;
                p.IsPackage = q.IsPackage;
                p.PrintedShopId = q.PrintedShopId;
                p.ShortAddress = q.ShortAddress;
                p.IsCaiNiaoPrint = q.IsCaiNiaoPrint;
                p.Buyernick = q.Buyernick;
                p.Buyermessage = q.Buyermessage;
                p.Orderremark = q.Orderremark;
                p.PrintCount = q.PrintCount;
                p.EncryptedData = q.EncryptedData;
                p.Signature = q.Signature;
                p.Ver = q.Ver;
                p.PddReceiverDistrict = q.PddReceiverDistrict;
                p.PddReceiverdistrictid = q.PddReceiverdistrictid;
                // The property names differ between the two types here: JDPromiseType on the
                // source becomes JdPromiseType on the target.
                p.JdPromiseType = q.JDPromiseType;
                p.SiteName = q.SiteName;
                p.JDTransType = q.JDTransType;
                p.Payment = q.Payment;
                o.Add(p);
            }

            return o;
        }

        #region Public Method
        /// <summary>
        /// Unpacks a loosely typed argument array. parms[0] is the order list, and parms[1] and
        /// parms[2] are converted to Boolean and passed straight to
        /// ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany. The result is a two-element array
        /// holding the grouped orders and the message from that call.
        /// </summary>
        public object[] SaveLogisticCompany(params object[] parms)
        {
            String o = String.Empty;
            Dictionary<string, IList<Bill_order>> p = null;
            try
            {
                IList<Bill_order> q = parms[0] as IList<jalrero.WeldeNo.DbEntity.Bill_order>;
                Boolean r = DataConvert.ToBoolean(parms[1]);
                Boolean s = DataConvert.ToBoolean(parms[2]);
                p = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(q, r, s, out o);
                return new object[] { p, o };
            }
            catch (Exception e)
            {
                // Any failure, including a parms array with fewer than three entries, is logged
                // and answered with the same two-element shape. p is still null if the call did
                // not return.
                Log.WriteLog(e.Message);
                return new object[] { p, o };
            }
        }

        /// <summary>
        /// 过滤抖音单
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <returns></returns>
        public IList<jalrero.WeldeNo.DbEntity.Bill_order> FilterDYData(IList<jalrero.WeldeNo.DbEntity.Bill_order> billOrderList)
        {
            string cantPrintCodes = string.Empty;
            IList<jalrero.WeldeNo.DbEntity.Bill_order> list = new List<jalrero.WeldeNo.DbEntity.Bill_order>();
            if (billOrderList != null && billOrderList.Count > 0)
            {
                foreach (var item in billOrderList)
                {
                    // Orders whose SysId equals SyPlatform.Douyin are left out, and their
                    // Ordercode values are collected as a comma-terminated string. All other
                    // orders keep their relative order. A null or empty input yields an empty list
                    // and no message.
                    if (item.SysId == ((int)SyPlatform.Douyin))
                    {
                        cantPrintCodes += item.Ordercode + ",";
                        continue;
                    }
                    list.Add(item);
                }
            }
            // Removing the trailing comma turns "A1,B2," into "A1,B2" for the message. An empty
            // string means nothing was filtered, so no dialog appears.
            cantPrintCodes = cantPrintCodes.Trim(',');
            if (!string.IsNullOrEmpty(cantPrintCodes))
            {
                XtraMessageBox.Show("以下订单编号：" + cantPrintCodes + "为抖音平台导入的数据，只能打印抖音电子面单，此次已过滤打印");
            }
            return list;
        }

        /// <summary>
        /// 快递面单打印
        /// </summary>
        /// <param name="_billOrderList">原始订单数据对象</param>
        /// <param name="isUnite">组合方式打印</param>
        public void LogisticsPrinted(IList<jalrero.WeldeNo.DbEntity.Bill_order> _billOrderList, Boolean isUnite)
        {
            //过滤抖音单
            _billOrderList = FilterDYData(_billOrderList);
            //扫描打印 添加客服情况
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);
            // The reachability check runs unless the NotCheckProvince user setting converts to
            // true.
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                // 物流公司达到物流范围判断
                object[] ooo = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                Dictionary<Bill_orders, String> dic = ooo[0] as Dictionary<Bill_orders, String>;
                Dictionary<Bill_orders, LogisticsPartner> dic1 = ooo[1] as Dictionary<Bill_orders, LogisticsPartner>;
                Dictionary<Bill_orders, Boolean> dic2 = ooo[2] as Dictionary<Bill_orders, Boolean>;
                IList<Bill_order> list = ooo[3] as IList<jalrero.WeldeNo.DbEntity.Bill_order>;
                Int32 returnVal = DataConvert.ToInt(ooo[4]);
                Dictionary<Bill_order, String> dic3 = ConvertDic(dic);
                Dictionary<Bill_order, LogisticsPartner> dic4 = ConvertDic(dic3, dic1);
                Dictionary<Bill_order, Boolean> dic5 = ConvertDic(dic3, dic2);
                if (returnVal > 0)
                {
                    ProvincesOrderListView.showView(dic5, dic4, dic3, true);
                    String resultValue = ProvincesOrderListView.ReturnValue;
                    // PRINTALL keeps every order. PRINTRIGHT removes each order whose Id matches a
                    // key of ProvincesOrderListView.ReturnDic. Any other dialog result cancels the
                    // whole print.
                    if (resultValue == "PRINTALL")
                    {

                    }
                    else if (resultValue == "PRINTRIGHT")
                    {
                        foreach (Bill_order item1 in ProvincesOrderListView.ReturnDic.Keys)
                        {
                            foreach (Bill_order item2 in _billOrderList)
                            {
                                // Orders are matched by Id, not by reference. The break right
                                // after Remove is required, because continuing a foreach over a
                                // List that was just changed throws.
                                if (item2.Id == item1.Id)
                                {
                                    _billOrderList.Remove(item2);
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

                // Reached when the dialog left no orders or none came in after filtering. The user
                // is told, and nothing is printed or counted.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = list;
                    return;
                }
            }
            //订单重新从数据库中获取
            IList<Bill_order> bill_orderlist = new List<Bill_order>();
            // Each order is reloaded by Id, and any order whose stored Islogisticsprinted is not 0
            // is skipped. This means an order already marked as printed never gets a second
            // waybill from this path.
            foreach (jalrero.WeldeNo.DbEntity.Bill_order q in _billOrderList)
            {
                //订单重新从数据库读取
                Bill_order p = _orderListService.GetOrder(q.Id);
                if (p.Islogisticsprinted == 0)
                {
                    //已打印的过滤掉
                    bill_orderlist.Add(p);
                }
            }

            Dictionary<string, string> dicGatewayErr = new Dictionary<string, string>();
            // GatewayDecrypt receives only the unprinted, reloaded orders with the argument 99,
            // and its result replaces the working list. An empty result ends the method before any
            // waybill number is created or any count is uploaded.
            _billOrderList = GatewayDecrypt(bill_orderlist, 99, out dicGatewayErr);
            if (_billOrderList == null || _billOrderList.Count <= 0)
            {
                return;
            }

            // 按照配置文件生成物流单号
            Dictionary<String, IList<Bill_order>> dir = new Dictionary<String, IList<Bill_order>>();
            String message = String.Empty;
            // AutoCreateLogisticNo groups the orders into batches keyed by string and reports
            // problems through message. This print path passes true as the third argument, while
            // the preview path passes false.
            dir = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, true, out message);
            foreach (string id in dir.Keys)
            {
                IList<Bill_order> dir1 = dir[id];
            }

            // Only a result with an empty message is printed. Otherwise the message is shown
            // instead, but UploadPrintedNums below still runs with the full list count.
            if (String.IsNullOrEmpty(message))
            {
                // ZYPrintTime holds a comma-separated history of print times. Once it has more
                // than five entries, the first entry is dropped before the current time is
                // appended. For example, "a,b,c,d,e,f" becomes "b,c,d,e,f," followed by the
                // current time in yyyy-MM-dd HH:mm:ss form.
                String str = ConfigData.GetUserConfig("AppConfig", "ZYPrintTime", "ZYPrintTime", "");
                String[] strArr = str.Split(',');
                if ((strArr.Length > 5) || (strArr.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200)
                {
                    Boolean start = true;
                    str = "";
                    foreach (String ss in strArr)
                    {
                        if (start)
                        {
                            start = false;
                        }
                        else
                        {
                            str = str + ss + ",";
                        }
                    }
                    str = str + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    str = str + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                str = str.Trim();
                // As a second cap, a value of 200 characters or more loses everything up to its
                // first comma. That leading comma is then trimmed, so the oldest entry disappears.
                if (str.Length >= 200)
                {
                    str = str.Substring(str.IndexOf(',')).Trim(',');
                }
                ConfigData.SetUserConfig("AppConfig", "ZYPrintTime", "ZYPrintTime", str);

                String message1 = String.Empty;
                // Prints every batch in dir against the current ShipTemplate. The false and null
                // passed here contrast with the true and converted dics passed from
                // LogisticsPrintedViewDzmd.
                _ordersPrintLogisticsSingleService.LogisticsPrinted(dir, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref message1);
            }
            else
            {
                _logisticsSinglePrintView.ShowMsg(message);
            }

            // Reports the number of orders that reached waybill generation, whether or not
            // printing was skipped because of a message.
            UploadPrintedNums(_billOrderList.Count, true);
        }

        /// <summary>
        /// 快递面单预览
        /// </summary>
        /// <param name="_billOrderList">订单集合</param>
        /// <param name="isUnite">是否合单打印</param>
        public void LogisticsPrintedView(IList<jalrero.WeldeNo.DbEntity.Bill_order> _billOrderList, Boolean isUnite, bool isLogisticsAndDelivery)
        {
            //过滤抖音单
            _billOrderList = FilterDYData(_billOrderList);
            //扫描打印 添加客服情况
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);
            // Preview uses the same reachability dialog as LogisticsPrinted, but it passes false
            // to SaveOrder. It also does not reload orders, skip printed ones or decrypt them, so
            // orders that were already printed can still be previewed.
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                // 物流公司达到物流范围判断
                object[] ooo = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                Dictionary<Bill_orders, String> dic = ooo[0] as Dictionary<Bill_orders, String>;
                Dictionary<Bill_orders, LogisticsPartner> dic1 = ooo[1] as Dictionary<Bill_orders, LogisticsPartner>;
                Dictionary<Bill_orders, Boolean> dic2 = ooo[2] as Dictionary<Bill_orders, Boolean>;
                IList<Bill_order> list = ooo[3] as IList<jalrero.WeldeNo.DbEntity.Bill_order>;
                Int32 returnVal = DataConvert.ToInt(ooo[4]);
                Dictionary<Bill_order, String> dic3 = ConvertDic(dic);
                Dictionary<Bill_order, LogisticsPartner> dic4 = ConvertDic(dic3, dic1);
                Dictionary<Bill_order, Boolean> dic5 = ConvertDic(dic3, dic2);
                if (returnVal > 0)
                {
                    ProvincesOrderListView.showView(dic5, dic4, dic3, true);
                    String resultValue = ProvincesOrderListView.ReturnValue;
                    if (resultValue == "PRINTALL")
                    {

                    }
                    else if (resultValue == "PRINTRIGHT")
                    {
                        foreach (Bill_order item1 in ProvincesOrderListView.ReturnDic.Keys)
                        {
                            foreach (Bill_order item2 in _billOrderList)
                            {
                                if (item2.Id == item1.Id)
                                {
                                    _billOrderList.Remove(item2);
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

                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = list;
                    return;
                }
            }

            Dictionary<String, IList<Bill_order>> dir = new Dictionary<String, IList<Bill_order>>();
            String message = String.Empty;
            // Unlike the print path, false is passed as the third argument here. The resulting
            // batches are shown in a grid before the preview runs.
            dir = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, false, out message);
            foreach (string id in dir.Keys)
            {
                IList<Bill_order> dir1 = dir[id];
            }

            if (String.IsNullOrEmpty(message))
            {
                // isLogisticsAndDelivery decides which static view receives the batches: the
                // combined delivery-and-logistics grid or the logistics-only grid. Preview records
                // no print time and uploads no count.
                if (isLogisticsAndDelivery)
                {
                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(dir);
                }
                else
                {
                    LogisticsSinglePrintView.RefDataGrid(dir);
                }
                String message1 = String.Empty;
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(dir, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref message1);
            }
            else
            {
                _logisticsSinglePrintView.ShowMsg(message);
            }
        }

        /// <summary>
        /// 大智慢打印面单
        /// </summary>
        /// <param name="kdName">快递名称</param>
        /// <param name="_billOrderList">原始订单数据对象</param>
        /// <param name="isUnite">是否合单打印</param>
        public void LogisticsPrintedViewDzmd(String kdName, IList<jalrero.WeldeNo.DbEntity.Bill_order> _billOrderList, Boolean isUnite, bool isLogisticsAndDelivery, Boolean isView, Boolean isSingle)
        {
            //过滤抖音单
            _billOrderList = FilterDYData(_billOrderList);
            //扫描打印 添加客服情况
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);
            // Unlike the other paths, the MLSPrintTime history is updated before any check, using
            // the same trimming rules as ZYPrintTime. It is therefore written even when the method
            // later cancels or finds no orders.
            String str = ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            String[] strArr = str.Split(',');
            if ((strArr.Length > 5) || (strArr.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200)
            {
                Boolean start = true;
                str = "";
                foreach (String ss in strArr)
                {
                    if (start)
                    {
                        start = false;
                    }
                    else
                    {
                        str = str + ss + ",";
                    }
                }
                str = str + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                str = str + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            str = str.Trim();
            if (str.Length >= 200)
            {
                str = str.Substring(str.IndexOf(',')).Trim(',');
            }
            ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", str);

            // This check runs only for the one carrier name compared here, and only when the
            // province check is enabled. GetOrderFilterResult fills list and sflist, and a
            // non-empty sflist opens the dialog.
            if (kdName == "顺丰" && !DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                IList<Bill_order> list = null;
                IList<Bill_order> sflist = null;
                GetOrderFilterResult(_billOrderList, ref list, ref sflist);
                if (sflist.Count > 0)
                {
                    ProvincesOrderListView.showSFView(list, sflist);
                    String resultValue = ProvincesOrderListView.ReturnValue;
                    if (resultValue == "PRINTALL")
                    {

                    }
                    else if (resultValue == "PRINTRIGHT")
                    {
                        var retList = ProvincesOrderListView.ReturnDic;
                        // PRINTRIGHT removes every order in sflist, matched by Id; it does not use
                        // the dialog's ReturnDic.
                        foreach (Bill_order item1 in sflist)
                        {
                            foreach (Bill_order item2 in _billOrderList)
                            {
                                if (item2.Id == item1.Id)
                                {
                                    _billOrderList.Remove(item2);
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
                // Reached when every order was removed. No batches are built and no waybills are
                // requested.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    return;
                }
            }

            Dictionary<String, IList<Bill_order>> dir = new Dictionary<String, IList<Bill_order>>();
            String message = String.Empty;
            // AutoSaveLogisticCompany groups the orders under string keys and fills message, which
            // later decides whether printing or preview goes ahead.
            dir = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out message);
            // In view mode, only the first group enumerated from dir is kept, so every later step
            // works on that single batch.
            if (isView)
            {
                Dictionary<String, IList<Bill_order>> dirTemp = new Dictionary<String, IList<Bill_order>>();
                foreach (String keyv in dir.Keys)
                {
                    dirTemp.Add(keyv, dir[keyv]);
                    break;
                }
                dir = dirTemp;
            }

            Dictionary<String, IList<Bill_orders>> dics = new Dictionary<String, IList<Bill_orders>>();
            Dictionary<string, string> dicGatewayErr = new Dictionary<string, string>();
            // Decryption runs on the whole working list with the argument 2 and replaces it. An
            // empty result stops the method before any waybill request.
            _billOrderList = GatewayDecrypt(_billOrderList, 2, out dicGatewayErr);
            if (_billOrderList == null || _billOrderList.Count <= 0)
            {
                return;
            }

            // Filtration receives the order list, the groups and dics by ref, so any of the three
            // can change before the conversion below.
            Filtration(ref _billOrderList, ref dir, ref dics);
            foreach (String key in dir.Keys)
            {
                // Each group is converted to Bill_orders for the waybill presenters. Empty groups
                // get no entry in dics, so a key in dir can be missing from dics.
                IList<Bill_orders> orders = new List<Bill_orders>();
                foreach (Bill_order item1 in dir[key])
                {
                    Bill_orders order = GetConvertOrder(item1);
                    orders.Add(order);
                }
                if (orders.Count > 0)
                {
                    dics.Add(key, orders);
                }
            }

            // Two carrier names go to KdnWaybillCodeGetPresenter and every other name goes to
            // WdWaybillCodeGetPresenter. Both receive dics, isView and the combine flags. The
            // copy-back below reads their results from the Bill_orders in dics.
            if (kdName == "中通" || kdName == "顺丰")
            {
                KdnWaybillCodeGetPresenter.LogisticsPrintKdn(isUnite, isLogisticsAndDelivery, dics, 0, isView, false, null);
            }
            else
            {
                WdWaybillCodeGetPresenter.LogisticsPrintedViewDzmd(kdName, isUnite, isLogisticsAndDelivery, dics, 0, isView, false);
            }

            // The presenters' results are copied from dics onto the Bill_order in dir that has the
            // same key and Ordercode. The copied fields are Logisticsno, ShortAddress, package
            // center name and code, and ErrorMsg. For example, if key K holds order X in both,
            // dir[K]'s X takes the values from dics[K]'s X. The break leaves the key loop after
            // the one matching key.
            foreach (String key in dir.Keys)
            {
                foreach (String key1 in dics.Keys)
                {
                    if (key1 == key)
                    {
                        IList<Bill_orders> dic1 = dics[key1];
                        IList<Bill_order> dir1 = dir[key];
                        foreach (Bill_orders o1 in dic1)
                        {
                            foreach (Bill_order o2 in dir1)
                            {
                                if (o2.Ordercode == o1.Ordercode)
                                {
                                    o2.Logisticsno = o1.Logisticsno;
                                    o2.ShortAddress = o1.ShortAddress;
                                    o2.PackageCenterName = o1.PackageCenterName;
                                    o2.PackageCenterCode = o1.PackageCenterCode;
                                    o2.ErrorMsg = o1.ErrorMsg;
                                }
                            }
                        }
                        break;
                    }
                }
            }
            string errorMsg = string.Empty;
            foreach (string pId in dir.Keys)
            {
                IList<Bill_order> billOrderList = dir[pId];
                if (billOrderList.Count > 0)
                {
                    foreach (Bill_order bill in billOrderList)
                    {
                        // An order with an ErrorMsg adds it to the summary, separated by a
                        // full-width semicolon. If that order also has no waybill number, its
                        // logistics company name and id are cleared and the order is saved.
                        if (!string.IsNullOrEmpty(bill.ErrorMsg))
                        {
                            errorMsg += bill.ErrorMsg + "；";
                            if (string.IsNullOrEmpty(bill.Logisticsno))
                            {
                                //清除物流模板选中配置和物流公司
                                bill.Logisticscompany = "";
                                bill.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(bill);
                            }
                            else
                            {
                                // For an order that has a waybill number, a PPCod of exactly four
                                // semicolon-separated parts restores the company name, company id,
                                // template name and template id before saving. For example,
                                // "N;12;T;3" sets company "N", id 12, template "T" and template id
                                // 3. Any other PPCod value saves the order unchanged.
                                if (!string.IsNullOrEmpty(bill.PPCod) && bill.PPCod.Contains(";"))
                                {
                                    string[] xx = bill.PPCod.Split(';');
                                    if (xx.Length == 4)
                                    {
                                        bill.Logisticscompany = xx[0];
                                        bill.Logisticscompanyid = DataConvert.ToInt(xx[1]);
                                        bill.Logisticsprinttmpname = xx[2];
                                        bill.Logisticsprinttmpid = DataConvert.ToInt(xx[3]);
                                    }
                                }

                                //补做记录
                                _orderListService.SaveOrderDetail(bill);
                            }
                        }
                        else
                        {
                            // Orders without an error get a split record keyed by Ordercode,
                            // Logisticsno and print type "WD". The record is created with
                            // IsSinglePrinted set to true only if none exists, so running this
                            // again adds no duplicate.
                            Bill_SplitRecord record = _orderListService.GetSplitRecord(bill.Ordercode, bill.Logisticsno, "WD");
                            if (record == null)
                            {
                                record = new Bill_SplitRecord();
                                record.OrderCode = bill.Ordercode;
                                record.WaybillCode = bill.Logisticsno;
                                record.PrintType = "WD";
                                record.IsSinglePrinted = (int)StatusBoolen.True;
                                record.CreateTime = DateTime.Now;
                                _orderListService.InsertOrUpdate(record);
                            }
                        }
                    }
                }
            }
            if (!String.IsNullOrEmpty(errorMsg))
            {
                // The trailing full-width separator is trimmed, and the collected failures are
                // shown in a modal dialog before any printing or preview below.
                errorMsg = errorMsg.Trim('；');
                String newMsg = "以下电子面单获取失败，将不会打印出纸，请查看错误后重新打印\n" + errorMsg;

                ShowLogisticsNoRecordView.Start(newMsg);
                ShowLogisticsNoRecordView.ShowDialog();
            }
            // With isSingle and isView, a grid is refreshed and a preview is shown. With isSingle
            // alone, the batches are printed and counts uploaded, unless kdName is the one name
            // excluded below. Without isSingle, only LogisticsPrintSetView is refreshed in view
            // mode; otherwise nothing more happens.
            if (isSingle)
            {
                if (isView)
                {
                    if (String.IsNullOrEmpty(message))
                    {
                        if (isLogisticsAndDelivery)
                        {
                            DeliveryAndLogisticsSinglePrintView.RefDataGrid(dir);
                        }
                        else
                        {
                            LogisticsSinglePrintView.RefDataGrid(dir);
                        }
                        String message1 = String.Empty;
                        // Passing true and dics hands the fetched waybill data to the preview,
                        // unlike the plain preview path, which passes false and null.
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(dir, ShipTmpAndLogisticNoPresenter.ShipTemplate, true, dics, ref message1);
                    }
                    else
                    {
                        _logisticsSinglePrintView.ShowMsg(message);
                    }
                }
                else
                {
                    if (kdName != "韵达")
                    {
                        if (String.IsNullOrEmpty(message))
                        {
                            String message1 = String.Empty;
                            // Prints with the waybill data that was fetched into dics. A non-empty
                            // message skips printing but still lets the count upload run.
                            _ordersPrintLogisticsSingleService.LogisticsPrinted(dir, ShipTmpAndLogisticNoPresenter.ShipTemplate, true, dics, ref message1);
                        }
                        else
                        {
                            _logisticsSinglePrintView.ShowMsg(message);
                        }

                        // Counts the decrypted working list, not the orders grouped in dir.
                        UploadPrintedNums(_billOrderList.Count, true);
                    }
                }
            }
            else
            {
                if (isView)
                {
                    if (String.IsNullOrEmpty(message))
                    {
                        // The non-single view only refreshes the print-set grid. It does not call
                        // the print service.
                        LogisticsPrintSetView.RefDataGrid(dir);
                    }
                    else
                    {
                        LogisticsPrintSetView.ShowMsg(message);
                    }
                }
            }
        }
        #endregion



    }
}
