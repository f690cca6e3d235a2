// BatchEditSellerNoteView: no part of this tool holds it; written after the Amazon tool's BatchEditSellerNoteView (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// BatchEditSellerNoteView: the seller note and flag dialog (修改卖家备注/旗帜) of BatchEditSellerNotePresenter, written after the PDD tool's
// copy (part 236) with the Taobao fields of the YZ tool's (part 104): the note and flag go to Orderremark/Orderremarkflag.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.TalvoVia.IPresenter;
using DevExpress.XtraEditors;
using jalrero.TalvoVia.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.TalvoVia.View
{
    public partial class BatchEditSellerNoteView : DevExpress.XtraEditors.XtraForm
    {
        private List<Bill_order> _billOrdersList;
        public  Boolean Flag=false;

        /// <summary>
        /// 旗帜图标（图片不在任何部分中，用空白图代替）
        /// </summary>
        private static readonly Image BlankFlag = new Bitmap(16, 16);

        public BatchEditSellerNoteView()
        {
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            InitializeComponent();
            FormClosing += BatchEditSellerNoteView_FormClosing;
        }


        public IBatchEditSellerNotePresenter Presenter { get; set; }

        /// <summary>
        /// 绑定视图
        /// </summary>
        public void BindView(IList<Bill_order> billOrdersList,Dictionary<int,string> dicInfo)
        {
            dgvSellerNote.Rows.Clear();
            // The service gives null when none of the orders is found: the grid stays empty.
            if (billOrdersList == null || billOrdersList.Count <= 0)
            {
                return;
            }
            _billOrdersList = new List<Bill_order>(billOrdersList);
            foreach (Bill_order result in billOrdersList)
            {
                var index = dgvSellerNote.Rows.Add();
                var row = dgvSellerNote.Rows[index];
                row.Cells["Id"].Value = result.Id;
                row.Cells["sort"].Value = "";//打印设置项
                var sysShop = Presenter.GetSysShop(result.Shopid);//订单商店平台
                if (sysShop != null)
                {
                    row.Cells["Sys"].Value = Presenter.GetSysImg(sysShop.Sysid); //平台Logo
                    row.Cells["shop"].Value = sysShop.Name;//订单商店
                }
                row.Cells["orderCode"].Value = result.Ordercode;//订单号
                string productName;
                row.Cells["productName"].Value = dicInfo != null && dicInfo.TryGetValue(result.Id, out productName) ? productName : result.Productname;
                row.Cells["buyerNick"].Value = result.Buyernick;
                row.Cells["notePhoto"].Value = BlankFlag; //备注图片
                row.Cells["note"].Value = result.Orderremark;//备注 
            }
            this.SortGridRowHeaderIndex(dgvSellerNote);
            SetDefault(dgvSellerNote.Rows[0]);
        }

        //设置打印序号
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            var value = 1;
            if (dgvGrid.Rows.Count > 0)
                for (var i = 0; i < dgvGrid.Rows.Count; i++)
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = (value).ToString();
                        value++;
                    }
        }

        //确定       
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvSellerNote.RowCount<1)
            {
                XtraMessageBox.Show("没有数据需要修改","操作提示");
                return;
            }
            var remark = this.txtRemark.Text.Trim();//修改后的备注内容
            if (remark.Length > 250)
            {
                XtraMessageBox.Show("最多可以输入250个字符", "操作提示", MessageBoxButtons.OK);
                return;
            }
            int remarkId = GetRemarkId();
            foreach (Bill_order result in _billOrdersList)
            {
                result.Orderremark = remark;
                result.Orderremarkflag = remarkId;
            }
            // Flag is set before the presenter starts sending, so closing the form from now on
            // asks for confirmation and stops the presenter.
            Flag = true;
            this.txtRemark.Enabled = false;
            this.btnOk.Enabled = false;
            Presenter.OnUpdateRemark(_billOrdersList);  //批量修改订单备注
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Visible = true;
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置进度条
        /// </summary>
        public void SetProgress(int curValue, string progressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
        }

        //备注旗帜：1红 2黄 3绿 4蓝 5紫，都不选为0
        private int GetRemarkId()
        {
            var remarkId = 0;
            if (RB_1.Checked)
            {
                remarkId = 1;
            }
            else if (RB_2.Checked)
            {
                remarkId = 2;
            }
            else if (RB_3.Checked)
            {
                remarkId = 3;
            }
            else if (RB_4.Checked)
            {
                remarkId = 4;
            }
            else if (RB_5.Checked)
            {
                remarkId = 5;
            }
            return remarkId;
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BatchEditSellerNoteView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Flag)
            {
                if (XtraMessageBox.Show("当前正在进行备注修改，关闭窗体后，将会停止修改。是否确定要关闭窗体？", "重要提示",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    Presenter.Stop();
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void SetRadioFalse()
        {
            RB_1.Checked = false;
            RB_4.Checked = false;
            RB_3.Checked = false;
            RB_2.Checked = false;
            RB_5.Checked = false;
        }

        private void dgvSellerNote_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.RowIndex >= 0)
            {
                SetDefault(dgvSellerNote.Rows[e.RowIndex]);
            }
        }

        // 点击订单行时，下面的备注和旗帜取该订单的
        private void SetDefault(DataGridViewRow row)
        {
            this.txtRemark.Text = DataConvert.ToString(row.Cells["note"].Value);
            var Id = DataConvert.ToInt(row.Cells["Id"].Value);
            var b=this._billOrdersList.Find(p => p.Id == Id);
            switch (b.Orderremarkflag)
            {
                case 1:
                    this.RB_1.Checked = true;
                    break;
                case 2:
                    this.RB_2.Checked = true;
                    break;
                case 3:
                    this.RB_3.Checked = true;
                    break;
                case 4:
                    this.RB_4.Checked = true;
                    break;
                case 5:
                    this.RB_5.Checked = true;
                    break;
                default:
                    SetRadioFalse();
                    break;
            }
        }

        private void txtRemark_TextChanged(object sender, EventArgs e)
        {
            this.lblShow.Text = "您已输入" + this.txtRemark.Text.Length + "个字符,总共可以输入250字符。提示：备注内容只能自己看到。";
            if (this.txtRemark.Text.Length>250)
            {
                this.btnOk.Enabled = false;
                XtraMessageBox.Show("仅能添加250个字符");
             }
            else
            {
                if (!this.btnOk.Enabled)
                {
                    this.btnOk.Enabled = true;
                }
            }
        }

        private void ckbOnlyColor_CheckedChanged(object sender, EventArgs e)
        {
            if (Flag)
            {
                return;
            }
            this.txtRemark.Text = "";
            this.txtRemark.Enabled = !this.txtRemark.Enabled;
        }
    }
}
