/*
 * Shows an order's product lines in a grid, one row for each line that has an online SKU key, and
 * lets the user set how many parcels each line is split into. A count can be typed into a row, or
 * the batch box can apply one count to every row. On submit, the form checks for a reason and for
 * positive counts, writes each count onto its entity, and passes the list to
 * Presenter.SplitProduct. The rows and the entities stay linked through each row's Tag. Init must
 * fill the grid, and Presenter must be set, before the split button is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using EFClass = jalrero.JdOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.IPresenter;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.View
{
    /// <summary>
    /// Dialog that sets how many parcels each product line is split into; the split itself is
    /// handed to Presenter.
    /// </summary>
    public class BearkOrderSplitView : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvSalerInfo;
        private System.Windows.Forms.Label lblTip1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txbBachEdit;
        private DevExpress.XtraEditors.SimpleButton btnBachedit;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private System.Windows.Forms.TextBox TextDesc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewImageColumn Sys;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn SkuId;
        private System.Windows.Forms.DataGridViewTextBoxColumn SplitNums;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductName;

        /// <summary>
        /// Dereferenced inside the split delegate with no null check, so it must be assigned before
        /// btnPrint_Click runs.
        /// </summary>
        public IBearkOrderSplitPresenter Presenter { get; set; }
        public BearkOrderSplitView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        /// <summary>
        /// 拆分订单合并
        /// </summary>
        public void Init(IList<EFClass.Bill_orderProduct> Productlist)
        {
            // Clearing first makes a second Init call replace the rows instead of appending to
            // them.
            dgvSalerInfo.Rows.Clear();
           // The platform image is fetched once for the current system and the same image is
           // shared by every row.
           System.Drawing.Image img = ToolServer.GetSysImg(SysHelper.CurrSysId);
           foreach (EFClass.Bill_orderProduct p in Productlist)
           {
               // Only lines with a Skuonlinekey get a row, so lines without one are never passed
               // to the split.
               if (!string.IsNullOrEmpty(p.Skuonlinekey))     //拆单的时候有个SKU编码做GroupBy
               {
                   int ledgerRowIndex = dgvSalerInfo.Rows.Add(); //添加一行
                   System.Windows.Forms.DataGridViewRow ledgerRow = dgvSalerInfo.Rows[ledgerRowIndex];
                   // Expects every ShopId to resolve to a shop, since Name is read from the result
                   // with no check.
                   Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(p.ShopId);
                   ledgerRow.Cells["Sys"].Value = img; //操作系统 
                   ledgerRow.Cells["shop"].Value = shop.Name; //网店
                   ledgerRow.Cells["orderCode"].Value = p.Ordercode; //拆单订单编号
                   ledgerRow.Cells["ProductNum"].Value = p.Nums; //产品数量
                   ledgerRow.Cells["SkuId"].Value = p.Skuonlinekey; //产品SkuId
                   // Starts blank; btnPrint_Click refuses to run while any row's value does not
                   // convert to a positive number.
                   ledgerRow.Cells["SplitNums"].Value = "";
                   ledgerRow.Cells["ProductName"].Value = p.Productname; //产品名称
                   // The Tag holds the entity itself; btnPrint_Click reads it back and writes
                   // SplitNums onto that same object.
                   ledgerRow.Tag = p;
               }
           }
        }

        #region 关闭窗体时释放资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion //关闭窗体时释放资源

        #region 当Cell内容被点击时
        private void dgvSalerInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        #endregion

        #region 批量设置拆分包裹数
        private void btnBachedit_Click(object sender, EventArgs e)
        {
            // Allows digits only, so signs and decimals are rejected; the next two checks keep the
            // value within 1–200, e.g. "250" matches here but fails the 200 limit.
            Regex regex = new Regex("^[0-9]*$");
            // Example: "0" passes the digits-only pattern but fails the <= 0 test, and "abc" fails
            // the pattern itself; either case shows the message and leaves every row unchanged.
            if (!regex.Match(DataConvert.ToString(txbBachEdit.Text)).Success || DataConvert.ToInt(txbBachEdit.Text) <= 0 || DataConvert.ToInt(txbBachEdit.Text)>200)
            {
                XtraMessageBox.Show("拆分包裹数填写不正确,请填写1-200之间的数值", "提示信息", MessageBoxButtons.OK,
            MessageBoxIcon.Asterisk);
                return;
            }
            // Sets every row, checked or not, to the entered text; it is converted to a number
            // again on submit.
            foreach (DataGridViewRow r in dgvSalerInfo.Rows)
                r.Cells["SplitNums"].Value = txbBachEdit.Text;
        }
        #endregion

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Collects the entities in grid order, and only from rows that passed the count check.
            IList<EFClass.Bill_orderProduct> ProductList = new List<EFClass.Bill_orderProduct>();
            // Trim makes a reason of only spaces count as missing.
            if (string.IsNullOrEmpty(TextDesc.Text.Trim()))
            {
                XtraMessageBox.Show("请先输入拆单原因详细!", "提示");
                return;
            }
           // Stays true only while every row so far has a positive split count.
           bool isHaveNotSplit= true;
            for (int i = 0; i < dgvSalerInfo.Rows.Count; i++)
            {
                // Tag was set in Init to the product entity, so the entity edited here is the
                // caller's own object, not a copy made by the grid.
                EFClass.Bill_orderProduct curr = dgvSalerInfo.Rows[i].Tag as EFClass.Bill_orderProduct;
                // The cell may hold an int typed in the grid or the batch text string, so it is
                // converted here. For example, "3" gives 3 and the line is split into three
                // parcels.
                int NowSplitNums = DataConvert.ToInt(dgvSalerInfo.Rows[i].Cells["SplitNums"].Value);
                if (NowSplitNums <= 0)
                {
                    isHaveNotSplit = false;
                    break;
                }
                // Written row by row, so entities before a rejected row keep the new SplitNums
                // even though nothing is split.
                curr.SplitNums = NowSplitNums;
                ProductList.Add(curr);
            }
            if (!isHaveNotSplit)
            {
                XtraMessageBox.Show("部分或全部订单未输入拆单数量!", "提示");
                return;
            }
            // The whole split runs inside the delegate handed to Excute with a null argument. The
            // delegate captures ProductList and always returns true once SplitProduct returns.
            ExcuteUseProgessBar.Excute("拆分订单", new ExcuteDelegate((obj)=> {
                this.Presenter.SplitProduct(ProductList); return true; }), null);
            // Closes once Excute returns.
            this.Close();
        }

        #region 窗体设计器生成的代码
        /// <summary>
        /// The column Name values set here ("SplitNums", "SkuId" and so on) are the keys used by
        /// Cells[...] in Init and the click handlers, so renaming a column breaks those lookups.
        /// Only SplitNums, among the columns, is left editable, while the grid itself stays
        /// editable and disallows adding or deleting rows.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle alternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle splitNumsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvSalerInfo = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.lblTip1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txbBachEdit = new System.Windows.Forms.TextBox();
            this.btnBachedit = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.TextDesc = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Sys = new System.Windows.Forms.DataGridViewImageColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SkuId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SplitNums = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalerInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSalerInfo
            // 
            this.dgvSalerInfo.AllowUserToAddRows = false;
            this.dgvSalerInfo.AllowUserToDeleteRows = false;
            alternatingStyle.BackColor = System.Drawing.SystemColors.Info;
            this.dgvSalerInfo.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dgvSalerInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSalerInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSalerInfo.CheckBoxColumnVisible = true;
            this.dgvSalerInfo.CheckedChangedWithRowSelected = true;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("Tahoma", 9F);
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSalerInfo.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvSalerInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSalerInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Sys,
            this.shop,
            this.orderCode,
            this.ProductNum,
            this.SkuId,
            this.SplitNums,
            this.ProductName});
            this.dgvSalerInfo.DispalyTotalInfo = true;
            this.dgvSalerInfo.Location = new System.Drawing.Point(3, 43);
            this.dgvSalerInfo.Name = "dgvSalerInfo";
            this.dgvSalerInfo.ReadOnly = false;
            this.dgvSalerInfo.RowHeadersWidth = 65;
            this.dgvSalerInfo.RowTemplate.Height = 23;
            this.dgvSalerInfo.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSalerInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSalerInfo.Size = new System.Drawing.Size(875, 411);
            this.dgvSalerInfo.TabIndex = 1;
            this.dgvSalerInfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSalerInfo_CellContentClick);
            // 
            // lblTip1
            // 
            this.lblTip1.AutoSize = true;
            this.lblTip1.ForeColor = System.Drawing.Color.BlueViolet;
            this.lblTip1.Location = new System.Drawing.Point(8, 16);
            this.lblTip1.Name = "lblTip1";
            this.lblTip1.Size = new System.Drawing.Size(431, 14);
            this.lblTip1.TabIndex = 14;
            this.lblTip1.Text = "提示：拆单后的子订单；会成为单独的订单,拆单后的子订单可以继续进行拆单；";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(479, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 14);
            this.label3.TabIndex = 77;
            this.label3.Text = "一键设置拆分包裹数";
            // 
            // txbBachEdit
            // 
            this.txbBachEdit.Location = new System.Drawing.Point(611, 13);
            this.txbBachEdit.Name = "txbBachEdit";
            this.txbBachEdit.Size = new System.Drawing.Size(43, 21);
            this.txbBachEdit.TabIndex = 78;
            // 
            // btnBachedit
            // 
            this.btnBachedit.Location = new System.Drawing.Point(685, 9);
            this.btnBachedit.Name = "btnBachedit";
            this.btnBachedit.Size = new System.Drawing.Size(39, 28);
            this.btnBachedit.TabIndex = 79;
            this.btnBachedit.Text = "确定";
            this.btnBachedit.Click += new System.EventHandler(this.btnBachedit_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(759, 470);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(82, 26);
            this.btnPrint.TabIndex = 80;
            this.btnPrint.Text = "拆分订单";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // TextDesc
            // 
            this.TextDesc.Location = new System.Drawing.Point(82, 474);
            this.TextDesc.Name = "TextDesc";
            this.TextDesc.Size = new System.Drawing.Size(647, 21);
            this.TextDesc.TabIndex = 81;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 477);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 14);
            this.label1.TabIndex = 82;
            this.label1.Text = "拆单原因:";
            // 
            // Sys
            // 
            this.Sys.HeaderText = "平台";
            this.Sys.Name = "Sys";
            this.Sys.ReadOnly = true;
            this.Sys.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Sys.Width = 40;
            // 
            // shop
            // 
            this.shop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.shop.HeaderText = "网店";
            this.shop.MinimumWidth = 60;
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.shop.Width = 60;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.MinimumWidth = 90;
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            this.orderCode.Width = 90;
            // 
            // ProductNum
            // 
            this.ProductNum.FillWeight = 80F;
            this.ProductNum.HeaderText = "商品数量";
            this.ProductNum.MinimumWidth = 80;
            this.ProductNum.Name = "ProductNum";
            this.ProductNum.ReadOnly = true;
            this.ProductNum.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ProductNum.Width = 80;
            // 
            // SkuId
            // 
            this.SkuId.FillWeight = 70F;
            this.SkuId.HeaderText = "SkuId";
            this.SkuId.Name = "SkuId";
            this.SkuId.ReadOnly = true;
            this.SkuId.Width = 70;
            // 
            // SplitNums
            // 
            splitNumsStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.SplitNums.DefaultCellStyle = splitNumsStyle;
            this.SplitNums.FillWeight = 150F;
            this.SplitNums.HeaderText = "拆分数量(可编辑)";
            this.SplitNums.MaxInputLength = 100;
            this.SplitNums.Name = "SplitNums";
            this.SplitNums.ReadOnly = false;
            this.SplitNums.Width = 150;
            // 
            // ProductName
            // 
            this.ProductName.FillWeight = 317F;
            this.ProductName.HeaderText = "商品名称";
            this.ProductName.MinimumWidth = 250;
            this.ProductName.Name = "ProductName";
            this.ProductName.ReadOnly = true;
            this.ProductName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ProductName.Width = 317;
            // 
            // BearkOrderSplitView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(883, 508);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TextDesc);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnBachedit);
            this.Controls.Add(this.txbBachEdit);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblTip1);
            this.Controls.Add(this.dgvSalerInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BearkOrderSplitView";
            this.Text = "拆分订单";
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalerInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
