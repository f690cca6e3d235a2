using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Data;
using System.Threading;
using jalrero.SelveFenOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using PelleVio.Domain.Order;
using jalrero.SelveFenOrderPrint.IDao;
using System.Text.RegularExpressions;
using PelleVio.Request.Product;
using PelleVio.Response.Product;
using jalrero.SelveFenOrderPrint.Common;
using Jalrero.OrderCommon.LogisticsTmp.Dao;


namespace jalrero.SelveFenOrderPrint.Dao
{
    public class DownLoadOrderDetailDao : CommonBaseDao, IDownLoadOrderDetailDao
    {
        private IDictionary<string, string> _dicItemIdAndPhoto;
        private Dictionary<long, long> _dicOrderCodeAndType = new Dictionary<long, long>();
        private IOrdersPrintDao _ordersPrintDao;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DownLoadOrderDetailDao(IOrdersPrintDao OrdersPrintDao)
        {
            _dicItemIdAndPhoto = new Dictionary<string, string>();
            _ordersPrintDao = OrdersPrintDao;
        }

        /// <summary>
        /// 新区名与旧区名映射字典
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            string mapInfo = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> dicNewOldNameDistrict = new Dictionary<string, Dictionary<string, string>>();

            if (!string.IsNullOrEmpty(mapInfo))
            {
                string[] parentArray = mapInfo.Split(';');
                foreach (string parentInfo in parentArray)
                {
                    string[] parentKeyValueArray = parentInfo.Split('|');
                    if (parentKeyValueArray.Length == 2)
                    {
                        Dictionary<string, string> oldAndNewNameDic = new Dictionary<string, string>();

                        string[] oldNewDicArray = parentKeyValueArray[1].Split(',');
                        foreach (string oldNewValue in oldNewDicArray)
                        {
                            string[] oldNew = oldNewValue.Split(':');
                            if (oldNew.Length == 2)
                            {
                                oldAndNewNameDic[oldNew[0]] = oldNew[1];
                            }
                        }

                        dicNewOldNameDistrict[parentKeyValueArray[0]] = oldAndNewNameDic;
                    }
                }

                return dicNewOldNameDistrict;
            }
            else
            {
                return dicNewOldNameDistrict;
            }
        }

        public void SaveOrder(Sys_shop shop, VOrder orderInfo,DataTable dt)
        {



            Bill_order order = null;
            Bill_orderProduct product = null;
            IList<Bill_orderProduct> listProduct = new List<Bill_orderProduct>();


                order = new Bill_order();
                order.Billtype = 0;
                order.Shopid = shop.Id;
                order.Ordercode = orderInfo.OrderId;
                order.State = OrderStateGetter.GetOrderStateByState(orderInfo.Status);
                order.OrderType = DataConvert.ToInt(orderInfo.OrderType);
                order.GroupStatus = DataConvert.ToInt(orderInfo.Group_status);
                order.IsWeiOrder = DataConvert.ToInt(orderInfo.IsWeiOrder);
                // Only an order code mapped to type 999 gets Logisticstype 1. Unknown codes and
                // every other type give 0. For existing orders, SaveOrderDetail later replaces
                // this value with the stored one.
                if(_dicOrderCodeAndType.ContainsKey(DataConvert.ToLong(orderInfo.OrderId)))
                {
                    int type = DataConvert.ToInt(_dicOrderCodeAndType[DataConvert.ToLong(orderInfo.OrderId)]);
                    if (type == 999)
                    {
                        order.Logisticstype = 1;
                    }
                    else
                    {
                        order.Logisticstype = 0;
                    }
                }
                else
                {
                    order.Logisticstype = 0;
                }
                order.Buyername = orderInfo.BuyerInfo.Name;
                order.Receivername = orderInfo.BuyerInfo.Name;

                order.Receiverstreetaddress = orderInfo.BuyerInfo.SelfAddRess;
                order.Receiverzip = orderInfo.BuyerInfo.Post;
                order.Receivermobile = DataConvert.ToString(orderInfo.BuyerInfo.Phone);
                order.Receiverdistrict = orderInfo.BuyerInfo.Province + " " + orderInfo.BuyerInfo.City + " " + orderInfo.BuyerInfo.Region;
                // These renames run after Receiverdistrict is built above, so that string keeps
                // the buyer's raw region text. Only the lookup below and the pushed summary see
                // the normalised name, for example any Shenzhen region containing "龙华" becomes
                // "龙华新区".
                if (orderInfo.BuyerInfo.City.Contains("深圳") && orderInfo.BuyerInfo.Region.Contains("坪山"))
                {
                    orderInfo.BuyerInfo.Region = "坪山新区";
                }
                if (orderInfo.BuyerInfo.City.Contains("深圳") && orderInfo.BuyerInfo.Region.Contains("大鹏"))
                {
                    orderInfo.BuyerInfo.Region = "大鹏新区";
                }
                if (orderInfo.BuyerInfo.City.Contains("深圳") && orderInfo.BuyerInfo.Region.Contains("龙华"))
                {
                    orderInfo.BuyerInfo.Region = "龙华新区";
                }
                if (orderInfo.BuyerInfo.City.Contains("深圳") && orderInfo.BuyerInfo.Region.Contains("光明"))
                {
                    orderInfo.BuyerInfo.Region = "光明新区";
                }
                if (!string.IsNullOrEmpty(orderInfo.BuyerInfo.Province) && !string.IsNullOrEmpty(orderInfo.BuyerInfo.City) && !string.IsNullOrEmpty(orderInfo.BuyerInfo.Region))
                {
                    IList<Sys_sysDistrict> listDistrict = ToolServer.BaseData.GetDistrictByParentName(1, orderInfo.BuyerInfo.City);

                    if (listDistrict != null && listDistrict.Count > 0)
                    {
                        // Matching is tried in a fixed order: exact region name first, then a
                        // district containing the region text, then the configured new-to-old name
                        // map. Each step runs only while the previous ones found nothing.
                        Sys_sysDistrict districct = (listDistrict as List<Sys_sysDistrict>).Find(p => p.District == orderInfo.BuyerInfo.Region);

                        if (districct == null && orderInfo.BuyerInfo.Region != null)
                        {
                            districct = (listDistrict as List<Sys_sysDistrict>).Find(p => p.District.Contains(orderInfo.BuyerInfo.Region));
                        }

                        if (districct == null)
                        {
                            Dictionary<string, Dictionary<string, string>> dicNewOldNameDistrict = GetNewNameDistrictDic();
                            foreach (string parentName in dicNewOldNameDistrict.Keys)
                            {
                                // City names are matched by containment in either direction, so a
                                // config key with or without the trailing "市" still matches. The
                                // first matching entry ends the search.
                                if (parentName.IndexOf(orderInfo.BuyerInfo.City) >= 0
                                    || orderInfo.BuyerInfo.City.IndexOf(parentName) >= 0)
                                {
                                    Dictionary<string, string> oldAndNewNameDic = dicNewOldNameDistrict[parentName];
                                    foreach (string newName in oldAndNewNameDic.Keys)
                                    {
                                        //全称匹配
                                        if (orderInfo.BuyerInfo.Region.IndexOf(newName) >= 0
                                            || newName.IndexOf(orderInfo.BuyerInfo.Region) >= 0)
                                        {
                                            districct = (listDistrict as List<Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                        //去掉区、县、市匹配
                                        else if (orderInfo.BuyerInfo.Region.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0
                                            || newName.IndexOf(orderInfo.BuyerInfo.Region.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                        {
                                            districct = (listDistrict as List<Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                    }
                                }

                                if (districct != null)
                                    break;
                            }
                        }

                        if (districct != null)
                        {
                            order.Receiverdistrictid = districct.Id;//地区id
                        }
                        else
                        {
                            // Falls back to any district of the city whose parent contains the
                            // province name. This binds the order to a district id without
                            // checking the region.
                            Sys_sysDistrict provinceDistrict = (listDistrict as List<Sys_sysDistrict>).Find(p => p.Parent.Contains(orderInfo.BuyerInfo.Province));
                            if (provinceDistrict != null)
                            {
                                order.Receiverdistrictid = provinceDistrict.Id;
                            }
                            else
                            {
                                // When the order ends up bound only at city level, the region text
                                // is put in front of the street address so the printed address
                                // still shows it.
                                Sys_sysDistrict nationalDistrict = ToolServer.BaseData.GetDistrictByName(1, orderInfo.BuyerInfo.City);
                                if (nationalDistrict != null)
                                {
                                    order.Receiverdistrictid = nationalDistrict.Id;
                                    order.Receiverstreetaddress = orderInfo.BuyerInfo.Region + order.Receiverstreetaddress;
                                }
                            }
                        }
                    }
                    else
                    {
                        // No child districts were found for the city name, so the province's
                        // children are searched for the city instead. If the city is found, the
                        // order is bound at city level and the region is moved into the street
                        // address.
                        listDistrict = ToolServer.BaseData.GetDistrictByParentName(1, orderInfo.BuyerInfo.Province);
                        if (listDistrict != null && listDistrict.Count > 0)//找到省
                        {
                            Sys_sysDistrict districct = (listDistrict as List<Sys_sysDistrict>).Find(p => p.District.Contains(orderInfo.BuyerInfo.City));
                            if (districct != null)//找到市
                            {
                                order.Receiverdistrictid = districct.Id;//配置为市
                                order.Receiverstreetaddress = orderInfo.BuyerInfo.Region + order.Receiverstreetaddress;
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(orderInfo.BuyerInfo.Province) && !string.IsNullOrEmpty(orderInfo.BuyerInfo.City))//直辖市
                {
                    Sys_sysDistrict districct = ToolServer.BaseData.GetDistrictByName(1, orderInfo.BuyerInfo.Province);
                    if (districct == null)
                    {
                        IList<Sys_sysDistrict> listDistrict = ToolServer.BaseData.GetDistrictByParentName(1, orderInfo.BuyerInfo.Province);
                        if (listDistrict != null && listDistrict.Count > 0)
                        {
                            districct = listDistrict[0];
                        }
                        if (districct != null)
                        {
                            order.Receiverdistrictid = districct.Id;//地区id
                        }
                    }
                }

                // Without a district id the raw text is rebuilt from the normalised region so the
                // label still carries a readable district.
                if (order.Receiverdistrictid <= 0)
                {
                    order.Receiverdistrict = orderInfo.BuyerInfo.Province + " " + orderInfo.BuyerInfo.City + " " + orderInfo.BuyerInfo.Region;
                }

                if (orderInfo.ExpressNo != null && !string.IsNullOrEmpty(orderInfo.ExpressNo))
                {
                    order.Logisticsno = orderInfo.ExpressNo;
                }

                string logisticscompany = orderInfo.Express;
                if (logisticscompany != null && !string.IsNullOrEmpty(logisticscompany))
                {
                    Sys_shipCompany company = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(18, logisticscompany);
                    if (company != null)
                    {
                        order.Logisticscompany = company.Name;
                        order.Logisticscompanyid = company.Id;
                    }
                }

                order.Orderremark = DataConvert.ToString(orderInfo.ExpressNote);//物流备注
                order.Postfee = DataConvert.ToDecimal(orderInfo.ExpressFee);//邮费
                order.Totalfee = DataConvert.ToDecimal(orderInfo.TotalFee);//实付运费
                order.Payment = DataConvert.ToDecimal(orderInfo.Price);//实付款
                order.Nums = DataConvert.ToInt(orderInfo.Quantity);
                order.Buyermessage = orderInfo.Note;
                order.SellerId = DataConvert.ToString(orderInfo.SellerId);
                order.Discountfee = DataConvert.ToDecimal(orderInfo.Discount);
                order.CouponPrice = DataConvert.ToDecimal(orderInfo.DiscountAmount);
                order.CouponType = orderInfo.DescountInfo;
                order.Sellercompany = orderInfo.SellerName;

                order.Buyerphone = orderInfo.UserPhone;
                order.Tradetime = DataConvert.ToDateTime(orderInfo.AddTime);
                order.Paytime = DataConvert.ToDateTime(orderInfo.PayTime);
                order.Deliverytime = DataConvert.ToDateTime(orderInfo.SendTime);
                order.OrderType = DataConvert.ToInt(orderInfo.OrderType);
                order.OrderTypeDes = orderInfo.OrderTypeDes;
                order.ReturnCode = DataConvert.ToString(orderInfo.ReturnCode);
                order.Complainstate = DataConvert.ToInt(orderInfo.ArgueFlag);
                order.Status2 = orderInfo.StatusDesc;
                order.ConfirmExpire = DataConvert.ToDateTime(orderInfo.ConfirmExpire);
                order.FSellerId = orderInfo.FSellerId;
                order.FShopName = orderInfo.FShopName;
                order.FPhone = orderInfo.FPhone;
                order.FFeeValue = DataConvert.ToDecimal(orderInfo.FxFeeValue);
                order.ModifyPriceEnable = DataConvert.ToInt(orderInfo.ModifyPriceEnable);
                order.FPhone = orderInfo.FPhone;
                order.OriginalTotalPrice = DataConvert.ToDecimal(orderInfo.OriginalTotalPrice);
                string productName = string.Empty;
                string sellProperty = string.Empty;
                int productNum = 0;
                string outCode = string.Empty;
                //遍历订单商品详情表
                if (orderInfo.Items != null && orderInfo.Items.Count > 0)
                {
                    for (int j = 0; j < orderInfo.Items.Count; j++)
                    {
                        product = new Bill_orderProduct();

                        // This raw status is only a first value; the refund block below replaces
                        // it whenever refund_info is present.
                        if (orderInfo.Items[j].refund_info != null && !string.IsNullOrEmpty(orderInfo.Items[j].refund_info.RefundStatus))
                        {
                            product.Refundstate = DataConvert.ToInt(orderInfo.Items[j].refund_info.RefundStatus);
                        }
                        
                        product.Ordercode = order.Ordercode;
                        product.Price = DataConvert.ToDecimal(orderInfo.Items[j].Price);
                        product.Nums = DataConvert.ToInt(orderInfo.Items[j].Quantity);
                        product.Totalprice = DataConvert.ToDecimal(orderInfo.Items[j].TotalPrice);

                        if (orderInfo.discount_list != null && orderInfo.discount_list.Count > 0)
                        {
                            product.Adjustfee = DataConvert.ToDecimal(orderInfo.discount_list[0].Discount_price);
                        }
                        product.Productonlinekey = orderInfo.Items[j].ItemId.ToString();
                        VGetProductItemRequest request = new VGetProductItemRequest();
                        request.ItemId = DataConvert.ToString(orderInfo.Items[j].ItemId);
                        request.ApiVersion = "1.0";
                        VGetProductItemResponse response = ToolServer.SelveFen.Order.VGetProductItem(request, shop.Id);
                        // The product name comes from the live item lookup when it succeeds. Each
                        // character is kept only if it is a Latin letter, a digit or a CJK
                        // ideograph in the regex range, so spaces and punctuation are dropped as
                        // well. If the call fails, the order's own item name is used instead, cut
                        // to 25 characters plus "...".
                        if (response != null && response.ProductItem != null && response.status!=null && !response.IsError && !string.IsNullOrEmpty(response.ProductItem.ItemName))
                        {
                            //过滤生僻字 和特殊符号
                            Regex regex = new Regex(@"^([A-Za-z]|[一-龥]|[0-9])+$");
                            foreach (char c in response.ProductItem.ItemName.ToCharArray())
                            {
                                string strItemName = DataConvert.ToString(c);
                                var m = regex.Matches(strItemName);
                                if (m.Count > 0)
                                {
                                    product.Productname += strItemName;
                                }
                            }
                        }
                        else
                        {
                            if (orderInfo.Items[j].ItemName.Length > 25)
                            {
                                product.Productname = orderInfo.Items[j].ItemName.Trim().Substring(0, 25) + "...";
                            }
                            else
                            {
                                product.Productname = orderInfo.Items[j].ItemName.Trim();
                            }
                        }

                        product.Photo = orderInfo.Items[j].Img;
                        product.FxFeeRate = Renrafen.CommonUtil.DataConvert.ToDecimal(orderInfo.Items[j].FxFeeRate);
                        if (!string.IsNullOrEmpty(orderInfo.Items[j].SkuMerchantCode))
                        {
                            product.Outercode = orderInfo.Items[j].SkuMerchantCode;
                        }
                        else
                        {
                            product.Outercode = orderInfo.Items[j].MerchantCode;
                        }
                        product.Skuoutercode = orderInfo.Items[j].SkuMerchantCode;
                        product.Shorttitle = orderInfo.Items[j].SkuTitle;
                        product.Productsellproperty = orderInfo.Items[j].SkuTitle;
                        product.Skuonlinekey = orderInfo.Items[j].SkuId;

                        //订单商品详情表--退款状态
                        if (orderInfo.Items[j].refund_info != null)
                        {
                            // This overwrites the raw value set above with the mapped code from
                            // GetRefundStateNumByAPI, so the stored state is always the mapped
                            // one. A missing status becomes -1, which the order-level refund check
                            // reads as not refunding.
                            product.Refundstate = string.IsNullOrEmpty(orderInfo.Items[j].refund_info.RefundStatus) ? -1 : GetRefundStateNumByAPI(DataConvert.ToInt(orderInfo.Items[j].refund_info.RefundStatus));
                        }

                        //订单商品详情表--商品别名
                        product.Shorttitle = _ordersPrintDao.GetShortTitleByOnlineKey(product.Productonlinekey, product.Skuonlinekey);
                        if (string.IsNullOrEmpty(product.Shorttitle))
                        {
                            string hql = "(itemshortname is not null  and itemname={0})";
                            Bill_itemShortName itemShopName = this.Session.GetFristEntityByWhere<Bill_itemShortName>(hql, new object[] { product.Productname }, true);
                            if (itemShopName != null && !string.IsNullOrEmpty(itemShopName.Itemshortname))
                            {
                                product.Shorttitle = itemShopName.Itemshortname;
                            }
                        }
                        
                        listProduct.Add(product);

                        //商品名称
                        if (j == orderInfo.Items.Count-1)
                        {
                            productName += product.Productname;
                       }
                       else
                       {
                           productName = productName + product.Productname + ";";
                       }
                       //商品数量
                       productNum += product.Nums;

                       // Items with no outer code add nothing, so the codes can list fewer entries
                       // than the order has items.
                       if (!string.IsNullOrEmpty(product.Outercode))
                       {
                           if (j == orderInfo.Items.Count-1)
                           {
                               outCode += product.Outercode;
                           }
                           else
                           {
                               outCode = outCode + product.Outercode + ";";
                           }
                       }
                       //sn规格
                       sellProperty = sellProperty + product.Productsellproperty + ",";

                    }
                }
                
                // The joined names are cut to 950 characters and the codes below to 90. A cut can
                // fall in the middle of a name or code.
                if (productName.Length >= 950)
                {
                    order.Productname = productName.Substring(0, 950).Trim(';');
                }
                else
                {
                    order.Productname = productName.Trim(';');
                }

                if (!string.IsNullOrEmpty(sellProperty))
                {
                    order.ProductSellPropertys = sellProperty.Trim(',');
                }
                
                // This replaces the order quantity set from the API with the sum of the item
                // quantities.
                order.Nums = productNum;
                //如果订单下所有的商品是未处理退款，那订单状态改为退款中
                bool isRefunding = true;
                foreach (Bill_orderProduct orderProduct in listProduct)
                {
                    // A single item whose refund state is -1 keeps the whole order out of the
                    // refund state, so the order is marked refunding only when every item carries
                    // a mapped refund state. With no items nothing clears the flag, so an empty
                    // order is also marked refunding.
                    if (orderProduct.Refundstate == -1)
                    {
                        isRefunding = false;
                        break;
                    }
                }
                if (isRefunding)
                {
                    order.Status2 = "退款中";//退款中
                    order.State = 4;
                }

                if (outCode.Length >= 90)
                {
                    order.Outercode = outCode.Substring(0, 90).Trim(';');
                }
                else
                {
                    order.Outercode = outCode.Trim(';');
                }

                // Each row whose tid equals the resolved district id sets Buyerimtype to that
                // row's shipcompanyid. If several rows match, the last one wins, and with no match
                // the field is left unchanged.
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (order.Receiverdistrictid == DataConvert.ToInt(dr["tid"].ToString()))
                        {
                            order.Buyerimtype = DataConvert.ToInt(dr["shipcompanyid"].ToString());
                        }
                    }
                }

                // The order is saved before the push is queued, so a push failure, which is only
                // logged, never undoes the save.
                SaveOrderDetail(shop, order, listProduct);

                try
                {
                    string shopName = "";
                    if (shop != null)
                    {
                        shopName = shop.Name;
                    }
                    // Falls back to the mobile number only when the phone is exactly the empty
                    // string.
                    PushOrder(18, shopName, orderInfo.BuyerInfo.Province, orderInfo.BuyerInfo.City, orderInfo.BuyerInfo.Region, order.Receiverdistrict, order.Receiverstreetaddress, order.Receiverphone == "" ? order.Receivermobile : order.Receiverphone, order.Receivername, order.Productname, order.Payment, order.Nums, order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                catch (Exception ex1)
                {
                    Log.WriteLog(ex1);
                }
            




        }

        /// <summary>
        /// Decides between insert and update by looking up the shop and order code. On update the
        /// stored order id and Logisticstype are kept, and every old item row is deleted before the
        /// new items are inserted again.
        /// </summary>
        private void SaveOrderDetail(Sys_shop shop, Bill_order order, IList<Bill_orderProduct> listProduct)
        {
            Bill_order oldOrder = null;
            IList<Bill_orderProduct> oldListProduct = null;

            GetBillOrderAndProductByOrderCode(shop.Id, order.Ordercode, ref oldOrder, ref oldListProduct);

            order.Isdelete = 0;
            order.Modifytime = DateTime.Now;

            if (oldOrder == null)
            {
                InsertBillOrderAndProduct(order, listProduct);
                return;
            }

            //设置id
            order.Id = oldOrder.Id;
            order.Modifytime = DateTime.Now;
            order.Logisticstype = oldOrder.Logisticstype;
            //设置订单商品
            this.Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", new object[] { order.Id });
            foreach (Bill_orderProduct product in listProduct)
            {
                product.Bill_order_id = order.Id;
                product.Ordercode = order.Ordercode;
            }

            UpdateBillOrderAndProduct(order, listProduct);
        }

        #region Interface

        public string ToolCode
        {
            get;
            set;
        }

        public void GetBillOrderAndProductByOrderCode(int shopId, string orderCode, ref Bill_order order, ref IList<Bill_orderProduct> listProduct)
        {
            order = this.Session.GetFristEntityByWhere<Bill_order>("shopId={0} and orderCode={1}", new object[] { shopId, orderCode }, true);
            if (order != null)
            {
                listProduct = this.Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", new object[] { order.Id }, true);
            }
        }

        /// <summary>
        /// Items are inserted only if the order insert returns a row, so that each item gets the
        /// new order id. Errors are logged and thrown on, so the caller sees a partial save.
        /// </summary>
        public void InsertBillOrderAndProduct(Bill_order order, IList<Bill_orderProduct> listProduct)
        {
            try
            {
                order = this.Session.Insert<Bill_order>(order);
                if (order != null)
                {
                    foreach (Bill_orderProduct product in listProduct)
                    {
                        product.Bill_order_id = order.Id;
                        this.Session.Insert<Bill_orderProduct>(product);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                throw;
            }
        }

        /// <summary>
        /// Errors are logged and thrown on. Because the old items were already deleted by the
        /// caller, a failure here can leave the order with fewer items.
        /// </summary>
        public void UpdateBillOrderAndProduct(Bill_order order, IList<Bill_orderProduct> listProduct)
        {
            try
            {
                this.Session.UpdateByKey<Bill_order>(order);
                

                foreach (Bill_orderProduct product in listProduct)
                {
                    this.Session.Insert<Bill_orderProduct>(product);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                throw;
            }
        }

        public System.Data.DataTable GetDistrictIdAndCompanyId()
        {
            Jalrero.OrderCommon.DzmdInfo.Dao.ShipSortingDao shipDao = new Jalrero.OrderCommon.DzmdInfo.Dao.ShipSortingDao();
            shipDao.SysId = 18;
            return shipDao.GetDistrictIdAndCompanyId(18);
        }
        #endregion

        /// <summary>
        /// Maps the platform's refund status numbers to the local refund codes. Both 5 and 9 map to
        /// 5. Any number not listed, and 0, map to -1, which counts as "no refund" in SaveOrder.
        /// For example, 10 gives 4 and 7 gives -1.
        /// </summary>
        public int GetRefundStateNumByAPI(int refundState)
        {
            int ret = refundState;

            switch (ret)
            {
                case 0: return -1; //null
                case 1: return 0; // 1 已申请
                case 3: return 1; // 3 处理中
                case 4: return 2; // 4 已拒绝
                case 5: return 5;  // 5 已关闭
                case 6: return 3; // 6 已批准
                case 9: return 5; // 9 客户主动关闭
                case 10: return 4;  // 10 退款成功
            }

            return -1;
        }

        private static readonly object _lockPush = new object();
        private Thread _pushOrderThread;
        private IList<string> _pushOrderList;

        /// <summary>
        /// Builds the summary JSON by joining strings without escaping, so a quote in any value
        /// changes the text. It then queues the summary and starts one background sender if none is
        /// running. Setting the "OrderInfoPush" config to false turns this off, and it is on by
        /// default.
        /// </summary>
        private void PushOrder(int sysId, string shopName, string province, string city, string district, string area, string address, string phone,
            string name, string productName, decimal totalPrice, int productNum, string orderTime)
        {
            bool orderInfoPush = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true"));
            if (!orderInfoPush)
            {
                return;
            }

            string str = "{\"sysId\":" + sysId + ",\"shopName\":\"" + shopName + "\",\"province\":\"" + province + "\",\"city\":\"" + city + "\",\"district\":\"" + district + "\",\"area\":\"" + area + "\",\"address\":\"" + address + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name + "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice + ",\"productNum\":" + productNum + ",\"orderTime\":\"" + orderTime + "\"}";

            lock (_lockPush)
            {
                if (_pushOrderList != null)
                {
                    _pushOrderList.Add(str);
                }
                else
                {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(str);
                }
            }

            // This check runs outside the lock. The sender clears the thread field once the queue
            // is empty, so the next push starts a new thread.
            if (_pushOrderThread == null)
            {
                _pushOrderThread = new Thread(StartPush);
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
        }

        private void StartPush()
        {
            bool isNext = true;
            try
            {
                while (isNext)
                {
                    // The queue is sent in order, one item at a time. Each item is encrypted,
                    // sent, and then removed under the lock, whatever the response was. A response
                    // with Success "false" is only logged.
                    if (_pushOrderList != null && _pushOrderList.Count > 0)
                    {
                        string p = _pushOrderList[0];
                        Renrafen.CommonUtil.RijndaelCryptThreaSafe crypt = new RijndaelCryptThreaSafe("YOUR_PUSH_ENCRYPTION_KEY", "YOUR_PUSH_ENCRYPTION_IV");
                        p = crypt.EncryptTo(p);
                        KD.Api.Response.PushOrderInfoResponse pushOrderInfoResponse = KdSDK.GetKdExpressMessage.PushOrderInfo(p);
                        if (pushOrderInfoResponse != null)
                        {
                            if (pushOrderInfoResponse.Success.ToLower() == "false")
                            {
                                Log.WriteLog(pushOrderInfoResponse.ErrMessage);
                            }
                        }
                        lock (_lockPush)
                        {
                            _pushOrderList.RemoveAt(0);
                        }
                        Thread.Sleep(10);
                    }
                    else
                    {
                        isNext = false;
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
                if (_pushOrderThread != null)
                {
                    _pushOrderThread = null;
                }
            }
        }
    }
}
