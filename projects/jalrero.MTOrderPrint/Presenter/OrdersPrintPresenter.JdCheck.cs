/*
 * Builds JD print parameters for an order, checks orders against JD's delivery range, and writes
 * per-shop operation logs. GetOrderParas reads the order's shop, receiver district and delivery
 * address, and returns them as an OrderParasViewEntity. The private CheckJD(IList...) hands a
 * shared range-check request and the order list to the params-based CheckJD worker through a
 * progress-bar runner. The worker collects rejected orders into a dictionary; the caller removes
 * those orders from the list afterwards and shows them to the user. GetProvinceData and
 * GetCityData feed the worker's sender province and city lookup, and SaveLog groups orders by shop
 * to write one log per shop.
 */
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.DbEntity.Bill;
using jalrero.MTOrderPrint.DbEntity.Delivery;
using jalrero.MTOrderPrint.DbEntity.Enum;
using jalrero.MTOrderPrint.DbEntity.Info;
using jalrero.MTOrderPrint.DbEntity.JDAddress;
using jalrero.MTOrderPrint.DbEntity.TaobaoAddress;
using jalrero.MTOrderPrint.DbEntity.ViewEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Doc;
using Renrafen.ToolBox.Tool;
using System;
using CommonUtil = Renrafen.CommonUtil;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;

namespace jalrero.MTOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, IPresenterBase
    {
        /// <summary>
        /// 获取订单打印相关参数.
        /// </summary>
        /// <param name="order">交易实体.</param>
        /// <returns></returns>
        public OrderParasViewEntity GetOrderParas(Bill_order order,int shopID, string ordercodes, bool isFenxiao)
        {
            // These locals stay empty when order is null or a lookup finds nothing, so the
            // returned entity then carries empty strings rather than nulls.
            var city = string.Empty;
            var province = string.Empty;
            var area = string.Empty;
            string soucefrom = string.Empty, receivePhone = string.Empty, sendPhone = string.Empty, sellShopName = string.Empty, itemName = string.Empty;
            Sys_shop sellShop = null;
            Sys_sysDistrict receiveDistrictModel = null;
            Sys_sysDistrict parentDistrictModle;
            Bill_deliveryAddress deleverModel = null;
            if (order != null)
            {
                //  发件人姓名
                sellShop = ToolServer.ShopData.GetShopById(order.Shopid);
                receiveDistrictModel = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                // The delivery address is both the source of the sender phone and returned whole
                // as DeliveryAddress.
                deleverModel = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);

                #region 获取收件人号码
                //收件人手机号码
                if (string.IsNullOrEmpty(order.Receivermobile))
                {
                    // Mobile is preferred; the landline is used only when mobile is null or empty,
                    // and receivePhone stays empty when both are.
                    if (!string.IsNullOrEmpty(order.Receiverphone))
                    {
                        // Landline numbers are capped at 19 characters after trimming, so a
                        // 22-character number keeps its first 19; the mobile branch has no such
                        // cap.
                        if (order.Receiverphone.Trim().Length > 19)
                        {
                            receivePhone = order.Receiverphone.Trim().Substring(0, 19);
                        }
                        else
                        {
                            receivePhone = order.Receiverphone.Trim();
                        }
                    }
                }
                else
                {
                    receivePhone = order.Receivermobile.Trim();
                }
                #endregion

                #region 获取货物名称
                // Only the text before the first comma is kept and then capped at 30 characters,
                // so "Tea,Cup" gives "Tea".
                if (order.Productname.Trim().Contains(","))
                {
                    itemName = order.Productname.Trim().Substring(0, order.Productname.Trim().IndexOf(','));
                    if (itemName.Length > 30)
                    {
                        itemName = itemName.Substring(0, 30);
                    }
                }
                else
                {
                    itemName = order.Productname.Trim();
                    if (itemName.Length > 30)
                    {
                        itemName = itemName.Substring(0, 30);
                    }
                }
                #endregion
            }
            // A missing shop leaves the sender shop name empty.
            if (sellShop != null)
            {
                sellShopName = sellShop.Name;
            }
            //京东省市区
            if (receiveDistrictModel != null)
            {
                // The parent's own Parentid decides how deep the receiver district sits in the
                // local district tree.
                parentDistrictModle = ToolServer.BaseData.GetDistrictById(receiveDistrictModel.Parentid);
                if (parentDistrictModle != null)
                {
                    // When the parent has Parentid 0 the receiver district is taken as a city
                    // directly under a province, so no area is set.
                    if (parentDistrictModle.Parentid == 0)
                    {
                        //市，区
                        city = receiveDistrictModel.District;
                        province = receiveDistrictModel.Parent;
                    }
                    else
                    {
                        // Otherwise the receiver district is the area, its Parent the city and the
                        // grandparent's name (the parent's Parent) the province.
                        city = receiveDistrictModel.Parent;
                        area = receiveDistrictModel.District;
                        province = parentDistrictModle.Parent;
                    }
                }
            }
            else if (order != null)
            {
                // With no district record, the free-text district is split on single spaces: "A B
                // C" fills province, city and area, "A B" fills only province and city, and any
                // other count leaves all three empty.
                string[] vs = order.Receiverdistrict.Split(' ');
                if (vs.Length == 3)
                {
                    province = vs[0];
                    city = vs[1];
                    area = vs[2];
                }
                else if (vs.Length == 2)
                {
                    province = vs[0];
                    city = vs[1];
                }
            }


            // The source tag is fixed, whatever the order holds.
            soucefrom = "JD";
            if (deleverModel != null)
            {
                //发件人手机号码
                if (string.IsNullOrEmpty(deleverModel.Mobile))
                {

                    // Sender phone follows the same rule as the receiver phone: mobile first, else
                    // a landline capped at 19 characters.
                    if (!string.IsNullOrEmpty(deleverModel.Telephone))
                    {
                        if (deleverModel.Telephone.Trim().Length > 19)
                        {
                            sendPhone = deleverModel.Telephone.Trim().Substring(0, 19);
                        }
                        else
                        {
                            sendPhone = deleverModel.Telephone.Trim();
                        }
                    }

                }
                else
                {
                    sendPhone = deleverModel.Mobile.Trim();
                }
            }

            string tradeids = string.Empty;
            // The comma-separated codes become a bracketed list of quoted strings, e.g. "1,2"
            // becomes ["1","2"]; empty or null input leaves Codes empty.
            if (!string.IsNullOrEmpty(ordercodes))
            {
                string[] trs = ordercodes.Split(',');
                tradeids = "[";
                for (int i = 0; i < trs.Length; i++)
                {
                    if (i == trs.Length - 1)
                    {
                        tradeids += "\"" + trs[i] + "\"";
                    }
                    else
                    {
                        tradeids += "\"" + trs[i] + "\",";
                    }
                }          //淘宝订单号 的数组
                tradeids += "]";
            }
            // With no order the logistics company code is empty rather than a lookup of id zero.
            string cpcode = order == null ? string.Empty : DbEntity.Enum.LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            // User_id is never filled here and is always returned empty.
            string userId = string.Empty;
            OrderParasViewEntity parasViewEntity =
                new OrderParasViewEntity()
                {
                    City = city,
                    Province = province,
                    Area = area,
                    SourceFrom = soucefrom,
                    ConsigneePhone = receivePhone,
                    SendPhone = sendPhone,
                    Codes = tradeids,
                    ItemName = itemName,
                    CpCode = cpcode,
                    User_id = userId,
                    SellShopName = sellShopName,
                    DeliveryAddress = deleverModel
                };
            return parasViewEntity;
        }

        /// <summary>
        /// 匹配京东省市区
        /// </summary>
        private void CheckJD(IList<Bill_order> orderlist, string customercode, string selectedJdShopId, string promieseType)
        {
            // Collects rejected orders with the message to show for each; keying by order means
            // one entry per order.
            Dictionary<Bill_order, string> nomatchProvince = new Dictionary<Bill_order, string>();
            // One request object is built here and reused by the worker for every order; only
            // per-order fields are changed there.
            BeltaRel.request.delivery.EtmsRangeCheckRequest request = new BeltaRel.request.delivery.EtmsRangeCheckRequest();
            request.SalePlat = "0010001";
            request.GoodsType = "1";
            request.CustomerCode = customercode;
            request.SendTime = ToolServer.Taobao.TaobaoTime;
            // Arguments are passed positionally, and the worker reads them back by index, so their
            // order here must match parms[0] to parms[4].
            ExcuteUseProgessBar.Excute("京东快递匹配", CheckJD, request, orderlist, nomatchProvince, selectedJdShopId, promieseType);
            // Rejected orders are removed only after the worker finishes, so the list is not
            // modified while the worker enumerates it.
            foreach (KeyValuePair<Bill_order, string> t in nomatchProvince)
            {
                orderlist.Remove(t.Key);
            }
            if (nomatchProvince != null && nomatchProvince.Count > 0)
            {
                // The view is shown only when at least one order was rejected.
                JdProvinceNoDeleveryView.initView(nomatchProvince);
            }
        }

        private object CheckJD(params object[] parms)
        {
            // Read once per run; when it equals the string "true", orders whose message contains
            // the out-of-range text are kept instead of rejected.
            string JDSuperZoneOrder = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDSuperZoneOrder",
                    "JDSuperZoneOrderSetValue", "");  
            IList<Bill_order> orderlist = parms[1] as IList<Bill_order>;
            BeltaRel.request.delivery.EtmsRangeCheckRequest request = parms[0] as BeltaRel.request.delivery.EtmsRangeCheckRequest;
            Dictionary<Bill_order, string> nomatchProvince = parms[2] as Dictionary<Bill_order, string>;
            string selectedJdShopId = parms[3] as string;
            string promieseType=parms[4] as string;
            // The same request object is reused for every order; its sender province and city ids
            // are cleared for each order, the other fields are set for each.
            foreach (Bill_order t in orderlist)
            {
                string province = string.Empty;
                string city = string.Empty;
                string area = string.Empty;
                // Clearing the ids stops the previous order's match from carrying over when this
                // order's address matches nothing.
                request.SenderProvinceId = null;
                request.SenderCityId = null;
                Bill_deliveryAddress deleverModel = _manageDeleveryService.GetBillDeliveryAddress(t.Deliveryaddressid);
                // Without a delivery address all three names stay empty, so no province can match
                // and the ids stay null.
                if (deleverModel != null)
                {
                    province = string.IsNullOrEmpty(deleverModel.Province) ? string.Empty : deleverModel.Province.Trim();
                    city = string.IsNullOrEmpty(deleverModel.City) ? string.Empty : deleverModel.City.Trim();
                    area = string.IsNullOrEmpty(deleverModel.District) ? string.Empty : deleverModel.District.Trim();
                }
                //遍历省份
                
                BeltaRel.Response.Address.AreaListBeanVO[] proObj = GetProvinceData();
                if (proObj != null && proObj.Length > 0)
                {
                    foreach (BeltaRel.Response.Address.AreaListBeanVO pro in proObj)
                    {
                        //判断省份相同
                            if (province.Contains(pro.Name))
                            {
                                request.SenderProvinceId = pro.Id.ToString(); break;
                            }
                    }
                }
                // Cities are requested under the matched province id; when no province matched,
                // the id passed is whatever DataConvert.ToLong gives for null.
                BeltaRel.Response.Address.AreaListBeanVO[] cityObj = GetCityData(DataConvert.ToLong(request.SenderProvinceId));
                if (cityObj != null && cityObj.Length > 0)
                {
                    foreach (BeltaRel.Response.Address.AreaListBeanVO city1 in cityObj)
                    {
                        //市相同
                            if (city1.Name == city)
                            {
                                request.SenderCityId = city1.Id.ToString();
                                break;
                            }
                    }
                }
                // When no city matched, the sender's district name is tried against the same city
                // list, covering districts listed at city level.
                if (string.IsNullOrEmpty(request.SenderCityId) && cityObj != null)
                {
                    foreach (BeltaRel.Response.Address.AreaListBeanVO city1 in cityObj)
                    {
                        //地区相同
                            if (city1.Name == area)
                            {
                                request.SenderCityId = city1.Id.ToString();
                                break;
                            }
                    }
                }
                request.OrderId = t.Ordercode;

                request.PromiseTimeType = promieseType; //  950早京配，960当日京配，970晚京配
                // Spaces are removed from the receiver district before the street address is
                // appended, so "A B C" plus "Road 1" becomes "ABCRoad 1".
                request.ReceiveAddress = t.Receiverdistrict.Replace(" ", "") +t.Receiverstreetaddress;
                // The selected shop id string is converted to an int to choose which JD shop's
                // credentials serve the call.
                BeltaRel.response.delivery.EtmsRangeCheckResponse jdResponse = ToolServer.JD.Wuliu.EtmsRangeCheck(request, DataConvert.ToInt(selectedJdShopId));
                if (jdResponse != null)
                {
                    if (jdResponse.ResultInfo != null)
                    {
                        // Result codes "200" and "150" both send the order to the rejected list;
                        // for "150" the shown message is replaced by a fixed text.
                        if (jdResponse.ResultInfo.Rcode == "200" || jdResponse.ResultInfo.Rcode == "150")
                        {
                            string rmsg = jdResponse.ResultInfo.Rmessage;
                            if (jdResponse.ResultInfo.Rcode == "150")
                            {
                                rmsg = "人工预分拣中（建议隔一段时间再次打印此订单（建议15分钟），注意不可换单号调用，直到获取到最终结果可以京配为止）";
                            }
                            // Out-of-range messages are kept or rejected according to the config
                            // value; any other message under these codes always rejects the order.
                            if (rmsg.Contains("订单超区"))
                            {
                                if (JDSuperZoneOrder != "true")
                                {
                                    nomatchProvince.Add(t, rmsg);
                                }
                            }
                            else
                            {
                                nomatchProvince.Add(t, rmsg);
                            }
                        }
                        else
                        {
                            // For any other result code the sort-center, site, road and transport
                            // details are copied onto the order for printing.
                            t.StartStation = jdResponse.ResultInfo.SourcetSortCenterName;
                            t.EndStation = jdResponse.ResultInfo.TargetSortCenterName;
                            t.ShortAddress = jdResponse.ResultInfo.SiteName;
                            t.Road = jdResponse.ResultInfo.Road;
                            // Cross code and table-trolley code are joined with a hyphen into one
                            // field, and the destination pair below is built the same way.
                            t.originalCrossCodeAndTabletrolleyCode = jdResponse.ResultInfo.OriginalCrossCode + "-" + jdResponse.ResultInfo.OriginalTabletrolleyCode;
                            t.destinationCrossCodeAndTabletrolleyCode = jdResponse.ResultInfo.DestinationCrossCode + "-" + jdResponse.ResultInfo.DestinationTabletrolleyCode;
                            t.JDPromiseType = jdResponse.ResultInfo.PromiseTimeType;
                            t.SiteName = jdResponse.ResultInfo.SiteName;
                            t.JDTransType=jdResponse.ResultInfo.TransType;
                        }
                    }
                    else
                    {
                        // A response without result info is only logged; the order stays in the
                        // list without the JD fields set.
                        CommonUtil.Log.WriteLog("订单：" + t.Ordercode + "京配请求失败!");
                    }
                }
                else
                {
                    CommonUtil.Log.WriteLog("订单：" + t.Ordercode + "京配请求失败!");
                }
            }
            // The worker always returns true; its outcome is carried by the shared dictionary and
            // the updated orders.
            return true;
        }

        /// <summary>
        /// 省
        /// </summary>
        /// <returns></returns>
        private BeltaRel.Response.Address.AreaListBeanVO[] GetProvinceData()
        {
            BeltaRel.Response.Address.AreaListBeanVO[] province = null;
            BeltaRel.Request.Address.AreaProvinceGetRequest proRequest = new BeltaRel.Request.Address.AreaProvinceGetRequest();
            BeltaRel.Response.Address.AreaProvinceGetResponse proResponse = ToolServer.JD.Wuliu.AreaProvinceGet(proRequest);
            // Returns null when the service gives no response, which the worker treats as no
            // province match.
            if (proResponse != null)
            {
                province = proResponse.ProvinceAreas;
            }
            return province;
        }
        /// <summary>
        /// 市
        /// </summary>
        /// <returns></returns>
        private BeltaRel.Response.Address.AreaListBeanVO[] GetCityData(long parentID)
        {
            BeltaRel.Response.Address.AreaListBeanVO[] province = null;
            BeltaRel.Request.Address.AreaCityGetRequest proRequest = new BeltaRel.Request.Address.AreaCityGetRequest();
            // The parent id limits the returned cities to those under one province.
            proRequest.ParentId = parentID;
            BeltaRel.Response.Address.AreaCityGetResponse proResponse = ToolServer.JD.Wuliu.AreaCityGet(proRequest);
            if (proResponse != null)
            {
                province = proResponse.CityAreas;
            }
            return province;
        }

        /// <summary>
        /// 区
        /// </summary>
        /// <returns></returns>
        private BeltaRel.Response.Address.AreaListBeanVO[] GetAreaData(long parentID)
        {
            BeltaRel.Response.Address.AreaListBeanVO[] province = null;
            BeltaRel.Request.Address.AreaCountyGetRequest proRequest = new BeltaRel.Request.Address.AreaCountyGetRequest();
            proRequest.ParentId = parentID;
            BeltaRel.Response.Address.AreaCountyGetResponse proResponse = ToolServer.JD.Wuliu.AreaCountyGet(proRequest);
            if (proResponse != null)
            {
                province = proResponse.CountyAreas;
            }
            return province;
        }

        /// <summary>
        /// 保存日志
        /// </summary>
        /// <param name="trades"></param>
        private void SaveLog(Dictionary<string, IList<Bill_order>> trades, string url)
        {
            // Orders from every key of trades are regrouped by their own Shopid, so orders of one
            // shop under different keys end up in one log.
            Dictionary<int, IList<Bill_order>> shoptrades = new Dictionary<int, IList<Bill_order>>();
            foreach (string sid in trades.Keys)
            {
                // Null or empty lists under a key are skipped.
                if (trades[sid] != null && trades[sid].Count > 0)
                {
                    foreach (Bill_order t in trades[sid])
                    {
                        if (shoptrades.ContainsKey(t.Shopid))
                        {
                            shoptrades[t.Shopid].Add(t);
                        }
                        else
                        {
                            shoptrades.Add(t.Shopid, new List<Bill_order>() { t });
                        }
                    }
                }
            }
            foreach (int shopId in shoptrades.Keys)
            {
                if (shoptrades[shopId] != null && shoptrades[shopId].Count > 0)
                {
                    Sys_sysLog log = new Sys_sysLog();
                    // The shop is looked up through the first order's Shopid, which equals the
                    // group key, so every order in the group shares this shop's user name and id.
                    Sys_shop shop = ToolServer.ShopData.GetShopById(shoptrades[shopId][0].Shopid);
                    log.Userid = shop.Username;
                    log.Url = url;
                    // The timestamp is stored as text in year-month-day hour:minute:second form.
                    log.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string tids = string.Empty;
                    foreach (Bill_order t in shoptrades[shopId])
                    {
                        tids += t.Ordercode + ",";
                    }
                    // Codes are joined with trailing commas and the edge commas trimmed, so orders
                    // A and B give "A,B".
                    log.Tradeids = tids.Trim(',');     //淘宝订单号string，以','分割
                    log.Method = "order";
                    log.TouchFiles = "";
                    log.ShopId = shop.Id;
                    log.Ati = "jd";
                    // One log record is written per shop group.
                    ToolServer.ShopData.AddNewLog(log);
                }
            }
        }
    }
}
