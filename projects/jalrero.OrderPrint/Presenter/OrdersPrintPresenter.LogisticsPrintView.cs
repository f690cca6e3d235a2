/*
 * Prints courier waybills for a batch of orders, in either a plain logistics-number mode or an
 * electronic waybill mode. Each path first saves the orders through the saler presenter. It can
 * then drop orders that fail a destination check, after asking the user through
 * ProvincesOrderListView. Next it assigns logistics numbers or companies grouped by a string key
 * and decrypts the receiver data. The grouped orders then go to the print service or views. The
 * electronic path also keeps a rolling print-time history in user config, converts groups to
 * Bill_orders for the waybill-code presenters, copies the returned codes back and persists
 * failures or split records. GetOrderFilterResult and GetConvertStr back the destination check
 * used for one carrier.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using DevExpress.XtraEditors;
using Top.Api.Domain;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity;
using FQSDK;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using System.Linq;

namespace jalrero.OrderPrint.Presenter
{
    /// <summary>
    /// 打印订单的类
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 打印物流面单
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite">是否启用合并</param>
        /// <param name="isLogisticsAndDelivery">true表明打表单和送货单使用，false 表明打物流单</param>
        public void LogisticsPrintedView(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            // Orders are saved before any check, so later steps work on the list SaveOrder
            // returns, not the caller's list.
            _billOrderList = this._ChooseSalerPresenter.SaveOrder(_billOrderList, false);
            // The destination check runs only while the NotCheckProvince user setting reads false;
            // a true value skips straight to number assignment.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince",
            "CheckProvince", "false")))
            {
                //数据的到达地验证过滤，
                object[] results = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                //验证不通过的返回信息
                Dictionary<Bill_orders, string> msgDic = results[0] as Dictionary<Bill_orders, string>;
                //验证不通过的物流公司及范围
                Dictionary<Bill_orders, LogisticsPartner> dic = results[1] as Dictionary<Bill_orders, LogisticsPartner>;
                //物流公司可达地区的详细地址的到达地
                Dictionary<Bill_orders, bool> detailDic = results[2] as Dictionary<Bill_orders, bool>;
                //过滤后的订单
                IList<Bill_order> reList = results[3] as IList<Bill_order>;
                //根据不同情况，做相应的到达地验证
                int reachable = DataConvert.ToInt(results[4]);

                //验证不通过
                Dictionary<Bill_order, string> messageDic = ConvertDic(msgDic);
                // The remaining result dictionaries are converted with messageDic as the first
                // argument, giving Bill_order-keyed maps for the dialog.
                Dictionary<Bill_order, LogisticsPartner> desDic = ConvertDic(messageDic, dic);
                Dictionary<Bill_order, bool> detailsDic = ConvertDic(messageDic, detailDic);

                //0表示no，1表示all，2表示default，3表示verify，4表示partDefault
                //还是不管这几个值的什么意思了，都统一为不能达到的就默认不打印即可
                if (reachable > 0)
                {
                    // The dialog blocks until the user chooses; ReturnValue then holds the choice
                    // and ReturnDic the orders it lists.
                    this.ProvincesOrderListView.showView(detailsDic, desDic, messageDic, true);
                    string value = this.ProvincesOrderListView.ReturnValue;
                    // "PRINTALL" keeps every order, "PRINTRIGHT" removes the listed ones, and any
                    // other value (such as closing the dialog) ends printing here.
                    if (!"PRINTALL".Equals(value))
                    {
                        if ("PRINTRIGHT".Equals(value))
                        {
                            // Orders are matched by Id rather than by reference; the break after
                            // Remove leaves the inner loop at once, so the list is never
                            // enumerated after it changes.
                            foreach (Bill_order order in this.ProvincesOrderListView.ReturnDic.Keys)
                            {
                                foreach (Bill_order listedOrder in _billOrderList)
                                {
                                    if (listedOrder.Id == order.Id)
                                    {
                                        _billOrderList.Remove(listedOrder);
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
                }
                // If every order was removed, nothing is numbered or printed.
                if ((_billOrderList == null) || (_billOrderList.Count == 0))
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = reList;
                    return;
                }
            }

            Dictionary<string, IList<Bill_order>> dicOrder = new Dictionary<string, IList<Bill_order>>();
            string message = string.Empty;
            // Orders come back grouped under string keys; a non-empty message means assignment
            // failed, and the whole print is then replaced by showing that message.
            dicOrder = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, 
                isUnite, false, out message);

            // Receiver data is decrypted after numbers are assigned and before anything is shown
            // or printed, using the "1006" code in this mode.
            _billOrderList = GetOrderListDecryptData(_billOrderList, "1006");

            if (string.IsNullOrEmpty(message))
            {
                // The grid refreshed depends on whether waybills are printed together with
                // delivery notes or alone.
                if (isLogisticsAndDelivery)
                {
                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicOrder);
                }
                else
                {
                    LogisticsSinglePrintView.RefDataGrid(dicOrder);
                }
                string errorMsg = string.Empty;
                //写入物流信息
                foreach (KeyValuePair<string, IList<Bill_order>> od in dicOrder)
                {
                    (od.Value as List<Bill_order>).ForEach(billOrder=>{
                        // When the mobile number is judged virtual, the host and extension are
                        // appended to the street address so the courier can dial through; the
                        // return only leaves this lambda, skipping the phone check for this order
                        // alone.
                        if (IsVirtualNumber(billOrder.Receivermobile))
                        {
                            string ext = GetExtNumber(billOrder.Receivermobile);
                            string host = GetHostNumber(billOrder.Receivermobile);
                            billOrder.Receiverstreetaddress += "[配送请拨打" + host + "转" + ext + "]";
                            return;
                        }
                        // Reached only when the mobile was not virtual, so at most one dial note
                        // is appended per order.
                        if (IsVirtualNumber(billOrder.Receiverphone))
                        {
                            string ext = GetExtNumber(billOrder.Receiverphone);
                            string host = GetHostNumber(billOrder.Receiverphone);
                            billOrder.Receiverstreetaddress += "[配送请拨打" + host + "转" + ext + "]";
                        }
                    });
                }
                // False and null tell the service this is not the electronic waybill mode and no
                // converted orders are passed.
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicOrder, ShipTmpAndLogisticNoPresenter.ShipTemplate,false, null, ref errorMsg);
            }
            else
            {
                this._logisticsSinglePrintView.ShowMsg(message);
            }
        }

        /// <summary>
        /// 打印物流面单电子面单打印模式(德邦、宅急送)
        /// </summary>
        /// <param name="kdName">快递公司名称</param>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite">是否启用合并</param>
        /// <param name="isLogisticsAndDelivery">true表明打表单和送货单使用，false 表明打物流单</param>
        /// <param name="isView">true表預览，false打印</param>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery,bool isView,bool isSingle)
        {
            // Orders are saved first, as in the plain mode, and the returned list replaces the
            // argument.
            _billOrderList = this._ChooseSalerPresenter.SaveOrder(_billOrderList, false);
            // MLSPrintTime holds a comma-separated history of print timestamps that is extended on
            // every call, including previews.
            string mlsPTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            string[] arrMLSpt = mlsPTime.Split(',');
            // With more than five stored entries, the oldest is dropped before the new timestamp
            // is added, keeping six; for example "t1,t2,t3,t4,t5,t6" becomes "t2,t3,t4,t5,t6,now".
            if (arrMLSpt.Length > 5 || arrMLSpt.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
            {
                bool isStart = true;
                mlsPTime = "";
                foreach (string s in arrMLSpt)
                {
                    if (isStart)
                    {
                        isStart = false;
                        continue;
                    }
                    mlsPTime = mlsPTime + s + ",";
                }
                mlsPTime = mlsPTime + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                // Otherwise the new timestamp is appended after a comma; an empty stored value
                // gives a leading comma, since Trim below removes only whitespace.
                mlsPTime = mlsPTime + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            mlsPTime = mlsPTime.Trim();
            // If the text still reaches 200 characters, everything up to the first comma is cut
            // and the surrounding commas trimmed, dropping the oldest entry.
            if (mlsPTime.Length >= 200)
            {
                mlsPTime = mlsPTime.Substring(mlsPTime.IndexOf(',')).Trim(',');
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", mlsPTime);

            // The destination filter runs only for the first carrier literal compared here and
            // only while NotCheckProvince reads false.
            if (kdName == "顺丰" && !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince",
            "CheckProvince", "false")))
            {
                //数据的到达地验证过滤，
                IList<Bill_order> rightList = null;
                IList<Bill_order> wrongList = null;
                // Both lists are created inside GetOrderFilterResult; an order whose filter call
                // fails lands in neither list, so it stays in _billOrderList and is still printed.
                GetOrderFilterResult(_billOrderList, ref rightList, ref wrongList);
                if (wrongList.Count > 0)
                {
                    // The dialog shows both lists; its ReturnValue is handled as in the plain
                    // mode, except that "PRINTRIGHT" removes exactly the wrongList orders.
                    this.ProvincesOrderListView.showSFView(rightList, wrongList);
                    string value = this.ProvincesOrderListView.ReturnValue;
                    if (!"PRINTALL".Equals(value))
                    {
                        if ("PRINTRIGHT".Equals(value))
                        {
                            foreach (Bill_order order in wrongList)
                            {
                                foreach (Bill_order listedOrder in _billOrderList)
                                {
                                    if (listedOrder.Id == order.Id)
                                    {
                                        _billOrderList.Remove(listedOrder);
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
                }
                // An empty list after filtering stops the method before any company is saved or
                // waybill requested.
                if ((_billOrderList == null) || (_billOrderList.Count == 0))
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    return;
                }
            }
            Dictionary<string, IList<Bill_order>> dicOrder = new Dictionary<string, IList<Bill_order>>();
            string message = string.Empty;
            // Unlike the plain mode, this saves only the logistics company, because the waybill
            // codes are requested from the waybill presenters below.
            dicOrder = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, 
                isUnite, true, out message);

            // The decryption code differs by carrier: "1001" for the carrier filtered above,
            // "1002" for every other kdName.
            string appCode = "1001";
            if (kdName != "顺丰")
            {
                appCode = "1002";
            }

            _billOrderList = GetOrderListDecryptData(_billOrderList, appCode);
            Dictionary<string, IList<Bill_orders>> dicOrders = new Dictionary<string, IList<Bill_orders>>();
            if (isView)
            {
                // A preview keeps only the first group enumerated from dicOrder, so a single group
                // is requested and shown.
                Dictionary<string, IList<Bill_order>> dic = new Dictionary<string, IList<Bill_order>>();
                foreach (string key in dicOrder.Keys)
                {
                    dic.Add(key, dicOrder[key]);
                    break;
                }
                dicOrder = dic;
            }
            foreach (string key in dicOrder.Keys)
            {
                IList<Bill_orders> receiverOrder = new List<Bill_orders>();
                foreach (Bill_order order in dicOrder[key])
                {
                    Bill_orders billorder = GetConvertOrder(order);
                    receiverOrder.Add(billorder);
                }
                // Empty groups are left out of dicOrders, so a key in dicOrder may have no
                // matching converted group.
                if (receiverOrder.Count > 0) { dicOrders.Add(key, receiverOrder); }
            }

            // Two carrier literals route to the Kdn presenter and all others to the Wd presenter;
            // both receive the converted groups and fill in their results.
            if (kdName == "中通" || kdName == "顺丰")
            {
                KdnWaybillCodeGetPresenter.LogisticsPrintKdn(isUnite, isLogisticsAndDelivery, dicOrders, 1, isView,false,null);
            }
            else {
                //获取物流单号
                WdWaybillCodeGetPresenter.LogisticsPrintedViewDzmd(kdName, isUnite, isLogisticsAndDelivery, dicOrders, 1, isView,false);
            }
            // Results are copied back by matching the group key and then Ordercode, so the
            // Bill_order objects that get saved and printed carry the waybill number, sorting
            // codes and any error text.
            foreach (string key in dicOrder.Keys)
            {
                foreach (string key2 in dicOrders.Keys)
                {
                    if (key2 == key)
                    {
                        IList<Bill_orders> orderListR = dicOrders[key2];
                        IList<Bill_order> orderList = dicOrder[key];
                        foreach (Bill_orders resultOrder in orderListR)
                        {
                            foreach (Bill_order order in orderList)
                            {
                                if (order.Ordercode == resultOrder.Ordercode)
                                {
                                    order.Logisticsno = resultOrder.Logisticsno;
                                    order.ShortAddress = resultOrder.ShortAddress;
                                    order.PackageCenterName = resultOrder.PackageCenterName;
                                    order.PackageCenterCode = resultOrder.PackageCenterCode;
                                    order.ErrorMsg = resultOrder.ErrorMsg;
                                }
                            }
                        }
                        // Each key occurs once in dicOrders, so the search stops at the first
                        // match.
                        break;
                    }
                }
            }
            string errorMsg = string.Empty;
            foreach (string key in dicOrder.Keys)
            {
                IList<Bill_order> orderList = dicOrder[key];
                if (orderList.Count > 0)
                {
                    foreach (Bill_order order in orderList)
                    {
                        // An order with error text is reported; without a waybill number its
                        // company is cleared, setting the id to 0, and saved, so it no longer
                        // appears assigned.
                        if (!string.IsNullOrEmpty(order.ErrorMsg))
                        {
                            errorMsg += order.ErrorMsg + "；";
                            if (string.IsNullOrEmpty(order.Logisticsno))
                            {
                                order.Logisticscompany = "";
                                order.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(order);
                            }
                            else
                            {
                                // When a waybill number exists, PPCod split on ';' into exactly
                                // four parts restores company, company id, template name and
                                // template id; for example "A;12;T;7" gives company A, id 12,
                                // template T, template id 7.
                                if (!string.IsNullOrEmpty(order.PPCod) && order.PPCod.Contains(";"))
                                {
                                    string[] ownerCD = order.PPCod.Split(';');
                                    if (ownerCD.Length == 4)
                                    {
                                        order.Logisticscompany = ownerCD[0];
                                        order.Logisticscompanyid = DataConvert.ToInt(ownerCD[1]);
                                        order.Logisticsprinttmpname = ownerCD[2];
                                        order.Logisticsprinttmpid = DataConvert.ToInt(ownerCD[3]);
                                    }
                                }
                                _orderListService.SaveOrderDetail(order);
                            }
                        }
                        else
                        {
                            // A successful order gets one "WD" split record per order code and
                            // waybill code; a record that already exists is left unchanged, so
                            // reprints add no duplicates.
                            Bill_SplitRecord split = _orderListService.GetSplitRecord(order.Ordercode, order.Logisticsno, "WD");
                            if (split == null)
                            {
                                split = new Bill_SplitRecord();
                                split.OrderCode = order.Ordercode;
                                split.WaybillCode = order.Logisticsno;
                                split.PrintType = "WD";
                                split.IsSinglePrinted = 1;
                                split.CreateTime = System.DateTime.Now;
                                _orderListService.InsertOrUpdate(split);
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(errorMsg))
            {
                // The full-width semicolons added after each error are trimmed from the ends
                // before the message is built.
                errorMsg = errorMsg.Trim('；');
                string showMsg = "以下电子面单获取失败，将不会打印出纸，请查看错误后重新打印\n" + errorMsg;
                // The failure list is shown modally, so printing continues only after the user
                // closes it.
                ShowLogisticsNoRecordView.Start(showMsg);
                ShowLogisticsNoRecordView.ShowDialog();
            }
            // isSingle selects the path that prints through the single-waybill service; otherwise
            // only a preview grid is refreshed and nothing is printed.
            if (isSingle)
            {
                foreach (KeyValuePair<string, IList<Bill_order>> od in dicOrder)
                {
                    (od.Value as List<Bill_order>).ForEach(billOrder=>{
                        // Same virtual-number handling as in the plain mode: the mobile takes
                        // priority, and the lambda's return skips the phone check.
                        if (IsVirtualNumber(billOrder.Receivermobile))
                        {
                            string ext = GetExtNumber(billOrder.Receivermobile);
                            string host = GetHostNumber(billOrder.Receivermobile);
                            billOrder.Receiverstreetaddress += "[配送请拨打" + host + "转" + ext + "]";
                            return;
                        }
                        if (IsVirtualNumber(billOrder.Receiverphone))
                        {
                            string ext = GetExtNumber(billOrder.Receiverphone);
                            string host = GetHostNumber(billOrder.Receiverphone);
                            billOrder.Receiverstreetaddress += "[配送请拨打" + host + "转" + ext + "]";
                        }
                    });
                }

                if (isView)
                {
                    if (string.IsNullOrEmpty(message))
                    {
                        if (isLogisticsAndDelivery)
                        {
                            DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicOrder);
                        }
                        else
                        {
                            LogisticsSinglePrintView.RefDataGrid(dicOrder);
                        }
                        string errorMsg2 = string.Empty;
                        //写入物流信息
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicOrder, ShipTmpAndLogisticNoPresenter.ShipTemplate, true, dicOrders, ref errorMsg2);
                    }
                    else
                    {
                        this._logisticsSinglePrintView.ShowMsg(message);
                    }
                }
                else
                {
                    // Printing for the carrier literal compared here does nothing further, not
                    // even the upload of printed counts.
                    if (kdName != "韵达")
                    {
                        if (string.IsNullOrEmpty(message))
                        {
                            string errorMsg2 = string.Empty;
                            _ordersPrintLogisticsSingleService.LogisticsPrinted(dicOrder, ShipTmpAndLogisticNoPresenter.ShipTemplate, true, dicOrders, ref errorMsg2);
                        }
                        else
                        {
                            this._logisticsSinglePrintView.ShowMsg(message);
                        }
                        // The count uploaded is the size of the decrypted list, which includes
                        // orders whose waybill request failed.
                        UploadPrintedNums(_billOrderList.Count, true);
                    }
                }
            }
            else
            {
                // Outside isSingle, only a preview refreshes LogisticsPrintSetView; a non-preview
                // call ends after the waybill codes are fetched and saved.
                if (isView)
                {
                    if (string.IsNullOrEmpty(message))
                    { LogisticsPrintSetView.RefDataGrid(dicOrder); }
                    else
                    {
                        this.LogisticsPrintSetView.ShowMsg(message);
                    }
                }
            }            
        }

        /// <summary>
        /// 转换不能上传数据
        /// <param name="strContent"></param>
        /// <returns></returns>
        public string GetConvertStr(string strContent)
        {
            // Each replacement runs only when its text is present; for example "Road\t5%\n"
            // becomes "Road5\r". strContent must not be null, since Contains is called on it
            // directly.
            if (strContent.Contains("\""))
            {
                strContent = strContent.Replace("\"", "");
            }
            if (strContent.Contains("\\"))
            {
                strContent = strContent.Replace("\\", "");
            }
            if (strContent.Contains("\\/"))
            {
                strContent = strContent.Replace("\\/", "");
            }
            if (strContent.Contains("\n"))
            {
                // Line feeds are turned into carriage returns rather than removed, so the line
                // breaks remain as separators.
                strContent = strContent.Replace("\n", "\r");
            }
            if (strContent.Contains("🙄"))
            {
                strContent = strContent.Replace("🙄", "");
            }
            if (strContent.Contains("\t"))
            {
                strContent = strContent.Replace("\t", "");
            }
            if (strContent.Contains("%"))
            {
                strContent = strContent.Replace("%", "");
            }
            return strContent;
        }

        /// <summary>
        /// 丰桥筛选订单
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void GetOrderFilterResult(IList<Bill_order> _billOrderList, ref IList<Bill_order> rightList, ref IList<Bill_order> wrongList)
        {
            // Both lists are new on every call, so whatever the caller passed in is discarded.
            rightList = new List<Bill_order>();
            wrongList = new List<Bill_order>();
            foreach (Bill_order order in _billOrderList)
            {
                // The fixed "SF" prefix selects which KDNClientCode and KDNCheckWord user settings
                // supply the credentials; both are read again for every order.
                string kdCode = "SF";
                string strAddress = string.Empty;
                string province = string.Empty;
                string city = string.Empty;
                string county = string.Empty;
                string receiveraddress = string.Empty;
                string DAddress = string.Empty;
                Sys_sysDistrict sysDistrict2 = null;
                Sys_sysDistrict sysDistrict = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                string clientCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNClientCode", kdCode + "KDNClientCodeValue", "");
                string checkWord = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNCheckWord", kdCode + "KDNCheckWordValue", "");

                // The district record sets the address parts when it is found; otherwise the
                // space-separated Receiverdistrict text is used instead.
                if (sysDistrict != null)
                {
                    sysDistrict2 = ToolServer.BaseData.GetDistrictById(sysDistrict.Parentid);
                    if (sysDistrict2 != null)
                    {
                        // A parent whose own parent id is 0 means the district is city level: it
                        // gives the city and its parent the province, with no county.
                        if (sysDistrict2.Parentid == 0)
                        {
                            city = sysDistrict.District;
                            //数据库里都是完整的名称，此处不需要去掉’市‘’区‘
                            province = sysDistrict.Parent;
                        }
                        else
                        {
                            // Otherwise the district is a county: its parent name gives the city
                            // and the grandparent's parent name the province.
                            city = sysDistrict.Parent;
                            county = sysDistrict.District;
                            //数据库里都是完整的名称，此处不需要去掉’市‘’区‘
                            province = sysDistrict2.Parent;
                        }
                    }
                }
                else
                {
                    if (order != null)
                    {
                        //获取到达地址
                        string[] area = order.Receiverdistrict.Split(' ');
                        // For example "P C X" gives province P, city C and county X; with two
                        // parts there is no county, and any other count leaves all three empty.
                        if (area.Length == 3)
                        {
                            province = area[0];
                            city = area[1];
                            county = area[2];
                        }
                        else if (area.Length == 2)
                        {
                            province = area[0];
                            city = area[1];
                        }
                    }
                }
                receiveraddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? (string.Empty) : order.Receiverstreetaddress;
                strAddress = province + city + county + receiveraddress;
                // The address sent is province, city, county and street run together without
                // separators, with GetConvertStr removing quotes, backslashes, tabs and percent
                // signs before the request.
                string strXml = FQClient.OrderFilter(new OrderFilterRequest() { FilterType = 1, Orderid = order.Ordercode, DAddress = GetConvertStr(strAddress)}, clientCode, checkWord);
                object obj = FQClient.Xml2Object(typeof(OrderFilterResponseHead), strXml);
                OrderFilterResponseHead head = obj as OrderFilterResponseHead;
                // Only a head of "OK" leads to reading the body; any other head is read as an
                // error response.
                if (head != null && head.Head == "OK")
                {
                    object objt = FQClient.Xml2Object(typeof(OrderFilterResponseBody), strXml);
                    OrderFilterResponseBody body = objt as OrderFilterResponseBody;
                    if (body != null)
                    {
                        OrderFilterResponse rectResult = body.Body;
                        if (rectResult != null)
                        {
                            OrderFilter rectOrder = rectResult.OrderFilter;
                            // A FilterResult of "2" passes the order; any other value puts it in
                            // wrongList with the remark as its error text for the dialog.
                            if (rectOrder.FilterResult == "2")
                            {
                                //不需要人工识别
                                rightList.Add(order);
                            }
                            else
                            {
                                //需要人工识别
                                order.ErrorMsg = rectOrder.Remark;
                                wrongList.Add(order);
                            }
                        }
                    }
                }
                else
                {
                    // On an error response the order is logged and given the error text but added
                    // to neither list, so the caller treats it as passing the filter.
                    object objt = FQClient.Xml2Object(typeof(OrderFilterResponseError), strXml);
                    OrderFilterResponseError error = objt as OrderFilterResponseError;
                    if (error != null)
                    {
                        Log.WriteLog("筛选丰桥订单接口报错，错误原因：" + error.Error);
                        order.ErrorMsg = error.Error;
                    }
                }
            }
        }
    }
}
