/*
 * Runs before printing to replace masked receiver data on orders with decrypted values from each
 * sales platform's decryption service, and to drop orders that could not be decrypted. Each
 * GetOrderListDecryptData* entry point runs its work inside ExcuteUseProgessBar.Excute. It groups
 * orders by Shopid where the service call takes one shop. It then calls a helper that writes the
 * receiver name, phone/mobile and street address straight onto the Bill_orders objects and sets
 * IsDecrypt. Failed orders are removed from the caller's list in place, the same list instance is
 * returned, and one warning box is shown. Helpers report problems through a bool and a ref
 * message, and the entry points only log these.
 */
using Jalrero.OrderCommon.BLL;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.ApiBLL;
using Jalrero.OrderCommon.LogisticsTmp.BLL;
using Jalrero.OrderCommon.LogisticsTmp.BLLFactory;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using RenrafenDataUtil;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common.DAL;
using Newtonsoft.Json;
using Jalrero.OrderCommon.CloudPrint.BLL;
using Renrafen.ToolBox.Common.Entities;
using Renrafen.ToolBox.Common.BLLFactory;

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    /// <summary>
    /// 物流分单打印
    /// </summary>
    public partial class LogisticsSplitSinglePrintView : DevExpress.XtraEditors.XtraForm
    {
        #region 解密

        #region 淘工厂 C2M解密
        /// <summary>
        ///  淘工厂 C2M解密
        /// </summary>
        /// <param name="orderlist"></param>
        /// <returns></returns>
        private List<Bill_orders> GetOrderListDecryptDataForC2M(List<Bill_orders> orderlist)
        {
            // Set inside the delegate and read after Excute returns, to decide whether the warning
            // box is shown.
            bool IsError = false;
            ExcuteUseProgessBar.Excute("数据解密", delegate (object[] obj)
            {
                // Failed orders are collected first and removed after the loop, because removing
                // from orderlist while enumerating it would throw InvalidOperationException.
                IList<Bill_orders> removelist = new List<Bill_orders>();
                foreach (Bill_orders order in orderlist)
                {
                    // A foreach iteration variable can't be passed by ref, so it is copied. Both
                    // refer to the same Bill_orders object, so fields written by the helper land
                    // on the order in orderlist.
                    Bill_orders tempord = order;
                    // Only orders carrying a CAID are sent for decryption. Orders without one stay
                    // in the list with their current receiver fields.
                    if (!string.IsNullOrEmpty(tempord.CAID))
                    {
                        string msg = string.Empty;
                        if (!GetOrderListDecrypt(ref tempord, ref msg))
                        {
                            IsError = true;
                            removelist.Add(order);
                            Log.WriteLog("淘工厂解密失败!" + msg);
                        }
                    }
                }
                foreach (Bill_orders remord in removelist)
                {
                    orderlist.Remove(remord);
                }
                if (removelist.Count > 0)
                {
                    IsError = true;
                }
                // The delegate reports true even when orders were dropped. Failure reaches the
                // caller only through IsError and the shortened list.
                return true;
            }, new object[] { orderlist });
            // Shown once per call, no matter how many orders were filtered out.
            if (IsError)
            {
                XtraMessageBox.Show("部分订单数据解密失败,本次打印将会过滤这部分订单!", "提示");
            }
            return orderlist;
        }

        /// <summary>
        /// Decrypts one order by sending its CAID and Ordercode to
        /// ToolServer.C2M.Order.AscpTradeSellerViewDecyrptRecevier for the order's shop. Returns
        /// false for a null response, a status code other than "200", an empty Responses list,
        /// missing decrypt info, a used-up daily count, or an exception. Only the success path
        /// overwrites the receiver fields.
        /// </summary>
        private bool GetOrderListDecrypt(ref Bill_orders order, ref string ErrorMsg)
        {
            bool IsSuccess = false;
            try
            {
                ErrorMsg = string.Empty;
                DalreTro.Request.C2M.ixvonexAscpTradeSellerViewDecyrptRecevierRequest request = new DalreTro.Request.C2M.ixvonexAscpTradeSellerViewDecyrptRecevierRequest();
                request.caid = order.CAID;
                request.orderId = order.Ordercode;
                var response = ToolServer.C2M.Order.AscpTradeSellerViewDecyrptRecevier(request, order.Shopid);
                // A null response returns false with ErrorMsg left empty. Only a returned response
                // supplies Status.Message as the error text.
                if (response == null || response.Responses == null || response.Status.Code != "200" || response.Responses.Count == 0)
                {
                    if (response != null)
                    {
                        ErrorMsg = response.Status.Message;
                    }
                    return false;
                }
                // Only the first entry of Responses is read, because the request carries a single
                // order.
                var ascpReceiverDecryptInfo = response.Responses[0].Result.ascpReceiverDecryptInfo;
                // When the result holds no decrypt info, the method returns false without setting
                // an error message.
                if (ascpReceiverDecryptInfo != null)
                {
                    // Success is set only when the daily quota still allows a decrypt and the
                    // receiver fields are written.
                    if (ascpReceiverDecryptInfo.remainInvokeDayCount == 0)
                    {
                        ErrorMsg = "当日解密次数已用完";
                    }
                    else
                    {
                        IsSuccess = true;
                        order.Receivername = ascpReceiverDecryptInfo.AscpTradeContact.name;
                        // Both phone fields take mobile when it is present and fall back to phone
                        // otherwise. For example, an empty mobile with phone "x" puts "x" into
                        // Receiverphone and Receivermobile.
                        order.Receiverphone = string.IsNullOrEmpty(ascpReceiverDecryptInfo.AscpTradeContact.mobile) ? ascpReceiverDecryptInfo.AscpTradeContact.phone : ascpReceiverDecryptInfo.AscpTradeContact.mobile;
                        order.Receivermobile = string.IsNullOrEmpty(ascpReceiverDecryptInfo.AscpTradeContact.mobile) ? ascpReceiverDecryptInfo.AscpTradeContact.phone : ascpReceiverDecryptInfo.AscpTradeContact.mobile;
                        order.Receiverstreetaddress = ascpReceiverDecryptInfo.AscpTradeContact.address;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. IsSuccess stays false, and ErrorMsg keeps whatever
                // was set before the throw.
                Log.WriteLog("收件人信息解密报错，原因：" + ex);
            }
            return IsSuccess;
        }

        #endregion

        #region 淘宝解密
        /// <summary>
        /// 淘宝解密
        /// </summary>
        /// <param name="orderlist"></param>
        private List<Bill_orders> GetOrderListDecryptData(List<Bill_orders> orderlist)
        {
            // Same filtering flow as the CAID variant, except orders are sent per shop in pages of
            // 20. Whether an order is dropped is judged by its IsDecrypt flag, not by the page
            // call's result.
            bool IsError = false;
            ExcuteUseProgessBar.Excute("数据解密", delegate (object[] obj)
            {
                IList<Bill_orders> removelist = new List<Bill_orders>();
                // Grouped because each decrypt request is made with a single shop id, taken from
                // the orders in the page.
                Dictionary<int, IList<Bill_orders>> dicList = new Dictionary<int, IList<Bill_orders>>();//按店铺进行分组
                foreach (Bill_orders order in orderlist)
                {
                    if (!dicList.ContainsKey(order.Shopid))
                    {
                        dicList[order.Shopid] = new List<Bill_orders>();
                    }
                    dicList[order.Shopid].Add(order);
                }
                foreach (KeyValuePair<int, IList<Bill_orders>> item in dicList)
                {
                    //解密一次传20
                    IList<IList<Bill_orders>> orderPage = this.GetBlockList(item.Value, 20);
                    // Each page produced by GetBlockList becomes one decrypt request.
                    foreach (IList<Bill_orders> order in orderPage)
                    {
                        IList<Bill_orders> tempord = order;
                        string msg = string.Empty;
                        // A failed page call is only logged. The orders in it are still judged one
                        // by one below, so any order that did get data is kept.
                        if (!GetOrderListDecrypt(ref tempord, ref msg))
                        {
                            IsError = true;
                            Log.WriteLog("淘宝解密失败!" + msg);
                        }
                        // Orders without an OAID arrive with IsDecrypt true. Orders with one are
                        // true only if a matching receiver came back.
                        foreach (Bill_orders ord in tempord)
                        {
                            if (!ord.IsDecrypt)
                            {
                                // The Contains check keeps removelist free of repeats. List.Remove
                                // deletes only the first occurrence of each entry.
                                if (!removelist.Contains(ord))
                                {
                                    removelist.Add(ord);
                                }
                            }
                        }
                    }
                }
                foreach (Bill_orders remord in removelist)
                {
                    orderlist.Remove(remord);
                }
                if (removelist.Count > 0)
                {
                    IsError = true;
                }
                return true;
            }, new object[] { orderlist });
            if (IsError)
            {
                XtraMessageBox.Show("部分订单数据解密失败,本次打印将会过滤这部分订单!", "提示");
            }
            return orderlist;
        }

        /// <summary>
        /// Builds one query list for a page, with OAIDs de-duplicated and Tid set to the order
        /// code. It calls ToolServer.Taobao.Trade.TopOaidDecrypt and copies each returned receiver
        /// onto every order in the page with the same OAID. The result is true as soon as any
        /// receiver comes back. Orders whose OAID got no receiver keep IsDecrypt false, and the
        /// caller drops them.
        /// </summary>
        private bool GetOrderListDecrypt(ref IList<Bill_orders> order, ref string ErrorMsg)
        {
            bool IsSuccess = false;
            int shopid = 0;
            ErrorMsg = string.Empty;
            Top.Api.Request.TopOaidDecryptRequest request = new Top.Api.Request.TopOaidDecryptRequest();
            List<Top.Api.Request.TopOaidDecryptRequest.ReceiverQueryDomain> list = new List<Top.Api.Request.TopOaidDecryptRequest.ReceiverQueryDomain>();
            foreach (Bill_orders item in order)
            {
                if (!string.IsNullOrEmpty(item.OAID))
                {
                    // Two orders with the same OAID produce one query, carrying the first order's
                    // Tid. The response loop below then fills both orders.
                    if (list.Find((Top.Api.Request.TopOaidDecryptRequest.ReceiverQueryDomain a) => { return a.Oaid == item.OAID; }) == null)
                    {
                        list.Add(new Top.Api.Request.TopOaidDecryptRequest.ReceiverQueryDomain() { Oaid = item.OAID, Tid = item.Ordercode, Scene = "1006" });
                    }
                    // Reset to false here, so only a matching receiver in this response can mark
                    // the order decrypted.
                    item.IsDecrypt = false;
                }
                else//没有OAID则说明不需要解密
                {
                    item.IsDecrypt = true;
                }
                // Ends as the last order's shop. This is correct for the page because the caller
                // groups orders by Shopid before paging.
                shopid = item.Shopid;
            }
            request.QueryList_ = list;
            // A page with no OAIDs needs no call and counts as success. All its orders were
            // already marked decrypted above.
            if (list.Count <= 0)
            {
                return true;
            }
            var response = ToolServer.Taobao.Trade.TopOaidDecrypt(request, shopid);
            if (response != null && !response.IsError && response.ReceiverList != null && response.ReceiverList.Count > 0)
            {
                IsSuccess = true;
                foreach (var receiver in response.ReceiverList)
                {
                    foreach (var orderDecrypt in order)
                    {
                        if (!string.IsNullOrEmpty(orderDecrypt.OAID) && orderDecrypt.OAID == receiver.Oaid)
                        {
                            orderDecrypt.IsDecrypt = true;
                            orderDecrypt.Receivername = receiver.Name;
                            orderDecrypt.Receiverphone = receiver.Phone;
                            orderDecrypt.Receivermobile = receiver.Mobile;
                            // The street address is built from Town followed by AddressDetail.
                            orderDecrypt.Receiverstreetaddress = receiver.Town + receiver.AddressDetail;
                        }
                    }
                }
            }
            else if (response != null)
            {
                Log.WriteLog(response.SubErrMsg);
                // When SubErrMsg contains the quota text, it is replaced by a fixed message that
                // tells the merchant to request more quota with the main account. Any other
                // SubErrMsg is passed through unchanged.
                if (response.SubErrMsg != null && response.SubErrMsg.Contains("解密超过额度"))
                {
                    ErrorMsg = "解密超过额度，请商家用主账号登录申请提额：https://myseller.taobao.com/home.htm/merchant-intimity-console";
                }
                else
                {
                    ErrorMsg = response.SubErrMsg;
                }
            }
            return IsSuccess;
        }


        #endregion

        #region 快手解密
        /// <summary>
        /// 快手解密
        /// </summary>
        /// <param name="orderlist"></param>
        /// <returns></returns>
        public List<Bill_orders> GetOrderListDecryptDataForKS(List<Bill_orders> orderlist)
        {
            // Same filtering flow as the other platforms. Each shop's orders go to
            // GetBatchDecryptDataList in one call, which splits them into requests itself.
            bool isError = false;
            ExcuteUseProgessBar.Excute("数据解密", delegate (object[] obj)
            {
                IList<Bill_orders> removelist = new List<Bill_orders>();
                Dictionary<int, IList<Bill_orders>> dicList = new Dictionary<int, IList<Bill_orders>>();//按店铺进行分组
                foreach (Bill_orders order in orderlist)
                {
                    if (!dicList.ContainsKey(order.Shopid))
                    {
                        dicList[order.Shopid] = new List<Bill_orders>();
                    }
                    dicList[order.Shopid].Add(order);
                }
                foreach (KeyValuePair<int, IList<Bill_orders>> item in dicList)
                {
                    string msg = string.Empty;
                    // The call's result is only logged. Orders are dropped below solely by their
                    // IsDecrypt flag.
                    if (!GetBatchDecryptDataList(item.Value, ref msg))
                    {
                        Log.WriteLog("解密失败!" + msg);
                    }

                    foreach (Bill_orders order in item.Value)
                    {
                        if (!order.IsDecrypt)
                        {
                            if (!removelist.Contains(order))
                            {
                                removelist.Add(order);
                            }
                        }
                    }
                }
                foreach (Bill_orders remord in removelist)
                {
                    orderlist.Remove(remord);
                }
                if (removelist.Count > 0)
                {
                    isError = true;
                }
                return true;
            }, new object[] { orderlist });
            if (isError)
            {
                XtraMessageBox.Show("部分订单数据解密失败,本次打印将会过滤这部分订单!", "提示");
            }
            return orderlist;
        }

        /// <summary>
        /// Queues three entries per order needing decryption: name, phone and address ciphertexts,
        /// each tagged with the order code. It flushes them to DecryptData every 99 entries and
        /// after the last order. isSucess is overwritten by each flush, so the return value
        /// reflects the last batch sent. An exception, such as a null Receivername reaching
        /// Contains, is logged, and the remaining orders are not visited.
        /// </summary>
        public bool GetBatchDecryptDataList(IList<Bill_orders> orderList, ref string errorMsg)
        {
            errorMsg = string.Empty;
            bool isSucess = true;
            try
            {
                // Returns false for an empty list, which the caller only logs.
                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }
                // One shop id serves the whole list, which holds because the caller groups orders
                // by Shopid.
                int shopId = orderList[0].Shopid;
                int index = 0;
                List<KSSDK.Request.DecryptBaseMetaInfo> decryptBaseMetaList = new List<KSSDK.Request.DecryptBaseMetaInfo>();
                foreach (var orderDecrypt in orderList)
                {
                    index += 1;
                    // Decryption is attempted only when a displayed receiver field contains '*'
                    // and at least one encrypted field is present. For example, Receivername "Z**"
                    // with EncryptReceiverName set queues three entries. Unmasked fields mark the
                    // order decrypted without a call.
                    if (orderDecrypt.Receivername.Contains("*") || orderDecrypt.Receivermobile.Contains("*") || orderDecrypt.Receiverstreetaddress.Contains("*"))
                    {
                        // All three entries are queued even if only one ciphertext is present. An
                        // empty ciphertext may then match another empty one in DecryptData.
                        if (!string.IsNullOrEmpty(orderDecrypt.EncryptReceiverName) || !string.IsNullOrEmpty(orderDecrypt.EncryptReceiverPhone) || !string.IsNullOrEmpty(orderDecrypt.EncryptReceiverAddress))
                        {
                            orderDecrypt.IsDecrypt = false;
                            KSSDK.Request.DecryptBaseMetaInfo decryptBaseMeta = new KSSDK.Request.DecryptBaseMetaInfo();
                            decryptBaseMeta.bizId = orderDecrypt.Ordercode;
                            decryptBaseMeta.encryptedData = orderDecrypt.EncryptReceiverName;
                            decryptBaseMetaList.Add(decryptBaseMeta);

                            decryptBaseMeta = new KSSDK.Request.DecryptBaseMetaInfo();
                            decryptBaseMeta.bizId = orderDecrypt.Ordercode;
                            decryptBaseMeta.encryptedData = orderDecrypt.EncryptReceiverPhone;
                            decryptBaseMetaList.Add(decryptBaseMeta);

                            decryptBaseMeta = new KSSDK.Request.DecryptBaseMetaInfo();
                            decryptBaseMeta.bizId = orderDecrypt.Ordercode;
                            decryptBaseMeta.encryptedData = orderDecrypt.EncryptReceiverAddress;
                            decryptBaseMetaList.Add(decryptBaseMeta);
                        }
                        else
                        {
                            orderDecrypt.IsDecrypt = true;
                        }
                    }
                    else
                    {
                        orderDecrypt.IsDecrypt = true;
                    }
                    //每99条解密一次
                    if (decryptBaseMetaList.Count == 99)
                    {
                        // The whole orderList is passed each time. Because matching is done by
                        // ciphertext, orders from earlier batches normally find nothing in a later
                        // response.
                        isSucess = DecryptData(decryptBaseMetaList, shopId, ref orderList, ref errorMsg);
                        decryptBaseMetaList = new List<KSSDK.Request.DecryptBaseMetaInfo>();
                    }
                    // index equals Count only on the last order, so any leftover entries are sent
                    // once the loop reaches its end.
                    if (index == orderList.Count && decryptBaseMetaList.Count > 0)
                    {
                        isSucess = DecryptData(decryptBaseMetaList, shopId, ref orderList, ref errorMsg);
                        decryptBaseMetaList = new List<KSSDK.Request.DecryptBaseMetaInfo>();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("批量获取解密信息报错，" + ex.Message);
            }
            return isSucess;
        }

        /// <summary>
        /// Sends one batch through ToolServer.KS.Order.OpenOrderDecryptBatch. It matches results
        /// back to orders by comparing each result's encryptedData with the order's stored
        /// ciphertext, not by bizId. Any errorCode other than "1" counts as a failure.
        /// </summary>
        public bool DecryptData(List<KSSDK.Request.DecryptBaseMetaInfo> decryptBaseMetaList, int shopId, ref IList<Bill_orders> orderList, ref string errorMsg)
        {
            bool isSucess = true;
            KSSDK.Request.OpenOrderDecryptBatchRequest request = new KSSDK.Request.OpenOrderDecryptBatchRequest()
            {
                batchDecryptList = decryptBaseMetaList
            };
            var response = ToolServer.KS.Order.OpenOrderDecryptBatch(request, shopId);
            // An empty or missing result returns false without touching any order. Queued orders
            // keep IsDecrypt false, so the caller drops them.
            if (response == null || response.batchDecryptResultList == null || response.batchDecryptResultList.Count == 0)
            {
                errorMsg = "解密信息调用接口报错";
                if (response != null)
                {
                    Log.WriteLog(errorMsg + response.error_msg);
                }
                else
                {
                    Log.WriteLog(errorMsg);
                }
                return false;
            }
            List<KSSDK.Response.DecryptResultMetaInfo> cipherInfos = response.batchDecryptResultList;
            foreach (var orderDecrypt in orderList)
            {

                //收件人
                var decryptinfo = cipherInfos.Find(d => { return d.encryptedData == orderDecrypt.EncryptReceiverName; });
                if (decryptinfo != null)
                {
                    // A failed name or phone entry returns at once. Orders later in the list are
                    // not processed for this batch and keep their current IsDecrypt value.
                    if (decryptinfo.errorCode != "1")
                    {
                        isSucess = false;
                        if (string.IsNullOrEmpty(errorMsg))
                        {
                            errorMsg = "订单编号：";
                        }
                        errorMsg = errorMsg + decryptinfo.bizId + ",";
                        Log.WriteLog("订单编号：" + decryptinfo.bizId + ",姓名解密失败：" + decryptinfo.errorMsg);
                        return isSucess;
                    }
                    else
                    {
                        // One matched field is enough to mark the order decrypted. A field whose
                        // ciphertext isn't in the results keeps its current, possibly masked,
                        // value.
                        orderDecrypt.IsDecrypt = true;
                        orderDecrypt.Receivername = decryptinfo.decryptedData;
                    }
                }
                //电话
                decryptinfo = cipherInfos.Find(d => { return d.encryptedData == orderDecrypt.EncryptReceiverPhone; });
                if (decryptinfo != null)
                {
                    if (decryptinfo.errorCode != "1")
                    {
                        isSucess = false;
                        if (string.IsNullOrEmpty(errorMsg))
                        {
                            errorMsg = "订单编号：";
                        }
                        errorMsg = errorMsg + decryptinfo.bizId + ",";
                        Log.WriteLog("订单编号：" + decryptinfo.bizId + ",电话解密失败：" + decryptinfo.errorMsg);
                        return isSucess;
                    }
                    else
                    {
                        orderDecrypt.IsDecrypt = true;
                        // The decrypted phone is written to Receivermobile only. Receiverphone is
                        // left as it was.
                        orderDecrypt.Receivermobile = decryptinfo.decryptedData;
                    }
                }
                //地址
                decryptinfo = cipherInfos.Find(d => { return d.encryptedData == orderDecrypt.EncryptReceiverAddress; });
                if (decryptinfo != null)
                {
                    // Unlike name and phone, an address failure clears IsDecrypt and carries on
                    // with the next order, so that order is dropped by the caller.
                    if (decryptinfo.errorCode != "1")
                    {
                        isSucess = false;
                        if (string.IsNullOrEmpty(errorMsg))
                        {
                            errorMsg = "订单编号：";
                        }
                        errorMsg = errorMsg + decryptinfo.bizId + ",";
                        orderDecrypt.IsDecrypt = false;
                        Log.WriteLog("订单编号：" + decryptinfo.bizId + ",地址解密失败：" + decryptinfo.errorMsg);
                    }
                    else
                    {
                        orderDecrypt.IsDecrypt = true;
                        orderDecrypt.Receiverstreetaddress = decryptinfo.decryptedData;
                    }
                }
            }

            return isSucess;
        }
        #endregion

        #region 抖音解密
        /// <summary>
        /// 抖音解密
        /// </summary>
        /// <param name="orderlist"></param>
        /// <returns></returns>
        public List<Bill_orders> GetOrderListDecryptDataForDY(List<Bill_orders> orderlist)
        {
            // Same filtering flow as the other platforms. Each shop's orders are sent through
            // GetBatchDecryptDataForDY once per receiver field.
            bool IsError = false;
            ExcuteUseProgessBar.Excute("数据解密", delegate (object[] obj)
            {
                IList<Bill_orders> removelist = new List<Bill_orders>();
                Dictionary<int, IList<Bill_orders>> dicList = new Dictionary<int, IList<Bill_orders>>();//按店铺进行分组
                foreach (Bill_orders order in orderlist)
                {
                    if (!dicList.ContainsKey(order.Shopid))
                    {
                        dicList[order.Shopid] = new List<Bill_orders>();
                    }
                    dicList[order.Shopid].Add(order);
                }
                foreach (KeyValuePair<int, IList<Bill_orders>> item in dicList)
                {
                    string msg = string.Empty;
                    // Decrypts in three passes: name, then phone, then address. Every pass runs,
                    // and an order that fails any pass is dropped.
                    List<Bill_orders> failList = new List<Bill_orders>();
                    foreach (string type in new string[] { "name", "phone", "address" })
                    {
                        if (!GetBatchDecryptDataForDY(item.Value, type, ref msg))
                        {
                            Log.WriteLog("解密失败!" + msg);
                        }
                        // The next pass resets IsDecrypt to false and may set it true again, so
                        // the orders that failed this pass are recorded now. For example, an order
                        // that succeeds on name, fails on phone and succeeds on address lands here
                        // after the phone pass.
                        failList.AddRange(item.Value.Where(o => !o.IsDecrypt));
                    }
                    // Re-marks every order that failed in any pass, so the removal loop below
                    // drops it even if a later pass set IsDecrypt true. Repeats in failList do no
                    // harm.
                    foreach (Bill_orders failOrder in failList)
                    {
                        failOrder.IsDecrypt = false;
                    }

                    foreach (Bill_orders order in item.Value)
                    {
                        if (!order.IsDecrypt)
                        {
                            if (!removelist.Contains(order))
                            {
                                removelist.Add(order);
                            }
                        }
                    }
                }
                foreach (Bill_orders remord in removelist)
                {
                    orderlist.Remove(remord);
                }
                if (removelist.Count > 0)
                {
                    IsError = true;
                }
                return true;
            }, new object[] { orderlist });
            if (IsError)
            {
                XtraMessageBox.Show("部分订单数据解密失败,本次打印将会过滤这部分订单!", "提示");
            }
            return orderlist;
        }
        /// <summary>
        /// Decrypts one receiver field, chosen by type, for a single shop's orders. It sends up to
        /// 50 orders per ToolServer.MELLEDOR.Order.OrderBatchDecrypt request, with auth_id set to
        /// the order code. Each order is marked decrypted only when its entry in the response has
        /// err_no 0. A type outside the three handled values leaves cipher_text unset.
        /// </summary>
        public bool GetBatchDecryptDataForDY(IList<Bill_orders> orderList, string type, ref string erroMsg)
        {
            erroMsg = string.Empty;
            bool isSucess = true;
            try
            {
                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }
                int shopId = orderList[0].Shopid;
                int index = 0;
                List<JALDATRO.Request.CipherInfoByDecrypt> cipherInfos = new List<JALDATRO.Request.CipherInfoByDecrypt>();
                foreach (var orderDecrypt in orderList)
                {
                    index += 1;
                    // An order gets an entry if any encrypted field is present, even if the field
                    // for this type is empty. Orders with none are marked decrypted and sent
                    // nothing.
                    if (!string.IsNullOrEmpty(orderDecrypt.EncryptReceiverName) || !string.IsNullOrEmpty(orderDecrypt.EncryptReceiverPhone) || !string.IsNullOrEmpty(orderDecrypt.EncryptReceiverAddress))
                    {
                        orderDecrypt.IsDecrypt = false;
                        JALDATRO.Request.CipherInfoByDecrypt cipherInfo = new JALDATRO.Request.CipherInfoByDecrypt();
                        cipherInfo.auth_id = orderDecrypt.Ordercode;
                        switch (type)
                        {
                            case "name":
                                cipherInfo.cipher_text = orderDecrypt.EncryptReceiverName;
                                break;
                            case "phone":
                                cipherInfo.cipher_text = orderDecrypt.EncryptReceiverPhone;
                                break;
                            case "address":
                                cipherInfo.cipher_text = orderDecrypt.EncryptReceiverAddress;
                                break;
                        }
                        cipherInfos.Add(cipherInfo);
                    }
                    else
                    {
                        orderDecrypt.IsDecrypt = true;
                    }
                    // index counts every order, including those needing no decryption. A request
                    // therefore holds at most 50 entries, and may hold fewer. The last order
                    // always triggers a final send.
                    if (index % 50 == 0 || index == orderList.Count)
                    {
                        if (cipherInfos.Count > 0)
                        {
                            JALDATRO.Request.OrderBatchDecryptRequest request = new JALDATRO.Request.OrderBatchDecryptRequest();
                            request.cipher_infos = cipherInfos;
                            var response = ToolServer.MELLEDOR.Order.OrderBatchDecrypt(request, shopId);
                            // A failed request returns false at once. Orders after this batch are
                            // not visited in this pass.
                            if (response == null || response.data == null || response.data.DecryptInfoList == null || response.data.DecryptInfoList.Count == 0)
                            {
                                erroMsg = "解密信息调用接口报错";
                                if (response != null)
                                {
                                    Log.WriteLog(erroMsg + response.Body);
                                }
                                else
                                {
                                    Log.WriteLog(erroMsg);
                                }
                                return false;
                            }
                            List<JALDATRO.Response.DecryptInfo> decryptInfos = response.data.DecryptInfoList;
                            // The whole orderList is scanned, but only orders whose code appears
                            // in this response are updated. Orders from earlier batches are left
                            // as set.
                            foreach (var orderDecrypted in orderList)
                            {

                                var decryptinfo = decryptInfos.Find(d => { return d.auth_id == orderDecrypted.Ordercode; });
                                if (decryptinfo != null)
                                {
                                    // An entry with a nonzero err_no leaves the order's IsDecrypt
                                    // false, as set when its entry was queued. The order code is
                                    // appended to erroMsg.
                                    if (decryptinfo.err_no != 0)
                                    {
                                        isSucess = false;
                                        if (string.IsNullOrEmpty(erroMsg))
                                        {
                                            erroMsg = "订单编号：";
                                        }
                                        erroMsg = erroMsg + decryptinfo.auth_id + ",";
                                        Log.WriteLog("订单编号：" + decryptinfo.auth_id + "," + decryptinfo.err_msg);
                                    }
                                    else
                                    {
                                        orderDecrypted.IsDecrypt = true;
                                        switch (type)
                                        {
                                            case "name":
                                                orderDecrypted.Receivername = decryptinfo.decrypt_text;
                                                break;
                                            case "phone":
                                                // The decrypted phone goes to Receivermobile only.
                                                // Receiverphone is left as it was.
                                                orderDecrypted.Receivermobile = decryptinfo.decrypt_text;
                                                break;
                                            case "address":
                                                // The decrypted address is prefixed with
                                                // ReceiverStreeName.
                                                orderDecrypted.Receiverstreetaddress = orderDecrypted.ReceiverStreeName + decryptinfo.decrypt_text;
                                                break;
                                        }
                                    }
                                }
                            }

                            // Cleared only after a batch is actually sent, so entries keep
                            // accumulating until the next multiple of 50 or the last order.
                            cipherInfos = new List<JALDATRO.Request.CipherInfoByDecrypt>();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged, and isSucess is returned as it stood. Orders not yet
                // reached keep their current IsDecrypt value.
                Log.WriteLog("批量获取解密信息报错，" + ex);
            }
            return isSucess;
        }
        #endregion

        #region 1688解密
        /// <summary>
        /// 1688解密
        /// </summary>
        /// <param name="orderlist"></param>
        /// <returns></returns>
        public List<Bill_orders> GetOrderListDecryptDataForALI(List<Bill_orders> orderlist)
        {
            // Same filtering flow as the other platforms. Each shop's orders go to
            // GetBatchDecryptDataForALI, which decrypts them one by one.
            bool IsError = false;
            ExcuteUseProgessBar.Excute("数据解密", delegate (object[] obj)
            {
                IList<Bill_orders> removelist = new List<Bill_orders>();
                Dictionary<int, IList<Bill_orders>> dicList = new Dictionary<int, IList<Bill_orders>>();//按店铺进行分组
                foreach (Bill_orders order in orderlist)
                {
                    if (!dicList.ContainsKey(order.Shopid))
                    {
                        dicList[order.Shopid] = new List<Bill_orders>();
                    }
                    dicList[order.Shopid].Add(order);
                }
                foreach (KeyValuePair<int, IList<Bill_orders>> item in dicList)
                {
                    string msg = string.Empty;
                    // The result is only logged. Orders are dropped below by their IsDecrypt flag.
                    if (!GetBatchDecryptDataForALI(item.Value, ref msg))
                    {
                        Log.WriteLog("解密失败!" + msg);
                    }

                    foreach (Bill_orders order in item.Value)
                    {
                        if (!order.IsDecrypt)
                        {
                            if (!removelist.Contains(order))
                            {
                                removelist.Add(order);
                            }
                        }
                    }
                }
                foreach (Bill_orders remord in removelist)
                {
                    orderlist.Remove(remord);
                }
                if (removelist.Count > 0)
                {
                    IsError = true;
                }
                return true;
            }, new object[] { orderlist });
            if (IsError)
            {
                XtraMessageBox.Show("部分订单数据解密失败,本次打印将会过滤这部分订单!", "提示");
            }
            return orderlist;
        }

        /// <summary>
        /// 批量获取订单解密数据
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="erroMsg"></param>
        /// <returns></returns>
        public bool GetBatchDecryptDataForALI(IList<Bill_orders> orderList, ref string erroMsg)
        {
            // Returns false only for a null or empty list. A per-order failure shows up as
            // IsDecrypt false, and erroMsg holds the last message set.
            erroMsg = string.Empty;
            bool isSucess = true;
            try
            {
                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }
                int shopId = orderList[0].Shopid;
                foreach (var order in orderList)
                {
                    //B2B的CA方式不能批量解密信息，逐单解密
                    if (string.IsNullOrEmpty(order.CAID))
                    {
                        order.IsDecrypt = true;
                    }
                    else
                    {
                        // Cleared before the call, so any failure path below leaves the order
                        // marked for removal.
                        order.IsDecrypt = false;
                        DalreTro.Request.ixvonexTradeLogisticsRecevierDecryptRequest request = new DalreTro.Request.ixvonexTradeLogisticsRecevierDecryptRequest();
                        request.orderId = order.Ordercode;
                        request.caid = order.CAID;
                        var response = ToolServer.Ixvonex.Order.ixvonexTradeLogisticsRecevierDecrypt(request, shopId);
                        // A failed call moves on to the next order. This one stays undecrypted,
                        // and the response body is logged when a response exists.
                        if (response == null || response.Responses == null || response.Status.Code != "200" || response.Responses.Count == 0)
                        {
                            erroMsg = "解密信息调用接口报错";
                            if (response != null)
                            {
                                Log.WriteLog("解密失败!" + response.Body);
                            }
                            continue;
                        }
                        // Only the first entry of Responses is read, because each request carries
                        // a single order.
                        var result = response.Responses[0].Result.result;
                        if (result != null)
                        {
                            // A remaining count of 0 means no receiver data is copied, so the
                            // order is dropped.
                            if (result.remainInvokeCount == 0)
                            {
                                erroMsg = "当日解密次数已用完";
                            }
                            else
                            {
                                order.IsDecrypt = true;
                                order.Receivername = result.detail.contactPerson;
                                // The two phone fields use opposite preferences. Receiverphone
                                // prefers telephone and Receivermobile prefers mobile, so both are
                                // filled when only one number exists.
                                order.Receiverphone = string.IsNullOrEmpty(result.detail.telephone) ? result.detail.mobile : result.detail.telephone;
                                order.Receivermobile = string.IsNullOrEmpty(result.detail.mobile) ? result.detail.telephone : result.detail.mobile;
                                // The street address is built from town followed by address.
                                order.Receiverstreetaddress = result.detail.town + result.detail.address;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged, and the loop stops. Orders not yet reached keep their
                // earlier IsDecrypt value.
                Log.WriteLog("批量获取解密信息报错，" + ex);
            }
            return isSucess;
        }

        #endregion
        #endregion
    }
}
