// OrderConditionView: no part of this tool holds it; written after the Amazon tool's OrderConditionView (projects/jalrero.AmazonOrderPrint).
// The download conditions of the order download dialog: the Fanli order states to download (their platform codes, ';'-separated as the
// Fanli download service queries them one by one: 0 待支付, 5 已支付, 17 部分发货, 18 全部发货, 30 已完成, 25 已取消), by creation or
// update time (DownloadTypeEnum), the time range; written plain from DownloadOfOrderDetailView's and OrderConditionPrensernter's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.TalvoVia.DbEntity.Enum;
using jalrero.TalvoVia.DbEntity.ViewEntity;
using jalrero.TalvoVia.IPresenter;

namespace jalrero.TalvoVia.View
{
    public class OrderConditionView : XtraUserControl
    {
        private readonly CheckBox chkUnPay = new CheckBox { Text = "待付款", Location = new Point(10, 10), AutoSize = true, Tag = "0" };
        private readonly CheckBox chkWaitSend = new CheckBox { Text = "待发货", Location = new Point(80, 10), AutoSize = true, Checked = true, Tag = "5" };
        private readonly CheckBox chkPartSent = new CheckBox { Text = "部分发货", Location = new Point(150, 10), AutoSize = true, Checked = true, Tag = "17" };
        private readonly CheckBox chkSent = new CheckBox { Text = "已发货", Location = new Point(230, 10), AutoSize = true, Tag = "18" };
        private readonly CheckBox chkFinished = new CheckBox { Text = "已完成", Location = new Point(300, 10), AutoSize = true, Tag = "30" };
        private readonly CheckBox chkCanceled = new CheckBox { Text = "已取消", Location = new Point(370, 10), AutoSize = true, Tag = "25" };
        private readonly RadioButton rdCreate = new RadioButton { Text = "按下单时间", Location = new Point(10, 40), AutoSize = true, Checked = true };
        private readonly RadioButton rdUpdate = new RadioButton { Text = "按修改时间", Location = new Point(110, 40), AutoSize = true };
        private readonly DateTimePicker dtStart = new DateTimePicker { Location = new Point(10, 70), Width = 150, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Value = DateTime.Now.AddDays(-7) };
        private readonly DateTimePicker dtEnd = new DateTimePicker { Location = new Point(180, 70), Width = 150, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Value = DateTime.Now };

        public OrderConditionView()
        {
            Controls.AddRange(new Control[] { chkUnPay, chkWaitSend, chkPartSent, chkSent, chkFinished, chkCanceled, rdCreate, rdUpdate, dtStart, new Label { Text = "至", Location = new Point(162, 73), AutoSize = true }, dtEnd });
            Size = new Size(450, 100);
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
            return new OrderConditionEntity { SysId = sysId, State = States(), CreateOrUpdate = (rdUpdate.Checked ? DownloadTypeEnum.Update : DownloadTypeEnum.Create).ToString(), StartTime = dtStart.Value, EndTime = dtEnd.Value };
        }

        private string States()
        {
            List<string> states = new List<string>();
            foreach (CheckBox box in new[] { chkUnPay, chkWaitSend, chkPartSent, chkSent, chkFinished, chkCanceled })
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
