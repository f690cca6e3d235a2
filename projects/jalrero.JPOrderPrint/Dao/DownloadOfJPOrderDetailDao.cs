/*
 * Turns one downloaded platform order into a Bill_order row and its Bill_orderProduct rows,
 * written through the inherited Session. SaveOrderDetail looks up any stored order with the same
 * code and fills the order fields. It adds up per-item totals, titles and codes, and resolves a
 * receiver district id from the "province|city|district" area string through several fallbacks,
 * one of them a configured district-name table. It then inserts or replaces the rows. Only for a
 * newly inserted order, PushOrder adds a JSON summary to a lock-guarded queue and starts a
 * background thread running StartPush, which encrypts and sends the entries one at a time until
 * the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.JPOrderPrint.IDao;
using jalrero.JPOrderPrint.Common;
using jalrero.JPOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using CaldeRel;
using CaldeRel.Domain;

using System.Threading;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.JPOrderPrint.Dao
{
    public class DownloadOfJPOrderDetailDao : CommonBaseDao, IDownloadOfJPDetailDao
    {
        /// <summary>
        /// Static lock, shared by every instance, that guards creating the queue, adding to it and
        /// removing from its front.
        /// </summary>
        private static readonly object _lockPush = new object();

        /// <summary>
        /// Pending JSON order summaries; PushOrder creates the list on first use and StartPush
        /// consumes entries from index 0.
        /// </summary>
        private IList<string> _pushOrderList;

        /// <summary>
        /// The worker that drains the queue; null while none runs. StartPush sets it back to null
        /// when it ends, so a later PushOrder starts a new one.
        /// </summary>
        private Thread _pushOrderThread;

        #region 私有方法

        /// <summary>
        /// 获取区县新旧名称对照
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            // Parses a config value of the form "cityKey|name:mapped,name:mapped;cityKey|..." into
            // cityKey → (name → mapped). For example "A|x:y,z:w" gives dic["A"] = {x→y, z→w}.
            // Segments without exactly one '|' and pairs without exactly one ':' are skipped. A
            // later duplicate key overwrites an earlier one, and an empty config yields an empty
            // dictionary.
            string baseStr = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> dic = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(baseStr))
            {
                string[] strs = baseStr.Split(';');
                foreach (string str in strs)
                {
                    string[] strs2 = str.Split('|');
                    if (strs2.Length == 2)
                    {
                        Dictionary<string, string> dic2 = new Dictionary<string, string>();
                        string[] strs3 = strs2[1].Split(',');
                        foreach (string str3 in strs3)
                        {
                            string[] strs4 = str3.Split(':');
                            if (strs4.Length == 2)
                            {
                                dic2[strs4[0]] = strs4[1];
                            }
                        }
                        dic[strs2[0]] = dic2;
                    }
                }
                return dic;
            }
            return dic;
        }

        /// <summary>
        /// 去除地址中的指定文本,文本为空时原样返回
        /// </summary>
        private static string RemoveText(string text, string part)
        {
            // The null/empty check is needed because string.Replace throws when the text to remove
            // is null or empty; in that case the input comes back unchanged.
            return string.IsNullOrEmpty(part) ? text : text.Replace(part, "");
        }

        #endregion //私有方法

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="orderDetail">客户端订单</param>
        public void SaveOrderDetail(OrderDetailInfo orderDetail, Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            if (orderDetail == null)
            {
                return;
            }

            //1、检查订单是否已经下载过
            Bill_order order = null;
            // A stored order with the same code means the order is downloaded again: that row is
            // updated and its product rows are replaced further down. Otherwise a new row is built
            // and inserted.
            order = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", DataConvert.ToString(orderDetail.Orderno));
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
            // shop is dereferenced here, so callers must pass a non-null shop.
            order.Shopid = shop.Id;
            if (orderDetail != null)
            {
                order.Ordercode = orderDetail.Orderno;
                order.Logisticstype = 0;
                // The numeric platform status goes through OrderStateConvert; for example status 3
                // becomes 2 and an unknown status becomes 0.
                order.State = OrderStateConvert(DataConvert.ToInt(orderDetail.Status));
                order.Payment = DataConvert.ToDecimal(orderDetail.RealMoney);
                order.Tradetime = DataConvert.ToDateTime(orderDetail.CreateTime);
                order.Modifytime = System.DateTime.Now;
                order.Postfee = DataConvert.ToDecimal(orderDetail.PayExpress);
                order.Paytime = DataConvert.ToDateTime(orderDetail.PayTime);
                order.Deliverytime = DataConvert.ToDateTime(orderDetail.ShipTime);
                order.Buyernick = orderDetail.UserName;
                order.Orderremark = orderDetail.SellreMark;
                order.Buyermessage = orderDetail.Remark;
                order.Discountfee = orderDetail.Discount;
            }

            string productSellPropertys = string.Empty;
            decimal totalPrice = 0;
            IList<Bill_orderProduct> productList = new List<Bill_orderProduct>();
            string producttitile = string.Empty;
            string outerCodes = string.Empty;
            int nums = 0;

            IList<OrderDetailGoods> jdOrderProductList = orderDetail.DetailGoods;
            string tmpLogisticsCompany = string.Empty;
            string tmpLogisticsCompanyName = string.Empty;
            foreach (OrderDetailGoods jdItem in jdOrderProductList)
            {
                Bill_orderProduct product = new Bill_orderProduct();
                if (jdItem.GoodsImg.Contains("http"))
                {
                    product.Photo = jdItem.GoodsImg;
                }
                else
                {
                    product.Photo = "http:" + jdItem.GoodsImg;
                }
                product.Modifytime = System.DateTime.Now;
                product.Nums = jdItem.GoodsNum;
                product.Outercode = jdItem.GoodsNo;
                product.Skuonlinekey = DataConvert.ToString(jdItem.SkuId);
                product.Price = DataConvert.ToDecimal(jdItem.GoodsPrice);
                product.Productonlinekey = DataConvert.ToString(jdItem.GoodsId);
                // "无售后" and unknown after-sales values (0) are stored as -1 on the product. Any
                // other value, for example "售后中" → 1, keeps its number and also sets the whole
                // order's Refundstate to 5.
                product.Refundstate = OrderProductBackStateConvert(jdItem.BackStatus);
                if (product.Refundstate == 0)
                {
                    product.Refundstate = -1;
                }
                else
                {
                    order.Refundstate = 5;
                }
                product.Productsellproperty = jdItem.GoodsZvalue + jdItem.GoodsFvalue;
                product.Productname = jdItem.GoodsName;
                // Line total is price × quantity; for example 12.50 × 3 = 37.50. It is added to
                // totalPrice, which becomes order.Totalfee.
                decimal totalPrice2 = product.Price * (decimal)product.Nums;
                product.Totalprice = totalPrice2;
                totalPrice += totalPrice2;
                productList.Add(product);
                // Names are appended only while the title is under 400 characters, so the title
                // can pass 400 by one name and its comma.
                if (producttitile.Length < 400)
                {
                    producttitile += product.Productname + ",";
                }
                //商品简称
                if(!string.IsNullOrEmpty(product.Productonlinekey))
                {
                    // The short title is copied from the first stored product row that has a short
                    // title and the same online product key. Items without a key are matched by
                    // product name in the else branch.
                    string tmpWhereEntity = string.Empty;
                    tmpWhereEntity = "shortTitle is not null and Productonlinekey={0}";

                    Bill_orderProduct productTmp = Session.GetFristEntityByWhere<Bill_orderProduct>(tmpWhereEntity, product.Productonlinekey);
                    if (productTmp != null)
                    {
                        product.Shorttitle = productTmp.Shorttitle;
                    }
                    else
                    {
                        productTmp = Session.GetFristEntityByWhere<Bill_orderProduct>(tmpWhereEntity, product.Productname);
                        if (productTmp != null)
                        {
                            product.Shorttitle = productTmp.Shorttitle;
                        }
                    }
                }
                else
                {
                    string tmpWhereEntity = string.Empty;
                    tmpWhereEntity = "shortTitle is not null and productName={0}";
                    Bill_orderProduct productTmp = Session.GetFristEntityByWhere<Bill_orderProduct>(tmpWhereEntity, product.Productname);
                    if (productTmp != null)
                    {
                        product.Shorttitle = productTmp.Shorttitle;
                    }
                }
                outerCodes += product.Outercode + ",";
                nums += product.Nums;
                productSellPropertys += product.Productsellproperty + ",";


                // These are overwritten on every item, so the express code and name of the last
                // item are the ones stored on the order.
                tmpLogisticsCompany = jdItem.ExpressCode;
                tmpLogisticsCompanyName = jdItem.ExpressName;
            }
            order.Totalfee = totalPrice;
            // With one item the trimmed title holds no comma and the raw title, trailing comma
            // included, is kept ("A," stays "A,"). With several items the title is trimmed and
            // prefixed: "A,B," becomes "【多件】A,B".
            order.Productname = producttitile.Trim(',').IndexOf(',')<=0? producttitile:"【多件】" + producttitile.Trim(',');
            // Outer codes are capped at 90 characters before commas are trimmed, so the last code
            // can be cut partway.
            if (outerCodes.Length >= 90)
            {
                order.Outercode = outerCodes.Substring(0, 90).Trim(',');
            }
            else
            {
                order.Outercode = outerCodes.Trim(',');
            }
            order.Nums = nums;
            if (!string.IsNullOrEmpty(productSellPropertys))
            {
                order.ProductSellPropertys = productSellPropertys.Trim(',');
            }
            if (!string.IsNullOrEmpty(tmpLogisticsCompany))
            {
                order.Logisticsno = tmpLogisticsCompany;
            }
            //物流公司名称
            if (!string.IsNullOrEmpty(tmpLogisticsCompanyName))
            {
                // The platform express name is mapped to the system's ship company; when there is
                // no match the company name and id keep their previous values.
                var shipCompanyInfo = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(SysHelper.CurrSysId, tmpLogisticsCompanyName);
                if (shipCompanyInfo != null)
                {
                    order.Logisticscompany = shipCompanyInfo.Name;
                    order.Logisticscompanyid = shipCompanyInfo.Id;
                }
            }
                 
            //买家昵称
            order.Buyername = orderDetail.BuyerName;
            //标签地址
            order.Receivername = orderDetail.BuyerName;
            order.Receivermobile = orderDetail.BuyerPhone;

            //买家用户号
            order.Buyerimaccount = orderDetail.BuyerName;
            order.Buyerimtype = 0;
           
            string province = string.Empty, city = string.Empty, district = string.Empty;
           // New_Area is split on '|'. Three parts fill province, city and district, two parts
           // fill province and city, and any other count leaves all three empty.
           string newArea=orderDetail.New_Area;
           string[] newAreaArray=null;
           if (!string.IsNullOrEmpty(newArea))
           {
               newAreaArray = newArea.Split('|');
               if (newAreaArray != null)
               {
                   if (newAreaArray.Length == 3)
                   {
                       province = newAreaArray[0];
                       city = newAreaArray[1];
                       district = newAreaArray[2];
                   }

                   if (newAreaArray.Length == 2)
                   {
                       province = newAreaArray[0];
                       city = newAreaArray[1];
                   }
               }
           }
          
           // With all three parts, the candidates are the children of the city. The code tries an
           // exact district match, then a substring match, then the configured name table, then
           // any child whose Parent contains the province, and finally the city record itself.
           if (!string.IsNullOrEmpty(province) && !string.IsNullOrEmpty(city) && !string.IsNullOrEmpty(district))
           {
               IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentName(1, city);
               if (districtList != null
                   && districtList.Count > 0)
               {
                   Sys_sysDistrict sysDistinct = districtList.ToList<Sys_sysDistrict>().Find(p => p.District == district);
                   if (sysDistinct == null && district != null)
                   {
                       sysDistinct = districtList.ToList<Sys_sysDistrict>().Find(p => p.District.Contains(district));
                   }
               
                     if (sysDistinct == null)
                       {
                           // Fallback through the configured table. A city key applies when it and
                           // the city contain one another. Inside that key, the first name that
                           // matches the district, directly or after stripping 区/县/市, decides the
                           // lookup of its mapped value in districtList; for example "X区" and "X县"
                           // both become "X". That first match stops the inner search even if
                           // nothing is found, and the outer loop then moves on to the next key.
                           Dictionary<string, Dictionary<string, string>> dic = GetNewNameDistrictDic();
                           foreach (string key in dic.Keys)
                           {
                               if (key.IndexOf(city) >= 0 || city.IndexOf(key) >= 0)
                               {
                                   Dictionary<string, string> newAndOldDic = dic[key];

                                   foreach (string newName in newAndOldDic.Keys)
                                   {
                                       if (district.IndexOf(newName) >= 0 || newName.IndexOf(district) >= 0)
                                       {
                                           sysDistinct = districtList.ToList<Sys_sysDistrict>().Find(p => p.District.Contains(newAndOldDic[newName]));
                                           break;
                                       }
                                       else if (district.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(district.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                       {
                                           sysDistinct = districtList.ToList<Sys_sysDistrict>().Find(p => p.District.Contains(newAndOldDic[newName]));
                                           break;
                                       }
                                   }
                               }
                               if (sysDistinct != null)
                               {
                                   break;
                               }
                           }
                       }
                
                       if (sysDistinct != null)
                       {
                           order.Receiverdistrictid = sysDistinct.Id;
                       }
                       else
                       {
                           // No district matched, so any child whose Parent text contains the
                           // province is accepted; failing that, the city's own record is used.
                           Sys_sysDistrict sysDistinctProvince = districtList.ToList<Sys_sysDistrict>().Find(p => p.Parent.Contains(province));
                           if (sysDistinctProvince != null)
                           {
                               order.Receiverdistrictid = sysDistinctProvince.Id;
                           }
                           else
                           {
                               Sys_sysDistrict sysDistinctCity = ToolServer.BaseData.GetDistrictByName(1, city);
                               if (sysDistinctCity != null)
                               {
                                   order.Receiverdistrictid = sysDistinctCity.Id;
                               }
                           }
                       }
                   
               }
               else
               {
                   // The city has no children, so the province's children are searched for one
                   // whose name contains the city.
                   districtList = ToolServer.BaseData.GetDistrictByParentName(1, province);
                   if (districtList!=null
                       && districtList.Count>0)
                   {
                       Sys_sysDistrict sysDistinct = districtList.ToList<Sys_sysDistrict>().Find(p => p.District.Contains(city));
                       if (sysDistinct != null)
                       {
                           order.Receiverdistrictid = sysDistinct.Id;
                       }
                   }
               }
              
           }
           else if (!string.IsNullOrEmpty(province) && !string.IsNullOrEmpty(city))
           {

               // With only province and city, the province record itself is used, or failing that
               // the province's first child.
               Sys_sysDistrict sysDistinct = ToolServer.BaseData.GetDistrictByName(1, province);

               if (sysDistinct == null)
               {
                   IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentName(1, province);
                   if (districtList != null && districtList.Count > 0)
                   {
                       sysDistinct = districtList[0];
                   }
              }
             
               if (sysDistinct != null)
               {
                   order.Receiverdistrictid = sysDistinct.Id;
               }
           }
            
            // An id of 0 or less means no district was resolved. An order being updated keeps its
            // previously stored id when nothing matches here, because the loaded row is never
            // reset.
            if (order.Receiverdistrictid <= 0)
            {
                if (!string.IsNullOrEmpty(district) && district.Contains("镇"))
                {
                    if (city.Contains("东莞") || city.Contains("中山"))
                    {
                        // For a town ("镇") in a city whose name contains 东莞 or 中山, the town moves
                        // to the front of the street address and the district text keeps only
                        // province and city.
                        order.Receiverdistrict = province + " " + city;
                        order.Receiverstreetaddress = district + orderDetail.BuyerAddress.Replace(province, "").Replace(city, "").Replace(district, "");
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(district))
                        {
                            order.Receiverdistrict = province + " " + city;
                            order.Receiverstreetaddress = orderDetail.BuyerAddress.Replace(province, "").Replace(city, "");
                        }
                        else
                        {
                            order.Receiverdistrict = province + " " + city + " " + district;
                            order.Receiverstreetaddress = orderDetail.BuyerAddress.Replace(province, "").Replace(city, "").Replace(district, "");
                        }
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(district))
                    {
                        order.Receiverdistrict = province + " " + city;
                        // province or city can be empty when New_Area is missing, and RemoveText
                        // avoids the exception that Replace("") would raise.
                        order.Receiverstreetaddress = RemoveText(RemoveText(orderDetail.BuyerAddress, province), city);
                    }
                    else
                    {
                        order.Receiverdistrict = province + " " + city + " " + district;
                        order.Receiverstreetaddress = orderDetail.BuyerAddress.Replace(province, "").Replace(city, "").Replace(district, "");
                    }
                }
            }
            else
            {
                // Same cases as the unresolved branch above, except the region parts are joined
                // without spaces.
                if (!string.IsNullOrEmpty(district) && district.Contains("镇"))
                {
                    if (city.Contains("东莞") || city.Contains("中山"))
                    {
                        order.Receiverdistrict = province + city;
                        order.Receiverstreetaddress = district + orderDetail.BuyerAddress.Replace(province, "").Replace(city, "").Replace(district, "");
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(district))
                        {
                            order.Receiverdistrict =province + " " + city;
                            order.Receiverstreetaddress = orderDetail.BuyerAddress.Replace(province, "").Replace(city, "");
                        }
                        else
                        {
                            order.Receiverdistrict = province + city + district;
                            order.Receiverstreetaddress = orderDetail.BuyerAddress.Replace(province, "").Replace(city, "").Replace(district, "");
                        }
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(district))
                    {
                        order.Receiverdistrict = province + " " + city;
                        order.Receiverstreetaddress = orderDetail.BuyerAddress.Replace(province, "").Replace(city, "");
                    }
                    else
                    {
                        order.Receiverdistrict = province + city + district;
                        order.Receiverstreetaddress = orderDetail.BuyerAddress.Replace(province, "").Replace(city, "").Replace(district, "");
                    }
                }
            }
           
            // The full buyer address is the region names followed by the raw address with those
            // names removed, so that "PCD Road 1" with province P, city C and district D stays
            // "PCD Road 1" instead of repeating the prefix.
            if (string.IsNullOrEmpty(district))
            {
                order.Buyeraddress = province + city + RemoveText(RemoveText(orderDetail.BuyerAddress, province), city);
            }
            else
            {
                order.Buyeraddress = province + city + district + orderDetail.BuyerAddress.Replace(province, "").Replace(city, "").Replace(district, "");
            }
            int orderId = 0;
            string orderCode = string.Empty;
            // On an update, all product rows of the order are deleted and reinserted from
            // productList, so items missing from this download do not linger.
            if (order.Id > 0)
            {
                Session.UpdateByKey<Bill_order>(order);
                orderId = order.Id;
                orderCode = order.Ordercode;
                Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", orderId);
                foreach (Bill_orderProduct product in productList)
                {
                    product.Bill_order_id = orderId;
                    product.Ordercode = orderCode;
                    Session.Insert<Bill_orderProduct>(product);
                }

            }
            else
            {

                // order.Id is read right after the insert and used as the product rows' foreign
                // key, so the insert has to fill in the generated key.
                Session.Insert<Bill_order>(order);
                orderId = order.Id;
                orderCode = order.Ordercode;
                foreach (Bill_orderProduct product in productList)
                {
                    product.Bill_order_id = orderId;
                    product.Ordercode = orderCode;
                    Session.Insert<Bill_orderProduct>(product);
                }

                #region 推送订单信息

                // Pushing happens only for newly inserted orders. Any exception is logged and
                // swallowed, so a failed push leaves the saved rows in place.
                try
                {
                  
                        string shopName = "";
                        if (shop != null)
                        {
                            shopName = shop.Name;
                        }
                
                        // Receiverphone is sent unless it equals the empty string, in which case
                        // the mobile number is sent instead.
                        PushOrder( SysHelper.CurrSysId, shopName, province, city, district, order.Receiverdistrict, order.Receiverstreetaddress,
                            order.Receiverphone=="" ? order.Receivermobile: order.Receiverphone,
                            order.Receivername, order.Productname, order.Totalfee, order.Nums, order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog(ex);
                }

                #endregion //推送订单信息
            }
        }

        #region 推送订单
        private void PushOrder(int sysId, string shopName, string province, string city, string district, string area, string address, string phone, string name, string productName, decimal totalPrice, int productNum, string orderTime)
        {
            // The config default is "true", so pushing stays on unless OrderInfoPush is set to a
            // false value.
            bool isPush = DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true"));
            if (!isPush)
            {
                return;
            }
             // The JSON text is built by concatenation: sysId, totalPrice and productNum go in
             // unquoted as numbers, and all other values go in as quoted strings.
             string orderInfo = "{\"sysId\":" + sysId +",\"shopName\":\"" + shopName + "\",\"province\":\"" + province + "\",\"city\":\"" + city + "\",\"district\":\"" + district + "\",\"area\":\"" + area + "\",\"address\":\"" + address + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name + "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice + ",\"productNum\":" + productNum + ",\"orderTime\":\"" + orderTime + "\"}";

            lock (_lockPush)
			{
				if(_pushOrderList!=null)
				{
					 _pushOrderList.Add(orderInfo);
				}
				else
				{
					_pushOrderList=new List<string>();
					_pushOrderList.Add(orderInfo);
				}
			}

			// A worker starts only when none is recorded as running. It is a background thread, so
			// it does not keep the process alive at exit.
			if(_pushOrderThread==null)
			{
				_pushOrderThread= new Thread(new ThreadStart(StartPush));
				_pushOrderThread.IsBackground=true;
				_pushOrderThread.Start();
			}
        }

		void StartPush()
		{
			// Sends the front entry, removes it after the call returns, and pauses 5 ms between
			// entries. Once the queue is empty the loop ends after a 500 ms sleep. An exception
			// stops the loop with the current entry still at the front, so the next worker sends
			// it first.
			bool hasValue=true;

			try
			{
				while (hasValue)
				{
                    if (_pushOrderList != null && _pushOrderList.Count > 0)
					{
						string sendData= _pushOrderList[0];

                        // Each entry is encrypted with a Rijndael helper, using the fixed key and
                        // IV strings, before it is sent.
                        Renrafen.CommonUtil.RijndaelCryptThreaSafe rc = new Renrafen.CommonUtil.RijndaelCryptThreaSafe("REPLACE_WITH_32_CHAR_AES_KEY____", "REPLACE_16CH_IV_");
                        sendData = rc.EncryptTo(sendData);
                        var response = KdSDK.GetKdExpressMessage.PushOrderInfo(sendData);
						if (response != null)
						{
							// Success is compared case-insensitively with "false" and only the
							// error message is logged; the entry is removed whether or not the
							// send succeeded.
							if (((KD.Api.Response.KdResponse)response).Success.ToLower() == "false")
							{
								Renrafen.CommonUtil.Log.WriteLog(((KD.Api.Response.KdResponse)response).ErrMessage);
							}
						}

						// 从列表中删除
						lock (_lockPush)
						{
							_pushOrderList.RemoveAt(0);
						}
						Thread.Sleep(5);
					}
					else
					{
						hasValue=false;
						Thread.Sleep(500);
					}
				}
			}
			catch(Exception ex)
			{
				Log.WriteLog(ex);
			}
			finally
			{
				// Clearing the field lets the next PushOrder start a new worker for entries added
				// after this loop ended.
				if(_pushOrderThread!=null)
				{
					_pushOrderThread=null;
				}
			}
		}

        #endregion //推送订单
        Dictionary<string, string> dicSourceId = new Dictionary<string, string>();

        Dictionary<long, string> dicPhoto = new Dictionary<long, string>();

        #region 私有方法

        /// <summary>
        /// 获取物流公司ID
        /// </summary>
        /// <returns></returns>
        private int GetLogisticsCompanyid(string name)
        {
            // Returns the id of the first company whose name contains the given text, otherwise
            // the company named "其他", otherwise 0, which is also the result for an empty company
            // list.
            IList<Sys_shipCompany> list = ToolServer.BaseData.GetShipCompanyList();
            if (list != null && list.Count > 0)
            {
                 List<Sys_shipCompany> resList = list.ToList<Sys_shipCompany>().FindAll(p=>p.Name.Contains(name));

                if (resList != null && resList.Count > 0)
                {
                    return resList[0].Id;
                }

                Sys_shipCompany otherInfo = list.ToList<Sys_shipCompany>().Find(p=>p.Name=="其他");
                if (otherInfo != null)
                {
                    return otherInfo.Id;
                }
            }
            return 0;
        }

        /// <summary>
        /// 商品评价状态转换
        /// </summary>
        /// <param name="sellerRate"></param>
        /// <param name="buyerRate"></param>
        /// <returns></returns>
        private int AppraiseStateConvert(long sellerRate, long buyerRate)
		{
			//评价状态
			if (sellerRate == 4 && buyerRate == 4)
			{
				return 3; // 双方已经评价
			}
			else
			{
				if (sellerRate == 4 && buyerRate == 5)
				{
					return 2; // 卖家已经评价
				}
				else
				{
					if (buyerRate == 4 && sellerRate == 5)
					{
						return 1; // 买家已经评价
					}
					else
					{
						// Any other combination of ratings, for example one side at 4 and the
						// other not at 5, counts as neither side rated.
						return 0; // 双方都未评价
					}
				}
			}
		}

		/// <summary>
		/// 付款类型转换
		/// </summary>
		/// <param name="tradeType"></param>
		/// <returns></returns>
		private int PayTypeConvert(string tradeType)
		{
			// Matches are exact and case-sensitive; any unlisted trade type maps to 9.
			if (tradeType == "UNIFY")
			{
				return 6; // 预存担保
			}
			else if (tradeType == "STEPPAY")
			{
				return 7; // 名义货款
			}
			else if (tradeType == "COD")
			{
                return 8; // 货到付款
			}
			else
			{
                return 9; // 名义货款
			}
		}

		/// <summary>
		/// 订单物流方式转换
		/// </summary>
		/// <param name="apiShipWay"></param>
		/// <returns></returns>
		private int OrderShipWayConvert(string apiShipWay)
		{
			// apiShipWay must not be null because it is trimmed. "virtual" and any unknown value
			// both map to 0.
			switch (apiShipWay.Trim())
			{
				case "free":
                    return 1; // 卖家包邮
				case "post":
                    return 2; // 平邮
				case "express":
                    return 3; // 快递
				case "ems":
                    return 4; // EMS
				case "virtual":
                    return 0; // 无需物流
				default:
                    return 0; // 无需物流
			}
		}

        /// <summary>
        /// 订单状态转换
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private int OrderStateConvert(int state)
        {
            // Platform statuses 2 and 9 both map to 1, and 3→2, 5→3, 6→4; every other value maps
            // to 0.
            switch (state)
            {
                case 2:
                case 9:
                    return 1;
                case 3:
                    return 2;
                case 5:
                    return 3;
                case 6:
                    return 4;
                default:
                    return 0;
            }
        }

		/// <summary>
		/// 订单产品状态转换
		/// </summary>
		/// <param name="apiOrderState"></param>
		/// <returns></returns>
		private int OrderProductStateConvert(string apiOrderState)
		{
			// Both Chinese status text and English codes are accepted. An unmatched value returns
			// -1, which keeps it apart from 0 (waiting for payment).
			switch (apiOrderState.Trim())
			{
                case "等待付款":
                    return 0; // 等待买家付款
                case "TRADE_NO_CREATE_PAY":
                    return 0; // 没有创建支付宝交易
                case "等待发货":
                    return 1; // 等待卖家发货,即:买家已付款
                case "等待确认收货":
                    return 4; // 等待买家收货
                case "交易关闭":
                    return 8; // 交易关闭
                case "交易关闭_BY_TAOBAO":
                    return 8; // 交易关闭
                case "TRADE_BUYER_SIGNED":
                    return 5; // 买家已签收,货到付款专用
                case "交易成功":
                    return 5; // 交易成功
                default:
                   return -1; 
			}
        }

        
        /// <summary>
        /// 订单产品退货状态转换
        /// </summary>
        /// <param name="backState"></param>
        /// <returns></returns>
        private int OrderProductBackStateConvert(string backState)
        {
            // A null or unknown value falls to the default and maps to 0, the same as "无售后", so
            // SaveOrderDetail stores it as -1.
            switch (backState)
            {
                case "无售后":
                    return 0; // 无售后

                case "售后中":
                    return 1; // 售后中

                case "售后完成":
                    return 2; // 售后完成

                case "售后关闭":
                    return 3; // 售后关闭

                default:
                    return 0;
            }
        }

        #endregion //私有方法

        #region IDownloadOfJPDetailDao 成员

        /// <summary>
        /// 工具编码
        /// </summary>
        string _toolCode = string.Empty;
        public string ToolCode
        {
            get
            {
                // An empty value, including one assigned through the setter, is replaced by the
                // default code when read; null is returned as it is.
                if (_toolCode == string.Empty)
                {
                    _toolCode = "IxvonexOrderPrint";
                }
                return _toolCode;
            }
            set { _toolCode = value; }
        }

        #endregion //IDownloadOfJPDetailDao 成员
    }
}
