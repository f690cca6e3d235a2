/*
 * Shows orders and their messages in a read-only grid inside a modal dialog. initView fills one
 * row per dictionary entry and then blocks in ShowDialog until the OK button clears the grid and
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.View
{
    /// <summary>
    /// 订单是否为京配
    /// </summary>
    public partial class JDProvinceNoDeleveryView : DevExpress.XtraEditors.XtraForm
    {
        public JDProvinceNoDeleveryView()
        {
            InitializeComponent();           
        }

        /// <summary>
        /// 初始化面板
        /// </summary>
        /// <param name="dicMessage"></param>
        public void initView(Dictionary<Bill_order, string> dicMessage)
        {
            // Rows from an earlier call are cleared first so that reusing the same form instance
            // does not mix old and new orders.
            dgvMessage.Rows.Clear();
            if (dicMessage != null)
            {
                foreach (KeyValuePair<Bill_order, string> kvp in dicMessage)
                {
                    int index = dgvMessage.Rows.Add();
                    dgvMessage.Rows[index].Cells["orderCode"].Value = kvp.Key.Ordercode;                   
                    // Every row gets the same fixed text because the dictionary carries only the
                    // order and its message.
                    dgvMessage.Rows[index].Cells["idJDDelevery"].Value = "否";               
                    dgvMessage.Rows[index].Cells["message"].Value = kvp.Value;                  
                }
            }

            // The caller waits here until the dialog is closed.
            this.ShowDialog();
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOK_Click(object sender, EventArgs e)
        {
            dgvMessage.Rows.Clear();
            this.Close();
        }
    }
}
