/*
 * Turns one platform order, delivered as a list of response objects of which only the first entry
 * is used, into a local order header with product lines, and saves them in one transaction.
 * SaveOrderDetail first copies the input through GALLATORData and fills the header. It then builds
 * product rows, taking short titles from a process-wide cache or the database. Next it resolves
 * receiver province, city and district ids from the structured fields, or failing that by parsing
 * the free-text address in getDistrictID. The short-title cache and its lock are static, so every
 * instance shares them until InitInfo replaces the cache.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using Renrafen.DataUtil;
using jalrero.PelvaRix.IDao;
using jalrero.PelvaRix.DbEntity;
using Renrafen.ToolBox.DbEntity;
using ELVIVEL.Response;
using Renrafen.ToolBox.Default.Products;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ShopApi.ProductsStruct;
using Renrafen.WinForm;
using Renrafen.ToolBox.Common;
using jalrero.DbEntity;
using jalrero.Common;
using Jalrero.OrderCommon.Common;
using jalrero.Tool;
using Jalrero.OrderCommon.DzmdInfo;
using RenrafenCommonUtil;

namespace jalrero.PelvaRix.Dao
{
    /// <summary>
    /// Holds a list of order responses; the list constructor builds new order and product objects
    /// field by field, so changes made to the copies do not reach the source objects, and only the
    /// fields assigned there are carried over.
    /// </summary>
    public class GALLATORData : ICloneable
    {
        public GALLATORData()
        { 
        
        }
        public List<ELVIVEL.Response.orderData> data { get; set; }
      /// <summary>
      /// Every order in OrderList must have a non-null product_list because it is iterated, and a
      /// null OrderList makes the outer loop throw.
      /// </summary>
      public GALLATORData(List<ELVIVEL.Response.orderData> OrderList)
      {
          data = new  List<ELVIVEL.Response.orderData>();
          foreach (var item in OrderList)
          {
              ELVIVEL.Response.orderData newone = new ELVIVEL.Response.orderData();
						newone.OrderViewId = item.OrderViewId;
						newone.Status = item.Status;
						newone.Ctime = item.Ctime;
						newone.Utime = item.Utime;
						newone.RecipientName = item.RecipientName;
						newone.RecipientPhone = item.RecipientPhone;
						newone.RecipientAddress = item.RecipientAddress;
						newone.EncryptRecipientAddress = item.EncryptRecipientAddress;
						newone.EncryptRecipientName = item.EncryptRecipientName;
						newone.EncryptRecipientPhone = item.EncryptRecipientPhone;
						newone.EncryptDetailAddress = item.EncryptDetailAddress;
						newone.Province = item.Province;
						newone.City = item.City;
						newone.Town = item.Town;
						newone.Street = item.Street;
						newone.Detail_address = item.Detail_address;
						newone.AfterSaleStatus = item.AfterSaleStatus;
						newone.Price = item.Price;
						newone.TotalPrice = item.TotalPrice;
						newone.SendTime = item.SendTime;
						newone.FinishTime = item.FinishTime;
						newone.PayTime = item.PayTime;
						newone.PoiRemark = item.PoiRemark;
						List<ELVIVEL.Response.productData> newone_product_list = new List<ELVIVEL.Response.productData>();
						foreach (var itemproduct in item.product_list)
                        {
                            ELVIVEL.Response.productData prodcut = new productData() {
           SpuId = itemproduct.SpuId,
           SpuName = itemproduct.SpuName,
           ProductSpec = itemproduct.ProductSpec,
           SkuId = itemproduct.SkuId,
           SkuCode = itemproduct.SkuCode,
           ProductCount = itemproduct.ProductCount,
           SkuPic = itemproduct.SkuPic,
           UnitPrice = itemproduct.UnitPrice,
       };
            newone_product_list.Add(prodcut);
                        }
                        newone.product_list = newone_product_list;
        data.Add(newone);
          }
        }

        #region ICloneable 成员

        /// <summary>
        /// The ICloneable member returns an empty instance whose data is null; a copy of a list
        /// comes from the Clone(list) overload below.
        /// </summary>
        public object Clone()
        {
            return new GALLATORData();
        }

        #endregion
        /// <summary>
        /// Builds the field-by-field copy of t; SaveOrderDetail calls it on a fresh empty instance
        /// and casts the result back to read data.
        /// </summary>
        public object Clone(List<ELVIVEL.Response.orderData> t)
        {
            return new GALLATORData(t);
        }
    }
    public class DownloadOfGALLATOROrderDetailDao:CommonBaseDao,IDownloadOfGALLATORDetailDao
    {

        /// <summary>
        /// Falls back to "PelvaRix" whenever the backing field equals string.Empty, so assigning an
        /// empty string restores the default, while an assigned null is returned as null.
        /// </summary>
        public string ToolCode
        {
            get
            {
                if (_toolCode == string.Empty)
                {
                    _toolCode = "PelvaRix";
                }
                return _toolCode;
            }
            set { _toolCode = value; }
        }
        private string _toolCode = string.Empty;


        /// <summary>
        /// Guards only the writes to the short-title cache; reads go straight to the concurrent
        /// dictionary.
        /// </summary>
        private static readonly object _lockDown = new object();
        /// <summary>
        /// Maps a SKU or product online key to its short title for all instances; an empty value
        /// records that a short-name row was found without a usable name, so the database is not
        /// asked again, while keys with no row at all are not cached.
        /// </summary>
        private static IDictionary<string, string> _shortNameDic = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Replaces the shared cache with an empty one, dropping every cached title and empty
        /// marker.
        /// </summary>
        public void InitInfo()
        {
            _shortNameDic = new ConcurrentDictionary<string, string>();
        }
        /// <summary>
        /// Only orderdetail[0] is read, so it must hold at least one order, since that element is
        /// read before any try block. An existing order with the same code is updated and its
        /// product rows replaced; otherwise a new order is inserted. Returns true after commit,
        /// false when the copy or shop is null or saving throws.
        /// </summary>
        public  bool SaveOrderDetail(List<ELVIVEL.Response.orderData> orderdetail, Sys_shop shop)
        {
            // Works on a copy, so the City and Town rewrites further down change orderList[0] and
            // not the caller's object.
            List<ELVIVEL.Response.orderData> orderList = ((GALLATORData)(new GALLATORData()).Clone(orderdetail)).data;
            if (orderList==null||shop == null)
            {
                return false;
            }
            // Orders are matched on their order code, taken from the first entry's OrderViewId.
            Bill_order order = Session.GetFristEntityByWhere<Bill_order>("orderCode={0}", new object[] { DataConvert.ToString(orderList[0].OrderViewId) }, true);
            if (order == null)
            {
                // No stored order: a new entity is started, which the save step inserts because
                // its Id is not positive.
                order = new Bill_order();
                order.Isdelete = 0;
            }
            order.Billtype = 0;
            order.Shopid = shop.Id;
            #region 顶层订单
            if (orderList != null)
            {
                 order.Ordercode = orderList[0].OrderViewId;
                
                order.State = OrderStateConvert(DataConvert.ToInt(orderList[0].Status));
                // Ctime, PayTime and SendTime are Unix seconds added to 1970-01-01 taken as local
                // time, e.g. 86400 gives 1970-01-02 00:00 local; PayTime is converted only when
                // Ctime is positive, and a zero PayTime then yields the epoch itself.
                if (DataConvert.ToDouble(orderList[0].Ctime) > 0)
                {
                    DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    order.Tradetime  =dtStart.AddSeconds(DataConvert.ToDouble(orderList[0].Ctime));
                    order.Paytime  = dtStart.AddSeconds(DataConvert.ToDouble(orderList[0].PayTime));
                }
                order.Modifytime  = DateTime.Now;
                // The header refund state is also copied onto each product line below.
                order.Refundstate = OrderRefundStateConvert( DataConvert.ToInt(orderList[0].AfterSaleStatus));
                // This provisional payment (TotalPrice, or Price when TotalPrice is 0) is
                // overwritten after the product loop by the sum of line totals plus Postfee.
                order.Payment = orderList[0].TotalPrice==0?orderList[0].Price:orderList[0].TotalPrice;
               
                // The delivery time keeps its previous value when SendTime is zero or missing.
                if (DataConvert.ToDouble(orderList[0].SendTime) > 0)
                {
                    DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    order.Deliverytime= dtStart.AddSeconds(DataConvert.ToDouble(orderList[0].SendTime));

                }
                order.Logisticstype = 0;
                order.ExpressState = -1;
                order.Downloadtime = DateTime.Now;
                order.Buyermessage = orderList[0].PoiRemark;
            }
            #endregion


            #region 订单商品处理
            // Running totals over the product lines; nums, totalfee and payment are written to the
            // header after the loop.
            int nums = 0;
            decimal totalfee = 0;
            decimal payment = 0;
            string sellPropertys = string.Empty;
            string productnames = string.Empty;
            IList<Bill_orderProduct> orderpros = new List<Bill_orderProduct>();
            List<ELVIVEL.Response.productData> productList = orderList[0].product_list;
            if (productList != null && productList.Count > 0)
            {
                foreach (var item in productList)
                {
                    Bill_orderProduct orderpro = new Bill_orderProduct();
                    orderpro.Productonlinekey = item.SpuId;
                    orderpro.Productname = item.SpuName;
                    orderpro.Productsellproperty = item.ProductSpec;
                    orderpro.Nums =(int) item.ProductCount;
                    orderpro.Outercode = item.SkuCode;
                    orderpro.Skuonlinekey = item.SkuId;
                    // A zero ProductPrice falls back to UnitPrice.
                    orderpro.Price = item.ProductPrice == 0 ? item.UnitPrice : item.ProductPrice;

                    orderpro.Refundstate = order.Refundstate;
                    orderpro.Modifytime = DateTime.Now;
                    orderpro.Photo = item.SkuPic;

                    // The line total is price times count, e.g. 12.50 × 3 = 37.50, and the same
                    // value feeds both totalfee and payment.
                    decimal sumfee = orderpro.Price * orderpro.Nums;
                    orderpro.Totalprice = sumfee;

                    // With a SKU key the cache is tried by SKU, then by product key, then the
                    // database is queried by SKU online key; without a SKU key only the product
                    // key is used, first in the cache and then in the database by productId.
                    if (!string.IsNullOrEmpty(orderpro.Skuonlinekey))
                    {
                        if (_shortNameDic.ContainsKey(orderpro.Skuonlinekey))
                        {
                            orderpro.Shorttitle = _shortNameDic[orderpro.Skuonlinekey];
                        }
                        else if (_shortNameDic.ContainsKey(orderpro.Productonlinekey))
                        {
                            orderpro.Shorttitle = _shortNameDic[orderpro.Productonlinekey];
                        }
                        else
                        {
                            string searchStr = "onlinekey={0}";
                            // A row's item short name is cached under the SKU key and its main
                            // short name under the product key; a row with neither caches an empty
                            // string under the SKU key so later lines skip the query.
                            Bill_itemShortName shortname = Session.GetFristEntityByWhere<Bill_itemShortName>(searchStr, new object[] { orderpro.Skuonlinekey }, true);
                            if (shortname != null)
                            {
                                if (!string.IsNullOrEmpty(shortname.Itemshortname))
                                {
                                    orderpro.Shorttitle = shortname.Itemshortname;
                                    // The check is repeated inside the lock so that when two
                                    // threads resolve the same key, the first stored value is kept
                                    // rather than overwritten.
                                    lock (_lockDown)
                                    {
                                        if (!_shortNameDic.ContainsKey(orderpro.Skuonlinekey))
                                        {
                                            _shortNameDic[orderpro.Skuonlinekey] = shortname.Itemshortname;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(shortname.itemMainShortName))
                                {
                                    orderpro.Shorttitle = shortname.itemMainShortName;
                                    lock (_lockDown)
                                    {
                                        if (!_shortNameDic.ContainsKey(orderpro.Productonlinekey))
                                        {
                                            _shortNameDic[orderpro.Productonlinekey] = shortname.itemMainShortName;
                                        }
                                    }
                                }
                                else
                                {
                                    lock (_lockDown)
                                    {
                                        if (!_shortNameDic.ContainsKey(orderpro.Skuonlinekey))
                                        {
                                            _shortNameDic[orderpro.Skuonlinekey] = "";
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if(_shortNameDic.ContainsKey(orderpro.Productonlinekey))
                    {
                        orderpro.Shorttitle = _shortNameDic[orderpro.Productonlinekey];
                    }
                    else
                    {
                        string searchStr = "productId={0}";
                        // A row without a main short name caches an empty string under the product
                        // key.
                        Bill_itemShortName shortname = Session.GetFristEntityByWhere<Bill_itemShortName>(searchStr, new object[] { orderpro.Productonlinekey }, true);
                        if (shortname != null)
                        {
                            if (!string.IsNullOrEmpty(shortname.itemMainShortName))
                            {
                                orderpro.Shorttitle = shortname.itemMainShortName;
                                lock (_lockDown)
                                {
                                    if (!_shortNameDic.ContainsKey(orderpro.Productonlinekey))
                                    {
                                        _shortNameDic[orderpro.Productonlinekey] = shortname.itemMainShortName;
                                    }
                                }
                            }
                            else
                            {
                                lock (_lockDown)
                                {
                                    if (!_shortNameDic.ContainsKey(orderpro.Productonlinekey))
                                    {
                                        _shortNameDic[orderpro.Productonlinekey] = "";
                                    }
                                }
                            }
                        }
                    }
                    nums = nums + orderpro.Nums;

                    totalfee = totalfee + sumfee;
                    payment = payment + sumfee;

                    // "2,3,4,"
                    sellPropertys = sellPropertys + orderpro.Productsellproperty + ",";
                    // Names are appended while the accumulated text is under 400 characters, so
                    // the last name added can push it past 400.
                    if (productnames.Length < 400)
                    {
                        productnames = productnames + orderpro.Productname + ",";
                    }
                    orderpros.Add(orderpro);

                }
            }
            order.Nums = nums;
            order.Totalfee = totalfee;
            // Postfee is not set in this method, so it is whatever the loaded or newly created
            // order already holds.
            order.Payment = payment + order.Postfee;

            #endregion

            #region 订单头加信息
            // With more than one name after trimming commas the product name gets the 【多件】 prefix:
            // "A,B," becomes "【多件】A,B" while "A," stays "A"; a single name that contains a comma
            // after its first character is prefixed too.
            if (!string.IsNullOrEmpty(productnames))
            {
                //订单商品不要去掉
                order.Productname = productnames.Trim(',').IndexOf(',') > 0 ? "【多件】" + productnames.Trim(',') : productnames.Trim(',');
            }
            if (!string.IsNullOrEmpty(sellPropertys))
            {
                // Specs are joined in product order with one comma each, so an empty spec in the
                // middle leaves an empty slot such as "S,,M".
                order.ProductSellPropertys = sellPropertys.Trim(',');
            }
            #endregion
            #region 订单收件人信息
            // The encrypted receiver fields come from the caller's first order rather than the
            // copy, which holds the same values.
            order.EncryptReceiverName = orderdetail[0].EncryptRecipientName;
            order.EncryptReceiverTel = orderdetail[0].EncryptRecipientPhone;
            order.EncryptReceiverAddress = orderdetail[0].EncryptDetailAddress;
            order.Buyerimtype = 0;
            // Name and phone are only overwritten when present, so an update keeps the stored
            // values when the platform sends empty ones.
            if (!string.IsNullOrEmpty(orderList[0].RecipientName))
            {
                order.Receivername = orderList[0].RecipientName;
                order.Buyername = orderList[0].RecipientName;
            }
            if (!string.IsNullOrEmpty(orderList[0].RecipientPhone))
            {
                order.Receivermobile = orderList[0].RecipientPhone;
                order.Receiverphone = orderList[0].RecipientPhone;
            }
            // The structured province, city and town fields are normalised to the names used in
            // the local district table, then matched to ids. A null Town is treated as empty.
            if (!string.IsNullOrEmpty(orderList[0].Province) && !string.IsNullOrEmpty(orderList[0].City))
            {
                // A Chongqing order whose city field names a county is mapped to the city entry
                // 重庆市.
                if (orderList[0].Province.IndexOf("重庆") >=0&&orderList[0].City.IndexOf("县")>=0)
                {
                    orderList[0].City = "重庆市";
                }

				orderList[0].Town = orderList[0].Town ?? string.Empty;
				if (orderList[0].Town.IndexOf("其他区") >= 0) {
					orderList[0].Town = "其它区";
				}

				// Shenzhen towns containing 大鹏 or 光明 are given the full 新区 names.
				if (orderList[0].City.Contains("深圳") && orderList[0].Town.Contains("大鹏")) {
					orderList[0].Town = "大鹏新区";
				}
				if (orderList[0].City.Contains("深圳") && orderList[0].Town.Contains("光明")) {
					orderList[0].Town = "光明新区";
				}
				if (!string.IsNullOrEmpty(orderList[0].Province))
                {
                    // The district text is province, city and town joined by single spaces; an
                    // empty Town leaves a trailing space.
                    order.Receiverdistrict = orderList[0].Province + " " + orderList[0].City + " " + orderList[0].Town;
                }
                // Street and buyer address are both Street followed directly by Detail_address,
                // with no separator.
                order.Receiverstreetaddress = orderList[0].Street + orderList[0].Detail_address;
                order.Buyeraddress = orderList[0].Street + orderList[0].Detail_address;
            //---如何读取不到城市，Town不为空就以town取
            if (!string.IsNullOrEmpty(orderList[0].Town))
            {
                // Candidates named like the town count only if their parent name occurs in the
                // City text; the first such candidate wins.
                IList<Sys_sysDistrict> districtCodeList = ToolServer.BaseData.GetDistrictListByName(1, orderList[0].Town);
                if (districtCodeList != null && districtCodeList.Count > 0)
                {
                    foreach (var district in districtCodeList)
                    {
                        if (orderList[0].City.IndexOf(district.Parent) >= 0 && !string.IsNullOrEmpty(district.Parent))
                        {
                            order.Receiverdistrictid = district.Id;
                            order.Receivercityid = district.Parentid;
                            Sys_sysDistrict tempCity = ToolServer.BaseData.GetDistrictById(district.Parentid);
                            // If the match's parent itself has a parent, the match is a district
                            // under a city and the province is the grandparent; otherwise the
                            // match is taken as city level, so its own id becomes the city id and
                            // its parent the province.
                            if (tempCity != null && tempCity.Parentid != 0)
                            {
                                order.Receiverprovinceid = tempCity.Parentid;
                                break;
                            }
                            else
                            {
                                order.Receivercityid = district.Id;
                                order.Receiverprovinceid = district.Parentid;
                                break;
                            }
                        }
                    }

                }
            }
            // Runs only while no district id is set; for a stored order whose id is already
            // non-zero, this city fallback and the address parse below are skipped.
            if (order.Receiverdistrictid == 0)
            {

                // City-name fallback: the first candidate whose parent occurs in Province fills
                // both district and city with its own id and province with its parent.
                IList<Sys_sysDistrict> districtCodeList = ToolServer.BaseData.GetDistrictListByName(1, orderList[0].City);
                if (districtCodeList != null && districtCodeList.Count > 0)
                {
                    foreach (var district in districtCodeList)
                    {

                        if (orderList[0].Province.IndexOf(district.Parent) >= 0 && !string.IsNullOrEmpty(district.Parent))
                        {
                            order.Receiverdistrictid = district.Id;
                            order.Receivercityid = district.Id;
                            order.Receiverprovinceid = district.Parentid;
                              break;
                        }
                    }


                }    

            }
            }
            #endregion

            // Last resort: parse the free-text RecipientAddress when the structured fields gave no
            // district id.
            if (order.Receiverdistrictid == 0&&!string.IsNullOrEmpty(orderList[0].RecipientAddress))
            {

               string RecipientAddress=orderList[0].RecipientAddress;

                if (!string.IsNullOrEmpty(RecipientAddress))
                {
                    //先匹配一遍，确认是新名称的，我们一定要替换成原有名称
                    bool isSpecialAddress = false;
                    // isSpecialAddress comes back true only for a match by the province-level
                    // patterns in getDistrictID.
                    int newDirstictId = getDistrictID(RecipientAddress,ref isSpecialAddress);
                   
                    string tempProvinceName = string.Empty;
                    string tempStreetAddress = string.Empty;
                    if (newDirstictId != 0)
                    {
                        order.Receiverdistrictid = newDirstictId;
                        Sys_sysDistrict district = ToolServer.BaseData.GetDistrictById(newDirstictId);
                        Sys_sysDistrict tempCity = ToolServer.BaseData.GetDistrictById(district.Parentid);
                        order.Receivercityid =  district.Parentid;
                        order.Receiverprovinceid = 0;
                        string receiverStreet = string.Empty;
                        if (tempCity != null && tempCity.Parentid != 0)
                        {
                            order.Receiverprovinceid = tempCity.Parentid;
                            if (isSpecialAddress)
                            {
                                // For a special address (a province-level match), the street part
                                // is cut from the end of the matched name up to the first '镇' or
                                // '区' after it.
                                tempProvinceName = district.Parent + " " + district.District;
                                // Example: for 广东省东莞市虎门镇新路1号 with District 东莞市, pos lands just
                                // after 东莞市; 镇 is searched first, so receiverStreet is 虎门镇 and the
                                // district text gains " 虎门镇".
                                int pos = RecipientAddress.IndexOf(district.District) + district.District.Length;
                                char[] chars = { '镇', '区' };
                                for (int i = 0; i < chars.Length; i++)
                                {
                                    if (RecipientAddress.IndexOf(chars[i], pos) > 0)
                                    {
                                        receiverStreet = RecipientAddress.Substring(pos, RecipientAddress.IndexOf(chars[i], pos) + 1 - pos);
                                        tempProvinceName = tempProvinceName + " " + receiverStreet;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // When the match is not special, the matched district name doubles
                                // as the street marker, and the text is built from the two rows'
                                // province, city and district names.
                                receiverStreet = district.District;
                                tempProvinceName = tempCity.Parent + " " + tempCity.District + " " + district.District;
                            }
                        }
                        else
                        {
                            order.Receivercityid = district.Id;
                            order.Receiverprovinceid = district.Parentid;
                            if (isSpecialAddress)
                            {
                                tempProvinceName = district.Parent + " " + district.District;
                                int pos = RecipientAddress.IndexOf(district.District) + district.District.Length;
                                char[] chars = { '镇', '区' };
                                for (int i = 0; i < chars.Length; i++)
                                {
                                    if (RecipientAddress.IndexOf(chars[i], pos) > 0)
                                    {
                                        receiverStreet = RecipientAddress.Substring(pos, RecipientAddress.IndexOf(chars[i], pos) + 1 - pos);
                                        tempProvinceName = tempProvinceName + " " + receiverStreet;
                                        break;
                                    }
                                }
                             
                            }
                            else
                            {
                                receiverStreet = district.District;
                                // For a city-level match the district name appears twice, filling
                                // both the city and district slots.
                                tempProvinceName = district.Parent + " " + district.District + " " + district.District;
                            }
                        }

                        if (string.IsNullOrEmpty(receiverStreet))
                        {
                            // With no street marker, the street is whatever follows the matched
                            // district name in the raw address. If that name is absent, the built
                            // district text's length is used as the cut instead.
                            int cut = RecipientAddress.IndexOf(district.District) >= 0 ? RecipientAddress.IndexOf(district.District) + district.District.Length : tempProvinceName.Length;
                            tempStreetAddress = RecipientAddress.Substring(cut, RecipientAddress.Length - cut);
                        }
                        else
                        {
                            // The street is the trimmed text after the first occurrence of
                            // receiverStreet; if that occurrence is at index 0 or absent, the
                            // whole address is kept.
                            if (RecipientAddress.IndexOf(receiverStreet) > 0)
                            {
                                int pos = RecipientAddress.IndexOf(receiverStreet) + receiverStreet.Length;
                                tempStreetAddress = RecipientAddress.Substring(pos, RecipientAddress.Length - pos).Trim();
                            }
                            else
                            {
                                tempStreetAddress = RecipientAddress;
                            }
                        }

                    }
                    else
                    {
                        // No match: all three ids become 0 and both texts are the raw address.
                        order.Receiverdistrictid = newDirstictId;
                        order.Receivercityid = newDirstictId;
                        order.Receiverprovinceid = newDirstictId;
                        tempProvinceName = RecipientAddress;
                        tempStreetAddress = RecipientAddress;
                    }
                    // Parsed texts replace the stored ones only when the platform gave no Province
                    // or no district text was built; the ids above are set regardless.
                    if (string.IsNullOrEmpty(orderList[0].Province) || string.IsNullOrEmpty(order.Receiverdistrict))
                    {
                        order.Receiverdistrict = tempProvinceName;
                        order.Receiverstreetaddress = tempStreetAddress;
                        order.Buyeraddress = tempStreetAddress;

                    }
                }
                

            }


            #region 保存部分
            // An existing order (positive Id) is updated and its product rows deleted before the
            // new rows go in; a new order is inserted first, and order.Id is then read for each
            // product row.
            var session = Session;
            session.BeginTransaction();
            try
            {
                if (order.Id > 0)
                {
                    session.UpdateByKey<Bill_order>(order);
                    session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", new object[] { order.Id });
                }
                else
                {
                    session.Insert<Bill_order>(order);

                    try
                    {
                        if (shop != null)
                        {
                            string shopname = shop.Name;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                }
                foreach (var item in orderpros)
                {
                    item.Bill_order_id = order.Id;
                    item.Ordercode = order.Ordercode;
                    session.Insert<Bill_orderProduct>(item);
                }
                // Any exception rolls back header and lines together and is logged, and the caller
                // only sees false.
                session.Commit();
                return true;


            }
            catch (Exception ex)
            {
                Log.WriteLog("新增或更新订单失败，" + ex);
                session.Rollback();
                return false;

            }
            #endregion






        }
        //1.交易状态(订单状态:-10 未支付 2 已支付, 3 已经发货或备货, 4 已完成, 7已关闭(完成前未支付用户手动取消订单), 9 代付中
        private int OrderStateConvert(int state)
        {
            // Unknown codes, including -10, fall to 0, the same as 9.
            switch (state)
            {
                case 2: return 1;//已支付
                case 3: return 2;//已发货
                case 4: return 3;//已完成
                case 7: return 4;//已关闭
                case 9: return 0; //打款中--不显示
                default: return 0;//未支付为未处理,0直转
            }
        }

        //2售后状态(售后状态:0 无售后申请, 1 已发起申请), 2 商家拒绝, 3 待退货, 4 商家拒绝退货, 5 商家已实际退货, 6 商家已退款, 7 系统退款
        private int OrderRefundStateConvert(int RefundState)
        {
            // Codes 0 and 1 and any unknown code map to -1, the same as 2.
            switch (RefundState)
            {
                case 2: return -1;//拒绝申请退款
                case 3: return  0;//wait_seller_send_goods
                case 4: return  6;//拒绝发货退款
                case 5: return  2;//已退货
                case 6: return  4;//退款成功
                case 7: return  7;//系统退款
                default: return -1;//未处理,0直转
            }
        }

        #region 获取最新地区
         //获取新的地区转换名称
        private Dictionary<string, Dictionary<string,string>> GetNewNameDistrictDic()
        {
            // Format: entries split by ';', each "key|name:new,name:new"; an entry without exactly
            // one '|' or a pair without exactly one ':' is skipped, and repeated keys keep the
            // last value. Example: "K|a:b,c:d" gives {K: {a: b, c: d}}. The setting is read anew
            // on every call.
            string districtinfo = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> NewNameDistricts = new Dictionary<string,Dictionary<string,string>>();
            if (!string.IsNullOrEmpty(districtinfo)) {
                string[] es = districtinfo.Split(';');
                foreach (string e1 in es) {
                    string[] es1 = e1.Split('|');
                    if (es1.Length == 2) { 
                     Dictionary<string,string> DistrictConvert = new Dictionary<string,string>();
                         foreach (string el in es1[1].Split(','))
                        {
                            string[] els = el.Split(':');
                            if(els.Length==2)
                            {   DistrictConvert[els[0]] = els[1];                                                               
                            }                                          
                        }
                         NewNameDistricts[es1[0]] = DistrictConvert; 
                    }
                }

                return NewNameDistricts;
            }
            return NewNameDistricts;
        }


        /// <summary>
        /// Returns the id of the first district found in receiverAddress, or 0, trying three
        /// pattern sets in order; isSpecialAddress is only ever set to true, by the last set, so
        /// the caller must pass false.
        /// </summary>
        private int getDistrictID(string receiverAddress, ref bool isSpecialAddress)
        {
            string districtName = string.Empty;
            var newNameDistricts = GetNewNameDistrictDic();
            foreach (string key in newNameDistricts.Keys)
            {
                // Renaming step: for each configured key found after the start of the address, the
                // first inner name present (in full after index 0, or with 区, 县 and 市 removed
                // anywhere) has its full-name occurrences replaced by the configured value plus 区;
                // only the local copy of the address changes.
                if (receiverAddress.IndexOf(key) > 0)
                {
                    Dictionary<string, string> temp = newNameDistricts[key];
                    foreach (string key1 in temp.Keys)
                    {
                        if (receiverAddress.IndexOf(key1) > 0)
                        {
                            receiverAddress = receiverAddress.Replace(key1, temp[key1] + "区");
                            break;
                        }
                        else if(receiverAddress.IndexOf(key1.Replace("区", "").Replace("县","").Replace("市",""))>=0)
                        {
                            receiverAddress = receiverAddress.Replace(key1, temp[key1] + "区");
                            break;
                        }
                    }

                }
            }

            // Each pair is a start and an end character, and the candidate runs from just after
            // the first start to the first end, inclusive; e.g. 浙江省杭州市西湖区文三路 with "市 区" gives 西湖区.
            // Pairs are tried in order and the first candidate with a matching parent wins.
            string[] zz = {"市 区","市 县", "市 镇", "市 乡", "市 场", "市 旗", "市 岛","市 道", "州 区","州 县", "盟 县","州 市","县 市", "县 区", "县 镇", "县 乡","区 市" ,"区 县","盟 区" ,"盟 县" ,"盟 市","盟 旗" };
            for (int t = 0; t < zz.Length; t++)
            {
                string splitBy = zz[t].Split(' ')[0];
                string endsBy = zz[t].Split(' ')[1];
                if (receiverAddress.IndexOf(splitBy) >= 0 && receiverAddress.IndexOf(endsBy) >= 0 && receiverAddress.IndexOf(endsBy) > receiverAddress.IndexOf(splitBy))
                {
                    int startpost = receiverAddress.IndexOf(splitBy);
                    int endpost = receiverAddress.IndexOf(endsBy);
                    // For addresses naming 上海, 天津 or 重庆 the start moves to the last occurrence of
                    // the start character; if that lies past the end character, the check below
                    // skips the pair.
                    if (receiverAddress.Contains("上海") || receiverAddress.Contains("天津") || receiverAddress.Contains("重庆"))
                    {
                        startpost = receiverAddress.LastIndexOf(splitBy);
                    }
                    if (endpost - startpost >= 0)
                    {
                        // Spaces and full-width spaces (U+3000) are removed from the candidate
                        // before lookup.
                        districtName = receiverAddress.Substring(startpost + 1, endpost - startpost).Trim().Replace(" ", "").Replace("\t", " ").Replace("\u3000", "");
                        IList<Sys_sysDistrict> districtCodeList = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (districtCodeList != null && districtCodeList.Count > 0)
                        {
                            foreach (var district in districtCodeList)
                            {
                                // A candidate counts only if its parent's name also appears in the
                                // address, which separates districts sharing a name.
                                if (receiverAddress.IndexOf(district.Parent) >= 0 && !string.IsNullOrEmpty(district.Parent))
                                {
                                    
                                    return district.Id;
                                }
                            }

                        }   
                    }

                }
            }


            // Second set: split on 市, 县 or 区 and, when there are at least two separators, take the
            // second piece plus the separator; e.g. A区B区C gives B区.
            char[] patterns = { '市', '县', '区' };
            foreach (char pattern in patterns)
            {

                string[] temp1 = receiverAddress.Split(pattern);
                if (temp1.Length > 2)
                {
                    districtName = string.Concat(temp1[1], pattern).Trim().Replace(" ", "").Replace("\t", " ").Replace("\u3000", "");
                    IList<Sys_sysDistrict> districtCodeList = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                    if (districtCodeList != null && districtCodeList.Count > 0)
                    {
                        foreach (var district in districtCodeList)
                        {
                            if (receiverAddress.IndexOf(district.Parent) >= 0 && !string.IsNullOrEmpty(district.Parent))
                            {
                                return district.Id;
                            }
                        }

                    }
                }
            }
            // Third set: province-level pairs, extracted as in the first set but without the
            // municipality rule; a hit here marks the address as special.
            string[] chars = { "省 市","省 州","省 县","省 区","区 州"};
            for (int i = 0; i < chars.Length; i++)
            {
                string splitBy = chars[i].Split(' ')[0];
                string endsBy = chars[i].Split(' ')[1];
                if (receiverAddress.IndexOf(splitBy) >= 0 && receiverAddress.IndexOf(endsBy) >= 0 && receiverAddress.IndexOf(endsBy) > receiverAddress.IndexOf(splitBy))
                {
                    int startpost = receiverAddress.IndexOf(splitBy);
                    int endpost = receiverAddress.IndexOf(endsBy);
                    if (endpost - startpost >= 0)
                    {
                        districtName = receiverAddress.Substring(startpost + 1, endpost - startpost).Trim().Replace(" ", "").Replace("\t", " ").Replace("\u3000", "");
                        IList<Sys_sysDistrict> districtCodeList = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (districtCodeList != null && districtCodeList.Count > 0)
                        {
                            foreach (var district in districtCodeList)
                            {
                                if (receiverAddress.IndexOf(district.Parent) >= 0 && !string.IsNullOrEmpty(district.Parent))
                                {
                                    isSpecialAddress = true;
                                    return district.Id;
                                }
                            }

                        }
                    }

                }

            }


            return 0;

        }
        #endregion

    }
}
