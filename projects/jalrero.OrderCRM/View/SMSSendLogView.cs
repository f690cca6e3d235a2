// SMSSendLogView: the send history page (发送记录) that SMSSendLogPresenter shows; no part holds it (nor a copy in another tool), written in its
// plainest form from the presenter's calls: the state, period, template type and batch choices, a mobile box, 查询, the list of texts and 导出.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.Presenter;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.View
{
    public class SMSSendLogView : XtraUserControl
    {
        public SMSSendLogPresenter presenter;
        private readonly ComboBox cmbSendState = Choice(60, "cmbSendState");
        private readonly ComboBox cmbSendTime = Choice(230, "cmbSendTime");
        private readonly ComboBox cmbTemplateType = Choice(400, "cmbTemplateType");
        private readonly ComboBox cmbSendBatch = Choice(570, "cmbSendBatch");
        private readonly TextBox txtMobile = new TextBox { Location = new Point(60, 45), Size = new Size(150, 21), Name = "txtMobile" };
        private readonly Button btnQuery = new Button { Location = new Point(230, 43), Size = new Size(80, 25), Text = "查询", Name = "btnQuery" };
        private readonly Button btnExport = new Button { Location = new Point(320, 43), Size = new Size(80, 25), Text = "导出", Name = "btnExport" };
        private IList<SMSSendLog> _logs = new List<SMSSendLog>();
        private readonly DataGridView dgvSendLog = new DataGridView { Location = new Point(10, 80), Size = new Size(760, 380), Name = "dgvSendLog", ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };

        public SMSSendLogView()
        {
            foreach (string[] column in new[] { new[] { "SendMobile", "手机" }, new[] { "SendMessage", "内容" }, new[] { "SendTime", "发送时间" }, new[] { "SendState", "状态" }, new[] { "TemplateType", "类型" }, new[] { "BatchNo", "批次" } })
            {
                dgvSendLog.Columns.Add(column[0], column[1]);
            }
            dgvSendLog.Columns["SendMessage"].Width = 300;
            Controls.AddRange(new Control[] { Caption(10, 12, "状态"), cmbSendState, Caption(180, 12, "时间"), cmbSendTime, Caption(350, 12, "类型"), cmbTemplateType,
                Caption(520, 12, "批次"), cmbSendBatch, Caption(10, 48, "手机"), txtMobile, btnQuery, btnExport, dgvSendLog });
            btnQuery.Click += (s, e) => Query();
            btnExport.Click += (s, e) => Export();
            Name = "SMSSendLogView";
            Size = new Size(780, 470);
        }

        private static ComboBox Choice(int x, string name)
        {
            return new ComboBox { Location = new Point(x, 9), Size = new Size(110, 21), DropDownStyle = ComboBoxStyle.DropDownList, Name = name };
        }

        private static Label Caption(int x, int y, string text)
        {
            return new Label { Location = new Point(x, y), AutoSize = true, Text = text };
        }

        private static void Fill(ComboBox box, IList<Bean> beans)
        {
            box.DataSource = beans;
            box.DisplayMember = "Name";
            box.ValueMember = "Value";
        }

        public void InitcmbSendState(IList<Bean> beans) { Fill(cmbSendState, beans); }

        public void InitcmbSendTime(IList<Bean> beans) { Fill(cmbSendTime, beans); }

        public void InitcmbTemplateType(IList<Bean> beans) { Fill(cmbTemplateType, beans); }

        public void InitcmbSendBatch(IList<Bean> beans) { Fill(cmbSendBatch, beans); }

        /// <summary>
        /// 打开时按默认条件查询一次
        /// </summary>
        public void InitView()
        {
            Query();
        }

        private static string ValueOf(ComboBox box)
        {
            Bean bean = box.SelectedItem as Bean;
            return bean == null ? string.Empty : bean.Value;
        }

        private void Query()
        {
            Dictionary<int, IList<SMSSendLog>> pages = presenter.GetSendLog(txtMobile.Text.Trim(), ValueOf(cmbSendState), ValueOf(cmbSendTime), ValueOf(cmbTemplateType), ValueOf(cmbSendBatch));
            dgvSendLog.Rows.Clear();
            _logs = pages.Values.Where(p => p != null).SelectMany(p => p).ToList();
            foreach (SMSSendLog log in _logs)
            {
                dgvSendLog.Rows.Add(log.SendMobile, log.SendMessage, log.SendTime, log.SendState, log.TemplateType, log.BatchNo);
            }
        }

        /// <summary>
        /// 导出所列的短信（ExportOrderPresenter）：失败的只导出手机号
        /// </summary>
        private void Export()
        {
            presenter.ExportOrderPresenter.ExportOrderIdList = _logs;
            presenter.ExportOrderPresenter.SendState = DataConvert.ToInt(ValueOf(cmbSendState));
            presenter.ExportOrderPresenter.Start();
        }
    }
}
