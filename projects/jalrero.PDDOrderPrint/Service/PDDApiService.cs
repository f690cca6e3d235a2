/*
 * Ships one order through the shopping platform's send-goods call for a given shop and returns an
 * error text that is empty on success. DealItem checks that the shop has an app key and hands off
 * to Send. Send maps the internal logistics company to the platform's company and makes at most
 * three attempts, changing the passed-in order as it goes. Every attempt goes through SetWaitSend,
 * which picks one of several platform calls by a numeric type code and, on a rate-limit reply,
 * waits a minute and asks again. GetProductIds separately joins an order's child order codes into
 * one string.
 */
using OBLALIA;
using System;
using System.Linq;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using jalrero.PDDOrderPrint.IService;
using OBLALIA.Request;
using OBLALIA.Response;
using Renrafen.ToolBox;

namespace jalrero.PDDOrderPrint.Service
{
    public class PDDApiService
    {
        /// <summary>
        /// Order list service; only GetProductIds reads it.
        /// </summary>
        private IOrderListService _orderListService;

        public PDDApiService(IOrderListService orderListService)
        {
            this._orderListService = orderListService;
        }

        /// <summary>
        /// Returns "" both when the shop has no app key, in which case nothing is sent, and when
        /// Send succeeds. Otherwise it returns Send's error text. Any exception, including one from
        /// a null shop, is logged with the order code and becomes a fixed failure message.
        /// </summary>
        public string DealItem(Sys_shop shop, Bill_order order)
        {
            try
            {
                if (!String.IsNullOrEmpty(shop.Appkey))
                {
                    return Send(shop, order);
                }
                return "";
            }
            catch (Exception ex)
            {
                Log.WriteLog("订单：" + order.Ordercode + "发货失败,原因：" + ex);
                return "发货失败,店铺为空";
            }
        }

        /// <summary>
        /// Appends each ChildOrderCode and a comma, then trims commas from both ends. For example,
        /// codes A and B give "A,B," and then "A,B". An empty product list gives "".
        /// </summary>
        public string GetProductIds(string ordercode)
        {
            string ProductIds = string.Empty;
            var productlist = _orderListService.GetOrderProductListByOrderCode(ordercode);
            for (int i = 0; i < productlist.Count; i++)
            {
                ProductIds += productlist[i].ChildOrderCode + ",";
            }
            return ProductIds.Trim(new char[] { ',' });
        }

        /// <summary>
        /// Returns "" on success, or when the platform reports the order as already shipped or
        /// received; otherwise it returns the last error text. It writes the platform company name,
        /// possibly a new company id and a shortened tracking number back into the order.
        /// </summary>
        private string Send(Sys_shop shop, Bill_order order)
        {
            string strError = string.Empty;
            SendGoodRequest request = new SendGoodRequest();
            // A null result means the internal company has no platform counterpart, and the method
            // returns before any request is made.
            Sys_sysShipCompany syscompany = Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, (int)PlatformClientEnum.pdd);
            SendGoodResponse SendGood = null;
            string logisticsId = string.Empty;
            if (syscompany == null)
            {
                return ("当前物流公司跟拼多多后台物流信息对应不上！");
            }
            logisticsId = syscompany.Value;
            order.Logisticscompany = syscompany.Name;

            // i counts attempts: it starts at 1 and rises after each attempt, whether the attempt
            // succeeds, fails or throws.
            bool isWhile = true;
            int i = 1;
            while (isWhile)
            {

                // Only on a retry, and only after a reply about a bad tracking-number format, are
                // companies 10 and 246 switched to 252 and mapped again. If that mapping is
                // missing, the previous logisticsId stays in the request.
                if ((order.Logisticscompanyid == 10 || order.Logisticscompanyid == 246) && i > 1 && strError.Contains("物流单号格式错误"))
                {
                    order.Logisticscompanyid = 252;
                    order.Logisticscompany = "丰网速运";
                    syscompany = Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, (int)PlatformClientEnum.pdd);
                    if (syscompany != null)
                    {
                        logisticsId = syscompany.Value;
                    }
                }

                try
                {
                    request.OrderSn = order.Ordercode;
                    request.LogisticsId = logisticsId;
                    // The tracking number is cut at its first hyphen, e.g. "123-2" becomes "123".
                    // The order's own field is overwritten, so later logs and retries use the cut
                    // value.
                    if (order.Logisticsno.Contains("-"))
                    {
                        order.Logisticsno = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf("-"));
                    }
                    request.TrackingNumber = order.Logisticsno;
                    // The feature text "imei=<code>;" is added only when an IMEI is present.
                    if (!string.IsNullOrEmpty(order.IMEICode))
                    {
                        request.Feature = "imei=" + order.IMEICode + ";";
                    }
                    // Type code 4 is passed and the reply is read as a SendGoodResponse. A null
                    // reply, or a reply of any other type, falls to the generic failure branch.
                    SendGood = SetWaitSend(request, shop.Id, 4) as SendGoodResponse;
                    if (SendGood != null)
                    {
                        if (SendGood.Response != null)
                        {
                            // Success is "1" or "true" in any letter case.
                            if (SendGood.Response.Is_Success == "1" || SendGood.Response.Is_Success.ToLower() == "true")
                            {
                                Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货成功。发货时间:" + DateTime.Now.ToString());
                                strError = string.Empty;
                                break;
                            }
                        }

                        if (SendGood.errorResponse != null)
                        {
                            // An "already shipped" or "already received" reply counts as done: i
                            // is at least 1 here, so the loop always breaks and the error text
                            // is cleared.
                            if (SendGood.errorResponse.error_msg.Contains("已发货") || SendGood.errorResponse.error_msg.Contains("已收货") || SendGood.errorResponse.error_msg.Contains("已经收货") || SendGood.errorResponse.error_msg.Contains("已经发货"))
                            {
                                if (i > 0)
                                {
                                    strError = string.Empty;
                                    break;
                                }
                                Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货失败。发货时间:" + DateTime.Now.ToString());
                                strError = SendGood.errorResponse.error_msg;
                            }
                            else
                            {
                                Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货失败。发货时间:" + DateTime.Now.ToString());
                                strError = SendGood.errorResponse.error_msg;
                            }
                        }
                        else
                        {
                            Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货失败。发货时间:" + DateTime.Now.ToString());
                            strError = "发货失败";
                        }
                    }
                    else
                    {
                        Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货失败。发货时间:" + DateTime.Now.ToString());
                        strError = "发货失败";
                    }
                    i++;
                }
                catch (Exception)
                {
                    // An exception also uses up one attempt. Only on the third attempt does it
                    // overwrite strError; on earlier attempts the text from the previous attempt
                    // is kept.
                    i++;
                    if (i > 3)
                    {
                        Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货失败。发货时间:" + DateTime.Now.ToString());
                        strError = "发货请求失败";
                    }
                }

                // i goes 1→2→3→4, so the loop stops after the third attempt.
                if (i > 3)
                {
                    isWhile = false;
                }
            }
            return strError;
        }

        /// <summary>
        /// The type checks are independent ifs, and the request is cast with "as", so a request
        /// object of the wrong type reaches the platform call as null. If no type matches, the
        /// result is null.
        /// </summary>
        private PDDResponse SetWaitSend(object request, int shopId, int type)
        {
            PDDResponse response = null;
            // 查询订单详情
            if (type == (int)PDDTypeEnum.查询订单详情)
            {
                response = ToolServer.PDD.NewOrder.OrderGet(request as OrderGetRequest, shopId);
            }

            // 查询订单列表(时间范围)
            if (type == (int)PDDTypeEnum.查询订单列表时间范围)
            {
                response = ToolServer.PDD.NewOrder.OrderListGet(request as OrderListGetRequest, shopId);
            }

            // 查询订单列表(订单号范围)
            if (type == (int)PDDTypeEnum.查询订单列表订单号范围)
            {
                response = ToolServer.PDD.NewOrder.OrderNumberListIncrementGet(request as OrderNumberListIncrementGetRequest, shopId);
            }

            // 订单发货
            if (type == (int)PDDTypeEnum.订单发货)
            {
                response = ToolServer.PDD.NewOrder.SendGood(request as SendGoodRequest, shopId);
            }

            // 批量查询订单当前是否处于售后状态
            if (type == (int)PDDTypeEnum.查询订单售后)
            {
                response = ToolServer.PDD.NewOrder.CheckOrdersAfterSale(request as CheckOrdersAfterSaleRequest, shopId);
            }

            //订单状态查询
            if (type == (int)PDDTypeEnum.订单状态查询)
            {
                response = ToolServer.PDD.NewOrder.GetOrderStatus(request as GetOrderStatusRequest, shopId);
            }

            //获取商品列表详情
            if (type == (int)PDDTypeEnum.商品状态查询)
            {
                response = ToolServer.PDD.NewOrder.GetGoods(request as GetGoodsRequest, shopId);
            }
            //查询SKU库存
            if (type == (int)PDDTypeEnum.库存查询)
            {
                response = ToolServer.PDD.NewOrder.GetSkuStock(request as GetSkuStockRequest, shopId);
            }

            //查询商品基本信息
            if (type == (int)PDDTypeEnum.商品信息查询)
            {
                response = ToolServer.PDD.NewOrder.GoodsInformationGet(request as GoodsInformationGetRequest, shopId);
            }

            if (response == null)
            {
                return null;
            }
            //处理拼多多请求过于频繁问题
            if (response.errorResponse != null)
            {
                // A rate-limit message makes the method log, process pending window messages once,
                // block this thread for 60,000 ms and then call itself with the same arguments.
                // Every further rate-limit reply repeats the wait.
                string error = response.errorResponse.error_msg;
                if (error.Contains("请调整调用频率") || error.Contains("调用过于频繁"))
                {
                    Log.WriteLog("执行休眠");
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(60000);
                    Log.WriteLog("执行休眠结束");
                    response = SetWaitSend(request, shopId, type);
                    return response;
                }
            }
            return response;
        }
    }
}
