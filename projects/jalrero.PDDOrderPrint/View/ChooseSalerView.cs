/*
 * Shows and records the sender (发货人) for each shop in a set of orders, then writes it onto those
 * orders before printing. InitalView or the choose-different button stores the shop id list,
 * rebuilds the read-only text with one line per shop found through a chain of fallback lookups,
 * and refreshes the shop-to-sender dictionary from the presenter's per-shop default. The GetOrder
 * overloads read that dictionary by each order's Shopid and set its address text and id in place.
 * The single-sender button sets a separate field that only Check reads, and Check with CheckIn
 * decides whether a sender counts as chosen. Presenter must be assigned before any of these run,
 * while the delivery presenter is fetched on first use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.DbEntity;

namespace jalrero.PDDOrderPrint.View
{
    public partial class ChooseSalerView : DevExpress.XtraEditors.XtraUserControl
    {
        public ChooseSalerView()
        {
          
            InitializeComponent();
        }
        /// <summary>
        /// 当前页面展示的订单的选择发货人
        /// </summary>
        private Bill_deliveryAddress _deliveryAddress;

        private Sys_ShopDefault _shopDefault;

        /// <summary>
        /// 订单的网店id的集合
        /// </summary>
        private IList<int> shopIdList;

        /// <summary>
        /// 当前页面展示的订单所属的网店的选择发货人
        /// </summary>
        /// int 网店Id； Bill_deliveryAddress 发货人
        private Dictionary<int, Bill_deliveryAddress> dict = new Dictionary<int, Bill_deliveryAddress>();

        /// <summary>
        /// Presenter
        /// </summary>
        public IChooseSalerPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// Presenter
        /// 获取发货人
        /// </summary>
        public IManageDeleveryPresenter _manageDeleveryPresenter { get; set; }

        /// <summary>
        /// Presenter
        /// 获取发货人
        /// </summary>
        public IManageDeleveryPresenter ManageDeleveryPresenter
        {
            get
            {
                if (_manageDeleveryPresenter == null)
                {
                    // Fetched on first read and cached in the public property, so a value assigned
                    // to _manageDeleveryPresenter beforehand is used instead.
                    _manageDeleveryPresenter = ObjectGetter.GetPresenter<IManageDeleveryPresenter>();
                }
                return _manageDeleveryPresenter;
            }
        }

        /// <summary>
        /// 选择不同发货人按钮
        /// 打开选择发货人窗体，给每个网店选择一个发货人。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChooseDiffPeople_Click(object sender, EventArgs e)
        {
            //默认地址
            Bill_deliveryAddress _DefaultAddress = null;
            // Runs the presenter's per-shop selection first, then rebuilds the text and the
            // dictionary from the current shopIdList; the out address is not read here. If
            // shopIdList is null the text is only cleared and the dictionary stays as it was.
            Presenter.ChooseDiffPeople(out _DefaultAddress);

            txtInfo.Text = "";

            DataTable dt = new DataTable();

            //增加网店ID，对网店进行选择
            if (shopIdList != null)
            {
                for (int cls = 0; cls < shopIdList.Count; cls++)
                {
                    // Lookup order per shop: the shop's default row and its deliveryAddressId,
                    // then the sender found for the shop's own id, then for shop id 0. A shop with no
                    // match in any step gets no line at all.
                    dt = Presenter.GetShopDefault(shopIdList[cls]);

                    if (dt.Rows.Count != 0)
                    {

                        // The deliveryAddressId cell must convert to an int; a DBNull cell becomes
                        // an empty string through ToString and Convert.ToInt32 then throws
                        // FormatException.
                        Bill_deliveryAddress deliAddr = ManageDeleveryPresenter.GetBillDeliveryAddress(Convert.ToInt32(dt.Rows[0]["deliveryAddressId"].ToString()));

                        if (deliAddr != null)
                        {
                            // In this branch the shop name comes from the DataTable row, while the
                            // fallback branches use Sys_shop.Name.
                            txtInfo.Text += "网店名：" + dt.Rows[0]["shopName"] + " 发货人：" + senderInfo(deliAddr) + "\r\n";
                        }
                        else
                        {
                            // shopInfo is dereferenced below without a null check, so the shop id
                            // must resolve to a shop record.
                            Sys_shop shopInfo = ToolServer.ShopData.GetShopById(shopIdList[cls]);

                            //拆分出来
                            deliAddr = ManageDeleveryPresenter.GetDeliveryInfoByShopId(shopIdList[cls]);

                            if (deliAddr != null)
                            {
                                txtInfo.Text += "网店名：" + shopInfo.Name + " 发货人：" + senderInfo(deliAddr) + "\r\n";

                            }
                            else
                            {
                                // Shop id 0 is the last fallback, giving a shop with no sender of
                                // its own the sender stored under id 0.
                                deliAddr = ManageDeleveryPresenter.GetDeliveryInfoByShopId(0);

                                if (deliAddr != null)
                                {
                                    txtInfo.Text += "网店名：" + shopInfo.Name + " 发货人：" + senderInfo(deliAddr) + "\r\n";
                                }
                            }
                        }
                    }
                    else
                    {

                        Sys_shop shopInfo = ToolServer.ShopData.GetShopById(shopIdList[cls]);

                        Bill_deliveryAddress deliAddr = ManageDeleveryPresenter.GetDeliveryInfoByShopId(shopIdList[cls]);

                        if (deliAddr != null)
                        {
                            txtInfo.Text += "网店名：" + shopInfo.Name + " 发货人：" + senderInfo(deliAddr) + "\r\n";
                        }

                        else
                        {
                            deliAddr = ManageDeleveryPresenter.GetDeliveryInfoByShopId(0);

                            if (deliAddr != null)
                            {
                                txtInfo.Text += "网店名：" + shopInfo.Name + " 发货人：" + senderInfo(deliAddr) + "\r\n";
                            }
                        }


                    }

                }

                // The text and the dictionary come from different lookups: the lines show the
                // chain above, while the dictionary holds GetDefaultAddressByShopId, which is what
                // GetOrder later applies to orders.
                addDict();
            }

        }

        /// <summary>
        /// Brings dict in line with the presenter's current default for every shop in shopIdList;
        /// shopIdList must be non-null, which both callers check first. Entries for shops no longer
        /// in the list are kept.
        /// </summary>
        private void addDict()
        {

            for (int i = 0; i < shopIdList.Count; i++)
            {
                if (!dict.ContainsKey(shopIdList[i]))
                {
                    dict.Add(shopIdList[i], Presenter.GetDefaultAddressByShopId(shopIdList[i]));

                }

                //第二次选择发货人，需要使用新的选择的发货人。
                if (dict.ContainsKey(shopIdList[i]) && dict[shopIdList[i]] != Presenter.GetDefaultAddressByShopId(shopIdList[i]))
                {
                    // The comparison uses != on Bill_deliveryAddress, and a difference makes the
                    // entry take a fresh call's result, so GetDefaultAddressByShopId can run up to
                    // three times for one shop.
                    dict[shopIdList[i]] = Presenter.GetDefaultAddressByShopId(shopIdList[i]);

                }
            }
        }

        /// <summary>
        /// 选择同一发货人按钮
        /// 直接将选择的发货人赋给_deliveryAddress
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChoosePeople_Click(object sender, EventArgs e)
        {

            Bill_deliveryAddress _DefaultAddress = null;
            // Only a non-null choice replaces _deliveryAddress; otherwise an address already set
            // is refreshed from the presenter's default, and one never set stays null.
            Presenter.OnChooseDeliver(out _DefaultAddress);

            //只有选择了才进行赋值
            if (_DefaultAddress != null)
            {
                this._deliveryAddress = _DefaultAddress;
            }

            else if (this._deliveryAddress != null)
            {
                this._deliveryAddress = Presenter.GetDefaultAddress();
            }

            // GetDetailAddress returns an empty string for null, so with no sender ever chosen the
            // text is cleared and Check then reports the missing sender.
            txtInfo.Text = GetDetailAddress(_deliveryAddress);
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        public void InitalView(IList<int> shopIdList)
        {
            // Kept for addDict, CheckIn and the click handler; a null list leaves the text empty
            // and the dictionary untouched.
            this.shopIdList = shopIdList;

            //每次重新初始化订单的时候都不清空放发货人的字典，
            //针对订单中的网店有些仅更改了打印内容而没有更改网店的那些订单，这些订单是不需要重新初始化发货信息的，所以还是不清空字典

            txtInfo.Text = "";

            if (shopIdList != null)
            {


                DataTable dt = new DataTable();

                // Example: shopIdList {5, 7}. Shop 5 has a default row whose deliveryAddressId 12
                // resolves, so its line uses the row's shopName. Shop 7 has no row and no sender
                // of its own, so the sender stored under shop 0 is shown with shop 7's name.
                for (int cls = 0; cls < shopIdList.Count; cls++)
                {
                    //获取对应的网店的发货人id，从电子面单中获取
                    dt = Presenter.GetShopDefault(shopIdList[cls]);

                    if (dt.Rows.Count != 0)
                    {

                        // Same lookup chain as in btnChooseDiffPeople_Click; a change to one
                        // branch here needs the matching change there for the two displays to
                        // agree.
                        Bill_deliveryAddress deliAddr = ManageDeleveryPresenter.GetBillDeliveryAddress(Convert.ToInt32(dt.Rows[0]["deliveryAddressId"].ToString()));

                        if (deliAddr != null)
                        {
                            txtInfo.Text += "网店名：" + dt.Rows[0]["shopName"] + " 发货人：" + senderInfo(deliAddr) + "\r\n";
                        }

                        //当电子面单中没有找到该订单对应的网店的发货人时，找其对应的网店的设置中的发货人
                        else
                        {

                            Sys_shop shopInfo = ToolServer.ShopData.GetShopById(shopIdList[cls]);

                            //拆分出来
                            deliAddr = ManageDeleveryPresenter.GetDeliveryInfoByShopId(shopIdList[cls]);

                            if (deliAddr != null)
                            {
                                txtInfo.Text += "网店名：" + shopInfo.Name + " 发货人：" + senderInfo(deliAddr) + "\r\n";

                            }
                            else
                            {
                                deliAddr = ManageDeleveryPresenter.GetDeliveryInfoByShopId(0);

                                if (deliAddr != null)
                                {
                                    txtInfo.Text += "网店名：" + shopInfo.Name + " 发货人：" + senderInfo(deliAddr) + "\r\n";
                                }
                            }

                        }
                    }
                    else
                    {

                        //如果电子面单中没有该订单对应的网店的发货人，找其对应的网店的设置中的发货人
                        Sys_shop shopInfo = ToolServer.ShopData.GetShopById(shopIdList[cls]);

                        //拆分出来
                        Bill_deliveryAddress deliAddr = ManageDeleveryPresenter.GetDeliveryInfoByShopId(shopIdList[cls]);

                        if (deliAddr != null)
                        {
                            txtInfo.Text += "网店名：" + shopInfo.Name + " 发货人：" + senderInfo(deliAddr) + "\r\n";
                        }

                        else
                        {
                            deliAddr = ManageDeleveryPresenter.GetDeliveryInfoByShopId(0);

                            if (deliAddr != null)
                            {
                                txtInfo.Text += "网店名：" + shopInfo.Name + " 发货人：" + senderInfo(deliAddr) + "\r\n";
                            }
                        }

                       
                    }

                }

                // The dictionary is refreshed only after all lines are built, and CheckIn and
                // GetOrder read it afterwards.
                addDict();
            }

        }

        /// <summary>
        /// 获取网店的发货人的详细信息
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        public string senderInfo(Bill_deliveryAddress bill)
        {

            // The result is Contact,Province,City,District,Mobile followed by the source shop;
            // Contact, Province, City and District must be non-null because Trim or ToString is
            // called on each.
            string str = "";

            str = bill.Contact.Trim() + "," + bill.Province.Trim() + "," + bill.City.Trim() + "," + bill.District.ToString().Trim() + "," + bill.Mobile;

            Sys_shop shopInfo = ToolServer.ShopData.GetShopById(Convert.ToInt32(bill.Shopid));

            if (shopInfo != null && !string.IsNullOrEmpty(shopInfo.Name))
            {

                str = str + ",来源网店：" + shopInfo.Name;
            }
            else
            {
                // When bill.Shopid resolves to no shop, or to a shop with an empty name, the
                // sender is labelled as a local sender.
                str = str + ",来源网店：本地发货人";
            }

            return str;

        }


        /// <summary>
        /// 获取详细地址
        /// </summary>
        /// <param name="bill">订单</param>
        /// <returns>详细地址</returns>
        private string GetDetailAddress(Bill_deliveryAddress bill)
        {
            if (bill == null)
            {
                return "";
            }
            // Two parts: contact, mobile, phone and zip separated by wide spaces, then a blank
            // line and the region text from GetSimpleAddress.
            string s = "姓名：" + bill.Contact + "      手机： " + bill.Mobile + "      电话：" + bill.Telephone + "       邮编：" + bill.Zip + "\r\n\r\n所在地区：" +
                       GetSimpleAddress(bill);
            return s;
        }

        /// <summary>
        /// 获取简单地址
        /// </summary>
        /// <param name="bill">发货人地址信息</param>
        /// <returns>简单地址</returns>
        private string GetSimpleAddress(Bill_deliveryAddress bill)
        {
            if (bill == null)
            {
                return "";
            }
            // Example: Province " A ", City "B", District "C ", Streetaddress "D" gives "A B C D".
            // This is the text GetOrder writes into Bill_order.Deliveryaddress; each part must be
            // non-null.
            return bill.Province.Trim() + " " + bill.City.Trim() + " " + bill.District.Trim() + " " + bill.Streetaddress.Trim();
        }
        /// <summary>
        /// 重新设置订单发货人信息
        /// </summary>
        /// <param name="orderIdList">订单id数组</param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetOrder(IList<Bill_order> orderIdList)
        {
            // Orders are changed in place and the same list is returned, null stays null. Each
            // element must be non-null, and its Shopid must be a key in dict or the indexer throws
            // KeyNotFoundException.
            if (orderIdList != null && orderIdList.Count > 0)
            {
                foreach (Bill_order order in orderIdList)
                {
                    // 此处通过网店Id设置单据的发货人信息
                    order.Deliveryaddress = GetSimpleAddress(dict[order.Shopid]);
                    // A null entry in dict gives an empty address text and id 0 rather than an
                    // exception.
                    order.Deliveryaddressid = dict[order.Shopid] == null ? 0 : dict[order.Shopid].Id;

                }
            }
            return orderIdList;
        }


        /// <summary>
        /// 重新设置订单发货人信息
        /// </summary>
        /// <param name="printNameAndSinglePrintInfo"></param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            // Flattens nested print groups into one list while setting each order's sender. A null
            // or empty outer dictionary returns null instead of an empty list, while null or empty
            // inner groups and null orders are skipped.
            IList<Bill_order> result = new List<Bill_order>();

            if (printNameAndSinglePrintInfo == null || printNameAndSinglePrintInfo.Count < 1)
            {
                return null;
            }

            foreach (Dictionary<string, IList<Bill_order>> printTemplateAndOrder in printNameAndSinglePrintInfo.Values)
            {
                if (printTemplateAndOrder == null || printTemplateAndOrder.Count < 1)
                {
                    continue;
                }

                foreach (IList<Bill_order> singlePrintOrder in printTemplateAndOrder.Values)
                {
                    if (singlePrintOrder == null || singlePrintOrder.Count < 1)
                    {
                        continue;
                    }

                    foreach (Bill_order order in singlePrintOrder)
                    {
                        if (order == null)
                        {
                            continue;
                        }

                        order.Deliveryaddress = GetSimpleAddress(dict[order.Shopid]);
                        order.Deliveryaddressid = dict[order.Shopid] == null ? 0 : dict[order.Shopid].Id;
                        // The list follows the enumeration order of the nested dictionaries, and
                        // an order object present in two groups is added twice.
                        result.Add(order);
                    }
                }
            }

            return result;
        }



        /// <summary>
        /// 重新设置订单发货人信息
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <returns></returns>
        public Dictionary<string, IList<Bill_order>> GetOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Same in-place update as the list overload, but the nested shape is kept and the same
            // dictionary is returned; null lists and null orders are skipped.
            if (dicPrintNoAndOrderList == null)
            {
                return null;
            }

            foreach (IList<Bill_order> orderIdList in dicPrintNoAndOrderList.Values)
            {
                if (orderIdList != null)
                {
                    foreach (Bill_order order in orderIdList)
                    {
                        if (order != null)
                        {
                            // Shopid must still be a dict key; an order from a shop never added by
                            // addDict is not skipped and throws KeyNotFoundException.
                            order.Deliveryaddress = GetSimpleAddress(dict[order.Shopid]);
                            order.Deliveryaddressid = dict[order.Shopid] == null ? 0 : dict[order.Shopid].Id;
                        }
                    }
                }
            }
            return dicPrintNoAndOrderList;
        }

        //检查dict里是不是有shopIdList包含的网店Id的发货人信息
        public bool CheckIn()
        {

            // Returns true for an empty shopIdList. shopIdList must have been set by InitalView or
            // this throws.
            bool check = true;

            for (int i = 0; i < shopIdList.Count; i++)
            {
                // A shop fails when it has no key or its stored default is null; the loop keeps
                // going after a failure, which only costs time since the result is already false.
                if (!dict.ContainsKey(shopIdList[i]) || dict[shopIdList[i]] == null)
                {
                    check = false;
                }

            }

            return check;

        }

        /// <summary>
        /// 检验发货人
        /// </summary>
        /// <returns>检验结果</returns>
        public string Check()
        {
            //判断shopIdList包含的网店ID的发货人信息，而不是字典中的所有的发货人信息，防止字典中会有多余的发货人，造成先前选定过发货人的假象。
            if (_deliveryAddress == null && !CheckIn())
            {
                // Passes when either one common sender was chosen or every listed shop has a
                // default address.
                return "请选择发货人!";
            }
            // Even when every sender is set, an empty text, for example when no lookup produced a
            // line for any shop, fails the check.
            if (String.IsNullOrEmpty(txtInfo.Text))
            {
                return "请选择发货人!";
            }
            // An empty string means the check passed; any other value is the message for the
            // caller to show.
            return String.Empty;
        }
    }
}
