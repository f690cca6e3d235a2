/*
 * Turns one order from the WM platform into a local Bill_order header row plus one
 * Bill_orderProduct row per goods line, and writes them through the inherited Session. The two
 * SaveOrderDetail overloads follow the same path. Each looks up an existing header by order code
 * and copies the header fields. It builds child rows and aggregates totals, titles and outer
 * codes. It then splits the space-separated receiver address and resolves a district id through
 * ToolServer.BaseData, using a chain of fallbacks that includes a renamed-district map read from
 * config. Last, it updates or inserts. Only a newly inserted order is summarised as JSON and
 * queued by PushOrder; a background thread running StartPush drains that queue, encrypting and
 * sending each message. The remaining private converters map platform codes onto local enum
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalrero.OrderCommon.Common;
using jalrero.WMOrderPrint.IDao;
using jalrero.WMOrderPrint.DbEntity;
using TaltaRen;
using TaltaRen.Domain.Order;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Threading;

namespace jalrero.WMOrderPrint.Dao
{
    /// <summary>
    /// DAO for downloaded WM order details; all database reads and writes go through the Session
    /// member inherited from CommonBaseDao, and the push queue and its worker thread live on the
    /// instance while their lock is static.
    /// </summary>
    public class DownloadOfWMOrderDetailDao : CommonBaseDao, IDownloadOfWMDetailDao
    {
        /// <summary>
        /// 获取新旧名称区的字典
        /// </summary>
        Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            // The config value is re-read and re-parsed on every call; entries look like
            // "key|a:b,c:d;key2|e:f", giving {"key": {"a":"b","c":"d"}, "key2": {"e":"f"}}, and an
            // empty or missing value yields an empty dictionary.
            string configValue = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> districtDic = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(configValue))
            {
                // Each ';' segment is one outer entry; a segment that does not split into exactly
                // two parts on '|' is skipped silently.
                string[] citys = configValue.Split(";".ToCharArray());
                foreach (string city in citys)
                {
                    string[] provinceAndDistricts = city.Split("|".ToCharArray());
                    if (provinceAndDistricts.Length == 2)
                    {
                        Dictionary<string, string> cityDic = new Dictionary<string, string>();
                        // Inner pairs are separated by ',' and each pair must split into exactly
                        // two parts on ':', so "a:b:c" or a bare "a" is ignored.
                        string[] districts = provinceAndDistricts[1].Split(",".ToCharArray());
                        foreach (string district in districts)
                        {
                            string[] oldAndNewName = district.Split(":".ToCharArray());
                            if (oldAndNewName.Length == 2)
                            {
                                // The first part becomes the key and the second the value;
                                // SaveOrderDetail matches the order's district against the key and
                                // then searches the district list for a name containing the value.
                                // A repeated key keeps the last value.
                                cityDic[oldAndNewName[0]] = oldAndNewName[1];
                            }
                        }
                        // A repeated outer key replaces the earlier inner dictionary rather than
                        // merging with it.
                        districtDic[provinceAndDistricts[0]] = cityDic;
                    }
                }
                return districtDic;
            }

            return districtDic;
        }
        
        #region 更新保存主订单
        /// <summary>
        /// 更新保存主订单
        /// </summary>
        /// <param name="orderInfo">订单信息</param>
        /// <param name="shop">店铺信息</param>
        /// <param name="isCover">是否覆盖（默认提交为覆盖，新增提交为不覆盖）</param>
        public void SaveOrderDetail(OrderFullInfoList orderInfo, Sys_shop shop, bool isCover)
        {
            // Built in memory through every section below and saved only at the end, so nothing is
            // written if an exception occurs before the save section.
            Bill_order orderEntity = null;

            OrderFullInfoList order = orderInfo;
            // A null order returns before any lookup or write.
            if (order == null)
            {
                return;
            }
            #region 基本订单信息
            // Orders are matched by order code only; an existing row is updated in place and a
            // missing one leads to the insert branch at the end.
            orderEntity = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", Renrafen.CommonUtil.DataConvert.ToString(order.Order_No));
            if (orderEntity == null)
            {
                orderEntity = new Bill_order();
                // Isdelete is set only for new rows, so a flag on an existing row is left as
                // stored.
                orderEntity.Isdelete = 0;
            }
            else
            {
                orderEntity.Id = orderEntity.Id;
            }

            orderEntity.Billtype = 0;
            // shop is dereferenced here, so callers must pass a non-null shop.
            orderEntity.Shopid = shop.Id;

            if (order != null)
            {
                orderEntity.Ordercode = order.Order_No;
                orderEntity.Detailurl = order.Order_Id;
                orderEntity.Logisticstype = 0;
                // This is only the starting state; the goods loop below may still force it to
                // TRADE_CLOSED when a line is refunding.
                orderEntity.State = OrderStateGetter.GetOrderStateByState(order.Order_Status, order.Pay_Status, order.Delivery_Status);
                orderEntity.Payment = Renrafen.CommonUtil.DataConvert.ToDecimal(order.Real_Amount);
                orderEntity.Tradetime = Renrafen.CommonUtil.DataConvert.ToDateTime(order.Create_Time);
                orderEntity.Modifytime = DateTime.Now;
                orderEntity.Postfee = Renrafen.CommonUtil.DataConvert.ToDecimal(order.Delivery_Amount);
                orderEntity.Paytime = Renrafen.CommonUtil.DataConvert.ToDateTime(order.Pay_Time);
                orderEntity.Deliverytime = Renrafen.CommonUtil.DataConvert.ToDateTime(order.Delivery_Time);
                orderEntity.Orderremark = order.Order_Flag_Memo;
                orderEntity.Buyermessage = order.Remark;
            }
            #endregion
            #region 订单商品
            string departmentString = string.Empty;
            decimal sunPrice = Convert.ToDecimal(0);

            List<Bill_orderProduct> chileOrders = new List<Bill_orderProduct>();

            TaltaRen.Request.Order.OrderDetailGetRequest request = new TaltaRen.Request.Order.OrderDetailGetRequest();
            TaltaRen.Response.Order.OrderDetailGetResponse response = null;
            string titleStringSub = string.Empty;
            string departmentStringSub = string.Empty;
            int nums = 0;
            string outcodesstring1 = string.Empty;
            // Distribution info is not requested; the field lists limit what the platform returns
            // to the goods-line columns and the order number.
            request.Need_Distribution_Info = false;
            request.Order_Detail_Fields = "id,aid,memberid,openid,orderid,goodscode,productscode,productid,itemname,itemid,imageurl,itemdescription,qty,price,realprice,amount,realamount,evaluation,reply,createby,createtime,lastupdateby,lastupdatetime,isdelete,inventorytype,returnqty,returntype,returnstatus";
            request.Order_Fields = "orderno";
            request.OrderId = order.Order_No;
            // The goods lines are fetched per order with the shop id. A null response, null Info
            // or empty DetailGoods builds no child rows, yet the header is still saved with zero
            // totals.
            response = ToolServer.WM.Order.OrderDetailGet(request, shop.Id);

            if (response != null && response.Info != null && response.Info.DetailGoods != null)
            {
                if (response.Info.DetailGoods.Count > 0)
                {
                    foreach (OrderDetailGoods good in response.Info.DetailGoods)
                    {
                        jalrero.WMOrderPrint.DbEntity.Bill_orderProduct childOrder = new jalrero.WMOrderPrint.DbEntity.Bill_orderProduct();
                        childOrder.ChildOrderCode = Renrafen.CommonUtil.DataConvert.ToString(good.Id); //子单编码
                        childOrder.Photo = good.ImageUrl;//图片地址
                        // Line adjustment is list amount minus paid amount, e.g. Amount 100 and
                        // RealAmount 88 give Adjustfee 12.
                        childOrder.Adjustfee = Renrafen.CommonUtil.DataConvert.ToDecimal(good.Amount) - Renrafen.CommonUtil.DataConvert.ToDecimal(good.RealAmount);
                        childOrder.Modifytime = DateTime.Now;//最后修改时间
                        // Qty goes through decimal before int, so a text quantity such as "2" or
                        // "2.0" becomes 2.
                        childOrder.Nums = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.CommonUtil.DataConvert.ToDecimal(good.Qty));
                        // The outer code prefers ProductsCode and falls back to GoodsCode when it
                        // is empty; the other overload always uses ProductsCode.
                        if (!string.IsNullOrEmpty(good.ProductsCode))
                        {
                            childOrder.Outercode = good.ProductsCode;
                        }
                        else
                        {
                            childOrder.Outercode = good.GoodsCode;
                        }
                        childOrder.Skuoutercode = good.ItemId;
                        childOrder.Skuonlinekey = Renrafen.CommonUtil.DataConvert.ToString(good.GoodsCode);
                        childOrder.Price = Renrafen.CommonUtil.DataConvert.ToDecimal(good.Price);
                        childOrder.Productonlinekey = Renrafen.CommonUtil.DataConvert.ToString(good.ProductId);
                        // A non-zero ReturnType marks the line as returned. Its converted status
                        // is also written to the header, so with several returned lines the header
                        // keeps the last one in loop order. Lines without a return get -1 and
                        // leave the header untouched.
                        if (Renrafen.CommonUtil.DataConvert.ToInt(good.ReturnType) != 0)
                        {
                            orderEntity.Refundstate = RefundStateConvert(good.ReturnStatus);
                            childOrder.Refundstate = RefundStateConvert(good.ReturnStatus);
                        }
                        else
                        {
                            childOrder.Refundstate = -1;
                        }

                        // Once any line is successfully refunded or refunding, the whole order
                        // becomes TRADE_CLOSED, and later lines cannot reopen it.
                        if (orderEntity.State != (int)OrderStateEnum.TRADE_CLOSED)
                        {
                            if (childOrder.Refundstate == (int)RefundStateEnum.ALIREFUND_SUCCESS  || childOrder.Refundstate == (int)RefundStateEnum.REFUNDING)
                            {
                                orderEntity.State = (int)OrderStateEnum.TRADE_CLOSED;
                            }
                        }
                        childOrder.Productsellproperty = good.ItemDescription;
                        childOrder.Productname = good.ItemName;

                        // The line total uses the unit price, not RealAmount, e.g. 19.90 × 3 =
                        // 59.70; the running sum becomes Totalfee and feeds the discount formula
                        // below.
                        decimal totalprice = childOrder.Price * childOrder.Nums;
                        childOrder.Totalprice = totalprice;
                        sunPrice += totalprice;
                        chileOrders.Add(childOrder);


                        // The length check runs before appending, so the title can end up somewhat
                        // past 400 characters, and names of later lines are dropped once it is
                        // reached.
                        if (titleStringSub.Length < 400)
                        {
                            titleStringSub = titleStringSub + childOrder.Productname + ",";
                        }
                        // The short title is copied from any already-stored product row with the
                        // same online product key that has one; when the key is empty, the match
                        // is by product name instead. Each line costs one query.
                        if (!string.IsNullOrEmpty(childOrder.Productonlinekey))
                        {
                            string sql = string.Empty;
                            sql = "shortTitle is not null and Productonlinekey={0}";
                            Bill_orderProduct orderPro = Session.GetFristEntityByWhere<Bill_orderProduct>(sql, childOrder.Productonlinekey);
                            if (orderPro != null)
                            {
                                childOrder.Shorttitle = orderPro.Shorttitle;
                            }
                        }
                        else
                        {
                            string sql = string.Empty;
                            sql = "shortTitle is not null and productName={0}";
                            Bill_orderProduct orderPro = Session.GetFristEntityByWhere<Bill_orderProduct>(sql, childOrder.Productname);
                            if (orderPro != null)
                            {
                                childOrder.Shorttitle = orderPro.Shorttitle;
                            }
                        }
                        // Outer codes, quantities and sell properties are accumulated for every
                        // line with no length cap; the outer codes are cut to size after the loop.
                        outcodesstring1 = outcodesstring1 + childOrder.Outercode + ",";
                        nums += childOrder.Nums;
                        departmentStringSub = departmentStringSub + childOrder.Productsellproperty + ",";
                    }
                }
            }
            orderEntity.Totalfee = sunPrice;
            // When the comma-trimmed title still contains a comma, it names several products and
            // gets the 【多件】 prefix, e.g. "A,B," becomes "【多件】A,B"; a single "A," is kept as is,
            // trailing comma included.
            orderEntity.Productname = titleStringSub.Trim(',').IndexOf(',') > 0 ? "【多件】" + titleStringSub.Trim(',') : titleStringSub; ;
            // The outer-code string is cut to its first 90 characters before trimming commas, so a
            // code straddling position 90 is kept only in part.
            if (outcodesstring1.Length >= 90)
            {
                orderEntity.Outercode = outcodesstring1.Substring(0, 90).Trim(',');
            }
            else
            {
                orderEntity.Outercode = outcodesstring1.Trim(',');
            }
            orderEntity.Nums = nums;
            // With no goods lines the field is not assigned, so an existing row keeps its previous
            // sell properties.
            if (!string.IsNullOrEmpty(departmentStringSub))
            {
                orderEntity.ProductSellPropertys = departmentStringSub.Trim(',');
            }
            #endregion
            #region 金额信息
            // The discount is derived as line totals plus delivery fee minus paid amount, e.g. 120
            // + 10 − 100 = 30.
            orderEntity.Discountfee = sunPrice + Renrafen.CommonUtil.DataConvert.ToDecimal(order.Delivery_Amount) - Renrafen.CommonUtil.DataConvert.ToDecimal(order.Real_Amount);
            #endregion

            #region 物流信息

            // The tracking number is only overwritten when the platform supplies one, so a stored
            // value survives an empty field.
            if (!string.IsNullOrEmpty(order.Express_No))
            {
                orderEntity.Logisticsno = order.Express_No;
            }

            string carrier = order.Carrier_Name;
            if (!string.IsNullOrEmpty(carrier))
            {
                // The carrier name is mapped to a local ship company for system id 28; when no
                // match is found, the company name and id keep their previous values.
                Sys_shipCompany ship = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(28, carrier);
                if (ship != null)
                {
                    orderEntity.Logisticscompany = ship.Name;
                    orderEntity.Logisticscompanyid = ship.Id;
                }
            }
            #endregion
            #region 买家和收货人信息
            //买家
            orderEntity.Buyername = order.Receiver_Name;
            //收货人
            orderEntity.Receivername = order.Receiver_Name;
            orderEntity.Receivermobile = Renrafen.CommonUtil.DataConvert.ToString(order.Receiver_Tel);
            orderEntity.Buyerimaccount = order.Receiver_Name;
            orderEntity.Buyerimtype = (int)InstantCommunicationTypeEnum.Other;
            orderEntity.Buyeraddress = order.Receiver_Address;
            string pronvice = string.Empty;
            string city = string.Empty;
            string district = string.Empty;
            // The address must hold at least four space-separated parts: province, city, district
            // and then street. Consecutive spaces produce empty parts that shift these positions.
            // With fewer parts, province, city and district stay empty and the address fields are
            // not set here.
            if (!string.IsNullOrWhiteSpace(order.Receiver_Address) && order.Receiver_Address.Contains(" "))
            {
                string[] address = order.Receiver_Address.Split(' ');
                if (address.Length > 3)
                {
                    // The district text is the three parts joined without separators; it is
                    // replaced by a spaced version below if no district id is resolved.
                    orderEntity.Receiverdistrict = address[0] + address[1] + address[2];
                    pronvice = address[0];
                    city = address[1];
                    district = address[2];
                    // Street parts are joined without spaces: "P C D S1 S2 S3" gives "S1S2S3",
                    // five parts give "S1S2" and four give "S1".
                    if (address.Length > 5)
                    {
                        string streetAddress = "";
                        for (int i = 3; i < address.Length; i++)
                        {
                            streetAddress += address[i];
                        }
                        orderEntity.Receiverstreetaddress = streetAddress;
                    }
                    else if (address.Length > 4)
                    {
                        orderEntity.Receiverstreetaddress = address[3] + address[4];
                    }
                    else
                    {
                        orderEntity.Receiverstreetaddress = address[3];
                    }
                }
            }

            // The resolution order is an exact child name of the city, a child containing the
            // district name, the renamed-district map, a child whose parent contains the province,
            // the province with 区/县 removed, and finally the city record itself. The first hit
            // sets Receiverdistrictid.
            if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city) && !string.IsNullOrEmpty(district))
            {
                // The cast to List below assumes GetDistrictByParentName returns a
                // List<Sys_sysDistrict>; any other IList implementation would throw
                // InvalidCastException.
                IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentName((int)DistrictTypeEnum.CITY, city);
                if (districtList != null && districtList.Count > 0)
                {
                    Sys_sysDistrict districtModel = ((List<Sys_sysDistrict>)districtList).Find(p => p.District == district);
                    if (districtModel == null && district != null)
                    {
                        // The substring match takes the first child whose name contains the parsed
                        // district, so a short district text can match a longer name.
                        districtModel = ((List<Sys_sysDistrict>)districtList).Find(p => p.District.Contains(district));
                    }
                    if (districtModel == null)
                    {
                        // The renamed-district map is loaded from config only when both name
                        // matches have failed.
                        Dictionary<string, Dictionary<string, string>> dic = GetNewNameDistrictDic();
                        foreach(string cityName in dic.Keys)   
                        {
                            // Keys are matched to the city by substring in either direction, so a
                            // key with or without a trailing suffix still matches the parsed city.
                            if (cityName.IndexOf(city) >= 0 || city.IndexOf(cityName) >= 0)
                            {
                                Dictionary<string, string> oldAndNewNameDic = dic[cityName];
                                foreach (string newName in oldAndNewNameDic.Keys)
                                {
                                    // The first key matching the district, in either direction,
                                    // ends the inner loop even if the list search then finds
                                    // nothing.
                                    if (district.IndexOf(newName) >= 0 || newName.IndexOf(district) >= 0)
                                    {
                                        districtModel = ((List<Sys_sysDistrict>)districtList).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                        break;
                                    }
                                    // The retry compares names with 区, 县 and 市 removed. If
                                    // stripping leaves an empty string, IndexOf returns 0 and the
                                    // test matches that key.
                                    if (district.IndexOf(newName.Replace("区","").Replace("县","").Replace("市","")) >= 0 || newName.IndexOf(district.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                    {
                                        districtModel = ((List<Sys_sysDistrict>)districtList).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                        break;
                                    }
                                }
                            }
                            // The outer loop stops at the first city entry that produced a
                            // district; otherwise the remaining config entries are tried.
                            if (districtModel != null)
                            {
                                break;
                            }
                        }
                    }
                    if (districtModel != null)
                    {
                        orderEntity.Receiverdistrictid = districtModel.Id;
                    }
                    else
                    {
                        // This fallback takes the first child whose Parent contains the province
                        // text; it is not tied to the district name.
                        districtModel = ((List<Sys_sysDistrict>)districtList).Find(p => p.Parent.Contains(pronvice));
                        if (districtModel != null)
                        {
                            orderEntity.Receiverdistrictid = districtModel.Id;
                        }
                        else
                        {
                            // Same search again with 区 and 县 removed from the province text.
                            districtModel = ((List<Sys_sysDistrict>)districtList).Find(p => p.Parent.Contains(pronvice.Replace("区", "").Replace("县", "")));
                            if (districtModel != null)
                            {
                                orderEntity.Receiverdistrictid = districtModel.Id;
                            }
                            else
                            {
                                // Last resort: the city's own record, found by name at city level.
                                districtModel = ToolServer.BaseData.GetDistrictByName((int)DistrictTypeEnum.CITY, city);
                                if (districtModel != null)                                {
                                    orderEntity.Receiverdistrictid = districtModel.Id;
                                }
                            }
                        }
                    }
                }
                else
                {
                    #region 区级和市级相同，省级在里面
                    // When the city has no children, the province is treated as the city-level
                    // parent and the parsed city as the district name to find under it.
                    districtList = ToolServer.BaseData.GetDistrictByParentName((int)DistrictTypeEnum.CITY, pronvice);
                    if (districtList != null && districtList.Count > 0)
                    {
                        Sys_sysDistrict districtModel = ((List<Sys_sysDistrict>)districtList).Find(p => p.District.Contains(city));
                        if (districtModel != null)
                        {
                            orderEntity.Receiverdistrictid = districtModel.Id;
                        }
                    }
                    #endregion
                }
            }
            else if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city))
            {
                // Reached when province and city are present but the third part is empty, for
                // example after a double space; only a province without its own record falls back
                // to its first child.
                Sys_sysDistrict districtModel = ToolServer.BaseData.GetDistrictByName((int)DistrictTypeEnum.CITY, pronvice);
                if (districtModel == null)
                {
                    IList<Sys_sysDistrict> districtTemp = ToolServer.BaseData.GetDistrictByParentName((int)DistrictTypeEnum.CITY, pronvice);
                    if (districtTemp != null && districtTemp.Count > 0)
                    {
                        districtModel = districtTemp[0];
                    }
                    if (districtModel != null)
                    {
                        orderEntity.Receiverdistrictid = districtModel.Id;
                    }
                }
            }
            // With no district id resolved, the text is rebuilt as space-separated parts. If the
            // address could not be split, this leaves just two spaces. An id already stored on an
            // existing row is never cleared, so this step is skipped for such a row.
            if (orderEntity.Receiverdistrictid <= 0)
            {
                orderEntity.Receiverdistrict = pronvice + " " + city + " " + district;
            }
            #endregion
            int bill_orderId = 0;
            string ordercode = string.Empty;
            // A positive Id means the row was loaded earlier. The header is updated, then every
            // child row of that order is deleted before the new set is inserted, so the children
            // are replaced wholesale rather than merged.
            if (orderEntity.Id > 0)
            {
                Session.UpdateByKey(orderEntity);
                bill_orderId = orderEntity.Id;
                ordercode = orderEntity.Ordercode;
                Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", bill_orderId);
                foreach (Bill_orderProduct item in chileOrders)
                {
                    item.Bill_order_id = bill_orderId;
                    item.Ordercode = ordercode;
                    Session.Insert<Bill_orderProduct>(item);
                }
            }
            else
            {
                // The header is inserted before its children because its Id is read right after
                // and stamped on each child as bill_order_id.
                Session.Insert<Bill_order>(orderEntity);
                bill_orderId = orderEntity.Id;
                ordercode = orderEntity.Ordercode;
                foreach (Bill_orderProduct item in chileOrders)
                {
                    item.Bill_order_id = bill_orderId;
                    item.Ordercode = ordercode;
                    Session.Insert<Bill_orderProduct>(item);
                }
                // Only new orders are pushed. Any exception while building or queueing the push is
                // logged and swallowed, so the saved rows stay in place.
                try
                {
                    string shopName = "";
                    if (shop != null)
                    {
                        shopName = shop.Name;
                    }
                    // The phone argument is compared only with "", so a null Receiverphone is
                    // passed through as null rather than replaced by the mobile number.
                    PushOrder(28, shopName, pronvice, city, district, orderEntity.Receiverdistrict, orderEntity.Receiverstreetaddress, orderEntity.Receiverphone == "" ? orderEntity.Receivermobile : orderEntity.Receiverphone, orderEntity.Receivername, orderEntity.Productname, orderEntity.Totalfee, orderEntity.Nums, orderEntity.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
        }

        /// <summary>
        /// 更新保存主订单
        /// </summary>
        /// <param name="orderModel">订单信息</param>
        /// <param name="shop">店铺信息</param>
        /// <param name="isCover">是否覆盖（默认提交为覆盖，新增提交为不覆盖）</param>
        public void SaveOrderDetail(OrderListInfo orderModel, Sys_shop shop, bool isCover)
        {
            Bill_order orderEntity = null;

            // orderModel is dereferenced before the null check, so only a null DetailOrder is
            // handled gracefully.
            OrderDetailOrder order = orderModel.DetailOrder;
            if (order == null)
            {
                return;
            }
            #region 基本订单信息
            // Same flow as the overload above, except that the goods lines come from
            // orderModel.DetailGoods instead of a platform call.
            orderEntity = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", Renrafen.CommonUtil.DataConvert.ToString(order.OrderNo));
            if (orderEntity == null)
            {
                orderEntity = new Bill_order();
                orderEntity.Isdelete = 0;
            }
            else
            {
                orderEntity.Id = orderEntity.Id;
            }

            orderEntity.Billtype = 0;
            orderEntity.Shopid = shop.Id;

            if (order != null)
            {
                orderEntity.Ordercode = order.OrderNo;
                orderEntity.Detailurl = order.Id;
                orderEntity.Logisticstype = 0;
                // State is derived from the single Order_State of the list model rather than
                // separate order, pay and delivery statuses.
                orderEntity.State = OrderStateGetter.GetOrderStateByState(orderModel.Order_State);

                orderEntity.Payment = Renrafen.CommonUtil.DataConvert.ToDecimal(order.RealAmount);
                orderEntity.Tradetime = Renrafen.CommonUtil.DataConvert.ToDateTime(order.CreateTime);
                orderEntity.Modifytime = DateTime.Now;
                orderEntity.Postfee = Renrafen.CommonUtil.DataConvert.ToDecimal(order.DeliveryFee);
                orderEntity.Paytime = Renrafen.CommonUtil.DataConvert.ToDateTime(order.PayTime);
                orderEntity.Deliverytime = Renrafen.CommonUtil.DataConvert.ToDateTime(order.DeliveryTime);
                // Unlike the other overload, this one records the member name as buyer nick.
                orderEntity.Buyernick = order.MemberName;

                orderEntity.Orderremark = order.OrderFlagContent;
                // The discount is taken directly from the platform's DiscountAmount instead of
                // being derived from the line totals.
                orderEntity.Discountfee = Renrafen.CommonUtil.DataConvert.ToDecimal(order.DiscountAmount);
            }
            #endregion
            #region 订单商品
            string departmentString = string.Empty;
            decimal sunPrice = Convert.ToDecimal(0);

            IList<OrderDetailGoods> goods = orderModel.DetailGoods;
            List<Bill_orderProduct> chileOrders = new List<Bill_orderProduct>();

            string titleStringSub = string.Empty;
            string departmentStringSub = string.Empty;
            int nums = 0;
            string outcodesstring1 = string.Empty;

            // DetailGoods must be non-null, since Count is read directly; an empty list leaves all
            // totals at zero.
            if (goods.Count > 0)
            {
                foreach (OrderDetailGoods good in goods)
                {
                    Bill_orderProduct childOrder = new Bill_orderProduct();
                    childOrder.ChildOrderCode = Renrafen.CommonUtil.DataConvert.ToString(good.Id); //子单编码
                    childOrder.Photo = good.ImageUrl;//图片地址
                    childOrder.Adjustfee = Renrafen.CommonUtil.DataConvert.ToDecimal(good.Amount) - Renrafen.CommonUtil.DataConvert.ToDecimal(good.RealAmount);
                    childOrder.Modifytime = DateTime.Now;//最后修改时间
                    childOrder.Nums = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.CommonUtil.DataConvert.ToDecimal(good.Qty));
                    // Both the outer code and the SKU online key come from ProductsCode here, with
                    // no GoodsCode fallback.
                    childOrder.Outercode = good.ProductsCode;
                    childOrder.Skuoutercode = good.ItemId;
                    childOrder.Skuonlinekey = Renrafen.CommonUtil.DataConvert.ToString(good.ProductsCode);
                    childOrder.Price = Renrafen.CommonUtil.DataConvert.ToDecimal(good.Price);
                    childOrder.Productonlinekey = Renrafen.CommonUtil.DataConvert.ToString(good.ProductId); 
                    if (Renrafen.CommonUtil.DataConvert.ToInt(good.ReturnType) != 0)
                    {
                        orderEntity.Refundstate = RefundStateConvert(good.ReturnStatus);
                        childOrder.Refundstate = RefundStateConvert(good.ReturnStatus);
                    }
                    else
                    {
                        childOrder.Refundstate = -1;
                    }

                    if (orderEntity.State != (int)OrderStateEnum.TRADE_CLOSED)
                    {
                        // This overload also closes the order when a line's refund state is
                        // ALIREFUND_SELLER_NOT_DELIVERY.
                        if ( childOrder.Refundstate == (int)RefundStateEnum.ALIREFUND_SUCCESS || childOrder.Refundstate == (int)RefundStateEnum.REFUNDING || childOrder.Refundstate == (int)RefundStateEnum.ALIREFUND_SELLER_NOT_DELIVERY)
                        {
                            orderEntity.State = (int)OrderStateEnum.TRADE_CLOSED;
                        }
                    }
                    
                    childOrder.Productsellproperty = good.ItemDescription;
                    childOrder.Productname = good.ItemName;

                    decimal totalprice = childOrder.Price * childOrder.Nums;
                    childOrder.Totalprice = totalprice;
                    sunPrice += totalprice;
                    chileOrders.Add(childOrder);


                    if (titleStringSub.Length < 400)
                    {
                        titleStringSub = titleStringSub + childOrder.Productname + ",";
                    }
                    if (!string.IsNullOrEmpty(childOrder.Productonlinekey))
                    {
                        string sql = string.Empty;
                        sql = "shortTitle is not null and Productonlinekey={0}";
                        Bill_orderProduct orderPro = Session.GetFristEntityByWhere<Bill_orderProduct>(sql, childOrder.Productonlinekey);
                        if (orderPro != null)
                        {
                            childOrder.Shorttitle = orderPro.Shorttitle;
                        }
                    }
                    else
                    {
                        string sql = string.Empty;
                        sql = "shortTitle is not null and productName={0}";
                        Bill_orderProduct orderPro = Session.GetFristEntityByWhere<Bill_orderProduct>(sql, childOrder.Productname);
                        if (orderPro != null)
                        {
                            childOrder.Shorttitle = orderPro.Shorttitle;
                        }
                    }
                    outcodesstring1 = outcodesstring1 + childOrder.Outercode + ",";
                    nums += childOrder.Nums;
                    departmentStringSub = departmentStringSub + childOrder.Productsellproperty + ",";
                }
            }
            orderEntity.Totalfee = sunPrice;
            // Same multi-item rule as above: two or more names get the 【多件】 prefix and lose the
            // trailing comma.
            orderEntity.Productname = titleStringSub.Trim(',').IndexOf(',') > 0 ? "【多件】" + titleStringSub.Trim(',') : titleStringSub; ;
            // Outer codes are cut to their first 90 characters and then trimmed of commas.
            if (outcodesstring1.Length >= 90)
            {
                orderEntity.Outercode = outcodesstring1.Substring(0, 90).Trim(',');
            }
            else
            {
                orderEntity.Outercode = outcodesstring1.Trim(',');
            }
            orderEntity.Nums = nums;
            if (!string.IsNullOrEmpty(departmentStringSub))
            {
                orderEntity.ProductSellPropertys = departmentStringSub.Trim(',');
            }
            #endregion

            #region 物流信息

            if (!string.IsNullOrEmpty(order.DeliveryNo))
            {
                orderEntity.Logisticsno = order.DeliveryNo;
            }

            string carrier = order.Carrier;
            if (!string.IsNullOrEmpty(carrier))
            {
                Sys_shipCompany ship = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(28, carrier);
                if (ship != null)
                {
                    orderEntity.Logisticscompany = ship.Name;
                    orderEntity.Logisticscompanyid = ship.Id;
                }
            }
            #endregion
            #region 买家和收货人信息
            //买家
            orderEntity.Buyername = order.ConsigneeName;
            //收货人
            orderEntity.Receivername = order.ConsigneeName;
            orderEntity.Receivermobile = Renrafen.CommonUtil.DataConvert.ToString(order.ConsigneeTel);
            orderEntity.Buyerimaccount = order.ConsigneeName;
            orderEntity.Buyerimtype = (int)InstantCommunicationTypeEnum.Other;

            string pronvice = string.Empty;
            string city = string.Empty;
            string district = string.Empty;
            // The address is split as above, but this overload does not store Buyeraddress.
            if (!string.IsNullOrEmpty(order.ConsigneeAddress) && order.ConsigneeAddress.Contains(" "))
            {
                string[] address = order.ConsigneeAddress.Split(' ');
                if (address.Length > 3)
                {
                    orderEntity.Receiverdistrict = address[0] + address[1] + address[2];
                    pronvice = address[0];
                    city = address[1];
                    district = address[2];
                    // Only the fourth and fifth parts form the street, so "P C D S1 S2 S3" stores
                    // "S1S2" and the sixth part onward is dropped.
                    if (address.Length > 4)
                    {
                        orderEntity.Receiverstreetaddress = address[3]  + address[4];
                    }
                    else
                    {
                        orderEntity.Receiverstreetaddress = address[3];
                    }
                }
            }

            if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city) && !string.IsNullOrEmpty(district))
            {
                // This chain matches the one above but has no 区/县-stripped province retry, and it
                // prepends the district to the street when it resolves only to city level.
                IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentName((int)DistrictTypeEnum.CITY, city);
                if (districtList != null && districtList.Count > 0)
                {
                    Sys_sysDistrict districtModel = ((List<Sys_sysDistrict>)districtList).Find(p => p.District == district);
                    if (districtModel == null && district != null)
                    {
                        districtModel = ((List<Sys_sysDistrict>)districtList).Find(p => p.District.Contains(district));
                    }
                    if (districtModel == null)
                    {
                        Dictionary<string, Dictionary<string, string>> dic = GetNewNameDistrictDic();
                        foreach (string cityName in dic.Keys)
                        {
                            if (cityName.IndexOf(city) >= 0 || city.IndexOf(cityName) >= 0)
                            {
                                Dictionary<string, string> oldAndNewNameDic = dic[cityName];
                                foreach (string newName in oldAndNewNameDic.Keys)
                                {
                                    if (district.IndexOf(newName) >= 0 || newName.IndexOf(district) >= 0)
                                    {
                                        districtModel = ((List<Sys_sysDistrict>)districtList).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                        break;
                                    }
                                    if (district.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(district.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                    {
                                        districtModel = ((List<Sys_sysDistrict>)districtList).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                        break;
                                    }
                                }
                            }
                            if (districtModel != null)
                            {
                                break;
                            }
                        }

                    }
                    if (districtModel != null)
                    {
                        orderEntity.Receiverdistrictid = districtModel.Id;
                    }
                    else
                    {
                        // The first child whose Parent contains the province is accepted
                        // regardless of the district name.
                        districtModel = ((List<Sys_sysDistrict>)districtList).Find(p => p.Parent.Contains(pronvice));
                        if (districtModel != null)
                        {
                            orderEntity.Receiverdistrictid = districtModel.Id;
                        }
                        else
                        {
                            // Resolved only to the city record, so the district name is kept by
                            // prepending it to the street, e.g. district "D" and street "S1" give
                            // "DS1".
                            districtModel = ToolServer.BaseData.GetDistrictByName((int)DistrictTypeEnum.CITY, city);
                            if (districtModel != null)
                            {
                                orderEntity.Receiverdistrictid = districtModel.Id;
                                orderEntity.Receiverstreetaddress = district + orderEntity.Receiverstreetaddress;
                            }
                        }
                    }
                }
                else
                {
                    #region 区级和市级相同，省级在里面
                    // The province is used as the parent when the city has no children, as in the
                    // other overload.
                    districtList = ToolServer.BaseData.GetDistrictByParentName((int)DistrictTypeEnum.CITY, pronvice);
                    if (districtList != null && districtList.Count > 0)
                    {
                        Sys_sysDistrict districtModel = ((List<Sys_sysDistrict>)districtList).Find(p => p.District.Contains(city));
                        if (districtModel != null)
                        {
                            orderEntity.Receiverdistrictid = districtModel.Id;
                            // The match is at city level here too, so the district text is
                            // prepended to the street.
                            orderEntity.Receiverstreetaddress = district + orderEntity.Receiverstreetaddress;
                        }
                    }
                    #endregion
                }
            }
            else if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city))
            {
                Sys_sysDistrict districtModel = ToolServer.BaseData.GetDistrictByName((int)DistrictTypeEnum.CITY, pronvice);
                if (districtModel == null)
                {
                    IList<Sys_sysDistrict> districtTemp = ToolServer.BaseData.GetDistrictByParentName((int)DistrictTypeEnum.CITY, pronvice);
                    if (districtTemp != null && districtTemp.Count > 0)
                    {
                        districtModel = districtTemp[0];
                    }
                    if (districtModel != null)
                    {
                        orderEntity.Receiverdistrictid = districtModel.Id;
                    }
                }
            }
            // As above, an unresolved id falls back to a space-separated province, city and
            // district text.
            if (orderEntity.Receiverdistrictid <= 0)
            {
                orderEntity.Receiverdistrict = pronvice + " " + city + " " + district;
            }
            #endregion
            int bill_orderId = 0;
            string ordercode = string.Empty;
            // Existing rows are updated and their child rows replaced; new rows are inserted
            // first, so their Id can key the children.
            if (orderEntity.Id > 0)
            {
                Session.UpdateByKey(orderEntity);
                bill_orderId = orderEntity.Id;
                ordercode = orderEntity.Ordercode;
                Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", bill_orderId);
                foreach (Bill_orderProduct item in chileOrders)
                {
                    item.Bill_order_id = bill_orderId;
                    item.Ordercode = ordercode;
                    Session.Insert<Bill_orderProduct>(item);
                }
            }
            else
            {
                Session.Insert<Bill_order>(orderEntity);
                bill_orderId = orderEntity.Id;
                ordercode = orderEntity.Ordercode;
                foreach (Bill_orderProduct item in chileOrders)
                {
                    item.Bill_order_id = bill_orderId;
                    item.Ordercode = ordercode;
                    Session.Insert<Bill_orderProduct>(item);
                }
                // The push runs only after a new insert, and its failures are logged without
                // undoing the save.
                try
                {
                    string shopName = "";
                    if (shop != null)
                    {
                        shopName = shop.Name;
                    }
                    PushOrder(28, shopName, pronvice, city, district, orderEntity.Receiverdistrict, orderEntity.Receiverstreetaddress, orderEntity.Receiverphone == "" ? orderEntity.Receivermobile : orderEntity.Receiverphone, orderEntity.Receivername, orderEntity.Productname, orderEntity.Totalfee, orderEntity.Nums, orderEntity.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                catch(Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
        }
        #endregion
        #region 通过名匹配快递公司
        private int GetLogisticsCompanyid(string name)
        {
            // Picks the first company whose name contains the given text, else the company named
            // 其他, else 0 when neither exists or the list is empty. A null name makes Contains
            // throw.
            IList<Sys_shipCompany> companys = ToolServer.BaseData.GetShipCompanyList();
            if (companys != null && companys.Count > 0)
            {
                List<Sys_shipCompany> list = ((List<Sys_shipCompany>)companys).FindAll(p => p.Name.Contains(name));
                if (list != null && list.Count > 0)
                {
                    return list[0].Id;
                }
                else
                {
                    Sys_shipCompany model = ((List<Sys_shipCompany>)companys).Find(p => p.Name == "其他");

                    if (model != null)
                    {
                        return model.Id;
                    }
                }
            }
            return 0;
        }
        #endregion
        #region 基本方法

        /// <summary>
        /// An empty backing field yields a fixed default code, so assigning string.Empty resets the
        /// property to that default.
        /// </summary>
        public string ToolCode
        {
            get
            {
                if (_toolCode == String.Empty)
                {
                    this._toolCode = "IxvonexOrderPrint";
                }
                return _toolCode;
            }
            set
            {
                this._toolCode = value;
            }
        }
        /// <summary>
        /// 好评转换
        /// </summary>
        private int AppraiseStateConvert(long sellerRate, long buyerRate)
        {
            // Maps the pair of rates to a comment state: (4,4) both, (4,5) buyer, (5,4) seller,
            // and every other combination not commented.
            if (sellerRate == 4 && buyerRate == 4)
            {
                return (int)OrderCommentStateEnum.BOTH_COMMENTED;
            }
            else if (sellerRate == 4 && buyerRate == 5)
            {
                return (int)OrderCommentStateEnum.BUYER_COMMENTED;
            }
            else if (buyerRate == 4 && sellerRate == 5)
            {
                return (int)OrderCommentStateEnum.SELLER_COMMENTED;
            }
            else
            {
                return (int)OrderCommentStateEnum.BOTH_NOT_COMMENT;
            }
        }
        /// <summary>
        /// 支付方式转换
        /// </summary>
        private int PayTypeConvert(string tradeType)
        {
            // Exact, case-sensitive comparison with three codes; any other value, null included,
            // maps to OTHER.
            if (tradeType == "UNIFY")
            {
                return (int)PayTypeEnum.COMMON;
            }
            if (tradeType == "STEPPAY")
            {
                return (int)PayTypeEnum.STEP;
            }
            if (tradeType == "COD")
            {
                return (int)PayTypeEnum.COD;
            }

            return (int)PayTypeEnum.OTHER;
        }
        /// <summary>
        /// 配送方式转换
        /// </summary>
        private int OrderShipWayConvert(string apiShipWay)
        {
            // The value is trimmed before matching, so a null argument throws; "virtual" and every
            // unlisted value both map to OTHER.
            switch (apiShipWay.Trim())
            {
                case "free":
                    return (int)ShipWayEnum.FREE;
                case "post":
                    return (int)ShipWayEnum.EMS;
                case "express":
                    return (int)ShipWayEnum.EXPRESS;
                case "ems":
                    return (int)ShipWayEnum.POST;
                case "virtual":
                    return (int)ShipWayEnum.OTHER;
                default:
                    return (int)ShipWayEnum.OTHER;
            }
        }
        /// <summary>
        /// 订单状转换
        /// </summary>
        private int OrderStateConvert(string apiOrderState)
        {
            // Matching is case-sensitive, with both an uppercase and a lowercase spelling of each
            // code listed. Anything unrecognised, such as "Success", falls to the awaiting-payment
            // state.
            switch (apiOrderState.Trim())
            {
                case "等待付款":
                    return (int)OrderStateEnum.TRADE_NO_CREATE_PAY;
                case "WAIT_SELLER_SEND":
                    return (int)OrderStateEnum.WAIT_SELLER_SEND_GOODS;
                case "WAIT_BUYER_RECEIVE":
                    return (int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS;
                case "SUCCESS":
                    return (int)OrderStateEnum.TRADE_FINISHED;
                case "CANCEL":
                    return (int)OrderStateEnum.TRADE_CLOSED_BY_TAOBAO;
                case "waitbuyerpay":
                    return (int)OrderStateEnum.TRADE_NO_CREATE_PAY;
                case "waitsellersend":
                    return (int)OrderStateEnum.WAIT_SELLER_SEND_GOODS;
                case "waitbuyerreceive":
                    return (int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS;
                case "success":
                    return (int)OrderStateEnum.TRADE_FINISHED;
                case "cancel":
                    return (int)OrderStateEnum.TRADE_CLOSED_BY_TAOBAO;
                default:
                    return (int)OrderStateEnum.TRADE_NO_CREATE_PAY;
            }
        }

        /// <summary>
        /// 订单产品状转换
        /// </summary>
        private int OrderProductStateConvert(string apiOrderState)
        {
            // Unlisted values return -1 rather than an enum member, so callers must treat -1 as
            // unknown.
            switch (apiOrderState.Trim())
            {
                case "等待付款":
                    return (int)ProductStateEnum.NO_PAYMENT;
                case "TRADE_NO_CREATE_PAY":
                    return (int)ProductStateEnum.NO_PAYMENT;
                case "等待发货":
                    return (int)ProductStateEnum.PAID;
                case "等待确认收货":
                    return (int)ProductStateEnum.DELIVERED;
                case "交易关闭":
                    return (int)ProductStateEnum.TRADE_REFUNDED;
                case "交易关闭_BY_TAOBAO":
                    return (int)ProductStateEnum.TRADE_REFUNDED;
                case "TRADE_BUYER_SIGNED":
                    return (int)ProductStateEnum.TRADE_SIGNED;
                case "交易成功":
                    return (int)ProductStateEnum.TRADE_SIGNED;
                default:
                    return -1;
            }
        }
        /// <summary>
        /// 退批转换
        /// </summary>
        private int RefundStateConvert(string apiRefundState)
        {
            // Codes "1", "2", "4", "5" and "10" all map to REFUNDING; "3" and "7" map to
            // ALIREFUND_CLOSED; "8" and "9" have their own states; anything else maps to NODONE. A
            // null status throws on Trim.
            switch (apiRefundState.Trim())
            {
                case "7":
                    return (int)RefundStateEnum.ALIREFUND_CLOSED;
                case "10":
                    return (int)RefundStateEnum.REFUNDING;
                case "5":
                    return (int)RefundStateEnum.REFUNDING;
                case "1":
                    return (int)RefundStateEnum.REFUNDING;
                case "8":
                    return (int)RefundStateEnum.ALIREFUND_SELLER_NOT_DELIVERY;
                case "9":
                    return (int)RefundStateEnum.SELLER_ALLOW_CANCEL;
                case "3":
                    return (int)RefundStateEnum.ALIREFUND_CLOSED;
                case "2":
                    return (int)RefundStateEnum.REFUNDING;
                case "4":
                    return (int)RefundStateEnum.REFUNDING;
                default:
                    return (int)RefundStateEnum.NODONE;
            }
        }

        /// <summary>
        /// 推送订单
        /// </summary>
        private void PushOrder(int sysId,string shopName, string province, string city, string district, string area, string address, string phone, string name, string productName, decimal totalPrice, int productNum, string orderTime)
        {
            // The push can be switched off in config; it defaults to on, and when off nothing is
            // queued and no thread is started.
            bool pushOrderInfo = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true"));
            if (!pushOrderInfo)
            {
                return;
            }
            // The JSON is assembled by string concatenation: text values are quoted, while sysId,
            // totalPrice and productNum are written unquoted as numbers.
            string message = "{\"sysId\":" + sysId + ",\"shopName\":\"" + shopName + "\",\"province\":\"" + province + "\",\"city\":\"" + city + "\",\"district\":\"" + district + "\",\"area\":\"" + area + "\",\"address\":\"" + address + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name + "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice + ",\"productNum\":" + productNum + ",\"orderTime\":\"" + orderTime + "\"}";

            // The queue is appended under the lock and created on first use, because the worker
            // thread removes entries from the same list.
            lock (_lockPush)
            {
                if (_pushOrderList != null)
                {
                    _pushOrderList.Add(message);
                }
                else
                {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(message);
                }
            }

            // A worker is started only when none is recorded; StartPush clears the field as it
            // exits, so the next push starts a fresh one. As a background thread, it does not keep
            // the process alive.
            if (_pushOrderThread == null)
            {
                _pushOrderThread = new Thread(new ThreadStart(StartPush));
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
        }

        private void StartPush()
        {
            // The loop sends the head of the queue, then removes it, so messages go out in the
            // order they were queued.
            bool isStart = true;
            try
            {
                while (isStart)
                { 
                    if (_pushOrderList != null && _pushOrderList.Count > 0)
                    {
                        string message = _pushOrderList[0];
                        // Each message is encrypted with a new RijndaelCryptThreaSafe instance
                        // before it is sent.
                        RijndaelCryptThreaSafe rijndaelCrypt = new RijndaelCryptThreaSafe("YOUR_PUSH_ENCRYPTION_KEY_32CHARS", "YOUR_IV_16_CHARS");
                        message = rijndaelCrypt.EncryptTo(message);
                        KD.Api.Response.PushOrderInfoResponse response = KdSDK.GetKdExpressMessage.PushOrderInfo(message);
                        // Failures reported through a Success value of "false", in any letter
                        // case, are only logged. The message is still removed below, so it is not
                        // resent.
                        if (response != null && response.Success.ToLower() == "false")
                        {
                            Log.WriteLog(response.ErrMessage);
                        }
                        // Removal happens under the same lock PushOrder uses for appending.
                        lock (_lockPush)
                        {
                            _pushOrderList.RemoveAt(0);
                        }
                        // The short sleep spaces out consecutive sends while the queue is
                        // non-empty.
                        Thread.Sleep(5);
                    }
                    else
                    {
                        // An empty queue ends the loop after a 500 ms pause. Messages added during
                        // that pause wait for the next PushOrder to start a worker.
                        isStart = false;
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the worker; the message that failed is not removed, so it is
                // sent first by the next worker.
                Log.WriteLog(ex);
            }
            finally
            {
                // Clearing the reference is what lets PushOrder start a new worker later.
                if (_pushOrderThread != null)
                {
                    _pushOrderThread = null;
                }
            }
        }
        #endregion

        private Dictionary<string, string> dicSourceId = new Dictionary<string, string>();

        private Dictionary<Int64, string> dicPhoto = new Dictionary<long, string>();


        /// <summary>
        /// Empty by default, which makes ToolCode return its built-in code.
        /// </summary>
        private string _toolCode = string.Empty;

        /// <summary>
        /// Pending JSON messages, shared between callers of PushOrder and the worker thread; stays
        /// null until the first push.
        /// </summary>
        private IList<string> _pushOrderList = null;
        private Thread _pushOrderThread = null;

        /// <summary>
        /// The lock is static, so it is shared by every instance, while the queue and thread fields
        /// belong to each instance.
        /// </summary>
        private static readonly object _lockPush = new object();
    }
}
