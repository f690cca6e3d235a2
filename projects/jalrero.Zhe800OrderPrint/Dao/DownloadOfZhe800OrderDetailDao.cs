/*
 * Turns one downloaded order-detail response into a Bill_order row plus one Bill_orderProduct row
 * per item, then saves them. If a row with the same order code already exists, that row is updated
 * and its product rows are deleted and inserted again; otherwise new rows are inserted. Along the
 * way it copies order, invoice, product and address fields, reuses short titles from earlier
 * product rows, and builds summary strings. It also resolves the receiver's province, city and
 * county to a district id through ToolServer.BaseData, trying several fallbacks in turn. For newly
 * inserted orders it queues a JSON summary in a per-instance list, which one background thread
 * drains by encrypting and sending each message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jalrero.Zhe800OrderPrint.IDao;
using Zhe800Sdk.Response.Order;
using Renrafen.ToolBox.DbEntity;
using jalrero.Zhe800OrderPrint.DbEntity;
using Zhe800Sdk.Domain.Order;
using jalrero.Zhe800OrderPrint.DbEntity.Enum;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.DbEntity;
using Renrafen.ToolBox.DbEntity.Tool;

namespace jalrero.Zhe800OrderPrint.Dao
{
    /// <summary>
    /// 下载线上订单详细的数据访问对象实现
    /// </summary>
    public class DownloadOfZhe800OrderDetailDao : CommonBaseDao, IDownloadOfZhe800DetailDao
    {        
        /// <summary>
        /// Queue of JSON order summaries waiting to be sent, created on the first PushOrder call.
        /// Adds and removals happen under _lockPush. StartPush always sends index 0 and then
        /// removes it, so messages go out first in, first out.
        /// </summary>
        private IList<string> _pushOrderList = null;
        /// <summary>
        /// The background worker that drains _pushOrderList. PushOrder starts one only while this
        /// is null, and StartPush sets it back to null when it exits, so at most one worker per
        /// instance is normally running.
        /// </summary>
        private Thread _pushOrderThread;        
        /// <summary>
        /// This lock is static, so all instances of this DAO share it, while each instance has its
        /// own list and thread.
        /// </summary>
        private static readonly object _lockPush = new object();


        /// <summary>
        /// 保存线上订单详细
        /// </summary>
        /// <param name="orderModel">订单对象</param>
        /// <param name="shop">店铺</param>
        /// <param name="isCover">是否重新下载（以最新的数据为准）</param>
        public void SaveOrderDetail(OrderDetailGetResponse orderModel, Sys_shop shop, Boolean isCover)
        {
            Bill_order billOrdeModel = null;            
            var listProModel = new List<Bill_orderProduct>();

            // The match is by order code alone. A row found here has Id > 0, which sends the save
            // down the update branch further below; null leads to a fresh row and the insert
            // branch.
            billOrdeModel = base.Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", DataConvert.ToString(orderModel.OrderId));

            if (billOrdeModel == null)
            {
                // A new order starts with Isdelete 0. An existing row keeps whatever Isdelete
                // value it already had in the database.
                billOrdeModel = new Bill_order();
                billOrdeModel.Isdelete = 0;
            }
            else
            {            
                billOrdeModel.Id = billOrdeModel.Id;            
            }

            var order = orderModel;
            
            // Billtype and Shopid are overwritten on every save, including updates of an existing
            // row.
            billOrdeModel.Billtype = 0;
            billOrdeModel.Shopid = shop.Id;
            
            if (order != null)
            {
                billOrdeModel.Ordercode = order.OrderId;
                billOrdeModel.Logisticstype = 0;           
                // This state can still be replaced by 5 further below when any product carries a
                // refund status.
                billOrdeModel.State = OrderStateGetter.GetOrderState(DataConvert.ToInt( orderModel.Status));
                billOrdeModel.Payment = DataConvert.ToDecimal(order.order_price);
                billOrdeModel.Tradetime = DataConvert.ToDateTime(order.CreatedAt);
                billOrdeModel.Modifytime = DateTime.Now;
                billOrdeModel.Buyermessage = order.BuyerComment;
                billOrdeModel.Orderremark = order.SellerComment;
                billOrdeModel.Postfee = DataConvert.ToDecimal(order.Postage);
                billOrdeModel.Paytime = DataConvert.ToDateTime(order.PayTime);
                billOrdeModel.Deliverytime = DataConvert.ToDateTime(order.ExpressTime);
                billOrdeModel.Buyernick = order.Nickname;
                billOrdeModel.Coupons = DataConvert.ToString(order.DiscountPrice);
            }         
           
            // Invoice fields are only written when invoice info is present, so an updated order
            // keeps its earlier invoice values when the new response has none.
            if (order.InvoiceInfo != null)
            {
                billOrdeModel.Invoiceinformation = order.InvoiceInfo.Content;
                billOrdeModel.Invoicename = order.InvoiceInfo.Receiver;                
                billOrdeModel.Buyerselectedinvoicecategory = order.InvoiceInfo.Type;
            }

            var pcode = string.Empty;
            var productSellPropertys = string.Empty;
            // Running totals across all product lines. totalPrice becomes Totalfee, num becomes
            // Nums, and the comma-joined strings become the order's summary fields once their
            // commas are trimmed. With no products these stay 0 and empty.
            var totalPrice = 0M;
            var photo = string.Empty;
            IList<ProductInfo> products = orderModel.Info;
            var productName = string.Empty;
            var outercode = string.Empty;
            var num = 0;
            var cm = string.Empty;
            var bom = string.Empty;
            var pt = string.Empty;
            Boolean isRefund = false;
            if (products.Count > 0)
            {
                Bill_orderProduct billProductModel = null;
                foreach (var product in products)
                {
                    billProductModel = new Bill_orderProduct();
                    
                    // dicPhoto lives for the life of this DAO instance and caches one image per
                    // SkuId. The first image seen for a SKU wins, so a later order with a
                    // different image for the same SKU still gets the cached one.
                    if (dicPhoto.ContainsKey(product.SkuId))
                    {
                        billProductModel.Photo = dicPhoto[product.SkuId];
                    }
                    else
                    {
                        dicPhoto.Add(product.SkuId, product.Image);
                        billProductModel.Photo = product.Image;
                    }
                    billProductModel.Adjustfee = 0;
                    billProductModel.Modifytime = DateTime.Now;
                    billProductModel.Nums = DataConvert.ToInt(product.Count);
                    // Both the outer code and the SKU outer code take product.Num.
                    billProductModel.Outercode = product.Num;
                    billProductModel.Skuoutercode = product.Num;
                    billProductModel.Skuonlinekey = product.SkuId;
                    billProductModel.Price = DataConvert.ToDecimal(product.Price);
                    billProductModel.Productonlinekey = product.Id;

                    billProductModel.Refundstate = RefundStateGetter.GetRefundStateByState(product.RefundStatus);

                    IList<SkuInfo> skulist = product.SkuInfo;
                    string sku = string.Empty;
                    // Builds the sell-property text as "Name:Value," for each SKU entry, for
                    // example Color/Red and Size/L give "Color:Red,Size:L," before the trailing
                    // comma is trimmed. An empty SKU list yields an empty string.
                    foreach (SkuInfo skuitem in skulist)
                    {
                        sku += skuitem.Name + ":" + skuitem.Value + ",";
                    }

                    billProductModel.Productsellproperty = sku.TrimEnd(',');

                    
                    billProductModel.Productname = product.Name;


                    pcode = string.Empty;
                    // Copies a short title from an earlier saved product row that has one. The row
                    // is matched by outer code when this line has one, and by product name
                    // otherwise. If no row matches, Shorttitle stays unset.
                    if (!string.IsNullOrEmpty(billProductModel.Outercode))
                    {
                        pcode = "shortTitle is not null and outerCode={0}";
                        var oldHasShortTitleModel_OrderCode = base.Session.GetFristEntityByWhere<Bill_orderProduct>("shortTitle is not null and outerCode={0}", billProductModel.Outercode);
                        if (oldHasShortTitleModel_OrderCode != null)
                        {
                            billProductModel.Shorttitle = oldHasShortTitleModel_OrderCode.Shorttitle;
                        }                        
                    }
                    else
                    {
                        pcode = "shortTitle is not null and productName={0}";
                        var oldHasShortTitleModel = base.Session.GetFristEntityByWhere<Bill_orderProduct>("shortTitle is not null and productName={0}", billProductModel.Productname);
                        if (oldHasShortTitleModel != null)
                        {
                            billProductModel.Shorttitle = oldHasShortTitleModel.Shorttitle;
                        }                        
                    }

                    // Any non-empty refund status sets this line's product state to 6 and flags
                    // the whole order for the refund override below.
                    if (!string.IsNullOrEmpty(product.RefundStatus))
                    {
                        isRefund = true;
                        billProductModel.Productstate =6;
                    }
                    // Line total is Price times Nums, for example 12.50 × 3 = 37.50, and it is
                    // added to the order's running total.
                    var totalprice = billProductModel.Price * billProductModel.Nums;
                    billProductModel.Totalprice = totalprice;
                    totalPrice = totalPrice + totalprice;
                    listProModel.Add(billProductModel);

                    // The length is checked before appending, so the text can pass 400 by one
                    // name. For example, at 390 characters a 30-character name still goes in
                    // (421), and every later name is skipped.
                    if (productName.Length < 400)
                    {
                        productName = productName + billProductModel.Productname + ",";
                    }                    
                    // Outer codes are always appended; the 90-character cap is applied after the
                    // loop.
                    outercode = outercode + billProductModel.Outercode + ",";
                    num = num + billProductModel.Nums;
                    productSellPropertys = productSellPropertys + billProductModel.Productsellproperty + ",";
                }                 
            }

            // One refunding product is enough to override the order State with 5 and Refundstate
            // with 2, replacing the value from GetOrderState.
            if (isRefund)
            {
                billOrdeModel.State = 5;
                billOrdeModel.Refundstate = 2;
            }

            billOrdeModel.Totalfee = totalPrice;

            // A comma left after trimming means more than one name, so the text gets the
            // multi-item prefix. For example, "A,B," trims to "A,B", where the first comma is at
            // index 1, so the prefix is added; "A," becomes just "A". A single product name that
            // itself contains a comma also gets the prefix.
            billOrdeModel.Productname = productName.Trim(',').IndexOf(',') > 0 ? "【多件】" + productName.Trim(',') : productName.Trim(',');
            // Keeps the first 90 characters and then trims commas, so a long list can end partway
            // through a code. A 95-character list becomes its first 90 characters.
            if (outercode.Length >= 90)
            {
                billOrdeModel.Outercode = outercode.Substring(0, 90).Trim(',');
            }
            else
            {
                billOrdeModel.Outercode = outercode.Trim(',');
            }
            
            billOrdeModel.Nums = num;
            // With at least one product this text holds at least a comma, so the field is written
            // whenever there are products.
            if (!string.IsNullOrEmpty(productSellPropertys))
            {
                billOrdeModel.ProductSellPropertys = productSellPropertys.Trim(',');
            }                        

            // The logistics number is only overwritten when the response carries one.
            if (!string.IsNullOrEmpty(order.ExpressNo))
            {
                billOrdeModel.Logisticsno = order.ExpressNo;
            }

            var logScompanyName = order.ExpressCompany;

            if (!string.IsNullOrEmpty(logScompanyName))
            {
                // The company name is matched with system id 21. When nothing matches, the
                // logistics company fields keep their previous values.
                Sys_shipCompany temp = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(21, logScompanyName);
                if (temp != null)
                {
                    billOrdeModel.Logisticscompany = temp.Name;
                    billOrdeModel.Logisticscompanyid = temp.Id;

                }
            }
            
            if (orderModel.Address != null)
            {
                billOrdeModel.Receiverzip = DataConvert.ToString(orderModel.Address.Postcode);
                billOrdeModel.Buyername = orderModel.Address.Name;
                billOrdeModel.Receivername = orderModel.Address.Name;
                billOrdeModel.Receivermobile = orderModel.Address.Phone;
                billOrdeModel.Receiverphone = orderModel.Address.Tel;
                if (!string.IsNullOrEmpty(orderModel.Address.address))
                {
                    // Only when the address contains a backslash are straight double quotes
                    // replaced with the full-width quote. Otherwise the address is stored
                    // unchanged.
                    if (orderModel.Address.address.Contains("\\"))
                    {
                        billOrdeModel.Buyeraddress = orderModel.Address.address.Replace('"', '“');
                    }
                    else
                    {
                        billOrdeModel.Buyeraddress = orderModel.Address.address;
                    }
                }
                else
                {
                    billOrdeModel.Buyeraddress = orderModel.Address.address;
                }

                
                billOrdeModel.Buyerimtype = 0;
                // The parts are joined with no separator here. If no district id is found further
                // below, this is replaced by a space-separated version.
                billOrdeModel.Receiverdistrict = (orderModel.Address.Province + orderModel.Address.City + orderModel.Address.County);
                billOrdeModel.Receiverstreetaddress = orderModel.Address.address;                

                // For Chongqing addresses whose city contains the county character, the city is
                // rewritten before lookup. This changes orderModel.Address.City itself, so the
                // later push also sends the rewritten city.
                if (orderModel.Address.Province != null && orderModel.Address.City != null && orderModel.Address.Province.IndexOf("重庆") >= 0 && orderModel.Address.City.IndexOf("县") >= 0)
                {
                    orderModel.Address.City = "重庆";
                }

                // With all three parts present, the lookup starts from the children of the city.
                // If that returns nothing, the branch at 330 instead treats the city as a child of
                // the province.
                if (!string.IsNullOrEmpty(orderModel.Address.Province) && !string.IsNullOrEmpty(orderModel.Address.City) && !string.IsNullOrEmpty(orderModel.Address.County))
                {
                    var districts = ToolServer.BaseData.GetDistrictByParentName(1, orderModel.Address.City);
                    if (districts != null && districts.Count > 0)
                    {
                        // The county is tried first as an exact match, then as a substring of the
                        // district name.
                        var district = districts.ToList().Find(p => p.District == orderModel.Address.County);
                        if (district == null && orderModel.Address.County != null)
                        {
                            district = districts.ToList().Find(p => p.District.Contains(orderModel.Address.County));
                        }

                        if (district == null)
                        {
                            if (!string.IsNullOrEmpty(orderModel.Address.County))
                            {
                                // If the county ends in 区, 县 or 市 and is longer than two
                                // characters, that suffix is dropped and the search runs again
                                // with Contains. A two-character name keeps its suffix. This
                                // changes orderModel.Address.County, which later lines prepend and
                                // the push sends.
                                if (orderModel.Address.County.Substring(orderModel.Address.County.Length - 1, 1) == "区" || orderModel.Address.County.Substring(orderModel.Address.County.Length - 1, 1) == "县" || orderModel.Address.County.Substring(orderModel.Address.County.Length - 1, 1) == "市")
                                {
                                    if (orderModel.Address.County.Length > 2)
                                    {
                                        orderModel.Address.County = orderModel.Address.County.Substring(0, (orderModel.Address.County.Length - 1));
                                    }
                                }
                            }
                            if (orderModel.Address.County != null)
                            {
                                district = districts.ToList().Find(p => p.District.Contains(orderModel.Address.County));
                            }
                        }

                        // Falls back to the configured renamed-district table. A city key matches
                        // when either string contains the other. Each county name is then compared
                        // to the table's names, first as is and then with 区/县/市 removed. The
                        // mapped name is used to find the district, and the search stops at the
                        // first hit.
                        if (district == null)
                        {
                            var dic = GetNewNameDistrictDic();
                            foreach (var newKey in dic.Keys)
                            {
                                if (newKey.IndexOf(orderModel.Address.City) >= 0 || orderModel.Address.City.IndexOf(newKey) >= 0)
                                {
                                    var oldAndNewNameDic = dic[newKey];
                                    foreach (string newName in oldAndNewNameDic.Keys)
                                    {
                                        if (orderModel.Address.County.IndexOf(newName) >= 0 || newName.IndexOf(orderModel.Address.County) >= 0)
                                        {
                                            district = districts.ToList().Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                        else if (orderModel.Address.County.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(orderModel.Address.County.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                        {                                            
                                            district = districts.ToList().Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                    }
                                }
                                if (district != null)
                                {
                                    break;
                                }
                            }
                        }

                        // The fallback order is: the matched county; then any child whose Parent
                        // contains the province; then the city's own record by name. In that last
                        // case the county is prepended to the street address so it is not lost.
                        if (district != null)
                        {
                            billOrdeModel.Receiverdistrictid = district.Id;
                        }
                        else
                        {
                            var diatric = districts.ToList().Find(p => p.Parent.Contains(orderModel.Address.Province));
                            if (diatric != null)
                            {
                                billOrdeModel.Receiverdistrictid = diatric.Id;
                            }
                            else
                            {
                                var tempCity = ToolServer.BaseData.GetDistrictByName(1, orderModel.Address.City);
                                if (tempCity != null)
                                {
                                    billOrdeModel.Receiverdistrictid = tempCity.Id;
                                    billOrdeModel.Receiverstreetaddress = orderModel.Address.County + billOrdeModel.Receiverstreetaddress;
                                }
                            }
                        }
                    }
                    else
                    {
                        // When the city has no children, the province's children are searched for
                        // the city. If found, the county is prepended to the street address unless
                        // the address already starts with it.
                        var districts1 = ToolServer.BaseData.GetDistrictByParentName(1, orderModel.Address.Province);
                        if (districts1 != null && districts1.Count > 0)
                        {
                            var district = districts1.ToList().Find(p => p.District.Contains(orderModel.Address.City));
                            if (district != null)
                            {
                                billOrdeModel.Receiverdistrictid = district.Id;
                                if (billOrdeModel.Receiverstreetaddress.IndexOf(orderModel.Address.County) != 0)
                                {
                                    billOrdeModel.Receiverstreetaddress = orderModel.Address.County + billOrdeModel.Receiverstreetaddress;
                                }
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(orderModel.Address.Province) && !string.IsNullOrEmpty(orderModel.Address.City))
                {
                    // With only province and city, the province record is used, or else the first
                    // child of the province.
                    var tempProvince = ToolServer.BaseData.GetDistrictByName(1, orderModel.Address.Province);
                    if (tempProvince == null)
                    {
                        var tempCity = ToolServer.BaseData.GetDistrictByParentName(1, orderModel.Address.Province);
                        if (tempCity != null && tempCity.Count > 0)
                        {
                            tempProvince = tempCity[0];
                        }
                    }
                    if (tempProvince != null)
                    {
                        billOrdeModel.Receiverdistrictid = tempProvince.Id;
                    }
                }
                // When no district id was resolved, Receiverdistrict is rebuilt with spaces, for
                // example "P C D" instead of "PCD".
                if (billOrdeModel.Receiverdistrictid <= 0)
                {
                    billOrdeModel.Receiverdistrict = orderModel.Address.Province + " " + orderModel.Address.City + " " + orderModel.Address.County;
                }
            }
                                
            var billId = 0;
            var orderCode = string.Empty;
            // Update path: the product rows for this bill id and order code are deleted and the
            // current list is inserted, so the product rows always mirror the latest download.
            if (billOrdeModel.Id > 0)
            {
                base.Session.UpdateByKey(billOrdeModel);
                billId = billOrdeModel.Id;
                orderCode = billOrdeModel.Ordercode;
                base.Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0} and ordercode={1}", billId, orderCode);
                foreach (Bill_orderProduct billOrder in listProModel)
                {
                    billOrder.Bill_order_id = billId;
                    billOrder.Ordercode = orderCode;
                    base.Session.Insert(billOrder);
                }
            }
            else
            {                                                            
                // Insert path: billId is read from the model right after Insert, and every product
                // row takes it as its bill id.
                base.Session.Insert(billOrdeModel);
                billId = billOrdeModel.Id;
                orderCode = billOrdeModel.Ordercode;
                foreach (Bill_orderProduct billOrder in listProModel)
                {
                    billOrder.Bill_order_id = billId;
                    billOrder.Ordercode = orderCode;
                    base.Session.Insert(billOrder);
                }

                // The push happens only for newly inserted orders. Any exception is logged and
                // swallowed, so the saved rows stay in place. Only an empty-string phone switches
                // to the mobile number; a null phone is passed as is.
                try
                {
                    string shopName = "";
                    if (shop != null)
                    {
                        shopName = shop.Name;
                    }
                    PushOrder(22, shopName, orderModel.Address.Province, orderModel.Address.City, orderModel.Address.County, billOrdeModel.Receiverdistrict, billOrdeModel.Receiverstreetaddress, billOrdeModel.Receiverphone == "" ? billOrdeModel.Receivermobile : billOrdeModel.Receiverphone, billOrdeModel.Receivername, billOrdeModel.Productname, billOrdeModel.Totalfee, billOrdeModel.Nums, billOrdeModel.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                catch(Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
        }
      
        Dictionary<string, string> dicSourceId = new Dictionary<string, string>();
        Dictionary<string, string> dicPhoto = new Dictionary<string, string>();        

        /// <summary>
        /// Parses the NewNameDistrict setting, which is read on every call. Entries are separated
        /// by ";" and each has the form "key|name:name,name:name". For example,
        /// "CityA|NewX:OldX,NewY:OldY" gives {"CityA": {"NewX": "OldX", "NewY": "OldY"}}. Parts
        /// that do not split into exactly two pieces are skipped, a repeated key keeps its last
        /// value, and an empty setting gives an empty dictionary.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            string configNewDistrict = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(configNewDistrict))
            {
                var arr=configNewDistrict.Split(';');
                foreach (var item in arr)
                {
                    var _arr = item.Split('|');
                    if (_arr.Length == 2)
                    {
                        Dictionary<string, string> oldAndNewNameDic = new Dictionary<string, string>();
                        var names = _arr[1].Split(',');
                        foreach (var _name in names)
                        {
                            var ns = _name.Split(':');
                            if (ns.Length == 2)
                            {
                                oldAndNewNameDic[ns[0]] = ns[1];
                            }
                        }
                        result[_arr[0]] = oldAndNewNameDic;
                    }
                }
                return result;
            }

            return result;
        }

        /// <summary>
        /// Returns the id of the first ship company whose name contains the given name. Failing
        /// that, it returns the company named "其他", and otherwise 0. It also returns 0 when the
        /// company list is null or empty.
        /// </summary>
        private int GetLogisticsCompanyid(string name)
        {
            var listlogisticsCompanys = ToolServer.BaseData.GetShipCompanyList();
            if (listlogisticsCompanys != null && listlogisticsCompanys.Count > 0)
            {
                var listLogistics = listlogisticsCompanys.ToList().FindAll(p => p.Name.Contains(name));
                if (listLogistics != null && listLogistics.Count > 0)
                {
                    return (listLogistics[0] as Sys_shipCompany).Id;
                }
                else
                {
                    var listLogisticsQita = (listlogisticsCompanys.ToList()).Find(p => p.Name == "其他");
                    if (listLogisticsQita != null)
                    {
                        return (listLogisticsQita as Sys_shipCompany).Id;
                    }
                }
            }
            return 0;
        }       
        private string _toolCode = string.Empty;       
        
        /// <summary>
        /// 获取或设置插件编码
        /// </summary>
        public string ToolCode
        {
            get
            {
                // An empty backing field yields the default tool code, so setting this to an empty
                // string restores the default on the next read.
                if (_toolCode == string.Empty)
                {
                    _toolCode = "Zhe800OrderPrint";
                }
                return _toolCode;
            }
            set
            {
                _toolCode = value;
            }
        }        
       
             
        /// <summary>
        /// 评价状态转换
        /// </summary>
        /// <param name="sellerRate"></param>
        /// <param name="buyerRate"></param>
        int AppraiseStateConvert(long sellerRate, long buyerRate)
        {
            // Only the three listed pairs map to 1–3; every other combination returns 0, for
            // example 5 and 5.
            if (sellerRate == 4 && buyerRate == 4)
            {
                return 3;//双方未评价
            }
            else if (sellerRate == 4 && buyerRate == 5)
            {
                return 2;//卖家未评价买家已好评
            }
            else if (buyerRate == 4 && sellerRate == 5)
            {
                return 1;//买家未评价卖家已好评
            }
            return 0;
        }

        /// <summary>
        /// 付款方式
        /// </summary>
        /// <param name="tradeType"></param>
        /// <returns></returns>
        int PayTypeConvert(string tradeType)
        {
            // The comparison is exact and case-sensitive; any other value, including null, returns
            // 9.
            if (tradeType == "UNIFY")
                return 6;
            else if (tradeType == "STEPPAY")
                return 7;
            else if (tradeType == "COD")
                return 8;
            return 9; //未知方式
        }

        /// <summary>
        /// 订单运送方式
        /// </summary>
        /// <param name="apiShipWay"></param>
        /// <returns></returns>
        int OrderShipWayConvert(string apiShipWay)
        {
            // Matching is case-sensitive after trimming, so "EMS" falls to the default. Both
            // "virtual" and unknown values give 0.
            switch (apiShipWay.Trim())
            {
                case "free": return 1;
                case "post": return 2;
                case "express": return 3;
                case "ems": return 4;
                case "virtual":return 0;
                default: return 0;
            }
        }

        /// <summary>
        /// 订单状态转换
        /// </summary>
        /// <param name="apiOrderState">官方API对应的订单状态</param>
        /// <returns></returns>
        int OrderStateConvert(string apiOrderState)
        {
            // Both the upper-case and lower-case API spellings are accepted. Unknown values also
            // return 0, the same code as waiting for payment.
            switch (apiOrderState.Trim())
            {                
                case "等待付款": return 0;
                               
                case "WAIT_SELLER_SEND": return 1;                

                case "WAIT_BUYER_RECEIVE": return 2;                
                
                case "SUCCESS": return 3;                               

                case "CANCEL": return 4;                


                case "waitbuyerpay": return 0;

                case "waitsellersend": return 1;

                case "waitbuyerreceive": return 2;

                case "success": return 3;

                case "cancel": return 4;

                default: return 0;
            }
        }


        /// <summary>
        /// 订单商品状态转换
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        int OrderProductStateConvert(string apiOrderState)
        {
            // Several spellings share one code, for example both closed-trade strings give 8;
            // unknown values give -1.
            switch (apiOrderState.Trim())
            {
                case "等待付款": return 0;
                    
                case "TRADE_NO_CREATE_PAY": return 0;
                
                case "等待发货": return 1;
                
                case "等待确认收货": return 4;

                case "交易关闭": return 8;
                    
                case "交易关闭_BY_TAOBAO": return 8;
                
                case "TRADE_BUYER_SIGNED": return 5;


                case "交易成功": return 5;
                                 

                default: return -1;
            }
        }

        /// <summary>
        /// 订单退款状态枚举
        /// </summary>
        /// <param name="apiRefundState"></param>
        /// <returns></returns>
        int RefundStateConvert(string apiRefundState)
        {
            // Unknown refund states give -1, which none of the listed states use.
            switch (apiRefundState.Trim())
            {
                case "退款审核中": return 0;
                case "退款处理中": return 2;

                case "退款关闭": return 3;
             
                case "退款取消": return 5;
                case "退款成功": return 4;
                case "已拒绝退款": return 6;
                default: return -1;
            }
        }

        private void PushOrder(int sysId, string shopName, string province, string city, string district, string area, string address, string phone, string name, string productName, decimal totalPrice, int productNum, string orderTime)
        {
            // The OrderInfoPush setting defaults to "true"; when it is false, nothing is queued
            // and no worker starts.
            bool isPushOrder = DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true"));

            if (!isPushOrder)
            {
                return;
            }

            // Builds the JSON text by hand. sysId, totalPrice and productNum are written as bare
            // numbers, and every other field as a quoted string.
            string msg = "{\"sysId\":" + sysId + ",\"shopName\":\"" + shopName + "\",\"province\":\"" + province + "\",\"city\":\"" + city + "\",\"district\":\"" + district + "\",\"area\":\"" + area + "\",\"address\":\"" + address + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name + "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice + ",\"productNum\":" + productNum + ",\"orderTime\":\"" + orderTime + "\"}";
            // Adding under the lock keeps the add apart from the worker's RemoveAt(0) on the same
            // list.
            lock (_lockPush)
            {
                if (_pushOrderList != null)
                {
                    _pushOrderList.Add(msg);
                }
                else
                {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(msg);
                }
            }

            // Starts a worker only when none is recorded. IsBackground means a pending worker does
            // not keep the process alive at exit.
            if (_pushOrderThread == null)
            {
                _pushOrderThread = new Thread(new ThreadStart(StartPush));
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
        }

        /// <summary>
        /// Sends queued messages one at a time until the list is empty, then exits. A thrown
        /// exception also ends the loop; it is logged, and the message being sent stays at the head
        /// for the next worker.
        /// </summary>
        private void StartPush()
        {
            bool isPush = true;
            try
            {
                while (isPush)
                {
                    if (_pushOrderList != null && _pushOrderList.Count > 0)
                    {
                        var msg = _pushOrderList[0];

                        // A new encryptor is created for each message, and the encrypted text is
                        // what gets sent.
                        var rijndaelCrypt = new RijndaelCryptThreaSafe("YOUR_ENCRYPTION_KEY", "YOUR_ENCRYPTION_IV");
                        msg = rijndaelCrypt.EncryptTo(msg);
                        KD.Api.Response.PushOrderInfoResponse response = KdSDK.GetKdExpressMessage.PushOrderInfo(msg);

                        if (response != null)
                        {
                            // A failure is detected by Success equal to "false" in any letter
                            // case, and only its error message is logged.
                            if (response.Success.ToLower() == "false")
                            {
                                Log.WriteLog(response.ErrMessage);
                            }
                        }

                        lock (_lockPush)
                        {
                            // The head is removed after the send attempt even when the response
                            // reports failure or is null, so failed messages are not retried.
                            _pushOrderList.RemoveAt(0);
                        }

                        Thread.Sleep(5);
                    }
                    else
                    {
                        // An empty queue ends the loop after a 500 ms pause.
                        isPush = false;
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // Clearing the field lets the next PushOrder call start a fresh worker.
                if (_pushOrderThread != null)
                {
                    _pushOrderThread = null;
                }
            }
        }
    }
}
