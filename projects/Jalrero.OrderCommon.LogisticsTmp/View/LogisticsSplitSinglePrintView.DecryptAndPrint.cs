/*
 * Builds the order list for a split-package print from the grid rows, restores receiver details
 * that arrive masked or encrypted, drops orders whose details could not be restored, and passes
 * the rest to the presenter print routine chosen by print type. Print chooses a record type string
 * and an order source. GetNewSplitOrdersBySub reads each row's split records, then calls
 * DecryptData, which runs at most one decryption route picked by system id. The gateway route
 * (LoadGateway, DecryptListData) reports order codes per shop through WaybillTypeList, sends
 * encrypted fields in batches through DecryptBatch and SplitDataTag, and filters the list in
 * place. The JD route decrypts phone numbers per shop in blocks through GetOrderListDecryptForJD,
 * removes failed orders, and shows a message box when any were removed.
 */
namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    using DevExpress.XtraEditors;
    using Jalrero.OrderCommon.Common.DbEntity;
    using Jalrero.OrderCommon.Common.DbEntity.Enum;
    using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public partial class LogisticsSplitSinglePrintView : XtraForm
    {
        /// <summary>
        /// Builds one Bill_orders per grid row, setting SplitNums from the grid and choosing the
        /// SplitPackageId to print from that row's split records of the given type. The finished
        /// list then goes through DecryptData, so it may come back shorter than the grid.
        /// </summary>
        private List<Bill_orders> GetNewSplitOrdersBySub(string type, int sysId, string printType)
        {
            List<Bill_orders> list = new List<Bill_orders>();
            bool getNewNumbers = false;
            // This first pass only decides getNewNumbers. It stops at the first row that has a
            // printed record (IsSplitPrinted == 2), so the question is asked at most once per
            // call. If no row has been printed, there is no prompt and getNewNumbers stays false.
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                bool hasPrintedRecord = false;
                IList<Bill_SplitRecord> splitRecordList = Presenter.GetSplitRecordList(DataConvert.ToString(row.Cells["orderCode"].Value), type);
                if ((splitRecordList != null) && (splitRecordList.Count > 0))
                {
                    foreach (Bill_SplitRecord record in splitRecordList)
                    {
                        if (record.IsSplitPrinted == 2)
                        {
                            hasPrintedRecord = true;
                            break;
                        }
                    }
                }
                if (hasPrintedRecord)
                {
                    // Choosing Yes sets getNewNumbers, so every row goes down the new-number branch below,
                    // even rows that were already printed.
                    if (XtraMessageBox.Show("是否获取新单号？（选择“是”打印新的单号，选择“否”打印以前获取过的单号）", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        getNewNumbers = true;
                    }
                    // The loop stops whatever the answer, so later rows never trigger a second
                    // prompt.
                    break;
                }
            }
            // The second pass fetches the split records for each row again, because the first pass
            // may have stopped early.
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                int printIndexSum = 0;
                bool isPrinted = false;
                int splitNums = DataConvert.ToInt(row.Cells["SplitNums"].Value);
                string ordercode = DataConvert.ToString(row.Cells["orderCode"].Value);
                IList<Bill_SplitRecord> splitRecords = Presenter.GetSplitRecordList(ordercode, type);
                if ((splitRecords != null) && (splitRecords.Count > 0))
                {
                    foreach (Bill_SplitRecord record in splitRecords)
                    {
                        if (record.IsSplitPrinted == 2)
                        {
                            // The next package index is built from the sum of PrintIndex, not from
                            // the count of records. For example, printed records with PrintIndex 1
                            // and 2 give printIndexSum 3, so a new print starts at package 4.
                            printIndexSum += record.PrintIndex;
                            isPrinted = true;
                        }
                    }
                }
                // Reusing old numbers restarts the package index at 1 for a row that already has
                // printed records.
                if (isPrinted && !getNewNumbers)
                {
                    Bill_orders order = Presenter.GetOrderByOrderCode(ordercode);
                    order.SplitNums = splitNums;
                    order.SplitPackageId = 1;
                    list.Add(order);
                }
                else
                {
                    // Unprinted rows land here with printIndexSum 0, so they get SplitPackageId 1.
                    // Printed rows also land here when new numbers were requested, and they
                    // continue from printIndexSum + 1.
                    Bill_orders order = Presenter.GetOrderByOrderCode(ordercode);
                    order.SplitNums = splitNums;
                    order.SplitPackageId = printIndexSum + 1;
                    list.Add(order);
                }
            }
            // Decryption gets the same type, sysId and printType. It can remove orders, so callers
            // must not assume one order per grid row.
            return this.DecryptData(list, type, sysId, printType);
        }

        /// <summary>
        /// Selects at most one decryption step from sysId, printType, type and the user's pddTool
        /// setting, and returns the list that step produced. The first if-chain handles sysId 0x1a
        /// and 0, and the second handles a disjoint set of ids, so the two never both run. Any
        /// other sysId returns the input unchanged.
        /// </summary>
        public List<Bill_orders> DecryptData(List<Bill_orders> splitOrders, string type, int sysId, string printType)
        {
            try
            {
                // Read once but only consulted for sysId 9 and 0x32. It defaults to an empty
                // string, so those two branches decrypt unless the setting names the matching
                // tool.
                string userConfig = ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
                // For sysId 0x1a the gateway step is skipped only when type is "PDD"
                // (case-insensitive). Print passes "PDD" for its ByPDD and ByNotPDD modes.
                if (sysId == 0x1a)
                {
                    if (type.ToLower() != "PDD".ToLower())
                    {
                        splitOrders = LoadGateway(splitOrders);
                    }
                }
                else if (sysId == 0)
                {
                    splitOrders = LoadGateway(splitOrders);
                }
                // For these ids the decryption step is skipped when printType is "byShop" in any
                // letter case. sysId 9 and 0x32 depend on userConfig instead, and 0x3b always
                // decrypts.
                if (sysId == 1)
                {
                    if (printType.ToLower() != "byShop".ToLower())
                    {
                        splitOrders = GetOrderListDecryptData(splitOrders);
                    }
                }
                else if (sysId == 7)
                {
                    if (printType.ToLower() != "byShop".ToLower())
                    {
                        splitOrders = GetOrderListDecryptDataForALI(splitOrders);
                    }
                }
                else if (sysId == 9)
                {
                    if (userConfig.ToLower() != "jdtool".ToLower())
                    {
                        splitOrders = GetOrderListDecryptDataForJD(splitOrders);
                    }
                }
                else if (sysId == 0x32)
                {
                    if (userConfig != "dytool")
                    {
                        splitOrders = GetOrderListDecryptDataForDY(splitOrders);
                    }
                }
                else if (sysId == 0x33)
                {
                    if (printType.ToLower() != "byShop".ToLower())
                    {
                        splitOrders = GetOrderListDecryptDataForC2M(splitOrders);
                    }
                }
                else if (sysId == 0x3b)
                {
                    splitOrders = this.GetOrderListDecryptDataForKS(splitOrders);
                }
            }
            catch (Exception exception)
            {
                // A thrown step is only logged, and splitOrders is returned as it stood. The
                // caller may therefore get the list back unfiltered and with masked values still
                // in it.
                Log.WriteLog("数据解密报错，" + exception);
            }
            return splitOrders;
        }

        /// <summary>
        /// Progress-bar worker for LoadGateway. obj[0] must be the order list, and that same list
        /// is filtered in place. The result is a two-item list: the filtered list and the number of
        /// removed orders.
        /// </summary>
        public object DecryptListData(params object[] obj)
        {
            IList<Bill_orders> list = obj[0] as IList<Bill_orders>;
            new List<Bill_orders>();
            IList<Bill_orders> decryptedOrders = new List<Bill_orders>();
            IList<Bill_orders> removedOrders = new List<Bill_orders>();
            // errorByOrderCode collects order codes whose decrypt result carried a non-"0"
            // ErrorCode. orderCodesByShop and decryptDataByShop group the request data by Shopid,
            // because each shop is sent in its own calls.
            Dictionary<string, string> errorByOrderCode = new Dictionary<string, string>();
            Dictionary<int, IList<string>> orderCodesByShop = new Dictionary<int, IList<string>>();
            Dictionary<int, IList<OBLALIA.Request.DecryptData>> decryptDataByShop = new Dictionary<int, IList<OBLALIA.Request.DecryptData>>();
            List<string> errortips = new List<string>();
            foreach (Bill_orders order in list)
            {
                // An order is sent for decryption only when SysId is not 50, Shopid is positive,
                // and all three encrypted receiver fields are non-empty. Other orders are left
                // untouched but still pass through the masking and virtual-number filter below.
                if ((((order.SysId != 50) && !string.IsNullOrEmpty(order.EncryptReceiverName)) && !string.IsNullOrEmpty(order.EncryptReceiverPhone)) && (!string.IsNullOrEmpty(order.EncryptReceiverAddress) && (order.Shopid > 0)))
                {
                    if (!orderCodesByShop.ContainsKey(order.Shopid))
                    {
                        orderCodesByShop[order.Shopid] = new List<string>();
                    }
                    orderCodesByShop[order.Shopid].Add(order.Ordercode);
                    if (!string.IsNullOrEmpty(order.EncryptReceiverPhone))
                    {
                        if (!decryptDataByShop.ContainsKey(order.Shopid))
                        {
                            decryptDataByShop[order.Shopid] = new List<OBLALIA.Request.DecryptData>();
                        }
                        // Each order adds three entries, for name, phone and address, all tagged
                        // with its order code. Results are matched back through that tag, and
                        // SplitDataTag relies on it to keep an order's entries in one batch.
                        OBLALIA.Request.DecryptData nameData = new OBLALIA.Request.DecryptData();
                        nameData.DataTag = order.Ordercode;
                        nameData.Encrypted_Data = order.EncryptReceiverName;
                        decryptDataByShop[order.Shopid].Add(nameData);
                        OBLALIA.Request.DecryptData phoneData = new OBLALIA.Request.DecryptData();
                        phoneData.DataTag = order.Ordercode;
                        phoneData.Encrypted_Data = order.EncryptReceiverPhone;
                        decryptDataByShop[order.Shopid].Add(phoneData);
                        OBLALIA.Request.DecryptData addressData = new OBLALIA.Request.DecryptData();
                        addressData.DataTag = order.Ordercode;
                        addressData.Encrypted_Data = order.EncryptReceiverAddress;
                        decryptDataByShop[order.Shopid].Add(addressData);
                    }
                }
            }
            // The order codes are reported to the waybill type interface with type 99 before
            // decryption. Its out list replaces the empty errortips list created above.
            this.WaybillTypeList(orderCodesByShop, 99, out errortips);
            if ((orderCodesByShop.Count > 0) && (decryptDataByShop.Count > 0))
            {
                IList<OBLALIA.Response.DataDecrypt> decryptResults = this.DecryptBatch(decryptDataByShop);
                if (decryptResults != null)
                {
                    // Each result is matched to an order by DataTag equal to Ordercode. This is a
                    // full nested scan, so the work grows with orders times results.
                    foreach (Bill_orders order in list)
                    {
                        foreach (OBLALIA.Response.DataDecrypt decrypt in decryptResults)
                        {
                            if (decrypt.DataTag == order.Ordercode)
                            {
                                if ((decrypt.ErrorCode != "0") && !errorByOrderCode.ContainsKey(order.Ordercode))
                                {
                                    errorByOrderCode.Add(order.Ordercode, " " + order.ErrorMsg);
                                }
                                // A result without DecryptedData leaves that field as it was, so a
                                // masked value stays masked and is caught by the filter below.
                                if (decrypt.DecryptedData == null)
                                {
                                    continue;
                                }
                                // DataType 5 fills the name, 6 fills both phone and mobile, and 7
                                // or 8 fill the street address. Any order that receives at least
                                // one value is recorded in decryptedOrders.
                                if (decrypt.DataType == 5)
                                {
                                    order.Receivername = decrypt.DecryptedData;
                                    if (!decryptedOrders.Contains(order))
                                    {
                                        decryptedOrders.Add(order);
                                    }
                                }
                                else if (decrypt.DataType == 6)
                                {
                                    order.Receiverphone = decrypt.DecryptedData;
                                    order.Receivermobile = decrypt.DecryptedData;
                                    if (!decryptedOrders.Contains(order))
                                    {
                                        decryptedOrders.Add(order);
                                    }
                                }
                                else if ((decrypt.DataType == 7) || (decrypt.DataType == 8))
                                {
                                    order.Receiverstreetaddress = decrypt.DecryptedData;
                                    if (!decryptedOrders.Contains(order))
                                    {
                                        decryptedOrders.Add(order);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Filtering only runs when at least one order was sent for decryption. Otherwise the
            // list is returned untouched with a removed count of 0.
            if ((orderCodesByShop.Count > 0) && (decryptDataByShop.Count > 0))
            {
                foreach (Bill_orders order in list)
                {
                    // An order is dropped when any of the four fields still contains "*" and
                    // either nothing was decrypted for it or its phone or mobile is still masked.
                    // For example, a decrypted order whose name is still "张*" but whose phone has
                    // no "*" is kept.
                    if (((order.Receivername.Contains("*") || order.Receiverphone.Contains("*")) || order.Receivermobile.Contains("*")) || order.Receiverstreetaddress.Contains("*"))
                    {
                        if ((!decryptedOrders.Contains(order) || order.Receiverphone.Contains("*")) || order.Receivermobile.Contains("*"))
                        {
                            if (!removedOrders.Contains(order))
                            {
                                removedOrders.Add(order);
                            }
                        }
                    }
                    // When a phone field matches regexStr, it is replaced by the first regexStrNew
                    // match with "$" and "#" stripped. If nothing can be extracted, the order is
                    // dropped.
                    bool phoneIsVirtual = this.IsVirtualNumber(order.Receiverphone);
                    bool mobileIsVirtual = this.IsVirtualNumber(order.Receivermobile);
                    if (phoneIsVirtual || mobileIsVirtual)
                    {
                        if (phoneIsVirtual)
                        {
                            string virtualNumber = this.GetVirtualNumber(order.Receiverphone);
                            if (!string.IsNullOrEmpty(virtualNumber))
                            {
                                order.Receiverphone = virtualNumber;
                            }
                            else if (!removedOrders.Contains(order))
                            {
                                removedOrders.Add(order);
                            }
                        }
                        if (mobileIsVirtual)
                        {
                            string mobileVirtualNumber = this.GetVirtualNumber(order.Receivermobile);
                            if (!string.IsNullOrEmpty(mobileVirtualNumber))
                            {
                                order.Receivermobile = mobileVirtualNumber;
                            }
                            else if (!removedOrders.Contains(order))
                            {
                                removedOrders.Add(order);
                            }
                        }
                    }
                }
                // Removal waits until the loop over list has finished, because removing while
                // enumerating the same list would throw.
                foreach (Bill_orders order in removedOrders)
                {
                    list.Remove(order);
                }
            }
            // LoadGateway reads index 0 as List<Bill_orders> and index 1 as int, so this shape and
            // order must stay in sync with it.
            return new List<object> { list, removedOrders.Count };
        }

        /// <summary>
        /// Chooses the record type string and the presenter print routine from printType. Each
        /// branch stores the list in _billOrderList before printing. A null or empty list returns
        /// without printing, and an unrecognised printType does nothing.
        /// </summary>
        public void Print(string printType, bool isSF, bool isCaiNiaoPrint, int sysId, PrintToolEnum printTool)
        {
            List<Bill_orders> list = null;
            if (printType == "ByShop")
            {
                list = this.GetNewSplitOrders("CN", sysId, printType);
                if ((list == null) || (list.Count <= 0))
                {
                    return;
                }
                _billOrderList = list;
                this.Presenter.LogisticsPrintedDzmd(_billOrderList, false, isSF, isCaiNiaoPrint, false, true, false, this.GetOrderSplitNumDic(), this.GetisPrintedDic(), this.GetOderSplitItemDic());
            }
            else if (printType == "ByAccount")
            {
                list = this.GetNewSplitOrders("CN", sysId, printType);
                if ((list == null) || (list.Count <= 0))
                {
                    return;
                }
                _billOrderList = list;
                this.Presenter.TMSSplitPrint(_billOrderList, false, isSF, isCaiNiaoPrint, false, true, false, this.GetOrderSplitNumDic(), this.GetisPrintedDic(), this.GetOderSplitItemDic());
            }
            else if (printType == "ByJdAlpha")
            {
                list = this.GetNewSplitOrders("WJ", sysId, printType);
                if ((list == null) || (list.Count <= 0))
                {
                    return;
                }
                _billOrderList = list;
                this.Presenter.JdAlphaSplitPrint(_billOrderList, false, isSF, isCaiNiaoPrint, false, true, false, this.GetOrderSplitNumDic(), this.GetisPrintedDic(), this.GetOderSplitItemDic());
            }
            else if (printType == "ByPDD")
            {
                list = this.GetNewSplitOrders("PDD", sysId, printType);
                if ((list == null) || (list.Count <= 0))
                {
                    return;
                }
                _billOrderList = list;
                // This check reads the _sysId field, not the sysId argument, to choose the CJDD
                // print routine.
                if (_sysId == 0x39)
                {
                    this.Presenter.PddCJDDWaybillPrint(_billOrderList, false, isCaiNiaoPrint, false, true, false, this.GetOrderSplitNumDic(), this.GetisPrintedDic(), this.GetOderSplitItemDic());
                }
                else
                {
                    this.Presenter.PddWaybillPrint(_billOrderList, false, isSF, isCaiNiaoPrint, false, true, false, this.GetOrderSplitNumDic(), this.GetisPrintedDic(), this.GetOderSplitItemDic(), false);
                }
            }
            else if (printType == "ByNotPDD")
            {
                // Same order source as ByPDD. It differs only in passing true as the last
                // PddWaybillPrint argument.
                list = this.GetNewSplitOrders("PDD", sysId, printType);
                if ((list == null) || (list.Count <= 0))
                {
                    return;
                }
                _billOrderList = list;
                this.Presenter.PddWaybillPrint(_billOrderList, false, isSF, isCaiNiaoPrint, false, true, false, this.GetOrderSplitNumDic(), this.GetisPrintedDic(), this.GetOderSplitItemDic(), true);
            }
            else if (printType == "ByMELLEDOR")
            {
                // Only ByMELLEDOR has the "GetMore" branch, which goes through GetNewSplitOrdersBySub
                // and may ask whether to reuse numbers.
                if (ConfigData.GetUserConfig("AppConfig", "SFPrint", "SFPrintType", "") == "GetMore")
                {
                    // sysId 0x42a switches both the record type ("DYDD" instead of "MELLEDOR") and
                    // the print routine used below.
                    if (sysId == 0x42a)
                    {
                        list = this.GetNewSplitOrdersBySub("DYDD", sysId, printType);
                    }
                    else
                    {
                        list = this.GetNewSplitOrdersBySub("MELLEDOR", sysId, printType);
                    }
                }
                else if (sysId == 0x42a)
                {
                    list = this.GetNewSplitOrders("DYDD", sysId, printType);
                }
                else
                {
                    list = this.GetNewSplitOrders("MELLEDOR", sysId, printType);
                }
                if ((list == null) || (list.Count <= 0))
                {
                    return;
                }
                this._billOrderList = list;
                if (sysId == 0x42a)
                {
                    this.Presenter.DYDDSplitPrint(this._billOrderList, sysId, printTool, false, this.GetOderSplitItemDic());
                }
                else
                {
                    this.Presenter.MELLEDORSplitPrint(this._billOrderList, sysId, printTool, false, this.GetOderSplitItemDic());
                }
            }
        }

        /// <summary>
        /// Runs DecryptListData under a progress bar titled for decryption. It warns once when any
        /// order was removed and returns the filtered list from the result.
        /// </summary>
        public List<Bill_orders> LoadGateway(List<Bill_orders> list)
        {
            List<object> decryptResult = ExcuteUseProgessBar.Excute("数据解密", new ExcuteDelegate(DecryptListData), new object[] { list }) as List<object>;
            // Index 1 holds the removed-order count set by DecryptListData.
            if ((int)decryptResult[1] > 0)
            {
                XtraMessageBox.Show("部分或全部订单解密失败!本次打印将会过滤这部分数据!");
            }
            return decryptResult[0] as List<Bill_orders>;
        }

        /// <summary>
        /// Sends the grouped decrypt entries shop by shop and concatenates every returned
        /// DataDecrypt. Failed calls are only logged, so the result can be partial or empty but is
        /// never null.
        /// </summary>
        public IList<OBLALIA.Response.DataDecrypt> DecryptBatch(Dictionary<int, IList<OBLALIA.Request.DecryptData>> Decryptdic)
        {
            IList<OBLALIA.Response.DataDecrypt> list = new List<OBLALIA.Response.DataDecrypt>();
            foreach (KeyValuePair<int, IList<OBLALIA.Request.DecryptData>> pair in Decryptdic)
            {
                int key = pair.Key;
                IList<OBLALIA.Request.DecryptData> value = pair.Value;
                // Each shop's entries are cut into batches of up to 0x21 order tags. All entries
                // of one order stay in the same request.
                foreach (IList<OBLALIA.Request.DecryptData> batch in this.SplitDataTag(value, 0x21))
                {
                    OBLALIA.Request.PddOpenDecryptBatchRequest request = new OBLALIA.Request.PddOpenDecryptBatchRequest();
                    request.DataList = batch;
                    // The dictionary key, which is the Shopid, selects the shop whose credentials
                    // the call uses.
                    OBLALIA.Response.PddOpenDecryptBatchResponse response = PDD.NewOrder.PddOpenDecryptBatch(request, key);
                    if ((response != null) && ((response.Response != null) && (response.Response.DataDecryptList != null)))
                    {
                        for (int i = 0; i < response.Response.DataDecryptList.Count; i++)
                        {
                            list.Add(response.Response.DataDecryptList[i]);
                        }
                    }
                    else if (response != null)
                    {
                        if ((response.errorResponse != null) && !string.IsNullOrEmpty(response.errorResponse.error_msg))
                        {
                            Log.WriteLog("解密失败:" + response.errorResponse.error_msg);
                            // Error code "50001" stops the remaining batches for this shop, and
                            // the loop moves on to the next shop without sleeping.
                            if (response.errorResponse.error_code == "50001")
                            {
                                break;
                            }
                        }
                        else
                        {
                            Log.WriteLog("解密失败!body:" + response.Body);
                        }
                    }
                    else
                    {
                        Log.WriteLog("解密失败! response为空!");
                    }
                    // Each batch, whether it succeeded or failed, is followed by a 500 ms pause
                    // before the next request.
                    System.Threading.Thread.Sleep(500);
                }
            }
            return list;
        }

        /// <summary>
        /// Groups entries by DataTag and fills each batch with whole groups until it holds
        /// GroupCount distinct tags. For example, 70 orders with three entries each and GroupCount
        /// 33 give batches of 99, 99 and 12 entries.
        /// </summary>
        public IList<IList<OBLALIA.Request.DecryptData>> SplitDataTag(IList<OBLALIA.Request.DecryptData> Arrs, int GroupCount)
        {
            // A zero or negative group count falls back to 0x21 tags per batch.
            if (GroupCount <= 0)
            {
                GroupCount = 0x21;
            }
            IList<IList<OBLALIA.Request.DecryptData>> batches = new List<IList<OBLALIA.Request.DecryptData>>();
            Dictionary<string, IList<OBLALIA.Request.DecryptData>> dataByTag = new Dictionary<string, IList<OBLALIA.Request.DecryptData>>();
            foreach (OBLALIA.Request.DecryptData data in Arrs)
            {
                if (dataByTag.ContainsKey(data.DataTag))
                {
                    dataByTag[data.DataTag].Add(data);
                }
                else
                {
                    dataByTag[data.DataTag] = new List<OBLALIA.Request.DecryptData> { data };
                }
            }
            int groupSize = GroupCount;
            List<OBLALIA.Request.DecryptData> batch = new List<OBLALIA.Request.DecryptData>();
            int tagCount = 0;
            foreach (KeyValuePair<string, IList<OBLALIA.Request.DecryptData>> pair in dataByTag)
            {
                foreach (OBLALIA.Request.DecryptData tagData in pair.Value)
                {
                    batch.Add(tagData);
                }
                tagCount++;
                // A batch is closed by counting tags, not entries, so its entry count depends on
                // how many entries each tag has.
                if (tagCount == groupSize)
                {
                    batches.Add(batch);
                    batch = new List<OBLALIA.Request.DecryptData>();
                    tagCount = 0;
                }
            }
            // The last batch holds the leftover tags, and it is added only when non-empty.
            if (batch.Count > 0)
            {
                batches.Add(batch);
            }
            return batches;
        }

        /// <summary>
        /// Splits a list into blocks of blockSize, which is raised to at least 20. For 45 items and
        /// size 20, it yields blocks of 20, 20 and 5.
        /// </summary>
        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            blockSize = (blockSize < 20) ? 20 : blockSize;
            // When the whole list fits, the input list itself is returned as the only block, not a
            // copy.
            if (blockSize >= list.Count)
            {
                return new List<IList<T>> { list };
            }
            IList<IList<T>> blocks = new List<IList<T>>();
            List<T> block = new List<T>();
            foreach (T element in list)
            {
                block.Add(element);
                // The position comes from IndexOf, which is the first element equal to this one.
                int index = list.IndexOf(element);
                if (((index + 1) % blockSize) == 0)
                {
                    if (block.Count > 0)
                    {
                        blocks.Add(block);
                    }
                    block = new List<T>();
                }
                // After the final element, the remaining block is added. For an exact multiple
                // such as 40 items, the block was just emptied at index 39, so no empty block is
                // added.
                if ((index == (list.Count - 1)) && (block.Count > 0))
                {
                    blocks.Add(block);
                }
            }
            return blocks;
        }

        /// <summary>
        /// Reports order codes to the waybill type interface per shop, in blocks of 100, with the
        /// given waybill_type. It returns the codes reported as successful and fills errortips with
        /// codes that failed or whose block got no results.
        /// </summary>
        public List<string> WaybillTypeList(Dictionary<int, IList<string>> dic, int type, out List<string> errortips)
        {
            List<string> acceptedOrderCodes = new List<string>();
            errortips = new List<string>();
            foreach (KeyValuePair<int, IList<string>> pair in dic)
            {
                int key = pair.Key;
                // A block size of 100 is above the 20 minimum, so it is used as given.
                foreach (IList<string> block in this.GetBlockList<string>(pair.Value, 100))
                {
                    OBLALIA.Request.PddOpenWaybillTypeReportRequest request = new OBLALIA.Request.PddOpenWaybillTypeReportRequest();
                    request.order_sn_list = block;
                    request.waybill_type = type;
                    OBLALIA.Response.PddOpenWaybillTypeReportResponse response = PDD.NewOrder.PddOpenWaybillTypeReport(request, key);
                    if ((response != null) && ((response.Response != null) && (response.Response.result_list != null)))
                    {
                        if (response.Response.result_list.Count > 0)
                        {
                            foreach (OBLALIA.Response.OpenWaybillTypeResult result in response.Response.result_list)
                            {
                                if (result.success)
                                {
                                    if (!acceptedOrderCodes.Contains(result.order_sn))
                                    {
                                        acceptedOrderCodes.Add(result.order_sn);
                                    }
                                }
                                else if (!errortips.Contains(result.order_sn))
                                {
                                    errortips.Add(result.order_sn);
                                }
                            }
                            // A response with results settles the block. An empty or missing
                            // result acceptedOrderCodes marks every number in the block as failed.
                            continue;
                        }
                    }
                    // Reached when the response is null, has no result list, or has an empty one.
                    // Every code in the block is counted as failed before the failure is logged.
                    foreach (string orderCode in block)
                    {
                        if (!errortips.Contains(orderCode))
                        {
                            errortips.Add(orderCode);
                        }
                    }
                    if (response != null)
                    {
                        Log.WriteLog("拆单报备接口失败!body:" + response.Body);
                        if ((response.errorResponse != null) && !string.IsNullOrEmpty(response.errorResponse.error_msg))
                        {
                            Log.WriteLog("拆单报备接口失败:" + response.errorResponse.error_msg);
                        }
                        else
                        {
                            Log.WriteLog("拆单报备接口失败!body:" + response.Body);
                        }
                    }
                    else
                    {
                        Log.WriteLog("拆单报备接口失败! response为空!");
                    }
                }
            }
            return acceptedOrderCodes;
        }

        /// <summary>
        /// Tests the whole string against regexStr, building a new Regex on each call. A null
        /// number makes Regex.IsMatch throw.
        /// </summary>
        public bool IsVirtualNumber(string numberStr)
        {
            return new Regex(regexStr).IsMatch(numberStr);
        }

        /// <summary>
        /// Returns the first regexStrNew match with "$" and "#" removed, or null if nothing
        /// matches. A match text "$5678#" would give "5678".
        /// </summary>
        public string GetVirtualNumber(string numberStr)
        {
            MatchCollection matcher = this.GetMatcher(numberStr);
            if (matcher.Count < 1)
            {
                return null;
            }
            return matcher[0].Value.Replace("$", "").Replace("#", "");
        }

        /// <summary>
        /// Like GetVirtualNumber, but it takes the second match and returns null when there are
        /// fewer than two.
        /// </summary>
        public string GetExtNumber(string numberStr)
        {
            MatchCollection matcher = this.GetMatcher(numberStr);
            if (matcher.Count < 2)
            {
                return null;
            }
            return matcher[1].Value.Replace("$", "").Replace("#", "");
        }

        private MatchCollection GetMatcher(string numberStr)
        {
            return Regex.Matches(numberStr, regexStrNew);
        }

        /// <summary>
        /// Decrypts phone numbers for one block of orders through the JD order interface and marks
        /// each order with IsDecrypt. It returns true when there was nothing to decrypt or the call
        /// answered with code 200. It returns false, with ErrorMsg set where a message exists, for
        /// a null or empty list or a failed call.
        /// </summary>
        public bool GetOrderListDecryptForJD(ref IList<Bill_orders> orderList, ref string ErrorMsg)
        {
            ErrorMsg = string.Empty;
            int shopid = 0;
            bool isDecrypted = false;
            try
            {
                if ((orderList != null) && (orderList.Count != 0))
                {
                    // The shop is taken from the first order, so every order in the block must
                    // share a Shopid. GetOrderListDecryptDataForJD makes sure of this by grouping
                    // per shop first.
                    shopid = orderList[0].Shopid;
                    List<long> orderIds = new List<long>();
                    for (int j = 0; j < orderList.Count; j++)
                    {
                        // Orders with no desensitised mobile or telephone need no call and count
                        // as decrypted. The others are reset to false, and their Ordercode is
                        // converted to a long id for the request.
                        if (string.IsNullOrEmpty(orderList[j].DesenMobile) && string.IsNullOrEmpty(orderList[j].DesenTelephone))
                        {
                            orderList[j].IsDecrypt = true;
                        }
                        else
                        {
                            orderList[j].IsDecrypt = false;
                            orderIds.Add(DataConvert.ToLong(orderList[j].Ordercode));
                        }
                    }
                    if (orderIds.Count <= 0)
                    {
                        ErrorMsg = string.Empty;
                        foreach (Bill_orders order in orderList)
                        {
                            order.IsDecrypt = true;
                        }
                        return true;
                    }
                    BeltaRel.request.order.OrderGetMobileListRequest request = new BeltaRel.request.order.OrderGetMobileListRequest();
                    request.appName = "云店助手_店铺复制多店打印";
                    request.orderId = orderIds.ToArray();
                    BeltaRel.response.order.OrderGetMobileListResponse response = JD.Order.OrderGetMobileList(request, shopid);
                    // On a failed call, every order that needed decryption keeps IsDecrypt false,
                    // so the caller will remove it.
                    if ((response == null) || response.IsError || (response.ErrCode != "0"))
                    {
                        if (response != null)
                        {
                            ErrorMsg = response.ErrMsg;
                        }
                        return false;
                    }
                    // Only orders that appear in result.data with a non-null model get phone and
                    // mobile filled and become decrypted. Orders missing from the data stay
                    // IsDecrypt false even though the method returns true.
                    if (response.result.code == 200)
                    {
                        isDecrypted = true;
                        Dictionary<string, BeltaRel.domain.order.GetMobileListOrderSensitiveModel> data = response.result.data;
                        foreach (string orderCode in data.Keys)
                        {
                            foreach (Bill_orders order in orderList)
                            {
                                if (order.Ordercode == orderCode)
                                {
                                    BeltaRel.domain.order.GetMobileListOrderSensitiveModel model = data[orderCode];
                                    if (model != null)
                                    {
                                        order.IsDecrypt = true;
                                        order.Receiverphone = model.customerPhone;
                                        order.Receivermobile = model.consMobilePhone;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        ErrorMsg = response.result.message;
                        Log.WriteLog(response.result.message);
                        // Code 0x199 replaces the service message with a fixed notice, while the
                        // original message has already been logged.
                        if (response.result.code == 0x199)
                        {
                            ErrorMsg = "解密次数已用完";
                        }
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exception)
            {
                // After an exception the return value is isDecrypted. It is true if the response code
                // was 200 before the throw, even when not every order was filled.
                Log.WriteLog("收件人信息解密报错，原因：" + exception);
            }
            return isDecrypted;
        }

        /// <summary>
        /// Decrypts JD orders per shop in blocks of 20 under a progress bar. It removes every order
        /// still not marked IsDecrypt from orderlist, which is the caller's own list, and warns
        /// once when any were removed.
        /// </summary>
        private List<Bill_orders> GetOrderListDecryptDataForJD(List<Bill_orders> orderlist)
        {
            bool IsError = false;
            // The delegate's return value is ignored. Its outcome reaches the code below only
            // through the captured IsError flag and the changes it makes to orderlist.
            ExcuteUseProgessBar.Excute("数据解密", s =>
            {
                IList<Bill_orders> failedOrders = new List<Bill_orders>();
                Dictionary<int, IList<Bill_orders>> ordersByShop = new Dictionary<int, IList<Bill_orders>>();
                foreach (Bill_orders bill_orders in orderlist)
                {
                    if (!ordersByShop.ContainsKey(bill_orders.Shopid))
                    { ordersByShop[bill_orders.Shopid] = new List<Bill_orders>(); }
                    ordersByShop[bill_orders.Shopid].Add(bill_orders);
                }
                foreach (KeyValuePair<int, IList<Bill_orders>> pair in ordersByShop)
                {
                    // GetBlockList returns the shop's list itself when it has 20 or fewer orders,
                    // so blocks never mix shops.
                    foreach (IList<Bill_orders> block in GetBlockList<Bill_orders>(pair.Value, 20))
                    {
                        IList<Bill_orders> orderList = block;
                        string ErrorMsg = string.Empty;
                        if (!GetOrderListDecryptForJD(ref orderList, ref ErrorMsg))
                        {
                            Log.WriteLog("解密失败!" + ErrorMsg);
                        }
                        // Whatever the call returned, each order is judged by its own IsDecrypt
                        // flag. A failure in one block does not remove orders from other blocks.
                        foreach (Bill_orders order in orderList)
                        {
                            if (!(order.IsDecrypt || failedOrders.Contains(order)))
                            { failedOrders.Add(order); }
                        }
                    }
                }
                // Removal happens after all blocks are processed, so the per-shop lists being
                // enumerated are not the ones modified.
                foreach (Bill_orders order in failedOrders)
                {
                    orderlist.Remove(order);
                }
                if (failedOrders.Count > 0)
                {
                    IsError = true;
                }
                return true;
            }, new object[] { orderlist });
            // The message box is shown after the progress bar has finished, on the calling thread.
            if (IsError)
            {
                XtraMessageBox.Show("部分订单数据解密失败,本次打印将会过滤这部分订单!", "提示");
            }
            return orderlist;
        }
    }
}
