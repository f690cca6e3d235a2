// ChooseSalerView: no part of this tool holds it; written after the Taobao order tool's ChooseSalerView (projects/jalrero.OrderPrint/View/ChooseSalerView.cs), in this tool's namespace.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;

namespace jalrero.AliC2MOrderPrint.View
{
    public class ChooseSalerView : DevExpress.XtraEditors.XtraUserControl
    {
        public ChooseSalerView()
        {
            InitializeComponent();
        }

        Dictionary<int, Bill_deliveryAddress> dict = new Dictionary<int, Bill_deliveryAddress>();


        public IChooseSalerPresenter Presenter { get; set; }

        private Bill_deliveryAddress _deliveryAddress = null;


        private Sys_ShopDefault _shopDefault = null;

        private IList<int> shopIdList = null;

        private IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnChoosePeople;
        private Label label2;
        private DevExpress.XtraEditors.MemoEdit txtInfo;
        private DevExpress.XtraEditors.SimpleButton btnChooseDiffPeople;

        private void btnChooseDiffPeople_Click(object sender, EventArgs e)
        {
            Bill_deliveryAddress bill = null;
            this.Presenter.ChooseDiffPeople(out bill);

            txtInfo.Text = "";

            // After the dialog, the per-shop listing and cache are rebuilt from the presenter.
            DataTable dt = new DataTable();
            if (shopIdList != null)
            {
                for (int i = 0; i < shopIdList.Count; i++)
                {
                    dt = Presenter.GetShopDefault(shopIdList[i]);
                    if (dt.Rows.Count != 0)
                    {
                        txtInfo.Text += "网店名：" + dt.Rows[0]["shopName"] +
                                                      " 发货人：" + dt.Rows[0]["peopleInfo"] + "\r\n";
                    }
                }

                this.addDict();
            }

        }

        /// <summary>
        /// Caches each shop's default address by shop id. Entries are added but never removed, so a
        /// shop stays present even when its default address is null.
        /// </summary>
        private void addDict()
        {
            for (int i = 0; i < shopIdList.Count; i++)
            {
                if (!dict.ContainsKey(shopIdList[i]))
                {
                    dict.Add(shopIdList[i], Presenter.GetDefaultAddressByShopId(shopIdList[i]));
                }
                // Compares references, so any different instance returned by the presenter
                // replaces the cached entry. This means the presenter may be called up to three
                // times per shop.
                if (dict.ContainsKey(shopIdList[i]) && (object)dict[shopIdList[i]] != (object)Presenter.GetDefaultAddressByShopId(shopIdList[i]))
                {
                    dict[shopIdList[i]] = Presenter.GetDefaultAddressByShopId(shopIdList[i]);
                }
            }
        }
        /// <summary>
        /// This button is hidden in InitializeComponent, so this handler runs only if the button is
        /// made visible.
        /// </summary>
        private void btnChoosePeople_Click(object sender, EventArgs e)
        {
            Bill_deliveryAddress bill = null;
            this.Presenter.OnChooseDeliver(out bill);

            if (bill != null)
            {
                this._deliveryAddress = bill;
            }
            // If the dialog returns nothing after a sender was already chosen, the presenter's
            // default replaces that sender. If none was chosen yet, it stays null and the text is
            // cleared.
            if (bill == null && this._deliveryAddress != null)
            {
                this._deliveryAddress = Presenter.GetDefaultAddress();
            }

            txtInfo.Text = this.GetDetailAddress(this._deliveryAddress);

            if (this._deliveryAddress != null && this.shopIdList != null)
            {
                foreach (int shopId in this.shopIdList)
                {
                    this.dict[shopId] = this._deliveryAddress;
                }
            }
        }
        public void InitalView(IList<int> shopIdList)
        {
            this.shopIdList = shopIdList;
            txtInfo.Text = "";
            if (shopIdList != null)
            {
                DataTable dt = new DataTable();
                for (int i = 0; i < shopIdList.Count; i++)
                {
                    // Only the first row per shop is shown. Shops without rows are left out of the
                    // text but still cached.
                    dt = Presenter.GetShopDefault(shopIdList[i]);
                    if (dt.Rows.Count != 0)
                    {
                        txtInfo.Text += "网店名：" + dt.Rows[0]["shopName"] +
                                                      " 发货人：" + dt.Rows[0]["peopleInfo"] + "\r\n";
                    }

                }

                this.addDict();
            }
        }

        private string GetDetailAddress(Bill_deliveryAddress bill)
        {
            if (bill == null)
            {
                return "";
            }
            return "姓名：" + bill.Contact +
                    "      手机： " + bill.Mobile +
                    "      电话：" + bill.Telephone +
                    "       邮编：" + bill.Zip +
                    "\r\n\r\n所在地区：" + this.GetSimpleAddress(bill);
        }

        private string GetSimpleAddress(Bill_deliveryAddress bill)
        {
            if (bill == null)
            {
                return "";
            }
            // Each part is trimmed, so none of them may be null.
            return bill.Province.Trim() + " " +
                      bill.City.Trim() + " " + bill.District.Trim() + " " + bill.Streetaddress.Trim();
        }

        public IList<Bill_order> GetOrder(IList<Bill_order> orderIdList)
        {
            // Null or empty input is returned as is.
            if (orderIdList != null && orderIdList.Count > 0)
            {
                foreach (Bill_order order in orderIdList)
                {
                    // Every order's Shopid must be in shopIdList from InitalView; otherwise the
                    // indexer throws KeyNotFoundException. A shop with no default gets an empty
                    // address and id 0.
                    order.Deliveryaddress = GetSimpleAddress(dict[order.Shopid]);
                    order.Deliveryaddressid = dict[order.Shopid] == null ? 0 : dict[order.Shopid].Id;
                }
            }
            return orderIdList;

        }
        //添加按印查询功能的实现方法
        public IList<Bill_order> GetOrder(Dictionary<string,Dictionary<string,IList<Bill_order>>>  printNameAndSinglePrintInfo )
        {
            IList<Bill_order> resultOrder = new List<Bill_order>();

            // Null or empty input gives null, not an empty list. Null orders are skipped and left
            // out of the flattened result.
            if (printNameAndSinglePrintInfo == null || printNameAndSinglePrintInfo.Count < 1)
            {
                return null;
            }
            foreach (var dic in printNameAndSinglePrintInfo.Values)
            {
                if (dic == null || dic.Count < 1)
                {
                    continue;
                }
                foreach (var list in dic.Values)
                {
                    if (list == null || list.Count < 1)
                    {
                        continue;
                    }
                    foreach (Bill_order order in list)
                    {
                        if (order!=null)
                        {
                            order.Deliveryaddress = GetSimpleAddress(dict[order.Shopid]);
                            order.Deliveryaddressid = dict[order.Shopid] == null ? 0 : dict[order.Shopid].Id;
                            resultOrder.Add(order);
                        }
                    }
                }
            }
            return resultOrder;
        }
        public Dictionary<string,IList<Bill_order>> GetOrder(Dictionary<string, IList<Bill_order >> dicPrintNoAndOrderList)
        {
            if (dicPrintNoAndOrderList==null)
            {
                return null;
            }

            // Orders are updated in place, and the same dictionary is returned.
            foreach (var list in dicPrintNoAndOrderList.Values)
            {
                if (list!=null)
                {
                    foreach (var order in list)
                    {
                        if (order!=null)
                        {
                            order.Deliveryaddress = GetSimpleAddress(dict[order.Shopid]);
                            order.Deliveryaddressid = dict[order.Shopid] == null ? 0 : dict[order.Shopid].Id;
                        }
                    }
                }
            }
            return dicPrintNoAndOrderList;

        }


        /// <summary>
        /// 对该单子本身的发货地址进行验证
        /// </summary>
        /// <returns></returns>
        public bool CheckIn()
        {
            bool allShopsHaveAddress = true;
            // Requires InitalView to have been called with a non-null list.
            for (int i = 0; i < shopIdList.Count; i++)
            {
                if (!dict.ContainsKey(shopIdList[i]) || dict[shopIdList[i]] == null)
                {
                    allShopsHaveAddress = false;
                }
            }

            return allShopsHaveAddress;
        }


        /// <summary>
        /// 检测是否输入发货地址
        /// </summary>
        /// <returns></returns>
        public string Check()
        {
            // Fails only when no single sender was chosen and some shop has no cached default address.
            if (_deliveryAddress == null && !CheckIn())
            {
                return "请选择发货人!";
            }
            // An empty text box also fails, for example when no shop has a default row and no
            // sender was picked.
            if (string.IsNullOrEmpty(txtInfo.Text))
            {
                return "请选择发货人!";
            }
            return string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnChoosePeople = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new Label();
            this.txtInfo = new DevExpress.XtraEditors.MemoEdit();
            this.btnChooseDiffPeople = new DevExpress.XtraEditors.SimpleButton();
            ((ISupportInitialize)(this.txtInfo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnChoosePeople
            // 
            this.btnChoosePeople.Location = new Point(607, 37);
            this.btnChoosePeople.Name = "btnChoosePeople";
            this.btnChoosePeople.Size = new Size(103, 27);
            this.btnChoosePeople.TabIndex = 6;
            this.btnChoosePeople.Text = "选择同一发货人";
            this.btnChoosePeople.Visible = false;
            this.btnChoosePeople.Click += new EventHandler(this.btnChoosePeople_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(4, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(43, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "发货人";
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new Point(53, 10);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Properties.Appearance.BackColor = SystemColors.Window;
            this.txtInfo.Properties.Appearance.Options.UseBackColor = true;
            this.txtInfo.Properties.ReadOnly = true;
            this.txtInfo.Properties.ScrollBars = ScrollBars.None;
            this.txtInfo.Size = new Size(548, 51);
            this.txtInfo.TabIndex = 7;
            // 
            // btnChooseDiffPeople
            // 
            this.btnChooseDiffPeople.Location = new Point(607, 10);
            this.btnChooseDiffPeople.Name = "btnChooseDiffPeople";
            this.btnChooseDiffPeople.Size = new Size(103, 27);
            this.btnChooseDiffPeople.TabIndex = 8;
            this.btnChooseDiffPeople.Text = "选择发货人";
            this.btnChooseDiffPeople.Click += new EventHandler(this.btnChooseDiffPeople_Click);
            // 
            // ChooseSalerView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnChooseDiffPeople);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.btnChoosePeople);
            this.Controls.Add(this.label2);
            this.Name = "ChooseSalerView";
            this.Size = new Size(716, 67);
            ((ISupportInitialize)(this.txtInfo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
