/*
 * Runs an order check before printing, then converts orders and decrypts receiver phone numbers.
 * SmartCheckProvince deals the orders round-robin to up to three background threads. Each thread
 * runs SmartCheck on its slice, writing into three dictionaries shared by all threads and keyed by
 * order: a pass/fail flag, the matched logistics partner, and a comma-joined list of reasons. The
 * calling thread blocks in WaitAllThreadListClose until every thread has signalled its
 * ManualResetEvent, then returns the dictionaries in a fixed-position array. RepeatPrint and
 * RepeatView wrap one order in both order shapes for the print service, and GetOrderListDecrypt
 * fills phone fields from the JD order service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.Common;
using DevExpress.Utils.Menu;
using jalrero.JdOrderPrint.DbEntity;
using System.Threading;
using Jalrero.OrderCommon.SmsTmp;
using System.Collections;
using DevExpress.XtraEditors.Controls;


namespace jalrero.JdOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, jalrero.JdOrderPrint.IPresenter.IOrdersPrintPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        #region 智能检测该快递公司是否在送省份

        /// <summary>
        /// 检测备注
        /// </summary>
        /// <param name="remark"></param>
        /// <returns></returns>
        private IList<string> CheckRemark(string remark)
        {
            // Collects the code of each ship company whose name prefix appears in the remark. The
            // list can hold the same code twice if two companies convert to the same code.
            IList<string> liststr = new List<string>();
            IList<Renrafen.ToolBox.DbEntity.Sys_shipCompany> companylist =
                            Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyList();
            // Only the first two characters of each company name are matched, so a name "ABCD"
            // matches any remark containing "AB". A name of two characters or fewer is used whole.
            foreach (var item in companylist)
            {
                string ComName = "";
                if (item.Name.Length > 2)
                {
                    ComName = item.Name.Substring(0, 2);
                }
                else
                {
                    ComName = item.Name;
                }
                // The remark must not be null here, since IndexOf is called on it; a match
                // anywhere in the text counts.
                if (remark.IndexOf(ComName) >= 0)
                {


                    // Uses the same conversion and type argument 1 as GetShipCompanyCode, so the
                    // codes collected here can be compared directly against the template's company
                    // code in SmartCheck.
                    var ship = Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysId(item.Id, 1);

                    if (ship != null)
                    {
                        liststr.Add(ship.Value);
                    }

                }

            }
            return liststr;
        }

        /// <summary>
        /// 查询当前模板快递公司是否支持该订单终端地址网点
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private Top.Api.Domain.LogisticsPartner CheckLogistics(Bill_order order)
        {
            // Builds the partner query for the online service type. Only the fields set below
            // narrow the query.
            Top.Api.Request.LogisticsPartnersGetRequest req2 = new Top.Api.Request.LogisticsPartnersGetRequest();
            req2.ServiceType = "online";
            // The source district is sent only when the order has a delivery address id. With id
            // 0, SourceId is left unset.
            if (order.Deliveryaddressid != 0)
            {
                Bill_deliveryAddress deliveryAdr = _ordersPrintLogisticsSingleService.GetDeliveryAddress(order.Deliveryaddressid);
                string SourceCity = string.Empty;
                string SourceDitrict = string.Empty;
                // A missing address, or missing city or district, leaves these empty.
                // GetDistrictidByCityAndDistrict then gets empty names and returns "".
                if (deliveryAdr != null)
                {
                    if (!string.IsNullOrEmpty(deliveryAdr.City))
                    {
                        SourceCity = deliveryAdr.City.Trim();
                    }
                    if (!string.IsNullOrEmpty(deliveryAdr.District))
                    {
                        SourceDitrict = deliveryAdr.District.Trim();
                    }

                }
                string Sourceid = GetDistrictidByCityAndDistrict(SourceCity, SourceDitrict);
                req2.SourceId = Sourceid;
            }
            string Targetid = string.Empty;
            // The receiver district is resolved by id. Its code becomes TargetId only when the
            // lookup succeeds and the code is non-empty.
            if (Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid) != null)
            {
                Targetid = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid).Districtcode;
            }
            if (!string.IsNullOrEmpty(Targetid))
            {
                req2.TargetId = Targetid;
            }


            // The query is made under the order's own shop id, once per order.
            var resp2 = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.LogisticsPartnersGet(req2, order.Shopid);

            if (resp2 != null)
            {
                // Returns the first partner whose company code equals the current template's ship
                // company code. It returns null when there is no response or no partner matches.
                var shipcomcode = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                foreach (Top.Api.Domain.LogisticsPartner info in resp2.LogisticsPartners)
                {
                    if (info.Partner.CompanyCode == shipcomcode)
                    {
                        return info;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 根据ID,获取快递公司编号
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string GetShipCompanyCode(int id)
        {
            // Converts the system company id with type argument 1 and returns its code, or "" when
            // no conversion exists.
            var shipcom = Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysId(id, 1);
            if (shipcom != null)
            {
                return shipcom.Value;
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据市和区县名称，获取districtid
        /// </summary>
        /// <returns></returns>
        private string GetDistrictidByCityAndDistrict(string City, string District)
        {
            // Fetches the districts under the named city (level argument 1) and returns the code
            // of the one whose name equals District exactly. For example, City "X" and District
            // "Y" return Y's code only if Y is listed under X. A null or empty list, or no exact
            // match, gives "".
            IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> distirctlist = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentName(1, City);
            if (distirctlist != null && distirctlist.Count > 0)
            {
                // The as-cast relies on the returned IList being a concrete List, since Find is a
                // List method.
                var dist = (distirctlist as List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>).Find(p => p.District == District);
                if (dist != null)
                {
                    return dist.Districtcode;
                }
                return "";
            }
            return "";
        }


        /// <summary>
        /// 终端地址检测
        /// </summary>
        /// <returns></returns>
        private object[] SmartCheckProvinceWithBill(IList<Bill_order> _billOrderList)
        {
            // Runs SmartCheckProvince behind a progress bar and passes the order list as its
            // single parameter. A result that is not an object[] becomes null through the as-cast.
            object[] returnval = Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("智能检测",
                               new Renrafen.ToolBox.Common.ExcuteDelegate(SmartCheckProvince), _billOrderList) as object[];
            return returnval;
        }

        /// <summary>
        /// 智能检测异常订单
        /// </summary>
        /// <returns></returns>
        private object[] SmartCheckProvince(params object[] parms)
        {
            // _waits is a class field and is replaced on every run. It receives one handle per
            // thread started below.
            _waits = new List<EventWaitHandle>();
            IList<Bill_order> _billOrderList = parms[0] as IList<Bill_order>;
            IList<Bill_order> _AllBillOrderList = new List<Bill_order>();
            _AllBillOrderList.Clear();
            // _AllBillOrderList receives each order's Clone(). The dictionaries built by the
            // threads are keyed by the orders of the incoming list, not by these clones.
            for (int itemindex = 0; itemindex < _billOrderList.Count; itemindex++)
            {
                _AllBillOrderList.Add(_billOrderList[itemindex].Clone());
            }
            // These three dictionaries are shared by every thread. dicList holds false for a
            // flagged order and true for one that passed, dicInfo holds the matched partner, and
            // dicReason holds the joined reasons.
            Dictionary<Bill_order, bool> dicList = new Dictionary<Bill_order, bool>();
            Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> dicInfo = new Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner>();
            Dictionary<Bill_order, string> dicReason = new Dictionary<Bill_order, string>();
            int wrongNum = 0;
            SmartCheckEntity smartCheckEntity = new SmartCheckEntity();
            SmartCheckEntity smartCheckEntity1 = new SmartCheckEntity();
            SmartCheckEntity smartCheckEntity2 = new SmartCheckEntity();
            IList<Bill_order> _billOrderList1 = new List<Bill_order>();
            IList<Bill_order> _billOrderList2 = new List<Bill_order>();
            IList<Bill_order> _billOrderList3 = new List<Bill_order>();
            // Orders are dealt round-robin by index modulo 3. With 7 orders, indexes 0, 3 and 6 go
            // to list 1; 1 and 4 to list 2; 2 and 5 to list 3.
            for (int i = 0; i < _billOrderList.Count; i++)
            {
                if (i % 3 == 0)
                {
                    _billOrderList1.Add(_billOrderList[i]);
                }
                else if (i % 3 == 1)
                {
                    _billOrderList2.Add(_billOrderList[i]);
                }
                else if (i % 3 == 2)
                {
                    _billOrderList3.Add(_billOrderList[i]);
                }
            }
            // A thread is started only for a non-empty slice, so 1 order starts one thread, 2
            // orders start two, and 3 or more start three.
            if (_billOrderList1.Count > 0)
            {
                // Each thread receives a one-entry dictionary pairing its event with its entity.
                // SmartCheck sets that event when the slice is finished, which is what the wait
                // below depends on.
                Dictionary<EventWaitHandle, SmartCheckEntity> dic = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent _wait1 = new ManualResetEvent(false);
                _waits.Add(_wait1);
                smartCheckEntity.billOrderList = _billOrderList1;
                smartCheckEntity.DicList = dicList;
                smartCheckEntity.DicInfo = dicInfo;
                smartCheckEntity.DicReason = dicReason;
                smartCheckEntity.wrongNums = wrongNum;
                dic.Add(_wait1, smartCheckEntity);
                // Background threads do not keep the process alive if the application exits while
                // a check is running.
                Thread td1 = new Thread(new ParameterizedThreadStart(SmartCheck));
                td1.IsBackground = true;
                td1.Start(dic);
            }
            if (_billOrderList2.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dic = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent _wait2 = new ManualResetEvent(false);
                _waits.Add(_wait2);

                smartCheckEntity1.billOrderList = _billOrderList2;
                smartCheckEntity1.DicList = dicList;
                smartCheckEntity1.DicInfo = dicInfo;
                smartCheckEntity1.DicReason = dicReason;
                smartCheckEntity1.wrongNums = wrongNum;
                dic.Add(_wait2, smartCheckEntity1);
                Thread td2 = new Thread(new ParameterizedThreadStart(SmartCheck));
                td2.IsBackground = true;
                td2.Start(dic);
            }
            if (_billOrderList3.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dic = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent _wait3 = new ManualResetEvent(false);
                _waits.Add(_wait3);

                smartCheckEntity2.billOrderList = _billOrderList3;
                smartCheckEntity2.DicList = dicList;
                smartCheckEntity2.DicInfo = dicInfo;
                smartCheckEntity2.DicReason = dicReason;
                smartCheckEntity2.wrongNums = wrongNum;
                dic.Add(_wait3, smartCheckEntity2);
                Thread td3 = new Thread(new ParameterizedThreadStart(SmartCheck));
                td3.IsBackground = true;
                td3.Start(dic);
            }
            // With no orders, no handles exist and the wait is skipped. WaitHandle.WaitAll rejects
            // an empty array.
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }

            // Callers read the result by position: [0] reasons, [1] partner info, [2] pass/fail
            // flags, [3] cloned orders, [4] number of orders that have at least one reason.
            return new object[] { dicReason, dicInfo, dicList, _AllBillOrderList, dicReason.Count };
        }
        /// <summary>
        /// 主线程等待多线程结束
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so a longer list is split into
            // batches of 64 that are waited on one after another. For 130 handles, n is 2, batches
            // 0 and 1 cover indexes 0–127, and the residue of 2 handles forms one more batch.
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();
            // SmartCheckProvince adds at most three handles, so its calls always take the
            // single-call branch at the bottom.
            if (waits.Count / 64 > 0)
            {
                int n = waits.Count / 64;
                int wtsResidue = 0;
                for (int i = 0; i < n; i++)
                {
                    List<EventWaitHandle> _wait = new List<EventWaitHandle>();
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        _wait.Add(waits[j]);

                    }
                    dic.Add(i, _wait);
                }
                // The residue is the count left after the full batches, for example 130 − 2×64 =
                // 2.
                if (waits.Count % 64 > 0)
                {
                    wtsResidue = waits.Count - n * 64;
                }
                if (wtsResidue > 0)
                {
                    List<EventWaitHandle> _wait = new List<EventWaitHandle>();
                    for (int j = 0; j < wtsResidue; j++)
                    {
                        _wait.Add(waits[n * 64 + j]);

                    }
                    dic.Add(n + 1, _wait);
                }
                // The batches are waited on in sequence. The method returns only after every
                // handle in every batch has been signalled, whatever order they were set in.
                foreach (var item in dic)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle[] _wait = item.Value.ToArray();
                        WaitHandle.WaitAll(_wait);
                    }
                }
            }
            else
            {
                // Fewer than 64 handles: a single WaitAll blocks until all are set.
                WaitHandle[] _wait = waits.ToArray();
                WaitHandle.WaitAll(_wait);

            }
        }

        /// <summary>
        /// 获取订单终端地址省份是否存在于当前快递公司
        /// </summary>
        /// <param name="item"></param>
        private void SmartCheck(Object item)
        {
            // item is the one-entry dictionary built by SmartCheckProvince: the key is this
            // thread's event and the value is its slice with the shared dictionaries.
            var dicitem = item as Dictionary<EventWaitHandle, SmartCheckEntity>;
            foreach (var key in dicitem)
            {
                SmartCheckEntity smartCheckEntity = key.Value;
                IList<Bill_order> _billOrderList = smartCheckEntity.billOrderList;
                Dictionary<Bill_order, bool> dicList = smartCheckEntity.DicList;
                Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> dicInfo = smartCheckEntity.DicInfo;
                Dictionary<Bill_order, string> dicReason = smartCheckEntity.DicReason;
                // The lock on the shared dicList is held for the whole slice. As a result the
                // threads process their slices one at a time, and the three shared dictionaries
                // are never written by two threads at once. The remote partner queries are
                // serialized too.
                lock (dicList)
                for (int i = 0; i < _billOrderList.Count; i++)
                {
                    //检测卖家备注
                    var sallerremarklist = CheckRemark(_billOrderList[i].Orderremark);
                    // Seller remark check: if the remark names one or more companies and none of
                    // their codes equals the template's code, the order is flagged. If it also
                    // names the template's own company, nothing is flagged.
                    if (sallerremarklist != null && sallerremarklist.Count > 0)
                    {
                        if (!sallerremarklist.Contains(GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                        {
                            // Both branches set the flag to false and then add or append the
                            // reason. ContainsKey only chooses between Add and the indexer,
                            // because Dictionary.Add throws on a duplicate key.
                            if (!dicList.ContainsKey(_billOrderList[i]))
                            {
                                dicList.Add(_billOrderList[i], false);
                                if (!dicReason.ContainsKey(_billOrderList[i]))
                                {
                                    dicReason.Add(_billOrderList[i], "来自卖家备注");
                                }
                                else
                                {
                                    // Reasons are joined with ", ", so an order failing several
                                    // checks carries all of their labels in the order the checks
                                    // ran.
                                    dicReason[_billOrderList[i]] += ", 来自卖家备注";

                                }
                            }
                            else
                            {
                                dicList[_billOrderList[i]] = false;
                                if (!dicReason.ContainsKey(_billOrderList[i]))
                                {
                                    dicReason.Add(_billOrderList[i], "来自卖家备注");
                                }
                                else
                                {
                                    dicReason[_billOrderList[i]] += ", 来自卖家备注";

                                }
                            }
                        }

                    }
                    //检测买家备注
                    var buyerremarklist = CheckRemark(_billOrderList[i].Buyermessage);
                    // The buyer message gets the same test as the seller remark, under its own
                    // reason label.
                    if (buyerremarklist != null && buyerremarklist.Count > 0)
                    {

                        if (!buyerremarklist.Contains(GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                        {
                            if (!dicList.ContainsKey(_billOrderList[i]))
                            {
                                dicList.Add(_billOrderList[i], false);
                                if (!dicReason.ContainsKey(_billOrderList[i]))
                                {
                                    dicReason.Add(_billOrderList[i], "来自买家留言");
                                }
                                else
                                {
                                    dicReason[_billOrderList[i]] += ", 来自买家留言";

                                }
                            }
                            else
                            {
                                dicList[_billOrderList[i]] = false;
                                if (!dicReason.ContainsKey(_billOrderList[i]))
                                {
                                    dicReason.Add(_billOrderList[i], "来自买家留言");
                                }
                                else
                                {
                                    dicReason[_billOrderList[i]] += ", 来自买家留言";

                                }
                            }

                        }
                    }

                    //检测订单省份是否在支持送达范围内
                    bool ProvinceFlag = CheckProvinces(ShipTmpAndLogisticNoPresenter.ShipTemplate.Id, _billOrderList[i].Receiverdistrict);
                    // The province check takes the template id and the receiver district text. A
                    // failure flags the order. On a pass, true is written only when there is no
                    // entry yet, so a false already set by a remark check is kept.
                    if (!ProvinceFlag)
                    {
                        if (!dicList.ContainsKey(_billOrderList[i]))
                        {
                            dicList.Add(_billOrderList[i], false);
                            if (!dicReason.ContainsKey(_billOrderList[i]))
                            {
                                dicReason.Add(_billOrderList[i], "来自省份默认快递");
                            }
                            else
                            {
                                dicReason[_billOrderList[i]] += ", 来自省份默认快递";

                            }
                        }
                        else
                        {
                            dicList[_billOrderList[i]] = false;
                            if (!dicReason.ContainsKey(_billOrderList[i]))
                            {
                                dicReason.Add(_billOrderList[i], "来自省份默认快递");
                            }
                            else
                            {
                                dicReason[_billOrderList[i]] += ", 来自省份默认快递";
                            }
                        }
                    }
                    else
                    {
                        // A pass never overwrites an earlier false. After this step every order in
                        // the slice has an entry in dicList.
                        if (!dicList.ContainsKey(_billOrderList[i]))
                        {
                            dicList.Add(_billOrderList[i], true);
                        }
                    }
                    //送达网点校验
                    if (_billOrderList[i].Receiverdistrictid != 0)
                    {
                        // The network check runs only when the receiver district id is non-zero
                        // and the template's company code is one of the thirteen listed. For other
                        // codes, the flag from the earlier steps is final.
                        string ShipCode = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                        if (ShipCode == "EMS" || ShipCode == "GTO" || ShipCode == "HTKY" || ShipCode == "FAST" || ShipCode == "QFKD" || ShipCode == "UC"
                            || ShipCode == "EYB" || ShipCode == "YTO" || ShipCode == "ZJS" || ShipCode == "ZTO" || ShipCode == "SF" || ShipCode == "TTKDEX" || ShipCode == "YUNDA")
                        {
                            // One remote partner query is made per order, inside the lock held
                            // above.
                            Top.Api.Domain.LogisticsPartner Info = CheckLogistics(_billOrderList[i]);
                            if (Info != null)
                            {
                                // Partner info is stored only when a partner matched the
                                // template's company.
                                dicInfo.Add(_billOrderList[i], Info);
                                //收件人省份支持当前模板快递公司，判断是否支持送达网点
                                if (ProvinceFlag)
                                {
                                    //为空时，直接按是指出理
                                    if (string.IsNullOrEmpty(Info.UncoverRemark))
                                    {
                                        // An empty uncovered-area remark is treated as full
                                        // coverage. The order already has an entry at this point,
                                        // so its flag is left as it is.
                                        if (!dicList.ContainsKey(_billOrderList[i]))
                                        {
                                            dicList.Add(_billOrderList[i], true);
                                        }
                                    }
                                    else
                                    {
                                        //是多个地址使用“,”分割形式
                                        if (Info.UncoverRemark.IndexOf(",") > 0 || Info.UncoverRemark.IndexOf("，") > 0 || Info.UncoverRemark.IndexOf("、") > 0)
                                        {
                                            // Full-width commas and enumeration commas are
                                            // normalized to "," before splitting, so "A，B、C"
                                            // becomes A, B and C. Each non-empty part is tested as
                                            // a substring of the street address. A separator at
                                            // position 0 alone does not enter this branch, because
                                            // the tests above require an index greater than 0.
                                            var UncoverRemarkArr = Info.UncoverRemark.Replace("，", ",").Replace("、", ",").Split(',');
                                            foreach (var item1 in UncoverRemarkArr)
                                            {
                                                if (!string.IsNullOrEmpty(item1))
                                                {
                                                    // The street address must be non-null here. A match
                                                    // means the address lies in an area the partner does
                                                    // not cover.
                                                    if (_billOrderList[i].Receiverstreetaddress.IndexOf(item1) >= 0)
                                                    {
                                                        if (!dicList.ContainsKey(_billOrderList[i]))
                                                        {
                                                            dicList.Add(_billOrderList[i], false);
                                                            if (!dicReason.ContainsKey(_billOrderList[i]))
                                                            {
                                                                dicReason.Add(_billOrderList[i], "来自网点查询");
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // The province pass has already created an entry, so
                                                            // this is the branch taken. The reason is added or
                                                            // appended once, and the break stops at the first
                                                            // matched area.
                                                            dicList[_billOrderList[i]] = false;
                                                            if (!dicReason.ContainsKey(_billOrderList[i]))
                                                            {
                                                                dicReason.Add(_billOrderList[i], "来自网点查询");
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                dicReason[_billOrderList[i]] += ", 来自网点查询";
                                                                break;
                                                            }
                                                        
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (_billOrderList[i].Receiverstreetaddress.IndexOf(Info.UncoverRemark) >= 0 && Info.UncoverRemark != "无")
                                        {
                                            // A single uncovered area flags the order when the
                                            // street address contains it, except when the remark
                                            // is the literal 无.
                                            if (!dicList.ContainsKey(_billOrderList[i]))
                                            {
                                                dicList.Add(_billOrderList[i], false);
                                                if (!dicReason.ContainsKey(_billOrderList[i]))
                                                {
                                                    dicReason.Add(_billOrderList[i], "来自网点查询");
                                                }
                                                else
                                                {
                                                    dicReason[_billOrderList[i]] += ", 来自网点查询";

                                                }
                                            }
                                            else
                                            {
                                                dicList[_billOrderList[i]] = false;
                                                if (!dicReason.ContainsKey(_billOrderList[i]))
                                                {
                                                    dicReason.Add(_billOrderList[i], "来自网点查询");
                                                }
                                                else
                                                {
                                                    dicReason[_billOrderList[i]] += ", 来自网点查询";

                                                }
                                            }

                                        }
                                    }
                                }
                            }
                            //检查网点为空
                            else
                            {
                                // When no matching partner was found, or the query returned
                                // nothing, the order is flagged with the network reason. Unlike
                                // the coverage test above, this happens whether or not the
                                // province check passed.
                                if (!dicList.ContainsKey(_billOrderList[i]))
                                {
                                    dicList.Add(_billOrderList[i], false);
                                    if (!dicReason.ContainsKey(_billOrderList[i]))
                                    {
                                        dicReason.Add(_billOrderList[i], "来自网点查询");
                                    }
                                    else
                                    {
                                        dicReason[_billOrderList[i]] += ", 来自网点查询";

                                    }
                                }
                                else
                                {
                                    dicList[_billOrderList[i]] = false;
                                    if (!dicReason.ContainsKey(_billOrderList[i]))
                                    {
                                        dicReason.Add(_billOrderList[i], "来自网点查询");
                                    }
                                    else
                                    {
                                        dicReason[_billOrderList[i]] += ", 来自网点查询";
                                    }
                                }
                            }
                        }
                    }
                }
                // The event is set before the thread ends so that the waiting thread in
                // WaitAllThreadListClose can continue. Abort then ends this thread by raising
                // ThreadAbortException, so nothing after it runs.
                key.Key.Set();
                System.Threading.Thread.CurrentThread.Abort();

            }
        }

        #endregion

        #region 部分实现
        /// <summary>
        /// Delegates directly to OrderListPresenter.
        /// </summary>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes)
        {
            return OrderListPresenter.GetOrderListByOrderCodes(ordercodes);
        }

        //将Bill_orders转换的Bill_order
        public Bill_order GetConvertOrder(Jalrero.OrderCommon.Common.DbEntity.Bill_orders bill_order)
        {
            // Field-by-field copy into a new Bill_order; any field not listed keeps its default.
            // Unlike the list overload, Logisticsprinttime, JdPromiseType, SiteName and
            // JDTransType are not copied here.
            Bill_order order = new Bill_order();
            order.Id = bill_order.Id;
            order.Shopid = bill_order.Shopid;
            order.Receiverdistrictid = bill_order.Receiverdistrictid;
            order.Deliveryaddressid = bill_order.Deliveryaddressid;
            order.Receivermobile = bill_order.Receivermobile;
            order.Receiverphone = bill_order.Receiverphone;
            order.Logisticscompanyid = bill_order.Logisticscompanyid;
            order.Logisticsno = bill_order.Logisticsno;
            order.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            order.Receivername = bill_order.Receivername;
            order.Buyernick = bill_order.Buyernick;
            order.Buyername = bill_order.Buyername;
            order.Logisticscompany = bill_order.Logisticscompany;
            order.JoinProvince = bill_order.JoinProvince;
            order.JoinCity = bill_order.JoinCity;
            order.JoinArea = bill_order.JoinArea;
            order.JoinDetailAddress = bill_order.JoinDetailAddress;
            order.Ordercode = bill_order.Ordercode;
            order.TemplateUrl = bill_order.TemplateUrl;
            order.DealType = bill_order.DealType;
            order.Islogisticsprinted = bill_order.Islogisticsprinted;
            order.Productname = bill_order.Productname;
            order.Logisticsprinter = bill_order.Logisticsprinter;
            order.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            order.TemplateUrl = bill_order.TemplateUrl;
            order.Nums = bill_order.Nums;
            order.Buyermessage = bill_order.Buyermessage;
            order.Orderremark = bill_order.Orderremark;
            order.Receiverdistrict = bill_order.Receiverdistrict;
            order.IsPackage = bill_order.IsPackage;
            order.PrintedShopId = bill_order.PrintedShopId;
            order.ShortAddress = bill_order.ShortAddress;
            order.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            order.Buyernick = bill_order.Buyernick;
            order.Buyermessage = bill_order.Buyermessage;
            order.Orderremark = bill_order.Orderremark;
            order.PrintCount = bill_order.PrintCount;
            // The encrypted receiver data and its Signature and Ver are carried over unchanged
            // alongside the plain fields.
            order.EncryptedData = bill_order.EncryptedData;
            order.Signature = bill_order.Signature;
            order.Ver = bill_order.Ver;
            order.originalCrossCodeAndTabletrolleyCode = bill_order.originalCrossCodeAndTabletrolleyCode;
            order.destinationCrossCodeAndTabletrolleyCode = bill_order.destinationCrossCodeAndTabletrolleyCode;
            order.Road = bill_order.Road;
            order.JDPackgeNum = bill_order.JDPackgeNum;
            order.JdLogisticsNo = bill_order.JdLogisticsNo;
            order.StartStation = bill_order.StartStation;
            order.EndStation = bill_order.EndStation;


            order.ExpressOperationMode = bill_order.ExpressOperationMode;


            return order;
        }

        //将Bill_order转换为Bill_orders
        public IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> GetConvertOrder(IList<Bill_order> bill_orderlist)
        {
            // Produces one Bill_orders per input order, in the same order. The input list must not
            // be null, since it is enumerated directly.
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> billOrderList = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
            foreach (Bill_order bill_order in bill_orderlist)
            {
                Jalrero.OrderCommon.Common.DbEntity.Bill_orders order = 
                    new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                order.Id = bill_order.Id;
                order.Shopid = bill_order.Shopid;
                order.Receiverdistrictid = bill_order.Receiverdistrictid;
                order.Deliveryaddressid = bill_order.Deliveryaddressid;
                order.Receivermobile = bill_order.Receivermobile;
                order.Receiverphone = bill_order.Receiverphone;
                order.Logisticscompanyid = bill_order.Logisticscompanyid;
                order.Logisticsno = bill_order.Logisticsno;
                order.Receiverstreetaddress = bill_order.Receiverstreetaddress;
                order.Receivername = bill_order.Receivername;
                order.Buyernick = bill_order.Buyernick;
                order.Buyername = bill_order.Buyername;
                order.Logisticscompany = bill_order.Logisticscompany;
                order.Logisticsprinttime = bill_order.Logisticsprinttime;
                order.JoinProvince = bill_order.JoinProvince;
                order.JoinCity = bill_order.JoinCity;
                order.JoinArea = bill_order.JoinArea;
                order.JoinDetailAddress = bill_order.JoinDetailAddress;
                order.Ordercode = bill_order.Ordercode;
                order.TemplateUrl = bill_order.TemplateUrl;
                order.DealType = bill_order.DealType;
                order.Islogisticsprinted = bill_order.Islogisticsprinted;
                order.Productname = bill_order.Productname;
                order.Logisticsprinter = bill_order.Logisticsprinter;
                order.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
                order.TemplateUrl = bill_order.TemplateUrl;
                order.Nums = bill_order.Nums;
                order.Buyermessage = bill_order.Buyermessage;
                order.Orderremark = bill_order.Orderremark;
                order.Receiverdistrict = bill_order.Receiverdistrict;
                order.IsPackage = bill_order.IsPackage;
                order.PrintedShopId = bill_order.PrintedShopId;
                order.ShortAddress = bill_order.ShortAddress;
                order.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
                order.Buyernick = bill_order.Buyernick;
                order.Buyermessage = bill_order.Buyermessage;
                order.Orderremark = bill_order.Orderremark;
                order.PrintCount = bill_order.PrintCount;
                order.EncryptedData = bill_order.EncryptedData;
                order.Signature = bill_order.Signature;
                order.Ver = bill_order.Ver;
                order.originalCrossCodeAndTabletrolleyCode = bill_order.originalCrossCodeAndTabletrolleyCode;
                order.destinationCrossCodeAndTabletrolleyCode = bill_order.destinationCrossCodeAndTabletrolleyCode;
                order.Road = bill_order.Road;
                order.JDPackgeNum = bill_order.JDPackgeNum;
                order.JdLogisticsNo = bill_order.JdLogisticsNo;
                order.StartStation = bill_order.StartStation;
                order.EndStation = bill_order.EndStation;
                // The two types spell this property differently (JDPromiseType here, JdPromiseType
                // on the target).
                order.JdPromiseType = bill_order.JDPromiseType;
                order.SiteName = bill_order.SiteName;
                order.JDTransType = bill_order.JDTransType;
                order.ExpressOperationMode = bill_order.ExpressOperationMode;
                billOrderList.Add(order);
            }
            return billOrderList;
        }

        /// <summary>
        /// 重复打印
        /// </summary>
        public void RepeatPrint(Bill_order order)
        {
            // Wraps the single order under key "1" twice: once as Bill_order and once converted to
            // Bill_orders. Both dictionaries go to LogisticsPrinted together, with a null second
            // argument and the order's own IsCaiNiaoPrint flag.
            string err = string.Empty;
            Dictionary<string, IList<Bill_order>> dicbill_orderlist = new Dictionary<string, IList<Bill_order>>();
            IList<Bill_order> billOrderList1 = new List<Bill_order>();
            billOrderList1.Add(order);
            dicbill_orderlist.Add("1", billOrderList1);
            Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>> dicorder = new Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>>();
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> olist = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
            Jalrero.OrderCommon.Common.DbEntity.Bill_orders oform = GetConvertOrder(order);
            olist.Add(oform);
            dicorder.Add("1", olist);
            _ordersPrintLogisticsSingleService.LogisticsPrinted(dicbill_orderlist, null, order.IsCaiNiaoPrint,
            dicorder, ref err);
        }

        /// <summary>
        /// 重复查看
        /// </summary>
        /// <param name="order"></param>
        public void RepeatView(Bill_order order)
        {
            // Same wrapping as RepeatPrint, but the request goes to LogisticsPrintedView instead
            // of LogisticsPrinted.
            string err = string.Empty;
            Dictionary<string, IList<Bill_order>> dicbill_orderlist = new Dictionary<string, IList<Bill_order>>();
            IList<Bill_order> billOrderList1 = new List<Bill_order>();
            billOrderList1.Add(order);
            dicbill_orderlist.Add("1", billOrderList1);
            Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>> dicorder = new Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>>();
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> olist = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
            Jalrero.OrderCommon.Common.DbEntity.Bill_orders oform = GetConvertOrder(order);
            olist.Add(oform);
            dicorder.Add("1", olist);
            _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicbill_orderlist, null, order.IsCaiNiaoPrint,
            dicorder, ref err);
        }

        /// <summary>
        /// 单独获取一个订单的收件人加密信息
        /// </summary>
        /// <param name="order"></param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public bool GetOneOrderDecrypt(Bill_order order, ref string ErrorMsg)
        {
            // The order is wrapped in a one-element list. Because GetOrderListDecrypt updates the
            // list's elements in place, the order passed in gets its IsDecrypt and phone fields
            // changed.
            IList<Bill_order> list = new List<Bill_order>() { order };
            ErrorMsg = string.Empty;
            return GetOrderListDecrypt(ref list, ref ErrorMsg);
        }

        /// <summary>
        /// 获取收件人解密信息
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public bool GetOrderListDecrypt(ref IList<Bill_order> orderList, ref string ErrorMsg)
        {
            // Result stays false until the response passes every check. An exception is logged and
            // the current Result is returned.
            ErrorMsg = string.Empty;
            int ShopId = 0;
            bool Result = false;
            try
            {
                // A null or empty list returns false and leaves ErrorMsg empty.
                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }
                // The request for every order in the list is sent under the first order's shop id.
                ShopId = orderList[0].Shopid;
                List<long> lstOrderId = new List<long>();
                for (int i = 0; i < orderList.Count; i++)
                {
                    // An order with a desensitized mobile or telephone needs decrypting: it is
                    // marked false and its Ordercode is converted to a long for the request. All
                    // other orders are marked decrypted straight away.
                    if (!string.IsNullOrEmpty(orderList[i].DesenMobile) || !string.IsNullOrEmpty(orderList[i].DesenTelephone))
                    {
                        orderList[i].IsDecrypt = false;
                        lstOrderId.Add(Renrafen.CommonUtil.DataConvert.ToLong(orderList[i].Ordercode));
                    }
                    else
                    {
                        orderList[i].IsDecrypt = true;
                    }
                }

                // When no order needs decrypting, every order is marked true and the method
                // returns true without any remote call.
                if (lstOrderId.Count <= 0)
                {
                    ErrorMsg = string.Empty;
                    foreach (var item in orderList)
                    {
                        item.IsDecrypt = true;
                    }
                    return true;
                }

                BeltaRel.request.order.OrderGetMobileListRequest req = new BeltaRel.request.order.OrderGetMobileListRequest();
                req.appName = jalrero.JdOrderPrint.Common.SysHelper.appName;
                req.orderId = lstOrderId.ToArray();

                BeltaRel.response.order.OrderGetMobileListResponse info = Renrafen.ToolBox.Tool.ToolServer.JD.Order.OrderGetMobileList(req, ShopId);
                // Transport-level failure: a null response, IsError, or ErrCode other than "0"
                // returns false. The service message is copied into ErrorMsg when a response
                // exists.
                if(info == null || info.IsError || info.ErrCode != "0")
                {
                    if (info != null)
                    {
                        ErrorMsg = info.ErrMsg;
                    }
                    return false;
                }

                // A business code other than 200 is logged and returns false. Code 409 replaces
                // the service message with a fixed message saying the decryption quota is used up.
                if (info.result.code != 200)
                {
                    ErrorMsg = info.result.message;
                    Renrafen.CommonUtil.Log.WriteLog(info.result.message);
                    if (info.result.code == 409)
                    {
                        ErrorMsg = "解密次数已用完";
                    }
                    return false;
                }
                // From here the call counts as successful, even if some orders receive no data.
                Result = true;
                Dictionary<string, BeltaRel.domain.order.GetMobileListOrderSensitiveModel> dicDecryptInfo = info.result.data;
                // Each returned key is matched to an order by Ordercode, and only the first
                // matching order is updated. Orders with no key, or with a null model, keep
                // IsDecrypt false.
                foreach (var key in dicDecryptInfo.Keys)
                {
                    foreach (var order in orderList)
                    {
                        if (order.Ordercode == key)
                        {
                            BeltaRel.domain.order.GetMobileListOrderSensitiveModel sensitiveModel = dicDecryptInfo[key];
                            if (sensitiveModel != null)
                            {
                                order.IsDecrypt = true;
                                // customerPhone is written to Receiverphone and consMobilePhone to
                                // Receivermobile, replacing the desensitized values.
                                order.Receiverphone = sensitiveModel.customerPhone;
                                order.Receivermobile = sensitiveModel.consMobilePhone;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed after logging. If it is thrown after success was
                // recorded, the method still returns true.
                Renrafen.CommonUtil.Log.WriteLog("收件人信息解密报错，原因：" + (ex == null ? null : ex.ToString()));
            }

            return Result;
        }

        #endregion
    }
}
