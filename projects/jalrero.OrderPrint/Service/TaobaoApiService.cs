/*
 * Sends seller-side actions on Taobao orders through the Top API client exposed as
 * ToolServer.Taobao.Trade, each call made for the given shop's id. DealItem picks one of three
 * shipping calls from the order's logistics type. TradeRate posts a seller rating and falls back
 * to the list-rating call when Taobao refuses to rate a parent order. Every method returns an
 * empty string on success and otherwise an error message, preferring SubErrMsg over ErrMsg. The
 * shipping calls also write back to the order: the logistics number is cut at its first hyphen,
 * and the company name is replaced by the mapped one when a mapping exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using System.Drawing.Printing;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IService;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.Service
{
    /// <summary>
    /// 淘宝Api接口层
    /// </summary>
    public class TaobaoApiService
    {
        /// <summary>
        /// 根据物流类型进行发货
        /// </summary>
        /// <returns></returns>
        public string DealItem(Sys_shop shop, Bill_order order, IList<Bill_orderProduct> productList)
        {
            //根据线上线下的状态判断
            switch (order.Logisticstype)
            {
                // Logisticstype 0 ships offline with a carrier code and tracking number. 1 marks
                // the order as sent without logistics. Every other value, such as 2 or -1, goes to
                // the online send.
                case 0:
                    //线下发货
                    return this.OfflineSend(shop, order, productList);
                case 1:
                    //无需物流发货
                    return this.SendDummy(shop, order);
                default:
                    //线上发货
                    return this.OnLineSend(shop, order);
            } 
        }

        /// <summary>
        /// 淘宝订单评价
        /// </summary>
        /// <param name="order"></param>
        /// <param name="level"></param>
        /// <param name="content"></param>
        /// <param name="orderProduct"></param>
        /// <returns></returns>
        public string TradeRate(Sys_shop shop, Bill_order order, AppraiseLevelEnum level, string content, IList<Bill_orderProduct> orderProduct)
        {

            string errmessage = string.Empty;
            // Orders with more than one product line are rated with the list-rating request. A
            // single line, or none, uses the single-rating request. Both send the order code
            // converted to a long as Tid, the enum name of level as Result, and seller as Role.
            if (orderProduct.Count > 1)
            {
                TraderateListAddRequest listadd = new TraderateListAddRequest();
                listadd.Tid = DataConvert.ToLong(order.Ordercode);
                listadd.Result = level.ToString();
                listadd.Role = "seller";
                listadd.Content = content;
                  
                //调用订单评价的接口
                TraderateListAddResponse listadd73 = ToolServer.Taobao.Trade.RateListAdd(listadd, shop.Id);
                if (listadd73.IsError)
                {
                    if (!string.IsNullOrEmpty(listadd73.SubErrMsg))
                    {
                        errmessage = listadd73.SubErrMsg;
                    }
                    else
                    {
                        errmessage = listadd73.ErrMsg;
                    }
                    // These messages are how Taobao rejects a rating on a parent order, and any
                    // text containing the parent-order phrase also matches. In that case the same
                    // list-rating request is built and sent once more, and that second outcome
                    // decides the result.
                    if (errmessage == "不能对父子订单中的父订单进行评价" || errmessage == "不能对多笔子订单的父订单进行评价" || errmessage.IndexOf("父订单进行评价") >= 0)
                    {
                        TraderateListAddRequest listadd_1 = new TraderateListAddRequest();
                        listadd_1.Tid = DataConvert.ToLong(order.Ordercode);
                        listadd_1.Result = level.ToString();
                        listadd_1.Role = "seller";
                        listadd_1.Content = content;

                        //调用订单评价的接口
                        TraderateListAddResponse listadd73_1 = ToolServer.Taobao.Trade.RateListAdd(listadd_1, shop.Id);
                        if (listadd73_1.IsError)
                        {

                            // A failed second attempt is logged with its raw response body, the
                            // shop id and the order code before its message is returned.
                            Log.WriteLog("淘宝评价订单失败(TraderateListAddRequest)(shopId=" + shop.Id + ",orderCode=" + order.Ordercode + ")," + listadd73_1.Body);

                            if (!string.IsNullOrEmpty(listadd73_1.SubErrMsg))
                            {
                                errmessage = listadd73_1.SubErrMsg;
                            }
                            else
                            {
                                errmessage = listadd73_1.ErrMsg;
                            }
                            return errmessage;

                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                    else
                    {
                        // Any other error is logged with the response body and returned without
                        // trying again.
                        Log.WriteLog("淘宝评价订单失败(TraderateAddRequest)(shopId=" + shop.Id + ",orderCode=" + order.Ordercode + ")," + listadd73.Body);
                        return errmessage;
                    }

                }
            
            }
            else
            {
                TraderateAddRequest request = new TraderateAddRequest();
                request.Tid = DataConvert.ToLong(order.Ordercode);
                request.Result = level.ToString();
                request.Role = "seller";
                request.Content = content;

                //调用淘宝接口
                TraderateAddResponse response = ToolServer.Taobao.Trade.RateAdd(request, shop.Id);
                if (response.IsError)
                {
                    if (!string.IsNullOrEmpty(response.SubErrMsg))
                    {
                        errmessage = response.SubErrMsg;
                    }
                    else
                    {
                        errmessage = response.ErrMsg;
                    }

                    //如果错误是拆分订单的父ID
                    if (errmessage == "不能对父子订单中的父订单进行评价" || errmessage == "不能对多笔子订单的父订单进行评价" || errmessage.IndexOf("父订单进行评价") >= 0)
                    {
                        // When the single rating is refused for a parent order, the fallback rates
                        // through the list request, using the same order code, level and content.
                        TraderateListAddRequest listadd = new TraderateListAddRequest();
                        listadd.Tid = DataConvert.ToLong(order.Ordercode);
                        listadd.Result = level.ToString();
                        listadd.Role = "seller";
                        listadd.Content = content;

                        //调用外面订单评价的接口
                        TraderateListAddResponse listadd73 = ToolServer.Taobao.Trade.RateListAdd(listadd, shop.Id);
                        if (listadd73.IsError)
                        {

                            Log.WriteLog("淘宝评价订单失败(TraderateListAddRequest)(shopId=" + shop.Id + ",orderCode=" + order.Ordercode + ")," + listadd73.Body);

                            if (!string.IsNullOrEmpty(listadd73.SubErrMsg))
                            {
                                errmessage = listadd73.SubErrMsg;
                            }
                            else
                            {
                                errmessage = listadd73.ErrMsg;
                            }
                            return errmessage;

                        }
                        else
                        {
                            // A successful fallback returns empty, so the caller sees success even
                            // though the first call failed.
                            return string.Empty;
                        }
                    }
                    else
                    {
                        Log.WriteLog("淘宝评价订单失败(TraderateAddRequest)(shopId=" + shop.Id + ",orderCode=" + order.Ordercode + ")," + response.Body);
                        return errmessage;
                    }
                }  
            
            }

            // Reached only when the first call succeeded, so errmessage is still empty here.
            return errmessage;
        }

        /// <summary>
        /// 无需物流发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string SendDummy(Sys_shop shop, Bill_order order)
        {
            LogisticsDummySendRequest request = new LogisticsDummySendRequest();
            // The order code becomes a long through DataConvert.ToLong. How a non-numeric code
            // converts is left to that helper.
            request.Tid = DataConvert.ToLong(order.Ordercode);
            LogisticsDummySendResponse response = ToolServer.Taobao.Trade.SendDummy(request, shop.Id);
            if (response.IsError)
            {
                if (!string.IsNullOrEmpty(response.SubErrMsg))
                {
                    return response.SubErrMsg;
                }
                else
                {
                    return response.ErrMsg;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 线下发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string OfflineSend(Sys_shop shop, Bill_order order, IList<Bill_orderProduct> productList)
        {
            IxvonexAscpLogisticsOfflineSendRequest request = new IxvonexAscpLogisticsOfflineSendRequest();
            // The order's internal company id is mapped to this shop platform's carrier record
            // through shop.Sysid. With no mapping, the carrier code falls back to OTHER and the
            // order's company name is left unchanged.
            Sys_sysShipCompany sysShipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);

            string companyCode = string.Empty;
            if (sysShipCompany == null)
            {
                companyCode = "OTHER";
            }
            else
            {
                companyCode = sysShipCompany.Value;
                order.Logisticscompany = sysShipCompany.Name;
            }

            // Only the part before the first hyphen is sent as the tracking number, so 7712345-2
            // becomes 7712345. The order object is changed in place, so the caller keeps the
            // shortened value.
            if (order.Logisticsno.Contains("-"))
            {
                order.Logisticsno = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf("-"));
            }

            // The offline request takes a list of packages. Exactly one package is sent here,
            // carrying the carrier code and tracking number for the whole order.
            List<IxvonexAscpLogisticsOfflineSendRequest.TopConsignPkgRequestDomain> list = new List<IxvonexAscpLogisticsOfflineSendRequest.TopConsignPkgRequestDomain>();
            IxvonexAscpLogisticsOfflineSendRequest.TopConsignPkgRequestDomain pkg = new IxvonexAscpLogisticsOfflineSendRequest.TopConsignPkgRequestDomain();
            list.Add(pkg);
            pkg.CompanyCode = companyCode;
            pkg.OutSid = order.Logisticsno;

            request.ConsignPkgs_ = list;
            // Unlike the online and dummy sends, Tid here is given the order code as a string,
            // without converting it to a long.
            request.Tid = order.Ordercode;
            IxvonexAscpLogisticsOfflineSendResponse response = ToolServer.Taobao.Trade.LogisticsOfflineSend(request, shop.Id);
            if (response.IsError)
            {
                if (!string.IsNullOrEmpty(response.SubErrMsg))
                {
                    return response.SubErrMsg;
                }
                else
                {
                    return response.ErrMsg;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 线上发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string OnLineSend(Sys_shop shop, Bill_order order)
        {
            LogisticsOnlineSendRequest request = new LogisticsOnlineSendRequest();
            Sys_sysShipCompany sysShipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);

            string companyCode = string.Empty;
            if (sysShipCompany == null)
            {
                companyCode = "OTHER";
            }
            else
            {
                companyCode = sysShipCompany.Value;
                order.Logisticscompany = sysShipCompany.Name;
                // The online path also overwrites the order's company id with the mapped record's
                // id. The offline path does not do this.
                order.Logisticscompanyid = sysShipCompany.Id;
            }
            request.CompanyCode = companyCode;
            request.Tid = DataConvert.ToLong(order.Ordercode);
            if (order.Logisticsno.Contains("-"))
            {
                order.Logisticsno = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf("-"));
            }
            // The cut at the hyphen happens after the carrier lookup and before OutSid is set, so
            // the request and the order carry the same shortened number.
            request.OutSid = order.Logisticsno;
            LogisticsOnlineSendResponse response = ToolServer.Taobao.Trade.SendOnline(request, shop.Id);
            if (response.IsError)
            {
                if (!string.IsNullOrEmpty(response.SubErrMsg))
                {
                    return response.SubErrMsg;
                }
                else
                {
                    return response.ErrMsg;
                }
            }
            return string.Empty;
        }
    }
}
