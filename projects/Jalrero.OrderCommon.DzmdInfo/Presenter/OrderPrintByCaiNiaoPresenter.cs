/*
 * Turns groups of orders into Cainiao electronic waybill prints on a worker thread. GetInfoDZMD
 * unpacks a positional argument array and builds one PrintEntity per order group. It hands the
 * whole list, keyed by a ManualResetEvent kept in the shared _waits list, to a background thread
 * running PrintedDzmd, then blocks until that event is set. PrintedDzmd first writes the carrier's
 * template settings into the user config store. It then walks the entries either grouped by a
 * printing shop id or one by one: groups without a usable waybill number are queued and sent in
 * batches, while groups that already have one are updated, and get a new number only when the
 * update reports an invalid waybill. GetBill copies the lead order's waybill and print fields onto
 * the other orders of a merged group, and GetSourceFrom maps a system id to a source-channel code.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Interface;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Top.Api.Response;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class OrderPrintByCaiNiaoPresenter : IOrderPrintByCaiNiaoPresenter, IPresenterBase
    {
        #region 打印电子面单

        /// <summary>
        /// 调用菜鸟组件进行打印
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private string GetInfoDZMD(params object[] parms)
        {
            // The arguments are read by position: 0 order groups keyed by string, 1 search list, 2
            // join flag, 3 branch account, 4 shop id, 5 distribution flag, 6 Cainiao-print flag, 7
            // system id, 8 sender address, 9 split flag, 10 print-flag dictionary. Positions 11
            // and 12 are optional. The `as` casts yield null when an argument has another type.
            Dictionary<string, IList<Bill_orders>> dicOrderList = parms[0] as Dictionary<string, IList<Bill_orders>>;
            List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain> searchList = parms[1] as List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain>;
            bool isJoin = DataConvert.ToBoolean(parms[2]);
            CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain domain = parms[3] as CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain;
            int shopId = DataConvert.ToInt(parms[4]);
            bool isFenxiao = DataConvert.ToBoolean(parms[5]);
            bool isCaiNiaoPrint = DataConvert.ToBoolean(parms[6]);
            int sysId =DataConvert.ToInt(parms[7]);
            string sendAddress = DataConvert.ToString(parms[8]);
            bool isSplit=DataConvert.ToBoolean(parms[9]);
            Dictionary<string, bool> isPrintDic = parms[10] as Dictionary<string, bool>;
            // These per-shop dictionaries stay empty unless a 12th or 13th argument is passed. The
            // shop-grouped path of PrintedDzmd indexes them by printing shop id, so callers that
            // enable that path must supply them.
            Dictionary<int, List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain>> dicSearchList = new Dictionary<int, List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain>>();
            Dictionary<int, CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain> dicBranchList = new Dictionary<int, CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain>();
            // _waits is replaced on each call, so WaitAllThreadListClose below waits only on the
            // handle created in this call.
            _waits = new List<EventWaitHandle>();
            if (parms.Length >= 12)
            {
                dicSearchList = parms[11] as Dictionary<int, List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain>>;
                if (parms.Length >= 13)
                {
                    dicBranchList = parms[12] as Dictionary<int, CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain>;
                }
            }
            IList<PrintEntity> lstPrintData = new List<PrintEntity>();
            PrintEntity printEntity = null;
            // The keys are copied into a list so that loop index i can pick the i-th key. The list
            // and the dictionary always have the same count, so the index stays in range.
            List<string> lstKeys = new List<string>(dicOrderList.Keys);
            for (int i = 0; i < dicOrderList.Keys.Count; i++)
            {
                // An empty key leaves the entity with an empty order list. PrintedDzmd skips such
                // entities because it checks `orders.Count > 0`.
                string key = string.Empty;
                if (lstKeys.Count > 0)
                {
                    key = lstKeys[i];
                }
                IList<Bill_orders> list = new List<Bill_orders>();
                if (!string.IsNullOrEmpty(key))
                {
                    list = dicOrderList[key];
                }
                // Every entity receives the same search list, branch account and dictionaries by
                // reference. Only OrderList differs per entity, and PrintedDzmd later mutates
                // these shared objects.
                printEntity = new PrintEntity();
                printEntity.SearchList = searchList;
                printEntity.Domain = domain;
                printEntity.IsFenxiao = isFenxiao;
                printEntity.IsJoin = isJoin;
                printEntity.IsCaiNiaoPrint = isCaiNiaoPrint;
                printEntity.ShopID = shopId;
                printEntity.OrderList = list;
                printEntity.SysId= sysId;
                printEntity.SendAddress = sendAddress;
                printEntity.IsSplit = isSplit;
                printEntity.isPrintDic = isPrintDic;
                printEntity.dicSearchList = dicSearchList;
                printEntity.dicBranchList = dicBranchList;
                lstPrintData.Add(printEntity);
            }
            if (lstPrintData.Count > 0)
            {
                // The dictionary holds a single entry, so one worker thread prints all entities in
                // order. Its event is the one this method waits on.
                Dictionary<EventWaitHandle, IList<PrintEntity>> dicThreadPrintEntity = new Dictionary<EventWaitHandle, IList<PrintEntity>>();
                ManualResetEvent finishEvent = new ManualResetEvent(false);
                _waits.Add(finishEvent);
                dicThreadPrintEntity.Add(finishEvent, lstPrintData);
                // The thread is marked as background so it cannot keep the process alive on its
                // own.
                Thread threadPrint = new Thread(new ParameterizedThreadStart(PrintedDzmd));
                threadPrint.IsBackground = true;
                threadPrint.Start(dicThreadPrintEntity);
            }

            // This blocks the caller until the worker sets finishEvent, which PrintedDzmd does on
            // both normal exit and exception. When there are no entities, nothing is started and
            // nothing is waited on.
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }
            // Always returns an empty string. Results are written into the order objects, the user
            // config store and _service instead.
            return "";

        }
        /// <summary>
        /// Reads the standard template URL stored per carrier code, ignoring shopId. For cpCode
        /// "SF" the key is "SFNewTemplateUrl", the same key PrintedDzmd writes in its
        /// standard-template branch; an empty string is returned when the key is unset.
        /// </summary>
        public string GetbzUrl(int shopId, string cpCode)
        {
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "TemplateUrl", cpCode + "NewTemplateUrl", "");

        }

        /// <summary>
        /// 参数说明：
        /// key=打印电子面单的线程信号量 value= 打印的实体类，包括订单信息等
        /// </summary>
        /// <param name="item"></param>
        public void PrintedDzmd(object item)
        {
            // Thread entry point. It reads the split flag and print-flag dictionary from the first
            // entity of each list and passes them, with the whole item, to the three-argument
            // overload.
            Dictionary<EventWaitHandle, IList<PrintEntity>> dicThreadPrintEntity = item as Dictionary<EventWaitHandle, IList<PrintEntity>>;
            // A wrong argument type is passed on with split off and no print flags.
            if (!(item is Dictionary<EventWaitHandle, IList<PrintEntity>>))
            {
                //接口参数错误
                PrintedDzmd(item, false, null);
            }
            // The overload receives the whole dictionary each time, so it runs once per entry.
            // With the single entry built by GetInfoDZMD that means exactly one run.
            foreach (KeyValuePair<EventWaitHandle, IList<PrintEntity>> dic in dicThreadPrintEntity)
            {
                IList<PrintEntity> lstPrintEntity = dic.Value;
                if (lstPrintEntity != null && lstPrintEntity.Count > 0)
                {
                    PrintedDzmd(item, lstPrintEntity[0].IsSplit, lstPrintEntity[0].isPrintDic);
                }
                else
                {
                    PrintedDzmd(item, false, null);
                }
            }

        }
        public void PrintedDzmd(object item, bool isSplit, Dictionary<string, bool> isPrintDic)
        {
            // In split mode the reset happens before any order is processed, so no state from an
            // earlier run carries over.
            if (isSplit)
            {
                reSetordercodeAndNumDic();
            }
            Dictionary<EventWaitHandle, IList<PrintEntity>> dicThreadPrintEntity = item as Dictionary<EventWaitHandle, IList<PrintEntity>>;
            ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
            // When this reads "true", orders are grouped by a configured printing shop; otherwise
            // each entity is printed under its own shop id. The Tmall check below can also switch
            // it to "true".
            string isSetDzmdShop = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsSetDzmdShop", "IsSetDzmdShopValue", "false");
            foreach (KeyValuePair<EventWaitHandle, IList<PrintEntity>> dic in dicThreadPrintEntity)
            {
                try
                {
                    // printOrders holds order groups waiting to be sent in one batch. Every send
                    // clears it, so no group is sent twice.
                    IList<IList<Bill_orders>> printOrders = new List<IList<Bill_orders>>();
                    IList<PrintEntity> printData = dic.Value;

                    Bill_orders order = null;
                    // i counts every entity visited and is compared to printData.Count to spot the
                    // last one. num counts only groups queued for a new waybill and drives the
                    // batch size.
                    int i = 0;
                    int num = 0;
                    string cpCode = string.Empty;
                    string strMyTemplate = string.Empty;
                    DateTime printTime = ToolServer.Taobao.TaobaoTime;
                    // Carrier and template are resolved from the first order of the first entity
                    // only, so every entity in this run is treated as using that carrier.
                    if (printData != null && printData.Count > 0 && printData[0].OrderList != null && printData[0].OrderList.Count > 0)
                    {
                        //启用客户装版设计后，判断是否存在
                        cpCode = LogisticsCompanyGetter.GetLogisticsCompany(printData[0].OrderList[0].Logisticscompanyid);
                        cpCode = this.PrintCommonPresenter.GetCPCode(cpCode);
                        // The customer-designed template path is taken only when UseCustomerZdy is
                        // exactly "true" and the carrier's brand code is not "SF". SF, or the
                        // setting being off, falls through to the ISV/standard branch.
                        if (ToolServer.ConfigData.GetUserConfig("AppConfig", "NewCaiNiaoPrintZdy", "UseCustomerZdy", "") == "true"&&
                            this.PrintCommonPresenter.GetCPCodeByBrandCode(cpCode) != "SF")
                        {
                            strMyTemplate = GetMyTemplate(printData[0].ShopID, cpCode, printData[0].OrderList[0].Logisticsprinttmpname);
                            if (!string.IsNullOrEmpty(strMyTemplate))
                            {
                                // The template value has the form "id_url". For "12_abc" the id
                                // "12" goes to MyTemplateId and "abc" to MyTemplateUrl, both under
                                // keys prefixed with cpCode. The value must contain '_' for
                                // uigo[1] to exist.
                                string[] uigo = strMyTemplate.Split('_');
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "MyTemplateUrl", cpCode + "NewMyTemplateUrl", uigo[1]);
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "MyTemplateId", cpCode + "NewMyTemplateId", uigo[0]);
                            }
                            // Reads back the id just stored. If GetMyTemplate returned nothing,
                            // this is whatever id an earlier run stored for this carrier.
                            string templateId = ToolServer.ConfigData.GetUserConfig("AppConfig", "MyTemplateId", cpCode + "NewMyTemplateId", "");
                            string strNewCustomerUrl = GetCustomerTemp(DataConvert.ToInt(templateId), printData[0].ShopID);
                            if (!string.IsNullOrEmpty(strNewCustomerUrl))
                            {
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "CustomerUrl", cpCode + "NewCustomerUrl", strNewCustomerUrl);
                            }
                        }
                        else
                        {
                            //查询自定义模板参数
                            string middleJCJMb = string.Empty;
                            string bigJCJMb = string.Empty;
                            string smallJcjDisc = string.Empty; //单据小图标
                            string middleJcjDisc = string.Empty;
                            string bigJcjDisc = string.Empty;
                            string middleJCJYLMb = string.Empty;
                            string middleJCJMbBrand = string.Empty;
                            string bigJCJMbBrand = string.Empty;
                            // GetIsvTemplate fills the eight ref strings. Each non-empty one is
                            // saved under the IsvUrl section below; empty ones leave earlier
                            // settings as they were.
                            string strIsvTemplateUrl = GetIsvTemplate(printData[0].ShopID, ref middleJCJMb, ref bigJCJMb, ref smallJcjDisc, ref middleJcjDisc, ref bigJcjDisc, ref middleJCJYLMb, ref middleJCJMbBrand, ref bigJCJMbBrand);
                            if (!string.IsNullOrEmpty(strIsvTemplateUrl))
                            {
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsvUrl", "NewIsvUrl", strIsvTemplateUrl);
                            }
                            if (!string.IsNullOrEmpty(middleJCJMb))
                            {
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsvUrl", "IsvMiddleFontUrl", middleJCJMb);
                            }
                            if (!string.IsNullOrEmpty(bigJCJMb))
                            {
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsvUrl", "IsvBigFontUrl", bigJCJMb);
                            }
                            if (!string.IsNullOrEmpty(smallJcjDisc))
                            {
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsvUrl", "smallDiscUrl", smallJcjDisc);
                            }
                            if (!string.IsNullOrEmpty(middleJcjDisc))
                            {
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsvUrl", "middleDiscUrl", middleJcjDisc);
                            }
                            if (!string.IsNullOrEmpty(bigJcjDisc))
                            {
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsvUrl", "bigDiscUrl", bigJcjDisc);
                            }
                            if (!string.IsNullOrEmpty(middleJCJYLMb))
                            {
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsvUrl", "IsvYlUrl", middleJCJYLMb);
                            }
                            if (!string.IsNullOrEmpty(middleJCJMbBrand))
                            {
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsvUrl", "IsvMiddleYLUrl", middleJCJMbBrand);
                            }
                            if (!string.IsNullOrEmpty(bigJCJMbBrand))
                            {
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsvUrl", "IsvBigYLUrl", bigJCJMbBrand);
                            }
                            // cpCode is replaced by its brand code here. The SF batch-size check
                            // below therefore compares against the brand code in this branch, but
                            // against the GetCPCode result in the custom branch.
                            cpCode = Jalrero.OrderCommon.DzmdInfo.Service.PrintCommonService.GetCPCodeByBrandCode(cpCode);
                            strMyTemplate = GetStdTemplate(printData[0].ShopID, cpCode, printData[0].OrderList[0].Logisticsprinttmpname);
                            if (!string.IsNullOrEmpty(strMyTemplate))
                            {
                                // Same "id_url" split as the custom branch. These are stored under
                                // the TemplateId/TemplateUrl keys that GetbzUrl reads.
                                string[] uigo = strMyTemplate.Split('_');
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "TemplateId", cpCode + "NewTemplateId", uigo[0]);
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "TemplateUrl", cpCode + "NewTemplateUrl", uigo[1]);
                            }
                        }
                        // A Tmall-delivery first order on Taobao forces shop grouping even when
                        // the config says "false".
                        if (printData[0].SysId == (int)RiseBaseSystemID.TAOBAO)
                        {
                            if (printData[0].OrderList[0].TmallDelivery == 1)
                            {
                                isSetDzmdShop = "true";
                            }

                        }
                    }
                    // Groups are sent in batches of 10, or singly when the carrier code is "SF".
                    int numJoinPrint = 10;//默认电子面单打印 组合打印10个
                    if (cpCode == "SF")
                    {
                        numJoinPrint = 1;
                    }
                    if (isSetDzmdShop == "true")
                    {
                        // Maps each printing shop id to its order groups, in the order the
                        // entities appear.
                        Dictionary<int, IList<IList<Bill_orders>>> dicAllOrders = new Dictionary<int, IList<IList<Bill_orders>>>();
                        IList<IList<Bill_orders>> lstTmpPrintOrders = new List<IList<Bill_orders>>();
                        foreach (PrintEntity eachPrintData in printData)
                        {
                            IList<Bill_orders> curPrintEntity = eachPrintData.OrderList;
                            if (curPrintEntity != null && curPrintEntity.Count > 0)
                            {
                                int prtId = 0;
                                // Tmall-delivery orders print under their own shop id. Other
                                // orders use the shop id configured under SetDzmdShop for their
                                // shop, e.g. shop 5 mapped to 9 makes allKey 9.
                                if (curPrintEntity[0].TmallDelivery == 1)
                                {
                                    prtId = curPrintEntity[0].Shopid;
                                }
                                else
                                {
                                    prtId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetDzmdShop", curPrintEntity[0].Shopid.ToString(), ""));
                                }
                                // The first group for a shop id creates its list; later groups for
                                // the same id are appended.
                                if (!dicAllOrders.ContainsKey(prtId))
                                {
                                    lstTmpPrintOrders = new List<IList<Bill_orders>>();
                                    lstTmpPrintOrders.Add(curPrintEntity);
                                    dicAllOrders.Add(prtId, lstTmpPrintOrders);
                                }
                                else
                                {
                                    dicAllOrders[prtId].Add(curPrintEntity);
                                }
                            }
                        }
                        foreach (int allKey in dicAllOrders.Keys)
                        {
                            // Every shop group reuses the first entity's settings (fenxiao flag,
                            // system id, sender address, dictionaries), and setting IsJoin below
                            // changes that shared entity.
                            PrintEntity printTmpEntity = printData[0];
                            foreach (IList<Bill_orders> curPrint in dicAllOrders[allKey])
                            {
                                // i keeps counting across all shop groups, so the last-orders
                                // check below fires only inside the final group. Leftovers of
                                // earlier groups are sent by the flush after each group's loop.
                                i++;
                                string strOrderCodes = string.Empty;
                                IList<Bill_orders> orders = curPrint;
                                if (orders.Count > 0)
                                {
                                    order = orders[0];
                                    // Package orders (IsPackage not 0) are skipped entirely unless
                                    // split mode is on.
                                    if (order.IsPackage == 0 || isSplit)
                                    {
                                        printTmpEntity.IsJoin = true;
                                        Bill_orders logisticsOrder = null;
                                        // dicBranchList must contain allKey, or the indexer
                                        // throws. When the entry is null, the address comes from
                                        // the first branch account in dicSearchList for the same
                                        // key.
                                        if (printTmpEntity.dicBranchList[allKey] != null)
                                        {
                                            var dicBranchList = printTmpEntity.dicBranchList[allKey];
                                            //物流公司维护地址
                                            IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> listAdr = dicBranchList.ShippAddressCols;
                                            if (listAdr.Count > 0)
                                            {
                                                if (!string.IsNullOrEmpty(printTmpEntity.SendAddress))
                                                {
                                                    // Picks the branch address that appears inside the
                                                    // sender address: province+city+district+detail must
                                                    // be a substring of SendAddress. The loop does not
                                                    // stop at a match, so the last matching address
                                                    // wins. With no match, or no sender address, the
                                                    // first address is used.
                                                    bool getGxsjAddress = true;
                                                    foreach (var adr in listAdr)
                                                    {
                                                        string strOldGxsjAdress = adr.Province + adr.City + adr.District + adr.Detail;
                                                        if (printTmpEntity.SendAddress.Contains(strOldGxsjAdress))
                                                        {
                                                            getGxsjAddress = false;
                                                            order.JoinProvince = adr.Province;
                                                            order.JoinCity = adr.City;
                                                            order.JoinArea = adr.District;
                                                            order.JoinDetailAddress = adr.Detail;
                                                        }
                                                    }
                                                    if (getGxsjAddress)
                                                    {
                                                        order.JoinProvince = listAdr[0].Province;
                                                        order.JoinCity = listAdr[0].City;
                                                        order.JoinArea = listAdr[0].District;
                                                        order.JoinDetailAddress = listAdr[0].Detail;
                                                    }
                                                }
                                                else
                                                {
                                                    order.JoinProvince = listAdr[0].Province;
                                                    order.JoinCity = listAdr[0].City;
                                                    order.JoinArea = listAdr[0].District;
                                                    order.JoinDetailAddress = listAdr[0].Detail;
                                                }
                                            }
                                        }
                                        else if (printTmpEntity.dicSearchList[allKey][0].BranchAccountCols.Count > 0)
                                        {
                                            var obj = printTmpEntity.dicSearchList[allKey][0].BranchAccountCols[0];
                                            IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> listAdr = obj.ShippAddressCols;
                                            if (listAdr.Count > 0)
                                            {

                                                order.JoinProvince = listAdr[0].Province;
                                                order.JoinCity = listAdr[0].City;
                                                order.JoinArea = listAdr[0].District;
                                                order.JoinDetailAddress = listAdr[0].Detail;
                                            }
                                        }
                                        order.IsCaiNiaoPrint = printTmpEntity.IsCaiNiaoPrint;
                                        logisticsOrder = null;
                                        // Builds a comma-separated code list, e.g. orders A, B, C
                                        // give "A,B,C". A single order gives just its own code.
                                        if (orders.Count > 1)
                                        {
                                            for (int k = 0; k < orders.Count; k++)
                                            {
                                                if (k == orders.Count - 1)
                                                {
                                                    strOrderCodes += orders[k].Ordercode;
                                                }
                                                else
                                                {
                                                    strOrderCodes = strOrderCodes + orders[k].Ordercode + ",";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            strOrderCodes = order.Ordercode;
                                        }
                                        order.OrderCodes = strOrderCodes;
                                        // A group is queued for a new waybill when the lead order
                                        // has no number or DealType is "0" or empty. Only these
                                        // groups advance num.
                                        if (string.IsNullOrEmpty(order.Logisticsno) || order.DealType == "0" || order.DealType == "")
                                        {
                                            num++;
                                            if (orders.Count > 1)
                                            {

                                                // Copies the lead order's current fields onto the
                                                // other orders so the group is sent with matching
                                                // data.
                                                for (int n = 1; n < orders.Count; n++)
                                                {
                                                    GetBill(orders[n], order, printTmpEntity.ShopID);
                                                }

                                            }
                                            printOrders.Add(orders);
                                        }
                                        else
                                        {
                                            string strError = string.Empty;

                                            // The lead order already has a number, so it is
                                            // updated. Only the two invalid-waybill error texts
                                            // lead to a fresh number; any other result, including
                                            // success, skips the group via continue.
                                            logisticsOrder = UpdateLogicticsID(order, allKey, strOrderCodes, printTmpEntity.IsFenxiao, ref strError, printTmpEntity.SysId);
                                            //订单编码无效或不存在 重新获取物流单号
                                            if (strError.Contains("waybillcode is invalid or not exist") || strError.Contains("商家请求的面单号无效或不存在"))
                                            {
                                                // Requests a number for this single group right
                                                // away, outside the batches, then copies the result
                                                // onto the lead order and every merged order.
                                                logisticsOrder = GetLogisticsID(order, printTmpEntity.IsJoin, allKey, strOrderCodes, printTmpEntity.IsFenxiao, printTmpEntity.SysId);
                                                GetBill(order, logisticsOrder, allKey);
                                                if (orders.Count > 1)
                                                {

                                                    for (int n = 1; n < orders.Count; n++)
                                                    {
                                                        GetBill(orders[n], logisticsOrder, allKey);
                                                    }

                                                }

                                                IList<Bill_orders> lstBillOrders = new List<Bill_orders>();
                                                foreach (Bill_orders bill in orders)
                                                {
                                                    //设置非菜鸟打印全部算作已打印
                                                    if (!order.IsCaiNiaoPrint)
                                                    {
                                                        bill.Islogisticsprinted = 1;
                                                    }
                                                    lstBillOrders.Add(bill);
                                                }

                                                // Saves the new numbers for the whole group and
                                                // records one waybill use against the Taobao Cainiao
                                                // interface.
                                                _service.UpdateOrderLogisticNo(printTmpEntity.SysId, lstBillOrders);
                                                this.PrintCommonPresenter.SaveWaybillCountRecord(logisticsOrder, printTmpEntity.SysId, "淘宝菜鸟接口", 1);
                                                // Both continue paths skip the batch check below, so
                                                // groups that already had a number never trigger a
                                                // send.
                                                continue;
                                            }
                                            else
                                            {
                                                continue;
                                            }
                                        }

                                        // Orders are sent in groups of numJoinPrint. num counts
                                        // only orders queued for a new number. With 23 such orders
                                        // and a group size of 10, the sends happen at the 10th and
                                        // 20th orders, and the last 3 go out when the group or the
                                        // run ends.
                                        if (num % numJoinPrint == 0)
                                        {
                                            // Split mode sends through GetLogisticsSplitID with
                                            // the print-flag dictionary; otherwise GetLogisticsID
                                            // is used. Both receive the printing shop id allKey.
                                            if (printOrders.Count > 0)//将订单集合传到菜鸟组件打印
                                            {                                    
                                                if (isSplit)
                                                {
                                                    GetLogisticsSplitID(printOrders, printTmpEntity.IsJoin, allKey, printTmpEntity.IsFenxiao, printTmpEntity.SysId, printTmpEntity.isPrintDic);
                                                }
                                                else 
                                                {
                                                    GetLogisticsID(printOrders, printTmpEntity.IsJoin, allKey, printTmpEntity.IsFenxiao, printTmpEntity.SysId);
                                                }

                                                // Cleared after sending so the next batch starts
                                                // empty.
                                                printOrders.Clear();
                                            }
                                        }
                                        //最后的几个订单打印
                                        else if (i == printData.Count && printOrders.Count > 0)
                                        {
                                            if (isSplit)
                                            {
                                                GetLogisticsSplitID(printOrders, printTmpEntity.IsJoin, allKey,printTmpEntity.IsFenxiao, printTmpEntity.SysId, isPrintDic);
                                            }
                                            else 
                                            {
                                                GetLogisticsID(printOrders, printTmpEntity.IsJoin, allKey, printTmpEntity.IsFenxiao, printTmpEntity.SysId);
                                            }
                                            printOrders.Clear();
                                        }
                                    }


                                }
                            }
                            // Orders still pending for this printing shop are sent under its id
                            // before the next group starts.
                            if (printOrders.Count > 0)
                            {
                                if (isSplit)
                                {
                                    GetLogisticsSplitID(printOrders, printTmpEntity.IsJoin, allKey, printTmpEntity.IsFenxiao, printTmpEntity.SysId, printTmpEntity.isPrintDic);
                                }
                                else
                                {
                                    GetLogisticsID(printOrders, printTmpEntity.IsJoin, allKey, printTmpEntity.IsFenxiao, printTmpEntity.SysId);
                                }
                                printOrders.Clear();
                            }
                        }
                    }
                    else
                    {
                        //逐条打印，循环生成物流单号并保存
                        PrintEntity pendingEntity = null;
                        // Without shop grouping, each entity uses its own branch account, search
                        // list and shop id.
                        foreach (PrintEntity printTmpEntity in printData)
                        {
                            i++;
                            string strOrderCodes = string.Empty;
                            IList<Bill_orders> orders = printTmpEntity.OrderList;
                            if (orders.Count > 0)
                            {
                                order = orders[0];
                                if (order.IsPackage == 0 || isSplit)
                                {
                                    printTmpEntity.IsJoin = true;
                                    Bill_orders logisticsOrder = null;
                                    // The entity's branch account is preferred. Without it, the
                                    // first branch account of the first search result supplies the
                                    // address, and SearchList must then hold at least one entry.
                                    if (printTmpEntity.Domain != null)
                                    {
                                        CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain domain = printTmpEntity.Domain;
                                        //物流公司维护地址
                                        IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> listAdr = domain.ShippAddressCols;
                                        if (listAdr.Count > 0)
                                        {
                                            // Same sender-address match as the grouped path: the
                                            // last branch address contained in SendAddress wins,
                                            // otherwise the first address is used.
                                            if (!string.IsNullOrEmpty(printTmpEntity.SendAddress))
                                            {
                                                bool getGxsjAddress = true;
                                                foreach (var adr in listAdr)
                                                {
                                                    string strOldGxsjAdress = adr.Province + adr.City + adr.District + adr.Detail;
                                                    if (printTmpEntity.SendAddress.Contains(strOldGxsjAdress))
                                                    {
                                                        getGxsjAddress = false;
                                                        order.JoinProvince = adr.Province;
                                                        order.JoinCity = adr.City;
                                                        order.JoinArea = adr.District;
                                                        order.JoinDetailAddress = adr.Detail;
                                                    }
                                                }
                                                if (getGxsjAddress)
                                                {
                                                    order.JoinProvince = listAdr[0].Province;
                                                    order.JoinCity = listAdr[0].City;
                                                    order.JoinArea = listAdr[0].District;
                                                    order.JoinDetailAddress = listAdr[0].Detail;
                                                }
                                            }
                                            else
                                            {
                                                order.JoinProvince = listAdr[0].Province;
                                                order.JoinCity = listAdr[0].City;
                                                order.JoinArea = listAdr[0].District;
                                                order.JoinDetailAddress = listAdr[0].Detail;
                                            }
                                        }
                                    }
                                    else if (printTmpEntity.SearchList[0].BranchAccountCols.Count > 0)
                                    {
                                        var obj = printTmpEntity.SearchList[0].BranchAccountCols[0];
                                        IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> listAdr = obj.ShippAddressCols;
                                        if (listAdr.Count > 0)
                                        {

                                            order.JoinProvince = listAdr[0].Province;
                                            order.JoinCity = listAdr[0].City;
                                            order.JoinArea = listAdr[0].District;
                                            order.JoinDetailAddress = listAdr[0].Detail;
                                        }
                                    }
                                    order.IsCaiNiaoPrint = printTmpEntity.IsCaiNiaoPrint;
                                    logisticsOrder = null;
                                    // Joins the group's order codes with commas, as in the grouped
                                    // path.
                                    if (orders.Count > 1)
                                    {
                                        for (int k = 0; k < orders.Count; k++)
                                        {
                                            if (k == orders.Count - 1)
                                            {
                                                strOrderCodes += orders[k].Ordercode;
                                            }
                                            else
                                            {
                                                strOrderCodes = strOrderCodes + orders[k].Ordercode + ",";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        strOrderCodes = order.Ordercode;
                                    }
                                    order.OrderCodes = strOrderCodes;

                                    // Groups without a usable number are queued; num counts them
                                    // toward the batch size.
                                    if (string.IsNullOrEmpty(order.Logisticsno) || order.DealType == "0" || order.DealType == "")
                                    {
                                        num++;
                                        if (orders.Count > 1)
                                        {

                                            for (int n = 1; n < orders.Count; n++)
                                            {
                                                GetBill(orders[n], order, printTmpEntity.ShopID);
                                            }

                                        }
                                        printOrders.Add(orders);
                                        // Remembers the entity of the latest queued group, so the
                                        // final flush uses its shop and flags. It is set whenever
                                        // printOrders grows, so it is not null when that flush
                                        // runs.
                                        pendingEntity = printTmpEntity;
                                    }
                                    else
                                    {
                                        string strError = string.Empty;
                                        // Same update-then-retry rule as the grouped path, but
                                        // under the entity's own shop id and without recording a
                                        // waybill count.
                                        logisticsOrder = UpdateLogicticsID(order, printTmpEntity.ShopID, strOrderCodes, printTmpEntity.IsFenxiao, ref strError, printTmpEntity.SysId);
                                        //订单编码无效或不存在 重新获取物流单号
                                        if (strError.Contains("waybillcode is invalid or not exist") || strError.Contains("商家请求的面单号无效或不存在"))
                                        {
                                            logisticsOrder = GetLogisticsID(order, printTmpEntity.IsJoin, printTmpEntity.ShopID, strOrderCodes, printTmpEntity.IsFenxiao, printTmpEntity.SysId);
                                            GetBill(order, logisticsOrder, printTmpEntity.ShopID);
                                            if (orders.Count > 1)
                                            {

                                                for (int n = 1; n < orders.Count; n++)
                                                {
                                                    GetBill(orders[n], logisticsOrder, printTmpEntity.ShopID);
                                                }

                                            }

                                            IList<Bill_orders> lstBillOrders = new List<Bill_orders>();
                                            foreach (Bill_orders bill in orders)
                                            {
                                                //设置非菜鸟打印全部算作已打印
                                                if (!order.IsCaiNiaoPrint)
                                                {
                                                    bill.Islogisticsprinted = 1;
                                                }
                                                lstBillOrders.Add(bill);
                                            }
                                            _service.UpdateOrderLogisticNo(printTmpEntity.SysId, lstBillOrders);
                                            continue;
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }

                                    // Sends a full batch once num reaches a multiple of the batch
                                    // size, e.g. at the 10th and 20th queued groups.
                                    if (num % numJoinPrint == 0)
                                    {

                                        if (printOrders.Count > 0)//将订单集合传到菜鸟组件打印
                                        {
                                            if (isSplit)
                                            {
                                                GetLogisticsSplitID(printOrders, printTmpEntity.IsJoin, printTmpEntity.ShopID ,printTmpEntity.IsFenxiao, printTmpEntity.SysId, printTmpEntity.isPrintDic);
                                            }
                                            else 
                                            {
                                                GetLogisticsID(printOrders, printTmpEntity.IsJoin, printTmpEntity.ShopID, printTmpEntity.IsFenxiao, printTmpEntity.SysId);
                                            }


                                            printOrders.Clear();
                                        }

                                    }
                                    //最后的几个订单打印
                                    else if (i == printData.Count && printOrders.Count > 0)
                                    {
                                        if (isSplit) 
                                        {
                                            GetLogisticsSplitID(printOrders, printTmpEntity.IsJoin, printTmpEntity.ShopID,printTmpEntity.IsFenxiao, printTmpEntity.SysId, isPrintDic);
                                        }
                                        else
                                        {
                                            GetLogisticsID(printOrders, printTmpEntity.IsJoin, printTmpEntity.ShopID, printTmpEntity.IsFenxiao, printTmpEntity.SysId);
                                        }
                                        printOrders.Clear();
                                    }

                                }

                            }
                        }
                        // Sends anything still queued, such as groups queued before the last
                        // entity when that entity was skipped or already had a number.
                        if (printOrders.Count > 0)
                        {
                            if (isSplit)
                            {
                                GetLogisticsSplitID(printOrders, pendingEntity.IsJoin, pendingEntity.ShopID, pendingEntity.IsFenxiao, pendingEntity.SysId, isPrintDic);
                            }
                            else
                            {
                                GetLogisticsID(printOrders, pendingEntity.IsJoin, pendingEntity.ShopID, pendingEntity.IsFenxiao, pendingEntity.SysId);
                            }
                            printOrders.Clear();
                        }
                    }
                    // Setting the handle releases GetInfoDZMD from its wait; the worker thread is
                    // then aborted.
                    dic.Key.Set();
                    Thread.CurrentThread.Abort();
                }
                catch
                {
                    // Any exception in the print run still sets the handle, so the waiting caller
                    // is released instead of blocking.
                    dic.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 当前订单合并重新获取物流单号
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="order"></param>
        /// <param name="shopID"></param>
        public void GetBill(Bill_orders bill, Bill_orders order, int shopID)
        {
            // Copies waybill, routing and print settings from order onto bill. ItemPrice and
            // ItemNums come from bill's own Payment and Nums, MonthAccount and CardNumber from the
            // ShipTemplate config, and PrintedShopId from shopID. BuyerShopName is taken from
            // order's Buyernick.
            bill.Logisticsno = order.Logisticsno;
            bill.ShortAddress = order.ShortAddress;
            bill.ReCityCode = order.ReCityCode;
            bill.SellShopName = order.SellShopName;
            bill.HTKYDestAddress = order.HTKYDestAddress;
            bill.STODesteAddress = order.STODesteAddress;
            bill.BuyerShopName = order.Buyernick;
            bill.ItemPrice = bill.Payment;
            bill.ItemNums = bill.Nums;
            bill.MonthAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
            bill.CardNumber = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
            bill.PackageCenterCode = order.PackageCenterCode;
            bill.PackageCenterName = order.PackageCenterName;
            bill.PrintedShopId = shopID;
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
        /// Maps a system id to a source-channel code. Taobao is the only system split in two, by
        /// isTmall; any id not listed gives "OTHERS".
        /// </summary>
        private string GetSourceFrom(int sysId, int isTmall)
        {
            string strSourceFrom = string.Empty;
            if (sysId == (int)RiseBaseSystemID.TAOBAO)
            {
                // isTmall must be exactly 1 for "TM"; any other value, e.g. 0, gives "TB".
                if (isTmall == 1)
                {
                    strSourceFrom = "TM";
                }
                else 
                {
                    strSourceFrom = "TB";
                }
                
            }
            else if (sysId == (int)RiseBaseSystemID.PP)
            {
                strSourceFrom = "PIN_DUO_DUO";
            }
            else if (sysId == (int)RiseBaseSystemID.BB)
            {
                strSourceFrom = "BEI_BEI";
            }
            else if (sysId == (int)RiseBaseSystemID.CCJ)
            {
                strSourceFrom = "CHU_CHU_JIE";
            }
            else if (sysId == (int)RiseBaseSystemID.JD)
            {
                strSourceFrom = "JD";
            }
            else if (sysId == (int)RiseBaseSystemID.DD)
            {
                strSourceFrom = "DD";
            }
            else if (sysId == (int)RiseBaseSystemID.AMAZON)
            {
                strSourceFrom = "AMAZON";
            }
            else if (sysId == (int)RiseBaseSystemID.SN)
            {
                strSourceFrom = "SN";
            }
            else if (sysId == (int)RiseBaseSystemID.WPH)
            {
                strSourceFrom = "WPH";
            }
            else if (sysId == (int)RiseBaseSystemID.PELBETEC)
            {
                strSourceFrom = "PELBETEC";
            }
            else if (sysId == (int)RiseBaseSystemID.YHD)
            {
                strSourceFrom = "YHD";
            }

            else if (sysId == (int)RiseBaseSystemID.IXVONEX)
            {
                // This system id maps to the numeric code "1688" rather than a name.
                strSourceFrom = "1688";
            }
            else if (sysId == (int)RiseBaseSystemID.FL)
            {
                strSourceFrom = "FAN_LI";
            }
            else if (sysId == (int)RiseBaseSystemID.JP)
            {
                strSourceFrom = "JUAN_PI";
            }
            else if (sysId == (int)RiseBaseSystemID.MDSC)
            {
                strSourceFrom = "MENG_DIAN";
            }
            else if (sysId == (int)RiseBaseSystemID.MLS)
            {
                strSourceFrom = "MEI_LI_SHUO";
            }
            else if (sysId == (int)RiseBaseSystemID.WD)
            {
                strSourceFrom = "WEI_DIAN";
            }
            else if (sysId == (int)RiseBaseSystemID.YZSC)
            {
                strSourceFrom = "YOU_ZAN";
            }
            else if (sysId == (int)RiseBaseSystemID.Z800)
            {
                strSourceFrom = "ZHE_800";
            }
            else 
            {
                // Fallback for every system id without its own branch.
                strSourceFrom = "OTHERS";
            }
            return strSourceFrom;
        }
        #endregion
    }
}
