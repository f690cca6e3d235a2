/*
 * Prints order waybills. LogisticsChangeView and DeliveryAndLogisticChangeView read the print
 * setting and start either the single-printer or the multi-printer view. The two SetPrintInfo
 * variants group orders by ship template and refresh a print grid. SetPrintInfoDzmd first saves
 * the logistics company, then looks for a shop whose waybill subscription from IsBuyService covers
 * the first order's logistics company. When a shop qualifies, it gets or updates a logistics
 * number for each group, writes the numbers back through ShipTmpAndLogisticNoPresenter and
 * refreshes LogisticsPluralityPrintView. The view fields are shared state: each change method
 * hides the other mode's view and clears its own mode's field before starting it again.
 */
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;
using Renrafen.App.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Top.Api.Domain;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using System.Web;
using jalrero.OrderCommon.Common;
using jalrero.OrderSaleQuery.DbEntity;

namespace jalrero.OrderSaleQuery.Presenter
{
    /// <summary>
    /// 订单打印
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 快递单打印（多个）
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void LogisticsPluralityPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // The dictionary returned by SaveOrder replaces the caller's one, so the service
            // prints whatever SaveOrder hands back rather than the map that was passed in.
            dicPrintNoAndOrderList = _ChooseSalerPresenter.SaveOrder(dicPrintNoAndOrderList);
            _ordersPrintLogisticsPluralityService.LogisticsPrintedView(dicPrintNoAndOrderList);
        }

        /// <summary>
        /// 打印界面物流单 逻辑处理
        /// </summary>
        /// <param name="billOrderList"></param>
        public void LogisticsChangeView(IList<Bill_order> billOrderList)
        {
            // PrintSetPresenter.Start runs on every call before the setting is read. When
            // GetPrintSet then returns null, no view is hidden or started and the call does
            // nothing.
            PrintSetPresenter.Start();
            Bill_printSet printSets = _printSetService.GetPrintSet();
            if (printSets != null)
            {
                if (printSets.Usemultiprinter)//使用多个打印机
                {
                    // The view of the other mode is only hidden and its field is kept. The view of
                    // the chosen mode is hidden and its field set to null before
                    // StartLogisticsPluralityView runs.
                    if (_logisticsSinglePrintView != null)
                    {
                        _logisticsSinglePrintView.Hide();
                    }
                    if (_logisticsPluralityPrintView != null)
                    {
                        _logisticsPluralityPrintView.Hide();
                        _logisticsPluralityPrintView = null;
                    }
                    StartLogisticsPluralityView(billOrderList);

                }
                else
                {
                    // This mirrors the multi-printer branch: the plurality view is only hidden,
                    // while the single view's field is cleared before StartLogisticsSingleView
                    // runs.
                    if (_logisticsPluralityPrintView != null)
                    {
                        _logisticsPluralityPrintView.Hide();
                    }
                    if (_logisticsSinglePrintView != null)
                    {
                        _logisticsSinglePrintView.Hide();
                        _logisticsSinglePrintView = null;
                    }
                    StartLogisticsSingleView(billOrderList);
                }
            }
        }

        /// <summary>
        /// 打印界面发货单与物流单 逻辑处理
        /// </summary>
        /// <param name="billOrderList"></param>
        public void DeliveryAndLogisticChangeView(IList<Bill_order> billOrderList)
        {
            // The same setting check and order of steps as LogisticsChangeView, applied to the
            // delivery-and-logistics pair of views.
            PrintSetPresenter.Start();
            Bill_printSet printSets = _printSetService.GetPrintSet();
            if (printSets != null)
            {
                if (printSets.Usemultiprinter)//使用多个打印机
                {
                    // The single view is hidden but keeps its field. The plurality view is hidden
                    // and nulled before StartDeliveryAndLogisticsPluralityView runs.
                    if (_deliveryAndLogisticsSinglePrintView != null)
                    {
                        _deliveryAndLogisticsSinglePrintView.Hide();
                    }
                    if (_deliveryAndLogisticsPluralityPrintView != null)
                    {
                        _deliveryAndLogisticsPluralityPrintView.Hide();
                        _deliveryAndLogisticsPluralityPrintView = null;
                    }
                    StartDeliveryAndLogisticsPluralityView(billOrderList);
                }
                else
                {
                    // In single-printer mode the roles swap: the plurality view is kept hidden,
                    // and the single view field is cleared before it is started again.
                    if (_deliveryAndLogisticsPluralityPrintView != null)
                    {
                        _deliveryAndLogisticsPluralityPrintView.Hide();
                    }
                    if (_deliveryAndLogisticsSinglePrintView != null)
                    {
                        _deliveryAndLogisticsSinglePrintView.Hide();
                        _deliveryAndLogisticsSinglePrintView = null;
                    }
                    StartDeliveryAndLogisticsSingleView(billOrderList);
                }
            }

        }

        /// <summary>
        /// 打印上传打印量
        /// </summary>
        /// <param name="nums">打印量</param>
        /// <param name="isLogistics">是否是快递单</param>
        private void UploadPrintedNums(int nums, bool isLogistics)
        {
            // The note is one of two fixed labels chosen by isLogistics. The same nums value is
            // passed twice to UploadFunDataNum, with 0 and the current local time after it.
            string note = string.Empty;
            if (isLogistics)
            {
                note = "打印快递单数量";
            }
            else
            {
                note = "打印发货单数量";
            }
            // The report is made under the fixed function key "IxvonexOrderPrint" whichever label
            // is chosen.
            ToolServer.RenrafenData.UploadFunDataNum("IxvonexOrderPrint", note, nums, nums, 0, System.DateTime.Now);
        }

        /// <summary>
        /// The body is empty, so calling Dispose releases nothing held by this presenter.
        /// </summary>
        public void Dispose()
        {
        }
        /// <summary>
        /// 根据id获取店铺详情
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns>店铺信息实体</returns>
        public Sys_shop GetShopById(int shopId)
        {
            // This only forwards to the single-printer logistics service, which also serves the
            // plurality flows here.
            return _ordersPrintLogisticsSingleService.GetShopById(shopId);
        }

        /// <summary>
        /// 按图片的编号获取图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImg(int sysId)
        {
            // This forwards the image number to the single-printer logistics service and returns
            // its result unchanged.
            return _ordersPrintLogisticsSingleService.GetSysImg(sysId);
        }

        #region 一键发货

        /// <summary>
        /// 用于兼容自研代码
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <returns></returns>
        public string SetPrintInfo(IList<Bill_order> billOrderList, bool isUnite)
        {         
            // The empty dictionary is replaced at once by the result of AutoCreateLogisticNo.
            Dictionary<string, IList<Bill_order>> dicShipCodeAndBillOrders = new Dictionary<string, IList<Bill_order>>();
            string errorInfo = string.Empty;          
            // The third argument is false here, whereas SetPrintInfoDzmd calls
            // AutoSaveLogisticCompany with true.
            dicShipCodeAndBillOrders = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out errorInfo);
            // The print-set view is closed and the plurality grid refreshed only when no error
            // text came back. The error text is returned either way, so an empty string means
            // success.
            if (string.IsNullOrEmpty(errorInfo))
            {
                LogisticsPrintSetView.Close();
                LogisticsPluralityPrintView.RefDataGrid(dicShipCodeAndBillOrders);
            }
            return errorInfo;
        }

        /// <summary>
        /// 自动保存物流公司数据,一键发货自动创建逻辑单号
        /// </summary>
        public void SetPrintInfoDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint)
        {
            // The flag is stored as the text "true" or "false". It is written to user config
            // before any lookup, so it persists even when no shop qualifies later.
            string strIsCainiaoPrint = string.Empty;    //保存是否菜鸟打印
            if (isCaiNiaoPrint)
            {
                strIsCainiaoPrint = "true";
            }
            else
            {
                strIsCainiaoPrint = "false";
            }

            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", strIsCainiaoPrint);

            // isTrue ends as true only when a shop qualifies. shopId and FlagHemai then describe
            // that shop, and notEnoughInfo collects CheckPrint messages.
            bool isTrue = false;                //智能购服务是否开通        
            int shopId = 0;                     //购买智能购服务店铺的Id
            string notEnoughInfo = string.Empty;//智能购数量不足提示信息
            Dictionary<string, IList<Bill_order>> dicShipCodeAndBillOrders = new Dictionary<string, IList<Bill_order>>();  //存储发货方式   
            // errorInfo comes from AutoSaveLogisticCompany but is only checked at the very end,
            // after the logistics numbers have been requested.
            string errorInfo = string.Empty;//获取物流单号异常信息
            //自动保存物流公司并根据发货模板创建逻辑单号
            dicShipCodeAndBillOrders = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out errorInfo);
            //购买服务
            IList<Top.Api.Domain.WaybillApplySubscriptionInfo> Subscri_info = null;
            Bill_order order = null;
            bool isBuyDzMD = false;
            bool FlagHemai = false;
            bool isFFGST = false;

            //智能购标记,是否能够使用智能购服务
            bool hadCainiaoGNM = false;
            bool isEnough = false;
            WaybillBranchAccount branchAccount = null;

            // A non-empty ChoiceShopid limits the search to that one shop. The value is parsed
            // with Convert.ToInt32, so text that is not numeric throws FormatException.
            string selectBuyShobId = ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
            // The saved value is split on '_' into shop id, branch code and address id. For
            // example "12_B7_34" gives "12", "B7" and "34", while "12" alone leaves the branch
            // code and address id empty.
            string sendGoodsAddressShopId = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", "SaveSendGoodsAddress", "");
            string strBranchCode = string.Empty;//服务代码
            string strShopId = string.Empty;//店铺Id
            string strAddressId = string.Empty;//发件地址Id
            if (!string.IsNullOrEmpty(sendGoodsAddressShopId))
            {
                // String.Split never returns null and always gives at least one element, so
                // configString[0] is always present.
                string[] configString = sendGoodsAddressShopId.Split('_');//拆分店铺Id与服务地址Id
                if (configString != null && configString.Length > 0)
                {
                    strShopId = configString[0];//店铺Id
                    if (configString.Length > 1)
                    {
                        strBranchCode = configString[1];//服务代码
                    }
                    if (configString.Length > 2)
                    {
                        strAddressId = configString[2];//发件地址Id
                    }
                }
            }

            // With no chosen shop, shops of system 1 are tried first and shops of system 11 after
            // them. The first shop that qualifies ends the search.
            if (string.IsNullOrEmpty(selectBuyShobId))
            {
                int[] shopSys = { 1 };//获取当前所有淘宝店铺（是否已经购买）
                IList<Sys_shop> allShops = ToolServer.ShopData.GetShopsBySys(shopSys);
                if (allShops.Count > 0)
                {
                    foreach (Sys_shop shop in allShops)
                    {
                        // Only the first order's logistics company and shop are used to judge
                        // every order, so _billOrderList must not be empty.
                        Subscri_info = IsBuyService(_billOrderList[0].Logisticscompanyid, shop.Id);
                        // The per-shop results are reset, so a match or quota found for an earlier
                        // shop cannot carry over to this one.
                        isFFGST = false; isEnough = false; branchAccount = null;
                        if (Subscri_info == null) { continue; }
                        if (Subscri_info != null && Subscri_info.Count > 0)
                        {
                            if (Subscri_info[0].BranchAccountCols != null && Subscri_info[0].BranchAccountCols.Count > 0)
                            {
                                foreach (WaybillBranchAccount account in Subscri_info[0].BranchAccountCols)
                                {
                                    // An account is matched only when the saved shop id equals
                                    // this shop and its branch code equals the saved code. A
                                    // matched account with Quantity of 0 or less stops the loop
                                    // with isEnough still false and skips the fallback below.
                                    if (!string.IsNullOrEmpty(strShopId))
                                    {
                                        if (shop.Id == DataConvert.ToInt(strShopId)
                                            && !string.IsNullOrEmpty(strBranchCode)
                                            && account.BranchCode == strBranchCode)
                                        {
                                            isFFGST = true;
                                            if (account.Quantity <= 0)
                                            {
                                                break;
                                            }
                                            branchAccount = account;
                                            isEnough = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        isFFGST = false;
                                    }
                                }
                                // isFFGST and isEnough are reset for each shop checked.
                                if (isFFGST == false)
                                {
                                    if (Subscri_info[0].BranchAccountCols[0].Quantity > 0)
                                    {
                                        branchAccount = Subscri_info[0].BranchAccountCols[0];
                                        isEnough = true;
                                    }
                                }

                            }
                        }
                        // A shop qualifies when its first subscription has CpType 1, or CpType 2
                        // with a branch account that has quota. A shop whose lookup gives null is
                        // skipped above.
                        if ((Subscri_info.Count > 0 && Subscri_info[0].CpType == 2 && isEnough != false) || (Subscri_info.Count > 0 && Subscri_info[0].CpType == 1))//判断是否由商家直接购买
                        {
                            // For a system 1 shop FlagHemai stays false, and the break keeps
                            // Subscri_info pointing at this shop's subscription for the steps
                            // after the search.
                            isTrue = true;
                            shopId = shop.Id;
                            break;
                        }
                        else if (Subscri_info.Count > 0 && Subscri_info[0].CpType == 2)
                        {
                            // hadCainiaoGNM records that some CpType 2 shop existed but had no
                            // usable quota. When nothing qualifies, this makes the quota tip show
                            // instead of the purchase prompt.
                            hadCainiaoGNM = true;
                        }
                    }

                    // System 11 shops are tried only when no system 1 shop qualified, and the same
                    // account selection as above is applied to each one.
                    if (!isTrue)
                    {
                        int[] shopSysXhs11 = { 11 };
                        IList<Sys_shop> xhsShops = ToolServer.ShopData.GetShopsBySys(shopSysXhs11);
                        foreach (Sys_shop shop in xhsShops)
                        {
                            // The shop of the first order is skipped, so only other shops are
                            // checked here.
                            if (shop.Id != _billOrderList[0].Shopid)
                            {
                                Subscri_info = IsBuyService(_billOrderList[0].Logisticscompanyid, shop.Id);
                                isFFGST = false; isEnough = false; branchAccount = null;
                                if (Subscri_info == null) { continue; }
                                if (Subscri_info != null && Subscri_info.Count > 0)
                                {
                                    if (Subscri_info[0].BranchAccountCols != null && Subscri_info[0].BranchAccountCols.Count > 0)
                                    {
                                        foreach (WaybillBranchAccount account in Subscri_info[0].BranchAccountCols)
                                        {
                                            if (!string.IsNullOrEmpty(strShopId))
                                            {
                                                if (shop.Id == DataConvert.ToInt(strShopId)
                                                    && !string.IsNullOrEmpty(strBranchCode)
                                                    && account.BranchCode == strBranchCode)
                                                {
                                                    isFFGST = true;
                                                    if (account.Quantity <= 0)
                                                    {
                                                        break;
                                                    }
                                                    branchAccount = account;
                                                    isEnough = true;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                isFFGST = false;
                                            }
                                        }
                                        if (isFFGST == false)
                                        {
                                            if (Subscri_info[0].BranchAccountCols[0].Quantity > 0)
                                            {
                                                branchAccount = Subscri_info[0].BranchAccountCols[0];
                                                isEnough = true;
                                            }
                                        }

                                    }
                                }
                                if ((Subscri_info.Count > 0 && Subscri_info[0].CpType == 2 && isEnough != false) || (Subscri_info.Count > 0 && Subscri_info[0].CpType == 1))//判断是否由商家直接购买
                                {
                                    isTrue = true;
                                    // A shop that qualifies in this loop sets FlagHemai to true,
                                    // and that flag is passed on to CheckPrint, GetLogisticsID and
                                    // UpdateLogicticsID.
                                    FlagHemai = true;
                                    shopId = shop.Id;
                                    break;
                                }
                                else if (Subscri_info.Count > 0 && Subscri_info[0].CpType == 2)
                                {
                                    hadCainiaoGNM = true;
                                }
                            }
                        }


                    }

                }
                else
                {
                    // Reached when there are no system 1 shops at all, so the system 11 shops are
                    // checked directly with the same rules.
                    int[] shopSysXhs11 = { 11 };
                    IList<Sys_shop> xhsShops = ToolServer.ShopData.GetShopsBySys(shopSysXhs11);
                    if (xhsShops.Count > 0)
                    {
                        foreach (Sys_shop shop in xhsShops)
                        {
                            if (shop.Id != _billOrderList[0].Shopid)
                            {
                                Subscri_info = IsBuyService(_billOrderList[0].Logisticscompanyid, shop.Id);
                                isFFGST = false; isEnough = false; branchAccount = null;
                                if (Subscri_info == null) { continue; }
                                if (Subscri_info != null && Subscri_info.Count > 0)
                                {
                                    if (Subscri_info[0].BranchAccountCols != null && Subscri_info[0].BranchAccountCols.Count > 0)
                                    {
                                        foreach (WaybillBranchAccount account in Subscri_info[0].BranchAccountCols)
                                        {
                                            if (!string.IsNullOrEmpty(strShopId))
                                            {
                                                if (shop.Id == DataConvert.ToInt(strShopId)
                                                    && !string.IsNullOrEmpty(strBranchCode)
                                                    && account.BranchCode == strBranchCode)
                                                {
                                                    isFFGST = true;
                                                    if (account.Quantity <= 0)
                                                    {
                                                        break;
                                                    }
                                                    branchAccount = account;
                                                    isEnough = true;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                isFFGST = false;
                                            }
                                        }
                                        if (isFFGST == false)
                                        {
                                            if (Subscri_info[0].BranchAccountCols[0].Quantity > 0)
                                            {
                                                branchAccount = Subscri_info[0].BranchAccountCols[0];
                                                isEnough = true;
                                            }
                                        }

                                    }
                                }
                                if ((Subscri_info.Count > 0 && Subscri_info[0].CpType == 2 && isEnough != false) || (Subscri_info.Count > 0 && Subscri_info[0].CpType == 1))//判断是否由商家直接购买
                                {
                                    isTrue = true;
                                    FlagHemai = true;
                                    shopId = shop.Id;
                                    break;
                                }
                                else if (Subscri_info.Count > 0 && Subscri_info[0].CpType == 2)
                                {
                                    hadCainiaoGNM = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With neither kind of shop, printRecommand is called and isTrue stays
                        // false. The method then falls through to the last branches below.
                        _logisticsSinglePrintView.printRecommand();
                    }
                }
            }
            else
            {
                // The chosen shop is checked on its own. A null result here is not skipped, and
                // with isTrue and hadCainiaoGNM both false it leads to BuyDzOrderPrint.
                Subscri_info = IsBuyService(_billOrderList[0].Logisticscompanyid, Convert.ToInt32(selectBuyShobId));
                if (Subscri_info != null && Subscri_info.Count > 0)
                {
                    if (Subscri_info[0].BranchAccountCols != null && Subscri_info[0].BranchAccountCols.Count > 0)
                    {
                        foreach (WaybillBranchAccount account in Subscri_info[0].BranchAccountCols)
                        {
                            // The saved address shop is compared with the chosen shop id rather
                            // than a looped shop, but the matching and fallback rules stay the
                            // same as above.
                            if (!string.IsNullOrEmpty(strShopId))
                            {
                                if (Convert.ToInt32(selectBuyShobId) == DataConvert.ToInt(strShopId)
                                    && !string.IsNullOrEmpty(strBranchCode)
                                    && account.BranchCode == strBranchCode)
                                {
                                    isFFGST = true;
                                    if (account.Quantity <= 0)
                                    {
                                        break;
                                    }
                                    branchAccount = account;
                                    isEnough = true;
                                    break;
                                }
                            }
                            else
                            {
                                isFFGST = false;
                            }
                        }
                        if (isFFGST == false)
                        {
                            if (Subscri_info[0].BranchAccountCols[0].Quantity > 0)
                            {
                                branchAccount = Subscri_info[0].BranchAccountCols[0];
                                isEnough = true;
                            }
                        }
                    }
                }
                if ((Subscri_info != null && Subscri_info.Count > 0 && Subscri_info[0].CpType == 2 && isEnough != false) || (Subscri_info != null && Subscri_info.Count > 0 && Subscri_info[0].CpType == 1))//判断是否由商家直接购买
                {
                    isTrue = true;
                    shopId = Convert.ToInt32(selectBuyShobId);
                    Sys_shop shop = ToolServer.ShopData.GetShopById(Convert.ToInt32(selectBuyShobId));
                    // FlagHemai depends on the chosen shop's Sysid: 1 gives false and any other
                    // value gives true.
                    if (shop.Sysid == 1)
                    {
                        FlagHemai = false;
                    }
                    else
                    {
                        FlagHemai = true;
                    }

                }
                else if (Subscri_info != null && Subscri_info.Count > 0 && Subscri_info[0].CpType == 2)
                {
                    hadCainiaoGNM = true;
                }

            }



            //是否需要添加电子面单
            if (isTrue)
            {
                //拥有电子面单服务
                //是否已经存在月结账号和卡号
                if (isSF)
                {
                    // When either the month account or the card number is missing,
                    // AddDzmdInfoPresenter.Start runs, and processing continues afterwards anyway.
                    string strMonthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                    string strCardNumber = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                    if (string.IsNullOrEmpty(strMonthAccount) || string.IsNullOrEmpty(strCardNumber))
                    {
                        AddDzmdInfoPresenter.Start();
                    }
                }
                // Each group from AutoSaveLogisticCompany is processed in turn. Its first order
                // requests the logistics number, and the other orders in the group reuse that
                // result.
                foreach (string shipTempId in dicShipCodeAndBillOrders.Keys)
                {
                    string extendno = string.Empty;//批量单号
                    IList<Bill_order> billOrderList = dicShipCodeAndBillOrders[shipTempId];
                    if (billOrderList.Count > 0)
                    {
                        order = billOrderList[0];//第一个订单
                        // Subscri_info here belongs to the shop that qualified, because each
                        // search loop breaks on success. CpType 2 sets isBuyDzMD and fills the
                        // first order's Join address fields.
                        if (Subscri_info[0].CpType == 2)//联盟里面需要订单收件人省市区
                        {
                            isBuyDzMD = true;
                            if (branchAccount != null)
                            {
                                IList<WaybillAddress> branchAccounts = branchAccount.ShippAddressCols;
                                if (branchAccounts.Count > 0)
                                {
                                    // An address whose id matches the saved address id is copied.
                                    // If province, city or area is still empty afterwards, the
                                    // first shipping address is used. Values the order already
                                    // held are kept when no id matches.
                                    if (!string.IsNullOrEmpty(strAddressId))
                                    {
                                        foreach (WaybillAddress address in branchAccounts)
                                        {
                                            if (address.WaybillAddressId.ToString() == strAddressId)
                                            {
                                                order.JoinProvince = address.Province;
                                                order.JoinCity = address.City;
                                                order.JoinArea = address.Area;
                                                order.JoinDetailAddress = address.AddressDetail;
                                            }
                                        }
                                        if (string.IsNullOrEmpty(order.JoinProvince)
                                            || string.IsNullOrEmpty(order.JoinCity)
                                            || string.IsNullOrEmpty(order.JoinArea))
                                        {
                                            order.JoinProvince = branchAccounts[0].Province;
                                            order.JoinCity = branchAccounts[0].City;
                                            order.JoinArea = branchAccounts[0].Area;
                                            order.JoinDetailAddress = branchAccounts[0].AddressDetail;
                                        }
                                    }
                                    else
                                    {
                                        order.JoinProvince = branchAccounts[0].Province;
                                        order.JoinCity = branchAccounts[0].City;
                                        order.JoinArea = branchAccounts[0].Area;
                                        order.JoinDetailAddress = branchAccounts[0].AddressDetail;
                                    }
                                }
                            }
                            else
                            {
                                // branchAccount is null when no account was picked, for example
                                // for a CpType 1 shop. The first account's first address is then
                                // used regardless of its quota.
                                if (Subscri_info[0].BranchAccountCols.Count > 0)
                                {
                                    IList<WaybillAddress> address = Subscri_info[0].BranchAccountCols[0].ShippAddressCols;
                                    if (address.Count > 0)
                                    {
                                        order.JoinProvince = address[0].Province;
                                        order.JoinCity = address[0].City;
                                        order.JoinArea = address[0].Area;
                                        order.JoinDetailAddress = address[0].AddressDetail;
                                    }
                                }
                            }
                        }
                        // Only the first order is marked, since it is the one passed to
                        // CheckPrint, GetLogisticsID and UpdateLogicticsID.
                        order.IsCaiNiaoPrint = isCaiNiaoPrint;
                        Bill_order logisticsOrder = null;

                        //拼装订单集合
                        if (billOrderList.Count > 1)
                        {
                            // Order codes are joined with commas. Codes A1, B2 and C3 give
                            // "A1,B2,C3", and a single order gives just its own code.
                            for (int i = 0; i < billOrderList.Count; i++)
                            {
                                if (i == billOrderList.Count - 1)
                                {
                                    extendno += billOrderList[i].Ordercode;
                                }
                                else
                                {
                                    extendno += billOrderList[i].Ordercode + ",";
                                }
                            }
                        }
                        else
                        {
                            extendno = order.Ordercode;
                        }


                        //如果订单已经存在运单号，则直接通过运单号重新发送请求地址
                        if (!string.IsNullOrEmpty(order.Logisticsno) && !string.IsNullOrEmpty(order.ShortAddress))
                        {
                            // An order that already has both a logistics number and a ShortAddress
                            // is checked again. A non-empty result is added to notEnoughInfo as
                            // "number:result;".
                            string result = CheckPrint(order, shopId, order.Logisticsno, isBuyDzMD, FlagHemai);
                            if (!string.IsNullOrEmpty(result))
                            {
                                notEnoughInfo += order.Logisticsno + ":" + result + ";";
                            }
                        }

                        //获取物流单号
                        if (string.IsNullOrEmpty(order.Logisticsno))
                        {
                            // An order without a logistics number always requests a new one.
                            logisticsOrder = GetLogisticsID(order, isBuyDzMD, shopId, extendno, FlagHemai);
                        }
                        else
                        {
                            // Only "0" and the empty string request a new number. Any other
                            // DealType, including null, goes to UpdateLogicticsID.
                            if (order.DealType == "0" || order.DealType == "")
                            {
                                logisticsOrder = GetLogisticsID(order, isBuyDzMD, shopId, extendno, FlagHemai);
                            }
                            else
                            {
                                logisticsOrder = UpdateLogicticsID(order, shopId, extendno, FlagHemai);
                            }
                        }
                        // GetBill runs for the first order and then for each remaining order with
                        // the same logisticsOrder, so the whole group shares one result.
                        GetBill(order, logisticsOrder, shopId);
                        //申请订单
                        if (billOrderList.Count > 1)
                        {
                            for (int i = 1; i < billOrderList.Count; i++)
                            {
                                GetBill(billOrderList[i], logisticsOrder, shopId);
                            }
                        }

                        // The group is copied into a new list before it is handed to
                        // UpdateOrderLogisticNo.
                        IList<Bill_order> bos = new List<Bill_order>();
                        foreach (Bill_order bo in billOrderList)
                        {
                            bos.Add(bo);
                        }
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(bos);//存入服务端后 回写客户端
                    }
                }
                // With an error from AutoSaveLogisticCompany, only that error is shown and the
                // grid is not refreshed. The numbers requested above are still kept.
                if (string.IsNullOrEmpty(errorInfo))
                {
                    LogisticsPrintSetView.Close();
                    LogisticsPluralityPrintView.RefDataGrid(dicShipCodeAndBillOrders);

                    // CheckPrint messages are shown only after a successful refresh, so they are
                    // not shown when errorInfo is set.
                    if (!string.IsNullOrEmpty(notEnoughInfo))
                    {
                        LogisticsPrintSetView.ShowMsg(notEnoughInfo);
                    }
                }
                else
                {
                    LogisticsPrintSetView.ShowMsg(errorInfo);
                }
            }
            else if ((Subscri_info != null && Subscri_info.Count > 0) || hadCainiaoGNM)
            {
                // This branch runs when no shop qualified but a subscription was found, or a
                // CpType 2 shop lacked quota. Only the first group is used: its first order's
                // logistics company is shown, and the loop stops either way.
                foreach (string shipTempId in dicShipCodeAndBillOrders.Keys)
                {
                    IList<Bill_order> cannotCaiNiaoPrintOrders = dicShipCodeAndBillOrders[shipTempId];
                    if (cannotCaiNiaoPrintOrders.Count <= 0)
                    {
                        break;
                    }
                    LogisticsPrintSetView.QuantityTips(cannotCaiNiaoPrintOrders[0].Logisticscompany);
                    break;
                }
            }
            else
            {
                // Reached when no subscription was found at all and no CpType 2 shop was seen, for
                // example when every lookup returned null.
                AddDzmdInfoPresenter.BuyDzOrderPrint();

            }
        }
        #endregion
        /// <summary>
        /// 用于兼容自研代码
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <returns></returns>
        public string SetPrintInfoView(IList<Bill_order> billOrderList, bool isUnite)
        {
            // Same steps as SetPrintInfo, except that the print-set view is not closed and its own
            // grid is refreshed instead of the plurality view's.
            Dictionary<string, IList<Bill_order>> dicShipCodeAndBillOrders = new Dictionary<string, IList<Bill_order>>();
            string errorInfo = string.Empty;          
            dicShipCodeAndBillOrders = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out errorInfo);
            if (string.IsNullOrEmpty(errorInfo))
            {                
                LogisticsPrintSetView.RefDataGrid(dicShipCodeAndBillOrders);
            }
            return errorInfo;
        }
    }
}
