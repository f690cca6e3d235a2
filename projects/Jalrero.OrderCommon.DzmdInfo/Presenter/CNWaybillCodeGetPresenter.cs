/*
 * Obtains Cainiao cloud-print waybill numbers through another shop's shared waybill account and
 * writes them back to orders. The public CNWaybillPrint validates the share with
 * CNShareWaybillPrintCheck, then runs the private overload under a progress bar. That overload
 * hands the orders to one background thread running PrintedDzmd and blocks until the thread
 * signals. PrintedDzmd stores template URLs in user config, batches orders and calls
 * GetLogisticsID or GetLogisticsSplitID, which build the request JSON by hand and save numbers,
 * encrypted print data and share-usage records. User-config keys, keyed by company id or cp code,
 * carry the share id, brand code, month code and template URLs between these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Top.Api.Request;
using Top.Api.Response;
using Model = Jalrero.OrderCommon.Common.DbEntity;
namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class CNWaybillCodeGetPresenter : ICNWaybillCodeGetPresenter, IPresenterBase
    {
        /// <summary>
        /// Read only by GetOrderParas. While it is 0, the source channel is computed with an
        /// isTmall flag of 0 instead of the shop's Istmall value. No member of this class assigns
        /// it, so it keeps the default 0.
        /// </summary>
        private int _sysId;

        /// <summary>
        /// Order-side data service. It supplies sender addresses, updates order waybill numbers,
        /// stores the encrypted print data of each new waybill, and reads and writes the per-order
        /// record of all waybill numbers issued for that order.
        /// </summary>
        private IOrderPrintByCaiNiaoService _service;

        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;

        private ILogisticsNoCountService _logisticsNoCountService;

        private IWaybillCountService _waybillCountService;

        /// <summary>
        /// Used only by GetNewDzmdCode. It sums the PrintIndex of earlier "CN" split records to
        /// number a new sub-package, and inserts a record for the newly issued waybill.
        /// </summary>
        private ISplitRecordService _splitRecordService;

        /// <summary>
        /// Holds the usage JSON of every issued waybill for which GetResponse.UploadSharePrint
        /// returned a non-empty string. UploadShare is called on it after a print run and after
        /// GetNewDzmdCode.
        /// </summary>
        private ITempDZMDShareUseLogService _tempDZMDShareUseLogService;

        /// <summary>
        /// Replaced with a new list on each run of the private CNWaybillPrint. The caller waits on
        /// its handles through WaitAllThreadListClose, and the worker thread sets them when it
        /// finishes.
        /// </summary>
        private List<System.Threading.EventWaitHandle> _waits;

        /// <summary>
        /// Backing field for the lazily resolved template presenter. It is null until the
        /// dzmdShipTemplatePresenter property is first read.
        /// </summary>
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;

        /// <summary>
        /// Backing field for the lazily resolved print helper presenter. Almost every method
        /// reaches it through the PrintCommonPresenter property, so it is filled on first use.
        /// </summary>
        private IPrintCommonPresenter _printCommonPresenter;
       // 记录一键取号操作母单订单号与对应需要取号数的字典
        Dictionary<string, int> ordercodeAndNumDic = new Dictionary<string, int>();

        /// <summary>
        /// Only the six services are injected. The two presenters are resolved on demand by the
        /// properties below, so constructing this class does not touch ObjectGetter.
        /// </summary>
        public CNWaybillCodeGetPresenter(IOrderPrintByCaiNiaoService service, ICaiNiaoPrintSetService caiNiaoPrintSetService, ILogisticsNoCountService logisticsNoCountService, IWaybillCountService waybillCountService, ISplitRecordService splitRecordService, ITempDZMDShareUseLogService tempDZMDShareUseLogService)
        {
            // The caiNiaoPrintSet, logisticsNoCount and waybillCount services are stored like the
            // others, but every call in this class goes through _service, _splitRecordService or
            // _tempDZMDShareUseLogService.
            this._service = service;
            this._caiNiaoPrintSetService = caiNiaoPrintSetService;
            this._logisticsNoCountService = logisticsNoCountService;
            this._waybillCountService = waybillCountService;
            this._splitRecordService = splitRecordService;
            this._tempDZMDShareUseLogService = tempDZMDShareUseLogService;
        }

        #region 下级页面调用
        /// <summary>
        /// GetStdTemplate and GetMyTemplate use it to turn a ship-template name into its id. That
        /// id keys the per-template print-page settings in user config.
        /// </summary>
        public IDzmdShipTemplatePresenter dzmdShipTemplatePresenter
        {
            get
            {
                // The first read fetches the presenter from ObjectGetter, and later reads return
                // the cached instance. Two threads reading it at the same moment could each fetch
                // one.
                if (this._dzmdShipTemplatePresenter == null)
                {
                    this._dzmdShipTemplatePresenter = ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>();
                }
                return this._dzmdShipTemplatePresenter;
            }
        }

        /// <summary>
        /// Supplies cp-code mapping, string cleaning (GetConvertStr), the service JSON fragment
        /// (GetService), the KY company check and waybill count recording. Nearly every method here
        /// depends on it.
        /// </summary>
        public IPrintCommonPresenter PrintCommonPresenter
        {
            get
            {
                // Resolved once and cached in the same way as dzmdShipTemplatePresenter.
                if (this._printCommonPresenter == null)
                {
                    this._printCommonPresenter = ObjectGetter.GetPresenter<IPrintCommonPresenter>();
                }
                return this._printCommonPresenter;
            }
        }
        #endregion
        #region 使用分享面单号一键打印
        /// <summary>
        /// 菜鸟电子面单一键顺序打神方法
        /// <param name="dicPrintNoAndOrderList">key:面单号 value:订单集合</param>
        /// <param name="isCaiNiaoTool">是否菜鸟工具获取</param>
        /// </summary>
        public void CNWaybillPrint(Dictionary<string, IList<Model.Bill_orders>> dicPrintNoAndOrderList, bool isCaiNiaoTool, int sysId, bool isSplit, Dictionary<string, bool> isPrintDic)
        {
            // Stays 0 when every order list is empty or starts with null. The share check then
            // looks up the config key "0ShareIdValue", which is normally empty and yields the "no
            // share set" error.
            int logisticscompanyid = 0;
            // Only the first non-empty list whose first order is not null decides the logistics
            // company. The whole call is then checked against that one company's share, so mixed
            // companies in one call all use this share.
            foreach (string printno in dicPrintNoAndOrderList.Keys)
            {
                IList<Model.Bill_orders> orderlist = dicPrintNoAndOrderList[printno];
                if (orderlist != null && orderlist.Count > 0)
                {
                    Model.Bill_orders order = orderlist[0];
                    if (order != null)
                    {
                        logisticscompanyid = order.Logisticscompanyid;
                        break;
                    }
                }
            }
            string eString = string.Empty;
            Dictionary<int, CNWaybillDelivery> dicDelivery = new Dictionary<int, CNWaybillDelivery>();
            // printCount is the number of waybill keys, one waybill per key. On any failure the
            // check fills eString and returns null. On success it returns a one-entry dictionary
            // of sender address keyed by share id.
            dicDelivery = this.CNShareWaybillPrintCheck(logisticscompanyid, dicPrintNoAndOrderList.Keys.Count, ref eString);
            // The run only starts when the check left the message empty. Otherwise a message box
            // is shown and nothing is requested.
            if (string.IsNullOrEmpty(eString))
            {
                // The object array is unpacked by position in the private overload (0 orders, 1
                // isCaiNiaoTool, 2 sysId, 3 isSplit, 4 isPrintDic, 5 dicDelivery), so adding or
                // reordering arguments must be done in both places. The call returns only after
                // the worker thread has signalled.
                ExcuteUseProgessBar.Excute("获取单号", this.CNWaybillPrint, new object[] { dicPrintNoAndOrderList, isCaiNiaoTool, sysId, isSplit, isPrintDic,dicDelivery });
                // For sysId 26 or 50, the numbers queued during the run by SaveLogisticsNos are
                // uploaded here. This only works because Excute has already waited for the worker
                // thread.
                if (sysId == 26 || sysId == 50)
                {
                    PrintCommonPresenter.UpLogisticsNos(null);
                }
                // Hands the usage records stored in the temp log during the run to the share
                // service. It runs only on the success path, while GetNewDzmdCode calls it on its
                // own.
                _tempDZMDShareUseLogService.UploadShare();
            }
            else
            {
                // Of the check's messages, only the "no subscription" one contains this phrase, so
                // that case gets a fixed prompt. The OK/Cancel result is ignored.
                if (eString.Contains("未开通"))
                {
                    XtraMessageBox.Show("您当前未开通此快递，请先开通！(分享)", "提示", MessageBoxButtons.OKCancel);
                }
                else
                {
                    XtraMessageBox.Show(eString, "提示");
                }
            }
        }

        /// <summary>
        /// 菜鸟工具打印校验面单
        /// </summary>
        /// <param name="shipCompanyId">快递公司id</param>
        /// <param name="printCount">打印总数</param>
        /// <returns></returns>
        public Dictionary<int, CNWaybillDelivery> CNShareWaybillPrintCheck(int shipCompanyId, int printCount, ref string errorMessage)
        {
            // Becomes true only when the search returns at least one subscription that has at
            // least one branch account. Otherwise the check fails with the not-enabled message.
            bool accountOpened = false;
            // Stays empty unless the loop below finds a matching branch account. When empty, it
            // makes the check fail for cp types other than 1, 4 and 5.
            string surplusCount = string.Empty;
            var dZMDShareInfo = new CNWaybillDelivery();
            // The share id is kept per logistics company under "<companyId>ShareIdValue", for
            // example "10ShareIdValue" for company 10. GetLogisticsID and the other request
            // builders read the same key, so dicDelivery lookups match as long as the setting is
            // not changed between check and request.
            var wdid = ConfigData.GetUserConfig("AppConfig", "CNShare", shipCompanyId + "ShareIdValue", "");
            if (string.IsNullOrEmpty(wdid))
            {
                errorMessage = "该快递目前未设置分享单号，请找相关人员设置后使用！";
                return null;
            }
            //获取分享对应数据
            var shareData = GetResponse.GetShareById(DataConvert.ToInt(wdid), printCount);
            if (shareData == null)
            {
                errorMessage = "获取分享数据失败！";
                return null;
            }
            // An Isstop of 1 means the sharer has switched sharing off for this branch, so no
            // request may use the sharer's token.
            if (shareData.Isstop == 1)
            {
                errorMessage = "分享者已关闭此快递网点的分享单号功能，请找相关人员重新开通！";
                return null;
            }
            //检查账号是否开通该快递公司
            string cpCode = LogisticsCompanyGetter.GetLogisticsCompany(shipCompanyId);
            cpCode = PrintCommonPresenter.GetCPCode(cpCode);
            cpCode = PrintCommonPresenter.GetCPCodeByBrandCode(cpCode);
            CainiaoWaybillIiSearchRequest req = new CainiaoWaybillIiSearchRequest();
            req.CpCode = cpCode;
            // The subscription search runs with the sharer's token and app key, so it reports the
            // sharer's accounts for this cp code, not the current user's.
            var result = Taobao.WuliuNew.CainiaoWaybillIiSearch(req, shareData.Token, shareData.Appkey);
            // A null result skips both checks and leaves accountOpened false, which returns the
            // not-enabled error below.
            if(result != null)
            {
                // A sub-error is only logged. The expired-authorization test and the subscription
                // test still decide the outcome.
                if (!string.IsNullOrEmpty(result.SubErrMsg))
                {
                    Log.WriteLog("调用可订购关系接口报错：" + result.SubErrMsg);
                }
                // This body text marks an invalid or expired authorization of the sharer's shop.
                // It gets its own message so the user knows to renew the authorization rather than
                // open an account.
                if(result.Body.Contains("非法或过期的"))
                {
                    errorMessage = "分享使用的他人店铺授权已过期，请找相关人员重新授权！";
                    return null;
                }
                //判断是否开通分享者店铺
                if (result.WaybillApplySubscriptionCols != null && result.WaybillApplySubscriptionCols.Count > 0 
                    && result.WaybillApplySubscriptionCols[0].BranchAccountCols != null && result.WaybillApplySubscriptionCols[0].BranchAccountCols.Count > 0)
                {
                    accountOpened = true;
                }
            }
            if(!accountOpened)
            {
                errorMessage = "未开通此电子面单，请找网点开通！";
                return null;
            }
            //判断分享者账号下是否有可用面单
            var eMSDatas = result.WaybillApplySubscriptionCols[0].BranchAccountCols;
            if (eMSDatas != null && eMSDatas.Count > 0)
            {
                bool isHadFW = false;
                //如果是顺丰的菜鸟直连，需判断物流公司总面单是否有丰网面单，有丰网面单取丰网面单，没有取物流公司总面单
                if (cpCode == "SF" && shipCompanyId == 10)
                {
                    var fwEMS = eMSDatas.Find(p => p.BrandCode == "SF");
                    if(fwEMS != null)
                    {
                        isHadFW = true;
                    }
                }
                // The loop stops at the first accepted account. Its Quantity becomes surplusCount,
                // and its customer codes go to SetMonthCode.
                foreach (var item in eMSDatas)
                {
                    bool isGet = false;
                    //如果是顺丰，取品牌编码，其他的以分享者授权账号进行匹配
                    if (cpCode == "SF")
                    {
                        if (shipCompanyId == 10)
                        {
                            if (isHadFW)
                            {
                                if (item.BrandCode == "SF")
                                {
                                    isGet = true;
                                    ConfigData.SetUserConfig("AppConfig", "CNWayBillBrandCode", cpCode + "CNWayBillBrandCodeValue", "SF");
                                }
                            }
                            else
                            {
                                // The comparison ignores case, so "Default" or "DEFAULT" is also
                                // accepted.
                                if (item.BrandCode.ToLower() == "default")
                                {
                                    isGet = true;
                                    ConfigData.SetUserConfig("AppConfig", "CNWayBillBrandCode", cpCode + "CNWayBillBrandCodeValue", "default");
                                }
                            }
                        }
                        else if(shipCompanyId == 246)
                        {
                            if (item.BrandCode == "FOP")
                            {
                                isGet = true;
                                ConfigData.SetUserConfig("AppConfig", "CNWayBillBrandCode", cpCode + "CNWayBillBrandCodeValue", "FOP");
                            }
                        }
                        else if (shipCompanyId == 252)
                        {
                            if (item.BrandCode == "FW")
                            {
                                isGet = true;
                                ConfigData.SetUserConfig("AppConfig", "CNWayBillBrandCode", cpCode + "CNWayBillBrandCodeValue", "FW");
                            }
                        }
                    }
                    else
                    {
                        // Other cp codes match the account whose branch code equals the share's
                        // Wdid. A matching account with an empty or "0" quantity ends the whole
                        // search with surplusCount empty, so no later account is tried.
                        if (item.BranchCode == shareData.Wdid)
                        {
                            if (string.IsNullOrEmpty(item.Quantity.ToString()))
                                break;
                            if (item.Quantity.ToString() == "0")
                                break;
                            isGet = true;
                        }
                    }
                    // On SF, acceptance does not look at Quantity, so an SF account with zero
                    // quantity still fills surplusCount with "0".
                    if (isGet)
                    {
                        surplusCount = item.Quantity.ToString();
                        //设置默认月结号
                        SetMonthCode(cpCode, item.CustomerCodeList);
                        break;
                    }
                }
            }
            // For cp types 1, 4 and 5, an empty surplusCount is not an error, so these types pass
            // even when no account matched.
            if (result.WaybillApplySubscriptionCols[0].CpType != 1 && result.WaybillApplySubscriptionCols[0].CpType != 4 
                && result.WaybillApplySubscriptionCols[0].CpType != 5 && string.IsNullOrEmpty(surplusCount))
            {
                errorMessage = "他人分享店铺可用电子面单数为0，若后台确认没有单号，请找网点充值！\n" +
                    "若后台确认有充值单号，确认后点击“切换网点”按钮，切换到已有单号的地址后打印。";
                return null;
            }
            // The share's own allotment is checked separately from the courier account. For
            // example, Surplusquantity 5 with printCount 8 fails with a message naming 5 and 8,
            // and Surplusquantity 0 fails even for one order.
            if (DataConvert.ToInt(shareData.Surplusquantity) <= 0)
            {
                errorMessage = "可用分享电子面单数为0，请重新找相关人员分配电子面单数！";
                return null;
            }
            if (DataConvert.ToInt(shareData.Surplusquantity) < printCount)
            {
                errorMessage = "可用分享电子面单数为" + DataConvert.ToInt(shareData.Surplusquantity) + "，需打印的订单数为" + printCount + "，分享单数不够，请重新找相关人员分配电子面单数！";
                return null;
            }
            // Only the address is copied; the sharer's contact and phone are not used. Requests
            // take the sender's name and phone from the local delivery address.
            dZMDShareInfo.province = shareData.Province;
            dZMDShareInfo.city = shareData.City;
            dZMDShareInfo.district = shareData.District;
            dZMDShareInfo.streetaddress = shareData.Detailaddress;
            // The dictionary has exactly one entry, keyed by the share id parsed from config.
            // Request builders index it with the id they read from config themselves.
            var dicDelivery = new Dictionary<int, CNWaybillDelivery>();
            dicDelivery.Add(DataConvert.ToInt(wdid), dZMDShareInfo);
            return dicDelivery;
        }

        /// <summary>
        /// 设置默认月结号
        /// </summary>
        /// <param name="cpCode">物流公司</param>
        public void SetMonthCode(string cpCode,List<string> customerCodeList)
        {
            //如果是顺丰，设置月结卡号
            if (cpCode == "SF")
            {
                // The month code stored under "SFKDNMonthCodeValue" is kept when the account lists
                // it; otherwise the first listed code is used. For example, list [A, B] with
                // stored B gives B, and stored C gives A.
                var kdMonthCode = ConfigData.GetUserConfig("AppConfig", "KDNMonthCode", "SFKDNMonthCodeValue", "");
                // A null or empty list clears the waybill month code and writes "-1" to
                // MonthAccount and CardNumber. GetBill and the batch path copy those two values
                // onto orders.
                if (customerCodeList != null && customerCodeList.Count > 0)
                {
                    if (customerCodeList.Contains(kdMonthCode))
                    {
                        // The three keys are written together. The request builders read the first
                        // as customer_code, and orders read the two ShipTemplate keys.
                        ConfigData.SetUserConfig("AppConfig", "CNWayBillMonthCode", cpCode + "CNWayBillMonthCodeValue", kdMonthCode);
                        ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", kdMonthCode);
                        ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "CardNumber", kdMonthCode);
                    }
                    else
                    {
                        ConfigData.SetUserConfig("AppConfig", "CNWayBillMonthCode", cpCode + "CNWayBillMonthCodeValue", customerCodeList[0]);
                        ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", customerCodeList[0]);
                        ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "CardNumber", customerCodeList[0]);
                    }
                }
                else
                {
                    ConfigData.SetUserConfig("AppConfig", "CNWayBillMonthCode", cpCode + "CNWayBillMonthCodeValue", "");
                    ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "-1");
                    ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "-1");
                }

            }
        }

        /// <summary>
        /// Runs through ExcuteUseProgessBar with the argument array built by the public overload,
        /// unpacked by index. It always returns an empty string; results travel on the order
        /// objects and in the database.
        /// </summary>
        private string CNWaybillPrint(params object[] parms)
        {
            Dictionary<string, IList<Model.Bill_orders>> dicPrintNoAndOrderList = parms[0] as Dictionary<string, IList<Model.Bill_orders>>;
            bool isCaiNiaoTool = DataConvert.ToBoolean(parms[1]);
            int sysId = DataConvert.ToInt(parms[2]);
            bool isSplit = DataConvert.ToBoolean(parms[3]);
            Dictionary<string, bool> isPrintDic = parms[4] as Dictionary<string, bool>;
            Dictionary<int, CNWaybillDelivery> dicDelivery = parms[5] as Dictionary<int, CNWaybillDelivery>;

            // A new list each run, so handles from an earlier run are never waited on again.
            this._waits = new List<System.Threading.EventWaitHandle>();
            IList<CNWaybillPrintEntity> printList = new List<CNWaybillPrintEntity>();
            CNWaybillPrintEntity item = null;
            // The keys are copied into a list so they can be indexed by position. The order
            // follows the dictionary's enumeration order, which is the order the waybills are
            // requested in.
            List<string> list = new List<string>(dicPrintNoAndOrderList.Keys);
            // One print entity per waybill key. Each entity carries the same flags and delivery
            // dictionary, so PrintedDzmd can read them from any entity; only OrderList differs.
            for (int i = 0; i < dicPrintNoAndOrderList.Keys.Count; i++)
            {
                string printno = string.Empty;
                if (list.Count > 0)
                {
                    printno = list[i];
                }
                IList<Model.Bill_orders> orderlist = new List<Model.Bill_orders>();
                // An empty waybill key leaves the entity with a new, empty order list instead of a
                // lookup.
                if (!string.IsNullOrEmpty(printno))
                {
                    orderlist = dicPrintNoAndOrderList[printno];
                }
                item = new CNWaybillPrintEntity();
                item.isCaiNiaoTool = isCaiNiaoTool;
                item.OrderList = orderlist;
                item.SysId = sysId;
                item.IsSplit = isSplit;
                item.isPrintDic = isPrintDic;
                item.dicDelivery = dicDelivery;
                printList.Add(item);
            }
            // All entities go to a single worker thread with a single handle, so _waits holds at
            // most one handle per run.
            if (printList.Count > 0)
            {
                Dictionary<System.Threading.EventWaitHandle, IList<CNWaybillPrintEntity>> o_wait_value = new Dictionary<System.Threading.EventWaitHandle, IList<CNWaybillPrintEntity>>();

                // Created unsignalled. The worker calls Set on it when done, and the handle is
                // also the dictionary key that pairs it with its work list.
                System.Threading.EventWaitHandle wait_go = new System.Threading.ManualResetEvent(false);

                _waits.Add(wait_go);
                o_wait_value.Add(wait_go, printList);
                // A background thread does not keep the process alive if the application closes
                // during a run.
                System.Threading.Thread twork = new System.Threading.Thread(PrintedDzmd);
                twork.IsBackground = true;
                twork.Start(o_wait_value);
            }
            // Blocks this call until the worker signals. This is why the public overload can
            // upload numbers and share usage right after Excute returns.
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }
            return "";
        }


        /// <summary>
        /// Thread entry point. It forwards the whole dictionary to the three-argument overload,
        /// taking isSplit and isPrintDic from the first entity of an entry's list; CNWaybillPrint
        /// gives every entity the same values.
        /// </summary>
        public void PrintedDzmd(object item)
        {
            var o_value = item as Dictionary<System.Threading.EventWaitHandle, IList<CNWaybillPrintEntity>>;
            if (!(item is Dictionary<System.Threading.EventWaitHandle, IList<CNWaybillPrintEntity>>))
            {
                PrintedDzmd(item, false, null);
            }
            // An entry with a null or empty list is forwarded with isSplit false and no print
            // dictionary.
            foreach (var kv in o_value)
            {
                IList<CNWaybillPrintEntity> printList1 = kv.Value;
                if (printList1 != null && printList1.Count > 0)
                {
                    PrintedDzmd(item, printList1[0].IsSplit, printList1[0].isPrintDic);
                }
                else
                {
                    PrintedDzmd(item, false, null);
                }
            }
        }

        public void PrintedDzmd(object item, bool isSplit, Dictionary<string, bool> isPrintDic)
        {
            // A split run starts with a fresh order-code dictionary, so codes registered in an
            // earlier run do not carry over.
            if (isSplit)
            {
                reSetordercodeAndNumDic();
            }
            var o_value = item as Dictionary<System.Threading.EventWaitHandle, IList<CNWaybillPrintEntity>>;

            foreach (var kv in o_value)
            {
                // Collects one order list per eligible entity until a batch is full, then is sent
                // and cleared.
                IList<IList<Model.Bill_orders>> printedList = new List<IList<Model.Bill_orders>>();
                IList<CNWaybillPrintEntity> printList = kv.Value;

                // i counts every entity visited, while count counts only entities that pass the
                // package filter. The last-entity flush compares i with the list size.
                int i = 0, count = 0;
                string cpCode2 = string.Empty;
                var time = Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss");
                #region 获取模板code等参数
                // Template settings are resolved once, from the first order of the first entity
                // only. Later orders with another template name or company reuse these settings.
                if (printList != null && printList.Count > 0 && printList[0].OrderList != null && printList[0].OrderList.Count > 0)
                {
                    // cpCode2 is the cp code before brand mapping; only the standard-template
                    // branch applies the mapping.
                    cpCode2 = LogisticsCompanyGetter.GetLogisticsCompany(printList[0].OrderList[0].Logisticscompanyid);
                    cpCode2 = PrintCommonPresenter.GetCPCode(cpCode2);
                    //如果是菜鸟自定义物流公司
                    if (ConfigData.GetUserConfig("AppConfig", "NewCaiNiaoPrintZdy", "UseCustomerZdy", "") == "true" && PrintCommonPresenter.GetCPCodeByBrandCode(cpCode2) != "SF")
                    {
                        // GetMyTemplate returns "id_url". Id and url are stored under cp-specific
                        // keys. A lookup that finds nothing still returns "_", which is non-empty,
                        // so empty values overwrite the stored ones; a null API result returns ""
                        // and leaves them.
                        var bzMyTemplateUrl = GetMyTemplate(cpCode2, printList[0].OrderList[0].Logisticsprinttmpname, printList[0].OrderList[0].Logisticscompanyid);
                        if (!string.IsNullOrEmpty(bzMyTemplateUrl))
                        {
                            var order_yy = bzMyTemplateUrl.Split('_');
                            ConfigData.SetUserConfig("AppConfig", "MyTemplateUrl", cpCode2 + "NewMyTemplateUrl", order_yy[1]);
                            ConfigData.SetUserConfig("AppConfig", "MyTemplateId", cpCode2 + "NewMyTemplateId", order_yy[0]);
                        }
                        // Reads back the template id just stored (or stored earlier) to fetch that
                        // template's custom-area URL.
                        var templateId = ConfigData.GetUserConfig("AppConfig", "MyTemplateId", cpCode2 + "NewMyTemplateId", "");
                        var customerTemp = GetCustomerTemp(DataConvert.ToInt(templateId), printList[0].OrderList[0].Logisticscompanyid);
                        if (!string.IsNullOrEmpty(customerTemp))
                        {
                            ConfigData.SetUserConfig("AppConfig", "CustomerUrl", cpCode2 + "NewCustomerUrl", customerTemp);
                        }
                    }
                    else
                    {
                        var middleFontUrl = string.Empty;
                        var bigFontUrl = string.Empty;
                        var smallDiscUrl = string.Empty;
                        var middleDiscUrl = string.Empty;
                        var bigDiscUrl = string.Empty;
                        var ylUrl = string.Empty;
                        var ylMiddleUrl = string.Empty;
                        var ylBigUrl = string.Empty;
                        
                        // Fills eight URL variables by ref. Each is written to config only when
                        // non-empty, so a failed lookup, which leaves them empty, keeps the
                        // previously stored URLs.
                        var isvTemplateUrl = GetIsvTemplate(ref middleFontUrl,ref bigFontUrl,ref smallDiscUrl,ref middleDiscUrl,ref bigDiscUrl,ref ylUrl, ref ylMiddleUrl, ref ylBigUrl, printList[0].OrderList[0].Logisticscompanyid);
                        if (!string.IsNullOrEmpty(isvTemplateUrl))
                        {
                            ConfigData.SetUserConfig("AppConfig", "IsvUrl", "NewIsvUrl", isvTemplateUrl);
                        }
                        if (!string.IsNullOrEmpty(middleFontUrl))
                        {
                            ConfigData.SetUserConfig("AppConfig", "IsvUrl", "IsvMiddleFontUrl", middleFontUrl);
                        }
                        if (!string.IsNullOrEmpty(bigFontUrl))
                        {
                            ConfigData.SetUserConfig("AppConfig", "IsvUrl", "IsvBigFontUrl", bigFontUrl);
                        }
                        if (!string.IsNullOrEmpty(smallDiscUrl))
                        {
                            ConfigData.SetUserConfig("AppConfig", "IsvUrl", "smallDiscUrl", smallDiscUrl);
                        }
                        if (!string.IsNullOrEmpty(middleDiscUrl))
                        {
                            ConfigData.SetUserConfig("AppConfig", "IsvUrl", "middleDiscUrl", middleDiscUrl);
                        }
                        if (!string.IsNullOrEmpty(bigDiscUrl))
                        {
                            ConfigData.SetUserConfig("AppConfig", "IsvUrl", "bigDiscUrl", bigDiscUrl);
                        }
                        if (!string.IsNullOrEmpty(ylUrl))
                        {
                            ConfigData.SetUserConfig("AppConfig", "IsvUrl", "IsvYlUrl", ylUrl);
                        }
                        if (!string.IsNullOrEmpty(ylMiddleUrl))
                        {
                            ConfigData.SetUserConfig("AppConfig", "IsvUrl", "IsvMiddleYLUrl", ylMiddleUrl);
                        }
                        if (!string.IsNullOrEmpty(ylBigUrl))
                        {
                            ConfigData.SetUserConfig("AppConfig", "IsvUrl", "IsvBigYLUrl", ylBigUrl);
                        }
                        // The mapped code is used for the standard-template lookup and also for
                        // the batch size below. In the custom branch cpCode2 stays unmapped, and
                        // that branch never has a mapped SF code.
                        cpCode2 = PrintCommonPresenter.GetCPCodeByBrandCode(cpCode2);
                        // Returns "id_url" like GetMyTemplate. The standard URL stored here is
                        // what GetbzUrl returns later to GetLogisticsID and GetLogisticsSplitID.
                        var bzTemplate = GetStdTemplate(cpCode2, printList[0].OrderList[0].Logisticsprinttmpname, printList[0].OrderList[0].Logisticscompanyid);
                        if (!string.IsNullOrEmpty(bzTemplate))
                        {
                            var order_yy = bzTemplate.Split('_');
                            ConfigData.SetUserConfig("AppConfig", "TemplateId", cpCode2 + "NewTemplateId", order_yy[0]);
                            ConfigData.SetUserConfig("AppConfig", "TemplateUrl", cpCode2 + "NewTemplateUrl", order_yy[1]);
                        }
                    }
                }
                #endregion
                //每次获取条数
                int printNums = 10;
                // SF requests one order per call; other couriers get up to ten orders per request.
                // For example, 23 eligible entities with size 10 are sent as 10, 10 and then the
                // last 3 when i reaches 23.
                if(cpCode2 == "SF")
                {
                    printNums = 1;
                }
                #region 循环订单获取物流单号
                // Entities are taken in the order CNWaybillPrint built them, which is the key
                // order of the caller's dictionary.
                foreach (CNWaybillPrintEntity entity in printList)
                {
                    //记录订单循环到第几个
                    i++;
                    IList<Model.Bill_orders> orderlist = entity.OrderList;
                    // An empty order list leaves a new blank order in place of the first order, so
                    // the package filter reads that blank order's IsPackage.
                    Model.Bill_orders order = new Model.Bill_orders();
                    if (orderlist != null && orderlist.Count > 0)
                    {
                        order = orderlist[0];
                    }
                    //如果是分享取号的，订单不是合并打印(订单第一个是0是没合并打印过)则判断物流公司
                    //合并订单行：ispackage = 1，ordercodes = 主内部编号1, 订单内部编号2
                    //订单合并包裹，平台id(非1688、非淘宝平台)：ispackage = 2，ordercodes = 主内部编号1，可能有内部多个订单
                    //未合打印包裹，ispackage = 0，ordercodes = 主订单编号1
                    if (order.IsPackage == 0 | isSplit)
                    {
                        // count only includes orders that pass the filter above, while i includes
                        // every entity. So a batch is flushed on a multiple of printNums, on the
                        // very last entity, or after the loop for any remainder.
                        count++;//记录需要打印几张面单(部分快递公司一次传多条，这样判断如果需要一次取10个，剩余不足10个则打完之后就判断counnt和i是否相等则取号)
                        //保存订单内部编码到Ordercodes
                        var orderCodes = string.Empty;
                        // Codes of all orders in the package are joined with commas, for example
                        // [A1, A2, A3] gives "A1,A2,A3" and a single order gives "A1". The string
                        // is stored on the first order, and GetLogisticsID and GetLogisticsSplitID
                        // read it back as OrderCodes.
                        if (orderlist.Count > 1)
                        {
                            for (int ii = 0; ii < orderlist.Count; ii++)
                            {
                                if (ii == orderlist.Count - 1)
                                {
                                    orderCodes += orderlist[ii].Ordercode;
                                }
                                else
                                {
                                    orderCodes += orderlist[ii].Ordercode + ",";
                                }
                            }
                        }
                        else
                        {
                            orderCodes = orderlist[0].Ordercode;
                        }
                        order.OrderCodes = orderCodes;
                        // The same list instance as the entity's is added, so later updates to its
                        // orders are seen by the caller's dictionary.
                        printedList.Add(orderlist);
                        //满足需求打印条数，进行打印
                        if (count % printNums == 0)
                        {
                            //根据返回打印数据，判断如何转成json格式，取得模板url、打印数据等数据
                            if (printedList.Count > 0)
                            {
                                // isSplit routes each package to its own split request. Otherwise
                                // the batch path requests all collected packages in one call, or
                                // one by one for KY companies.
                                if (isSplit)
                                {
                                    GetLogisticsSplitID(printedList, entity.dicDelivery, entity.SysId, entity.isPrintDic);
                                }
                                else
                                {
                                    GetLogisticsID(printedList, entity.dicDelivery, entity.SysId);
                                }
                                // The collected list is cleared after each request so the next
                                // batch starts empty. The tail branch below clears it the same way.
                                printedList.Clear();
                            }
                        }
                        //不满足打印份数，因订单已经循环到最后一个订单(进入此方法的订单都是未合并打印的，有合并打印的话改List不会循环些订单)，需打印掉剩余订单
                        else if (i == printList.Count && printedList.Count > 0)
                        {
                            //根据返回打印数据，判断如何转成json格式，取得模板url、打印数据等数据
                            if (isSplit)
                            {
                                // Same routing as the full-batch case, used when the last entity
                                // is reached before the batch filled.
                                GetLogisticsSplitID(printedList, entity.dicDelivery, entity.SysId, entity.isPrintDic);
                            }
                            else
                            {
                                GetLogisticsID(printedList, entity.dicDelivery, entity.SysId);
                            }
                            printedList.Clear();
                        }
                    }
                }
                #endregion
                // Catches packages left after the loop. For example, with 12 entities where only
                // the 12th is filtered out, the first 10 are sent at count 10; entity 11 is
                // collected but i never equals 12 while it is eligible, so it is sent here.
                if (printedList.Count > 0)
                {
                    // The last entity's delivery and sysId are used; CNWaybillPrint gives every
                    // entity the same values.
                    CNWaybillPrintEntity lastEntity = printList[printList.Count - 1];
                    if (isSplit)
                    {
                        GetLogisticsSplitID(printedList, lastEntity.dicDelivery, lastEntity.SysId, lastEntity.isPrintDic);
                    }
                    else
                    {
                        GetLogisticsID(printedList, lastEntity.dicDelivery, lastEntity.SysId);
                    }
                    printedList.Clear();
                }
                // Set must come before the abort so the caller blocked in WaitAllThreadListClose
                // is released.
                kv.Key.Set();
                // Ends the worker thread right after the first dictionary entry; CNWaybillPrint
                // always passes a dictionary with one entry.
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 菜鸟获取文件所需url
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public string GetbzUrl(string cpCode)
        {
            // Returns the standard template URL stored by PrintedDzmd for this cp code, or empty
            // if none was stored. Callers pass the brand-mapped cp code because PrintedDzmd stores
            // it under that code.
            return ConfigData.GetUserConfig("AppConfig", "TemplateUrl", cpCode + "NewTemplateUrl", "");
        }

        /// <summary>
        /// Copies waybill and routing results from the order that was requested onto another order
        /// of the same package, so merged orders share one number. Item price and count come from
        /// the target's own Payment and Nums, and month account and card number are re-read from
        /// config.
        /// </summary>
        public void GetBill(Model.Bill_orders bill, Model.Bill_orders order)
        {
            bill.Logisticsno = order.Logisticsno;
            bill.ShortAddress = order.ShortAddress;
            bill.ReCityCode = order.ReCityCode;
            bill.SellShopName = order.SellShopName;
            bill.HTKYDestAddress = order.HTKYDestAddress;
            bill.STODesteAddress = order.STODesteAddress;
            bill.BuyerShopName = order.Buyernick;
            bill.ItemPrice = bill.Payment;
            bill.ItemNums = bill.Nums;
            bill.MonthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
            bill.CardNumber = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
            bill.PackageCenterCode = order.PackageCenterCode;
            bill.PackageCenterName = order.PackageCenterName;
            bill.IsPackage = order.IsPackage;
            bill.PrintConfig = order.PrintConfig;
            bill.ShippingBranchName = order.ShippingBranchName;
            bill.ShippingBranchCode = order.ShippingBranchCode;
            bill.CN_ShopID = order.CN_ShopID;
            bill.CN_IsJoin = order.CN_IsJoin;
            bill.CN_IsFenxiao = order.CN_IsFenxiao;
            bill.IsCaiNiaoPrint = order.IsCaiNiaoPrint;
            bill.Receiverphone = order.Receiverphone;
            bill.Receivermobile = order.Receivermobile;
            bill.ErrorMsg = order.ErrorMsg;

        }

        /// <summary>
        /// Maps sysId to the order_channels_type code sent in each request. sysId 1 gives "TM" when
        /// isTmall is 1 and "TB" otherwise, for example sysId 9 gives "JD", and any unlisted sysId
        /// gives "OTHERS".
        /// </summary>
        private string GetSourceFrom(int sysId, int isTmall)
        {
            string from = string.Empty;
            if (sysId == 1)
            {
                //如果是淘宝
                if (isTmall == 1)
                {
                    from = "TM";
                }
                else
                {
                    from = "TB";
                }
            }
            else if (sysId == 26)
            {
                from = "PIN_DUO_DUO";
            }
            else if (sysId == 38)
            {
                from = "BEI_BEI";
            }
            else if (sysId == 37)
            {
                from = "CHU_CHU_JIE";
            }
            else if (sysId == 9)
            {
                from = "JD";
            }
            else if (sysId == 13)
            {
                from = "DD";
            }
            else if (sysId == 5)
            {
                from = "AMAZON";
            }
            else if (sysId == 12)
            {
                from = "SN";
            }
            else if (sysId == 19)
            {
                from = "WPH";
            }
            else if (sysId == 20)
            {
                from = "PELBETEC";
            }
            else if (sysId == 10)
            {
                from = "YHD";
            }
            else if (sysId == 7)
            {
                from = "1688";
            }
            else if (sysId == 34)
            {
                from = "FAN_LI";
            }
            else if (sysId == 24)
            {
                from = "JUAN_PI";
            }
            else if (sysId == 32)
            {
                from = "MENG_DIAN";
            }
            else if (sysId == 15)
            {
                from = "MEI_LI_SHUO";
            }
            else if (sysId == 18)
            {
                from = "WEI_DIAN";
            }
            else if (sysId == 22)
            {
                from = "YOU_ZAN";
            }
            else if (sysId == 21)
            {
                from = "ZHE_800";
            }
            else
            {
                from = "OTHERS";
            }
            return from;
        }

        /// <summary>
        /// 菜鸟面单获取得参数整理
        /// </summary>
        /// <param name="order">拆单中的大包订单</param>
        /// <param name="ordercodes">订单内部编号</param>
        /// <param name="sysId">系统id</param>
        /// <returns></returns>
        public OrderParasViewEntity GetOrderParas(Model.Bill_orders order, string ordercodes, int sysId)
        {
            // Producttype and SellShopName are never filled in this method, so the returned entity
            // always carries them empty.
            var town = string.Empty;
            var city = string.Empty;
            var province = string.Empty;
            var area = string.Empty;
            var sourceFrom = string.Empty;
            var consigneePhone = string.Empty;
            var sendPhone = string.Empty;
            var itemName = string.Empty;
            var cpCode = string.Empty;
            var producttype = string.Empty;
            var sellShopName = string.Empty;
            Renrafen.ToolBox.DbEntity.Sys_shop shop = null;
            Renrafen.ToolBox.DbEntity.Sys_sysDistrict district = null;
            Model.Bill_delivery address = null;
            Renrafen.ToolBox.DbEntity.Sys_sysDistrict district2 = null;
            // Shop, district, sender address, receiver phone, item name and cp code are all filled
            // only inside this block.
            if (order != null)
            {
                shop = ShopData.GetShopById(order.Shopid);
                district = BaseData.GetDistrictById(order.Receiverdistrictid);
                #region 发件人信息获取可以之前放一放到循环外面取
                //发件人信息
                if (order.Deliveryaddressid == 0)
                {
                    IList<Model.Bill_delivery> deliverys = this._service.GetBillDeliveryAddressesList(sysId);
                    if (deliverys != null && deliverys.Count > 0)
                    {
                        if (deliverys.Count > 1)
                        {
                            foreach (Model.Bill_delivery ad2 in deliverys)
                            {
                                if (ad2.Isdefault)
                                {
                                    address = ad2;
                                    break;
                                }
                            }
                            if (address == null)
                            {
                                address = deliverys[0];
                            }
                        }
                        else
                        {
                            address = deliverys[0];
                        }
                    }
                }
                else
                {
                    address = this._service.GetBillDeliveryAddress(sysId, order.Deliveryaddressid);
                }
                #endregion
                //收件人手机号或座机号获取
                if (string.IsNullOrEmpty(order.Receivermobile))
                {
                    if (!string.IsNullOrEmpty(order.Receiverphone))
                    {
                        if (order.Receiverphone.Trim().Length > 19)
                        {
                            consigneePhone = this.PrintCommonPresenter.GetConvertStr(order.Receiverphone).Substring(0, 19);
                        }
                        else
                        {
                            consigneePhone = this.PrintCommonPresenter.GetConvertStr(order.Receiverphone);
                        }
                    }
                }
                else
                {
                    consigneePhone = this.PrintCommonPresenter.GetConvertStr(order.Receivermobile);
                }
                //宝贝名称获取
                if (order.Productname.Trim().Contains(","))
                {
                    itemName = this.PrintCommonPresenter.GetConvertStr(order.Productname).Substring(0, this.PrintCommonPresenter.GetConvertStr(order.Productname).IndexOf(','));
                    if (itemName.Length > 30)
                    {
                        itemName = itemName.Substring(0, 30);
                    }
                }
                else
                {
                    itemName = this.PrintCommonPresenter.GetConvertStr(order.Productname);
                    if (itemName.Length > 30)
                    {
                        itemName = itemName.Substring(0, 30);
                    }
                }
                // The cp code is returned before brand mapping; callers map it with
                // GetCPCodeByBrandCode themselves and keep both forms.
                cpCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
                cpCode = this.PrintCommonPresenter.GetCPCode(cpCode);
            }
            // With _sysId at 0 the shop's Tmall flag is not consulted.
            if (this._sysId == 0)
            {
                sourceFrom = GetSourceFrom(sysId, 0);
            }
            else
            {
                sourceFrom = GetSourceFrom(sysId, shop.Istmall);
            }
            // Town is copied whatever branch below sets province, city and area; the request
            // builders add it as a separate town field.
            town = order.Town;
            //收件人省市区获取
            if (sysId == 49)
            {
                var district1 = string.Empty;
                if (!string.IsNullOrEmpty(order.PddReceiverDistrict))
                {
                    district1 = order.PddReceiverDistrict;
                }
                else
                {
                    district1 = order.Receiverdistrict;
                }
                if (district1.Contains(" "))
                {
                    string[] array = district1.Split(' ');
                    for (int ii = 0; ii < array.Length; ii++)
                    {
                        if (ii == 0)
                        {
                            province = array[ii];
                        }
                        else if (ii == 1)
                        {
                            city = array[ii];
                        }
                        else if (ii == 2)
                        {
                            area = array[ii];
                        }
                    }
                }
            }
            else if (sysId == 0 || order.Receiverdistrict.Contains(" ") && order.Receiverdistrict.Split(' ').Length == 3)
            {
                // Reached for sysId 0 or a district text with exactly three space-separated parts.
                // For example, "P C A" gives province P, city C and area A, without GetConvertStr
                // cleaning.
                var district1 = order.Receiverdistrict;
                if (district1.Contains(" "))
                {
                    string[] array = district1.Split(' ');
                    for (int ii = 0; ii < array.Length; ii++)
                    {
                        if (ii == 0)
                        {
                            province = array[ii];
                        }
                        else if (ii == 1)
                        {
                            city = array[ii];
                        }
                        else if (ii == 2)
                        {
                            area = array[ii];
                        }
                    }
                }
            }
            else if (district != null)
            {

                // Uses the district table. If the district's parent is top-level, the district is
                // the city and its parent name is the province; otherwise the district is the
                // area, its parent the city, and the grandparent's name the province.
                district2 = BaseData.GetDistrictById(district.Parentid);
                if (district2 != null)
                {
                    if (district2.Parentid == 0)
                    {
                        city = this.PrintCommonPresenter.GetConvertStr(district.District);
                        province = this.PrintCommonPresenter.GetConvertStr(district.Parent);
                    }
                    else
                    {
                        city = this.PrintCommonPresenter.GetConvertStr(district.Parent);
                        area = this.PrintCommonPresenter.GetConvertStr(district.District);
                        province = this.PrintCommonPresenter.GetConvertStr(district2.Parent);
                    }
                }
            }
            else if (order != null)
            {
                // Last fallback splits the text again: three parts give province, city and area,
                // two parts give province and city, and any other count leaves all three empty.
                string[] district_yy = order.Receiverdistrict.Split(' ');
                if (district_yy.Length == 3)
                {
                    province = this.PrintCommonPresenter.GetConvertStr(district_yy[0]);
                    city = this.PrintCommonPresenter.GetConvertStr(district_yy[1]);
                    area = this.PrintCommonPresenter.GetConvertStr(district_yy[2]);
                }
                else if (district_yy.Length == 2)
                {
                    province = this.PrintCommonPresenter.GetConvertStr(district_yy[0]);
                    city = this.PrintCommonPresenter.GetConvertStr(district_yy[1]);
                }
            }
            //发件人手机号或座机号获取
            if (address != null)
            {
                if (string.IsNullOrEmpty(address.Mobile))
                {
                    if (!string.IsNullOrEmpty(address.Telephone))
                    {
                        if (address.Telephone.Trim().Length > 19)
                        {
                            sendPhone = this.PrintCommonPresenter.GetConvertStr(address.Telephone).Substring(0, 19);
                        }
                        else
                        {
                            sendPhone = this.PrintCommonPresenter.GetConvertStr(address.Telephone);
                        }
                    }
                }
                else
                {
                    sendPhone = this.PrintCommonPresenter.GetConvertStr(address.Mobile);
                }
            }
            //获取订单内部编号codes
            var tiems = string.Empty;
            // Order codes become a JSON array string, for example "A1,A2" gives ["A1","A2"] with
            // each code escaped. An empty input leaves Codes empty; the batch path passes "" only
            // for the header call, where Codes is not used.
            if (!string.IsNullOrEmpty(ordercodes))
            {
                var ordercodeArray = ordercodes.Split(',');
                tiems += "[";
                for (int ii = 0; ii < ordercodeArray.Length; ii++)
                {
                    if (ii == ordercodeArray.Length - 1)
                    {
                        tiems = tiems + "\"" + EscapeJson(ordercodeArray[ii]) + "\"";
                    }
                    else
                    {
                        tiems = tiems + "\"" + EscapeJson(ordercodeArray[ii]) + "\",";
                    }
                }
                tiems += "]";
            }

            // DeliveryAddress may be null when no sender address was found, and User_id is left
            // for the caller to set from the share.
            return new OrderParasViewEntity()
            {
                Town = town, City = city, Province = province, Area = area, SourceFrom = sourceFrom,
                ConsigneePhone = consigneePhone, SendPhone = sendPhone, Codes = tiems,
                ItemName = itemName, CpCode = cpCode, Producttype = producttype,
                SellShopName = sellShopName, DeliveryAddress = address
            };
        }

        /// <summary>
        /// 菜鸟分享单个订单获取面单号
        /// </summary>
        /// <param name="order"></param>
        /// <param name="dicDelivery"></param>
        /// <param name="ordercodes"></param>
        /// <param name="sysId"></param>
        /// <param name="isNewGet">是否重新取号</param>
        /// <returns></returns>
        public Model.Bill_orders GetLogisticsID(Model.Bill_orders order, Dictionary<int, CNWaybillDelivery> dicDelivery, string ordercodes, int sysId, bool isNewGet)
        {
            #region 获取参数部分
            string urlbz = string.Empty;
            CNWaybillDelivery delivery = null;
            // The flag is sent as the string "true" or "false" in three_pl_timing.
            var threePLTimingStr = "false";
            if (order.ThreePLTiming == 1)
            {
                threePLTimingStr = "true";
            }
            // The number of codes is the item count and, for KY companies, the total package
            // count. For example, "A1,A2,A3" gives 3.
            string[] ordercodesArray = ordercodes.Split(',');
            //获取订单参数
            OrderParasViewEntity op = GetOrderParas(order, ordercodes, sysId);
            // cpCode keeps the pre-mapping code (for example SFKY), which selects services,
            // dimensions and product codes. cpCode1 is the brand-mapped code sent as cp_code.
            var cpCode = op.CpCode;
            var cpCode1 = PrintCommonPresenter.GetCPCodeByBrandCode(op.CpCode);
            Model.DZMDShareInfo dZMDShareInfo = null;
            // The share id is read from the same config key as in the check. The dictionary
            // indexer throws KeyNotFoundException if that id differs from the one the check
            // stored.
            var id = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "CNShare", order.Logisticscompanyid + "ShareIdValue", ""));
            // The share is fetched again with a count of 0; its Mallid becomes user_id, and its
            // token and app key sign the request.
            dZMDShareInfo = GetResponse.GetShareById(DataConvert.ToInt(id), 0);
            op.User_id = dZMDShareInfo.Mallid;
            delivery = dicDelivery[id];
            #endregion
            if (delivery == null)
            {
                return order;
            }

            #region 获取url
            // For the two app keys compared here, the URL comes from the fixed table in GetUrl
            // using the raw cp code. Any other key uses the standard template URL stored for the
            // mapped code.
            if (dZMDShareInfo.Appkey == "YOUR_APP_KEY_1" || dZMDShareInfo.Appkey == "YOUR_APP_KEY_2")
            {
                urlbz = GetUrl(cpCode);
            }
            else
            {
                urlbz = GetbzUrl(cpCode1);
            }
            #endregion
            var address = op.DeliveryAddress;
            //商品名称设置
            if (string.IsNullOrEmpty(op.ItemName))
            {
                op.ItemName = "易掌柜商品";
            }
            // The request body is built by string concatenation: cp_code, sender,
            // trade_order_info_dtos, optional SF fields and a closing brace. Free text passes
            // through EscapeJson, while config values such as brand code, dimensions and product
            // code are inserted as stored.
            CainiaoWaybillIiGetRequest req = new CainiaoWaybillIiGetRequest();
            req.ParamWaybillCloudPrintApplyNewRequest = "{\"cp_code\":\"" + cpCode1 + "\",";

            #region 获取发件人json
            // The sender's address comes from the sharer's delivery record, while the sender's
            // phone and name come from the local delivery address.
            req.ParamWaybillCloudPrintApplyNewRequest += "\"sender\":{\"address\":{\"city\":\"" + EscapeJson(delivery.city) + "\",\"detail\":\"" + EscapeJson(delivery.streetaddress) + "\",\"district\":\"" + EscapeJson(delivery.district) + "\",\"province\":\"" + EscapeJson(delivery.province) + "\"},\"mobile\":\"" + EscapeJson(op.SendPhone) + "\",\"name\":\"" + EscapeJson(PrintCommonPresenter.GetConvertStr(address.Contact)) + "\"},";
            #endregion
            // Both fragments begin with a comma and are empty when not needed, so they are
            // appended straight inside the recipient and address objects.
            var oAIDJson = GetOAIDJson(order);
            var townJson = GetTownJson(order);
            //商品名称设置
            var item = op.ItemName;
            var pddJson = string.Empty;
            // SF requests send a fixed item name and put the product name in goods_description. A
            // name longer than 20 characters is cut to its first 19, for example 25 gives 19 while
            // exactly 20 stays. The cut is written back to order.Productname.
            if (cpCode1 == "SF")
            {
                item = "易掌柜商品";
                if (order.Productname.Length > 20)
                {
                    order.Productname = order.Productname.Substring(0, 19);
                }
                pddJson = ",\"goods_description\":\"" + EscapeJson(order.Productname) + "\"";
                // SFKY also sends length, width and height read from config as strings.
                if (cpCode == "SFKY")
                {
                    var length = ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceLength", "");
                    var width = ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceWidth", "");
                    var height = ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceHeigth", "");
                    pddJson = pddJson + ",\"length\":\"" + length + "\",\"width\":\"" + width + "\",\"height\":\"" + height + "\"";
                }
            }
            //判断是否加密标准不同
            if (this.PrintCommonPresenter.CheckKY(order.Logisticscompany))
            {
                // The KY variant adds total_packages_count, equal to the number of order codes,
                // and a package id of "0". Otherwise the body matches the else branch.
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + this.PrintCommonPresenter.GetService(cpCode, order.Payment, order.Payacounttype, sysId)
                                                           + ",\"object_id\":\"" + EscapeJson(order.Ordercode) + "\""
                                                           + ",\"order_info\":{\"order_channels_type\":\"" + EscapeJson(op.SourceFrom.Trim()) + "\",\"trade_order_list\":" + op.Codes + "}"
                                                           + ",\"package_info\":{\"items\":[{\"count\":\"" + ordercodesArray.Length + "\",\"name\":\"" + EscapeJson(item) + "\"}],\"total_packages_count\":\"" + ordercodesArray.Length + "\",\"id\":\"0\"" + pddJson + "}"
                                                           + ",\"recipient\":{\"address\":{\"city\":\"" + EscapeJson(op.City) + "\",\"detail\":\"" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress)) + "\",\"district\":\"" + EscapeJson(op.Area) + "\",\"province\":\"" + EscapeJson(op.Province) + "\"" + townJson + "},\"mobile\":\"" + EscapeJson(op.ConsigneePhone) + "\",\"name\":\"" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(order.Receivername)) + "\"" + oAIDJson + "}"
                                                           + ",\"template_url\":\"" + EscapeJson(urlbz) + "\",\"user_id\":\"" + EscapeJson(op.User_id) + "\"}],\"three_pl_timing\":\"" + threePLTimingStr + "\",\"need_encrypt\":true";
            }
            else
            {
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + this.PrintCommonPresenter.GetService(cpCode, order.Payment, order.Payacounttype, sysId)
                                                           + ",\"object_id\":\"" + EscapeJson(order.Ordercode) + "\""
                                                           + ",\"order_info\":{\"order_channels_type\":\"" + EscapeJson(op.SourceFrom.Trim()) + "\",\"trade_order_list\":" + op.Codes + "}"
                                                           + ",\"package_info\":{\"items\":[{\"count\":\"" + ordercodesArray.Length + "\",\"name\":\"" + EscapeJson(item) + "\"}]" + pddJson + "}"
                                                           + ",\"recipient\":{\"address\":{\"city\":\"" + EscapeJson(op.City) + "\",\"detail\":\"" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress)) + "\",\"district\":\"" + EscapeJson(op.Area) + "\",\"province\":\"" + EscapeJson(op.Province) + "\"" + townJson + "},\"mobile\":\"" + EscapeJson(op.ConsigneePhone) + "\",\"name\":\"" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(order.Receivername)) + "\"" + oAIDJson + "}"
                                                           + ",\"template_url\":\"" + EscapeJson(urlbz) + "\",\"user_id\":\"" + EscapeJson(op.User_id) + "\"}],\"three_pl_timing\":\"" + threePLTimingStr + "\",\"need_encrypt\":true";
            }

            #region 顺丰部分
            // SF adds the brand code saved by the check. Pre-mapping SF sends customer_code and
            // payMethod only for pay types 2 and 3 and always sends product_code. SFKY sends its
            // own product code and customer_code, and other SF-mapped codes get only brand_code.
            if (cpCode1 == "SF")
            {
                var brandCode = ConfigData.GetUserConfig("AppConfig", "CNWayBillBrandCode", cpCode1 + "CNWayBillBrandCodeValue", "");
                var monthCardCode = ConfigData.GetUserConfig("AppConfig", "CNWayBillMonthCode", cpCode1 + "CNWayBillMonthCodeValue", "");
                req.ParamWaybillCloudPrintApplyNewRequest += ",\"brand_code\":\"" + brandCode + "\"";
                if (cpCode == "SF")
                {
                    //设置付款方式
                    var payType = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "KDNPayType", cpCode + "KDNPayTypeValue", ""));
                    if (payType == 2 || payType == 3)
                    {
                        req.ParamWaybillCloudPrintApplyNewRequest += ",\"customer_code\":\"" + monthCardCode + "\",\"extra_info\": {\"payMethod\":" + payType + "}";
                    }
                    //设置运输类型
                    var shipType = ConfigData.GetUserConfig("AppConfig", "KDNShipType", cpCode + "KDNShipTypeValue", "");
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"product_code\":\"" + shipType + "\"";
                }
                else if (cpCode == "SFKY")
                {
                    //设置运输类型
                    var timeDelivery = ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceTimeDeliveryValue", "");
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"product_code\":\"" + timeDelivery + "\"";
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"customer_code\":\"" + monthCardCode + "\"";
                }
            }
            // Closes the object opened with cp_code.
            req.ParamWaybillCloudPrintApplyNewRequest += "}";
            #endregion
            //请求接口，成功后的数据及赋值
            CainiaoWaybillIiGetResponse result = Taobao.WuliuNew.CainiaoWaybillIiGet(req, dZMDShareInfo.Token, dZMDShareInfo.Appkey);
            if (result != null)
            {
                // Each module is one issued waybill. The loop writes every module onto the same
                // order, so with several modules the last one's values remain.
                var models = result.Modules;
                if (models != null && models.Count > 0)
                {
                    foreach (var model in models)
                    {
                        var packageCenterName = string.Empty;
                        var packageCenterCode = string.Empty;
                        var shortAddress = string.Empty;
                        var distributeCode = string.Empty;
                        var shippingBranchName = string.Empty;
                        var shippingBranchCode = string.Empty;
                        var shippingCode = string.Empty;
                        var shippingService = string.Empty;
                        var shippingTitle = string.Empty;

                        var encryptedData = string.Empty;
                        var signature = string.Empty;
                        var templateUrl = string.Empty;
                        var ver = string.Empty;
                        // Encrypted print data yields encryptedData, signature, templateURL and
                        // ver. Other print data yields routing fields, and the two forms are
                        // mutually exclusive here.
                        JObject obj = (JObject)JsonConvert.DeserializeObject(model.PrintData);
                        if (model.PrintData.Contains("encryptedData"))
                        {
                            if (obj != null)
                            {
                                JValue encryptedData1 = (JValue)obj["encryptedData"];
                                if (encryptedData1 != null)
                                {
                                    encryptedData = DataConvert.ToString(encryptedData1.Value);
                                }
                                JValue signature1 = (JValue)obj["signature"];
                                if (signature1 != null)
                                {
                                    signature = DataConvert.ToString(signature1.Value);
                                }
                                JValue templateUrl1 = (JValue)obj["templateURL"];
                                if (templateUrl1 != null)
                                {
                                    templateUrl = DataConvert.ToString(templateUrl1.Value);
                                }
                                JValue ver1 = (JValue)obj["ver"];
                                if (ver1 != null)
                                {
                                    ver = DataConvert.ToString(ver1.Value);
                                }
                            }

                        }

                        else if (obj != null)
                        {
                            // The routing and shipping nodes are read by path, so a missing node
                            // leaves the value empty. The promise-type lookup below is wrapped in
                            // try.
                            JValue packageCenterName1 = (JValue)obj.SelectToken("data.routingInfo.consolidation.name");
                            if (packageCenterName1 != null)
                            {
                                packageCenterName = DataConvert.ToString(packageCenterName1.Value);
                            }
                            JValue packageCenterCode1 = (JValue)obj.SelectToken("data.routingInfo.consolidation.code");
                            if (packageCenterCode1 != null)
                            {
                                packageCenterCode = DataConvert.ToString(packageCenterCode1.Value);
                            }
                            JValue shortAddress1 = (JValue)obj.SelectToken("data.routingInfo.origin.name");
                            if (shortAddress1 != null)
                            {
                                shortAddress = DataConvert.ToString(shortAddress1.Value);
                            }
                            JValue shippingBranchCode1 = (JValue)obj.SelectToken("data.routingInfo.origin.code");
                            if (shippingBranchCode1 != null)
                            {
                                shippingBranchCode = DataConvert.ToString(shippingBranchCode1.Value);
                            }
                            JValue shippingBranchName1 = (JValue)obj.SelectToken("data.routingInfo.sortation.name");
                            if (shippingBranchName1 != null)
                            {
                                shippingBranchName = DataConvert.ToString(shippingBranchName1.Value);
                            }
                            JValue distributeCode1 = (JValue)obj.SelectToken("data.routingInfo.routeCode");
                            if (distributeCode1 != null)
                            {
                                distributeCode = DataConvert.ToString(distributeCode1.Value);
                            }
                            JValue shipCode1 = (JValue)obj.SelectToken("data.shippingOption.code");
                            if (shipCode1 != null)
                            {
                                shippingCode = DataConvert.ToString(shipCode1.Value);
                            }
                            try
                            {
                                JValue shippingService1 = (JValue)obj["data"]["shippingOption"]["services"]["SVC-PROMISE-DELIVERY"]["promise-type"];
                                if (shippingService1 != null)
                                {
                                    shippingService = DataConvert.ToString(shippingService1.Value);
                                }
                            }
                            catch (Exception)
                            {
                                Log.WriteLog("读取返回shippingService错误");
                            }
                            JValue shippingTitle1 = (JValue)obj.SelectToken("data.shippingOption.title");
                            if (shippingTitle1 != null)
                            {
                                shippingTitle = DataConvert.ToString(shippingTitle1.Value);
                            }

                        }


                        // For KY companies the parent waybill code is the order's number and the
                        // child code is kept in CodingMapping.
                        if (PrintCommonPresenter.CheckKY(order.Logisticscompany))
                        {
                            order.Logisticsno = model.ParentWaybillCode;
                            order.CodingMapping = model.WaybillCode;
                        }
                        else
                        {
                            order.Logisticsno = model.WaybillCode;
                        }
                        order.EncryptedData = encryptedData;
                        order.Signature = signature;
                        order.TemplateUrl = templateUrl;
                        order.Ver = ver;
                        // Sortation name goes to ShortAddress and origin name to
                        // ShippingBranchName, with origin code to ShippingBranchCode.
                        order.ShortAddress = shippingBranchName;
                        order.RouteCode = distributeCode;
                        order.KcSaleCheckInCode = distributeCode;
                        order.SellShopName = op.SellShopName;
                        order.HTKYDestAddress = op.Province + op.City;
                        order.STODesteAddress = op.Province + op.City;
                        order.PackageCenterCode = packageCenterCode;
                        order.PackageCenterName = packageCenterName;
                        // Stored as "code,name", for example "C01,North" for center code C01 and
                        // name North.
                        order.KcSaleCheckCode = packageCenterCode + "," + packageCenterName;
                        // isNewGet is true only from GetNewDzmdCode, which marks the order with
                        // IsPackage 1; ordinary requests mark it 0.
                        if (isNewGet)
                        {
                            order.IsPackage = 1;
                        }
                        else
                        {
                            order.IsPackage = 0;
                        }
                        order.ShippingBranchName = shortAddress;
                        order.ShippingBranchCode = shippingBranchCode;
                        // Clearing ErrorMsg is how callers know the request succeeded; every
                        // caller tests it for empty.
                        order.ErrorMsg = "";
                        order.ShippingCode = shippingCode;
                        order.ShippingService = shippingService;
                        order.ShippingTitle = shippingTitle;
                        // Orders printed through the Cainiao tool are not marked as
                        // logistics-printed here.
                        if (!order.IsCaiNiaoPrint)
                        {
                            order.Islogisticsprinted = 1; //物流已打印                          
                        }

                        #region 保存调用接口返回的加密数据表
                        // One encrypted-data row per issued waybill, keyed by the new number.
                        Model.Bill_SplitEncryptedDatas data = new Model.Bill_SplitEncryptedDatas();
                        data.LogisticsNo = order.Logisticsno;
                        data.EncryptedData = encryptedData;
                        data.Signature = signature;
                        data.Ver = ver;
                        data.Modifytime = DateTime.Now;
                        this._service.InsertSplitEncryptedData(data);
                        #endregion

                        #region 上传物流单号
                        // For sysId 26 or 50 the number and both addresses are queued for
                        // UpLogisticsNos.
                        if (sysId == 26 || sysId == 50)
                        {
                            this.PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, address.Contact, op.SendPhone, delivery.province, delivery.city, delivery.district, delivery.streetaddress, order.Receivername, op.ConsigneePhone, op.Province, op.City, op.Area, order.Receiverstreetaddress, order.Ordercode, order.Shopid, order.Postfee.ToString());
                        }
                        #endregion

                        #region 拼接分享调用记录接口需要字段
                        // Usage record sent to the share service: share id, waybill, time and
                        // recipient address.
                        var uploadStr = @"{""ShareId"":""" + id + @""",""SharePrintList"":[{""Code"":""" + EscapeJson(order.Logisticsno) + @""",""PrintTime"":""" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @""",""Province"":""" + EscapeJson(op.Province) + @""",""City"":""" + EscapeJson(op.City) + @""",""Area"":""" + EscapeJson(op.Area) + @""",""Street"":""" + EscapeJson(order.Town) + @""",""DetailAddress"":""" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress)) + @"""}]}";
                        #endregion

                        #region 请求更改号码jitan对象后请求更改ShareId接口
                        // A non-empty reply stores the record in the temp log, which UploadShare
                        // processes later.
                        if (!string.IsNullOrEmpty(GetResponse.UploadSharePrint(uploadStr)))
                        {
                            Model.Bill_tempDZMDShareUseLog tempDZMDShareUseLog = new Model.Bill_tempDZMDShareUseLog();
                            tempDZMDShareUseLog.shareInfo = uploadStr;
                            this._tempDZMDShareUseLogService.InsertOrUpdate(tempDZMDShareUseLog);
                        }
                        #endregion
                    }
                    Log.WriteLog("获取菜鸟分享面单号接口正确,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                    Log.WriteLog("获取菜鸟分享面单号接口正确,返回结果为：" + result.Body);
                }
                else
                {
                    // Without modules, the sub-error is put in ErrorMsg. A "fail to apply new
                    // waybillCode" reply gets a hint about special characters in the name or
                    // address.
                    order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取号时出错：" + result.SubErrMsg;
                    if (order.ErrorMsg.Contains("fail to apply new waybillCode"))
                    {
                        order.ErrorMsg += "(请检查收件人姓名或地址是否含有特殊字符或非主流文字)";
                    }
                    Log.WriteLog("获取菜鸟分享面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                    Log.WriteLog("获取菜鸟分享面单号接口错误：" + result.SubErrMsg);
                }
            }
            else
            {
                // A null response also fills ErrorMsg, so callers treat it like an API error.
                order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取号时出错：接口无返回";
                Log.WriteLog("获取菜鸟分享面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                Log.WriteLog("获取菜鸟分享面单号接口错误：接口无返回");
            }

            return order;
        }
        /// <summary>
        /// 菜鸟分享为指定的物流公司获取模板url
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public string GetUrl(string cpCode)
        {
            // Fixed table from the raw cp code to a standard template URL, with an unknown code
            // giving empty. The ifs are independent, so only the final check can replace a table
            // value. When the brand mapping gives SF, the stored SF template URL is used instead,
            // even if empty.
            var templateUrl = string.Empty;
            if (cpCode == "YUNDA")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/401/152";
            }
            if (cpCode == "ZJS")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/901/110"; 
            }
            if (cpCode == "GTO")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/1101/98";
            }
            if (cpCode == "5000000007756")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/82710/15";
            }
            if (cpCode == "BESTQJT")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/84010/27";
            }
            if (cpCode == "DBKD")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/1301/92";
            }
            if (cpCode == "EMS")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/701/114";
            }
            if (cpCode == "QFKD")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/1401/110";
            }
            if (cpCode == "POSTB")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/801/120";
            }
            if (cpCode == "UC")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/1001/102";
            }
            if (cpCode == "STO")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/201/160";
            }
            if (cpCode == "EYB")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/1601/110";
            }
            if (cpCode == "CN7000001003751")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/181603";
            }
            if (cpCode == "SF")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/1501/62";
            }
            if (cpCode == "SFKY")
            {
                templateUrl = "https://cloudprint.cainiao.com/template/standard/471611/8";
            }
            if (cpCode == "ZTO")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/301/176";
            }
            if (cpCode == "YTO")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/101/572";
            }
            if (cpCode == "TTKDEX")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/601/136";
            }
            if (cpCode == "2608021499_235")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/183119";
            }
            if (cpCode == "HTKY")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/501/130";
            }
            if (cpCode == "FAST")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/1201/98";
            }
            if (cpCode == "100004928")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/34725/40";
            }
            if (cpCode == "CP468398")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/272141/4";
            }
            if (cpCode == "CN7000001000869")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/251315/6";
            }
            if (cpCode == "CN7000001021040")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/256622/10";
            }
            if (cpCode == "SURE")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/281280/3";
            }
            if (cpCode == "3108002701_1011")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/256771/9";
            }
            if (cpCode == "CN7000001009020")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/250621/4";
            }
            if (this.PrintCommonPresenter.GetCPCodeByBrandCode(cpCode) == "SF")
            {
                templateUrl = ConfigData.GetUserConfig("AppConfig", "TemplateUrl", this.PrintCommonPresenter.GetCPCodeByBrandCode(cpCode) + "NewTemplateUrl", "");
            }
            return templateUrl;
        }

        /// <summary>
        /// 菜鸟分享轮询打印获取物流单号
        /// </summary>
        /// <param name="orders"></param>
        /// <param name="dicDelivery"></param>
        /// <param name="sysId"></param>
        public void GetLogisticsID(IList<IList<Model.Bill_orders>> orders, Dictionary<int, CNWaybillDelivery> dicDelivery, int sysId)
        {
            // Set when at least one package was requested on its own; the batch request below is
            // then skipped.
            bool hasNew = false;
            // Packages are requested one at a time while their company is a KY company. The loop
            // stops at the first package that is not, so a list starting with a non-KY package
            // goes entirely to the batch request.
            foreach (IList<Model.Bill_orders> order in orders)
            {
                Model.Bill_orders order1 = order[0];
                //保存订单内部编码到Ordercodes
                var orderCodes = string.Empty;
                // The package's codes are joined with commas again here, for example [A1, A2]
                // gives "A1,A2", and passed as the single request's codes.
                if (order.Count > 1)
                {
                    for (int i = 0; i < order.Count; i++)
                    {
                        if (i == order.Count - 1)
                        {
                            orderCodes += order[i].Ordercode;
                        }
                        else
                        {
                            orderCodes += order[i].Ordercode + ",";
                        }
                    }
                }
                else
                {
                    orderCodes = order[0].Ordercode;
                }

                if (order.Count > 0)
                {
                    //快运逐个取号，其他批量取号
                    if (!this.PrintCommonPresenter.CheckKY(order[0].Logisticscompany))
                    {
                        break;
                    }
                    hasNew = true;
                    // The single request returns the same order instance it was given, so order1
                    // is still order[0].
                    order1 = GetLogisticsID(order1, dicDelivery, orderCodes, sysId, false);
                    if (string.IsNullOrEmpty(order1.ErrorMsg))
                    {
                        // On success every order of the package, including the first, gets the
                        // number through GetBill. All are saved together and one count record is
                        // written for the package.
                        GetBill(order[0], order1);
                        if (order.Count > 1)
                        {
                            for (int i = 1; i < order.Count; i++)
                            {
                                GetBill(order[i], order1);
                            }
                        }
                        var orders_yy = new List<Model.Bill_orders>();
                        foreach (var pp in order)
                        {
                            orders_yy.Add(pp);
                        }
                        this._service.UpdateOrderLogisticNo(sysId, orders_yy);
                        this.PrintCommonPresenter.SaveWaybillCountRecord(order1, sysId, "淘宝菜鸟接口", 1);
                    }
                }
            }
            if (hasNew)
            {
                return;
            }
            //一次性获得物流单号
            int printCount = 0;
            var bzUrl = string.Empty;
            var tradeOrders = string.Empty;
            OrderParasViewEntity op = null;
            CNWaybillDelivery delivery = null;
            Model.Bill_orders o = new Model.Bill_orders();
            // The header uses only the first order of the first package: its company picks the
            // share and its sender address fills the sender block. The empty code string is enough
            // because Codes is not needed here.
            if (orders != null && orders[0] != null)
            {
                o = orders[0][0];
            }
            op = GetOrderParas(o, "", sysId);
            var cpCode = op.CpCode;
            var cpCode1 = PrintCommonPresenter.GetCPCodeByBrandCode(op.CpCode);
            var address = op.DeliveryAddress;
            //查询分享信息
            Model.DZMDShareInfo dZMDShareInfo = null;
            var id = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "CNShare", o.Logisticscompanyid + "ShareIdValue", ""));
            dZMDShareInfo = GetResponse.GetShareById(DataConvert.ToInt(id), 0);
            // Indexed with the id read for the first order's company. This throws
            // KeyNotFoundException if it differs from the id the check stored.
            delivery = dicDelivery[id];
            if (delivery == null)
            {
                return;
            }
            #region 获取url
            // Same URL choice as the single path: the fixed table for the two compared app keys,
            // the stored standard URL otherwise.
            if (dZMDShareInfo.Appkey == "YOUR_APP_KEY_1" || dZMDShareInfo.Appkey == "YOUR_APP_KEY_2")
            {
                bzUrl = GetUrl(cpCode);
            }
            else
            {
                bzUrl = GetbzUrl(cpCode1);
            }
            #endregion
            #region 拼接菜鸟请求物
            CainiaoWaybillIiGetRequest req = new CainiaoWaybillIiGetRequest();
            req.ParamWaybillCloudPrintApplyNewRequest = "{\"cp_code\":\"" + cpCode1 + "\",";
            #region 获取发件人json
            req.ParamWaybillCloudPrintApplyNewRequest += "\"sender\":{\"address\":{\"city\":\"" + EscapeJson(delivery.city) + "\",\"detail\":\"" + EscapeJson(delivery.streetaddress) + "\",\"district\":\"" + EscapeJson(delivery.district) + "\",\"province\":\"" + EscapeJson(delivery.province) + "\"},\"mobile\":\"" + EscapeJson(op.SendPhone) + "\",\"name\":\"" + EscapeJson(address.Contact) + "\"},";
            #endregion

            #region 拼接toquestList
            if (orders != null)
            {
                tradeOrders += "\"trade_order_info_dtos\":[";
                // Each package becomes one trade_order_info_dtos entry whose object_id is the
                // first order's code. Modules in the response are matched back to packages through
                // that id.
                foreach (IList<Model.Bill_orders> order in orders)
                {
                    printCount++;
                    //获取订单参数
                    Model.Bill_orders order1 = new Model.Bill_orders();
                    if (order != null && order.Count > 0)
                    {
                        order1 = order[0];
                    }
                    // op is recomputed for each package, so after the loop it holds the last
                    // package's parameters.
                    op = GetOrderParas(order1, order1.OrderCodes, sysId);
                    cpCode = op.CpCode;
                    cpCode1 = PrintCommonPresenter.GetCPCodeByBrandCode(op.CpCode);
                    #region 获取user_id（后面需要重新梳理分享逻辑）
                    op.User_id = dZMDShareInfo.Mallid;
                    #endregion

                    #region 拼接tradeQuest中需要参数
                    // The codes come from OrderCodes set in PrintedDzmd; their count is the item
                    // count.
                    var ordercodes = order1.OrderCodes.Split(',');
                    if (string.IsNullOrEmpty(op.ItemName))
                    {
                        op.ItemName = "易掌柜商品";
                    }
                    var oAIDJson = GetOAIDJson(order1);
                    var townJson = GetTownJson(order1);
                    //拼接完整的tradeQuets字符串
                    var item = op.ItemName;
                    var pddJson = string.Empty;
                    if (cpCode1 == "SF")
                    {
                        item = "易掌柜商品";
                        if (order1.Productname.Length > 20)
                        {
                            order1.Productname = order1.Productname.Substring(0, 19);
                        }
                        pddJson = ",\"goods_description\":\"" + EscapeJson(order1.Productname) + "\"";
                        if (cpCode == "SFKY")
                        {
                            var length = ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceLength", "");
                            var width = ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceWidth", "");
                            var height = ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceHeigth", "");
                            pddJson = pddJson + ",\"length\":\"" + length + "\",\"width\":\"" + width + "\",\"height\":\"" + height + "\"";
                        }
                    }
                    #region 拼接json
                    var tradeOrder = "{" + this.PrintCommonPresenter.GetService(cpCode, order1.Payment, order1.Payacounttype, sysId)
                                     + ",\"object_id\":\"" + EscapeJson(order1.Ordercode) + "\""
                                     + ",\"order_info\":{\"order_channels_type\":\"" + EscapeJson(op.SourceFrom) + "\",\"trade_order_list\":" + op.Codes + "}"
                                     + ",\"package_info\":{\"items\":[{\"count\":\"" + ordercodes.Length + "\",\"name\":\"" + EscapeJson(item) + "\"}]" + pddJson + "}"
                                     + ",\"recipient\":{\"address\":{\"city\":\"" + EscapeJson(op.City) + "\",\"detail\":\"" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(order1.Receiverstreetaddress)) + "\",\"district\":\"" + EscapeJson(op.Area) + "\",\"province\":\"" + EscapeJson(op.Province) + "\"" + townJson + "},\"mobile\":\"" + EscapeJson(op.ConsigneePhone) + "\",\"name\":\"" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(order1.Receivername)) + "\"" + oAIDJson + "}"
                                     + ",\"template_url\":\"" + EscapeJson(bzUrl) + "\",\"user_id\":\"" + EscapeJson(op.User_id) + "\"}";
                    // For example, three packages give "{..},{..},{..}".
                    if (printCount == orders.Count)
                    {
                        tradeOrders += tradeOrder;
                    }
                    else
                    {
                        tradeOrders += tradeOrder + ",";
                    }
                    #endregion
                    #endregion
                }
                // The batch body has no three_pl_timing, unlike the single and Tmall split
                // requests.
                tradeOrders += "],\"need_encrypt\":true";
            }
            #endregion
            req.ParamWaybillCloudPrintApplyNewRequest += tradeOrders;

            #region 拼接快递模板url等字段
            // cpCode and cpCode1 here are from the last package in the loop, so the SF extras
            // follow that package's courier.
            if (cpCode1 == "SF")
            {
                var brandCode = ConfigData.GetUserConfig("AppConfig", "CNWayBillBrandCode", cpCode1 + "CNWayBillBrandCodeValue", "");
                var monthCardCode = ConfigData.GetUserConfig("AppConfig", "CNWayBillMonthCode", cpCode1 + "CNWayBillMonthCodeValue", "");
                req.ParamWaybillCloudPrintApplyNewRequest += ",\"brand_code\":\"" + brandCode + "\"";
                if (cpCode == "SF")
                {
                    //设置付款方式
                    var payType = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "KDNPayType", cpCode + "KDNPayTypeValue", ""));
                    if (payType == 2 || payType == 3)
                    {
                        req.ParamWaybillCloudPrintApplyNewRequest += ",\"customer_code\":\"" + monthCardCode + "\",\"extra_info\": {\"payMethod\":" + payType + "}";
                    }
                    //设置运输类型
                    var shipType = ConfigData.GetUserConfig("AppConfig", "KDNShipType", cpCode + "KDNShipTypeValue", "");
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"product_code\":\"" + shipType + "\"";
                }
                else if (cpCode == "SFKY")
                {
                    //设置运输类型
                    var timeDelivery = ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceTimeDeliveryValue", "");
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"product_code\":\"" + timeDelivery + "\"";
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"customer_code\":\"" + monthCardCode + "\"";
                }
            }
            req.ParamWaybillCloudPrintApplyNewRequest += "}";
            #endregion

            //请求接口，成功后的数据及赋值
            CainiaoWaybillIiGetResponse result = Taobao.WuliuNew.CainiaoWaybillIiGet(req,dZMDShareInfo.Token,dZMDShareInfo.Appkey);
            if (result != null)
            {
                var models = result.Modules;
                if (models != null && models.Count > 0)
                {
                    // Each module is matched to the package whose codes include its ObjectId, and
                    // the package loop stops at the first match.
                    foreach (var model in models)
                    {
                        var packageCenterName = string.Empty;
                        var packageCenterCode = string.Empty;
                        var shortAddress = string.Empty;
                        var distributeCode = string.Empty;
                        var shippingBranchName = string.Empty;
                        var shippingBranchCode = string.Empty;
                        var shippingCode = string.Empty;
                        var shippingService = string.Empty;
                        var shippingTitle = string.Empty;

                        var encryptedData = string.Empty;
                        var signature = string.Empty;
                        var templateUrl = string.Empty;
                        var ver = string.Empty;
                        // Set once a package accepts this module, ending the search over packages.
                        bool isMatched = false;
                        // Encrypted print data carries no routing fields, so the empty-routing
                        // retry below is skipped for it.
                        bool isEncrypted = false;
                        JObject obj = (JObject)JsonConvert.DeserializeObject(model.PrintData);
                        if (model.PrintData.Contains("encryptedData"))
                        {
                            isEncrypted = true;
                            if (obj != null)
                            {
                                JValue encryptedData1 = (JValue)obj["encryptedData"];
                                if (encryptedData1 != null)
                                {
                                    encryptedData = DataConvert.ToString(encryptedData1.Value);
                                }
                                JValue signature1 = (JValue)obj["signature"];
                                if (signature1 != null)
                                {
                                    signature = DataConvert.ToString(signature1.Value);
                                }
                                JValue templateUrl1 = (JValue)obj["templateURL"];
                                if (templateUrl1 != null)
                                {
                                    templateUrl = DataConvert.ToString(templateUrl1.Value);
                                }
                                JValue ver1 = (JValue)obj["ver"];
                                if (ver1 != null)
                                {
                                    ver = DataConvert.ToString(ver1.Value);
                                }
                            }

                        }

                        else if (obj != null)
                        {
                            JValue packageCenterName1 = (JValue)obj.SelectToken("data.routingInfo.consolidation.name");
                            if (packageCenterName1 != null)
                            {
                                packageCenterName = DataConvert.ToString(packageCenterName1.Value);
                            }
                            JValue packageCenterCode1 = (JValue)obj.SelectToken("data.routingInfo.consolidation.code");
                            if (packageCenterCode1 != null)
                            {
                                packageCenterCode = DataConvert.ToString(packageCenterCode1.Value);
                            }
                            JValue shortAddress1 = (JValue)obj.SelectToken("data.routingInfo.origin.name");
                            if (shortAddress1 != null)
                            {
                                shortAddress = DataConvert.ToString(shortAddress1.Value);
                            }
                            JValue shippingBranchCode1 = (JValue)obj.SelectToken("data.routingInfo.origin.code");
                            if (shippingBranchCode1 != null)
                            {
                                shippingBranchCode = DataConvert.ToString(shippingBranchCode1.Value);
                            }
                            JValue shippingBranchName1 = (JValue)obj.SelectToken("data.routingInfo.sortation.name");
                            if (shippingBranchName1 != null)
                            {
                                shippingBranchName = DataConvert.ToString(shippingBranchName1.Value);
                            }
                            JValue distributeCode1 = (JValue)obj.SelectToken("data.routingInfo.routeCode");
                            if (distributeCode1 != null)
                            {
                                distributeCode = DataConvert.ToString(distributeCode1.Value);
                            }
                            JValue shipCode1 = (JValue)obj.SelectToken("data.shippingOption.code");
                            if (shipCode1 != null)
                            {
                                shippingCode = DataConvert.ToString(shipCode1.Value);
                            }
                            try
                            {
                                JValue shippingService1 = (JValue)obj["data"]["shippingOption"]["services"]["SVC-PROMISE-DELIVERY"]["promise-type"];
                                if (shippingService1 != null)
                                {
                                    shippingService = DataConvert.ToString(shippingService1.Value);
                                }
                            }
                            catch (Exception)
                            {

                            }

                            JValue shippingTitle1 = (JValue)obj.SelectToken("data.shippingOption.title");
                            if (shippingTitle1 != null)
                            {
                                shippingTitle = DataConvert.ToString(shippingTitle1.Value);
                            }
                        }

                        foreach (IList<Model.Bill_orders> order in orders)
                        {
                            var order1 = order[0];
                            #region  判断物流信息不正确从菜鸟工具获取
                            IList<string> orders1 = new List<string>();
                            foreach (var pppp in order)
                            {
                                orders1.Add(pppp.Ordercode);
                            }
                            // With automation on (the default is "true") and a plain response
                            // without sortation name or route code, the matched package's waybill
                            // is cancelled. The cancellation is counted as type 2 and a new number
                            // is requested with the single-order request.
                            if (ConfigData.GetUserConfig("AppConfig", "Automation", "AutomationValue", "true") == "true" && string.IsNullOrEmpty(shippingBranchName) && string.IsNullOrEmpty(distributeCode) && !isEncrypted)
                            {
                                // Only the package whose order codes contain this module's
                                // ObjectId is retried; other packages are skipped.
                                if (!orders1.Contains(model.ObjectId))
                                {
                                    continue;
                                }
                                CancelPrintedOrder(model.WaybillCode, order1.Logisticscompanyid);
                                order1.Logisticsno = model.WaybillCode;
                                this.PrintCommonPresenter.SaveWaybillCountRecord(order1, sysId, "淘宝菜鸟接口", 2);
                                order1 = GetLogisticsID(order1, dicDelivery, order1.OrderCodes, sysId, false);
                                if (!string.IsNullOrEmpty(order1.ErrorMsg))
                                {
                                    // A failed re-request leaves the package without a number and
                                    // stops the package loop for this module.
                                    break;
                                }
                                GetBill(order[0], order1);
                                if (order.Count > 1)
                                {
                                    for (int i = 1; i < order.Count; i++)
                                    {
                                        GetBill(order[i], order1);
                                    }
                                }
                                var orders_yy = new List<Model.Bill_orders>();
                                foreach (var pp in order)
                                {
                                    orders_yy.Add(pp);
                                }
                                this._service.UpdateOrderLogisticNo(sysId, orders_yy);
                                this.PrintCommonPresenter.SaveWaybillCountRecord(order1, sysId, "淘宝菜鸟接口", 1);
                                #region 保存调用接口返回的加密数据表
                                Model.Bill_SplitEncryptedDatas data = new Model.Bill_SplitEncryptedDatas();
                                data.LogisticsNo = order1.Logisticsno;
                                data.EncryptedData = order1.EncryptedData;
                                data.Signature = order1.Signature;
                                data.Ver = order1.Ver;
                                data.Modifytime = DateTime.Now;
                                this._service.InsertSplitEncryptedData(data);
                                #endregion
                                // After a retry the module is done, so the normal assignment below
                                // is not applied to it.
                                break;
                            }
                            #endregion
                            // The match does not depend on m, so either every order of the package
                            // gets this waybill or none does.
                            foreach (Model.Bill_orders m in order)
                            {                                    
                                #region 面单号的物流中心物流网点赋值
                                if (orders1.Contains(model.ObjectId))
                                {
                                    isMatched = true;
                                    // Recomputed for this package so its recipient address goes
                                    // into the number upload and usage record.
                                    op = GetOrderParas(order1, order1.OrderCodes, sysId);
                                    m.Logisticsno = model.WaybillCode;
                                    m.EncryptedData = encryptedData;
                                    m.Signature = signature;
                                    m.TemplateUrl = templateUrl;
                                    m.Ver = ver;
                                    m.ShortAddress = shippingBranchName;
                                    m.RouteCode = distributeCode;
                                    m.KcSaleCheckInCode = distributeCode;
                                    m.SellShopName = op.SellShopName;
                                    m.HTKYDestAddress = op.Province + op.City;
                                    m.STODesteAddress = op.Province + op.City;

                                    m.PackageCenterCode = packageCenterCode;
                                    m.PackageCenterName = packageCenterName;
                                    m.KcSaleCheckCode = packageCenterCode + "," + packageCenterName;
                                    m.IsPackage = 0;
                                    m.ShippingBranchName = shortAddress;
                                    m.ShippingBranchCode = shippingBranchCode;
                                    // Month account and card number come from the config values
                                    // written by SetMonthCode.
                                    m.MonthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                                    m.CardNumber = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                                    m.ShippingCode = shippingCode;
                                    m.ShippingService = shippingService;
                                    m.ShippingTitle = shippingTitle;

                                    if (!m.IsCaiNiaoPrint)
                                    {
                                        m.Islogisticsprinted = 1; //物流已打印                             
                                    }
                                    // Each order is saved and counted separately, so a package of
                                    // three writes three count records here, where the single path
                                    // writes one.
                                    IList<Model.Bill_orders> orders2 = new List<Model.Bill_orders>();
                                    orders2.Add(m);
                                    this._service.UpdateOrderLogisticNo(sysId, orders2);
                                    this.PrintCommonPresenter.SaveWaybillCountRecord(m, sysId, "淘宝菜鸟接口", 1);

                                    #region 保存调用接口返回的加密数据表
                                    Model.Bill_SplitEncryptedDatas data = new Model.Bill_SplitEncryptedDatas();
                                    // order1 is order[0], the first m assigned, so it already
                                    // holds the new number.
                                    data.LogisticsNo = order1.Logisticsno;
                                    data.EncryptedData = encryptedData;
                                    data.Signature = signature;
                                    data.Ver = ver;
                                    data.Modifytime = DateTime.Now;
                                    this._service.InsertSplitEncryptedData(data);
                                    #endregion

                                    #region 上传物流单号
                                    if (sysId == 26 || sysId == 50)
                                    {
                                        // Same 26/50 queueing as the single path, using the first
                                        // order's receiver and address for every order of the
                                        // package.
                                        this.PrintCommonPresenter.SaveLogisticsNos(sysId, m.Logisticsno, m.Logisticscompanyid, this.PrintCommonPresenter.GetConvertStr(address.Contact), op.SendPhone, delivery.province, delivery.city, delivery.district, delivery.streetaddress, this.PrintCommonPresenter.GetConvertStr(order1.Receivername), op.ConsigneePhone, op.Province, op.City, op.Area, this.PrintCommonPresenter.GetConvertStr(order1.Receiverstreetaddress), order1.Ordercode, order1.Shopid, order1.Postfee.ToString());
                                    }
                                    #endregion

                                    #region 上传面单使用记录
                                    // One usage record per order with the share id and this
                                    // order's number.
                                    var uploadStr = @"{""ShareId"":""" + id.ToString() + @""",""SharePrintList"":[{""Code"":""" + EscapeJson(m.Logisticsno) + @""",""PrintTime"":""" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @""",""Province"":""" + EscapeJson(op.Province) + @""",""City"":""" + EscapeJson(op.City) + @""",""Area"":""" + EscapeJson(op.Area) + @""",""Street"":""" + EscapeJson(order1.Town) + @""",""DetailAddress"":""" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(order1.Receiverstreetaddress)) + @"""}]}";
                                    if (!string.IsNullOrEmpty(GetResponse.UploadSharePrint(uploadStr)))
                                    {
                                        Model.Bill_tempDZMDShareUseLog tempDZMDShareUseLog = new Model.Bill_tempDZMDShareUseLog();
                                        tempDZMDShareUseLog.shareInfo = uploadStr;
                                        this._tempDZMDShareUseLogService.InsertOrUpdate(tempDZMDShareUseLog);
                                    }
                                    #endregion
                                }
                                #endregion
                            }
                            // Stops the package search once this module was applied.
                            if (isMatched)
                            {
                                break;
                            }
                        }
                    }

                    Log.WriteLog("获取菜鸟分享面单号接口正确,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                    Log.WriteLog("获取菜鸟分享面单号接口正确,返回结果为：" + result.Body);
                    return;
                }
                else
                {
                    // When the batch returns no modules, every package is requested on its own, KY
                    // or not. Success handling matches the KY path above.
                    foreach (IList<Model.Bill_orders> order in orders)
                    {
                        var ordercodes1 = string.Empty;
                        // Codes are joined with commas as above, for example [A1, A2] gives
                        // "A1,A2".
                        if (order.Count > 1)
                        {
                            for (int i = 0; i < order.Count; i++)
                            {
                                if (i == order.Count - 1)
                                {
                                    ordercodes1 += order[i].Ordercode;
                                }
                                else
                                {
                                    ordercodes1 = ordercodes1 + order[i].Ordercode + ",";
                                }
                            }
                        }
                        else
                        {
                            ordercodes1 = order[0].Ordercode;
                        }
                        var order1 = GetLogisticsID(order[0], dicDelivery, ordercodes1, sysId, false);
                        if (string.IsNullOrEmpty(order1.ErrorMsg))
                        {
                            GetBill(order[0], order1);
                            if (order.Count > 1)
                            {
                                for (int i = 1; i < order.Count; i++)
                                {
                                    GetBill(order[i], order1);
                                }
                            }
                            var orders_yy = new List<Model.Bill_orders>();
                            foreach (var pp in order)
                            {
                                orders_yy.Add(pp);
                            }
                            this._service.UpdateOrderLogisticNo(sysId, orders_yy);
                            this.PrintCommonPresenter.SaveWaybillCountRecord(order1, sysId, "淘宝菜鸟接口", 1);
                        }
                    }
                }
            }
            else
            {
                // A null batch response only logs; orders get no ErrorMsg and keep no number.
                Log.WriteLog("获取菜鸟分享面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                Log.WriteLog("获取菜鸟分享面单号接口错误：接口无返回");
            }
            #endregion
        }

        /// <summary>
        /// 获取菜鸟标准模板
        /// </summary>
        /// <param name="cpCode"></param>
        /// <param name="shipName"></param>
        /// <param name="logisticscompanyid"></param>
        /// <returns></returns>
        public string GetStdTemplate(string cpCode, string shipName, int logisticscompanyid)
        {
            int shipTempId = 0;
            // A template name not found leaves id 0. The id keys "<id>CaiNiaoPrintPageValue",
            // whose default is "secondPage", and "<id>NotStandardTemplateValue".
            Model.Sys_shipTemplate shipTemplate = this.dzmdShipTemplatePresenter.GetShipIdByName(shipName);
            if (shipTemplate != null)
            {
                shipTempId = shipTemplate.Id;
            }
            Model.DZMDShareInfo dZMDShareInfo = null;
            var id = DataConvert.ToInt(DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "CNShare", logisticscompanyid + "ShareIdValue", "")));
            dZMDShareInfo = GetResponse.GetShareById(DataConvert.ToInt(id), 0);
            var strFontPage = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", shipTempId + "CaiNiaoPrintPageValue", "secondPage");
            string templateId = string.Empty;
            string templateUrl = string.Empty;
            CainiaoCloudprintStdtemplatesGetRequest req = new CainiaoCloudprintStdtemplatesGetRequest();
            // Standard templates are listed with the sharer's credentials, so only templates
            // available to the sharer's app are considered.
            CainiaoCloudprintStdtemplatesGetResponse result = Taobao.WuliuNew.CainiaoCloudprintStdtemplatesGet(req, dZMDShareInfo.Token, dZMDShareInfo.Appkey);
            if (result == null)
            {
                return "";
            }
            if (result.Result.Success)
            {
                foreach (Top.Api.Response.CainiaoCloudprintStdtemplatesGetResponse.StandardTemplateResultDomain sTemplate in result.Result.Datas)
                {
                    // Only the group whose cp code equals the mapped code is searched; a later
                    // matching group overwrites the result.
                    if (sTemplate.CpCode == cpCode)
                    {
                        var sTemplateItems = sTemplate.StandardTemplates;
                        var brandCode = string.Empty;
                        // For SF the brand is chosen from the template name: the first fixed
                        // phrase gives FOP, the second gives FW. Otherwise the brand saved by the
                        // check, SF, is used, and "default" in all other cases.
                        if (cpCode == "SF")
                        {
                            var fwConfig = ConfigData.GetUserConfig("AppConfig", "CNWayBillBrandCode", cpCode + "CNWayBillBrandCodeValue", "");
                            if (shipName.Contains("顺丰快运"))
                            {
                                brandCode = "FOP";
                            }
                            else if (shipName.Contains("丰网速运"))
                            {
                                brandCode = "FW";
                            }
                            else if (fwConfig == "SF")
                            {
                                brandCode = "SF";
                            }
                            else
                            {
                                brandCode = "default";
                            }
                        }
                        if (cpCode == "SF")
                        {
                            sTemplateItems = sTemplateItems.FindAll(p => p.BrandCode == brandCode);
                        }
                        foreach (Top.Api.Response.CainiaoCloudprintStdtemplatesGetResponse.StandardTemplateDoDomain item in sTemplateItems)
                        {
                            var isOk = false;
                            // For SF the size is picked by name. The NotStandardTemplate setting
                            // FM130, FM150 or FM210 selects 76*130, 100*150 or 100*210; otherwise
                            // firstPage selects 76*130 and anything else 100*150 or 100*180.
                            if (cpCode == "SF")
                            {
                                var kdnNotTemplate = ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", shipTempId + "NotStandardTemplateValue", "false");
                                if (kdnNotTemplate == "FM130")
                                {
                                    if (item.StandardTemplateName.Contains("76*130"))
                                    {
                                        isOk = true;
                                    }
                                }
                                else if (kdnNotTemplate == "FM150")
                                {
                                    if (item.StandardTemplateName.Contains("100*150"))
                                    {
                                        isOk = true;
                                    }
                                }
                                else if (kdnNotTemplate == "FM210")
                                {
                                    if (item.StandardTemplateName.Contains("100*210"))
                                    {
                                        isOk = true;
                                    }
                                }
                                else if (strFontPage == "firstPage")
                                {
                                    if (item.StandardTemplateName.Contains("76*130"))
                                    {
                                        isOk = true;
                                    }
                                }
                                else
                                {
                                    if (item.StandardTemplateName.Contains("100*150") || item.StandardTemplateName.Contains("100*180"))
                                    {
                                        isOk = true;
                                    }
                                }
                            }
                            else if (strFontPage == "thirdPage")
                            {
                                if (cpCode == "CN7000001009020" || cpCode == "3108002701_1011" || cpCode == "CN7000001021040" || cpCode == "CN7000001000869")
                                {
                                    if (item.StandardWaybillType == 5)
                                    {
                                        isOk = true;
                                    }
                                }
                                else if (item.StandardWaybillType == 2)
                                {
                                    isOk = true;
                                }
                            }
                            else if (strFontPage == "firstPage")
                            {
                                if (item.StandardTemplateName.Contains("一联") || item.StandardWaybillType == 6)
                                {
                                    isOk = true;
                                }
                            }
                            else
                            {
                                if (cpCode == "CN7000001009020" || cpCode == "3108002701_1011" || cpCode == "CN7000001021040" || cpCode == "CN7000001000869")
                                {
                                    if (item.StandardWaybillType == 4)
                                    {
                                        isOk = true;
                                    }
                                }
                            }
                            if (isOk)
                            {
                                templateId = item.StandardTemplateId.ToString();
                                templateUrl = item.StandardTemplateUrl;
                                break;
                            }
                        }
                        // With no size match, the first template of the filtered list is used; an
                        // SF brand with no templates leaves both values empty.
                        if (string.IsNullOrEmpty(templateUrl) && sTemplateItems != null && sTemplateItems.Count > 0)
                        {
                            templateId = sTemplateItems[0].StandardTemplateId.ToString();
                            templateUrl = sTemplateItems[0].StandardTemplateUrl;
                        }
                    }
                }
            }
            // Returns "id_url", for example "101_u" for template 101 at URL u. When nothing
            // matched it returns "_", and callers split on the underscore.
            return templateId + "_" + templateUrl;
        }

        /// <summary>
        /// 获取菜鸟自定义模板
        /// </summary>
        /// <param name="cpCode"></param>
        /// <param name="shipName"></param>
        /// <param name="logisticscompanyid"></param>
        /// <returns></returns>
        public string GetMyTemplate(string cpCode, string shipName, int logisticscompanyid)
        {
            // Same lookup of template id, share and page setting as GetStdTemplate; only the
            // share's credentials affect the result here.
            int shipTempId = 0;
            Model.Sys_shipTemplate shipTemplate = this.dzmdShipTemplatePresenter.GetShipIdByName(shipName);
            if (shipTemplate != null)
            {
                shipTempId = shipTemplate.Id;
            }
            Model.DZMDShareInfo dZMDShareInfo = null;
            var id = DataConvert.ToInt(DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "CNShare", logisticscompanyid + "ShareIdValue", "")));
            dZMDShareInfo = GetResponse.GetShareById(DataConvert.ToInt(id), 0);
            var strFontPage = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", shipTempId + "CaiNiaoPrintPageValue", "secondPage");
            string templateId = string.Empty;
            string templateUrl = string.Empty;
            CainiaoCloudprintMystdtemplatesGetRequest req = new CainiaoCloudprintMystdtemplatesGetRequest();
            CainiaoCloudprintMystdtemplatesGetResponse result = Taobao.WuliuNew.CainiaoCloudprintMystdtemplatesGet(req, dZMDShareInfo.Token, dZMDShareInfo.Appkey);
            if(result == null)
            {
                return "";
            }
            if (result.Result != null && result.Result.Success)
            {
                foreach (Top.Api.Response.CainiaoCloudprintMystdtemplatesGetResponse.UserTemplateResultDomain sTemplate in result.Result.Datas)
                {
                    // For each group with this cp code, the first user template is taken. With
                    // several matching groups the last group's first template wins, and an empty
                    // group leaves the earlier value.
                    if (sTemplate.CpCode == cpCode)
                    {
                        foreach (Top.Api.Response.CainiaoCloudprintMystdtemplatesGetResponse.UserTemplateDoDomain item in sTemplate.UserStdTemplates)
                        {
                            templateId = item.UserStdTemplateId.ToString();
                            templateUrl = item.UserStdTemplateUrl;
                            break;
                        }
                    }
                }
            }
            // Returns "id_url", or "_" when no template matched.
            return templateId + "_" + templateUrl;
        }
        
        /// <summary>
        /// 获取isv资源url自定义区资源
        /// </summary>
        /// <param name="logisticscompanyid"></param>
        /// <returns></returns>
        public string GetIsvTemplate(ref string middleFontUrl, ref string bigFontUrl, ref string smallDiscUrl, ref string middleDiscUrl, ref string bigDiscUrl, ref string ylUrl, ref string ylMiddleUrl, ref string ylBigUrl, int logisticscompanyid)
        {
            // Custom-area resources are matched by exact name into nine slots: the main URL plus
            // font-size, coupon and one-part variants.
            string isvTemplateUrl = string.Empty;
            Model.DZMDShareInfo dZMDShareInfo = null;
            var id = DataConvert.ToInt(DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "CNShare", logisticscompanyid + "ShareIdValue", "")));
            dZMDShareInfo = GetResponse.GetShareById(DataConvert.ToInt(id), 0);
            CainiaoCloudprintIsvResourcesGetRequest req = new CainiaoCloudprintIsvResourcesGetRequest();
            req.IsvResourceType = "CUSTOM_AREA";
            CainiaoCloudprintIsvResourcesGetResponse result = Taobao.WuliuNew.CainiaoCloudprintIsvResourcesGet(req, dZMDShareInfo.Token, dZMDShareInfo.Appkey);
            if(result != null)
            {
                if (result.Result != null && result.Result.Success)
                {
                    var resourceItems = result.Result.ResourceList;
                    foreach (var item in resourceItems ?? new List<CainiaoCloudprintIsvResourcesGetResponse.IsvResourceDoDomain>())
                    {
                        if (item.ResourceName == "易掌柜自定义区")
                        {
                            isvTemplateUrl = item.ResourceUrl;
                        }
                        else if (item.ResourceName == "易掌柜自定义区中号字体")
                        {
                            middleFontUrl = item.ResourceUrl;
                        }
                        else if (item.ResourceName == "易掌柜自定义区大号字体")
                        {
                            bigFontUrl = item.ResourceUrl;
                        }
                        else if (item.ResourceName == "易掌柜自定义区-优惠券版")
                        {
                            smallDiscUrl = item.ResourceUrl;
                        }
                        else if (item.ResourceName == "易掌柜自定义区中号字体-优惠券版")
                        {
                            middleDiscUrl = item.ResourceUrl;
                        }
                        else if (item.ResourceName == "易掌柜自定义区大号字体-优惠券版")
                        {
                            bigDiscUrl = item.ResourceUrl;
                        }
                        else if (item.ResourceName == "易掌柜一联自定义区")
                        {
                            ylUrl = item.ResourceUrl;
                        }
                        else if (item.ResourceName == "易掌柜一联自定义区中号")
                        {
                            ylMiddleUrl = item.ResourceUrl;
                        }
                        else if (item.ResourceName == "易掌柜一联自定义区大号")
                        {
                            ylBigUrl = item.ResourceUrl;
                        }
                    }
                    // When no resource matched the custom-area name, the main custom-area URL is
                    // the first resource in the list.
                    if(string.IsNullOrEmpty(isvTemplateUrl) && resourceItems != null && resourceItems.Count > 0)
                    {
                        isvTemplateUrl = resourceItems[0].ResourceUrl;
                    }
                    if(string.IsNullOrEmpty(isvTemplateUrl))
                    {
                        isvTemplateUrl = "http://cloudprint.cainiao.com/template/standard/60185/66";
                    }
                    if(string.IsNullOrEmpty(middleFontUrl))
                    {
                        middleFontUrl = "http://cloudprint.cainiao.com/template/standard/215024/21";
                    }
                    if(string.IsNullOrEmpty(bigFontUrl))
                    {
                        bigFontUrl = "http://cloudprint.cainiao.com/template/standard/215524/16";
                    }
                    if(string.IsNullOrEmpty(smallDiscUrl))
                    {
                        smallDiscUrl = "http://cloudprint.cainiao.com/template/standard/257174/1";
                    }
                    if (string.IsNullOrEmpty(middleDiscUrl))
                    {
                        middleDiscUrl = "http://cloudprint.cainiao.com/template/standard/256967/1";
                    }
                    if (string.IsNullOrEmpty(bigDiscUrl))
                    {
                        bigDiscUrl = "http://cloudprint.cainiao.com/template/standard/256968/1";
                    }
                    if (string.IsNullOrEmpty(ylUrl))
                    {
                        ylUrl = "http://cloudprint.cainiao.com/template/standard/289203/17";
                    }
                    if (string.IsNullOrEmpty(ylMiddleUrl))
                    {
                        ylMiddleUrl = "http://cloudprint.cainiao.com/template/standard/300079/5";
                    }
                    if (string.IsNullOrEmpty(ylBigUrl))
                    {
                        ylBigUrl = "http://cloudprint.cainiao.com/template/standard/300679/6";
                    }
                }
            }
            return isvTemplateUrl;
        }

        /// <summary>
        /// 获取isv资源url模板资源
        /// </summary>
        /// <param name="logisticscompanyid"></param>
        /// <returns></returns>
        public string GetIsvTemplateUrl(int logisticscompanyid)
        {
            // Returns the first TEMPLATE-type resource URL of the sharer's app, or empty when the
            // call fails or the list is empty.
            string isvTemplateUrl = string.Empty;
            Model.DZMDShareInfo dZMDShareInfo = null;
            var id = DataConvert.ToInt(DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "CNShare", logisticscompanyid + "ShareIdValue", "")));
            dZMDShareInfo = GetResponse.GetShareById(DataConvert.ToInt(id), 0);
            CainiaoCloudprintIsvResourcesGetRequest req = new CainiaoCloudprintIsvResourcesGetRequest();
            req.IsvResourceType = "TEMPLATE";
            CainiaoCloudprintIsvResourcesGetResponse result = Taobao.WuliuNew.CainiaoCloudprintIsvResourcesGet(req, dZMDShareInfo.Token, dZMDShareInfo.Appkey);
            if (result != null)
            {
                if (result.Result != null && result.Result.Success)
                {
                    var resourceItems = result.Result.ResourceList;
                    if (resourceItems != null && resourceItems.Count > 0)
                    {
                        isvTemplateUrl = resourceItems[0].ResourceUrl;
                    }
                }
            }
            return isvTemplateUrl;
        }
        
        /// <summary>
        /// 获取isv自定义区模板
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="logisticscompanyid"></param>
        /// <returns></returns>
        public string GetCustomerTemp(int templateId, int logisticscompanyid)
        {
            // Fetches the custom areas of the given user template with the sharer's credentials
            // and returns the first one's URL, or empty. PrintedDzmd stores a non-empty result as
            // the cp code's custom URL.
            string isvTemplateUrl = string.Empty;
            Model.DZMDShareInfo dZMDShareInfo = null;
            var id = DataConvert.ToInt(DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "CNShare", logisticscompanyid + "ShareIdValue", "")));
            dZMDShareInfo = GetResponse.GetShareById(DataConvert.ToInt(id), 0);
            CainiaoCloudprintCustomaresGetRequest req = new CainiaoCloudprintCustomaresGetRequest();
            req.TemplateId = templateId;
            CainiaoCloudprintCustomaresGetResponse result = Taobao.WuliuNew.CainiaoCloudprintCustomaresGet(req, dZMDShareInfo.Token, dZMDShareInfo.Appkey);
            if(result != null)
            {
                if (result.Result != null && result.Result.Success)
                {
                    var resourceItems = result.Result.Datas;
                    if (resourceItems != null && resourceItems.Count > 0)
                    {
                        isvTemplateUrl = resourceItems[0].CustomAreaUrl;
                    }
                }
            }
            return isvTemplateUrl;
        }
        #endregion

        #region 分享无关方法

        /// <summary>
        /// 等待线程执行完毕
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<System.Threading.EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so a longer list is waited on in
            // groups of 64. For example, 150 handles form two full groups plus a group of 22,
            // which is stored under key groupCount + 1 (here 3).
            Dictionary<int, List<System.Threading.EventWaitHandle>> dicwait = new Dictionary<int, List<System.Threading.EventWaitHandle>>();
            // Fewer than 64 handles take the single WaitAll in the else branch; exactly 64 form
            // one full group with no remainder.
            if (waits.Count / 64 > 0)
            {
                var groupCount = waits.Count / 64;
                var remainder = 0;
                for (int ii = 0; ii < groupCount; ii++)
                {
                    var newWaits = new List<System.Threading.EventWaitHandle>();
                    var waitCount = 0;
                    for (int jj = ii * 64; jj < (ii + 1) * 64; jj++)
                    {
                        newWaits.Add(waits[jj]);
                        waitCount++;
                    }
                    dicwait.Add(ii, newWaits);
                }
                if (waits.Count % 64 > 0)
                {
                    remainder = waits.Count - groupCount * 64;
                }
                if (remainder > 0)
                {
                    var newWaits = new List<System.Threading.EventWaitHandle>();
                    var waitCount = 0;
                    for (int jj = 0; jj < remainder; jj++)
                    {
                        newWaits.Add(waits[groupCount * 64 + jj]);
                        waitCount++;
                    }
                    dicwait.Add(groupCount + 1, newWaits);
                }
                foreach (var item in dicwait)
                {
                    if (item.Value.Count > 0)
                    {
                        var waitys = item.Value.ToArray();
                        System.Threading.WaitHandle.WaitAll(waitys);
                    }
                }
            }
            else
            {
                var waitys = waits.ToArray();
                System.Threading.WaitHandle.WaitAll(waitys);
            }
        }

        /// <summary>
        /// Cancels a waybill with the account that issued it: the share is found by waybill code,
        /// falling back to the share configured for the company. It returns an empty string unless
        /// the cancel reply says it failed, in which case it returns a message with the sub-error.
        /// </summary>
        public string CancelPrintedOrder(string logisticsno, int logisticscompanyid)
        {
            string eString = string.Empty;
            string cpCode = LogisticsCompanyGetter.GetLogisticsCompany(logisticscompanyid);
            cpCode = PrintCommonPresenter.GetCPCode(cpCode);
            cpCode = PrintCommonPresenter.GetCPCodeByBrandCode(cpCode);
            int[] iArr = { 1 };
            var shareData = GetResponse.GetShareByWaybillCode(logisticsno);
            if (shareData == null)
            {
                shareData = GetResponse.GetShareById(DataConvert.ToInt(DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "CNShare", logisticscompanyid + "ShareIdValue", ""))), 0);
            }

            ShopData.GetShopsBySys(iArr);
            CainiaoWaybillIiCancelRequest req = new CainiaoWaybillIiCancelRequest();
            req.CpCode = cpCode;
            req.WaybillCode = logisticsno;
            CainiaoWaybillIiCancelResponse rsp = null;
            // A null reply leaves the error string empty, so the recovery below is still reported.
            rsp = Taobao.WuliuNew.CainiaoWaybillIiCancel(req, shareData.Token, shareData.Appkey);
            if (rsp != null)
            {
                if (!rsp.CancelResult)
                {
                    eString = "取消菜鸟分享电子面单：" + logisticsno + "失败，原因：" + rsp.SubErrMsg;
                }
            }
            // On success the waybill is reported back to the share service with a recovery time,
            // returning it to the share.
            if (string.IsNullOrEmpty(eString))
            {
                var uploadStr = @"{""ShareId"":""" + shareData.Id + @""",""SharePrintList"":[{""Code"":""" + logisticsno + @""",""RecoverTime"":""" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"""}]}";
                GetResponse.RecoverUpload(uploadStr);
            }
            return eString;
        }

        /// <summary>
        /// 菜鸟分享重新获取面单号
        /// </summary>
        /// <param name="order"></param>
        /// <param name="orderCodes"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Model.Bill_orders GetNewDzmdCode(Model.Bill_orders order, string orderCodes, int sysId)
        {
            // Counts sub-packages already issued, used to number the next one.
            int alreadyPrinted = 0;
            string sharePrintCodes = string.Empty;
            var rMailNo = string.Empty;
            var messageString = string.Empty;
            // Without a logistics company the share id cannot be found, so the order is returned
            // with a message appended to ErrorMsg.
            if (order.Logisticscompanyid == 0)
            {
                order.ErrorMsg += "当前订单快递公司信息不全，请重新预览后再进行换货操作";
                return order;
            }
            // The current number is kept so the count record can list the old and new numbers
            // together.
            rMailNo = order.Logisticsno;
            string[] ordercodesArray = orderCodes.Split(',');

            //查看是否分享部分拆分过
            IList<Model.Bill_SplitRecord> records = this._splitRecordService.GetSplitRecordList(order.Ordercode, "CN");
            if (records != null && records.Count > 0)
            {
                foreach (Model.Bill_SplitRecord m in records)
                {
                    alreadyPrinted += m.PrintIndex;
                }
            }
            else
            {
                Model.Bill_LogisticsNoCounts number = this._service.GetLogisticsNoCount(order.Ordercode, sysId);
                if (number != null)
                {
                    if (number.LogisticsNo.Contains(","))
                    {
                        alreadyPrinted = number.LogisticsNo.Split(',').Length + 5;
                    }
                }
            }
            #region 拼接换货需要传入子包裹对象
            // The new package code is the order code, "E000" and the next index. For example,
            // order T100 with 7 already printed gives "T100E0008", which is sent as the only trade
            // order code.
            sharePrintCodes = order.Ordercode + "E000" + (alreadyPrinted + 1);
            #endregion
            //获取分享母单信息
            Dictionary<int, CNWaybillDelivery> dzmdDelivery = CNShareWaybillPrintCheck(order.Logisticscompanyid, 1, ref messageString);
            if (!string.IsNullOrEmpty(messageString))
            {
                if (messageString.Contains("未开通"))
                {
                    // Choosing OK opens a web page in the default browser; the order is returned
                    // unchanged either way.
                    if (XtraMessageBox.Show("当前选中店铺未开通此快递，请重新选择店铺", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser("https://mms.pinduoduo.com/logistics/open");
                    }
                }
                else
                {
                    XtraMessageBox.Show(messageString, "提示");
                }
                return order;
            }
            // isNewGet true marks the order IsPackage 1. The request writes the new number and
            // routing data onto this same order instance.
            if (string.IsNullOrEmpty(GetLogisticsID(order, dzmdDelivery, sharePrintCodes, sysId, true).ErrorMsg))
            {
                IList<Model.Bill_orders> orders = new List<Model.Bill_orders>();
                orders.Add(order);
                this._service.UpdateOrderLogisticNo(sysId, orders);
                int printNo = alreadyPrinted + 1;
                // A split record is added only if none exists for this order and new number, with
                // PrintIndex one past the counted total.
                Model.Bill_SplitRecord record = this._splitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "CN");
                if (record == null)
                {
                    record = new Model.Bill_SplitRecord();
                    record.OrderCode = order.Ordercode;
                    record.WaybillCode = order.Logisticsno;
                    record.PrintType = "CN";
                    record.IsSplitPrinted = 1;
                    record.PrintIndex = printNo;
                    record.CreateTime = DateTime.Now;
                    this._splitRecordService.InsertOrUpdate(record);
                }
                this.PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "淘宝菜鸟接口", 1);
                // The count record gets the new number appended; an empty record is seeded with
                // the old number first. For example, old W1 and new W9 give "W1,W9".
                Model.Bill_LogisticsNoCounts number = this._service.GetLogisticsNoCount(order.Ordercode, sysId);
                if (number != null)
                {
                    if (string.IsNullOrEmpty(number.LogisticsNo))
                    {
                        number.LogisticsNo = rMailNo + "," + order.Logisticsno;
                        number.Modifytime = DateTime.Now;
                    }
                    else
                    {
                        number.LogisticsNo = number.LogisticsNo + "," + order.Logisticsno;
                        number.Modifytime = DateTime.Now;
                    }
                }
                else
                {
                    number = new Model.Bill_LogisticsNoCounts();
                    number.ShopId = order.Shopid;
                    number.OrderCode = order.Ordercode;
                    number.LogisticsNo = rMailNo + "," + order.Logisticsno;
                    number.Modifytime = DateTime.Now;
                }
                this._service.InsertOrUpdateLogisticNoCount(number, sysId);
            }
            // Called even when the request failed, so stored usage records are uploaded after
            // every re-issue attempt.
            this._tempDZMDShareUseLogService.UploadShare();
            return order;
        }    
        #endregion

        #region 菜鸟分享合并打印使用，能够重用获取取号信息
        /// <summary>
        /// 重置map，避免隔一会创建新的map存储，根据需要取号数取号
        /// </summary>
        public void reSetordercodeAndNumDic()
        {
            // A new instance instead of Clear, so the split batch loop always registers codes into
            // the dictionary of the current run.
            ordercodeAndNumDic = new Dictionary<string, int>();
        }

        /// <summary>
        /// 菜鸟分享轮询打印批量获取物流单号
        /// </summary>
        /// <param name="orders"></param>
        /// <param name="dicDelivery"></param>
        /// <param name="sysId"></param>
        /// <param name="isPrintedDic"></param>
        public void GetLogisticsSplitID(IList<IList<Model.Bill_orders>> orders, Dictionary<int, CNWaybillDelivery> dicDelivery, int sysId, Dictionary<string, bool> isPrintedDic)
        {
            // The first pass registers each package's first order code with 0; a code already
            // present is not added again.
            foreach (IList<Model.Bill_orders> order in orders)
            {
                Model.Bill_orders order1 = new Model.Bill_orders();
                if (order != null && order.Count > 0)
                {
                    order1 = order[0];
                }
                if (order1 != null)
                {
                    if (!ordercodeAndNumDic.ContainsKey(order1.Ordercode))
                    {
                        ordercodeAndNumDic.Add(order1.Ordercode, 0);
                    }
                }
            }

            // The second pass sends one split request per package, passing the current dictionary
            // along with the codes stored in OrderCodes.
            foreach (IList<Model.Bill_orders> order in orders)
            {
                Model.Bill_orders order1 = new Model.Bill_orders();
                if (order != null && order.Count > 0)
                {
                    order1 = order[0];
                }
                GetLogisticsSplitID(order1, dicDelivery, order1.OrderCodes, sysId, isPrintedDic, ordercodeAndNumDic);
            }
        }
        /// <summary>
        /// 菜鸟分享轮询打印获取物流单号
        /// </summary>
        /// <param name="order"></param>
        /// <param name="dicDelivery"></param>
        /// <param name="ordercodes"></param>
        /// <param name="sysId"></param>
        /// <param name="isPrintedDic"></param>
        /// <param name="ordercodeAndNumDic"></param>
        public Model.Bill_orders GetLogisticsSplitID(Model.Bill_orders order, Dictionary<int, CNWaybillDelivery> dicDelivery, string ordercodes, int sysId, Dictionary<string, bool> isPrintedDic, Dictionary<string, int> ordercodeAndNumDic)
        {
            #region 获取参数部分
            // The original number is kept to seed a new count record with old and new numbers.
            var rMailNo = order.Logisticsno;//原单号
            string[] ordercodesArray = ordercodes.Split(',');
            CNWaybillDelivery delivery = null;
            //获取订单参数
            OrderParasViewEntity op = GetOrderParas(order, ordercodes, sysId);
            var cpCode = op.CpCode;
            var cpCode1 = PrintCommonPresenter.GetCPCodeByBrandCode(op.CpCode);
            var address = op.DeliveryAddress;
            //查询分享信息
            Model.DZMDShareInfo dZMDShareInfo = null;
            // Same share-id key as the check, so the dictionary lookup below finds the entry while
            // the setting is unchanged.
            var id = DataConvert.ToInt(DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "CNShare", order.Logisticscompanyid + "ShareIdValue", "")));
            dZMDShareInfo = GetResponse.GetShareById(DataConvert.ToInt(id), 0);
            op.User_id = dZMDShareInfo.Mallid;
            delivery = dicDelivery[id];
            #endregion
            if (delivery == null)
            {
                return order;
            }
            //商品名称设置
            if (string.IsNullOrEmpty(op.ItemName))
            {
                op.ItemName = "易掌柜商品";
            }

            #region 获取url
            // Unlike GetLogisticsID the app key is not consulted: the stored standard URL for the
            // mapped code is tried first, and the fixed table for the raw code only when that is
            // empty.
            string urlbz = string.Empty;
            urlbz = GetbzUrl(cpCode1);
            if (string.IsNullOrEmpty(urlbz))
            {
                urlbz = GetUrl(cpCode);
            }
            #endregion
            //拼接url
            var threeplttiming = string.Empty;
            // Only the Tmall-delivery request sends three_pl_timing; the other two split bodies
            // omit it.
            if (order.ThreePLTiming == 1)
            {
                threeplttiming = "true";
            }
            else
            {
                threeplttiming = "false";
            }
            CainiaoWaybillIiGetRequest req = new CainiaoWaybillIiGetRequest();
            req.ParamWaybillCloudPrintApplyNewRequest = "{\"cp_code\":\"" + cpCode1 + "\",";

            #region 获取发件人json
            req.ParamWaybillCloudPrintApplyNewRequest += "\"sender\":{\"address\":{\"city\":\"" + EscapeJson(delivery.city) + "\",\"detail\":\"" + EscapeJson(delivery.streetaddress) + "\",\"district\":\"" + EscapeJson(delivery.district) + "\",\"province\":\"" + EscapeJson(delivery.province) + "\"},\"mobile\":\"" + EscapeJson(op.SendPhone) + "\",\"name\":\"" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(op.DeliveryAddress.Contact)) + "\"},";
            #endregion
            var oAIDJson = GetOAIDJson(order);
            var townJson = GetTownJson(order);
            //商品名称设置
            var item = op.ItemName;
            var pddJson = string.Empty;
            if (cpCode1 == "SF")
            {
                item = "易掌柜商品";
                if (order.Productname.Length > 20)
                {
                    order.Productname = order.Productname.Substring(0, 19);
                }
                pddJson = ",\"goods_description\":\"" + EscapeJson(order.Productname) + "\"";
                if (cpCode == "SFKY")
                {
                    var length = ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceLength", "");
                    var width = ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceWidth", "");
                    var height = ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceHeigth", "");
                    pddJson = pddJson + ",\"length\":\"" + length + "\",\"width\":\"" + width + "\",\"height\":\"" + height + "\"";
                }
            }
            #region 拼接json
            #region 拆分的情况且是淘宝订单传入原始订单编号但接口不返回原始单号信息
            // Tmall-delivery orders send the order code as the trade order and the split order
            // code as package id, so the sub-package is tied to its parent order.
            if (order.TmallDelivery == 1)
            {
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + this.PrintCommonPresenter.GetService(cpCode, order.Payment, order.Payacounttype, sysId)
                                                        + ",\"object_id\":\"" + EscapeJson(order.Ordercode) + "\""
                                                        + ",\"order_info\":{\"order_channels_type\":\"" + EscapeJson(op.SourceFrom.Trim()) + "\",\"trade_order_list\":[\"" + EscapeJson(order.Ordercode) + "\"]}"
                                                        + ",\"package_info\":{\"id\":\"" + EscapeJson(order.SplitOrderCode) + "\",\"items\":[{\"count\":\"" + ordercodesArray.Length + "\",\"name\":\"" + EscapeJson(item) + "\"}]" + pddJson + "},"
                                                        + "\"recipient\":{\"address\":{\"city\":\"" + EscapeJson(op.City) + "\",\"detail\":\"" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress)) + "\",\"district\":\"" + EscapeJson(op.Area) + "\",\"province\":\"" + EscapeJson(op.Province) + "\"" + townJson + "},\"mobile\":\"" + EscapeJson(op.ConsigneePhone) + "\",\"name\":\"" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(order.Receivername)) + "\"" + oAIDJson + "},"
                                                         + "\"template_url\":\"" + EscapeJson(urlbz) + "\"," + "\"user_id\":\"" + EscapeJson(op.User_id) + "\"" + "}],\"three_pl_timing\":\"" + threeplttiming + "\",\"need_encrypt\":true";
            }
            else if (this.PrintCommonPresenter.CheckKY(order.Logisticscompany, true))
            {
                // KY companies send the split order code as the trade order when IsSplitNew is
                // set, otherwise the order code. The package carries SplitNums as
                // total_packages_count and SplitPackageId as its id.
                string ordercode = string.Empty;
                if (order.IsSplitNew)
                {
                    ordercode = order.SplitOrderCode;
                }
                else
                {
                    ordercode = order.Ordercode;
                }
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + this.PrintCommonPresenter.GetService(cpCode, order.Payment, order.Payacounttype, sysId)
                                                        + ",\"object_id\":\"" + EscapeJson(order.Ordercode) + "\""
                                                        + ",\"order_info\":{\"order_channels_type\":\"" + EscapeJson(op.SourceFrom.Trim()) + "\",\"trade_order_list\":[\"" + EscapeJson(ordercode) + "\"]}"
                                                        + ",\"package_info\":{\"total_packages_count\":\"" + order.SplitNums + "\",\"id\":\"" + EscapeJson(order.SplitPackageId) + "\",\"items\":[{\"count\":\"" + ordercodesArray.Length + "\",\"name\":\"" + EscapeJson(item) + "\"}]" + pddJson + "},"
                                                        + "\"recipient\":{\"address\":{\"city\":\"" + EscapeJson(op.City) + "\",\"detail\":\"" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress)) + "\",\"district\":\"" + EscapeJson(op.Area) + "\",\"province\":\"" + EscapeJson(op.Province) + "\"" + townJson + "},\"mobile\":\"" + EscapeJson(op.ConsigneePhone) + "\",\"name\":\"" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(order.Receivername)) + "\"" + oAIDJson + "},"
                                                         + "\"template_url\":\"" + EscapeJson(urlbz) + "\"," + "\"user_id\":\"" + EscapeJson(op.User_id) + "\"" + "}],\"need_encrypt\":true";

            }
            #endregion
            #region 普通的情况
            else
            {
                // Ordinary split orders send the split order code as the only trade order, with no
                // package id.
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + this.PrintCommonPresenter.GetService(cpCode, order.Payment, order.Payacounttype, sysId)
                                                        + ",\"object_id\":\"" + EscapeJson(order.Ordercode) + "\""
                                                        + ",\"order_info\":{\"order_channels_type\":\"" + EscapeJson(op.SourceFrom.Trim()) + "\",\"trade_order_list\":[\"" + EscapeJson(order.SplitOrderCode) + "\"]}"
                                                        + ",\"package_info\":{\"items\":[{\"count\":\"" + ordercodesArray.Length + "\",\"name\":\"" + EscapeJson(item) + "\"}]" + pddJson + "},"
                                                        + "\"recipient\":{\"address\":{\"city\":\"" + EscapeJson(op.City) + "\",\"detail\":\"" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress)) + "\",\"district\":\"" + EscapeJson(op.Area) + "\",\"province\":\"" + EscapeJson(op.Province) + "\"" + townJson + "},\"mobile\":\"" + EscapeJson(op.ConsigneePhone) + "\",\"name\":\"" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(order.Receivername)) + "\"" + oAIDJson + "},"
                                                        + "\"template_url\":\"" + EscapeJson(urlbz) + "\"," + "\"user_id\":\"" + EscapeJson(op.User_id) + "\"" + "}],\"need_encrypt\":true";
            }
            #endregion
            #endregion

            #region 拼接快递模板url等字段
            // Same SF extras as the other request builders: brand code, then pay method, product
            // and customer codes by pre-mapping cp code.
            if (cpCode1 == "SF")
            {
                var brandCode = ConfigData.GetUserConfig("AppConfig", "CNWayBillBrandCode", cpCode1 + "CNWayBillBrandCodeValue", "");
                var monthCardCode = ConfigData.GetUserConfig("AppConfig", "CNWayBillMonthCode", cpCode1 + "CNWayBillMonthCodeValue", "");
                req.ParamWaybillCloudPrintApplyNewRequest += ",\"brand_code\":\"" + brandCode + "\"";
                if (cpCode == "SF")
                {
                    //设置付款方式
                    var payType = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "KDNPayType", cpCode + "KDNPayTypeValue", ""));
                    if (payType == 2 || payType == 3)
                    {
                        req.ParamWaybillCloudPrintApplyNewRequest += ",\"customer_code\":\"" + monthCardCode + "\",\"extra_info\": {\"payMethod\":" + payType + "}";
                    }
                    //设置运输类型
                    var shipType = ConfigData.GetUserConfig("AppConfig", "KDNShipType", cpCode + "KDNShipTypeValue", "");
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"product_code\":\"" + shipType + "\"";
                }
                else if (cpCode == "SFKY")
                {
                    //设置运输类型
                    var timeDelivery = ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceTimeDeliveryValue", "");
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"product_code\":\"" + timeDelivery + "\"";
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"customer_code\":\"" + monthCardCode + "\"";
                }
            }
            req.ParamWaybillCloudPrintApplyNewRequest += "}";
            #endregion
            //请求接口，成功后的数据及赋值
            CainiaoWaybillIiGetResponse result = Taobao.WuliuNew.CainiaoWaybillIiGet(req, dZMDShareInfo.Token, dZMDShareInfo.Appkey);
            if (result != null)
            {
                var models = result.Modules;
                if (models != null && models.Count > 0)
                {
                    foreach (var model in models)
                    {
                        var packageCenterName = string.Empty;
                        var packageCenterCode = string.Empty;
                        var shortAddress = string.Empty;
                        var distributeCode = string.Empty;
                        var shippingBranchName = string.Empty;
                        var shippingBranchCode = string.Empty;
                        var shippingCode = string.Empty;
                        var shippingService = string.Empty;
                        var shippingTitle = string.Empty;

                        var encryptedData = string.Empty;
                        var signature = string.Empty;
                        var templateUrl = string.Empty;
                        var ver = string.Empty;
                        // Encrypted print data and routing data are read exactly as in
                        // GetLogisticsID, and the fields left empty are saved empty.
                        JObject obj = (JObject)JsonConvert.DeserializeObject(model.PrintData);
                        if (model.PrintData.Contains("encryptedData"))
                        {
                            if (obj != null)
                            {
                                JValue encryptedData1 = (JValue)obj["encryptedData"];
                                if (encryptedData1 != null)
                                {
                                    encryptedData = DataConvert.ToString(encryptedData1.Value);
                                }
                                JValue signature1 = (JValue)obj["signature"];
                                if (signature1 != null)
                                {
                                    signature = DataConvert.ToString(signature1.Value);
                                }
                                JValue templateUrl1 = (JValue)obj["templateURL"];
                                if (templateUrl1 != null)
                                {
                                    templateUrl = DataConvert.ToString(templateUrl1.Value);
                                }
                                JValue ver1 = (JValue)obj["ver"];
                                if (ver1 != null)
                                {
                                    ver = DataConvert.ToString(ver1.Value);
                                }

                            }

                        }
                        else if (obj != null)
                        {
                            JValue packageCenterName1 = (JValue)obj.SelectToken("data.routingInfo.consolidation.name");
                            if (packageCenterName1 != null)
                            {
                                packageCenterName = DataConvert.ToString(packageCenterName1.Value);
                            }
                            JValue packageCenterCode1 = (JValue)obj.SelectToken("data.routingInfo.consolidation.code");
                            if (packageCenterCode1 != null)
                            {
                                packageCenterCode = DataConvert.ToString(packageCenterCode1.Value);
                            }
                            JValue shortAddress1 = (JValue)obj.SelectToken("data.routingInfo.origin.name");
                            if (shortAddress1 != null)
                            {
                                shortAddress = DataConvert.ToString(shortAddress1.Value);
                            }
                            JValue shippingBranchCode1 = (JValue)obj.SelectToken("data.routingInfo.origin.code");
                            if (shippingBranchCode1 != null)
                            {
                                shippingBranchCode = DataConvert.ToString(shippingBranchCode1.Value);
                            }
                            JValue shippingBranchName1 = (JValue)obj.SelectToken("data.routingInfo.sortation.name");
                            if (shippingBranchName1 != null)
                            {
                                shippingBranchName = DataConvert.ToString(shippingBranchName1.Value);
                            }
                            JValue distributeCode1 = (JValue)obj.SelectToken("data.routingInfo.routeCode");
                            if (distributeCode1 != null)
                            {
                                distributeCode = DataConvert.ToString(distributeCode1.Value);
                            }
                            JValue shipCode1 = (JValue)obj.SelectToken("data.shippingOption.code");
                            if (shipCode1 != null)
                            {
                                shippingCode = DataConvert.ToString(shipCode1.Value);
                            }
                            try
                            {
                                JValue shippingService1 = (JValue)obj["data"]["shippingOption"]["services"]["SVC-PROMISE-DELIVERY"]["promise-type"];
                                if (shippingService1 != null)
                                {
                                    shippingService = DataConvert.ToString(shippingService1.Value);
                                }
                            }
                            catch (Exception)
                            {

                            }
                            JValue shippingTitle1 = (JValue)obj.SelectToken("data.shippingOption.title");
                            if (shippingTitle1 != null)
                            {
                                shippingTitle = DataConvert.ToString(shippingTitle1.Value);
                            }

                        }
                        // For KY companies the parent waybill code becomes the order's number; no
                        // child mapping is kept in this path.
                        if (PrintCommonPresenter.CheckKY(order.Logisticscompany, true))
                        {
                            order.Logisticsno = model.ParentWaybillCode;
                        }
                        else
                        {
                            order.Logisticsno = model.WaybillCode;
                        }
                        order.EncryptedData = encryptedData;
                        order.Signature = signature;
                        order.TemplateUrl = templateUrl;
                        order.Ver = ver;
                        order.ShortAddress = shippingBranchName;
                        order.RouteCode = distributeCode;
                        order.KcSaleCheckInCode = distributeCode;
                        order.SellShopName = op.SellShopName;
                        order.HTKYDestAddress = op.Province + op.City;
                        order.STODesteAddress = op.Province + op.City;
                        order.PackageCenterCode = packageCenterCode;
                        order.PackageCenterName = packageCenterName;
                        order.IsPackage = 0;
                        order.ShippingBranchName = shortAddress;
                        order.ShippingBranchCode = shippingBranchCode;
                        order.ErrorMsg = "";
                        order.ShippingCode = shippingCode;
                        order.ShippingService = shippingService;
                        order.ShippingTitle = shippingTitle;
                        if (!order.IsCaiNiaoPrint)
                        {
                            order.Islogisticsprinted = 1; //物流已打印
                        }
                        // Each issued waybill is saved and counted immediately, one order per
                        // update.
                        IList<Model.Bill_orders> orders = new List<Model.Bill_orders>();
                        orders.Add(order);
                        this._service.UpdateOrderLogisticNo(sysId, orders);
                        this.PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "淘宝菜鸟接口", 1);

                        #region 更改菜鸟面单记录表
                        // An existing count record gets the new number appended unless the text
                        // already contains it. For example, "W1,W2" plus W3 gives "W1,W2,W3",
                        // while a repeat puts a message in ErrorMsg.
                        Model.Bill_LogisticsNoCounts number = this._service.GetLogisticsNoCount(order.Ordercode, sysId);
                        if (number != null)
                        {
                            if (number.LogisticsNo.IndexOf(order.Logisticsno) < 0)
                            {
                                number.LogisticsNo = number.LogisticsNo + "," + order.Logisticsno;
                            }
                            else
                            {
                                order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单的拆单单号为已打印过单号，请重新拆单取号打印！";
                            }
                        }
                        else
                        {
                            // A new record takes its shop, shop name and order code from the
                            // order.
                            number = new Model.Bill_LogisticsNoCounts();
                            number.ShopId = order.Shopid;
                            number.ShopName = order.SellShopName;
                            number.OrderCode = order.Ordercode;
                            if (!string.IsNullOrEmpty(rMailNo))
                            {
                                if (number.LogisticsNo.IndexOf(rMailNo) < 0)
                                {
                                    number.LogisticsNo = rMailNo + "," + order.Logisticsno;
                                }
                            }
                            else
                            {
                                // Without an original number the new record holds only the new
                                // number.
                                number.LogisticsNo = order.Logisticsno;
                            }
                            number.Modifytime = DateTime.Now;
                        }
                        this._service.InsertOrUpdateLogisticNoCount(number, sysId);
                        #endregion

                        #region 保存调用接口返回的加密数据表
                        Model.Bill_SplitEncryptedDatas data = new Model.Bill_SplitEncryptedDatas();
                        data.LogisticsNo = order.Logisticsno;
                        data.EncryptedData = encryptedData;
                        data.Signature = signature;
                        data.Ver = ver;
                        data.Modifytime = DateTime.Now;
                        this._service.InsertSplitEncryptedData(data);
                        #endregion

                        #region 拼接分享调用记录接口需要字段
                        // Usage record for the share service, built like the one in
                        // GetLogisticsID.
                        var uploadStr = @"{""ShareId"":""" + id.ToString() + @""",""SharePrintList"":[{""Code"":""" + EscapeJson(order.Logisticsno) + @""",""PrintTime"":""" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @""",""Province"":""" + EscapeJson(op.Province) + @""",""City"":""" + EscapeJson(op.City) + @""",""Area"":""" + EscapeJson(op.Area) + @""",""Street"":""" + EscapeJson(order.Town) + @""",""DetailAddress"":""" + EscapeJson(this.PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress)) + @"""}]}";

                        #endregion

                        #region 请求更改号码jitan对象后请求更改ShareId接口
                        if (!string.IsNullOrEmpty(GetResponse.UploadSharePrint(uploadStr)))
                        {
                            Model.Bill_tempDZMDShareUseLog tempDZMDShareUseLog = new Model.Bill_tempDZMDShareUseLog();
                            tempDZMDShareUseLog.shareInfo = uploadStr;
                            this._tempDZMDShareUseLogService.InsertOrUpdate(tempDZMDShareUseLog);
                        }
                        #endregion
                        #region 上传物流单号
                        // For sysId 26 or 50 the uploaded order code follows the request branch:
                        // the split order code for Tmall delivery, the order code for KY not
                        // split-new, and the split code otherwise.
                        if (sysId == 26 || sysId == 50)
                        {
                            string orderCode = string.Empty;
                            if (order.TmallDelivery == 1)
                            {
                                orderCode = order.SplitOrderCode;
                            }
                            else if (this.PrintCommonPresenter.CheckKY(order.Logisticscompany, true) && !order.IsSplitNew)
                            {
                                orderCode = order.Ordercode;
                            }
                            else
                            {
                                orderCode = order.SplitOrderCode;
                            }
                            // Codes containing "C" or "E" are not queued; for example the
                            // "T100E0008" codes made by GetNewDzmdCode are skipped.
                            if (!orderCode.Contains("C") && !orderCode.Contains("E"))
                            {
                                this.PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, this.PrintCommonPresenter.GetConvertStr(op.DeliveryAddress.Contact), op.SendPhone, delivery.province, delivery.city, delivery.district, delivery.streetaddress, this.PrintCommonPresenter.GetConvertStr(order.Receivername), op.ConsigneePhone, op.Province, op.City, op.Area, this.PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress), orderCode, order.Shopid, order.Postfee.ToString());
                            }
                        }
                        #endregion
                    }
                    Log.WriteLog("菜鸟分享拆单获取面单号接口正确,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                    Log.WriteLog("菜鸟分享拆单获取面单号接口正确,返回结果为：" + result.Body);
                }
                else
                {
                    // No modules means failure: ErrorMsg gets the sub-error and both request and
                    // error are logged.
                    order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单菜鸟分享拆单取号时出错：" + result.SubErrMsg;
                    Log.WriteLog("菜鸟分享拆单获取面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                    Log.WriteLog("菜鸟分享拆单获取面单号接口错误：" + result.SubErrMsg);
                }
            }
            else
            {
                order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单菜鸟分享拆单取号时出错：接口无返回";
                Log.WriteLog("菜鸟分享拆单获取面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                Log.WriteLog("菜鸟分享拆单获取面单号接口错误：接口无返回");
            }

            return order;
        }
        #endregion
        #region 获取isv订单内容
        /// <summary>
        /// 菜鸟新接口转换字符串，过滤掉部分特殊字符
        /// </summary>
        /// <param name="strContent">目标字符串</param>
        /// <returns></returns>
        public string GetKdnConvertStr(string strContent)
        {
            // Trims the text and removes #, &, +, <, >, /, % and double quotes. For example,
            // "A&B/1" gives "AB1".
            strContent = strContent.Trim();
            if (strContent.Contains("#"))
            {
                strContent = strContent.Replace("#", "");
            }
            if (strContent.Contains("&"))
            {
                strContent = strContent.Replace("&", "");
            }
            if (strContent.Contains("+"))
            {
                strContent = strContent.Replace("+", "");
            }
            if (strContent.Contains("<"))
            {
                strContent = strContent.Replace("<", "");
            }
            if (strContent.Contains(">"))
            {
                strContent = strContent.Replace(">", "");
            }
            if (strContent.Contains("/"))
            {
                strContent = strContent.Replace("/", "");
            }
            if (strContent.Contains("%"))
            {
                strContent = strContent.Replace("%", "");
            }
            if (strContent.Contains("\""))
            {
                strContent = strContent.Replace("\"", "");
            }
            return strContent;
        }


        /// <summary>
        /// Adds the platform's receiver id only when a receiver field is masked with '*'. OAID is
        /// preferred and CAID used only when no OAID fragment was made, and the order code goes in
        /// as tid. The fragment starts with a comma so it can be appended inside the recipient
        /// object, and is empty otherwise.
        /// </summary>
        public string GetOAIDJson(Model.Bill_orders order)
        {
            var oAIDJson = string.Empty;
            if (!string.IsNullOrEmpty(order.OAID))
            {
                if (order.Receivername.Contains("*") || order.Receivermobile.Contains("*") || order.Receiverphone.Contains("*") || order.Receiverstreetaddress.Contains("*"))
                {
                    oAIDJson = string.Format(",\"oaid\":\"{0}\",\"tid\":\"{1}\"", EscapeJson(order.OAID), EscapeJson(order.Ordercode));
                }
            }
            if(string.IsNullOrEmpty(oAIDJson) && !string.IsNullOrEmpty(order.CAID))
            {
                if (order.Receivername.Contains("*") || order.Receivermobile.Contains("*") || order.Receiverphone.Contains("*") || order.Receiverstreetaddress.Contains("*"))
                {
                    oAIDJson = string.Format(",\"caid\":\"{0}\",\"tid\":\"{1}\"", EscapeJson(order.CAID), EscapeJson(order.Ordercode));
                }
            }
            return oAIDJson;
        }

        /// <summary>
        /// Returns a comma-led town field for the recipient address, or empty when the order has no
        /// town.
        /// </summary>
        public string GetTownJson(Model.Bill_orders order)
        {
            var tOAIDJson = string.Empty;
            if (!string.IsNullOrEmpty(order.Town))
            {
                tOAIDJson = string.Format(",\"town\":\"{0}\"", EscapeJson(order.Town));
            }
            return tOAIDJson;
        }

        /// <summary>
        /// JsonConvert.ToString returns a quoted JSON string literal; removing the first and last
        /// characters leaves only the escaped content for the callers' own quotes. For example, a"b
        /// becomes "a\"b" and then a\"b, and null becomes empty.
        /// </summary>
        private static string EscapeJson(object value)
        {
            var quoted = JsonConvert.ToString(Convert.ToString(value) ?? string.Empty);
            return quoted.Substring(1, quoted.Length - 2);
        }
        #endregion
    }
}
