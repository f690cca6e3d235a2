/*
 * Shows the sender (发货人) for delivery printing and stamps each order with a sender address.
 * InitalView stores the shop ids, lists each shop's default sender from the presenter in the
 * read-only memo, and fills dict, which maps shop id to delivery address. The two button handlers
 * either re-read the per-shop defaults or give one chosen address to every shop. The GetOrder
 * overloads then copy the address text and id from dict onto each order by its Shopid, and Check
 * and CheckIn report whether a sender is set. Most members rely on InitalView having already set
 * shopIdList and filled dict.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.IPresenter;
using DevExpress.XtraEditors;
using jalrero.OrderSaleQuery.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Data;
using Renrafen.ToolBox.DbEntity;
using jalrero.Tool.Web;
using Renrafen.ToolBox.Config;
using  jalrero.Tool;
namespace jalrero.OrderSaleQuery.View
{
    /// <summary>
    /// 选择发货人自定义控件
    /// </summary>
    public partial class ChooseSalerView : XtraUserControl
    {
        /// <summary>
        /// Address picked with the same-sender button; it persists across clicks and lets Check
        /// pass even when some shops have no default.
        /// </summary>
        private Bill_deliveryAddress _deliveryAddress;

        private Sys_ShopDefault _shopDefault;

        /// <summary>
        /// Shop id to delivery address; a value may be null when the presenter has no default for
        /// that shop, which CheckIn treats as not selected.
        /// </summary>
        Dictionary<int, Bill_deliveryAddress> dict = new Dictionary<int, Bill_deliveryAddress>();

        public ChooseSalerView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 选择发货人Presenter
        /// </summary>
        public IChooseSalerPresenter  Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// 选择其他发货人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChooseDiffPeople_Click(object sender, EventArgs e)
        {
            Bill_deliveryAddress deliveryAddress = null;
            // Afterwards the memo and dict are rebuilt from the presenter's per-shop defaults, not
            // from the ref argument.
            Presenter.ChooseDiffPeople(ref deliveryAddress);
            txtInfo.Text = "";
            DataTable dt=new DataTable();
            if (shopIdList!=null)
            {
                 for (int i = 0; i < shopIdList.Count; i++)
                {
                     // Only the first row of each shop's table is shown; shops with no row add no
                     // line to the memo.
                     dt = Presenter.GetShopDefault(shopIdList[i]);
                     if (dt.Rows.Count!=0)
                    {
                        txtInfo.Text=txtInfo.Text+"网店名："+dt.Rows[0]["shopName"]+" 发货人："+dt.Rows[0]["peopleInfo"]+"\r\n";
                    }
                  
                }
                 // Re-syncs dict so that GetOrder uses the defaults just displayed.
                 addDict();
            }
           
           
        }
        private void addDict()
        {
          // Inserts a missing shop id with the presenter's current default, then overwrites any
          // existing entry that differs from it, so after the loop every listed shop holds the
          // latest default. Entries for shop ids no longer in shopIdList are kept.
          for (int i = 0; i < shopIdList.Count; i++)
            {
                if (!dict.ContainsKey(shopIdList[i]))
                {
                    dict.Add(shopIdList[i], Presenter.GetDefaultAddressByShopId(shopIdList[i]));
                }
                if (dict.ContainsKey(shopIdList[i])&&dict[shopIdList[i]]!=Presenter.GetDefaultAddressByShopId(shopIdList[i]))
                {
                    dict[shopIdList[i]] = Presenter.GetDefaultAddressByShopId(shopIdList[i]);
                }  
            }
        }

        /// <summary>
        /// 选择同一发货人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChoosePeople_Click(object sender, EventArgs e)
        {
            Bill_deliveryAddress deliveryAddress = null;
            int sysId = 0;
           // Needs shopIdList to hold at least one id; only the first shop's platform id goes to
           // the presenter, and it stays 0 when that shop is not found.
           Sys_shop sysShop= ToolServer.ShopData.GetShopById(shopIdList[0]);
           if (sysShop!=null)
           {
               sysId = sysShop.Sysid;
           }
            Presenter.OnChooseDeliver(ref deliveryAddress,sysId);
             
            // A new pick replaces the stored address; if nothing is picked but an address was
            // stored before, it is reloaded from the presenter's default; if neither exists the
            // memo becomes empty.
            if (deliveryAddress!=null)
            {
                _deliveryAddress = deliveryAddress;
            }
            else if (_deliveryAddress!=null)
            {
                 _deliveryAddress = Presenter.GetDefaultAddress();
            }
            txtInfo.Text = GetDetailAddress(_deliveryAddress);

            // Every shop gets the same address, so every order later receives this one sender
            // regardless of its shop.
            if (_deliveryAddress != null && shopIdList != null)
            {
                foreach (int shopId in shopIdList)
                {
                    dict[shopId] = _deliveryAddress;
                }
            }
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="shopIdList"></param>
        public void InitalView(IList<int> shopIdList)
        {
            // Kept so that the button handlers, CheckIn and addDict work on the same shop ids.
            this.shopIdList = shopIdList;
            txtInfo.Text = "";
            if (shopIdList != null)
            {
               
                DataTable dt = new DataTable();
                for (int i = 0; i < shopIdList.Count; i++)
                {
                    dt = Presenter.GetShopDefault(shopIdList[i]);
                    if (dt.Rows.Count != 0)
                    {
                        txtInfo.Text = txtInfo.Text + "网店名：" + dt.Rows[0]["shopName"] + " 发货人：" + dt.Rows[0]["peopleInfo"] + "\r\n";
                    }

                }
                addDict();
            }
        }

        /// <summary>
        /// 拿到筛选的店铺Id
        /// </summary>
        private  IList<int > shopIdList;

        /// <summary>
        /// 返回详细地址
        /// </summary>
        /// <returns></returns>
        private string GetDetailAddress(Bill_deliveryAddress bill)
        {
            if (bill==null)
            {
                return "";
            }
            // Contact line, a blank line, then the region from GetSimpleAddress; a null address
            // gives an empty string.
            return "姓名：" + bill.Contact + "      手机： " + bill.Mobile + "      电话：" + bill.Telephone + "       邮编：" + bill.Zip+"\r\n\r\n所在地区："
                +GetSimpleAddress(bill);

        }

        private string GetSimpleAddress(Bill_deliveryAddress bill)
        {
            if (bill == null)
            {
                return "";
            }
            // Province, city, district and street are each trimmed, so none of them may be null; a
            // null address yields an empty string.
            return bill.Province.Trim() + " " + bill.City.Trim() + " " + bill.District.Trim() + " " + bill.Streetaddress.Trim();
        }

        /// <summary>
        /// 赋值收货人信息
        /// </summary>
        /// <param name="orderIdList"></param>
        public IList<Bill_order> GetOrder(IList<Bill_order> orderIdList)
        {
           
                // Each order's Shopid must be a key in dict or the indexer throws; a null entry
                // gives an empty address text and id 0.
                if (orderIdList!=null&&orderIdList.Count>0)
                {
                    foreach (Bill_order item in orderIdList)
                    {
                        item.Deliveryaddress = this.GetSimpleAddress(dict[item.Shopid]);
                        item.Deliveryaddressid = dict[item.Shopid] == null ? 0 : dict[item.Shopid].Id;
                    }
                }
            
             
           
            return orderIdList;
        }

        /// <summary>
        /// 赋值收货人信息 合并信息返回
        /// </summary>
        /// <param name="printNameAndSinglePrintInfo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {

            IList<Bill_order> result = new List<Bill_order>();
            // Null or empty input returns null instead of an empty list.
            if (printNameAndSinglePrintInfo==null|| printNameAndSinglePrintInfo.Count<1)
            {
                return null;
            }
            // The loop variable shadows the field, hence this.dict below.
            foreach (Dictionary<string, IList<Bill_order>> dict in  printNameAndSinglePrintInfo.Values)
            {
                if ((dict!=null)&&(dict.Count >= 1))
                {

                    foreach (IList<Bill_order> orderList in dict.Values)
                    {

                        if ((orderList!=null)&&(orderList.Count>=1))
                        {
                            foreach (Bill_order order in orderList)
                            {

                                if (order!=null)
                                {
                                    order.Deliveryaddress = this.GetSimpleAddress(this.dict[order.Shopid]);
                                    order.Deliveryaddressid = this.dict[order.Shopid] == null ? 0 : this.dict[order.Shopid].Id;
                                    // Orders are flattened into one list in dictionary enumeration
                                    // order; null orders are skipped and the inner lists are left
                                    // as they are.
                                    result.Add(order);
                                }
                            }
                        }
                    }
                }
            }
           
            return result;

        }

        /// <summary>
        /// 赋值收货人信息 合并信息返回
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <returns></returns>
        public Dictionary<string, IList<Bill_order>> GetOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            if (dicPrintNoAndOrderList==null)
            {
                return null;
            }
           
            // Orders are updated in place and the same dictionary is returned; as above, every
            // Shopid must be present in dict.
            foreach (IList<Bill_order> orderList in dicPrintNoAndOrderList.Values)
            {

                if ((orderList != null) && (orderList.Count >= 1))
                {
                    foreach (Bill_order order in orderList)
                    {

                        if (order != null)
                        {
                            order.Deliveryaddress = this.GetSimpleAddress(this.dict[order.Shopid]);
                            order.Deliveryaddressid = this.dict[order.Shopid] == null ? 0 : this.dict[order.Shopid].Id;

                        }
                    }
                }
            }
            return dicPrintNoAndOrderList;
        }

        /// <summary>
        /// 是否选择发货人
        /// </summary>
        /// <returns></returns>
        public bool CheckIn()
        {
            bool allSelected = true;
            // shopIdList must not be null. The result is true when every shop id has a default
            // address in dict.
            for (int i = 0; i < shopIdList.Count; i++)
            {
                // A shop id that is missing from dict and one mapped to null both count as not
                // selected.
                if (!dict.ContainsKey(shopIdList[i]) || dict[shopIdList[i]] == null)
                {                
                        allSelected = false;                    
                }
            }
            return allSelected;
        }

        /// <summary>
        /// 打印校验
        /// </summary>
        /// <returns></returns>
        public  string Check()
        {
            // Example: two shops, one without a default and no address picked by button, gives the
            // message; an empty memo fails as well.
            if (_deliveryAddress==null && !CheckIn())
            {
                return "请选择发货人!";
            }
            if (string.IsNullOrEmpty( txtInfo.Text))
            {
                return "请选择发货人!";
            }
            return string.Empty;
        }
    }
}
