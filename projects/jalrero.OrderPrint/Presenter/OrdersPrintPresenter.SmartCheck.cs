/*
 * Checks loaded orders against the chosen shipping template's courier, then converts orders
 * between the Bill_order and Bill_orders shapes. SmartCheckProvinceWithBill runs
 * SmartCheckProvince under a progress bar. SmartCheckProvince splits the orders into three chunks,
 * one background thread each. Every thread runs SmartCheck, which records pass or fail, reasons
 * and the matched logistics partner in dictionaries all threads share, locking on the pass/fail
 * map. The caller blocks on one ManualResetEvent per thread through WaitAllThreadListClose.
 * CheckIsExit separately probes a native print component by loading it, calling its init and close
 * exports, and unloading it.
 */
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.DbEntity;
using System.Collections.Generic;
using System;
using jalrero.Tool.Service;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ServiceProxy;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using System.Windows.Forms;
using jalrero.OrderPrint.IView;
using Jalrero.OrderCommon.LogisticsTmp.View;
using System.Threading;
using Renrafen.ToolBox.DbEntity.Singleton;
using System.Runtime.InteropServices;
using System.Reflection;

namespace jalrero.OrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region 物流单

        /// <summary>
        /// Lists the company code of every ship company whose name, cut to its first two
        /// characters, appears in the text. A four-character name is matched by its first two
        /// characters alone, and a one- or two-character name is used whole. The remark must not be
        /// null, because IndexOf is called on it directly.
        /// </summary>
        private IList<string> CheckRemark(string remark)
        {
            IList<string> shipNameList = new List<string>();
            foreach (Sys_shipCompany ship in ToolServer.BaseData.GetShipCompanyList())
            {
                string shipName = "";
                if (ship.Name.Length > 2)
                {
                    shipName= ship.Name.Substring(0, 2);
                }
                else
                {
                    shipName = ship.Name;
                }
                // A company whose name is empty matches every remark, because IndexOf of an empty
                // string returns 0.
                if (remark.IndexOf(shipName)>=0)
                {
                    // Uses the same conversion with argument 1 as GetShipCompanyCode, so the
                    // values collected here can be compared with the template's company code in
                    // SmartCheck.
                    Sys_sysShipCompany sysShip = ToolServer.BaseData.ConvertShipCompanyBySysId(ship.Id, 1);
                    if (sysShip != null)
                    {
                        shipNameList.Add(sysShip.Value);
                    }
                }
            }
            return shipNameList;
        }

        /// <summary>
        /// Asks the Top API which online logistics partners serve this order's route, and returns
        /// the one whose company code equals the current shipping template's. Returns null when no
        /// partner matches. The source is the district code of the order's delivery address, and
        /// the target is the receiver district's code. Each call is a remote request, so SmartCheck
        /// makes it outside its lock.
        /// </summary>
        private LogisticsPartner CheckLogistics(Bill_order order)
        {
            //查询单个物流模版
            LogisticsPartnersGetRequest request = new LogisticsPartnersGetRequest();
            request.ServiceType = "online";
            //发货地区编码
            if (order.Deliveryaddressid != 0)
            {
                Bill_deliveryAddress deliveryAddress = _ordersPrintLogisticsSingleService.GetDeliveryAddress(order.Deliveryaddressid);
                string City = string.Empty;
                string District = string.Empty;
                if (deliveryAddress != null)
                {
                    if (!string.IsNullOrEmpty(deliveryAddress.City))
                    {
                        City = deliveryAddress.City.Trim();
                    }
                    if (!string.IsNullOrEmpty(deliveryAddress.District))
                    {
                        District = deliveryAddress.District.Trim();
                    }
                }
                // A missing address, or a city or district with no match, gives an empty code
                // here, and SourceId is then set to an empty string rather than left unset.
                string DistrictCode = GetDistrictidByCityAndDistrict(City, District);
                request.SourceId = DistrictCode;
              
            }
            //收件地区编码
            string TargetId = string.Empty;
            // TargetId is only set when the receiver district is found and its code is non-empty.
            // Otherwise the request goes out without a target.
            if ( ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid)!=null)
            {
                TargetId = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid).Districtcode;
            }
            if (!string.IsNullOrEmpty(TargetId))
            {
                request.TargetId = TargetId;
            }
                
            // The request is sent on behalf of the order's own shop, so orders from different
            // shops in one batch are looked up with their own shop's access.
            LogisticsPartnersGetResponse response = ToolServer.Taobao.WuliuNew.LogisticsPartnersGet(request, order.Shopid);

            //匹配物流公司
            string CompanyCode = GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
            // The first partner with a matching code wins, and later matches are ignored.
            foreach (LogisticsPartner logi in response.LogisticsPartners)
            {
                if (logi.Partner.CompanyCode == CompanyCode)
                {
                    return logi;
                }
            }

            //买家模版没找到
            return null;
        }

        /// <summary>
        /// Maps an internal ship company id to its code through conversion type 1. Returns an empty
        /// string when there is no mapping, and then it equals no partner code or remark entry.
        /// </summary>
        private string GetShipCompanyCode(int id)
        {
            var shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(id, 1);
            return shipCompany != null ? shipCompany.Value : string.Empty;
        }
        /// <summary>
        /// Looks up the children of the named city and returns the code of the child whose name
        /// equals the district exactly, after the caller's trimming. Returns an empty string when
        /// the city has no children or no child name matches.
        /// </summary>
        private string GetDistrictidByCityAndDistrict(string City, string District)
        {
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentName(1, City);
            if (districtList != null && districtList.Count > 0)
            {
                // Find needs a List, so the IList result is cast. The comparison is exact and
                // case-sensitive.
                Sys_sysDistrict district = (districtList as List<Sys_sysDistrict>).Find(p=>p.District== District);
                if (district != null)
                {
                    return district.Districtcode;
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }
        #region 多线程，智能检测
        /// <summary>
        /// Blocks until every handle in the list is signalled. WaitHandle.WaitAll accepts at most
        /// 64 handles per call, so longer lists are cut into groups of 64 that are waited on one
        /// after another. For example, 130 handles give groups 0–63 and 64–127, plus a remainder of
        /// 2 handles.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();
            // Any count of 64 or more takes the grouping path. Shorter lists are waited on in a
            // single call.
            if (waits.Count / 64 > 0)
            {
                int count = waits.Count / 64;
                int surplus = 0;
                for (int i = 0; i < count; i++)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int number = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        list.Add(waits[j]);
                        number++;
                    }
                    dic.Add(i, list);
                }
                if (waits.Count % 64 > 0)
                {
                    // The remainder is the handles past the last full group. For 130 handles, 130
                    // - 2*64 = 2.
                    surplus = waits.Count - count * 64;
                }
                if (surplus > 0)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int number2 = 0;
                    for (int j = 0; j < surplus; j++)
                    {
                        list.Add(waits[count * 64 + j]);
                        number2++;
                    }
                    // The remainder group's key only needs to differ from the full groups' keys
                    // 0..count-1, since the dictionary is only iterated.
                    dic.Add(count + 1, list);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> kvp in dic)
                {
                    if (kvp.Value.Count > 0)
                    {
                        EventWaitHandle[] tempWaits = kvp.Value.ToArray();
                        // Groups are waited on in turn, so the method returns only after all
                        // groups are signalled, whatever order the threads finish in.
                        WaitHandle.WaitAll(tempWaits);
                    }
                }
            }
            else
            {
                // SmartCheckProvince only calls this with one to three handles, so this path is
                // taken there. It never passes an empty list, because it checks the count first.
                EventWaitHandle[] tempWaits = waits.ToArray();
                WaitHandle.WaitAll(tempWaits);
            }
        }

        /// <summary>
        /// Runs SmartCheckProvince through the progress-bar helper with the title 智能检测 and passes
        /// the order list as its only argument. The result is cast with 'as', so anything other
        /// than an object[] arrives as null.
        /// </summary>
        private object[] SmartCheckProvinceWithBill(IList<Bill_order> _billOrderList)
        {
            return ExcuteUseProgessBar.Excute("智能检测", SmartCheckProvince, _billOrderList) as object[];
        }

        /// <summary>
        /// Runs the smart check across up to three background threads and waits for all of them.
        /// The result array holds, in this order: the reasons map, the partner map, the pass/fail
        /// map, clones of the input orders, and the number of orders that have a reason.
        /// </summary>
        private object[] SmartCheckProvince(params object[] parms)
        {
            // The shared handle list is replaced on every run, so handles from an earlier run are
            // never waited on again.
            _waits = new List<EventWaitHandle>();
            IList<Bill_order> _billOrderList = parms[0] as IList<Bill_order>;
            IList<Bill_order> _newBillOrderList = new List<Bill_order>();
            _newBillOrderList.Clear();
            // The clones are taken before any checking and returned unchanged. The dictionaries
            // are keyed by the original order objects, not by these clones.
            for (int i = 0; i < _billOrderList.Count; i++)
            {
                _newBillOrderList.Add(_billOrderList[i].Clone());
            }

            // These three dictionaries are the same instances in all three SmartCheckEntity
            // objects. The threads write to them concurrently and serialise on the DicList lock.
            Dictionary<Bill_order, bool> DicList = new Dictionary<Bill_order, bool>();
            Dictionary<Bill_order, LogisticsPartner> DicInfo = new Dictionary<Bill_order, LogisticsPartner>();
            Dictionary<Bill_order, string> DicReason = new Dictionary<Bill_order, string>();
            int wrongNums = 0;

            SmartCheckEntity OneCheck = new SmartCheckEntity();
            SmartCheckEntity TwoCheck = new SmartCheckEntity();
            SmartCheckEntity ThreeCheck = new SmartCheckEntity();

            IList<Bill_order> billOrderList1 = new List<Bill_order>();
            IList<Bill_order> billOrderList2 = new List<jalrero.OrderPrint.DbEntity.Bill_order>();
            IList<Bill_order> billOrderList3 = new List<jalrero.OrderPrint.DbEntity.Bill_order>();
            // Orders are dealt round-robin by index. With 7 orders, chunk one gets indices 0, 3
            // and 6, chunk two gets 1 and 4, and chunk three gets 2 and 5.
            for (int i = 0; i < _billOrderList.Count; i++)
            {
                if (i % 3 == 0)
                {
                    billOrderList1.Add(_billOrderList[i]);
                }
                else if (i % 3 == 1)
                {
                    billOrderList2.Add(_billOrderList[i]);
                }
                else if (i % 3 == 2)
                {
                    billOrderList3.Add(_billOrderList[i]);
                }
            }
            // A thread and its event are only created for a non-empty chunk. With one or two
            // orders, fewer than three threads run, and _waits holds only their events.
            if (billOrderList1.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> Dic1 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent mre1 = new ManualResetEvent(false);
                _waits.Add(mre1);
                OneCheck.billOrderList = billOrderList1;
                OneCheck.DicList = DicList;
                OneCheck.DicInfo = DicInfo;
                OneCheck.DicReason = DicReason;
                // wrongNums is an int, so each entity receives its own copy of 0, not a shared
                // counter.
                OneCheck.wrongNums = wrongNums;
                Dic1.Add(mre1, OneCheck);
                // The thread takes a one-entry dictionary that pairs its event with its work.
                // Background threads do not keep the process alive if the application exits during
                // a check.
                Thread ThreadsCheckOne = new Thread(SmartCheck) { IsBackground = true };
                ThreadsCheckOne.Start(Dic1); //添加到线程中
            }
            if (billOrderList2.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> Dic2 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent mre2 = new ManualResetEvent(false);
                _waits.Add(mre2);
                TwoCheck.billOrderList = billOrderList2;
                TwoCheck.DicList = DicList;
                TwoCheck.DicInfo = DicInfo;
                TwoCheck.DicReason = DicReason;
                TwoCheck.wrongNums = wrongNums;
                Dic2.Add(mre2, TwoCheck);
                Thread ThreadsCheckTwo = new Thread(SmartCheck) { IsBackground = true };
                ThreadsCheckTwo.Start(Dic2); //添加到线程中
            }

            if (billOrderList3.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> Dic3 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent mre3 = new ManualResetEvent(false);
                _waits.Add(mre3);
                ThreeCheck.billOrderList = billOrderList3;
                ThreeCheck.DicList = DicList;
                ThreeCheck.DicInfo = DicInfo;
                ThreeCheck.DicReason = DicReason;
                ThreeCheck.wrongNums = wrongNums;
                Dic3.Add(mre3, ThreeCheck);
                Thread ThreadsCheckThree = new Thread(SmartCheck) { IsBackground = true };
                ThreadsCheckThree.Start(Dic3); //添加到线程中
            }

            // Blocks the progress-bar worker until every started thread has set its event. The
            // dictionaries are complete only after this returns.
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }
            // DicReason.Count is the number of orders with at least one recorded reason, and it is
            // read after all threads have finished.
            return new object[] { DicReason, DicInfo, DicList, _newBillOrderList, DicReason.Count };
        }
        /// <summary>
        /// Thread body. It runs four checks for each order in its chunk. An order ends up false in
        /// DicList if any check fails, and each failure appends a reason label to DicReason, joined
        /// by ", ". For example, a seller remark naming another courier plus a province failure
        /// gives "来自卖家备注, 来自省份默认快递".
        /// </summary>
        private void SmartCheck(object item)
        {
            foreach (KeyValuePair<EventWaitHandle, SmartCheckEntity> kvp in item as Dictionary<EventWaitHandle, SmartCheckEntity>)
            {
                SmartCheckEntity smartCheck = kvp.Value;
                IList<Bill_order> billOrderList = smartCheck.billOrderList;
                Dictionary<Bill_order, bool> DicList = smartCheck.DicList;
                Dictionary<Bill_order, LogisticsPartner> DicInfo = smartCheck.DicInfo;
                Dictionary<Bill_order, string> DicReason = smartCheck.DicReason;
                try
                {
                for (int i = 0; i < billOrderList.Count; i++)
                {
                    //处理卖家备注
                    IList<string> shipNameList = CheckRemark(billOrderList[i].Orderremark);
                    // The lock applies to the single if statement that follows, so the remark
                    // lookup above runs unlocked and only the dictionary updates are serialised.
                    lock (DicList)
                    if (shipNameList != null && shipNameList.Count > 0)
                    {
                        // The remark fails only when it names at least one known courier and none
                        // of those is the template's courier. A remark that names no courier
                        // passes.
                        if (!shipNameList.Contains(GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                        {
                            if (!DicList.ContainsKey(billOrderList[i]))
                            {
                                DicList.Add(billOrderList[i], false);
                                if (!DicReason.ContainsKey(billOrderList[i]))
                                {
                                    DicReason.Add(billOrderList[i], "来自卖家备注");
                                }
                                else
                                {
                                    DicReason[billOrderList[i]] += ", 来自卖家备注";
                                }
                            }
                            else
                            {
                                // A true recorded earlier is overwritten with false. A failure
                                // always wins over a pass.
                                DicList[billOrderList[i]] = false;
                                if (!DicReason.ContainsKey(billOrderList[i]))
                                {
                                    DicReason.Add(billOrderList[i], "来自卖家备注");
                                }
                                else
                                {
                                    DicReason[billOrderList[i]] += ", 来自卖家备注";
                                }
                            }
                        }
                    }
                    //处理买家留言
                    IList<string> shipNameList2 = CheckRemark(billOrderList[i].Buyermessage);
                    // Same rule as for the seller remark, applied to the buyer message, with its
                    // own reason label.
                    lock (DicList)
                    if (shipNameList2 != null && shipNameList2.Count > 0)
                    {
                        if (!shipNameList2.Contains(GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                        {
                            if (!DicList.ContainsKey(billOrderList[i]))
                            {
                                DicList.Add(billOrderList[i], false);
                                if (!DicReason.ContainsKey(billOrderList[i]))
                                {
                                    DicReason.Add(billOrderList[i], "来自买家留言");
                                }
                                else
                                {
                                    DicReason[billOrderList[i]] += ", 来自买家留言";
                                }
                            }
                            else
                            {
                                DicList[billOrderList[i]] = false;
                                if (!DicReason.ContainsKey(billOrderList[i]))
                                {
                                    DicReason.Add(billOrderList[i], "来自买家留言");
                                }
                                else
                                {
                                    DicReason[billOrderList[i]] += ", 来自买家留言";
                                }
                            }
                        }
                    }


                    //验证省份
                    bool CheckProvinceFlag = CheckProvinces(ShipTmpAndLogisticNoPresenter.ShipTemplate.Id, billOrderList[i].Receiverdistrict);
                    // The province check decides the first pass entry. When it passes, true is
                    // added only if no earlier check has already put the order in DicList, so a
                    // remark failure is never undone.
                    lock (DicList)
                    if (!CheckProvinceFlag)
                    {
                        if (!DicList.ContainsKey(billOrderList[i]))
                        {
                            DicList.Add(billOrderList[i], false);
                            if (!DicReason.ContainsKey(billOrderList[i]))
                            {
                                DicReason.Add(billOrderList[i], "来自省份默认快递");
                            }
                            else
                            {
                                DicReason[billOrderList[i]] += ", 来自省份默认快递";
                            }
                        }
                        else
                        {
                            DicList[billOrderList[i]] = false;
                            if (!DicReason.ContainsKey(billOrderList[i]))
                            {
                                DicReason.Add(billOrderList[i], "来自省份默认快递");
                            }
                            else
                            {
                                DicReason[billOrderList[i]] += ", 来自省份默认快递";
                            }
                        }
                    }
                    else
                    {
                        if (!DicList.ContainsKey(billOrderList[i]))
                        {
                            DicList.Add(billOrderList[i], true);
                        }
                    }

                    //验证网点
                    if (billOrderList[i].Receiverdistrictid != 0)
                    {
                        // The courier check only runs for orders with a receiver district id, and
                        // only when the template's company code is one of the thirteen codes
                        // listed below. Other orders keep whatever the earlier checks recorded.
                        string CompanyCode = GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                        if (CompanyCode == "EMS" || CompanyCode == "GTO" || CompanyCode == "HTKY" || CompanyCode == "FAST" || CompanyCode == "QFKD" || CompanyCode == "UC" || CompanyCode == "EYB" || CompanyCode == "YTO" || CompanyCode == "ZJS" || CompanyCode == "ZTO" || CompanyCode == "SF" || CompanyCode == "TTKDEX" || CompanyCode == "YUNDA")
                        {
                            // The remote partner lookup runs outside the lock so the threads can
                            // query in parallel.
                            LogisticsPartner logi = CheckLogistics(billOrderList[i]);
                            lock (DicList)
                            if (logi != null)
                            {
                                // The partner is recorded for every order where one is found, even
                                // when the province check failed.
                                DicInfo.Add(billOrderList[i], logi);
                                // Uncovered-area remarks are only examined when the province check
                                // passed. With a failed province, the order stays false and only
                                // the partner is recorded.
                                if (CheckProvinceFlag)
                                {
                                    if (string.IsNullOrEmpty(logi.UncoverRemark))
                                    {
                                        if (!DicList.ContainsKey(billOrderList[i]))
                                        {
                                            DicList.Add(billOrderList[i], true);
                                        }
                                        // An empty uncovered-area remark means full coverage. The
                                        // order keeps its existing entry or is added as true, and
                                        // moves on.
                                        continue;
                                    }
                                    else
                                    {
                                        // A remark that contains an ASCII, full-width or
                                        // enumeration comma after its first character is split
                                        // into entries. Each
                                        // entry is then searched for in the street address.
                                        if ((logi.UncoverRemark.IndexOf(",") > 0 || logi.UncoverRemark.IndexOf("，") > 0 || logi.UncoverRemark.IndexOf("、") > 0))
                                        {
                                            // Full-width commas and enumeration commas are turned
                                            // into ASCII commas before splitting. For example,
                                            // "a，b、c" becomes the entries a, b and c.
                                            string[] UncoverRemarks = logi.UncoverRemark.Replace("，", ",").Replace("、", ",").Split(',');

                                            foreach (string UncoverRemarkRow in UncoverRemarks)
                                            {
                                                // Empty entries, such as those from trailing commas,
                                                // are skipped. Any other entry found inside the
                                                // receiver street address marks the order as
                                                // failing.
                                                if (!string.IsNullOrEmpty(UncoverRemarkRow) && billOrderList[i].Receiverstreetaddress.IndexOf(UncoverRemarkRow) >= 0)
                                                {
                                                    if (!DicList.ContainsKey(billOrderList[i]))
                                                    {
                                                        DicList.Add(billOrderList[i], false);
                                                        if (!DicReason.ContainsKey(billOrderList[i]))
                                                        {
                                                            DicReason.Add(billOrderList[i], "来自网点查询");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        DicList[billOrderList[i]] = false;
                                                        if (!DicReason.ContainsKey(billOrderList[i]))
                                                        {
                                                            DicReason.Add(billOrderList[i], "来自网点查询");
                                                        }
                                                        else
                                                        {
                                                            DicReason[billOrderList[i]] += ", 来自网点查询";
                                                        }
                                                        // Once an already-listed order is marked, no further
                                                        // entries are checked. An order added here for the
                                                        // first time keeps scanning, but its reason is only
                                                        // added once.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A single remark fails the order when the street
                                            // address contains it, unless the remark is the
                                            // literal 无.
                                            if (billOrderList[i].Receiverstreetaddress.IndexOf(logi.UncoverRemark) >= 0 && logi.UncoverRemark != "无")
                                            {
                                                if (!DicList.ContainsKey(billOrderList[i]))
                                                {
                                                    DicList.Add(billOrderList[i], false);
                                                    if (!DicReason.ContainsKey(billOrderList[i]))
                                                    {
                                                        DicReason.Add(billOrderList[i], "来自网点查询");
                                                    }
                                                    else
                                                    {
                                                        DicReason[billOrderList[i]] += ", 来自网点查询";
                                                    }
                                                }
                                                else
                                                {
                                                    DicList[billOrderList[i]] = false;
                                                    if (!DicReason.ContainsKey(billOrderList[i]))
                                                    {
                                                        DicReason.Add(billOrderList[i], "来自网点查询");
                                                    }
                                                    else
                                                    {
                                                        DicReason[billOrderList[i]] += ", 来自网点查询";
                                                    }
                                                }
                                                continue;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // No matching partner for the route counts as a failed courier
                                // check, with the same reason label as an uncovered address.
                                if (!DicList.ContainsKey(billOrderList[i]))
                                {
                                    DicList.Add(billOrderList[i], false);
                                    if (!DicReason.ContainsKey(billOrderList[i]))
                                    {
                                        DicReason.Add(billOrderList[i], "来自网点查询");
                                    }
                                    else
                                    {
                                        DicReason[billOrderList[i]] += ", 来自网点查询";
                                    }
                                }
                                else
                                {
                                    DicList[billOrderList[i]] = false;
                                    if (!DicReason.ContainsKey(billOrderList[i]))
                                    {
                                        DicReason.Add(billOrderList[i], "来自网点查询");
                                    }
                                    else
                                    {
                                        DicReason[billOrderList[i]] += ", 来自网点查询";
                                    }
                                }
                            }
                        }
                    }
                }
                }
                catch (Exception ex)
                {
                    // An exception ends the rest of this thread's chunk. The orders already
                    // processed keep their entries, and the event below is still set.
                    Renrafen.CommonUtil.Log.WriteLog("智能检测订单出错，" + ex);
                }
                // Setting the event is what releases WaitAllThreadListClose. Without it, the
                // progress-bar worker would wait forever.
                kvp.Key.Set();
                //处理完毕
                Thread.CurrentThread.Abort();
            }
        }
        #endregion
        #endregion

        #region 加载云打印
        /// <summary>
        /// Cdecl matches the calling convention of the native exports that
        /// Marshal.GetDelegateForFunctionPointer wraps below.
        /// </summary>
        [System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate int InitPrinterManager(char[] uri);
        [System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate int ClosePrinterManager();

        /// <summary>
        /// Reports whether the native print component can be loaded and started. It loads the DLL
        /// from the application's Tool\ORDERCOMMON folder, resolves initPrinterManager and
        /// closePrinterManager, calls init and then close, and frees the library. The result is
        /// false if any step fails or returns nonzero.
        /// </summary>
        public bool CheckIsExit(string toolName)
        {
            bool isAvailable = true;
            int iRetValue = -1;
            //加载PrinterManager.dll
            IntPtr Pointer;
            try
            {
                // LoadLibrary returns IntPtr.Zero when the file is absent or cannot be loaded, and
                // the check below reports that as unavailable.
                Pointer = LoadLibrary(Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\PrinterManager.dll");
            }
            catch (Exception ex)
            {
                // A system without the Windows loader (Mono off Windows) has no print component either: answered as when it is missing.
                if (ex is DllNotFoundException || ex is EntryPointNotFoundException)
                {
                    return false;
                }
                throw;
            }
            if (Pointer == IntPtr.Zero)
            {
                isAvailable = false;
                return isAvailable;
            }
            //取得指向函数的入口指针
            IntPtr ProcAddress = GetProcAddress(Pointer, "initPrinterManager");
            // Each early return after a successful load frees the library first, so the module is
            // not left loaded.
            if (ProcAddress == IntPtr.Zero)
            {
                isAvailable = false;
                FreeLibrary(Pointer);
                return isAvailable;
            }
            //声明一个测试的委托，这个委托将调用DLL中的方法
            InitPrinterManager initFunction;
            //将函数入口指针传递给委托
            initFunction = (InitPrinterManager)Marshal.GetDelegateForFunctionPointer(
                    ProcAddress, typeof(InitPrinterManager));
            string name = string.Empty;
            //调用dll方法
            name = "ws://127.0.0.1:13528"; 
            // The URI is passed as a character array. Any nonzero return means unavailable, but
            // the close export is still called afterwards.
            iRetValue = initFunction(name.ToCharArray());
            if (iRetValue != 0)
            {
                isAvailable = false;
            }

            //取得指向函数的入口指针
            IntPtr ccProcAddress = GetProcAddress(Pointer, "closePrinterManager");
            // A missing close export also makes the component count as unavailable, even when init
            // succeeded.
            if (ccProcAddress == IntPtr.Zero)
            {
                isAvailable = false;
                FreeLibrary(Pointer);
                return isAvailable;
            }
            //声明一个测试的委托，这个委托将调用DLL中的方法
            ClosePrinterManager closeFunction;
            //将函数入口指针传递给委托
            closeFunction = (ClosePrinterManager)Marshal.GetDelegateForFunctionPointer(
                    ccProcAddress, typeof(ClosePrinterManager));
            try
            {
                // An exception thrown through the close call is swallowed and reported as
                // unavailable. After a failed close, iRetValue holds the init result.
                iRetValue = closeFunction();
            }
            catch (Exception)
            {
                isAvailable = false;
            }
            
            if (iRetValue != 0)
            {
                isAvailable = false;
            }

            // The library is freed on the normal path whatever the init and close results were.
            FreeLibrary(Pointer);

            return isAvailable;
        }

        #endregion

        #region 物流单
        /// <summary>
        /// 根据订单编号获取订单集
        /// </summary>
        /// <param name="ordercodes">订单编号列表</param>
        /// <returns>订单集</returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes)
        {
            // Delegates to the order list presenter, which does the lookup itself.
            return this.OrderListPresenter.GetOrderListByOrderCodes(ordercodes);
        }

        /// <summary>
        /// 开启物流单拆单窗口
        /// </summary>
        /// <param name="selectedOrders">选择拆分的订单</param>
        public void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders)
        {
            // Each selected order is converted one by one, and the whole list is handed to the
            // split-print presenter's view in one call.
            IList<Bill_orders> convertOrders = new List<Bill_orders>();
            foreach (Bill_order order in selectedOrders)
            {
                convertOrders.Add(GetConvertOrder(order));
            }
            LogisticsSplitSinglePrintPresenter.InitView(convertOrders);
        }
        /// <summary>
        /// 通过快递编码获取配送映射信息
        /// </summary>
        /// <param name="DeliveryCode">快递编码</param>
        /// <returns>配送映射信息</returns>
        public User_deliveryMapping GetDeliveryInfoByShipNameAndShipType(string DeliveryCode)
        {
            return this.DeliveryMappingPresenter.GetDeliveryInfoByShipNameAndShipType(DeliveryCode);
        }

        /// <summary>
        /// Copies a fixed set of fields from a Bill_orders into a new Bill_order. Any field not
        /// assigned here keeps its default. Unlike the list overload, it carries Delivery_cps and
        /// AsdpBizType_Ads, but not print time, payment, account type or the delivery-site fields.
        /// </summary>
        public Bill_order GetConvertOrder(Bill_orders bill_order)
        {
            Bill_order newOrder = new Bill_order();
            newOrder.Id = bill_order.Id;
            newOrder.Shopid = bill_order.Shopid;
            newOrder.Receiverdistrictid = bill_order.Receiverdistrictid;
            newOrder.Deliveryaddressid = bill_order.Deliveryaddressid;
            newOrder.Receivermobile = bill_order.Receivermobile;
            newOrder.Receiverphone = bill_order.Receiverphone;
            newOrder.Logisticscompanyid = bill_order.Logisticscompanyid;
            newOrder.Logisticsno = bill_order.Logisticsno;
            newOrder.Receiverstreetaddress = bill_order.Receiverstreetaddress;

            newOrder.Receivername = bill_order.Receivername;
            newOrder.Buyernick = bill_order.Buyernick;
            newOrder.Buyername = bill_order.Buyername;
            newOrder.Logisticscompany = bill_order.Logisticscompany;
            newOrder.JoinProvince = bill_order.JoinProvince;
            newOrder.JoinCity = bill_order.JoinCity;
            newOrder.JoinArea = bill_order.JoinArea;
            newOrder.JoinDetailAddress = bill_order.JoinDetailAddress;
            newOrder.Ordercode = bill_order.Ordercode;
            newOrder.TemplateUrl = bill_order.TemplateUrl;
            newOrder.DealType = bill_order.DealType;
            newOrder.Islogisticsprinted = bill_order.Islogisticsprinted;
            newOrder.Productname = bill_order.Productname;
            newOrder.Logisticsprinter = bill_order.Logisticsprinter;
            newOrder.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            newOrder.TemplateUrl = bill_order.TemplateUrl;
            newOrder.Nums = bill_order.Nums;
            newOrder.Buyermessage = bill_order.Buyermessage;
            newOrder.Orderremark = bill_order.Orderremark;
            newOrder.Receiverdistrict = bill_order.Receiverdistrict;
            newOrder.IsPackage = bill_order.IsPackage;
            newOrder.PrintedShopId = bill_order.PrintedShopId;
            newOrder.ShortAddress = bill_order.ShortAddress;
            newOrder.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            newOrder.Buyernick = bill_order.Buyernick;
            newOrder.Buyermessage = bill_order.Buyermessage;
            newOrder.Orderremark = bill_order.Orderremark;
            newOrder.Deliveryprintno = bill_order.Deliveryprintno;
            newOrder.PrintCount = bill_order.PrintCount;
            newOrder.EncryptedData = bill_order.EncryptedData;
            newOrder.Signature = bill_order.Signature;
            newOrder.Ver = bill_order.Ver;
            newOrder.Delivery_cps = bill_order.Delivery_cps;
            newOrder.AsdpBizType_Ads = bill_order.AsdpBizType_Ads;
            return newOrder;
        }

        /// <summary>
        /// Builds a new Bill_orders for each input order, in input order, by copying a fixed field
        /// set. The result has one entry per input order, and an empty input gives an empty list.
        /// </summary>
        public IList<Bill_orders> GetConvertOrder(IList<Bill_order> bill_orderlist)
        {
            IList<Bill_orders> convertlist = new List<Bill_orders>();
            foreach (Bill_order bill_order in bill_orderlist)
            {
                Bill_orders newOrder = new Bill_orders();
                newOrder.Id = bill_order.Id;
                newOrder.Shopid = bill_order.Shopid;
                newOrder.Receiverdistrictid = bill_order.Receiverdistrictid;
                newOrder.Deliveryaddressid = bill_order.Deliveryaddressid;
                newOrder.Receivermobile = bill_order.Receivermobile;
                newOrder.Receiverphone = bill_order.Receiverphone;
                newOrder.Logisticscompanyid = bill_order.Logisticscompanyid;
                newOrder.Logisticsno = bill_order.Logisticsno;
                newOrder.Receiverstreetaddress = bill_order.Receiverstreetaddress;

                newOrder.Receivername = bill_order.Receivername;
                newOrder.Buyernick = bill_order.Buyernick;
                newOrder.Buyername = bill_order.Buyername;
                newOrder.Logisticscompany = bill_order.Logisticscompany;
                newOrder.JoinProvince = bill_order.JoinProvince;
                newOrder.JoinCity = bill_order.JoinCity;
                newOrder.JoinArea = bill_order.JoinArea;
                newOrder.JoinDetailAddress = bill_order.JoinDetailAddress;
                newOrder.Ordercode = bill_order.Ordercode;
                newOrder.TemplateUrl = bill_order.TemplateUrl;
                newOrder.DealType = bill_order.DealType;
                newOrder.Islogisticsprinted = bill_order.Islogisticsprinted;
                newOrder.Productname = bill_order.Productname;
                newOrder.Logisticsprinter = bill_order.Logisticsprinter;
                newOrder.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
                newOrder.Logisticsprinttime = bill_order.Logisticsprinttime;
                newOrder.TemplateUrl = bill_order.TemplateUrl;
                newOrder.Nums = bill_order.Nums;
                newOrder.Buyermessage = bill_order.Buyermessage;
                newOrder.Orderremark = bill_order.Orderremark;
                newOrder.Receiverdistrict = bill_order.Receiverdistrict;
                newOrder.IsPackage = bill_order.IsPackage;
                newOrder.PrintedShopId = bill_order.PrintedShopId;
                newOrder.ShortAddress = bill_order.ShortAddress;
                newOrder.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
                newOrder.Buyernick = bill_order.Buyernick;
                newOrder.Buyermessage = bill_order.Buyermessage;
                newOrder.Orderremark = bill_order.Orderremark;
                newOrder.Deliveryprintno = bill_order.Deliveryprintno;
                newOrder.PrintCount = bill_order.PrintCount;
                newOrder.EncryptedData = bill_order.EncryptedData;
                newOrder.Signature = bill_order.Signature;
                newOrder.Ver = bill_order.Ver;
                // The account type is stored as text on the target, so it is converted with
                // ToString rather than copied.
                newOrder.Payacounttype = bill_order.Payacounttype.ToString();
                newOrder.Payment = bill_order.Payment;
                newOrder.JdPromiseType = bill_order.JDPromiseType;
                newOrder.SiteName = bill_order.SiteName;
                newOrder.JDTransType = bill_order.JDTransType;
                newOrder.OAID = bill_order.OAID;
                convertlist.Add(newOrder);
            }
            return convertlist;
        }
        #endregion
    }

}
