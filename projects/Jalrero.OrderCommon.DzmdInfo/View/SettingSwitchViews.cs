// The two switch windows that BuyerMessageSetPresenter and JDSuperZoneSetPresenter open; no part holds them. Written in their plainest form after the
// Pinduoduo factory tool's JDSuperZoneSetView (projects/jalrero.DDDDOrderPrint/View/ListDialogs.cs): one box, shown as saved, kept on 保存 under the
// user setting that the order tools' print paths read: OrderPrint/SetBuyerMessage/Show (the tip before printing orders with a buyer message or
// remark) and AppConfig/JDSuperZoneOrder/JDSuperZoneOrderSetValue (JD orders out of the delivery range are still printed when "true").
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    /// <summary>
    /// 一个勾选项（用户配置的一组一节一键），保存/取消
    /// </summary>
    public class SettingSwitchView : XtraForm
    {
        private readonly CheckBox chkSwitch;

        public SettingSwitchView(string caption, string text, string sectionGroup, string section, string key, string defaultValue)
        {
            Text = caption;
            ClientSize = new Size(360, 90);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            chkSwitch = new CheckBox { Name = "chkSwitch", Text = text, Location = new Point(15, 15), AutoSize = true };
            chkSwitch.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig(sectionGroup, section, key, defaultValue));
            SimpleButton btnOk = new SimpleButton { Name = "btnOk", Text = "保存", Location = new Point(190, 55), Size = new Size(75, 25) };
            btnOk.Click += delegate
            {
                ToolServer.ConfigData.SetUserConfig(sectionGroup, section, key, chkSwitch.Checked ? "true" : "false");
                DialogResult = DialogResult.OK;
            };
            Controls.Add(chkSwitch);
            Controls.Add(btnOk);
            Controls.Add(new SimpleButton { Text = "取消", Location = new Point(275, 55), Size = new Size(75, 25), DialogResult = DialogResult.Cancel });
            Icon = ToolServer.ToolBoxIcon;
        }
    }

    /// <summary>
    /// 备注提示设置：打印有买家留言或卖家备注的订单前提示
    /// </summary>
    public class BuyerMessageSetView : SettingSwitchView
    {
        public BuyerMessageSetView()
            : base("备注提示设置", "打印有买家留言或备注的订单前提示", "OrderPrint", "SetBuyerMessage", "Show", "true")
        {
        }
    }

    /// <summary>
    /// 京东超区打印设置：京东配送超区的订单也打印
    /// </summary>
    public class JDSuperZoneSetView : SettingSwitchView
    {
        public JDSuperZoneSetView()
            : base("京东超区打印设置", "京东配送超区的订单也打印（商家自助打印超区件）", "AppConfig", "JDSuperZoneOrder", "JDSuperZoneOrderSetValue", "false")
        {
        }
    }
}
