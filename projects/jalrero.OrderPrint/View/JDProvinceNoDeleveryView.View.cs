/*
 * Shows a modal list of orders that cannot use JD delivery, one grid row per dictionary entry with
 * its message. initView fills the grid and then blocks in ShowDialog until the OK button clears
 * the rows and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;

namespace jalrero.OrderPrint.View
{
    public partial class JDProvinceNoDeleveryView : DevExpress.XtraEditors.XtraForm
    {
        public JDProvinceNoDeleveryView()
        {
            InitializeComponent();
        }

        public void initView(Dictionary<Bill_order, String> dicMessage)
        {
            dgvMessage.Rows.Clear();
            if (dicMessage != null)
            {
                foreach (var item in dicMessage)
                {
                    int num = dgvMessage.Rows.Add();
                    dgvMessage.Rows[num].Cells["orderCode"].Value = item.Key.Ordercode;
                    // This column gets the same fixed value for every row; only the order code and
                    // message come from the entry.
                    dgvMessage.Rows[num].Cells["idJDDelevery"].Value = "否";
                    dgvMessage.Rows[num].Cells["message"].Value = item.Value;
                }
            }
            this.ShowDialog();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Rows are cleared before closing, so a reused instance starts empty.
            dgvMessage.Rows.Clear();
            this.Close();
        }

    }
}
