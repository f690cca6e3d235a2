/*
 * Turns one downloaded order, given in either of two input shapes, into a Bill_order header row
 * and its Bill_orderProduct rows, which are stored through the Session this DAO inherits. Each
 * SaveOrderDetail fills the header and then walks the goods to build product rows and the order's
 * totals, names and codes. It then splits the receiver address into province, city and district
 * and resolves a district id through ToolServer.BaseData lookups, using a configurable rename
 * table from GetNewNameDistrictDic. A row that already exists is updated and its products are
 * replaced. A new order is inserted and also queued by PushOrder, whose background StartPush
 * thread encrypts and sends queued entries first-in first-out until the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.IDao;
using jalrero.MDOrderPrint.Common;
using jalrero.Common;
using Renrafen.ToolBox.Operation;
using jalrero.Tool;
using TaltaRen.Domain.Common;
using TaltaRen.Domain.Order;
using TaltaRen.Domain.Shop;
using TaltaRen.Request.Order;
using TaltaRen.Services;

namespace jalrero.MDOrderPrint.Dao
{
    /// <summary>
    /// Persists orders through this.Session, and keeps a per-instance push queue and push thread
    /// that every save on this instance shares.
    /// </summary>
    public class DownloadOfWMOrderDetailDao : CommonBaseDao, IDownloadOfWMDetailDao
    {
        /// <summary>
        /// Saves an OrderFullInfoList order. It returns without writing anything when orderInfo is
        /// null. Otherwise it builds the header and products in memory, resolves the address, and
        /// only then writes, so nothing reaches the Session until every field has been computed.
        /// </summary>
        public void SaveOrderDetail(OrderFullInfoList orderInfo, Sys_shop shop, bool isCover)
        {
            Bill_order orderModel = null;
            List<Bill_orderProduct> orderProductList = new List<Bill_orderProduct>();
            OrderFullInfoList details = orderInfo;
            if (details == null) { return; }
           {
                // An order is matched by its order code alone. A found row keeps its Id, which
                // later selects the update branch. A new entity starts with Isdelete 0 and takes
                // the insert branch unless its Id is positive.
                orderModel = this.Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", Renrafen.CommonUtil.DataConvert.ToString(details.Order_No));
                if (orderModel == null)
                {
                    orderModel = new Bill_order();
                    orderModel.Isdelete = 0;
                }
                else
                {
                    orderModel.Id = orderModel.Id;
                }
                
                orderModel.Billtype = 0;
                // shop is dereferenced here, so this method needs a non-null shop even though the
                // push step later checks it for null.
                orderModel.Shopid = shop.Id;
                if (details != null)
                {
                    orderModel.Ordercode = details.Order_No;
                    orderModel.Detailurl = details.Order_Id;
                    orderModel.Logisticstype = 0;
                    // The state comes from the order, pay and delivery statuses together. The
                    // goods loop below can still raise it to 5 when an item's refund state calls
                    // for it.
                    orderModel.State = OrderStateGetter.GetOrderStateByState(details.Order_Status,details.Pay_Status,details.Delivery_Status);
                
                    // Payment holds the amount actually paid. The discount further down is derived
                    // from it as the goods total plus delivery minus this value.
                    orderModel.Payment = Renrafen.CommonUtil.DataConvert.ToDecimal(details.Real_Amount);
                    orderModel.Tradetime = Renrafen.CommonUtil.DataConvert.ToDateTime(details.Create_Time);
                    orderModel.Modifytime = DateTime.Now;
                    orderModel.Postfee = Renrafen.CommonUtil.DataConvert.ToDecimal(details.Delivery_Amount);
                    orderModel.Paytime = Renrafen.CommonUtil.DataConvert.ToDateTime(details.Pay_Time);
                    // Deliverytime and the other dates are converted from platform values by
                    // DataConvert, and each is overwritten on every save.
                    orderModel.Deliverytime = Renrafen.CommonUtil.DataConvert.ToDateTime(details.Delivery_Time);
                    orderModel.Orderremark = details.Order_Flag_Memo;
                    orderModel.Buyermessage = details.Remark;
                }
                string productName = string.Empty;
                string ProductSellPropertys = string.Empty;
                decimal totalFee = 0.0M;
                string outercode = string.Empty;
                int nums = 0;
                        // DetailGoods is read without a null check, so it must be non-null. An
                        // empty list leaves the totals at zero and the name, code and property
                        // strings empty.
                        if (details.DetailGoods.Count > 0)
                        {
                            foreach (FullOrderDetailesGoods item in details.DetailGoods)
                            {
                                Bill_orderProduct op = new Bill_orderProduct();
                                // The platform's detail id becomes the child order code, which
                                // ties each product row back to its line on the platform.
                                op.ChildOrderCode = Renrafen.CommonUtil.DataConvert.ToString(item.Order_Detail_Id);
                                op.Modifytime = DateTime.Now;
                                // Nums is an int, and it feeds both the line total and the order's
                                // item count.
                                op.Nums =  Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.CommonUtil.DataConvert.ToDecimal(item.Qty));
                                op.Outercode = item.Sku_Code;
                                op.Skuoutercode = item.Sku_Code;
                                op.Price = Renrafen.CommonUtil.DataConvert.ToDecimal(item.Price);
                                //退款状态
                                if (Renrafen.CommonUtil.DataConvert.ToInt(item.Return_Type) != 0)
                                {
                                    orderModel.Refundstate = RefundStateConvert(item.Return_Status);
                                    op.Refundstate = RefundStateConvert(item.Return_Status);
                                }
                                else
                                { 
                                    
                                        op.Refundstate = -1;
                                }

                                // Once the state is 5 it is never changed back. Any item whose
                                // refund state is 0, 2 or 6 sets it. For example, a Return_Status
                                // of "10" maps to 2 and sets 5, while "9" maps to 5 and does not.
                                if (orderModel.State != 5)
                                {
                                    if (op.Refundstate == 0  || op.Refundstate == 2 || op.Refundstate == 6)
                                    {
                                        
                                            orderModel.State = 5;
                                    }
                                }
                                op.Productname = item.Sku_Name;
                                // The line total is price times quantity, for example 12.50 × 3 =
                                // 37.50. It is added to totalFee, which later becomes Totalfee and
                                // feeds the discount.
                                decimal productTotal = op.Price * op.Nums;
                                op.Totalprice = productTotal;
                                totalFee += productTotal;
                                orderProductList.Add(op);
                                #region 物资名称处理
                                // A name is appended only while the joined string is under 400
                                // characters. The last name added can push it past 400, and every
                                // name after that is dropped.
                                if (productName.Length < 400)
                                {
                                    productName += op.Productname + ",";
                                }
                                // The short title is copied from the first stored product row that
                                // has one. The match uses the online key when the key is non-empty
                                // and the product name otherwise. With no match, Shorttitle stays
                                // unset.
                                if (!string.IsNullOrEmpty( op.Productonlinekey))
                                {
                                    string sqlwhereShortTitle = "shortTitle is not null and Productonlinekey={0}";
                                    Bill_orderProduct _boproduct = this.Session.GetFristEntityByWhere<Bill_orderProduct>(sqlwhereShortTitle, op.Productonlinekey);
                                    if (_boproduct != null)
                                    {
                                        op.Shorttitle = _boproduct.Shorttitle;
                                    }
                                }
                                else{
                                    string sqlwhereShortTitle = "shortTitle is not null and productName={0}";
                                    Bill_orderProduct _boproduct = this.Session.GetFristEntityByWhere<Bill_orderProduct>(sqlwhereShortTitle, op.Productname);
                                     if (_boproduct != null)
                                     {
                                         op.Shorttitle = _boproduct.Shorttitle;
                                     }
                                 }
                                #endregion
                                // Codes, counts and sell properties are collected for every item
                                // with no length cap here, and each string keeps a trailing comma
                                // that is trimmed after the loop.
                                outercode += op.Outercode + ",";
                                nums += op.Nums;
                                ProductSellPropertys += op.Productsellproperty + ",";
                            }
                        }
                orderModel.Totalfee = totalFee;
                #region 处理商品名称
                // Commas are trimmed from both ends. If a comma still appears after position 0,
                // there are at least two names and the literal prefix is added. For example,
                // "A,B," becomes the prefix plus "A,B", while "A," becomes just "A".
                orderModel.Productname = (productName.Trim(new char[] { ',' }).IndexOf(',') > 0 ? "【多件】" : "") + productName.Trim(new char[] { ',' });
                #endregion
                // The outer code is cut to its first 90 characters, so the last code in it can be
                // cut partway. With 95 characters, only the first 90 are kept, and commas at the
                // ends are then trimmed.
                if (outercode.Length >= 90)
                {
                    orderModel.Outercode = outercode.Substring(0, 90).Trim(new char[] { ',' });
                }
                else
                {
                    orderModel.Outercode = outercode.Trim(new char[] { ',' });
                }
                orderModel.Nums = nums;
                // A list that is non-empty but made only of commas, for example ",," from two
                // items without properties, is trimmed to an empty string.
                if (!string.IsNullOrEmpty(ProductSellPropertys))
                {
                    orderModel.ProductSellPropertys = ProductSellPropertys.Trim(new char[] { ',' });
                }
                // Worked example: goods total 100, delivery 10 and real amount 95 give a discount
                // of 15. A negative result means more was paid than goods plus delivery.
                orderModel.Discountfee = totalFee + Renrafen.CommonUtil.DataConvert.ToDecimal(details.Delivery_Amount) - Renrafen.CommonUtil.DataConvert.ToDecimal(details.Real_Amount);
                // The tracking number is overwritten only when the download carries one, so a
                // number already stored survives an empty value.
                if (!string.IsNullOrEmpty(   details.Express_No))
                {
                    orderModel.Logisticsno = details.Express_No;
                }
                string Logisticscompany = details.Carrier_Name;
                if (!string.IsNullOrEmpty(Logisticscompany))
                {
                    // The carrier name is mapped to a ship company under system id 28. When
                    // nothing matches, the company name and id keep whatever the row already had.
                    Sys_shipCompany sysShip = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(28, Logisticscompany);
                    if (sysShip != null)
                    {
                        orderModel.Logisticscompany = sysShip.Name;
                        orderModel.Logisticscompanyid = sysShip.Id;
                    }
                }
                // The receiver name also fills the buyer name and buyer IM account, because this
                // input shape carries no separate buyer fields here.
                orderModel.Buyername = details.Receiver_Name;
                orderModel.Receivername = details.Receiver_Name;
                orderModel.Receivermobile = Renrafen.CommonUtil.DataConvert.ToString(details.Receiver_Tel);
                orderModel.Buyerimaccount = details.Receiver_Name;
                orderModel.Buyerimtype = 0;
                string pronvice = string.Empty;
                string city = string.Empty;
                string district = string.Empty;
                // The address is parsed only if it contains a space, and it is split on single
                // spaces, so two spaces in a row give an empty part. With four or more parts, the
                // first three are province, city and district. With exactly three, the third part
                // is the street and the district stays empty. With two or fewer, nothing is set.
                if (!string.IsNullOrEmpty(details.Receiver_Address) && details.Receiver_Address.Contains(" "))
                {
                    string[] addStr = details.Receiver_Address.Split(new char[] { ' ' });
                    if (addStr.Length > 3)
                    {
                        // Receiverdistrict stores the three region parts joined with no separator.
                        // It may be replaced at the end by a spaced form when no district id is
                        // found.
                        orderModel.Receiverdistrict = addStr[0] + addStr[1] + addStr[2];
                        pronvice = addStr[0];
                        city = addStr[1];
                        district = addStr[2];
                        if (addStr.Length > 4)
                        {
                            string tempAddress = "";
                            // Parts from index 3 onward are joined with no separator, and the
                            // province, city and district names are removed from each part. For
                            // example, "P C D Road 5" gives the street "Road5".
                            for (int i = 3; i < addStr.Length; i++)
                            {
                                tempAddress += addStr[i].Replace(pronvice, "").Replace(city, "").Replace(district, "");
                            }
                            orderModel.Receiverstreetaddress = tempAddress;
                        }
                        else
                        {
                            orderModel.Receiverstreetaddress = addStr[3].Replace(pronvice, "").Replace(city, "").Replace(district, ""); ;
                        }
                    }
                    else if (addStr.Length == 3)
                    {
                        // In the three-part case only the province and city are removed from the
                        // street part, and the district variable stays empty, which steers the id
                        // lookup into the province-and-city branch.
                        orderModel.Receiverdistrict = addStr[0] + addStr[1];
                        pronvice = addStr[0];
                        city = addStr[1];
                        orderModel.Receiverstreetaddress = addStr[2].Replace(pronvice, "").Replace(city, "");
                    }
                }

                //如果市区自提订单出现市城区地址不正确的情况

                
                if (city.Contains("深圳") && district.Contains("坪山"))
                {
                    district = "坪山新区";//特殊
                }
                if (city.Contains("深圳") && district.Contains("大鹏"))
                {
                    district = "大鹏新区";//特殊
                }
                if (city.Contains("深圳") && district.Contains("龙华"))
                {
                    district = "龙华新区";//特殊
                }
                if (city.Contains("深圳") && district.Contains("光明"))
                {
                    district = "光明新区";//特殊
                }
                // The id lookup needs province, city and district all non-empty. It tries the
                // districts under the city in this order: an exact name, a name containing the
                // district, the configured rename table, and then one fallback for municipalities
                // and another for everything else.
                if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city) && !string.IsNullOrEmpty(district))
                {
                    // The argument 1 is passed unchanged to every BaseData district lookup in this
                    // class.
                    IList<Sys_sysDistrict> sysDistricts = ToolServer.BaseData.GetDistrictByParentName(1, city);//根据市得到下面的县区
                    if (sysDistricts != null && sysDistricts.Count > 0)
                    {
                        var temp = sysDistricts as List<Sys_sysDistrict>;
                        // The first exact match wins over any containment match. For example, a
                        // district "D" matches the entry "D" before an entry such as "DX".
                        Sys_sysDistrict sysModel = temp.Find(p => p.District == district); //优先取区县相等的
                        if (sysModel == null && district != null)
                        {
                                sysModel = (sysDistricts as List<Sys_sysDistrict>).Find(p => p.District.Contains(district));
                        }
                        if (sysModel == null)
                        {
                            // The rename table is read from configuration on each call. Only city
                            // keys that contain the city, or are contained in it, are tried.
                            // Within a key, the first entry whose name overlaps the district,
                            // either directly or after removing the 区, 县 and 市 characters, is used
                            // to find a stored district containing the mapped name.
                            var newNameDic = GetNewNameDistrictDic();
                            foreach (string key in newNameDic.Keys)
                            {
                                if (key.IndexOf(city) >= 0 || city.IndexOf(key) >= 0)
                                {
                                    Dictionary<string, string> oldAndNewNameDic = newNameDic[key];
                                    foreach (string newName in oldAndNewNameDic.Keys)
                                    {
                                        if (district.IndexOf(newName) >= 0 || newName.IndexOf(district) >= 0)
                                        {
                                            sysModel = (sysDistricts as List<Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            // Only the first overlapping entry for a city key is
                                            // tried. If its mapped name finds nothing, the outer
                                            // loop goes on to the next city key.
                                            break;
                                        }
                                        else if (district.IndexOf(newName.Replace("区","").Replace("县","").Replace("市","")) >= 0 || newName.IndexOf(district.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                        {
                                            sysModel = (sysDistricts as List<Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                    }
                                }
                                // Stops at the first city key that produced a match, so the order
                                // of keys in the configuration decides between overlapping keys.
                                if (sysModel != null)
                                {
                                    break;
                                }
                            }
                        }
                        if (sysModel != null)//如果不为空
                        {
                            orderModel.Receiverdistrictid = sysModel.Id;
                        }
                        else if (pronvice == "重庆" || pronvice == "北京" || pronvice == "上海" || pronvice == "天津")
                        {
                            Sys_sysDistrict sysModel2 = (sysDistricts as List<Sys_sysDistrict>).Find(p => p.District.Contains(district.Replace("县", "").Replace("区", "")));
                            if (sysModel2 != null)
                            {
                                orderModel.Receiverdistrictid = sysModel2.Id;
                            }
                            else
                            {
                                sysModel = ToolServer.BaseData.GetDistrictByName(1, city);
                                if (sysModel != null)
                                {
                                    orderModel.Receiverdistrictid = sysModel.Id;
                                }
                            }
                        }
                        else
                        { 
                            // For other provinces, the first district under the city whose Parent
                            // contains the province name is taken. If none qualifies, the city's
                            // own record is used.
                            Sys_sysDistrict sysModel3 =(sysDistricts as List<Sys_sysDistrict>).Find(p=>p.Parent.Contains(pronvice));
                            if (sysModel3 != null)
                            {
                                orderModel.Receiverdistrictid =sysModel3.Id;
                            }
                            else
                            { 
                                Sys_sysDistrict sysModel4=ToolServer.BaseData.GetDistrictByName(1, city);
                                if (sysModel4 != null)
                                {
                                    orderModel.Receiverdistrictid = sysModel4.Id;
                                }
                            }
                        }
                    }
                    else
                    {
                        // When the city has no child districts, the province's children are
                        // searched for one whose name contains the city, so the id then points at
                        // the city record.
                        sysDistricts = ToolServer.BaseData.GetDistrictByParentName(1, pronvice);//根据省区得到下面区
                        if (sysDistricts != null && sysDistricts.Count > 0)
                        {
                            var temp = sysDistricts as List<Sys_sysDistrict>;
                            Sys_sysDistrict sysModel = temp.Find(p => p.District.Contains(city));

                            if (sysModel != null)
                            {
                                orderModel.Receiverdistrictid = sysModel.Id;
                            }
                        }
                       
                    }
                }
                else if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city))
                {
                    Sys_sysDistrict sysModel2 = ToolServer.BaseData.GetDistrictByName(1, pronvice);
                    if (sysModel2 == null)
                    {
                        IList<Sys_sysDistrict> sysDistricts = ToolServer.BaseData.GetDistrictByParentName(1, pronvice);
                        if (sysDistricts != null && sysDistricts.Count > 0)
                        {
                            sysModel2 = sysDistricts[0];
                        }
                        if (sysModel2 != null)
                        {
                            orderModel.Receiverdistrictid = sysModel2.Id;
                        }
                    }
                }
                // When no positive id was resolved, Receiverdistrict becomes the three names
                // separated by spaces. For example, a three-part address gives "P C " with an
                // empty district at the end.
                if (orderModel.Receiverdistrictid <= 0)
                {
                    orderModel.Receiverdistrict = pronvice + " " + city + " " + district;
                }

                //end 如果市区自提订单出现市城区地址不正确的情况
                int _billOrderId = 0;
                string _billOrderCode = string.Empty;
                // Update path: the header is updated by key, every product row with this order id
                // is deleted, and the freshly built list is inserted. The stored products
                // therefore always mirror the latest download.
                if (orderModel.Id > 0)
                {
                    this.Session.UpdateByKey<Bill_order>(orderModel);
                    _billOrderId = orderModel.Id;
                    _billOrderCode = orderModel.Ordercode;
                    this.Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", _billOrderId);
                    foreach (Bill_orderProduct _orderPro in orderProductList)
                    {
                        _orderPro.Bill_order_id = _billOrderId;
                        _orderPro.Ordercode = _billOrderCode;
                        this.Session.Insert(_orderPro);
                    }
                }
                else
                {
                    // Insert path: the products are linked through the Id and order code that
                    // orderModel holds after Insert, so the header must be inserted before its
                    // products.
                    this.Session.Insert(orderModel);
                    _billOrderId = orderModel.Id;
                    _billOrderCode = orderModel.Ordercode;
                    foreach (Bill_orderProduct _orderPro in orderProductList)
                    {
                        _orderPro.Bill_order_id = _billOrderId;
                        _orderPro.Ordercode = _billOrderCode;
                        this.Session.Insert(_orderPro);
                    }
                    // Only newly inserted orders are pushed. Any exception from queuing is logged
                    // and swallowed, so a push problem never undoes the save above.
                    try
                    {
                         string shopNamePush = "";
                         if (shop != null)
                         {
                             shopNamePush = shop.Name;
                         }

                         // Receiverphone is used unless it equals the empty string exactly. Only
                         // then is the mobile sent, so a null phone is passed through as null. The
                         // trade time is formatted as year-month-day and 24-hour time.
                         PushOrder(32, shopNamePush, pronvice, city, district, orderModel.Receiverdistrict, orderModel.Receiverstreetaddress, (orderModel.Receiverphone == "" ? orderModel.Receivermobile : orderModel.Receiverphone), orderModel.Receivername, orderModel.Productname, orderModel.Totalfee, orderModel.Nums, orderModel.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog(ex);
                    }
                }

                
            }
        }

        /// <summary>
        /// Parses the NewNameDistrict setting into city key → (name in the address → name in the
        /// district table). Entries are split on ';', city and pairs on '|', pairs on ',' and each
        /// pair on ':'. An entry without exactly one '|' is skipped, as is a pair without exactly
        /// one ':', and a later duplicate key overwrites an earlier one. For example,
        /// "C1|A:B,D:E;C2|F:G" gives {C1:{A:B, D:E}, C2:{F:G}}. An empty setting gives an empty
        /// dictionary.
        /// </summary>
        private Dictionary<string, Dictionary<string,string>> GetNewNameDistrictDic()
        {
           //long1|市:市A,市B;市:市C,
            string nameStrAll = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> _newNameDic = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(nameStrAll))
            {
                string[] nameAry = nameStrAll.Split(';');
                foreach (string nameStr in nameAry)
                {
                    string[] nameAry2 = nameStr.Split('|');
                    if (nameAry2.Length == 2)
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        string[] nameAry3 = nameAry2[1].Split(',');
                        foreach (string kv in nameAry3)
                        {
                            string[] nameAry4 = kv.Split(':');
                            if (nameAry4.Length == 2)
                            {
                                dic[nameAry4[0]] = nameAry4[1];
                            }
                        }
                        _newNameDic[nameAry2[0]] = dic;
                    }
                }
                return _newNameDic;
            }
            return _newNameDic;
        }


        /// <summary>
        /// Saves an OrderListInfo order by the same steps as the other overload. The differences
        /// are that the header comes from DetailOrder and the goods from the separate DetailGoods
        /// list. It also takes its discount directly from the platform and fills the photo, adjust
        /// fee and online keys. Its address handling drops the name stripping, the three-part case
        /// and the municipality fallback.
        /// </summary>
        public void SaveOrderDetail(OrderListInfo orderModel, Sys_shop shop, bool isCover)
        {
            Bill_order mtpOrder = null;
            List<Bill_orderProduct> orderProductList = new List<Bill_orderProduct>();
            // orderModel is dereferenced before the null check on DetailOrder, so the parameter
            // itself must be non-null.
            TaltaRen.Domain.Order.OrderDetailOrder details = orderModel.DetailOrder;
            if (details == null) { return; }
            {
                mtpOrder = this.Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", Renrafen.CommonUtil.DataConvert.ToString(details.OrderNo));
                if (mtpOrder == null)
                {
                    mtpOrder = new Bill_order();
                    mtpOrder.Isdelete = 0;
                }
                else
                {
                    mtpOrder.Id = mtpOrder.Id;
                }
                mtpOrder.Billtype = 0;
                mtpOrder.Shopid = shop.Id;
                if (details != null)
                {
                    mtpOrder.Ordercode = details.OrderNo;
                    mtpOrder.Detailurl = details.Id;
                    mtpOrder.Logisticstype = 0;
                    // Here the state is mapped from the single Order_State of the list entry
                    // rather than from three separate statuses.
                    mtpOrder.State = OrderStateGetter.GetOrderStateByState(orderModel.Order_State);
                    mtpOrder.Payment = Renrafen.CommonUtil.DataConvert.ToDecimal(details.RealAmount);
                    // The discount is the platform's DiscountAmount, not a value derived from the
                    // goods total as in the other overload.
                    mtpOrder.Discountfee = Renrafen.CommonUtil.DataConvert.ToDecimal(details.DiscountAmount);
                    mtpOrder.Tradetime = Renrafen.CommonUtil.DataConvert.ToDateTime(details.CreateTime);
                    mtpOrder.Modifytime = DateTime.Now;
                    mtpOrder.Postfee = Renrafen.CommonUtil.DataConvert.ToDecimal(details.DeliveryFee);
                    mtpOrder.Buyernick = details.MemberName;
                    mtpOrder.Paytime = Renrafen.CommonUtil.DataConvert.ToDateTime(details.PayTime);
                    mtpOrder.Deliverytime = Renrafen.CommonUtil.DataConvert.ToDateTime(details.DeliveryTime);
                    mtpOrder.Orderremark = details.OrderFlagContent;
                   
                }
                string productName = string.Empty;
                string ProductSellPropertys = string.Empty;
                decimal totalFee = 0.0M;


                // The goods come from orderModel rather than details, and Count is read without a
                // null check, so DetailGoods must be set.
                IList<TaltaRen.Domain.Order.OrderDetailGoods> details2 = orderModel.DetailGoods;
                string outercode = string.Empty;
                int nums = 0;
                if (details2.Count > 0)
                {
                    foreach (TaltaRen.Domain.Order.OrderDetailGoods item in details2)
                    {
                        Bill_orderProduct op = new Bill_orderProduct();
                        op.ChildOrderCode = Renrafen.CommonUtil.DataConvert.ToString(item.Id);
                        op.Photo = item.ImageUrl;
                        // The adjust fee is the line amount minus the amount paid for it. For
                        // example, 30 − 27 gives 3.
                        op.Adjustfee = Renrafen.CommonUtil.DataConvert.ToDecimal(item.Amount) - Renrafen.CommonUtil.DataConvert.ToDecimal(item.RealAmount);
                        op.Modifytime = DateTime.Now;
                        op.Nums = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.CommonUtil.DataConvert.ToDecimal(item.Qty));
                        op.Outercode = item.ProductsCode;
                        // The platform item id becomes the SKU outer code, the product code
                        // becomes both the outer code and the SKU online key, and the product id
                        // becomes the online key used by the short-title lookup below.
                        op.Skuoutercode = item.ItemId;
                        op.Skuonlinekey = Renrafen.CommonUtil.DataConvert.ToString(item.ProductsCode);
                        op.Price = Renrafen.CommonUtil.DataConvert.ToDecimal(item.Price);
                        op.Productonlinekey = Renrafen.CommonUtil.DataConvert.ToString(item.ProductId);
                        //退款状态
                        if (Renrafen.CommonUtil.DataConvert.ToInt(item.ReturnType) != 0)
                        {
                            // As in the other overload, the order's refund state ends as that of
                            // the last item with a non-zero return type.
                            mtpOrder.Refundstate = RefundStateConvert(item.ReturnStatus);

                            op.Refundstate = RefundStateConvert(item.ReturnStatus);
                        }
                        else
                        {
                            op.Refundstate = -1;
                        }

                        if (mtpOrder.State != 5)
                        {
                            if (op.Refundstate == 0  || op.Refundstate == 2 || op.Refundstate == 6)
                            {

                                mtpOrder.State = 5;
                            }
                        }



                        // ItemDescription becomes the sell property, which is joined into the
                        // order's ProductSellPropertys after the loop.
                        op.Productsellproperty = item.ItemDescription;
                        op.Productname = item.ItemName;
                        

                        decimal productTotal = op.Price * op.Nums;
                        op.Totalprice = productTotal;
                        totalFee += productTotal;
                        orderProductList.Add(op);
                        #region 物资名称处理
                        if (productName.Length < 400)
                        {
                            productName += op.Productname + ",";
                        }
                        // Because Productonlinekey is filled from ProductId above, the short title
                        // is matched by key whenever the product id is non-empty, and by name
                        // otherwise.
                        if (!string.IsNullOrEmpty( op.Productonlinekey))
                        {
                            string sqlwhereShortTitle = "shortTitle is not null and Productonlinekey={0}";
                            Bill_orderProduct _boproduct = this.Session.GetFristEntityByWhere<Bill_orderProduct>(sqlwhereShortTitle, op.Productonlinekey);
                            if (_boproduct != null)
                            {
                                op.Shorttitle = _boproduct.Shorttitle;
                            }
                        }
                        else{
                            string sqlwhereShortTitle = "shortTitle is not null and productName={0}";
                            Bill_orderProduct _boproduct = this.Session.GetFristEntityByWhere<Bill_orderProduct>(sqlwhereShortTitle, op.Productname);
                             if (_boproduct != null)
                             {
                                 op.Shorttitle = _boproduct.Shorttitle;
                             }
                         }
                        #endregion
                        outercode += op.Outercode + ",";
                        nums += op.Nums;
                        ProductSellPropertys += op.Productsellproperty + ",";
                    }
                }
                mtpOrder.Totalfee = totalFee;
                #region 处理商品名称
                // The same naming rule as in the other overload applies: two or more names get the
                // literal prefix, and one name is stored as is.
                mtpOrder.Productname = (productName.Trim(new char[] { ',' }).IndexOf(',') > 0 ? "【多件】": "") + productName.Trim(new char[] { ',' });
                #endregion
                // The same 90-character cut applies to the joined outer codes.
                if (outercode.Length >= 90)
                {
                    mtpOrder.Outercode = outercode.Substring(0, 90).Trim(new char[] { ',' });
                }
                else
                {
                    mtpOrder.Outercode = outercode.Trim(new char[] { ',' });
                }
                mtpOrder.Nums = nums;
                if (!string.IsNullOrEmpty(ProductSellPropertys))
                { 
                    mtpOrder.ProductSellPropertys = ProductSellPropertys.Trim(new char[] { ',' });
                }

                if (!string.IsNullOrEmpty(   details.DeliveryNo))
                {
                    mtpOrder.Logisticsno = details.DeliveryNo;
                }
                // The carrier is mapped under system id 28, and the stored company is kept when no
                // match is found.
                string Logisticscompany = details.Carrier;
                if (!string.IsNullOrEmpty(Logisticscompany))
                {
                    Sys_shipCompany sysShip = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(28, Logisticscompany);
                    if (sysShip != null)
                    {
                        mtpOrder.Logisticscompany = sysShip.Name;
                        mtpOrder.Logisticscompanyid = sysShip.Id;
                    }
                }
                mtpOrder.Buyername =  details.ConsigneeName;
                mtpOrder.Receivername =  details.ConsigneeName;
                mtpOrder.Receivermobile = Renrafen.CommonUtil.DataConvert.ToString(details.ConsigneeTel);
                mtpOrder.Buyerimaccount = details.ConsigneeName;
                mtpOrder.Buyerimtype = 0;
                string pronvice = string.Empty;
                string city = string.Empty;
                string district = string.Empty;
                // Only addresses with four or more space-separated parts are parsed. Anything
                // shorter leaves the province, city and district empty, so no district id is
                // looked up and the spaced fallback at the end stores only two spaces.
                if (!string.IsNullOrEmpty(details.ConsigneeAddress) && details.ConsigneeAddress.Contains(" "))
                {
                    string[] addStr = details.ConsigneeAddress.Split(new char[] { ' ' });
                    if (addStr.Length > 3)
                    {
                        mtpOrder.Receiverdistrict = addStr[0] + addStr[1] + addStr[2];
                        pronvice = addStr[0];
                        city = addStr[1];
                        district = addStr[2];
                        if (addStr.Length > 4)
                        {
                             // All parts from 3 on are joined without spaces, and no region names
                             // are stripped.
                             mtpOrder.Receiverstreetaddress = string.Join("", addStr, 3, addStr.Length - 3);
                           
                        }
                        else
                        {
                            // Exactly four parts: the fourth part is the street, taken unchanged.
                            mtpOrder.Receiverstreetaddress = addStr[3];

                        }
                    }
                }

                // The same new-district widening for the Shenzhen city name as in the other
                // overload, applied before the id lookup.
                if (city.Contains("深圳") && district.Contains("坪山"))
                {
                    district = "坪山新区";//特殊
                }
                if (city.Contains("深圳") && district.Contains("大鹏"))
                {
                    district = "大鹏新区";//特殊
                }
                if (city.Contains("深圳") && district.Contains("龙华"))
                {
                    district = "龙华新区";//特殊
                }
                if (city.Contains("深圳") && district.Contains("光明"))
                {
                    district = "光明新区";//特殊
                }
                if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city) && !string.IsNullOrEmpty(district))
                {
                    // The order of tries matches the other overload: exact name, containment, then
                    // the rename table, all under the city's children.
                    IList<Sys_sysDistrict> sysDistricts = ToolServer.BaseData.GetDistrictByParentName(1, city);//根据市得到下面的县区
                    if (sysDistricts != null && sysDistricts.Count > 0)
                    {
                        var temp = sysDistricts as List<Sys_sysDistrict>;
                        Sys_sysDistrict sysModel = temp.Find(p => p.District == district); //优先取区县相等的
                        if (sysModel == null && district != null)
                        {
                                sysModel = (sysDistricts as List<Sys_sysDistrict>).Find(p => p.District.Contains(district));
                        }
                        if (sysModel == null)
                        {
                            Dictionary<string, Dictionary<string, string>> newNameDic = GetNewNameDistrictDic();
                            foreach (string key in newNameDic.Keys)
                            {
                                if (key.IndexOf(city) >= 0 || city.IndexOf(key) >= 0)
                                {
                                    Dictionary<string, string> oldAndNewNameDic = newNameDic[key];
                                    foreach (string newName in oldAndNewNameDic.Keys)
                                    {
                                        if (district.IndexOf(newName) >= 0 || newName.IndexOf(district) >= 0)
                                        {
                                            sysModel = (sysDistricts as List<Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                        else if (district.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(district.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                        {
                                            sysModel = (sysDistricts as List<Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                    }
                                }
                                if (sysModel != null)
                                {
                                    break;
                                }
                            }
                        }
                        if (sysModel != null)//如果不为空
                        {
                            mtpOrder.Receiverdistrictid = sysModel.Id;
                        }
                        else
                        {
                            // This overload has no municipality branch. It goes straight to the
                            // first child whose Parent contains the province, and then to the city
                            // record by name.
                            Sys_sysDistrict sysModel2 = (sysDistricts as List<Sys_sysDistrict>).Find(p=>p.Parent.Contains(pronvice));

                            if (sysModel2 != null)
                            {
                                mtpOrder.Receiverdistrictid =sysModel2.Id;
                            }
                            else
                            { 
                                Sys_sysDistrict sysModel3=ToolServer.BaseData.GetDistrictByName(1, city);
                                if (sysModel3 != null)
                                {
                                    mtpOrder.Receiverdistrictid = sysModel3.Id;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no children under the city, the province's children are searched
                        // for one whose name contains the city.
                        sysDistricts = ToolServer.BaseData.GetDistrictByParentName(1, pronvice);//根据省区得到下面区
                        if (sysDistricts != null && sysDistricts.Count > 0)
                        {
                            var temp = sysDistricts as List<Sys_sysDistrict>;
                            Sys_sysDistrict sysModel = temp.Find(p => p.District.Contains(city));

                            if (sysModel != null)
                            {
                                mtpOrder.Receiverdistrictid = sysModel.Id;
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city))
                {
                    // With no district, an id is assigned only when the province name lookup
                    // returns null and the province has children, and the first child is used.
                    Sys_sysDistrict sysModel2 = ToolServer.BaseData.GetDistrictByName(1, pronvice);
                    if (sysModel2 == null)
                    {
                        IList<Sys_sysDistrict> sysDistricts = ToolServer.BaseData.GetDistrictByParentName(1, pronvice);
                        if (sysDistricts != null && sysDistricts.Count > 0)
                        {
                            sysModel2 = sysDistricts[0];
                        }
                        if (sysModel2 != null)
                        {
                            mtpOrder.Receiverdistrictid = sysModel2.Id;
                        }
                    }
                }
                // With no positive id, the region names are stored separated by spaces.
                if (mtpOrder.Receiverdistrictid <= 0)
                {
                    mtpOrder.Receiverdistrict = pronvice + " " + city + " " + district;
                }
                int _billOrderId = 0;
                string _billOrderCode = string.Empty;
                // The same replace-all strategy for products on update as in the other overload.
                if (mtpOrder.Id > 0)
                {
                    this.Session.UpdateByKey<Bill_order>(mtpOrder);
                    _billOrderId = mtpOrder.Id;
                    _billOrderCode = mtpOrder.Ordercode;
                    this.Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", _billOrderId);
                    foreach (Bill_orderProduct _orderPro in orderProductList)
                    {
                        _orderPro.Bill_order_id = _billOrderId;
                        _orderPro.Ordercode = _billOrderCode;
                        this.Session.Insert(_orderPro);
                    }
                }
                else
                {
                    // Insert first so the order's Id and code can be stamped onto each product.
                    this.Session.Insert(mtpOrder);
                    _billOrderId = mtpOrder.Id;
                    _billOrderCode = mtpOrder.Ordercode;
                    foreach (Bill_orderProduct _orderPro in orderProductList)
                    {
                        _orderPro.Bill_order_id = _billOrderId;
                        _orderPro.Ordercode = _billOrderCode;
                        this.Session.Insert(_orderPro);
                    }
                    // The push happens only for new orders, with failures logged and swallowed.
                    try
                    {
                        string shopNamePush = "";
                        if (shop != null)
                        {
                            shopNamePush = shop.Name;
                        }

                        // The phone falls back to the mobile only when Receiverphone is exactly
                        // the empty string.
                        PushOrder(32, shopNamePush, pronvice, city, district, mtpOrder.Receiverdistrict, mtpOrder.Receiverstreetaddress, (mtpOrder.Receiverphone == "" ? mtpOrder.Receivermobile : mtpOrder.Receiverphone), mtpOrder.Receivername, mtpOrder.Productname, mtpOrder.Totalfee, mtpOrder.Nums, mtpOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog(ex);
                    }
                }
            }
           
        }

        /// <summary>
        /// Returns the id of the first ship company whose name contains name. An empty name matches
        /// every company and so returns the first one. Failing a match, it returns the id of the
        /// company with the literal catch-all name, and 0 when neither exists or the list is empty.
        /// </summary>
        private int GetLogisticsCompanyid(string name)
        {
            IList<Sys_shipCompany> sysList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyList();
            if (sysList!=null&&sysList.Count>0)
            {
                List<Sys_shipCompany> _sysList = sysList as List<Sys_shipCompany>;
                List<Sys_shipCompany> removeList = _sysList.FindAll(p => p.Name.Contains(name));
                if (removeList != null && removeList.Count > 0)
                {
                    return removeList[0].Id;
                }
                else
                {
                    Sys_shipCompany tempShipCompany = (sysList as List<Sys_shipCompany>).Find(p => p.Name == "其他");
                    if (tempShipCompany != null)
                    {
                        return tempShipCompany.Id;
                    }
                }
            }
            return 0;
        }

        string _toolCode = string.Empty;
        /// <summary>
        /// Defaults to the literal tool code whenever the field equals the empty string. Setting it
        /// to "" therefore brings the default back, while null is returned as null.
        /// </summary>
        public string ToolCode
        {
            get
            {
                if (_toolCode == string.Empty)
                {
                    _toolCode = "IxvonexOrderPrint";
                }
                return _toolCode;
            }
            set { _toolCode = value; }
        }
        Dictionary<string, string> dicSourceId = new Dictionary<string, string>();
        Dictionary<long, string> dicPhoto = new Dictionary<long, string>();

        /// <summary>
        /// Maps the seller and buyer rate codes 4 and 5 to 3, 2, 1 or 0 as the existing notes
        /// describe. Any other pair, for example (5, 5) or (4, 7), falls through to 0.
        /// </summary>
        private int AppraiseStateConvert(long sellerRate, long buyerRate)
        {
            if (sellerRate == 4 && buyerRate == 4)
            { //已评价不显示评价星级
                return 3;
            }
            else if (sellerRate == 4 && buyerRate == 5)
            { //买家已评价,卖家未评
                return 2;
            }
            else if (buyerRate == 4 && sellerRate == 5) //买家未评价,卖家已评价
            {
                return 1;
            }
            else                        //买卖家均未评价
            {
                return 0;
            }
        }

        /// <summary>
        /// The match is exact and case sensitive, so "unify", null and any unknown type all give 9.
        /// </summary>
        private int PayTypeConvert(string tradeType)
        {
            if (tradeType == "UNIFY")
            {
                return 6;
            }
            else if (tradeType == "STEPPAY")
            {
                return 7;
            }
            else if (tradeType == "COD")
            {
                return 8;
            }
            else
            {
                return 9;
            }
        }

        /// <summary>
        /// The input is trimmed, so " express " gives 3. "virtual" and any unknown value both give
        /// 0, and Trim requires a non-null string.
        /// </summary>
        private int OrderShipWayConvert(string apiShipWay)
        {
            // free:包邮,post:平邮,express:快递,ems:EMS,virtual:虚拟(free,post,express,ems,virtual)
            switch (apiShipWay.Trim())
            {
                case "free":
                    {
                        return 1;
                    }
                case "post":
                    {
                        return 2;
                    }
                case "express":
                    {
                        return 3;
                    }
                case "ems":
                    {
                        return 4;
                    }
                case "virtual":
                    {
                        return 0;
                    }
                default:
                    {
                        return 0;
                    }
            }
        }

        /// <summary>
        /// Upper-case and lower-case spellings map to the same numbers, for example both "SUCCESS"
        /// and "success" give 3. Unknown text gives 0, the same value as awaiting payment.
        /// </summary>
        private int OrderStateConvert(string apiOrderState)
        {

            switch (apiOrderState.Trim())
            {
                case "等待付款":
                    return 0;
                case "WAIT_SELLER_SEND":
                    return 1;
                case "WAIT_BUYER_RECEIVE":
                    return 2;

                case "SUCCESS":
                    return 3;
                case "CANCEL":
                    return 4;

                case "waitbuyerpay":
                    return 0;
                case "waitsellersend":
                    return 1;
                case "waitbuyerreceive":
                    return 2;

                case "success":
                    return 3;
                case "cancel":
                    return 4;
                default:
                    return 0;

            }
        }

        /// <summary>
        /// Unlike OrderStateConvert, unknown text gives -1 here. Both the closed-trade labels give
        /// 8, and both the signed and the success labels give 5.
        /// </summary>
        private int OrderProductStateConvert(string apiOrderState)
        {
            switch (apiOrderState.Trim())
            {
                case "等待付款":
                    return 0;
                case "TRADE_NO_CREATE_PAY":
                    return 0;
                case "等待发货":
                    return 1;
                case "等待确认收货":
                    return 4;
                case "交易关闭":
                    return 8;
                case "交易关闭_BY_TAOBAO":
                    return 8;
                case "TRADE_BUYER_SIGNED":
                    return 5;
                case "交易成功":
                    return 5;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Trims the status and maps "1", "2", "4", "5" and "10" to 2, "3" and "7" to 4, "8" to 6
        /// and "9" to 5, with anything else giving -1. In SaveOrderDetail the results 2 and 6 move
        /// the order to state 5.
        /// </summary>
        private int RefundStateConvert(string apiRefundState)
        {
            switch (apiRefundState.Trim())
            {
                case "7":
                    {
                        return 4;
                    }
                case "10":
                    {
                        return 2;
                    }
                case "5":
                    {
                        return 2;
                    }
                case "1":
                    {
                        return 2;
                    }
                case "8":
                    {
                        return 6;
                    }
                case "9":
                    {
                        return 5;
                    }
                case "3":
                    {
                        return 4;
                    }
                case "2":
                    {
                        return 2;
                    }
                case "4":
                    {
                        return 2;
                    }
                default:
                    {
                        return -1;
                    }
            }
        }

        /// <summary>
        /// 推送订单信息
        /// </summary>
        private void PushOrder(int sysId, string shopName, string province, string city, string district, string area, string address, string phone, string name, string productName, decimal totalPrice, int productNum, string orderTime)
        {
            // The OrderInfoPush setting is read on each call and defaults to "true". Only a value
            // that converts to false stops the order from being queued.
            bool _isPushOrder = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true"));
            if (!_isPushOrder)
            {
                return;
            }
            // Builds a JSON-shaped text by concatenation. Text values go between quotes exactly as
            // received, and the numbers are written with their default string form.
            string logString = "{\"sysId\":" + sysId + ",\"shopName\":\"" + shopName + "\",\"province\":\"" + province + "\",\"city\":\"" + city + "\",\"district\":\"" + district + "\",\"area\":\"" + area + "\",\"address\":\"" + address + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name + "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice + ",\"productNum\":" + productNum + ",\"orderTime\":\"" + orderTime + "\"}";
            // Adds to the queue under the lock, creating the list the first time, because
            // StartPush removes entries from it on another thread.
            lock (_lockPush)
            {
                if (_pushOrderList != null)
                {
                    _pushOrderList.Add(logString);
                }
                else
                {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(logString);
                }
            }
            // A background thread is started only when none is recorded. Being a background
            // thread, it does not keep the process alive when the application exits.
            if (_pushOrderThread == null)
            {
                _pushOrderThread = new System.Threading.Thread(StartPush);
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
        }

        /// <summary>
        /// The queue and the thread reference belong to each instance, while _lockPush is static,
        /// so adds and removes on every instance take the same lock.
        /// </summary>
        private IList<string> _pushOrderList;
        private static readonly object _lockPush = new object();
        private System.Threading.Thread _pushOrderThread;
        /// <summary>
        /// Sends the queue head by head. Each entry is encrypted and sent, a reported failure is
        /// logged, the head is removed under the lock, and the thread pauses 5 ms. When the queue
        /// is found empty, it waits 500 ms and ends, and the next PushOrder starts a new thread.
        /// </summary>
        private void StartPush()
        {
            bool result = true;
            try
            {
                while (result)
                {
                    if (_pushOrderList != null && _pushOrderList.Count > 0)
                    {
                        // The head is read and sent outside the lock. New entries can be appended
                        // meanwhile, but only this thread removes entries, so index 0 is still the
                        // entry that was sent when it is removed.
                        string entity = _pushOrderList[0];
                        // A new encryptor is created for each entry, with the fixed key and IV
                        // passed to RijndaelCryptThreaSafe, and the whole text is sent in
                        // encrypted form.
                        var rt = new RijndaelCryptThreaSafe("REPLACE_WITH_32_CHAR_KEY_0000000", "REPLACE_IV_00000");
                        entity = rt.EncryptTo(entity);
                        KD.Api.Response.PushOrderInfoResponse pushResult = KdSDK.GetKdExpressMessage.PushOrderInfo(entity);
                        
                        // A result counts as a failure only when Success reads "false" in any
                        // letter case. Its ErrMessage is logged, and the entry is still removed,
                        // so a failed send is not retried.
                        if (pushResult != null && pushResult.Success.ToLower() == "false")
                        {
                            Log.WriteLog(pushResult.ErrMessage);                           
                        }
                        lock (_lockPush)
                        {
                            _pushOrderList.RemoveAt(0);
                        }
                        Thread.Sleep(5);
                    }
                    else
                    {
                        result = false;
                        Thread.Sleep(500);//休息五百毫秒
                    }
                }
            }
            catch(Exception ex)
            {
                // An exception ends the loop before RemoveAt, so the entry being sent stays at the
                // head and is retried by the next thread that PushOrder starts.
                Log.WriteLog(ex);
            }
            finally
            {
                // Clearing the reference in finally lets the next PushOrder start a new thread,
                // whether the loop ended normally or through an exception.
                if (_pushOrderThread != null)
                {
                    _pushOrderThread = null;
                }
            }
        }
        
    }
}
