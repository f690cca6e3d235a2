/*
 * Turns one downloaded order detail (order header, goods lines and address) into a Bill_order and
 * its Bill_orderProduct rows, then stores them. SaveOrderDetail first looks up a stored order with
 * the same order code, so a repeated download updates that row; otherwise it inserts a new one.
 * Header fields are converted first. Each goods line then builds a product row and adds to running
 * totals, names, outer codes and properties for the header. Shipping company and receiver district
 * are resolved through BaseData before saving. The private converters below map API text codes to
 * the stored integers.
 */
using System;
using System.Collections.Generic;

using jalrero.BELTETRAOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using jalrero.BELTETRAOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using jalrero.BELTETRAOrderPrint.Common;
using jalrero.BELTETRAOrderPrint.DbEntity.Enum;
using BELTETRA.Api.Response;

namespace jalrero.BELTETRAOrderPrint.Dao
{
    public class DownloadOfBELTETRAOrderDetailDao : CommonBaseDao, IDownloadOfBELTETRADetailDao
    {
        /// <summary>
        /// 下载订单详情
        /// </summary>
        /// <param name="info"></param>
        /// <param name="shop"></param>
        /// <param name="isCover"></param>
        public void SaveOrderDetail(BELTETRA.Api.Response.Info info, Renrafen.ToolBox.DbEntity.Sys_shop shop, bool isCover)
        {
            // A null info, or an info without an Order, returns without touching the database.
            if (info == null)
                return;

            Bill_order po = null;
            List<Bill_orderProduct> products = new List<Bill_orderProduct>();
            var orders = info.Order;

            if (orders == null) return;
            // The API order id, as a string, is matched against orderCode. A hit loads the stored
            // row with its Id, and that Id later decides between update and insert.
            po = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", DataConvert.ToString(orders.Order_Id));

            if (po == null)
            {
                po = new Bill_order();
                // Only new orders get Isdelete 0; a reloaded order keeps its stored value.
                po.Isdelete = 0;
            }
            else
            {
                po.Id = po.Id;
            }

            //状态为正常订单
            po.Billtype = 0;
            // shop is dereferenced here, so a null shop throws before anything is saved.
            po.Shopid = shop.Id;

            //订单头
            if (orders != null)
            {
                po.Ordercode = orders.Order_Id;
                po.Logisticstype = 0;
                //0、等待付款 1、等待发货 2、等待收货 3、已签收 4、派送失败 5、已退货 6、拒收退回 8、已取消 10、已删除
                //0待付款、1待发货、2待收货、3已签收、4已完成、5已退货、6拒收退回 8已取消 10已删除
                //state： 0待付款、1待发货、2待收货、3已签收、4已完成、5已退货、6拒收退回、8已取消 10已删除 11退款中
                po.State = OrderStateGetter.GetOrderStateByState(DataConvert.ToInt(orders.Status));

                //实收金额
                po.Payment = DataConvert.ToDecimal(orders.Order_Pay_Price);

                po.Tradetime = DataConvert.ToDateTime(orders.Ctime);

                // Modifytime records the local time of this download, not a time taken from the
                // API.
                po.Modifytime = System.DateTime.Now;

                //邮费
                po.Postfee = DataConvert.ToDecimal(orders.Express_Price);

                //支付时间
                po.Paytime = DataConvert.ToDateTime(orders.Pay_Time);

                //发货时间
                po.Deliverytime = DataConvert.ToDateTime(orders.Send_Time);

                //买家昵称
                po.Buyernick = orders.Buyer_NickName;

                //商家备注
                po.Orderremark = orders.Seller_Note;

                //买家留言
                po.Buyermessage = orders.Comment;

                //整单优惠金额
                po.Discountfee = DataConvert.ToDecimal(orders.All_Conpon_Price) + DataConvert.ToDecimal(orders.Shop_Coupon_Price)
                    + DataConvert.ToDecimal(orders.Goods_Free_Price) + DataConvert.ToDecimal(orders.Shop_Off_Price)
                    + DataConvert.ToDecimal(orders.Order_Point_Price);
               
                //订单地址
                po.Detailurl = orders.Order_Url;

                //退款状态
                 if (DataConvert.ToInt(orders.Status_Refund) == 1)
                 {
                     //1、发货前申请退款（未发货） 2、发货后申请退款（已发货） 3、退款成功
                     po.State = 5;
                 }
                 else if (DataConvert.ToInt(orders.Status_Refund) == 2)
                 {
                     //4退款成功
                     po.State = 4;
                 }

                // State may already have been replaced by the refund status just above: refund
                // status 1 sets State 5 and 2 sets State 4, overriding the mapped order status.
                // Refundstate is mapped from the same refund value and can still be raised to 5 by
                // the goods lines below.
                po.Refundstate = RefundStateGetter.GetOrderRefundStateByInt(DataConvert.ToInt(orders.Status_Refund));
            }

            //子订单实付总金额
            decimal mainProductsPayment = 0;

            //子订单货号拼接
            string productSkuGroupOuterCode = string.Empty;

            //子订单规格拼接
            string mainorderSkuProperty = string.Empty;
            string combineNames = string.Empty;
            // nums sums line quantities into the header's Nums; combineNames collects product
            // names for the header's display name.
            int nums = 0;
            var products_beltetra = info.Goods;

            // info.Goods is iterated without a null check, so a null goods list throws here. An
            // empty list gives Totalfee 0, Nums 0 and an empty product name.
            foreach (var p in products_beltetra)
            {
                Bill_orderProduct subitem = new Bill_orderProduct();

                subitem.Photo = p.Goods_Img;
                subitem.Modifytime = System.DateTime.Now;
                //购买数量

                subitem.Nums = DataConvert.ToInt(DataConvert.ToDecimal(p.Amount));
                //货号
                subitem.Outercode = p.Goods_No;
                // Outer_Id becomes the SKU online key and Goods_Id the product online key. The
                // product key decides which short-title lookup runs further down.
                subitem.Skuonlinekey = DataConvert.ToString(p.Outer_Id);
                subitem.Price = DataConvert.ToDecimal(p.Price);

                subitem.Productonlinekey = DataConvert.ToString(p.Goods_Id);

               //退款状态
                subitem.Refundstate = OrderProductRefundStateConvert(p.Refund_Status_Text);

                // The refund converter only yields 2 (refunding), 4 (refund succeeded) or -1. Any
                // positive value sets the whole order's Refundstate to 5, and anything else is
                // stored as -1 for "no refund".
                if (subitem.Refundstate > 0)
                {
                    po.Refundstate = 5;
                }
                else
                {
                    //-1为没有退款 
                    subitem.Refundstate = -1;
                }
                //订单发货状态退款导致
                if (po.State != 5 &&  (subitem.Refundstate == 0 || subitem.Refundstate == 2 || subitem.Refundstate == 4))
                {
                    // A line that is refunding or refunded forces the order State to 5. For
                    // example, an order in State 1 with one line marked 退款中 (line state 2) ends up
                    // as 5.
                    po.State = 5;
                }

                //商品销售属性

                string productSaleProperty = string.Empty;
                // PropN, when present, is used as the property text. Otherwise each Prop is
                // appended as Name:Value;, so colour/red and size/L give "colour:red;size:L;", and
                // the trailing semicolon is trimmed.
                if (p.PropN != null)
                {
                    productSaleProperty = p.PropN.Value;
                }
                else if (p.Prop != null)
                {
                    foreach (var prop in p.Prop)
                        productSaleProperty += prop.Name + ":" + prop.Value + ";";

                    productSaleProperty = productSaleProperty.Trim(new char[] { ';' });
                }
                subitem.Productsellproperty = productSaleProperty;
              

                //商品简称
                subitem.Productname = p.Goods_Title;

                //商品总金额 
                decimal totalFee = subitem.Price * (decimal)subitem.Nums;
                // The line total is Price × Nums; for example, 12.50 × 3 = 37.50.
                subitem.Totalprice = totalFee;
                // These line totals add up to the order's Totalfee, which is separate from Payment
                // taken from the API's paid amount.
                mainProductsPayment += totalFee;

                products.Add(subitem);



                // The length is checked before each append, so names stop being added once the
                // text reaches 400 characters, and the last name added can take it past 400.
                if (combineNames.Length < 400)
                {
                    combineNames += subitem.Productname + ",";
                }

                // Each line runs one query: the first stored product row with a non-null
                // shortTitle for the same product online key. That way a short title already
                // stored for that product carries over to new lines, and the API short title is
                // only a fallback.
                if (!string.IsNullOrEmpty(subitem.Productonlinekey))
                {
                    //根据订单详情网店编码+商品编码查询ShortTile
                    string sqlWhere = string.Empty;
                    sqlWhere = "shortTitle is not null and Productonlinekey={0}";
                    Bill_orderProduct itemW = Session.GetFristEntityByWhere<Bill_orderProduct>(sqlWhere, new object[] { subitem.Productonlinekey });
                    if (itemW != null)
                    {
                        subitem.Shorttitle = itemW.Shorttitle;
                    }
                    else
                    {
                        subitem.Shorttitle = p.Short_Title;
                    }
                }
                else
                {
                    //直接从订单详情表查询ShortTitle(productname+tradeid)
                    string sqlWhere = string.Empty;
                    sqlWhere = "shortTitle is not null and productName={0}";
                    // Without a product online key, the same carry-over is matched on product name
                    // instead.
                    Bill_orderProduct itemW = Session.GetFristEntityByWhere<Bill_orderProduct>(sqlWhere, new object[] { subitem.Productname });
                    if (itemW != null)
                    {
                        subitem.Shorttitle = itemW.Shorttitle;
                    }
                    else
                    {
                        subitem.Shorttitle = p.Short_Title;
                    }
                }

                //拼接子订单货号
                productSkuGroupOuterCode += subitem.Outercode + ",";

                // Quantities are summed as whole numbers; Nums came from the API amount converted
                // through decimal to int.
                nums += subitem.Nums;

                //拼接子订单规格

                mainorderSkuProperty += subitem.Productsellproperty + ",";
            }

            //订单金额
            po.Totalfee = mainProductsPayment;

            // A comma left after trimming the outer commas means at least two names, so the 【多件】
            // prefix is added: "A,B," becomes "【多件】A,B". A single name "A," is stored as it is.
            if (combineNames.Trim(new char[] { ',' }).IndexOf(',') > 0)
            {
                po.Productname = "【多件】" + combineNames.Trim(new char[] { ',' });
            }
            else
            {
                po.Productname = combineNames;
            }

            // The list is cut at 90 characters before commas are trimmed, so the last outer code
            // can be cut part-way; a 100-character list keeps characters 0 to 89.
            if (productSkuGroupOuterCode.Length >= (90))
            {
                po.Outercode = productSkuGroupOuterCode.Substring(0, 90).Trim(new char[] { ',' });
            }
            else
            {
                po.Outercode = productSkuGroupOuterCode.Trim(new char[] { ',' });
            }

            //产品数量
            po.Nums = nums;

            //商品属性

            if (!string.IsNullOrEmpty(mainorderSkuProperty))
            {
                // Set only when at least one goods line exists. Each line adds a comma even when
                // its property is empty, so any line makes the text non-empty.
                po.ProductSellPropertys = mainorderSkuProperty.Trim(new char[] { ',' });
            }

            // Tracking number and courier are only overwritten when the API supplies them;
            // otherwise the values of a reloaded order stay.
            if (!string.IsNullOrEmpty(orders.Express_Id))
            {
                po.Logisticsno = orders.Express_Id;
            }

            string Express_Company = orders.Express_Company;
            if (!string.IsNullOrEmpty(Express_Company))
            {
                // The API courier name is mapped to a system ship company for the current system
                // id. No match leaves both logistics fields as they were.
                Sys_shipCompany shipSys = BaseData.ConvertShipCompanyBySysIdAndName(jalrero.BELTETRAOrderPrint.Common.SysHelper.CurrSysId, Express_Company);
                if (shipSys != null)
                {
                    po.Logisticscompany = shipSys.Name;
                    po.Logisticscompanyid = shipSys.Id;
                }
            }

            #region 订单收件人地址
            if (info.Address != null)
            {
                // Buyer name, receiver name and IM account all come from the address nickname.
                po.Buyername = info.Address.NickName;//
                po.Receivername = info.Address.NickName;//
                po.Receivermobile = DataConvert.ToString(info.Address.Phone);

                po.Buyerimaccount = info.Address.NickName;
                //买家旺旺类型
                po.Buyerimtype = 0;

                string pronviceName = info.Address.Province;//省
                string cityName = info.Address.City;//市
                string districtName = info.Address.District;//区

                // With province, city and district all present, the city's child districts are
                // searched. The search tries an exact district name, then one containing the
                // district name, then one whose parent contains the province name, then the city
                // entry itself. If the city has no children, the province's children are searched
                // for one containing the city name.
                if (!string.IsNullOrEmpty(pronviceName) && !string.IsNullOrEmpty(cityName) && !string.IsNullOrEmpty(districtName))
                {
                    IList<Sys_sysDistrict> disList = BaseData.GetDistrictByParentName(1, cityName);
                    if (disList != null && disList.Count > 0)
                    {
                        Sys_sysDistrict item = (disList as List<Sys_sysDistrict>).Find(p => p.District == districtName);
                        // This second Find is the partial-match fallback used when no child
                        // district has exactly the given name.
                        if (item == null && districtName != null)
                            item = (disList as List<Sys_sysDistrict>).Find(p => p.District.Contains(districtName));//包含的或者近似的就存，
                        if (item != null)
                        {
                            po.Receiverdistrictid = item.Id;
                        }
                        else
                        {
                            //市、区都不是空或不存在
                            Sys_sysDistrict sys_City = (disList as List<Sys_sysDistrict>).Find(p => p.Parent.Contains(pronviceName));
                            if (sys_City != null)
                            {
                                po.Receiverdistrictid = sys_City.Id;
                            }
                            else
                            {
                                // Last resort: the city record found by name supplies the district
                                // id.
                                Sys_sysDistrict city = BaseData.GetDistrictByName(1, cityName);
                                if (city != null)
                                {
                                    po.Receiverdistrictid = city.Id;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The city had no child list, so the province's child list is used
                        // instead.
                        disList = BaseData.GetDistrictByParentName(1, pronviceName);
                        if (disList != null && disList.Count > 0)
                        {
                            Sys_sysDistrict item = (disList as List<Sys_sysDistrict>).Find(p => p.District.Contains(cityName));
                            if (item != null)
                            {
                                po.Receiverdistrictid = item.Id;
                            }

                        }
                    }
                }
                else if (!string.IsNullOrEmpty(pronviceName) && !string.IsNullOrEmpty(cityName))
                {
                    // With only province and city, an id is assigned only when no district is
                    // found under the province name itself. In that case the first child listed
                    // under the province is used.
                    Sys_sysDistrict sysCity = BaseData.GetDistrictByName(1, pronviceName);
                    if (sysCity == null)
                    {
                        IList<Sys_sysDistrict> disList = BaseData.GetDistrictByParentName(1, pronviceName);
                        if (disList != null && disList.Count > 0)
                        {
                            sysCity = disList[0];
                        }

                        if (sysCity != null)
                        {
                            po.Receiverdistrictid = sysCity.Id;
                        }
                    }
                }

                // Receiverdistrictid <= 0 means no district was resolved, and the district text
                // then joins its parts with spaces. A resolved district joins them without spaces,
                // except when there is no district, where the space stays.
                if (po.Receiverdistrictid <= 0)
                {
                    // A district containing 镇 in a city containing 东莞 or 中山 is moved into the
                    // street address. The district text then keeps only province and city.
                    if (!string.IsNullOrEmpty(districtName) && districtName.Contains("镇") && (cityName.Contains("东莞") || cityName.Contains("中山")))
                    {
                        po.Receiverdistrict = pronviceName + " " + cityName;
                        // The street has the province, city and district names removed, and the
                        // district is put in front. For example, 广东省 东莞市 虎门镇 with street
                        // 广东省东莞市虎门镇XX路 gives 虎门镇XX路.
                        po.Receiverstreetaddress = districtName + info.Address.Street.Replace(pronviceName, "").Replace(cityName, "").Replace(districtName, "");
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(districtName))
                        {
                            po.Receiverdistrict = pronviceName + " " + cityName;
                            po.Receiverstreetaddress = info.Address.Street.Replace(pronviceName, "").Replace(cityName, "");
                        }
                        else
                        {
                            po.Receiverdistrict = pronviceName + " " + cityName + " " + districtName;
                            po.Receiverstreetaddress = info.Address.Street.Replace(pronviceName, "").Replace(cityName, "").Replace(districtName, "");
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(districtName) && districtName.Contains("镇") && (cityName.Contains("东莞") || cityName.Contains("中山")))
                    {
                        po.Receiverdistrict = pronviceName + cityName;
                        po.Receiverstreetaddress = districtName + info.Address.Street.Replace(pronviceName, "").Replace(cityName, "").Replace(districtName, "");
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(districtName))
                        {
                            po.Receiverdistrict = pronviceName + " " + cityName;
                            po.Receiverstreetaddress = info.Address.Street.Replace(pronviceName, "").Replace(cityName, "");
                        }
                        else
                        {
                            po.Receiverdistrict = pronviceName + cityName + districtName;
                            po.Receiverstreetaddress = info.Address.Street.Replace(pronviceName, "").Replace(cityName, "").Replace(districtName, "");
                        }
                    }
                }

                // Buyeraddress always starts with province and city, then the district when given,
                // then the full address text with those names removed so they are not repeated.
                if (string.IsNullOrEmpty(districtName))
                {
                    po.Buyeraddress = pronviceName + cityName + info.Address.Address.Replace(pronviceName, "").Replace(cityName, "");

                }
                else
                {
                    po.Buyeraddress = pronviceName + cityName + districtName + info.Address.Address.Replace(pronviceName, "").Replace(cityName, "").Replace(districtName, "");
                }
            }
            #endregion

            #region 保存


            int pId = 0;
            string mOcode = string.Empty;

            // Id > 0 means the order-code lookup found a stored row. Its product rows are all
            // deleted and the new lines inserted, so lines missing from this download are removed.
            if (po.Id > 0)
            {
                Session.UpdateByKey(po);
                pId = po.Id;
                mOcode = po.Ordercode;

                Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", pId);
                foreach (var p in products)
                {
                    p.Bill_order_id = pId;
                    p.Ordercode = mOcode;
                    Session.Insert(p);
                }
            }
            else
            {
                Session.Insert(po);
                // po.Id is read after Insert and becomes bill_order_id on every line. Both
                // branches also stamp the order code onto each line.
                pId = po.Id;
                mOcode = po.Ordercode;
                foreach (var p in products)
                {
                    p.Bill_order_id = pId;
                    p.Ordercode = mOcode;
                    Session.Insert(p);
                }
            }

            #endregion
        }


        /// <summary>
        /// Returns the id of the first ship company whose name contains the given name; otherwise
        /// the company named 其他, otherwise 0. For example, "SF" matches "SF Express".
        /// </summary>
        private int GetLogisticsCompanyid(string name)
        {
            IList<Sys_shipCompany> listdata = BaseData.GetShipCompanyList();
            if (listdata != null && listdata.Count > 0)
            {
                List<Sys_shipCompany> li = (listdata as List<Sys_shipCompany>).FindAll(p => p.Name.Contains(name));
                if (li != null && li.Count > 0)
                    return li[0].Id;

                //模糊匹配不成功，找其他
                else
                {
                    Sys_shipCompany other = (listdata as List<Sys_shipCompany>).Find(p => p.Name == "其他");
                    if (other != null)
                        return other.Id;
                }
            }

            return 0;
        }

        #region IToolDao 成员

        private string _toolCode = string.Empty;
        /// <summary>
        /// 获取或设置工具编码
        /// </summary>
        /// <value>The tool code.</value>
        public string ToolCode
        {
            get
            {
                // An empty code is replaced by the fixed tool code when read, so setting it to an
                // empty string brings back the default.
                if (_toolCode == string.Empty)
                    _toolCode = "IxvonexOrderPrint";
                return _toolCode;
            }
            set
            {
                _toolCode = value;
            }
        }

        #endregion

        #region APi转换成标准数据库数据值

        /// <summary>
        /// Seller 4 with buyer 4 gives 3, seller 4 with buyer 5 gives 2, buyer 4 with seller 5
        /// gives 1, and any other pair gives 0.
        /// </summary>
        private int AppraiseStateConvert(long sellerRate, long buyerRate)
        {
            int state = 0;

            if (sellerRate == 4 && buyerRate == 4)
            {
                state = 3;

            }
            else if (sellerRate == 4 && buyerRate == 5)
            {
                state = 2;
            }
            else if (buyerRate == 4 && sellerRate == 5)
            {
                state = 1;
            }

            return state;
        }
        /// <summary>
        /// 付款方式转换为标准数据
        /// </summary>
        /// <param name="tradeType"></param>
        /// <returns></returns>
        private int PayTypeConvert(string tradeType)
        {
            // Exact, case-sensitive comparisons. Any other value, including null, maps to 9.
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
                //NATIVE静态二维码（线下交易）
                return 9;
            }
        }

        /// <summary>
        /// 配送方式
        /// </summary>
        /// <param name="apiShipWay"></param>
        /// <returns></returns>
        private int OrderShipWayConvert(string apiShipWay)
        {
            // The input is trimmed first, so null throws. "virtual" and any unknown way both map
            // to 0.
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
        /// 父订单状态转换为标准数据
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        private int OrderStateConvert(string apiOrderState)
        {
            // Takes the upper-case codes, the lower-case codes and one Chinese label. An unknown
            // state maps to 0, the same as waiting for payment, and null throws at Trim.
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
        /// 订单详情状态转换为标准数据
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        private int OrderProductStateConvert(string apiOrderState)
        {
            // Both closed labels map to 8, and both signed and success map to 5. Anything unknown
            // maps to -1.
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

        private int OrderProductRefundStateConvert(string apiRefundState)
        {

            // Compared without trimming. Only the exact refunding and refund-succeeded labels give
            // 2 and 4; null or any other text returns -1, which SaveOrderDetail treats as no
            // refund.
            switch (apiRefundState)
            {
                case "退款中":
                    return 2;
                case "退款成功":
                    return 4;
            }

            return -1;
        }
        #endregion


        Dictionary<string, string> dicSourceId = new Dictionary<string, string>();
        Dictionary<long, string> dicPhoto = new Dictionary<long, string>();
    }
}
