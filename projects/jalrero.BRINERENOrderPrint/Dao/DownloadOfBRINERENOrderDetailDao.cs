/*
 * Maps one downloaded platform order and its SKU lines onto Bill_order and Bill_orderProduct rows.
 * It inserts a new order, or replaces an existing one matched by order code, and queues a notice
 * for new orders only. SaveOrderDetail converts amounts and timestamps, builds summary text from
 * the SKU lines, resolves the receiver's district id against the district table and splits the
 * address. For a new order it calls PushOrder, which appends a JSON string to a list guarded by
 * _lockPush and starts a background thread running StartPush if none is recorded. That thread
 * encrypts and sends queued strings oldest first until the list is empty, then clears the thread
 * field; the remaining private converters map platform codes to local numbers and labels.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.BRINERENOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using BRINEREN.Api.Response;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.Common.Interface;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.DzmdInfo.Dao;

using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.Common.Dao;

namespace jalrero.BRINERENOrderPrint.Dao
{
    public class DownloadOfBRINERENOrderDetailDao : CommonBaseDao, IDownloadOfBRINERENDetailDao
    {
        private Dictionary<string, string> dicSourceId = new Dictionary<string, string>();
        private Dictionary<long, string> dicPhoto = new Dictionary<long, string>();

        /// <summary>
        /// Parses the NewNameDistrict setting into a map of city key to (incoming district name to
        /// stored district name). Entries split on ';' must have exactly one '|', and pairs split
        /// on ',' must have exactly one ':'; malformed pieces are skipped and a repeated key keeps
        /// its last value. Example: "A|X:Y,P:Q;B|M:N" gives {A:{X:Y,P:Q}, B:{M:N}}. An empty or
        /// missing setting yields an empty dictionary.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            string newNameDistrict = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> dicReceiver = new Dictionary<string, Dictionary<string, string>>();
            if (!String.IsNullOrEmpty(newNameDistrict))
            {
                foreach (string cityinfo in newNameDistrict.Split(';'))
                {
                    string[] citystr = cityinfo.Split('|');
                    if (citystr.Length == 2)
                    {
                        Dictionary<string, string> dicCity = new Dictionary<string, string>();
                        foreach (string inter in citystr[1].Split(','))
                        {
                            string[] strs = inter.Split(':');
                            if (strs.Length == 2)
                            {
                                dicCity[strs[0]] = strs[1];
                            }
                        }
                        dicReceiver[citystr[0]] = dicCity;
                    }
                }
                return dicReceiver;
            }
            else
            {
                return dicReceiver;
            }

        }
        /// <summary>
        /// Builds or refreshes the local order for one platform order. Any exception is caught and
        /// only logged, so callers get no signal that the save did not happen; a null orderDetail
        /// returns without touching the database.
        /// </summary>
        public void SaveOrderDetail(OrderInfo orderDetail, Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            try
            {
                if (orderDetail == null)
                {
                    return;
                }
                Bill_order order = null;
                // Existing orders are matched by the platform id stored in orderCode. A match
                // keeps its key, so the save below becomes an update; otherwise a new row starts
                // with Isdelete 0.
                order = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", Renrafen.CommonUtil.DataConvert.ToString(orderDetail.Id));

                if (order == null)
                {
                    order = new Bill_order();
                    order.Isdelete = 0;
                }
                else
                {
                    order.Id = order.Id;
                }

                order.Billtype = 0;
                order.Shopid = shop.Id;
                if (orderDetail != null)
                {
                    order.Ordercode = orderDetail.Id;

                    order.Logisticstype = 0;

                    // Status is mapped by OrderStateConvert, but a Delivery_Status of "2"
                    // overrides it with state 2, a value the converter never returns.
                    order.State = OrderStateConvert(Renrafen.CommonUtil.DataConvert.ToInt(orderDetail.Status));
                    if (orderDetail.Delivery_Status == "2")
                    {
                        order.State = 2;
                    }

                    // Money fields arrive as integer hundredths and are divided by 100, e.g.
                    // Pay_Price 1999 becomes 19.99.
                    order.Payment = Renrafen.CommonUtil.DataConvert.ToDecimal(orderDetail.Pay_Price) / 100;
                    // The Unix epoch in local time; platform timestamps are second counts added to
                    // it, so Created_At 86400 gives one day after this start.
                    DateTime StartTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

                    order.Tradetime = StartTime.AddSeconds(Renrafen.CommonUtil.DataConvert.ToDouble(orderDetail.Created_At));
                    order.Modifytime = DateTime.Now;
                    order.Postfee = Renrafen.CommonUtil.DataConvert.ToDecimal(orderDetail.Delivery_price) / 100;
                    order.Buyernick = orderDetail.User_Name;

                    order.Buyermessage = orderDetail.Note;

                    //折扣

                    order.Discountfee = orderDetail.Discount_Price / new decimal(100);

                    //发票信息
                    order.Invoicerequirement = GetInvoiceType(orderDetail.Invoice_Type);
                    order.Invoicename = orderDetail.Invoice_Title;
                    //闪送标记。1：闪送；0：不送
                    order.Invoiceinformation = "0";

                    // Invoiceinformation starts as "0" and becomes "1" only if some tag equals the
                    // flash-delivery tag; the loop stops at the first hit.
                    IList<string> tagList = orderDetail.Tag_List;

                    if (tagList != null && tagList.Count > 0)
                    {
                        foreach (string tag in tagList)
                        {
                            if (tag == "闪送")
                            {
                                order.Invoiceinformation = "1";
                                break;
                            }
                        }
                    }

                    // 支付付款时间

                    order.Paytime = StartTime.AddSeconds(Renrafen.CommonUtil.DataConvert.ToDouble(orderDetail.Tcps_Start));

                    //配送结束时间
                    order.Deliverytime = StartTime.AddSeconds(Renrafen.CommonUtil.DataConvert.ToDouble(orderDetail.Tcps_End));

                }

                // The accumulators below collect comma-separated summaries over all SKU lines for
                // the order row.
                string productSellPropertys = string.Empty;//产品交易属性

                decimal totalprice = 0;

                var billOrderProductList = new List<Bill_orderProduct>();

                string productName = string.Empty;
                string outerCode = string.Empty;

                int nums = 0;

                IList<Sku> skuList = orderDetail.Sku_List;

                if (skuList != null)
                {
                    foreach (Sku sku in skuList)
                    {
                        Bill_orderProduct op = new Bill_orderProduct();

                        op.Photo = sku.Sku_Thumbnail;
                        op.Modifytime = DateTime.Now;
                        // Amount is parsed as decimal and then converted to int, so a text
                        // quantity such as "2.0" still gives 2.
                        op.Nums = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.CommonUtil.DataConvert.ToDecimal(sku.Amount));
                        op.Outercode = sku.Merchant_Item_Code;
                        //平台sku ID
                        op.Skuonlinekey = sku.Sku_Id;
                        // Unit_Price is in hundredths, like the order amounts.
                        op.Price = Renrafen.CommonUtil.DataConvert.ToDecimal(sku.Unit_Price) / 100;

                        op.Productonlinekey = Renrafen.CommonUtil.DataConvert.ToString(sku.Product_Id);
                        op.ChildOrderCode = sku.Id;
                        op.Productsellproperty = sku.Sku_Name;
                        op.Productname = sku.Sku_Name;

                        // Line totals are recomputed locally as price times quantity (12.50 × 3 =
                        // 37.50). The order's Totalfee is the sum of these, not Pay_Price.
                        decimal money = op.Price * op.Nums;
                        op.Totalprice = money;
                        totalprice += money;

                        billOrderProductList.Add(op);

                        // The length check runs before appending, so the name list stops growing
                        // once it reaches 400 characters but can end somewhat past that.
                        if (productName.Length < 400)
                        {
                            productName = productName + op.Productname + ",";
                        }

                        // Reuses a short title from any stored product line that has one. The
                        // match is by platform product id when present and by product name
                        // otherwise, and the query runs once per SKU.
                        if (!String.IsNullOrEmpty(op.Productonlinekey))
                        {
                            string sqlWhere = string.Empty;
                            sqlWhere = "shortTitle is not null and Productonlinekey={0}";
                            Bill_orderProduct billorderproduct = Session.GetFristEntityByWhere<Bill_orderProduct>(sqlWhere, op.Productonlinekey);
                            if (billorderproduct != null)
                            {
                                op.Shorttitle = billorderproduct.Shorttitle;
                            }
                        }
                        else
                        {
                            string sqlWhere = string.Empty;
                            sqlWhere = "shortTitle is not null and productName={0}";
                            Bill_orderProduct billorderproduct = Session.GetFristEntityByWhere<Bill_orderProduct>(sqlWhere, op.Productname);
                            if (billorderproduct != null)
                            {
                                op.Shorttitle = billorderproduct.Shorttitle;
                            }
                        }

                        // Outer codes and quantities accumulate with no length limit here; the
                        // outer code string is cut later.
                        outerCode = outerCode + op.Outercode + ",";
                        nums = nums + op.Nums;

                        productSellPropertys = productSellPropertys + op.Productsellproperty + ",";

                    }

                }
                order.Totalfee = totalprice;

                // After the trailing comma is trimmed, another comma means two or more names were
                // appended. For example "A,B," becomes "A,B" and gets the multi-item prefix, while
                // a single "A," is stored as built, trailing comma included.
                if (productName.Trim(new char[] { ',' }).IndexOf(',') > 0)
                {
                    order.Productname = "【多件】" + productName.Trim(new char[] { ',' });
                }
                else
                {
                    order.Productname = productName;
                }

                // Outer codes are cut to their first 90 characters before commas are trimmed, so
                // the last code in the string may be partial.
                if (outerCode.Length >= 90)
                {
                    order.Outercode = outerCode.Substring(0, 90).Trim(new char[] { ',' });
                }
                else
                {
                    order.Outercode = outerCode.Trim(new char[] { ',' });
                }


                order.Nums = nums;

                if (!String.IsNullOrEmpty(productSellPropertys))
                {
                    order.ProductSellPropertys = productSellPropertys.Trim(new char[] { ',' });
                }
                // Only orders carrying this tag are checked for extra data. extend must be a
                // JObject at run time, and its JSON text is deserialized into ExtendInfo.
                if (orderDetail.Tag_List != null && orderDetail.Tag_List.Contains("抖音"))
                {
                    if (orderDetail.extend != null && (orderDetail.extend).GetType().FullName == "Newtonsoft.Json.Linq.JObject")
                    {
                        var extend = (orderDetail.extend).ToString();
                        ExtendInfo item = Newtonsoft.Json.JsonConvert.DeserializeObject<ExtendInfo>(extend);
                        // The external order code and the encrypted receiver fields are copied
                        // only when outer_order_id is present.
                        if (item != null && !String.IsNullOrEmpty(item.outer_order_id))
                        {
                            order.DYOrderCode = item.outer_order_id;
                            order.EncryptReceiverName = orderDetail.Encrypt_consignee;
                            order.EncryptReceiverPhone = orderDetail.Encrypt_consignee_phone;
                            order.EncryptReceiverAddress = orderDetail.Encrypt_delivery_detail_address;
                            order.isConsigneeEncrypt = orderDetail.Is_consignee_encrypt;
                        }
                    }
                }
                order.Buyername = orderDetail.User_Name;
                order.Receivername = orderDetail.Consignee;
                order.Receivermobile = orderDetail.Consignee_Phone;
                order.Buyerimtype = 0;
                string pronvice = orderDetail.Delivery_Province;
                string city = orderDetail.Delivery_City;
                string district = orderDetail.Delivery_District;

                // The full district lookup runs only when province, city and district are all
                // present; with only province and city the later branch applies, and with less no
                // district id is set.
                if (!String.IsNullOrEmpty(pronvice) && !String.IsNullOrEmpty(city) && !String.IsNullOrEmpty(district))
                {
                    // Loads the districts whose parent is the city name. The cascade below tries
                    // an exact name match, a containment match, a match with a trailing 区/县/市
                    // dropped, and then the configured rename table, stopping at the first hit.
                    IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentName(1, city);//国家的区
                    if (districtList != null && districtList.Count > 0)
                    {
                        Sys_sysDistrict area = (districtList as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                        {
                            return p.District == district;
                        });
                        if (area == null && district != null)
                            area = (districtList as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                            {
                                return p.District.Contains(district);
                            });
                        if (area == null)
                        {


                            if (!String.IsNullOrEmpty(district))
                            {
                                // A trailing 区, 县 or 市 is dropped only when the name is longer
                                // than two characters. A three-character name ending in 区 is
                                // searched by its first two characters, while a two-character name
                                // is searched as is.
                                if (district.Substring(district.Length - 1, 1) == "区" || district.Substring(district.Length - 1, 1) == "县" || district.Substring(district.Length - 1, 1) == "市")
                                {
                                    if (district.Length > 2)
                                    {
                                        district = district.Substring(0, (district.Length - 1));
                                    }

                                }
                                if (district != null)
                                    area = (districtList as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                                    {
                                        return p.District.Contains(district);
                                    });
                            }


                        }

                        // A config city key applies when either city name contains the other.
                        // Inside it, an incoming name matches the district by containment either
                        // way, first literally and then with 区/县/市 removed from both, and the
                        // stored name it maps to is searched among the city's districts. The first
                        // matching pair ends the search for that key; other keys are tried only if
                        // no district was found.
                        if (area == null)
                        {
                            // 根据数据库配置进行改名匹配的处理 北京：朝阳区：双桥|朝阳区:安贞街道；
                            Dictionary<string, Dictionary<string, string>> newNameDistrictDic = GetNewNameDistrictDic();
                            foreach (string newNameCityKey in newNameDistrictDic.Keys)
                            {
                                if (newNameCityKey.IndexOf(city) >= 0 || city.IndexOf(newNameCityKey) >= 0)
                                {
                                    Dictionary<string, string> oldAndNewNameDic = newNameDistrictDic[newNameCityKey];
                                    foreach (string newName in oldAndNewNameDic.Keys)
                                    {
                                        if (district.IndexOf(newName) >= 0 || newName.IndexOf(district) >= 0)
                                        {
                                            area = (districtList as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                                            {
                                                return p.District.Contains(oldAndNewNameDic[newName]);
                                            });
                                            break;
                                        }
                                        else if (district.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0
                                                || newName.IndexOf(district.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                        {
                                            area = (districtList as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                                            {
                                                return p.District.Contains(oldAndNewNameDic[newName]);
                                            });
                                            break;
                                        }
                                    }
                                }
                                if (area != null)
                                {
                                    break;
                                }
                            }
                        }

                        // When nothing matched, the fallback takes the first of the city's
                        // districts whose Parent text contains the province name. If the province
                        // is one of the four names checked, it looks up the city's own row by name
                        // instead, and if that fails no id is set.
                        if (area != null)
                        {
                            order.Receiverdistrictid = area.Id;
                        }
                        else
                        {
                            //特殊区域处理
                            Sys_sysDistrict workPron = (districtList as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                            {
                                return p.Parent.Contains(pronvice);
                            });
                            if (workPron != null && pronvice.IndexOf("北京") < 0 && pronvice.IndexOf("天津") < 0 && pronvice.IndexOf("上海") < 0 && pronvice.IndexOf("重庆") < 0)
                            {
                                order.Receiverdistrictid = workPron.Id;
                            }
                            else
                            {
                                Sys_sysDistrict cityItem = ToolServer.BaseData.GetDistrictByName(1, city);

                                if (cityItem != null)
                                {
                                    order.Receiverdistrictid = cityItem.Id;
                                }
                            }
                        }
                    }
                    else
                    {
                        // When no districts are listed under the city name, the city is searched
                        // among the province's children by containment, and its id is stored
                        // instead.
                        districtList = ToolServer.BaseData.GetDistrictByParentName(1, pronvice);
                        if (districtList != null && districtList.Count > 0)
                        {
                            Sys_sysDistrict cityItem = (districtList as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                            {
                                return p.District.Contains(city);
                            });
                            if (cityItem != null)
                            {
                                order.Receiverdistrictid = cityItem.Id;
                            }
                        }
                    }
                }
                else if (!String.IsNullOrEmpty(pronvice) && !String.IsNullOrEmpty(city))
                {
                    // With only province and city, the id is taken from the province's first child
                    // when the province name is not found directly.
                    Sys_sysDistrict proncity = ToolServer.BaseData.GetDistrictByName(1, pronvice);

                    if (proncity == null)
                    {
                        IList<Sys_sysDistrict> distrctlist = ToolServer.BaseData.GetDistrictByParentName(1, pronvice);
                        if (distrctlist != null && distrctlist.Count > 0)
                        {
                            proncity = distrctlist[0];
                        }
                        if (proncity != null)
                        {
                            order.Receiverdistrictid = proncity.Id;
                        }
                    }
                }
                // Province and city ids are derived by walking parents from the resolved id. If
                // the parent itself has a nonzero parent, the resolved row is a district: city is
                // its parent and province its grandparent. Otherwise the row is treated as the
                // city and its parent as the province; for example district 300 → parent 20 →
                // parent 1 gives city 20 and province 1.
                if (order.Receiverdistrictid != 0)
                {
                    Sys_sysDistrict area = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                    Sys_sysDistrict position = ToolServer.BaseData.GetDistrictById(area.Parentid);

                    order.Receivercityid = (area == null) ? 0 : area.Parentid;
                    if (position != null && position.Parentid != 0)
                    {
                        order.Receiverprovinceid = (position == null) ? 0 : position.Parentid;
                    }
                    else
                    {
                        order.Receivercityid = area.Id;
                        order.Receiverprovinceid = area.Parentid;

                    }

                }

                // Province and city names are removed from the detail address so they aren't
                // repeated when the address is stored beside Receiverdistrict.
                string address = orderDetail.Delivery_Detail_Address;
                if (!String.IsNullOrEmpty(pronvice))
                {
                    address = address.Replace(pronvice, "");
                }

                if (!String.IsNullOrEmpty(city))
                {
                    address = address.Replace(city, "");
                }
                // For town-level district names, the two cities checked keep the town at the start
                // of the street address and leave it out of the district line. Other cities use
                // the same split as the general case.
                if (!String.IsNullOrEmpty(district) && district.Contains("镇"))
                {
                    if (city.Contains("东莞") || city.Contains("中山"))
                    {
                        order.Receiverdistrict = pronvice + " " + city;
                        order.Receiverstreetaddress = district + address.Replace(district, "");
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(district))
                        {
                            order.Receiverdistrict = pronvice + " " + city;
                            order.Receiverstreetaddress = address;
                        }
                        else
                        {
                            order.Receiverdistrict = pronvice + " " + city + " " + district;
                            order.Receiverstreetaddress = address.Replace(district, "");

                        }
                    }
                }
                else
                {
                    if (String.IsNullOrEmpty(district))
                    {
                        order.Receiverdistrict = pronvice + " " + city;
                        order.Receiverstreetaddress = address;
                    }
                    else
                    {
                        order.Receiverdistrict = pronvice + " " + city + " " + district;
                        order.Receiverstreetaddress = address.Replace(district, "");

                    }
                }

                //Buyeraddress
                if (String.IsNullOrEmpty(district))
                {
                    // Buyeraddress joins the names with no separators and removes repeated
                    // district text from the address.
                    order.Buyeraddress = pronvice + city + address;
                }
                else
                {
                    order.Buyeraddress = pronvice + city + district + address.Replace(district, "");
                }
                int saveId = 0;
                string tempRealOrderCode = string.Empty;
                // An existing order is updated in place and its product lines are replaced
                // wholesale: all rows for its key are deleted and the new list is inserted, each
                // stamped with the order key and code. The method returns here, so updates never
                // trigger a push.
                if (order.Id > 0)
                {

                    Session.UpdateByKey<Bill_order>(order);
                    saveId = order.Id;
                    tempRealOrderCode = order.Ordercode;
                    Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", saveId);
                    foreach (Bill_orderProduct op in billOrderProductList)
                    {

                        op.Bill_order_id = saveId;
                        op.Ordercode = tempRealOrderCode;
                        Session.Insert<Bill_orderProduct>(op);
                    }
                    return;
                }
                else
                {
                    // order.Id is read after the insert as the key for the product rows, so the
                    // order must be inserted before its lines.
                    Session.Insert<Bill_order>(order);
                    saveId = order.Id;
                    tempRealOrderCode = order.Ordercode;

                    foreach (Bill_orderProduct op in billOrderProductList)
                    {
                        op.Bill_order_id = saveId;
                        op.Ordercode = tempRealOrderCode;
                        Session.Insert<Bill_orderProduct>(op);
                    }
                }
                // Push errors are caught and logged separately so they don't reach the outer
                // handler after a completed save. The phone sent falls back to the mobile number
                // when Receiverphone is empty.
                try
                {
                    string shopName = "";
                    if (shop != null)
                    {
                        shopName = shop.Name;
                    }
                    PushOrder(jalrero.BRINERENOrderPrint.Common.SysHelper.CurrSysId, shopName, orderDetail.Delivery_Province, orderDetail.Delivery_City, orderDetail.Delivery_District, order.Receiverdistrict, order.Receiverstreetaddress, (order.Receiverphone == "") ? (order.Receivermobile) : (order.Receiverphone), order.Receivername, order.Productname, order.Totalfee, order.Nums, order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog(ex);
                }
                return;

            }
            catch (Exception e)
            {
                // Only the message is logged; the exception is not rethrown.
                Log.WriteLog("保存订单失败!" + e.Message);
            }
        }

        /// <summary>
        /// Maps invoice type codes 1, 2 and 3 to the labels for no invoice, personal invoice and
        /// company invoice. Any other code gives an empty string.
        /// </summary>
        private string GetInvoiceType(int type)
        {
            if (type == 1)
                return "不需要发票";
            if (type == 2)
                return "个人发票";
            if (type == 3)
                return "公司发票";
            return "";
        }

        /// <summary>
        /// Returns the id of the first ship company whose name contains the given text. Failing
        /// that it returns the company named "其他", and 0 when neither exists or the list is empty;
        /// an empty name matches every company, so the first listed wins.
        /// </summary>
        private int GetLogisticsCompanyid(string name)
        {
            IList<Sys_shipCompany> shipcompanylist = ToolServer.BaseData.GetShipCompanyList();

            if (shipcompanylist != null && shipcompanylist.Count > 0)
            {
                List<Sys_shipCompany> shipcompanylist2 = (shipcompanylist as List<Sys_shipCompany>).FindAll(delegate(Sys_shipCompany p)
                {
                    return p.Name.Contains(name);
                });


                if (shipcompanylist2 != null && shipcompanylist2.Count > 0)
                {
                    return shipcompanylist2[0].Id;
                }
                else
                {
                    Sys_shipCompany item = (shipcompanylist as List<Sys_shipCompany>).Find(delegate(Sys_shipCompany p)
                    {
                        return p.Name == "其他";
                    });
                    if (item != null)
                    {
                        return item.Id;
                    }
                }
            }
            return 0;
        }
        private string _toolCode = string.Empty;

        /// <summary>
        /// The getter substitutes a fixed default whenever the backing value is empty, so assigning
        /// an empty string restores the default on the next read.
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

        #region 私有方法

        /// <summary>
        /// Combines rating codes 4 and 5: both 4 gives 3, seller 4 with buyer 5 gives 2, buyer 4
        /// with seller 5 gives 1, and anything else gives 0.
        /// </summary>
        private int AppraiseStateConvert(long sellerRate, long buyerRate)
        {
            if (sellerRate == 4 && buyerRate == 4)//双方都给好评时
            {
                return 3;
            }
            if (sellerRate == 4 && buyerRate == 5)
                return 2;

            if (buyerRate == 4 && sellerRate == 5)
                return 1;

            return 0;
        }

        /// <summary>
        /// Unknown trade types, null included, fall through to 9.
        /// </summary>
        private int PayTypeConvert(String tradeType)
        {
            if (tradeType == "UNIFY")
                return 6; //统一担保

            if (tradeType == "STEPPAY")
                return 7; //代销
            if (tradeType == "COD")
                return 8; //COD(货到付款)

            return 9; //其他
        }

        /// <summary>
        /// The input is trimmed before matching, so a null value throws. Unknown ways and "virtual"
        /// both map to 0.
        /// </summary>
        private int OrderShipWayConvert(string apiShipWay)
        {
            switch (apiShipWay.Trim())
            {
                case "free": return 1;
                case "post": return 2;
                case "express": return 3;
                case "ems": return 4;
                case "virtual": return 0;
                default: return 0;
            }
        }

        /// <summary>
        /// Platform status 1→0, 2→1, 3→3, 4→4, and 5 to 8 all →5; any other value gives 0.
        /// </summary>
        private int OrderStateConvert(int state)
        {
            {
                //待审核&待发货
                if (state == 1)
                    return 0;
                //1部分发货= 1,
                if (state == 2)
                    return 1;
                //已发货
                if (state == 3)
                    return 3;
                //4已签收
                if (state == 4)
                    return 4;
                //5完成交易&已经评价
                if (state == 5 || state == 6 || state == 7 || state == 8)
                    return 5;
                //无状态
                return 0;
            }
        }

        /// <summary>
        /// 订单商品状态转换：等待付款,等待发货,等待确认收货,交易关闭,交易关闭_BY_TAOBAO,交易成功
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        private int OrderProductStateConvert(string apiOrderState)
        {
            // The input is trimmed first, so a null value throws. Unknown states return -1.
            switch (apiOrderState.Trim())
            {
                //st = 0 // 等待付款 TRADE_NO_CREATE_PAY
                case "等待付款": return 0;

                case "TRADE_NO_CREATE_PAY": return 0;

                //st = 1 // 等待发货（已付款）
                case "等待发货": return 1;

                //st = 4 // 已发货
                case "等待确认收货": return 4;

                //st = 8 // 交易关闭
                case "交易关闭": return 8;
                case "交易关闭_BY_TAOBAO": return 8;

                //st = 5 // 交易完成 交易成功 TRADE_BUYER_SIGNED
                case "TRADE_BUYER_SIGNED": return 5;
                case "交易成功": return 5;
                default: return -1;
            }
        }

        /// <summary>
        /// 退款 Op.Refundstate = 0 未退款
        /// </summary>
        /// <param name="apiRefundState"></param>
        /// <returns></returns>
        private int OrderProductRefundStateConvert(string apiRefundState)
        {
            // Matches without trimming, so surrounding spaces give -1 like any other unknown
            // value.
            switch (apiRefundState)
            {
                case "退款中":
                    return 2; //退款中
                case "退款成功":
                    return 4; //退款成功
                default: return -1;
            }
        }

        /// <summary>
        /// 推送订单提示
        /// </summary>
        private void PushOrder(int sysId, string shopName, string province, string city, string district, string area, string address, string phone, string name, string productName, decimal totalPrice, int productNum, string orderTime)
        {
            // Pushing stays on unless the OrderInfoPush setting converts to false; a missing
            // setting defaults to "true".
            if (Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true")) == false)
            {
                return;
            }
            // The payload is a JSON object built by string concatenation, with sysId, totalPrice
            // and productNum unquoted and the other values as quoted strings.
            string pushString = "{\"sysId\":" + sysId + ",\"shopName\":\"" + shopName + "\",\"province\":\"" + province + "\",\"city\":\"" + city + "\",\"district\":\"" + district + "\",\"area\":\"" + area + "\",\"address\":\"" + address + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name + "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice + ",\"productNum\":" + productNum + ",\"orderTime\":\"" + orderTime + "\"}";
            // The list is shared with the sender thread, so adds happen under _lockPush; it is
            // created on first use.
            lock (_lockPush)
            {
                if (_pushOrderList != null)
                {
                    _pushOrderList.Add(pushString);
                }
                else
                {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(pushString);
                }
            }
            // A sender thread starts only when none is recorded. The background flag lets the
            // process exit while items are still queued.
            if (_pushOrderThread == null)
            {
                _pushOrderThread = new Thread(new ThreadStart(StartPush));
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
        }
        /// <summary>
        /// _lockPush is static and shared by all instances, while the queue and thread fields
        /// belong to each instance.
        /// </summary>
        static readonly object _lockPush = new object();
        IList<string> _pushOrderList;

        Thread _pushOrderThread = null;
        /// <summary>
        /// Drains the queue oldest first: the head string is encrypted, sent, logged if the
        /// response reports failure, and only then removed under the lock, with a 5 ms pause
        /// between items. When the queue is empty it sleeps 500 ms and exits, and the finally block
        /// clears _pushOrderThread so the next PushOrder starts a fresh thread. An exception stops
        /// the drain and leaves the unsent head in place.
        /// </summary>
        private void StartPush()
        {
            {
                bool flag = true;
                try
                {
                    while (flag)
                    {
                        if (_pushOrderList != null && _pushOrderList.Count > 0)
                        {
                            string postString = _pushOrderList[0];
                            // Each item is encrypted with a fixed key and IV before sending.
                            Renrafen.CommonUtil.RijndaelCryptThreaSafe crypt = new RijndaelCryptThreaSafe("PUSH_ENCRYPT_KEY_PLACEHOLDER_32B", "PUSH_IV_16BYTES_");
                            postString = crypt.EncryptTo(postString);
                            KD.Api.Response.PushOrderInfoResponse pushKdResponse = KdSDK.GetKdExpressMessage.PushOrderInfo(postString);
                            if (pushKdResponse != null)
                            {
                                // Success is compared as lower-cased text. A null response is
                                // ignored, and the item is removed either way.
                                if (pushKdResponse.Success.ToLower() == "false")
                                {
                                    Renrafen.CommonUtil.Log.WriteLog(pushKdResponse.ErrMessage);
                                }
                            }


                            lock (_lockPush)
                            {
                                _pushOrderList.RemoveAt(0);
                            }

                            Thread.Sleep(5);
                        }
                        else
                        {
                            flag = false;
                            Thread.Sleep(500);
                        }
                    }
                }
                catch (Exception e)
                {
                    Renrafen.CommonUtil.Log.WriteLog(e);
                }
                finally
                {
                    if (_pushOrderThread != null)
                    {
                        _pushOrderThread = null;

                    }
                }
            }
        }

        #endregion
    }
}
