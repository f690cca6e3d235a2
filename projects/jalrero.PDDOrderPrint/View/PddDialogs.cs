// The small dialogs that this tool's OrderListPresenter opens and that no part of any order tool holds (PrintTipSetView, SetNumsCountShowView,
// VerifyToolTipView, MissedOrderView, IsDeliveryOrdersView, BatchPageSizeSetView, SetBillOrderUnitView, SearchMessageShow, ShowNumsCountTip; and
// PddtipsView, OnlineCreateTipsView, PDDVerifyTokenView that its OrdersPrintPresenter opens), written from the presenter's calls in their plainest form:
// a caption, what the calls hand in or read back, OK/Cancel (the notices before a print answer as the list's callers test: 是/全部打印 OK or Yes, 否 No);
// the settings dialogs keep what the tool's print views and list query read.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IPresenter;

namespace jalrero.PDDOrderPrint.View
{
    /// <summary>
    /// 对话框的共同外观：标题、提示文字、确定/取消
    /// </summary>
    public class PddDialogBase : XtraForm
    {
        protected Label lblMessage;

        public PddDialogBase(string caption, string message, bool withCancel)
        {
            Text = caption;
            ClientSize = new Size(380, 150);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            lblMessage = new Label { Text = message, Location = new Point(15, 15), Size = new Size(350, 70) };
            Controls.Add(lblMessage);
            SimpleButton btnOk = new SimpleButton { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(withCancel ? 195 : 290, 110), Size = new Size(75, 25) };
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            if (withCancel)
            {
                SimpleButton btnCancel = new SimpleButton { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(290, 110), Size = new Size(75, 25) };
                Controls.Add(btnCancel);
                CancelButton = btnCancel;
            }
            Icon = ToolServer.ToolBoxIcon;
        }
    }

    /// <summary>
    /// 打印提示设置：按店铺、按网点账号打印电子面单时每天一次的拼多多提示（AppConfig/pddTipMessageShow，"false" 为不提示，打印界面读取）
    /// </summary>
    public class PrintTipSetView : PddDialogBase
    {
        private readonly CheckBox chkTip = new CheckBox { Text = "打印电子面单前每天提示一次拼多多打印须知", Location = new Point(15, 30), AutoSize = true };

        public PrintTipSetView() : base("打印提示设置", string.Empty, true)
        {
            lblMessage.Visible = false;
            Controls.Add(chkTip);
        }

        /// <summary>
        /// 每次打开时显示保存的设置
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                chkTip.Checked = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTipMessageShow", "pddTipMessageShowValue", "") != "false";
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTipMessageShow", "pddTipMessageShowValue", chkTip.Checked ? "true" : "false");
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// 商品数量提示设置（系统设置）：打印快递单前是否提示多件商品的订单（AppConfig/PDDShowNumsCountTip，"false" 为不提示；ShowNumsCountTip 的不再提示也写它）
    /// </summary>
    public class SetNumsCountShowView : PddDialogBase
    {
        private readonly CheckBox chkTip = new CheckBox { Text = "打印快递单时提示多件商品的订单", Location = new Point(15, 30), AutoSize = true };

        public SetNumsCountShowView() : base("商品数量提示设置", string.Empty, true)
        {
            lblMessage.Visible = false;
            Controls.Add(chkTip);
        }

        public void InitView()
        {
            chkTip.Checked = ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDShowNumsCountTip", "PDDShowNumsCountTipValue", "true") == "true";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDShowNumsCountTip", "PDDShowNumsCountTipValue", chkTip.Checked ? "true" : "false");
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// 商品数量提示：全部打印 Yes, 只打印单件订单 No; 不再提示 sets AppConfig/PDDShowNumsCountTip, which the list reads before asking
    /// </summary>
    public class ShowNumsCountTip : PddDialogBase
    {
        public ShowNumsCountTip() : base("提示", "选中的订单中有多件商品的订单，是否全部打印？", false)
        {
            CheckBox chkNoMore = new CheckBox { Text = "不再提示", Location = new Point(15, 113), AutoSize = true };
            Controls.Add(chkNoMore);
            FormClosed += delegate { if (chkNoMore.Checked) { ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDShowNumsCountTip", "PDDShowNumsCountTipValue", "false"); } };
            AcceptButton.DialogResult = DialogResult.Yes;
            ((Control)AcceptButton).Text = "全部打印";
            ((Control)AcceptButton).Location = new Point(150, 110);
            Controls.Add(new SimpleButton { Text = "只打印单件订单", DialogResult = DialogResult.No, Location = new Point(230, 110), Size = new Size(135, 25) });
        }
    }

    public class IsDeliveryOrdersView : PddDialogBase
    {
        public IsDeliveryOrdersView() : base("提示", "选中的订单中有未打印快递单的订单，是否一起发货？", true) { }
    }

    /// <summary>
    /// 列表每页显示页数设置：订单列表每页的订单数（AppConfig/PDDPage/PDDPageCount，列表的查询读取；未设为2000）
    /// </summary>
    public class BatchPageSizeSetView : PddDialogBase
    {
        private readonly NumericUpDown numPageSize = new NumericUpDown { Location = new Point(100, 13), Width = 140, Minimum = 1, Maximum = 100000 };

        public BatchPageSizeSetView() : base("列表每页显示页数设置", "每页订单数：", true)
        {
            lblMessage.Size = new Size(85, 25);
            Controls.Add(numPageSize);
        }

        public void InitView()
        {
            int pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDPage", "PDDPageCount", ""));
            numPageSize.Value = pageSize > 0 ? pageSize : 2000;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDPage", "PDDPageCount", numPageSize.Value.ToString());
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// 合并功能设置，after the Youzan tool's (part 104): the list's search reads AppConfig/PDDUnite/PDDIsUnite (true: no sorting out of
    /// mergeable orders) and PDDUniteShow (true: no merge question), so each is kept as its box's opposite.
    /// </summary>
    public class SetBillOrderUnitView : PddDialogBase
    {
        private readonly CheckBox chkUnite = new CheckBox { Text = "开启自动分拣可合并订单功能", Location = new Point(37, 30), AutoSize = true };
        private readonly CheckBox chkDisplay = new CheckBox { Text = "开启合并提示功能", Location = new Point(37, 70), AutoSize = true };

        public SetBillOrderUnitView() : base("合并功能设置", string.Empty, false)
        {
            lblMessage.Visible = false;
            Controls.Add(chkUnite);
            Controls.Add(chkDisplay);
        }

        public void InitView()
        {
            chkUnite.Checked = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDUnite", "PDDIsUnite", ""));
            chkDisplay.Checked = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDUniteShow", "PDDUniteShow", ""));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDUnite", "PDDIsUnite", DataConvert.ToString(!chkUnite.Checked));
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDUniteShow", "PDDUniteShow", DataConvert.ToString(!chkDisplay.Checked));
            }
            base.OnFormClosing(e);
        }
    }

    public class SearchMessageShow : PddDialogBase
    {
        public SearchMessageShow() : base("合并订单提示", string.Empty, true)
        {
            ((Control)AcceptButton).Text = "是";
            ((Control)CancelButton).Text = "否";
            CancelButton.DialogResult = DialogResult.No;
        }

        public void InitView(string message, bool unite)
        {
            lblMessage.Text = (string.IsNullOrEmpty(message) ? string.Empty : message + Environment.NewLine) + (unite ? "有可以合并的订单，是否按合并订单显示？" : string.Empty);
        }
    }

    /// <summary>
    /// 验证提示：点击“验证”时调用打开验证窗口的方法
    /// </summary>
    public class VerifyToolTipView : XtraForm
    {
        private Action<object[]> _open;

        public VerifyToolTipView(bool isShowText)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            ClientSize = new Size(220, 60);
            Text = "验证";
            LinkLabel link = new LinkLabel { Text = isShowText ? "收件人信息已加密，点击验证后查看" : "点击验证", Location = new Point(10, 20), AutoSize = true };
            link.LinkClicked += delegate { if (_open != null) { _open(new object[0]); } Close(); };
            Controls.Add(link);
        }

        public void SetViewMessage(Action<object[]> open)
        {
            _open = open;
        }
    }

    /// <summary>
    /// 漏单查询：选择打印批次、填写打印序号
    /// </summary>
    public class MissedOrderView : PddDialogBase
    {
        private ComboBox cmbBatchTime;
        private TextBox txtPrintIndex;

        public MissedOrderView() : base("漏单查询", string.Empty, true)
        {
            ClientSize = new Size(380, 150);
            Controls.Add(new Label { Text = "打印批次", Location = new Point(15, 23), AutoSize = true });
            cmbBatchTime = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 20), Width = 270, DisplayMember = "Name", ValueMember = "Value" };
            Controls.Add(cmbBatchTime);
            Controls.Add(new Label { Text = "打印序号", Location = new Point(15, 63), AutoSize = true });
            txtPrintIndex = new TextBox { Location = new Point(90, 60), Width = 270 };
            Controls.Add(txtPrintIndex);
            lblMessage.Visible = false;
        }

        public void InitalView(IList<Bean> printBatchTimes)
        {
            cmbBatchTime.DataSource = new List<Bean>(printBatchTimes ?? new List<Bean>());
        }

        public OrderMissedViewEntity GetAllCondition()
        {
            OrderMissedViewEntity entity = new OrderMissedViewEntity();
            entity.printTime = DataConvert.ToString(cmbBatchTime.SelectedValue);
            entity.printIndex = txtPrintIndex.Text.Trim();
            return entity;
        }
    }

    public class PddtipsView : PddDialogBase
    {
        public PddtipsView() : base("拼多多提示", string.Empty, false) { }
    }

    public class OnlineCreateTipsView : PddDialogBase
    {
        public OnlineCreateTipsView() : base("在线打印", "正在生成待发货数据，请稍候。", false) { }
    }

    /// <summary>
    /// 拼多多验证页：显示要在浏览器中打开的验证地址
    /// </summary>
    public class PDDVerifyTokenView : PddDialogBase
    {
        public PDDVerifyTokenView() : base("拼多多验证", string.Empty, false) { }

        public string url
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }
    }
}
