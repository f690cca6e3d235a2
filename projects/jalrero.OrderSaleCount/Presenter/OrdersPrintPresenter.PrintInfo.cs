/*
 * Controls the order print screens. It uses the stored print settings to choose between
 * single-printer and multi-printer windows, and it prepares orders for waybill printing before a
 * grid is refreshed. Orders are first grouped by ShipTmpAndLogisticNoPresenter into a dictionary
 * of order lists, and each non-empty list is handled as one shipment. For electronic waybills,
 * SetPrintInfoDzmd searches shops for a waybill subscription with a usable branch account, then
 * requests or updates waybill numbers, fills each order and saves the numbers. SetPrintInfo and
 * SetPrintInfoView return the grouping message, where an empty string means success.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Top.Api;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region──────────────Method──────────────

        #region┗物流视图

        /// <summary>
        /// Makes the window for the current Usemultiprinter mode the visible one. The window of the
        /// other mode is only hidden and keeps its reference. The window of the chosen mode is
        /// hidden, dropped and started again with billOrderList, so it opens on the given orders.
        /// If GetPrintSet returns null, no window is changed.
        /// </summary>
        public void LogisticsChangeView(IList<Bill_order> billOrderList)
        {
            PrintSetPresenter.Start();
            var printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                if (printSet.Usemultiprinter)
                {
                    if (_logisticsSinglePrintView != null)
                    {
                        _logisticsSinglePrintView.Hide();
                    }

                    if (_logisticsPluralityPrintView != null)
                    {
                        _logisticsPluralityPrintView.Hide();
                        // The hidden window is dropped, so the field holds no old instance when
                        // StartLogisticsPluralityView runs.
                        _logisticsPluralityPrintView = null;
                    }
                    StartLogisticsPluralityView(billOrderList);
                }
                else
                {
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
        #endregion

        #region┗发货和物流
        /// <summary>
        /// Performs the same switch as LogisticsChangeView, but for the combined
        /// delivery-and-logistics windows. The other mode's window is hidden and kept, and the
        /// chosen mode's window is hidden, cleared and started again. A null print set leaves both
        /// windows untouched.
        /// </summary>
        public void DeliveryAndLogisticChangeView(IList<Bill_order> billOrderList)
        {
            PrintSetPresenter.Start();
            var printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                if (printSet.Usemultiprinter)
                {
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
        #endregion

        /// <summary>
        /// The count is reported under the IxvonexOrderPrint feature, with a label that
        /// distinguishes waybills from delivery notes. The same number is passed as both count
        /// arguments.
        /// </summary>
        private void UploadPrintedNums(int nums, bool isLogistics = true)
        {
            string fuctionname = string.Empty;
            if (isLogistics)
            {
                fuctionname = "打印快递单数量";
            }
            else
            {
                fuctionname = "打印发货单数量";
            }
            ToolServer.RenrafenData.UploadFunDataNum("IxvonexOrderPrint", fuctionname, nums, nums, 0, DateTime.Now);
        } 
        #endregion

        #region ---------- 聚合服务 -----------
        /// <summary>
        /// Delegates unchanged to _ordersPrintLogisticsSingleService; this presenter adds no checks
        /// of its own.
        /// </summary>
        public Sys_shop GetShopById(int shopId)
        {
            return _ordersPrintLogisticsSingleService.GetShopById(shopId);
        }

        /// <summary>
        /// Also delegates unchanged: the image for a platform id comes straight from the same
        /// service.
        /// </summary>
        public System.Drawing.Image GetSysImg(int sysId)
        {
            return _ordersPrintLogisticsSingleService.GetSysImg(sysId);
        }
        #endregion

        /// <summary>
        /// Groups the orders and creates waybill numbers through AutoCreateLogisticNo, passing
        /// false as its third argument. If that call's message is empty, the settings window is
        /// closed and the multi-printer grid is filled with the groups. Otherwise nothing on screen
        /// changes and the caller gets the message. SetPrintInfoView differs by refreshing the
        /// settings window's own grid instead.
        /// </summary>
        public string SetPrintInfo(IList<Bill_order> billOrderList, bool isUnite)
        {
            Dictionary<string, IList<Bill_order>> billorderdic = new Dictionary<string, IList<Bill_order>>();
            string result = string.Empty;
            billorderdic = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out result);

            if (string.IsNullOrEmpty(result))
            {
                //对界面数据进行赋值
                LogisticsPrintSetView.Close();
                LogisticsPluralityPrintView.RefDataGrid(billorderdic);
            }
            return result;
        }

        /// <summary>
        /// Prepares orders for electronic waybill printing. It records the CaiNiao choice, groups
        /// the orders through AutoSaveLogisticCompany and looks for one shop whose subscription for
        /// the first order's logistics company can be used. For each group it then gets a waybill
        /// number, fills the orders and saves them. When no shop qualifies, it shows a balance tip
        /// or offers to buy the service. Several lookups read _billOrderList[0], so the list must
        /// not be empty.
        /// </summary>
        public void SetPrintInfoDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint)
        {
            string strIsCaiNiaoPrint = string.Empty;
            if (isCaiNiaoPrint)
            {
                strIsCaiNiaoPrint = "true";
            }
            else
            {
                strIsCaiNiaoPrint = "false";
            }
            // The flag is saved as the string "true" or "false" before anything else, so it is
            // recorded even when no shop qualifies later.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", strIsCaiNiaoPrint);

            bool isBuy = false;
            int shopid = 0;
            string strFaliedResult = string.Empty;
            Dictionary<string, IList<Bill_order>> billorderdic = new Dictionary<string, IList<Bill_order>>();
            string result = string.Empty;
            // The third argument is true here, unlike the false passed to AutoCreateLogisticNo in
            // SetPrintInfo. The out message in result is not checked until every group has been
            // processed.
            billorderdic = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out result);
            //创建物流订单需要的字段

            IList<WaybillApplySubscriptionInfo> isBuyWayBill = null;
            //一个物流公司下面默认收件人信息
            Bill_order Byorders = null;
            // These flags are declared once and shared by every shop loop below. isCpType1 is set
            // when the accepted subscription has CpType 2, isCpType2 marks an accepted shop whose
            // platform id is not 1, and isbuyQuality records a CpType 2 subscription that was
            // rejected for lack of a branch with balance.
            bool isCpType1 = false;
            bool isCpType2 = false;
            bool isbuyQuality = false;
            // hasWayBillBranchAccount and isHasShopOk are not reset when a loop moves to the next
            // shop, so a value set while testing one shop is still set while later shops are
            // tested.
            bool hasWayBillBranchAccount = false;
            bool isHasShopOk = false;
            // Holds the branch account used for sending. It may stay null when a CpType 1
            // subscription is accepted, because that case does not require a branch with balance.
            WaybillBranchAccount branchAccount = null;
            //推荐的网点 选中哪个店铺发货打印，网点就得拿该店铺的。另外提供快递推荐的网点设置，仅供第一次或者清缓存使用
            string choiceShop = ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
            // The saved send address is one string split on '_' into shop id, branch code and
            // address id. For example, "12_B01_345" gives defaultShopid "12",
            // strDefaultBranchAccount "B01" and strDefaultBranchAddress "345". With only "12", the
            // last two stay empty.
            string strRecommand = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", "SaveSendGoodsAddress", "");
            string defaultShopid = "";
            string strDefaultBranchAccount = "";
            string strDefaultBranchAddress = "";
            if (!string.IsNullOrEmpty(strRecommand))
            {
                string[] arrtmpRecommand = strRecommand.Split('_');
                if (arrtmpRecommand != null && arrtmpRecommand.Length > 0)
                {
                    defaultShopid = arrtmpRecommand[0];
                    if (arrtmpRecommand.Length > 1)
                    {
                        strDefaultBranchAccount = arrtmpRecommand[1];
                    }
                    if (arrtmpRecommand.Length > 2)
                    {
                        strDefaultBranchAddress = arrtmpRecommand[2];
                    }
                }
            }
            // Without a chosen shop, shops are searched by platform id: those with id 1 first,
            // then those with id 11. With a chosen shop, only that shop is tested, in the else
            // branch.
            if (string.IsNullOrEmpty(choiceShop))
            {
                int[] aliSysArr = new int[1] { 1 };
                IList<Sys_shop> aliShopList = ToolServer.ShopData.GetShopsBySys(aliSysArr);
                if (aliShopList.Count > 0)
                {
                    foreach (Sys_shop _shop in aliShopList)
                    {
                        // Every shop is tested against the first order's logistics company only;
                        // the companies of later orders are not consulted.
                        isBuyWayBill = IsBuyService(_billOrderList[0].Logisticscompanyid, _shop.Id);
                        if (isBuyWayBill != null && isBuyWayBill.Count > 0)
                        {
                            if (isBuyWayBill[0].BranchAccountCols != null && isBuyWayBill[0].BranchAccountCols.Count > 0)
                            {
                                // When a recommended shop id is saved, only the shop with that id,
                                // and only with a saved branch code, can match. The branch with
                                // that code is taken if its Quantity is above 0. A matching branch
                                // with no balance still counts as found, which skips the fallback
                                // below. When no shop id is saved, each pass clears
                                // hasWayBillBranchAccount, so only the fallback can pick a branch.
                                foreach (WaybillBranchAccount item in isBuyWayBill[0].BranchAccountCols)
                                {
                                    //第一步先判断推荐的网点保存ID和默认的店铺相同，可以推荐默认页面数据，否则按默认网点进行推荐
                                    if (!string.IsNullOrEmpty(defaultShopid))
                                    {
                                        if (_shop.Id == DataConvert.ToInt(defaultShopid) && !string.IsNullOrEmpty(strDefaultBranchAccount))//这一部分是专门针对 选择运单数据的时候 已经购买大头笔 实在没有办法通过判断余额等信息获取数据
                                        {
                                            if (item.BranchCode == strDefaultBranchAccount)//在店铺条件下进行网点比较
                                            {
                                                hasWayBillBranchAccount = true;
                                                //店铺下的物流公司如果存在多个网点，先推式有余额 在判断余额情况
                                                if (item.Quantity > 0)
                                                {
                                                    branchAccount = item;
                                                    isHasShopOk = true;
                                                }
                                                break;
                                            }
                                        }
                                        continue;
                                    }
                                    hasWayBillBranchAccount = false;
                                }
                                //如果没有默认站点数据，则选择有余额的站点
                                if (!hasWayBillBranchAccount && isBuyWayBill[0].BranchAccountCols[0].Quantity > 0)
                                {
                                    branchAccount = isBuyWayBill[0].BranchAccountCols[0];
                                    isHasShopOk = true;
                                }
                            }
                        }
                        // A CpType 1 subscription is accepted on its own, while CpType 2 also
                        // needs isHasShopOk. For example, a CpType 2 subscription whose branches
                        // all have Quantity 0 is rejected here, sets isbuyQuality, and the search
                        // moves to the next shop.
                        if ((isBuyWayBill.Count > 0 && isBuyWayBill[0].CpType == 2) && isHasShopOk != false

                            || (isBuyWayBill.Count > 0 && isBuyWayBill[0].CpType == 1))
                        {
                            isBuy = true;
                            shopid = _shop.Id;
                            // The first acceptable shop wins, so shopid and isBuyWayBill keep that
                            // shop's values for the printing step.
                            break;
                        }
                        else if (isBuyWayBill.Count > 0 && isBuyWayBill[0].CpType == 2)
                        {
                            isbuyQuality = true;
                        }
                    }
                    // If no platform 1 shop qualified, platform 11 shops are tried, skipping the
                    // shop that owns the first order. A shop accepted in this search also sets
                    // isCpType2.
                    if (!isBuy)
                    {
                        int[] otherSysArr = new int[1] { 11 };
                        IList<Sys_shop> otherShopList = ToolServer.ShopData.GetShopsBySys(otherSysArr);
                        foreach (Sys_shop _shop in otherShopList)
                        {
                            if (_shop.Id != _billOrderList[0].Shopid)
                            {
                                isBuyWayBill = IsBuyService(_billOrderList[0].Logisticscompanyid, _shop.Id);
                                if (isBuyWayBill != null && isBuyWayBill.Count > 0)
                                {
                                    if (isBuyWayBill[0].BranchAccountCols != null && isBuyWayBill[0].BranchAccountCols.Count > 0)
                                    {
                                        foreach (WaybillBranchAccount item in isBuyWayBill[0].BranchAccountCols)
                                        {
                                            if (!string.IsNullOrEmpty(defaultShopid))
                                            {
                                                if (_shop.Id == DataConvert.ToInt(defaultShopid) && !string.IsNullOrEmpty(strDefaultBranchAccount))
                                                {
                                                    if (item.BranchCode == strDefaultBranchAccount)
                                                    {
                                                        hasWayBillBranchAccount = true;
                                                        if (item.Quantity > 0)
                                                        {
                                                            branchAccount = item;
                                                            isHasShopOk = true;
                                                        }
                                                        break;
                                                    }
                                                }
                                                continue;
                                            }
                                            hasWayBillBranchAccount = false;
                                        }
                                        if (!hasWayBillBranchAccount && isBuyWayBill[0].BranchAccountCols[0].Quantity > 0)
                                        {
                                            branchAccount = isBuyWayBill[0].BranchAccountCols[0];
                                            isHasShopOk = true;
                                        }
                                    }
                                }
                                if ((isBuyWayBill.Count > 0 && isBuyWayBill[0].CpType == 2) && isHasShopOk != false

                                    || (isBuyWayBill.Count > 0 && isBuyWayBill[0].CpType == 1))
                                {
                                    isBuy = true;
                                    isCpType2 = true;
                                    shopid = _shop.Id;
                                    break;
                                }
                                else if (isBuyWayBill.Count > 0 && isBuyWayBill[0].CpType == 2)
                                {
                                    isbuyQuality = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When there are no platform 1 shops, the same search runs over platform 11
                    // shops. If there are none of those either, the single-print view is asked to
                    // show its recommendation and the method continues with isBuy still false.
                    int[] otherSysArr = new int[1] { 11 };
                    IList<Sys_shop> otherShopList = ToolServer.ShopData.GetShopsBySys(otherSysArr);
                    if (otherShopList.Count <= 0)
                    {
                        _logisticsSinglePrintView.printRecommand();
                    }
                    else
                    {
                        foreach (Sys_shop _shop in otherShopList)
                        {
                            if (_shop.Id != _billOrderList[0].Shopid)
                            {
                                isBuyWayBill = IsBuyService(_billOrderList[0].Logisticscompanyid, _shop.Id);
                                if (isBuyWayBill != null && isBuyWayBill.Count > 0)
                                {
                                    if (isBuyWayBill[0].BranchAccountCols != null && isBuyWayBill[0].BranchAccountCols.Count > 0)
                                    {
                                        foreach (WaybillBranchAccount item in isBuyWayBill[0].BranchAccountCols)
                                        {
                                            if (!string.IsNullOrEmpty(defaultShopid))
                                            {
                                                if (_shop.Id == DataConvert.ToInt(defaultShopid) && !string.IsNullOrEmpty(strDefaultBranchAccount))
                                                {
                                                    if (item.BranchCode == strDefaultBranchAccount)
                                                    {
                                                        hasWayBillBranchAccount = true;
                                                        if (item.Quantity > 0)
                                                        {
                                                            branchAccount = item;
                                                            isHasShopOk = true;
                                                        }
                                                        break;
                                                    }
                                                }
                                                continue;
                                            }
                                            hasWayBillBranchAccount = false;
                                        }
                                        if (!hasWayBillBranchAccount && isBuyWayBill[0].BranchAccountCols[0].Quantity > 0)
                                        {
                                            branchAccount = isBuyWayBill[0].BranchAccountCols[0];
                                            isHasShopOk = true;
                                        }
                                    }
                                }
                                if ((isBuyWayBill.Count > 0 && isBuyWayBill[0].CpType == 2) && isHasShopOk != false

                                    || (isBuyWayBill.Count > 0 && isBuyWayBill[0].CpType == 1))
                                {
                                    isBuy = true;
                                    isCpType2 = true;
                                    shopid = _shop.Id;
                                    break;
                                }
                                else if (isBuyWayBill.Count > 0 && isBuyWayBill[0].CpType == 2)
                                {
                                    isbuyQuality = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The chosen shop from user config is tested alone with the same branch choice.
                // Its id is parsed with Convert.ToInt32, so a non-numeric value throws
                // FormatException.
                isBuyWayBill = IsBuyService(_billOrderList[0].Logisticscompanyid, Convert.ToInt32(choiceShop));
                if (isBuyWayBill != null && isBuyWayBill.Count > 0)
                {
                    if (isBuyWayBill[0].BranchAccountCols != null && isBuyWayBill[0].BranchAccountCols.Count > 0)
                    {
                        foreach (WaybillBranchAccount item in isBuyWayBill[0].BranchAccountCols)
                        {
                            if (!string.IsNullOrEmpty(defaultShopid))
                            {
                                if (Convert.ToInt32(choiceShop) == DataConvert.ToInt(defaultShopid) && !string.IsNullOrEmpty(strDefaultBranchAccount))
                                {
                                    if (item.BranchCode == strDefaultBranchAccount)
                                    {
                                        hasWayBillBranchAccount = true;
                                        if (item.Quantity > 0)
                                        {
                                            branchAccount = item;
                                            isHasShopOk = true;
                                        }
                                        break;
                                    }
                                }
                                continue;
                            }
                            hasWayBillBranchAccount = false;
                        }
                        if (!hasWayBillBranchAccount && isBuyWayBill[0].BranchAccountCols[0].Quantity > 0)
                        {
                            branchAccount = isBuyWayBill[0].BranchAccountCols[0];
                            isHasShopOk = true;
                        }
                    }
                }
                if ((isBuyWayBill.Count > 0 && isBuyWayBill[0].CpType == 2) && isHasShopOk != false

                    || (isBuyWayBill.Count > 0 && isBuyWayBill[0].CpType == 1))
                {
                    isBuy = true;
                    shopid = Convert.ToInt32(choiceShop);
                    // isCpType2 follows the chosen shop's platform: false for platform id 1 and
                    // true otherwise, matching the two searches above.
                    Sys_shop choiceShopMode = ToolServer.ShopData.GetShopById(Convert.ToInt32(choiceShop));
                    if (choiceShopMode.Sysid == 1)
                    {
                        isCpType2 = false;
                    }
                    else
                    {
                        isCpType2 = true;
                    }
                }
                else if (isBuyWayBill.Count > 0 && isBuyWayBill[0].CpType == 2)
                {
                    isbuyQuality = true;
                }
            }

            if (isBuy)         //这个条件表示找到了可用的网点
            {
                // When isSF is set and either the month account or the card number in user config
                // is empty, AddDzmdInfoPresenter.Start is called. The loop below runs afterwards
                // in either case.
                if (isSF)
                {
                    string monthAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                    string cardNumber = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                    if (string.IsNullOrEmpty(monthAccount) || string.IsNullOrEmpty(cardNumber))
                    {
                        //添加顺丰月结转账需要的信息
                        AddDzmdInfoPresenter.Start();
                    }
                }
                // Each dictionary entry is one shipment. Its first order, Byorders, carries the
                // sender address and the CaiNiao flag, and the waybill data obtained for it is
                // then applied to every order in the entry. Empty entries are skipped.
                foreach (string key in billorderdic.Keys)
                {
                    string logisticCodes = string.Empty;
                    //拆分后物流发货的订单
                    IList<Bill_order> listBillorder = billorderdic[key];
                    if (listBillorder.Count > 0)
                    {
                        Byorders = listBillorder[0];
                        // isBuyWayBill holds the accepted shop's subscription here, because each
                        // search breaks right after accepting a shop. Only CpType 2 fills the
                        // sender address, and once isCpType1 is set here it stays true for all
                        // later entries.
                        if (isBuyWayBill[0].CpType == 2)
                        {
                            isCpType1 = true;
                            if (branchAccount != null)
                            {
                                var shippAddressCol = branchAccount.ShippAddressCols;
                                if (shippAddressCol.Count > 0)
                                {
                                    #region 新物流默认寄件人地址有问题，升级版本后保存了地址数据的id到到缓存里面
                                    // A saved address id selects the matching address of the
                                    // chosen branch, and if several match the last one wins. If
                                    // province, city or area is still empty afterwards, the
                                    // branch's first address replaces all four fields. If nothing
                                    // matched but the order already had all three values, they
                                    // stay as they were.
                                    if (!string.IsNullOrEmpty(strDefaultBranchAddress))
                                    {
                                        foreach (WaybillAddress item in shippAddressCol)
                                        {
                                            if (item.WaybillAddressId.ToString() == strDefaultBranchAddress)
                                            {
                                                Byorders.JoinProvince = item.Province;
                                                Byorders.JoinCity = item.City;
                                                Byorders.JoinArea = item.Area;
                                                Byorders.JoinDetailAddress = item.AddressDetail;
                                            }
                                        }
                                        if (string.IsNullOrEmpty(Byorders.JoinProvince) || string.IsNullOrEmpty(Byorders.JoinCity) || string.IsNullOrEmpty(Byorders.JoinArea))
                                        {
                                            Byorders.JoinProvince = shippAddressCol[0].Province;
                                            Byorders.JoinCity = shippAddressCol[0].City;
                                            Byorders.JoinArea = shippAddressCol[0].Area;
                                            Byorders.JoinDetailAddress = shippAddressCol[0].AddressDetail;
                                        }
                                    }
                                    else
                                    {
                                        Byorders.JoinProvince = shippAddressCol[0].Province;
                                        Byorders.JoinCity = shippAddressCol[0].City;
                                        Byorders.JoinArea = shippAddressCol[0].Area;
                                        Byorders.JoinDetailAddress = shippAddressCol[0].AddressDetail;
                                    }
                                    #endregion
                                }
                            }
                            else
                            {
                                // Without a chosen branch, the first address of the first branch
                                // account is used, provided both lists are non-empty.
                                if (isBuyWayBill[0].BranchAccountCols.Count > 0)
                                {
                                    var shippAddressCol = isBuyWayBill[0].BranchAccountCols[0].ShippAddressCols;
                                    if (shippAddressCol.Count > 0)
                                    {
                                        Byorders.JoinProvince = shippAddressCol[0].Province;
                                        Byorders.JoinCity = shippAddressCol[0].City;
                                        Byorders.JoinArea = shippAddressCol[0].Area;
                                        Byorders.JoinDetailAddress = shippAddressCol[0].AddressDetail;
                                    }
                                }
                            }
                        }
                        #region 增加是否菜鸟电子面单打印
                        Byorders.IsCaiNiaoPrint = isCaiNiaoPrint;
                        #endregion

                        Bill_order listOrders = null;
                        // The entry's order codes are joined with commas; for example, codes A1,
                        // A2 and A3 give "A1,A2,A3". A single order uses its own code with no
                        // comma.
                        if (listBillorder.Count > 1)
                        {
                            for (int i = 0; i < listBillorder.Count; i++)
                            {
                                if (i == listBillorder.Count - 1)
                                {
                                    logisticCodes += listBillorder[i].Ordercode;
                                }
                                else
                                {
                                    logisticCodes += listBillorder[i].Ordercode + ",";
                                }
                            }
                        }
                        else
                        {
                            logisticCodes = Byorders.Ordercode;
                        }

                        #region--检查已经有发货单号的，对发快递公司的信息和快递单号进行验证:先判断是单号存在不，然后对收件人详细地址进行获取在验证前，防止刷新后数据丢失无法验证出问题
                        // Only an order that already has both a waybill number and a short address
                        // is checked. Each failure is appended as "number:message;", and all
                        // failures are shown together after the loop without stopping it.
                        if (!string.IsNullOrEmpty(Byorders.Logisticsno) && !string.IsNullOrEmpty(Byorders.ShortAddress))
                        {
                            string checkResult = CheckPrint(Byorders, shopid, Byorders.Logisticsno, isCpType1, isCpType2);
                            if (!string.IsNullOrEmpty(checkResult))
                            {
                                strFaliedResult += Byorders.Logisticsno + ":" + checkResult + ";";
                            }
                        }
                        #endregion

                        // With no number yet, or a number whose DealType is "0" or empty, a number
                        // is requested through GetLogisticsID. Any other DealType updates the
                        // existing number through UpdateLogicticsID. Both results are passed on to
                        // GetBill.
                        if (string.IsNullOrEmpty(Byorders.Logisticsno))
                        {
                            listOrders = GetLogisticsID(Byorders, isCpType1, shopid, logisticCodes, isCpType2);
                        }
                        else
                        {
                            if (Byorders.DealType == "0" || Byorders.DealType == "")
                            {
                                listOrders = GetLogisticsID(Byorders, isCpType1, shopid, logisticCodes, isCpType2);
                            }
                            else
                            {
                                listOrders = UpdateLogicticsID(Byorders, shopid, logisticCodes, isCpType2);
                            }
                        }

                        #region 电子面单打印质量--单号和填充内容信息
                        // The same result object fills the first order and then every other order
                        // of the entry, so all orders in a shipment share its waybill data.
                        GetBill(Byorders, listOrders, shopid);
                        if (listBillorder.Count > 1)
                        {
                            //处理订单号
                            for (int i = 1; i < listBillorder.Count; i++)
                            {
                                GetBill(listBillorder[i], listOrders, shopid);
                            }
                        }
                        #endregion


                        #region --历史数据添加到的地方
                        // The entry's orders are copied into a new list before
                        // UpdateOrderLogisticNo saves their numbers.
                        IList<Bill_order> tmpArr = new List<Bill_order>();
                        foreach (var item in listBillorder)
                        {
                            tmpArr.Add(item);
                        }
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(tmpArr);
                        #endregion
                    }
                }
                // result still holds the message from AutoSaveLogisticCompany, and by this point
                // waybill numbers have already been requested and saved. On success, the settings
                // window closes, the multi-printer grid is refreshed and any check failures are
                // listed.
                if (string.IsNullOrEmpty(result))
                {
                    //对界面数据进行赋值
                    LogisticsPrintSetView.Close();
                    LogisticsPluralityPrintView.RefDataGrid(billorderdic);
                    if (!string.IsNullOrEmpty(strFaliedResult))
                    {
                        LogisticsPrintSetView.ShowMsg(strFaliedResult);
                    }
                }
                else
                {
                    //校验不通过判断
                    LogisticsPrintSetView.ShowMsg(result);
                    return;
                }
            }
            else
            {
                #region --评估部分：有物流公司的话返回物流公司名称，告诉客户账户余额不足
                #region  询问用户购买电子面单 //检验公司购买情况
                // isBuyWayBill holds the subscription list of the last shop tested. A non-empty
                // list, or a rejected CpType 2 subscription, shows a balance tip naming the
                // logistics company of the first order in the first dictionary entry, and both
                // paths stop after that entry. Otherwise, the user is offered the purchase of
                // electronic waybills.
                if (isBuyWayBill.Count > 0 || isbuyQuality)
                {
                    //通过满选中的物流公司排查购买，如果购买了查询余额，如果购买余额不足，提示余额不足。如果未购买的话 进行询问
                    foreach (string key in billorderdic.Keys)
                    {
                        IList<Bill_order> orderTmpArr = billorderdic[key];
                        if (orderTmpArr.Count <= 0)
                        {
                            break;
                        }
                        LogisticsPrintSetView.QuantityTips(orderTmpArr[0].Logisticscompany);
                        break;
                    }
                }
                else//未购买余额，未满足条件
                {
                    AddDzmdInfoPresenter.BuyDzOrderPrint();
                }
                #endregion
                #endregion
            }
        }

        /// <summary>
        /// Performs the same grouping and waybill number creation as SetPrintInfo. On success it
        /// only refreshes the grid of LogisticsPrintSetView and leaves that window open, and it
        /// returns the message in either case.
        /// </summary>
        public string SetPrintInfoView(IList<Bill_order> billOrderList, bool isUnite)
        {
            Dictionary<string, IList<Bill_order>> billorderdic = new Dictionary<string, IList<Bill_order>>();
            string result = string.Empty;
            billorderdic = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out result);
            if (string.IsNullOrEmpty(result))
            {
                //对界面数据进行赋值
                LogisticsPrintSetView.RefDataGrid(billorderdic);
            }
            return result;
        }
    }
}
