/*
 * Turns Taobao Trade objects into local Bill_order rows with their Bill_orderProduct lines, and
 * reports downloaded trades to logging and QiMen event services on background threads.
 * SaveOrderDetail decrypts buyer fields, maps platform codes through the private converters,
 * resolves district, city and province ids and fetches shipping data. Then, under a static lock,
 * it either updates the existing order and replaces its products or inserts a new order.
 * OrderTmcMessage queues batches for StartYch workers or starts a DownloadResponse thread, which
 * calls QiMenProduce for paid orders still flagged 0. PushOrder and QimenEventProduce feed
 * lock-guarded instance lists drained by lazily started threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Top.Api.Domain;
using Top.Api.Request;

using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using System.Data;
using System.Threading;
using Renrafen.ToolBox.DbEntity;
using KD.Api.Response;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderPrint.Dao
{
    /// <summary> 
    /// 下载淘宝订单详情数据DAO
    /// </summary>
    public class DownloadOfTaobaoOrderDetailDao : CommonBaseDao, IDownloadOfTaobaoOrderDetailDao
    {
        /// <summary>
        /// 物流公司
        /// </summary>
        public DataTable ShipCompnay
        {
            // Loaded once per instance from ShipTemplateDao on first read and then reused.
            // SaveOrderDetail reads the shipCompanyId and shipCompanyName columns of these rows
            // when a delivery code has no mapping entry.
            get
            {

                if (_ShipCompnay == null)
                {
                    ShipTemplateDao ShipTemplate = new ShipTemplateDao();
                    _ShipCompnay = ShipTemplate.GetShowShipCompnay();
                }
                return _ShipCompnay;
            }
        }


        /// <summary>    
        /// JSON文本转对象
        /// </summary>    
        /// <param name="jsonData">JSON文本</param>    
        /// <param name="type">类型</param>    
        /// <returns>指定类型的对象</returns>  
        public static object JsonStringToEntity(string jsonData, Type type)
        {
            // Any deserialisation error is rethrown as a plain Exception that carries only the
            // message, so callers cannot tell a Json.NET error from other failures.
            // SaveOrderDetail calls this inside a try block that swallows the exception.
            try
            {
                return JsonConvert.DeserializeObject(jsonData, type);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #region 保存淘宝订单详情
        /// <summary>
        /// 保存淘宝订单详情
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        public bool SaveOrderDetail(Trade trade, int shopId, bool isCover, DataTable dt)
        {
            // Looks up an existing order by the trade id, reading only the listed columns. When
            // none exists a new entity is built, which later makes the save step insert instead of
            // update, because only a loaded order has an Id above zero.
            Bill_order order = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", new object[] { DataConvert.ToString(trade.Tid) }, new string[] { "id", "ordercode", "logisticsno", "logisticscompany", "IsTmcMessageProduceOk" });
            if (order == null)
            {
                order = new Bill_order();
                order.Isdelete = 0;
            }
            else
            {
                order.Id = order.Id;
            }
            if (!string.IsNullOrEmpty(trade.Oaid))
            {
                order.OAID = trade.Oaid;
            }
            // Delivery_cps is filled only for trades whose AsdpBizType contains logistics_upgrade
            // and is cleared otherwise. A mapping entry wins. Failing that, the cached ship
            // companies are searched. Failing both, a readable error text holding the raw code is
            // stored.
            if (!string.IsNullOrEmpty(trade.AsdpBizType) && trade.AsdpBizType.Contains("logistics_upgrade"))
            {
                if (!string.IsNullOrEmpty(trade.DeliveryCps))
                {
                    // The mapped company name has the words 系统, the dash and 电子面单 removed, and a
                    // non-empty ChildType is appended after a dash. For example, a name "ABC-电子面单"
                    // with ChildType "T" becomes "ABC-T".
                    User_deliveryMapping EntiMap = DeliveryMappingDao.GetDeliveryInfoByDeliveryCps(trade.DeliveryCps.ToUpper());
                    if (EntiMap != null)
                    {
                        if (string.IsNullOrEmpty(EntiMap.ChildType))
                        {
                            order.Delivery_cps = EntiMap.ShipCompanyName.Replace("系统", "").Replace("-", "").Replace("电子面单", "");
                        }
                        else
                        {
                            order.Delivery_cps = EntiMap.ShipCompanyName.Replace("系统", "").Replace("-", "").Replace("电子面单", "") + "-" + EntiMap.ChildType;
                        }
                    }
                    else
                    {
                        // The loop does not stop at the first hit, so when several rows match, the
                        // last matching row sets Delivery_cps. A pinyin code of "s" is blanked so
                        // it cannot match any code that merely contains that letter.
                        foreach (DataRow ShipComapnyRow in ShipCompnay.Rows)
                        {
                            string PY = LogisticsCompanyGetter.GetLogisticsCompany(Convert.ToInt32(ShipComapnyRow["shipCompanyId"]));
                            if (PY.ToLower() == "s")
                            {
                                PY = "";
                            }
                            string shipCompanyName = !string.IsNullOrEmpty(LogisticsCompanyGetter.GetLogisticsCompanyName(PY)) ? LogisticsCompanyGetter.GetLogisticsCompanyName(PY) : ShipComapnyRow["shipCompanyName"].ToString().Replace("系统", "").Replace("-", "").Replace("电子面单", "");
                            // A row matches when its pinyin code appears in the delivery code, or
                            // when the first two characters of its cleaned company name do.
                            if (!string.IsNullOrEmpty(PY) && trade.DeliveryCps.Contains(PY) || !string.IsNullOrEmpty(shipCompanyName) && trade.DeliveryCps.Contains(shipCompanyName.Substring(0, 2)))
                            {
                                order.Delivery_cps = shipCompanyName;
                            }
                        }
                    }
                    // Covers both an unmapped code and a failed search. The stored text shows the
                    // raw code, so a wrong mapping can be spotted in the order list.
                    if (string.IsNullOrEmpty(order.Delivery_cps))
                    {
                        order.Delivery_cps = "物流编码匹配异常 编码:" + trade.DeliveryCps;
                    }
                }
                else
                {
                    order.Delivery_cps = "未下发配送编码";
                }
            }
            else
            {
                order.Delivery_cps = string.Empty;
            }
            if (!string.IsNullOrEmpty(trade.AsdpBizType))
            {
                order.asdpBizType = trade.AsdpBizType;
            }
            if (!string.IsNullOrEmpty(trade.AsdpAds))
            {
                order.AsdpAds = trade.AsdpAds;
            }
            // A date is kept only when it converts to something other than DateTime.MinValue,
            // which is treated as "no usable date". It is stored as a "yyyy-MM-dd HH:mm:ss" string
            // rather than as a DateTime.
            if (!string.IsNullOrEmpty(trade.DeliveryTime) && DataConvert.ToDateTime(trade.DeliveryTime) != DateTime.MinValue)
            {
                order.Delivery_time = DataConvert.ToDateTime(trade.DeliveryTime).ToString("yyyy-MM-dd HH:mm:ss");
            }
            if (!string.IsNullOrEmpty(trade.SignTime) && DataConvert.ToDateTime(trade.SignTime) != DateTime.MinValue)
            {
                order.Sign_time = DataConvert.ToDateTime(trade.SignTime).ToString("yyyy-MM-dd HH:mm:ss");
            }
            if (string.IsNullOrEmpty(trade.RxAuditStatus))
            {
                order.Buyercustom1 = "";
            }
            else
            {
                order.Buyercustom1 = trade.RxAuditStatus;
            }

            order.Appraisestate = AppraiseStateConvert(trade.SellerRate, trade.BuyerRate);                  //评价状态：0未评价 1买家已评价 2卖家已评价 3买卖已评价
            order.ArriveDays = 3;                                                                 //物流到达天数
            order.Billtype = 0;                                                                   //订单类型:0淘宝订单 1分销订单 2网络订单

            // The trade fields are overwritten in place with their decrypted values, so later
            // reads of trade.BuyerNick and the others in this method see plain text. The second
            // argument selects the decryption kind: simple, nick, receiver_name or phone.
            trade.AlipayId = DataConvert.ToLong(ToolServer.Taobao.Security.GetSecurityDecryptStr(shopId, "simple", DataConvert.ToString(trade.AlipayId)));
            trade.BuyerEmail = ToolServer.Taobao.Security.GetSecurityDecryptStr(shopId, "simple", trade.BuyerEmail);
            trade.BuyerNick = ToolServer.Taobao.Security.GetSecurityDecryptStr(shopId, "nick", trade.BuyerNick);
            order.Buyeraccount = trade.BuyerNick;
            // Buyeraddress takes ReceiverAddress before it is decrypted further down, while
            // Receiverstreetaddress takes it after. Straight double quotes become the typographic
            // “ in both places.
            if (!string.IsNullOrEmpty(trade.ReceiverAddress))
            {
                if (trade.ReceiverAddress.Contains('"'))
                {
                    order.Buyeraddress = trade.ReceiverAddress.Replace('"', '“');
                }
                else
                {
                    order.Buyeraddress = trade.ReceiverAddress;
                }
            }
            else
            {
                order.Buyeraddress = trade.ReceiverAddress;
            }
            order.Buyeremail = trade.BuyerEmail;                                                 //买家邮箱
            order.Buyerimaccount = trade.BuyerNick;
            order.Buyerimtype = 0;                                                               //买家即时通讯账号类型
            // Messages of 490 characters or more are cut to their first 490 characters, and
            // shorter ones are stored unchanged.
            if (!string.IsNullOrEmpty(trade.BuyerMessage) && trade.BuyerMessage.Length >= 490)
            {
                order.Buyermessage = trade.BuyerMessage.Substring(0, 490);
            }
            else
            {
                order.Buyermessage = trade.BuyerMessage;
            }
            order.Buyernick = trade.BuyerNick;
            // Receiver name and phones are decrypted only when the trade has no OAID. With an
            // OAID, Buyername and Buyerphone are not set here, and the receiver fields further
            // down are stored as they arrived. The phone falls back to the mobile when the
            // landline is empty.
            if (string.IsNullOrEmpty(trade.Oaid))
            {
                trade.ReceiverName = ToolServer.Taobao.Security.GetSecurityDecryptStr(shopId, "receiver_name", trade.ReceiverName);
                order.Buyername = trade.ReceiverName;
                trade.ReceiverPhone = ToolServer.Taobao.Security.GetSecurityDecryptStr(shopId, "simple", trade.ReceiverPhone);
                trade.ReceiverMobile = ToolServer.Taobao.Security.GetSecurityDecryptStr(shopId, "phone", trade.ReceiverMobile);
                order.Buyerphone = string.IsNullOrEmpty(trade.ReceiverPhone) ? trade.ReceiverMobile : trade.ReceiverPhone;
            }
            if (!string.IsNullOrEmpty(trade.ConsignTime))
            {
                order.Deliverytime = DataConvert.ToDateTime(trade.ConsignTime);                                       //实际发货时间
            }
            order.Detailurl = "http://trade.taobao.com/trade/detail/trade_item_detail.htm?biz_order_id=" + trade.Tid.ToString() + "&his=false";   //淘宝订单详情链接
            order.Discountfee = DataConvert.ToDecimal(trade.DiscountFee);                                         //卖家折扣
            order.Downloadtime = DateTime.Now;                                                                     //下载时间
            // Invoice data is fetched only when the DownloadInvoice user setting is the exact
            // string "true". Each application in the reply overwrites the previous one, so the
            // last one decides the invoice name, category and registration number.
            if (ToolServer.ConfigData.GetUserConfig("Download", "DownloadInvoice", "DownloadInvoiceValue", "") == "true")
            {
                IxvonexEinvoiceApplyGetRequest request = new IxvonexEinvoiceApplyGetRequest();
                request.PlatformTid = trade.Tid.ToString();

                Top.Api.Response.IxvonexEinvoiceApplyGetResponse response = ToolServer.Taobao.Trade.IxvonexEinvoiceApplyGet(request, shopId);
                if (response != null && response.ApplyList != null)
                {
                    foreach (var app in response.ApplyList)
                    {
                        if (!string.IsNullOrEmpty(app.PayerName))
                        {
                            // Payer names longer than 200 characters are cut to 200. An empty name
                            // leaves Invoicename as it was.
                            if (app.PayerName.Length > 200)
                            {
                                order.Invoicename = app.PayerName.Substring(0, 200);
                            }
                            else
                            {
                                order.Invoicename = app.PayerName;
                            }
                        }

                        //填写买家发票类型
                        switch (app.InvoiceKind)
                        {
                            //1-普通发票/0-电子发票 /2-增值发票
                            case 0:
                                order.Buyerselectedinvoicecategory = "电子发票";
                                break;
                            case 1:
                                order.Buyerselectedinvoicecategory = "纸质发票";
                                break;
                            case 2:
                                order.Buyerselectedinvoicecategory = "专票";
                                break;
                            default:
                                order.Buyerselectedinvoicecategory = "电子发票";
                                break;
                        }
                        // Copied even when empty, so a later application without a register number
                        // clears the value set by an earlier one.
                        order.Invoiceinformation = app.PayerRegisterNo;
                    }
                }
            }
            // The type starts as 1 for virtual shipping and 0 otherwise. A non-virtual
            // cash-on-delivery trade then becomes 2. A virtual cod trade stays 1.
            order.Logisticstype = trade.ShippingType == "virtual" ? 1 : 0;                       //物流类型:0"非虚拟"  1"虚拟物品"
            if (order.Logisticstype == 0 && trade.Type == "cod")
            {
                order.Logisticstype = 2; //*物流类型:0"非虚拟"  1"虚拟物品"  2"货到付款"
            }

            order.Modifytime = DateTime.Now;                                                      //修改时间
            order.Ordercode = DataConvert.ToString(trade.Tid);                                             //订单编号
            if (!string.IsNullOrEmpty(trade.SellerMemo))
            {
                order.Orderremark = trade.SellerMemo;                                                  //卖家备注
            }
            // Gift names from the promotions are joined with commas and appended to the seller
            // memo. For example, gifts Cup and Pen add " [满就送](Cup,Pen!)". When SellerMemo is
            // empty, the suffix is added to whatever Orderremark already holds.
            var strPresent = string.Empty;
            if (trade.PromotionDetails != null && trade.PromotionDetails.Count > 0)
            {
                foreach (var prom in trade.PromotionDetails)
                {
                    strPresent += prom.GiftItemName + ",";
                }
                strPresent = strPresent.Trim(',');
            }
            if (!string.IsNullOrEmpty(strPresent))
            {
                order.Orderremark = order.Orderremark + " [满就送](" + strPresent.Trim(',') + "!)"; //卖家备注
            }
            // The flag is written only when it is positive, so a zero flag never overwrites a
            // value already on the order.
            if (trade.SellerFlag > 0)
            {
                order.Orderremarkflag = DataConvert.ToInt(trade.SellerFlag);                                       //卖家备注旗帜
            }
            order.Payacount = ToolServer.Taobao.Security.GetSecurityDecryptStr(shopId, "simple", trade.BuyerAlipayNo);    //买家支付宝账号
            // Cash on delivery is stored as account type 3 and everything else as 0.
            order.Payacounttype = trade.Type == "cod" ? 3 : 0;            //支付账号类型
            order.Payment = DataConvert.ToDecimal(trade.Payment);                                                //买家实付款金额
            if (!string.IsNullOrEmpty(trade.PayTime))
            {
                order.Paytime = DataConvert.ToDateTime(trade.PayTime);                                             //付款时间                                                   
            }
            order.Postfee = DataConvert.ToDecimal(trade.PostFee);                                              //物流费
            if (!string.IsNullOrEmpty(trade.EndTime))
            {
                order.Receipttime = DataConvert.ToDateTime(trade.EndTime);                  //交易结束时间 
            }
            // This runs before Receiverstreetaddress and Receiverdistrict are assigned below, so
            // it compares the trade with the values the order held on entry. DealType becomes "1"
            // only when the address or region differs and the order already has a logistics
            // number.
            if (order.Receiverstreetaddress == "")
            {
                order.DealType = "0";//无需关注
            }
            else if (trade.ReceiverAddress == order.Receiverstreetaddress)
            {
                // The stored region is compared with the three names joined without spaces, which
                // is the form saved when a district id was resolved.
                if ((trade.ReceiverState + trade.ReceiverCity + trade.ReceiverDistrict) == order.Receiverdistrict)
                {
                    //信息完整
                    //1 需要关注    0 无需关注
                    order.DealType = "0";
                }
                else
                {
                    //还有丢失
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
            // Only after this call does ReceiverAddress hold the decrypted text that is saved as
            // the street address and later used for matching.
            trade.ReceiverAddress = ToolServer.Taobao.Security.GetSecurityDecryptStr(shopId, "simple", trade.ReceiverAddress);
            if (!string.IsNullOrEmpty(trade.ReceiverAddress))
            {
                if (trade.ReceiverAddress.Contains('"'))
                {
                    order.Receiverstreetaddress = trade.ReceiverAddress.Replace('"', '“');
                }
                else
                {
                    order.Receiverstreetaddress = trade.ReceiverAddress;
                }
            }
            else
            {
                order.Receiverstreetaddress = trade.ReceiverAddress;
            }
            // A provisional value. Both branches after the district lookup overwrite it with the
            // normalised names.
            order.Receiverdistrict = trade.ReceiverState + " " + trade.ReceiverCity + " " + trade.ReceiverDistrict;
            //补全功能
            if (!string.IsNullOrEmpty(trade.ReceiverCity) && !string.IsNullOrEmpty(trade.ReceiverDistrict))
            {
                // Shenzhen districts whose name contains 坪山, 大鹏, 龙华 or 光明 are renamed to the 新区
                // form before the district lookup. This lets them match those names in the
                // district table.
                if (trade.ReceiverCity.Contains("深圳") && trade.ReceiverDistrict.Contains("坪山"))
                {
                    trade.ReceiverDistrict = "坪山新区";                 
                }
                if (trade.ReceiverCity.Contains("深圳") && trade.ReceiverDistrict.Contains("大鹏"))
                {
                    trade.ReceiverDistrict = "大鹏新区";
                }
                if (trade.ReceiverCity.Contains("深圳") && trade.ReceiverDistrict.Contains("龙华"))
                {
                    trade.ReceiverDistrict = "龙华新区";
                }
                if (trade.ReceiverCity.Contains("深圳") && trade.ReceiverDistrict.Contains("光明"))
                {
                    trade.ReceiverDistrict = "光明新区";
                }
            }
            // With no city but a district, the district is looked up by name alone in system 1.
            // When nothing matches, Receiverdistrictid keeps its earlier value.
            if (string.IsNullOrEmpty(trade.ReceiverCity) && !string.IsNullOrEmpty(trade.ReceiverDistrict))
            {
                Renrafen.ToolBox.DbEntity.Sys_sysDistrict district = ToolServer.BaseData.GetDistrictByName(1, trade.ReceiverDistrict);
                if (district != null)
                {
                    order.Receiverdistrictid = district.Id;
                }
            }
            else
            {
                //在一个地址库 --根据市名查询市地区  市地区 在 匹配 区名
                IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> list = ToolServer.BaseData.GetDistrictByParentName(1, trade.ReceiverCity);
                // Among the districts under the city, the search tries an exact name, then a name
                // containing the trade's district. Last it tries a name containing the district
                // with 县, 区 and 市 stripped, so "X区" can still find "X新区". If all three fail, the
                // first child of the city is used.
                if (list != null && list.Count > 0)
                {
                    Renrafen.ToolBox.DbEntity.Sys_sysDistrict find = ((List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>)list).Find(
                        delegate(Renrafen.ToolBox.DbEntity.Sys_sysDistrict p)
                        {
                            return p.District == trade.ReceiverDistrict;
                        }
                        );
                    if (find == null && trade.ReceiverDistrict != null)
                    {
                        find = ((List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>)list).Find(
                        delegate(Renrafen.ToolBox.DbEntity.Sys_sysDistrict p)
                        {
                            return p.District.Contains(trade.ReceiverDistrict);
                        }
                        );
                    }
                    if (find == null && trade.ReceiverDistrict != null)
                    {
                        find = ((List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>)list).Find(
                        delegate(Renrafen.ToolBox.DbEntity.Sys_sysDistrict p)
                        {
                            return p.District.Contains(trade.ReceiverDistrict.Replace("县", "").Replace("区", "").Replace("市", ""));
                        }
                        );
                    }
                    if (find != null)
                    {
                        order.Receiverdistrictid = find.Id;
                    }
                    else
                    {
                        // When no child matches, the city's first child is used, so a non-empty
                        // city always yields some district id even for an unknown district name.
                        Renrafen.ToolBox.DbEntity.Sys_sysDistrict district = list[0];
                        if (district != null)
                        {
                            order.Receiverdistrictid = district.Id;
                        }
                    }
                }
                else
                {
                    //地市信息为空的情况
                    list = ToolServer.BaseData.GetDistrictByParentName(1, trade.ReceiverState);
                    // When the city has no children, the province's children are searched for the
                    // city name, and only an exact match sets the id.
                    if (list != null && list.Count > 0)
                    {
                        Renrafen.ToolBox.DbEntity.Sys_sysDistrict find = ((List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>)list).Find(
                        delegate(Renrafen.ToolBox.DbEntity.Sys_sysDistrict p)
                        {
                            return p.District == trade.ReceiverCity;
                        }
                        );
                        if (find != null)
                        {
                            order.Receiverdistrictid = find.Id;
                        }
                    }
                }
            }
            // With a resolved id, the names are stored joined without spaces, for example
            // "ZhejiangHangzhouXihu". Without one they are kept space-separated, for example
            // "Zhejiang Hangzhou Xihu". The comparison near the top of the DealType logic relies
            // on the joined form.
            if (order.Receiverdistrictid > 0)
            {
                order.Receiverdistrict = trade.ReceiverState + trade.ReceiverCity + trade.ReceiverDistrict;
            }
            else
            {
                order.Receiverdistrict = trade.ReceiverState + " " + trade.ReceiverCity + " " + trade.ReceiverDistrict;
            }

            // The parent chain supplies the higher ids. If the district's parent has its own
            // parent, the ids are district, then city equal to the parent, then province equal to
            // the grandparent. Otherwise the matched record is treated as a city: the city id is
            // its own id and the province id is its parent.
            if (order.Receiverdistrictid != 0)
            {
                Renrafen.ToolBox.DbEntity.Sys_sysDistrict district = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                Renrafen.ToolBox.DbEntity.Sys_sysDistrict parent = ToolServer.BaseData.GetDistrictById(district.Parentid);
                order.Receivercityid = district.Parentid;
                if (parent != null && parent.Parentid != 0)
                {
                    order.Receiverprovinceid = parent.Parentid;
                }
                else
                {
                    order.Receivercityid = district.Id;
                    order.Receiverprovinceid = district.Parentid;
                }
            }

            // Each dt row whose tid column equals the resolved district id sets Buyerimtype to
            // that row's shipcompanyid. When several rows match, the last one wins, and with no
            // match the 0 set earlier remains.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow rows in dt.Rows)
                {
                    if (order.Receiverdistrictid == DataConvert.ToInt(rows["tid"].ToString()))
                    {
                        order.Buyerimtype = DataConvert.ToInt(rows["shipcompanyid"].ToString());
                    }
                }
            }
            order.Receivermobile = trade.ReceiverMobile;                                         //收货手机号码
            order.Receivername = trade.ReceiverName;                                             //收货人姓名
            order.Receiverphone = trade.ReceiverPhone;                                           //收货人电话
            order.Receiverzip = trade.ReceiverZip;                                               //邮政编码
            // Starts at -1, meaning no refund. The product loop below replaces it with the first
            // product refund state that is not -1.
            order.Refundstate = -1;                                                               //退款状态
            // Service order fees are summed only when service orders exist. Otherwise
            // Servicepayment is left untouched.
            if (trade.ServiceOrders != null && trade.ServiceOrders.Count > 0)
            {
                decimal totalFee = 0;
                foreach (var serv in trade.ServiceOrders)
                {
                    totalFee += DataConvert.ToDecimal(serv.TotalFee);
                }
                order.Servicepayment = totalFee;
            }
            order.Shippingtype = OrderShipWayConvert(trade.ShippingType);                                 //配送方式
            order.Shopid = shopId;                                                                //店铺ID
            order.State = OrderStateConvert(trade.Status);                                                       //订单状态： 0未付款、1已付款、2部分发货、3已发货、4已退款

            // Total excludes postage. For example, a payment of 100.00 with a post fee of 10.00
            // stores 90.00.
            order.Totalfee = DataConvert.ToDecimal(trade.Payment) - DataConvert.ToDecimal(trade.PostFee);                                           //订单总金额
            order.Tradecode = trade.AlipayNo;                                                              //交易号(支付宝交易号)
            if (!string.IsNullOrEmpty(trade.Created))
            {
                order.Tradetime = DataConvert.ToDateTime(trade.Created);                                           //交易创建时间
            }
            // TradeAttr is a JSON string. It is first deserialised into ThreePlTiming. The key
            // 3plTiming is read separately from a JObject because a C# property name cannot start
            // with a digit. Any failure is swallowed and leaves attr null or partly filled.
            var tradeAttr = trade.TradeAttr; //json数据           
            ThreePlTiming attr = null;
            try
            {
                if (!string.IsNullOrEmpty(tradeAttr))
                {
                    attr = JsonStringToEntity(tradeAttr, typeof(ThreePlTiming)) as ThreePlTiming;
                    JObject jo = (JObject)JsonConvert.DeserializeObject(tradeAttr);
                    if (jo != null)
                    {
                        JValue jv3PL = (JValue)jo["3plTiming"];
                        if (jv3PL != null)
                        {
                            attr.threePLTiming = DataConvert.ToBoolean(jv3PL.Value);
                        }
                    }
                }
            }
            catch
            { }
            // Both branches copy the same fields. This one uses the typed object, while the else
            // branch, reached only when typed deserialisation produced no object, reads each key
            // by hand from a JObject.
            if (attr != null)
            {
                if (attr.tmallDelivery)
                {
                    order.TmallDelivery = 1;
                }
                else
                {
                    order.TmallDelivery = 0;
                }
                if (attr.threePLTiming)
                {
                    order.ThreePLTiming = 1;
                }
                else
                {
                    order.ThreePLTiming = 0;
                }
                //cn_service:本接口为增值服务接口，支持荔枝速达（yyfw）等促销服务。当促销服务等于yyfw时，
                //消费者选择增值服务：送货入户和安装，则返回yyfw_0_1，不选择服务，则返回yyfw_0_0。
                if (!string.IsNullOrEmpty(attr.cnService))
                {
                    // Only the part before the first underscore is kept, so "yyfw_0_1" and
                    // "yyfw_0_0" both store "yyfw". A value without an underscore is stored whole.
                    if (attr.cnService.Contains("_"))
                    {
                        string[] Cnservice = attr.cnService.Split('_');
                        if (Cnservice.Length > 0)
                        {
                            order.CnService = Cnservice[0];
                        }
                    }
                    else
                    {
                        order.CnService = attr.cnService;
                    }
                }
                order.OsDate = attr.osDate;
                order.EsDate = attr.esDate;
                order.OsRange = attr.osRange;
                order.EsRange = attr.esRange;
                order.CutoffMinutes = attr.cutoffMinutes;
                order.EsTime = attr.esTime;
                order.PlDeliveryTime = attr.plDeliveryTime;
                order.PlCollectTime = attr.plCollectTime;
                order.PlSendTime = attr.plSendTime;
                order.PlSignTime = attr.plSignTime;
                order.DeliveryCps = attr.deliveryCps;
                order.StoreCode = attr.storeCode;
                order.GatherLastCenter = attr.gatherLastCenter;
                order.GatherStation = attr.gatherStation;
            }
            else if (!string.IsNullOrEmpty(tradeAttr))
            {
                var tmallDelivery = false;
                var threePLTiming = false;
                var cnService = string.Empty;
                var osDate = string.Empty;
                var esDate = string.Empty;
                var osRange = string.Empty;
                var esRange = string.Empty;
                var cutoffMinutes = string.Empty;
                var esTime = string.Empty;
                var plDeliveryTime = string.Empty;
                var plCollectTime = string.Empty;
                var plSendTime = string.Empty;
                var plSignTime = string.Empty;
                var deliveryCps = string.Empty;
                var storeCode = string.Empty;
                var gatherLastCenter = string.Empty;
                var gatherStation = string.Empty;

                // Missing keys keep their defaults: false for the two flags and an empty string
                // for the text fields. A TradeAttr without any of these keys therefore still
                // clears the order's values.
                JObject jo = (JObject)JsonConvert.DeserializeObject(tradeAttr);
                if (jo != null)
                {
                    JValue jt = (JValue)jo["tmallDelivery"];
                    if (jt != null)
                    {
                        tmallDelivery = DataConvert.ToBoolean(jt.Value);
                    }
                    JValue jtpl = (JValue)jo["3plTiming"];
                    if (jtpl != null)
                    {
                        threePLTiming = DataConvert.ToBoolean(jtpl.Value);
                    }
                    JValue jc = (JValue)jo["cnService"];
                    if (jc != null)
                    {
                        cnService = DataConvert.ToString(jc.Value);
                    }
                    JValue jos = (JValue)jo["osDate"];
                    if (jos != null)
                    {
                        osDate = DataConvert.ToString(jos.Value);
                    }

                    JValue jes = (JValue)jo["esDate"];
                    if (jes != null)
                    {
                        esDate = DataConvert.ToString(jes.Value);
                    }

                    JValue jor = (JValue)jo["osRange"];
                    if (jor != null)
                    {
                        osRange = DataConvert.ToString(jor.Value);
                    }
                    JValue jer = (JValue)jo["esRange"];
                    if (jer != null)
                    {
                        esRange = DataConvert.ToString(jer.Value);
                    }
                    JValue jcm = (JValue)jo["cutoffMinutes"];
                    if (jcm != null)
                    {
                        cutoffMinutes = DataConvert.ToString(jcm.Value);
                    }
                    JValue jt1 = (JValue)jo["esTime"];
                    if (jt1 != null)
                    {
                        esTime = DataConvert.ToString(jt1.Value);
                    }
                    // The JSON keys deliveryTime, collectTime, sendTime and signTime are stored in
                    // the Pl-prefixed order fields.
                    JValue jpt = (JValue)jo["deliveryTime"];
                    if (jpt != null)
                    {
                        plDeliveryTime = DataConvert.ToString(jpt.Value);
                    }
                    JValue jpc = (JValue)jo["collectTime"];
                    if (jpc != null)
                    {
                        plCollectTime = DataConvert.ToString(jpc.Value);
                    }
                    JValue jps = (JValue)jo["sendTime"];
                    if (jps != null)
                    {
                        plSendTime = DataConvert.ToString(jps.Value);
                    }
                    JValue jpsig = (JValue)jo["signTime"];
                    if (jpsig != null)
                    {
                        plSignTime = DataConvert.ToString(jpsig.Value);
                    }
                    JValue jdc = (JValue)jo["deliveryCps"];
                    if (jdc != null)
                    {
                        deliveryCps = DataConvert.ToString(jdc.Value);
                    }
                    JValue jsc = (JValue)jo["storeCode"];
                    if (jsc != null)
                    {
                        storeCode = DataConvert.ToString(jsc.Value);
                    }
                    JValue jg = (JValue)jo["gatherLastCenter"];
                    if (jg != null)
                    {
                        gatherLastCenter = DataConvert.ToString(jg.Value);
                    }
                    JValue jgs = (JValue)jo["gatherStation"];
                    if (jgs != null)
                    {
                        gatherStation = DataConvert.ToString(jgs.Value);
                    }
                }

                if (tmallDelivery)
                {
                    order.TmallDelivery = 1;
                }
                else
                {
                    order.TmallDelivery = 0;
                }
                if (threePLTiming)
                {
                    order.ThreePLTiming = 1;
                }
                else
                {
                    order.ThreePLTiming = 0;
                }
                //cn_service:本接口为增值服务接口，支持荔枝速达（yyfw）等促销服务。当促销服务等于yyfw时，
                //消费者选择增值服务：送货入户和安装，则返回yyfw_0_1，不选择服务，则返回yyfw_0_0。
                if (!string.IsNullOrEmpty(cnService))
                {
                    if (cnService.Contains("_"))
                    {
                        string[] Cnservice = cnService.Split('_');
                        if (Cnservice.Length > 0)
                        {
                            order.CnService = Cnservice[0];
                        }
                    }
                    else
                    {
                        order.CnService = cnService;
                    }
                }
                order.OsDate = osDate;
                order.EsDate = esDate;
                order.OsRange = osRange;
                order.EsRange = esRange;
                order.CutoffMinutes = cutoffMinutes;
                order.EsTime = esTime;
                order.PlDeliveryTime = plDeliveryTime;
                order.PlCollectTime = plCollectTime;
                order.PlSendTime = plSendTime;
                order.PlSignTime = plSignTime;
                order.DeliveryCps = deliveryCps;
                order.StoreCode = storeCode;
                order.GatherLastCenter = gatherLastCenter;
                order.GatherStation = gatherStation;
            }
            //预售付款显示字段 TimingPromise 为4时表示显示时间
            order.TimingPromise = trade.TimingPromise;
            //srevice是呼应预售付款抄送日期字段 TimingPromise 值为1
            order.PromiseService = trade.PromiseService;
            //炒送日期 时间段
            order.EsDate = trade.EsDate;
            // These assignments run after the TradeAttr blocks, so for the date, range, cutoff and
            // Pl time fields the trade's own properties take precedence even when they are null.
            // DeliveryCps, StoreCode, the gather fields and PlSendTime keep their TradeAttr
            // values.
            order.EsRange = trade.EsRange;
            order.OsDate = trade.OsDate;
            order.OsRange = trade.OsRange;
            order.CutoffMinutes = trade.CutoffMinutes;
            order.EsTime = trade.EsTime;
            order.PlDeliveryTime = trade.DeliveryTime;
            order.PlCollectTime = trade.CollectTime;
            order.DispatchTime = trade.DispatchTime;
            order.PlSignTime = trade.SignTime;

            // Only company name, start time and waybill number are requested. Just the first
            // shipping record in the reply is used.
            LogisticsOrdersDetailGetRequest req = new LogisticsOrdersDetailGetRequest();
            req.Tid = trade.Tid;
            req.Fields = "company_name,delivery_start,out_sid";

            #region 物流

            try
            {
                // Shipping details are queried only for orders in state 2 or 3 and for
                // cash-on-delivery trades. Any failure, including an error reply or a thrown
                // exception, is logged and the order is saved without this data.
                if (order.State == 3 || order.State == 2 || trade.Type.ToLower() == "cod")
                {
                    Top.Api.Response.LogisticsOrdersDetailGetResponse rep =
                        ToolServer.Taobao.Trade.GetLogisticsOrdersDetail(req, shopId);
                    if (rep != null)
                    {
                        if (!rep.IsError)
                        {
                            if (rep.Shippings != null && rep.Shippings.Count > 0)
                            {
                                // A company name and waybill number already on the order are not
                                // replaced. The company id is resolved by name in system 1 only
                                // while it is still 0.
                                Shipping ship = rep.Shippings[0];
                                if (string.IsNullOrEmpty(order.Logisticscompany))
                                {
                                    order.Logisticscompany = ship.CompanyName;
                                }
                                if (string.IsNullOrEmpty(order.Logisticsno))
                                {
                                    order.Logisticsno = ship.OutSid;
                                }
                                if (!string.IsNullOrEmpty(ship.CompanyName) && order.Logisticscompanyid == 0)
                                {
                                    Sys_shipCompany shipComp = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(1, ship.CompanyName);
                                    if (shipComp != null)
                                    {
                                        order.Logisticscompanyid = shipComp.Id;
                                    }
                                }
                                //货到付款更新物流后，更改状态
                                if (trade.Type.ToLower() == "cod" && !string.IsNullOrEmpty(ship.OutSid))
                                {
                                    // Once a cash-on-delivery trade has a waybill number, its
                                    // state is moved to 2 whatever the status mapping gave.
                                    order.State = 2;
                                }
                            }
                        }
                        else
                        {
                            string msg = rep.ErrMsg;
                            if (!string.IsNullOrEmpty(rep.SubErrMsg))
                            {
                                msg = rep.SubErrMsg;
                            }
                            Log.WriteLog(msg);
                        }
                    }
                    else
                    {
                        Log.WriteLog("单笔物流信息请求失败,订单编号:" + order.Ordercode);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("单笔物流信息请求失败,订单编号:" + order.Ordercode);
            }

            #endregion

            // These collect the order-level summaries while the products are built: joined product
            // names, seller codes and sale properties, plus the total quantity.
            var productList = new List<Bill_orderProduct>();
            string pproductName = string.Empty;
            string psellpropertyValue = string.Empty;
            string outercode = string.Empty;

            int items = 0;
            if (trade.Orders != null && trade.Orders.Count > 0)
            {
                string shortTitle = string.Empty;
                foreach (var item in trade.Orders)
                {
                    // Store codes of all sub-orders are appended with a trailing comma, which is
                    // trimmed after the loop.
                    order.Store_code += item.StoreCode + ",";
                    Bill_orderProduct product = null;
                    //如果退款成功且订单状态为已关闭，获取已有数据，删除，不下载
                    if (item.Status == "TRADE_CLOSED_BY_TAOBAO" && trade.Status != "TRADE_CLOSED_BY_TAOBAO" && trade.Status != "TRADE_CLOSED")
                    {
                        // A sub-order closed by Taobao inside an open trade is not saved. Any
                        // stored product row for it, found by item id and sub-order id, is
                        // deleted, and it adds nothing to the totals.
                        product = Session.GetFristEntityByWhere<Bill_orderProduct>("productOnlineKey = {0} and childordercode = {1}", new[] { item.NumIid.ToString(), item.Oid.ToString() });
                        if (product != null)
                        {
                            Session.DeleteByKey<Bill_orderProduct>(product);
                        }
                    }
                    else
                    {
                        product = new Bill_orderProduct();
                        // The adjustment is the negative of the discount. For example, price 50,
                        // quantity 2 and total fee 90 give a discount of 10 and Adjustfee -10.
                        var discount = DataConvert.ToDecimal(item.Price) * DataConvert.ToInt(item.Num) - DataConvert.ToDecimal(item.TotalFee);
                        product.Adjustfee = 0 - discount;                          //卖家调整金额
                        product.ChildOrderCode = DataConvert.ToString(item.Oid);        //淘宝子订单编号
                        product.Modifytime = DateTime.Now;                          //修改时间
                        product.Nums = DataConvert.ToInt(item.Num);                     //商品数量
                        product.Outercode = !string.IsNullOrEmpty(item.OuterSkuId) ? item.OuterSkuId : item.OuterIid;        //商家外部编码
                        ImageOperator img = new ImageOperator();
                        product.Photo = item.PicPath;
                        product.Price = DataConvert.ToDecimal(item.Price);                            //商品价格
                        product.Productname = item.Title;                                      //商品名称
                        product.Productonlinekey = DataConvert.ToString(item.NumIid);              //宝贝在线Key
                        product.Skuonlinekey = DataConvert.ToString(item.SkuId);                  //SkuId
                        product.Skuoutercode = DataConvert.ToString(item.OuterSkuId);        //sku商家外部编码
                        // An empty NeedSellProName setting keeps the full sale property text. When
                        // it converts to false, each semicolon-separated part keeps only the text
                        // after its first colon, so "Color:Red;Size:XL" becomes "Red;XL".
                        var isNeed = ToolServer.ConfigData.GetUserConfig("TaobaoDownload", "NeedSellProName", "NeedSellProName", "");
                        var need = true;
                        if (!string.IsNullOrEmpty(isNeed))
                        {
                            need = DataConvert.ToBoolean(isNeed);
                        }
                        if (need)
                        {
                            product.Productsellproperty = item.SkuPropertiesName;                  //商品销售属性
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(item.SkuPropertiesName))
                            {
                                var pps = item.SkuPropertiesName.Split(';');
                                var text = "";
                                foreach (string p in pps)
                                {
                                    if (!string.IsNullOrEmpty(p))
                                    {
                                        if (p.IndexOf(":") > 0)
                                        {
                                            text += p.Substring(p.IndexOf(":") + 1) + ";";
                                        }
                                        else
                                        {
                                            text += p + ";";
                                        }
                                    }
                                }
                                product.Productsellproperty = text.Trim(';');
                            }
                        }
                        product.Productstate = OrderProductStateConvert(item.Status);                         //商品状态：0等待买家付款 1等待卖家发货 2备货完成 3已发货 4已送达 5交易成功 6订单超时 7客户退货 8订单关闭)
                        product.Refundstate = RefundStateConvert(item.RefundStatus);                            //退款状态
                        // The order takes the refund state of the first product that has one, and
                        // later products do not change it.
                        if (order.Refundstate == -1 && product.Refundstate != -1)//只要针对单品，订单需要有退款状态，则更改成与单品一样
                        {
                            order.Refundstate = product.Refundstate;
                        }
                        // Any product refund state of 0 to 3 moves the order to state 5, a value
                        // the status mapping never returns.
                        if (order.State != 5)
                        {
                            if (product.Refundstate == 2 || product.Refundstate == 1 || product.Refundstate == 0 || product.Refundstate == 3)
                            {
                                order.State = 5;
                            }
                        }

                        //获取简称规格重量
                        if (ToolServer.ConfigData.GetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "") == "true")
                        {
                            // With SetDownLoadBySkuId set to "true", the short name and weight
                            // come from the SKU table, matched on SKU id and item id. They are
                            // copied only if the returned SKU id is the same and at least one of
                            // the two values is present.
                            var cwhere = "skuid={0} AND code={1} ";
                            Bill_skuShortName sku = Session.GetFristEntityByWhere<Bill_skuShortName>(cwhere, new[] { product.Skuonlinekey, product.Productonlinekey }, true);
                            if (sku != null && sku.SkuId == product.Skuonlinekey)
                            {
                                if (!string.IsNullOrEmpty(sku.ItemShortName) || !string.IsNullOrEmpty(sku.Weight))
                                {
                                    product.Shorttitle = sku.ItemShortName;
                                    product.Weight = sku.Weight;
                                }
                            }
                        }
                        else
                        {
                            // Otherwise the item table is searched by onlinekey, then by code,
                            // both with the item id. With no item id it is searched by product
                            // title. Only rows having a short name or weight qualify.
                            if (!string.IsNullOrEmpty(product.Productonlinekey))
                            {
                                //如果设置了
                                var cwhere = " (itemshortname is not null or weight is not null) and onlinekey={0} ";
                                Bill_itemShortName sku =
                                    Session.GetFristEntityByWhere<Bill_itemShortName>(cwhere,
                                                                                          new[]
                                                                                              {product.Productonlinekey},
                                                                                          true);
                                if (sku != null)
                                {
                                    product.Shorttitle = sku.Itemshortname;
                                    product.Weight = sku.Weight;
                                }
                                else
                                {
                                    cwhere = " (itemshortname is not null or weight is not null) and code={0} ";
                                    sku = Session.GetFristEntityByWhere<Bill_itemShortName>(cwhere,
                                                                                            new[]
                                                                                                {product.Productonlinekey},
                                                                                            true);
                                    if (sku != null)
                                    {
                                        product.Shorttitle = sku.Itemshortname;
                                        product.Weight = sku.Weight;
                                    }
                                }
                            }
                            else
                            {
                                //按照商品名称来匹配
                                var cwhere = " (itemshortname is not null or weight is not null) and itemname={0} ";
                                Bill_itemShortName sku = Session.GetFristEntityByWhere<Bill_itemShortName>(cwhere, new[] { product.Productname }, true);
                                if (sku != null)
                                {
                                    product.Shorttitle = sku.Itemshortname;
                                    product.Weight = sku.Weight;
                                }
                            }
                        }
                        // Every product adds an entry, even an empty one, so two products with
                        // short names A and B around one without give "A;;B". Only the outer
                        // semicolons are trimmed.
                        shortTitle += (string.IsNullOrEmpty(product.Shorttitle) ? "" : product.Shorttitle) + ";";
                        product.Totalprice = DataConvert.ToDecimal(item.TotalFee);                            //订单金额 (实际付款金额+退款金额)
                        productList.Add(product);
                        // The length check comes before appending, so accumulation stops once the
                        // names reach 400 characters, and the last name added may carry the text
                        // past 400.
                        if (pproductName.Length < 400)
                        {
                            pproductName += product.Productname + ",";                                    //拼接商品名称
                        }
                        outercode += product.Outercode + ",";                                             //拼接商家编码
                        items = items + product.Nums;                                                     //计算商品数量  
                        psellpropertyValue += product.Productsellproperty + ",";
                    }
                }
                order.ShortTitle = shortTitle.Trim(';');
            }
            order.Store_code = order.Store_code.TrimEnd(',');
            // With two or more names the trimmed list gets the 【多件】 prefix. For example, "A,B,"
            // becomes "【多件】A,B". With one name the accumulated text is stored as it stands.
            order.Productname = pproductName.Trim(',').IndexOf(',') > 0 ? "【多件】" + pproductName.Trim(',') : pproductName;
            // Joined seller codes of 90 characters or more are cut to their first 90 characters
            // before the commas are trimmed.
            if (outercode.Length >= 90)
            {
                order.Outercode = outercode.Substring(0, 90).Trim(',');
            }
            else
            {
                order.Outercode = outercode.Trim(',');
            }
            order.Nums = items;                                                                           //商品数量
            if (!string.IsNullOrEmpty(psellpropertyValue))
            {
                order.ProductSellPropertys = psellpropertyValue.Trim(',');
            }

            int oid = 0;
            string orderCode = string.Empty;

            #region 保存数据到数据库

            // Any exception while writing is logged with the order code and makes the method
            // return false. Rows written before the failure stay as written.
            try
            {
                //判断数据是否已经存在
                if (order.Id > 0)
                {
                    // The static lock serialises order writes across all instances of this DAO, so
                    // two downloads of one trade cannot interleave the delete and insert of its
                    // products.
                    lock (_lockOrder)
                    {
                        Session.UpdateByKey<Bill_order>(order);
                        oid = order.Id;
                        orderCode = order.Ordercode;
                        // The existing product rows are matched on both the order id and the order
                        // code, deleted one by one, and then replaced by the freshly built list.
                        // This way products removed on the platform disappear locally.
                        IList<Bill_orderProduct> productTemp = Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id =" + oid + " and ordercode='" + (orderCode ?? string.Empty).Replace("'", "''") + "'", new object[0], new string[] { "id" });
                        if (productTemp != null && productTemp.Count > 0)
                        {
                            foreach (Bill_orderProduct p in productTemp)
                            {
                                Session.DeleteByKey<Bill_orderProduct>(p);
                            }
                        }
                        foreach (Bill_orderProduct item in productList)
                        {
                            item.Bill_order_id = oid;
                            item.Ordercode = orderCode;
                            // "amp;" is removed, which turns "&amp;" back into "&". Both codes are
                            // then capped at 50 characters.
                            item.Outercode = item.Outercode.Replace("amp;", "");
                            item.Skuoutercode = item.Skuoutercode.Replace("amp;", "");
                            if (item.Outercode.Length > 50)
                            {
                                item.Outercode = item.Outercode.Substring(0, 50);
                            }
                            if (item.Skuoutercode.Length > 50)
                            {
                                item.Skuoutercode = item.Skuoutercode.Substring(0, 50);
                            }
                            Session.Insert<Bill_orderProduct>(item);
                        }
                    }
                }
                else
                {
                    lock (_lockOrder)
                    {
                        order.IsTmcMessageProduceOk = 0;
                        // New orders start with the TMC flag at 0, which makes them eligible for
                        // the QiMen events sent by DownloadResponse. The product rows take the
                        // order id read from order.Id after this insert.
                        Session.Insert<Bill_order>(order);
                        oid = order.Id;
                        orderCode = order.Ordercode;
                        foreach (Bill_orderProduct item in productList)
                        {
                            item.Bill_order_id = oid;
                            item.Ordercode = orderCode;
                            item.Outercode = item.Outercode.Replace("amp;", "");
                            item.Skuoutercode = item.Skuoutercode.Replace("amp;", "");
                            if (item.Outercode.Length > 50)
                            {
                                item.Outercode = item.Outercode.Substring(0, 50);
                            }
                            if (item.Skuoutercode.Length > 50)
                            {
                                item.Skuoutercode = item.Skuoutercode.Substring(0, 50);
                            }
                            Session.Insert<Bill_orderProduct>(item);
                            // The shop lookup sits inside the product loop and any error from it
                            // is logged without stopping the insert of the remaining products.
                            try
                            {
                                Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                                if (!string.IsNullOrEmpty(shop.Remark))
                                {
                                    string tn = shop.Remark;
                                }
                            }
                            catch (Exception ex1)
                            {
                                Log.WriteLog(ex1);
                            }
                        }
                    }
                }


                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(string.Format("订单保存失败: 订单编号:{0} 原因:{1}", order.Ordercode, ex.Message.ToString()));
                return false;
            }

            #endregion
        }
        #endregion

        #region 获取地区编码和物流公司编码
        /// <summary>
        /// 获取地区编码和物流公司编码
        /// </summary>
        public DataTable GetDistrictIdAndCompanyId()
        {
            // The data comes from ShipSortingDao for system 1.
            ShipSortingDao shipdao = new ShipSortingDao();
            shipdao.SysId = 1;
            return shipdao.GetDistrictIdAndCompanyId(1);
        }
        #endregion

        #region 处理阿里TMC

        /// <summary>
        /// 处理阿里TMC
        /// </summary>
        /// <param name="tradeList"></param>
        /// <param name="shopId"></param>
        public void OrderTmcMessage(IList<Trade> tradeList, int shopId, string url, bool ychPush)
        {
            // With ychPush set, the batch only goes to a queue for the log-upload workers.
            // Otherwise a new thread runs DownloadResponse, which uploads the same log and also
            // sends QiMen events.
            if (ychPush)
            {
                try
                {
                    // The batch is wrapped as shop id, then url, then trades, which is the shape
                    // that StartYch and DownloadResponse unpack.
                    var dropList = new Dictionary<int, Dictionary<string, IList<Trade>>>();
                    var shopList = new Dictionary<string, IList<Trade>>();
                    shopList.Add(url, tradeList);
                    dropList.Add(shopId, shopList);
                    lock (_lockYch)
                    {
                        if (_ychList == null)
                        {
                            _ychList = new List<Dictionary<int, Dictionary<string, IList<Trade>>>>();
                        }
                        // List.Contains compares dictionary references here, so a freshly built
                        // batch is always added.
                        if (!_ychList.Contains(dropList))
                        {
                            _ychList.Add(dropList);
                        }
                    }
                    // Two workers run StartYch on the same queue. Each one clears its own field
                    // when it finds the queue empty and exits, so a later call starts a new
                    // worker.
                    if (_ychThread == null)
                    {
                        _ychThread = new Thread(StartYch);
                        _ychThread.IsBackground = true;
                        _ychThread.Start();
                    }
                    if (_ychThread1 == null)
                    {
                        _ychThread1 = new Thread(StartYch);
                        _ychThread1.IsBackground = true;
                        _ychThread1.Start();
                    } 
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
            else
            {
                var drops = new Dictionary<int, Dictionary<string, IList<Trade>>>();
                var shops = new Dictionary<string, IList<Trade>>();
                shops.Add(url, tradeList);
                drops.Add(shopId, shops);
                Thread thread = new Thread(new ParameterizedThreadStart(DownloadResponse));
                thread.IsBackground = true;
                thread.Start(drops);
            }
        }

        /// <summary>
        /// Expects the shop id to url to trades dictionary built by OrderTmcMessage. Errors in the
        /// log upload and in the event loop are swallowed, so one bad trade ends only that batch's
        /// loop and not the thread's cleanup.
        /// </summary>
        public void DownloadResponse(object dicOrder)
        {
            try
            {
                int sid = 0;
                var drops = dicOrder as Dictionary<int, Dictionary<string, IList<Trade>>>;
                foreach (int shopId in drops.Keys)
                {
                    sid = Convert.ToInt32(shopId);
                    var shops = drops[shopId];
                    foreach (string url in shops.Keys)
                    {
                        var tradeList = shops[url];
                        if (tradeList != null && tradeList.Count > 0)
                        {
                            try
                            {
                                SaveLog(tradeList, shopId, url);
                            }
                            catch { }
                            try
                            {
                                foreach (var item in tradeList)
                                {
                                    //卖家发货前才执行
                                    var order = Session.GetFristEntityByWhere<Bill_order>("orderCode={0} and isTmcMessageProduceOk=0", new[] { DataConvert.ToString(item.Tid) });
                                    // Only orders already saved with isTmcMessageProduceOk 0
                                    // qualify, and only while the trade status maps to 1:
                                    // WAIT_SELLER_SEND_GOODS or SELLER_CONSIGNED_PART.
                                    if (order != null)
                                    {
                                        if (OrderStateConvert(item.Status) == 1)
                                        {
                                            //调用系统事件消息-触发
                                            QiMenProduce(DataConvert.ToString(item.Tid), sid);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex) { }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
            finally
            {
                // The finally block aborts the worker thread itself once the batch is done or has
                // failed.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Sends the QIMEN_ERP_TRANSFER event and then QIMEN_ERP_CHECK for one order. On success
        /// the order's IsTmcMessageProduceOk flag is set to 1, so DownloadResponse skips it next
        /// time. Errors are logged and give false.
        /// </summary>
        private bool QiMenProduce(string orderCode, int shopId)
        {
            bool gotResponse = false;
            try
            {
                //1、内购-下单后-调用系统事件消息
                QimenEventProduceRequest request = new QimenEventProduceRequest();
                request.Tid = DataConvert.ToString(orderCode);
                request.Status = "QIMEN_ERP_TRANSFER";

                Top.Api.Response.QimenEventProduceResponse response = ToolServer.Taobao.Tmc.QimenEventProduce(request, shopId);

                // A sub-error containing "status has already backflow" counts as already done. The
                // flag is set to 1 and the method returns true at once, so after the first event
                // the check event is not sent.
                if (response != null && !string.IsNullOrEmpty(response.SubErrCode) && response.SubErrCode.Contains("status has already backflow"))
                {
                    var dtomId = "update bill_order set IsTmcMessageProduceOk=1 where orderCode='" + (orderCode ?? string.Empty).Replace("'", "''") + "'";
                    Session.ExecuteNonQuery(dtomId);
                    return true;
                }
                // A failed reply is retried once. gotResponse becomes true whenever any reply arrived,
                // whether or not the retry succeeded.
                if (response != null && !response.IsSuccess)
                {
                    // 再来一次                    
                    response = ToolServer.Taobao.Tmc.QimenEventProduce(request, shopId);
                    gotResponse = true;
                }
                else if (response != null)
                {
                    gotResponse = true;
                }

                //3、内购-接单后-调用系统事件消息
                request.Tid = DataConvert.ToString(orderCode);
                request.Status = "QIMEN_ERP_CHECK";
                response = ToolServer.Taobao.Tmc.QimenEventProduce(request, shopId);
                if (response != null && !string.IsNullOrEmpty(response.SubErrCode) && response.SubErrCode.Contains("status has already backflow"))
                {
                    var dtomId = "update bill_order set IsTmcMessageProduceOk=1 where orderCode='" + (orderCode ?? string.Empty).Replace("'", "''") + "'";
                    Session.ExecuteNonQuery(dtomId);
                    return true;
                }
                if (response != null && !response.IsSuccess)
                {
                    // 再来一次
                    response = ToolServer.Taobao.Tmc.QimenEventProduce(request, shopId);
                    gotResponse = true;
                }
                else if (response != null)
                {
                    gotResponse = true;
                }
                // gotResponse is set only when at least one response arrived. A null response from
                // both calls leaves the order eligible for a later attempt.
                if (gotResponse)
                {
                    // Single quotes in the order code are doubled before it is placed in the SQL
                    // literal.
                    var dtom = "update bill_order set IsTmcMessageProduceOk=1 where orderCode='" + (orderCode ?? string.Empty).Replace("'", "''") + "'";
                    Session.ExecuteNonQuery(dtom);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return gotResponse;
        }

        /// <summary>
        /// Sends one log record per batch with the shop's user name, the url and the comma-joined
        /// trade ids. Any failure, including a missing shop, is logged instead of thrown.
        /// </summary>
        private void SaveLog(IList<Trade> trades, int shopId, string url)
        {
            try
            {
                Sys_sysLog sysLog = new Sys_sysLog();
                Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                sysLog.Userid = shop.Username;
                sysLog.Url = url;
                sysLog.Createtime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string ids = string.Empty;
                foreach (var trade in trades)
                {
                    // For example, trades 1001 and 1002 produce "1001,1002" after the trailing
                    // comma is trimmed.
                    ids += trade.Tid.ToString() + ",";
                }
                sysLog.Tradeids = ids.Trim(',');

                sysLog.Method = "order";
                sysLog.ShopId = shopId;
                sysLog.Oparettion = "下载订单";
                ToolServer.Taobao.UpdateYCHLog(sysLog);
            }
            catch (Exception ex)
            {
                Log.WriteLog("回传御城河日志失败，" + ex);
            }
        }
        #endregion

        /// <summary>
        /// 获取物流公司id
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private int GetLogisticsCompanyid(string name)
        {
            // Returns the first company whose name contains the given text, else the company named
            // 其他, else 0. An empty name matches every entry, because String.Contains with an empty
            // string is true.
            IList<Sys_shipCompany> list = ToolServer.BaseData.GetShipCompanyList();
            if (list != null && list.Count > 0)
            {
                List<Sys_shipCompany> findList =
                    ((List<Sys_shipCompany>)list).FindAll(
                       delegate(Sys_shipCompany p)
                       {
                           return p.Name.Contains(name);
                       }
                       );
                if (findList != null && findList.Count > 0)
                {
                    return findList[0].Id;
                }
                Sys_shipCompany find = ((List<Sys_shipCompany>)list).Find(
                   delegate(Sys_shipCompany p)
                   {
                       return p.Name == "其他";
                   }
                   );
                if (find != null)
                {
                    return find.Id;
                }
            }
            return 0;
        }

        #region IToolDao 成员

        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode
        {
            // Any empty value, the default or an assigned one, reads back as "OrderPrint". A null
            // value is returned as null.
            get
            {
                if (_toolCode == string.Empty) _toolCode = "OrderPrint";
                return _toolCode;
            }
            set
            {
                _toolCode = value;
            }
        }

        #endregion

        #region 公共方法
        /// <summary>
        /// 淘宝转换为系统评价状态
        /// </summary>
        /// <param name="sellerRate">是否已评价</param>
        /// <param name="buyerRate">是否已评价</param>
        /// <returns>评价状态：0未评价 1买家已评价 2卖家已评价 3买卖已评价</returns>
        private int AppraiseStateConvert(bool sellerRate, bool buyerRate)
        {
            // For example, seller rated and buyer not gives 2. Both gives 3 and neither gives 0.
            if (sellerRate && buyerRate) return 3;
            if (sellerRate && !buyerRate) return 2;
            if (!sellerRate && buyerRate) return 1;
            return 0;
        }

        /// <summary>
        /// 淘宝转换为系统订单配送方式
        /// </summary>
        /// <param name="apiShipWay">api查询的配送方式</param>
        /// <returns>本系统查询的配送方式</returns>
        private int OrderShipWayConvert(string apiShipWay)
        {
            // The value is trimmed before matching. Virtual, empty and unknown values all give 0,
            // so 0 does not tell virtual shipping apart from an unknown one.
            if (string.IsNullOrEmpty(apiShipWay)) return 0;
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
        /// 淘宝转换为系统订单状态
        /// </summary>
        /// <param name="apiOrderState">api查询比较的订单状态</param>
        /// <returns>本系统查询的订单状态</returns>
        private int OrderStateConvert(string apiOrderState)
        {
            // Maps to 0 unpaid, 1 paid, 2 awaiting buyer confirmation, 3 signed or finished, and 4
            // closed. Partial shipment counts as 1, and empty or unknown statuses give 0.
            if (string.IsNullOrEmpty(apiOrderState)) return 0;
            switch (apiOrderState.Trim())
            {
                case "TRADE_NO_CREATE_PAY": return 0;
                case "WAIT_BUYER_PAY": return 0;
                case "WAIT_SELLER_SEND_GOODS": return 1;
                case "WAIT_BUYER_CONFIRM_GOODS": return 2;
                case "TRADE_BUYER_SIGNED": return 3;
                case "TRADE_FINISHED": return 3;
                case "TRADE_CLOSED": return 4;
                case "TRADE_CLOSED_BY_TAOBAO": return 4;
                case "SELLER_CONSIGNED_PART": return 1;   //部分发货
                default: return 0;
            }
        }

        /// <summary>
        /// 淘宝转换为子订单状态
        /// </summary>
        /// <param name="apiOrderState">api查询的订单状态</param>
        /// <returns>本系统对应的订单状态</returns>
        private int OrderProductStateConvert(string apiOrderState)
        {
            // Uses its own numbering, different from the order states: awaiting confirmation gives
            // 4, signed or finished gives 5, and closed gives 8. Empty or unknown values give -1.
            if (string.IsNullOrEmpty(apiOrderState)) return -1;
            switch (apiOrderState.Trim())
            {
                case "WAIT_BUYER_PAY": return 0;
                case "TRADE_NO_CREATE_PAY": return 0;
                case "WAIT_SELLER_SEND_GOODS": return 1;
                case "WAIT_BUYER_CONFIRM_GOODS": return 4;
                case "TRADE_CLOSED": return 8;
                case "TRADE_CLOSED_BY_TAOBAO": return 8;
                case "TRADE_BUYER_SIGNED": return 5;
                case "TRADE_FINISHED": return 5;
                default: return -1;
            }
        }

        /// <summary>
        /// 淘宝转换为退款状态（依照淘宝API）
        /// </summary>
        /// <param name="apiRefundState">退款状态</param>
        /// <returns>本系统退款状态</returns>
        private int RefundStateConvert(string apiRefundState)
        {
            // -1 means no refund and is also the result for unknown values. The order-level code
            // treats 0 to 3 as an active refund that puts the order into state 5.
            if (string.IsNullOrEmpty(apiRefundState)) return -1;
            switch (apiRefundState.Trim())
            {
                case "WAIT_SELLER_AGREE": return 0;
                case "WAIT_BUYER_RETURN_GOODS": return 2;
                case "WAIT_SELLER_CONFIRM_GOODS": return 3;
                case "SELLER_REFUSE_BUYER": return 1; // 淘宝拒绝，我们是客户退回货物，我先写上拒绝，和商品逻辑一样
                case "CLOSED": return 5;    // 退款关闭
                case "SUCCESS": return 4;   // 退款成功
                case "DS_REFUND_OK": return 4; //供应商 已同意退款（用于代理商，代理商同意给分销商退款后变成这个状态
                default: return -1;
            }
        }

        /// <summary>
        /// 推送订单
        /// </summary>
        private void PushOrder(int sysId,string shopName,
            string province, string city, string district, string area,
            string address, string phone, string name, 
            string productName, decimal totalPrice,int productNum,
            string orderTime)
        {
            // The push is skipped when the OrderInfoPush system setting converts to false. The
            // setting defaults to "true".
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true")))
            {
                return;
            }
            // The JSON text is built by concatenation: sysId, totalPrice and productNum are
            // unquoted numbers and every other field is a quoted string.
            string data = "{\"sysId\":" + sysId + ",\"shopName\":\"" + shopName 
                + "\",\"province\":\"" + province 
                + "\",\"city\":\"" + city + "\",\"district\":\"" + district
                + "\",\"area\":\"" + area + "\",\"address\":\"" + address 
                + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name
                + "\",\"productName\":\"" + productName
                + "\",\"totalPrice\":" + totalPrice 
                + ",\"productNum\":" + productNum + ",\"orderTime\":\"" + orderTime + "\"}";           
            // Items are queued under the static lock. The worker is started only when its thread
            // field is null.
            lock (_lockPush)
            {
                if (_pushOrderList == null)
                {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(data);
                }
                else
                {
                    _pushOrderList.Add(data);
                }
            }
            if (_pushOrderThread == null)
            {
                _pushOrderThread = new Thread(StartPush);
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
        }

        /// <summary>
        /// Takes one item at a time from the front of the queue, encrypts it with fixed key and IV
        /// strings and sends it through KdSDK. A reply whose Success text is "false" has its
        /// ErrMessage logged.
        /// </summary>
        private void StartPush()
        {
            bool keepRunning = true;
            try
            {
                while (keepRunning)
                {
                    // The loop stops only while the list is null. Once PushOrder has created it,
                    // the worker keeps polling every 5 ms even when the list is empty.
                    if (_pushOrderList != null)
                    {
                        if (_pushOrderList.Count > 0)
                        {
                            string data = "";
                            lock (_lockPush)
                            {
                                data = _pushOrderList[0];
                                _pushOrderList.RemoveAt(0);
                            }
                            if (!string.IsNullOrEmpty(data))
                            {
                                RijndaelCryptThreaSafe crypt = new RijndaelCryptThreaSafe("ENCRYPTION_KEY_PLACEHOLDER_00000", "IV_PLACEHOLDER00");
                                if (crypt != null)
                                {
                                    data = crypt.EncryptTo(data);
                                    PushOrderInfoResponse pushOrderInfoResponse = KdSDK.GetKdExpressMessage.PushOrderInfo(data);
                                    if (pushOrderInfoResponse != null)
                                    {
                                        if (!string.IsNullOrEmpty(pushOrderInfoResponse.Success) && pushOrderInfoResponse.Success.ToLower() == "false")
                                        {
                                            Log.WriteLog(pushOrderInfoResponse.ErrMessage);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        keepRunning = false;
                        Thread.Sleep(500);
                    }
                    Thread.Sleep(5);
                } 
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // The thread field is cleared and the thread aborted, so the next PushOrder call
                // starts a new worker.
                if (_pushOrderThread != null)
                {
                    _pushOrderThread.Abort();
                    _pushOrderThread = null;
                }
            }
        }

        /// <summary>
        /// Queues an order for QiMen events only when the status maps to 1 and the TMC flag is
        /// still 0. List.Contains relies on Bill_order's equality to skip duplicates.
        /// </summary>
        private void QimenEventProduce(string status, Bill_order order)
        {
            try
            {
                if (OrderStateConvert(status) == 1)
                {
                    if (order.IsTmcMessageProduceOk == 0)
                    {
                        lock (_lockQm)
                        {
                            if (_qmList == null)
                            {
                                _qmList = new List<Bill_order>();
                            }
                            if (!_qmList.Contains(order))
                            {
                                _qmList.Add(order);
                            }
                        }
                        if (_qmThread == null)
                        {
                            _qmThread = new Thread(StartProduce);
                            _qmThread.IsBackground = true;
                            _qmThread.Start();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Takes one queued order at a time and calls QiMenProduce with its code and shop id. An
        /// entry with an empty code or a non-positive shop id is treated like an empty queue and
        /// ends the loop.
        /// </summary>
        private void StartProduce()
        {
            bool keepRunning = true;
            try
            {
                while (keepRunning)
                {
                    try
                    {
                        string orderCode = "";
                        int shopId = 0;
                        lock (_lockQm)
                        {
                            if (_qmList != null && _qmList.Count > 0)
                            {
                                orderCode = _qmList[0].Ordercode;
                                shopId = _qmList[0].Shopid;
                                _qmList.RemoveAt(0);
                            }
                        }
                        if (!string.IsNullOrEmpty(orderCode) && shopId > 0)
                        {
                            QiMenProduce(orderCode, shopId);
                        }
                        else
                        {
                            keepRunning = false;
                            Thread.Sleep(500);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                    Thread.Sleep(5);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // The field is cleared in finally, so QimenEventProduce starts a new worker for
                // the next order.
                if (_qmThread != null)
                {
                    _qmThread.Abort();
                    _qmThread = null;
                }
            }
        }

        /// <summary>
        /// Removes one batch at a time from the shared queue under the lock and uploads its log
        /// through SaveLog. Errors on a batch are logged and the loop carries on, and the first
        /// empty poll ends the worker.
        /// </summary>
        private void StartYch()
        {
            bool keepRunning = true;
            try
            {
                while (keepRunning)
                {
                    try
                    {
                        Dictionary<int, Dictionary<string, IList<Trade>>> dropList = null;
                        lock (_lockYch)
                        {
                            if (_ychList != null && _ychList.Count > 0)
                            {
                                dropList = _ychList[0];
                                _ychList.RemoveAt(0);
                            }
                        }
                        if (dropList != null)
                        {
                            foreach (int shopId in dropList.Keys)
                            {
                                var shops = dropList[shopId];
                                foreach (string url in shops.Keys)
                                {
                                    var tradeList = shops[url];
                                    if (tradeList != null && tradeList.Count > 0)
                                    {
                                        SaveLog(tradeList, shopId, url);
                                    }
                                }
                            }
                        }
                        else
                        {
                            Thread.Sleep(50);
                            keepRunning = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                    Thread.Sleep(5);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // Both workers run this method, so each one clears only the field whose thread id
                // equals its own, leaving the other worker's field untouched.
                if (_ychThread != null && _ychThread.ManagedThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId)
                {
                    _ychThread.Abort();
                    _ychThread = null;
                }
                if (_ychThread1 != null && _ychThread1.ManagedThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId)
                {
                    _ychThread1.Abort();
                    _ychThread1 = null;
                }
            }
        }
        #endregion  

        #region lock变量
        /// <summary>
        /// These lock objects are static, so they guard across every instance, while the lists they
        /// protect are instance fields.
        /// </summary>
        private static readonly object _lockOrder = new object();
        private static readonly object _lockPush = new object();
        private static readonly object _lockProduct = new object();
        private static readonly object _lockQm = new object();
        private static readonly object _lockYch = new object();
        #endregion
        #region 私有变量
        /// <summary>
        /// Cache behind the ShipCompnay property, filled on first read.
        /// </summary>
        private DataTable _ShipCompnay;
        private Dictionary<string, Bill_orderProduct> _productInfo = new Dictionary<string, Bill_orderProduct>();
        private DeliveryMappingDao DeliveryMappingDao = new DeliveryMappingDao();
        private string _toolCode = string.Empty;
        /// <summary>
        /// Queue, worker and lock groups: _pushOrderList with _pushOrderThread and _lockPush,
        /// _qmList with _qmThread and _lockQm, and _ychList with its two threads and _lockYch.
        /// </summary>
        private IList<string> _pushOrderList;
        private Thread _pushOrderThread = null;
        private IList<Bill_order> _qmList;
        private Thread _qmThread = null;
        private IList<Dictionary<int, Dictionary<string, IList<Trade>>>> _ychList;
        private Thread _ychThread = null;
        private Thread _ychThread1 = null; 
        #endregion

    }
}
