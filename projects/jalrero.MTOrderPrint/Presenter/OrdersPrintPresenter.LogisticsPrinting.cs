/*
 * Checks which orders the chosen carrier can reach, then prints or previews their logistics
 * waybills. LogisticsPrinted and LogisticsPrintedView follow the same path. They save the orders
 * and run a province reachability check unless a user setting turns it off. When some orders fail,
 * the user picks through ProvincesOrderListView.
 * ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo then groups the orders under print numbers,
 * and the print service receives those groups. The ConvertDic overloads turn results keyed by
 * Bill_orders back into Bill_order keys, so the view gets three dictionaries that share the same
 * key objects. Both entry points read ShipTmpAndLogisticNoPresenter.ShipTemplate, so it is
 * expected to hold the chosen template.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.View;
using Renrafen.ToolBox.Tool;
using System;
using Renrafen.ToolBox.Enum;
using DevExpress.XtraEditors;
using System.Web;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.DbEntity.Enum;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using Renrafen.OrderManager.Enum;
using jalrero.Common;
using jalrero.MTOrderPrint.Common;
using Renrafen.CommonUtil;
using Top.Cloud.WLB.Api;
using DevExpress.XtraBars;
using jalrero.MTOrderPrint.IService;
using Renrafen.OrderManager.OrderStatistics;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using DevExpress.XtraPrinting.Control;
using Jalrero.OrderCommon.Common.DbEntity;
using Top.Cloud.WLB.Api.Domain;
using FQSDK.Logistics.DataEntity;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.LogisticsTmp;
using System.Linq;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Top.Api.Domain;
using Top.Api.Response;
using Top.Api.Request;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.SmsTmp;
using jalrero.Tool;


namespace jalrero.MTOrderPrint.Presenter
{
    /// <summary>
    /// 订单打印
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// Builds an address-reachable request with service type 88 from the receiver's district,
        /// and returns false.
        /// </summary>
        private bool CheckLogisticsBool(Bill_order order)
        {
            
            Top.Api.Request.LogisticsAddressReachableRequest req = new Top.Api.Request.LogisticsAddressReachableRequest();
            req.ServiceType = 88;

            string districtcode = string.Empty;
            // An unknown district id leaves districtcode empty, and AreaCode is then not set on
            // the request.
            if (ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid) != null)
            {
                districtcode = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid).Districtcode;
            }
            if (!string.IsNullOrEmpty(districtcode))
            {
                req.AreaCode = districtcode;
            }

            return false;
        }

        /// <summary>
        /// 检查物流公司
        /// </summary>
        private Top.Api.Domain.LogisticsPartner CheckLogistics(Bill_order order)
        {

            // Asks the Taobao logistics API which partners serve the route from the order's
            // delivery address to its receiver district. Returns the partner whose company code
            // matches the ship template's carrier, or null when none matches.
            string districtcode = string.Empty;
            if (ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid) != null)
            {
                districtcode = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid).Districtcode;
            }

            Top.Api.Request.LogisticsPartnersGetRequest req = new Top.Api.Request.LogisticsPartnersGetRequest();
            req.ServiceType = "online";
            //发货地 如果要校验这个条件 则必须填
            if (order.Deliveryaddressid != 0)
            {
                // The source is set only when the order has a delivery address id. The address's
                // City value and District value are trimmed and passed, in that order, to
                // GetDistrictidByCityAndDistrict. A null address sends two empty strings.
                var sendaddress = _ordersPrintLogisticsSingleService.GetDeliveryAddress(order.Deliveryaddressid);
                string province = string.Empty;
                string city = string.Empty;
                if (sendaddress != null)
                {
                    if (!string.IsNullOrEmpty(sendaddress.City))
                        province = sendaddress.City.Trim();
                    if (!string.IsNullOrEmpty(sendaddress.District))
                        city = sendaddress.District.Trim();
                }

                var sendCode = GetDistrictidByCityAndDistrict(province,city);
                req.SourceId = sendCode;
            }
            //目的地
            if (!string.IsNullOrEmpty(districtcode))
            {
                // TargetId stays unset when the receiver district has no code.
                req.TargetId = districtcode;
            }

            // The partner query is made in the context of the order's own shop.
            LogisticsPartnersGetResponse response = ToolServer.Taobao.WuliuNew.LogisticsPartnersGet(req, order.Shopid);
            string shipCompanyCode = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
            // The first partner whose CompanyCode equals the template's code is returned, so the
            // response order decides between duplicates.
            foreach (var par in response.LogisticsPartners)
            {
                if (par.Partner.CompanyCode == shipCompanyCode)
                {
                    return par;
                }
            }
            return null;
        }

        

        /// <summary>
        /// 将分省规则检测结果转换为Bill_order对象
        /// </summary>
        private Dictionary<Bill_order, string> ConvertDicOrderString(Dictionary<Bill_orders, string> dic)
        {
            // Converts each Bill_orders key with GetConvertOrder and keeps its reason text. The
            // indexer assignment means two keys that convert to equal Bill_order values overwrite
            // each other instead of throwing.
            Dictionary<Bill_order, string> newDic = new Dictionary<Bill_order, string>();
            foreach (Bill_orders key in dic.Keys)
            {
                newDic[GetConvertOrder(key)] = dic[key] as string;
            }
            return newDic;
        }

        /// <summary>
        /// 将分省规则检测结果转换为Bill_order对象
        /// </summary>
        private Dictionary<Bill_order, string> ConvertDic(Dictionary<Bill_orders, string> dic)
        {
            // Same conversion as ConvertDicOrderString. The reason dictionary it returns supplies
            // the key objects that the two overloads below reuse.
            Dictionary<Bill_order, string> newDic = new Dictionary<Bill_order, string>();
            foreach (Bill_orders key in dic.Keys)
            {
                newDic[GetConvertOrder(key)] = dic[key];
            }
            return newDic;
        }

        /// <summary>
        /// 将分省规则检测结果转换为Bill_order对象
        /// </summary>
        private Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> ConvertDic(Dictionary<Bill_order, string> reasonDic, Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner> dic)
        {
            // Re-keys partner results by matching Ordercode against reasonDic's keys, so this
            // dictionary and the reason dictionary share the same Bill_order instances. An order
            // whose Ordercode has no match in reasonDic is left out. The nested scan costs one
            // pass over reasonDic per input key.
            Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> newDic = new Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner>();
            foreach (Bill_orders key in dic.Keys)
            {
                foreach (Bill_order key1 in reasonDic.Keys)
                {
                    if (key.Ordercode == key1.Ordercode)
                    {
                        newDic[key1] = dic[key];
                        break;
                    }
                }
            }
            return newDic;
        }

        /// <summary>
        /// 将分省规则检测结果转换为Bill_order对象
        /// </summary>
        private Dictionary<Bill_order, bool> ConvertDic(Dictionary<Bill_order, string> reasonDic, Dictionary<Bill_orders, bool> dic)
        {
            // Same Ordercode matching as the partner overload, applied to the per-order
            // reachability flags.
            Dictionary<Bill_order, bool> newDic = new Dictionary<Bill_order, bool>();
            foreach (Bill_orders key in dic.Keys)
            {
                foreach (Bill_order key1 in reasonDic.Keys)
                {
                    if (key.Ordercode == key1.Ordercode)
                    {
                        newDic[key1] = dic[key];
                        break;
                    }
                }
            }
            return newDic;
        }

        /// <summary>
        /// 获取物流面单
        /// </summary>
        public void LogisticsPrinted(IList<Bill_order> _billOrderList, bool isUnite)
        {
            // Saves the selection first. The list it returns, not the caller's, is the one that
            // gets checked and printed.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList,true);

            // The reachability check runs unless the NotCheckProvince/CheckProvince user setting
            // parses to true. Its default is "false", so the check runs when the setting is
            // absent.
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")) == false)
            {
                object[] obj =null;
                Dictionary<Bill_order, string> dic=null;
                IList<Bill_order> newList = null;
                Dictionary<Bill_order, bool> dicProvince = null;
                int count = 0;
                Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> dictopLog = null;

                bool IsQFKD = false;
                //判断是否是物流宝 圈子
                if (_billOrderList != null && _billOrderList.Count >= 0)
                {
                    // Company code QFKD selects this presenter's own SmartCheckProvinceWithBill,
                    // which works on Bill_order. Any other carrier goes through
                    // LogisticsAddressReachablePresenter, which works on converted Bill_orders.
                    string shipCompanyCode = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                    if (shipCompanyCode == "QFKD")
                    {
                        IsQFKD = true;
                    }
                }
                if (IsQFKD)
                {
                    // Both checks return the same five-slot array: reasons, matched partners,
                    // reachability flags, an order list, and a count. A count above zero brings up
                    // the selection view.
                    obj = SmartCheckProvinceWithBill(_billOrderList);
                    dic = obj[0] as Dictionary<Bill_order, string>;
                    dictopLog = obj[1] as Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner>;
                    dicProvince = obj[2] as Dictionary<Bill_order, bool>;
                    newList = obj[3] as IList<Bill_order>;
                    count = DataConvert.ToInt(obj[4]);
                }
                else
                {
                    obj = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                    Dictionary<Bill_orders, string> newDic = obj[0] as Dictionary<Bill_orders, string>;
                    Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner> dictopLog1 = obj[1] as Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner>;
                    Dictionary<Bill_orders, bool> dicProvince1 = obj[2] as Dictionary<Bill_orders, bool>;
                    newList = obj[3] as IList<Bill_order>;
                    count = DataConvert.ToInt(obj[4]);

                    // Reasons are converted first because the partner and flag conversions take
                    // their key objects from the converted reason dictionary.
                    dic = ConvertDic(newDic);
                    dictopLog = ConvertDic(dic, dictopLog1);
                    dicProvince = ConvertDic(dic, dicProvince1);
                }
                
            
                if (count>0)
                {
                    // The view returns a choice. PRINTALL keeps every order, PRINTRIGHT keeps only
                    // the orders flagged true, and any other value abandons printing.
                    ProvincesOrderListView.showView(dicProvince, dictopLog, dic, true);
                    string isContinue = ProvincesOrderListView.ReturnValue as string;
                    if (isContinue == "PRINTALL")
                    {
                        
                    }
                    else if (isContinue == "PRINTRIGHT")
                    {
                        Dictionary<Bill_order, bool> resultDic = ProvincesOrderListView.ReturnDic;
                        // Each order flagged false is matched to the working list by Id and
                        // removed. The loop breaks right after Remove, so the changed list is not
                        // enumerated further. Example: three orders with the second flagged false
                        // leave two to print.
                        foreach (Bill_order key in resultDic.Keys)
                        {
                            if (resultDic[key] == false)
                            {
                                foreach (Bill_order order in _billOrderList)
                                {
                                    if (order.Id == key.Id)
                                    {
                                        if (resultDic[key])
                                        {
                                            break;
                                        }
                                        _billOrderList.Remove(order);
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
            
            // This empty-list check sits inside the reachability block, so with the check turned
            // off an empty list goes straight on to number assignment.
            if (_billOrderList == null || _billOrderList.Count == 0)
            {
                XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                _billOrderList =newList;
                return;
            }
            }

            // Reloads each order by Id and collects those whose Islogisticsprinted flag is still
            // 0.
            IList<Bill_order> ListReturn = new List<Bill_order>();
            foreach (var item in _billOrderList)
            {
                var _order = _orderListService.GetOrder(item.Id);
                if (_order.Islogisticsprinted == 0)
                {
                    ListReturn.Add(_order);
                }
            }

            // AutoCreateLogisticNo groups the orders under print numbers and reports problems
            // through FindInfo. A non-empty FindInfo stops printing and is shown to the user. The
            // third argument is true here and false in the preview path.
            string FindInfo = string.Empty;
            //打印订单运单模板为空验，并且把订单运单号排好
            Dictionary<string, IList<Bill_order>> DicPrintNoAndOrderList = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, true, out FindInfo);
            foreach (string key in DicPrintNoAndOrderList.Keys)
            {
                var orderlist = DicPrintNoAndOrderList[key];
            }

            if (string.IsNullOrEmpty(FindInfo))
            {
                //记录军令状打印时间
                string time = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
                // The stored setting is a comma-separated list of print times. Splitting an empty
                // setting gives one empty entry, so the first save produces a leading comma
                // followed by the timestamp.
                string[] mlsarr = time.Split(',');
                // When more than five entries are stored, or the entry count plus 19 (the
                // timestamp length) reaches 200, the oldest entry is dropped before the new time
                // is added. Example: six stored entries T1 to T6 become T2 to T6 plus now, so once
                // the list fills it stays at six entries.
                if (mlsarr.Length > 5
                    || mlsarr.Length +System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
                {
                    // isdel is true only for the first entry, so the loop copies every later
                    // entry, each followed by a comma, ready for the new time to be appended.
                    bool isdel = true;
                    time = "";
                    foreach (string s in mlsarr)
                    {
                        if (isdel)
                        {
                            isdel = false;
                        }
                        else
                        {
                            time += s + ",";
                        }
                    }
                    time += System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    time +=","+ System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                time = time.Trim();
                // If the joined text still reaches 200 characters, everything before the first
                // comma is cut and the outer commas are trimmed. This drops the oldest entry.
                if (time.Length >= 200)
                {
                    time = time.Substring(time.IndexOf(',')).Trim(',');
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", time);

                
                string catchMsg = string.Empty;
                // Prints the grouped orders with the current template. It then uploads the
                // logistics numbers and reports the printed count for the orders that remained
                // after filtering.
                this._ordersPrintLogisticsSingleService.LogisticsPrinted(DicPrintNoAndOrderList, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref catchMsg);
                UpLogisticsNosFunction(_billOrderList);

                UploadPrintedNums(_billOrderList.Count,true);
            }
            else
            {
                // Number assignment problems are shown instead of printing, and no print time is
                // recorded.
                _logisticsSinglePrintView.ShowMsg(FindInfo);
            }
        }

        /// <summary>
        /// 获取物流面单(预览)
        /// </summary>
        public void LogisticsPrintedView(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            // Mirrors LogisticsPrinted through the reachability check and number assignment, with
            // three differences. It saves with false, assigns numbers with false, and ends in a
            // preview instead of a print.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList,false);

            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")) == false)
            {
                object[] obj = null;
                Dictionary<Bill_order, string> dic=null;
                IList<Bill_order> newList=null;
                Dictionary<Bill_order, bool> dicProvince=null;
                Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> dictopLog=null;



                int count = 0;
                bool IsQFKD = false;
                //判断是否是物流宝 圈子
                if (_billOrderList != null && _billOrderList.Count >= 0)
                {
                    string shipCompanyCode = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                    if (shipCompanyCode == "QFKD")
                    {
                        IsQFKD = true;
                    }
                }
                if (IsQFKD)
                {
                    obj = SmartCheckProvinceWithBill(_billOrderList);
                    dic = obj[0] as Dictionary<Bill_order, string>;
                    dictopLog = obj[1] as Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner>;
                    dicProvince = obj[2] as Dictionary<Bill_order, bool>;
                    newList = obj[3] as IList<Bill_order>;
                    count = DataConvert.ToInt(obj[4]);

                }
                else
                {
                    obj = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);

                    Dictionary<Bill_orders, string> newDic = obj[0] as Dictionary<Bill_orders, string>;
                    Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner> dictopLog1 = obj[1] as Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner>;
                    Dictionary<Bill_orders, bool> dicProvince1 = obj[2] as Dictionary<Bill_orders, bool>;
                    newList = obj[3] as IList<Bill_order>;
                    count = DataConvert.ToInt(obj[4]);

                    dic = ConvertDic(newDic);
                    dictopLog = ConvertDic(dic, dictopLog1);
                    dicProvince = ConvertDic(dic, dicProvince1);
                }
                if (count>0)
                {
                    ProvincesOrderListView.showView(dicProvince, dictopLog, dic, true);
                    string isContinue = ProvincesOrderListView.ReturnValue as string;
                    if (isContinue == "PRINTALL")
                    {

                    }
                    else if (isContinue == "PRINTRIGHT")
                    {
                        Dictionary<Bill_order, bool> resultDic = ProvincesOrderListView.ReturnDic;
                        foreach (Bill_order key in resultDic.Keys)
                        {
                            if (resultDic[key] == false)
                            {
                                foreach (Bill_order order in _billOrderList)
                                {
                                    if (order.Id == key.Id)
                                    {
                                        if (resultDic[key])
                                        {
                                            break;
                                        }
                                        _billOrderList.Remove(order);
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

                // As in LogisticsPrinted, this check is reached only when the reachability check
                // is on.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = newList;
                    return;
                }
            }

            string FindInfo = string.Empty;
            //打印订单运单模板为空验，并且把订单运单号排好
            Dictionary<string, IList<Bill_order>> DicPrintNoAndOrderList = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, false, out FindInfo);
            foreach (string key in DicPrintNoAndOrderList.Keys)
            {
                var orderlist = DicPrintNoAndOrderList[key];
            }
            if (string.IsNullOrEmpty(FindInfo))
            {
                // isLogisticsAndDelivery picks which print view's grid shows the numbered groups
                // before the service renders the preview.
                if (isLogisticsAndDelivery)
                {
                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(DicPrintNoAndOrderList);
                }
                else
                {
                    LogisticsSinglePrintView.RefDataGrid(DicPrintNoAndOrderList);
                }
                string catchMsg = string.Empty;
                // The preview path records no print time and uploads nothing.
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(DicPrintNoAndOrderList, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref catchMsg);
            }
            else
            {
                _logisticsSinglePrintView.ShowMsg(FindInfo);
            }
        }

        /// <summary>
        /// 统计将打印的网店面单数
        /// </summary>
        private bool CheckCount(CaiNiaoEntity entity, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, ref int count)
        {
            // Returns whether the waybill quota covers the groups about to print. On failure,
            // count receives the available quota; otherwise count keeps the caller's value.
            bool isSuccess = true;
            // With IsSetDzmdShop set to "true", the quota is per mapped shop. The first order's
            // Shopid of each group is looked up in SetDzmdShop to find the shop whose quota it
            // draws on, and groups are collected under that shop id.
            string shopset = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsSetDzmdShop", "IsSetDzmdShopValue", "false");
            if (shopset == "true")
            {
                //当设置了菜鸟额度变为按网店分配额度是的情况
                Dictionary<int, IList<IList<Bill_order>>> dic = new Dictionary<int, IList<IList<Bill_order>>>();
                IList<IList<Bill_order>> retList = new List<IList<Bill_order>>();
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    IList<Bill_order> orders = dicPrintNoAndOrderList[key];
                    // Null or empty groups are skipped and take no quota.
                    if (orders != null && orders.Count > 0)
                    {
                        int shopid = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetDzmdShop", orders[0].Shopid.ToString(), ""));
                        if (!dic.ContainsKey(shopid))
                        {
                            retList = new List<IList<Bill_order>>();
                            retList.Add(orders);
                            dic.Add(shopid, retList);
                        }
                        else
                        {
                            dic[shopid].Add(orders);
                        }
                    }
                }
                // Each shop needs one waybill per group. Example: groups A and B both map to shop
                // 7 with dicCount[7] = 1, so 1 < 2 fails and count becomes 1. The first shop short
                // of quota ends the scan, and a null dicCount lets every shop pass.
                foreach (int key in dic.Keys)
                {
                    int dzmdCount = 0;
                    IList<IList<Bill_order>> needOrders = dic[key];
                    if (entity.dicCount != null)
                    {
                        dzmdCount = entity.dicCount[key];
                        if (dzmdCount < needOrders.Count)
                        {
                            isSuccess = false;
                            count = dzmdCount;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Without per-shop quotas, the quota is checked only when the first search entry
                // has CpType 2. Branch.Quantity, or 0 with no Branch, is compared with the number
                // of print-number groups. Example: a quantity of 3 against 5 groups sets count to
                // 3 and returns false. A null SearchList passes.
                var tempCount = 0;
                if (entity.SearchList != null && entity.SearchList[0].CpType == 2)
                {
                    if (entity.Branch != null)
                    {
                        tempCount = DataConvert.ToInt(entity.Branch.Quantity);
                    }
                    if (tempCount < dicPrintNoAndOrderList.Keys.Count)
                    {
                        count = tempCount;
                        isSuccess = false;
                    }
                }
            }
            return isSuccess;
        }


    }
}
