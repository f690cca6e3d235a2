/*
 * Holds a panel of order search filters: a creation-time range and the order, payment and delivery
 * status. The constructor builds the controls and then binds each combo box to a list of Bean
 * name/value pairs. Picking a preset in the date combo fills the two pickers and locks them, while
 * the custom entry unlocks them. GetConditionValue reads the current selections into an
 * OrderConditionEntity and does not validate them itself, so the range check lives in Check. Each
 * "-1" selection becomes an empty string, and an end time on or after today becomes the current
 * Taobao time.
 */
namespace jalrero.WMOrderPrint.View
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using jalrero.WMOrderPrint.DbEntity.ViewEntity;
    using jalrero.WMOrderPrint.IPresenter;
    using Renrafen.CommonUtil;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using jalrero.Common;
    using jalrero.WMOrderPrint.Common.Util;
    using System.Collections.Generic;

    public class OrderConditionView : XtraUserControl
    {
        /// <summary>
        /// Stored and returned through Prensernter; nothing in this class calls it.
        /// </summary>
        private IOrderConditionPrensernter _prensernter;
        private IContainer components;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private DateTimePicker dtStartTime;
        private ComboBox cobDateTime;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private DateTimePicker dtEndTime;
        private ComboBox cmbOrderStatue;
        private ComboBox cmbOrderPay;
        private LabelControl labelControl5;
        private ComboBox cmbOrderDelivery;
        private LabelControl labelControl6;

        public OrderConditionView()
        {
            // InitializeComponent must run first because Init binds data to combos created there.
            // Init's SelectedIndex assignment also raises the date handler wired there, so the
            // pickers already hold a preset range when construction ends.
            this.InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// Runs on user selection and also directly, with null arguments, from
        /// DisableOrEnableControls. A value that matches no case leaves the pickers untouched.
        /// </summary>
        private void cobDateTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (DataConvert.ToString(this.cobDateTime.SelectedValue))
            {
                case "1":
                    // Formatting with a 00:00:00 time and parsing back drops the time of day. If
                    // TaobaoTime is 15:30, the start becomes midnight of the previous day, so the
                    // range covers that whole day plus today up to now.
                    this.dtStartTime.Value = DataConvert.ToDateTime(Taobao.TaobaoTime.AddDays(-1.0).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;

                case "3":
                    this.dtStartTime.Value = DataConvert.ToDateTime(Taobao.TaobaoTime.AddDays(-3.0).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;

                case "7":
                    this.dtStartTime.Value = DataConvert.ToDateTime(Taobao.TaobaoTime.AddDays(-7.0).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;

                case "14":
                    this.dtStartTime.Value = DataConvert.ToDateTime(Taobao.TaobaoTime.AddDays(-14.0).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;

                case "30":
                    // The 30, 60 and 90 presets use AddMonths, so they span calendar months rather
                    // than exactly that many days.
                    this.dtStartTime.Value = DataConvert.ToDateTime(Taobao.TaobaoTime.AddMonths(-1).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;

                case "60":
                    this.dtStartTime.Value = DataConvert.ToDateTime(Taobao.TaobaoTime.AddMonths(-2).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;

                case "90":
                    this.dtStartTime.Value = DataConvert.ToDateTime(Taobao.TaobaoTime.AddMonths(-3).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;

                // Custom keeps whatever the pickers already hold and only makes them editable.
                case "0":
                    this.dtStartTime.Enabled = true;
                    this.dtEndTime.Enabled = true;
                    break;
            }
        }

        private void chkWaitPayMoney_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Equal start and end times pass. Only an end strictly before the start shows the message
        /// and returns false.
        /// </summary>
        public bool Check()
        {
            if (this.dtEndTime.Value < this.dtStartTime.Value)
            {
                MessageBox.Show("成交结束时间应该比开始时间大", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// CreateOrUpdate is fixed to "create". The start time is copied from the picker as is.
        /// </summary>
        public OrderConditionEntity GetConditionValue(int sysId)
        {
            OrderConditionEntity entity = new OrderConditionEntity();
            entity.CreateOrUpdate = "create";
            entity.StartTime = DataConvert.ToDateTime(this.dtStartTime.Value);
            // Only dates are compared. An end picked at 23:59:59 today, or on any later day,
            // becomes the current TaobaoTime; an end on an earlier day is kept as picked.
            if (this.dtEndTime.Value.Date >= Taobao.TaobaoTime.Date)
            {
                entity.EndTime = Taobao.TaobaoTime;
            }
            else
            {
                entity.EndTime = DataConvert.ToDateTime(this.dtEndTime.Value);
            }
            // "-1" is the first entry of each status list, and it is passed on as an empty string;
            // any other value is passed through unchanged.
            if (DataConvert.ToString(this.cmbOrderStatue.SelectedValue) == "-1")
            {
                entity.Order_Status = "";
            }
            else
            {
                entity.Order_Status = DataConvert.ToString(this.cmbOrderStatue.SelectedValue);
            }

            if (DataConvert.ToString(this.cmbOrderPay.SelectedValue) == "-1")
            {
                entity.Pay_Status = "";
            }
            else
            {
                entity.Pay_Status = DataConvert.ToString(this.cmbOrderPay.SelectedValue);
            }

            if (DataConvert.ToString(this.cmbOrderDelivery.SelectedValue) == "-1")
            {
                entity.Delivery_Status = "";
            }
            else
            {
                entity.Delivery_Status = DataConvert.ToString(this.cmbOrderDelivery.SelectedValue);
            }

            return entity;
        }

        /// <summary>
        /// Enabling re-runs the date handler, which relocks preset ranges and moves their end back
        /// to the current time. Disabling touches only the combos, so the pickers keep their own
        /// enabled state.
        /// </summary>
        public void DisableOrEnableControls(bool enable)
        {
            if (enable)
            {
                this.cobDateTime_SelectedIndexChanged(null, null);
            }
            this.cmbOrderDelivery.Enabled = enable;
            this.cmbOrderPay.Enabled = enable;
            this.cmbOrderStatue.Enabled = enable;
            this.cobDateTime.Enabled = enable;
        }

        /// <summary>
        /// Public and callable again: each combo's DataSource is reset to null before the new list
        /// is bound.
        /// </summary>
        public void Init()
        {
            this.InitCmbOrderStatue();
            this.InitCmbOrderPay();
            this.InitCmbOrderDelivery();
            // Binding a list replaces the three placeholder items that InitializeComponent added
            // to this combo.
            this.cobDateTime.DataSource = null;
            IList<Bean> list = new List<Bean>();
            list.Add(new Bean("最后 1 天", "1"));
            list.Add(new Bean("最近 3 天", "3"));
            list.Add(new Bean("最近 7 天", "7"));
            list.Add(new Bean("最近 14 天", "14"));
            list.Add(new Bean("最近 1 个月", "30"));
            list.Add(new Bean("最近 2 个月", "60"));
            list.Add(new Bean("最近 3 个月", "90"));
            list.Add(new Bean("自定义时间", "0"));
            this.cobDateTime.DataSource = list;
            this.cobDateTime.DisplayMember = "Name";
            this.cobDateTime.ValueMember = "Value";
            // Index 1 is the "3" preset, and setting it fires the date handler, so the default
            // range starts at midnight three days back.
            this.cobDateTime.SelectedIndex = 1;
        }

      

        /// <summary>
        /// Disposes the components container only when disposing managed resources and it exists,
        /// then defers to the base control.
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
        /// Lays out the labels, pickers and combos and wires the date combo's SelectedIndexChanged
        /// handler, which later selections depend on.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl2 = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.dtStartTime = new DateTimePicker();
            this.cobDateTime = new ComboBox();
            this.labelControl3 = new LabelControl();
            this.labelControl4 = new LabelControl();
            this.dtEndTime = new DateTimePicker();
            this.cmbOrderStatue = new ComboBox();
            this.cmbOrderPay = new ComboBox();
            this.labelControl5 = new LabelControl();
            this.cmbOrderDelivery = new ComboBox();
            this.labelControl6 = new LabelControl();
            base.SuspendLayout();
            this.labelControl2.Location = new Point(14, 0x12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(0x30, 14);
            this.labelControl2.TabIndex = 40;
            this.labelControl2.Text = "订单状态";
            this.labelControl1.Location = new Point(14, 0x31);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(0x30, 14);
            this.labelControl1.TabIndex = 0x29;
            this.labelControl1.Text = "创建时间";
            this.dtStartTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtStartTime.Format = DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new Point(0x10c, 0x2e);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.Size = new Size(160, 0x15);
            this.dtStartTime.TabIndex = 0x30;
            this.cobDateTime.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cobDateTime.FormattingEnabled = true;
            this.cobDateTime.Items.AddRange(new object[] { "不限", "待上传商品", "上传失败商品" });
            this.cobDateTime.Location = new Point(0x44, 0x2e);
            this.cobDateTime.Name = "cobDateTime";
            this.cobDateTime.Size = new Size(0x92, 20);
            this.cobDateTime.TabIndex = 50;
            this.cobDateTime.SelectedIndexChanged += new EventHandler(this.cobDateTime_SelectedIndexChanged);
            this.labelControl3.Location = new Point(0xf9, 0x31);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(12, 14);
            this.labelControl3.TabIndex = 0x33;
            this.labelControl3.Text = "从";
            this.labelControl4.Location = new Point(440, 0x31);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(12, 14);
            this.labelControl4.TabIndex = 0x34;
            this.labelControl4.Text = "到";
            this.dtEndTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtEndTime.Format = DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new Point(0x1d2, 0x2e);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.Size = new Size(160, 0x15);
            this.dtEndTime.TabIndex = 0x35;
            this.cmbOrderStatue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOrderStatue.FormattingEnabled = true;
            this.cmbOrderStatue.Location = new Point(0x44, 15);
            this.cmbOrderStatue.Name = "cmbOrderStatue";
            this.cmbOrderStatue.Size = new Size(0x76, 20);
            this.cmbOrderStatue.TabIndex = 0x36;
            this.cmbOrderPay.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOrderPay.FormattingEnabled = true;
            this.cmbOrderPay.Location = new Point(0x10b, 15);
            this.cmbOrderPay.Name = "cmbOrderPay";
            this.cmbOrderPay.Size = new Size(0x76, 20);
            this.cmbOrderPay.TabIndex = 0x38;
            this.labelControl5.Location = new Point(0xd5, 0x12);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new Size(0x30, 14);
            this.labelControl5.TabIndex = 0x37;
            this.labelControl5.Text = "支付状态";
            this.cmbOrderDelivery.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOrderDelivery.FormattingEnabled = true;
            this.cmbOrderDelivery.Location = new Point(0x1d2, 15);
            this.cmbOrderDelivery.Name = "cmbOrderDelivery";
            this.cmbOrderDelivery.Size = new Size(0x76, 20);
            this.cmbOrderDelivery.TabIndex = 0x3a;
            this.labelControl6.Location = new Point(0x19c, 0x12);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(0x30, 14);
            this.labelControl6.TabIndex = 0x39;
            this.labelControl6.Text = "发货状态";
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.cmbOrderDelivery);
            base.Controls.Add(this.labelControl6);
            base.Controls.Add(this.cmbOrderPay);
            base.Controls.Add(this.labelControl5);
            base.Controls.Add(this.cmbOrderStatue);
            base.Controls.Add(this.dtEndTime);
            base.Controls.Add(this.labelControl4);
            base.Controls.Add(this.labelControl3);
            base.Controls.Add(this.cobDateTime);
            base.Controls.Add(this.dtStartTime);
            base.Controls.Add(this.labelControl1);
            base.Controls.Add(this.labelControl2);
            base.Name = "OrderConditionView";
            base.Size = new Size(0x28e, 80);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Values are "-1" for all and "1" to "3" for the specific states. The default index 1
        /// selects "1".
        /// </summary>
        private void InitCmbOrderStatue()
        {
            this.cmbOrderStatue.DataSource = null;

            IList<Bean> orderStates = new List<Bean>();
            orderStates.Add(new Bean("全部状态", "-1"));
            orderStates.Add(new Bean("交易中", "1"));
            orderStates.Add(new Bean("交易成功", "2"));
            orderStates.Add(new Bean("交易关闭", "3"));
            this.cmbOrderStatue.DataSource = orderStates;
            this.cmbOrderStatue.DisplayMember = "Name";
            this.cmbOrderStatue.ValueMember = "Value";
            this.cmbOrderStatue.SelectedIndex = 1;
        }

        /// <summary>
        /// Unlike the other two status combos, the default index 0 selects "-1", so payment status
        /// goes out as an empty string unless changed.
        /// </summary>
        private void InitCmbOrderPay()
        {
            this.cmbOrderPay.DataSource = null;

            IList<Bean> payStates = new List<Bean>();
            payStates.Add(new Bean("全部状态", "-1"));
            payStates.Add(new Bean("待支付", "0"));
            payStates.Add(new Bean("已支付", "1"));
            this.cmbOrderPay.DataSource = payStates;
            this.cmbOrderPay.DisplayMember = "Name";
            this.cmbOrderPay.ValueMember = "Value";
            this.cmbOrderPay.SelectedIndex = 0;
        }


        /// <summary>
        /// Values run from "-1" for all to "2". The default index 1 selects "0".
        /// </summary>
        private void InitCmbOrderDelivery()
        {
            this.cmbOrderDelivery.DataSource = null;
            IList<Bean> deliveryStates = new List<Bean>();
            deliveryStates.Add(new Bean("全部状态", "-1"));
            deliveryStates.Add(new Bean("待发货", "0"));
            deliveryStates.Add(new Bean("已发货", "1"));
            deliveryStates.Add(new Bean("已收货", "2"));
            this.cmbOrderDelivery.DataSource = deliveryStates;
            this.cmbOrderDelivery.DisplayMember = "Name";
            this.cmbOrderDelivery.ValueMember = "Value";
            this.cmbOrderDelivery.SelectedIndex = 1;
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        public IOrderConditionPrensernter Prensernter
        {
            get
            {
                return this._prensernter;
            }
            set
            {
                this._prensernter = value;
            }
        }
    }
}
