/*
 * Shows a grid of orders, takes one seller remark from the user, writes that remark and a flag
 * into every listed order, and hands the whole list to the presenter to update. BindView fills the
 * grid and keeps the order list that btnOk_Click later changes. Clicking a row copies that row's
 * remark into the text box, whose TextChanged handler keeps the 256-character counter and the OK
 * button in step. Flag marks that an update has started: OK then stays disabled, and closing the
 * form asks for confirmation before calling Presenter.Stop. InitialView and SetProgress let a
 * caller show and advance the progress bar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using jalrero.YZOrderPrint.Common;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using System.Drawing.Imaging;

namespace jalrero.YZOrderPrint.View
{
    /// <summary>
    /// 批量修改网卖家备注界面类
    /// </summary>
    public partial class BatchEditSellerNoteView : XtraForm
    {
        /// <summary>
        /// 停止
        /// </summary>
        public bool Flag = false;

        /// <summary>
        /// 批量修改订单备注实体列表
        /// </summary>
        private List<Bill_order> _billOrdersList;

        /// <summary>
        /// 批量修改卖家备注
        /// </summary>
        public BatchEditSellerNoteView()
        {
            // The icon is set before InitializeComponent builds the controls.
            Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        /// <summary>
        /// Presenter
        /// </summary>
        public IBatchEditSellerNotePresenter Presenter { get; set; }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="billOrdersList">订单列表</param>
        /// <param name="dicInfo">订单商品信息</param>
        public void BindView(IList<Bill_order> billOrdersList, Dictionary<int, string> dicInfo)
        {
            // The grid is cleared first, so an early return below leaves it empty and the stored
            // order list unchanged.
            dgvSellerNote.Rows.Clear();
            if (billOrdersList == null || billOrdersList.Count <= 0)
            {
                return;
            }

            // dicInfo must hold an entry for every order Id, because the indexer used further down
            // throws for a missing key.
            if (dicInfo == null || dicInfo.Count <= 0)
            {
                return;
            }

            // This stored list, not the grid rows, is what btnOk_Click changes and passes to the
            // presenter.
            _billOrdersList = billOrdersList as List<Bill_order>;
            int index;
            DataGridViewRow dataRow;
            foreach (Bill_order item in billOrdersList)
            {
                index = dgvSellerNote.Rows.Add();
                dataRow = dgvSellerNote.Rows[index];
                dataRow.Cells["Id"].Value = item.Id;
                // The sequence cell starts empty and is numbered by SortGridRowHeaderIndex once
                // every row exists.
                dataRow.Cells["sort"].Value = "";
                Sys_shop sysShop = Presenter.GetSysShop(item.Shopid);
                dataRow.Cells["Sys"].Value = Presenter.GetSysImg(sysShop.Sysid);
                dataRow.Cells["shop"].Value = sysShop.Name;
                dataRow.Cells["orderCode"].Value = item.Ordercode;
                dataRow.Cells["productName"].Value = dicInfo[item.Id];
                dataRow.Cells["buyerNick"].Value = item.Buyernick;
                dataRow.Cells["notePhoto"].Value = GetImg(item.Orderremarkflag);
                dataRow.Cells["note"].Value = item.Orderremark;
            }
            SortGridRowHeaderIndex(dgvSellerNote);
        }

        /// <summary>
        /// 根据订单备注旗帜获取相应图片
        /// </summary>
        /// <param name="orderRemarkFlag"></param>
        /// <returns></returns>
        private Image GetImg(int orderRemarkFlag)
        {
            // Flags 1 to 5 each get their own image; any other value, including 0 or a negative
            // number, falls through to the default image.
            switch (orderRemarkFlag)
            {
                case 1:
                    return Properties.Resources.备注_1;
                case 2:
                    return Properties.Resources.备注_2;
                case 3:
                    return Properties.Resources.备注_3;
                case 4:
                    return Properties.Resources.备注_4;
                case 5:
                    return Properties.Resources.备注_5;
            }
            return Properties.Resources.备注_0;
        }

        /// <summary>
        /// 序列化平台表gridControl行索引系列号
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Only visible rows are numbered, so the numbers stay continuous. For example, with
            // three rows and the second one hidden, the first and third get "1" and "2" and the
            // hidden row keeps its old value.
            int num = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = num.ToString();
                        num++;
                    }
                }
            }
        }

        /// <summary>
        /// 确定方法
        /// </summary>
        /// <param name="sender">发送对象</param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // An empty grid means BindView returned early, so the order list is never read in that
            // case.
            if (dgvSellerNote.RowCount < 1)
            {
                XtraMessageBox.Show(@"没有数据需要修改", @"操作提示");
                return;
            }

            int remarkId = GetRemarkId();
            string remark = txtRemark.Text.Trim();
            // The length check runs on the trimmed text, while the TextChanged check counts
            // spaces. So 255 characters plus two trailing spaces already disable OK there, even
            // though they would pass this check.
            if (remark.Length > 256)
            {
                XtraMessageBox.Show(@"最多可以输入256个字符", @"操作提示", MessageBoxButtons.OK);
                return;
            }

            // Every order in the list gets the same flag and remark in memory before the presenter
            // saves them.
            foreach (Bill_order item in _billOrdersList)
            {
                item.Orderremarkflag = remarkId;
                item.Orderremark = remark;
            }

            // Flag is set before the inputs are disabled and the presenter is called. This keeps
            // txtRemark_TextChanged from re-enabling OK and makes FormClosing ask before closing.
            Flag = true;
            txtRemark.Enabled = false;
            btnOk.Enabled = false;
            Presenter.OnUpdateRemark(_billOrdersList);
        }

        /// <summary>
        /// 进度条
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // The bar is hidden in the designer and shown only once a task starts.
            renrafenProgressBar.Visible = true;
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置进度
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        public void SetProgress(int curValue, string progressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 获取备注ID
        /// </summary>
        /// <returns></returns>
        private int GetRemarkId()
        {
            return 0;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 关闭窗体事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BatchEditSellerNoteView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Flag)
            {
                // While an update runs, Yes stops the presenter and closes with DialogResult.OK,
                // and No cancels the close. With Flag false, the form closes without asking.
                DialogResult dialogResult = XtraMessageBox.Show("当前正在进行备注修改，关闭窗体后，将会停止修改。是否确定要关闭窗体？",
                    "重要提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dialogResult == DialogResult.Yes)
                {
                    Presenter.Stop();
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void SetRadioFalse()
        {
        }

        /// <summary>
        /// 单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSellerNote_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Header clicks report an index of -1, so they are ignored here.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            SetDefault(dgvSellerNote.Rows[e.RowIndex]);
        }

        /// <summary>
        /// 当点击DataGridview中的行时,下面备注部分界面内容设置(默认赋值)
        /// </summary>
        /// <param name="row"></param>
        private void SetDefault(DataGridViewRow row)
        {
            // A null note cell gives empty text. Setting Text also fires txtRemark_TextChanged, which
            // refreshes the counter.
            txtRemark.Text = Convert.ToString(row.Cells["note"].Value);
            // The Id in the hidden Id cell must match an order in the stored list, because Find
            // returns null otherwise.
            int billOrderId = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["Id"].Value);
            int orderRemarkFlag = _billOrdersList.Find(p => p.Id == billOrderId).Orderremarkflag;
            switch (orderRemarkFlag)
            {
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                default:
                    SetRadioFalse();
                    break;
            }
        }

        /// <summary>
        /// 备注内容改变，动态显示用户输入的字符数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtRemark_TextChanged(object sender, System.EventArgs e)
        {
            lblShow.Text = @"您已输入" + txtRemark.Text.Length + @"个字符,总共可以输入256字符。提示：备注内容只能自己看到。";
            // Each change that leaves the text over 256 characters disables OK and shows a message
            // again.
            if (txtRemark.Text.Length > 256)
            {
                btnOk.Enabled = false;
                XtraMessageBox.Show("仅能添加256个字符");
            }
            else
            {
                // The OK button is turned back on once the length is back within 256, unless an update is running.
                if (!btnOk.Enabled && !Flag)
                {
                    btnOk.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 是否开启自定义备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckbOnlyColor_CheckedChanged(object sender, EventArgs e)
        {
            if (Flag)
            {
                return;
            }
            txtRemark.Text = "";
            txtRemark.Enabled = !txtRemark.Enabled;
        }
    }

}
