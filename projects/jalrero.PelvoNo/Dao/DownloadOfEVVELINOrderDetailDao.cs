/*
 * Turns one downloaded platform order and its shop into a Bill_order row plus one
 * Bill_orderProduct row per item. It either creates the order or overwrites the row already stored
 * under the same order code. SaveOrderDetail copies the header fields, builds the item rows and
 * their totals, and borrows short titles from earlier product rows. It then normalizes the
 * province, city and district names to find a district id and to split out the street address
 * before writing. GetNewNameDistrictDic feeds the district fallback from a config string, and
 * OrderStateConvert maps the platform status text to an EOrderState value.
 */
using System;
using System.Collections.Generic;
using jalrero.PelvoNo.IDao;
using jalrero.PelvoNo.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using BeiKeSDK.Object.Order;
using Renrafen.ToolBox.DbEntity.QueryObject;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using System.Text.RegularExpressions;

namespace jalrero.PelvoNo.Dao
{
    public class DownloadOfEVVELINOrderDetailDao : CommonBaseDao, IDownloadOfEVVELINDetailDao
    {
        #region 存储当前线程正在下载的订单,订单来源KEY

        /// <summary>
        /// 当前线程正在下载的订单,订单来源KEY
        /// </summary>
        Dictionary<string, string> dicSourceId = new Dictionary<string, string>();
        #endregion

        #region 存储订单的商品图片
        /// <summary>
        /// 存储订单的商品图片
        /// </summary>
        Dictionary<Int64, string> dicPhoto = new Dictionary<Int64, string>();
        #endregion

        /// <summary>
        /// Backing field for ToolCode. The empty string means not set, so the getter fills in its
        /// default.
        /// </summary>
        private string _toolCode = string.Empty;

        #region  保存订单详情

        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="orderDetail"></param>
        public void SaveOrderDetail(Order orderDetail, Sys_shop shop)
        {
            // Nothing is saved for a null order. Exceptions thrown while building the header or
            // the items are not caught; only the address and save block below catches and logs
            // them.
            Bill_order billOrder = null;
            List<Bill_orderProduct> billOrderItems = new List<Bill_orderProduct>();
            if (orderDetail == null)
            {
                return;
            }
            // Looks for an existing order by its platform order code. A match sends the save at
            // the end down the update path, which keeps the stored Id and every field not set
            // again below, including a district id stored earlier.
            billOrder = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", new object[] { DataConvert.ToString(orderDetail.OrderId) });
            if (billOrder == null)
            {
                // A new order starts with the not-deleted flag, while a reloaded order keeps its
                // stored delete flag.
                billOrder = new Bill_order();
                billOrder.Isdelete = 0;
            }
            else
            {
                billOrder.Id = billOrder.Id;//库存。保留
            }
            // Every order saved here gets the article order type and the given shop's id.
            billOrder.Billtype = (int)BillType.ArticleOrder;
            billOrder.Shopid = shop.Id;//店铺
            if (null != orderDetail)//订单基本信息
            {
                billOrder.Ordercode = orderDetail.OrderId;//订单编码,直接存储OrderId
                billOrder.Logisticstype = (int)ELogisticsType.Delivery;//(2--配送 1--到点自提):文档中没有，网上资料显示这两种方式  BK无相应获取方法 暂时写死
                // The status is converted through its string form; OrderStateConvert maps unknown
                // values to 0.
                billOrder.State = OrderStateConvert(orderDetail.Status.ToString());     //线上状态需从ENUM中转换为int
                billOrder.Payment = orderDetail.Payment.ToDecimal();     //多个sku的实际付款金额之和，单位：元。精确到2位小数；如：200.07 payment
                billOrder.Tradetime = orderDetail.CreatedTime.ToDateTime();
                billOrder.Modifytime = DateTime.Now;
                billOrder.Postfee = orderDetail.ShippingFee.ToDecimal();     //实际支付邮费。精确到2位小数；单位：元。如：10.57  cashOnDeliveryFee
                billOrder.Paytime = orderDetail.PayTime.ToDateTime();
                billOrder.Deliverytime = orderDetail.ShipTime.ToDateTime();

                billOrder.Buyernick = orderDetail.UserId;       //买家UserId
                billOrder.Orderremark = orderDetail.Remark;
                billOrder.Discountfee = orderDetail.DiscountFee.ToDecimal();//卖家优惠金额
            }
            string productSellPropertys = string.Empty;
            decimal totalPrice = 0;

            string productName = string.Empty;
            string outerCode = string.Empty;
            int nums = 0;

            // The totals, names, outer codes, quantities and sell properties of every item are
            // gathered into the order-level fields set after the loop.
            IList<OrderItem> orderItemArray = orderDetail.OrderItems;
            if (orderItemArray != null && orderItemArray.Count > 0)
            {
                foreach (var orderRecord in orderItemArray)
                {
                    Bill_orderProduct bill_OrderProduct = new Bill_orderProduct();
                    bill_OrderProduct.Photo = orderRecord.ImageUrl;
                    bill_OrderProduct.Modifytime = DateTime.Now;
                    bill_OrderProduct.Nums = DataConvert.ToInt(DataConvert.ToDecimal(orderRecord.SkuCnt));
                    bill_OrderProduct.Outercode = orderRecord.ItemCode;
                    bill_OrderProduct.Price = DataConvert.ToDecimal(orderRecord.SupplyPrice);
                    bill_OrderProduct.Productonlinekey = DataConvert.ToString(orderRecord.SkuCode);    //SkuId时为long类型，存储时key要设置为String类型
                    string propertiesValue = orderRecord.PropValue;
                    bill_OrderProduct.Productsellproperty = propertiesValue;
                    bill_OrderProduct.Productname = orderRecord.Title;

                    // The line total is supply price times quantity, e.g. 12.50 × 3 = 37.50. The
                    // order's Totalfee is the sum of these line totals, worked out apart from the
                    // Payment and discount fields copied from the header.
                    decimal orderProductTotalPrice = bill_OrderProduct.Price * bill_OrderProduct.Nums;
                    bill_OrderProduct.Totalprice = orderProductTotalPrice;
                    totalPrice = totalPrice + orderProductTotalPrice;
                    billOrderItems.Add(bill_OrderProduct);

                    // The 400-character check runs before each append, so the name list can pass
                    // 400 by one name and a comma. Names after that point are left out.
                    if (productName.Length < 400)
                    {
                        productName = productName + bill_OrderProduct.Productname + ",";//记录订单中购买的产品名称
                    }



                    //获取商品简称
                    if (!string.IsNullOrEmpty(bill_OrderProduct.Productonlinekey))
                    {
                        string paramWhere = "shortTitle is not null and Productonlinekey={0}";
                        var tempBillOrderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(paramWhere, new object[] { bill_OrderProduct.Productonlinekey });
                        if (tempBillOrderProduct != null)
                        {
                            bill_OrderProduct.Shorttitle = tempBillOrderProduct.Shorttitle;
                        }
                        else
                        {
                            paramWhere = "shortTitle is not null and productName={0}";
                            tempBillOrderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(paramWhere, new object[] { bill_OrderProduct.Productname });
                            if (tempBillOrderProduct != null)
                            {
                                bill_OrderProduct.Shorttitle = tempBillOrderProduct.Shorttitle;
                            }
                        }
                    }
                    else
                    {
                        string paramWhere = "shortTitle is not null and productName={0}";
                        var tempBillOrderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(paramWhere, new object[] { bill_OrderProduct.Productname });
                        if (tempBillOrderProduct != null)
                        {
                            bill_OrderProduct.Shorttitle = tempBillOrderProduct.Shorttitle;
                        }
                    }


                    // Each item adds its value and a comma even when the value is empty, e.g.
                    // codes A and B give "A,B,".
                    outerCode = outerCode + bill_OrderProduct.Outercode + ",";
                    nums = nums + bill_OrderProduct.Nums;
                    productSellPropertys = productSellPropertys + bill_OrderProduct.Productsellproperty + ",";
                }
            }

            billOrder.Totalfee = totalPrice;         //购买商品总金额
            // With more than one item, the trimmed list has a comma after index 0 and gets the
            // multi-item prefix, e.g. "X,Y," becomes "【多件】X,Y".
            billOrder.Productname = productName.Trim(new char[] { ',' }).IndexOf(',') > 0 ? "【多件】" + productName.Trim(new char[] { ',' }) : productName;//记录订单中购买的产品名称=多件+购买产品名称
            // The list is cut to 90 characters before commas are trimmed, so the last code may be
            // cut partway. For example, a 100-character list keeps its first 90 characters, minus
            // any commas at either end.
            if (outerCode.Length >= 90)//处理商家编码字符过长
            {
                billOrder.Outercode = outerCode.Substring(0, 90).Trim(new char[] { ',' });
            }
            else
            {
                billOrder.Outercode = outerCode.Trim(new char[] { ',' });
            }
            billOrder.Nums = nums;
            // With at least one item this string is never empty, so the field is left alone only
            // for an order with no items. A reloaded order then keeps its stored value.
            if (!string.IsNullOrEmpty(productSellPropertys))
                billOrder.ProductSellPropertys = productSellPropertys.Trim(new char[] { ',' });

            // Everything from the receiver fields through the database writes sits inside this
            // try.
            try
            {
                #region 收货人信息
                billOrder.Buyername = orderDetail.ReceiverName;
                billOrder.Receivername = orderDetail.ReceiverName;
                billOrder.Receivermobile = orderDetail.ReceiverPhone;
                billOrder.Buyerimtype = (int)EBuyerIMType.IxvonexWangwang;    //固定值
                string pronvice = orderDetail.Province;//省
                string city = orderDetail.City;//市
                string district = orderDetail.Region;//区
                //修改东莞
                if (city.Contains("东莞"))//中山 
                {
                    // For Dongguan, Receiverdistrict holds only the province and the city. The
                    // district text is cut from the street address only when it occurs more than
                    // once.
                    billOrder.Receiverdistrict = pronvice + " " + city;
                    string tmpAddress = orderDetail.Address;
                    // A name that occurs more than once is removed by cutting everything up to the
                    // end of its first occurrence, which keeps later copies. A single occurrence
                    // is simply deleted. For example, with province P, "PCProad" becomes "CProad",
                    // while "PCDroad" becomes "CDroad".
                    if ((Regex.Matches(tmpAddress, pronvice)).Count > 1)
                        tmpAddress = tmpAddress.Substring(tmpAddress.IndexOf(pronvice) + pronvice.Length, tmpAddress.Length - (tmpAddress.IndexOf(pronvice) + pronvice.Length));
                    else
                        tmpAddress = tmpAddress.Replace(pronvice, "");

                    // The city and district counts are taken on the original address, but the cut
                    // is made on the text already shortened.
                    if ((Regex.Matches(orderDetail.Address, city)).Count > 1)
                        tmpAddress = tmpAddress.Substring(tmpAddress.IndexOf(city) + city.Length, tmpAddress.Length - (tmpAddress.IndexOf(city) + city.Length));
                    else
                        tmpAddress = tmpAddress.Replace(city, "");

                    if (!string.IsNullOrEmpty(district))
                    {
                        if ((Regex.Matches(orderDetail.Address, district)).Count > 1)
                            tmpAddress = tmpAddress.Substring(tmpAddress.IndexOf(district) + district.Length, tmpAddress.Length - (tmpAddress.IndexOf(district) + district.Length));
                    }
                    billOrder.Receiverstreetaddress = tmpAddress;

                }
                else
                {
                    // A Chongqing county given as the city is replaced with the municipality name.
                    // The changed city is also used by the district lookup and the address strings
                    // further down.
                    if (pronvice.IndexOf("重庆") >= 0 && city.IndexOf("县") >= 0)
                        city = "重庆市";
                    billOrder.Receiverdistrict = pronvice + " " + city + " " + district;
                    string tmpAddress = orderDetail.Address;
                    if ((Regex.Matches(tmpAddress, pronvice)).Count > 1)
                        tmpAddress = tmpAddress.Substring(tmpAddress.IndexOf(pronvice) + pronvice.Length, tmpAddress.Length - (tmpAddress.IndexOf(pronvice) + pronvice.Length));
                    else
                        tmpAddress = tmpAddress.Replace(pronvice, "");

                    if ((Regex.Matches(orderDetail.Address, city)).Count > 1)
                        tmpAddress = tmpAddress.Substring(tmpAddress.IndexOf(city) + city.Length, tmpAddress.Length - (tmpAddress.IndexOf(city) + city.Length));
                    else
                        tmpAddress = tmpAddress.Replace(city, "");

                    if (!string.IsNullOrEmpty(district))
                    {
                        if ((Regex.Matches(orderDetail.Address, district)).Count > 1)
                            tmpAddress = tmpAddress.Substring(tmpAddress.IndexOf(district) + district.Length, tmpAddress.Length - (tmpAddress.IndexOf(district) + district.Length));
                        else
                            tmpAddress = tmpAddress.Replace(district, "");
                    }
                    billOrder.Receiverstreetaddress = tmpAddress;
                }
                //修改坪山新区拆分成经济管理区--当城市为深圳并且district包时为坪山新区
                //修改大鹏新区拆分成经济管理区--当城市为深圳并且district包时为大鹏新区
                if (city.Contains("深圳") && district.Contains("坪山"))
                {
                    district = "坪山新区";
                }
                if (city.Contains("深圳") && district.Contains("大鹏"))
                {
                    district = "大鹏新区";
                }
                if (city.Contains("深圳") && district.Contains("龙华"))
                {
                    district = "龙华新区";
                }
                if (city.Contains("深圳") && district.Contains("光明"))
                {
                    district = "光明新区";
                }

                // With all three names the district is searched for among the city's children.
                // With only the province and the city, the branch further down works at province
                // level.
                if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city) && !string.IsNullOrEmpty(district))
                {
                    var tempDicList = ToolServer.BaseData.GetDistrictByParentName(1, city);
                    if (tempDicList != null && tempDicList.Count > 0)
                    {
                        // An exact match on the district name is tried first.
                        Sys_sysDistrict tempd = (tempDicList as List<Sys_sysDistrict>).Find(p => p.District == district);
                        if (tempd == null)
                        {
                            //处理[天河区]-[天河区]
                            //如果上面的查询没有找到区域，则去新的地市区名称找
                            var dic = GetNewNameDistrictDic();               //获取新的地市区名称
                            // Fallback through the configured rename table. A city key matches
                            // when either string contains the other. Within it, the first entry
                            // key that matches the district picks the child whose name contains
                            // that entry's value. The inner loop stops at the first matching entry
                            // even if no child is found, and the outer loop then tries further
                            // city keys.
                            foreach (var key in dic.Keys)
                            {
                                if (key.IndexOf(city) >= 0 || city.IndexOf(key) >= 0)
                                {
                                    var oldAndNewNameDic = dic[key];          //旧名字==新名字
                                    foreach (var newName in oldAndNewNameDic.Keys)
                                    {
                                        //模糊查询
                                        if (district.IndexOf(newName) >= 0 || newName.IndexOf(district) >= 0)
                                        {
                                            tempd = (tempDicList as List<Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                        else if (district.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(district.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                        {
                                            // Names that fail to contain each other can still
                                            // match once 区, 县 and 市 are removed from both. For
                                            // example, "AB区" and "AB县" both reduce to "AB".
                                            tempd = (tempDicList as List<Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                    }
                                }
                                if (tempd != null)
                                {
                                    break;
                                }
                            }
                        }
                        if (tempd != null)
                        {
                            //最终得到的地址ID
                            billOrder.Receiverdistrictid = tempd.Id;
                        }
                        else
                        {

                            //市在原来地址中查询不到，就用省去查找一次市的ID
                            Sys_sysDistrict temp_city = (tempDicList as List<Sys_sysDistrict>).Find(p => p.Parent.Contains(pronvice));
                            // Otherwise the first child in the city's list whose Parent contains
                            // the province name supplies the id.
                            if (temp_city != null)
                            {
                                billOrder.Receiverdistrictid = temp_city.Id;
                            }
                            else
                            {
                                //以上都找不到，就直接去数据字典查出市对应的一条数据
                                Sys_sysDistrict dicDistrict = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByName(1, city);
                                // As a last resort, the record found by the city's own name is
                                // used.
                                if (dicDistrict != null)
                                {
                                    //最终得到的地址ID
                                    billOrder.Receiverdistrictid = dicDistrict.Id;
                                }
                            }
                        }
                    }
                    else
                    {
                        //市在获取不到，按原来的方法获取先省对应可以直接看的ID
                        var provinceList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentName(1, pronvice);
                        // When the city has no children, the province's children are searched for
                        // one whose name contains the city.
                        if (provinceList != null && provinceList.Count > 0)
                        {
                            Sys_sysDistrict tempDistrict = (provinceList as List<Sys_sysDistrict>).Find(p => p.District.Contains(city));
                            if (tempDistrict != null)
                            {
                                billOrder.Receiverdistrictid = tempDistrict.Id;
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city))
                {
                    // Without a district, an id is stored only when the by-name province lookup
                    // finds nothing; in that case the province's first child supplies the id. A
                    // province record found by name leaves the id as it was.
                    var tempDicList = ToolServer.BaseData.GetDistrictByName(1, pronvice);
                    if (tempDicList == null)
                    {
                        var provinceList = ToolServer.BaseData.GetDistrictByParentName(1, pronvice);
                        if (provinceList != null && provinceList.Count > 0)
                        {
                            tempDicList = provinceList[0];
                        }
                        if (tempDicList != null)
                        {
                            billOrder.Receiverdistrictid = tempDicList.Id;
                        }
                    }
                }

                // Receiverdistrict and Receiverstreetaddress are set again in every branch below,
                // from the normalized names and the raw address, by simply removing each name.
                string receiverAddress = orderDetail.Address;
                //原始站点id查到，但是 将省市区和详细地址分隔时 区名不明确的处理;
                if (billOrder.Receiverdistrictid <= 0)
                {
                    //东莞 处理站点id和分割地址区域和详细地址 
                    if (!string.IsNullOrEmpty(district) && district.Contains("镇") && (city.Contains("东莞") || city.Contains("中山")))
                    {
                        // Without a district id the parts are joined with spaces. A town-level
                        // district in Dongguan or Zhongshan moves to the front of the street
                        // address instead. For example, province P, city C, town T and address
                        // "PCTroad" give "P C" and "Troad".
                        billOrder.Receiverdistrict = pronvice + " " + city;
                        billOrder.Receiverstreetaddress = district + receiverAddress.Replace(pronvice, "").Replace(city, "").Replace(district, "");
                    }
                    else if (string.IsNullOrEmpty(district))
                    {
                        billOrder.Receiverdistrict = pronvice + " " + city;
                        billOrder.Receiverstreetaddress = receiverAddress.Replace(pronvice, "").Replace(city, "");
                    }
                    else
                    {
                        billOrder.Receiverdistrict = pronvice + " " + city + " " + district;
                        billOrder.Receiverstreetaddress = receiverAddress.Replace(pronvice, "").Replace(city, "").Replace(district, "");
                    }
                }
                else
                {
                    //东莞 处理站点id和分割地址区域和详细地址 
                    if (!string.IsNullOrEmpty(district) && district.Contains("镇") && (city.Contains("东莞") || city.Contains("中山")))
                    {
                        // With a district id the parts are joined without spaces, except in the
                        // case with no district. For example, "PCD" is stored instead of "P C D".
                        billOrder.Receiverdistrict = pronvice + city;
                        billOrder.Receiverstreetaddress = district + receiverAddress.Replace(pronvice, "").Replace(city, "").Replace(district, "");
                    }
                    else if (string.IsNullOrEmpty(district))
                    {
                        billOrder.Receiverdistrict = pronvice + " " + city;
                        billOrder.Receiverstreetaddress = receiverAddress.Replace(pronvice, "").Replace(city, "");
                    }
                    else
                    {
                        billOrder.Receiverdistrict = pronvice + city + district;
                        billOrder.Receiverstreetaddress = receiverAddress.Replace(pronvice, "").Replace(city, "").Replace(district, "");
                    }
                }
                // Buyeraddress is always the full address without spaces: the names, followed by
                // the raw address with those names removed.
                if (string.IsNullOrEmpty(district))
                {
                    billOrder.Buyeraddress = pronvice + city + receiverAddress.Replace(pronvice, "").Replace(city, "");
                }
                else
                {
                    billOrder.Buyeraddress = pronvice + city + district + receiverAddress.Replace(pronvice, "").Replace(city, "").Replace(district, "");
                }
                #endregion

                int bill_order_id = 0;
                string orderCode = string.Empty;

                // Update path for an order found by its code. The old item rows are deleted and
                // every current item is inserted again, so the stored items match this download.
                if (billOrder.Id > 0)
                {
                    Session.UpdateByKey<Bill_order>(billOrder);
                    bill_order_id = billOrder.Id;
                    orderCode = billOrder.Ordercode;
                    Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", new object[] { bill_order_id });
                    foreach (var billOrderProduct in billOrderItems)
                    {
                        billOrderProduct.Bill_order_id = bill_order_id;
                        billOrderProduct.Ordercode = orderCode;
                        Session.Insert<Bill_orderProduct>(billOrderProduct);
                    }
                }
                else
                {

                    // The new order's Id is read back after the insert and written, along with the
                    // order code, onto each item before that item is inserted.
                    Session.Insert<Bill_order>(billOrder);
                    bill_order_id = billOrder.Id;
                    orderCode = billOrder.Ordercode;
                    foreach (var billOrderProduct in billOrderItems)
                    {
                        billOrderProduct.Bill_order_id = bill_order_id;
                        billOrderProduct.Ordercode = orderCode;
                        Session.Insert<Bill_orderProduct>(billOrderProduct);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged and nothing is rethrown, so the caller
                // cannot tell that the order failed.
                Log.WriteLog(ex.Message);
            }
        }
        #endregion





        #region 其它方法
        /// <summary>
        /// 获取 地市区名称处理的字典组合起来的最终版
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            // The config text is a list of entries split by ';'. Each entry has the form
            // key|pairs, with pairs split by ',' and each pair a:b mapping a to b. For example,
            // "C1|n1:o1,n2:o2" gives C1 → {n1: o1, n2: o2}. Badly shaped entries or pairs are
            // skipped, and a repeated key keeps its last value. An empty setting gives an empty
            // dictionary, so the fallback loop finds nothing.
            string districtString = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> newNameDistrictDic = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(districtString))
            {
                string[] tempDicStrList = districtString.Split(';');
                foreach (var item in tempDicStrList)
                {
                    var tempList = item.Split('|');
                    if (tempList.Length == 2)
                    {
                        Dictionary<string, string> tempDic = new Dictionary<string, string>();
                        var twoList = tempList[1].Split(',');
                        foreach (var twoitem in twoList)
                        {
                            var tempDicItem = twoitem.Split(':');
                            if (tempDicItem.Length == 2)
                            {
                                tempDic[tempDicItem[0]] = tempDicItem[1];
                            }
                        }
                        newNameDistrictDic[tempList[0]] = tempDic;
                    }
                }
                return newNameDistrictDic;
            }
            return newNameDistrictDic;
        }
        #endregion
        public string ToolCode
        {
            get
            {
                // An empty value, including one set through the setter, is replaced by the default
                // code on the next read.
                if (_toolCode == string.Empty)
                {
                    _toolCode = "IxvonexOrderPrint";
                }
                return _toolCode;
            }

            set
            {
                _toolCode = value;
            }
        }

        /// <summary>
        /// Maps the trimmed platform status text to an EOrderState value. '3' (shipped) and '4'
        /// (received) both become Delivered, and any other text, such as '6' or an empty string,
        /// becomes 0.
        /// </summary>
        private int OrderStateConvert(string apiOrderState)
        {
            switch (apiOrderState.Trim())
            {
                default:
                    return 0;
                case "1"://等待付款
                    return (int)EOrderState.PendingPayment;
                case "2"://未发货
                    return (int)EOrderState.WaitSend;
                case "3"://已发货
                case "4"://已收货
                    return (int)EOrderState.Delivered;
                case "5"://付款后取消
                    return (int)EOrderState.AgoCancel;
            }
        }
    }
}
