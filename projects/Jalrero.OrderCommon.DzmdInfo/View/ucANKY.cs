// The 安能快运 (ANKY) panel of KdnServiceView (no part holds it): delivery, product and payment type and insurance of the courier's
// value-added services, kept under AppConfig/TBService/ANKYTBService*Value where the e-waybill request reads them
// (SVC-ANE56-DELIVERY-TYPE, -PRODUCT-TYPE, -PAYMENT-TYPE, SVC-INSURE). The courier's type codes are not listed anywhere in the
// program, so the boxes take them as typed.
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    public class ucANKY : UserControl
    {
        private readonly ComboBox cmban_sendType;
        private readonly ComboBox cmban_productType;
        private readonly ComboBox cmban_payType;
        private readonly CheckBox ckan_insure;
        private readonly TextBox txtan_insure;

        public string _cpCode { get; set; }

        public ucANKY()
        {
            cmban_sendType = AddBox("派送方式：", "cmban_sendType", 20);
            cmban_productType = AddBox("产品类型：", "cmban_productType", 55);
            cmban_payType = AddBox("付款方式：", "cmban_payType", 90);
            ckan_insure = new CheckBox { Name = "ckan_insure", Text = "保价", Location = new Point(20, 127), AutoSize = true };
            txtan_insure = new TextBox { Name = "txtan_insure", Location = new Point(110, 125), Width = 120, Enabled = false };
            ckan_insure.CheckedChanged += (s, e) => txtan_insure.Enabled = ckan_insure.Checked;
            this.Controls.AddRange(new Control[] { ckan_insure, txtan_insure });
        }

        private ComboBox AddBox(string label, string name, int top)
        {
            this.Controls.Add(new Label { Text = label, Location = new Point(20, top + 3), AutoSize = true });
            ComboBox box = new ComboBox { Name = name, Location = new Point(110, top), Width = 200, DropDownStyle = ComboBoxStyle.DropDown };
            this.Controls.Add(box);
            return box;
        }

        public void InitalANSendType()
        {
            cmban_sendType.Text = string.Empty;
        }

        public void InitalANProductType()
        {
            cmban_productType.Text = string.Empty;
        }

        public void InitalANPaymentType()
        {
            cmban_payType.Text = string.Empty;
        }

        public void SetView()
        {
            cmban_sendType.Text = Get("TBServiceDeliveryTypeValue");
            cmban_productType.Text = Get("TBServiceProductTypeValue");
            cmban_payType.Text = Get("TBServicePaymentTypeValue");
            ckan_insure.Checked = Get("TBServiceSInsureCheckedValue") == "true";
            txtan_insure.Text = Get("TBServiceSInsureValue");
            txtan_insure.Enabled = ckan_insure.Checked;
        }

        public void SaveValue()
        {
            Set("TBServiceDeliveryTypeValue", cmban_sendType.Text.Trim());
            Set("TBServiceProductTypeValue", cmban_productType.Text.Trim());
            Set("TBServicePaymentTypeValue", cmban_payType.Text.Trim());
            Set("TBServiceSInsureCheckedValue", ckan_insure.Checked ? "true" : "false");
            Set("TBServiceSInsureValue", txtan_insure.Text.Trim());
        }

        private string Get(string key)
        {
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + key, "");
        }

        private void Set(string key, string value)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + key, value);
        }
    }
}
