/*
 * Saves one downloaded marketplace order and its product lines into the bill_order and
 * bill_orderProduct tables, filling each line's short title and weight from earlier order lines or
 * the item short-name table. SaveOrderDetail reads only the first entry of the incoming list,
 * builds a Bill_order, looks for a stored order with the same order code, and then either updates
 * that row and replaces its product lines or inserts new rows. On MySQL the fresh order is
 * compared with the stored one through BillOrderEquel and CheckObject, which copy differing fields
 * onto the stored entity before it is written. The converters map status text to integer codes,
 * XPOrder is a flat record of string fields, and BatchEditSellerNoteDao loads orders by id and
 * their product lines, and writes an order back by key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

using jalrero.XPOrderPrint.IDao;
using jalrero.XPOrderPrint.DbEntity;

namespace jalrero.XPOrderPrint.Dao
{
    public class DownloadOfPDDOrderDetailDao : CommonBaseDao, IDownloadOfPDDDetailDao
    {
        private IList<string> _pushOrderList;
        private System.Threading.Thread _pushOrderThread;
        Dictionary<string, string> dicSourceId = new Dictionary<string, string>();
        Dictionary<Int64, string> dicPhoto = new Dictionary<Int64, string>();
        /// <summary>
        /// Per-instance cache keyed by outer code, or by product name when the outer code is empty;
        /// a value is either a matching earlier order line or null for a lookup that found nothing.
        /// Entries are added only when the database query took more than one second, so fast
        /// lookups are repeated for every order.
        /// </summary>
        private Dictionary<string, Bill_orderProduct> _productInfo = new Dictionary<string, Bill_orderProduct>();
        /// <summary>
        /// Parses the NewNameDistrict config value of the form "K|a:b,c:d;K2|e:f" into
        /// {K:{a:b,c:d}, K2:{e:f}}. Segments without exactly one '|' and pairs without exactly one
        /// ':' are skipped, a repeated key keeps its last value, and an empty setting yields an
        /// empty dictionary.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            string newNameDistrictStr = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            var newNameDistrict = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(newNameDistrictStr)) {
                var newNameDistrictArray = newNameDistrictStr.Split(';');
                foreach (var item1 in newNameDistrictArray) {
                    var item = item1.Split('|');
                    if (item.Length == 2) {
                        Dictionary<string, string> newNameDistrictItem = new Dictionary<string, string>();
                        var districts = item[1].Split(',');
                        foreach (var district in districts) {
                            var d=district.Split(':');
                            if (d.Length == 2) { 
                                newNameDistrictItem[d[0]] = d[1];
                            }
                        }
                        newNameDistrict[item[0]] = newNameDistrictItem;
                    }
                }
                return newNameDistrict;
            }
            return newNameDistrict;
        }
        /// <summary>
        /// Static lock, so the lookup for an existing order by order code runs one at a time across
        /// all instances of this class.
        /// </summary>
        private static readonly object _lockdowm = new object();
        /// <summary>
        /// Static lock guarding additions to _productInfo; the key is checked again inside the lock
        /// because another thread may have added it after the first ContainsKey test.
        /// </summary>
        private static readonly object _lockProduct = new object();
        #region 获取订单并入库
        /// <summary>
        /// Only orderlist[0] is read. An empty list, or any other exception raised outside the
        /// inner try blocks, reaches the outer catch, is logged and returns false. Returns true
        /// once the order and all of its product lines are written.
        /// </summary>
        public bool SaveOrderDetail(List<ShopeeSDK.Response.ordersDetail> orderlist, Sys_shop shop, bool isCover, bool isSort, DataTable dt)
        {

            try
            {
                #region 拉单
                Bill_order billOrder = null;
                {
                    billOrder = new Bill_order();

                    Bill_order orderOld = null;
                    lock (_lockdowm) {
                        // An order code already stored means this download is an update of that
                        // order rather than a new one.
                        orderOld = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", orderlist[0].ordersn);
                    }
                    if (orderOld == null)
                    {
                        billOrder = new Bill_order();
                        billOrder.Isdelete = 0;
                    }
                    else
                    {
                        // On MySQL a fresh entity carrying only the stored Id is filled and later
                        // merged into orderOld by BillOrderEquel; on other databases the loaded
                        // entity itself is overwritten field by field.
                        if (AppConfig.DbType == DbTypeEnum.MySqlProvider)
                        {
                            billOrder.Id = orderOld.Id;
                        }
                        else
                        {
                            billOrder = orderOld;
                        }
                    }
                    billOrder.Shopid = shop.Id;
                
                    billOrder.Ordercode = orderlist[0].ordersn;
                    billOrder.Logisticstype = 0;
                    billOrder.State = OrderStateGetter.GetOrderStateByState(orderlist[0].order_status.ToString());
                    billOrder.Payment = DataConvert.ToDecimal(orderlist[0].total_amount);
                    billOrder.Tradetime = StampToDateTime(orderlist[0].create_time);
                    billOrder.Modifytime = StampToDateTime(orderlist[0].update_time);
                    billOrder.Buyermessage = orderlist[0].message_to_seller;
                    billOrder.Orderremark = orderlist[0].note;
                    //物流费用
                    billOrder.Postfee = DataConvert.ToDecimal(orderlist[0].actual_shipping_cost);

                    // When pay_time is null, Paytime keeps the stored value on the non-MySQL
                    // update path and stays unset on a new order.
                    if (orderlist[0].pay_time != null)
                    {
                        billOrder.Paytime = StampToDateTime(orderlist[0].pay_time);
                    }

                    string refundStatus = string.Empty;
                    decimal totalFee = 0;
                    var items = orderlist[0].items;
                    List<Bill_orderProduct> listbop = new List<Bill_orderProduct>();
                    string productName = string.Empty;
                    string ProductSellPropertys = string.Empty;
                    string Outercode = string.Empty;
                    int Nums = 0;
                    decimal Weight = 0;

                    // Product lines are built first, then aggregated below into the order's outer
                    // code, count, properties and weight.
                    if (items.Count > 0)
                    {
                        foreach (var pro in items)
                        {
                            var obp = new Bill_orderProduct();
                            obp.Ordercode = orderlist[0].ordersn;
                            ShopeeSDK.Request.GetItemDetailRequest goodsDetail = new ShopeeSDK.Request.GetItemDetailRequest();
                            goodsDetail.ItemId = long.Parse(pro.item_id);
                            // One item-detail request per product line; the first image becomes
                            // the line's photo. An empty images array throws and the whole save
                            // returns false through the outer catch.
                            var goodsDetailResult = Renrafen.ToolBox.Tool.ToolServer.XP.Order.GetItemDetail(goodsDetail, shop.Id);
                            if (goodsDetailResult != null && goodsDetailResult.item != null) {
                                obp.Photo = goodsDetailResult.item.images[0];
                            }
                            

                            obp.Productonlinekey = pro.item_id;
                            obp.Modifytime = DateTime.Now;
                            // The quantity goes through decimal before int, so a text value such
                            // as "2" becomes 2.
                            obp.Nums = DataConvert.ToInt(DataConvert.ToDecimal(pro.variation_quantity_purchased));
                            // The setting is read again for each product line and decides which
                            // identifier is preferred for the outer code.
                            var IsCoverProperty = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "XP", "IsCoverProperty", ""));
                            //是否自动填写商家编码(货号)
                            if (!IsCoverProperty)
                            {
                                if (!string.IsNullOrEmpty(pro.variation_id))
                                {
                                    obp.Outercode = pro.variation_id;
                                }
                                else if (!string.IsNullOrEmpty(pro.item_sku))
                                {
                                    obp.Outercode = pro.item_sku;
                                }
                                else
                                {
                                    obp.Outercode = pro.item_id;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(pro.item_sku))
                                {
                                    obp.Outercode = pro.item_sku;
                                }
                                else if (!string.IsNullOrEmpty(pro.variation_id))
                                {
                                    obp.Outercode = pro.variation_id;
                                }
                                else
                                {
                                    obp.Outercode = pro.item_id;
                                }

                            }
                            // Outer codes of 200 characters or more are cut to their first 199
                            // characters, so a 250-character code keeps 199.
                            if (!string.IsNullOrEmpty(obp.Outercode) && obp.Outercode.Length >= 200) {
                                obp.Outercode = obp.Outercode.Substring(0, 199);
                            }
                            obp.Price = DataConvert.ToDecimal(pro.variation_original_price);
                            // Only an empty variation_name falls back to variation_sku; a null
                            // name is kept as is.
                            obp.Productsellproperty = pro.variation_name == "" ? pro.variation_sku : pro.variation_name;

                            obp.Productname = pro.item_name;
                            // Line total is unit price times quantity, for example 12.50 × 3 =
                            // 37.50, and is added to the order's totalFee.
                            decimal orderPrice = obp.Price * obp.Nums;
                            obp.Totalprice = orderPrice;
                            totalFee += orderPrice;
                            // The line is added before the short-title lookup, so the continue
                            // statements below only end the lookup for this line and never drop it
                            // from listbop.
                            listbop.Add(obp);
                            // The test runs before appending, so the joined name can go past 400
                            // characters by up to one product name.
                            if (productName.Length < 400)
                            {
                                productName += obp.Productname + ",";
                            }

                            // Short title and weight are looked up in order: an earlier order line
                            // with the same outer code, then the short-name table by outer code,
                            // then the short-name table by variation_id.
                            if (!string.IsNullOrEmpty(obp.Outercode))
                            {//宝贝赠品id
                                // A key present in the cache skips the earlier-order-line query
                                // and goes straight to the short-name table in the else branch.
                                if (!_productInfo.ContainsKey(obp.Outercode))
                                {
                                    string productStr = string.Empty;
                                    var startTime = DateTime.Now;
                                    // Matches only earlier lines that already carry a short title
                                    // or a weight.
                                    productStr = "(shortTitle is not null and outerCode={0}) or (weight is not null  and outerCode={0}) ";
                                    var hbProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(productStr, obp.Outercode);
                                    var endTime = DateTime.Now;
                                    var resultTimeSpan = endTime - startTime;
                                    if (hbProduct != null)
                                    {
                                        if (!string.IsNullOrEmpty(hbProduct.Shorttitle) || !string.IsNullOrEmpty(hbProduct.Weight))
                                        {
                                            // A slow hit is cached, but this line still takes its
                                            // values from the query result.
                                            if (resultTimeSpan.TotalSeconds > 1)
                                            {
                                                lock (_lockProduct)
                                                {

                                                    if (!_productInfo.ContainsKey(obp.Outercode))
                                                    {
                                                        _productInfo.Add(obp.Outercode, hbProduct);
                                                    }
                                                }
                                            }
                                            obp.Shorttitle = hbProduct.Shorttitle;
                                            obp.Weight = hbProduct.Weight;
                                            // Found on an earlier order line, so the short-name
                                            // table is not queried for this line.
                                            continue;//查询成功下面就不用再执行了，提升效率
                                        }
                                    }


                                    // A slow miss is cached as null, so later orders with this
                                    // outer code skip the earlier-order-line query.
                                    if (resultTimeSpan.TotalSeconds > 1)
                                    {
                                        lock (_lockProduct)
                                        {
                                            if (!_productInfo.ContainsKey(obp.Outercode))
                                            {
                                                _productInfo.Add(obp.Outercode, null);
                                            }
                                        }
                                    }

                                    ///查询商家简称
                                    productStr = "(itemshortname is not null and code={0}) or (weight is not null  and code={0}) ";
                                    //查询宝贝简称
                                    Bill_itemShortName itemShortName = Session.GetFristEntityByWhere<Bill_itemShortName>(productStr, obp.Outercode, true);
                                    // A short-name record counts only when it has a short name or
                                    // a weight.
                                    if (itemShortName != null)
                                    {
                                        if (!string.IsNullOrEmpty(itemShortName.Itemshortname) || !string.IsNullOrEmpty(itemShortName.Weight))
                                        {
                                            obp.Shorttitle = itemShortName.Itemshortname;
                                            obp.Weight = itemShortName.Weight;
                                            continue;
                                        }
                                    }

                                    // Fallback lookup by variation_id, which can differ from the
                                    // outer code when item_sku or item_id was chosen.
                                    productStr = "(itemshortname is not null  and code={0})  or (weight is not null  and code={0}) ";
                                    itemShortName = Session.GetFristEntityByWhere<Bill_itemShortName>(productStr, pro.variation_id, true);
                                    if (itemShortName != null)
                                    {
                                        if (!string.IsNullOrEmpty(itemShortName.Itemshortname) || !string.IsNullOrEmpty(itemShortName.Weight))
                                        {
                                            obp.Shorttitle = itemShortName.Itemshortname;
                                            obp.Weight = itemShortName.Weight;
                                            // The matched record's code is rewritten to the outer
                                            // code and saved, so the next lookup by outer code
                                            // finds it in one step.
                                            if (itemShortName.Code != obp.Outercode)
                                            {
                                                itemShortName.Code = obp.Outercode;
                                                Session.UpdateByKey(itemShortName);
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    // Cached key: the earlier-order-line query is skipped and only
                                    // the two short-name lookups run.
                                    string productStr = string.Empty;
                                    ///查询商家简称
                                    productStr = "(itemshortname is not null and code={0}) or (weight is not null  and code={0}) ";
                                    //查询宝贝简称
                                    Bill_itemShortName itemShortName = Session.GetFristEntityByWhere<Bill_itemShortName>(productStr, obp.Outercode, true);
                                    if (itemShortName != null)
                                    {
                                        if (!string.IsNullOrEmpty(itemShortName.Itemshortname) || !string.IsNullOrEmpty(itemShortName.Weight))
                                        {
                                            obp.Shorttitle = itemShortName.Itemshortname;
                                            obp.Weight = itemShortName.Weight;
                                            continue;
                                        }
                                    }

                                    productStr = "(itemshortname is not null  and code={0})  or (weight is not null  and code={0}) ";
                                    itemShortName = Session.GetFristEntityByWhere<Bill_itemShortName>(productStr, pro.variation_id, true);
                                    if (itemShortName != null)
                                    {
                                        if (!string.IsNullOrEmpty(itemShortName.Itemshortname) || !string.IsNullOrEmpty(itemShortName.Weight))
                                        {
                                            obp.Shorttitle = itemShortName.Itemshortname;
                                            obp.Weight = itemShortName.Weight;
                                            if (itemShortName.Code != obp.Outercode)
                                            {
                                                itemShortName.Code = obp.Outercode;
                                                Session.UpdateByKey(itemShortName);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //宝贝赠品id
                                if (!_productInfo.ContainsKey(obp.Productname))
                                {
                                    // No outer code: the same chain is keyed by product name,
                                    // matching earlier lines by productname and short-name records
                                    // by itemname, with no variation_id fallback.
                                    string productStr = string.Empty;
                                    var startTime = DateTime.Now;
                                    productStr = "(shortTitle is not null and productname={0}) or (weight is not null  and productname={0}) ";
                                    var hbProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(productStr, obp.Productname, true);
                                    var endTime = DateTime.Now;
                                    var resultTimeSpan = endTime - startTime;
                                    if (hbProduct != null)
                                    {
                                        if (!string.IsNullOrEmpty(hbProduct.Shorttitle) || !string.IsNullOrEmpty(hbProduct.Weight))
                                        {
                                            if (resultTimeSpan.TotalSeconds > 1)
                                            {
                                                lock (_lockProduct)
                                                {

                                                    if (!_productInfo.ContainsKey(obp.Productname))
                                                    {
                                                        _productInfo.Add(obp.Productname, hbProduct);
                                                    }
                                                }
                                            }
                                            obp.Shorttitle = hbProduct.Shorttitle;
                                            obp.Weight = hbProduct.Weight;
                                            continue;//查询成功下面就不用再执行了，提升效率
                                        }
                                    }

                                    // A slow miss is cached as null under the product name, as in
                                    // the outer-code branch.
                                    if (resultTimeSpan.TotalSeconds > 1)
                                    {
                                        lock (_lockProduct)
                                        {
                                            if (!_productInfo.ContainsKey(obp.Productname))
                                            {
                                                _productInfo.Add(obp.Productname, null);
                                            }
                                        }
                                    }
                                    productStr = "(itemshortname is not null  and itemname={0})  or (weight is not null  and itemname={0}) ";
                                    Bill_itemShortName itemShortName = Session.GetFristEntityByWhere<Bill_itemShortName>(productStr, obp.Productname, true);
                                    if (itemShortName != null)
                                    {
                                        if (!string.IsNullOrEmpty(itemShortName.Itemshortname) || !string.IsNullOrEmpty(itemShortName.Weight))
                                        {
                                            obp.Shorttitle = itemShortName.Itemshortname;
                                            obp.Weight = itemShortName.Weight;
                                        }
                                    }

                                }
                                else
                                {
                                    // Cached product name: only the short-name table is queried.
                                    string productStr = string.Empty;
                                    productStr = "(itemshortname is not null  and itemname={0})  or (weight is not null  and itemname={0}) ";
                                    Bill_itemShortName itemShortName = Session.GetFristEntityByWhere<Bill_itemShortName>(productStr, obp.Productname, true);
                                    if (itemShortName != null)
                                    {
                                        if (!string.IsNullOrEmpty(itemShortName.Itemshortname) || !string.IsNullOrEmpty(itemShortName.Weight))
                                        {
                                            obp.Shorttitle = itemShortName.Itemshortname;
                                            obp.Weight = itemShortName.Weight;
                                        }
                                    }
                                }
                            }

                        }

                        // Order weight is the sum of line weight times quantity, for example "0.5"
                        // × 2 plus "1.2" × 1 gives 2.2.
                        foreach (var obp in listbop)
                        {
                            Outercode += obp.Outercode + ",";
                            Nums += obp.Nums;
                            ProductSellPropertys += obp.Productsellproperty + ",";
                            Weight += DataConvert.ToDecimal(obp.Weight) * obp.Nums;
                        }
                    }

                    billOrder.Totalfee = totalFee;
                    //商品名称
                    billOrder.Productname = productName.Trim(',').IndexOf(',') > 0 ? "【多件】" + productName.Trim(',') : productName;
                    // The joined outer codes are cut to 90 characters and any trailing comma left
                    // by the cut is trimmed.
                    if (Outercode.Length >= 90)
                    {
                        billOrder.Outercode = Outercode.Substring(0, 90).Trim(',');
                    }
                    else
                    {
                        billOrder.Outercode = Outercode.Trim(',');
                    }
                    //商品数量
                    billOrder.Nums = Nums;
                    // 商家属性
                    if (!string.IsNullOrEmpty(ProductSellPropertys))
                    {
                        billOrder.ProductSellPropertys = ProductSellPropertys.Trim(',');
                    }
                    billOrder.Weight = Weight;//订单重量
                    // An empty tracking number in the download keeps the number already stored for
                    // this order.
                    if (!string.IsNullOrEmpty(orderlist[0].tracking_no))
                    {
                        billOrder.Logisticsno = orderlist[0].tracking_no;
                    }
                    else if (orderOld != null)
                    {
                        billOrder.Logisticsno = orderOld.Logisticsno;
                    }

                    //物流公司
                    billOrder.Logisticscompany = orderlist[0].shipping_carrier;
                    billOrder.Receiverzip = orderlist[0].recipient_address.zipcode;
                    billOrder.Receivername = orderlist[0].recipient_address.name;
                    billOrder.Buyername = orderlist[0].recipient_address.name;
                    billOrder.Buyernick = orderlist[0].buyer_username;
                    billOrder.Receivermobile = orderlist[0].recipient_address.phone;
                    billOrder.Receiverphone = orderlist[0].recipient_address.phone;
                    if (orderlist[0].recipient_address.full_address.Length > 100)
                    {
                        billOrder.Buyeraddress = orderlist[0].recipient_address.full_address.Substring(0, 50);
                    }
                    else
                    {
                        billOrder.Buyeraddress = orderlist[0].recipient_address.full_address;
                    }
                    // Country, state, city and district are joined with single spaces; empty parts
                    // leave doubled spaces.
                    billOrder.Receiverdistrict = orderlist[0].recipient_address.country + " " + orderlist[0].recipient_address.state + " " + orderlist[0].recipient_address.city + " " + orderlist[0].recipient_address.district;
                    billOrder.Receiverstreetaddress = orderlist[0].recipient_address.full_address;

                    billOrder.Downloadtime = DateTime.Now;


                    int billOrderId = 0;
                    string ordercode = string.Empty;
                    // An Id above zero here comes from orderOld, so this branch updates the stored
                    // order.
                    if (billOrder.Id > 0)
                    {
                        try
                        {
                            // The order update and the product line replacement share one
                            // transaction, so a failure in either rolls both back.
                            Session.BeginTransaction();
                            if (AppConfig.DbType == DbTypeEnum.MySqlProvider)
                            {
                                // Copies differing fields from the download onto orderOld and
                                // writes it only when something changed; fields outside
                                // BillOrderEquel's list keep their stored values.
                                if (!BillOrderEquel(billOrder, orderOld))
                                {
                                    Session.UpdateByKey(orderOld);
                                }
                                billOrderId = orderOld.Id;
                                ordercode = orderOld.Ordercode;
                            }
                            else
                            {
                                Session.UpdateByKey(billOrder);
                                billOrderId = billOrder.Id;
                                ordercode = billOrder.Ordercode;
                            }
                            // Old lines for this order are deleted and the current ones inserted,
                            // so the stored lines always mirror the latest download; single quotes
                            // in the order code are doubled for the SQL literal.
                            string deleteProSql = "delete from bill_orderProduct where bill_order_id ={0} and ordercode='{1}'";
                            deleteProSql = string.Format(deleteProSql, billOrderId, (ordercode ?? string.Empty).Replace("'", "''"));
                            Session.ExecuteNonQuery(deleteProSql);
                            foreach (var pro in listbop)
                            {
                                // Each line is linked to the saved order's Id and code before
                                // insert.
                                pro.Bill_order_id = billOrderId;
                                pro.Ordercode = ordercode;
                                Session.Insert(pro);
                            }
                            Session.Commit();
                            return true;
                        }
                        catch (Exception ex)
                        {
                            Session.Rollback();
                            Log.WriteLog("保存订单" + billOrder.Ordercode + "失败，原因：" + ex.Message);
                            return false;
                        }

                    }
                    else
                    {
                        try
                        {
                            // New orders are inserted without a transaction; the Id read back
                            // after Insert links the product lines to the order.
                            Session.Insert(billOrder);
                            billOrderId = billOrder.Id;
                            ordercode = billOrder.Ordercode;
                            foreach (var pro in listbop)
                            {
                                pro.Bill_order_id = billOrderId;
                                pro.Ordercode = ordercode;
                                Session.Insert(pro);
                            }
                            return true;
                        }
                        catch (Exception ex)
                        {
                            // A failed insert is logged with the order code and returns false;
                            // rows written before the failure stay in the table.
                            Log.WriteLog("保存订单" + billOrder.Ordercode + "失败，原因：" + ex.Message);
                            return false;
                        }

                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存订单失败,原因：" + ex);
                return false;
            }
        }

        private static readonly object _lockPush = new object();

        /// <summary>
        /// Uses the first ten characters as Unix seconds, so a millisecond stamp such as
        /// "1700000000123" reads as 1700000000. The result is converted to local time, and a string
        /// shorter than ten characters throws.
        /// </summary>
        private System.DateTime StampToDateTime(string time)
        {
            time = time.Substring(0, 10);
            Int64 timestamp = Convert.ToInt64(time);
            DateTime stampTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            stampTime = stampTime.AddSeconds(timestamp).ToLocalTime();
            return stampTime;
        }

        /// <summary>
        /// Delegates to ShipSortingDao and returns its table as is.
        /// </summary>
        public DataTable GetDistrictIdAndCompanyId()
        {
            var dzmdInfoDao = new Jalrero.OrderCommon.DzmdInfo.Dao.ShipSortingDao();
            return dzmdInfoDao.GetDistrictIdAndCompanyId();
        }
        #endregion

        /// <summary>
        /// 工具标识
        /// </summary>
        string _toolCode = string.Empty;
        /// <summary>
        /// 工具标识
        /// </summary>
        public string ToolCode
        {
            // Returns "XPOrder" while the stored code is empty; assigning an empty string restores
            // that default on the next read, while null is returned as null.
            get
            {
                if (_toolCode == string.Empty)
                {
                    _toolCode = "XPOrder";
                }
                return _toolCode;
            }
            set
            {
                _toolCode = value;
            }
        }

        /// <summary>
        /// Unknown values map to 0, the same code as "virtual"; the match is exact after trimming,
        /// so "Express" returns 0.
        /// </summary>
        private int OrderShipWayConvert(string apiShipWay)
        {
            //快递方式；可选值：free（卖家包邮）、post（平邮）、express（快递）、ems（EMS）、virtual（虚拟物品，如话费、游戏点卡等，无需物流）；
            switch (apiShipWay.Trim())
            {
                case "free": return 1;
                case "post": return 2;
                case "express": return 3;
                case "ems": return 4;
                case "virtual": return 0;
            }
            return 0;
        }

        /// <summary>
        /// Upper-case and lower-case status names map to the same codes (0 to 4); the match is
        /// case-sensitive, so any other spelling, such as "Success", falls to 0.
        /// </summary>
        private int OrderStateConvert(string apiOrderState)
        {
            #region 订单状态(state)
            //等待付款：WAIT_BUYER_PAY、待成团：WAIT_GROUPED、等待发货：WAIT_SELLER_SEND、等待确认收货：WAIT_BUYER_RECEIVE、已经签收：SUCCESS、已取消：CANCEL 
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
            }
            #endregion

            return 0;
        }

        /// <summary>
        /// Unknown values return -1, which the callers can tell apart from the 0 used for awaiting
        /// payment.
        /// </summary>
        private int OrderProductStateConvert(string apiOrderState)
        {
            #region 订单商品状态(state)
            //等待付款=0，等待发货=1，在线下单未完成=2，货到付款等待发货=3，等待确认收货=4，退款中=5，退款成功=6，等待买家评价=7，交易关闭=8，物流收件=9  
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
            }
            #endregion

            return -1;
        }

        /// <summary>
        /// Unknown refund states return -1 rather than any listed code.
        /// </summary>
        private int RefundStateConvert(string apiRefundState)
        {
            #region 退款状态(refundstate)
            //退款审核=0，退款处理中=2，退款关闭=3，退款取消=5，退款成功=4，已拒绝退款=6
            switch (apiRefundState.Trim())
            {
                case "退款审核中": return 0;
                case "退款处理中": return 2;
                case "退款关闭": return 3;
                case "退款取消": return 5;
                case "退款成功": return 4;
                case "已拒绝退款": return 6;
            }
            #endregion
            return -1;
        }

        /// <summary>
        /// Walks the properties of both objects by position from index 1, so the property at index
        /// 0 is never compared. A property is checked when its lower-cased name appears anywhere in
        /// the comma-joined list, which is a substring test, not a whole-word match. Returns true
        /// only when no checked field differed and no conversion failed.
        /// </summary>
        public bool BillOrderEquel(Bill_order obj1, Bill_order obj2)
        {
            Type t1 = obj1.GetType();
            Type t2 = obj2.GetType();

            System.Reflection.PropertyInfo[] properties1 = t1.GetProperties();
            System.Reflection.PropertyInfo[] properties2 = t2.GetProperties();
            bool IsMatch=true;
            for (int i = 1; i < properties1.Length; i++)
            {

                var obj11 = properties1[i].GetValue(obj1, null);
                var obj22 = properties2[i].GetValue(obj2, null);
                var typeName = properties1[i].PropertyType.Name;
                var fileName = properties1[i].Name;
                // Differing values are written onto obj2 inside CheckObject, so this call changes
                // the stored order as well as comparing it.
                if ("payment,tradetime,buyermessage,postfee,paytime,coupons,orderremark,logisticscompany,logisticscompanyid,logisticsno,receiverzip,receivername,buyername,receivermobile,buyeraddress,buyerimtype,receiverdistrict,receiverstreetaddress,receiverdistrictid,state,totalfee,nums,weight,productname,outercode,productsellpropertys,modifytime".Contains(fileName.ToLower()))
                {
                    CheckObject(obj2, obj11, obj22, typeName, fileName, properties1, i, ref IsMatch);
                }
            }
            return IsMatch;

        }
        /// <summary>
        /// Normalises both values with DataConvert according to the property's type name, then,
        /// when they differ, sets the converted value from the downloaded order onto obj and clears
        /// IsMatch. Nullable properties report the type name "Nullable`1" and are compared as
        /// strings through the default case.
        /// </summary>
        private void CheckObject(object obj, object obj1, object obj2, string typeName, string fileName, System.Reflection.PropertyInfo[] properties1, int i, ref bool IsMatch)
        {
            try
            {
                switch (typeName.ToLower())
                {
                    case "decimal":
                    case "float":
                        obj1 = DataConvert.ToDecimal(obj1);
                        obj2 = DataConvert.ToDecimal(obj2);
                        break;
                    case "bool":
                    case "boolean":
                        obj1 = DataConvert.ToBoolean(obj1);
                        obj2 = DataConvert.ToBoolean(obj2);
                        break;
                    case "int32":
                        obj1 = DataConvert.ToInt(obj1);
                        obj2 = DataConvert.ToInt(obj2);
                        break;
                    case "long":
                        obj1 = DataConvert.ToLong(obj1);
                        obj2 = DataConvert.ToLong(obj2);
                        break;
                    case "string":
                        obj1 = DataConvert.ToString(obj1);
                        obj2 = DataConvert.ToString(obj2);
                        break;
                    case "double":
                        obj1 = DataConvert.ToDouble(obj1);
                        obj2 = DataConvert.ToDouble(obj2);
                        break;
                    case "datetime":
                        obj1 = DataConvert.ToDateTime(obj1);
                        obj2 = DataConvert.ToDateTime(obj2);
                        break;
                    default:
                        obj1 = DataConvert.ToString(obj1);
                        obj2 = DataConvert.ToString(obj2);
                        break;
                }
                // Equals on the boxed converted values, for example 12.50m against 12.5m is equal
                // because decimal equality ignores trailing zeros.
                if (!obj1.Equals(obj2))
                {
                    properties1[i].SetValue(obj, obj1, null);
                    IsMatch = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("对比赋值出错,原因：" + ex.Message + ",值：" + obj1 + " " + obj2);
                IsMatch = false;
            }
        }

        /// <summary>
        /// Null or empty input returns false before the regex, because the pattern alone would
        /// match an empty string. "123" is true; "12a", "-1" and "1.5" are false; "123\n" is true
        /// because $ also matches before a final newline.
        /// </summary>
        private bool IsNumber(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }
            //结尾$：匹配输入字符串的结束位置
            //如果设置了RegexOptions.Multiline，该字符还可以与"\n"之前的位置匹配              
            //\d ：匹配一个数字字符。等价于[0-9]。 
            //* ：零次或更多次匹配前面的字符或子表达式
            string pattern = "^[0-9]*$";
            Regex rx = new Regex(pattern);
            return rx.IsMatch(s);
        }
    }
    /// <summary>
    /// Flat order record whose fields are all strings, including amounts and times.
    /// </summary>
    public class XPOrder : ICloneable
    {
        public string OrderSN { get; set; }
        public string Result { get; set; }
        public string PayTime { get; set; }
        public string Cause { get; set; }
        public string BuyerName { get; set; }
        public string BuyerID { get; set; }
        public string CreatedTime { get; set; }
        public string Country { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Town { get; set; }
        public string Address { get; set; }
        public string Zip { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string OrderAmount { get; set; }
        public string GoodsAmount { get; set; }
        public string DiscountAmount { get; set; }
        public string LogisticsName { get; set; }
        public string TrackingNumber { get; set; }
        public string ShippingTime { get; set; }
        public string Postage { get; set; }
        public string PayNo { get; set; }
        public string PayType { get; set; }
        public string IdNum { get; set; }
        public string CustomerRemark { get; set; }
        public string SellMemo { get; set; }
        public string InvoiceTitle { get; set; }

        public XPOrder()
        {

        }
        #region ICloneable 成员

        /// <summary>
        /// Returns a new XPOrder with every property null; no values are copied from this instance.
        /// </summary>
        public object Clone()
        {
            return new XPOrder();
        }

        #endregion
    }


    public class BatchEditSellerNoteDao : CommonBaseDao, IBatchEditSellerNoteDao 
    {
        /// <summary>
        /// Returns null, not an empty list, for a null or empty id list. Ids are joined into an IN
        /// clause, for example [3, 7] gives " id in (3,7)".
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            if (orderCodeId == null || orderCodeId.Count < 1)
            {
                return null;
            }
            string where = " id in (";
            foreach (var item in orderCodeId)
            {
                where += item + ",";
            }
            where = where.TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(where, null);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            // Loads all product lines whose bill_order_id equals orderId.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        public void Update(Bill_order billOrder)
        {
            // Writes every field of the given order back to its row by key.
            Session.UpdateByKey(billOrder);
        }
    }
}
