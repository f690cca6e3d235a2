/*
 * Shows the sender (发货人) for a set of shops and stamps it onto orders before printing. InitalView
 * must run first: it stores the shop ids, lists each shop's default sender from the Presenter, and
 * fills dict with each shop's default address. The two buttons let the user change senders; the
 * hidden single-sender button overwrites every shop's entry with one address. The GetOrder
 * overloads then read dict by each order's Shopid to fill its address text and id. Check decides
 * whether enough sender data exists to go on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using Jalrero.OrderCommon.Common;
namespace jalrero.AmazonOrderPrint.View
{
    public class ChooseSalerView : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnChoosePeople;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.MemoEdit txtInfo;
        private DevExpress.XtraEditors.SimpleButton btnChooseDiffPeople;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnChoosePeople = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.txtInfo = new DevExpress.XtraEditors.MemoEdit();
            this.btnChooseDiffPeople = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtInfo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnChoosePeople
            // 
            this.btnChoosePeople.Location = new System.Drawing.Point(607, 37);
            this.btnChoosePeople.Name = "btnChoosePeople";
            this.btnChoosePeople.Size = new System.Drawing.Size(103, 27);
            this.btnChoosePeople.TabIndex = 6;
            this.btnChoosePeople.Text = "选择同一发货人";
            this.btnChoosePeople.Visible = false;
            this.btnChoosePeople.Click += new System.EventHandler(this.btnChoosePeople_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "发货人";
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(53, 10);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtInfo.Properties.Appearance.Options.UseBackColor = true;
            this.txtInfo.Properties.ReadOnly = true;
            this.txtInfo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtInfo.Size = new System.Drawing.Size(548, 51);
            this.txtInfo.TabIndex = 7;
            // 
            // btnChooseDiffPeople
            // 
            this.btnChooseDiffPeople.Location = new System.Drawing.Point(607, 10);
            this.btnChooseDiffPeople.Name = "btnChooseDiffPeople";
            this.btnChooseDiffPeople.Size = new System.Drawing.Size(103, 27);
            this.btnChooseDiffPeople.TabIndex = 8;
            this.btnChooseDiffPeople.Text = "选择发货人";
            this.btnChooseDiffPeople.Click += new System.EventHandler(this.btnChooseDiffPeople_Click);
            // 
            // ChooseSalerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnChooseDiffPeople);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.btnChoosePeople);
            this.Controls.Add(this.label2);
            this.Name = "ChooseSalerView";
            this.Size = new System.Drawing.Size(716, 67);
            ((System.ComponentModel.ISupportInitialize)(this.txtInfo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Maps shop id to the address GetOrder copies onto that shop's orders; a value can be null
        /// when the Presenter has no default for the shop.
        /// </summary>
        private Dictionary<int, Bill_deliveryAddress> dict = new Dictionary<int, Bill_deliveryAddress>();
    
        public ChooseSalerView()
        {
            InitializeComponent();
        }

        public IChooseSalerPresenter Presenter { get; set; }
        private Bill_deliveryAddress _deliveryAddress = null;//默认发货人
        private Sys_ShopDefault _shopDefault = null;

        private IList<int> shopIdList = null;//网店列表
        private void btnChooseDiffPeople_Click(object sender, EventArgs e)
        {
            Bill_deliveryAddress bill = null;

            // After the presenter's selection step, the text and dict are rebuilt from the
            // per-shop defaults the Presenter now returns.
            this.Presenter.ChooseDiffPeople(out bill);

            txtInfo.Text = "";
            DataTable dt = new DataTable();
            if (shopIdList != null)
            {
                for (int i = 0; i < shopIdList.Count; i++)
                {
                    dt = this.Presenter.GetShopDefault(shopIdList[i]);

                    // A shop with no default row adds no line, so txtInfo can stay empty, which
                    // Check reports as no sender chosen.
                    if (dt.Rows.Count != 0)
                    {
                        txtInfo.Text += "网店名：" + dt.Rows[0]["shopName"] + " 发货人：" + dt.Rows[0]["peopleInfo"] + "\r\n";
                    }
                }
                addDict();
            }

        }

        private void addDict()
        {
            // Each shop gets its current default: missing keys are added, and an existing entry is
            // replaced when a fresh lookup returns something else, so repeated calls follow
            // changes made in the Presenter.
            for (int i = 0; i < shopIdList.Count; i++)
            {
                if (!dict.ContainsKey(shopIdList[i]))//向默认地址集合里添加网店，和默认的那条地址
                {
                    dict.Add(shopIdList[i], Presenter.GetDefaultAddressByShopId(shopIdList[i]));
                }

                if (dict.ContainsKey(shopIdList[i]) && dict[shopIdList[i]] != this.Presenter.GetDefaultAddressByShopId(shopIdList[i]))//修改了网店的默认地址时，也要修改字典里的默认
                {
                    dict[shopIdList[i]] = this.Presenter.GetDefaultAddressByShopId(shopIdList[i]);
                }
            }
        }

        private void btnChoosePeople_Click(object sender, EventArgs e)
        {
            Bill_deliveryAddress addList = null;

            this.Presenter.OnChooseDeliver(out addList);

            // A chosen address wins; if none was chosen but one was set before, it falls back to
            // the Presenter's overall default; if neither exists it stays null and the text box is
            // cleared.
            if (addList != null)
            {
                _deliveryAddress = addList;
            }
            else if(_deliveryAddress != null)
            {
                _deliveryAddress = this.Presenter.GetDefaultAddress();
            }

            txtInfo.Text = GetDetailAddress(_deliveryAddress);

            // Overwrites every shop's entry, so afterwards all orders get this one address
            // regardless of shop.
            if (_deliveryAddress != null && shopIdList != null)
            {
                foreach (int shopId in shopIdList)
                {
                    dict[shopId] = _deliveryAddress;
                }
            }

        }

        /// <summary>
        /// 初始化页面，显示网店列表，默认的发货人
        /// </summary>
        public void InitalView(IList<int> shopIdList)
        {
            this.shopIdList = shopIdList;
            txtInfo.Text = "";
            if (shopIdList != null)
            {
                DataTable dt = new DataTable();
                for (int i = 0; i < shopIdList.Count; i++)
                {
                    dt = this.Presenter.GetShopDefault(shopIdList[i]);
                    if (dt.Rows.Count != 0)
                    {
                        txtInfo.Text += "网店名：" + dt.Rows[0]["shopName"] + " 发货人：" + dt.Rows[0]["peopleInfo"] + "\r\n";
                    }
                }

               addDict();
            }
        }
        //点击选择完发货人之后，显示的发货人
        private string GetDetailAddress(Bill_deliveryAddress bill)
        {
            if (bill == null)
            {
                return "";
            }
            // Builds two lines of contact fields, a blank line, then the region text from
            // GetSimpleAddress.
            return "姓名：" + bill.Contact + "      手机： " + bill.Mobile + "      电话：" + bill.Telephone + "       邮编：" + bill.Zip + "\r\n\r\n所在地区：" +GetSimpleAddress(bill);
        }

        /// <summary>
        /// 获取对应的地址
        /// </summary>
        private string GetSimpleAddress(Bill_deliveryAddress bill)
        {
            if (bill == null)
            {
                return "";
            }
            // Joins the four trimmed address parts with single spaces.
            return bill.Province.Trim()+" "+ bill.City.Trim()+" "+bill.District.Trim()+" "+bill.Streetaddress.Trim();
        }

       
        /// <summary>
        /// 查询订单的发货人
        /// </summary>
        public IList<Bill_order> GetOrder(IList<Bill_order> orderIdList)
        {
            // Every order's Shopid must be a key in dict, i.e. one of the shop ids given to
            // InitalView, or the indexer throws KeyNotFoundException.
            if (orderIdList != null && orderIdList.Count > 0)
            {
                foreach (Bill_order bill in orderIdList)
                {
                  bill.Deliveryaddress = GetSimpleAddress(dict[bill.Shopid]);
                  // Example: shop 5 mapped to an address with Id 12 gives id 12; mapped to null
                  // gives empty address text and id 0.
                  bill.Deliveryaddressid = dict[bill.Shopid] == null ? 0 : dict[bill.Shopid].Id;
                }
            }
            return orderIdList;
        }
        /// <summary>
        /// 获取订单的发货人
        /// </summary>
        public IList< Bill_order> GetOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            IList<Bill_order> ListOrder = new List<Bill_order>();

            // A null or empty outer dictionary returns null rather than an empty list.
            if (printNameAndSinglePrintInfo == null || printNameAndSinglePrintInfo.Count < 1)
            {
                return null;
            }

            foreach (Dictionary<string, IList<Bill_order>> value in printNameAndSinglePrintInfo.Values)
            {
                if (value == null || value.Count < 1)
                {
                    continue;
                }

                foreach (IList<Bill_order> orderIdList in value.Values)
                {
                    if (orderIdList == null || orderIdList.Count<1)
                    {
                        continue;
                    }
                    // Orders from all inner lists are flattened in enumeration order; two groups
                    // of two orders give a list of four, with null orders skipped.
                    foreach (Bill_order order in orderIdList)
                    {
                        if (order == null)
                        {
                            continue;
                        }
                        order.Deliveryaddress = GetSimpleAddress(dict[order.Shopid]);
                        order.Deliveryaddressid = dict[order.Shopid] == null ? 0 : dict[order.Shopid].Id;
                        ListOrder.Add(order);
                   }
                }
            }
            return ListOrder;
        }


        /// <summary>
        /// 请求京东打印的重新为订单发货人赋值
        /// </summary>
        public Dictionary<string, IList<Bill_order>> GetOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            if (dicPrintNoAndOrderList == null)
            {
                return null;
            }
            // Orders are changed in place and the same dictionary is returned, so callers holding
            // it see the new sender values.
            foreach (IList<Bill_order> orderIdList in dicPrintNoAndOrderList.Values)
            {
                if (orderIdList == null)
                {
                    continue;
                }
                foreach (Bill_order order in orderIdList)
                {
                    if (order == null)
                    {
                        continue;
                    }
                    order.Deliveryaddress = GetSimpleAddress(dict[order.Shopid]);
                    order.Deliveryaddressid = dict[order.Shopid] == null ? 0 : dict[order.Shopid].Id;
                }
            }
            return dicPrintNoAndOrderList;
        }

        public bool CheckIn()
        {
            bool flag = true;
            // InitalView must have run with a non-null list. The result is true when every shop
            // has a default address in dict, and also when the list is empty.
            for (int i = 0; i < shopIdList.Count; i++)
            {
                if (!dict.ContainsKey(shopIdList[i]) || dict[shopIdList[i]] == null)
                {
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// 发货人、发货方都没选择
        /// </summary>
        public string Check()
        {
            // Passes when a single sender was chosen or every shop has a default; it still fails
            // if the text box is empty, and an empty string means valid.
            if (_deliveryAddress == null && CheckIn() == false)
            {
                return "请选择发货人!";

            }
            if (string.IsNullOrEmpty(txtInfo.Text))
            {
                return "请选择发货人!";
            }

            return string.Empty;
        }

    }
}
