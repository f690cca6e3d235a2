/*
 * Decides, for a logistics company id, whether a set of shops has a usable Cainiao waybill service
 * and which service branch to print with. GetAddress resolves each shop's configured send-goods
 * address. The check methods query the subscription list through GetDzmdApiInfo.IsBuyService,
 * match branch ship addresses against that address, and otherwise fall back to the first usable
 * branch. CheckCaiNiaoState uses user config settings to choose which shop list to check, while
 * CheckTmallDeliveryCaiNiaoState always checks every given shop. Results, including per-shop
 * branch, count and search-list dictionaries, come back in a CaiNiaoEntity, and the other
 * presenters are fetched lazily through ObjectGetter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using WaybillApplySubscriptionInfoDomain = Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain;
using WaybillBranchAccountDomain = Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain;
using AddressDtoDomain = Top.Api.Response.CainiaoWaybillIiSearchResponse.AddressDtoDomain;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using DevExpress.XtraEditors;
using Jalrero.Product;
using Renrafen.Logging;
using Renrafen.Logging.ExceptionLogging;
using Jalrero.Product.Common;
using Jalrero.Product.Common.Entity;
using Jalrero.Member.Common;
using Jalrero.Member.Common.Entity;
using Jalrero.Supplier.IService;
using Jalrero.Orders.Common.Entity;
using Jalrero.Orders.IService;
using Jalrero.Logistics.IService;

using Jalrero.OrderCommon.DzmdInfo.Interface;

using Jalrero.OrderCommon.Common;


using Jalrero.Orders.Common.Interface;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class OrderPrintByCaiNiaoPresenter
    {
        List<EventWaitHandle> _waits;

        /// <summary>
        /// Set by the constructor, unlike the two presenter fields below, which stay null until
        /// their properties are first read.
        /// </summary>
        IOrderPrintByCaiNiaoService _service;
        ISplitRecordService _splitRecordService;
        IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        IPrintCommonPresenter _printCommonPresenter;

        /// <summary>
        /// 同订单号不同商品的数量Dictionary
        /// </summary>
        Dictionary<string, int> ordercodeAndNumDic = new Dictionary<string, int>();

        /// <summary>
        /// Only the two services are injected here; the ship-template and print-common presenters
        /// are resolved on first use through the properties below.
        /// </summary>
        public OrderPrintByCaiNiaoPresenter(IOrderPrintByCaiNiaoService orderPrintByCaiNiaoService, ISplitRecordService splitRecordService)
        {
            _service = orderPrintByCaiNiaoService;
            _splitRecordService = splitRecordService;
        }

        /// <summary>
        /// Resolved through ObjectGetter.GetPresenter on the first read and cached in
        /// _dzmdShipTemplatePresenter, so every later read returns that same instance.
        /// </summary>
        public IDzmdShipTemplatePresenter dzmdShipTemplatePresenter
        {
            get
            {
                if (_dzmdShipTemplatePresenter == null)
                {
                    _dzmdShipTemplatePresenter = ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>();
                }
                return _dzmdShipTemplatePresenter;
            }
        }

        /// <summary>
        /// Same lazy pattern: the first read resolves the presenter and caches it in
        /// _printCommonPresenter.
        /// </summary>
        public IPrintCommonPresenter PrintCommonPresenter
        {
            get
            {
                if (_printCommonPresenter == null)
                {
                    _printCommonPresenter = ObjectGetter.GetPresenter<IPrintCommonPresenter>();
                }
                return _printCommonPresenter;
            }
        }

        /// <summary>
        /// 获取发货地址
        /// </summary>
        /// <param name="shopid"></param>
        /// <returns></returns>
        public string GetAddress(int shopid)
        {
            // The per-shop key (the shop id prefixed to SaveSendGoodsAddress) is read first; the
            // shared key is consulted only when that value is empty.
            string sendAdress = string.Empty;
            //获取店铺设置的发货地址
            sendAdress = ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", shopid + "SaveSendGoodsAddress", "");
            if (string.IsNullOrEmpty(sendAdress))
            {
                // The shared key holds one shop id and one address joined by '_', so only the shop
                // it names can inherit that address.
                string currSaveSendAddress = ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", "SaveSendGoodsAddress", "");
                int shopId = 0;
                if (!string.IsNullOrEmpty(currSaveSendAddress))
                {
                    // Example: shared value "12_X" with shopid 12 splits into "12" and "X". The
                    // ids match, so "X" is returned and also written under
                    // "12SaveSendGoodsAddress", and the next call for shop 12 finds it directly.
                    // For shopid 13 the ids differ, nothing is written and the empty string is
                    // returned.
                    string[] sendAddress = currSaveSendAddress.Split('_');
                    if (sendAddress.Length > 0)
                    {
                        shopId = DataConvert.ToInt(sendAddress[0]); //店铺id
                        if (shopId == Convert.ToInt32(shopid))
                        {
                            sendAdress = sendAddress[1];
                            //读取之后 保存到当前店铺  ，
                            ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress", shopid + "SaveSendGoodsAddress", sendAdress);
                        }
                    }
                }
            }

            // Empty when neither key yields an address. In the check methods an empty address
            // skips address matching, and the fallback loop then chooses a branch.
            return sendAdress;
        }

        /// <summary>
        /// 筛选出有使用服务权的店铺
        /// </summary>
        /// <param name="shopList"></param>
        /// <returns></returns>
        public CaiNiaoEntity GetCheckData(IList<Sys_shop> shopList, int billLogisticscompanyid, bool isCheckNum)
        {
            // Walks the shops in order. For each shop it fetches the subscription list for
            // billLogisticscompanyid and examines only its first entry. CpType 1 or 4 branches are
            // taken without a quantity check; other types need a branch whose Quantity is above
            // zero. With isCheckNum every shop is visited and all of them must qualify; without it
            // the first qualifying shop ends the walk.
            int shopIdInt = 0; //店铺ID
            bool isOpen = false; //是否开启使用服务权
            bool isFenxiaoshop = false;
            bool isRecommand = false; //是否有推荐审核权限
            bool isShippAddress = false; //是否有发货地址权限
            bool isFenxiao = false;
            string sendAddress = string.Empty; //地址
            // Holds the list for the shop being processed. After the loop it is the list of the
            // last shop visited, and that list is returned as SearchList.
            List<WaybillApplySubscriptionInfoDomain> SearchList = null; //支持列表         
            // Not reset between shops, so a shop that selects no branch leaves the previous shop's
            // branch in place.
            WaybillBranchAccountDomain branch = null;//网点
            // The three dictionaries are keyed by the resolved shop id and are filled only when
            // isCheckNum is true; with false they are returned empty. Each Add is guarded by
            // ContainsKey, so the first value stored for an id is kept, and a later duplicate id
            // neither throws nor overwrites it.
            Dictionary<int, List<WaybillApplySubscriptionInfoDomain>> dicSearchList = new Dictionary<int, List<WaybillApplySubscriptionInfoDomain>>();
            Dictionary<int, WaybillBranchAccountDomain> dicBranchList = new Dictionary<int, WaybillBranchAccountDomain>();
            // Count per shop: the fixed value 100000 for CpType 1 or 4, or the chosen branch's
            // Quantity for other types.
            Dictionary<int, int> dicCount = new Dictionary<int, int>();

            /*加上地址 判断*/
            int dzmdOpenedCount = 0;
            // Resolved id used as the dictionary key. It is assigned only on the isCheckNum path,
            // so with false it stays 0.
            int shopid = 0;
            foreach (Sys_shop shopEntity in shopList)
            {
                // Reset for each shop so that a match from an earlier shop cannot mark this one as
                // having a branch.
                isShippAddress = false;
                isFenxiao = false;
                // isCheckNum decides three things: where the queried id comes from, whether
                // results go into the dictionaries, and whether every shop must qualify.
                if (isCheckNum)
                {
                    // With isCheckNum the shop's own id is not queried directly. It is mapped
                    // through the SetDzmdShop user config, keyed by the shop's Id, and two shops
                    // mapped to the same id share one dictionary entry.
                    shopid = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "SetDzmdShop", shopEntity.Id.ToString()));
                    SearchList = GetDzmdApiInfo.IsBuyService(billLogisticscompanyid, shopid);
                    if (!dicSearchList.ContainsKey(shopid))
                    {
                        dicSearchList.Add(shopid, SearchList);
                    }
                    // The address is read for the mapped id, so GetAddress may copy the shared
                    // address under that id as a side effect.
                    sendAddress = GetAddress(shopid);
                }
                else
                {
                    // Without isCheckNum the shop's own Id is queried and nothing is added to
                    // dicSearchList.
                    SearchList = GetDzmdApiInfo.IsBuyService(billLogisticscompanyid, shopEntity.Id);
                    sendAddress = GetAddress(shopEntity.Id);
                }


                // Branch selection runs only when the first subscription entry has a branch
                // collection. A CpType 1 or 4 entry without one still counts as opened below, but
                // selects no branch.
                if (SearchList != null && SearchList.Count > 0 && SearchList[0].BranchAccountCols != null)
                {
                    // CpType 1 and 4 branches are matched on address alone and recorded with the
                    // fixed count 100000 rather than a branch quantity.
                    if (SearchList[0].CpType == 1
                        || SearchList[0].CpType == 4)
                    {
                        //判断网点地址是否与店铺发货地址相同
                        foreach (WaybillBranchAccountDomain branchInfo in SearchList[0].BranchAccountCols)
                        {
                            // An empty send address skips matching for this branch, and the
                            // fallback loop further down chooses one instead.
                            if (!string.IsNullOrEmpty(sendAddress))
                            {
                                IList<AddressDtoDomain> shippAddress = branchInfo.ShippAddressCols;
                                // ShippAddressCols is read for Count directly, so every branch
                                // here is expected to carry a list; an empty list matches nothing.
                                if (shippAddress.Count > 0)
                                {
                                    foreach (AddressDtoDomain address in shippAddress)
                                    {
                                        // The branch address is built as Province + City +
                                        // District + Detail with no separators. The stored send
                                        // address must use the same joined form to match exactly.
                                        string fullAddress = address.Province + address.City + address.District + address.Detail;
                                        if (sendAddress == fullAddress)
                                        {
                                            isShippAddress = true;
                                            branch = branchInfo;
                                            if (isCheckNum)
                                            {
                                                if (!dicBranchList.ContainsKey(shopid))
                                                {
                                                    dicBranchList.Add(shopid, branch);
                                                }
                                                if (!dicCount.ContainsKey(shopid))
                                                {
                                                    dicCount.Add(shopid, 100000);
                                                }
                                            }
                                            // isFenxiao records that this shop selected a branch.
                                            // It later decides whether a CpType 2 shop counts as
                                            // opened.
                                            isFenxiao = true;
                                            // The break leaves only the address loop. The branch
                                            // loop continues, so a later branch with another exact
                                            // match overwrites branch, while the dictionaries keep
                                            // the first one.
                                            break;
                                        }
                                    }

                                    // The containment pass runs only when no exact match has been
                                    // found in any branch of this shop so far. Example: a send
                                    // address "ABC-x" contains the branch address "ABC", so it is
                                    // selected here after failing the equality test.
                                    if (!isShippAddress)
                                    {
                                        //不相同判断服务地址是否包含了发货地址
                                        foreach (AddressDtoDomain address in shippAddress)
                                        {
                                            string fullAddress = address.Province + address.City + address.District + address.Detail;
                                            if (sendAddress.Contains(fullAddress))
                                            {
                                                isShippAddress = true;
                                                branch = branchInfo;
                                                if (isCheckNum)
                                                {
                                                    if (!dicBranchList.ContainsKey(shopid))
                                                    {
                                                        dicBranchList.Add(shopid, branch);
                                                    }
                                                    if (!dicCount.ContainsKey(shopid))
                                                    {
                                                        dicCount.Add(shopid, 100000);
                                                    }
                                                }
                                                isFenxiao = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                isShippAddress = false;
                            }
                        }

                    }
                    else
                    {
                        //判断网点地址是否与店铺发货地址相同
                        foreach (WaybillBranchAccountDomain branchInfo in SearchList[0].BranchAccountCols)
                        {
                            if (!string.IsNullOrEmpty(sendAddress))
                            {
                                IList<AddressDtoDomain> shippAddress = branchInfo.ShippAddressCols;
                                if (shippAddress.Count > 0)
                                {
                                    foreach (AddressDtoDomain address in shippAddress)
                                    {
                                        string fullAddress = address.Province + address.City + address.District + address.Detail;
                                        if (sendAddress == fullAddress)
                                        {
                                            isShippAddress = true;
                                            // For other CpTypes, a matching address counts even
                                            // when the branch has no quantity. isShippAddress
                                            // becomes true, so neither the containment pass nor
                                            // the fallback loop runs. Unless a later branch
                                            // matches exactly and has quantity, the shop ends with
                                            // isFenxiao false.
                                            if (branchInfo.Quantity <= 0)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                branch = branchInfo;
                                                if (isCheckNum)
                                                {
                                                    if (!dicBranchList.ContainsKey(shopid))
                                                    {
                                                        dicBranchList.Add(shopid, branch);
                                                    }
                                                    if (!dicCount.ContainsKey(shopid))
                                                    {
                                                        // Here dicCount stores the branch's own Quantity.
                                                        // Example: a matched branch with Quantity 250 stores
                                                        // 250 for the shop id, whereas a CpType 1 branch
                                                        // would store 100000.
                                                        dicCount.Add(shopid, DataConvert.ToInt(branch.Quantity));
                                                    }
                                                }
                                                isFenxiao = true;
                                                break;
                                            }
                                        }
                                    }

                                    if (!isShippAddress)
                                    {
                                        //不相同判断服务地址是否包含了发货地址
                                        foreach (AddressDtoDomain address in shippAddress)
                                        {
                                            string fullAddress = address.Province + address.City + address.District + address.Detail;
                                            // Same containment rule as above, but a zero or
                                            // negative Quantity ends the search in this branch
                                            // without selecting it.
                                            if (sendAddress.Contains(fullAddress))
                                            {
                                                isShippAddress = true;
                                                if (branchInfo.Quantity <= 0)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    branch = branchInfo;
                                                    if (isCheckNum)
                                                    {
                                                        if (!dicBranchList.ContainsKey(shopid))
                                                        {
                                                            dicBranchList.Add(shopid, branch);
                                                        }
                                                        if (!dicCount.ContainsKey(shopid))
                                                        {
                                                            dicCount.Add(shopid, DataConvert.ToInt(branch.Quantity));
                                                        }
                                                    }
                                                    isFenxiao = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                isShippAddress = false;
                            }

                        }
                    }



                    // Fallback used when no address matched or the send address is empty. The
                    // CpType test reads the subscription entry, not the branch, so it gives the
                    // same answer on every iteration.
                    if (!isShippAddress)
                    {
                        //如果没有匹配到地址，跳过购买过的
                        foreach (WaybillBranchAccountDomain branchInfo in SearchList[0].BranchAccountCols)
                        {
                            //如果是普通电子面单，不需要判断地址
                            if (SearchList[0].CpType == 1
                                || SearchList[0].CpType == 4)
                            {
                                branch = branchInfo;
                                if (isCheckNum)
                                {
                                    if (!dicBranchList.ContainsKey(shopid))
                                    {
                                        dicBranchList.Add(shopid, branch);
                                    }
                                    if (!dicCount.ContainsKey(shopid))
                                    {
                                        dicCount.Add(shopid, 100000);
                                    }
                                }
                                isFenxiao = true;
                                // For CpType 1 or 4 the first branch in the collection wins,
                                // whatever its address.
                                break;
                            }
                            else
                            {
                                // For other types the first branch with positive Quantity wins. If
                                // there is none, nothing is selected, isFenxiao stays false and
                                // the shop does not count as opened.
                                if (branchInfo.Quantity > 0)
                                {
                                    branch = branchInfo;
                                    if (isCheckNum)
                                    {
                                        if (!dicBranchList.ContainsKey(shopid))
                                        {
                                            dicBranchList.Add(shopid, branch);
                                        }
                                        if (!dicCount.ContainsKey(shopid))
                                        {
                                            dicCount.Add(shopid, DataConvert.ToInt(branch.Quantity));
                                        }
                                    }
                                    isFenxiao = true;
                                    break;
                                }


                            }
                        }
                    }
                }

                if (SearchList != null && SearchList.Count > 0)
                {
                    // && binds tighter than ||, so the shop counts as opened when it is CpType 2
                    // with a selected branch, or when it is CpType 1 or 4 regardless of branch
                    // selection.
                    if (SearchList.Count > 0 && SearchList[0].CpType == 2 && isFenxiao != false || (SearchList.Count > 0 && SearchList[0].CpType == 1) || (SearchList.Count > 0 && SearchList[0].CpType == 4))
                    {
                        // Example with isCheckNum and three shops: if two qualify, dzmdOpenedCount
                        // ends at 2, which differs from shopList.Count of 3, so isOpen is reset to
                        // false after the loop.
                        dzmdOpenedCount++;
                        isOpen = true;
                        Sys_shop shopEntity2 = new Sys_shop();
                        if (isCheckNum)
                        {
                            shopIdInt = shopid;
                            // The shop record is fetched by id so that its Sysid can set
                            // IsFenxiao: false for a Taobao shop, true for any other system. With
                            // isCheckNum this is the mapped shop, not the one being iterated.
                            shopEntity2 = ShopData.GetShopById(shopid);
                        }
                        else
                        {
                            shopIdInt = shopEntity.Id;
                            shopEntity2 = ShopData.GetShopById(shopIdInt);
                        }
                        if (shopEntity2.Sysid == (int)EnumSysType.Taobao)
                        {
                            isFenxiaoshop = false;
                        }
                        else
                        {
                            isFenxiaoshop = true;
                        }

                        // With isCheckNum every shop must be examined, so the loop continues.
                        // Otherwise the first opened shop is the answer, and stopping here leaves
                        // SearchList, sendAddress and branch as that shop's values.
                        if (isCheckNum)
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        // A CpType 2 shop with no usable branch sets isRecommand. The flag is
                        // never cleared, so one such shop anywhere in the walk sets it.
                        if (SearchList.Count > 0 && SearchList[0].CpType == 2)
                        {
                            isRecommand = true;
                        }
                    }
                }
            }
            // All-or-nothing rule for isCheckNum: isOpen survives only if every shop in shopList
            // counted as opened.
            if (isCheckNum)
            {
                if (dzmdOpenedCount != shopList.Count)
                {
                    isOpen = false;
                }
            }
            // shopID and IsFenxiao describe the last opened shop, SearchList and SendAddress the
            // last shop visited, and Branch the last branch selected. The dictionaries carry the
            // per-shop results of the isCheckNum path.
            return new CaiNiaoEntity()
            {
                shopID = shopIdInt,
                Branch = branch,
                IsFenxiao = isFenxiaoshop,
                IsOpen = isOpen,
                IsRecommand = isRecommand,
                SearchList = SearchList,
                SendAddress = sendAddress,
                dicSearchList = dicSearchList,
                dicBranchList = dicBranchList,
                dicCount = dicCount
            };
        }

        /// <summary>
        /// 检查菜鸟服务状态
        /// 淘宝、天猫、淘宝代销采购单使用
        /// </summary>
        /// <returns></returns>
        public CaiNiaoEntity CheckCaiNiaoState(IList<Sys_shop> tbList, int billLogisticscompanyid)
        {
            // An empty value means no single shop has been chosen, which sends the check to the
            // Taobao and Tmall shop lists.
            string shopId = ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid");

            // Returned unchanged when no list is checked, for example when the flag is off, no
            // shop was chosen and there are neither Taobao nor Tmall shops.
            CaiNiaoEntity caiNiao = new CaiNiaoEntity();
            //判断是否选择了订单电子面单
            string IsSetDzmdShopvalue = ConfigData.GetUserConfig("AppConfig", "IsSetDzmdShop", "IsSetDzmdShopValue", "false");
            // Only the exact string "true" enables the check of tbList. tbList is not used on any
            // other path.
            if (IsSetDzmdShopvalue == "true")
            {
                // With isCheckNum true, every shop in tbList is mapped through SetDzmdShop and
                // must have a usable service for IsOpen to be true.
                caiNiao = GetCheckData(tbList, billLogisticscompanyid, true);
            }
            else
            {
                if (String.IsNullOrEmpty(shopId)) //判断购物车里是否来自于配单管理
                {
                    //判断备货单里是否有淘宝订单
                    int[] taobaoList = { (int)EnumSysType.Taobao };
                    // All Taobao shops are checked first, stopping at the first one with a usable
                    // service. Tmall shops are tried only when there are no Taobao shops or none
                    // of them is open.
                    IList<Sys_shop> taobaoSysList = ShopData.GetShopsBySys(taobaoList);
                    if (taobaoSysList.Count <= 0)
                    {
                        //如果没有则判断是否有天猫订单
                        int[] alList = { (int)EnumSysType.Tmall };
                        IList<Sys_shop> alSysList = ShopData.GetShopsBySys(alList);
                        if (alSysList != null && alSysList.Count > 0)
                        {
                            caiNiao = GetCheckData(alSysList, billLogisticscompanyid, false);
                        }
                    }
                    else
                    {
                        caiNiao = GetCheckData(taobaoSysList, billLogisticscompanyid, false);
                        // The Tmall result replaces the whole Taobao result, so Taobao's
                        // IsRecommand and SearchList are dropped whenever Tmall shops exist. If
                        // there are none, the unopened Taobao result is returned.
                        if (!caiNiao.IsOpen)
                        {
                            int[] alList = { (int)EnumSysType.Tmall };
                            IList<Sys_shop> alSysList = ShopData.GetShopsBySys(alList);
                            if (alSysList != null && alSysList.Count > 0)
                            {
                                caiNiao = GetCheckData(alSysList, billLogisticscompanyid, false);
                            }
                        }

                    }
                }
                else
                {
                    // The chosen shop id must be numeric, because Convert.ToInt32 throws on other
                    // text. That one shop is checked on its own without isCheckNum.
                    Sys_shop shopEntity = ShopData.GetShopById(Convert.ToInt32(shopId));
                    IList<Sys_shop> tblist = new List<Sys_shop>();
                    tblist.Add(shopEntity);
                    caiNiao = GetCheckData(tblist, billLogisticscompanyid, false);
                }
            }
            return caiNiao;
        }

        /// <summary>
        /// 检查菜鸟服务状态
        /// 天猫超市-配送单使用
        /// </summary>
        /// <returns></returns>
        public CaiNiaoEntity CheckTmallDeliveryCaiNiaoState(IList<Sys_shop> tbList, int billLogisticscompanyid)
        {
            // The entity created here is replaced at once. The call always passes isCheckNum true,
            // so every given shop must qualify, and the per-shop dictionaries are filled.
            CaiNiaoEntity caiNiao = new CaiNiaoEntity();
            caiNiao = GetTmallDeliveryCheckData(tbList, billLogisticscompanyid, true);
            return caiNiao;
        }

        /// <summary>
        /// 筛选出有使用服务权的店铺
        /// </summary>
        /// <param name="shopList"></param>
        /// <returns></returns>
        public CaiNiaoEntity GetTmallDeliveryCheckData(IList<Sys_shop> shopList, int billLogisticscompanyid, bool isCheckNum)
        {
            // Follows the same branch-selection and opened rules as GetCheckData, with three
            // differences. Each shop is queried under its own Id, not an id mapped through
            // SetDzmdShop. The search list is stored for every shop whatever isCheckNum is.
            // isRecommand is also set whenever a shop counts as opened.
            int shopIdInt = 0; //店铺ID
            bool isOpen = false; //是否开启使用服务权
            bool isFenxiaoshop = false;
            bool isRecommand = false; //是否有推荐审核权限
            bool isShippAddress = false; //是否有发货地址权限
            bool isFenxiao = false;
            string sendAddress = string.Empty; //地址
            List<WaybillApplySubscriptionInfoDomain> SearchList = null; //支持列表         
            WaybillBranchAccountDomain branch = null;//网点
            Dictionary<int, List<WaybillApplySubscriptionInfoDomain>> dicSearchList = new Dictionary<int, List<WaybillApplySubscriptionInfoDomain>>();
            Dictionary<int, WaybillBranchAccountDomain> dicBranchList = new Dictionary<int, WaybillBranchAccountDomain>();
            Dictionary<int, int> dicCount = new Dictionary<int, int>();
            int dzmdOpenedCount = 0;
            int shopid = 0;
            foreach (Sys_shop shopEntity in shopList)
            {
                isShippAddress = false;
                isFenxiao = false;
                // With no config mapping, dictionary keys are the given shop ids, and shopIdInt
                // below gets the same id on both paths.
                shopid = shopEntity.Id;

                SearchList = GetDzmdApiInfo.IsBuyService(billLogisticscompanyid, shopid);
                // A duplicate shop in shopList keeps the list that was fetched first.
                if (!dicSearchList.ContainsKey(shopid))
                {
                    dicSearchList.Add(shopid, SearchList);
                }
                // GetAddress may copy the shared address under this shop's id the first time it is
                // read.
                sendAddress = GetAddress(shopid);


                // A branch collection must be present for any branch to be chosen; without one,
                // only CpType 1 or 4 can still count as opened.
                if (SearchList != null && SearchList.Count > 0 && SearchList[0].BranchAccountCols != null)
                {
                    // CpType 1 and 4: match by address only and record 100000 as the count.
                    if (SearchList[0].CpType == 1
                        || SearchList[0].CpType == 4)
                    {
                        //判断网点地址是否与店铺发货地址相同
                        foreach (WaybillBranchAccountDomain branchInfo in SearchList[0].BranchAccountCols)
                        {
                            if (!string.IsNullOrEmpty(sendAddress))
                            {
                                IList<AddressDtoDomain> shippAddress = branchInfo.ShippAddressCols;
                                if (shippAddress.Count > 0)
                                {
                                    foreach (AddressDtoDomain address in shippAddress)
                                    {
                                        // Same separator-free join as in GetCheckData. Equality is
                                        // tried against every address before the containment pass.
                                        string fullAddress = address.Province + address.City + address.District + address.Detail;
                                        if (sendAddress == fullAddress)
                                        {
                                            isShippAddress = true;
                                            branch = branchInfo;
                                            if (isCheckNum)
                                            {
                                                if (!dicBranchList.ContainsKey(shopid))
                                                {
                                                    dicBranchList.Add(shopid, branch);
                                                }
                                                if (!dicCount.ContainsKey(shopid))
                                                {
                                                    dicCount.Add(shopid, 100000);
                                                }
                                            }
                                            isFenxiao = true;
                                            // Leaves the address loop only. Later branches can
                                            // still overwrite branch with another exact match,
                                            // while the dictionaries keep the first.
                                            break;
                                        }
                                    }

                                    if (!isShippAddress)
                                    {
                                        //不相同判断服务地址是否包含了发货地址
                                        foreach (AddressDtoDomain address in shippAddress)
                                        {
                                            string fullAddress = address.Province + address.City + address.District + address.Detail;
                                            // Example: a send address "AB C" contains "AB", so a
                                            // branch that lists only "AB" is selected when no
                                            // exact match was found.
                                            if (sendAddress.Contains(fullAddress))
                                            {
                                                isShippAddress = true;
                                                branch = branchInfo;
                                                if (isCheckNum)
                                                {
                                                    if (!dicBranchList.ContainsKey(shopid))
                                                    {
                                                        dicBranchList.Add(shopid, branch);
                                                    }
                                                    if (!dicCount.ContainsKey(shopid))
                                                    {
                                                        dicCount.Add(shopid, 100000);
                                                    }
                                                }
                                                isFenxiao = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                isShippAddress = false;
                            }
                        }

                    }
                    else
                    {
                        //判断网点地址是否与店铺发货地址相同
                        foreach (WaybillBranchAccountDomain branchInfo in SearchList[0].BranchAccountCols)
                        {
                            if (!string.IsNullOrEmpty(sendAddress))
                            {
                                IList<AddressDtoDomain> shippAddress = branchInfo.ShippAddressCols;
                                if (shippAddress.Count > 0)
                                {
                                    foreach (AddressDtoDomain address in shippAddress)
                                    {
                                        string fullAddress = address.Province + address.City + address.District + address.Detail;
                                        if (sendAddress == fullAddress)
                                        {
                                            isShippAddress = true;
                                            // A Quantity of zero or below still marks the address
                                            // as matched. That blocks the containment and fallback
                                            // passes, so this branch is never selected.
                                            if (branchInfo.Quantity <= 0)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                branch = branchInfo;
                                                if (isCheckNum)
                                                {
                                                    if (!dicBranchList.ContainsKey(shopid))
                                                    {
                                                        dicBranchList.Add(shopid, branch);
                                                    }
                                                    if (!dicCount.ContainsKey(shopid))
                                                    {
                                                        // The count recorded is the branch's Quantity
                                                        // converted with DataConvert.ToInt, not the fixed
                                                        // 100000 used for CpType 1 or 4.
                                                        dicCount.Add(shopid, DataConvert.ToInt(branch.Quantity));
                                                    }
                                                }
                                                isFenxiao = true;
                                                break;
                                            }
                                        }
                                    }

                                    if (!isShippAddress)
                                    {
                                        //不相同判断服务地址是否包含了发货地址
                                        foreach (AddressDtoDomain address in shippAddress)
                                        {
                                            string fullAddress = address.Province + address.City + address.District + address.Detail;
                                            if (sendAddress.Contains(fullAddress))
                                            {
                                                isShippAddress = true;
                                                if (branchInfo.Quantity <= 0)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    branch = branchInfo;
                                                    if (isCheckNum)
                                                    {
                                                        if (!dicBranchList.ContainsKey(shopid))
                                                        {
                                                            dicBranchList.Add(shopid, branch);
                                                        }
                                                        if (!dicCount.ContainsKey(shopid))
                                                        {
                                                            dicCount.Add(shopid, DataConvert.ToInt(branch.Quantity));
                                                        }
                                                    }
                                                    isFenxiao = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                isShippAddress = false;
                            }

                        }
                    }



                    // Fallback: the first branch for CpType 1 or 4, otherwise the first branch
                    // with positive Quantity; none is selected if no branch has quantity.
                    if (!isShippAddress)
                    {
                        //如果没有匹配到地址，跳过购买过的
                        foreach (WaybillBranchAccountDomain branchInfo in SearchList[0].BranchAccountCols)
                        {
                            //如果是普通电子面单，不需要判断地址
                            if (SearchList[0].CpType == 1
                                || SearchList[0].CpType == 4)
                            {
                                branch = branchInfo;
                                if (isCheckNum)
                                {
                                    if (!dicBranchList.ContainsKey(shopid))
                                    {
                                        dicBranchList.Add(shopid, branch);
                                    }
                                    if (!dicCount.ContainsKey(shopid))
                                    {
                                        dicCount.Add(shopid, 100000);
                                    }
                                }
                                isFenxiao = true;
                                break;
                            }
                            else
                            {
                                if (branchInfo.Quantity > 0)
                                {
                                    branch = branchInfo;
                                    if (isCheckNum)
                                    {
                                        if (!dicBranchList.ContainsKey(shopid))
                                        {
                                            dicBranchList.Add(shopid, branch);
                                        }
                                        if (!dicCount.ContainsKey(shopid))
                                        {
                                            dicCount.Add(shopid, DataConvert.ToInt(branch.Quantity));
                                        }
                                    }
                                    isFenxiao = true;
                                    break;
                                }


                            }
                        }
                    }
                }


                if (SearchList != null && SearchList.Count > 0)
                {
                    // Opened when CpType 2 has a selected branch, or when CpType is 1 or 4.
                    if (SearchList.Count > 0 && SearchList[0].CpType == 2 && isFenxiao != false || (SearchList.Count > 0 && SearchList[0].CpType == 1) || (SearchList.Count > 0 && SearchList[0].CpType == 4))
                    {
                        dzmdOpenedCount++;
                        isOpen = true;
                        // Unlike GetCheckData, an opened shop also sets isRecommand, so
                        // IsRecommand is true whenever any shop opened or any CpType 2 shop had no
                        // usable branch.
                        isRecommand = true;
                        Sys_shop shopEntity2 = new Sys_shop();
                        if (isCheckNum)
                        {
                            shopIdInt = shopid;
                            shopEntity2 = ShopData.GetShopById(shopid);
                        }
                        else
                        {
                            shopIdInt = shopEntity.Id;
                            shopEntity2 = ShopData.GetShopById(shopIdInt);
                        }
                        // IsFenxiao is false for a Taobao shop and true for a shop on any other
                        // system.
                        if (shopEntity2.Sysid == (int)EnumSysType.Taobao)
                        {
                            isFenxiaoshop = false;
                        }
                        else
                        {
                            isFenxiaoshop = true;
                        }

                        // CheckTmallDeliveryCaiNiaoState passes true, so on that path the loop
                        // visits every shop.
                        if (isCheckNum)
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (SearchList.Count > 0 && SearchList[0].CpType == 2)
                        {
                            isRecommand = true;
                        }
                    }
                }
            }
            // isOpen is kept only if every shop in shopList counted as opened; for example, 4
            // opened out of 5 gives false.
            if (isCheckNum)
            {
                if (dzmdOpenedCount != shopList.Count)
                {
                    isOpen = false;
                }
            }
            // SearchList and SendAddress belong to the last shop visited, shopID and IsFenxiao to
            // the last opened shop, and the dictionaries hold per-shop results.
            return new CaiNiaoEntity()
            {
                shopID = shopIdInt,
                Branch = branch,
                IsFenxiao = isFenxiaoshop,
                IsOpen = isOpen,
                IsRecommand = isRecommand,
                SearchList = SearchList,
                SendAddress = sendAddress,
                dicSearchList = dicSearchList,
                dicBranchList = dicBranchList,
                dicCount = dicCount
            };
        }
    }
}
