/*
 * Turns distribution purchase orders and dealer orders from the Taobao open API into local
 * Bill_order, Bill_orderProduct and Bill_orderMessage rows, updating the order already stored
 * under the same key or inserting a new one. Both SaveOrderDetail overloads work in the same
 * order: fill the order header, build the line rows, fetch missing product pictures in one batch
 * request into a per-instance cache, and then write everything through the base Session. Newly
 * inserted orders are also queued as JSON for a push that a background thread sends and then
 * clears. DownloadResponse sends two trade-trace messages for one order through the TMC API. Small
 * switch helpers turn API status strings into the integer codes stored on the rows.
 */
using jalrero.CaiGouDan.Common;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IDao;
using jalrero.DbEntity;
using KdSDK;
using KD.Api.Response;
using Jalrero.OrderCommon.Common;
using Pop;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.DzmdInfo;
using Top.Api.Request;
using Top.Api.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Top.Api;

namespace jalrero.CaiGouDan.Dao
{
    /// <summary>
    /// The picture cache lives for the whole instance and is never cleared. A URL fetched while
    /// saving one order is reused for every later order saved by the same instance, so a repeated
    /// item costs no new product request.
    /// </summary>
    public class DownloadOfTaobaoFenxiaoOrderDetailDao : CommonBaseDao, IDownloadOfTaobaoFenxiaoOrderDetailDao
    {
        /// <summary>
        /// 图片地址字典
        /// </summary>
        private Dictionary<long, string> dicItemIdAndUrl = new Dictionary<long, string>();

        /// <summary>
        /// Backing field for ToolCode. An empty string means "not set", and the getter then stores
        /// and returns "OrderPrint" instead.
        /// </summary>
        private string _toolCode = string.Empty;

        /// <summary>
        /// This field is only read in DownloadResponse's finally block, which calls Abort on it
        /// when it is not null.
        /// </summary>
        private Thread thread;

        #region 订单基本信息保存与源订单影响
        /// <summary>
        /// 解析订单基本信息
        /// </summary>
        /// <param name="purchaseOrder"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        public void SaveOrderDetail(FenxiaoOrdersGetResponse.TopDpOrderDoDomain purchaseOrder, int shopId, bool isCover)
        {

            string receiverDistrict = string.Empty;

            // 用于存放从接口反馈回来的商品款式图片的ID
            List<string> itemIdList = new List<string>();

            #region 订单封装
            // The stored order is looked up by fenxiaoId, with the id passed as text into the
            // where template. Whether a row is found decides the save path at the end: a found row
            // keeps its Id > 0 and is updated, while a new entity keeps Id 0 and is inserted.
            jalrero.CaiGouDan.DbEntity.Bill_order order = base.Session.GetFristEntityByWhere<jalrero.CaiGouDan.DbEntity.Bill_order>("fenxiaoId= {0}", DataConvert.ToString(purchaseOrder.FenxiaoId));

            // Only a new order gets Isdelete = 0. On update the stored delete flag is left as it
            // is.
            if (order == null)
            {

                order = new jalrero.CaiGouDan.DbEntity.Bill_order();

                order.Isdelete = 0;
            }
            else
            {
                order.Id = order.Id;
            }
            // ArriveDays and Billtype are fixed values for every downloaded order. On update they
            // overwrite whatever was stored.
            order.ArriveDays = 3;
            order.Billtype = 0;

            // 取得昵称解密信息
            purchaseOrder.BuyerNick = ToolServer.Taobao.Security.GetSecurityDecryptStr(shopId, "nick", purchaseOrder.BuyerNick);
            // The decrypted nick was written back into the response object before it is copied.
            // The receiver fields below are overwritten in place the same way, so every later read
            // of purchaseOrder sees plaintext. The second argument picks the decryption kind for
            // each field: "nick" for names, "simple" for address and landline, and "phone" for the
            // mobile number.
            order.Buyeraccount = purchaseOrder.BuyerNick;

            if (purchaseOrder.Receiver != null)
            {
                // 取得地址解密信息（地址中的双引号替换为中文引号）
                if (!string.IsNullOrEmpty(purchaseOrder.Receiver.Address))
                {
                    purchaseOrder.Receiver.Address = ToolServer.Taobao.Security.GetSecurityDecryptStr(shopId, "simple", purchaseOrder.Receiver.Address);
                    // The address has already been replaced by its decrypted text at this point.
                    // The street-address block further down reads the same property and does not
                    // decrypt it a second time.
                    if (purchaseOrder.Receiver.Address.Contains("\""))
                    {
                        order.Buyeraddress = purchaseOrder.Receiver.Address.Replace('"', '“');
                    }
                    else
                    {
                        order.Buyeraddress = purchaseOrder.Receiver.Address;
                    }
                }

                else
                {
                    // A null or empty address is copied unchanged, so Buyeraddress can end up
                    // null.
                    order.Buyeraddress = purchaseOrder.Receiver.Address;

                }
                // 取得姓名解密信息
                purchaseOrder.Receiver.Name = ToolServer.Taobao.Security.GetSecurityDecryptStr(shopId, "nick", purchaseOrder.Receiver.Name);
                order.Buyerimaccount = purchaseOrder.Receiver.Name;
                order.Buyerimtype = 0;
                // 取得解密信息（电话分开两种类型解密）
                purchaseOrder.Receiver.Phone = ToolServer.Taobao.Security.GetSecurityDecryptStr(shopId, "simple", purchaseOrder.Receiver.Phone);
                purchaseOrder.Receiver.MobilePhone = ToolServer.Taobao.Security.GetSecurityDecryptStr(shopId, "phone", purchaseOrder.Receiver.MobilePhone);

                // Buyerphone prefers the landline and falls back to the mobile number.
                // Receivermobile further down uses the opposite order.
                order.Buyerphone = !string.IsNullOrEmpty(purchaseOrder.Receiver.Phone) ? purchaseOrder.Receiver.Phone : purchaseOrder.Receiver.MobilePhone;
            }

            // The null check sits in the loop condition, so a missing message list is skipped
            // without error. Buyer and distributor messages are each cut to 500 characters. If
            // several messages share a title, the last one wins. Messages with any other title are
            // ignored here but are still saved as Bill_orderMessage rows later.
            for (int ii = 0; purchaseOrder.OrderMessages != null && ii < purchaseOrder.OrderMessages.Count; ii++)
            {
                if (purchaseOrder.OrderMessages[ii].MessageTitle == "买家留言")
                {
                    if (purchaseOrder.OrderMessages[ii].MessageContent.Length > 500)
                    {
                        order.Buyermessage = purchaseOrder.OrderMessages[ii].MessageContent.Substring(0, 500);
                    }
                    else
                    {
                        order.Buyermessage = purchaseOrder.OrderMessages[ii].MessageContent;
                    }
                }
                else if (purchaseOrder.OrderMessages[ii].MessageTitle == "分销商留言")
                {
                    if (purchaseOrder.OrderMessages[ii].MessageContent.Length > 500)
                    {
                        order.PurchaseMessage = purchaseOrder.OrderMessages[ii].MessageContent.Substring(0, 500);
                    }
                    else
                    {
                        order.PurchaseMessage = purchaseOrder.OrderMessages[ii].MessageContent;
                    }
                }

            }
            // Buyername and Buyernick take the distributor user name, while the decrypted buyer
            // nick went only into Buyeraccount.
            order.Buyername = purchaseOrder.DistributorUsername;
            order.Buyernick = purchaseOrder.DistributorUsername;
            if (!string.IsNullOrEmpty(purchaseOrder.ConsignTime))
            {
                order.Deliverytime = DataConvert.ToDateTime(purchaseOrder.ConsignTime);
            }
            order.Detailurl = purchaseOrder.SnapshotUrl;
            // The discount is the gap between the total and what the distributor paid: a TotalFee
            // of 120.00 with a DistributorPayment of 100.00 gives 20.00. A payment above the total
            // gives a negative value.
            order.Discountfee = DataConvert.ToDecimal(purchaseOrder.TotalFee) - DataConvert.ToDecimal(purchaseOrder.DistributorPayment);

            order.Downloadtime = DateTime.Now;
            // Only the first feature is read. Its key, cut to 100 characters, becomes the invoice
            // name.
            if (purchaseOrder.Features != null && purchaseOrder.Features.Count > 0 && !string.IsNullOrEmpty(purchaseOrder.Features[0].AttrKey))
            {
                if (purchaseOrder.Features[0].AttrKey.Length > 100)
                {
                    order.Invoicename = purchaseOrder.Features[0].AttrKey.Substring(0, 100);
                }
                else
                {
                    order.Invoicename = purchaseOrder.Features[0].AttrKey;
                }
            }

            order.Logisticstype = 0;
            order.Modifytime = DateTime.Now;
            order.Ordercode = DataConvert.ToString(purchaseOrder.Id);


            // The remark and its flag are overwritten only when the API sends a non-empty memo or
            // a positive flag. Otherwise the values already stored on an updated order are kept.
            if (!string.IsNullOrEmpty(purchaseOrder.SupplierMemo))
            {
                order.Orderremark = purchaseOrder.SupplierMemo;
            }
            if (purchaseOrder.SupplierFlag > 0)
            {
                order.Orderremarkflag = DataConvert.ToInt(purchaseOrder.SupplierFlag);
            }

            order.Payacount = purchaseOrder.AlipayNo;
            order.Payacounttype = PayTypeConvert(purchaseOrder.PayType);
            order.Payment = DataConvert.ToDecimal(purchaseOrder.DistributorPayment);
            if (!string.IsNullOrEmpty(purchaseOrder.PayTime))
            {
                order.Paytime = DataConvert.ToDateTime(purchaseOrder.PayTime);
            }
            order.Postfee = DataConvert.ToDecimal(purchaseOrder.PostFee);

            // The deal type is chosen before the receiver address and district are overwritten,
            // and before Logisticsno is refreshed. So every comparison here is against the
            // previously stored values. The result is "1" only when a logistics number is already
            // stored and either the street address or the joined district differs from the
            // incoming one. When no logistics number is stored yet, every path gives "0".
            if (purchaseOrder.Receiver != null)
            {
                #region 发货处理类型

                //如果订单收货人地址为空
                if (order.Receiverstreetaddress == "")
                {

                    order.DealType = "0";

                }
                else if (purchaseOrder.Receiver.Address == order.Receiverstreetaddress)
                {

                    // State, city and district are joined without separators, which is the form
                    // Receiverdistrict gets when a district id was resolved. A stored value in the
                    // spaced form never equals it, so it counts as changed.
                    string p = purchaseOrder.Receiver.State + purchaseOrder.Receiver.City + purchaseOrder.Receiver.District;

                    if (p == order.Receiverdistrict)
                    {
                        order.DealType = "0";

                    }
                    else
                    {
                        if (string.IsNullOrEmpty(order.Logisticsno))
                        {
                            order.DealType = "0";
                        }
                        else
                        {
                            order.DealType = "1";
                        }

                    }
                }
                else
                {

                    if (string.IsNullOrEmpty(order.Logisticsno))
                    {
                        order.DealType = "0";
                    }
                    else
                    {
                        order.DealType = "1";

                    }

                }
                #endregion

                // The district id is found by listing the children of the city, or of the province
                // when the city is empty. It then tries an exact district-name match, then a name
                // that contains the district, and finally the first child. For example, the
                // district "西湖" has no exact match but is found inside "西湖区". When the list is
                // empty, the province's children are searched for the city name instead.
                IList<Sys_sysDistrict> list = null;

                if (string.IsNullOrEmpty(purchaseOrder.Receiver.City))
                {
                    list = ToolServer.BaseData.GetDistrictByParentName(1, purchaseOrder.Receiver.State);
                }
                else
                {
                    list = ToolServer.BaseData.GetDistrictByParentName(1, purchaseOrder.Receiver.City);
                }
                if (list != null && list.Count > 0)
                {
                    var d = (list as List<Sys_sysDistrict>).Find(p => p.District == purchaseOrder.Receiver.District);

                    // The contains search runs only when District is not null, because
                    // string.Contains throws on a null argument.
                    if (d == null && purchaseOrder.Receiver.District != null)
                    {
                        d = (list as List<Sys_sysDistrict>).Find(p => p.District.Contains(purchaseOrder.Receiver.District));
                    }

                    if (d != null)
                    {
                        order.Receiverdistrictid = d.Id;

                    }
                    else
                    {
                        // Falling back to the first child still gives the order an id inside the
                        // right city when the district name cannot be matched.
                        var dd = list[0];

                        if (dd != null)
                        {
                            order.Receiverdistrictid = dd.Id;
                        }

                    }


                }
                else
                {
                    // If no child of the province matches the city, Receiverdistrictid is not
                    // assigned here. An updated order then keeps its previously stored id, and a
                    // new order keeps its initial value.
                    list = ToolServer.BaseData.GetDistrictByParentName(1, purchaseOrder.Receiver.State);

                    if (list != null && list.Count > 0)
                    {
                        var ddd = (list as List<Sys_sysDistrict>).Find(p => p.District == purchaseOrder.Receiver.City);

                        if (ddd != null)
                        {
                            order.Receiverdistrictid = ddd.Id;
                        }
                    }
                }

                // The separator depends on whether an id was resolved. "浙江省", "杭州市" and "西湖区" give
                // "浙江省杭州市西湖区" when an id exists, and "浙江省 杭州市 西湖区" when none does.
                if (order.Receiverdistrictid > 0)
                {
                    order.Receiverdistrict = purchaseOrder.Receiver.State + purchaseOrder.Receiver.City + purchaseOrder.Receiver.District;
                }
                else
                {
                    order.Receiverdistrict = purchaseOrder.Receiver.State + " " + purchaseOrder.Receiver.City + " " + purchaseOrder.Receiver.District;
                }
                // Each of the two receiver phone fields falls back to the other number, so when
                // only one number is sent both fields hold it.
                order.Receivermobile = !string.IsNullOrEmpty(purchaseOrder.Receiver.MobilePhone) ? purchaseOrder.Receiver.MobilePhone : purchaseOrder.Receiver.Phone;
                order.Receivername = purchaseOrder.Receiver.Name;
                order.Receiverphone = !string.IsNullOrEmpty(purchaseOrder.Receiver.Phone) ? purchaseOrder.Receiver.Phone : purchaseOrder.Receiver.MobilePhone;

                if (!string.IsNullOrEmpty(purchaseOrder.Receiver.Address))
                {
                    if (purchaseOrder.Receiver.Address.Contains("\""))
                    {
                        order.Receiverstreetaddress = purchaseOrder.Receiver.Address.Replace('"', '“');
                    }
                    else
                    {
                        order.Receiverstreetaddress = purchaseOrder.Receiver.Address;

                    }
                }

                else
                {
                    order.Receiverstreetaddress = purchaseOrder.Receiver.Address;
                }
                order.Receiverzip = purchaseOrder.Receiver.Zip;
            }
            // The refund state is reset to -1 ("none") on every save. The line loop below sets it
            // from the first line that has a refund status.
            order.Refundstate = -1;
            order.Shippingtype = OrderShipWayConvert(purchaseOrder.Shipping);
            //根据当前项目的业务需求
            order.Shopid = shopId;
            // OrderStateConvert never returns 5. The line loop can still raise the state to 5 when
            // a line is refunding or refunded.
            order.State = OrderStateConvert(purchaseOrder.Status);
            order.Totalfee = DataConvert.ToDecimal(purchaseOrder.TotalFee);
            order.Tradecode = purchaseOrder.AlipayNo;
            // Tradetime is assigned only when PayTime parses to a date after DateTime.MinValue.
            // Otherwise it keeps its earlier value, and that value is what the order push formats
            // as the order time.
            if (!string.IsNullOrEmpty(purchaseOrder.PayTime) && DataConvert.ToDateTime(purchaseOrder.PayTime) > DateTime.MinValue)
            {
                order.Tradetime = DataConvert.ToDateTime(purchaseOrder.PayTime);
            }
            if (order.State == 3 && !string.IsNullOrEmpty(purchaseOrder.Modified) && DataConvert.ToDateTime(purchaseOrder.Modified) > DateTime.MinValue)
            {
                order.Receipttime = DataConvert.ToDateTime(purchaseOrder.EndTime);
            }

            if (!string.IsNullOrEmpty(purchaseOrder.EndTime) && DataConvert.ToDateTime(purchaseOrder.EndTime) > DateTime.MinValue)
            {
                order.EndTime = DataConvert.ToDateTime(purchaseOrder.EndTime);
            }
            order.FenxiaoId = purchaseOrder.FenxiaoId;
            order.TradeType = purchaseOrder.TradeType;
            order.DistributorFrom = purchaseOrder.DistributorFrom;
            order.TcOrderId = purchaseOrder.TcOrderId;
            order.BuyerPayment = DataConvert.ToDecimal(purchaseOrder.BuyerPayment);

            // The API company name is matched against the Value of each system ship company, and
            // the matching Name is stored. When a name is sent but nothing matches,
            // Logisticscompany becomes an empty string and no company id is looked up.
            string logisticsCompanyName = string.Empty;
            // 处理物流公司名字
            if (!string.IsNullOrEmpty(purchaseOrder.LogisticsCompanyName))
            {
                // 获取物流公司列表
                IList<Sys_sysShipCompany> listShipCompany = ToolServer.BaseData.GetSysShipCompanyInfo(1);//物流公司列表
                foreach (Sys_sysShipCompany shipCompany in listShipCompany)
                {
                    if (shipCompany.Value == purchaseOrder.LogisticsCompanyName)
                    {
                        logisticsCompanyName = shipCompany.Name;
                        break;
                    }
                }

                order.Logisticscompany = logisticsCompanyName;

            }
            // 处理物流单号
            if (!string.IsNullOrEmpty(purchaseOrder.LogisticsId))
            {
                // The logistics number is replaced only when the API sends one, so an existing
                // tracking number survives an empty value.
                order.Logisticsno = purchaseOrder.LogisticsId;
            }

            // 物流公司ID（转换）
            if (!string.IsNullOrEmpty(logisticsCompanyName))
            {
                // The company id is resolved from the system company name found above, not from
                // the raw API value.
                Sys_shipCompany sysCompany = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(1, logisticsCompanyName);
                if (sysCompany != null)
                {
                    order.Logisticscompanyid = sysCompany.Id;
                }

            }
            #endregion

            #region 订单商品详细信息保存
            // productInfo collects the line entities to save after the header. The four search
            // fields build comma-separated summaries that are copied onto the order header.
            IList<jalrero.CaiGouDan.DbEntity.Bill_orderProduct> productInfo = new List<jalrero.CaiGouDan.DbEntity.Bill_orderProduct>();

            // 用于保存订单中产品的名称或平台商家编码
            string productSearchName = string.Empty;
            string productSearchNameBySku = string.Empty;
            string productSearchOuterCode = string.Empty;
            int productSearchNum = 0;

            // A missing or empty sub-order list leaves productInfo empty. The header then gets
            // empty product summaries and a quantity of 0.
            if (purchaseOrder.SubPurchaseOrders != null && purchaseOrder.SubPurchaseOrders.Count > 0)
            {
                foreach (FenxiaoOrdersGetResponse.SubOrderDetailDomain subOrder in purchaseOrder.SubPurchaseOrders)
                {
                    jalrero.CaiGouDan.DbEntity.Bill_orderProduct p = null;

                    //如果交易关闭，并且原订单状态不是交易关闭的
                    if (subOrder.Status == "TRADE_CLOSED" && purchaseOrder.Status != "TRADE_CLOSED")
                    {
                        p = base.Session.GetFristEntityByWhere<Bill_orderProduct>(" productOnlineKey = {0} and fenxiaoId = {1} ", subOrder.ScItemId, subOrder.FenxiaoId.ToString());
                        if (p != null)
                        {
                            base.Session.DeleteByKey<Bill_orderProduct>(p);
                        }

                    }
                    else
                    {
                        // New line entities start with Id 0. In the update path a matching stored
                        // row supplies the Id so that UpdateByKey overwrites that row.
                        p = new jalrero.CaiGouDan.DbEntity.Bill_orderProduct();

                        // TcAdjustFee is divided by 100 before conversion. The other fee fields on
                        // the line are converted as the API gives them.
                        p.Adjustfee = DataConvert.ToDecimal(subOrder.TcAdjustFee / 100);
                        p.ChildOrderCode = DataConvert.ToString(subOrder.Id);
                        p.Modifytime = DateTime.Now;
                        p.Nums = DataConvert.ToInt(subOrder.Num);
                        // The merchant code prefers the SKU outer id and falls back to the item
                        // outer id. It is cut to 50 characters.
                        p.Outercode = !string.IsNullOrEmpty(subOrder.SkuOuterId) ? subOrder.SkuOuterId : subOrder.ItemOuterId;
                        if (!string.IsNullOrEmpty(p.Outercode) && p.Outercode.Length > 50)
                        {
                            p.Outercode = p.Outercode.Substring(0, 50);//商家编码不能大于50个
                        }
                        // A cached picture is assigned now. Otherwise the item id is queued once
                        // for the batch picture request, and the photo is filled in at save time
                        // from the cache.
                        if (dicItemIdAndUrl.ContainsKey(subOrder.ItemId))
                        {//取出商品的图片地址
                            p.Photo = dicItemIdAndUrl[subOrder.ItemId];

                        }
                        else if (!itemIdList.Contains(subOrder.ItemId.ToString()))
                        {
                            itemIdList.Add(subOrder.ItemId.ToString());
                        }
                        p.Price = DataConvert.ToDecimal(subOrder.Price);
                        p.Productname = subOrder.Title;
                        p.Productonlinekey = DataConvert.ToString(subOrder.ScItemId);
                        p.Productsellproperty = subOrder.SkuProperties;
                        // The product state and the refund state both come from the same line
                        // status string.
                        p.Productstate = OrderProductStateConvert(subOrder.Status);
                        p.Refundstate = RefundStateConvert(subOrder.Status);

                        // The order takes the refund state of the first line that has one, and
                        // later lines do not change it. For example, lines with no refund, then
                        // TRADE_REFUNDING (0), then TRADE_REFUNDED (2), leave the order at 0.
                        if (order.Refundstate == -1 && p.Refundstate != -1)
                        {
                            order.Refundstate = p.Refundstate;
                        }

                        // Any line that is refunding (0) or refunded (2) forces the order state to
                        // 5, replacing the converted order status.
                        if (order.State != 5)
                        {
                            if (p.Refundstate == 2 || p.Refundstate == 0)
                            {
                                order.State = 5;//退款订单状态
                            }
                        }

                        p.Skuonlinekey = !string.IsNullOrEmpty(DataConvert.ToString(subOrder.SkuId)) ? DataConvert.ToString(subOrder.SkuId) : DataConvert.ToString(subOrder.SkuOuterId);
                        p.Skuoutercode = DataConvert.ToString(subOrder.SkuOuterId);
                        if (!string.IsNullOrEmpty(p.Skuoutercode) && p.Skuoutercode.Length > 50)
                        {
                            p.Skuoutercode = p.Skuoutercode.Substring(0, 50);//商家编码不能大于50个
                        }
                        p.Totalprice = DataConvert.ToDecimal(subOrder.TotalFee);
                        p.FenxiaoId = subOrder.FenxiaoId;
                        p.TcOrderId = subOrder.TcOrderId;
                        p.ItemId = subOrder.ItemId;
                        p.Order200Status = Order200Status(subOrder.Order200Status);
                        p.AuctionPrice = DataConvert.ToDecimal(subOrder.AuctionPrice);
                        p.TcPreferentialType = subOrder.TcPreferentialType;
                        p.OldSkuProperties = subOrder.OldSkuProperties;
                        p.SnapshotUrl = subOrder.SnapshotUrl;
                        p.RefundFee = DataConvert.ToDecimal(subOrder.RefundFee);
                        p.TcDiscountFee = DataConvert.ToDecimal(subOrder.TcDiscountFee);
                        p.DiscountFee = DataConvert.ToDecimal(subOrder.DiscountFee);
                        p.PromotionType = DataConvert.ToInt(subOrder.PromotionType);
                        p.TotalFee = DataConvert.ToDecimal(subOrder.TotalFee);
                        p.BuyerPayment = DataConvert.ToDecimal(subOrder.BuyerPayment);
                        p.BillFee = DataConvert.ToDecimal(subOrder.BillFee);

                        // 如果宝贝id大于0
                        if (p.ItemId > 0)
                        {
                            string sqlWhere = string.Empty;
                            sqlWhere = "shortTitle is not null and itemid={0}";

                            // A short title set on any stored row with the same item id is copied
                            // onto the new line, so short titles carry over to later downloads of
                            // the same item.
                            Bill_orderProduct storedProduct = base.Session.GetFristEntityByWhere<Bill_orderProduct>(sqlWhere, p.ItemId);
                            if (storedProduct != null)
                            {
                                p.Shorttitle = storedProduct.Shorttitle;
                            }
                        }

                        productInfo.Add(p);

                        // The 400-character limit is checked before appending, so the last name
                        // can push the text past it. For example, at 390 characters a 50-character
                        // name is still added, giving 441.
                        if (productSearchName.Length < 400)
                        {
                            productSearchName = productSearchName + p.Productname + ",";
                        }

                        // Merchant codes and SKU properties are appended without a limit. The code
                        // summary is cut to 90 characters when it is copied to the header.
                        productSearchOuterCode = productSearchOuterCode + p.Outercode + ",";
                        productSearchNum = productSearchNum + p.Nums;

                        productSearchNameBySku = productSearchNameBySku + p.Productsellproperty + ",";
                    }
                }
            }
            #endregion

            #region 订单基本信息保存

            // All uncached item ids are sent in one request, joined by commas, asking only for
            // pictures and pid. Any exception is logged and swallowed, so the order is still
            // saved, just without those photos.
            if (itemIdList.Count > 0)
            {
                string pids = string.Join(",", itemIdList.ToArray());
                FenxiaoProductsGetRequest prodRequest = new FenxiaoProductsGetRequest();
                prodRequest.Fields = "pictures,pid";
                prodRequest.Pids = pids;
                try
                {
                    FenxiaoProductsGetResponse prodRes = ToolServer.Taobao.Fenxiao.GetFenxiaoProducts(prodRequest, shopId);
                    if (prodRes != null)
                    {
                        string imgUrl = string.Empty;
                        // 取出返回的图片信息
                        foreach (FenxiaoProductsGetResponse.FenxiaoProductDomain fxProduct in prodRes.Products)
                        {
                            // Only the first picture is kept: "a.jpg,b.jpg" gives "a.jpg". IndexOf
                            // must be greater than 0, so a list that starts with a comma is stored
                            // whole.
                            if (fxProduct.Pictures.IndexOf(",") > 0)
                            {
                                string[] pictureArr = fxProduct.Pictures.Split(',');
                                imgUrl = pictureArr[0];
                            }
                            else
                            {
                                imgUrl = fxProduct.Pictures;
                            }
                            // The cache is keyed by pid, and the first URL stored for a pid is
                            // never replaced. At save time lines find their picture by ItemId.
                            if (!dicItemIdAndUrl.ContainsKey(fxProduct.Pid))
                            {
                                dicItemIdAndUrl.Add(fxProduct.Pid, imgUrl);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                }
            }
            {
                // 取得订单中商品的所有名称的搜索信息
                order.Productname = productSearchName.Trim(',').IndexOf(',') > 0 ? "【多件】" + productSearchName.Trim(',') : productSearchName;

                // Merchant codes are cut to 90 characters before the commas are trimmed. A
                // 95-character summary keeps its first 90 characters, with any leading or trailing
                // commas removed.
                if (productSearchOuterCode.Length >= 90)
                {
                    order.Outercode = productSearchOuterCode.Substring(0, 90).Trim(',');
                }
                else
                {
                    order.Outercode = productSearchOuterCode.Trim(',');
                }

                // The header quantity is the sum of the kept lines' quantities. Lines deleted as
                // closed are not counted.
                order.Nums = productSearchNum;

                // The SKU summary is written only when it is non-empty, so an order with no lines
                // keeps its stored value.
                if (!string.IsNullOrEmpty(productSearchNameBySku))
                {
                    order.ProductSellPropertys = productSearchNameBySku.Trim(',');
                }

                // 写入留言信息
                IList<Bill_orderMessage> msg = new List<Bill_orderMessage>();
                // Every message is copied whatever its title, including the buyer and distributor
                // messages already stored on the header.
                if (purchaseOrder.OrderMessages != null && purchaseOrder.OrderMessages.Count > 0)
                {
                    foreach (FenxiaoOrdersGetResponse.OrderMessagesDomain m in purchaseOrder.OrderMessages)
                    {
                        Bill_orderMessage m1 = new Bill_orderMessage();
                        m1.MessageTitle = m.MessageTitle;
                        m1.MessageTime = DataConvert.ToDateTime(m.MessageTime);
                        m1.MessageContent = m.MessageContent;
                        m1.PicUrl = m.PicUrl;
                        msg.Add(m1);
                    }
                }

                int orderId = 0;
                string ordercode = string.Empty;
                // Order.Id is set only when the initial lookup found a stored order, so this test
                // picks update versus insert.
                if (order.Id > 0)
                {
                    // The header is updated first. Each line is then matched to a stored row by
                    // this order's id and the line's FenxiaoId, and a match reuses that row's Id.
                    base.Session.UpdateByKey<jalrero.CaiGouDan.DbEntity.Bill_order>(order);
                    orderId = order.Id;
                    ordercode = order.Ordercode;
                    foreach (jalrero.CaiGouDan.DbEntity.Bill_orderProduct op in productInfo)
                    {

                        Bill_orderProduct storedProduct = null;
                        storedProduct = base.Session.GetFristEntityByWhere<jalrero.CaiGouDan.DbEntity.Bill_orderProduct>("bill_order_id = {0} and fenxiaoid = {1}", orderId, op.FenxiaoId);
                        if (storedProduct != null)
                        {
                            op.Id = storedProduct.Id;
                            //判断取出商品的图片
                            if (dicItemIdAndUrl.ContainsKey(op.ItemId))
                            {
                                op.Photo = dicItemIdAndUrl[op.ItemId];
                            }
                            // With isCover false, a non-empty SKU property already stored wins
                            // over the API value. With isCover true, the API value overwrites it.
                            // The header summary was already built from API values either way.
                            if (!string.IsNullOrEmpty(storedProduct.Productsellproperty) && !isCover)
                            {
                                op.Productsellproperty = storedProduct.Productsellproperty;
                            }
                            base.Session.UpdateByKey<jalrero.CaiGouDan.DbEntity.Bill_orderProduct>(op);
                        }
                        else
                        {
                            // A line with no stored match is inserted and linked to the order
                            // through its id and code.
                            op.Bill_order_id = orderId;
                            op.Ordercode = ordercode;

                            //判断取出商品的图片
                            if (dicItemIdAndUrl.ContainsKey(op.ItemId))
                            {
                                op.Photo = dicItemIdAndUrl[op.ItemId];
                            }

                            base.Session.Insert<jalrero.CaiGouDan.DbEntity.Bill_orderProduct>(op);

                        }
                    }
                    // Stored messages are deleted and rewritten only when the API returned at
                    // least one. An empty message list leaves the old rows untouched.
                    if (msg.Count > 0)
                    {
                        base.Session.DeleteByWhere<Bill_orderMessage>("orderId ={0}", orderId);
                        foreach (Bill_orderMessage m in msg)
                        {
                            m.OrderId = orderId;
                            m.OrderCode = ordercode;
                            base.Session.Insert<Bill_orderMessage>(m);
                        }
                    }
                }
                else
                {
                    // Lines and messages take the order id read from order.Id right after the
                    // insert.
                    base.Session.Insert<jalrero.CaiGouDan.DbEntity.Bill_order>(order);
                    orderId = order.Id;
                    ordercode = order.Ordercode;
                    foreach (jalrero.CaiGouDan.DbEntity.Bill_orderProduct op in productInfo)
                    {
                        //判断取出商品的图片
                        if (dicItemIdAndUrl.ContainsKey(op.ItemId))
                        {
                            op.Photo = dicItemIdAndUrl[op.ItemId];
                        }

                        op.Bill_order_id = orderId;
                        op.Ordercode = ordercode;

                        base.Session.Insert<jalrero.CaiGouDan.DbEntity.Bill_orderProduct>(op);
                    }
                    if (msg.Count > 0)
                    {
                        foreach (Bill_orderMessage m in msg)
                        {
                            m.OrderId = orderId;
                            m.OrderCode = ordercode;
                            base.Session.Insert<Bill_orderMessage>(m);
                        }
                    }

                    // 订单信息推送
                    try
                    {
                        // Only newly inserted orders are pushed. The source system number is 11.
                        // The phone sent is Receiverphone unless it is an empty string, in which
                        // case Receivermobile is sent. Any failure is logged and does not undo the
                        // saved rows.
                        Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                        string shopName = "";
                        if (shop != null)
                        {
                            shopName = shop.Name;
                        }
                        PushOrder(11, shopName, purchaseOrder.Receiver.State, purchaseOrder.Receiver.City, purchaseOrder.Receiver.District, order.Receiverdistrict,
                        order.Receiverstreetaddress, order.Receiverphone == "" ? order.Receivermobile : order.Receiverphone, order.Receivername, order.Productname, order.Totalfee, order.Nums, order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    catch (Exception eee)
                    {
                        Log.WriteLog(eee);
                    }
                }
            }
            #endregion

        }
        #endregion

        #region 保存交易订单基本信息(询价单)
        /// <summary>
        /// Saves a dealer (inquiry) order in the same steps as the fenxiao overload, with these
        /// differences: the order is keyed by orderCode, receiver fields are not decrypted, no
        /// messages or deal type are written, closed lines are not deleted, stored lines are
        /// matched by productOnlineKey, TradeType is fixed to "DEALER", and delivery, receipt and
        /// end times all come from ModifiedTime depending on the state.
        /// </summary>
        public void SaveOrderDetail(Top.Api.Domain.DealerOrder dealerOrder, int shopId, bool isCover)
        {
            // 用于存放从接口反馈回来的商品款式图片的ID
            List<string> itemIdList = new List<string>();

            #region 订单封装
            // The lookup key is the dealer order id stored as orderCode, and the same value is
            // later written to Ordercode.
            jalrero.CaiGouDan.DbEntity.Bill_order order = base.Session.GetFristEntityByWhere<jalrero.CaiGouDan.DbEntity.Bill_order>("orderCode= {0}", DataConvert.ToString(dealerOrder.DealerOrderId));

            if (order == null)
            {

                order = new jalrero.CaiGouDan.DbEntity.Bill_order();

                order.Isdelete = 0;
            }
            else
            {
                order.Id = order.Id;
            }

            order.ArriveDays = 3;
            order.Billtype = 0;


            if (dealerOrder.Receiver != null)
            {

                if (!string.IsNullOrEmpty(dealerOrder.Receiver.Address))
                {
                    if (dealerOrder.Receiver.Address.Contains("\""))
                    {
                        order.Buyeraddress = dealerOrder.Receiver.Address.Replace('"', '“');
                    }
                    else
                    {
                        order.Buyeraddress = dealerOrder.Receiver.Address;
                    }
                }

                else
                {
                    order.Buyeraddress = dealerOrder.Receiver.Address;
                }

                // Both the IM account and the buyer account take the receiver name as sent.
                order.Buyerimaccount = dealerOrder.Receiver.Name;
                order.Buyerimtype = 0;


                order.Buyerphone = !string.IsNullOrEmpty(dealerOrder.Receiver.Phone) ? dealerOrder.Receiver.Phone : dealerOrder.Receiver.MobilePhone;
                order.Buyeraccount = dealerOrder.Receiver.Name;
            }


            //卖家留言
            if (dealerOrder.SupplierMemo != null)
            {
                // The supplier memo fills Buyermessage, cut to 500 characters. It is also copied
                // uncut to Orderremark further down.
                if (dealerOrder.SupplierMemo.Length > 500)
                {
                    order.Buyermessage = dealerOrder.SupplierMemo.Substring(0, 500);
                }
                else
                {
                    order.Buyermessage = dealerOrder.SupplierMemo;
                }
            }

            order.Buyername = dealerOrder.ApplierNick;
            order.Buyernick = dealerOrder.ApplierNick;

            order.Downloadtime = DateTime.Now;
            order.Logisticstype = 0;
            order.Modifytime = DateTime.Now;
            order.Ordercode = DataConvert.ToString(dealerOrder.DealerOrderId);


            if (!string.IsNullOrEmpty(dealerOrder.SupplierMemo))
            {
                order.Orderremark = dealerOrder.SupplierMemo;
            }
            if (dealerOrder.SupplierMemoFlag > 0)
            {
                order.Orderremarkflag = DataConvert.ToInt(dealerOrder.SupplierMemoFlag);
            }

            order.Payacount = dealerOrder.AlipayNo;
            // The pay type is converted only when present. Otherwise Payacounttype keeps its
            // stored or initial value.
            if (!string.IsNullOrEmpty(dealerOrder.PayType))
            {
                order.Payacounttype = PayTypeConvert(dealerOrder.PayType);
            }
            // Payment, Totalfee and BuyerPayment all come from TotalPrice, and no discount is
            // computed for dealer orders.
            order.Payment = DataConvert.ToDecimal(dealerOrder.TotalPrice);
            if (!string.IsNullOrEmpty(dealerOrder.PayTime))
            {
                order.Paytime = DataConvert.ToDateTime(dealerOrder.PayTime);
            }
            order.Postfee = DataConvert.ToDecimal(dealerOrder.LogisticsFee);


            // Unlike the fenxiao overload, the lookup always starts from the city name even when
            // it is empty. Only an empty result falls back to searching the province's children by
            // city name.
            if (dealerOrder.Receiver != null)
            {
                //根据区域名字获取对应的区域信息
                IList<Sys_sysDistrict> list = ToolServer.BaseData.GetDistrictByParentName(1, dealerOrder.Receiver.City);
                if (list != null && list.Count > 0)
                {
                    var d = (list as List<Sys_sysDistrict>).Find(p => p.District == dealerOrder.Receiver.District);

                    if (d == null && dealerOrder.Receiver.District != null)
                    {
                        d = (list as List<Sys_sysDistrict>).Find(p => p.District.Contains(dealerOrder.Receiver.District));
                    }

                    if (d != null)
                    {
                        order.Receiverdistrictid = d.Id;

                    }
                    else
                    {
                        var dd = list[0];

                        if (dd != null)
                        {
                            order.Receiverdistrictid = dd.Id;
                        }

                    }


                }
                else
                {

                    list = ToolServer.BaseData.GetDistrictByParentName(1, dealerOrder.Receiver.State);

                    if (list != null && list.Count > 0)
                    {
                        var ddd = (list as List<Sys_sysDistrict>).Find(p => p.District == dealerOrder.Receiver.City);

                        if (ddd != null)
                        {
                            order.Receiverdistrictid = ddd.Id;
                        }
                    }
                }

                if (order.Receiverdistrictid > 0)
                {
                    order.Receiverdistrict = dealerOrder.Receiver.State + dealerOrder.Receiver.City + dealerOrder.Receiver.District;
                }
                else
                {
                    order.Receiverdistrict = dealerOrder.Receiver.State + " " + dealerOrder.Receiver.City + " " + dealerOrder.Receiver.District;
                }

                order.Receivermobile = !string.IsNullOrEmpty(dealerOrder.Receiver.MobilePhone) ? dealerOrder.Receiver.MobilePhone : dealerOrder.Receiver.Phone;
                order.Receivername = dealerOrder.Receiver.Name;
                order.Receiverphone = !string.IsNullOrEmpty(dealerOrder.Receiver.Phone) ? dealerOrder.Receiver.Phone : dealerOrder.Receiver.MobilePhone;

                if (!string.IsNullOrEmpty(dealerOrder.Receiver.Address))
                {
                    if (dealerOrder.Receiver.Address.Contains("\""))
                    {
                        order.Receiverstreetaddress = dealerOrder.Receiver.Address.Replace('"', '“');
                    }
                    else
                    {
                        order.Receiverstreetaddress = dealerOrder.Receiver.Address;

                    }
                }

                else
                {
                    order.Receiverstreetaddress = dealerOrder.Receiver.Address;
                }

                order.Receiverzip = dealerOrder.Receiver.Zip;
            }
            order.Refundstate = -1;
            order.Shippingtype = OrderShipWayConvert(dealerOrder.LogisticsType);
            //当前项目特别需求
            order.Shopid = shopId;
            order.State = OrderStateConvert(dealerOrder.OrderStatus);
            order.Totalfee = DataConvert.ToDecimal(dealerOrder.TotalPrice);
            order.Tradecode = dealerOrder.AlipayNo;
            if (!string.IsNullOrEmpty(dealerOrder.PayTime) && DataConvert.ToDateTime(dealerOrder.PayTime) > DateTime.MinValue)
            {
                order.Tradetime = DataConvert.ToDateTime(dealerOrder.PayTime);
            }
            // ModifiedTime becomes the receipt time for state 3 (finished), the end time for state
            // 4 (closed) and the delivery time for state 2 (awaiting receipt). Each is set only
            // when ModifiedTime parses to a date after DateTime.MinValue.
            if (order.State == 3 && !string.IsNullOrEmpty(dealerOrder.ModifiedTime) && DataConvert.ToDateTime(dealerOrder.ModifiedTime) > DateTime.MinValue)
            {
                // 接口里会写入订单最后一次的修改时间
                order.Receipttime = DataConvert.ToDateTime(dealerOrder.ModifiedTime);
            }

            if (order.State == 4 && !string.IsNullOrEmpty(dealerOrder.ModifiedTime) && DataConvert.ToDateTime(dealerOrder.ModifiedTime) > DateTime.MinValue)
            {
                order.EndTime = DataConvert.ToDateTime(dealerOrder.ModifiedTime);
            }
            if (order.State == 2 && !string.IsNullOrEmpty(dealerOrder.ModifiedTime) && DataConvert.ToDateTime(dealerOrder.ModifiedTime) > DateTime.MinValue)
            {
                order.Deliverytime = DataConvert.ToDateTime(dealerOrder.ModifiedTime);
            }
            // The fixed "DEALER" trade type marks rows saved by this overload.
            order.TradeType = "DEALER";
            order.BuyerPayment = DataConvert.ToDecimal(dealerOrder.TotalPrice);
            #endregion

            #region 订单商品详细信息保存
            IList<jalrero.CaiGouDan.DbEntity.Bill_orderProduct> productInfo = new List<jalrero.CaiGouDan.DbEntity.Bill_orderProduct>();

            // 用于保存订单中产品的名称或平台商家编码
            string productSearchName = string.Empty;
            string productSearchNameBySku = string.Empty;
            string productSearchOuterCode = string.Empty;
            int productSearchNum = 0;
            if (dealerOrder.DealerOrderDetails != null && dealerOrder.DealerOrderDetails.Count > 0)
            {
                // The order's fenxiao id is taken from the first detail line. Line rows never get
                // a fenxiao id here, so existing lines are matched on update by their online key.
                order.FenxiaoId = dealerOrder.DealerOrderDetails[0].DealerOrderId;
                foreach (Top.Api.Domain.DealerOrderDetail subOrder in dealerOrder.DealerOrderDetails)
                {
                    jalrero.CaiGouDan.DbEntity.Bill_orderProduct p = null;

                    p = new jalrero.CaiGouDan.DbEntity.Bill_orderProduct();

                    // The adjustment is the original price minus the final price: 50.00 and 45.00
                    // give 5.00.
                    p.Adjustfee = DataConvert.ToDecimal(subOrder.OriginalPrice) - DataConvert.ToDecimal(subOrder.FinalPrice);
                    p.ChildOrderCode = DataConvert.ToString(subOrder.DealerDetailId);
                    p.Modifytime = DateTime.Now;
                    p.Nums = DataConvert.ToInt(subOrder.Quantity);
                    p.Outercode = subOrder.SkuNumber;
                    if (!string.IsNullOrEmpty(p.Outercode) && p.Outercode.Length > 50)
                    {
                        p.Outercode = p.Outercode.Substring(0, 50);//商家编码不能大于50个
                    }

                    // Dealer lines are cached and queued by ProductId. The batch picture request
                    // and the save step then match that id against pid.
                    if (dicItemIdAndUrl.ContainsKey(subOrder.ProductId))
                    {//取出商品的图片地址
                        p.Photo = dicItemIdAndUrl[subOrder.ProductId];

                    }
                    else if (!itemIdList.Contains(subOrder.ProductId.ToString()))
                    {//如果商品不存在则加入列表
                        itemIdList.Add(subOrder.ProductId.ToString());

                    }

                    p.Price = DataConvert.ToDecimal(subOrder.FinalPrice);
                    p.Productname = subOrder.ProductTitle;
                    p.Productonlinekey = DataConvert.ToString(subOrder.DealerDetailId);//使用订货单Id作为productonlinekey
                    p.Productsellproperty = subOrder.SkuSpec;//sku规格

                    // The short title is copied from a stored row with the same productOnlineKey,
                    // which here is the dealer detail id. A carried title can therefore only come
                    // from an earlier save of that same detail line.
                    if (!string.IsNullOrEmpty(p.Productonlinekey))
                    {
                        string sqlWhere = string.Empty;
                        sqlWhere = "shortTitle is not null and productOnlineKey={0}";

                        Bill_orderProduct storedProduct = base.Session.GetFristEntityByWhere<Bill_orderProduct>(sqlWhere, p.Productonlinekey);
                        if (storedProduct != null)
                        {
                            p.Shorttitle = storedProduct.Shorttitle;
                        }

                    }

                    p.Skuonlinekey = DataConvert.ToString(subOrder.SkuId);
                    p.Totalprice = DataConvert.ToDecimal(subOrder.PriceCount);//PriceCount是成交价
                    // TcOrderId also holds the dealer detail id, the same value as ChildOrderCode
                    // and Productonlinekey.
                    p.TcOrderId = subOrder.DealerDetailId;
                    p.ItemId = subOrder.ProductId;
                    p.OldSkuProperties = subOrder.SkuSpec;
                    p.SnapshotUrl = subOrder.SnapshotUrl;
                    p.BuyerPayment = DataConvert.ToDecimal(subOrder.PriceCount);

                    productInfo.Add(p);

                    if (productSearchName.Length < 400)
                    {
                        productSearchName = productSearchName + p.Productname + ",";
                    }

                    productSearchOuterCode = productSearchOuterCode + p.Outercode + ",";
                    productSearchNum = productSearchNum + p.Nums;

                    productSearchNameBySku = productSearchNameBySku + p.Productsellproperty + ",";

                }
            }
            #endregion

            #region 订单基本信息保存
            //判断取得的订单图片地址
            if (itemIdList.Count > 0)
            {
                string pids = string.Join(",", itemIdList.ToArray());
                FenxiaoProductsGetRequest prodRequest = new FenxiaoProductsGetRequest();
                prodRequest.Fields = "pictures,pid";
                prodRequest.Pids = pids;
                try
                {
                    FenxiaoProductsGetResponse prodRes = ToolServer.Taobao.Fenxiao.GetFenxiaoProducts(prodRequest, shopId);
                    if (prodRes != null)
                    {
                        string imgUrl = string.Empty;
                        foreach (FenxiaoProductsGetResponse.FenxiaoProductDomain fxProduct in prodRes.Products)
                        {
                            if (fxProduct.Pictures.IndexOf(",") > 0)
                            {
                                string[] pictureArr = fxProduct.Pictures.Split(',');
                                imgUrl = pictureArr[0];
                            }
                            else
                            {
                                imgUrl = fxProduct.Pictures;
                            }
                            if (!dicItemIdAndUrl.ContainsKey(fxProduct.Pid))
                            {
                                dicItemIdAndUrl.Add(fxProduct.Pid, imgUrl);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                }
            }
            {
                // 取得订单中商品的所有名称的搜索信息
                order.Productname = productSearchName.Trim(',').IndexOf(',') > 0 ? "【多件】" + productSearchName.Trim(',') : productSearchName;

                if (productSearchOuterCode.Length >= 90)
                {
                    order.Outercode = productSearchOuterCode.Substring(0, 90).Trim(',');
                }
                else
                {
                    order.Outercode = productSearchOuterCode.Trim(',');
                }

                order.Nums = productSearchNum;

                if (!string.IsNullOrEmpty(productSearchNameBySku))
                {
                    order.ProductSellPropertys = productSearchNameBySku.Trim(',');
                }

                int orderId = 0;
                string ordercode = string.Empty;
                if (order.Id > 0)
                {
                    base.Session.UpdateByKey<jalrero.CaiGouDan.DbEntity.Bill_order>(order);
                    orderId = order.Id;
                    ordercode = order.Ordercode;
                    foreach (jalrero.CaiGouDan.DbEntity.Bill_orderProduct op in productInfo)
                    {

                        Bill_orderProduct storedProduct = null;
                        // Stored lines are matched by this order's id and the dealer detail id
                        // kept in productOnlineKey.
                        storedProduct = base.Session.GetFristEntityByWhere<jalrero.CaiGouDan.DbEntity.Bill_orderProduct>("bill_order_id = {0} and productOnlineKey = {1}", orderId, op.Productonlinekey);
                        if (storedProduct != null)
                        {
                            op.Id = storedProduct.Id;
                            //判断取出商品的图片
                            if (dicItemIdAndUrl.ContainsKey(op.ItemId))
                            {
                                op.Photo = dicItemIdAndUrl[op.ItemId];
                            }
                            if (!string.IsNullOrEmpty(storedProduct.Productsellproperty) && !isCover)
                            {
                                op.Productsellproperty = storedProduct.Productsellproperty;
                            }
                            base.Session.UpdateByKey<jalrero.CaiGouDan.DbEntity.Bill_orderProduct>(op);

                        }
                        else
                        {
                            op.Bill_order_id = orderId;
                            op.Ordercode = ordercode;
                            //判断取出商品的图片
                            if (dicItemIdAndUrl.ContainsKey(op.ItemId))
                            {
                                op.Photo = dicItemIdAndUrl[op.ItemId];
                            }
                            base.Session.Insert<jalrero.CaiGouDan.DbEntity.Bill_orderProduct>(op);

                        }
                    }
                }
                else
                {
                    // New dealer orders are inserted with their lines and pushed. No message rows
                    // are written for them.
                    base.Session.Insert<jalrero.CaiGouDan.DbEntity.Bill_order>(order);
                    orderId = order.Id;
                    ordercode = order.Ordercode;
                    foreach (jalrero.CaiGouDan.DbEntity.Bill_orderProduct op in productInfo)
                    {
                        //判断取出商品的图片
                        if (dicItemIdAndUrl.ContainsKey(op.ItemId))
                        {
                            op.Photo = dicItemIdAndUrl[op.ItemId];
                        }
                        op.Bill_order_id = orderId;
                        op.Ordercode = ordercode;

                        base.Session.Insert<jalrero.CaiGouDan.DbEntity.Bill_orderProduct>(op);
                    }

                    // 订单信息推送
                    try
                    {
                        Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                        string shopName = "";
                        if (shop != null)
                        {
                            shopName = shop.Name;
                        }
                        PushOrder(11, shopName, dealerOrder.Receiver.State, dealerOrder.Receiver.City, dealerOrder.Receiver.District, order.Receiverdistrict,
                        order.Receiverstreetaddress, order.Receiverphone == "" ? order.Receivermobile : order.Receiverphone, order.Receivername, order.Productname, order.Totalfee, order.Nums, order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    catch (Exception eee)
                    {
                        Log.WriteLog(eee);
                    }
                }
            }
            #endregion

        }
        #endregion


        #region 全链路回传-物流打印回传
        /// <summary>
        /// 全链路物流打印回传
        /// </summary>
        /// <param name="dicOrder"></param>
        public void DownloadResponse(object dicOrder)
        {
            // The argument must be a Dictionary<string, string> mapping shop id text to the order
            // trade id. With several entries, only the last enumerated pair is used. A
            // non-dictionary argument or a non-numeric key raises an exception that is caught and
            // logged.
            try
            {
                int shopId = 0;
                string orderCode = string.Empty;
                Dictionary<string, string> dic = dicOrder as Dictionary<string, string>;
                foreach (string key in dic.Keys)
                {
                    shopId = Convert.ToInt32(key);
                    orderCode = dic[key].ToString();//为订单交易Id
                }

                Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                //处理已下载
                TmcMessageProduceRequest req = new TmcMessageProduceRequest();
                // Two trade-trace statuses are sent in order: X_TO_SYSTEM, then X_SERVICE_AUDITED,
                // each stamped with the current TaobaoTime. The tid is written without quotes, so
                // orderCode must be numeric text for the content to be valid JSON.
                req.Topic = "taobao_jds_TradeTrace";
                req.Content = "{\"tid\":" + orderCode +
                    ",\"seller_nick\":\"" + shop.Username +
                    "\",\"status\":\"X_TO_SYSTEM\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime + "\"}";
                TmcMessageProduceResponse response = ToolServer.Taobao.Tmc.MessageProduce(req, shopId);
                // A response with IsSuccess false is retried once, and the error is logged only if
                // the retry also fails. A null first response is logged as a call failure and not
                // retried.
                if (response != null && !response.IsSuccess)
                {
                    //如果回传失败则尝试重试一次，不成功记录日志
                    response = ToolServer.Taobao.Tmc.MessageProduce(req, shopId);
                    if (response != null && !response.IsSuccess)
                    {
                        Log.WriteLog("订单全链路回传失败" + response.ErrMsg);
                    }
                }
                else if (response == null)
                {
                    Log.WriteLog("订单全链路调用失败");
                }



                //通过审单
                req.Content = "{\"tid\":" + orderCode + ",\"seller_nick\":\"" + shop.Username + "\",\"status\":\"X_SERVICE_AUDITED\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime + "\"}";
                // The same request object is reused with new content. The audit status is sent
                // whether or not the first message succeeded.
                response = ToolServer.Taobao.Tmc.MessageProduce(req, shopId);
                if (response != null && !response.IsSuccess)
                {
                    //如果回传失败则尝试重试一次，不成功记录日志
                    response = ToolServer.Taobao.Tmc.MessageProduce(req, shopId);
                    if (response != null && !response.IsSuccess)
                    {
                        Log.WriteLog("订单全链路回传失败" + response.ErrMsg);
                    }
                }
                else if (response == null)
                {
                    Log.WriteLog("订单全链路调用失败");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
            finally
            {
                // Runs after both sends, or after any exception, and aborts the thread held in the
                // field when it is set.
                if (thread != null)
                {
                    thread.Abort();
                }
            }
        }
        #endregion

        #region 根据名称获取物流公司编码

        /// <summary>
        /// 根据名称获取物流公司编码
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private int GetLogisticsCompanyid(string name)
        {

            // Returns the id of the first company whose name contains the given text. For example,
            // "中通" matches "中通快递". If none contains it, the id of the company named "其他" is
            // returned. It returns 0 when that is also missing or the list is empty.
            IList<Sys_shipCompany> listShipCompany = ToolServer.BaseData.GetShipCompanyList();//物流公司列表
            if (listShipCompany != null && listShipCompany.Count > 0)
            {
                List<Sys_shipCompany> spp = listShipCompany as List<Sys_shipCompany>;
                List<Sys_shipCompany> l = spp.FindAll(p => p.Name.Contains(name));
                if (l != null && l.Count > 0)
                {
                    return l[0].Id;
                }
                else
                {
                    Sys_shipCompany ss = (listShipCompany as List<Sys_shipCompany>).Find(p => p.Name == "其他");
                    if (ss != null)
                    {
                        return ss.Id;
                    }

                }
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// 工具ID
        /// </summary>
        public string ToolCode
        {
            get
            {
                // Only an empty string triggers the default. After ToolCode is set to null the
                // getter returns null, because null does not equal string.Empty.
                if (_toolCode == string.Empty)
                {
                    _toolCode = "OrderPrint";
                }

                return _toolCode;
            }
            set
            {
                _toolCode = value;
            }
        }

        #region 转换接口参数
        /// <summary>
        /// status转换
        /// </summary>
        /// <param name="order200Status"></param>
        /// <returns></returns>
        private int Order200Status(string order200Status)
        {
            // A null or unknown status reaches the default and returns 0, the same code as
            // WAIT_SELLER_SEND_GOODS.
            switch (order200Status)
            {   /// <summary>
                /// 等待卖家发货
                /// </summary>
                case "WAIT_SELLER_SEND_GOODS":
                    return 0;
                /// <summary>
                /// 等待买家确认收货
                /// </summary>
                case "WAIT_BUYER_CONFIRM_GOODS":
                    return 1;
                /// <summary>
                /// 关闭
                /// </summary>
                case "TRADE_CLOSED":
                    return 2;
                /// <summary>
                /// 退款
                /// </summary>
                case "TRADE_REFUNDING":
                    return 3;
                /// <summary>
                /// 完成
                /// </summary>
                case "TRADE_FINISHED":
                    return 4;
                /// <summary>
                /// 拍下减库存付款 超时未付款关闭
                /// </summary>
                case "TRADE_CLOSED_BY_TAOBAO":
                    return 5;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// 付款方式转换
        /// </summary>
        /// <param name="payType"></param>
        /// <returns></returns>
        private int PayTypeConvert(string payType)
        {
            // Input is trimmed before matching. Unknown pay types return 0, the same code as
            // ALIPAY_SURETY.
            switch (payType.Trim())
            {
                /// <summary>
                /// 订单确认 ALIPAY_SURETY 担保交易
                /// </summary>
                case "ALIPAY_SURETY":
                    return 0;
                /// <summary>
                /// 订单确认  ALIPAY_CHAIN 中间账户
                /// </summary>
                case "ALIPAY_CHAIN":
                    return 1;
                /// <summary>
                /// 订单确认 TRANSFER 银行转账
                /// </summary>
                case "TRANSFER":
                    return 2;
                /// <summary>
                /// PREPAY 神州行/易充
                /// </summary>
                case "PREPAY":
                    return 3;
                /// <summary>
                ///IMMEDIATELY 即时到账
                /// </summary>
                case "IMMEDIATELY":
                    return 4;
                /// <summary>
                /// CASHGOODS 货到付款
                /// </summary>
                case "CASHGOODS":
                    return 5;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// 评价状态换
        /// </summary>
        /// <param name="sellerRate"></param>
        /// <param name="buyerRate"></param>
        /// <returns></returns>
        private int AppraiseStateConvert(bool sellerRate, bool buyerRate)
        {
            // The code is 3 when both sides rated, 2 for seller only, 1 for buyer only and 0 for
            // neither.
            if (sellerRate)
            {
                if (buyerRate)
                {
                    return 3;
                }
            }
            if (sellerRate && !buyerRate)
            {
                return 2;
            }
            if (!sellerRate)
            {
                if (buyerRate)
                {
                    return 1;
                }
            }
            return 0;
        }
        /// <summary>
        /// 快递类型
        /// SELLER_SHIP(卖家包邮),EXPRESS(快递),POST(平邮),EMS。
        /// SELLER（表示卖家承担运费）
        /// ORDINARY（平邮）
        /// FAST（货到付款）
        /// EMS（EMS）
        /// SELF_PICKUP（自提）
        /// LOGISTICS（物流）
        /// </summary>
        /// <param name="apiShipWay"></param>
        /// <returns></returns>
        private int OrderShipWayConvert(string apiShipWay)
        {
            // Input is trimmed before matching. Unknown shipping values map to 0.
            switch (apiShipWay.Trim())
            {
                case "SELLER":
                    return 1;
                case "ORDINARY":
                    return 2;
                case "FAST":
                    return 3;
                case "EMS":
                    return 4;
                case "SELF_PICKUP":
                    return 5;
                case "LOGISTICS":
                    return 6;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// 订单状态转换
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        private int OrderStateConvert(string apiOrderState)
        {
            // Every waiting, audit and refusal status before payment maps to 0, as does any
            // unknown status. The highest value returned is 4, so state 5 only comes from the
            // refund rule in the line loop.
            switch (apiOrderState.Trim())
            {
                /// <summary>
                ///  订单确认状态
                /// </summary>
                case "WAIT_BUYER_PAY":
                case "WAIT_FOR_SUPPLIER_AUDIT1":
                case "SUPPLIER_REFUSE":
                case "WAIT_FOR_APPLIER_AUDIT":
                case " WAIT_FOR_SUPPLIER_AUDIT2":
                case "BOTH_AGREE_WAIT_PAY":
                    {
                        return 0;
                    }
                /// <summary>
                /// 等待发货
                /// </summary>
                case "WAIT_SELLER_SEND_GOODS":
                case "WAIT_FOR_SUPPLIER_DELIVER":
                    {
                        return 1;
                    }
                /// <summary>
                /// 等待收货
                /// </summary>
                case "WAIT_BUYER_CONFIRM_GOODS":
                case "WAIT_FOR_APPLIER_STORAGE":
                    {
                        return 2;
                    }
                /// <summary>
                /// 交易成功
                /// </summary>
                case "TRADE_FINISHED":
                    {
                        return 3;
                    }
                /// <summary>
                /// 交易关闭
                /// </summary>
                case "TRADE_CLOSED":
                    {
                        return 4;
                    }
                default:
                    {
                        return 0;
                    }
            }

        }
        /// <summary>
        /// 订单子项状态转换（注意子项状态和主订单状态不一样，）
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        private int OrderProductStateConvert(string apiOrderState)
        {
            // Line states use their own scale: 0 to confirm, 1 to ship, 4 shipped, 5 finished, 6
            // refunding, 7 refunded and 8 closed. No status maps to 2 or 3, and anything unknown
            // returns -1.
            switch (apiOrderState.Trim())
            {
                /// <summary>
                ///  订单确认状态
                /// </summary>
                case "WAIT_BUYER_PAY":
                case "WAIT_CONFIRM":
                    {
                        return 0;
                    }
                /// <summary>
                /// 等待发货
                /// </summary>
                case "WAIT_CONFIRM_WAIT_SEND_GOODS":
                case "WAIT_SELLER_SEND_GOODS":
                    {
                        return 1;
                    }
                /// <summary>
                /// 卖家已发货
                /// </summary>
                case "WAIT_CONFIRM_SEND_GOODS":
                case "WAIT_BUYER_CONFIRM_GOODS":
                case "WAIT_BUYER_CONFIRM_GOODS_ACOUNTED":
                case "CONFIRM_SEND_GOODS":
                case "PAY_ACOUNTED_GOODS_CONFIRM":
                    {
                        return 4;
                    }
                /// <summary>
                /// 交易关闭
                /// </summary>
                case "TRADE_CLOSED":
                    {
                        return 8;
                    }
                case "TRADE_FINISHED":
                case "PAY_WAIT_ACOUNT_GOODS_CONFIRM":
                    {
                        return 5;
                    }

                /// <summary>
                /// 订单有退款，则子订单状态改变
                /// </summary>
                case "TRADE_REFUNDING":
                    {
                        return 6;
                    }
                case "TRADE_REFUNDED":
                    {
                        return 7;
                    }
                default:
                    return -1;
            }

        }
        /// <summary>
        /// 退款状态
        /// </summary>
        /// <param name="apiRefundState"></param>
        /// <returns></returns>
        private int RefundStateConvert(string apiRefundState)
        {
            // Only the two refund statuses map to codes, 0 and 2. These are the values the line
            // loop treats as refunds when it forces the order state to 5.
            switch (apiRefundState.Trim())
            {
                /// <summary>
                /// 退款中
                /// </summary>
                case "TRADE_REFUNDING":
                    {
                        return 0;
                    }
                /// <summary>
                /// 退款成功
                /// </summary>
                case "TRADE_REFUNDED":
                    {
                        return 2;
                    }
            }

            return -1;

        }
        #endregion

        #region "订单推送操作"
        /// <summary>
        /// 订单推送
        /// </summary>
        /// <param name="sysId">订单来源系统编号</param>
        /// <param name="shopName">淘宝店仓名称</param>
        /// <param name="province">收货人省份</param>
        /// <param name="city">收货人城市</param>
        /// <param name="district">收货人区域</param>
        /// <param name="area">收货人县</param>
        /// <param name="address">收货人详细地址(除了省市区外)</param>
        /// <param name="phone">收货人电话(手机号优先)</param>
        /// <param name="name">收货人姓名</param>
        /// <param name="productName">商品名称（如果多种商品则用多件）</param>
        /// <param name="totalPrice">订单金额</param>
        /// <param name="productNum">商品数量</param>
        /// <param name="orderTime">下单时间</param>
        private void PushOrder(int sysId, string shopName, string province, string city, string district, string area,
            string address, string phone, string name, string productName, decimal totalPrice, int productNum, string orderTime)
        {
            // The push is turned on by the "OrderInfoPush" setting, which defaults to "true" when
            // absent. When it is off, the method returns before anything is queued.
            bool isEnable = DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true"));
            if (!isEnable)
            {
                return;
            }
            string orderData = string.Empty;
            // The payload is built by string concatenation. Text fields sit inside quotes, while
            // sysId, totalPrice and productNum are written as bare numbers, for example
            // "totalPrice":99.50,"productNum":2.
            orderData = "{\"sysId\":" + sysId + ",\"shopName\":\"" + shopName + "\",\"province\":\"" + province + "\",\"city\":\"" + city +
                "\",\"district\":\"" + district + "\",\"area\":\"" + area + "\",\"address\":\"" + address + "\",\"phone\":\"" + phone +
                "\",\"name\":\"" + name + "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice +
                ",\"productNum\":" + productNum + ",\"orderTime\":\"" + orderTime + "\"}";
            // The list belongs to the instance, but the lock is static and shared by all
            // instances. The list is created on first use.
            lock (_lockPush)
            {
                if (_pushOrderList != null)
                {
                    _pushOrderList.Add(orderData);
                }
                else
                {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(orderData);
                }
            }

            // A worker is started only when none is recorded. It is a background thread, so it
            // does not keep the process alive. The worker clears this field when it ends, so a
            // later push starts a new one.
            if (_pushOrderThread == null)
            {
                _pushOrderThread = new Thread(StartPush);
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
        }

        /// <summary>
        /// Guards adds to and removals from the push queue, shared by every instance.
        /// </summary>
        static readonly object _lockPush = new object();
        /// <summary>
        /// 订单集合
        /// </summary>
        IList<string> _pushOrderList;
        /// <summary>
        /// 订单的线程对象
        /// </summary>
        Thread _pushOrderThread;
        /// <summary>
        /// 启动推送
        /// </summary>
        private void StartPush()
        {
            // The queue is drained from the head: each payload is encrypted with the Rijndael
            // helper, sent through KdSDK, and then removed under the lock. An item is removed even
            // when the response reports failure, after logging the error, so it is not retried.
            // The worker pauses 5 ms between items and stops after the queue is found empty.
            bool isContinue = true;
            try
            {
                while (isContinue)
                {
                    if (_pushOrderList != null && _pushOrderList.Count > 0)
                    {
                        // The head is read outside the lock. Only this worker removes items, and
                        // PushOrder only appends to the end.
                        string orderData = _pushOrderList[0];
                        RijndaelCryptThreaSafe rijndael = new RijndaelCryptThreaSafe("YOUR_RIJNDAEL_KEY", "YOUR_RIJNDAEL_IV");
                        orderData = rijndael.EncryptTo(orderData);
                        KD.Api.Response.PushOrderInfoResponse response = KdSDK.GetKdExpressMessage.PushOrderInfo(orderData);
                        //状态为失败
                        if (response != null && response.Success.ToLower() == "false")
                        {
                            //发生错误，记录错误信息，待分析处理
                            Log.WriteLog(response.ErrMessage);
                        }
                        lock (_lockPush)
                        {
                            _pushOrderList.RemoveAt(0);
                        }

                        Thread.Sleep(5);
                    }
                    else
                    {
                        isContinue = false;
                        // Once the queue is found empty, the loop sleeps 500 ms and then ends
                        // without checking the queue again.
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception ee)
            {
                // An exception ends the worker after logging. The item being sent stays at the
                // head and is tried again by the next worker.
                Log.WriteLog(ee);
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
        #endregion

    }
}
