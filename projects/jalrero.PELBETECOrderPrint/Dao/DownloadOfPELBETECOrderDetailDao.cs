/*
 * Turns one downloaded order detail, in either of two response shapes, into a Bill_order header
 * and its Bill_orderProduct lines and writes them through Session. Each SaveOrderDetail overload
 * first finds the order by its shop order id and copies money and times. It then builds one line
 * per item, taking a short title from earlier lines or the short-name table, and derives the
 * header totals and texts from those lines. Next it resolves the receiver's district through
 * ToolServer base-data lookups and the rename map parsed by GetNewNameDistrictDic. An existing
 * order is updated and its lines replaced; a new order is inserted and a JSON summary is queued in
 * _pushOrderList, which a background thread started on demand by PushOrder drains in StartPush
 * under _lockPush.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NORDANEX;
using NORDANEX.Api.Order;
using NORDANEX.Response.Order;
using NORDANEX.Api.Refund;
using NORDANEX.Response.Refund;
using jalrero.PELBETECOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Threading;
using NORDANEX.Response;
using jalrero.Common.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.DataUtil;
using Jalrero.OrderCommon.Common.Tools;
using NORDANEX.Response.Product;
using Pop.IOpenApi.Response;
using jalrero.PELBETECOrderPrint.Common;
using jalrero.PELBETECOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.PELBETECOrderPrint.Dao
{
    /// <summary>
    /// Each instance has its own push queue and push thread, but the lock around them is static, so
    /// every instance contends on the same lock.
    /// </summary>
    public class DownloadOfPELBETECOrderDetailDao : CommonBaseDao, IDownloadOfPELBETECDetailDao
    {
        private Dictionary<string, string> dicSourceId = new Dictionary<string, string>();
        private Dictionary<long, string> dicPhoto = new Dictionary<long, string>();

        /// <summary>
        /// Backing value for ToolCode; the empty string means not set, and the getter replaces it
        /// with the default code on the first read.
        /// </summary>
        private string _toolCode = string.Empty;

        /// <summary>
        /// Saves one order given as Data. Update or insert is decided only by whether a Bill_order
        /// with the same order code already exists. The shop must not be null, since its Id is read
        /// before anything is written.
        /// </summary>
        public void SaveOrderDetail(Data orderDetail, Sys_shop shop, bool isCover)
        {
            Bill_order order = null;
            // When a row is found, it is reused: its Id stays set, so the save at the end takes
            // the update path, every field assigned below is replaced, and other columns stay as
            // loaded.
            order = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", DataConvert.ToString(orderDetail.ShopOrderId));//订单编码

            if (order == null)
            {
                order = new Bill_order();
                // A new row starts as not deleted and its Id keeps its default value, which sends
                // the final save down the insert path.
                order.Isdelete = 0;
            }
            else
            {
                order.Id = order.Id;
            }

            order.Billtype = 0;
            // The shop id is written on every save, so a reloaded order always carries the shop
            // passed in this call.
            order.Shopid = shop.Id;

            StringBuilder youhuiBuilder = new StringBuilder("");

            if (orderDetail != null)
            {
                // The order code is set from the same id used for the lookup above, so the next
                // download of this order finds this row again.
                order.Ordercode = DataConvert.ToString(orderDetail.ShopOrderId);
                order.Logisticstype = 0;
                // Maps the platform status through OrderStateGetter. The result decides below
                // whether pay and delivery times are copied, and it is overwritten with 5 later if
                // any line is being refunded.
                order.State = OrderStateGetter.GetOrderStateByState(orderDetail.OrderStatus);
                // Amounts arrive as integer hundredths and are divided by 100 here and below, so a
                // ShopOrderPrice of 12990 is stored as 129.9.
                order.Payment = DataConvert.ToDecimal(orderDetail.ShopOrderPrice) / 100;
                order.Tradetime = DataConvert.ToDateTime(orderDetail.CreatedStr);
                order.Modifytime = DateTime.Now;
                order.Buyermessage = orderDetail.BuyerComment;
                // Pay time is copied only when the mapped state is not 0, so an unpaid order keeps
                // whatever Paytime it already had (the default on a new row).
                if (order.State != 0)
                {
                    order.Paytime = DataConvert.ToDateTime(orderDetail.PayTimeStr);
                }

                // Deliverytime is filled only for states other than 0 and 1. DeliveryTime, a
                // separate property set at the end of this block, gets the ship time in every
                // state.
                if (order.State != 0 && order.State != 1)
                {
                    order.Deliverytime = DataConvert.ToDateTime(orderDetail.ShipTimeStr);
                }

                order.Buyernick = orderDetail.BuyerName;
                order.Buyeraccount = orderDetail.BuyerAccountId;
                // Coupons text collects up to three labelled parts. Each part is added only when
                // its amount is above zero and is followed by a space. With a shop promotion of
                // 500 and the other two at 0, the text is the shop label, a colon, 5 and a
                // trailing space.
                if (orderDetail.ShopPromotionAmount != null && DataConvert.ToDecimal(orderDetail.ShopPromotionAmount) > 0)
                {
                    youhuiBuilder.AppendFormat("店铺优惠:{0} ", DataConvert.ToDecimal(orderDetail.ShopPromotionAmount) / 100);
                }
                if (orderDetail.PlatformPromotionAmount != null && DataConvert.ToDecimal(orderDetail.PlatformPromotionAmount) > 0)
                {
                    youhuiBuilder.AppendFormat("平台优惠:{0} ", DataConvert.ToDecimal(orderDetail.PlatformPromotionAmount) / 100);
                }
                if (DataConvert.ToDecimal(orderDetail.PromotionAmount) > 0)
                {
                    youhuiBuilder.AppendFormat("支付级优惠:{0} ", DataConvert.ToDecimal(orderDetail.PromotionAmount) / 100);
                }


                // The text is empty when no discount is above zero. It is rebuilt on every save,
                // so an earlier value is always replaced.
                order.Coupons = youhuiBuilder.ToString();
                order.Orderremark = orderDetail.SellerComment;//卖家备忘

                // The receipt time is copied whatever the state, unlike Paytime and Deliverytime
                // above.
                order.Receipttime = DataConvert.ToDateTime(orderDetail.ReceiveTimeStr);//收货日期

                order.DeliveryTime = DataConvert.ToDateTime(orderDetail.ShipTimeStr);//发货时间
            }

            // Running sum of the line totals. It becomes Totalfee, so the header total comes from
            // item prices and quantities, not from Payment.
            decimal totalfee = 0;
            IList<ItemOrderInfo> listOrderInfo = orderDetail.ItemOrderInfos;//全部的订单商品
            IList<Bill_orderProduct> listOrderDetail = new List<Bill_orderProduct>();
            // productName, productOutCode and productSellProperty each gather one comma-terminated
            // piece per line and are trimmed after the loop to build the header texts; nums sums
            // the quantities.
            string productName = string.Empty;
            string productSellProperty = string.Empty;
            string productOutCode = string.Empty;
            int nums = 0;
            // Set when any line's refund code is 0, 2 or 6; after the loop it forces the header
            // into the refund state.
            bool refundState = false;

            // Count is read before any other check, so the item list must not be null. With zero
            // items the header ends with Totalfee 0, Nums 0 and an empty product name.
            if (listOrderInfo.Count > 0)
            {
                foreach (ItemOrderInfo info in listOrderInfo)
                {

                    Bill_orderProduct orderproduct = new Bill_orderProduct();
                    // Each line is built fresh. On the update path all old lines of the order are
                    // deleted and these are inserted, so nothing from earlier lines carries over.
                    orderproduct.ChildOrderCode = DataConvert.ToString(info.ItemOrderId);
                    orderproduct.Photo = info.ImgUrl;
                    // Adjustfee is the per-unit gap between the original and the current price,
                    // times the quantity. For example, Price 5000, NowPrice 4500 and Number 2 give
                    // (50 - 45) * 2 = 10.
                    orderproduct.Adjustfee = (DataConvert.ToDecimal(info.Price) / 100 - DataConvert.ToDecimal(info.NowPrice) / 100) * DataConvert.ToInt(info.Number);
                    orderproduct.Modifytime = DateTime.Now;
                    // The quantity passes through decimal before int. This Nums feeds the line
                    // total, the header Nums and the push summary.
                    orderproduct.Nums = DataConvert.ToInt(DataConvert.ToDecimal(info.Number)); //购买数量

                    orderproduct.Outercode = info.ItemCode;
                    orderproduct.Skuoutercode = info.SkuCode;
                    // SkuCode fills both the SKU outer code and the SKU online key.
                    orderproduct.Skuonlinekey = DataConvert.ToString(info.SkuCode);
                    // The unit price used for the line total is the current price, scaled like the
                    // header amounts.
                    orderproduct.Price = DataConvert.ToDecimal(info.NowPrice) / 100;

                    // The item order id also becomes Productonlinekey, which selects the second
                    // short-title branch below when the outer code is empty.
                    orderproduct.Productonlinekey = info.ItemOrderId;//子订单ID
                    // RefundStateConvert yields 2 for a refund in progress, 4 for completed, 5 for
                    // failed and -1 for anything else.
                    orderproduct.Refundstate = this.RefundStateConvert(info.RefundStatus);//退款状态
                    List<SkuAttribute> skuAttributes = info.SkuAttributes;
                    string tempProperty = string.Empty;
                    // Builds Key:value pairs joined by commas, so attributes Color=Red and Size=L
                    // give Color:Red,Size:L once the trailing comma is trimmed. An empty attribute
                    // list gives an empty string.
                    foreach (SkuAttribute skuAttribute in skuAttributes)
                    {
                        tempProperty = tempProperty + skuAttribute.Key + ":" + skuAttribute.value + ",";
                    }
                    orderproduct.Productsellproperty = tempProperty.Trim(new char[] { ',' });

                    orderproduct.Productname = info.Title; //商品标题
                    // Titles are capped at 499 characters; the Length read means Title must not be
                    // null.
                    if (orderproduct.Productname.Length > 499)
                    {
                        orderproduct.Productname = orderproduct.Productname.Substring(0, 499);
                    }

                    // Of the codes RefundStateConvert returns, only 2 (partial or full refund in
                    // progress) passes this test. Such a line gets product state 6 and flags the
                    // header.
                    if (orderproduct.Refundstate == 0 || orderproduct.Refundstate == 2 || orderproduct.Refundstate == 6)
                    {
                        refundState = true;

                        orderproduct.Productstate = 6;
                    }
                    // The line total is the current unit price times the quantity, e.g. 45 * 2 =
                    // 90. It is both the line's Totalprice and its share of the header Totalfee.
                    decimal orderproductfee = orderproduct.Price * orderproduct.Nums;//重新计算增加每个子订单总价

                    orderproduct.Totalprice = orderproductfee;          //子订单小计

                    totalfee += orderproductfee;

                    listOrderDetail.Add(orderproduct);
                    // A title is appended only while the collected text is under 400 characters,
                    // so the last title added can take it past 400. The header caps the final text
                    // at 499.
                    if (productName.Length < 400)                       //合并主订单标题
                    {
                        productName = productName + orderproduct.Productname + ",";
                    }

                    // Short-title lookup, where the first hit wins. With an outer code, it tries
                    // an earlier order line that has the same outer code and a short title, then
                    // the short-name table by code within this shop.
                    if (!string.IsNullOrEmpty(orderproduct.Outercode))
                    {
                        string where = "shortTitle is not null and outerCode={0}";//【已提取简称】
                        // This search over earlier lines is not limited to the shop, unlike the
                        // short-name table search below.
                        Bill_orderProduct billOrderDetail = Session.GetFristEntityByWhere<Bill_orderProduct>(where, orderproduct.Outercode);
                        if (billOrderDetail != null)
                        {
                            orderproduct.Shorttitle = billOrderDetail.Shorttitle;
                        }
                        else
                        {
                            where = "itemshortname is not null and code={0} and shopid={1}";
                            Bill_itemShortName itemshortname = Session.GetFristEntityByWhere<Bill_itemShortName>(where, orderproduct.Outercode, shop.Id);
                            if (itemshortname != null)
                            {
                                orderproduct.Shorttitle = itemshortname.Itemshortname;
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(orderproduct.Productonlinekey))
                    {

                        //1.订单定时或手动下载没有简称才提取简称 2已提取简称不在重新提取
                        string where = "shortTitle is not null and productOnlineKey={0}";//【已提取简称】
                        // Reached with no outer code but with a product online key (the item order
                        // id). It tries an earlier line with that key, then an earlier line with
                        // the same product name, then the short-name table by item name within
                        // this shop.
                        Bill_orderProduct billOrderDetail = Session.GetFristEntityByWhere<Bill_orderProduct>(where, orderproduct.Productonlinekey);
                        if (billOrderDetail != null)
                        {
                            orderproduct.Shorttitle = billOrderDetail.Shorttitle;
                        }
                        else
                        {
                            where = "shortTitle is not null and productname={0}";//【已提取简称】
                            // Falls back to the exact product name, which by now is the title
                            // already capped at 499 characters.
                            billOrderDetail = Session.GetFristEntityByWhere<Bill_orderProduct>(where, orderproduct.Productname);
                            if (billOrderDetail != null)
                            {
                                orderproduct.Shorttitle = billOrderDetail.Shorttitle;
                            }
                            else
                            {
                                where = "itemshortname is not null and itemname={0} and shopid={1}";
                                Bill_itemShortName itemshortname = Session.GetFristEntityByWhere<Bill_itemShortName>(where, orderproduct.Productname, shop.Id);
                                if (itemshortname != null)
                                {
                                    orderproduct.Shorttitle = itemshortname.Itemshortname;
                                }
                            }
                        }
                    }
                    else
                    {

                        //1.订单定时或手动下载没有简称才提取简称 2已提取简称不在重新提取
                        string where = "shortTitle is not null and productname={0}";//【已提取简称】
                        // Reached when both the outer code and the item order id are empty, so
                        // matching uses the product name only.
                        Bill_orderProduct billOrderDetail = Session.GetFristEntityByWhere<Bill_orderProduct>(where, orderproduct.Productname);
                        if (billOrderDetail != null)
                        {
                            orderproduct.Shorttitle = billOrderDetail.Shorttitle;
                        }
                        else
                        {
                            where = "itemshortname is not null and itemname={0} and shopid={1}";
                            Bill_itemShortName itemshortname = Session.GetFristEntityByWhere<Bill_itemShortName>(where, orderproduct.Productname, shop.Id);
                            if (itemshortname != null)
                            {
                                orderproduct.Shorttitle = itemshortname.Itemshortname;
                            }
                        }
                    }

                    // An empty outer code still adds a comma, so codes A, empty and B give A,,B,
                    // here.
                    productOutCode = productOutCode + orderproduct.Outercode + ",";
                    nums = nums + orderproduct.Nums;
                    productSellProperty = productSellProperty + orderproduct.Productsellproperty + ",";
                }
            }

            // Any refunding line overrides the mapped state with 5 and sets the header refund
            // state to 2. Without one, a reloaded order keeps its previous Refundstate.
            if (refundState)
            {
                order.State = 5;
                order.Refundstate = 2;
            }
            // Totalfee is replaced on every save by the recomputed sum, e.g. lines of 90 and 30
            // give 120.
            order.Totalfee = totalfee;

            // After the edge commas are trimmed, a comma past the first character marks several
            // titles and adds the multi-item tag in front. A single title that itself contains a
            // comma also gets the tag. Titles Cup and Lid give the tag followed by Cup,Lid.
            order.Productname = productName.Trim(new char[] { ',' }).IndexOf(',') > 0 ? "【多件】" + productName.Trim(new char[] { ',' }) : productName.Trim(new char[] { ',' });

            if (order.Productname.Length > 499)
            {
                order.Productname = order.Productname.Substring(0, 499);
            }

            // Outer codes are cut to their first 90 characters before trimming, so the stored
            // value is at most 90 long and may end partway through a code.
            if (productOutCode.Length >= 90)
            {
                order.Outercode = productOutCode.Substring(0, 90).Trim(new char[] { ',' });
            }
            else
            {
                order.Outercode = productOutCode.Trim(new char[] { ',' });
            }

            // The header quantity is the sum of line quantities, e.g. 2 and 1 give 3.
            order.Nums = nums;

            // With at least one line this text is never empty because of the commas, so the header
            // field is replaced; only with no lines does it keep its old value.
            if (!string.IsNullOrEmpty(productSellProperty))
            {
                order.ProductSellPropertys = productSellProperty.Trim(new char[] { ',' });
            }

            // The tracking number and carrier are overwritten only when the download carries them,
            // so a reload without them keeps the stored values.
            if (!string.IsNullOrEmpty(orderDetail.ShipExpressId))
                order.Logisticsno = orderDetail.ShipExpressId;
            string shipCompanyValue = orderDetail.ShipExpressName;
            if (!string.IsNullOrEmpty(shipCompanyValue))
            {
                // Converts the carrier text to a known ship company; with no match the carrier
                // fields stay as they were.
                var shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysIdAndValue(15, shipCompanyValue);
                if (shipCompany != null)
                {
                    order.Logisticscompany = shipCompany.Name;
                    order.Logisticscompanyid = shipCompany.Id;
                }
                
            }

            order.Receiverzip = orderDetail.ReceiverZip;
            // The receiver name fills both Buyername and Receivername.
            order.Buyername = orderDetail.ReceiverName;
            order.Receivername = orderDetail.ReceiverName;
            order.Receivermobile = orderDetail.ReceiverMobile;
            order.Receiverphone = orderDetail.ReceiverPhone;
            // This is the starting street address. The fallbacks below put the area text in front
            // of it when the area itself cannot be matched.
            order.Receiverstreetaddress = orderDetail.ReceiverAddress;
            #region 处理直辖市的名称
            // For the four municipalities, a city field that contains the county character is
            // replaced by the municipality name, so the later lookup runs against a known city.
            // This changes orderDetail itself, so the caller and the push summary see the new
            // city.
            if (orderDetail.ReceiverProvince.IndexOf("重庆") >= 0 && orderDetail.ReceiverCity.IndexOf("县") >= 0)
            {
                orderDetail.ReceiverCity = "重庆";//永川区的 
            }
            if (orderDetail.ReceiverProvince.IndexOf("北京") >= 0 && orderDetail.ReceiverCity.IndexOf("县") >= 0)
            {
                orderDetail.ReceiverCity = "北京";
            }
            if (orderDetail.ReceiverProvince.IndexOf("天津") >= 0 && orderDetail.ReceiverCity.IndexOf("县") >= 0)
            {
                orderDetail.ReceiverCity = "天津";
            }
            if (orderDetail.ReceiverProvince.IndexOf("上海") >= 0 && orderDetail.ReceiverCity.IndexOf("县") >= 0)
            {
                orderDetail.ReceiverCity = "上海";
            }
            #endregion
            // Full path, used when province, city and area are all present. It searches the city's
            // children for the area and falls back step by step to looser matches.
            if (!string.IsNullOrEmpty(orderDetail.ReceiverProvince) && !string.IsNullOrEmpty(orderDetail.ReceiverCity)
                   && !string.IsNullOrEmpty(orderDetail.ReceiverArea))
            {
                // Children of the named city; an empty result switches to the province search in
                // the else branch.
                var udistricts = ToolServer.BaseData.GetDistrictByParentName(1, orderDetail.ReceiverCity);//城市的下级
                if (udistricts != null && udistricts.Count > 0)
                {
                    // Tries the exact district name first, then any child whose name contains the
                    // area text.
                    var ZoneC = udistricts.ToList().Find(p => p.District == orderDetail.ReceiverArea);
                    if (ZoneC == null && orderDetail.ReceiverArea != null)
                    {
                        ZoneC = udistricts.ToList().Find(p => p.District.Contains(orderDetail.ReceiverArea));
                    }
                    if (ZoneC == null)
                    {
                        if (!string.IsNullOrEmpty(orderDetail.ReceiverArea))
                        {
                            // If there is still no match, a trailing district, county or city
                            // character is dropped when the area is longer than two characters,
                            // and containment is tried again. This shortens
                            // orderDetail.ReceiverArea itself, so the district text and the street
                            // prefix later use the shortened name.
                            if (orderDetail.ReceiverArea.Substring(orderDetail.ReceiverArea.Length - 1, 1) == "区" ||
                                orderDetail.ReceiverArea.Substring(orderDetail.ReceiverArea.Length - 1, 1) == "县" ||
                                orderDetail.ReceiverArea.Substring(orderDetail.ReceiverArea.Length - 1, 1) == "市")
                            {
                                if (orderDetail.ReceiverArea.Length > 2)
                                {
                                    orderDetail.ReceiverArea = orderDetail.ReceiverArea.Substring(0, orderDetail.ReceiverArea.Length - 1);
                                }
                            }
                        }

                        if (orderDetail.ReceiverArea != null)
                        {
                            ZoneC = udistricts.ToList().Find(p => p.District.Contains(orderDetail.ReceiverArea));//再匹配一次
                        }
                    }
                    //8.判断该镇属于那个地市
                    if (ZoneC == null)
                    {
                        //查询该镇属于那个地市---主要是比如上海嘉定镇 但地址中嘉定区 
                        var oldAndNewNameDic = GetNewNameDistrictDic();
                        // Last resort: the configured rename map. A city key is used when it and
                        // the receiver city contain one another. Within that key, the first entry
                        // whose key and the area contain one another, directly or after removing
                        // the district, county and city characters, gives a value that is searched
                        // for among the city's child names.
                        foreach (var tempDic in oldAndNewNameDic.Keys)
                        {
                            if (tempDic.IndexOf(orderDetail.ReceiverCity) >= 0 || orderDetail.ReceiverCity.IndexOf(tempDic) >= 0)
                            {
                                foreach (string newName in oldAndNewNameDic[tempDic].Keys)
                                {
                                    if (orderDetail.ReceiverArea.IndexOf(newName) >= 0 || newName.IndexOf(orderDetail.ReceiverArea) >= 0)
                                    {
                                        // A matched entry ends the inner loop even if its value
                                        // finds no child, so later entries of that city key are
                                        // not tried; the outer loop then moves to the next city
                                        // key.
                                        ZoneC = udistricts.ToList().Find(p => p.District.Contains(oldAndNewNameDic[tempDic][newName]));
                                        break;
                                    }
                                    else if (orderDetail.ReceiverArea.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(orderDetail.ReceiverArea.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                    {
                                        ZoneC = udistricts.ToList().Find(p => p.District.Contains(oldAndNewNameDic[tempDic][newName]));
                                        break;
                                    }
                                }
                            }
                            // Stops at the first city key that produced a district.
                            if (ZoneC != null)
                            {
                                break;
                            }
                        }
                    }
                    // A matched child gives the district id, and the street address stays as
                    // downloaded.
                    if (ZoneC != null)
                    {
                        order.Receiverdistrictid = ZoneC.Id;
                    }
                    else
                    {
                        // With no area match, the first child whose Parent contains the province
                        // is used, and the area text is put in front of the street address so it
                        // still appears there.
                        var district = udistricts.ToList().Find(p => p.Parent.Contains(orderDetail.ReceiverProvince));
                        if (district != null)
                        {
                            order.Receiverdistrictid = district.Id;
                            order.Receiverstreetaddress = orderDetail.ReceiverArea + order.Receiverstreetaddress;
                        }
                        else
                        {
                            // Otherwise the city itself is looked up by name. If that also fails,
                            // the id stays as it was and only the district text below records the
                            // names.
                            var sys_district = ToolServer.BaseData.GetDistrictByName(1, orderDetail.ReceiverCity);
                            if (sys_district != null)
                            {
                                order.Receiverdistrictid = sys_district.Id;
                                order.Receiverstreetaddress = orderDetail.ReceiverArea + order.Receiverstreetaddress;
                            }
                        }
                    }
                }
                else //该镇没有匹配到 则添加到街道地址中
                {
                    //匹配该城市地市的上级是否能匹配
                    udistricts = ToolServer.BaseData.GetDistrictByParentName(1, orderDetail.ReceiverProvince);
                    // The city has no children in base data, so the city is matched among the
                    // province's children and the area is kept in the street address.
                    if (udistricts != null && udistricts.Count > 0)
                    {
                        var ZoneC = udistricts.ToList().Find(p => p.District.Contains(orderDetail.ReceiverCity));
                        if (ZoneC != null)
                        {
                            order.Receiverdistrictid = ZoneC.Id;
                            order.Receiverstreetaddress = orderDetail.ReceiverArea + order.Receiverstreetaddress;
                        }
                    }

                }
            }
            else if (!string.IsNullOrEmpty(orderDetail.ReceiverProvince) && !string.IsNullOrEmpty(orderDetail.ReceiverCity))
            {//只有省市的信息
                // Province and city only. The province is looked up by name, and only when that
                // returns null is the province's first child taken; a province found by name
                // leaves Receiverdistrictid unchanged.
                Sys_sysDistrict district = ToolServer.BaseData.GetDistrictByName(1, orderDetail.ReceiverProvince);

                if (district == null)
                {
                    IList<Sys_sysDistrict> udistricts = ToolServer.BaseData.GetDistrictByParentName(1, orderDetail.ReceiverProvince);
                    if (udistricts != null && udistricts.Count > 0)
                    {
                        district = udistricts[0];
                    }
                    if (district != null)
                    {
                        order.Receiverdistrictid = district.Id;
                    }
                }


            }

            // An unresolved id (0 or below) keeps the three names separated by spaces, e.g. P C A;
            // a resolved id joins them without spaces, e.g. PCA. A reloaded order keeps its
            // earlier id when nothing above matched.
            if (order.Receiverdistrictid <= 0)
            {
                order.Receiverdistrict = orderDetail.ReceiverProvince + " " + orderDetail.ReceiverCity + " " + orderDetail.ReceiverArea;
            }
            else
            {
                order.Receiverdistrict = orderDetail.ReceiverProvince + orderDetail.ReceiverCity + orderDetail.ReceiverArea;
            }
            
            int billId = 0;
            string ordercode = string.Empty;
            // Update path: the header is updated by key, then every line of the order is deleted
            // and the new lines are inserted with the order's id and code. Nothing is pushed on
            // this path.
            if (order.Id > 0)
            {
                Session.UpdateByKey<Bill_order>(order);
                billId = order.Id;
                ordercode = order.Ordercode;
                Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", billId);
                foreach (var o in listOrderDetail)
                {
                    o.Bill_order_id = billId;
                    o.Ordercode = ordercode;
                    Session.Insert<Bill_orderProduct>(o);
                }
            }
            else
            {
                // Insert path: the header is inserted first and its Id is read back as the parent
                // key for each line, so the header has to be written before the lines.
                Session.Insert<Bill_order>(order);
                billId = order.Id;
                ordercode = order.Ordercode;
                foreach (var o in listOrderDetail)
                {
                    o.Bill_order_id = billId;
                    o.Ordercode = ordercode;
                    Session.Insert<Bill_orderProduct>(o);
                }
                // Only newly inserted orders are queued for push. Any failure there is logged and
                // does not undo the rows already saved.
                try
                {
                    string shopName = "";
                    if (shop != null)
                    {
                        shopName = shop.Name;
                    }
                    // The landline is sent unless it is exactly the empty string, in which case
                    // the mobile is sent; a null landline is sent as null. The trade time is
                    // formatted as yyyy-MM-dd HH:mm:ss.
                    PushOrder(20, shopName, orderDetail.ReceiverProvince, orderDetail.ReceiverCity, orderDetail.ReceiverArea, order.Receiverdistrict, order.Receiverstreetaddress, (order.Receiverphone == "" ? order.Receivermobile : order.Receiverphone), order.Receivername, order.Productname, order.Totalfee, order.Nums, order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
        }

        /// <summary>
        /// Parses the NewNameDistrict setting into a map from city key to an inner map. Entries are
        /// split by semicolons, and each must have exactly one '|' between the city key and its
        /// pairs. Pairs are split by commas, and each must have exactly one ':'. For example,
        /// K|a:b,c:d gives K mapped to a→b and c→d. Malformed entries or pairs are skipped, and an
        /// empty setting yields an empty map.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            string str = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> dic = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(str))
            {
                string[] strArrTemp1 = str.Split(';');
                foreach (string s in strArrTemp1)
                {
                    string[] strArrTemp2 = s.Split('|');
                    if (strArrTemp2.Length == 2)
                    {
                        Dictionary<string, string> tempDic = new Dictionary<string, string>();
                        string[] strArrTemp3 = strArrTemp2[1].Split(',');
                        foreach (string s2 in strArrTemp3)
                        {
                            string[] strArrTemp4 = s2.Split(':');
                            if (strArrTemp4.Length == 2)
                            {
                                // Indexer assignment, so a repeated pair key keeps the last value
                                // instead of throwing; the same holds for a repeated city key
                                // below.
                                tempDic[strArrTemp4[0]] = strArrTemp4[1];
                            }

                        }
                        dic[strArrTemp2[0]] = tempDic;
                    }
                }
                return dic;
            }
            return dic;
        }

        /// <summary>
        /// Same mapping as the Data overload, for the OpenApiOrderDetailResDtos shape, with these
        /// differences. Items come from ItemOrderInfo. Productonlinekey and Productstate are not
        /// set on lines. The short-title search has no online-key branch. Area matching skips the
        /// step that strips a trailing district character.
        /// </summary>
        public void SaveOrderDetail(OpenApiOrderDetailResDtos orderDetail, Sys_shop shop, bool isCover)
        {
            Bill_order order = null;
            // Same lookup by order code; a found row routes the save to the update path.
            order = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", DataConvert.ToString(orderDetail.ShopOrderId));//订单编码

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

            StringBuilder youhuiBuilder = new StringBuilder("");

            if (orderDetail != null)
            {
                order.Ordercode = DataConvert.ToString(orderDetail.ShopOrderId);
                order.Logisticstype = 0;
                order.State = OrderStateGetter.GetOrderStateByState(orderDetail.OrderStatus);
                // The order total here comes from the lower-case shopOrderPrice property, again
                // divided by 100.
                order.Payment = DataConvert.ToDecimal(orderDetail.shopOrderPrice) / 100;
                order.Tradetime = DataConvert.ToDateTime(orderDetail.CreatedStr);
                order.Modifytime = DateTime.Now;
                order.Buyermessage = orderDetail.BuyerComment;

                if (order.State != 0)
                {
                    order.Paytime = DataConvert.ToDateTime(orderDetail.PayTimeStr);
                }

                if (order.State != 0 && order.State != 1)
                {
                    order.Deliverytime = DataConvert.ToDateTime(orderDetail.ShipTimeStr);
                }

                order.Buyernick = orderDetail.BuyerName;
                order.Buyeraccount = orderDetail.BuyerAccountId;
                // The promotion amounts go to DataConvert without the null checks the other
                // overload applies to the first two.
                if (DataConvert.ToDecimal(orderDetail.ShopPromotionAmount) > 0)
                {
                    youhuiBuilder.AppendFormat("店铺优惠:{0} ", DataConvert.ToDecimal(orderDetail.ShopPromotionAmount) / 100);
                }
                if (DataConvert.ToDecimal(orderDetail.PlatformPromotionAmount) > 0)
                {
                    youhuiBuilder.AppendFormat("平台优惠:{0} ", DataConvert.ToDecimal(orderDetail.PlatformPromotionAmount) / 100);
                }
                if (DataConvert.ToDecimal(orderDetail.PromotionAmount) > 0)
                {
                    youhuiBuilder.AppendFormat("支付级优惠:{0} ", DataConvert.ToDecimal(orderDetail.PromotionAmount) / 100);
                }

                order.Coupons = youhuiBuilder.ToString();
                order.Orderremark = orderDetail.SellerComment;//卖家备忘

                order.Receipttime = DataConvert.ToDateTime(orderDetail.ReceiveTimeStr);//收货日期

                order.DeliveryTime = DataConvert.ToDateTime(orderDetail.ShipTimeStr);//发货时间
            }

            decimal totalfee = 0;
            // Items come from the singular ItemOrderInfo property, and Count is read without a
            // null check.
            IList<ItemOrderInfo> listOrderInfo = orderDetail.ItemOrderInfo;//全部的订单商品
            IList<Bill_orderProduct> listOrderDetail = new List<Bill_orderProduct>();
            string productName = string.Empty;
            string productSellProperty = string.Empty;
            string productOutCode = string.Empty;
            int nums = 0;
            bool refundState = false;

            if (listOrderInfo.Count > 0)
            {
                foreach (ItemOrderInfo info in listOrderInfo)
                {

                    Bill_orderProduct orderproduct = new Bill_orderProduct();
                    orderproduct.ChildOrderCode = DataConvert.ToString(info.ItemOrderId);
                    orderproduct.Photo = info.ImgUrl;
                    orderproduct.Adjustfee = (DataConvert.ToDecimal(info.Price) / 100 - DataConvert.ToDecimal(info.NowPrice) / 100) * DataConvert.ToInt(info.Number);
                    orderproduct.Modifytime = DateTime.Now;
                    orderproduct.Nums = DataConvert.ToInt(DataConvert.ToDecimal(info.Number)); //购买数量

                    orderproduct.Outercode = info.ItemCode;
                    orderproduct.Skuoutercode = info.SkuCode;
                    orderproduct.Skuonlinekey = DataConvert.ToString(info.SkuCode);
                    orderproduct.Price = DataConvert.ToDecimal(info.NowPrice) / 100;
                    // Productonlinekey is not assigned here, so the short-title search below has
                    // only the outer-code and product-name branches.
                    orderproduct.Refundstate = this.RefundStateConvert(info.RefundStatus);//退款状态
                    List<SkuAttribute> skuAttributes = info.SkuAttributes;
                    string tempProperty = string.Empty;
                    foreach (SkuAttribute skuAttribute in skuAttributes)
                    {
                        tempProperty = tempProperty + skuAttribute.Key + ":" + skuAttribute.value + ",";
                    }
                    orderproduct.Productsellproperty = tempProperty.Trim(new char[] { ',' });

                    orderproduct.Productname = info.Title; //商品标题
                    if (orderproduct.Productname.Length > 499)
                    {
                        orderproduct.Productname = orderproduct.Productname.Substring(0, 499);
                    }

                    // A refund in progress flags the header, but unlike the other overload the
                    // line's Productstate is not set to 6.
                    if (orderproduct.Refundstate == 0 || orderproduct.Refundstate == 2 || orderproduct.Refundstate == 6)
                    {
                        refundState = true;
                    }
                    decimal orderproductfee = orderproduct.Price * orderproduct.Nums;//重新计算增加每个子订单总价

                    orderproduct.Totalprice = orderproductfee;          //子订单小计

                    totalfee = totalfee + orderproductfee;

                    listOrderDetail.Add(orderproduct);
                    if (productName.Length < 400)                       //合并主订单标题
                    {
                        productName = productName + orderproduct.Productname + ",";
                    }

                    if (!string.IsNullOrEmpty(orderproduct.Outercode))
                    {
                        string where = "shortTitle is not null and outerCode={0}";//【已提取简称】
                        Bill_orderProduct billOrderDetail = Session.GetFristEntityByWhere<Bill_orderProduct>(where, orderproduct.Outercode);
                        if (billOrderDetail != null)
                        {
                            orderproduct.Shorttitle = billOrderDetail.Shorttitle;
                        }
                        else
                        {
                            where = "itemshortname is not null and code={0} and shopid={1}";
                            Bill_itemShortName itemshortname = Session.GetFristEntityByWhere<Bill_itemShortName>(where, orderproduct.Outercode, shop.Id);
                            if (itemshortname != null)
                            {
                                orderproduct.Shorttitle = itemshortname.Itemshortname;
                            }
                        }
                    }
                    else
                    {
                        // Any line without an outer code searches by product name, then the
                        // short-name table by item name within this shop.
                        string where = "shortTitle is not null and productname={0}";//【已提取简称】
                        Bill_orderProduct billOrderDetail = Session.GetFristEntityByWhere<Bill_orderProduct>(where, orderproduct.Productname);
                        if (billOrderDetail != null)
                        {
                            orderproduct.Shorttitle = billOrderDetail.Shorttitle;
                        }
                        else
                        {
                            where = "itemshortname is not null and itemname={0} and shopid={1}";
                            Bill_itemShortName itemshortname = Session.GetFristEntityByWhere<Bill_itemShortName>(where, orderproduct.Productname, shop.Id);
                            if (itemshortname != null)
                            {
                                orderproduct.Shorttitle = itemshortname.Itemshortname;
                            }
                        }
                    }

                    productOutCode = productOutCode + orderproduct.Outercode + ",";
                    nums = nums + orderproduct.Nums;
                    productSellProperty = productSellProperty + orderproduct.Productsellproperty + ",";
                }
            }

            // As in the other overload, a refunding line overrides the header state with 5 and
            // sets Refundstate to 2.
            if (refundState)
            {
                order.State = 5;
                order.Refundstate = 2;
            }
            order.Totalfee = totalfee;

            // Same multi-item tag rule: a comma inside the trimmed text adds the tag.
            order.Productname = productName.Trim(new char[] { ',' }).IndexOf(',') > 0 ? "【多件】" + productName.Trim(new char[] { ',' }) : productName.Trim(new char[] { ',' });

            if (order.Productname.Length > 499)
            {
                order.Productname = order.Productname.Substring(0, 499);
            }

            if (productOutCode.Length >= 90)
            {
                order.Outercode = productOutCode.Substring(0, 90).Trim(new char[] { ',' });
            }
            else
            {
                order.Outercode = productOutCode.Trim(new char[] { ',' });
            }

            order.Nums = nums;

            if (!string.IsNullOrEmpty(productSellProperty))
            {
                order.ProductSellPropertys = productSellProperty.Trim(new char[] { ',' });
            }

            if (!string.IsNullOrEmpty(orderDetail.ShipExpressId))
                order.Logisticsno = orderDetail.ShipExpressId;
            string shipCompanyValue = orderDetail.ShipExpressName;
            if (!string.IsNullOrEmpty(shipCompanyValue))
            {
                var shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysIdAndValue(15, shipCompanyValue);
                if (shipCompany != null)
                {
                    order.Logisticscompany = shipCompany.Name;
                    order.Logisticscompanyid = shipCompany.Id;
                }

            }
            order.Receiverzip = orderDetail.ReceiverZip;
            order.Buyername = orderDetail.ReceiverName;
            order.Receivername = orderDetail.ReceiverName;
            order.Receivermobile = orderDetail.ReceiverMobile;
            order.Receiverphone = orderDetail.ReceiverPhone;
            order.Receiverstreetaddress = orderDetail.ReceiverAddress;
            #region 处理直辖市的名称
            if (orderDetail.ReceiverProvince.IndexOf("重庆") >= 0 && orderDetail.ReceiverCity.IndexOf("县") >= 0)
            {
                orderDetail.ReceiverCity = "重庆";//永川区的 
            }
            if (orderDetail.ReceiverProvince.IndexOf("北京") >= 0 && orderDetail.ReceiverCity.IndexOf("县") >= 0)
            {
                orderDetail.ReceiverCity = "北京";
            }
            if (orderDetail.ReceiverProvince.IndexOf("天津") >= 0 && orderDetail.ReceiverCity.IndexOf("县") >= 0)
            {
                orderDetail.ReceiverCity = "天津";
            }
            if (orderDetail.ReceiverProvince.IndexOf("上海") >= 0 && orderDetail.ReceiverCity.IndexOf("县") >= 0)
            {
                orderDetail.ReceiverCity = "上海";
            }
            #endregion
            // Full address path, the same as the other overload apart from the missing suffix
            // retry.
            if (!string.IsNullOrEmpty(orderDetail.ReceiverProvince) && !string.IsNullOrEmpty(orderDetail.ReceiverCity)
                   && !string.IsNullOrEmpty(orderDetail.ReceiverArea))
            {
                var udistricts = ToolServer.BaseData.GetDistrictByParentName(1, orderDetail.ReceiverCity);//城市的下级
                if (udistricts != null && udistricts.Count > 0)
                {
                    // Exact match, then containment. There is no retry with a trailing district,
                    // county or city character removed, so the area text reaches the rename map
                    // and the street prefix unchanged.
                    var ZoneC = udistricts.ToList().Find(p => p.District == orderDetail.ReceiverArea);
                    if (ZoneC == null && orderDetail.ReceiverArea != null)
                    {
                        ZoneC = udistricts.ToList().Find(p => p.District.Contains(orderDetail.ReceiverArea));
                    }
                    //8.判断该镇属于那个地市
                    if (ZoneC == null)
                    {
                        //查询该镇属于那个地市---主要是比如上海嘉定镇 但地址中嘉定区 
                        var oldAndNewNameDic = GetNewNameDistrictDic();
                        // Same rename-map fallback as the other overload, but with the unshortened
                        // area text.
                        foreach (var tempDic in oldAndNewNameDic.Keys)
                        {
                            if (tempDic.IndexOf(orderDetail.ReceiverCity) >= 0 || orderDetail.ReceiverCity.IndexOf(tempDic) >= 0)
                            {
                                foreach (string newName in oldAndNewNameDic[tempDic].Keys)
                                {
                                    if (orderDetail.ReceiverArea.IndexOf(newName) >= 0 || newName.IndexOf(orderDetail.ReceiverArea) >= 0)
                                    {
                                        ZoneC = udistricts.ToList().Find(p => p.District.Contains(oldAndNewNameDic[tempDic][newName]));
                                        break;
                                    }
                                    else if (orderDetail.ReceiverArea.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(orderDetail.ReceiverArea.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                    {
                                        ZoneC = udistricts.ToList().Find(p => p.District.Contains(oldAndNewNameDic[tempDic][newName]));
                                        break;
                                    }
                                }
                            }
                            if (ZoneC != null)
                            {
                                break;
                            }
                        }
                    }
                    if (ZoneC != null)
                    {
                        order.Receiverdistrictid = ZoneC.Id;
                    }
                    else
                    {
                        // The fallbacks put the area in front of the street address when only a
                        // parent or the city matches.
                        var district = udistricts.ToList().Find(p => p.Parent.Contains(orderDetail.ReceiverProvince));
                        if (district != null)
                        {
                            order.Receiverdistrictid = district.Id;
                            order.Receiverstreetaddress = orderDetail.ReceiverArea + order.Receiverstreetaddress;
                        }
                        else
                        {
                            var sys_district = ToolServer.BaseData.GetDistrictByName(1, orderDetail.ReceiverCity);
                            if (sys_district != null)
                            {
                                order.Receiverdistrictid = sys_district.Id;
                                order.Receiverstreetaddress = orderDetail.ReceiverArea + order.Receiverstreetaddress;
                            }
                        }
                    }
                }
                else //该镇没有匹配到 则添加到街道地址中
                {
                    //匹配该城市地市的上级是否能匹配
                    udistricts = ToolServer.BaseData.GetDistrictByParentName(1, orderDetail.ReceiverProvince);
                    if (udistricts != null && udistricts.Count > 0)
                    {
                        var ZoneC = udistricts.ToList().Find(p => p.District.Contains(orderDetail.ReceiverCity));
                        if (ZoneC != null)
                        {
                            order.Receiverdistrictid = ZoneC.Id;
                            order.Receiverstreetaddress = orderDetail.ReceiverArea + order.Receiverstreetaddress;
                        }
                    }

                }
            }
            else if (!string.IsNullOrEmpty(orderDetail.ReceiverProvince) && !string.IsNullOrEmpty(orderDetail.ReceiverCity))
            {//只有省市的信息
                // Province and city only; as above, an id is set only when the province name
                // lookup returns null and the province has children.
                Sys_sysDistrict district = ToolServer.BaseData.GetDistrictByName(1, orderDetail.ReceiverProvince);

                if (district == null)
                {
                    IList<Sys_sysDistrict> udistricts = ToolServer.BaseData.GetDistrictByParentName(1, orderDetail.ReceiverProvince);
                    if (udistricts != null && udistricts.Count > 0)
                    {
                        district = udistricts[0];
                    }
                    if (district != null)
                    {
                        order.Receiverdistrictid = district.Id;
                    }
                }


            }

            if (order.Receiverdistrictid <= 0)
            {
                order.Receiverdistrict = orderDetail.ReceiverProvince + " " + orderDetail.ReceiverCity + " " + orderDetail.ReceiverArea;
            }
            else
            {
                order.Receiverdistrict = orderDetail.ReceiverProvince + orderDetail.ReceiverCity + orderDetail.ReceiverArea;
            }
            int billId = 0;
            string ordercode = string.Empty;
            if (order.Id > 0)
            {
                // Update path: the header is updated and its lines are deleted and reinserted,
                // with no push.
                Session.UpdateByKey<Bill_order>(order);
                billId = order.Id;
                ordercode = order.Ordercode;
                Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", billId);
                foreach (var o in listOrderDetail)
                {
                    o.Bill_order_id = billId;
                    o.Ordercode = ordercode;
                    Session.Insert<Bill_orderProduct>(o);
                }
            }
            else
            {
                // Insert path: the header goes in before its lines, and only here is the summary
                // queued for push.
                Session.Insert<Bill_order>(order);
                billId = order.Id;
                ordercode = order.Ordercode;
                foreach (var o in listOrderDetail)
                {
                    o.Bill_order_id = billId;
                    o.Ordercode = ordercode;
                    Session.Insert<Bill_orderProduct>(o);
                }
                try
                {
                    string shopName = "";
                    if (shop != null)
                    {
                        shopName = shop.Name;
                    }
                    PushOrder(20, shopName, orderDetail.ReceiverProvince, orderDetail.ReceiverCity, orderDetail.ReceiverArea, order.Receiverdistrict, order.Receiverstreetaddress, (order.Receiverphone == "" ? order.Receivermobile : order.Receiverphone), order.Receivername, order.Productname, order.Totalfee, order.Nums, order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
        }

        /// <summary>
        /// 获取物流公司编号
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private int GetLogisticsCompanyid(string name)
        {
            // Returns the first ship company whose name contains the given text, else the company
            // named 其他, else 0. An empty name matches the first company, since every string
            // contains the empty string.
            IList<Sys_shipCompany> list = ToolServer.BaseData.GetShipCompanyList();
            if (list != null && list.Count > 0)
            {
                var udistricts = list.ToList().FindAll(p => p.Name.Contains(name));
                if (udistricts != null && udistricts.Count > 0)
                {
                    return udistricts[0].Id;
                }
                var Otherdistricts = list.ToList().Find(p => p.Name == "其他");
                if (Otherdistricts != null)
                {
                    return Otherdistricts.Id;
                }
            }
            return 0;
        }

        /// <summary>
        /// Defaults on read: while the backing value is empty, reading stores and returns the fixed
        /// code. Setting it to empty restores the default on the next read, while null is returned
        /// as null.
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

        /// <summary>
        /// 评价状态转换
        /// </summary>
        /// <param name="sellerRate"></param>
        /// <param name="buyerRate"></param>
        /// <returns></returns>
        private int AppraiseStateConvert(long sellerRate, long buyerRate)
        {
            // Both rates 4 give 3, seller 4 with buyer 5 gives 2, buyer 4 with seller 5 gives 1,
            // and any other pair, including both 5, gives 0.
            if (sellerRate == 4 && buyerRate == 4)
            {
                return 3;
            }
            else if (sellerRate == 4 && buyerRate == 5)
            {
                return 2;
            }
            else if (buyerRate == 4 && sellerRate == 5)
            {
                return 1;
            }
            else
            {
                return 0;
            }

        }
        /// <summary>
        /// 配送方式转换
        /// </summary>
        /// <param name="apiShipWay"></param>
        /// <returns></returns>
        private int OrderShipWayConvert(string apiShipWay)
        {
            // The value is trimmed before matching, so " post " gives 2. Virtual and unknown
            // values both give 0, and a null value throws on Trim.
            switch (apiShipWay.Trim())
            {
                case "free":
                    return 1;
                case "post":
                    return 2;
                case "express":
                    return 3;
                case "ems":
                    return 4;
                case "virtual":
                    return 0;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// 订单状态转换 主订单
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        private int OrderStateConvert(string apiOrderState)
        {
            // Accepts both the upper-case and the lower-case forms, each mapped to the same codes
            // 0 to 4. Unknown text gives 0, the same code as waiting for payment.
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
        /// 子订单转换状态
        /// 1. 等待发货
        /// 4. 等待确认收货
        /// 8. 交易关闭
        /// 5. 交易成功
        /// 0. 等待付款
        ///-1        跳过
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        private int OrderProductStateConvert(string apiOrderState)
        {
            // Unlike the header converter, unknown values give -1, which keeps them apart from the
            // 0 of waiting for payment. The value is trimmed first, and null throws.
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
        /// 退款状态转换
        ///PARTIAL_REFUNDING       部分退款中
        ///PARTIAL_REFUNDED        部分退款成功
        ///PARTIAL_REFUND_FAILED   部分退款失败
        ///FULL_REFUNDING          全额退款中
        ///FULL_REFUNDED           全额退款成功
        ///FULL_REFUND_FAILED      全额退款失败
        /// </summary>
        /// <param name="apiRefundState"></param>
        /// <returns></returns>
        private int RefundStateConvert(string apiRefundState)
        {
            // Partial and full variants share codes: refunding gives 2, refunded gives 4 and
            // failed gives 5; refund_completed also gives 4. Anything else, including empty text,
            // gives -1, and null throws on Trim. Of these results, the save methods treat only 2
            // as a refund in progress.
            switch (apiRefundState.Trim())
            {
                case "PARTIAL_REFUNDING":
                    return 2;
                case "PARTIAL_REFUNDED":
                    return 4;
                case "PARTIAL_REFUND_FAILED":
                    return 5;
                case "FULL_REFUNDING":
                    return 2;
                case "FULL_REFUNDED":
                    return 4;
                case "FULL_REFUND_FAILED":
                    return 5;
                case "refund_completed":
                    return 4;
                default:
                    return -1;
            }
        }

        #region 数据推送
        /// <summary>
        /// Static, so one lock serves every instance, while each instance keeps its own queue and
        /// thread.
        /// </summary>
        private static readonly object _lockPush = new object();
        /// <summary>
        /// Pending JSON summaries, oldest first. The list is created on the first push and drained
        /// from the front by StartPush.
        /// </summary>
        private IList<string> _pushOrderList;
        /// <summary>
        /// Holds the drain thread while it runs; StartPush sets it back to null on exit, so the
        /// next push starts a new thread.
        /// </summary>
        private Thread _pushOrderThread;
        /// <summary>
        /// 数据推送
        /// </summary>
        private void PushOrder(int sysId, string shopName, string province, string city, string district, string area, string address, string phone, string name, string productName, decimal totalPrice, int productNum, string orderTime)
        {
            // Pushing stays on unless the OrderInfoPush setting converts to false; with no
            // setting, the default text true applies.
            bool b = DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic",
                                                          "OrderInfoPush", "true"));
            if (b == false)
                return;

            // Builds a JSON object by concatenation: sysId, totalPrice and productNum are written
            // as unquoted numbers, and every other field as a quoted string.
            string jsonOrder = @"{""sysId"":" + sysId + ",\"shopName\":\"" + shopName + "\",\"province\":\"" + province + "\",\"city\":\"" + city + "\",\"district\":\"" + district + "\",\"area\":\"" + area + "\",\"address\":\"" + address
                + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name + "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice + ",\"productNum\":" + productNum
                + ",\"orderTime\":\"" + orderTime + "\"}";
            // Creating the list and appending to it happen under the shared lock, so StartPush's
            // removal cannot interleave with them.
            lock (_lockPush)
            {
                if (_pushOrderList != null)
                {
                    _pushOrderList.Add(jsonOrder);
                }
                else
                {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(jsonOrder);
                }
            }

            // Starts a drain thread only when none is recorded; as a background thread it does not
            // keep the process alive.
            if (_pushOrderThread == null)
            {
                _pushOrderThread = new Thread(StartPush);
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
        }

        private void StartPush()
        {
            // The loop runs while isBreak is true; it is set to false once the queue is seen
            // empty.
            bool isBreak = true;
            try
            {
                while (isBreak)
                {
                    // Handles one entry per pass from the head; the head stays in the list until
                    // its send has returned.
                    if (_pushOrderList != null && _pushOrderList.Count > 0)
                    {
                        string jsonOrder = _pushOrderList[0];
                        // Each entry is encrypted with the fixed key and IV given here before it
                        // is sent.
                        RijndaelCryptThreaSafe rijndaelCrypt = new RijndaelCryptThreaSafe("PUSH_ENCRYPTION_KEY_PLACEHOLDER_", "IV_PLACEHOLDER__");
                        jsonOrder = rijndaelCrypt.EncryptTo(jsonOrder);//对数据进行简单的加密
                        var response = KdSDK.GetKdExpressMessage.PushOrderInfo(jsonOrder);
                        // A response whose Success text is false in any letter case is logged. The
                        // entry is removed either way, so a failed send is not retried, and a null
                        // response counts as success.
                        if (response != null && response.Success.ToLower() == "false")
                        {
                            Log.WriteLog(response.ErrMessage);
                        }
                        lock (_lockPush)
                        {
                            // Removal under the lock pairs with PushOrder's append.
                            _pushOrderList.RemoveAt(0);
                        }
                        //必须暂停5ms   否则会导致丢数据
                        Thread.Sleep(5);
                    }
                    else
                    {
                        // An empty queue ends the loop after a half-second pause.
                        isBreak = false;
                        //订单信息传输完成,终止线程,线程暂停0.5秒
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception e)
            {
                // An exception ends the thread. The entry being sent stays at the head of the
                // queue, so the thread started by the next push sends it first.
                Log.WriteLog(e);
            }
            finally
            {
                // Clearing the field lets the next PushOrder start a fresh thread.
                if (_pushOrderThread != null)
                    _pushOrderThread = null;
            }
        }

        #endregion
      
    }
}
