// OrderConditionView: no part of this tool holds it; written after the Amazon tool's OrderConditionView (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// OrderConditionView: the download conditions of the order download dialog (the platform's delivery states to download, ';'-separated as
// DownloadOfOrderDetailService splits them into the order query's Deliver, by creation or update time (DownloadTypeEnum), the time range);
// written plain from DownloadOfOrderDetailView's and OrderConditionPrensernter's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.SoldaFen.DbEntity.Enum;
using jalrero.SoldaFen.DbEntity.ViewEntity;
using jalrero.SoldaFen.IPresenter;

namespace jalrero.SoldaFen.View
{
    public class OrderConditionView : XtraUserControl
    {
        private readonly CheckBox chkUnPay = new CheckBox { Text = "待付款", Location = new Point(10, 10), AutoSize = true, Tag = "1" };
        private readonly CheckBox chkWaitSend = new CheckBox { Text = "待发货", Location = new Point(90, 10), AutoSize = true, Checked = true, Tag = "2" };
        private readonly CheckBox chkSent = new CheckBox { Text = "已发货", Location = new Point(170, 10), AutoSize = true, Tag = "3" };
        private readonly CheckBox chkCanceled = new CheckBox { Text = "已完成", Location = new Point(250, 10), AutoSize = true, Tag = "4" };
        private readonly RadioButton rdCreate = new RadioButton { Text = "按下单时间", Location = new Point(10, 40), AutoSize = true, Checked = true };
        private readonly RadioButton rdUpdate = new RadioButton { Text = "按修改时间", Location = new Point(110, 40), AutoSize = true };
        private readonly DateTimePicker dtStart = new DateTimePicker { Location = new Point(10, 70), Width = 150, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Value = DateTime.Now.AddDays(-7) };
        private readonly DateTimePicker dtEnd = new DateTimePicker { Location = new Point(180, 70), Width = 150, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Value = DateTime.Now };

        public OrderConditionView()
        {
            Controls.AddRange(new Control[] { chkUnPay, chkWaitSend, chkSent, chkCanceled, rdCreate, rdUpdate, dtStart, new Label { Text = "至", Location = new Point(162, 73), AutoSize = true }, dtEnd });
            Size = new Size(350, 100);
        }

        /// <summary>
        /// 条件视图的Presenter
        /// </summary>
        public IOrderConditionPrensernter Prensernter { get; set; }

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

        public OrderConditionEntity GetConditionValue(int sysId)
        {
            return new OrderConditionEntity { SysId = sysId, State = States(), CreateOrUpdate = (rdUpdate.Checked ? DownloadTypeEnum.更新时间 : DownloadTypeEnum.创建时间).ToString(), StartTime = dtStart.Value, EndTime = dtEnd.Value };
        }

        private string States()
        {
            List<string> states = new List<string>();
            foreach (CheckBox box in new[] { chkUnPay, chkWaitSend, chkSent, chkCanceled })
            {
                if (box.Checked)
                {
                    states.Add((string)box.Tag);
                }
            }
            return string.Join(";", states.ToArray());
        }
    }
}
