/*
 * Turns one downloaded distribution order into a local Bill_order with a single Bill_orderProduct
 * and saves both to the SQLite session, converting platform codes and timestamps into local
 * values. SaveOrderDistrDetail copies the order through MELLEDORData and reads only its first
 * item. It resolves the receiver's province, city and district names to local district ids with a
 * chain of fallbacks, including a city-keyed rename table read from configuration. It then takes a
 * shipping company from a district-to-company DataTable, which GetDistrictIdAndCompanyId can
 * supply. PushOrder queues JSON summaries that one background thread encrypts and sends until the
 * queue is empty. The logistics-company list is cached in static fields that InitInfo resets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using jalrero.DYDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using RenrafenDataUtil;
using System.Threading;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using System.Data;
using jalrero.DYDDOrderPrint.IDao;
using JALDATRO.Response.IOP;
using JALDATRO.Response;
using jalrero.DYDDOrderPrint.Common;

namespace jalrero.DYDDOrderPrint.Dao
{
    /// <summary>
    /// Keeps per-instance push-queue state, plus static caches that every instance shares.
    /// </summary>
    public class DownloadOfDYDDOrderDetailDao : CommonBaseDao, IDownloadOfDYDDDetailDao
    {
        /// <summary>
        /// Guards every add to and removal from _pushOrderList made by PushOrder and StartPush.
        /// </summary>
        static readonly object _lockPush = new object();
        static readonly object _lockDown = new object();
        /// <summary>
        /// Created on the first PushOrder call; StartPush always removes entries from index 0, so
        /// it behaves as a first-in, first-out queue.
        /// </summary>
        private IList<string> _pushOrderList;
        /// <summary>
        /// Holds the worker thread only while it runs; StartPush sets it back to null when it exits
        /// so that the next PushOrder starts a new one.
        /// </summary>
        private Thread _pushOrderThread;
        private IOrderListDao _orderlistdao;
        private string _toolCode = string.Empty;
        /// <summary>
        /// Static, so the company list fetched by one instance is reused by all instances until
        /// InitInfo sets it back to null.
        /// </summary>
        private static JALDATRO.Response.OrderLogisticsCompanyListResponse _response = null;
        //经销商的物流公司
        private static IDictionary<string, string> _shortNameDic = new Dictionary<string, string>();

        /// <summary>
        /// Builds a two-level lookup from the AppConfig/Basic/NewNameDistrict setting in the form
        /// "cityKey|a:b,c:d;cityKey2|e:f": ';' separates city groups, '|' splits a group's key from
        /// its pairs, ',' separates pairs and ':' splits each pair. A group without exactly one '|'
        /// is skipped, and so is a pair without exactly one ':'. A repeated key overwrites the
        /// earlier one. For example "K|a:b" gives all["K"]["a"] = "b". An empty setting gives an
        /// empty dictionary. The setting is read again on every call, with no caching.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            string districtStr = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> all = new Dictionary<string, Dictionary<string, string>> { };

            if (!string.IsNullOrEmpty(districtStr))
            {
                string[] allArea = districtStr.Split(';');

                foreach (string item in allArea)
                {
                    string[] model = item.Split('|');
                    if (model.Length == 2)
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string> { };
                        string[] districts = model[1].Split(',');
                        foreach (string d in districts)
                        {
                            string[] oldAndNewName = d.Split(':');
                            if (oldAndNewName.Length == 2)
                            {
                                dic[oldAndNewName[0]] = oldAndNewName[1];
                            }
                        }
                        all[model[0]] = dic;
                    }
                }
                return all;
            }
            else
            {
                return all;
            }
        }

        public DownloadOfDYDDOrderDetailDao(IOrderListDao orderlistdao)
            : base()
        {
            _orderlistdao = orderlistdao;
        }
        /// <summary>
        /// Clears the static caches, so the next GetLogisticscompanyAndId call fetches the company
        /// list from the platform again.
        /// </summary>
        public void InitInfo()
        {
            _response = null;
            //订单类型较多，单独取
            _shortNameDic = new Dictionary<string, string>();
        }


        /// <summary>
        /// Returns the MD5 digest of the string's bytes in the system default encoding as 32
        /// uppercase hex characters; BitConverter puts '-' between bytes and Replace removes them.
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            return BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString))).Replace("-", "");
        }


        /// <summary>
        /// Returns true only when the order and its product row are committed; any exception is
        /// logged and gives false. The steps are: copy the input, upsert the order by orderCode,
        /// resolve the receiver's district, add the buyer record if missing, choose a ship company
        /// from dt, then save inside one transaction.
        /// </summary>
        public bool SaveOrderDistrDetail(IList<IopOrderInfoData> detail, Sys_shop shop, DataTable dt)
        {
            try
            {
                // The copy always builds a non-null list. An empty input makes distrData[0] throw,
                // and a null input makes the constructor throw; either way the outer catch returns
                // false. Only the first item is ever read.
                List<IopOrderInfoData> distrData = ((MELLEDORData)(new MELLEDORData()).Clone(detail)).distrData;
                if (distrData == null || shop == null)
                {
                    Log.WriteLog("订单保存失败，订单信息或店铺信息为空！");
                    return false;
                }

                // An existing order with the same orderCode is loaded and updated in place, so
                // downloading the same order again refreshes that order instead of adding a second
                // one.
                Bill_order order = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", new object[] { DataConvert.ToString(distrData[0].distr_order_id) }, true);
                if (order == null)
                {
                    order = new Bill_order();
                    order.Isdelete = 0;
                }
                else
                {
                    order.Id = order.Id;
                }
                order.ProductSellPropertys = distrData[0].sku_spec;
                order.Billtype = 0;
                order.Shopid = shop.Id;
                order.Ordercode = DataConvert.ToString(distrData[0].distr_order_id);
                order.State = distrData[0].distr_status;
                order.Buyercustom1 = distrData[0].user_id.ToString();
                order.Buyercustom2 = distrData[0].user_name;
                order.Tradetime = GetTime10(distrData[0].distr_time);
                order.Productname = distrData[0].product_name;
                order.Nums = distrData[0].product_count;
                order.CityCode = distrData[0].city_id;
                // Stores a hash of the shop id, receiver id, full address and user id, so orders
                // from the same shop to the same receiver and address get the same 32-character
                // value.
                order.Invoicename = GetMD5(shop.Id.ToString()+ distrData[0].receiver_id+ distrData[0].province+ distrData[0].city+ distrData[0].district+ distrData[0].street + distrData[0].user_id.ToString());
                order.ErrorMsg = distrData[0].distr_cancel_reason;
                order.Appraisestate = distrData[0].distr_status;
                order.Expectedarrivetime = GetTime10(distrData[0].distr_time);
                //赋值时间为当前时间 新订单
                order.Modifytime = DateTime.Now;
                // Every save resets the express state to -1 and stamps both times with the current
                // time, including when an existing order is updated.
                order.ExpressState = -1;
                order.Downloadtime = DateTime.Now;
                order.Buyerimtype = 0;
                if (!string.IsNullOrEmpty(distrData[0].seller_words))
                {
                    order.Orderremark = distrData[0].seller_words;
                }
                order.Outercode = distrData[0].out_sku_id;

            
                #region 品牌数据

                Bill_orderProduct orderproduct = new Bill_orderProduct();

                orderproduct.Productname = distrData[0].product_name;
                orderproduct.Nums = distrData[0].product_count;
                orderproduct.Productonlinekey = distrData[0].product_id;
                // Scales the price down by 100 and rounds to two decimals; e.g. product_price 1999
                // with count 3 gives Price 19.99 and Totalprice 59.97, which also becomes the
                // order's Totalfee and Payment.
                orderproduct.Price = Math.Round((decimal)distrData[0].product_price / 100, 2);
                orderproduct.Totalprice = orderproduct.Price * orderproduct.Nums;
                orderproduct.Outercode = distrData[0].out_sku_id;
                orderproduct.Modifytime = DateTime.Now;
                orderproduct.Productsellproperty = distrData[0].sku_spec;
                orderproduct.Skuoutercode = distrData[0].out_sku_id;
                order.Totalfee = orderproduct.Totalprice = orderproduct.Price * orderproduct.Nums;
                order.Payment = orderproduct.Totalprice;

                //---收件人信息---
                string pronvice = "";
                string city = "";
                string district = "";

                // District resolution runs only when all three names are non-null.
                // Receiverdistrictid is set only if one of the fallbacks below finds a match.
                if (distrData[0].province != null && distrData[0].city != null && distrData[0].district != null)
                {
                    pronvice = distrData[0].province;
                    city = distrData[0].city;
                    district = distrData[0].district;
                    if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city) && !string.IsNullOrEmpty(district))
                    {
                        // First path: look up the children of the city by name, then try an exact
                        // district name match, then a substring match.
                        IList<Sys_sysDistrict> districts = ToolServer.BaseData.GetDistrictByParentName(1, city);
                        if (districts != null && districts.Count > 0)
                        {
                            Sys_sysDistrict districtEntity = (districts as List<Sys_sysDistrict>).Find(p => p.District == district);
                            if (districtEntity == null && district != null)
                            {
                                districtEntity = (districts as List<Sys_sysDistrict>).Find(p => p.District.Contains(district));
                            }
                            if (districtEntity == null)
                            {
                                if (!string.IsNullOrEmpty(district))
                                {
                                    // Drops one trailing 区, 县 or 市 when more than two characters
                                    // would remain, e.g. a three-character name keeps its first
                                    // two characters. The district list is then searched again for
                                    // names that contain the shortened form.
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
                                    districtEntity = (districts as List<Sys_sysDistrict>).Find(p => p.District.Contains(district));
                                }
                            }
                            if (districtEntity == null)
                            {
                                // Last try: find a rename-table city key that contains, or is
                                // contained in, the city. Then find a pair key that matches the
                                // district either directly or with 区/县/市 removed from both, and
                                // search the district list for that pair's value. The first hit
                                // ends both loops.
                                Dictionary<string, Dictionary<string, string>> dic = GetNewNameDistrictDic();
                                foreach (string key in dic.Keys)
                                {
                                    if (key.IndexOf(city) >= 0 || city.IndexOf(key) >= 0)
                                    {
                                        Dictionary<string, string> oldAndNewNameDic = dic[key];
                                        foreach (string newName in oldAndNewNameDic.Keys)
                                        {
                                            if (district.IndexOf(newName) >= 0 || newName.IndexOf(district) >= 0)
                                            {
                                                districtEntity = (districts as List<Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                                break;
                                            }
                                            else if (district.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0
                                                || newName.IndexOf(district.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                            {
                                                districtEntity = (districts as List<Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                                break;
                                            }
                                        }
                                    }
                                    if (districtEntity != null)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (districtEntity != null)
                            {
                                order.Receiverdistrictid = districtEntity.Id;
                            }
                            else
                            {
                                // No district matched. Outside the four municipalities, use the
                                // first child whose Parent contains the province name; otherwise
                                // look up the city itself by name.
                                Sys_sysDistrict cityEntity = (districts as List<Sys_sysDistrict>).Find(p => p.Parent.Contains(pronvice));
                                if (cityEntity != null && pronvice.IndexOf("北京") < 0 && pronvice.IndexOf("天津") < 0 && pronvice.IndexOf("上海") < 0 && pronvice.IndexOf("重庆") < 0)
                                {
                                    order.Receiverdistrictid = cityEntity.Id;
                                }
                                else
                                {
                                    Sys_sysDistrict cityEntity2 = ToolServer.BaseData.GetDistrictByName(1, city);
                                    if (cityEntity2 != null)
                                    {
                                        order.Receiverdistrictid = cityEntity2.Id;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The city name has no children, for example when the city field holds
                            // a district of a municipality. The search moves to the province's
                            // children.
                            districts = ToolServer.BaseData.GetDistrictByParentName(1, pronvice);
                            if (districts != null && districts.Count > 0)
                            {
                                Sys_sysDistrict districtEntity = null;
                                if (pronvice == "上海" || pronvice == "重庆" || pronvice == "天津" || pronvice == "北京"
                                    || pronvice == "上海市" || pronvice == "重庆市" || pronvice == "天津市" || pronvice == "北京市")
                                {
                                    // For municipalities the district name is tried with 市 and
                                    // then 县 replaced by 区, and finally the city name is tried.
                                    districtEntity = (districts as List<Sys_sysDistrict>).Find(p => p.District.Contains(district.Replace("市", "区")));
                                    if (districtEntity == null)
                                    {
                                        districtEntity = (districts as List<Sys_sysDistrict>).Find(p => p.District.Contains(district.Replace("县", "区")));
                                        if (districtEntity == null)
                                        {
                                            districtEntity = (districts as List<Sys_sysDistrict>).Find(p => p.District.Contains(city));
                                        }
                                    }

                                }
                                else if (city.Contains("地区"))
                                {
                                    //新疆特殊；
                                    districtEntity = (districts as List<Sys_sysDistrict>).Find(p => p.District.Contains(city.Replace("地区", "市")));
                                }
                                else
                                {
                                    districtEntity = (districts as List<Sys_sysDistrict>).Find(p => p.District.Contains(city));
                                }

                                if (districtEntity != null)
                                {
                                    order.Receiverdistrictid = districtEntity.Id;
                                }

                            }

                        }
                    }
                    else if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city))
                    {
                        // With no district name, an id is set only when the province is not found
                        // by name; then the first child of that province name is used.
                        Sys_sysDistrict provinceEntity = ToolServer.BaseData.GetDistrictByName(1, pronvice);
                        if (provinceEntity == null)
                        {
                            IList<Sys_sysDistrict> provinceDistricts = ToolServer.BaseData.GetDistrictByParentName(1, pronvice);
                            if (provinceDistricts != null && provinceDistricts.Count > 0)
                            {
                                provinceEntity = provinceDistricts[0];
                            }
                            if (provinceEntity != null)
                            {
                                order.Receiverdistrictid = provinceEntity.Id;
                            }
                        }
                    }
                    //判断一下地址
                    if (order.Receiverdistrictid != 0)
                    {
                        Sys_sysDistrict district1 = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                        Sys_sysDistrict city1 = ToolServer.BaseData.GetDistrictById(district1.Parentid);
                        order.Receivercityid = district1.Parentid;
                        if (city1 != null && city1.Parentid != 0)
                        {
                            order.Receiverprovinceid = city1.Parentid;
                        }
                        else
                        {
                            order.Receivercityid = district1.Id;
                            order.Receiverprovinceid = district1.Parentid;
                        }
                    }
                }
                //---收件人信息[结束]
                order.Receiverdistrict = pronvice + " " + city + " " + district;
                if (distrData[0].street != null && !string.IsNullOrEmpty(distrData[0].street))
                {
                    order.ReceiverStreeName = distrData[0].street;
                    order.Receiverstreetaddress = distrData[0].street;
                }
                // When street is empty, this keeps whatever Receiverstreetaddress the loaded order
                // already had, which is null for a new order.
                order.Buyeraddress = pronvice + city + district + order.Receiverstreetaddress;

                #endregion

                // Adds a buyer record keyed by user_id if none exists. The insert happens outside
                // the transaction below, so it stays even if saving the order then fails.
                Bill_MallMaskShop mask = Session.GetFristEntityByWhere<Bill_MallMaskShop>("mallMaskId= {0}",new object[] {distrData[0].user_id});
                if (mask == null)
                {
                    mask = new Bill_MallMaskShop();
                    mask.ShopId = shop.Id;
                    mask.MallMaskId = distrData[0].user_id.ToString();
                    mask.MallMaskName = distrData[0].user_name;
                    mask.Modifytime = DateTime.Now;
                    Session.Insert<Bill_MallMaskShop>(mask);
                }

                // Each row whose tid equals the resolved district id sets Buyerimtype from
                // shipcompanyid, so the last matching row wins. With no match, Buyerimtype stays
                // 0; a null dt throws and the method returns false.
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

                SessionToSqlite session = Session;
                session.BeginTransaction();
                try
                {
                    // For an existing order, its old product rows are deleted before the single
                    // new row is inserted, so the order always ends with exactly one product row.
                    if (order.Id > 0)
                    {
                        session.UpdateByKey<Bill_order>(order);
                        //修改Bill_orderProduct 单据表对应的商品信息
                        session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", new object[] { order.Id });
                    }
                    else
                    {
                        session.Insert<Bill_order>(order);
                    }
                    // Set after the update or insert, so the product row takes order.Id as it
                    // stands once the order has been saved.
                    orderproduct.Bill_order_id = order.Id;
                    orderproduct.Ordercode = order.Ordercode;
                    session.Insert<Bill_orderProduct>(orderproduct);
                    session.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    Log.WriteLog("保存订单" + order.Ordercode + "失败，原因：" + e.Message);
                    // Rolls back the order update or insert and the product delete or insert
                    // together; the buyer record added earlier is not part of this transaction.
                    session.Rollback();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存订单失败,原因：" + ex);
                return false;
            }
        }
        /// <summary>
        /// Returns the district-to-ship-company table for the current system; its tid and
        /// shipcompanyid columns are what SaveOrderDistrDetail matches against.
        /// </summary>
        public DataTable GetDistrictIdAndCompanyId()
        {
            Jalrero.OrderCommon.DzmdInfo.Dao.ShipSortingDao dao = new Jalrero.OrderCommon.DzmdInfo.Dao.ShipSortingDao();
            dao.SysId = SysHelper.CurrSysId;
            return dao.GetDistrictIdAndCompanyId(SysHelper.CurrSysId);

        }

        /// <summary>
        /// 物流公司判断
        /// </summary>
        /// <param name="companyNmae"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        Dictionary<int, string> GetLogisticscompanyAndId(string companyNmae, int shopid)
        {
            // Returns at most one entry: the local ship company for the first platform company
            // whose name exactly equals companyNmae. An empty dictionary means no match.
            Dictionary<int, string> dic = new Dictionary<int, string>();

            // Fetched once and kept in the static cache; a null response leaves the cache empty,
            // so the next call asks the platform again.
            if (_response == null)
            {
                JALDATRO.Request.OrderLogisticsCompanyListRequest req = new JALDATRO.Request.OrderLogisticsCompanyListRequest();
                _response = ToolServer.DYXDCJDD.Order.LogCompanyList(req,shopid);
            }

            if (_response != null && _response.Data != null)
            {
                foreach (LogList item in _response.Data)
                {
                    if (item.Name == companyNmae)
                    {
                        string localShortName = item.Name;
                        if (!string.IsNullOrEmpty(localShortName))
                        {
                            Sys_shipCompany shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(SysHelper.CurrSysId, localShortName);
                            if (shipCompany != null)
                            {
                                dic.Add(shipCompany.Id, shipCompany.Name);
                                break;
                            }
                        }
                    }


                }

            }
            return dic;
        }


        /// <summary>
        /// Maps 1, 2 and 3 to the three invoice descriptions; any other value gives an empty
        /// string.
        /// </summary>
        private string GetInvoiceType(int type)//发票类型
        {
            if (type == 1)
            {
                return "不需要发票";
            }
            else if (type == 2)
            {
                return "个人发票";
            }
            else if (type == 3)
            {
                return "公司发票";
            }
            else
            {
                return "";
            }
        }



        //获取物流的id 输入名字
        private int GetLogisticsCompanyid(string name)
        {
            // Returns the id of the first company whose name contains name. Failing that it
            // returns the company named "其他", and failing that it returns 0. A null name makes
            // Contains throw ArgumentNullException.
            IList<Sys_shipCompany> company = ToolServer.BaseData.GetShipCompanyList();
            if (company != null && company.Count > 0)
            {
                #region 名称包含匹配
                List<Sys_shipCompany> companyEntity = (company as List<Sys_shipCompany>).FindAll(p => p.Name.Contains(name));
                if (companyEntity != null && companyEntity.Count > 0)
                {
                    return companyEntity[0].Id;
                }
                #endregion

                #region 匹配“其他”
                Sys_shipCompany compEntity = (company as List<Sys_shipCompany>).Find(p => p.Name == "其他");
                if (compEntity != null)
                {
                    return compEntity.Id;
                }
                #endregion

            }

            return 0;

        }

        #region 必需实现的属性
        /// <summary>
        /// 获取工具代码
        /// </summary>
        public string ToolCode
        {
            // Falls back to the built-in code whenever the field is empty, so setting it to an
            // empty string restores the default on the next read.
            get
            {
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


        #endregion

        #region Tai初始化动态方法
        #region private int AppraiseStateConvert(long sellerRate, long buyerRate)
        /// <summary>
        /// 订单评价状态转换  0未评1卖家评2买家评3已评
        /// </summary>
        /// <param name="sellerRate">卖家评价状态</param>
        /// <param name="buyerRate">买家评价状态</param>
        /// <returns>返回此订单评价状态</returns>
        private int AppraiseStateConvert(long sellerRate, long buyerRate)
        {
            // Per the comment above, 4 and 5 are the rate codes; e.g. sellerRate 4 with buyerRate
            // 5 gives 2. Any pair not listed, including 5 and 5, gives 0.
            if (sellerRate == 4 && buyerRate == 4)
                return 3;
            if (sellerRate == 4 && buyerRate == 5)
                return 2;
            if (buyerRate == 4 && sellerRate == 5)
                return 1;
            return 0;
        }
        #endregion
        #region private int PayTypeConvert(string tradeType)
        /// <summary>
        /// 支付方式转换
        /// </summary>
        /// <param name="tradeType">支付方式</param>
        /// <returns>返回此次支付方式</returns>
        private int PayTypeConvert(string tradeType)
        {
            // Only the three listed trade types map to 6, 7 and 8; anything else, null included,
            // gives 9.
            if (tradeType == "UNIFY")
                return 6;
            if (tradeType == "STEPPAY")
                return 7;
            if (tradeType == "COD")
                return 8;
            return 9;
        }
        #endregion
        #region private int OrderShipWayConvert(string apiShipWay)
        /// <summary>
        /// 送货方式转换
        /// </summary>
        /// <param name="apiShipWay">接口送货方式</param>
        /// <returns>返回本软件送货方式</returns>
        private int OrderShipWayConvert(string apiShipWay)
        {
            // Trim throws on a null input; "virtual" and unknown values both give 0.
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
        #endregion
        #region public int OrderStateConvert(int state, int afterSaleStatus)
        /// <summary>
        /// 订单状态转换 买家申请退款 5,关闭订单 6,订单已关闭 7,退款成功 8
        /// </summary>
        /// <param name="state">接口订单状态</param>
        /// <param name="afterSaleStatus">售后状态</param>
        /// <returns>返回订单状态</returns>
        public int OrderStateConvert(int state, int afterSaleStatus)
        {
            // States 6, 7 and 8 all become 5, 101 passes through unchanged, and an unlisted state
            // gives 0, the same as state 1. afterSaleStatus is not read.
            switch (state)
            {
                //已下单	alidocking.tp.buyer.get
                case 1:
                    return 0;
                //已支付	alidocking.tp.buyer.get
                case 2:
                    return 1;
                //已发货	alidocking.tp.buyer.get
                case 3:
                    return 2;
                //已签收	alidocking.tp.buyer.get
                case 4:
                    return 4;
                //已完成	alidocking.tp.buyer.get
                case 5:
                    return 3;
                //交易完结	afterSaleStatusalidocking.tp.buyer.get
                case 6://关闭订单
                case 7://订单关闭
                case 8://退款成功
                    return 5;
                //收到买家退货信息, 买家将退换商品邮寄回来后，卖家可看到物流信息。	alidocking.tp.buyer.get
                case 21:
                    return 6;
                //返回异常
                case 101:
                    return 101;
                default:
                    return 0;
            }

        }
        #endregion

        #region private int OrderProductStateConvert(string apiOrderState)
        private int OrderProductStateConvert(string apiOrderState)
        {
            // Trim throws on a null input. Unknown text gives -1, and both closed forms give 8.
            switch (apiOrderState.Trim())
            {
                case "等待付款":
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
        #endregion
        #region private int OrderProductRefundStateConvert(string apiRefundState)
        /// <summary>
        /// 订单商品退款状态转换
        /// </summary>
        /// <param name="apiRefundState">接口状态</param>
        /// <returns>返回退款状态</returns>
        private int OrderProductRefundStateConvert(string apiRefundState)
        {
            // Only the two listed texts map, to 2 and 4; anything else gives -1.
            switch (apiRefundState)
            {
                case "退款中":
                    return 2;
                case "退款成功":
                    return 4;
                default:
                    return -1;
            }
        }
        #endregion

        #region private void PushOrder(...)
        private void PushOrder(
            int sysId,
            string shopName,
            string province,
            string city,
            string district,
            string area,
            string address,
            string phone,
            string name,
            string productName,
            decimal totalPrice,
            int productNum,
            string orderTime)
        {
            // Pushing is on unless the OrderInfoPush setting converts to false; the default text
            // is "true".
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true")))
            {
                return;
            }
            // Builds the JSON by concatenation. String values go verbatim between quotes, while
            // sysId, totalPrice and productNum go in unquoted.
            string param = "{\"sysId\":"
                         + sysId.ToString()
                         + ",\"shopName\":\"" + shopName
                         + "\",\"province\":\"" + province
                         + "\",\"city\":\"" + city
                         + "\",\"district\":\"" + district
                         + "\",\"area\":\"" + area
                         + "\",\"address\":\"" + address
                         + "\",\"phone\":\"" + phone
                         + "\",\"name\":\"" + name
                         + "\",\"productName\":\"" + productName
                         + "\",\"totalPrice\":" + totalPrice.ToString()
                         + ",\"productNum\":" + productNum.ToString()
                         + ",\"orderTime\":\"" + orderTime + "\"}";
            lock (_lockPush)
            {
                if (_pushOrderList != null)
                    _pushOrderList.Add(param);
                else
                {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(param);
                }
            }

            // Starts a background worker only when none is recorded. A worker that is running will
            // pick up the newly queued entry.
            if (_pushOrderThread == null)
            {
                _pushOrderThread = new Thread(new ThreadStart(StartPush));
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
        }

        /// <summary>
        /// Sends queued entries one at a time from the head until the queue is empty, then exits.
        /// An exception also ends the loop; it is logged and the entry being processed stays at the
        /// head.
        /// </summary>
        private void StartPush()
        {
            bool isRun = true;
            try
            {
                while (isRun)
                {
                    if (_pushOrderList != null && _pushOrderList.Count > 0)
                    {
                        string param = _pushOrderList[0];
                        RijndaelCryptThreaSafe crypto = new RijndaelCryptThreaSafe("RIJNDAEL_KEY_PLACEHOLDER_32CHARS", "RIJNDAEL_IV_16CH");
                        // Each entry is encrypted with a fresh Rijndael helper built from the
                        // fixed key and IV before it is sent.
                        param = crypto.EncryptTo(param);

                        KD.Api.Response.PushOrderInfoResponse response = KdSDK.GetKdExpressMessage.PushOrderInfo(param);
                        // A response whose Success is "false" is only logged; the entry is removed
                        // below either way, so it is never resent.
                        if (response != null && response.Success.ToLower() == "false")
                        {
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
                        // An empty queue ends the loop after a 500 ms pause.
                        isRun = false;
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
                // Clearing the reference lets the next PushOrder call start a new worker.
                if (_pushOrderThread != null)
                    _pushOrderThread = null;
            }
        }
        #endregion

        /// <summary>   
        /// 时间戳转为C#格式时间   
        /// </summary>   
        /// <param name="timeStamp">Unix时间戳格式</param>   
        /// <returns>C#格式时间</returns>   
        private DateTime GetTime10(long timeStamp)
        {
            // Unix时间戳转为C#格式时间   
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Adds timeStamp seconds to 1970-01-01 after that start has been converted to local
            // time; e.g. 60 gives one minute past that converted start.
            return dtStart.Add(new TimeSpan(timeStamp * TimeSpan.TicksPerSecond));
        }

        #endregion
    }




    /// <summary>
    /// Copies order items into a new list so that SaveOrderDistrDetail works on its own copy of the
    /// input items.
    /// </summary>
    public class MELLEDORData : ICloneable
    {
        public MELLEDORData() { }

        public List<IopOrderInfoData> distrData { get; set; }

        /// <summary>
        /// Builds a new MELLEDORData holding field-by-field copies of t; a null t throws.
        /// </summary>
        public object Clone(IList<IopOrderInfoData> t)
        {
            return new MELLEDORData(t);
        }
        /// <summary>
        /// Creates one new IopOrderInfoData for each input item, in the same order, copying each
        /// listed field. An empty input gives an empty list.
        /// </summary>
        public MELLEDORData(IList<IopOrderInfoData> t)
        {
            distrData = new List<IopOrderInfoData>();
            foreach (IopOrderInfoData item in t)
            {
                IopOrderInfoData data = new IopOrderInfoData();
                data.distr_order_id = item.distr_order_id;
                data.user_id = item.user_id;
                data.user_name = item.user_name;
                data.seller_words = item.seller_words;
                data.distr_time = item.distr_time;
                data.distr_status = item.distr_status;
                data.product_name = item.product_name;
                data.product_count = item.product_count;
                data.product_id = item.product_id;
                data.product_price = item.product_price;
                data.sku_spec = item.sku_spec;
                data.out_sku_id = item.out_sku_id;
                data.receiver_id = item.receiver_id;
                data.province = item.province;
                data.city = item.city;
                data.district = item.district;
                data.street = item.street;
                data.province_id = item.province_id;
                data.city_id = item.city_id;
                data.district_id = item.district_id;
                data.street_id = item.street_id;
                data.distr_cancel_reason = item.distr_cancel_reason;

                distrData.Add(data);
            }
        }

        /// <summary>
        /// The parameterless form returns an instance whose distrData is null.
        /// </summary>
        public object Clone()
        {
            return new MELLEDORData();
        }
    }
}
