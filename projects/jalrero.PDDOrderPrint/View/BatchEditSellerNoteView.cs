/*
 * Edits the seller remark and remark tag of a batch of orders. BindView fills the grid from the
 * orders, using the Presenter for each shop's name and platform logo. The user then picks a tag
 * radio button and types text, and OK writes the remark, the merged buyer message and the tag into
 * each order object in place before passing the same list to Presenter.OnUpdateRemark. InitialView
 * and SetProgress drive the progress bar during the update. Flag records that an update has
 * started, so closing the form asks for confirmation and stops the Presenter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.PDDOrderPrint.IPresenter;
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.PDDOrderPrint.View
{
    public partial class BatchEditSellerNoteView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds the list given to BindView; btnOk_Click changes these order objects directly and
        /// hands this same list to the presenter.
        /// </summary>
        private List<Bill_order> _billOrdersList;
        /// <summary>
        /// Set to true once OK starts the update; from then on FormClosing asks before closing and
        /// ckbOnlyColor stops reacting.
        /// </summary>
        public  Boolean Flag=false;

        public BatchEditSellerNoteView()
        {
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            InitializeComponent();
        }


        /// <summary>
        /// Must be assigned before BindView or OK runs, because both call it directly.
        /// </summary>
        public IPresenter.IBatchEditSellerNotePresenter Presenter { get; set; }

        /// <summary>
        /// 绑定视图
        /// </summary>
        public void BindView(IList<Bill_order> billOrdersList,Dictionary<int,string> dicInfo)
        {
            // Clearing first means a second BindView call replaces the rows instead of adding to
            // them.
            dgvSellerNote.Rows.Clear();
            _billOrdersList = billOrdersList as List<Bill_order>;
            foreach (Bill_order result in billOrdersList)
            {
                var index = dgvSellerNote.Rows.Add();
                var row = dgvSellerNote.Rows[index];
                row.Cells["Id"].Value = result.Id;
                row.Cells["sort"].Value = "";//打印设置项
                var sysShop = Presenter.GetSysShop(result.Shopid);//订单商店平台
                row.Cells["Sys"].Value = Presenter.GetSysImg(sysShop.Sysid); //平台Logo
                row.Cells["shop"].Value = sysShop.Name;//订单商店
                row.Cells["orderCode"].Value = result.Ordercode;//订单号
                row.Cells["productName"].Value = result.Productname;
                row.Cells["buyerNick"].Value = result.Buyernick;
                // The icon comes from RemarkTag through GetImg, so tags outside 1–5 show the 备注_0
                // image.
                row.Cells["notePhoto"].Value = GetImg(result.RemarkTag); //备注图片
                row.Cells["note"].Value = result.Orderremark;//备注 
            }
            // Runs after all rows are added so the numbering covers the whole batch.
            this.SortGridRowHeaderIndex(dgvSellerNote);
        }

        /// <summary>
        /// Maps tag values 1 to 5 to their matching images; 0, negatives and anything above 5 fall
        /// through to 备注_0.
        /// </summary>
        private Image GetImg(int orderRemarkFlag)
        {
            switch (orderRemarkFlag)
            {
                case 1:
                    return jalrero.PDDOrderPrint.View.Properties.Resources.备注_1;
                case 2:
                    return jalrero.PDDOrderPrint.View.Properties.Resources.备注_2;
                case 3:
                    return jalrero.PDDOrderPrint.View.Properties.Resources.备注_3;
                case 4:
                    return jalrero.PDDOrderPrint.View.Properties.Resources.备注_4;                     
                case 5:
                    return jalrero.PDDOrderPrint.View.Properties.Resources.备注_5;
                default:
                    return jalrero.PDDOrderPrint.View.Properties.Resources.备注_0;
                 
            }
        }

        

        //设置打印序号
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers only visible rows, one after another starting at 1; for visible, hidden,
            // visible rows the cells read 1, unchanged, 2.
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
            // The 250 limit is checked after trimming, so 252 characters with a leading and
            // trailing space still pass.
            var remark = this.txtRemark.Text.Trim();//修改后的备注内容
            if (remark.Length > 250)
            {
                XtraMessageBox.Show("最多可以输入250个字符", "操作提示", MessageBoxButtons.OK);
                return;
            }
            foreach (Bill_order result in _billOrdersList)
            {
                result.Remark = remark;
                // RemarkConver is the setting that ckbCover_CheckedChanged saves; it is read again
                // for every order, and when true the buyer message is replaced outright.
                if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDD", "RemarkConver", "")))
                {
                    result.Buyermessage = remark;//修改买家备注                     
                }
                else
                {
                    // With a slash, the remark is merged into the part after the last slash:
                    // "a/b/c" plus "x" becomes "a/b/cx", and it stays unchanged if "c" already
                    // contains "x". An empty remark is always contained, so nothing is appended.
                    if (result.Buyermessage.Contains("/"))
                    {
                        //获取原来订单里面备注，最后/符号之后的 内容
                        string ggg = result.Buyermessage.Remove(0, result.Buyermessage.LastIndexOf("/") + 1);

                        //获取原来订单里面备注，最后/符号之前的 内容

                        string Gaarrt = result.Buyermessage.Remove(result.Buyermessage.LastIndexOf("/"));
                        if (!(ggg.Contains(remark)))
                        {
                            ggg += remark;
                        }
                        result.Buyermessage = Gaarrt + "/" + ggg;//修改买家备注
                    }
                    else//数据自动换行后
                    {

                        // Without a slash the remark is appended once, only if the message does
                        // not already contain it.
                        if (!result.Buyermessage.Contains(remark))
                        {
                            result.Buyermessage = result.Buyermessage + remark;//修改买家备注
                        }
                    }
                }

                // RB_1 is checked by default; if SetRadioFalse has cleared every button, the tag
                // becomes 0.
                if (this.RB_1.Checked)
                {
                    result.RemarkTag = 1;
                }
                else if (this.RB_2.Checked)
                {
                    result.RemarkTag = 2;
                }
                else if (this.RB_3.Checked)
                {
                    result.RemarkTag = 3;
                }
                else if (this.RB_4.Checked)
                {
                    result.RemarkTag = 4;
                }
                else if (this.RB_5.Checked)
                {
                    result.RemarkTag = 5;
                }
                else
                {
                    result.RemarkTag = 0;
                }
            }
            // The editor and OK are disabled before the presenter call so the batch cannot be
            // submitted twice; Flag turns on the close confirmation.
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
            // The bar starts hidden in the designer and becomes visible only here.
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

        //备注标签一
        private int GetRemarkId()
        {
            // Returns 1 to 4 for RB_1 to RB_4; RB_5 or no selection gives 0, unlike btnOk_Click,
            // which gives 5 for RB_5.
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
            return remarkId;
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BatchEditSellerNoteView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no update started, the form closes without a prompt.
            if (Flag)
            {
                if (XtraMessageBox.Show("当前正在进行备注修改，关闭窗体后，将会停止修改。是否确定要关闭窗体？", "重要提示",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Confirming stops the running update and closes with DialogResult.OK;
                    // declining cancels the close.
                    Presenter.Stop();
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Leaves no tag selected, which btnOk_Click turns into tag 0.
        /// </summary>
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
            if (e.Button == MouseButtons.Left)
            {
                if (e.RowIndex >= 0)
                {
                    var columnIndex = e.ColumnIndex;
                }
            }
        }

        private void SetDefault(DataGridViewRow row)
        {
            // Loads the row's displayed remark into the editor, then looks up the order by the
            // hidden Id column to preset the tag buttons.
            var remark = row.Cells["note"].Value.ToString();
            this.txtRemark.Text = remark;
            var Id = DataConvert.ToInt(row.Cells["Id"].Value);
            var b=this._billOrdersList.Find(p => p.Id == Id);
            // Only flags 1 to 4 select a button; 5 and any other value clear all buttons.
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
                default:
                    SetRadioFalse();
                    break;
            }
        }

        private void txtRemark_TextChanged(object sender, EventArgs e)
        {
            // Counts the untrimmed text on every change, while btnOk_Click checks the trimmed
            // length.
            this.lblShow.Text = "您已输入" + this.txtRemark.Text.Length + "个字符,总共可以输入250字符。提示：备注内容只能自己看到。";
            if (this.txtRemark.Text.Length>250)
            {
                // Over 250 characters, OK is disabled with a message; going back under the limit
                // turns it on again.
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
            // Clearing the text raises TextChanged, which resets the counter; each check toggles
            // whether the editor can be edited.
            this.txtRemark.Text = "";
            this.txtRemark.Enabled = !this.txtRemark.Enabled;
        }

        private void ckbCover_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbCover.Checked == true)
            {
                // Saves the checkbox state as the RemarkConver setting, which btnOk_Click reads
                // for each order.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PDD", "RemarkConver", "true");
                return;
            }
            if(this.ckbCover.Checked == false)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PDD", "RemarkConver", "false");
                return;
            }
        }

        

    }
}
