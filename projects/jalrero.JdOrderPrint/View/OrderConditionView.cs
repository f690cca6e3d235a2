// OrderConditionView: the download conditions of the order download dialog (the JD order states to download, by creation or update time,
// the time range); no part of this tool holds it, written plain from DownloadOfOrderDetailView's and its presenter's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;

namespace jalrero.JdOrderPrint.View
{
    public class OrderConditionView : XtraUserControl
    {
        private readonly CheckBox chkWaitSend = new CheckBox { Text = "等待出库", Location = new Point(10, 10), AutoSize = true, Checked = true, Tag = "WAIT_SELLER_STOCK_OUT" };
        private readonly CheckBox chkSent = new CheckBox { Text = "等待确认收货", Location = new Point(110, 10), AutoSize = true, Tag = "WAIT_GOODS_RECEIVE_CONFIRM" };
        private readonly CheckBox chkFinished = new CheckBox { Text = "完成", Location = new Point(230, 10), AutoSize = true, Tag = "FINISHED_L" };
        private readonly RadioButton rdCreate = new RadioButton { Text = "按下单时间", Location = new Point(10, 40), AutoSize = true, Checked = true };
        private readonly RadioButton rdUpdate = new RadioButton { Text = "按修改时间", Location = new Point(110, 40), AutoSize = true };
        private readonly DateTimePicker dtStart = new DateTimePicker { Location = new Point(10, 70), Width = 150, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Value = DateTime.Now.AddDays(-7) };
        private readonly DateTimePicker dtEnd = new DateTimePicker { Location = new Point(180, 70), Width = 150, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Value = DateTime.Now };

        public OrderConditionView()
        {
            Controls.AddRange(new Control[] { chkWaitSend, chkSent, chkFinished, rdCreate, rdUpdate, dtStart, new Label { Text = "至", Location = new Point(162, 73), AutoSize = true }, dtEnd });
            Size = new Size(350, 100);
        }

        public void DisableOrEnableControls(bool enabled)
        {
            foreach (Control control in Controls)
            {
                control.Enabled = enabled;
            }
        }

        /// <summary>
        /// 至少选一种订单状态，开始时间早于结束时间
        /// </summary>
        public bool Check()
        {
            if (string.IsNullOrEmpty(States()))
            {
                XtraMessageBox.Show("请选择要下载的订单状态", "提示");
                return false;
            }
            if (dtStart.Value >= dtEnd.Value)
            {
                XtraMessageBox.Show("开始时间必须早于结束时间", "提示");
                return false;
            }
            return true;
        }

        public OrderConditionEntity GetConditionValue()
        {
            return new OrderConditionEntity { State = States(), CreateOrUpdate = rdUpdate.Checked ? "Update" : "Create", StartTime = dtStart.Value, EndTime = dtEnd.Value };
        }

        private string States()
        {
            List<string> states = new List<string>();
            foreach (CheckBox box in new[] { chkWaitSend, chkSent, chkFinished })
            {
                if (box.Checked)
                {
                    states.Add((string)box.Tag);
                }
            }
            return string.Join(",", states.ToArray());
        }
    }
}
