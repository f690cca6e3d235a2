/*
 * Turns order details from the platform API into local Bill_order rows with Bill_orderProduct
 * lines. SaveOrderDetail handles shop orders and writes one product row per unit, while
 * SaveOrderDistrDetail handles distribution orders with a single row. Both map platform status
 * codes through OrderStateConvert, resolve the receiver's province, city and district text to
 * system district ids through BaseData lookups, pick a default shipping company from a
 * caller-supplied DataTable, and save in one Session transaction. A logistics company list and a
 * short-name dictionary are static caches shared by all instances until InitInfo resets them.
 * PushOrder queues JSON strings that a background thread encrypts and sends.
 */
namespace jalrero.DOUYINOrderPrint.Dao
{
    using JALDATRO;
    using JALDATRO.Model.Order;
    using JALDATRO.Request;
    using JALDATRO.Response;
    using JALDATRO.Response.IOP;
    using jalrero.Common;
    using jalrero.DbDao;
    using jalrero.DbEntity;
    using jalrero.DOUYINOrderPrint.Common;
    using jalrero.DOUYINOrderPrint.DbEntity;
    using jalrero.DOUYINOrderPrint.IDao;
    using Jalrero.OrderCommon.Common.Extension;
    using Jalrero.OrderCommon.Dao.UpdateEncryptOrderInfoToESDao;
    using Jalrero.OrderCommon.DeliveryTmp.Common;
    using Jalrero.OrderCommon.DeliveryTmp.Dao;
    using Jalrero.OrderCommon.DzmdInfo.Dao;
    using Jalrero.OrderCommon.EntityData;
    using Jalrero.OrderCommon.LogisticsTmp.Common;
    using Jalrero.OrderCommon.LogisticsTmp.Dao;
    using Jalrero.OrderCommon.LogisticsTmp.Interface;
    using KD.Api.Response;
    using KdSDK;
    using Newtonsoft.Json;
    using Pop;
    using Pop.Api.Response;
    using Pop.Api.Util;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool.Order.JDJZ;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using RenrafenCommonUtil;
    using RenrafenDataUtil;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Concurrent;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Threading;
    
    /// <summary>
    /// Every database read and write goes through the Session inherited from CommonBaseDao. The
    /// instance fields below hold the push queue and the injected order list dao, while the two
    /// caches are static and shared.
    /// </summary>
    public class DownloadOfBRINERENOrderDetailDao : CommonBaseDao, IDownloadOfBRINERENDetailDao
    {
        /// <summary>
        /// 推送订单信息线程操作锁
        /// </summary>
        private static readonly object _lockPush = new object();
        /// <summary>
        /// Serialises the check-then-write steps on _shortNameDic in SaveOrderDetail, so when two
        /// threads look up the same key only the first value found is stored.
        /// </summary>
        private static readonly object _lockDown = new object();
        /// <summary>
        /// 物流公司响应数据
        /// </summary>
        private static JALDATRO.Response.OrderLogisticsCompanyListResponse _response = null;
        /// <summary>
        /// 商品简称字典
        /// </summary>
        private static IDictionary<string, string> _shortNameDic = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Queue of JSON strings waiting to be pushed, created lazily by PushOrder. PushOrder
        /// appends and StartPush removes the head, both under _lockPush.
        /// </summary>
        private IList<string> _pushOrderList;
        /// <summary>
        /// Worker running StartPush. It is null whenever no worker is alive, because StartPush
        /// clears it on exit, which lets the next PushOrder start a fresh one.
        /// </summary>
        private Thread _pushOrderThread;
        /// <summary>
        /// An empty value means not set, and the ToolCode getter then substitutes its default.
        /// </summary>
        private string _toolCode = string.Empty;

        private IOrderListDao _orderlistdao;
        public DownloadOfBRINERENOrderDetailDao(IOrderListDao orderlistdao)
        {
            // Kept only for the refund message lookup at the end of SaveOrderDetail.
            _orderlistdao = orderlistdao;
        }
        /// <summary>
        /// 获取区域对照关系
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            // Reads the rename table from system config, written as entries separated by ';', each
            // in the form cityKey|left:right,left:right. For example "A|x:y,z:w" yields {"A":
            // {"x": "y", "z": "w"}}, and an empty or missing setting gives an empty dictionary.
            // The address lookup matches the receiver's district against the left-hand names, then
            // searches the city's districts for the right-hand name.
            string regionNameControl = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");//获取对照关系
            Dictionary<string, Dictionary<string, string>> resultDic = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(regionNameControl))
            {
                string[] regionNameDicArr = regionNameControl.Split(';');//市级信息
                foreach (string regionNameDic in regionNameDicArr)
                {
                    string[] oldAndNewRegionNameArr = regionNameDic.Split('|');
                    // An entry without exactly one '|' is skipped silently, so a trailing ';' or a
                    // malformed entry adds nothing.
                    if (oldAndNewRegionNameArr.Length == 2)
                    {
                        Dictionary<string, string> oldAndNewRegionNameDic = new Dictionary<string, string>();
                        string[] oldAndNewRegionNameKVArr = oldAndNewRegionNameArr[1].Split(',');
                        foreach (string oldAndNewRegionNameKV in oldAndNewRegionNameKVArr)
                        {
                            string[] oldAndNewRegionNameKVLArr = oldAndNewRegionNameKV.Split(':');
                            // Pairs without exactly one ':' are dropped. A repeated left-hand name
                            // keeps the last value, and a repeated city key replaces the whole
                            // inner dictionary of the earlier entry.
                            if (oldAndNewRegionNameKVLArr.Length == 2)
                            {
                                oldAndNewRegionNameDic[oldAndNewRegionNameKVLArr[0]] = oldAndNewRegionNameKVLArr[1];
                            }
                        }
                        resultDic[oldAndNewRegionNameArr[0]] = oldAndNewRegionNameDic;
                    }
                }
                return resultDic;
            }
            return resultDic;
        }
        /// <summary>
        /// 初始化接口信息
        /// </summary>
        public void InitInfo()
        {
            // Resets both static caches, so the next save refetches the logistics company list and
            // re-queries short names from the database. Because the fields are static, this
            // affects every instance at once.
            _response = null;
            _shortNameDic = new ConcurrentDictionary<string, string>();
        }

        /// <summary>
        /// 批量保存订单数据
        /// </summary>
        /// <param name="orderdetail"></param>
        /// <param name="shop"></param>
        /// <param name="dt"></param>
        public void SaveOrderDetail(IList<ShopOrderDetail> orderdetail, Renrafen.ToolBox.DbEntity.Sys_shop shop, DataTable dt)
        {
            // Works on a copy made by MELLEDORData.Clone, so later changes to these entries leave the
            // caller's list alone. The receipt time and the main_status check further down still
            // read the original orderdetail.
            List<ShopOrderDetail> orderlist = ((MELLEDORData)new MELLEDORData().Clone(orderdetail)).data;
            //订单表数据

            if (orderlist == null || shop == null)
            {
                // Past this null check, the method reads only the first entry and its first SKU
                // line, so the list must hold at least one entry with a non-empty sku_order_list.
                return;
            }
            Bill_order apiOrder = null;
            // An existing order is found by the plain order id or by the same id with an "A"
            // suffix. When none exists, a new unsaved order with Id 0 is built, and the save step
            // below inserts it instead of updating.
            apiOrder = Session.GetFristEntityByWhere<Bill_order>("orderCode={0} or orderCode={1}", new object[] { Renrafen.CommonUtil.DataConvert.ToString(orderlist[0].order_id), Renrafen.CommonUtil.DataConvert.ToString(orderlist[0].order_id) + "A" });
            if (apiOrder == null)
            {
                apiOrder = new Bill_order();
                //添加订单状态，默认状态为0 （0是新订单，1是延时审核订单，2是已取消订单，3是已完成订单，4是已退款订单）
                apiOrder.OrderType = 0;
                apiOrder.Isdelete = 0;
            }
            else
            {
                apiOrder.Id = apiOrder.Id;
                // Keeps the suffix form that the stored row already uses. The code is then
                // replaced by the first SKU line's parent_order_id further down.
                if (!apiOrder.Ordercode.Contains("A"))
                {
                    apiOrder.Ordercode = Renrafen.CommonUtil.DataConvert.ToString(orderlist[0].order_id);
                }
                else
                {
                    apiOrder.Ordercode = Renrafen.CommonUtil.DataConvert.ToString(orderlist[0].order_id) + "A";
                }
            }
            apiOrder.Billtype = 0;                    //单据类型,0是订单单据
            apiOrder.Shopid = shop.Id;              //订单所属店铺
            int nums = 0;
            decimal totalFee = 0;
            decimal payMent = 0;
            string outercode = string.Empty;
            string productSellPropertys = string.Empty;
            string productName = string.Empty;

            if (orderlist != null)
            {
                // The order code comes from the first SKU line's parent_order_id, which the refund
                // lookup near the end also uses.
                apiOrder.Ordercode = orderlist[0].sku_order_list[0].parent_order_id;
                apiOrder.Logisticstype = 0; //默认为指定物流

                // Maps the platform status to the local state, so 2 becomes 1 and 5 becomes 3. The
                // checks that follow adjust it, and later SKU-level and after-sale checks can
                // override it again.
                apiOrder.State = OrderStateConvert(Renrafen.CommonUtil.DataConvert.ToInt(orderlist[0].order_status), 0);
                if (orderlist[0].order_status == Convert.ToInt64("3"))
                {
                    apiOrder.State = 2;
                }
                // State 6 is what OrderStateConvert returns for status 21. Here it is stored as
                // refunded, with both State and Refundstate set to 4.
                if (apiOrder.State == 6)
                {
                    apiOrder.State = 4;
                    apiOrder.Refundstate = 4;
                }


                // Platform amounts are in cents, so a pay_amount of 1990 plus a post_amount of 500
                // gives 24.90. This figure is replaced further down by the sum of line prices plus
                // postage.
                apiOrder.Payment = (Renrafen.CommonUtil.DataConvert.ToDecimal(orderlist[0].pay_amount) + Renrafen.CommonUtil.DataConvert.ToDecimal(orderlist[0].post_amount)) / 100;

                // The epoch is converted from UTC to the machine's local time first, so adding the
                // timestamp's seconds yields a local time. GetTime10 performs the same
                // calculation.
                DateTime dt13 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

                //utc 时间转 dui
                apiOrder.Tradetime = dt13.AddSeconds(Renrafen.CommonUtil.DataConvert.ToDouble(orderlist[0].create_time));

                apiOrder.Modifytime = DateTime.Now;                                   //单据最后更新时间

                apiOrder.Postfee = Renrafen.CommonUtil.DataConvert.ToDecimal(orderlist[0].post_amount) / 100;
                apiOrder.Paytime = GetTime10(orderlist[0].pay_time);
                apiOrder.Receipttime = GetTime10(orderdetail[0].create_time);
                // Only a positive ship time sets Deliverytime. Otherwise an updated order keeps
                // whatever delivery time it already had.
                if (Renrafen.CommonUtil.DataConvert.ToDouble(orderlist[0].ship_time) > 0)
                {
                    DateTime dt13s = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

                    //utc 时间转 dui
                    apiOrder.Deliverytime = dt13s.AddSeconds(Renrafen.CommonUtil.DataConvert.ToDouble(orderlist[0].ship_time));
                }

                apiOrder.Buyernick = string.Empty;                            //购买者昵称
                apiOrder.ExpressState = -1;
                apiOrder.Downloadtime = System.DateTime.Now;    //订单下载时间
                //买家留言 
                if (!string.IsNullOrEmpty(orderlist[0].buyer_words))
                {
                    apiOrder.Buyermessage = orderlist[0].buyer_words;
                }
                //卖家备注
                if (!string.IsNullOrEmpty(orderlist[0].seller_words))
                {
                    apiOrder.Orderremark = orderlist[0].seller_words;
                }
                // The discount is the platform and shop promotion amounts added together and
                // converted from cents, so 300 plus 200 gives 5.00.
                apiOrder.Discountfee = (Renrafen.CommonUtil.DataConvert.ToDecimal(orderlist[0].promotion_platform_amount) + Renrafen.CommonUtil.DataConvert.ToDecimal(orderlist[0].promotion_shop_amount)) / 100;
                apiOrder.Payacounttype = Renrafen.CommonUtil.DataConvert.ToInt(orderlist[0].pay_type);


            }
            // The running totals are reset before the SKU loop accumulates them.
            nums = 0;
            totalFee = 0;
            payMent = 0;
            outercode = string.Empty;
            productSellPropertys = string.Empty;
            productName = string.Empty;
            IList<Bill_orderProduct> apiProductLists = new List<Bill_orderProduct>();
            if (orderlist[0].sku_order_list != null)
            {
                // length counts SKU lines and count counts the lines at status 3. refindcount
                // counts units, not lines, whose refund state is 2. These drive the order-level
                // state overrides after the loop.
                int length = orderlist[0].sku_order_list.Count;
                int count = 0;
                int refindcount = 0;
                foreach (var ordelist in orderlist[0].sku_order_list)
                {
                    if (ordelist.order_status == Convert.ToInt64("3"))
                    {
                        count++;
                    }
                    // One product row is written per unit: an item_num of 3 yields three rows each
                    // with Nums 1, and an item_num of 0 yields none. Order totals are therefore
                    // sums over units.
                    for (int i = 0; i < ordelist.item_num; i++)
                    {
                        Bill_orderProduct product = new Bill_orderProduct();    //订单商品对象

                        product.Photo = ordelist.product_pic;    //商品的图片
                        product.Modifytime = DateTime.Now;
                        product.Nums = 1;    //商品数量

                        product.Outercode = ordelist.code;
                        product.Skuonlinekey = ordelist.sku_id.ToString();
                        // origin_amount is converted from cents and taken as this unit's price.
                        product.Price = (Renrafen.CommonUtil.DataConvert.ToDecimal(ordelist.origin_amount) / 100);
                        // The after-sale status sets the line refund state. A value of 0 or below
                        // gives -1, 28 or 29 give 5, and any other positive value gives 2; for
                        // example, status 12 gives 2 and status 28 gives 5.
                        if (Renrafen.CommonUtil.DataConvert.ToInt(ordelist.after_sale_info.after_sale_status) > 0 && Renrafen.CommonUtil.DataConvert.ToInt(ordelist.after_sale_info.after_sale_status) != 28 && Renrafen.CommonUtil.DataConvert.ToInt(ordelist.after_sale_info.after_sale_status) != 29)
                        {
                            product.Refundstate = 2;
                        }
                        else if (Renrafen.CommonUtil.DataConvert.ToInt(ordelist.after_sale_info.after_sale_status) <= 0)
                        {
                            product.Refundstate = -1;
                        }
                        else
                        {
                            product.Refundstate = 5;
                        }
                        product.Productonlinekey = Renrafen.CommonUtil.DataConvert.ToString(ordelist.product_id);
                        // Only refund state 2 passes this test, so refindcount counts units in an
                        // active after-sale.
                        if (product.Refundstate != 5 && product.Refundstate > 0)
                        {
                            refindcount++;
                        }
                        //货品属性


                        //添加判断是否需要货品属性名称
                        string needSellProName = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("MELLEDORDownload",
                                 "NeedSellProName", "NeedSellProName", "");
                        // This setting is read again for every unit. A missing or empty value
                        // keeps property names in the text; otherwise its boolean value decides.
                        bool IsNeedSellProName = true;
                        if (!string.IsNullOrEmpty(needSellProName))
                        {
                            IsNeedSellProName = Renrafen.CommonUtil.DataConvert.ToBoolean(needSellProName);
                        }
                        // Spec items are joined with spaces, either as name:value pairs or as
                        // values alone. Colour red and size L give "colour:red size:L" or "red L",
                        // and a null spec leaves an empty string.
                        string sellProperty = string.Empty;
                        if (ordelist.spec != null)
                        {
                            foreach (var item in ordelist.spec)
                            {
                                if (IsNeedSellProName)
                                {
                                    sellProperty += item.name + ":" + item.value + " ";
                                }
                                else
                                {
                                    sellProperty += item.value + " ";
                                }
                            }
                            sellProperty = sellProperty.Trim(' ');
                        }
                        product.Productsellproperty = sellProperty;
                        product.Productname = ordelist.product_name;
                        // With Nums fixed at 1, the line total equals the unit price, and totalFee
                        // and payMent grow by the same amount.
                        decimal totalprice = product.Price * product.Nums;
                        product.Totalprice = totalprice;
                        totalFee += totalprice;
                        payMent += product.Totalprice;
                        product.ChildOrderCode = ordelist.order_id;
                        apiProductLists.Add(product);
                        // Names are appended only while the text is under 400 characters. The
                        // final text can therefore pass 400 by one name but stops growing after
                        // that.
                        if (productName.Length < 400)
                        {
                            productName += product.Productname + ",";
                        }

                        //获取商品简称
                        if (!string.IsNullOrEmpty(product.Skuonlinekey))
                        {
                            // Short names are looked up in the static cache first by SKU id, then
                            // by product id, and only then in the database by onlinekey. A cached
                            // empty string counts as a hit, so a SKU known to have no short name
                            // is not queried again.
                            if (_shortNameDic.ContainsKey(product.Skuonlinekey))
                            {
                                product.Shorttitle = _shortNameDic[product.Skuonlinekey];
                            }
                            else
                            {
                                if (_shortNameDic.ContainsKey(product.Productonlinekey))
                                {
                                    product.Shorttitle = _shortNameDic[product.Productonlinekey];
                                }
                                else
                                {
                                    // The row's own short name is cached under the SKU id. When it
                                    // is empty, the main short name is cached under the product id
                                    // instead, and when both are empty an empty string is cached
                                    // under the SKU id. When no row is found, nothing is cached
                                    // and the next unit repeats the query.
                                    string wherestr = "onlinekey={0}";
                                    Bill_itemShortName itemshortname = Session.GetFristEntityByWhere<Bill_itemShortName>(wherestr, new object[] { product.Skuonlinekey });
                                    if (itemshortname != null)
                                    {
                                        if (!string.IsNullOrEmpty(itemshortname.Itemshortname))
                                        {
                                            product.Shorttitle = itemshortname.Itemshortname;
                                            // The key is checked again inside the lock, so a value
                                            // stored by another thread in the meantime is kept.
                                            lock (_lockDown)
                                            {
                                                if (!_shortNameDic.ContainsKey(product.Skuonlinekey))
                                                {
                                                    _shortNameDic[product.Skuonlinekey] = (itemshortname.Itemshortname);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (!string.IsNullOrEmpty(itemshortname.itemMainShortName))
                                            {
                                                product.Shorttitle = itemshortname.itemMainShortName;
                                                lock (_lockDown)
                                                {
                                                    if (!_shortNameDic.ContainsKey(product.Productonlinekey))
                                                    {
                                                        _shortNameDic[product.Productonlinekey] = (itemshortname.itemMainShortName);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                lock (_lockDown)
                                                {
                                                    if (!_shortNameDic.ContainsKey(product.Skuonlinekey))
                                                    {
                                                        _shortNameDic[product.Skuonlinekey] = ("");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without a SKU id, the lookup goes by product id alone through the
                            // productId column, and only the main short name is used.
                            if (_shortNameDic.ContainsKey(product.Productonlinekey))
                            {
                                product.Shorttitle = _shortNameDic[product.Productonlinekey];
                            }
                            else
                            {
                                string wherestr = "productId={0}";
                                Bill_itemShortName itemshortname = Session.GetFristEntityByWhere<Bill_itemShortName>(wherestr, new object[] { product.Productonlinekey });
                                if (itemshortname != null)
                                {
                                    if (!string.IsNullOrEmpty(itemshortname.itemMainShortName))
                                    {
                                        product.Shorttitle = itemshortname.itemMainShortName;
                                        lock (_lockDown)
                                        {
                                            if (!_shortNameDic.ContainsKey(product.Productonlinekey))
                                            {
                                                _shortNameDic[product.Productonlinekey] = (itemshortname.itemMainShortName);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        lock (_lockDown)
                                        {
                                            if (!_shortNameDic.ContainsKey(product.Productonlinekey))
                                            {
                                                _shortNameDic[product.Productonlinekey] = ("");
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // These per-unit values feed the order's Outercode, Nums and
                        // ProductSellPropertys after the loop. Because they are appended once per
                        // unit, two units of one SKU give "C,C".
                        outercode += product.Outercode + ",";
                        nums += product.Nums;
                        productSellPropertys += product.Productsellproperty + ";";


                        // Links the unit to the first package that has both a company and a
                        // tracking number and lists this unit's sku_id. That package's
                        // sku_order_id, tracking number, mapped company and ship time are copied
                        // onto the product. Packages missing either the company or the tracking
                        // number are ignored.
                        bool isInvoiceShip = false;
                        if (orderlist[0].logistics_info != null)
                        {
                            foreach (var ship in orderlist[0].logistics_info)
                            {
                                if (!string.IsNullOrEmpty(ship.company) && !string.IsNullOrEmpty(ship.tracking_no))
                                {
                                    for (int j = 0; j < ship.product_info.Count; j++)
                                    {
                                        if (ordelist.sku_id == ship.product_info[j].sku_id)
                                        {

                                            isInvoiceShip = true;

                                            product.itemids = ship.product_info[j].sku_order_id;

                                            string companyname = string.Empty;
                                            string comanyid = string.Empty;

                                            // Only the first dictionary entry is used, and
                                            // GetLogisticscompanyAndId returns at most one. When
                                            // the company name has no system match, both company
                                            // fields stay empty while the tracking number is still
                                            // set.
                                            foreach (var item in GetLogisticscompanyAndId(ship.company_name, shop.Id))
                                            {
                                                comanyid = Renrafen.CommonUtil.DataConvert.ToString(item.Key);
                                                companyname = item.Value;
                                                break;
                                            }
                                            product.logistics_code = ship.tracking_no;
                                            product.logistics_company = companyname;
                                            product.logistics_companyId = comanyid;
                                            //utc 时间转 dui

                                            product.logistics_time = GetTime10(Renrafen.CommonUtil.DataConvert.ToLong(ship.ship_time));
                                            // Stops at the first matching product entry, and the
                                            // check after the inner loop then stops scanning
                                            // further packages.
                                            break;
                                        }
                                    }
                                }
                                if (isInvoiceShip)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                // This is the first order-level override: when every unit is in an after-sale, the
                // state becomes 5. With no units at all, both numbers are 0, so this also sets 5.
                if (refindcount == nums)
                {
                    apiOrder.State = 5;
                }
                // SKU line status then overrides that result. All lines at status 3 gives state 2,
                // and some but not all gives 101, so 3 lines with 2 at status 3 gives 101. An
                // empty line list makes length and count both 0 and gives 2.
                if (length == count)
                {
                    apiOrder.State = 2;
                }
                else if (length > count && count > 0)
                {
                    apiOrder.State = 101;
                }
            }
            apiOrder.Nums = nums;                     //该买家订单商品数量和
            apiOrder.Totalfee = totalFee;             //该买家订单商品总价
            // Payment is rebuilt as line totals plus postage, replacing the pay_amount-based
            // figure, so two units at 10.00 with postage of 5.00 give 25.00.
            apiOrder.Payment = payMent + apiOrder.Postfee;//该买家订单商品实际交易价
            // More than one name after trimming the commas adds the 【多件】 prefix, so "A,B," becomes
            // "【多件】A,B". Two units of one product also give "A,A" and so get the prefix.
            apiOrder.Productname = productName.Trim(',').IndexOf(',') > 0 ? "【多件】" + productName.Trim(',') : productName.Trim(',');

            // The outer-code list is cut to 90 characters before trailing commas are trimmed, so
            // the last code can end up truncated.
            if (outercode.Length >= 90)
            {
                apiOrder.Outercode = outercode.Substring(0, 90).Trim(',');
            }
            else
            {
                apiOrder.Outercode = outercode.Trim(',');
            }

            // Each unit's property text is followed by ';' and only the ends are trimmed, so a
            // unit with no properties leaves an empty segment between separators.
            if (!string.IsNullOrEmpty(productSellPropertys))
            {
                apiOrder.ProductSellPropertys = productSellPropertys.Trim(';');
            }


            //对售后单进行状态处理 维权中的维权也会作为订单给推送过来，但是维权开始时间为0，API 的逻辑是有开始时间就是发起退款的售后单
            if (orderdetail[0].main_status == Convert.ToInt64("21") || orderdetail[0].main_status == Convert.ToInt64("22"))
            {
                // Main status 21 or 22 forces the refunded state, overriding every state set
                // above.
                apiOrder.State = 4;
                apiOrder.Refundstate = 4;
            }

            // Maps each package's delivery_id to a comma list of its sku_ids, such as "111,222,".
            // A repeated delivery_id makes Dictionary.Add throw before the transaction starts, so
            // nothing is saved.
            if (orderlist[0].logistics_info != null && orderlist[0].logistics_info.Count > 0)
            {
                Dictionary<string, string> deliverys = new Dictionary<string, string>();
                foreach (var ship in orderlist[0].logistics_info)
                {
                    string deliverId = ship.delivery_id;
                    StringBuilder stringBuilders = new StringBuilder();
                    foreach (var va in ship.product_info)
                    {
                        stringBuilders.Append(va.sku_id.ToString() + ",");
                    }
                    deliverys.Add(deliverId, stringBuilders.ToString());
                }

                foreach (var ks in deliverys)
                {
                    foreach (var pd in apiProductLists)
                    {
                        // A product gets the package id when its itemids text occurs in the
                        // package's list. The test is a substring match, and when several packages
                        // match, the last one wins.
                        if (!string.IsNullOrEmpty(pd.itemids) && ks.Value.Contains(pd.itemids))
                        {
                            pd.pack_id = ks.Key;
                        }
                    }
                }

            }
            // A missing or zero exp_ship_time gives the local epoch rather than an empty value.
            DateTime dt13x = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            apiOrder.ExpShipTime = dt13x.AddSeconds(Renrafen.CommonUtil.DataConvert.ToDouble(orderlist[0].exp_ship_time));
            // The first package's tracking number becomes the order's Logisticsno.
            if (orderlist[0].logistics_info != null && orderlist[0].logistics_info.Count > 0 && !string.IsNullOrEmpty(orderlist[0].logistics_info[0].tracking_no))
            {
                apiOrder.Logisticsno = orderlist[0].logistics_info[0].tracking_no;
                // The company list is fetched once with this shop's id. It is then shared through
                // the static field by every order and shop until InitInfo clears it.
                if (_response == null)
                {
                    OrderLogisticsCompanyListRequest request = new OrderLogisticsCompanyListRequest();
                    _response = Renrafen.ToolBox.Tool.ToolServer.MELLEDOR.Order.LogCompanyList(request, shop.Id);
                }
                if (_response != null && _response.Data != null)
                {
                    foreach (var item in _response.Data)
                    {
                        // A list entry matches when its name contains the package's company name,
                        // and the platform name is then converted to a system ship company. The
                        // loop keeps going, so the last matching entry decides.
                        if (item.Name.Contains(orderlist[0].logistics_info[0].company_name))
                        {
                            string name = orderlist[0].logistics_info[0].company_name;
                            if (!string.IsNullOrEmpty(name))
                            {
                                Sys_shipCompany shipCompany = Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(
                                    SysHelper.CurrSysId,
                                    name);
                                if (shipCompany != null)
                                {
                                    apiOrder.Logisticscompany = shipCompany.Name;
                                    apiOrder.Logisticscompanyid = shipCompany.Id;
                                }
                            }
                        }

                    }
                }

            }
            //判断是否加密收件人信息
            if (!string.IsNullOrEmpty(orderlist[0].encrypt_post_receiver))
            {
                // Encrypted receiver fields are stored as received. GetIndexMsg produces a
                // searchable index for each kind: name, phone and address.
                apiOrder.EncryptReceiverName = orderlist[0].encrypt_post_receiver;
                apiOrder.IndexReceiverName = jalrero.DOUYINOrderPrint.Common.TextHelper.GetIndexMsg(orderlist[0].encrypt_post_receiver, "name");
            }
            if (!string.IsNullOrEmpty(orderlist[0].encrypt_post_tel))
            {
                apiOrder.EncryptReceiverPhone = orderlist[0].encrypt_post_tel;
                apiOrder.IndexReceiverPhone = jalrero.DOUYINOrderPrint.Common.TextHelper.GetIndexMsg(orderlist[0].encrypt_post_tel, "phone");
            }
            if (!string.IsNullOrEmpty(orderlist[0].post_addr.encrypt_detail))
            {
                apiOrder.EncryptReceiverAddress = orderlist[0].post_addr.encrypt_detail;
                apiOrder.IndexReceiverAddress = jalrero.DOUYINOrderPrint.Common.TextHelper.GetIndexMsg(orderlist[0].post_addr.encrypt_detail, "address");
            }
            // The three index values are joined and hashed with the ToMD5 extension. Missing ones
            // join as empty strings, so orders whose indexes agree share the same value.
            apiOrder.UniteReceiverInfo = (apiOrder.IndexReceiverName + apiOrder.IndexReceiverPhone + apiOrder.IndexReceiverAddress).ToMD5();

            apiOrder.Buyername = string.Empty;
            apiOrder.Receivername = orderlist[0].post_receiver;          //收件人
            apiOrder.Receivermobile = orderlist[0].post_tel;            //收件人手机号
            // A value of 0 means no default shipping company, and the DataTable loop below may
            // replace it.
            apiOrder.Buyerimtype = 0;       //快递ID

            string pronvice = "";   //省份
            string city = "";   //城市
            string district = "";
            // Address resolution needs the province, city and town objects. If any is missing, the
            // three names stay empty and no district id or district text is set in this block.
            if (orderlist[0].post_addr != null && orderlist[0].post_addr.province != null && orderlist[0].post_addr.city != null && orderlist[0].post_addr.town != null)
            {
                pronvice = orderlist[0].post_addr.province.name;   //省份
                city = orderlist[0].post_addr.city.name;   //城市
                district = orderlist[0].post_addr.town.name;  //区
                if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city) && !string.IsNullOrEmpty(district))
                {
                    // Lists the districts under the city name, then tries each match in turn: the
                    // exact name, a name containing the district, the district with a trailing 区,
                    // 县 or 市 removed, and finally the configured rename table.
                    IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> districtList = Renrafen.ToolBox.Tool.ToolServer.BaseData.
                        GetDistrictByParentName(1, city);
                    if (districtList != null && districtList.Count > 0)
                    {
                        Sys_sysDistrict sysDistrict = (districtList as List<Sys_sysDistrict>).
                            Find(p => p.District == district);
                        if (sysDistrict == null && district != null)
                        {
                            sysDistrict = (districtList as List<Sys_sysDistrict>).
                                            Find(p => p.District.Contains(district));
                        }
                        if (sysDistrict == null)
                        {
                            if (!string.IsNullOrEmpty(district))
                            {
                                // A trailing 区, 县 or 市 is removed only when the name is longer
                                // than two characters. A three-character name such as XY区 becomes
                                // XY, while a two-character one is kept whole.
                                if (district.Substring(district.Length - 1, 1) == "区" || district.Substring(district.Length - 1, 1) == "县" || district.Substring(district.Length - 1, 1) == "市")
                                {
                                    if (district.Length > 2)
                                    {
                                        district = district.Substring(0, district.Length - 1);
                                    }
                                }
                            }
                            if (district != null)
                            {
                                sysDistrict = (districtList as List<Sys_sysDistrict>).
                                            Find(p => p.District.Contains(district));
                            }

                        }
                        if (sysDistrict == null)
                        {
                            // In the rename fallback, a city key matches when either it or the
                            // city name contains the other. Within that key, the first left-hand
                            // name that matches the district, directly or after removing 区, 县 and
                            // 市, decides, and the district list is searched for its right-hand
                            // name. A city key whose search finds nothing lets the next key be
                            // tried.
                            Dictionary<string, Dictionary<string, string>> regionNameDictionaryList = GetNewNameDistrictDic();
                            foreach (string cityKey in regionNameDictionaryList.Keys)
                            {
                                if (cityKey.IndexOf(city) >= 0 || city.IndexOf(cityKey) >= 0)
                                {
                                    Dictionary<string, string> oldAndNewNameDic = regionNameDictionaryList[cityKey];
                                    foreach (string newName in oldAndNewNameDic.Keys)
                                    {
                                        if (district.IndexOf(newName) >= 0 || newName.IndexOf(district) >= 0)
                                        {
                                            sysDistrict = (districtList as List<Sys_sysDistrict>).
                               Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                        else if (district.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(district.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                        {
                                            sysDistrict = (districtList as List<Sys_sysDistrict>).
Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                    }
                                }
                                if (sysDistrict != null)
                                {
                                    break;
                                }
                            }
                        }
                        if (sysDistrict != null)
                        {
                            apiOrder.Receiverdistrictid = sysDistrict.Id;
                        }
                        else
                        {
                            // When no district matched, provinces other than Beijing, Tianjin,
                            // Shanghai and Chongqing use the first district under the city whose
                            // Parent text contains the province name. For those four, the city
                            // itself is looked up by name instead.
                            Sys_sysDistrict cityDistrict = (districtList as List<Sys_sysDistrict>).Find(p => p.Parent.Contains(pronvice));
                            if (cityDistrict != null && pronvice.IndexOf("北京") < 0 && pronvice.IndexOf("天津") < 0 && pronvice.IndexOf("上海") < 0 && pronvice.IndexOf("重庆") < 0)
                            {
                                apiOrder.Receiverdistrictid = cityDistrict.Id;
                            }
                            else
                            {
                                Sys_sysDistrict districtVO = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByName(1, city);
                                if (districtVO != null)
                                {
                                    apiOrder.Receiverdistrictid = districtVO.Id;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The city had no child districts, so the city is searched among the
                        // province's children instead.
                        districtList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentName(1, pronvice);
                        if (districtList != null && districtList.Count > 0)
                        {

                            Sys_sysDistrict cityDistrict = null;
                            // For the four municipalities, the district name is tried with 市 and
                            // then 县 replaced by 区, followed by the city name. A city named with
                            // 地区 is searched with 市 in its place, so XX地区 is looked up as XX市.
                            if (pronvice == "上海" || pronvice == "重庆" || pronvice == "天津" || pronvice == "北京" || pronvice == "上海市" || pronvice == "重庆市" || pronvice == "天津市" || pronvice == "北京市")
                            {
                                cityDistrict = (districtList as List<Sys_sysDistrict>).Find(p => p.District.Contains(district.Replace("市", "区")));
                                if (cityDistrict == null)
                                {
                                    cityDistrict = (districtList as List<Sys_sysDistrict>).Find(p => p.District.Contains(district.Replace("县", "区")));
                                    if (cityDistrict == null)
                                    {
                                        cityDistrict = (districtList as List<Sys_sysDistrict>).Find(p => p.District.Contains(city));
                                    }
                                }

                            }
                            else if (city.Contains("地区"))
                            {
                                cityDistrict = (districtList as List<Sys_sysDistrict>).Find(p => p.District.Contains(city.Replace("地区", "市")));
                            }

                            else
                            {
                                cityDistrict = (districtList as List<Sys_sysDistrict>).Find(p => p.District.Contains(city));
                            }
                            if (cityDistrict != null)
                            {
                                apiOrder.Receiverdistrictid = cityDistrict.Id;
                            }
                        }
                    }

                }
                else if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city))
                {
                    // With no district name, the province is looked up by name. When that lookup
                    // finds nothing, the first child listed under the province name supplies the
                    // district id.
                    Sys_sysDistrict districtVO = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByName(1, pronvice);
                    if (districtVO == null)
                    {
                        IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> districtvos = Renrafen.ToolBox.Tool.ToolServer.BaseData.
                            GetDistrictByParentName(1, pronvice);
                        if (districtvos != null && districtvos.Count > 0)
                        {
                            districtVO = districtvos[0];
                        }
                        if (districtVO != null)
                        {
                            apiOrder.Receiverdistrictid = districtVO.Id;
                        }
                    }
                }
                // The street address is the detail text with the province, city and district names
                // removed. For a town (镇) in a city whose name contains 东莞 or 中山, the town name is
                // put back at the front. Both branches below follow these same rules, and the
                // Receiverdistrict text they set is replaced just after them.
                if (apiOrder.Receiverdistrictid <= 0)
                {
                    if (!string.IsNullOrEmpty(district) && district.Contains("镇"))
                    {
                        if (city.Contains("东莞") || city.Contains("中山"))//东莞有部分地区直接到镇
                        {
                            apiOrder.Receiverdistrict = pronvice + " " + city + ""; //区
                            // Province 广东省, city 东莞市, town 长安镇 and detail 广东省东莞市长安镇XX路1号 give the
                            // street address 长安镇XX路1号.
                            apiOrder.Receiverstreetaddress = district + orderlist[0].post_addr.detail.Replace(pronvice, "").Replace(city, "").Replace(district, "");
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(district))
                            {
                                apiOrder.Receiverdistrict = pronvice + " " + city + ""; //区
                                apiOrder.Receiverstreetaddress = orderlist[0].post_addr.detail.Replace(pronvice, "").Replace(city, "");
                            }
                            else
                            {
                                apiOrder.Receiverdistrict = pronvice + " " + city + " " + district; //区
                                apiOrder.Receiverstreetaddress = orderlist[0].post_addr.detail.Replace(pronvice, "").Replace(city, "").Replace(district, "");

                            }

                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(district))
                        {
                            apiOrder.Receiverdistrict = pronvice + " " + city + ""; //区
                            apiOrder.Receiverstreetaddress = orderlist[0].post_addr.detail.Replace(pronvice, "").Replace(city, "");
                        }
                        else
                        {
                            apiOrder.Receiverdistrict = pronvice + " " + city + " " + district; //区
                            apiOrder.Receiverstreetaddress = orderlist[0].post_addr.detail.Replace(pronvice, "").Replace(city, "").Replace(district, "");

                        }
                    }

                }
                else
                {

                    if (!string.IsNullOrEmpty(district) && district.Contains("镇"))
                    {
                        if (city.Contains("东莞") || city.Contains("中山"))//东莞有部分地区直接到镇
                        {
                            apiOrder.Receiverdistrict = pronvice + " " + city + ""; //区
                            apiOrder.Receiverstreetaddress = district + orderlist[0].post_addr.detail.Replace(pronvice, "").Replace(city, "").Replace(district, "");
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(district))
                            {
                                apiOrder.Receiverdistrict = pronvice + " " + city + ""; //区
                                apiOrder.Receiverstreetaddress = orderlist[0].post_addr.detail.Replace(pronvice, "").Replace(city, "");
                            }
                            else
                            {
                                apiOrder.Receiverdistrict = pronvice + " " + city + " " + district; //区
                                apiOrder.Receiverstreetaddress = orderlist[0].post_addr.detail.Replace(pronvice, "").Replace(city, "").Replace(district, "");

                            }

                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(district))
                        {
                            apiOrder.Receiverdistrict = pronvice + " " + city + ""; //区
                            apiOrder.Receiverstreetaddress = orderlist[0].post_addr.detail.Replace(pronvice, "").Replace(city, "");
                        }
                        else
                        {
                            apiOrder.Receiverdistrict = pronvice + " " + city + " " + district; //区
                            apiOrder.Receiverstreetaddress = orderlist[0].post_addr.detail.Replace(pronvice, "").Replace(city, "").Replace(district, "");

                        }
                    }
                }

                // Buyeraddress joins the names without spaces in front of the stripped detail
                // text.
                if (string.IsNullOrEmpty(district))
                {
                    apiOrder.Buyeraddress = pronvice + city + orderlist[0].post_addr.detail.Replace(pronvice, "").Replace(city, "");
                }
                else
                {
                    apiOrder.Buyeraddress = pronvice + city + district + orderlist[0].post_addr.detail.Replace(pronvice, "").Replace(city, "").Replace(district, "");
                }
                // Receiverdistrict ends up as the three names separated by spaces, whatever the
                // branches above set.
                apiOrder.Receiverdistrict = pronvice + " " + city + " " + district;
                // City and province ids come from walking up the district tree. If the matched
                // id's parent has a non-zero Parentid, the match is a district: its parent becomes
                // the city and its grandparent the province. If the parent is missing or has
                // Parentid 0, the match is treated as a city. With district 30 under city 20 under
                // province 10 (Parentid 0), matching 30 or 20 both give city 20 and province 10.
                if (apiOrder.Receiverdistrictid != 0)
                {
                    Sys_sysDistrict districtVO = Renrafen.ToolBox.Tool.ToolServer.BaseData.
                        GetDistrictById(apiOrder.Receiverdistrictid);
                    Sys_sysDistrict parentDistrictVO =
                        Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(districtVO.Parentid);
                    apiOrder.Receivercityid = districtVO.Parentid;

                    if (parentDistrictVO == null || parentDistrictVO.Parentid == 0)
                    {
                        apiOrder.Receivercityid = districtVO.Id;
                        apiOrder.Receiverprovinceid = districtVO.Parentid;
                    }
                    else
                    {
                        apiOrder.Receiverprovinceid = parentDistrictVO.Parentid;
                    }
                }




            }
            // A street name, when present, is stored on its own and also put in front of the
            // street address.
            if (orderlist[0].post_addr.street != null && !string.IsNullOrEmpty(orderlist[0].post_addr.street.name))
            {
                apiOrder.ReceiverStreeName = orderlist[0].post_addr.street.name;
                apiOrder.Receiverstreetaddress = orderlist[0].post_addr.street.name + apiOrder.Receiverstreetaddress;
            }
            // Picks the default shipping company for the receiver's district by matching each
            // row's tid against the district id. When several rows match, the last one wins, and
            // the table must have tid and shipcompanyid columns.
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (apiOrder.Receiverdistrictid == Renrafen.CommonUtil.DataConvert.ToInt(dr["tid"].ToString()))
                    {
                        apiOrder.Buyerimtype = Renrafen.CommonUtil.DataConvert.ToInt(dr["shipcompanyid"].ToString());
                    }
                }
            }

            // When a refund message exists for the parent order with IsTrade 0, the order is saved
            // with IsTrade 2.
            var refundmsg = _orderlistdao.GetRefundMsgListByCode(Renrafen.CommonUtil.DataConvert.ToString(orderlist[0].sku_order_list[0].parent_order_id), "3");
            if (refundmsg != null && refundmsg.IsTrade == 0)
            {
                apiOrder.IsTrade = 2;
            }
            //保存订单表数据
            Session.BeginTransaction();
            // An existing order is updated and its product rows deleted, while a new order is
            // inserted. Every product row is then inserted fresh within the same transaction,
            // taking apiOrder.Id as it stands after that step.
            try
            {
                if (apiOrder.Id > 0)
                {
                    Session.UpdateByKey<Bill_order>(apiOrder);
                    //添加订单前先移除商品明细
                    Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", apiOrder.Id);
                }
                else
                {
                    Session.Insert<Bill_order>(apiOrder);
                }

                foreach (Bill_orderProduct product in apiProductLists)
                {
                    product.Bill_order_id = apiOrder.Id;
                    product.Ordercode = apiOrder.Ordercode;
                    Session.Insert<Bill_orderProduct>(product);
                }
                Session.Commit();
            }
            catch (Exception ex)
            {
                // A failure is logged and rolled back but not rethrown, so the caller cannot tell
                // that nothing was saved.
                Renrafen.CommonUtil.Log.WriteLog("新增或更新订单失败，" + ex);
                Session.Rollback();
            }
        }

        /// <summary>
        /// 批量保存分销订单数据
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="shop"></param>
        /// <param name="dt"></param>
        public void SaveOrderDistrDetail(IList<IopSellerOrderInfoData> detail, Renrafen.ToolBox.DbEntity.Sys_shop shop, DataTable dt)
        {
            // Works on a clone of the caller's list and, like SaveOrderDetail, reads only its
            // first entry.
            List<IopSellerOrderInfoData> distrayList = ((MELLEDORData)new MELLEDORData().Clone(detail)).distrData;
            //订单表数据
            if (distrayList == null || shop == null)
            {
                return;
            }
            // Distribution orders are matched by distr_order_id alone, without the "A" suffix
            // form, and new ones are marked with OrderType 1.
            Bill_order apiOrder = Session.GetFristEntityByWhere<Bill_order>("orderCode={0}", new object[] { Renrafen.CommonUtil.DataConvert.ToString(distrayList[0].distr_order_id) });
            if (apiOrder == null)
            {
                apiOrder = new Bill_order();
                //添加订单状态，默认状态为0 （0是新订单，1是延时审核订单，2是已取消订单，3是已完成订单，4是已退款订单）
                apiOrder.OrderType = 1;
                apiOrder.Isdelete = 0;
            }
            else
            {
                apiOrder.Id = apiOrder.Id;
            }
            apiOrder.Billtype = 0;                    //单据类型,0是订单单据
            apiOrder.Shopid = shop.Id;              //订单所属店铺
            apiOrder.Ordercode = Renrafen.CommonUtil.DataConvert.ToString(distrayList[0].distr_order_id);
            // The shop order id is kept as the parent code, linking this distribution order to its
            // source order.
            apiOrder.ParentOrderCode = distrayList[0].shop_order_id;
            apiOrder.State = OrderStateConvert(distrayList[0].order_status, 0);
            // Appraisestate and Expectedarrivetime carry the distribution status and distribution
            // time here.
            apiOrder.Appraisestate = distrayList[0].distr_status;
            apiOrder.Expectedarrivetime = GetTime10(distrayList[0].distr_time);
            apiOrder.Modifytime = DateTime.Now;                                   //单据最后更新时间
            apiOrder.ExpressState = -1;

            apiOrder.Downloadtime = System.DateTime.Now;    //订单下载时间
            apiOrder.Buyerimtype = 0;       //快递ID
                                            //售后单处理
            if (distrayList[0].after_sale_status == 2)
            {
                // After-sale status 2 marks the order as refunding, with state 5 and refund state
                // 2. Any other value keeps the state from OrderStateConvert and sets refund state
                // -1.
                apiOrder.State = 5;
                apiOrder.Refundstate = 2;
            }
            else
            {
                apiOrder.Refundstate = -1;
            }

            apiOrder.SupplierShopId = distrayList[0].supplier_shop_id;
            apiOrder.SupplierShopName = distrayList[0].supplier_shop_name;
            apiOrder.LastShipTime = GetTime10(distrayList[0].exp_ship_time);
            apiOrder.Paytime = GetTime10(distrayList[0].pay_time);

            if (!string.IsNullOrEmpty(distrayList[0].seller_words))
            {
                //卖家备注
                apiOrder.Orderremark = distrayList[0].seller_words;
            }
            apiOrder.Productname = distrayList[0].product_name;
            apiOrder.Nums = distrayList[0].product_count;
            apiOrder.Logisticsno = distrayList[0].tracking_no;
            apiOrder.Logisticscompany = distrayList[0].company_name;
            apiOrder.Outercode = distrayList[0].out_sku_id;
            //订单商品表数据
            Bill_orderProduct apiProduct = new Bill_orderProduct();

            // A distribution order holds a single product row covering product_count units, unlike
            // the one-row-per-unit layout of SaveOrderDetail.
            apiProduct.Productname = distrayList[0].product_name;
            apiProduct.Nums = distrayList[0].product_count;
            apiProduct.Productonlinekey = distrayList[0].product_id;

            // The price comes in cents, so a product_price of 1500 with a product_count of 2 gives
            // a price of 15.00 and a total of 30.00.
            apiProduct.Price = (Renrafen.CommonUtil.DataConvert.ToDecimal(distrayList[0].product_price) / 100);
            apiProduct.Totalprice = apiProduct.Price * apiProduct.Nums;
            apiProduct.Outercode = distrayList[0].out_sku_id;  //外部商品编码，对应系统的Bill_itemCode表

            apiProduct.Modifytime = DateTime.Now;
            // Only after-sale status 2 changes the product row's refund state, setting it to 2.
            if (distrayList[0].after_sale_status == 2)
            {
                apiProduct.Refundstate = 2;
            }
            else
            {
                apiOrder.Refundstate = -1;
            }
            //商品退款状态

            apiOrder.Totalfee = apiProduct.Totalprice;             //该买家订单商品总价
            // Total fee and payment are both the product total, with no postage or discount added.
            apiOrder.Payment = apiProduct.Totalprice;//该买家订单商品实际交易价

            string pronvice = "";   //省份
            string city = "";   //城市
            string district = "";
            // The same district matching cascade as SaveOrderDetail follows, driven here by plain
            // province, city and district strings.
            if (distrayList[0].province != null && distrayList[0].city != null && distrayList[0].district != null)
            {
                pronvice = distrayList[0].province;   //省份
                city = distrayList[0].city;   //城市
                district = distrayList[0].district;  //区

                if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city) && !string.IsNullOrEmpty(district))
                {
                    IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> districtList = Renrafen.ToolBox.Tool.ToolServer.BaseData.
                        GetDistrictByParentName(1, city);
                    if (districtList != null && districtList.Count > 0)
                    {
                        Sys_sysDistrict sysDistrict = (districtList as List<Sys_sysDistrict>).
                            Find(p => p.District == district);
                        if (sysDistrict == null && district != null)
                        {
                            sysDistrict = (districtList as List<Sys_sysDistrict>).
                                            Find(p => p.District.Contains(district));
                        }
                        if (sysDistrict == null)
                        {
                            if (!string.IsNullOrEmpty(district))
                            {
                                if (district.Substring(district.Length - 1, 1) == "区" || district.Substring(district.Length - 1, 1) == "县" || district.Substring(district.Length - 1, 1) == "市")
                                {
                                    if (district.Length > 2)
                                    {
                                        district = district.Substring(0, district.Length - 1);
                                    }
                                }
                            }
                            if (district != null)
                            {
                                sysDistrict = (districtList as List<Sys_sysDistrict>).
                                            Find(p => p.District.Contains(district));
                            }

                        }
                        if (sysDistrict == null)
                        {
                            Dictionary<string, Dictionary<string, string>> regionNameDictionaryList = GetNewNameDistrictDic();
                            foreach (string cityKey in regionNameDictionaryList.Keys)
                            {
                                if (cityKey.IndexOf(city) >= 0 || city.IndexOf(cityKey) >= 0)
                                {
                                    Dictionary<string, string> oldAndNewNameDic = regionNameDictionaryList[cityKey];
                                    foreach (string newName in oldAndNewNameDic.Keys)
                                    {
                                        if (district.IndexOf(newName) >= 0 || newName.IndexOf(district) >= 0)
                                        {
                                            sysDistrict = (districtList as List<Sys_sysDistrict>).
                               Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                        else if (district.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(district.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                        {
                                            sysDistrict = (districtList as List<Sys_sysDistrict>).
Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                    }
                                }
                                if (sysDistrict != null)
                                {
                                    break;
                                }
                            }
                        }
                        if (sysDistrict != null)
                        {
                            apiOrder.Receiverdistrictid = sysDistrict.Id;
                        }
                        else
                        {
                            Sys_sysDistrict cityDistrict = (districtList as List<Sys_sysDistrict>).Find(p => p.Parent.Contains(pronvice));
                            if (cityDistrict != null && pronvice.IndexOf("北京") < 0 && pronvice.IndexOf("天津") < 0 && pronvice.IndexOf("上海") < 0 && pronvice.IndexOf("重庆") < 0)
                            {
                                apiOrder.Receiverdistrictid = cityDistrict.Id;
                            }
                            else
                            {
                                Sys_sysDistrict districtVO = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByName(1, city);
                                if (districtVO != null)
                                {
                                    apiOrder.Receiverdistrictid = districtVO.Id;
                                }
                            }
                        }
                    }
                    else
                    {
                        districtList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentName(1, pronvice);
                        if (districtList != null && districtList.Count > 0)
                        {

                            Sys_sysDistrict cityDistrict = null;
                            if (pronvice == "上海" || pronvice == "重庆" || pronvice == "天津" || pronvice == "北京" || pronvice == "上海市" || pronvice == "重庆市" || pronvice == "天津市" || pronvice == "北京市")
                            {
                                cityDistrict = (districtList as List<Sys_sysDistrict>).Find(p => p.District.Contains(district.Replace("市", "区")));
                                if (cityDistrict == null)
                                {
                                    cityDistrict = (districtList as List<Sys_sysDistrict>).Find(p => p.District.Contains(district.Replace("县", "区")));
                                    if (cityDistrict == null)
                                    {
                                        cityDistrict = (districtList as List<Sys_sysDistrict>).Find(p => p.District.Contains(city));
                                    }
                                }

                            }
                            else if (city.Contains("地区"))
                            {
                                cityDistrict = (districtList as List<Sys_sysDistrict>).Find(p => p.District.Contains(city.Replace("地区", "市")));
                            }

                            else
                            {
                                cityDistrict = (districtList as List<Sys_sysDistrict>).Find(p => p.District.Contains(city));
                            }
                            if (cityDistrict != null)
                            {
                                apiOrder.Receiverdistrictid = cityDistrict.Id;
                            }
                        }
                    }

                }
                else if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city))
                {
                    Sys_sysDistrict districtVO = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByName(1, pronvice);
                    if (districtVO == null)
                    {
                        IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> districtvos = Renrafen.ToolBox.Tool.ToolServer.BaseData.
                            GetDistrictByParentName(1, pronvice);
                        if (districtvos != null && districtvos.Count > 0)
                        {
                            districtVO = districtvos[0];
                        }
                        if (districtVO != null)
                        {
                            apiOrder.Receiverdistrictid = districtVO.Id;
                        }
                    }
                }
                // The same upward walk as in SaveOrderDetail fills the city and province ids.
                if (apiOrder.Receiverdistrictid != 0)
                {
                    Sys_sysDistrict districtVO = Renrafen.ToolBox.Tool.ToolServer.BaseData.
                        GetDistrictById(apiOrder.Receiverdistrictid);
                    Sys_sysDistrict parentDistrictVO =
                        Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(districtVO.Parentid);
                    apiOrder.Receivercityid = districtVO.Parentid;

                    if (parentDistrictVO == null || parentDistrictVO.Parentid == 0)
                    {
                        apiOrder.Receivercityid = districtVO.Id;
                        apiOrder.Receiverprovinceid = districtVO.Parentid;
                    }
                    else
                    {
                        apiOrder.Receiverprovinceid = parentDistrictVO.Parentid;
                    }
                }
            }
            // This is set even when no address was resolved, in which case it holds just the two
            // separator spaces.
            apiOrder.Receiverdistrict = pronvice + " " + city + " " + district; //区

            // The street name alone becomes the street address here, with no detail text added.
            if (distrayList[0].street != null && !string.IsNullOrEmpty(distrayList[0].street))
            {
                apiOrder.ReceiverStreeName = distrayList[0].street;
                apiOrder.Receiverstreetaddress = distrayList[0].street;
            }




            // Buyeraddress joins the names and street without separators, and with no street it
            // ends after the district name.
            apiOrder.Buyeraddress = pronvice + city + district + apiOrder.Receiverstreetaddress;
            // Same default shipping company lookup as in SaveOrderDetail.
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (apiOrder.Receiverdistrictid == Renrafen.CommonUtil.DataConvert.ToInt(dr["tid"].ToString()))
                    {
                        apiOrder.Buyerimtype = Renrafen.CommonUtil.DataConvert.ToInt(dr["shipcompanyid"].ToString());
                    }
                }
            }


            //保存订单表数据
            Session.BeginTransaction();
            // Same update-or-insert transaction as in SaveOrderDetail, but with one product row.
            // Failures are logged and rolled back without rethrowing.
            try
            {
                if (apiOrder.Id > 0)
                {
                    Session.UpdateByKey<Bill_order>(apiOrder);
                    //添加订单前先移除商品明细
                    Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", apiOrder.Id);
                }
                else
                {
                    Session.Insert<Bill_order>(apiOrder);
                }
                apiProduct.Bill_order_id = apiOrder.Id;
                apiProduct.Ordercode = apiOrder.Ordercode;
                Session.Insert<Bill_orderProduct>(apiProduct);
                Session.Commit();
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("新增或更新订单失败，" + ex);
                Session.Rollback();
            }
        }

        /// <summary>
        /// 自动获取物流公司
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistrictIdAndCompanyId()
        {
            // Delegates to ShipSortingDao for the current system id, which is set on the dao and
            // also passed to the query. The save methods read a DataTable with tid and
            // shipcompanyid columns.
            ShipSortingDao sortingDao = new ShipSortingDao();
            sortingDao.SysId = SysHelper.CurrSysId;
            return sortingDao.GetDistrictIdAndCompanyId(SysHelper.CurrSysId);
        }
        /// <summary>
        /// 获取物流公司和id
        /// </summary>
        /// <param name="companyNmae"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        private Dictionary<int, string> GetLogisticscompanyAndId(string companyNmae, int shopid)
        {
            // Returns at most one entry, mapping system ship company id to name. The dictionary is
            // empty when the name is not in the platform list or has no system match.
            Dictionary<int, string> company = new Dictionary<int, string>();

            // Shares the static company list with SaveOrderDetail. Whichever shop triggers the
            // first fetch decides which list later calls for other shops see.
            if (_response == null)
            {
                OrderLogisticsCompanyListRequest request = new OrderLogisticsCompanyListRequest();
                _response = Renrafen.ToolBox.Tool.ToolServer.MELLEDOR.Order.LogCompanyList(request, shopid);
            }
            if (_response != null && _response.Data != null)
            {
                foreach (var item in _response.Data)
                {
                    // This needs an exact name match, unlike the order-level lookup in
                    // SaveOrderDetail, which uses a contains test.
                    if (item.Name == companyNmae)
                    {
                        string name = item.Name;
                        if (!string.IsNullOrEmpty(name))
                        {
                            Sys_shipCompany shipCompany = Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(
                                SysHelper.CurrSysId,
                                name);
                            if (shipCompany != null)
                            {
                                company.Add(shipCompany.Id, shipCompany.Name);

                                break;
                            }
                        }
                    }
                }
            }


            return company;
        }
        /// <summary>
        /// 获取发票类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetInvoiceType(int type)
        {
            // A value of 1 means no invoice, 2 a personal invoice and 3 a company invoice; other
            // values give an empty string.
            switch (type)
            {
                case 1:
                    return "不需要发票";
                case 2:
                    return "个人发票";
                case 3:
                    return "公司发票";
                default:
                    return "";
            }
        }
        /// <summary>
        /// 匹配物流公司
        /// </summary>
        /// <returns></returns>
        private int GetLogisticsCompanyid(string name)
        {
            IList<Renrafen.ToolBox.DbEntity.Sys_shipCompany> shipCompanyList =
                Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyList();
            if (shipCompanyList != null && shipCompanyList.Count > 0)
            {
                // Returns the first system company whose name contains the given text, then falls
                // back to the one named 其他, then to 0. An empty name is contained in every name,
                // so it returns the first company in the list.
                List<Renrafen.ToolBox.DbEntity.Sys_shipCompany> findList = (shipCompanyList as List<Renrafen.ToolBox.DbEntity.Sys_shipCompany>).FindAll(p => p.Name.Contains(name));
                if (findList != null && findList.Count > 0)
                {
                    return findList[0].Id;
                }
                Renrafen.ToolBox.DbEntity.Sys_shipCompany companyVO = (shipCompanyList as List<Renrafen.ToolBox.DbEntity.Sys_shipCompany>).Find(p => p.Name == "其他");
                if (companyVO != null)
                {
                    return companyVO.Id;
                }

            }
            return 0;
        }

        #region ICommonDaoBase 成员

        public string ToolCode
        {
            get
            {
                // Assigning an empty string brings back the default on the next read. A null
                // assignment is returned as null, because null is not equal to string.Empty.
                if (_toolCode == string.Empty)
                {
                    _toolCode = "IxvonexOrderPrint";
                }
                return _toolCode;
            }
            set { _toolCode = value; }
        }

        #endregion

        #region 数据转换方法

        /// <summary>
        /// 买家卖家评价状态转换
        /// 阿里平台评价状态中1，和5是一个意思，代表未评价
        /// </summary>
        /// <param name="sellerRate"></param>
        /// <param name="buyerRate"></param>
        /// <returns></returns>
        private int AppraiseStateConvert(long sellerRate, long buyerRate)
        {
            //未评价
            if (sellerRate == Convert.ToInt64("4") && buyerRate == Convert.ToInt64("4"))
            {
                // Seller and buyer codes map as follows: both 4 gives 3, seller 4 with buyer 5
                // gives 2, and seller 5 with buyer 4 gives 1. Every other pair, including both 0,
                // gives 0.
                return 3;
            }
            //商家未评价
            if (sellerRate == Convert.ToInt64("4") && buyerRate == Convert.ToInt64("5"))
            {
                return 2;
            }
            //买家未评价
            if (buyerRate == Convert.ToInt64("4") && sellerRate == Convert.ToInt64("5")) 
            {
                return 1;
            }
            //都已评价
            if (sellerRate == Convert.ToInt64("0") && buyerRate == Convert.ToInt64("0"))
            {
                return 0;
            }

            return 0;
        }

        /// <summary>
        /// 订单支付方式进行转换
        /// 付款条件
        /// 1、款到发货
        /// 2、货到付款
        /// 3、账期支付先采后付6、统一支付；7、分期付款；8、货到付款
        /// </summary>
        /// <param name="tradeType"></param>
        /// <returns></returns>
        private int PayTypeConvert(string tradeType)
        {
            // Matching is exact and case-sensitive: UNIFY gives 6, STEPPAY 7 and COD 8. Anything
            // else, including null, gives 9.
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
        /// 订单发货方式的转换
        /// post=平邮（对应本地系统发货方式无）
        /// express=快递（对应本地系统发货方式快递）
        /// ems=邮政EMS（对应本地系统发货方式邮政EMS）
        /// </summary>
        /// <param name="apiShipWay">API的发货方式</param>
        /// <returns></returns>
        private int OrderShipWayConvert(string apiShipWay)
        {
            // The value is trimmed before matching, so " express " gives 3. Matching is
            // case-sensitive, unknown values give 0 like virtual, and a null argument throws on
            // Trim.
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
        /// 订单状态的转换
        /// 已付款（对应本地系统已付款），
        /// 等待发货（对应本地系统未发货）
        /// 已发货（包括物流宝发货，对应本地系统已发货）
        /// 交易成功（对应本地系统交易成功）
        /// 交易关闭（对应本地系统退款成功）
        /// 售后（维权中，对应退款中部分退款）
        /// </summary>
        /// <returns></returns>
        public int OrderStateConvert(int state, int afterSaleStatus)
        {
            // Platform status maps to local state as follows: 1 gives 0, 2 gives 1, 3 gives 2, 4
            // gives 4, 5 gives 3, 6, 7 and 8 give 5, 21 gives 6, 101 gives 101, and anything else
            // gives 0. SaveOrderDetail stores the 6 as 4.
            switch (state)
            {
                //等待付款
                case 1:
                    {
                        return 0;
                    }
                //等待发货（已付款）
                case 2:
                    {
                        return 1;
                    }
                //已发货
                case 3:
                    {
                        return 2;
                    }
                //交易完成
                case 4:
                    {
                        return 4;
                    }
                //交易关闭
                case 5:
                    {
                        return 3;

                    }
                case 6:
                case 7:
                case 8:
                    {
                        return 5;

                    }
                //交易关闭
                case 21:
                    {
                        return 6;

                    }
                //已发货+已退款
                case 101:
                    {
                        return 101;
                    }
                default:
                    {
                        return 0;
                    }
            }
        }

        /// <summary>
        /// 订单商品状态转换
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        private int OrderProductStateConvert(string apiOrderState)
        {
            // Maps the trimmed product status text exactly. Awaiting payment gives 0, awaiting
            // shipment 1, awaiting receipt confirmation 4, both closed forms 8, and signed or
            // successful 5; anything else gives -1.
            switch (apiOrderState.Trim())
            {
                case "等待付款":
                    {
                        return 0;
                    }
                case "等待发货":
                    {
                        return 1;
                    }
                case "等待确认收货":
                    {
                        return 4;
                    }
                //交易关闭
                case "交易关闭":
                    {
                        return 8;

                    }
                case "交易关闭_BY_TAOBAO":
                    {
                        return 8;

                    }
                case "TRADE_BUYER_SIGNED":
                    {
                        return 5;

                    }
                case "交易成功":
                    {
                        return 5;
                    }
                default:
                    {
                        return -1;
                    }
            }
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="apiRefundState"></param>
        /// <returns></returns>
        private int OrderProductRefundStateConvert(string apiRefundState)
        {
            // Refunding gives 2, refund succeeded gives 4, and anything else gives -1.
            switch (apiRefundState)
            {
                case "退款中":
                    {
                        return 2;
                    }
                case "退款成功":
                    {
                        return 4;

                    }
                default:
                    {
                        return -1;
                    }
            }
        }
        #endregion

        /// <summary>
        /// 推送订单信息
        /// </summary>
        private void PushOrder(int sysId, string shopName, string province, string city, string district,
             string area, string address, string phone, string name, string productName, decimal totalPrice, int productNum, string orderTime)
        {
            // Pushing is on unless the OrderInfoPush setting parses as false, and a missing
            // setting counts as true.
            if (!Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true")))
            {
                return;
            }
            // The JSON is built by string concatenation, with sysId, totalPrice and productNum
            // written as bare numbers and the other fields in quotes.
            string data = "{\"sysId\":" + sysId + ",\"shopName\":\"" + shopName + "\",\"province\":\"" + province +
                "\",\"city\":\"" + city + "\",\"district\":\"" + district +
                "\",\"area\":\"" + area + "\",\"address\":\"" + address + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name +
                "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice +
                ",\"productNum\":" + productNum + ",\"orderTime\":\"" + orderTime + "\"}";
            // The queue is created on first use and appended to under the same lock that StartPush
            // takes when removing the head.
            lock (_lockPush)
            {
                if (_pushOrderList != null)
                {
                    _pushOrderList.Add(data);
                }
                else
                {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(data);
                }
            }
            // A worker starts only when none is alive, and a running worker picks up the new entry
            // on its next pass.
            if (_pushOrderThread == null)
            {
                _pushOrderThread = new Thread(StartPush);
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
        }

        /// <summary>
        /// 开启线程推送订单
        /// </summary>
        private void StartPush()
        {
            // Sends queued entries one at a time, oldest first, until the queue is empty, then
            // sleeps 500 ms and exits.
            bool flag = true;
            try
            {
                while (flag)
                {
                    if (_pushOrderList != null && _pushOrderList.Count > 0)
                    {
                        string data = _pushOrderList[0];
                        // Each entry is encrypted with RijndaelCryptThreaSafe using a fixed key
                        // and IV before sending.
                        data = new Renrafen.CommonUtil.RijndaelCryptThreaSafe("PLACEHOLDER_ENCRYPTION_KEY_32CHR", "PLACEHOLDER_IV16").EncryptTo(data);
                        PushOrderInfoResponse rep = KdSDK.GetKdExpressMessage.PushOrderInfo(data);
                        // A response whose Success reads false in any letter case is only logged.
                        // The entry is removed either way and not retried.
                        if (rep != null && rep.Success.ToLower() == "false")
                        {
                            Renrafen.CommonUtil.Log.WriteLog(rep.ErrMessage);
                        }
                        lock (_lockPush)
                        {
                            _pushOrderList.RemoveAt(0);
                        }
                        // A 5 ms pause between sends spaces out the requests.
                        Thread.Sleep(5);
                    }
                    else
                    {
                        // Ending the loop lets the thread finish, and the next PushOrder starts a
                        // new worker.
                        flag = false;
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the worker after logging. The entry being sent stays at the
                // head of the queue and is tried again by the next worker.
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            finally
            {
                // Clearing the field marks that no worker is alive, which PushOrder checks before
                // starting one.
                if (_pushOrderThread != null)
                {
                    _pushOrderThread = null;
                }
            }
        }

        /// <summary>
        /// 获取10位时间
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private DateTime GetTime10(long timeStamp)
        {
            // Expects a 10-digit timestamp in seconds since the Unix epoch: the UTC epoch is moved
            // to local time and the seconds are added. A 13-digit millisecond value equals about
            // 54,000 years of seconds, past DateTime's range, so AddSeconds throws.
            DateTime dt10= TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        
            //utc 时间转 dui
            return dt10.AddSeconds(timeStamp);
        }

    }
}
