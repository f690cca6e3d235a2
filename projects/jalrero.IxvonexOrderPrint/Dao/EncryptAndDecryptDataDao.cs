/*
 * Decrypts masked receiver details on orders through the Ixvonex API and looks up order ids.
 * GetOrderListDecryptData groups orders by shop and runs GetBatchDecryptData per group under a
 * progress bar, optionally dropping orders still masked; GetBatchDecryptData calls
 * RepeatCallInterface for each masked order, which tries the API up to three times, and writes the
 * decrypted name, phones and street into the order in place. GetOrderCode pages through order ids
 * matching a receiver name or mobile, and GetMergeOrder sends order ids with their base codes to
 * the merge API and returns its details.
 */
using DalreTro.Request;
using DalreTro.Response;
using Ixvonex.Api;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using System.Threading;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace jalrero.IxvonexOrderPrint.Dao
{
    /// <summary>
    /// 加解密数据接口
    /// </summary>
    public class EncryptAndDecryptDataDao : CommonBaseDao, IEncryptAndDecryptDataDao
    {
        /// <summary>
        /// 解密一条订单信息
        /// </summary>
        /// <param name="order">解密对象</param>
        /// <param name="erroMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg)
        {
            // One order goes through the batch path; it is updated in place, so the caller sees
            // the decrypted fields on the same object.
            List<Bill_order> orderList = new List<Bill_order>() { order };
            return GetBatchDecryptData(orderList, ref erroMsg);
        }
        /// <summary>
        /// 得到列表信息解密数据
        /// </summary>
        /// <param name="orderlist">订单列表数据</param>
        /// <param name="isFilter">是否过滤出未解密的数据</param>
        /// <returns>返回解密好的数据列表</returns>
        public IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist, bool isFilter)
        {
            bool IsError = false;
            // IsError is captured by the lambda and set only when filtering removes at least one
            // order.
            ExcuteUseProgessBar.Excute("数据解密", obj =>
                {
                    IList<Bill_order> noDecrytOrderList = new List<Bill_order>();
                    // Orders are grouped by shop because GetBatchDecryptData uses the first
                    // order's shop for every call in a list; orders from shops 3, 5, 3 give groups
                    // 3:[first, third] and 5:[second].
                    Dictionary<int, IList<Bill_order>> decrytOrderList = new Dictionary<int, IList<Bill_order>>();
                    foreach (Bill_order item in orderlist)
                    {
                        if (!decrytOrderList.ContainsKey(item.Shopid))
                        {
                            decrytOrderList[item.Shopid] = new List<Bill_order>();
                        }
                        decrytOrderList[item.Shopid].Add(item);
                    }
                    foreach (KeyValuePair<int, IList<Bill_order>> kvp in decrytOrderList)
                    {
                        string erroMsg = string.Empty;
                        if (!GetBatchDecryptData(kvp.Value, ref erroMsg))
                        {
                            Log.WriteLog("解密失败!" + erroMsg);
                        }
                        // Per-order success is read from IsDecrypt, so orders left masked are
                        // collected here.
                        foreach (var item in kvp.Value)
                        {
                            if (!item.IsDecrypt)
                            {
                                // Skips an order object already collected, so the same order
                                // listed twice is removed once.
                                if (!noDecrytOrderList.Contains(item))
                                {
                                    noDecrytOrderList.Add(item);
                                }
                            }
                        }
                    }
                    if (isFilter)
                    {
                        foreach (var item in noDecrytOrderList)
                        {
                            // Removes from the caller's own list, so the collection passed in is
                            // changed as well as returned.
                            orderlist.Remove(item);
                        }
                        if (noDecrytOrderList.Count > 0)
                        {
                            IsError = true;
                        }
                    }
                    return true;
                },
                    orderlist
            );
            if (IsError)
            {
                // The notice appears only when filtering dropped orders.
                XtraMessageBox.Show("部分订单数据解密失败,本次打印将会过滤这部分订单!", "提示");
            }
            return orderlist;
        }

        /// <summary>
        /// 批量订单解密数据
        /// </summary>
        /// <param name="orderList">订单集合</param>
        /// <param name="erroMsg">错误消息(返回)</param>
        /// <returns></returns>
        public bool GetBatchDecryptData(IList<Bill_order> orderList, ref string erroMsg)
        {
            // result stays true on every path except an empty list; the outcome per order is in
            // IsDecrypt, and erroMsg keeps the last error seen.
            erroMsg = string.Empty;
            bool result = true;
            try
            {
                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }
                // Every call in this list is made for the first order's shop.
                int shopId = orderList[0].Shopid;
                foreach (Bill_order order in orderList)
                {
                    //CAID为空,或者全部都不包含"*"时,视为已解密
                    if (!(string.IsNullOrEmpty(order.CAID) || (!order.Receivername.Contains("*") && !order.Receivermobile.Contains("*")
                        && !order.Receiverphone.Contains("*") && !order.Receiverstreetaddress.Contains("*"))))
                    {
                        // Set to false first, so every skipped path below leaves the order marked
                        // undecrypted.
                        order.IsDecrypt = false;
                        ixvonexTradeLogisticsRecevierDecryptRequest request = new ixvonexTradeLogisticsRecevierDecryptRequest();
                        request.orderId = order.Ordercode;
                        request.caid = order.CAID;
                        ixvonexTradeLogisticsRecevierDecryptResponse response = RepeatCallInterface(request, shopId);
                        if (response == null || response.Responses == null ||
                            response.Status.Code != "200" || response.Responses.Count == 0
                            || response.Responses[0].Result == null)
                        {
                            erroMsg = "解密信息调用接口报错";
                            if (response != null)
                            {
                                Log.WriteLog("解密失败!" + response.Body);
                            }
                            // The order stays masked and the next order is still tried.
                            continue;
                        }
                        RecevierDecryptResult result1 = response.Responses[0].Result.result;
                        if (result1 != null)
                        {
                            //当日解密次数用完
                            if (result1.remainInvokeCount == 0)
                            {
                                erroMsg = "当日解密次数已用完";
                                // The order stays masked; later orders are still sent and will set
                                // the same message if the count is still zero.
                                continue;
                            }
                            // 解密成功写入订单对象
                            order.IsDecrypt = true;
                            order.Receivername = result1.detail.contactPerson; //获取买家姓名
                            // Each phone field falls back to the other, so when only a mobile
                            // comes back both fields hold that mobile.
                            order.Receiverphone = string.IsNullOrEmpty(result1.detail.telephone)
                                ? result1.detail.mobile
                                : result1.detail.telephone; // 获取买家电话 
                            order.Receivermobile = string.IsNullOrEmpty(result1.detail.mobile)
                                ? result1.detail.telephone
                                : result1.detail.mobile; // 获取买家手机 
                            // The town is prefixed to the address to form the street line.
                            order.Receiverstreetaddress = result1.detail.town + result1.detail.address; // 获取买家街道
                        }
                    }
                    else
                    {
                        order.IsDecrypt = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop; orders not yet reached keep the IsDecrypt value
                // they had, and result is still true.
                Log.WriteLog("批量获取解密信息报错，" + ex);
            }
            return result;
        }

        /// <summary>
        /// 重复尝试多次调用接口
        /// </summary>
        /// <param name="request">接口解密参数</param>
        /// <param name="shopId">店铺Id</param>
        /// <returns>返回的参数</returns>
        public ixvonexTradeLogisticsRecevierDecryptResponse RepeatCallInterface(ixvonexTradeLogisticsRecevierDecryptRequest request, int shopId)
        {
            // Returns the last attempt's response, which after three failed tries may be null or a
            // failed status.
            ixvonexTradeLogisticsRecevierDecryptResponse result = new ixvonexTradeLogisticsRecevierDecryptResponse();
            for (int i = 0; i < 3; i++)
            {
                // Lets the UI process pending messages between attempts.
                System.Windows.Forms.Application.DoEvents();
                result = ToolServer.Ixvonex.Order.ixvonexTradeLogisticsRecevierDecrypt(request, shopId);
                if (result != null)
                {
                    // Success means status 200 with at least one response; a short pause follows
                    // and no more attempts are made.
                    if (result.Responses != null && result.Status.Code == "200" && result.Responses.Count > 0)
                    {
                        System.Threading.Thread.Sleep(50);
                        break;
                    }
                    else
                    {
                        Log.WriteLog("解密信息错误，返回结果：" + result.Body);
                    }
                }
                // A failed attempt waits 100 ms, so three failures add about 300 ms of waiting on
                // top of the calls.
                System.Threading.Thread.Sleep(100);
            }
            return result;
        }

        /// <summary>
        /// 查询订单号
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="type">查询类型(name/mobilephone)</param>
        /// <param name="text">查询类型所需值</param>
        /// <returns></returns>
        public string GetOrderCode(int shopId, string type, string text)
        {
            string orderTradeIds = string.Empty;
            try
            {
                ixvonexTradeSoldOrderIdGetListRequest newOrderIdRe = new ixvonexTradeSoldOrderIdGetListRequest();
                newOrderIdRe.pageIndex = 1;
                // Pages hold at most 30 ids; a page shorter than 30 ends the loop below.
                newOrderIdRe.pageSize = 30;//最大为30

                if (type == "name")
                {
                    newOrderIdRe.name = text;
                }
                else if (type == "mobilephone")
                {
                    newOrderIdRe.mobilePhone = text;
                }
                ixvonexTradeSoldOrderIdGetListResponse rp = ToolServer.Ixvonex.Order.ixvonexTradeSoldOrderIdGetList(newOrderIdRe, shopId);

                while (true)
                {
                    if (rp != null && rp.Responses != null && rp.Status.Code == "200" && rp.Responses.Count > 0
                        && rp.Responses[0].Result != null && rp.Responses[0].Result.result != null)
                    {
                        SoldOrderIdResult result = rp.Responses[0].Result.result;
                        foreach (string item in result.resultList)
                        {
                            // Ids are quoted and joined with commas: ids A and B give "'A','B',"
                            // which the trim at return turns into "'A','B'".
                            orderTradeIds += ("'" + item + "',");
                        }
                        // A full page of 30 asks for the next page, so 60 matching ids take three
                        // requests, the last returning fewer than 30.
                        if (result.resultList.Length < 30)
                        {
                            break;
                        }
                        else
                        {
                            newOrderIdRe.pageIndex++;
                            rp = ToolServer.Ixvonex.Order.ixvonexTradeSoldOrderIdGetList(newOrderIdRe, shopId);
                        }
                    }
                    else
                    {
                        if (rp != null)
                        {
                            Log.WriteLog("查询订单号接口调用失败!" + rp.Body);
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("根据收件人信息查询订单号报错!" + ex.Message);
            }
            // Returns an empty string when nothing matches or the first call fails; an exception
            // during paging keeps the ids gathered so far.
            return orderTradeIds.Trim(',');
        }

        /// <summary>
        /// Sends one item per order with its base code and order code; any failure, including a
        /// null order list, is logged and an empty list is returned.
        /// </summary>
        public List<SoldOrderIdMergeDetail> GetMergeOrder(IList<Bill_order> listOrder, int shopId)
        {
            List<SoldOrderIdMergeDetail> result = new List<SoldOrderIdMergeDetail>();
            try
            {
                List<MergeItems> items = new List<MergeItems>();
                foreach (Bill_order order in listOrder)
                {
                    items.Add(new MergeItems { caidBase = order.BaseCode, orderId = order.Ordercode });
                }
                ixvonexTradeSoldOrderIdMergeRequest info = new ixvonexTradeSoldOrderIdMergeRequest();
                info.items = items;
                ixvonexTradeSoldOrderIdMergeResponse rp = ToolServer.Ixvonex.Order.ixvonexTradeSoldOrderIdMerge(info, shopId);
                if (rp == null || rp.Responses == null || rp.Status.Code != "200" || rp.Responses.Count == 0
                    || rp.Responses[0].Result == null || rp.Responses[0].Result.result == null || rp.Responses[0].Result.result.Count == 0)
                {
                    if (rp != null)
                    {
                        Log.WriteLog("合并调用接口报错!" + rp.Body);
                    }
                }
                else
                {
                    // Only a 200 status with a non-empty result list replaces the empty default.
                    result = rp.Responses[0].Result.result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取合并订单报错，" + ex);
            }
            return result;
        }
    }
}
