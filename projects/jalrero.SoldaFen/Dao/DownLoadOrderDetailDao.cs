/*
 * Turns an order downloaded through FCCSDK into a Bill_order with its Bill_orderProduct rows and
 * writes them to the database for a shop. SaveOrder maps the header fields and resolves the
 * receiver's district id through a chain of lookups in the ToolBox district data and a configured
 * name map. It also matches the shipping company, sums up the goods, and then hands off to
 * SaveOrderDetail. That method looks the order up by shop and code, then inserts it with its
 * products or updates it in place after replacing its product rows. Product short titles come from
 * the injected IOrdersPrintDao.
 */
using System;
using System.Collections.Generic;
using jalrero.SoldaFen.DbEntity;
using jalrero.SoldaFen.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Linq;

namespace jalrero.SoldaFen.Dao
{
    public class DownLoadOrderDetailDao : CommonBaseDao, IDownLoadOrderDetailDao
    {
        /// <summary>
        /// Supplies each product's short title from its goods SN; set once by the constructor.
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;

        #region 成员方法

        #region 构造函数
        public DownLoadOrderDetailDao(IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;
        }
        #endregion

        #region 成员变量
        /// <summary>
        /// 宝贝编码和图片集合
        /// </summary>
        private IDictionary<string, string> _dicItemIdAndPhoto = new Dictionary<string, string>();

        /// <summary>
        /// 订单编号和是否详细订单Key集合
        /// </summary>
        private Dictionary<long, long> _dicOrderCodeAndType = new Dictionary<long, long>();
        #endregion

        /// <summary>
        /// 获取新旧区划名称对应关系字典。
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            // Parses the NewNameDistrict setting, read with an empty default, into a map of city
            // keys to maps of name pairs. Entries are split by ';' and each has the form
            // 'key|a:b,c:d'; for example 'K|a:b,c:d;L|e:f' gives K → {a→b, c→d} and L → {e→f}.
            // Entries without exactly one '|' and pairs without exactly one ':' are skipped, and a
            // repeated key overwrites the earlier one. An empty setting gives an empty map.
            string dicString = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> dicReturn = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(dicString))
            {
                string[] datas = dicString.Split(';');
                foreach (string data in datas)
                {
                    string[] data_1 = data.Split('|');
                    if (data_1.Length == 2)
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        string[] data_2 = data_1[1].Split(',');
                        foreach (string data1 in data_2)
                        {
                            string[] data_3 = data1.Split(':');
                            if (data_3.Length == 2)
                            {
                                dic[data_3[0]] = data_3[1];
                            }
                        }
                        dicReturn[data_1[0]] = dic;
                    }
                }

                return dicReturn;
            }
            return dicReturn;
        }

        public void SaveOrder(Sys_shop shop, FCCSDK.Order orderInfo)
        {
            Bill_order order = null;
            Bill_orderProduct product = null;
            IList<Bill_orderProduct> listProduct = new List<Bill_orderProduct>();
            #region order对象的初始化
            order = new Bill_order();
            order.Billtype = (int)Renrafen.ToolBox.EnumData.OrderTypeEnum.Common;
            order.Shopid = shop.Id;
            order.Ordercode = orderInfo.SN;
            // The API state goes through OrderStateConvert, so for example 3 is stored as 2.
            order.State = OrderStateConvert(Renrafen.CommonUtil.DataConvert.ToInt(orderInfo.OrderState));
            order.Buyernick = orderInfo.UserNickName;//买家帐号
            order.Buyername = orderInfo.UserNickName;//真实姓名
            order.Receivername = orderInfo.Consignee;
            order.Receiverstreetaddress = orderInfo.Street;
            order.Receivermobile = orderInfo.Tel;
            order.Receiverphone = orderInfo.Tel;
            // Joined without separators for now; it is rewritten with spaces below if no district
            // id is found.
            order.Receiverdistrict = orderInfo.Province + orderInfo.City + orderInfo.District;

            if (!string.IsNullOrEmpty(orderInfo.Province) && !string.IsNullOrEmpty(orderInfo.City) && !string.IsNullOrEmpty(orderInfo.District))
            {
                // With province, city and district all given, the search starts among the children
                // of the city name. The district is matched exactly first, then by a stored name
                // that contains the order's district name.
                IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> district = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentName(1, orderInfo.City);
                if (district != null && district.Count > 0)
                {
                    Renrafen.ToolBox.DbEntity.Sys_sysDistrict districtobj = (district as List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>).Find(p => p.District == orderInfo.District);
                    if (districtobj == null && orderInfo.District != null)
                    {
                        districtobj = (district as List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>).Find(p => p.District.Contains(orderInfo.District));
                    }

                    //如果区域匹配不到，使用新旧区划对应关系获取匹配的区
                    if (districtobj == null)
                    {
                        //新旧区划对应关系。
                        Dictionary<string, Dictionary<string, string>> oldAndNewNameDic = GetNewNameDistrictDic();
                        // Config fallback: a city key matches when either name contains the other.
                        // Inside it, the first inner key whose name overlaps the order's district
                        // stops the inner loop, either directly or after every 区, 县 and 市 is
                        // removed from both. The child whose name contains that key's value is
                        // then taken. The outer loop goes on to further city keys only while
                        // nothing has been found.
                        foreach (string key in oldAndNewNameDic.Keys)
                        {
                            if (key.IndexOf(orderInfo.City) >= 0 || orderInfo.City.IndexOf(key) >= 0)
                            {
                                //旧市名找对应的新的区名，规则 下一步处理该市。
                                Dictionary<string, string> oldAndNewNameDic_1 = oldAndNewNameDic[key];
                                foreach (string newName in oldAndNewNameDic_1.Keys)
                                {
                                    if (orderInfo.District.IndexOf(newName) >= 0 || newName.IndexOf(orderInfo.District) >= 0)
                                    {
                                        //找到 区名对应的关系。
                                        districtobj = (district as List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic_1[newName]));
                                        break;
                                    }
                                    else if (orderInfo.District.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(orderInfo.District.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                    {
                                        //对新旧区划的区名进行模糊匹配。
                                        districtobj = (district as List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic_1[newName]));
                                        break;
                                    }

                                }
                            }

                            if (districtobj != null)
                            {
                                break;
                            }
                        }
                    }

                    if (districtobj != null)
                    {
                        order.Receiverdistrictid = districtobj.Id;
                    }
                    else
                    {
                        //查不到，查看省级的是否有查到的区名
                        Renrafen.ToolBox.DbEntity.Sys_sysDistrict anotherDistrict = (district as List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>).Find(p => p.Parent.Contains(orderInfo.Province));
                        if (anotherDistrict != null)
                        {
                            order.Receiverdistrictid = anotherDistrict.Id;
                        }
                        else
                        {
                            //查不到，则用订单中的市名查询省级的市名是否有对应关系
                            Renrafen.ToolBox.DbEntity.Sys_sysDistrict districtob1j = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByName(1, orderInfo.City);
                            if (districtob1j != null)
                            {
                                order.Receiverdistrictid = districtob1j.Id;
                            }
                        }
                    }
                }
                else
                {
                    //查询省级是否存在查询的市名
                    IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> district1 = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentName(1, orderInfo.Province);
                    // The city has no children in the data, so the city name is searched among the
                    // children of the province.
                    if (district1 != null && district1.Count > 0)
                    {
                        Renrafen.ToolBox.DbEntity.Sys_sysDistrict districtobj = (district1 as List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>).Find(p => p.District.Contains(orderInfo.City));
                        if (districtobj != null)
                        {
                            order.Receiverdistrictid = districtobj.Id;
                        }
                    }
                }
            }
            else if (!string.IsNullOrEmpty(orderInfo.Province) && !string.IsNullOrEmpty(orderInfo.City))
            {
                // With no district name, the province record is looked up by name. Only when that
                // lookup returns null is the first child listed under the province name used and
                // its id stored.
                Renrafen.ToolBox.DbEntity.Sys_sysDistrict district = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByName(1, orderInfo.Province);

                if (district == null)
                {
                    IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> district1 = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentName(1, orderInfo.Province);

                    if (district1 != null && district1.Count > 0)
                    {
                        district = district1[0];
                    }
                    if (district != null)
                    {
                        order.Receiverdistrictid = district.Id;
                    }
                }
            }

            // A district id of 0 or less means no lookup found a match, so the text is rebuilt
            // with spaces, for example 'P C D'.
            if (order.Receiverdistrictid <= 0)
            {
                order.Receiverdistrict = orderInfo.Province + " " + orderInfo.City + " " + orderInfo.District;
            }
            
            // An empty or null courier number leaves Logisticsno unset on the new object.
            if (orderInfo.CourierNumber != null && !string.IsNullOrEmpty(orderInfo.CourierNumber))
            {
                order.Logisticsno = orderInfo.CourierNumber;//快递单信息
            }
            // The raw shipping name is kept unless a system ship company matches it under the
            // APIExchange business. In that case the company's name and id replace it.
            order.Logisticscompany = orderInfo.ShippingType;//快递公司
            #region 根据物流公司名称匹配系统中的物流公司

            string shipcompanyname = orderInfo.ShippingType;
            if (shipcompanyname != null && !string.IsNullOrEmpty(shipcompanyname))
            {
                Renrafen.ToolBox.DbEntity.Sys_shipCompany shipCompany = Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysIdAndName((int)Renrafen.ToolBox.EnumData.SysBusinessLocalEnum.APIExchange, shipcompanyname);
                if (shipCompany != null)
                {
                    order.Logisticscompany = shipCompany.Name;
                    order.Logisticscompanyid = shipCompany.Id;
                }
            }
            #endregion
            order.Postfee = Renrafen.CommonUtil.DataConvert.ToDecimal(orderInfo.ShippingFee);// 邮费
            order.Payment = Renrafen.CommonUtil.DataConvert.ToDecimal(orderInfo.GoodsAmount);// 实际付款

            // Set to the number of goods lines here, then overwritten with the summed quantities
            // after the goods loop.
            order.Nums = Renrafen.CommonUtil.DataConvert.ToInt(orderInfo.GoodsList.Count);//宝贝种数
            order.Buyermessage = orderInfo.UserRemark;
            order.Buyerphone = orderInfo.UserPhone;
            order.Tradetime = Renrafen.CommonUtil.DataConvert.ToDateTime(orderInfo.CreateTime);
            #endregion

            #region 订单姓名和产品对象的初始化
            #region 宝贝信息
            string productName = string.Empty;
            string productSellPropertys = string.Empty;//宝贝属性
            int nums = 0;
            string outercode = string.Empty;
            //宝贝集合
            IList<FCCSDK.Good> listGoods = orderInfo.GoodsList;

            // Each goods line becomes a product row. Bill_order_id is not set here but by the
            // insert or update path, once the order id is known.
            if (listGoods != null && listGoods.Count > 0)
            {
                for (int i = 0; i < listGoods.Count; i++)
                {
                    product = new Bill_orderProduct();
                    product.Ordercode = order.Ordercode;
                    product.Price = Renrafen.CommonUtil.DataConvert.ToDecimal(listGoods[i].Price);//宝贝价格
                    product.Nums = Renrafen.CommonUtil.DataConvert.ToInt(listGoods[i].Count);//宝贝数量

                    // For example, price 12.50 with count 3 gives 37.50.
                    product.Totalprice = product.Price * product.Nums;//单个宝贝总的价格

                    product.Productsellproperty = listGoods[i].SalesPropertys;
                    product.Outercode = listGoods[i].SN;

                    product.Productname = listGoods[i].Name;
                    product.Photo = listGoods[i].ImageUrl;

                    //图片URL&RfidUrl
                    product.DetailUrl = listGoods[i].Url;


                    // The short title is looked up through the print DAO, keyed by the goods SN.
                    product.Shorttitle = _ordersPrintDao.GetShortTitleByOnlineKey(listGoods[i].SN);
                    listProduct.Add(product);
                    // Names are joined with ';' and get no separator after the last line.
                    if (i == listGoods.Count - 1)
                    {
                        productName += product.Productname;
                    }
                    else
                    {
                        productName += product.Productname + ";";
                    }
                    nums += product.Nums;
                    // Empty codes are skipped, so a trailing ';' remains when the last code is
                    // empty. For example 'A', 'B', '' gives 'A;B;', which the Trim(';') below
                    // turns into 'A;B'.
                    if (!string.IsNullOrEmpty(product.Outercode))
                    {
                        if (i == listGoods.Count - 1)
                        {
                            outercode += product.Outercode;
                        }
                        else
                        {
                            outercode += product.Outercode + ";";
                        }
                    }

                    // Every property, null included, is followed by ','. Trim(',') below removes
                    // commas at both ends, so lines that all have empty properties give an empty
                    // string.
                    productSellPropertys = productSellPropertys + product.Productsellproperty + ",";

                }
            }
            //宝贝名称最大长度限制为1000
            if (productName.Length >= 950)
            {
                // A name list of 950 characters or more is cut to its first 950 (1200 becomes
                // 950), then any ';' left at either end is trimmed.
                order.Productname = productName.Substring(0, 950).Trim(';');
            }
            else
            {
                order.Productname = productName.Trim(';');
            }

            if (!string.IsNullOrEmpty(productSellPropertys))
            {
                order.ProductSellPropertys = productSellPropertys.Trim(',');//订单中所有商品的属性集合
            }
            order.Nums = nums;//订单中所商品的总个数

            //宝贝QueryMatchId最大长度限制为100
            if (outercode.Length >= 90)
            {
                // The same rule applies to the joined codes, with a cut at 90 characters.
                order.Outercode = outercode.Substring(0, 90).Trim(';');
            }
            else
            {
                order.Outercode = outercode.Trim(';');
            }


            // listProduct holds the rows in goods order, and SaveOrderDetail decides between
            // insert and update.
            SaveOrderDetail(shop, order, listProduct);
            #endregion
            #endregion
        }

        private void SaveOrderDetail(Sys_shop shop, Bill_order order, IList<Bill_orderProduct> listProduct)
        {
            Bill_order billOrder = null;
            IList<Bill_orderProduct> products = null;

            // The order is matched on shop id and order code. Isdelete is set to 0 on both paths,
            // so any value stored for an existing order is replaced.
            GetBillOrderAndProductByOrderCode(shop.Id, order.Ordercode, ref billOrder, ref products);
            order.Isdelete = 0;
            order.Modifytime = System.DateTime.Now;
            if (billOrder == null) {
                InsertBillOrderAndProduct(order, listProduct);
            }
            else
            {
                //赋值ID
                order.Id = billOrder.Id;
                // The existing row keeps its id and its Logisticstype; all other fields come from
                // the new download.
                order.Modifytime = System.DateTime.Now;
                order.Logisticstype = billOrder.Logisticstype;//更新保留原来的打印方式
                // Old product rows are deleted before the update; if the update then fails, the
                // order is left without products and the failure is thrown on to the download (a
                // download by code keeps the code as failed).
                Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", order.Id);
                // Products are tied to the existing order id before UpdateBillOrderAndProduct
                // inserts them anew.
                foreach (Bill_orderProduct product in listProduct)
                {
                    product.Bill_order_id = order.Id;
                    product.Ordercode = order.Ordercode;
                }
                UpdateBillOrderAndProduct(order, listProduct);
            }

        }


        private int OrderStateConvert(int apiOrderState)
        {
            // Shifts API states 1–5 down to 0–4 and maps -1 to 5. Any other value, including 0,
            // becomes 0, the same as 1; for example 3 gives 2.
            int state = apiOrderState;
            switch (state)
            {
                case 1:
                    return 0;
                case 2:
                    return 1;
                case 3:
                    return 2;
                case 4:
                    return 3;
                case 5:
                    return 4;
                case -1:
                    return 5;
                default:
                    return 0;
            }
        }
        #endregion

        #region 属性

        public string ToolCode { get; set; }

        #endregion

        public void GetBillOrderAndProductByOrderCode(int shopId, string orderCode, ref Bill_order order, ref IList<Bill_orderProduct> listProduct)
        {
            // Finds the first order of the shop with that code. Products are loaded only when the
            // order exists; otherwise listProduct is left as the caller passed it.
            order = Session.GetFristEntityByWhere<Bill_order>("shopId={0} and orderCode={1}", new object[] { shopId, orderCode }, true);
            if (order != null)
            {
                listProduct = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", new object[] { order.Id }, true);
            }
        }

        /// <summary>
        /// Errors are logged and thrown on; a failure part way can leave the order stored with only
        /// some of its products.
        /// </summary>
        public void InsertBillOrderAndProduct(Bill_order order, IList<Bill_orderProduct> listProduct)
        {
            try
            {
                // Insert returns the stored order, whose Id becomes each product's foreign key. A
                // null return skips the products.
                order = Session.Insert<Bill_order>(order);
                if (order != null)
                {
                    foreach (Bill_orderProduct product in listProduct)
                    {
                        product.Bill_order_id = order.Id;
                        Session.Insert<Bill_orderProduct>(product);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                throw;
            }
        }

        public void UpdateBillOrderAndProduct(Bill_order order, IList<Bill_orderProduct> listProduct)
        {
            try
            {
                // Updates the order by key, then inserts every product as a new row. The caller
                // must already have removed the old rows and set Bill_order_id, as SaveOrderDetail
                // does. Errors are logged and thrown on.
                Session.UpdateByKey(order);
                foreach (Bill_orderProduct product in listProduct)
                {
                    Session.Insert(product);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                throw;
            }
        }
    }
}
