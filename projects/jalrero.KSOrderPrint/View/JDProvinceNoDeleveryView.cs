/*
 * Shows a fixed-size modal dialog with a read-only grid of orders and one message per order.
 * initView fills the grid from the dictionary and then blocks in ShowDialog until the OK button
 * clears the grid and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.KSOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.KSOrderPrint.Common;
using Renrafen.CommonUtil;

namespace jalrero.KSOrderPrint.View
{
    /// <summary>
    ///  京配提示界面
    /// </summary>
    public class JDProvinceNoDeleveryView : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn idJDDelevery;
        private System.Windows.Forms.DataGridViewTextBoxColumn message;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btOK;

        public JDProvinceNoDeleveryView()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  初始化界面
        /// </summary>
        /// <param name="dicMessage">订单及对应的提示信息</param>
        public void initView(Dictionary<Bill_order, string> dicMessage)
        {
            // Clearing first means a reused instance shows only the new entries. A null dictionary
            // still opens the dialog, with an empty grid.
            dgvMessage.Rows.Clear();
            if (dicMessage != null)
            {
                foreach (KeyValuePair<Bill_order, string> kvp in dicMessage)
                {
                    // One row is added per entry, in the dictionary's enumeration order. Cells are
                    // addressed by the column Names set in InitializeComponent.
                    int index = dgvMessage.Rows.Add();

                    dgvMessage.Rows[index].Cells["orderCode"].Value = kvp.Key.Ordercode;
                    // The second column always gets the fixed value "否", because the dictionary
                    // carries no per-order value for it.
                    dgvMessage.Rows[index].Cells["idJDDelevery"].Value = "否";
                    dgvMessage.Rows[index].Cells["message"].Value = kvp.Value;
                }
            }
            // The call is modal, so initView returns only after the user closes the dialog.
            this.ShowDialog();
        }


        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOK_Click(object sender, EventArgs e)
        {
            this.dgvMessage.Rows.Clear();
            this.Close();
        }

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
            this.dgvMessage = new System.Windows.Forms.DataGridView();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idJDDelevery = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMessage)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvMessage
            // 
            this.dgvMessage.AllowUserToAddRows = false;
            this.dgvMessage.BackgroundColor = System.Drawing.Color.White;
            this.dgvMessage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMessage.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.orderCode,
            this.idJDDelevery,
            this.message});
            this.dgvMessage.Location = new System.Drawing.Point(3, 2);
            this.dgvMessage.Name = "dgvMessage";
            this.dgvMessage.ReadOnly = true;
            this.dgvMessage.RowTemplate.Height = 23;
            this.dgvMessage.Size = new System.Drawing.Size(600, 192);
            this.dgvMessage.TabIndex = 0;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            this.orderCode.Width = 150;
            // 
            // idJDDelevery
            // 
            this.idJDDelevery.HeaderText = "是否京配";
            this.idJDDelevery.Name = "idJDDelevery";
            this.idJDDelevery.ReadOnly = true;
            // 
            // message
            // 
            this.message.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.message.HeaderText = "信息";
            this.message.Name = "message";
            this.message.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(3, 201);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(432, 28);
            this.label1.TabIndex = 1;
            this.label1.Text = "注意：不能京配的订单，将不能使用京东快递(信息里面提示人工预分拣的订单，\r\n         建议过了15分钟左右再次请求打印京东快递).";
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(508, 204);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(84, 31);
            this.btOK.TabIndex = 45;
            this.btOK.Text = "确定";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // JDProvinceNoDeleveryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 247);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JDProvinceNoDeleveryView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "京配错误信息";
            ((System.ComponentModel.ISupportInitialize)(this.dgvMessage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
