/*
 * A WinForms user control that shows a set of service options as check boxes plus two amount text
 * boxes, and stores them as per-user settings. Every setting key lives in the
 * "AppConfig"/"TBService" section and is prefixed with _cpCode, so one control type can keep
 * separate settings for each code value. SetView loads stored values into the controls, and
 * SaveValue writes the controls back under the same keys. Both rely on _cpCode being assigned
 * first. The two Click handlers keep each amount box's Enabled state in step with its check box
 * when the user clicks.
 */
namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    using Renrafen.CommonUtil;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using System;
    using System.Windows.Forms;

    public class ucZTO : UserControl
    {
        /// <summary>
        /// Designer container; the shown code never assigns it, so it stays null, which is why
        /// Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CheckBox chkzto_timing;
        private CheckBox chkzto_file;
        private CheckBox chkzto_city;
        private CheckBox chkzto_cold;
        private TextBox txtzto_insure;
        private TextBox txtzto_cod;
        private CheckBox chkzto_vip;
        private CheckBox chkzto_cod;
        private CheckBox chkzto_delivery;
        private CheckBox chkzto_insure;

         /// <summary>
         /// Prefix joined onto every settings key; a null value concatenates as an empty string, so
         /// the keys would then carry no prefix at all.
         /// </summary>
         public string _cpCode { get; set; }

        public ucZTO()
        {
            this.InitializeComponent();
        }

        public void SetView()
        {
            // Each read defaults to an empty string, which never equals "true", so a missing key
            // leaves its control in the designer state.
            string insureValue = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", "");
            string insureChecked = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "");
            string codValue = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSCodValue", "");
            string codChecked = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSCodCheckedValue", "");
            string vipChecked = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSVIPCheckedValue", "");
            string deliveryChecked = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSDeliveryCheckedValue", "");
            // The comparison is exact and case-sensitive, matching the lowercase "true" that
            // SaveValue writes. This method only ever sets Checked to true and never clears it, so
            // unchecked states come from the designer defaults.
            if (insureChecked == "true")
            {
                this.chkzto_insure.Checked = true;
                // The stored amount is shown only when its flag is "true" and the value is
                // non-empty. Setting Checked in code raises no Click, so the text box Enabled
                // state is not adjusted here.
                if (!string.IsNullOrEmpty(insureValue))
                {
                    this.txtzto_insure.Text = insureValue;
                }
            }
            if (codChecked == "true")
            {
                this.chkzto_cod.Checked = true;
                if (!string.IsNullOrEmpty(codValue))
                {
                    this.txtzto_cod.Text = codValue;
                }
            }
            if (vipChecked == "true")
            {
                this.chkzto_vip.Checked = true;
            }
            if (deliveryChecked == "true")
            {
                this.chkzto_delivery.Checked = true;
            }
            // These four flags go through DataConvert.ToBoolean instead of the string comparison
            // used above, though SaveValue still writes them as "true" or "false".
            if (DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceZTOCold", "")))
            {
                this.chkzto_cold.Checked = true;
            }
            if (DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceZTOCity", "")))
            {
                this.chkzto_city.Checked = true;
            }
            if (DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceZTOFile", "")))
            {
                this.chkzto_file.Checked = true;
            }
            if (DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceZTOTiming", "")))
            {
                this.chkzto_timing.Checked = true;
            }
        }

        /// <summary>
        /// Writes every check box as "true" or "false" under the keys SetView reads, so a save
        /// followed by SetView on a fresh control restores the same check states.
        /// </summary>
        public void SaveValue()
        {
            if (this.chkzto_insure.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "true");
                // An empty text box skips the write and keeps the previously stored amount. For
                // example, with "500" stored and the box cleared, saving leaves "500", and the
                // next SetView shows it again.
                if (!string.IsNullOrEmpty(this.txtzto_insure.Text))
                {
                    ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", this.txtzto_insure.Text);
                }
            }
            else
            {
                // Unchecking writes only the flag, and the stored amount stays in the settings. It
                // is shown again only once the flag is saved as "true".
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "false");
            }
            if (this.chkzto_cod.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSCodCheckedValue", "true");
                if (!string.IsNullOrEmpty(this.txtzto_cod.Text))
                {
                    ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSCodValue", this.txtzto_cod.Text);
                }
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSCodCheckedValue", "false");
            }
            if (this.chkzto_delivery.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSDeliveryCheckedValue", "true");
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSDeliveryCheckedValue", "false");
            }
            if (this.chkzto_vip.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSVIPCheckedValue", "true");
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSVIPCheckedValue", "false");
            }
            if (this.chkzto_cold.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceZTOCold", "true");
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceZTOCold", "false");
            }
            if (this.chkzto_city.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceZTOCity", "true");
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceZTOCity", "false");
            }
            if (this.chkzto_file.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceZTOFile", "true");
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceZTOFile", "false");
            }
            if (this.chkzto_timing.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceZTOTiming", "true");
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceZTOTiming", "false");
            }
        }

        /// <summary>
        /// Runs on user clicks. By the time Click fires, Checked has already toggled, so the amount
        /// box is enabled exactly when the check box is now checked.
        /// </summary>
        private void chkzto_cod_Click(object sender, EventArgs e)
        {
            if (this.chkzto_cod.Checked)
            {
                this.txtzto_cod.Enabled = true;
            }
            else
            {
                this.txtzto_cod.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern as the handler above, applied to the insured amount box.
        /// </summary>
        private void chkzto_insure_Click(object sender, EventArgs e)
        {
            if (this.chkzto_insure.Checked)
            {
                this.txtzto_insure.Enabled = true;
            }
            else
            {
                this.txtzto_insure.Enabled = false;
            }
        }

        /// <summary>
        /// Releases the designer container only on an explicit dispose, then lets the base class
        /// free the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places all ten controls and wires Click handlers on just two of the eight
        /// check boxes. Enabled is never set on the text boxes, so they start enabled whatever
        /// SetView loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkzto_timing = new System.Windows.Forms.CheckBox();
            this.chkzto_file = new System.Windows.Forms.CheckBox();
            this.chkzto_city = new System.Windows.Forms.CheckBox();
            this.chkzto_cold = new System.Windows.Forms.CheckBox();
            this.txtzto_insure = new System.Windows.Forms.TextBox();
            this.txtzto_cod = new System.Windows.Forms.TextBox();
            this.chkzto_vip = new System.Windows.Forms.CheckBox();
            this.chkzto_cod = new System.Windows.Forms.CheckBox();
            this.chkzto_delivery = new System.Windows.Forms.CheckBox();
            this.chkzto_insure = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            this.chkzto_timing.AutoSize = true;
            this.chkzto_timing.Location = new System.Drawing.Point(336, 0x33);
            this.chkzto_timing.Name = "chkzto_timing";
            this.chkzto_timing.Size = new System.Drawing.Size(0x30, 0x10);
            this.chkzto_timing.TabIndex = 0x3d;
            this.chkzto_timing.Text = "标快";
            this.chkzto_timing.UseVisualStyleBackColor = true;
            this.chkzto_file.AutoSize = true;
            this.chkzto_file.Location = new System.Drawing.Point(0x115, 0x33);
            this.chkzto_file.Name = "chkzto_file";
            this.chkzto_file.Size = new System.Drawing.Size(0x30, 0x10);
            this.chkzto_file.TabIndex = 60;
            this.chkzto_file.Text = "文件";
            this.chkzto_file.UseVisualStyleBackColor = true;
            this.chkzto_city.AutoSize = true;
            this.chkzto_city.Location = new System.Drawing.Point(0xda, 0x33);
            this.chkzto_city.Name = "chkzto_city";
            this.chkzto_city.Size = new System.Drawing.Size(0x30, 0x10);
            this.chkzto_city.TabIndex = 0x3b;
            this.chkzto_city.Text = "同城";
            this.chkzto_city.UseVisualStyleBackColor = true;
            this.chkzto_cold.AutoSize = true;
            this.chkzto_cold.Location = new System.Drawing.Point(0x9f, 0x33);
            this.chkzto_cold.Name = "chkzto_cold";
            this.chkzto_cold.Size = new System.Drawing.Size(0x30, 0x10);
            this.chkzto_cold.TabIndex = 0x3a;
            this.chkzto_cold.Text = "冷链";
            this.chkzto_cold.UseVisualStyleBackColor = true;
            this.txtzto_insure.Location = new System.Drawing.Point(0x125, 0x12);
            this.txtzto_insure.Name = "txtzto_insure";
            this.txtzto_insure.Size = new System.Drawing.Size(0x7f, 0x15);
            this.txtzto_insure.TabIndex = 0x39;
            this.txtzto_cod.Location = new System.Drawing.Point(0x57, 0x11);
            this.txtzto_cod.Name = "txtzto_cod";
            this.txtzto_cod.Size = new System.Drawing.Size(0x7f, 0x15);
            this.txtzto_cod.TabIndex = 0x38;
            this.chkzto_vip.AutoSize = true;
            this.chkzto_vip.Location = new System.Drawing.Point(14, 0x33);
            this.chkzto_vip.Name = "chkzto_vip";
            this.chkzto_vip.Size = new System.Drawing.Size(0x42, 0x10);
            this.chkzto_vip.TabIndex = 0x37;
            this.chkzto_vip.Text = "VIP尊享";
            this.chkzto_vip.UseVisualStyleBackColor = true;
            this.chkzto_cod.AutoSize = true;
            this.chkzto_cod.Location = new System.Drawing.Point(15, 20);
            this.chkzto_cod.Name = "chkzto_cod";
            this.chkzto_cod.Size = new System.Drawing.Size(0x48, 0x10);
            this.chkzto_cod.TabIndex = 0x36;
            this.chkzto_cod.Text = "代收货款";
            this.chkzto_cod.UseVisualStyleBackColor = true;
            this.chkzto_cod.Click += new EventHandler(this.chkzto_cod_Click);
            this.chkzto_delivery.AutoSize = true;
            this.chkzto_delivery.Location = new System.Drawing.Point(0x5c, 0x33);
            this.chkzto_delivery.Name = "chkzto_delivery";
            this.chkzto_delivery.Size = new System.Drawing.Size(60, 0x10);
            this.chkzto_delivery.TabIndex = 0x35;
            this.chkzto_delivery.Text = "优先送";
            this.chkzto_delivery.UseVisualStyleBackColor = true;
            this.chkzto_insure.AutoSize = true;
            this.chkzto_insure.Location = new System.Drawing.Point(0xf5, 20);
            this.chkzto_insure.Name = "chkzto_insure";
            this.chkzto_insure.Size = new System.Drawing.Size(0x30, 0x10);
            this.chkzto_insure.TabIndex = 0x34;
            this.chkzto_insure.Text = "保价";
            this.chkzto_insure.UseVisualStyleBackColor = true;
            this.chkzto_insure.Click += new EventHandler(this.chkzto_insure_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.chkzto_timing);
            base.Controls.Add(this.chkzto_file);
            base.Controls.Add(this.txtzto_cod);
            base.Controls.Add(this.chkzto_city);
            base.Controls.Add(this.chkzto_cold);
            base.Controls.Add(this.chkzto_insure);
            base.Controls.Add(this.txtzto_insure);
            base.Controls.Add(this.chkzto_delivery);
            base.Controls.Add(this.chkzto_cod);
            base.Controls.Add(this.chkzto_vip);
            base.Name = "ucZTO";
            base.Size = new System.Drawing.Size(540, 290);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
