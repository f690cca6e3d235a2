// DistrOrderConditionView: the download dialog's condition panel for drop-shipping orders (OrderType 1: the update-time span and the
// distribution states that DownloadOfDYOrderDetailService's SaveDistrOrderByCondition takes); no part of any tool holds it, written in the
// plainest form that OrderConditionPrensernter's and DownloadOfOrderDetailView's calls need.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DYDDOrderPrint.IPresenter;

namespace jalrero.DYDDOrderPrint.View
{
    public class DistrOrderConditionView : XtraUserControl
    {
        private DateTimePicker dtpStart;
        private DateTimePicker dtpEnd;
        private TextBox txtState;

        public IOrderConditionPrensernter Prensernter { get; set; }

        public DistrOrderConditionView()
        {
            Controls.Add(new Label { Text = "更新时间：", Location = new Point(5, 10), AutoSize = true });
            dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Location = new Point(80, 6), Size = new Size(150, 21), Value = DateTime.Now.AddDays(-1) };
            Controls.Add(new Label { Text = "至", Location = new Point(236, 10), AutoSize = true });
            dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Location = new Point(256, 6), Size = new Size(150, 21), Value = DateTime.Now };
            Controls.Add(new Label { Text = "分销状态：", Location = new Point(5, 40), AutoSize = true });
            txtState = new TextBox { Text = "1", Location = new Point(80, 36), Size = new Size(150, 21) };
            Controls.Add(dtpStart);
            Controls.Add(dtpEnd);
            Controls.Add(txtState);
        }

        /// <summary>
        /// 检查条件：开始时间早于结束时间，且填了状态
        /// </summary>
        public bool Check()
        {
            if (dtpStart.Value >= dtpEnd.Value)
            {
                XtraMessageBox.Show("开始时间必须早于结束时间！", "提示");
                return false;
            }
            if (string.IsNullOrEmpty(txtState.Text.Trim()))
            {
                XtraMessageBox.Show("请填写分销状态！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 下载中禁用条件，结束后启用
        /// </summary>
        public void DisableOrEnableControls(bool enable)
        {
            dtpStart.Enabled = enable;
            dtpEnd.Enabled = enable;
            txtState.Enabled = enable;
        }

        public OrderConditionEntity GetDistrConditionValue()
        {
            return new OrderConditionEntity { OrderType = 1, StartTime = dtpStart.Value, EndTime = dtpEnd.Value, State = txtState.Text.Trim() };
        }
    }
}
