/*
 * Helpers for the order-printing presenter that batch, filter and report orders around waybill
 * assignment. GetBlockList splits order-number lists into batches, and WaybillTypeList sends those
 * batches per shop to the Pdd waybill-type report call, keeping successes and failures apart.
 * Filtration trims grouped order dictionaries down to a chosen set, and GetOrderFilterResult sorts
 * orders into ship and no-ship lists through FQSDK. The regex helpers take parts out of a
 * logistics number using the class's regexStr and regexStrNew fields. Cancel releases assigned
 * logistics numbers, clears the affected orders and records each cancellation through
 * SaveWaybillCountRecord, while GetAccount and GetBill read courier credentials from user config
 * and copy waybill data between order objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using jalrero.DbEntity;
using jalrero.PDDOrderPrint.View;
using jalrero.PDDOrderPrint.IView;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using OBLALIA.Request;
using OBLALIA.Response;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;

namespace jalrero.PDDOrderPrint.Presenter
{
    /// <summary>
    /// 发货单P
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 分割List
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="blockSize"></param>
        /// <returns></returns>
        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            // Sizes below 20 are raised to 20, so a request for 5 still gives blocks of 20 items.
            blockSize = blockSize < 20 ? 20 : blockSize;
            // When one block can hold everything, the caller's own list instance is returned as
            // the only block, not a copy. An empty list also lands here and yields one empty
            // block.
            if (blockSize >= list.Count)
            {
                return new List<IList<T>>() { list };
            }
            // Example with 250 items and size 100: blocks close after indexes 99 and 199, and the
            // tail check adds the last 50, giving blocks of 100, 100 and 50.
            IList<IList<T>> results = new List<IList<T>>();
            List<T> items = new List<T>();
            int position = 0;
            foreach (T t in list)
            {
                items.Add(t);
                int index = position++;

                // A block closes when it holds exactly blockSize items. The index > 0 test matters
                // only for a size of 1, which the minimum of 20 already rules out.
                if ((index + 1) % blockSize == 0 && index > 0)
                {
                    if (items.Count > 0)
                    {

                        results.Add(items);
                    }
                    items = new List<T>();
                }

                // This adds a partial final block. When the count is an exact multiple of
                // blockSize, items was just reset, so nothing is added twice. For example, 200
                // items with size 100 close at index 199 and leave items empty.
                if (index == list.Count - 1 && items.Count > 0)
                {
                    results.Add(items);
                }
            }
            return results;
        }

        /// <summary>
        /// 筛选订单获取最终提交的订单
        /// </summary>
        /// <param name="_billorder"></param>
        /// <param name="bill"></param>
        /// <param name="bills"></param>
        public void Filtration(ref IList<Bill_order> _billorder, ref Dictionary<string, IList<Bill_order>> bill, ref Dictionary<string, IList<Bill_orders>> bills)
        {
            // First pass: gather every grouped order whose Ordercode is not in _billorder. These
            // are the orders to drop, so only orders matching the chosen list survive.
            IList<Bill_order> billorder = new List<Bill_order>();
            IList<Bill_orders> billords = new List<Bill_orders>();
            // Matching is by Ordercode string through a linear scan, so the cost grows with groups
            // × orders × chosen orders.
            foreach (IList<Bill_order> bis in bill.Values)
            {
                foreach (Bill_order b in bis)
                {
                    bool isex = false;
                    foreach (Bill_order _b in _billorder)
                    {
                        if (_b.Ordercode == b.Ordercode)
                        {
                            isex = true;
                            break;
                        }
                    }
                    if (!isex)
                    {
                        billorder.Add(b);
                    }
                }
            }
            // The same rule applies to the Bill_orders detail rows, matched on their own Ordercode
            // against the chosen Bill_order list.
            foreach (IList<Bill_orders> bis in bills.Values)
            {
                foreach (Bill_orders b in bis)
                {
                    bool isex = false;
                    foreach (Bill_order _b in _billorder)
                    {
                        if (_b.Ordercode == b.Ordercode)
                        {
                            isex = true;
                            break;
                        }
                    }
                    if (!isex)
                    {
                        billords.Add(b);
                    }
                }
            }
            // Removal happens after collection so the lists are not changed while they are being
            // enumerated. Each item is removed from every group, since IList.Remove uses equality
            // and only affects groups that contain it.
            foreach (Bill_order b in billorder)
            {
                foreach (IList<Bill_order> bis in bill.Values)
                {
                    bis.Remove(b);
                }
            }
            foreach (Bill_orders b in billords)
            {
                foreach (IList<Bill_orders> bis in bills.Values)
                {
                    bis.Remove(b);
                }
            }
            // 去除没有订单的物流
            List<string> dels = new List<string>();
            // Keys of emptied groups are collected from both dictionaries. A key that is empty in
            // either one is then removed from both, so the two dictionaries stay keyed alike.
            foreach (KeyValuePair<string, IList<Bill_order>> keyValue in bill)
            {
                if (keyValue.Value.Count <= 0)
                {
                    dels.Add(keyValue.Key);
                }
            }
            foreach (KeyValuePair<string, IList<Bill_orders>> keyValue in bills)
            {
                if (keyValue.Value.Count <= 0)
                {
                    dels.Add(keyValue.Key);
                }
            }
            // Removing a key that a dictionary does not contain has no effect, so a key gathered
            // from only one side is safe to remove from both.
            foreach (string str in dels)
            {
                bill.Remove(str);
                bills.Remove(str);
            }
        }

        /// <summary>
        /// 调用拼多多报备接口
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="type"></param>
        /// <param name="errortips"></param>
        /// <returns></returns>
        public List<string> WaybillTypeList(Dictionary<int, IList<string>> dic, int type, out List<string> errortips)
        {
            List<string> rights = new List<string>();
            errortips = new List<string>();

            // Each dictionary key is a shop id and its value holds that shop's order numbers. Each
            // shop is reported with its own calls.
            foreach (KeyValuePair<int, IList<string>> keyValue in dic)
            {
                int shopid = keyValue.Key;
                // Batches never go below 20 numbers and here hold up to 100. For example, 230
                // numbers for one shop produce calls of 100, 100 and 30.
                foreach (IList<string> olist in GetBlockList(keyValue.Value, 100))
                {
                    PddOpenWaybillTypeReportRequest request = new PddOpenWaybillTypeReportRequest();
                    request.order_sn_list = olist;
                    request.waybill_type = type;
                    PddOpenWaybillTypeReportResponse presponse = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.PddOpenWaybillTypeReport(request, shopid);
                    // Only a response with a non-empty result_list is read per order. Each
                    // order_sn goes to rights on success or to errortips on failure, with
                    // duplicates skipped in both lists.
                    if (presponse != null && presponse.Response != null && presponse.Response.result_list != null
                        && presponse.Response.result_list.Count > 0)
                    {
                        foreach (OpenWaybillTypeResult owtr in presponse.Response.result_list)
                        {
                            if (owtr.success)
                            {
                                if (!rights.Contains(owtr.order_sn))
                                {
                                    rights.Add(owtr.order_sn);
                                }
                            }
                            else
                            {
                                if (!errortips.Contains(owtr.order_sn))
                                {
                                    errortips.Add(owtr.order_sn);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no usable result, every number in the batch counts as failed, and
                        // the body or error message is logged when a response object exists.
                        foreach (string s in olist)
                        {
                            if (!errortips.Contains(s))
                            {
                                errortips.Add(s);
                            }
                        }
                        if (presponse != null)
                        {
                            Renrafen.CommonUtil.Log.WriteLog("报备接口失败!body:" + presponse.Body);
                            if (presponse.errorResponse != null && !string.IsNullOrEmpty(presponse.errorResponse.error_msg))
                            {
                                Renrafen.CommonUtil.Log.WriteLog("报备接口失败:" + presponse.errorResponse.error_msg);
                            }
                            else
                            {
                                Renrafen.CommonUtil.Log.WriteLog("报备接口失败!body:" + presponse.Body);
                            }
                        }
                        else
                        {
                            Renrafen.CommonUtil.Log.WriteLog("报备接口失败! response为空!");
                        }
                    }
                }
            }

            return rights;
        }

        /// <summary>
        /// 正则匹配物流单号是否为虚拟号
        /// </summary>
        /// <param name="numberStr"></param>
        /// <returns></returns>
        public bool IsVirtualNumber(string numberStr)
        {
            // A new Regex is built from the class's regexStr on every call, so the pattern is read
            // at call time.
            Regex regex = new Regex(regexStr);
            return regex.IsMatch(numberStr);
        }

        /// <summary>
        /// 获取物流单号虚拟号
        /// </summary>
        /// <param name="numberStr"></param>
        /// <returns></returns>
        public string GetVirtualNumber(string numberStr)
        {
            // Matches come from regexStrNew, which differs from the pattern IsVirtualNumber tests,
            // so a number can pass one check and not the other.
            MatchCollection matcher = GetMatcher(numberStr);

            if (matcher.Count < 1)
            {
                return null;
            }
            // The first match is taken as the virtual number, with every "$" and "#" removed. If
            // nothing matches, the result is null rather than an empty string.
            return matcher[0].Value.Replace("$", "").Replace("#", "");
        }

        /// <summary>
        /// 获取物流单号扩展号
        /// </summary>
        /// <param name="numberStr"></param>
        /// <returns></returns>
        public string GetExtNumber(string numberStr)
        {

            MatchCollection matcher = GetMatcher(numberStr);

            // The extension number is the second match of the same pattern, so a number with only
            // one match returns null here while GetVirtualNumber still succeeds.
            if (matcher.Count < 2)
            {
                return null;
            }
            return matcher[1].Value.Replace("$", "").Replace("#", "");
        }

        /// <summary>
        /// 正则匹配
        /// </summary>
        /// <param name="numberStr"></param>
        /// <returns></returns>
        private MatchCollection GetMatcher(string numberStr)
        {
            // Regex.Matches throws ArgumentNullException on a null input, so both getters need a
            // non-null number.
            return Regex.Matches(numberStr, regexStrNew);
        }

        /// <summary>
        /// 自动保存物流公司
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object AutoSaveLogisticCompany(params object[] parms)
        {
            string errors = string.Empty;
            // parms[0] must be an IList<Bill_order>, or the "as" cast yields null. parms[1] is
            // converted to a bool flag for confirmation checks.
            IList<Bill_order> _billOrderList = parms[0] as IList<Bill_order>;
            bool vaildateQueren = Renrafen.CommonUtil.DataConvert.ToBoolean(parms[1]);
            // The third argument is passed as true. The error text returned through errors is
            // discarded, so only the return value reaches the caller.
            return ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, vaildateQueren, true, out errors);
        }

        /// <summary>
        /// 保存订单匹配仓库
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object SaveOrder(params object[] parms)
        {
            IList<Bill_order> _billOrderList = parms[0] as IList<Bill_order>;
            // Same params-array shape as AutoSaveLogisticCompany: parms[0] is cast to the order
            // list and passed with true to the sale-chooser presenter's save.
            return _ChooseSalerPresenter.SaveOrder(_billOrderList, true);
        }

        /// <summary>
        /// 调用丰桥订单筛选接口，筛选正常的订单
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="rightList"></param>
        /// <param name="wrongList"></param>
        public void GetOrderFilterResult(IList<Bill_order> _billOrderList, ref IList<Bill_order> rightList, ref IList<Bill_order> wrongList)
        {
            // Both output lists are replaced, so any lists the caller passed in are ignored and
            // not appended to.
            rightList = new List<Bill_order>();
            wrongList = new List<Bill_order>();
            foreach (Bill_order bill in _billOrderList)
            {
                // "SF" prefixes the config keys for the client code and check word read below, so
                // each lookup ends in "SFKDNClientCodeValue" or "SFKDNCheckWordValue".
                string pinyin = "SF";
                string address = string.Empty;
                string arrivecity = string.Empty;
                string arrivedistrict = string.Empty;
                string arriveorg = string.Empty;
                string receiverstreetaddress = string.Empty;
                Sys_sysDistrict district = null;
                // The receiver's district record is looked up by id. Its parent decides whether
                // the record is a second-level or a third-level area.
                Sys_sysDistrict dw = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(bill.Receiverdistrictid);

                //客户编码
                string FQ_KDNClientCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNClientCode", pinyin + "KDNClientCodeValue", "");
                //校验码
                string FQ_KDNCheckWord = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNCheckWord", pinyin + "KDNCheckWordValue", "");
                if (dw != null)
                {
                    district = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(dw.Parentid);
                    if (district != null)
                    {
                        // A parent with Parentid 0 is top level, so dw itself is taken as the
                        // district and its Parent as the city. Otherwise dw is one level deeper:
                        // its Parent fills the district, its own name the third part, and the
                        // grandparent name the city.
                        if (district.Parentid == 0)
                        {
                            arrivedistrict = dw.District;
                            arrivecity = dw.Parent;
                        }
                        else
                        {
                            arrivedistrict = dw.Parent;
                            arriveorg = dw.District;
                            arrivecity = district.Parent;
                        }
                    }
                }
                else
                {
                    if (bill != null)
                    {
                        // With no district record, the space-separated Receiverdistrict text is
                        // used instead. For example, "A B C" gives city A, district B and third
                        // part C, "A B" fills only city and district, and any other part count
                        // leaves all three empty.
                        string[] srr = bill.Receiverdistrict.Split(' ');
                        if (srr.Length == 3)
                        {
                            arrivecity = srr[0];
                            arrivedistrict = srr[1];
                            arriveorg = srr[2];
                        }
                        else if (srr.Length == 2)
                        {
                            arrivecity = srr[0];
                            arrivedistrict = srr[1];
                        }

                    }
                }
                receiverstreetaddress = string.IsNullOrEmpty(bill.Receiverstreetaddress) ? string.Empty : bill.Receiverstreetaddress;
                // The address sent for filtering is city, district, third part and street joined
                // with no separators. A missing street adds nothing.
                address = arrivecity + arrivedistrict + arriveorg + receiverstreetaddress;
                // Each order is filtered with its own request, with FilterType 1, the Ordercode as
                // order id and the joined address, authenticated with the two config values above.
                string ret = FQSDK.FQClient.OrderFilter(new
                     FQSDK.OrderFilterRequest() { FilterType = 1, Orderid = bill.Ordercode, DAddress = address }, FQ_KDNClientCode, FQ_KDNCheckWord);
                // The same XML reply is parsed twice: first for its Head, and only when Head is
                // "OK" for the body that carries the filter result.
                if ((FQSDK.FQClient.Xml2Object(typeof(FQSDK.OrderFilterResponseHead), ret) as FQSDK.OrderFilterResponseHead).Head == "OK")
                {
                    FQSDK.OrderFilterResponseBody orderFilterResponseBody = FQSDK.FQClient.Xml2Object(typeof(FQSDK.OrderFilterResponseBody), ret) as FQSDK.OrderFilterResponseBody;
                    if (orderFilterResponseBody != null)
                    {
                        FQSDK.OrderFilterResponse body = orderFilterResponseBody.Body;
                        if (body != null)
                        {
                            FQSDK.OrderFilter orderFilter = body.OrderFilter;
                            //2.可正常发货
                            if (orderFilter.FilterResult == "2")
                            {
                                rightList.Add(bill);
                            }
                            else
                            {
                                // Any filter result other than "2" sends the order to wrongList,
                                // with the service's Remark copied into ErrorMsg for display.
                                bill.ErrorMsg = orderFilter.Remark;
                                wrongList.Add(bill);
                            }
                        }
                    }
                }
                else
                {
                    // When Head is not "OK", the order is put in neither list. Only its ErrorMsg
                    // is set, and only if the error element parses.
                    FQSDK.OrderFilterResponseError error = FQSDK.FQClient.Xml2Object(typeof(FQSDK.OrderFilterResponseError), ret) as FQSDK.OrderFilterResponseError;
                    if (error != null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("筛选丰桥订单接口报错，错误原因：" + error.Error);
                        bill.ErrorMsg = error.Error;
                    }
                }
            }
        }


        /// <summary>
        /// 获取账户名密码
        /// </summary>
        /// <param name="kdName"></param>
        /// <returns></returns>
        public string GetAccount(string kdName)
        {
            string account = string.Empty;
            string password = string.Empty;
            string customerCode = string.Empty;
            // Courier names are matched exactly. A name matching no branch leaves all three values
            // empty, so the result is just the separator.
            if (kdName == "圆通")
            {
                // The kdDefaultInfo entry picks which stored account to use. "1" or "0" selects
                // the unnumbered keys, such as ytAccount and ytPassword.
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "1"
                    || Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "0")
                {
                    account = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount", "");
                    password = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword", "");
                }
                else
                {
                    // Any other selection is left-padded to two digits and appended to the key.
                    // For example, "3" reads ytAccount03 and ytPassword03. An empty selection
                    // becomes "00".
                    account = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                    password = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "中通")
            {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "1"
                    || Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "0")
                {
                    account = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount", "");
                    password = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword", "");
                }
                else
                {
                    account = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                    password = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "申通")
            {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "1"
                     || Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "0")
                {
                    account = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount", "");
                    password = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword", "");
                }
                else
                {
                    account = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                    password = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "韵达")
            {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "1"
                               || Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "0")
                {
                    account = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount", "");
                    password = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword", "");
                }
                else
                {
                    account = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                    password = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "安能")
            {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "1"
                               || Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "0")
                {
                    account = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount", "");
                    password = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword", "");
                }
                else
                {
                    account = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                    password = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世")
            {
                // Here the default for the selection is "0", so an unset entry takes the
                // unnumbered keys, unlike the earlier branches whose default is empty and
                // therefore lead to the "00" keys.
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "1"
                     || Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "0")
                {
                    account = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount", "");
                    password = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword", "");
                    customerCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode", "");
                }
                else
                {
                    account = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    password = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    // The numbered customer-code key is suffixed with the bsCustomerCode
                    // selection, not with the bsAccount selection used for the account and
                    // password.
                    customerCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsCustomerCode", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世供应链")
            {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "1"
                     || Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "0")
                {
                    account = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount", "");
                    password = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword", "");
                    customerCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode", "");
                }
                else
                {
                    account = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    password = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    customerCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                }
            }
            // Only this courier returns three slash-separated parts,
            // "account/password/customerCode". Every other name returns "account/password".
            if (kdName == "百世供应链")
            {
                return account + "/" + password + "/" + customerCode;
            }
            return account + "/" + password;
        }

        /// <summary>
        /// 生成百世订单号
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public string CreateBSOrder(IList<int> orderIdList)
        {
            return string.Empty;
        }

        /// <summary>
        /// 订单电子面单统计
        /// </summary>
        /// <param name="ordercode"></param>
        /// <param name="logisticsno"></param>
        /// <param name="logisticscompanyid"></param>
        /// <param name="logisticscompany"></param>
        /// <param name="sysId"></param>
        /// <param name="sourceFrom"></param>
        /// <param name="operationType"></param>
        public void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany, int sysId, string sourceFrom, int operationType)
        {
            // Counting runs only when the flag reads exactly "true". An unset flag defaults to
            // "true", so recording is on unless turned off.
            if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoCount", "26IsOpenCount", "true") == "true")
            {
                // The "jalrero" prefix is added both to the lookup and to the saved number, so
                // the duplicate check matches records written here. Records are counted once per
                // number and operation type.
                if (!_ordersPrintLogisticsSingleService.GetWaybillCount("jalrero" + logisticsno, operationType, "")) // 如果单号不统计过
                {
                    Bill_waybillCount bill = new Bill_waybillCount();
                    bill.OrderCode = ordercode;
                    bill.LogiscticsNo = "jalrero" + logisticsno;
                    bill.ShipCompanyId = logisticscompanyid;
                    bill.ShipCompanyName = logisticscompany;
                    bill.SysId = sysId;
                    bill.OperationType = operationType;
                    // The three time fields hold formatted text taken from three separate reads of
                    // DateTime.Now, so they can differ slightly at a second boundary.
                    bill.OperationTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    bill.SourceFrom = sourceFrom;
                    bill.CreateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    bill.ModifyTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    _ordersPrintLogisticsSingleService.SaveWaybillCount(bill);
                }
            }
        }

        /// <summary>
        /// 取消分配单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="updatedOrderList"></param>
        /// <returns></returns>
        public string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            //取消分配单号时先筛选物流单号和物流公司
            IList<Bill_order> newBillOrderList = new List<Bill_order>();
            // Orders are reduced to one per logistics number, keeping the first seen. For example,
            // orders with numbers X, X, Y leave X and Y. Each number is then cancelled once.
            foreach (Bill_order bill in _billOrderList)
            {
                bool isHave = false;
                if (newBillOrderList.Count > 0)
                {
                    foreach (Bill_order nBill in newBillOrderList)
                    {
                        if (nBill.Logisticsno == bill.Logisticsno)
                        {
                            isHave = false;
                            break;
                        }
                        else
                        {
                            isHave = true;
                        }
                    }
                }
                else
                {
                    isHave = true;
                }

                if (isHave)
                {
                    newBillOrderList.Add(bill);
                }
            }

            string reason = string.Empty;
            string result = string.Empty;
            IList<Bill_order> updatedNewBillOrderList = new List<Bill_order>();
            foreach (Bill_order bill in newBillOrderList)
            {
                // Every order sharing this logistics number is loaded, so all of them are cleared
                // together when the cancel succeeds.
                IList<Bill_order> orderList = _orderListService.GetOrderByLogisticNo(bill.Logisticsno);
                if (orderList.Count > 0)
                {
                    // The shared order codes are comma-joined into reason. Because reason is
                    // declared outside the loop, codes from earlier numbers are carried into later
                    // cancel requests.
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i == orderList.Count - 1)
                        {
                            reason += orderList[i].Ordercode;
                        }
                        else
                        {
                            reason += orderList[i].Ordercode + ",";
                        }
                    }
                }
                // The share flag is compared case-insensitively. "true" cancels through the shared
                // waybill-code presenter using only the number and company id, and any other value
                // uses the Cainiao print path with package flag, order code, reason and shop id.
                string isOpenShare = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");
                string result_cn = string.Empty;
                if (isOpenShare.ToLower() == "true")
                {
                    result_cn = CNWaybillCodeGetPresenter.CancelPrintedOrder(bill.Logisticsno, bill.Logisticscompanyid);
                }
                else
                {
                    result_cn = OrderPrintByCaiNiaoPresenter.CancelPrintedOrder(bill.IsPackage, bill.Ordercode, bill.Logisticsno, bill.Logisticscompanyid, reason, bill.PrintedShopId);
                }

                // An empty result string from either cancel path means success. Any text is
                // treated as an error message.
                if (string.IsNullOrEmpty(result_cn))
                {
                    foreach (Bill_order order in orderList)
                    {
                        string oldLogisticsNo = order.Logisticsno;
                        // Logistics number, company, package flag and delivery print number are
                        // blanked so the order can get a new waybill.
                        order.Logisticsno = "";
                        order.Logisticscompany = "";
                        order.IsPackage = 0;
                        order.Deliveryprintno = "";
                        updatedNewBillOrderList.Add(order);
                        Bill_LogisticsNoCount model = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(order.Ordercode);
                        if (model != null)
                        {
                            string logisticsNo = string.Empty;
                            // The old number is cut out of the stored comma list, and the list is
                            // rebuilt without empty entries. For example, "A,B,C" minus B becomes
                            // "A,,C" and then "A,C". A list with no comma left is saved as it
                            // stands.
                            model.LogisticsNo = model.LogisticsNo.Replace(oldLogisticsNo, "");
                            if (model.LogisticsNo.Contains(","))
                            {
                                foreach (string strNo in model.LogisticsNo.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(strNo))
                                    {
                                        logisticsNo += strNo + ",";
                                    }
                                }
                                model.LogisticsNo = logisticsNo.Trim(',');
                            }
                            model.Modifytime = System.DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(model);
                        }
                    }
                    // updatedNewBillOrderList grows across loop iterations, so each successful
                    // cancel passes every order cleared so far to the update, and updatedOrderList
                    // ends up holding all cleared orders.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedNewBillOrderList);
                    updatedOrderList = updatedNewBillOrderList;
                    // The cancel is counted under system id 26 using the deduplicated order's
                    // number, so the duplicate check in SaveWaybillCountRecord stops a second
                    // record for the same number and operation.
                    SaveWaybillCountRecord(bill.Ordercode, bill.Logisticsno, bill.Logisticscompanyid, bill.Logisticscompany, 26, "淘宝菜鸟接口", (int)E_OperationType.Cancel);
                }
                else
                {
                    // Failed cancels are joined with ";" after each message. An empty return value
                    // means every number was cancelled.
                    result += result_cn + ";";
                }
            }
            // The caller sees failures only through this string, and updatedOrderList is assigned
            // only when at least one cancel succeeds.
            return result;
        }

        /// <summary>
        /// 获取订单物流菜鸟配置
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="order"></param>
        /// <param name="shopID"></param>
        public void GetBill(Bill_order bill,Bill_orders order,int shopID)
        {
            #region 订单物流菜鸟数据
            // Waybill fields are copied from the detail row onto the order. An empty number in the
            // detail row overwrites any number already on the order.
            bill.Logisticsno = order.Logisticsno;//物流单号(没有单号传空值)
            bill.ShortAddress = order.ShortAddress;//短地址
            bill.ReCityCode = order.ReCityCode;
            bill.SellShopName = order.SellShopName;
            bill.HTKYDestAddress = order.HTKYDestAddress;
            bill.STODesteAddress = order.STODesteAddress;
            bill.BuyerShopName = order.Buyernick;
            // Price and quantity come from the order's own Payment and Nums, not from the detail
            // row.
            bill.ItemPrice = bill.Payment;//商品金额
            bill.ItemNums = bill.Nums;//商品数量
            // The monthly account and card number are read from user config on every call, not
            // from either order object.
            bill.MonthAccount = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");//月结账号
            bill.CardNumber = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");//卡号
            bill.PackageCenterCode = order.PackageCenterCode;//集包地编码
            bill.PackageCenterName = order.PackageCenterName;//集包地名称
            // The shop id comes from the argument. Cancel later passes this PrintedShopId to the
            // Cainiao cancel call.
            bill.PrintedShopId = shopID;//平台订单来自那个子平台Id
            bill.IsPackage = order.IsPackage;
            bill.PrintConfig = order.PrintConfig;
            bill.ShippingBranchName = order.ShippingBranchName;
            bill.ShippingBranchCode = order.ShippingBranchCode;
            bill.CN_ShopID = order.CN_ShopID;
            bill.CN_IsJoin = order.CN_IsJoin;
            bill.CN_IsFenxiao = order.CN_IsFenxiao;
            bill.IsCaiNiaoPrint = order.IsCaiNiaoPrint;//菜鸟打印

            bill.PrintBatchTime = order.PrintBatchTime;//出库批次时间
            bill.PrintPageIndex = order.PrintPageIndex;//订单在出库批次时间中的位置

            //添加模板和图片地址
            bill.TemplateUrl = order.TemplateUrl;
            bill.IsvUrl = order.IsvUrl;
            bill.RouteCode = order.RouteCode;
            bill.Buyernick = order.Buyernick;
            bill.Buyermessage = order.Buyermessage;
            bill.Orderremark = order.Orderremark;
            bill.Receiverphone = order.Receiverphone;
            bill.Receivermobile = order.Receivermobile;
            bill.KcSaleCheckCode = order.KcSaleCheckCode;
            bill.KcSaleCheckInCode = order.KcSaleCheckInCode;
            //收件和发件密文
            bill.EncryptedData = order.EncryptedData;
            bill.Signature = order.Signature;
            bill.Ver = order.Ver;
            #endregion
        }
    }
}
