/*
 * Turns a Paipai deal into a local order row plus one product row per item, then saves them. It
 * updates the stored order with the same order code, or inserts a new one when there is none. Both
 * SaveOrderDetail overloads follow the same path: copy buyer, payment and time fields; split the
 * receiver address into province, city, district and street through lookups in
 * ToolServer.BaseData; build the product rows while rolling item refund states into the order;
 * then update or insert through Session. The private converters at the end turn the platform's
 * state, flag and ship-way strings into the integer codes both overloads store. The
 * DealDetailResponse overload also asks the deal search for the cash-on-delivery id and replaces
 * double quotes in address text. The Deal overload takes that id from the deal and copies item
 * pictures through ImageOperator.
 */
namespace jalrero.OrderPrint.Dao
{
    using Jalrero.OrderPrint.Common;
    using jalrero.DbEntity;
    using jalrero.OrderPrint.DbEntity;
    using jalrero.OrderPrint.IDao;
    using Open.Paipai.Request;
    using Open.Paipai.Response;
    using Open.Paipai.Business;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text.RegularExpressions;
    using Renrafen.CommonUtil;
    using Renrafen.CommonUtil.Encrypt;
    using Renrafen.DataUtil;
    using Renrafen.DataUtil.bzd;
    using Renrafen.Tool.ComModule.Commom;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.IDao;
    using Renrafen.ToolBox.Tool;
    using System.Net;

    /// <summary>
    /// 下载拍拍网的订单.
    /// </summary>
    public class DownloadOfPaipaiOrderDetailDao : CommonBaseDao, IDownloadOfPaipaiOrderDetailDao
    {
        /// <summary>
        /// Starts empty, so the first read of ToolCode substitutes "OrderPrint". Setting it back to
        /// string.Empty brings that default back, while setting it to null makes the getter return
        /// null.
        /// </summary>
        private string _toolCode = string.Empty;

        /// <summary>
        /// 订单转换
        /// </summary>
        /// <param name="trade"></param>
        /// <param name="shopId"></param>
        public void SaveOrderDetail(DealDetailResponse trade, int shopId, bool isCover)
        {
            // An order already stored under the same order code is reused. Every field assigned
            // below overwrites the stored row, and fields not assigned keep their stored values.
            // Without a match, a fresh order with Isdelete 0 is built, and it takes the insert
            // branch at the end as long as its Id is not positive.
            Bill_order order = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", trade.DealCode);
            if (order == null)
            {
                order = new Bill_order();
                order.Isdelete = 0;
            }
            else
            {
                order.Id = order.Id;
            }

            // Rating, flag and ship-way strings are turned into local integer codes by the private
            // converters at the end of the class; unrecognised strings fall back to each
            // converter's default.
            order.Appraisestate = this.AppraiseStateConvert(trade.DealRateState);
            order.ArriveDays = 3;
            //0：普通订单 1：货到付款订单
            order.Billtype = 0;
            order.Buyeraccount = DataConvert.ToString(trade.BuyerUin);
            // Straight double quotes in the address become the typographic “ character. An address
            // without quotes, including a null or empty one, is copied unchanged.
            if (!string.IsNullOrEmpty(trade.ReceiverAddress) && trade.ReceiverAddress.Contains("\""))
            {
                order.Buyeraddress = trade.ReceiverAddress.Replace('"', '“');
            }
            else
            {
                order.Buyeraddress = trade.ReceiverAddress;
            }

            order.Buyerimaccount = DataConvert.ToString(trade.BuyerUin);
            order.Buyerimtype = 0;
            if (!string.IsNullOrEmpty(trade.BuyerRemark))
            {
                // Buyer remarks are capped at 490 characters: a 500-character remark keeps
                // characters 0 to 489, while a 489-character remark is copied whole. Null or empty
                // remarks pass through as they are.
                if (trade.BuyerRemark.Length >= 490)
                    order.Buyermessage = trade.BuyerRemark.Substring(0, 490);
                else
                    order.Buyermessage = trade.BuyerRemark;
            }
            else
            {
                order.Buyermessage = trade.BuyerRemark;
            }
            
            order.Buyername = trade.ReceiverName;
            order.Buyernick = trade.BuyerName;
            // The receiver's landline is preferred for Buyerphone; the mobile number is used only
            // when the landline is null or empty.
            order.Buyerphone = string.IsNullOrEmpty(trade.ReceiverPhone) ? trade.ReceiverMobile : trade.ReceiverPhone;
            // A consignment time string containing "1970" is skipped, so Deliverytime keeps
            // whatever it held before, which for an existing order is its stored value.
            if (!string.IsNullOrEmpty(trade.SellerConsignmentTime) && !trade.SellerConsignmentTime.Contains("1970"))
            {
                order.Deliverytime = DataConvert.ToDateTime(trade.SellerConsignmentTime);
            }
            order.Detailurl = trade.DealDetailLink;
            order.Discountfee = DataConvert.ToDecimal(trade.CouponFee);
            order.Downloadtime = DateTime.Now;
            order.Invoicename = trade.InvoiceTitle;

            if (!string.IsNullOrEmpty(trade.WuliuCompany))
            {
                // The carrier name is mapped to a local ship company through the base data
                // service. When no company comes back, Logisticscompanyid and Logisticscompany
                // keep their previous values, while Logisticsno below is still overwritten with
                // the deal's tracking code.
                Sys_shipCompany shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(2, trade.WuliuCompany);
                if (shipCompany != null)
                {
                    order.Logisticscompanyid = shipCompany.Id;
                    order.Logisticscompany = shipCompany.Name;
                }
            }
            order.Logisticsno = trade.WuliuCode;
            //0：普通订单 1：款到发货 
            order.Logisticstype = 0;
            order.Modifytime = DateTime.Now;
            order.Ordercode = trade.DealCode;
            order.Orderremark = trade.DealNote;
            order.Orderremarkflag = this.OrderFlagConvert(trade.DealNoteType);
            order.Payacount = DataConvert.ToString(trade.BuyerUin);
            order.Payacounttype = 1;
            // 单位转换(分)
            order.Payment = DataConvert.ToDecimal(trade.DealPayFeeTotal) / 100;
            order.Postfee = DataConvert.ToDecimal(trade.Freight) / 100;
            // Paytime is written only when the parsed pay time is later than the parsed creation
            // time. Receipttime is considered only inside that branch, and only when the end time
            // is also later than creation. A deal whose pay time is not after its creation time
            // leaves both fields as they were.
            if (DataConvert.ToDateTime(trade.PayTime).CompareTo(DataConvert.ToDateTime(trade.CreateTime)) > 0)
            {
                if (!string.IsNullOrEmpty(trade.PayTime))
                {
                    order.Paytime = DataConvert.ToDateTime(trade.PayTime);
                }

                if (DataConvert.ToDateTime(trade.DealEndTime).CompareTo(DataConvert.ToDateTime(trade.CreateTime)) > 0 &&
                    !string.IsNullOrEmpty(trade.DealEndTime))
                {
                    order.Receipttime = DataConvert.ToDateTime(trade.DealEndTime);
                }
            }

            DataTable citys = new DataTable();
            DataTable districts = new DataTable();
            DataTable provines = new DataTable();

            string city = null;
            string district = null;
            string proince = null;

            string streetText = String.Empty;
            Regex reg = new Regex(@"\s{1,}", RegexOptions.IgnoreCase);
            // Runs of whitespace collapse to one space, so the address splits into tokens that are
            // looked up as province, city and district. A null ReceiverAddress is read as empty.
            string addr = reg.Replace((trade.ReceiverAddress ?? string.Empty).Trim(), " ").Trim();
            // For example, "广东省 深圳市 南山区 科技园路1号" yields four tokens: token 0 is read as province,
            // token 1 as city, token 2 as district and the rest as street. An empty address yields
            // a single empty token, which skips both lookup branches below.
            String[] arrayCode = addr.Split(' ');
            Sys_sysDistrict b = new Sys_sysDistrict();
            // With three or more tokens, the children of token 1 are fetched first. If it has
            // children, token 2 is looked for among them as an exact district name. Otherwise
            // token 0 is tried as a parent, with token 1 as part of a child's name.
            if (arrayCode.Length > 2)
            {
                IList<Sys_sysDistrict> diqus = ToolServer.BaseData.GetDistrictByParentName(1, arrayCode[1]);
                if (diqus != null && diqus.Count > 0)
                {
                    // An exact match fixes district from that child. A second lookup of the
                    // child's parent by name then supplies city, and that parent's own parent
                    // supplies province. In the example, if 南山区 is found under 深圳市, city becomes
                    // 深圳市 and province becomes whatever parent 深圳市 has.
                    Sys_sysDistrict tt = ((List<Sys_sysDistrict>)diqus).Find(p => p.District == arrayCode[2]);
                    if (tt != null)
                    {
                        string code = tt.Districtcode;
                        district = tt.District;
                        Sys_sysDistrict kk = ToolServer.BaseData.GetDistrictByName(1, tt.Parent);
                        if (kk != null)
                        {
                            string codess = kk.Districtcode;
                            city = kk.District;
                            proince = kk.Parent;
                        }
                    }
                    else
                    {
                        // When token 2 is not one of the children, the first child whose parent
                        // name contains token 0 supplies city and province from its own District
                        // and Parent; district stays null.
                        Sys_sysDistrict ss = ((List<Sys_sysDistrict>)diqus).Find(p => p.Parent.Contains(arrayCode[0]));
                        if (ss != null)
                        {
                            city = ss.District;
                            string code = ss.Districtcode;
                            proince = ss.Parent;
                        }
                        else
                        {
                            // Last resort for three or more tokens: token 1 looked up directly by
                            // name supplies city and, through its parent, province; district stays
                            // null.
                            Sys_sysDistrict dis = ToolServer.BaseData.GetDistrictByName(1, arrayCode[1]);
                            if (dis != null)
                            {
                                city = dis.District;
                                string code = dis.Districtcode;
                                proince = dis.Parent;
                            }
                        }
                    }
                }
                else
                {
                    // Token 1 has no children on this path, so token 0 is treated as the parent,
                    // and the first child whose name contains token 1 supplies city and province;
                    // district stays null.
                    diqus = ToolServer.BaseData.GetDistrictByParentName(1, arrayCode[0]);
                    if (diqus != null && diqus.Count > 0)
                    {
                        Sys_sysDistrict tt = ((List<Sys_sysDistrict>)diqus).Find(p => p.District.Contains(arrayCode[1]));
                        if (tt != null)
                        {
                            city = tt.District;
                            string code = tt.Districtcode;
                            proince = tt.Parent;
                        }
                    }
                }
            }
            else if (arrayCode.Length > 1)
            {
                // With exactly two tokens, token 0 matched as a district by name gives its city and
                // parent; when it does not match, its first child's city and parent are used.
                Sys_sysDistrict tt = ToolServer.BaseData.GetDistrictByName(1, arrayCode[0]);
                if (tt == null)
                {
                    IList<Sys_sysDistrict> diqus = ToolServer.BaseData.GetDistrictByParentName(1, arrayCode[0]);
                    if (diqus != null && diqus.Count > 0)
                    {
                        tt = diqus[0];
                    }
                }
                if (tt != null)
                {
                    proince = tt.Parent;
                    string code = tt.Districtcode;
                    city = tt.District;
                }
            }

            // The street text is whatever follows the first occurrence of the found district, or
            // of the city when no district was found. In the example, the text after 南山区 is "
            // 科技园路1号", including the separating space.
            if (!string.IsNullOrEmpty(district))
            {
                if (addr.IndexOf(district) >= 0)
                {
                    int index = addr.IndexOf(district);
                    streetText = addr.Substring(index + district.Length);
                }
            }
            else if (!string.IsNullOrEmpty(city) && addr.IndexOf(city) >= 0)
            {
                int index = addr.IndexOf(city);
                streetText = addr.Substring(index + city.Length);
            }

            // The street address held before this download is kept so that DealType can tell below
            // whether the address changed.
            string oldStreetAddress = order.Receiverstreetaddress;
            // Street text found after a district or city wins. Otherwise a non-empty address falls
            // through the heuristics below, and an empty address leaves the stored street address
            // untouched.
            if (!string.IsNullOrEmpty(streetText))
            {
                if (streetText.Contains("\""))
                {
                    order.Receiverstreetaddress = streetText.Replace('"', '“');
                }
                else
                {
                    order.Receiverstreetaddress = streetText;
                }
            }
            else if (!string.IsNullOrEmpty(addr))
            {
                // With every occurrence of the last token removed, a 区 or 县 at a position past 0
                // marks where the street starts; 区 is checked first. For "北京 朝阳区建国路", the
                // shortened text is "北京 ", which has neither character, so the next branch takes
                // the last token "朝阳区建国路" as the street.
                if (addr.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("区") > 0 || addr.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("县") > 0)
                {
                    int index = addr.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("区");
                    if (index > 0)
                    {
                        // The street text starts one character after the 区, or after the 县 in the
                        // else branch. It runs to the end of the full address, so it includes the
                        // last token.
                        streetText = addr.Substring(index + 1);
                    }
                    else
                    {
                        index = addr.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("县");
                        streetText = addr.Substring(index + 1);
                    }
                    if (!string.IsNullOrEmpty(streetText))
                    {
                        if (streetText.Contains("\""))
                        {
                            order.Receiverstreetaddress = streetText.Replace('"', '“');
                        }
                        else
                        {
                            order.Receiverstreetaddress = streetText;
                        }
                    }
                    else
                    {
                        order.Receiverstreetaddress = streetText;
                    }
                }
                else if (arrayCode != null && arrayCode.Length > 0)
                {
                    // Without a 区 or 县, four or more tokens take the street as everything after
                    // token 2 plus one separating space; three or fewer tokens take the last token
                    // alone.
                    if (arrayCode.Length > 3)
                    {
                        if (addr.IndexOf(arrayCode[2]) > 0)
                        {
                            int index = addr.IndexOf(arrayCode[2]);
                            // For example, "浙江省 杭州市 西湖路 12号 5楼", reaching here without district or
                            // city text, gives the index of "西湖路" plus its length plus 1, so the
                            // street is "12号 5楼". When token 2 is found only at position 0,
                            // nothing is assigned.
                            streetText = addr.Substring(index + arrayCode[2].Length + 1);
                            if (!string.IsNullOrEmpty(streetText))
                            {
                                if (streetText.Contains("\""))
                                {
                                    order.Receiverstreetaddress = streetText.Replace('"', '“');
                                }
                                else
                                {
                                    order.Receiverstreetaddress = streetText;
                                }
                            }
                            else
                            {
                                order.Receiverstreetaddress = streetText;
                            }
                        }
                    }
                    else
                    {
                        // An empty last token is copied as it is; otherwise any quotes in it are
                        // replaced the same way as in the full address.
                        if (!string.IsNullOrEmpty(arrayCode[arrayCode.Length - 1]))
                        {
                            if (arrayCode[arrayCode.Length - 1].Contains("\""))
                            {
                                order.Receiverstreetaddress = arrayCode[arrayCode.Length - 1].Replace('"', '“');
                            }
                            else
                            {
                                order.Receiverstreetaddress = arrayCode[arrayCode.Length - 1];
                            }
                        }
                        else
                        {
                            order.Receiverstreetaddress = arrayCode[arrayCode.Length - 1];
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(trade.ReceiverAddress))
                {
                    if (trade.ReceiverAddress.Contains("\""))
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
            }

            // DealType is "0" only when both the street address and the concatenated district text
            // equal what the order held before; a change in either gives "1".
            if (oldStreetAddress == order.Receiverstreetaddress)
            {
                if (proince + city + district == order.Receiverdistrict)
                {
                    order.DealType = "0";
                }
                else
                {
                    order.DealType = "1";
                }
            }
            else
            {
                order.DealType = "1";
            }
            // String concatenation treats null parts as empty, so the district text is province,
            // city and district run together, for example "广东省深圳市南山区", and it is empty when every
            // lookup failed.
            order.Receiverdistrict = proince + city + district;
            // With no district text at all, the whole receiver address, with quotes replaced,
            // becomes the street address and overrides the heuristics above. This happens after
            // DealType was already decided.
            if (string.IsNullOrEmpty(order.Receiverdistrict))
            {
                if (!string.IsNullOrEmpty(trade.ReceiverAddress))
                {
                    if (trade.ReceiverAddress.Contains("\""))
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
            }

            // The district id comes from the city's children: an exact district-name match first,
            // else the first child whose parent equals the province. When the city has no
            // children, the province's children are searched for the city itself. If nothing
            // matches, Receiverdistrictid keeps its earlier value.
            IList<Sys_sysDistrict> ditricts = ToolServer.BaseData.GetDistrictByParentName(1, city);
            if (ditricts.Count > 0)
            {
                b = ((List<Sys_sysDistrict>)ditricts).Find(p => p.District == district);
                if (b != null)
                {
                    order.Receiverdistrictid = b.Id;
                }
                else
                {
                    Sys_sysDistrict c = ((List<Sys_sysDistrict>)ditricts).Find(p => p.Parent == proince);
                    if (c != null)
                    {
                        order.Receiverdistrictid = c.Id;
                    }
                }
            }
            else
            {
                ditricts = ToolServer.BaseData.GetDistrictByParentName(1, proince);
                if (ditricts != null && ditricts.Count > 0)
                {
                    Sys_sysDistrict d = ((List<Sys_sysDistrict>)ditricts).Find(p => p.District == city);
                    if (d != null)
                    {
                        order.Receiverdistrictid = d.Id;
                    }
                }
            }

            order.Receivermobile = trade.ReceiverMobile;
            order.Receivername = trade.ReceiverName;
            order.Receiverphone = trade.ReceiverPhone;
            order.Receiverzip = trade.ReceiverPostcode;
            // Refundstate is reset to -1 so that the item loop below can adopt the first item
            // refund state other than -1.
            order.Refundstate = -1;
            order.Shippingtype = this.OrderShipWayConvert(trade.TransportType);
            order.Shopid = shopId;
            // The state is recomputed from the deal state only while no cash-on-delivery id is
            // stored, so an order that already has a PPCod keeps its saved State. The search
            // below, which may fill PPCod, runs after this check.
            if (order.PPCod == "" || order.PPCod == null)
            {
                order.State = this.OrderStateConvert(trade.DealState);
            }

            //根据单号查询货到付款单号
            SellerSearchDealListRequest dealListRequest = new SellerSearchDealListRequest(null, null, null, null, null, null, DataConvert.ToLong(trade.SellerUin), null, null, null, null);
            // The seller search is narrowed to this order code. Only a response without error that
            // holds exactly one deal sets PPCod; a null response is logged, and any other result
            // leaves PPCod as it was.
            dealListRequest.DealCode = order.Ordercode;
            SellerSearchDealListResponse dealListResponse = ToolServer.Paipai.Deal.SellerSearchDealList(dealListRequest, shopId);
            if (dealListResponse == null)
            {
                Renrafen.CommonUtil.Log.WriteLog("根据单号请求PPCOD失败");
            }
            else if (!dealListResponse.IsError && dealListResponse.DealList != null && dealListResponse.DealList.Count == 1)
            {
                Deal deal = dealListResponse.DealList[0];
                order.PPCod = deal.PPCodId;
            }
          
            // Totalfee sums price times count over items that have both values, leaving out
            // adjustments, then divides by 100: one item priced 1999 with count 2 gives 3998 and a
            // Totalfee of 39.98.
            decimal _dealTotalMoney = 0;
            foreach (ItemDetail it in trade.ItemList)
            {
                if (it.ItemDealPrice != null && it.ItemDealCount != null)
                {
                    _dealTotalMoney += Convert.ToDecimal(it.ItemDealPrice) * Convert.ToInt32(it.ItemDealCount);
                }
            }

            order.Totalfee = _dealTotalMoney / 100;
            order.Tradecode = trade.TenpayCode;
            if (!string.IsNullOrEmpty(trade.CreateTime))
            {
                order.Tradetime = DataConvert.ToDateTime(trade.CreateTime);
            }

            IList<Bill_orderProduct> orderProductList = new List<Bill_orderProduct>();

            //订单明细对应的商品，属于同一种商品的明细，占用的名称、外部编码、数量;
            string productName = string.Empty;

            //长度不得超过100，商品名称&规格&规格，逗号分隔;
            string productOuterCodes = string.Empty;

            //商品数量
            int nums = 0;

            string refundRemark = string.Empty;

            decimal dealTotalMoney = 0;
            decimal totalPrice = 0;
            // Each item becomes one product row. The loop also builds the joined names and outer
            // codes, the total count, the refund state and the logistics type, which are copied
            // onto the order afterwards.
            if (trade.ItemList != null && trade.ItemList.Count > 0)
            {
                foreach (ItemDetail i in trade.ItemList)
                {
                    Bill_orderProduct orderProduct = null;
                    // Refundremark ends up holding the last item's refund description, since each
                    // pass overwrites it.
                    refundRemark = i.RefundStateDesc;
                    orderProduct = new Bill_orderProduct();
                    orderProduct.Adjustfee = i.ItemAdjustPrice != null ? Renrafen.CommonUtil.DataConvert.ToDecimal(i.ItemAdjustPrice) / 100 : 0;
                    orderProduct.ChildOrderCode = i.DealSubCode;
                    orderProduct.Modifytime = DateTime.Now;
                    orderProduct.Nums = Renrafen.CommonUtil.DataConvert.ToInt(i.ItemDealCount);
                    orderProduct.Outercode = i.ItemLocalCode;
                    Renrafen.Tool.ComModule.Commom.ImageOperator imgOperator = new Renrafen.Tool.ComModule.Commom.ImageOperator();
                    orderProduct.Photo = i.ItemPic80;
                    orderProduct.Price = i.ItemDealPrice != null ? DataConvert.ToDecimal(i.ItemDealPrice) / 100 : 0;
                    orderProduct.Productname = i.ItemName;
                    orderProduct.Productonlinekey = DataConvert.ToString(i.ItemCode);
                    orderProduct.Productsellproperty = i.StockAttr;
                    orderProduct.Productstate = this.OrderProductStateConvert(i.ItemDealState);
                    // Items with a refund state feed the order. The first one mapped to something
                    // other than -1 becomes the order's Refundstate, and any mapped to 0, 1, 2 or
                    // 3 moves the order to State 5. For example, "DS_REFUND_WAIT_BUYER_DELIVERY"
                    // maps to 2 and sets State 5, while "DS_REFUND_START" maps to -1 and changes
                    // neither.
                    if (!string.IsNullOrEmpty(i.RefundState))
                    {
                        orderProduct.Refundstate = RefundStateConvert(i.RefundState);
                        if (orderProduct.Refundstate != -1 && order.Refundstate == -1)
                        {
                            order.Refundstate = orderProduct.Refundstate;
                        }
                        if (order.State != 5)
                        {
                            if (orderProduct.Refundstate == 2 || orderProduct.Refundstate == 1 || orderProduct.Refundstate == 0 || orderProduct.Refundstate == 3)
                            {
                                order.State = 5;
                            }
                        }
                    }

                    // A short title is copied from any stored product row that has the same online
                    // key and a non-null shortTitle, so titles set on earlier orders carry over to
                    // new rows.
                    if (!string.IsNullOrEmpty(orderProduct.Productonlinekey))
                    {
                        string shortTitle = string.Empty;
                        //根据线上商品ID去本地查询有没有线上数据，
                        string where = "shortTitle is not null and productOnlineKey={0}";
                        Bill_orderProduct onlineProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(where, orderProduct.Productonlinekey);
                        if (onlineProduct != null)
                        {
                            orderProduct.Shorttitle = onlineProduct.Shorttitle;
                        }
                    }
                    orderProduct.Skuoutercode = DataConvert.ToString(i.StockLocalCode);

                    // The line total is price times count plus the adjustment, all in the smallest
                    // unit: price 1500, count 2 and adjustment 100 give 3100, so Totalprice is 31.
                    // A zero result leaves Totalprice unset.
                    dealTotalMoney = 0;
                    if (i.ItemDealPrice != null && i.ItemDealCount != null)
                    {
                        dealTotalMoney = Convert.ToDecimal(i.ItemDealPrice) * Convert.ToInt32(i.ItemDealCount);
                        if (i.ItemAdjustPrice != null)
                        {
                            dealTotalMoney = dealTotalMoney + i.ItemAdjustPrice.Value;
                        }
                    }
                    if (dealTotalMoney != 0)
                    {
                        orderProduct.Totalprice = dealTotalMoney / 100;
                    }
                    orderProductList.Add(orderProduct);
                    // Names are appended while the joined text is shorter than 400 characters, so
                    // the last name added can push it past 400. Outer codes are appended without a
                    // limit and cut after the loop.
                    if (productName.Length < 400)
                    {
                        productName = productName + orderProduct.Productname + ",";
                    }

                    productOuterCodes = productOuterCodes + orderProduct.Outercode + ",";
                    nums = nums + orderProduct.Nums;
                    //拍拍网订单载入参数“非拍拍买家是否自己联系卖家选择快递”;
                    string[] tpm = i.TradePropertymask.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                    // The property mask is split on underscores. A token equal to "64" sets
                    // Logisticstype to 1 for the whole order, and nothing in the loop sets it back
                    // to 0.
                    if (tpm.Length > 0)
                    {
                        foreach (string tp in tpm)
                        {
                            if (tp != "16384" && tp == "64")
                            {
                                order.Logisticstype = 1;
                            }
                        }
                    }
                }
            }

            // The pay account type of 1 set earlier is replaced here by the value derived from the
            // deal state.
            order.Payacounttype = this.OrderPayAccountConvert(trade.DealState);

            //订单填充订单明细的相关信息
            order.Productname = productName.Trim(',').IndexOf(',') > 0 ? "【多件】" + productName.Trim(',') : productName;
            // For example, names "A," and "B," join to "A,B,"; after trimming, this still contains
            // a comma, so the order name becomes "【多件】A,B". Outer codes of 90 characters or more
            // are cut to the first 90 and then stripped of edge commas.
            if (productOuterCodes.Length >= 90)
            {
                order.Outercode = productOuterCodes.Substring(0, 90).Trim(',');
            }
            else
            {
                order.Outercode = productOuterCodes.Trim(',');
            }

            order.Nums = nums;
            order.Refundremark = refundRemark;

            int orderid = 0;
            string ordercode = string.Empty;
            // A positive Id means the order was found at the start. It is updated, and each
            // product row is then matched to decide between update and insert.
            if (order.Id > 0)
            {
                Session.UpdateByKey<Bill_order>(order);
                orderid = order.Id;
                ordercode = order.Ordercode;
                foreach (Bill_orderProduct p in orderProductList)
                {
                    Bill_orderProduct orderProduct = null;
                    // Rows are matched by order id plus child order code, so a sub-order seen for
                    // the first time on a re-download is inserted under the existing order.
                    orderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>("bill_order_id = {0} and childOrderCode = {1}", orderid, p.ChildOrderCode);
                    if (orderProduct != null)
                    {
                        // The existing row's id is reused. Unless isCover is true, a non-empty
                        // stored sell property replaces the downloaded one, so locally edited
                        // specifications survive a re-download.
                        p.Id = orderProduct.Id;
                        //判断已设置的规格是否覆盖
                        if (!string.IsNullOrEmpty(orderProduct.Productsellproperty) && !isCover)
                        {
                            p.Productsellproperty = orderProduct.Productsellproperty;
                        }
                        Session.UpdateByKey<Bill_orderProduct>(p);
                    }
                    else
                    {
                        p.Bill_order_id = orderid;
                        p.Ordercode = ordercode;
                        Session.Insert<Bill_orderProduct>(p);
                    }
                }
            }
            else
            {
                // For a new order, the Id read back after the insert is written into every product
                // row as Bill_order_id, so the order insert has to come before the product
                // inserts.
                Session.Insert<Bill_order>(order);
                orderid = order.Id;
                ordercode = order.Ordercode;
                foreach (Bill_orderProduct p in orderProductList)
                {
                    p.Bill_order_id = orderid;
                    p.Ordercode = ordercode;
                    Session.Insert<Bill_orderProduct>(p);
                }
            }
        }

        /// <summary>
        /// 插入订单和明细到缓存
        /// </summary>
        /// <param name="trade"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        public void SaveOrderDetail(Deal trade, int shopId, bool isCover)
        {
            // Same path as the DealDetailResponse overload, applied to a Deal. Unlike that
            // overload, it copies address text without replacing quotes, and it does not set the
            // carrier, tracking number, invoice title or refund remark.
            Bill_order order = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", trade.DealCode);
            if (order == null)
            {
                order = new Bill_order();
                order.Isdelete = 0;
            }
            else
            {
                order.Id = order.Id;
            }

            order.Appraisestate = this.AppraiseStateConvert(trade.DealRateState);
            order.ArriveDays = 3;
            //0：普通订单 1：货到付款订单
            order.Billtype = 0;
            order.Buyeraccount = DataConvert.ToString(trade.BuyerUin);
            // The receiver address is stored exactly as delivered, quotes included.
            order.Buyeraddress = trade.ReceiverAddress;
            order.Buyerimaccount = DataConvert.ToString(trade.BuyerUin);
            order.Buyerimtype = 0;
            if (!string.IsNullOrEmpty(trade.BuyerRemark))
            {
                if (trade.BuyerRemark.Length >= 490)
                    order.Buyermessage = trade.BuyerRemark.Substring(0, 490);
                else
                    order.Buyermessage = trade.BuyerRemark;
            }
            else
            {
                order.Buyermessage = trade.BuyerRemark;
            }
            order.Buyername = trade.ReceiverName;
            order.Buyernick = trade.BuyerName;
            order.Buyerphone = string.IsNullOrEmpty(trade.ReceiverPhone) ? trade.ReceiverMobile : trade.ReceiverPhone;
            // Refundstate is set to -1 here and again before the item loop; only the item loop may
            // replace it.
            order.Refundstate = -1;
            if (!string.IsNullOrEmpty(trade.SellerConsignmentTime) && !trade.SellerConsignmentTime.Contains("1970"))
            {
                order.Deliverytime = DataConvert.ToDateTime(trade.SellerConsignmentTime);
            }
            order.Detailurl = trade.DealDetailLink;
            order.Discountfee = DataConvert.ToDecimal(trade.CouponFee);
            order.Downloadtime = DateTime.Now;
            //0：普通订单 1：款到发货 
            order.Logisticstype = 0;
            order.Modifytime = DateTime.Now;
            order.Ordercode = trade.DealCode;
            order.Orderremark = trade.DealNote;
            order.Orderremarkflag = this.OrderFlagConvert(trade.DealNoteType);
            order.Payacount = DataConvert.ToString(trade.BuyerUin);
            order.Payacounttype = 1;
            // 单位转换(分)
            order.Payment = DataConvert.ToDecimal(trade.DealPayFeeTotal) / 100;
            order.Postfee = DataConvert.ToDecimal(trade.Freight) / 100;
            
            if (DataConvert.ToDateTime(trade.PayTime).CompareTo(DataConvert.ToDateTime(trade.CreateTime)) > 0)
            {
                if (!string.IsNullOrEmpty(trade.PayTime))
                {
                    order.Paytime = DataConvert.ToDateTime(trade.PayTime);
                }

                if (DataConvert.ToDateTime(trade.DealEndTime).CompareTo(DataConvert.ToDateTime(trade.CreateTime)) > 0 &&
                    !string.IsNullOrEmpty(trade.DealEndTime))
                {
                    order.Receipttime = DataConvert.ToDateTime(trade.DealEndTime);
                }
            }

            DataTable citys = new DataTable();
            DataTable districts = new DataTable();
            DataTable provines = new DataTable();

            string city = null;
            string district = null;
            string proince = null;

            string streetText = String.Empty;
            Regex reg = new Regex(@"\s{1,}", RegexOptions.IgnoreCase);
            // Runs of whitespace collapse to one space, so the address splits into tokens that are
            // looked up as province, city and district. A null ReceiverAddress is read as empty.
            string addr = reg.Replace((trade.ReceiverAddress ?? string.Empty).Trim(), " ").Trim();
            String[] arrayCode = addr.Split(' ');
            Sys_sysDistrict b = new Sys_sysDistrict();
            // The address is split by the same token rules as in the other overload, with the same
            // lookup order for province, city and district.
            if (arrayCode.Length > 2)
            {
                IList<Sys_sysDistrict> diqus = ToolServer.BaseData.GetDistrictByParentName(1, arrayCode[1]);
                if (diqus != null && diqus.Count > 0)
                {
                    Sys_sysDistrict tt = ((List<Sys_sysDistrict>)diqus).Find(p => p.District == arrayCode[2]);
                    if (tt != null)
                    {
                        string code = tt.Districtcode;
                        district = tt.District;
                        Sys_sysDistrict kk = ToolServer.BaseData.GetDistrictByName(1, tt.Parent);
                        if (kk != null)
                        {
                            string codess = kk.Districtcode;
                            city = kk.District;
                            proince = kk.Parent;
                        }
                    }
                    else
                    {
                        Sys_sysDistrict ss = ((List<Sys_sysDistrict>)diqus).Find(p => p.Parent.Contains(arrayCode[0]));
                        if (ss != null)
                        {
                            city = ss.District;
                            string code = ss.Districtcode;
                            proince = ss.Parent;
                        }
                        else
                        {
                            Sys_sysDistrict dis = ToolServer.BaseData.GetDistrictByName(1, arrayCode[1]);
                            if (dis != null)
                            {
                                city = dis.District;
                                string code = dis.Districtcode;
                                proince = dis.Parent;
                            }
                        }
                    }
                }
                else
                {
                    diqus = ToolServer.BaseData.GetDistrictByParentName(1, arrayCode[0]);
                    if (diqus != null && diqus.Count > 0)
                    {
                        Sys_sysDistrict tt = ((List<Sys_sysDistrict>)diqus).Find(p => p.District.Contains(arrayCode[1]));
                        if (tt != null)
                        {
                            city = tt.District;
                            string code = tt.Districtcode;
                            proince = tt.Parent;
                        }
                    }
                }
            }
            else if (arrayCode.Length > 1)
            {
                // With exactly two tokens, token 0 matched as a district by name gives its city and
                // parent; when it does not match, its first child's city and parent are used.
                Sys_sysDistrict tt = ToolServer.BaseData.GetDistrictByName(1, arrayCode[0]);
                if (tt == null)
                {
                    IList<Sys_sysDistrict> diqus = ToolServer.BaseData.GetDistrictByParentName(1, arrayCode[0]);
                    if (diqus != null && diqus.Count > 0)
                    {
                        tt = diqus[0];
                    }
                }
                if (tt != null)
                {
                    proince = tt.Parent;
                    string code = tt.Districtcode;
                    city = tt.District;
                }
            }

            if (!string.IsNullOrEmpty(district))
            {
                if (addr.IndexOf(district) >= 0)
                {
                    int index = addr.IndexOf(district);
                    streetText = addr.Substring(index + district.Length);
                }
            }
            else if (!string.IsNullOrEmpty(city) && addr.IndexOf(city) >= 0)
            {
                int index = addr.IndexOf(city);
                streetText = addr.Substring(index + city.Length);
            }

            string oldStreetAddress = order.Receiverstreetaddress;
            // No branch of this overload replaces quotes in the street text.
            if (!string.IsNullOrEmpty(streetText))
            {
                order.Receiverstreetaddress = streetText;
            }
            else if (!string.IsNullOrEmpty(addr))
            {
                if (addr.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("区") > 0 || addr.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("县") > 0)
                {
                    int index = addr.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("区");
                    if (index > 0)
                    {
                        streetText = addr.Substring(index + 1);
                    }
                    else
                    {
                        index = addr.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("县");
                        streetText = addr.Substring(index + 1);
                    }
                    // The 区 or 县 result is stored here even when it is empty, for instance when
                    // that character is the last one in the address.
                    order.Receiverstreetaddress = streetText;
                }
                else if (arrayCode != null && arrayCode.Length > 0)
                {
                    if (arrayCode.Length > 3)
                    {
                        if (addr.IndexOf(arrayCode[2]) > 0)
                        {
                            int index = addr.IndexOf(arrayCode[2]);
                            streetText = addr.Substring(index + arrayCode[2].Length + 1);
                            order.Receiverstreetaddress = streetText;
                        }
                    }
                    else
                    {
                        // With three or fewer tokens, the last token is stored as the street
                        // whether or not it is empty.
                        order.Receiverstreetaddress = arrayCode[arrayCode.Length - 1];
                    }
                }
                else
                {
                    order.Receiverstreetaddress = trade.ReceiverAddress;
                }
            }

            // Unlike the other overload, an order with no stored street address, such as a new
            // one, is always marked DealType "0"; otherwise the same comparison of street and
            // district text applies.
            if (string.IsNullOrEmpty(oldStreetAddress))
            {
                order.DealType = "0";
            }
            else
            {
                if (oldStreetAddress == order.Receiverstreetaddress)
                {
                    if (proince + city + district == order.Receiverdistrict)
                    {
                        order.DealType = "0";
                    }
                    else
                    {
                        order.DealType = "1";
                    }
                }
                else
                {
                    order.DealType = "1";
                }
            }
            order.Receiverdistrict = proince + city + district;

            // When no district text was built, the raw receiver address overrides the street
            // address chosen above.
            if (string.IsNullOrEmpty(order.Receiverdistrict))
            {
                order.Receiverstreetaddress = trade.ReceiverAddress;
            }

            IList<Sys_sysDistrict> ditricts = ToolServer.BaseData.GetDistrictByParentName(1, city);
            if (ditricts.Count > 0)
            {
                b = ((List<Sys_sysDistrict>)ditricts).Find(p => p.District == district);
                if (b != null)
                {
                    order.Receiverdistrictid = b.Id;
                }
                else
                {
                    Sys_sysDistrict c = ((List<Sys_sysDistrict>)ditricts).Find(p => p.Parent == proince);
                    if (c != null)
                    {
                        order.Receiverdistrictid = c.Id;
                    }
                }
            }
            else
            {
                ditricts = ToolServer.BaseData.GetDistrictByParentName(1, proince);
                if (ditricts != null && ditricts.Count > 0)
                {
                    Sys_sysDistrict d = ((List<Sys_sysDistrict>)ditricts).Find(p => p.District == city);
                    if (d != null)
                    {
                        order.Receiverdistrictid = d.Id;
                    }
                }
            }

            order.Receivermobile = trade.ReceiverMobile;
            order.Receivername = trade.ReceiverName;
            order.Receiverphone = trade.ReceiverPhone;
            order.Receiverzip = trade.ReceiverPostcode;
            order.Refundstate = -1;
            order.Shippingtype = this.OrderShipWayConvert(trade.TransportType);
            order.Shopid = shopId;
            // The state is recomputed only while no PPCod is stored. PPCod is then overwritten
            // from the deal, so once the deal carries an id, later downloads no longer recompute
            // State.
            if (order.PPCod == "" || order.PPCod == null)
            {
                order.State = this.OrderStateConvert(trade.DealState);
            }
            order.PPCod = trade.PPCodId;
            decimal _dealTotalMoney = 0;
            foreach (ItemDetail it in trade.ItemListNew)
            {
                if (it.ItemDealPrice != null && it.ItemDealCount != null)
                {
                    _dealTotalMoney += Convert.ToDecimal(it.ItemDealPrice) * Convert.ToInt32(it.ItemDealCount);
                }
            }
            // As in the other overload, Totalfee leaves out item adjustments, while each item's
            // Totalprice below includes them.
            order.Totalfee = _dealTotalMoney / 100;
            order.Tradecode = trade.TenpayCode;
            if (!string.IsNullOrEmpty(trade.CreateTime))
            {
                order.Tradetime = DataConvert.ToDateTime(trade.CreateTime);
            }

            IList<Bill_orderProduct> orderProductList = new List<Bill_orderProduct>();

            //订单明细对应的商品，属于同一种商品的明细，占用的名称、外部编码、数量;
            string productName = string.Empty;

            //长度不得超过100，商品名称&规格&规格，逗号分隔;
            string productOuterCodes = string.Empty;

            //商品数量
            int nums = 0;

            decimal dealTotalMoney = 0;
            decimal totalPrice = 0;

            if (trade.ItemListNew != null && trade.ItemListNew.Count > 0)
            {
                // Each item becomes one product row, built as in the other overload except for the
                // picture handling.
                foreach (ItemDetail i in trade.ItemListNew)
                {
                    Bill_orderProduct orderProduct = null;
                    orderProduct = new Bill_orderProduct();
                    orderProduct.Adjustfee = i.ItemAdjustPrice != null ? Renrafen.CommonUtil.DataConvert.ToDecimal(i.ItemAdjustPrice) / 100 : 0;
                    orderProduct.ChildOrderCode = i.DealSubCode;
                    orderProduct.Modifytime = DateTime.Now;
                    orderProduct.Nums = Renrafen.CommonUtil.DataConvert.ToInt(i.ItemDealCount);
                    orderProduct.Outercode = i.ItemLocalCode;
                    Renrafen.Tool.ComModule.Commom.ImageOperator imgOperator = new Renrafen.Tool.ComModule.Commom.ImageOperator();
                    //图片需要转存
                    if (!string.IsNullOrEmpty(i.ItemPic80))
                    {
                        // Item pictures are downloaded to a temporary file and then transferred to
                        // a path built from ToolCode and the child order code. When the URL is
                        // empty or the download returns no file name, Photo stays unset.
                        string fileTemp = imgOperator.DownLoadPicture(i.ItemPic80, null, 60000, 60000);
                        if (!string.IsNullOrEmpty(fileTemp))
                        {
                            string path = imgOperator.TransPicture(fileTemp, this.ToolCode, orderProduct.ChildOrderCode, TransPictureType.PaipaiImage);
                            orderProduct.Photo = path;
                        }
                    }
                    orderProduct.Price = i.ItemDealPrice != null ? DataConvert.ToDecimal(i.ItemDealPrice) / 100 : 0;
                    orderProduct.Productname = i.ItemName;
                    orderProduct.Productonlinekey = DataConvert.ToString(i.ItemCode);
                    orderProduct.Productsellproperty = i.StockAttr;
                    orderProduct.Productstate = this.OrderProductStateConvert(i.ItemDealState);
                    if (!string.IsNullOrEmpty(i.RefundState))
                    {
                        orderProduct.Refundstate = RefundStateConvert(i.RefundState);
                        // Same refund roll-up as the other overload: the first refund state other
                        // than -1 is kept, and states 0 to 3 set the order to State 5.
                        if (order.Refundstate == -1 && orderProduct.Refundstate != -1)
                        {
                            order.Refundstate = orderProduct.Refundstate;
                        }
                        if (order.State != 5)
                        {
                            if (orderProduct.Refundstate == 2 || orderProduct.Refundstate == 1 || orderProduct.Refundstate == 0 || orderProduct.Refundstate==3)
                            {
                                order.State = 5;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(orderProduct.Productonlinekey))
                    {
                        string shortTitle = string.Empty;
                        //根据线上商品ID去本地查询有没有线上数据，
                        string where = "shortTitle is not null and productOnlineKey={0}";
                        Bill_orderProduct onlineProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(where, orderProduct.Productonlinekey);
                        if (onlineProduct != null)
                        {
                            orderProduct.Shorttitle = onlineProduct.Shorttitle;
                        }
                    }
                    orderProduct.Skuoutercode = DataConvert.ToString(i.StockLocalCode);

                    dealTotalMoney = 0;
                    if (i.ItemDealPrice != null && i.ItemDealCount != null)
                    {
                        dealTotalMoney = Convert.ToDecimal(i.ItemDealPrice) * Convert.ToInt32(i.ItemDealCount);
                        if (i.ItemAdjustPrice != null)
                        {
                            dealTotalMoney = dealTotalMoney + i.ItemAdjustPrice.Value;
                        }
                    }
                    if (dealTotalMoney != 0)
                    {
                        orderProduct.Totalprice = dealTotalMoney / 100;
                    }
                    orderProductList.Add(orderProduct);
                    if (productName.Length < 400)
                    {
                        productName = productName + orderProduct.Productname + ",";
                    }

                    productOuterCodes = productOuterCodes + orderProduct.Outercode + ",";
                    nums = nums + orderProduct.Nums;
                    //拍拍网订单载入参数“非拍拍买家是否自己联系卖家选择快递”;
                    string[] tpm = i.TradePropertymask.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                    if (tpm.Length > 0)
                    {
                        foreach (string tp in tpm)
                        {
                            if (tp != "16384" && tp == "64")
                            {
                                order.Logisticstype = 1;
                            }
                        }
                    }
                }
            }

            // The pay account type is derived after the item loop, as in the other overload.
            order.Payacounttype = this.OrderPayAccountConvert(trade.DealState);

            //订单填充订单明细的相关信息
            order.Productname = productName.Trim(',').IndexOf(',') > 0 ? "【多件】" + productName.Trim(',') : productName;
            if (productOuterCodes.Length >= 90)
            {
                order.Outercode = productOuterCodes.Substring(0, 90).Trim(',');
            }
            else
            {
                order.Outercode = productOuterCodes.Trim(',');
            }

            order.Nums = nums;

            int orderid = 0;
            string ordercode = string.Empty;
            // Same update-or-insert as the other overload, with isCover deciding whether stored
            // sell properties are kept.
            if (order.Id > 0)
            {
                Session.UpdateByKey<Bill_order>(order);
                orderid = order.Id;
                ordercode = order.Ordercode;
                foreach (Bill_orderProduct p in orderProductList)
                {
                    Bill_orderProduct orderProduct = null;
                    orderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>("bill_order_id = {0} and childOrderCode = {1}", orderid, p.ChildOrderCode);
                    if (orderProduct != null)
                    {
                        p.Id = orderProduct.Id;
                        //判断已设置的规格是否覆盖
                        if (!string.IsNullOrEmpty(orderProduct.Productsellproperty) && !isCover)
                        {
                            p.Productsellproperty = orderProduct.Productsellproperty;
                        }
                        Session.UpdateByKey<Bill_orderProduct>(p);
                    }
                    else
                    {
                        p.Bill_order_id = orderid;
                        p.Ordercode = ordercode;
                        Session.Insert<Bill_orderProduct>(p);
                    }
                    
                }
            }
            else
            {
                Session.Insert<Bill_order>(order);
                orderid = order.Id;
                ordercode = order.Ordercode;
                foreach (Bill_orderProduct p in orderProductList)
                {
                    p.Bill_order_id = orderid;
                    p.Ordercode = ordercode;
                    Session.Insert<Bill_orderProduct>(p);
                }
            }
        }

        /// <summary>
        /// 获取或者设置平台代码
        /// </summary>
        public string ToolCode
        {
            get
            {
                // The getter falls back to "OrderPrint" whenever the field is exactly
                // string.Empty. The value returned is the one handed to TransPicture for item
                // pictures.
                if (this._toolCode == string.Empty)
                {
                    this._toolCode = "OrderPrint";
                }
                return this._toolCode;
            }
            set
            {
                this._toolCode = value;
            }
        }

        #region private method

        /// <summary>
        /// 根据快递公司名称，获取(包含匹配查询)快递公司的ID
        /// 当没有匹配到时默认返回其他
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private int GetLogisticsCompanyid(string name)
        {
            // Returns the id of the first ship company whose name contains the given name, else
            // the company named "其他", else 0 when neither exists or no list comes back.
            IList<Sys_shipCompany> shipComs = ToolServer.BaseData.GetShipCompanyList();
            if (shipComs != null && shipComs.Count > 0)
            {
                List<Sys_shipCompany> coms = ((List<Sys_shipCompany>)shipComs).FindAll(p => p.Name.Contains(name));
                if (coms != null && coms.Count > 0)
                {
                    return coms[0].Id;
                }
                Sys_shipCompany qita = ((List<Sys_shipCompany>)shipComs).Find(p => p.Name == "其他");
                if (qita != null)
                {
                    return qita.Id;
                }
            }

            return 0;
        }

        /// <summary>
        /// 评价状态转换
        /// </summary>
        /// <param name="appraiseState"></param>
        /// <returns></returns>
        private int AppraiseStateConvert(string appraiseState)
        {
            // Unrecognised rating strings, including null, fall to 0, the same code as neither
            // side having rated.
            switch (appraiseState)
            {
                case "DEAL_RATE_BUYER_NO_SELLER_NO":
                    return 0; //双方未评
                case "DEAL_RATE_BUYER_DONE_SELLER_NO":
                    return 1; //买家已评，卖家未评
                case "DEAL_RATE_BUYER_NO_SELLER_DONE":
                    return 2; //买家未评，卖家已评
                case "DEAL_RATE_BUYER_DONE_SELLER_DONE":
                    return 3; //双方已评
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 订单标记转换
        /// </summary>
        /// <param name="apiOrderFlag"></param>
        /// <returns></returns>
        private int OrderFlagConvert(string apiOrderFlag)
        {
            // Flags map to 1 through 5; UN_LABEL and any other value, including null, give 0.
            switch (apiOrderFlag)
            {
                case "RED":
                    return 1; //红色旗
                case "YELLOW":
                    return 2; //黄色旗
                case "GREEN":
                    return 3; //绿色旗
                case "BLUE":
                    return 4; //蓝色旗
                case "PINK":
                    return 5; //粉色旗
                case "UN_LABEL":
                    return 0; //未标记
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 订单发货方式
        /// </summary>
        /// <param name="apiShipWay"></param>
        /// <returns></returns>
        private int OrderShipWayConvert(string apiShipWay)
        {
            // TRANSPORT_MAIL and TRANSPORT_EMS both map to 4; TRANSPORT_UNKNOWN and any unlisted
            // value give 0.
            switch (apiShipWay)
            {
                case "TRANSPORT_NONE":
                    return 1; //自己联系配送
                case "TRANSPORT_MAIL":
                    return 4; //平邮
                case "TRANSPORT_EXPRESS":
                    return 3; //快递
                case "TRANSPORT_EMS":
                    return 4; //EMS
                case "TRANSPORT_UNKNOWN":
                    return 0; //未知
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 订单支付方式
        /// 1：在线支付；3：货到付款
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        private int OrderPayAccountConvert(string apiOrderState)
        {
            // Any other "DS_" state is online payment (1); other states not listed are treated
            // as cash on delivery (3).
            switch (apiOrderState)
            {
                case "DS_UNKNOWN":
                case "DS_WAIT_BUYER_PAY":
                case "DS_WAIT_SELLER_DELIVERY":
                case "DS_WAIT_BUYER_RECEIVE":
                case "DS_DEAL_END_NORMAL":
                case "DS_DEAL_CANCELLED":
                case "DS_SYSTEM_HALT":
                case "DS_SYSTEM_PAYING":
                case "DS_DEAL_REFUNDING":
                    return 1; //在线支付
                case "STATE_COD_WAIT_SHIP":
                case "STATE_COD_SHIP_OK":
                case "STATE_COD_SIGN":
                case "STATE_COD_REFUSE":
                case "STATE_COD_SUCESS":
                case "STATE_COD_CANCEL":
                    return 3; //货到付款
                default:
                    // For example, "DS_BUYER_PAID_CFT" is not listed but starts with "DS_", so it
                    // maps to 1; "STATE_COD_START", null and an empty string all map to 3.
                    return !string.IsNullOrEmpty(apiOrderState) && apiOrderState.StartsWith("DS_", StringComparison.Ordinal) ? 1 : 3;
            }
        }

        /// <summary>
        /// 订单状态转换,暂发货修改
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        private int OrderStateConvert(string apiOrderState)
        {
            // Results stay within 0 to 4; State 5 is set only by the refund roll-up in
            // SaveOrderDetail. Unlisted strings, including null, give 0, the same as DS_UNKNOWN.
            switch (apiOrderState)
            {
                case "DS_WAIT_BUYER_PAY":
                    return 0; //等待买家付款
                case "DS_WAIT_SELLER_DELIVERY":
                    return 1; //等待卖家发货
                case "DS_BUYER_PAID_CFT":
                    return 1; //等待卖家发货
                case "DS_WAIT_BUYER_RECEIVE":
                    return 2; //等待买家收货
                case "DS_DEAL_CANCELLED":
                    return 4; //交易取消
                case "DS_DEAL_REFUNDING":
                    return 2; //卖家已发货
                case "DS_DEAL_SHIPPING_PREPARE":
                    return 1; //交易进入备货中
                case "DS_DEAL_END_REFUND":
                    return 4; //交易退款成功
                case "DS_DEAL_END_NORMAL":
                    return 3; //交易成功
                case "DS_BUYER_EVALUATED":
                    return 3;
                case "DS_REFUND_START":
                    return 2; //退款开始
                case "DS_REFUND_WAIT_BUYER_DELIVERY":
                    return 2; //等待买家发货
                case "DS_REFUND_WAIT_SELLER_RECEIVE":
                    return 2; //等待卖家收货
                case "DS_REFUND_WAIT_SELLER_AGREE":
                    return 2; //等待卖家同意退款
                case "DS_REFUND_OK":
                    return 4; //退款成功
                case "DS_REFUND_CANCEL":
                    return 4; //退款取消
                case "DS_REFUND_ALL_WAIT_SELLER_AGREE":
                    return 2; //整单退款申请待卖家同意
                case "DS_REFUND_WAIT_MODIFY":
                    return 2; //等待买家修改退款信息
                case "DS_REFUND_ALL_CANCEL":
                    return 2; //卖家取消订单全额退款
                case "DS_REFUND_ALL_OK":
                    return 4; //整单退款成功
                case "DS_TIMEOUT_BUYER_RECEIVE":
                    return 2; //退款方式为7天无理由退货的订单买家7天之内没有修改退款申请
                case "DS_TIMEOUT_SELLER_RECEIVE":
                    return 2; //退款方式为7天无理由退货的订单买家7天之内没有填写运单号
                case "DS_TIMEOUT_SELLER_PASS_RETURN":
                case "DS_TIMEOUT_SELLER_PASS_REFUND_ALL":
                    return 2; //卖家10天未处理退款/整单退款请求
                case "DS_CLOSED":
                    return 4; //交易关闭
                case "DS_UNKNOWN":
                    return 0; //未知
                case "STATE_COD_START":
                    return 0; //货到付款：COD业务起始
                case "STATE_COD_WAIT_SHIP":
                    return 1; //等到卖家发货
                case "STATE_COD_SHIP_OK":
                    return 2; //卖家发货成功
                case "STATE_COD_SIGN":
                    return 3; //签收成功
                case "STATE_COD_REFUSE":
                    return 2; //拒收
                case "STATE_COD_SUCESS":
                    return 3; //完成
                case "STATE_COD_CANCEL":
                    return 4; //取消
                default:
                    return 0; //未知
            }
        }

        /// <summary>
        /// 订单产品状态
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        private int OrderProductStateConvert(string apiOrderState)
        {
            // Only five deal states are mapped; every other value, including refund states and
            // null, gives -1.
            switch (apiOrderState)
            {
                case "DS_WAIT_BUYER_PAY":
                    return 0; //等待买家付款
                case "DS_WAIT_SELLER_DELIVERY":
                    return 1; //等待卖家发货
                case "DS_WAIT_BUYER_RECEIVE":
                    return 4; //等待买家收货
                case "DS_DEAL_CANCELLED":
                    return 8; //交易取消
                case "DS_DEAL_END_NORMAL":
                    return 5; //交易成功
                default:
                    return -1; //未知
            }
        }

        /// <summary>
        /// 退款状态转换
        /// </summary>
        /// <param name="apiRefundState"></param>
        /// <returns></returns>
        private int RefundStateConvert(string apiRefundState)
        {
            // DS_REFUND_START maps to -1, which SaveOrderDetail treats as no refund: it neither
            // sets the order's Refundstate nor moves the order to State 5. An unrecognised
            // non-empty string gives 0, which does move the order to State 5.
            switch (apiRefundState)
            {
                case "DS_REFUND_START":
                    return -1; //退款开始(可退款流行中)
                case "DS_REFUND_WAIT_BUYER_DELIVERY":
                    return 2; //等待买家发货
                case "DS_REFUND_WAIT_MODIFY_AFTER_SHIP":
                    return 0; //退款待修改申请
                case "DS_REFUND_WAIT_MODIFY":
                    return 0; //退款待修改申请
                case "DS_REFUND_WAIT_SELLER_RECEIVE":
                    return 3; //等待卖家收货
                case "DS_REFUND_WAIT_SELLER_AGREE":
                    return 0; //退款待修改申请
                case "DS_REFUND_OK":
                    return 4; //退款成功
                case "DS_REFUND_CANCEL":
                    return 5; //退款取消
                case "DS_FULL_REFUND_WAIT_SELLER_AGREE":
                    return 0; //等待卖家同意退款
                case "DS_FULL_REFUND_CANCEL":
                case "DS_REFUND_ALL_CANCEL":
                    return 5; //整单退款取消
                case "DS_FULL_REFUND_OK":
                case "DS_REFUND_ALL_OK":
                    return 4; //整单退款成功
                case "UNKNOW":
                    return 0; //未知
                default:
                    return 0; //不是退款
            }
        }
        #endregion
    }
}
