// ManageShortTitleView: the product short-title dialog (商品简称库) of ManageShortTitlePresenter; no part of this tool holds it (the Mengtui tool's
// copy, part 232, needs a print setting that no part holds), the Alibaba tool's written copy: the shop's products of the downloaded orders, their
// short titles edited in the grid and saved through the presenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.VPHOrderPrint.View
{
    public class ManageShortTitleView : XtraForm
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60, 10), Width = 160 };
        private readonly TextBox txtCode = new TextBox { Location = new Point(230, 10), Width = 200 };
        private readonly DataGridView dgvProducts = new DataGridView { Location = new Point(10, 40), Size = new Size(640, 320), AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private IList<Bill_orderProduct> _products = new List<Bill_orderProduct>();

        public IManageShortTitlePresenter Present { get; set; }

        public ManageShortTitleView()
        {
            Text = "商品简称";
            ClientSize = new Size(660, 400);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            Controls.Add(new Label { Text = "网店", Location = new Point(10, 13), AutoSize = true });
            Button btnSearch = new Button { Text = "查询", Location = new Point(440, 9), Width = 70 };
            Button btnSave = new Button { Text = "保存", Location = new Point(490, 368), Width = 75 };
            Button btnClose = new Button { Text = "关闭", Location = new Point(575, 368), Width = 75 };
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn { Name = "shop", HeaderText = "网店", ReadOnly = true });
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn { Name = "productName", HeaderText = "商品名称", ReadOnly = true });
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn { Name = "outerCode", HeaderText = "商家编码", ReadOnly = true });
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn { Name = "shortTitle", HeaderText = "简称" });
            btnSearch.Click += delegate { Search(); };
            btnSave.Click += btnSave_Click;
            btnClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { cmbShop, txtCode, btnSearch, dgvProducts, btnSave, btnClose });
        }

        public void BindShop(IList<BeanWithImg> shops)
        {
            List<Bean> beans = new List<Bean> { new Bean("全部网店", "0") };
            foreach (BeanWithImg shop in shops)
            {
                beans.Add(new Bean(shop.Name, shop.Value));
            }
            cmbShop.DataSource = beans;
            cmbShop.DisplayMember = "Name";
            cmbShop.ValueMember = "Value";
            Load += delegate { Search(); };
        }

        private void Search()
        {
            Dictionary<string, string> dicShop;
            _products = Present.GetBillOrderProducts(DataConvert.ToInt(cmbShop.SelectedValue), txtCode.Text.Trim(), out dicShop) ?? new List<Bill_orderProduct>();
            dgvProducts.Rows.Clear();
            foreach (Bill_orderProduct product in _products)
            {
                string shop;
                dicShop.TryGetValue(DataConvert.ToString(product.Productonlinekey), out shop);
                dgvProducts.Rows.Add(shop, product.Productname, product.Outercode, product.Shorttitle);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvProducts.EndEdit();
            for (int i = 0; i < _products.Count; i++)
            {
                string shortTitle = DataConvert.ToString(dgvProducts.Rows[i].Cells["shortTitle"].Value).Trim();
                if (shortTitle != DataConvert.ToString(_products[i].Shorttitle))
                {
                    _products[i].Shorttitle = shortTitle;
                    Present.Update(_products[i]);
                }
            }
            XtraMessageBox.Show("保存成功！", "提示信息");
        }
    }
}
