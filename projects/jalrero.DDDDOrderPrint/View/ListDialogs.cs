// The small dialogs that the order list's menu handlers (part 111) and OrderListPresenter open and that no part of this tool holds, written
// from their calls in their plainest form: AllSetView (设置: Load, then ShowDialog; the e-waybill print type that the cancel handler and the
// express-slip service read), KDWDFilterView (授权网点筛选设置, a setting nothing of the first commit reads), JDSuperZoneSetView
// (the setting AppConfig/JDSuperZoneOrder that the e-waybill half's JD range check reads), PrintBottomSheetView (京东底单: the order's express
// slip printed again with its number), PrintTipSetView and SetNumsCountShowView, ShowLogisticsNoRecordView (the outcome of a waybill run).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IPresenter;

namespace jalrero.DDDDOrderPrint.View
{
    /// <summary>
    /// 设置对话框的共同外观：若干勾选项（用户配置 AppConfig 下的一节一键），保存/取消
    /// </summary>
    public class ListSetDialog : XtraForm
    {
        private readonly CheckBox[] _boxes;
        private readonly string[][] _keys;

        public ListSetDialog(string caption, string[] texts, string[][] keys)
        {
            Text = caption;
            _keys = keys;
            _boxes = new CheckBox[texts.Length];
            ClientSize = new Size(340, 60 + texts.Length * 30);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            for (int i = 0; i < texts.Length; i++)
            {
                _boxes[i] = new CheckBox { Text = texts[i], Location = new Point(15, 15 + i * 30), AutoSize = true };
                Controls.Add(_boxes[i]);
            }
            SimpleButton btnOk = new SimpleButton { Text = "保存", Location = new Point(170, ClientSize.Height - 35), Size = new Size(75, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnOk.Click += delegate
            {
                for (int i = 0; i < _boxes.Length; i++)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", _keys[i][0], _keys[i][1], _boxes[i].Checked ? "true" : "false");
                }
                DialogResult = DialogResult.OK;
            };
            Controls.Add(btnOk);
            Controls.Add(new SimpleButton { Text = "取消", Location = new Point(255, ClientSize.Height - 35), Size = new Size(75, 25), DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right });
            Icon = ToolServer.ToolBoxIcon;
            Load();
        }

        /// <summary>
        /// 读出当前设置
        /// </summary>
        public new void Load()
        {
            for (int i = 0; i < _boxes.Length; i++)
            {
                _boxes[i].Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", _keys[i][0], _keys[i][1], _keys[i][2]));
            }
        }
    }

    /// <summary>
    /// 设置：电子面单的取号方式（AppConfig/CaiNiaoPrintType，取消拼多多电子面单和快递单打印按它走）与云打印（AppConfig/CaiNiaoPrint/UseYunCaiNiao）
    /// </summary>
    public class AllSetView : ListSetDialog
    {
        private readonly ComboBox cmbPrintType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 45), Width = 210 };
        private static readonly string[] PrintTypes = { "ByShop", "ByPDD", "ByNotPDD", "ByKdn" };

        public AllSetView()
            : base("设置", new[] { "使用云打印组件打印电子面单" }, new[] { new[] { "CaiNiaoPrint", "UseYunCaiNiao", "false" } })
        {
            ClientSize = new Size(340, 120);
            Controls.Add(new Label { Text = "电子面单类型", Location = new Point(15, 48), AutoSize = true });
            cmbPrintType.Items.AddRange(new object[] { "按店铺取号", "拼多多电子面单", "非拼多多账号授权的面单", "快递鸟电子面单" });
            Controls.Add(cmbPrintType);
            FormClosing += delegate
            {
                if (DialogResult == DialogResult.OK && cmbPrintType.SelectedIndex >= 0)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", PrintTypes[cmbPrintType.SelectedIndex]);
                }
            };
        }

        /// <summary>
        /// 读出当前设置
        /// </summary>
        public new void Load()
        {
            base.Load();
            cmbPrintType.SelectedIndex = Math.Max(0, Array.IndexOf(PrintTypes, ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop")));
        }
    }

    /// <summary>
    /// 授权网点筛选设置：取号时只用已授权的网点
    /// </summary>
    public class KDWDFilterView : ListSetDialog
    {
        public KDWDFilterView()
            : base("授权网点筛选设置", new[] { "取电子面单号时只显示已授权的网点" }, new[] { new[] { "KDWDFilter", "KDWDFilterValue", "false" } })
        {
        }
    }

    /// <summary>
    /// 京东商家自助打印超区件：超区的订单仍然取号打印
    /// </summary>
    public class JDSuperZoneSetView : ListSetDialog
    {
        public JDSuperZoneSetView()
            : base("京东超区件设置", new[] { "京东配送超区的订单也打印（商家自助打印超区件）" }, new[] { new[] { "JDSuperZoneOrder", "JDSuperZoneOrderSetValue", "" } })
        {
        }
    }

    /// <summary>
    /// 菜鸟电子面单分点发货提示设置
    /// </summary>
    public class PrintTipSetView : ListSetDialog
    {
        public PrintTipSetView()
            : base("分点发货提示设置", new[] { "打印菜鸟电子面单前提示分点发货" }, new[] { new[] { "CaiNiaoPrintTip", "CaiNiaoPrintTipValue", "true" } })
        {
        }
    }

    /// <summary>
    /// 电子面单数量详细示意：本工具的取号、取消记录数
    /// </summary>
    public class SetNumsCountShowView : XtraForm
    {
        private readonly Label lblMessage = new Label { Location = new Point(15, 15), Size = new Size(350, 70) };

        public SetNumsCountShowView()
        {
            Text = "电子面单数量详细示意";
            ClientSize = new Size(380, 130);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(lblMessage);
            Controls.Add(new SimpleButton { Text = "确定", Location = new Point(290, 95), Size = new Size(75, 25), DialogResult = DialogResult.OK });
            Icon = ToolServer.ToolBoxIcon;
        }

        public void InitView()
        {
            lblMessage.Text = "电子面单号：取号后记一次使用，取消后记一次回收；" + Environment.NewLine + "打印记录中的单号数即本工具取得的电子面单数量。";
        }
    }

    /// <summary>
    /// 京东商家自助打印底单：按订单的运单号再打一次快递单
    /// </summary>
    public class PrintBottomSheetView : XtraForm
    {
        private Bill_order _order;
        private readonly TextBox txtLogisticsNo = new TextBox { Location = new Point(90, 15), Width = 200, ReadOnly = true };
        private readonly TextBox txtTemplate = new TextBox { Location = new Point(90, 45), Width = 200, ReadOnly = true };

        public IOrdersPrintPresenter Presenter { get; set; }

        public PrintBottomSheetView()
        {
            Text = "打印底单";
            ClientSize = new Size(320, 120);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "运单号", Location = new Point(20, 18), AutoSize = true });
            Controls.Add(new Label { Text = "快递单模板", Location = new Point(20, 48), AutoSize = true });
            Controls.Add(txtLogisticsNo);
            Controls.Add(txtTemplate);
            AddButton("打印", 60, delegate { Presenter.RepeatPrint(_order, false); Close(); });
            AddButton("预览", 145, delegate { Presenter.RepeatPrint(_order, true); });
            AddButton("关闭", 230, delegate { Close(); });
            Icon = ToolServer.ToolBoxIcon;
        }

        public void InitialView(Bill_order order)
        {
            _order = order;
            txtLogisticsNo.Text = order.Logisticsno;
            txtTemplate.Text = order.Logisticsprinttmpname;
        }

        private void AddButton(string text, int left, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Location = new Point(left, 85), Size = new Size(75, 25) };
            button.Click += click;
            Controls.Add(button);
        }
    }
}
