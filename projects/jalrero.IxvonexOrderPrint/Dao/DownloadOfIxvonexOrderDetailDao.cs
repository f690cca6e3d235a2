/*
 * Turns one downloaded order into a Bill_order row and its Bill_orderProduct rows. The order
 * arrives as an EcGetOrderDetail holding base info, logistics and product items, and region ids,
 * carrier data, outer codes, short titles and totals are filled in before saving. SaveOrderDetail
 * does the work, using the private converters to map API rate, pay, status and refund strings to
 * local codes, and GetNewNameDistrictDic for renamed districts. An order already stored under the
 * same code is updated and its product rows replaced; a new order is inserted and handed to
 * PushOrder. PushOrder queues a JSON string that the background thread StartPush encrypts and
 * sends one at a time until the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalrero.OrderCommon.Common.Dao;
using System.Data;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common.Entity;
using jalrero.IxvonexOrderPrint.Dao;
using jalrero.IxvonexOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using DalreTro.Response;
using Renrafen.CommonUtil;
using jalrero.IxvonexOrderPrint.DbEntity.Enum;
using jalrero.IxvonexOrderPrint.Common;
using DalreTro.Request;
using KD.Common.Utility;
using KD.Entity;
using System.Threading;
using Ixvonex.Api.Security;

namespace jalrero.IxvonexOrderPrint.Dao
{
    /// <summary>
    /// The outer-code cache, the push queue and the push thread are instance state, so reusing one
    /// instance for many orders carries the cache and the queue across calls.
    /// </summary>
    public class DownloadOfIxvonexOrderDetailDao : CommonBaseDao, IDownloadOfIxvonexOrderDetailDao
    {

        Dictionary<string, string> dicSourceId = new Dictionary<string, string>();
        /// <summary>
        /// Maps a SKU id to the outer code last resolved for it; a hit lets SaveOrderDetail skip
        /// the product lookup call for that SKU.
        /// </summary>
        Dictionary<string, string> dicOutercode = new Dictionary<string, string>();
        /// <summary>
        /// Static lock taken around writes to dicOutercode in SaveOrderDetail.
        /// </summary>
        static object lockoutercode = new object();

        /// <summary>
        /// Preconditions: dt must be non-null with columns tid and shipcompanyid. orderRateInfo,
        /// nativeLogistics (with a non-null address) and baseInfo.buyerContact must also be
        /// present, since they are read without checks. shopId becomes the order's shop and is
        /// passed to every API call made here.
        /// </summary>
        public void SaveOrderDetail(EcGetOrderDetail orderModel, int shopId, bool isCover, DataTable dt)
        {
            EcBaseInfo baseinfo = null;
            IList<EcProductItem> listProduct = null;
            
            if (orderModel != null)
            {
                baseinfo = orderModel.baseInfo;
                listProduct = orderModel.productItems;
            }
            // Returns before any database or API work when the model, its base info or its product
            // list is null, or the list is empty.
            if (baseinfo == null || listProduct == null || listProduct.Count <= 0)
            {
                return;
            }

            string orderRemark = string.Empty;
            // Finds a stored order by order code, loading only id, ordercode and orderremark; the
            // loaded remark is kept aside so it can win over the downloaded seller memo further
            // down.
            Bill_order entityOrder = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", new object[] { DataConvert.ToString(baseinfo.id) }, new string[] { "id", "ordercode", "orderremark" });

            if (entityOrder == null)
            {
                // A new order starts with Isdelete 0 and its default Id, which sends it down the
                // insert branch at the end of this method.
                entityOrder = new Bill_order();
                entityOrder.Isdelete = 0;
            }
            else
            {
                entityOrder.Id = entityOrder.Id;
                orderRemark = entityOrder.Orderremark;
            }

            // Both rate statuses are converted to long and compared with EcParamRateStatus values
            // inside AppraiseStateConvert.
            entityOrder.Appraisestate = this.AppraiseStateConvert(DataConvert.ToLong(orderModel.orderRateInfo.sellerRateStatus), DataConvert.ToLong(orderModel.orderRateInfo.buyerRateStatus));
            entityOrder.Billtype = OrderTypeGetter.GetOrderTypeBystring(orderModel.baseInfo.businessType);
            entityOrder.Buyeraccount = orderModel.baseInfo.buyerLoginId;
            entityOrder.Buyerimtype = 0;
            // Feedback of 490 or more characters keeps only its first 490, e.g. a 600-character
            // message keeps characters 0 to 489; shorter text and null are copied unchanged.
            if (!string.IsNullOrEmpty(orderModel.baseInfo.buyerFeedback) && orderModel.baseInfo.buyerFeedback.Length >= 490)
            {
                entityOrder.Buyermessage = orderModel.baseInfo.buyerFeedback.Substring(0, 490);
            }
            else
            {
                entityOrder.Buyermessage = orderModel.baseInfo.buyerFeedback;
            }
            entityOrder.Buyername = orderModel.nativeLogistics.contactPerson;
            entityOrder.Buyernick = orderModel.baseInfo.buyerLoginId;
            entityOrder.Buyerphone = orderModel.baseInfo.buyerContact.phone;
            // The full address joins province, city, area, town and street in that order with
            // single spaces.
            entityOrder.Buyeraddress = orderModel.nativeLogistics.province + " " + orderModel.nativeLogistics.city + " " + orderModel.nativeLogistics.area + " " + DataConvert.ToString(orderModel.nativeLogistics.town) + " " + orderModel.nativeLogistics.address;
            // Same timestamp rule as for pay, receipt and trade times: with a '+' after the first
            // character, the text before it is parsed with the fixed 17-digit pattern
            // yyyyMMddHHmmssfff in the current culture, and ParseExact throws if it does not fit.
            // Without '+' the whole text goes to DataConvert.ToDateTime, and an empty value leaves
            // the field untouched.
            if (!string.IsNullOrEmpty(orderModel.baseInfo.allDeliveredTime))
            {
                if (orderModel.baseInfo.allDeliveredTime.IndexOf('+') > 0)
                {
                    entityOrder.Deliverytime = DateTime.ParseExact(orderModel.baseInfo.allDeliveredTime.Substring(0, orderModel.baseInfo.allDeliveredTime.IndexOf('+')), "yyyyMMddHHmmssfff", System.Globalization.CultureInfo.CurrentCulture);
                }
                else
                {
                    entityOrder.Deliverytime = DataConvert.ToDateTime(orderModel.baseInfo.allDeliveredTime);
                }
            }
            // The detail link is a fixed address prefix with the API order id inserted.
            entityOrder.Detailurl = "http://trade.taobao.com/trade/detail/trade_item_detail.htm?biz_order_id=" + orderModel.baseInfo.id + "&his=false";
            entityOrder.Discountfee = DataConvert.ToDecimal(orderModel.baseInfo.discount);
            entityOrder.Downloadtime = DateTime.Now;
            entityOrder.Modifytime = DateTime.Now;
            entityOrder.Ordercode = DataConvert.ToString(orderModel.baseInfo.id);
            // Must stay before the remark check below: the downloaded memo is written first so a
            // non-empty remark loaded from the stored row can overwrite it.
            entityOrder.Orderremark = orderModel.baseInfo.sellerMemo;
            entityOrder.Orderremarkflag = DataConvert.ToInt(orderModel.baseInfo.sellerRemarkIcon);
            entityOrder.Payacounttype = PayTypeConvert(orderModel.baseInfo.tradeType);
            entityOrder.Payment = DataConvert.ToDecimal(orderModel.baseInfo.totalAmount);
            
            if (!string.IsNullOrEmpty(orderRemark))
            {
                entityOrder.Orderremark = orderRemark;  //优先本地备注
            }

            if (!string.IsNullOrEmpty(orderModel.baseInfo.payTime))
            {
                if (orderModel.baseInfo.payTime.IndexOf('+') > 0)
                {
                    entityOrder.Paytime = DateTime.ParseExact(orderModel.baseInfo.payTime.Substring(0, orderModel.baseInfo.payTime.IndexOf('+')), "yyyyMMddHHmmssfff", System.Globalization.CultureInfo.CurrentCulture);
                }
                else
                {
                    entityOrder.Paytime = DataConvert.ToDateTime(orderModel.baseInfo.payTime);
                }
            }

            entityOrder.Postfee = DataConvert.ToDecimal(orderModel.baseInfo.shippingFee);

            if (!string.IsNullOrEmpty(orderModel.baseInfo.receivingTime))
            {
                if (orderModel.baseInfo.receivingTime.IndexOf('+') > 0)
                {
                    entityOrder.Receipttime = DateTime.ParseExact(orderModel.baseInfo.receivingTime.Substring(0, orderModel.baseInfo.receivingTime.IndexOf('+')), "yyyyMMddHHmmssfff", System.Globalization.CultureInfo.CurrentCulture);
                }
                else
                {
                    entityOrder.Receipttime = DataConvert.ToDateTime(orderModel.baseInfo.receivingTime);
                }
            }

            entityOrder.DealType = "0";
            // Receiverdistrict holds province, city and area separated by spaces. The trimmed
            // street address is stored alone unless a town is present, in which case the trimmed
            // town is prefixed with no separator and also saved in Town.
            entityOrder.Receiverdistrict = orderModel.nativeLogistics.province + " " + orderModel.nativeLogistics.city + " " + orderModel.nativeLogistics.area;
            entityOrder.Receiverstreetaddress = orderModel.nativeLogistics.address.Trim();

            if (!string.IsNullOrEmpty(orderModel.nativeLogistics.town))
            {
                entityOrder.Receiverstreetaddress = orderModel.nativeLogistics.town.Trim() + orderModel.nativeLogistics.address.Trim();
                entityOrder.Town = orderModel.nativeLogistics.town.Trim();
            }

            // Any exception during the region lookup is caught and only logged, so the order is
            // still saved with whatever region ids had been set before the failure.
            try
            {
                // Element 0 is the province, 1 the city, 2 the area (null or empty becomes ""), 3
                // the town and 4 the street. The city is the parent name for most lookups below,
                // and the area is matched against its children.
                string[] arrayCode = new string[] { orderModel.nativeLogistics.province, orderModel.nativeLogistics.city, string.IsNullOrEmpty(orderModel.nativeLogistics.area) ? "" : orderModel.nativeLogistics.area, DataConvert.ToString(orderModel.nativeLogistics.town), orderModel.nativeLogistics.address };
                if (arrayCode.Length > 3)
                {
                    // For the cities named in this condition, the city's children are fetched
                    // first. Only when that list is null or empty are the province's children
                    // searched for an entry whose name contains the city name, and that entry
                    // becomes the district. A non-empty city list sets nothing here.
                    if (arrayCode[1].IndexOf("东莞") >= 0 || arrayCode[1].IndexOf("中山") >= 0 || arrayCode[1].IndexOf("仙桃") >= 0)
                    {
                        IList<Sys_sysDistrict> d = ToolServer.BaseData.GetDistrictByParentName(1, arrayCode[1]);
                        if (d == null || d.Count <= 0)
                        {
                            d = ToolServer.BaseData.GetDistrictByParentName(1, arrayCode[0]);
                            if (d != null && d.Count > 0)
                            {
                                Sys_sysDistrict distEntity1 = (d as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                                {
                                    return (p.District.Contains(arrayCode[1]));
                                });

                                if (distEntity1 != null)
                                {
                                    entityOrder.Receiverdistrictid = distEntity1.Id;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The city's children are fetched by name, with 1 as the first argument as
                        // in every lookup here. The code then tries, in turn, an exact area match,
                        // a containment match, a match with a trailing unit character removed, and
                        // the configured renamed-district table.
                        IList<Sys_sysDistrict> dList = ToolServer.BaseData.GetDistrictByParentName(1, arrayCode[1]);
                        if (dList != null && dList.Count > 0)
                        {
                            Sys_sysDistrict distEntity = (dList as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                             {
                                 return p.District == arrayCode[2];
                             });
                            // The area is never null here, and Contains with an empty string
                            // matches any name, so an empty area picks the first child of the
                            // city.
                            if (distEntity == null && arrayCode[2] != null)
                            {
                                distEntity = (dList as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                                {
                                    return (p.District.Contains(arrayCode[2]));
                                });
                            }

                            if (distEntity == null)
                            {
                                // A trailing 区, 县 or 市 is dropped only when the area has more than
                                // two characters. A three-character area ending in 区 is therefore
                                // searched by its first two characters, while a two-character one
                                // is kept whole.
                                if (!string.IsNullOrEmpty(arrayCode[2]))//过滤区、县、市
                                {
                                    if (arrayCode[2].Substring(arrayCode[2].Length - 1, 1) == "区" || arrayCode[2].Substring(arrayCode[2].Length - 1, 1) == "县" || arrayCode[2].Substring(arrayCode[2].Length - 1, 1) == "市")
                                    {
                                        if (arrayCode[2].Length > 2)
                                        {
                                            arrayCode[2] = arrayCode[2].Substring(0, arrayCode[2].Length - 1);
                                        }
                                    }
                                }

                                if (arrayCode[2] != null)
                                {
                                    distEntity = (dList as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                                     {
                                         return (p.District.Contains(arrayCode[2]));
                                     });
                                }
                            }
                            // The configured table is searched for a city whose name contains or
                            // is contained in the order's city. In it, each key is compared both
                            // ways with the area, first as is and then with 区, 县 and 市 removed.
                            // The first key that matches picks the child whose name contains that
                            // key's value and ends the inner loop even if nothing is found. The
                            // outer loop stops only once a district is found.
                            if (distEntity == null)  //判断是否是新旧名字改变的
                            {
                                Dictionary<string, Dictionary<string, string>> dicNewNameDistrict = GetNewNameDistrictDic();
                                foreach (string city in dicNewNameDistrict.Keys)
                                {
                                    if (city.IndexOf(arrayCode[1]) >= 0 || arrayCode[1].IndexOf(city) >= 0)
                                    {
                                        Dictionary<string, string> oldAndNewNameDic = dicNewNameDistrict[city];
                                        foreach (string newName in oldAndNewNameDic.Keys)
                                        {
                                            if (arrayCode[2].IndexOf(newName) >= 0 || newName.IndexOf(arrayCode[2]) >= 0)
                                            {
                                                distEntity = (dList as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                                                {
                                                    return (p.District.Contains(oldAndNewNameDic[newName]));
                                                });
                                                break;
                                            }
                                            else if (arrayCode[2].IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(arrayCode[2].Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                            {
                                                distEntity = (dList as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                                                {
                                                    return (p.District.Contains(oldAndNewNameDic[newName]));
                                                });
                                                break;
                                            }
                                        }
                                    }

                                    if (distEntity != null)
                                    {
                                        break;
                                    }
                                }
                            }

                            // With no area match, the fallback is the first child whose Parent
                            // text contains the province name, and after that the district record
                            // named after the city itself.
                            if (distEntity != null)
                            {
                                entityOrder.Receiverdistrictid = distEntity.Id;
                            }
                            else
                            {
                                Sys_sysDistrict distEntity1 = (dList as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                                 {
                                     return (p.Parent.Contains(arrayCode[0]));
                                 });

                                if (distEntity1 != null)
                                {
                                    entityOrder.Receiverdistrictid = distEntity1.Id;
                                }
                                else
                                {
                                    Sys_sysDistrict distEntity2 = ToolServer.BaseData.GetDistrictByName(1, arrayCode[1]);
                                    if (distEntity2 != null)
                                    {
                                        entityOrder.Receiverdistrictid = distEntity2.Id;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When the city has no children, the province's children are searched
                            // for one whose name contains the city name.
                            dList = ToolServer.BaseData.GetDistrictByParentName(1, arrayCode[0]);
                            if (dList != null && dList.Count > 0)
                            {
                                Sys_sysDistrict distEntity1 = (dList as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                                {
                                    return (p.District.Contains(arrayCode[1]));
                                });

                                if (distEntity1 != null)
                                {
                                    entityOrder.Receiverdistrictid = distEntity1.Id;
                                }
                            }
                        }
                    }
                }
                else if (arrayCode.Length > 2)
                {
                    IList<Sys_sysDistrict> dList = ToolServer.BaseData.GetDistrictByParentName(1, arrayCode[1]);
                    if (dList == null && dList.Count <= 0)
                    {
                        dList = ToolServer.BaseData.GetDistrictByParentName(1, arrayCode[0]);
                        if (dList != null && dList.Count > 0)
                        {
                            Sys_sysDistrict distEntity1 = (dList as List<Sys_sysDistrict>).Find(delegate(Sys_sysDistrict p)
                            {
                                return (p.District.Contains(arrayCode[1]));
                            });

                            if (distEntity1 != null)
                            {
                                entityOrder.Receiverdistrictid = distEntity1.Id;
                            }
                        }
                    }
                }
                else if (arrayCode.Length > 1)
                {
                    Sys_sysDistrict data = ToolServer.BaseData.GetDistrictByName(1, arrayCode[0]);
                    if (data == null)
                    {
                        IList<Sys_sysDistrict> dList = ToolServer.BaseData.GetDistrictByParentName(1, arrayCode[0]);
                        if (dList != null && dList.Count > 0)
                        {
                            data = dList[0];
                        }
                        if (data != null)
                        {
                            entityOrder.Receiverdistrictid = data.Id;
                        }
                    }
                }

                // The ids climb the parent chain from the chosen district, e.g. district 300 with
                // parent 20, whose parent is 1, gives city 20 and province 1. If the parent record
                // is missing or its Parentid is 0, the chosen entry is treated as the city itself,
                // giving city 300 and province 20.
                if (entityOrder.Receiverdistrictid != 0)
                {
                    Sys_sysDistrict dis1 = ToolServer.BaseData.GetDistrictById(entityOrder.Receiverdistrictid);
                    Sys_sysDistrict dis2 = ToolServer.BaseData.GetDistrictById(dis1.Parentid);
                    entityOrder.Receivercityid = dis1.Parentid;
                    if (dis2 != null && dis2.Parentid != 0)
                    {
                        entityOrder.Receiverprovinceid = dis2.Parentid;
                    }
                    else
                    {
                        entityOrder.Receivercityid = dis1.Id;
                        entityOrder.Receiverprovinceid = dis1.Parentid;
                    }
                }
            }
            catch
            {
                Log.WriteLog("获取省市区ID错误!");
            }
            entityOrder.Receivername = orderModel.nativeLogistics.contactPerson;
            // Mobile and phone each fall back to the other when empty, so a buyer who gave only
            // one number has it in both fields.
            entityOrder.Receivermobile = string.IsNullOrEmpty(orderModel.nativeLogistics.mobile) ? orderModel.nativeLogistics.telephone : orderModel.nativeLogistics.mobile;
            entityOrder.Receiverphone = string.IsNullOrEmpty(orderModel.nativeLogistics.telephone) ? orderModel.nativeLogistics.mobile : orderModel.nativeLogistics.telephone;

            string baseCode=orderModel.nativeLogistics.caid;
            // caid is split at the first '-'. For example, "ABC-12-3" gives BaseCode "ABC" and
            // ExtCode "12-3". A value without '-' is stored whole as BaseCode.
            if (!string.IsNullOrEmpty(baseCode) && baseCode.IndexOf("-") < 0)
            {
                entityOrder.BaseCode = baseCode;
            }
            else if (!string.IsNullOrEmpty(baseCode))
            {
                entityOrder.BaseCode = baseCode.Substring(0, baseCode.IndexOf("-"));
                entityOrder.ExtCode = baseCode.Substring(baseCode.IndexOf("-") + 1, baseCode.Length - baseCode.IndexOf("-") - 1);
            }
            

            entityOrder.Receiverzip = orderModel.nativeLogistics.zip;
            // The refund state starts at -1 and is replaced in the product loop by the first item
            // with a known refund state.
            entityOrder.Refundstate = -1;
            entityOrder.Shopid = shopId;
            // OrderStateConvert matches lower-case names only and maps anything else to the
            // wait-for-payment state.
            entityOrder.State = this.OrderStateConvert(orderModel.baseInfo.status);

            entityOrder.Tradecode = orderModel.baseInfo.buyerAlipayId;
            if (!string.IsNullOrEmpty(orderModel.baseInfo.createTime))
            {
                if (orderModel.baseInfo.createTime.IndexOf("+") > 0)
                {
                    entityOrder.Tradetime = DateTime.ParseExact(orderModel.baseInfo.createTime.Substring(0, orderModel.baseInfo.createTime.IndexOf('+')), "yyyyMMddHHmmssfff", System.Globalization.CultureInfo.CurrentCulture);
                }
                else
                {
                    entityOrder.Tradetime = DataConvert.ToDateTime(orderModel.baseInfo.createTime);
                }
            }

            // Must run after the region lookup, because rows are matched on the resolved district
            // id. Each row whose tid equals it sets Buyerimtype to that row's shipcompanyid; with
            // several matches the last one wins, and with none Buyerimtype keeps the 0 set above.
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (entityOrder.Receiverdistrictid == DataConvert.ToInt(dr["tid"].ToString()))
                    {
                        entityOrder.Buyerimtype = DataConvert.ToInt(dr["shipcompanyid"].ToString());
                    }
                }
            }

             //做物流信息
                ixvonexTradeEcGetLogisticsInfosSellerViewRequest req = new ixvonexTradeEcGetLogisticsInfosSellerViewRequest();
                 // 订单号
                req.orderId = entityOrder.Ordercode;
                // 固定传值为 1688
                req.webSite = "1688";
                // Asks for the carrier details of this order, using the shop id already set on
                // entityOrder.
                DalreTro.Response.ixvonexTradeEcGetLogisticsInfosSellerViewResponse response = ToolServer.Ixvonex.Order.ixvonexTradeEcGetLogisticsInfosSellerView(req, entityOrder.Shopid);


                // A null response or list, a status code other than "200", or an empty list counts
                // as failure. The order then gets no carrier data, and a body is logged only when
                // a response came back.
                if (response == null || response.Responses == null || response.Status.Code != "200" || response.Responses.Count == 0)
                {
                    if (response!=null)
                    Log.WriteLog("获取交易订单的物流信息失败!"+response.Body);
                }
                else
                {
                    // Only the first non-null entry in detail is used; the break ends the loop
                    // after it whether or not that entry carried a name or a bill number.
                    if (response.Responses[0].Result != null && response.Responses[0].Result.detail != null && response.Responses[0].Result.detail.Count > 0)
                    {
                        foreach (EcGetLogisticsInfos ecLogistics in response.Responses[0].Result.detail)
                        {
                            if (ecLogistics != null)
                            {
                                if (!string.IsNullOrEmpty(ecLogistics.logisticsCompanyName))
                                {
                                    entityOrder.Logisticscompany = ecLogistics.logisticsCompanyName;
                                    // A carrier name containing '(' is cut before it, e.g.
                                    // "Name(branch)" becomes "Name". The shortened name is then
                                    // mapped to a local Sys_shipCompany id for the current system.
                                    if (entityOrder.Logisticscompany.Contains("("))
                                    {
                                        entityOrder.Logisticscompany = entityOrder.Logisticscompany.Substring(0, entityOrder.Logisticscompany.IndexOf('('));
                                    }
                                    Sys_shipCompany entity = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(SysHelper.CurrSysId, entityOrder.Logisticscompany);
                                    if (entity != null)
                                    {
                                        entityOrder.Logisticscompanyid = entity.Id;
                                    }
                                }
                                if (!string.IsNullOrEmpty(ecLogistics.logisticsBillNo))
                                { 
                                    entityOrder.Logisticsno = ecLogistics.logisticsBillNo;
                                }
                                break;
                            }
                        }
                    }
                }
           

            // Accumulators for the order-level total, quantity and summary strings, built only
            // from items that are kept.
            decimal totalPrice = 0;
            List<Bill_orderProduct> productList = new List<Bill_orderProduct>();
            string ProductName = string.Empty;
            string ProductSellPropertys = string.Empty;
            string OuterCode = string.Empty;
            int nums = 0;
            if (orderModel.productItems != null && orderModel.productItems.Count > 0)
            {
                foreach (EcProductItem order in orderModel.productItems)
                {
                    Bill_orderProduct entityProduct = null;
                    // Items with the closed status in this condition, or "CANCEL" in any case, are
                    // left out of the saved list unless the whole order's status is exactly
                    // "CANCEL". A stored product row matching the spec id and order code is
                    // deleted first. When the order itself is "CANCEL", such items fall through
                    // and are saved like the others.
                    if (order.status == "TRADE_CLOSED_BY_TAOBAO" || order.status.ToUpper() == "CANCEL")  //淘宝关闭交易不再更新商品信息或者已删除
                    {
                        if (orderModel.baseInfo.status != "CANCEL")
                        {
                            entityProduct = Session.GetFristEntityByWhere<Bill_orderProduct>("productOnlineKey = {0} and ordercode={1}", new object[] { DataConvert.ToString(order.specId), orderModel.baseInfo.id });
                            if (entityProduct == null)
                            {
                                continue;
                            }
                            Log.WriteLog("阿里删除商品，订单编号：" + entityOrder.Ordercode);
                            Session.DeleteByKey<Bill_orderProduct>(entityProduct);
                            continue;
                        }
                    }

                    entityProduct = new Bill_orderProduct();

                    // Outer codes are resolved in this order: the cached value for the SKU, the
                    // cargo number of the matching SKU from a fresh product lookup, the item's
                    // cargoNumber, then its productCargoNumber. Items without a SKU id skip both
                    // the lookup and the cache.
                    if (!string.IsNullOrEmpty(order.skuID) && !dicOutercode.ContainsKey(order.skuID))
                    {
                        ixvonexProductGetRequest reqProduct = new ixvonexProductGetRequest();
                        reqProduct.productID = DataConvert.ToLong(order.productID);
                        DalreTro.Response.ixvonexProductGetResponse responseProduct = ToolServer.Ixvonex.Item.ProductGet(reqProduct, shopId);
                        if (responseProduct != null && responseProduct.Responses != null && responseProduct.Responses.Count > 0 && responseProduct.Responses[0].Result != null && responseProduct.Responses[0].Result.productInfo != null)
                        {
                            if (string.IsNullOrEmpty(entityProduct.Outercode) && responseProduct.Responses[0].Result.productInfo.skuInfos != null && responseProduct.Responses[0].Result.productInfo.skuInfos.Count > 0)
                            {
                                foreach (ProductGetskuInfos skuInfo in responseProduct.Responses[0].Result.productInfo.skuInfos)
                                {
                                    if (skuInfo.skuId == order.skuID)
                                    {
                                        entityProduct.Outercode = skuInfo.cargoNumber;
                                        break;
                                    }
                                }
                            }
                        }

                        if (string.IsNullOrEmpty(entityProduct.Outercode))
                        {
                            entityProduct.Outercode = order.cargoNumber;
                            if (string.IsNullOrEmpty(entityProduct.Outercode) && !string.IsNullOrEmpty(order.productCargoNumber)) 
                                entityProduct.Outercode = order.productCargoNumber;
                        }
                    }
                    else if (!string.IsNullOrEmpty(order.skuID))
                    {
                        entityProduct.Outercode = dicOutercode[order.skuID];
                    }

                    // Items with no SKU id get their outer code only from this step.
                    if (string.IsNullOrEmpty(entityProduct.Outercode))
                    {
                        entityProduct.Outercode = order.cargoNumber;
                        if (string.IsNullOrEmpty(entityProduct.Outercode) && !string.IsNullOrEmpty(order.productCargoNumber))
                            entityProduct.Outercode = order.productCargoNumber;
                    }

                    // Only non-empty outer codes are cached, keyed by SKU id, and the cached text
                    // is the full value from before the 50-character cut below.
                    object lockoutercodedic =lockoutercode;
                    lock (lockoutercodedic)
                    {
                        if (!string.IsNullOrEmpty(entityProduct.Outercode) && !string.IsNullOrEmpty(order.skuID))
                            dicOutercode[order.skuID] = entityProduct.Outercode;
                    }
                    // Outer codes longer than 50 characters keep their first 50.
                    if (!string.IsNullOrEmpty(entityProduct.Outercode) && entityProduct.Outercode.Length > 50)
                    {
                        entityProduct.Outercode = entityProduct.Outercode.Substring(0, 50);
                    }

                    // The discount is stored negated by prefixing "-", e.g. "5.00" becomes -5.00,
                    // so adding Adjustfee to the line total subtracts it.
                    entityProduct.Adjustfee = DataConvert.ToDecimal("-" + order.itemDiscountFee);
                    entityProduct.ChildOrderCode = order.subItemID;
                    entityProduct.Modifytime = DateTime.Now;
                    // Quantity passes through double so decimal text can be read, then
                    // Convert.ToInt32 rounds to the nearest whole number with halves to even, e.g.
                    // 2.5 becomes 2.
                    double temp = Convert.ToDouble(order.quantity);
                    entityProduct.Nums = Convert.ToInt32(temp);
                    IList<string> productImgUrl = order.productImgUrl;
                    // Each URL overwrites Photo, so the last URL in the list is the one kept.
                    if (productImgUrl != null && productImgUrl.Count > 0)
                    {
                        foreach (string url in productImgUrl)
                        {
                            entityProduct.Photo = url;
                        }
                    }
                    entityProduct.Price = DataConvert.ToDecimal(order.price);
                    entityProduct.Productname = order.name;
                    entityProduct.Productonlinekey = order.specId;
                    IList<EcSkuInfo> proSkuInfoList = order.skuInfos;
                    string proSellPropty = string.Empty;
                    // The user setting AliNeedSellProName picks the property text format. It is
                    // read again for every item, and an empty value means names are included.
                    string aliNeedSellProName=ToolServer.ConfigData.GetUserConfig("IxvoNexDownload", "AliNeedSellProName", "AliNeedSellProName", "");
                    bool isNeedSellProName = true;
                    if (!string.IsNullOrEmpty(aliNeedSellProName))
                    {
                        isNeedSellProName=DataConvert.ToBoolean(aliNeedSellProName);
                    }

                    // Properties are joined by commas with none at the end, e.g. Color=Red and
                    // Size=M give "Color:Red,Size:M" with names or "Red,M" without. A null list
                    // gives an empty string.
                    if (proSkuInfoList != null)
                    {
                        for (int i = 0; i < proSkuInfoList.Count; i++)
                        {
                            if (i == proSkuInfoList.Count - 1) //最后一位
                            {
                                if (isNeedSellProName)
                                {
                                    proSellPropty += proSkuInfoList[i].name + ":" + proSkuInfoList[i].value;
                                }
                                else
                                {
                                    proSellPropty += proSkuInfoList[i].value;
                                }
                            }
                            else
                            {
                                if (isNeedSellProName)
                                {
                                    proSellPropty += proSkuInfoList[i].name + ":" + proSkuInfoList[i].value + ",";
                                }
                                else
                                {
                                    proSellPropty += proSkuInfoList[i].value+",";
                                }
                            }
                        }
                    }
                    entityProduct.Productsellproperty = proSellPropty;
                    // The item status goes through the order-level converter OrderStateConvert.
                    entityProduct.Productstate = this.OrderStateConvert(order.status);
                    entityProduct.CanSendGoods = order.canSendGoods;
                    entityProduct.CantSendReason = order.cantSendReason;

                    // An item with a refund status can change the order. The order's -1 refund
                    // state is replaced once, by the first known item state. Its State becomes 5
                    // whenever an item's refund state is 0, 2 or 3.
                    if (order.refundStatus != null)
                    {
                        entityProduct.Refundstate = this.RefundStateConvert(order.refundStatus);
                        if (entityOrder.Refundstate == -1 && entityProduct.Refundstate != -1)
                        {
                            entityOrder.Refundstate = entityProduct.Refundstate;
                        }

                        //已退款
                        if (entityOrder.State != 5)
                        {
                            if (entityProduct.Refundstate == 2 || entityProduct.Refundstate == 0 || entityProduct.Refundstate == 3)
                            {
                                entityOrder.State = 5;
                            }
                        }
                    }

                    // The short title is copied from any stored product with a non-null
                    // shortTitle, matched first by outer code and then by product name; with no
                    // outer code only the name is tried.
                    if (!string.IsNullOrEmpty(entityProduct.Outercode))
                    {
                        string sqlSep = "shortTitle is not null and outerCode={0}";
                        Bill_orderProduct orderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(sqlSep, new object[] { entityProduct.Outercode });
                        if (orderProduct != null)
                        {
                            entityProduct.Shorttitle = orderProduct.Shorttitle;
                        }
                        else
                        {
                            sqlSep = "shortTitle is not null and productName={0}";
                            orderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(sqlSep, new object[] { entityProduct.Productname });
                            if (orderProduct != null)
                            {
                                entityProduct.Shorttitle = orderProduct.Shorttitle;
                            }
                        }
                    }
                    else
                    {
                        string sqlSep = "shortTitle is not null and productName={0}";
                        Bill_orderProduct orderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(sqlSep, new object[] { entityProduct.Productname });
                        if (orderProduct != null)
                        {
                            entityProduct.Shorttitle = orderProduct.Shorttitle;
                        }
                    }
                    entityProduct.Skuonlinekey = DataConvert.ToString(order.skuID);
                    // The line total is price times quantity plus the negated discount, e.g. 12.50
                    // × 3 + (−5.00) = 32.50. Totalfee sums these lines and is separate from
                    // Payment, which comes from the API total.
                    decimal subOrderTotalPrice = entityProduct.Price * entityProduct.Nums + entityProduct.Adjustfee;
                    totalPrice += subOrderTotalPrice;

                    entityProduct.Totalprice = subOrderTotalPrice;
                    productList.Add(entityProduct);
                    // Names are appended only while the text is under 400 characters, so the last
                    // append can take it past 400; outer codes and property texts are not capped
                    // at this point.
                    if (ProductName.Length < 400)
                    {
                        ProductName += entityProduct.Productname + ",";
                    }
                    OuterCode += entityProduct.Outercode + ",";
                    nums += entityProduct.Nums;
                    ProductSellPropertys += entityProduct.Productsellproperty + ",";
                }
            }
            entityOrder.Totalfee = totalPrice;
            // With more than one name, the comma-trimmed list gets the 【多件】 prefix, e.g. "A,B,"
            // becomes "【多件】A,B".
            entityOrder.Productname = ProductName.Trim(',').IndexOf(',') > 0 ? "【多件】" + ProductName.Trim(',') : ProductName;
            // The joined outer codes are cut to 90 characters before trailing commas are trimmed,
            // so the last code can be cut partway.
            if (OuterCode.Length >= 90)
            {
                entityOrder.Outercode = OuterCode.Substring(0, 90).Trim(',');
            }
            else
            {
                entityOrder.Outercode = OuterCode.Trim(',');
            }
            entityOrder.Nums = nums;
            if (!string.IsNullOrEmpty(ProductSellPropertys))
            {
                entityOrder.ProductSellPropertys = ProductSellPropertys.Trim(',');
            }

            int orderId = 0;
            string orderCode = string.Empty;

            // An existing order, with the Id loaded at the top, is updated. All its product rows
            // matching id and code are deleted and replaced by productList, so items skipped above
            // disappear from the store.
            if (entityOrder.Id > 0)
            {
                Session.UpdateByKey<Bill_order>(entityOrder);
                orderId = entityOrder.Id;
                orderCode = entityOrder.Ordercode;
                Session.DeleteByWhere<Bill_orderProduct>("bill_order_id={0} and ordercode={1}", new object[] { orderId, orderCode });
                foreach (Bill_orderProduct en in productList)
                {
                    en.Bill_order_id = orderId;
                    en.Ordercode = orderCode;
                }
                Session.InsertList<Bill_orderProduct>(productList);
            }
            else
            {
                // orderId is read from entityOrder.Id after Insert, so the product rows take
                // whatever id the insert leaves on the entity.
                Session.Insert<Bill_order>(entityOrder);
                orderId = entityOrder.Id;
                orderCode = entityOrder.Ordercode;
                foreach (Bill_orderProduct en in productList)
                {
                    en.Bill_order_id = orderId;
                    en.Ordercode = orderCode;
                }
                Session.InsertList<Bill_orderProduct>(productList);

                // Only new orders are pushed, and any error in the shop lookup or the push is
                // logged without touching the saved rows. Province, city and district go as empty
                // strings and the area slot carries Receiverdistrict. Phone falls back to mobile
                // only when it is exactly an empty string.
                try
                {
                    Sys_shop shopEntity=ToolServer.ShopData.GetShopById(shopId);
                    string tempShopName="";
                    if (shopEntity != null)
                    {
                        tempShopName = shopEntity.Name;
                    }
                    PushOrder(SysHelper.CurrSysId, tempShopName, "",
                        "", "", entityOrder.Receiverdistrict, entityOrder.Receiverstreetaddress, entityOrder.Receiverphone == "" ? entityOrder.Receivermobile : entityOrder.Receiverphone, entityOrder.Receivername, entityOrder.Productname,
                        entityOrder.Totalfee, entityOrder.Nums, entityOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
        }

        /// <summary>
        /// Delegates to ShipSortingDao for the current system id; SaveOrderDetail reads the columns
        /// tid and shipcompanyid from the table it receives.
        /// </summary>
        public DataTable GetDistrictIdAndCompanyId()
        {
            Jalrero.OrderCommon.DzmdInfo.Dao.ShipSortingDao ship = new Jalrero.OrderCommon.DzmdInfo.Dao.ShipSortingDao();
            return ship.GetDistrictIdAndCompanyId(SysHelper.CurrSysId);
        }

        /// <summary>
        /// Returns the id of the first carrier whose name contains name, else the carrier named 其他,
        /// else 0; a null or empty carrier list also gives 0.
        /// </summary>
        private int GetLogisticsCompanyid(string name)
        {
            IList<Sys_shipCompany> shipCompanyList = ToolServer.BaseData.GetShipCompanyList();
            if (shipCompanyList != null && shipCompanyList.Count > 0)
            {
                List<Sys_shipCompany> fitShipCompanyList = (shipCompanyList as List<Sys_shipCompany>).FindAll(delegate(Sys_shipCompany p)
                {
                    return p.Name.Contains(name);
                });

                if (fitShipCompanyList != null && fitShipCompanyList.Count > 0)
                {
                    return fitShipCompanyList[0].Id;
                }
                else
                {
                    Sys_shipCompany ship = (shipCompanyList as List<Sys_shipCompany>).Find(delegate(Sys_shipCompany p)
                     {
                         return p.Name == "其他";
                     });

                    if (ship != null)
                    {
                        return ship.Id;
                    }
                }
            }

            return 0;

        }

        private string _toolCode = string.Empty;

        /// <summary>
        /// An empty backing value always reads back as "IxvonexOrderPrint", so setting it to an
        /// empty string restores that default.
        /// </summary>
        public string ToolCode
        {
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

        /// <summary>
        /// Returns 3 when both statuses equal BuyerSellerRated, 2 when only the seller's does and
        /// the buyer's equals BuyerNotRate, 1 for the reverse, and 0 for every other pair.
        /// </summary>
        int AppraiseStateConvert(long sellerRate, long buyerRate)
        {
                if (sellerRate == (long)EcParamRateStatus.BuyerSellerRated && buyerRate == (long)EcParamRateStatus.BuyerSellerRated)
                {
                    return 3;
                }
                else if (sellerRate == (long)EcParamRateStatus.BuyerSellerRated && buyerRate == (long)EcParamRateStatus.BuyerNotRate)
                {
                    return 2;
                }
                else if (buyerRate == (long)EcParamRateStatus.BuyerSellerRated && sellerRate == (long)EcParamRateStatus.BuyerNotRate)
                {
                    return 1;
                }

            return 0;
        }

        /// <summary>
        /// Only three exact, case-sensitive names get their own codes; every other value, null
        /// included, gives 9.
        /// </summary>
        int PayTypeConvert(string tradeType)
        {
            //UNIFY-统一交易流程
            //STEPPAY-分阶段交易流程
            //GUARANTEE_TRADE-担保交易流程，就是支付款给阿里的支付宝，再由支付宝给卖家，强调安全的交易流程
            //COD - 交易平台产品之一
            //COD_NEVERFAILUNIFY - 先收后付统一交易流程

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
                return 9;
            }
        }

        /// <summary>
        /// The trimmed input is matched case-sensitively, and "virtual" gives the same
        /// user-undefined type as any unknown value.
        /// </summary>
        int OrderShipWayConvert(string apiShipWay)
        {
            switch (apiShipWay.Trim())
            {
                case "free":
                    return (int)EcExpressType.ExpressTypeFree;
                case "post":
                    return (int)EcExpressType.ExpressTypePost;
                case "express":
                    return (int)EcExpressType.ExpressTypeExpress;
                case "ems":
                    return (int)EcExpressType.ExpressTypeEms;
                case "virtual":
                    return (int)EcExpressType.ExpressTypeUserUndefined;
                default:
                    return (int)EcExpressType.ExpressTypeUserUndefined;
            }
        }

        /// <summary>
        /// Only trimmed, lower-case names match, so the same name in another case falls to the
        /// default; null, empty and unknown all give the wait-for-payment state.
        /// </summary>
        int OrderStateConvert(string apiOrderState)
        {
            if (string.IsNullOrEmpty(apiOrderState))
            {
                return (int)BillOrderState.OrderStateWaitPay;
            }

            switch (apiOrderState.Trim())
            {
                case "waitbuyerpay":
                    return (int)BillOrderState.OrderStateWaitPay;
                case "waitsellersend":
                    return (int)BillOrderState.OrderStateWaitDeliver;
                case "waitbuyerreceive":
                    return (int)BillOrderState.OrderStateDeliveried;
                case "success":
                    return (int)BillOrderState.OrderStateFinished;
                case "cancel":
                    return (int)BillOrderState.OrderStateCancel;
                default:
                    return (int)BillOrderState.OrderStateWaitPay;
            }
        }

        /// <summary>
        /// Several API names collapse into one local state each, and null, empty or unknown names
        /// give -1.
        /// </summary>
        int OrderProductStateConvert(string apiOrderState)
        {
            if (string.IsNullOrEmpty(apiOrderState))
            {
                return -1;
            }

            switch (apiOrderState.Trim())
            {
                case "WAIT_BUYER_PAY":
                    return (int)BillProductOrderState.UnPaid;
                case "TRADE_NO_CREATE_PAY":
                    return (int)BillProductOrderState.UnPaid;
                case "WAIT_SELLER_SEND_GOODS":
                    return (int)BillProductOrderState.DeliverGoods;
                case "WAIT_BUYER_CONFIRM_GOODS":
                    return (int)BillProductOrderState.Shipped;
                case "TRADE_CLOSED":
                    return (int)BillProductOrderState.TradeClosed;
                case "TRADE_CLOSED_BY_TAOBAO":
                    return (int)BillProductOrderState.TradeClosed;
                case "TRADE_BUYER_SIGNED":
                    return (int)BillProductOrderState.TradeFinished;
                case "TRADE_FINISHED":
                    return (int)BillProductOrderState.TradeFinished;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Trim makes a null status throw, so SaveOrderDetail checks for null before calling;
        /// unknown names give -1, which SaveOrderDetail treats as no refund.
        /// </summary>
        int RefundStateConvert(string apiRefundState)
        {
            //WAIT_SELLER_AGREE  买家已经申请退款，等待卖家同意
            //WAIT_BUYER_SEND    卖家已经同意退款，等待买家退货
            //WAIT_SELLER_RECEIVE  买家已经退货，等待卖家确认收货
            //REFUND_CLOSED 退款关闭
            //REFUND_SUCCESS  退款成功
            //WAIT_BUYER_MODIFY  买家完善申请信息

            switch (apiRefundState.Trim())
            {
                case "WAIT_SELLER_AGREE":
                    return (int)EcRefundStatus.UnderRefundStatusWaitingSellerAgree; //卖家未同意,未退款
                case "WAIT_BUYER_SEND":
                    return (int)EcRefundStatus.UnderRefundStatusWatingBuyerReturnGoods;  //未退款
                case "WAIT_SELLER_RECEIVE":
                    return (int)EcRefundStatus.UnderRefundStatusWaitingSellerSembleGoods;  //未退款
                case "REFUND_CLOSED":
                    return (int)EcRefundStatus.UnderRefundStatusTransactionCanceled;
                case "REFUND_SUCCESS":
                    return (int)EcRefundStatus.UnderRefundStatusRefundSuccess; //已退款
                case "WAIT_BUYER_MODIFY":
                    return (int)EcRefundStatus.UnderRefundStatusWaitingBuyerModifyRefund;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Parses the system setting NewNameDistrict, written as city|key:value,key:value;city|...,
        /// into a map from city to key-value pairs, e.g. "C|A:B,D:E" gives {C: {A: B, D: E}}.
        /// Segments without exactly one '|' and pairs without exactly one ':' are skipped, and a
        /// repeated city or key keeps its last value. An empty setting gives an empty dictionary.
        /// SaveOrderDetail compares each key with the order's area and searches district names for
        /// the value.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            string districtConfig = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");

            Dictionary<string, Dictionary<string, string>> dicNewNameDistrit=new Dictionary<string,Dictionary<string,string>>();

            if (!string.IsNullOrEmpty(districtConfig))
            {
                string[] dcList = districtConfig.Split(';');
                foreach (string dcTemp in dcList)
                {
                    string[] cityNameAndOldNewNameList = dcTemp.Split('|');
                    if (cityNameAndOldNewNameList.Length == 2)
                    {
                        Dictionary<string, string> dicOld_New = new Dictionary<string, string>();
                        string[] oldNewList = cityNameAndOldNewNameList[1].Split(',');
                        foreach (string nameOldNew in oldNewList)
                        {
                            string[] oldAndNew = nameOldNew.Split(':');
                            if(oldAndNew.Length==2)
                            {
                                dicOld_New[oldAndNew[0]]=oldAndNew[1];
                            }
                        }

                        dicNewNameDistrit[cityNameAndOldNewNameList[0]] = dicOld_New;
                    }
                }

                return dicNewNameDistrit;
            }
            return dicNewNameDistrit;
        }

        /// <summary>
        /// Returns at once when the system setting OrderInfoPush reads false (its default is
        /// "true"). Otherwise the record is appended to the queue under _lockPush, and a sender
        /// thread is started only if _pushOrderThread is null.
        /// </summary>
        void PushOrder(int sysId, string shopName,string province,string city,string district,string area,string address,string phone,string name,string productName,decimal totalPrice,int productNum,string orderTime)
        {
            if(!DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig","Basic","OrderInfoPush","true")))
            {
                return;
            }

            // The JSON text is built by plain concatenation: strings are inserted as given and
            // numbers are written with ToString in the current culture.
            string str = "{\"sysId\":" + sysId.ToString() + ",\"shopName\":\"" + shopName + "\",\"province\":\"" + province + "\",\"city\":\"" + city + "\",\"district\":\"" + district + "\",\"area\":\"" + area + "\",\"address\":\"" + address + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name + "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice.ToString() + ",\"productNum\":" + productNum.ToString() + ",\"orderTime\":\"" + orderTime + "\"}";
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

            if (_pushOrderThread == null)
            {
                _pushOrderThread = new Thread(StartPush);
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
        }

        #region 推送订单信息线程
        /// <summary>
        /// Queue of JSON strings waiting to be sent, created on the first push.
        /// </summary>
        IList<string> _pushOrderList;
        /// <summary>
        /// The running sender, or null when none is running; StartPush clears it on exit so the
        /// next PushOrder starts a new one.
        /// </summary>
        Thread _pushOrderThread;
        static readonly object _lockPush = new object();
        /// <summary>
        /// Sends from the front of the queue. Each head item is encrypted and sent through
        /// PushOrderInfo, logged if the reply's Success is "false" in any case, then removed under
        /// the lock, with 5 ms between sends. Finding the queue empty ends the loop after a 500 ms
        /// pause. An exception ends the thread before the head is removed, so the next thread sends
        /// that item first.
        /// </summary>
        void StartPush()
        {
            bool isRun = true;
            try
            {
                while (isRun)
                {
                    if (_pushOrderList != null && _pushOrderList.Count > 0)
                    {
                        string strPushOrder = _pushOrderList[0];
                        // Encrypted with a RijndaelCryptThreaSafe built from the two fixed string
                        // arguments; PushOrderInfo sends the encrypted text.
                        strPushOrder = new RijndaelCryptThreaSafe("PUSH_ORDER_SECRET_KEY_PLACEHOLDER", "PUSH_ORDER_IV_PLACEHOLDER").EncryptTo(strPushOrder);
                        KD.Api.Response.PushOrderInfoResponse res = KdSDK.GetKdExpressMessage.PushOrderInfo(strPushOrder);
                        if (res != null && res.Success.ToLower() == "false")
                        {
                            Log.WriteLog(res.ErrMessage);
                        }
                        lock (_lockPush)
                        {
                            _pushOrderList.RemoveAt(0);
                        }

                        Thread.Sleep(5);
                    }
                    else 
                    {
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
                if (_pushOrderThread != null)
                {
                    _pushOrderThread = null;
                }
            }
        }
        #endregion
    }
}
