/*
 * Converts the receiver name, phone and address on orders between ciphertext, masked text and
 * readable text, and looks up a search index string for a plain text, all through batch calls to
 * the remote order service. Each batch method walks a list and queues request entries keyed by
 * order code. It sends them every 50 orders (16 in one overload) and at the list's end, then
 * matches the response items back to orders by auth_id and writes the results onto those orders.
 * The Bill_order methods take the shop from the first order, so GetOrderListDecryptData first
 * splits orders by Shopid and then runs the name, phone and address decryptions in that order for
 * each group. Orders are changed in place, and some methods also remove orders from the caller's
 * list.
 */
using DevExpress.XtraEditors;
using JALDATRO;
using JALDATRO.Request;
using JALDATRO.Response;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.Tool;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// Declares no fields, so each call works only on the lists and arguments it is given.
    /// </summary>
    public class EncryptAndDecryptDataDao: CommonBaseDao,IEncryptAndDecryptDataDao
    {
        /// <summary>
        /// 解密单个订单数据
        /// </summary>
        /// <returns></returns>
        public bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg)
        {
            // Wraps the single order in a list so it can use the batch path; the caller's order
            // object itself receives the decrypted values.
            IList<Bill_order> list = new List<Bill_order>() { order };

            // Decrypts name, then phone, then address, and stops at the first step that returns
            // false, so later fields stay masked. Each call clears erroMsg first, so on failure it
            // holds only the failing step's message.
            bool result = GetBatchDecryptData(list, "name", ref erroMsg);
            if (result)
            {
                result = GetBatchDecryptData(list, "phone", ref erroMsg);
                if (result)
                {
                    result = GetBatchDecryptData(list, "address", ref erroMsg);
                }
            }
            return result;
        }

        #region 批量订单解密
        /// <summary>
        /// 解沈订单数据
        /// </summary>
        /// <param name="orderlist"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist)
        {
            // Set inside the delegate through the closure and read after Excute returns to decide
            // whether to warn the user.
            bool IsError = false;

            // Runs the grouping, the decryption and the filtering of failed orders under a
            // progress bar labelled with the task name.
            ExcuteUseProgessBar.Excute("数据解密", delegate (object[] obj) {
            // Collects the orders to drop, so that removal from orderlist happens in one pass
            // after every group has been processed.
            IList<Bill_order> _orderList = new List<Bill_order>();

            //把订单按shopId分组
            Dictionary<int, IList<Bill_order>> _dictionary = new Dictionary<int, IList<Bill_order>>();
            foreach (Bill_order _order in orderlist)
            {
                // Grouping is needed because GetBatchDecryptData sends every request with the
                // Shopid of the first order in its list. For example, orders from shops 3, 5 and 3
                // become the groups 3:[o1,o3] and 5:[o2].
                if (!_dictionary.ContainsKey(_order.Shopid))
                {
                    _dictionary[_order.Shopid] = new List<Bill_order>();
                }
                _dictionary[_order.Shopid].Add(_order);
            }

            //对每个shopId下的订单进行解密
            foreach (KeyValuePair<int, IList<Bill_order>> dictionaryItem in _dictionary)
            {
                string erroMsg = string.Empty;

                // Same name, phone, address chain as GetOneOrderDecrypt. A failed step skips the
                // remaining fields for this group only, and the other groups still run.
                bool result = GetBatchDecryptData(dictionaryItem.Value, "name", ref erroMsg);
                if (result)
                {
                    result = GetBatchDecryptData(dictionaryItem.Value, "phone", ref erroMsg);
                    if (result)
                    {
                        result = GetBatchDecryptData(dictionaryItem.Value, "address", ref erroMsg);
                    }
                }
                if (!result)
                {
                    // Only the last failing step's message reaches the log, since each call clears
                    // erroMsg before it starts.
                    Log.WriteLog("解密失败!" + erroMsg);
                    // After a failed chain, an order that still shows a masked field and has
                    // ciphertext is not fully decrypted, whatever its last request returned.
                    foreach (Bill_order _order in dictionaryItem.Value)
                    {
                        if (string.Concat(_order.Receivername, _order.Receivermobile, _order.Receiverstreetaddress).Contains("*")
                            && !string.IsNullOrEmpty(string.Concat(_order.EncryptReceiverName, _order.EncryptReceiverPhone, _order.EncryptReceiverAddress)))
                        {
                            _order.IsDecrypt = false;
                        }
                    }
                }

                //收集需要删除的订单
                foreach (Bill_order _order in dictionaryItem.Value)
                {
                    // IsDecrypt reflects the last step run for the order. It is true when nothing
                    // was masked, when there was no ciphertext, or when the last response item
                    // succeeded. Contains stops the same order reference from being added twice.
                    if (!_order.IsDecrypt && !_orderList.Contains(_order))
                    {
                        _orderList.Add(_order);
                    }
                }
            }

            //移除那些没有解密成功的订单
            foreach (Bill_order _order in _orderList)
            {
                // Removes from the caller's list in place, so the returned list is the argument
                // object with the failed orders gone.
                orderlist.Remove(_order);
            }
            if (_orderList.Count > 0)
            {
               IsError = true;
            }
            return true;
              }, orderlist);
            // Shown once after the progress-bar work, however many orders were dropped.
            if (IsError)
            {
                XtraMessageBox.Show("部分订单数据解密失败,本次打印将会过滤这部分订单!", "提示");
            }
            return orderlist;
        }

        /// <summary>
        /// 批量获取解密信息
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public bool GetBatchDecryptData(IList<Bill_order> orderList, string type,ref string erroMsg)
        {
            // Cleared first so the caller's variable never carries an older message into this
            // result.
            erroMsg = string.Empty;
            bool bol = true;
            try
            {
                // Null or empty input counts as failure, which also ends the caller's name, phone,
                // address chain at this step.
                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }
                // Every request uses this shop, so the list must hold orders of a single shop.
                int _ShopId = orderList[0].Shopid;
                //接口参数
                int _PageIndex = 0;
                // Holds the entries for the next request; it is replaced with a new list after
                // each request is sent.
                List<CipherInfoByDecrypt> _ciperTextInfoList = new List<CipherInfoByDecrypt>();
                //逐条获取，一次请求50条
                foreach (Bill_order orderDecrypt in orderList)
                {
                    // Counts every order, masked or not, so a request goes out after every 50
                    // orders seen, not every 50 queued entries. For example, 120 orders send at
                    // 50, 100 and 120, and a window with nothing queued sends nothing.
                    _PageIndex++;
                    //收货人信息已脱敏，需解密；兼容延迟加密商品，一个订单同时存在明文信息与加密信息。
                    if ((orderDecrypt.Receivername.Contains("*") || orderDecrypt.Receivermobile.Contains("*") || orderDecrypt.Receiverstreetaddress.Contains("*")))
                    {
                        // The order can be decrypted only if at least one ciphertext is present. A
                        // masked order with no ciphertext is marked done and never sent.
                        if (!string.IsNullOrEmpty(orderDecrypt.EncryptReceiverName) || !string.IsNullOrEmpty(orderDecrypt.EncryptReceiverPhone) || !string.IsNullOrEmpty(orderDecrypt.EncryptReceiverAddress))
                        {
                            // Marked pending until a successful response item sets it back to
                            // true. If the request fails or no item matches, it stays false, and
                            // GetOrderListDecryptData then drops the order.
                            orderDecrypt.IsDecrypt = false;
                            CipherInfoByDecrypt _ciperTextInfo = new CipherInfoByDecrypt();
                            _ciperTextInfo.auth_id = orderDecrypt.Ordercode;

                            // The type picks which ciphertext is sent. The entry is queued even
                            // when that field's ciphertext is empty, and an unrecognized type
                            // leaves cipher_text unset.
                            switch (type)
                            {
                                case "name":
                                    _ciperTextInfo.cipher_text = orderDecrypt.EncryptReceiverName;
                                    break;
                                case "phone":
                                    _ciperTextInfo.cipher_text = orderDecrypt.EncryptReceiverPhone;
                                    break;
                                case "address":
                                    _ciperTextInfo.cipher_text = orderDecrypt.EncryptReceiverAddress;
                                    break;
                            }

                            _ciperTextInfoList.Add(_ciperTextInfo);
                        }
                        else
                        {
                            // Masked, but there is no ciphertext to send, so the order is treated
                            // as done and keeps its masked values.
                            orderDecrypt.IsDecrypt = true;
                        }
                      
                    
                    }
                    
                    else
                    {
                        // Nothing is masked, so there is nothing to decrypt and the order counts
                        // as done.
                        orderDecrypt.IsDecrypt = true;
                    }

                    //逐条获取，一次请求50条
                    if (_PageIndex % 50 == 0 || _PageIndex == orderList.Count)
                    {
                        //有需要解密的数据是调用接口
                        if (_ciperTextInfoList.Count > 0)
                        {
                            //调用接口
                            OrderBatchDecryptRequest _OrderRequest = new OrderBatchDecryptRequest();
                            _OrderRequest.cipher_infos = _ciperTextInfoList;
                            // Sends up to 50 entries for the shop taken from the first order.
                            OrderBatchDecryptResponse _apiResult = ToolServer.MELLEDOR.Order.OrderBatchDecrypt(_OrderRequest, _ShopId);

                            // A missing or empty response ends the whole call with false. Orders
                            // of later batches are never reached, and those queued in this batch
                            // keep IsDecrypt false.
                            if (_apiResult == null || _apiResult.data == null || _apiResult.data.DecryptInfoList == null || _apiResult.data.DecryptInfoList.Count==0)
                            {
                               erroMsg = "解密信息调用接口报错";
                                if (_apiResult != null)
                                {
                                    // The raw response body is added to the log line when a
                                    // response object exists.
                                    Log.WriteLog(erroMsg+_apiResult.Body);
                                }
                                else
                                {
                                    Log.WriteLog(erroMsg);
                                }
                               

                                return false;
                            }

                            //处理响应结果
                            List<DecryptInfo> _decryptInfoList = _apiResult.data.DecryptInfoList;

                            // Scans the entire list, not only the current batch. Orders whose code
                            // has no item in this response get null from Find and are left as they
                            // are, so results from earlier batches stay in place.
                            foreach (Bill_order resultOrder in orderList)
                            {
                                //根据订单编号匹配解密结果
                                DecryptInfo _deryptinfo = _decryptInfoList.Find(delegate(DecryptInfo d)
                                {
                                    // Matching is by order code, so orders that share a code all
                                    // receive the first matching item.
                                    return d.auth_id == resultOrder.Ordercode;
                                });

                                if (_deryptinfo != null)
                                {
                                    // An error on one item makes the method return false, but the
                                    // loop goes on, so other orders in the batch still get their
                                    // decrypted values.
                                    if (_deryptinfo.err_no != 0)
                                    {
                                        bol = false;
                                        if (string.IsNullOrEmpty(erroMsg))
                                        {
                                            // The prefix is written once, then each failing code
                                            // is appended with a comma. The final Trim removes the
                                            // last comma, giving for example 以下订单编号解密失败：A1,A2.
                                            erroMsg = "以下订单编号解密失败：";
                                        }
                                        erroMsg = erroMsg + _deryptinfo.auth_id + ",";
                                        Log.WriteLog("订单编号：" + _deryptinfo.auth_id + "," + _deryptinfo.err_msg);
                                    }
                                    else
                                    {
                                        resultOrder.IsDecrypt = true;
                                        switch (type)
                                        {
                                            case "name":

                                                resultOrder.Receivername = _deryptinfo.decrypt_text;
                                                break;
                                            case "phone":

                                                resultOrder.Receivermobile = _deryptinfo.decrypt_text;
                                                break;
                                            case "address":
                                                // The decrypted text is appended to
                                                // ReceiverStreeName, so the stored street address is
                                                // that prefix followed by the decrypted detail.
                                                resultOrder.Receiverstreetaddress = resultOrder.ReceiverStreeName + _deryptinfo.decrypt_text;
                                                break;
                                        }
                                    }
                                }

                            }
                            //清空数据
                            _ciperTextInfoList = new List<CipherInfoByDecrypt>();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Any exception is logged and turns the result to false, while erroMsg keeps
                // whatever it held at that moment.
                Log.WriteLog("批量获取解密信息报错，" + ex);
                bol = false;
            }
            // Runs on every path that reaches the end, including after an exception, but not on
            // the early returns above.
            erroMsg = erroMsg.Trim(',');
            return bol;
        }
        #endregion

        #region 获取脱敏数据
        /// <summary>
        /// 批量获取脱敏信息
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public void GetBatchSensitiveData(IList<ShopOrderDetail> orderOrderList, int shopId, string type)
        {
            // Returns nothing and only logs failures. The shop comes from the shopId argument
            // instead of the orders, so the orders in the list are not grouped by shop here.
            try
            {
                //接口参数
                int _PageIndex = 0;
                List<CipherInfoBySensitive> _ciperTextInfoList = new List<CipherInfoBySensitive>();
                //逐条获取，一次请求50条
                foreach (ShopOrderDetail order in orderOrderList)
                {
                    // Counts every order, including those with no ciphertext, so sending is driven
                    // by orders seen.
                    _PageIndex++;

                    CipherInfoBySensitive _ciperTextInfo = new CipherInfoBySensitive();
                    _ciperTextInfo.auth_id = order.order_id;

                    switch (type)
                    {
                        case "name":
                            _ciperTextInfo.cipher_text = order.encrypt_post_receiver;
                            break;
                        case "phone":
                            _ciperTextInfo.cipher_text = order.encrypt_post_tel;
                            break;
                        case "address":
                            // post_addr is read directly. If it is null, the exception goes to the
                            // catch and every remaining batch is skipped.
                            _ciperTextInfo.cipher_text = order.post_addr.encrypt_detail;
                            break;
                    }
                    // Orders without ciphertext for this type are not sent and keep their current
                    // value.
                    if (!String.IsNullOrEmpty(_ciperTextInfo.cipher_text))
                    {
                        _ciperTextInfoList.Add(_ciperTextInfo);
                    }

                    //逐条获取，一次请求50条
                    if (_ciperTextInfoList.Count > 0 && (_PageIndex % 50 == 0 || _PageIndex == orderOrderList.Count))
                    {
                        //调用接口
                        OrderBatchSensitiveRequest _OrderRequest = new OrderBatchSensitiveRequest();
                        _OrderRequest.cipher_infos = _ciperTextInfoList;
                        OrderBatchSensitiveResponse _apiResult = ToolServer.MELLEDOR.Order.OrderBatchSensitive(_OrderRequest, shopId);

                        // A failed request is only logged. The queued list is still replaced
                        // below, so processing continues with the next batch while this batch's
                        // orders keep their values.
                        if (_apiResult == null || _apiResult.data == null || _apiResult.data.DecryptInfoList == null || _apiResult.data.DecryptInfoList.Count == 0)
                        {
                            if (_apiResult != null)
                            {
                                Log.WriteLog("脱敏信息调用接口报错," + _apiResult.Body);
                            }
                            else
                            {
                                Log.WriteLog("脱敏信息调用接口报错");
                            }
                        }
                        else
                        {
                            //处理响应结果
                            List<DecryptInfo> _decryptInfoList = _apiResult.data.DecryptInfoList;

                            // The full response body is logged after every successful request.
                            Log.WriteLog("脱敏信息调用接口（下载时调用）返回结果：" + _apiResult.Body);

                            // As in the decrypt path, the whole list is scanned, and orders
                            // belonging to other batches find no item and stay unchanged.
                            foreach (ShopOrderDetail resultOrder in orderOrderList)
                            {
                                //根据订单编号匹配解密结果
                                DecryptInfo _deryptinfo = _decryptInfoList.Find(delegate(DecryptInfo d)
                                {
                                    return d.auth_id == resultOrder.order_id;
                                });

                                if (_deryptinfo != null)
                                {
                                    // An item error is logged, and that order's field is left as
                                    // it was.
                                    if (_deryptinfo.err_no != 0)
                                    {
                                         Log.WriteLog("订单编号：" + _deryptinfo.auth_id + "," + _deryptinfo.err_msg);
                                    }
                                    else
                                    {
                                        switch (type)
                                        {
                                            case "name":
                                                resultOrder.post_receiver = _deryptinfo.decrypt_text;
                                                break;
                                            case "phone":
                                                resultOrder.post_tel = _deryptinfo.decrypt_text;
                                                break;
                                            case "address":
                                                // Only the detail part of post_addr is replaced; the
                                                // rest of the address object is untouched.
                                                resultOrder.post_addr.detail = _deryptinfo.decrypt_text;
                                                break;
                                        }
                                    }
                                }

                            }
                        }
                        //清空数据
                        _ciperTextInfoList = new List<CipherInfoBySensitive>();
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("批量获取脱敏信息报错，" + ex);
            }
        }

        /// <summary>
        /// 批量获取脱敏信息
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public bool GetBatchSensitiveData(IList<Bill_order> orderList,string type,ref string errorMsg)
        {
            // Uses the same batching as GetBatchDecryptData, but every order with ciphertext for
            // the type is sent, masked or not. The results overwrite the field without changing
            // IsDecrypt.
            errorMsg = string.Empty;
            bool bol = true;
            try
            {
                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }
                // All requests use the first order's shop, so the list must belong to a single
                // shop.
                int _ShopId = orderList[0].Shopid;
                //接口参数
                int _PageIndex = 0;
                List<CipherInfoBySensitive> _ciperTextInfoList = new List<CipherInfoBySensitive>();
                //逐条获取，一次请求50条
                foreach (Bill_order order in orderList)
                {
                    _PageIndex++;

                    CipherInfoBySensitive _ciperTextInfo = new CipherInfoBySensitive();
                    _ciperTextInfo.auth_id = order.Ordercode;

                    switch (type)
                    {
                        case "name":
                            _ciperTextInfo.cipher_text = order.EncryptReceiverName;
                            break;
                        case "phone":
                            _ciperTextInfo.cipher_text = order.EncryptReceiverPhone;
                            break;
                        case "address":
                            _ciperTextInfo.cipher_text = order.EncryptReceiverAddress;
                            break;
                    }

                    // Orders lacking this ciphertext are not queued and keep their current field.
                    if (!String.IsNullOrEmpty(_ciperTextInfo.cipher_text))
                    {
                        _ciperTextInfoList.Add(_ciperTextInfo);
                    }

                    //逐条获取，一次请求50条
                    if (_ciperTextInfoList.Count > 0 && (_PageIndex % 50 == 0 || _PageIndex == orderList.Count))
                    {
                        //调用接口
                        OrderBatchSensitiveRequest _OrderRequest = new OrderBatchSensitiveRequest();
                        _OrderRequest.cipher_infos = _ciperTextInfoList;
                        OrderBatchSensitiveResponse _apiResult = ToolServer.MELLEDOR.Order.OrderBatchSensitive(_OrderRequest, _ShopId);

                        // A missing or empty response returns false at once. Earlier batches are
                        // already written and later ones are never sent.
                        if (_apiResult == null || _apiResult.data == null || _apiResult.data.DecryptInfoList == null || _apiResult.data.DecryptInfoList.Count == 0)
                        {
                            errorMsg = "脱敏信息调用接口报错";
                            if (_apiResult != null)
                            {
                                Log.WriteLog(errorMsg + _apiResult.Body);
                            }
                            else
                            {
                                Log.WriteLog(errorMsg);
                            }

                            return false;
                        }
                        //处理响应结果
                        List<DecryptInfo> _decryptInfoList = _apiResult.data.DecryptInfoList;

                        // Scans the whole list; orders outside this batch find no matching item.
                        foreach (Bill_order resultOrder in orderList)
                        {
                            //根据订单编号匹配解密结果
                            DecryptInfo _deryptinfo = _decryptInfoList.Find(delegate(DecryptInfo d)
                            {
                                return d.auth_id == resultOrder.Ordercode;
                            });

                            if (_deryptinfo != null)
                            {
                                if (_deryptinfo.err_no != 0)
                                {
                                    bol = false;
                                    if (string.IsNullOrEmpty(errorMsg))
                                    {
                                        // Codes are appended each with a trailing comma and
                                        // nothing trims the last one here, so the message reads
                                        // like 订单编号：A1,A2, with the final comma kept.
                                        errorMsg = "订单编号：";
                                    }
                                    errorMsg = errorMsg + _deryptinfo.auth_id + ",";
                                    Log.WriteLog("订单编号：" + _deryptinfo.auth_id + "," + _deryptinfo.err_msg);
                                }
                                else
                                {
                                    switch (type)
                                    {
                                        case "name":

                                            resultOrder.Receivername = _deryptinfo.decrypt_text;
                                            break;
                                        case "phone":

                                            resultOrder.Receivermobile = _deryptinfo.decrypt_text;
                                            break;
                                        case "address":
                                            // Unlike the decrypt path, the returned address
                                            // replaces the field without the ReceiverStreeName
                                            // prefix.
                                            resultOrder.Receiverstreetaddress = _deryptinfo.decrypt_text;
                                            break;
                                    }
                                }
                            }

                        }
                        //清空数据
                        _ciperTextInfoList = new List<CipherInfoBySensitive>();
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception is only logged. The return value stays whatever bol held, which is
                // true unless an item error came first.
                Log.WriteLog("批量获取脱敏信息报错，" + ex);
            }
            return bol;
        }

        /// <summary>
        /// 批量获取脱敏信息
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public bool GetBatchSensitiveData(IList<Bill_order> orderList, ref string emptyEncryptOrderCodes, ref Dictionary<string, int> noMatchEncryptOrderCodes)
        {
            // Checks which orders can be masked and which order codes the service cannot map. No
            // masked text is written onto the orders.
            try
            {
                // Filled locally and handed to the caller only after every batch has finished. An
                // early return leaves the caller's dictionary unchanged.
                Dictionary<string, int> _noMatchEncryptOrderCodes = new Dictionary<string, int>();

                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }
                //接口参数
                int _PageIndex = 0;
                int _ShopId = orderList[0].Shopid;
                // Orders missing any ciphertext. They are removed from orderList after the loop,
                // because removing inside the foreach over orderList would throw.
                IList<Bill_order> _removeOrderList = new List<Bill_order>();
                List<CipherInfoBySensitive> _ciperTextInfoList = new List<CipherInfoBySensitive>();
                //逐条获取，一次请求16条
                foreach (Bill_order order in orderList)
                {
                    _PageIndex++;
                    //不需要调用脱敏
                    if (string.IsNullOrEmpty(order.EncryptReceiverName) || string.IsNullOrEmpty(order.EncryptReceiverPhone) || string.IsNullOrEmpty(order.EncryptReceiverAddress))
                    {
                        _removeOrderList.Add(order);
                    }
                    else
                    {
                        // Queues three entries per order, one per field, all with the order code
                        // as auth_id.
                        CipherInfoBySensitive _ciperTextInfo = new CipherInfoBySensitive();
                        _ciperTextInfo.auth_id = order.Ordercode;
                        _ciperTextInfo.cipher_text = order.EncryptReceiverName;

                        _ciperTextInfoList.Add(_ciperTextInfo);

                        CipherInfoBySensitive _ciperTextInfo1 = new CipherInfoBySensitive();
                        _ciperTextInfo1.auth_id = order.Ordercode;
                        _ciperTextInfo1.cipher_text = order.EncryptReceiverPhone;

                        _ciperTextInfoList.Add(_ciperTextInfo1);

                        CipherInfoBySensitive _ciperTextInfo2 = new CipherInfoBySensitive();
                        _ciperTextInfo2.auth_id = order.Ordercode;
                        _ciperTextInfo2.cipher_text = order.EncryptReceiverAddress;

                        _ciperTextInfoList.Add(_ciperTextInfo2);
                    }

                    //逐条获取，一次请求16条
                    if (_ciperTextInfoList.Count > 0 && (_PageIndex % 16 == 0 || _PageIndex == orderList.Count))
                    {
                        //调用接口
                        OrderBatchSensitiveRequest _OrderRequest = new OrderBatchSensitiveRequest();
                        // At 16 orders per request and three entries each, a request carries at
                        // most 48 entries. For example, 20 complete orders send 48 entries at the
                        // 16th order and 12 at the 20th.
                        _OrderRequest.cipher_infos = _ciperTextInfoList;
                        OrderBatchSensitiveResponse _apiResult = ToolServer.MELLEDOR.Order.OrderBatchSensitive(_OrderRequest, _ShopId);

                        if (_apiResult == null || _apiResult.data == null || _apiResult.data.DecryptInfoList == null || _apiResult.data.DecryptInfoList.Count == 0)
                        {
                            if (_apiResult != null)
                            {
                                Log.WriteLog("脱敏信息调用接口报错" + _apiResult.Body);
                            }
                            else
                            {
                                Log.WriteLog("脱敏信息调用接口报错");
                            }

                            // A failed request returns false before any removal, so orderList,
                            // emptyEncryptOrderCodes and noMatchEncryptOrderCodes stay as the
                            // caller passed them.
                            return false;
                        }
                        //处理响应结果
                        List<DecryptInfo> _decryptInfoList = _apiResult.data.DecryptInfoList;

                        foreach (Bill_order resultOrder in orderList)
                        {
                            _decryptInfoList.FindAll(delegate(DecryptInfo a)
                            {
                                return a.cipher_text == "";
                            });

                            //根据订单编号匹配脱敏结果
                            _decryptInfoList.FindAll(delegate(DecryptInfo d)
                            {
                                // Only items for this order whose err_msg contains the
                                // mapping-failure text are counted; other item errors are ignored
                                // here.
                                if (d.auth_id == resultOrder.Ordercode && d != null && d.err_msg != null && d.err_msg.Contains("authId 和 orderId无法完成映射"))
                                {
                                    // Each code is stored once with its shop id, even when up to
                                    // three of its items fail.
                                    if (!_noMatchEncryptOrderCodes.ContainsKey(resultOrder.Ordercode))
                                    {
                                        _noMatchEncryptOrderCodes.Add(resultOrder.Ordercode, resultOrder.Shopid);
                                    }
                                    Log.WriteLog("authId 和 orderId无法完成映射：" + JsonConvert.SerializeObject(d));
                                }

                                return false;
                            });
                        }
                        //清空数据
                        _ciperTextInfoList = new List<CipherInfoBySensitive>();
                    }
                }

                // Appends each removed code with a comma to the caller's string, then trims the
                // commas. For example, starting from an empty string with A1 and A2 removed, the
                // result is "A1,A2".
                foreach (Bill_order order in _removeOrderList)
                {
                    emptyEncryptOrderCodes = emptyEncryptOrderCodes + order.Ordercode + ",";
                    // Removes the order from the caller's list in place.
                    orderList.Remove(order);
                }

                emptyEncryptOrderCodes = emptyEncryptOrderCodes.Trim(',');

                noMatchEncryptOrderCodes = _noMatchEncryptOrderCodes;
            }
            catch (Exception ex)
            {
                // Exceptions are only logged and the method still returns true. False comes only
                // from empty input or a failed request.
                Log.WriteLog("批量获取脱敏信息报错，" + ex);
            }

            return true;
        }
        #endregion

        #region 批量获取加密数据

        /// <summary>
        /// 批量获取加密信息
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public bool GetBatchEncryptData(IList<Bill_order> orderList, string type, ref string errorMsg)
        {
            errorMsg = string.Empty;
            bool bol = true;
            try
            {
                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }
                // All requests use the first order's shop, so the list must belong to a single
                // shop.
                int _ShopId = orderList[0].Shopid;
                //接口参数
                int _PageIndex = 0;
                List<BatchEncrypt> hcList = new List<BatchEncrypt>();
                //逐条获取，一次请求50条
                foreach (Bill_order order in orderList)
                {
                    // Every order is queued, so a request goes out after every 50 orders and at
                    // the end. For example, 75 orders give requests of 50 and 25 entries.
                    _PageIndex++;

                    BatchEncrypt _ciperTextInfo = new BatchEncrypt();
                    _ciperTextInfo.auth_id = order.Ordercode;
                    _ciperTextInfo.is_support_index = true;

                    // The type selects both the numeric sensitive_type and the plain-text field.
                    // SearchIndex uses the same numbers for the same type names.
                    switch (type)
                    {
                        case "address":
                            _ciperTextInfo.sensitive_type = 1;
                            _ciperTextInfo.plain_text = order.Receiverstreetaddress;
                            break;
                        case "name":
                            _ciperTextInfo.sensitive_type = 2;
                            _ciperTextInfo.plain_text = order.Receivername;
                            break;
                        case "phone":
                            _ciperTextInfo.sensitive_type = 3;
                            _ciperTextInfo.plain_text = order.Receivermobile;
                            break;
                    }
                    // Queued even when the plain text is empty or the type is unrecognized.
                    hcList.Add(_ciperTextInfo);

                    //逐条获取，一次请求50条
                    if (_PageIndex % 50 == 0 || _PageIndex == orderList.Count)
                    {
                        //调用接口
                        OrderBatchEncryptRequest _OrderRequest = new OrderBatchEncryptRequest();
                        _OrderRequest.batch_encrypt_list = hcList;
                        OrderBatchEncryptResponse _apiResult = ToolServer.MELLEDOR.Order.OrderBatchEncrypt(_OrderRequest, _ShopId);

                        // A missing or empty response returns false at once. Earlier batches
                        // already hold their new ciphertext, and later ones are never sent.
                        if (_apiResult == null || _apiResult.data == null || _apiResult.data.EncryptInfoList == null || _apiResult.data.EncryptInfoList.Count == 0)
                        {
                            errorMsg = "加密信息调用接口报错";
                            if (_apiResult != null)
                            {
                                Log.WriteLog(errorMsg + _apiResult.Body);
                            }
                            else
                            {
                                Log.WriteLog(errorMsg);
                            }

                            return false;
                        }
                        //处理响应结果
                        List<EncryptInfo> _encryptInfoList = _apiResult.data.EncryptInfoList;

                        // Scans the whole list; orders outside this batch find no item and keep
                        // their fields.
                        foreach (Bill_order resultOrder in orderList)
                        {
                            //根据订单编号匹配加密结果
                            EncryptInfo _deryptinfo = _encryptInfoList.Find(delegate(EncryptInfo d)
                            {
                                return d.auth_id == resultOrder.Ordercode;
                            });

                            if (_deryptinfo != null)
                            {
                                // An item error makes the method return false and adds the code to
                                // errorMsg, while the other orders are still updated.
                                if (_deryptinfo.err_no != 0)
                                {
                                    bol = false;
                                    if (string.IsNullOrEmpty(errorMsg))
                                    {
                                        errorMsg = "订单编号：";
                                    }
                                    errorMsg = errorMsg + _deryptinfo.auth_id + ",";
                                    Log.WriteLog("订单编号：" + _deryptinfo.auth_id + "," + _deryptinfo.err_msg);
                                }
                                else
                                {
                                    switch (type)
                                    {
                                        case "name":

                                            // Stores the ciphertext together with an index string
                                            // derived from it by TextHelper.GetIndexMsg, using the
                                            // same type name.
                                            resultOrder.EncryptReceiverName = _deryptinfo.cipher_text;
                                            resultOrder.IndexReceiverName = TextHelper.GetIndexMsg(_deryptinfo.cipher_text, "name");
                                            break;
                                        case "phone":

                                            resultOrder.EncryptReceiverPhone = _deryptinfo.cipher_text;
                                            resultOrder.IndexReceiverPhone = TextHelper.GetIndexMsg(_deryptinfo.cipher_text, "phone");

                                            break;
                                        case "address":
                                            resultOrder.EncryptReceiverAddress = _deryptinfo.cipher_text;
                                            resultOrder.IndexReceiverAddress = TextHelper.GetIndexMsg(_deryptinfo.cipher_text, "address");

                                            break;
                                    }
                                }
                            }

                        }
                        //清空数据
                        hcList = new List<BatchEncrypt>();
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, and the return value stays as bol was.
                Log.WriteLog("批量获取加密信息报错，" + ex);
            }
            return bol;
        }



        #endregion

        #region 搜索索引串

        /// <summary>
        /// 搜索索引串
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="text"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string SearchIndex(int shopId, string text, string type)
        {
            // Stays empty when the request fails, returns no items or throws. An empty result
            // therefore means no index was obtained, whatever the cause.
            string data = string.Empty;
            try
            {
                List<PlainText> list = new List<PlainText>();
                PlainText pt = new PlainText();
                pt.plain_text = text;
                // Uses the same type-to-number mapping as GetBatchEncryptData. An unrecognized
                // type leaves encrypt_type unset, and the request is still sent.
                switch (type)
                {
                    case "address":
                        pt.encrypt_type = 1;
                        break;
                    case "name":
                        pt.encrypt_type = 2;
                        break;
                    case "phone":
                        pt.encrypt_type = 3;
                        break;
                }

                // Each call sends exactly one plain text, even though the request takes a list.
                list.Add(pt);

                OrderBatchSearchIndexRequest req = new OrderBatchSearchIndexRequest();
                req.plain_text_list = list;

                OrderBatchSearchIndexResponse apiResult = ToolServer.MELLEDOR.Order.OrderBatchSearchIndex(req, shopId);
                if (apiResult == null || apiResult.data == null || apiResult.data.plain_to_encrypt_index_list == null || apiResult.data.plain_to_encrypt_index_list.Count == 0)
                {
                    if (apiResult != null)
                    {
                        Log.WriteLog("查询索引串调用接口报错" + apiResult.Body);
                    }
                    else
                    {
                        Log.WriteLog("查询索引串调用接口报错");
                    }
                }
                else
                {
                    // Only the first entry of the response list is used; any further entries are
                    // ignored.
                    data = apiResult.data.plain_to_encrypt_index_list[0].search_index;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("查询索引串数据报错，" + ex);
            }
            return data;
        }
        #endregion
    }
}
