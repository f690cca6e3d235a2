/*
 * Runs a dialog where the user enters or edits product rows in a grid and saves them through the
 * order-entry presenter. A constructor either fills the grid from the presenter's products or
 * starts with five blank rows, then binds every third-party platform cell to the fixed list from
 * GetSysCodeList. Editing a row recomputes its amount, the delete link removes a row through the
 * presenter, and confirming gathers the filled rows, passes them to InsertBillProduct and exposes
 * the saved Ids in ReturnValue. Presenter must be set before confirming or deleting, because both
 * handlers call through it and neither constructor assigns it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using jalrero.WeldeNo.DbEntity;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Tool;
using jalrero.WeldeNo.IPresenter;
using jalrero.Common;
using System.Collections;

namespace jalrero.WeldeNo.View
{
    public partial class AddProductView : Form
    {
        public IOrderEnterPresenter Presenter { get; set; }
        /// <summary>
        /// Name/Value pairs that feed the product-name combo box; the edit handler appends typed
        /// names that are not yet present, so the list can grow while the dialog is open.
        /// </summary>
        IList<Bean> listProduct = new List<Bean>();
        /// <summary>
        /// Starts with five empty rows for manual entry.
        /// </summary>
        public AddProductView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            for (int i = 0; i < 5; i++)
            {
                this.dgvNewProduct.Rows.Add();
            }

            // Sizes the grid to fit its rows: five rows of 26 pixels with a 25-pixel header give 5
            // × 26 + 25 + 20 = 175. Once the grid is taller than its panel, the flow panel
            // scrolls.
            this.dgvNewProduct.Height = this.dgvNewProduct.Rows.Count * this.dgvNewProduct.RowTemplate.Height + this.dgvNewProduct.ColumnHeadersHeight + 20;
            // Must run after the rows are added, because it binds only rows that already exist.
            this.InitalSysCode();
        }

        public AddProductView(IOrderEnterPresenter EnterPresenter)
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            // Prefills one row per existing product, including its hidden ID and the text of the
            // delete link. With a null or empty list it falls back to five blank rows.
            IList<Bill_product> listproduct = EnterPresenter.getListFromProduct();
            if (listproduct != null && listproduct.Count > 0)
            {
                for (int i = 0; i < listproduct.Count; i++)
                {
                    int index = this.dgvNewProduct.Rows.Add();
                    dgvNewProduct.Rows[i].Cells["ID"].Value = listproduct[i].Id;
                    dgvNewProduct.Rows[i].Cells["productName"].Value = listproduct[i].Productname;
                    dgvNewProduct.Rows[i].Cells["sellProperty"].Value = listproduct[i].Sellproperty;
                    dgvNewProduct.Rows[i].Cells["position"].Value = listproduct[i].Position;
                    dgvNewProduct.Rows[i].Cells["outerCode"].Value = listproduct[i].Outercode;
                    dgvNewProduct.Rows[i].Cells["price"].Value = listproduct[i].Price;
                    dgvNewProduct.Rows[i].Cells["nums"].Value = listproduct[i].Nums;
                    dgvNewProduct.Rows[i].Cells["payment"].Value = listproduct[i].Payment;
                    dgvNewProduct.Rows[i].Cells["adjustfee"].Value = listproduct[i].Adjustfee;
                    dgvNewProduct.Rows[i].Cells["thirdPartySysCode"].Value = listproduct[i].ThirdPartySysCode;
                    dgvNewProduct.Rows[i].Cells["thirdPartyShopID"].Value = listproduct[i].ThirdPartyShopID;
                    dgvNewProduct.Rows[i].Cells["thirdPartyCodeOrUrl"].Value = listproduct[i].ThirdPartyOuterCodeOrUrl;
                    this.dgvNewProduct.Rows[index].Cells["del"].Value = "删除";
                }
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    this.dgvNewProduct.Rows.Add();
                }
            }

            this.dgvNewProduct.Height = this.dgvNewProduct.Rows.Count * this.dgvNewProduct.RowTemplate.Height + this.dgvNewProduct.ColumnHeadersHeight + 20;
            this.InitalSysCode();
            // Kept as the source for the product-name combo shown in
            // dgvNewProduct_EditingControlShowing.
            this.listProduct = EnterPresenter.GetProduct();
        }

        /// <summary>
        /// Gives every current row's platform combo cell the same Name/Value binding. Rows added
        /// later have no items until this runs again, which is why btnAddRow_Click calls it.
        /// </summary>
        public void InitalSysCode()
        {
            IList<Bean> listSysCode = GetSysCodeList();
            foreach (DataGridViewRow row in dgvNewProduct.Rows)
            {
                DataGridViewComboBoxCell cmb = (DataGridViewComboBoxCell)row.Cells["thirdPartySysCode"];
                cmb.DisplayMember = "Name";
                cmb.ValueMember = "Value";
                cmb.DataSource = listSysCode;
            }
        }

        //获取第三方平台编码列表
        public IList<Bean> GetSysCodeList()
        {
            // Builds a new list on each call, always in the same order. Each Bean's Name is what
            // the combo shows, and its Value is what the cell stores and what btnConfirm_Click
            // reads.
            IList<Bean> list = new List<Bean>();
            var obj = new Bean();
            obj.Name = "亚马逊";
            obj.Value = "AMAZON";
            list.Add(obj);
            var obj1 = new Bean();
            obj1.Name = "贝贝网";
            obj1.Value = "BB";
            list.Add(obj1);
            var obj2 = new Bean();
            obj2.Name = "当当网";
            obj2.Value = "DD";
            list.Add(obj2);
            var obj3 = new Bean();
            obj3.Name = "ebay";
            obj3.Value = "EBAY";
            list.Add(obj3);
            var obj4 = new Bean();
            obj4.Name = "国美";
            obj4.Value = "GM";
            list.Add(obj4);
            var obj5 = new Bean();
            obj5.Name = "京东";
            obj5.Value = "JD";
            list.Add(obj5);
            var obj6 = new Bean();
            obj6.Name = "聚美优品";
            obj6.Value = "JM";
            list.Add(obj6);
            var obj7 = new Bean();
            obj7.Name = "快手电商";
            obj7.Value = "KS";
            list.Add(obj7);
            var obj8 = new Bean();
            obj8.Name = "蘑菇街";
            obj8.Value = "PELBETEC";
            list.Add(obj8);
            var obj9 = new Bean();
            obj9.Name = "萌推";
            obj9.Value = "MT";
            list.Add(obj9);
            var obj10 = new Bean();
            obj10.Name = "蜜芽";
            obj10.Value = "MY";
            list.Add(obj10);
            var obj11 = new Bean();
            obj11.Name = "拍拍";
            obj11.Value = "PP";
            list.Add(obj11);
            var obj12 = new Bean();
            obj12.Name = "寺库";
            obj12.Value = "SK";
            list.Add(obj12);
            var obj13 = new Bean();
            obj13.Name = "苏宁";
            obj13.Value = "SN";
            list.Add(obj13);
            var obj14 = new Bean();
            obj14.Name = "凡客";
            obj14.Value = "VANCL";
            list.Add(obj14);
            var obj15 = new Bean();
            obj15.Name = "微店";
            obj15.Value = "WD";
            list.Add(obj15);
            var obj16 = new Bean();
            obj16.Name = "唯品会";
            obj16.Value = "VPH";
            list.Add(obj16);
            var obj17 = new Bean();
            obj17.Name = "小红书";
            obj17.Value = "XHS";
            list.Add(obj17);
            var obj18 = new Bean();
            obj18.Name = "小米有品";
            obj18.Value = "XMYP";
            list.Add(obj18);
            var obj19 = new Bean();
            obj19.Name = "优购";
            obj19.Value = "YG";
            list.Add(obj19);
            var obj20 = new Bean();
            obj20.Name = "1号店";
            obj20.Value = "YHD";
            list.Add(obj20);
            var obj21 = new Bean();
            obj21.Name = "云集";
            obj21.Value = "YJ";
            list.Add(obj21);
            var obj22 = new Bean();
            obj22.Name = "邮乐";
            obj22.Value = "YL";
            list.Add(obj22);
            var obj23 = new Bean();
            obj23.Name = "有赞";
            obj23.Value = "YZ";
            list.Add(obj23);
            var obj24 = new Bean();
            obj24.Name = "转转";
            obj24.Value = "ZZ";
            list.Add(obj24);
            return list;
        }

        /// <summary>
        /// Distinct Ids of the products the presenter returned from the last confirm; null until a
        /// confirm completes.
        /// </summary>
        public IList<int> ReturnValue { get; protected set; }
        
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Collects the rows to save. A row with both the product name and the merchant code
            // blank is skipped without any prompt.
            IList<Bill_product> ListBillProduct = new List<Bill_product>();
            //返回ID列表，供前台操作
            IList<int> idlist = new List<int>();
            foreach (DataGridViewRow row in dgvNewProduct.Rows)
            {
                int Id = DataConvert.ToInt(row.Cells["ID"].Value);
                string Productname = DataConvert.ToString(row.Cells["productName"].Value);
                string Sellproperty = DataConvert.ToString(row.Cells["sellProperty"].Value);
                string Position = DataConvert.ToString(row.Cells["position"].Value);
                string Outercode = DataConvert.ToString(row.Cells["outerCode"].Value);
                decimal Price = DataConvert.ToDecimal(row.Cells["price"].Value);
                int Nums = DataConvert.ToInt(row.Cells["nums"].Value);
                decimal Payment = DataConvert.ToDecimal(row.Cells["payment"].Value);
                decimal Adjustfee = DataConvert.ToDecimal(row.Cells["adjustfee"].Value);
                string ThirdPartySysCode = DataConvert.ToString(((DataGridViewComboBoxCell)row.Cells["thirdPartySysCode"]).Value);
                string ThirdPartyShopID = DataConvert.ToString(row.Cells["thirdPartyShopID"].Value);
                string ThirdPartyOuterCodeOrUrl = DataConvert.ToString(row.Cells["thirdPartyCodeOrUrl"].Value);

                if (!string.IsNullOrEmpty(Productname) || !string.IsNullOrEmpty(Outercode))
                {
                    // When exactly one of the two is filled, OK skips only this row and carries
                    // on. Cancel abandons the whole save without calling the presenter or closing
                    // the dialog.
                    if (string.IsNullOrEmpty(Productname) || string.IsNullOrEmpty(Outercode))
                    {
                        if (DevExpress.XtraEditors.XtraMessageBox.Show("商品名称，商家编码中包含空值，确定要继续操作吗？", "操作提示", System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            continue;
                        }
                        else
                        {
                            return;
                        }
                    }

                    var bill_product = new Bill_product();
                    bill_product.Id = Id;
                    // Blank text fields are stored as empty strings rather than null.
                    bill_product.Productname = Productname == null ? "" : Productname;
                    bill_product.Sellproperty = Sellproperty == null ? "" : Sellproperty;
                    bill_product.Position = Position == null ? "" : Position;
                    bill_product.Outercode = Outercode == null ? "" : Outercode;
                    bill_product.Price = Price;
                    bill_product.Nums = Nums;
                    bill_product.Payment = Payment;
                    bill_product.Adjustfee = Adjustfee;
                    bill_product.ThirdPartySysCode = ThirdPartySysCode == null ? "" : ThirdPartySysCode;
                    bill_product.ThirdPartyShopID = ThirdPartyShopID == null ? "" : ThirdPartyShopID;
                    bill_product.ThirdPartyOuterCodeOrUrl = ThirdPartyOuterCodeOrUrl == null ? "" : ThirdPartyOuterCodeOrUrl;
                    ListBillProduct.Add(bill_product);
                }
            }
            // The list the presenter returns replaces the one built here; a null result leaves
            // ReturnValue empty.
            ListBillProduct = this.Presenter.InsertBillProduct(ListBillProduct);
            if (ListBillProduct != null)
            {
                foreach (var tmp in ListBillProduct)
                {
                    // Deduplicates, so two saved rows that share an Id report it once.
                    if (!idlist.Contains(tmp.Id))
                        idlist.Add(tmp.Id);
                }
            }
            ReturnValue = idlist;
            // Setting DialogResult closes a dialog shown with ShowDialog and tells the caller to
            // read ReturnValue.
            this.DialogResult = DialogResult.OK;
        }

        private void btnAddRow_Click(object sender, EventArgs e)
        {
            this.dgvNewProduct.Rows.Add();
            // Rebinds every row, not only the new one, before the grid grows by one 26-pixel row.
            this.InitalSysCode();
            this.dgvNewProduct.Height = this.dgvNewProduct.Rows.Count * this.dgvNewProduct.RowTemplate.Height + this.dgvNewProduct.ColumnHeadersHeight + 20;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting ReturnValue or DialogResult.
            this.Close();
        }

        private void dgvNewProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Works on the current row rather than e.RowIndex. Indexes 5 to 8 are price, quantity,
            // adjustment and amount in the designer's column order, so reordering the columns
            // changes what is read and written.
            DataGridViewRow row = this.dgvNewProduct.CurrentRow;

            // The amount is left untouched until both price and quantity have values.
            if (row.Cells[5].Value == null || row.Cells[6].Value == null)
                return;

            decimal price = DataConvert.ToDecimal(row.Cells[5].Value);
            int nums = DataConvert.ToInt(row.Cells[6].Value);
            // Amount is price × quantity minus the adjustment. Price 12.5, quantity 4 and
            // adjustment 2 give 48; with no adjustment the same row gives 50.
            if (row.Cells[7].Value == null)
            {
                row.Cells[8].Value = price * nums;
            }
            else
            {
                decimal Adjustfee = DataConvert.ToDecimal(row.Cells[7].Value);
                row.Cells[8].Value = price * nums - Adjustfee;
            }
        }

        private void dgvNewProduct_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // A new tooltip is created on each edit and captured by the combo's handlers below.
            System.Windows.Forms.ToolTip tt = new System.Windows.Forms.ToolTip();
            // The grid reuses its editing control, so this removes any combo nested in it by an
            // earlier edit.
            e.Control.Controls.Clear();
            // Only text editing in column 0 gets a combo box docked over the text box.
            if (e.Control is DataGridViewTextBoxEditingControl && dgvNewProduct.CurrentCell.ColumnIndex == 0)
            {
                ComboBox cmb = new ComboBox();
                cmb.FormattingEnabled = true;
                cmb.Size = new System.Drawing.Size(120, 20);
                cmb.Dock = DockStyle.Fill;
                cmb.Cursor = Cursors.Default;
                cmb.DrawMode = DrawMode.OwnerDrawFixed;
                e.Control.Controls.Add(cmb);
                var bean = new Bean();
                var isExist = false;
                string productId = string.Empty;
                // A non-empty cell text is matched by name against listProduct. If nothing
                // matches, it is added with a fresh Guid as its Value so the combo has an item to
                // select.
                if (!string.IsNullOrEmpty(Convert.ToString(dgvNewProduct.CurrentCell.Value)))
                {
                    bean.Name = Convert.ToString(dgvNewProduct.CurrentCell.Value);
                    bean.Value = Convert.ToString(Guid.NewGuid());
                    foreach (var tmp in this.listProduct)
                    {
                        if (tmp.Name == Convert.ToString(dgvNewProduct.CurrentCell.Value))
                        {
                            isExist = true;
                            productId = tmp.Value;
                            break;
                        }
                    }

                    if (!isExist)
                        this.listProduct.Add(bean);
                }

                cmb.DataSource = this.listProduct;
                cmb.ValueMember = "Value";
                cmb.DisplayMember = "Name";
                // Selects the matched product, otherwise the entry just added.
                if (isExist && !string.IsNullOrEmpty(productId))
                    cmb.SelectedValue = productId;
                else if (!string.IsNullOrEmpty(bean.Value))
                    cmb.SelectedValue = bean.Value;
                cmb.AutoCompleteSource = AutoCompleteSource.ListItems;
                cmb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                // Both typing and picking an item write the combo's text back into the cell.
                cmb.TextChanged += (s, args) =>
                {
                    this.dgvNewProduct.CurrentCell.Value = cmb.Text;
                };

                cmb.SelectedValueChanged += (s, args) =>
                {
                    this.dgvNewProduct.CurrentCell.Value = cmb.Text;
                };

                // Owner drawing paints each item's Name and shows that name in a tooltip beside
                // the highlighted item.
                cmb.DrawItem +=
                   new System.Windows.Forms.DrawItemEventHandler((sender1, e1) =>
                   {
                       // Index is -1 when there is no item to draw.
                       if (e1.Index < 0)
                       {
                           return;
                       }

                       Bean item = cmb.Items[e1.Index] as Bean;

                       if (item != null)
                       {
                           e1.DrawBackground();
                           e1.DrawFocusRectangle();
                           e1.Graphics.DrawString(item.Name, e1.Font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), e1.Bounds.X, e1.Bounds.Y + 2);
                           if ((e1.State & DrawItemState.Selected) == DrawItemState.Selected)
                           {
                               tt.Show(item.Name, cmb, e1.Bounds.X + e1.Bounds.Width, e1.Bounds.Y + e1.Bounds.Height);
                           }
                       }
                   });
                // Hides the tooltip once the drop-down list closes.
                cmb.DropDownClosed += (s, args) =>
                {
                    tt.Hide(cmb);
                };
            }
        }

        private void dgvNewProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignores clicks that are not left-button and clicks on headers.
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // Clicking the delete link asks for confirmation, deletes through the presenter, then
            // removes the grid row. Deletion is keyed by the product-name cell, not by the hidden
            // ID.
            if (this.dgvNewProduct.Columns[e.ColumnIndex].Name == "del")
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("是否删除该商品？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    this.Presenter.DeleteBillProduct(DataConvert.ToString(this.dgvNewProduct["productName", e.RowIndex].Value));
                    this.dgvNewProduct.Rows.RemoveAt(e.RowIndex);
                }

            }
        }

        /// <summary>
        /// Disposes the designer's components before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
