/*
 * A user control that picks the sender address for each shop and writes it onto orders. InitalView
 * stores the shop ids, shows each shop's default sender in the read-only memo and fills dict
 * through addDict. btnChooseDiffPeople opens the presenter's per-shop dialog and then rebuilds
 * that display and dict. btnChoosePeople, hidden at start, applies one sender to every listed
 * shop. The GetOrder overloads then look up dict by each order's Shopid, so InitalView must run
 * first with every shop those orders use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using jalrero.BBOrderPrint.IPresenter;
using jalrero.BBOrderPrint.DbEntity;
using System.Collections;
namespace jalrero.BBOrderPrint.View
{
    public partial class ChooseSalerView : DevExpress.XtraEditors.XtraUserControl
    {
        public ChooseSalerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before InitalView or any button click, since all of them call into it.
        /// </summary>
        public IChooseSalerPresenter Presenter
        {
            get;
            set;
        }



        /// <summary>
        /// Single sender chosen with btnChoosePeople; while it is non-null, Check passes without
        /// consulting CheckIn.
        /// </summary>
        Bill_deliveryAddress _deliveryAddress = null;				
		Sys_ShopDefault _shopDefault=null;

        //网店ID列表
        IList<int> shopIdList = null;

        //记录网店和收件人信息对应表
        Dictionary<int,Bill_deliveryAddress> dict=new Dictionary<int,Bill_deliveryAddress> ();


        /// <summary>
        /// The address returned through newBill is not read here; after the dialog the memo and
        /// dict are rebuilt from the presenter's per-shop defaults.
        /// </summary>
        private void btnChooseDiffPeople_Click(object sender, EventArgs e)
        {
            Bill_deliveryAddress newBill = null;
            //弹出发货人的选择
            Presenter.ChooseDiffPeople(ref newBill);
                        
            //界面显示发货人信息
            txtInfo.Text = string.Empty;

            // Only the first row of each shop's table is shown, and shops whose table has no rows
            // get no line in the memo.
            DataTable dataTableShopDefault = new DataTable();
            if (shopIdList != null)
            {
                for (int i = 0; i < shopIdList.Count; i++)
                {
                    dataTableShopDefault = Presenter.GetShopDefault(shopIdList[i]);
                    if (dataTableShopDefault.Rows.Count != 0)
                    {
                        txtInfo.Text += "网店名：" + dataTableShopDefault.Rows[0]["shopName"] + " 发货人：" + dataTableShopDefault.Rows[0]["peopleInfo"] + "\r\n";
                    }
                }

                // Refreshes dict so senders changed in the dialog reach the orders.
                addDict();
            }
        }
        //向字典中添加数据
        private void addDict()
        { 
            // Missing shops are added, then any entry that differs from the presenter's current
            // default is replaced, so every listed shop ends holding that default, which also
            // overwrites a single sender set earlier by btnChoosePeople.
            for (int i = 0; i < shopIdList.Count; i++)
            {
                if (!dict.ContainsKey(shopIdList[i]))
                {
                    // A null address can be stored. CheckIn treats it as missing, and
                    // GetOrder writes an empty address with id 0.
                    dict.Add(shopIdList[i], Presenter.GetDefaultAddressByShopId(shopIdList[i]));
                }

                if ((dict.ContainsKey(shopIdList[i]) )&& (dict[shopIdList[i]] != Presenter.GetDefaultAddressByShopId(shopIdList[i])))
                {
                    dict[shopIdList[i]] = Presenter.GetDefaultAddressByShopId(shopIdList[i]);
                }
              
            }
           
        }
        /// <summary>
        /// If the dialog returns an address it becomes the single sender; if it returns null and
        /// one was set before, the presenter's general default replaces it; if none was ever set,
        /// it stays null and the memo is cleared.
        /// </summary>
        private void btnChoosePeople_Click(object sender, EventArgs e)
        {
            Bill_deliveryAddress newBill = null;

            //若之前为选择同一发货人则设置发货人
            Presenter.OnChooseDeliver(ref newBill);

            //单选
            if (newBill !=null )
            {
                _deliveryAddress = newBill;
            }
            //若cancel则不会赋值
            //多选，第一次单选，再次点选择发货人，不给_deliveryAddress赋空值
            //注：正常情况下_deliveryAddress不会为空
            else if (_deliveryAddress != null)
            {
                _deliveryAddress = Presenter.GetDefaultAddress();
            }

			//界面显示发货人信息
            txtInfo.Text = this.GetDetailAddress(_deliveryAddress);			

            // Overrides every per-shop entry with the single sender, adding keys for shops not yet
            // in dict.
            if (_deliveryAddress != null && shopIdList != null)
            {
                foreach (int shopId in shopIdList)
                {
                    dict[shopId] = _deliveryAddress;
                }
            }
		}


        /// <summary>
        /// Must be called before CheckIn, which reads shopIdList without a null test.
        /// </summary>
        public  void  InitalView(IList<int> shopIdList)
        {
            this.shopIdList = shopIdList;//给全局变量赋值
            txtInfo.Text = string.Empty;

            DataTable dataTableShopDefault = new DataTable();
            if (shopIdList != null)
            {
                for (int i = 0; i < shopIdList.Count; i++)
                {
                    dataTableShopDefault = Presenter.GetShopDefault(shopIdList[i]);
                    if (dataTableShopDefault.Rows.Count != 0)
                    {
                        txtInfo.Text += "网店名：" + dataTableShopDefault.Rows[0]["shopName"] + " 发货人：" + dataTableShopDefault.Rows[0]["peopleInfo"] + "\r\n";
                    }
                }

                addDict();
            }            
        }

		
		private string GetDetailAddress(Bill_deliveryAddress bill)
		{
			if (bill == null)
				return "";
			// Produces a contact line and, after a blank line, the region line built by
			// GetSimpleAddress.
			return "姓名：" + bill.Contact +"      手机： " +bill.Mobile+"      电话："+bill.Telephone+"       邮编："+bill.Zip  +"\r\n\r\n所在地区：" + GetSimpleAddress(bill);
		}
		private string GetSimpleAddress(Bill_deliveryAddress bill)
		{
			if (bill == null)
				return "";
			// Each of the four parts is trimmed, so none of them may be null; parts are joined
			// with single spaces.
			return bill.Province.Trim() + " " + bill.City.Trim() + " " + bill.District.Trim() + " " + bill.Streetaddress.Trim();
		}


        //将地址赋给单据对象
        public IList<Bill_order> GetOrder(IList<Bill_order> orderIdList)
        {
            // Orders are changed in place and the same list is returned; a null or empty list
            // comes back unchanged.
            if (orderIdList != null && orderIdList.Count > 0)
            {                
                    foreach (Bill_order order in orderIdList)
                    {
                        // Every order's Shopid must be a key in dict; a null entry gives an empty
                        // address and id 0.
                        order.Deliveryaddress = GetSimpleAddress(dict[order.Shopid]);
                        order.Deliveryaddressid = dict[order.Shopid] == null ? 0 : dict[order.Shopid].Id;
                    }

               
            }            
            return orderIdList;
        }


        //将地址赋给单据对象       
        public IList<Bill_order> GetOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            // Flattens the nested dictionaries into one list, skipping null or empty inner
            // collections and null orders; a null or empty outer dictionary returns null, not an
            // empty list.
            IList<Bill_order> lstRetOrder = new List<Bill_order>();
            if (printNameAndSinglePrintInfo == null || printNameAndSinglePrintInfo.Count < 1)
            {
                return null;
            }

            foreach (Dictionary<string, IList<Bill_order>> name in printNameAndSinglePrintInfo.Values)
            {
                if (name != null &&  name.Count >= 1)
                {
                    foreach (IList<Bill_order> singlePrint in name.Values)
                    {
                        if (singlePrint != null && singlePrint.Count >= 1)
                        {
                            foreach (Bill_order order in singlePrint)
                            {
                                if (order != null)
                                {
                                    order.Deliveryaddress = GetSimpleAddress(dict[order.Shopid]);
                                    order.Deliveryaddressid = dict[order.Shopid] == null ? 0 : dict[order.Shopid].Id;
                                    lstRetOrder.Add(order);
                                }
                            }
                        }
                    }
                }
            }    

            return lstRetOrder;
        }


        /// <summary>
        /// Same per-order stamping as the other overloads, but returns the input dictionary itself,
        /// with its orders changed in place.
        /// </summary>
        public Dictionary<string, IList<Bill_order>> GetOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            if (dicPrintNoAndOrderList == null)
                return null;

            foreach (IList<Bill_order> orderList in dicPrintNoAndOrderList.Values)
            {
                if (orderList != null)
                {
                    foreach (Bill_order order in orderList)
                    {
                        if (order != null)
                        {
                            order.Deliveryaddress = GetSimpleAddress(dict[order.Shopid]);
                            order.Deliveryaddressid = dict[order.Shopid] == null ? 0 : dict[order.Shopid].Id;
                        }
                        
                    }
                }
            }

            return dicPrintNoAndOrderList;
        }

        //检查每个网店是否都有发货人信息
        public bool CheckIn()
        {
            // Scans every shop without stopping at the first miss; an empty list yields true.
            bool result = true;
            for (int i = 0; i < shopIdList.Count; i++)
            {
                if (!dict.ContainsKey(shopIdList[i]) || dict[shopIdList[i]] == null) { 
                    result = false;
                }                
            }
            
            return result;
        }

        /// <summary>
        /// Returns an error message, or an empty string when a sender is ready; an empty memo fails
        /// even when every shop has an entry in dict.
        /// </summary>
        public string Check()
        {
            if (_deliveryAddress == null && !CheckIn())
            {
                return "请选择发货人!";
            }

            if(string.IsNullOrEmpty(txtInfo.Text))
            {
                return "请选择发货人!";
            }

            return string.Empty;
        }

    }
}
