/*
 * A WinForms settings panel that lets a user pick delivery, payment, transport and signed-receipt
 * options, switch cash on delivery and insurance on or off, and keep those choices in the user
 * configuration store. The Inital… methods bind each drop-down to a fixed list of display name and
 * code pairs. They must run before SetView, which reads stored codes and selects the matching
 * items. SaveValue writes the current selections back under the same keys, each built as _cpCode
 * plus a fixed suffix, passed with "AppConfig" and "TBService". The cash-on-delivery checkbox
 * gates four inputs, and both SetView and the Click handler keep them in step.
 */
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
	public class ucZTKY : UserControl
	{
		/// <summary>
		/// Stays null in the code shown, so Dispose has no container to release unless something
		/// else assigns it.
		/// </summary>
		private IContainer components= null;

		private Label label55;

		private Label label43;

		private ComboBox cmbztky_refundtype;

		private TextBox txtztky_account;

		private Label label44;

		private TextBox txtztky_name;

		private Label label45;

		private TextBox txtztky_price;

		private Label label46;

		/// <summary>
		/// Cash-on-delivery switch: its state decides whether price, name, account and refund type
		/// are editable and whether they are saved.
		/// </summary>
		private CheckBox ckhztky_cod;

		private Label label41;

		private ComboBox cmbztky_receipt;

		private Label label40;

		private ComboBox cmbztky_transporttype;

		private Label label39;

		private ComboBox cmbztky_paytype;

		private Label label38;

		private ComboBox cmbztky_sendtype;

		private TextBox txtztky_insure;

		private CheckBox chkztky_insure;

		/// <summary>
		/// Prefix for every stored key, so panels with different codes keep separate values; e.g.
		/// "A" reads and writes "ATBServicePaymentTypeValue". Set it before SetView or SaveValue: a
		/// null prefix concatenates as empty and the bare suffix key is used.
		/// </summary>
		public string _cpCode
		{
			get;
			set;
		}

		public ucZTKY()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Each item shows Name and yields Value as SelectedValue. The codes "SEND" and "SELF" are
		/// what SetView and SaveValue store, so changing a Value orphans saved settings.
		/// </summary>
		public void InitalZTKYDeliveryType()
		{
			List<Renrafen.CommonUtil.Bean> list = new List<Renrafen.CommonUtil.Bean>();
			Renrafen.CommonUtil.Bean sendBean = new Renrafen.CommonUtil.Bean();
			sendBean.Name = "派送";
			sendBean.Value = "SEND";
			list.Add(sendBean);
			Renrafen.CommonUtil.Bean selfBean = new Renrafen.CommonUtil.Bean();
			selfBean.Name = "自提";
			selfBean.Value = "SELF";
			list.Add(selfBean);
			this.cmbztky_sendtype.DataSource = list;
			this.cmbztky_sendtype.DisplayMember = "Name";
			this.cmbztky_sendtype.ValueMember = "Value";
		}

		/// <summary>
		/// The list mixes two code families, text codes and the numeric code "401", told apart by
		/// the suffix of each display label; all are stored as plain strings.
		/// </summary>
		public void InitalZTKYPaymentType()
		{
			List<Renrafen.CommonUtil.Bean> list = new List<Renrafen.CommonUtil.Bean>();
			Renrafen.CommonUtil.Bean receiverPayBean = new Renrafen.CommonUtil.Bean();
			receiverPayBean.Name = "到付(菜鸟版)";
			receiverPayBean.Value = "RECEIVER-PAY";
			list.Add(receiverPayBean);
			Renrafen.CommonUtil.Bean monthlyBean = new Renrafen.CommonUtil.Bean();
			monthlyBean.Name = "月结(菜鸟版)";
			monthlyBean.Value = "MONTHLY";
			list.Add(monthlyBean);
			Renrafen.CommonUtil.Bean cashBean = new Renrafen.CommonUtil.Bean();
			cashBean.Name = "现金(拼多多版)";
			cashBean.Value = "401";
			list.Add(cashBean);
			this.cmbztky_paytype.DataSource = list;
			this.cmbztky_paytype.DisplayMember = "Name";
			this.cmbztky_paytype.ValueMember = "Value";
		}

		/// <summary>
		/// Holds a single item, so this drop-down offers one choice.
		/// </summary>
		public void InitalZTKYTransportType()
		{
			List<Renrafen.CommonUtil.Bean> list = new List<Renrafen.CommonUtil.Bean>();
			Renrafen.CommonUtil.Bean standardBean = new Renrafen.CommonUtil.Bean();
			standardBean.Name = "标准快运";
			standardBean.Value = "STANDARD";
			list.Add(standardBean);
			this.cmbztky_transporttype.DataSource = list;
			this.cmbztky_transporttype.DisplayMember = "Name";
			this.cmbztky_transporttype.ValueMember = "Value";
		}

		/// <summary>
		/// Eight entries in two code families: text codes and the numbers "301" to "304". On load,
		/// SelectedValue is matched against these codes.
		/// </summary>
		public void InitalZTKYDeliveryReceipt()
		{
			List<Renrafen.CommonUtil.Bean> list = new List<Renrafen.CommonUtil.Bean>();
			Renrafen.CommonUtil.Bean billSignedFaxBean = new Renrafen.CommonUtil.Bean();
			billSignedFaxBean.Name = "运单到达联传真返回(菜鸟版)";
			billSignedFaxBean.Value = "BILL_SIGNED_FAX";
			list.Add(billSignedFaxBean);
			Renrafen.CommonUtil.Bean signedOriginalBean = new Renrafen.CommonUtil.Bean();
			signedOriginalBean.Name = "签收单原件返回(菜鸟版)";
			signedOriginalBean.Value = "CUSTOMER_SIGNED_ORIGINAL";
			list.Add(signedOriginalBean);
			Renrafen.CommonUtil.Bean signedFaxBean = new Renrafen.CommonUtil.Bean();
			signedFaxBean.Name = "客户签收单传真返回(菜鸟版)";
			signedFaxBean.Value = "CUSTOMER_SIGNED_FAX";
			list.Add(signedFaxBean);
			Renrafen.CommonUtil.Bean noReturnBean = new Renrafen.CommonUtil.Bean();
			noReturnBean.Name = "无需返单(菜鸟版)";
			noReturnBean.Value = "NO_RETURN_SIGNED";
			list.Add(noReturnBean);
			Renrafen.CommonUtil.Bean electronicElectronicBean = new Renrafen.CommonUtil.Bean();
			electronicElectronicBean.Name = "电子/电子(拼多多版)";
			electronicElectronicBean.Value = "301";
			list.Add(electronicElectronicBean);
			Renrafen.CommonUtil.Bean electronicPaperBean = new Renrafen.CommonUtil.Bean();
			electronicPaperBean.Name = "电子/纸质(拼多多版)";
			electronicPaperBean.Value = "302";
			list.Add(electronicPaperBean);
			Renrafen.CommonUtil.Bean paperPaperBean = new Renrafen.CommonUtil.Bean();
			paperPaperBean.Name = "纸质/纸质(拼多多版)";
			paperPaperBean.Value = "303";
			list.Add(paperPaperBean);
			Renrafen.CommonUtil.Bean paperElectronicBean = new Renrafen.CommonUtil.Bean();
			paperElectronicBean.Name = "纸质/电子(拼多多版)";
			paperElectronicBean.Value = "304";
			list.Add(paperElectronicBean);
			this.cmbztky_receipt.DataSource = list;
			this.cmbztky_receipt.DisplayMember = "Name";
			this.cmbztky_receipt.ValueMember = "Value";
		}

		/// <summary>
		/// Refund codes are read and written only while cash on delivery is on; see SetView and
		/// SaveValue.
		/// </summary>
		public void InitalZTKYRefundType()
		{
			List<Renrafen.CommonUtil.Bean> list = new List<Renrafen.CommonUtil.Bean>();
			Renrafen.CommonUtil.Bean todayBean = new Renrafen.CommonUtil.Bean();
			todayBean.Name = "即日退";
			todayBean.Value = "TODAY";
			list.Add(todayBean);
			Renrafen.CommonUtil.Bean threeDaysBean = new Renrafen.CommonUtil.Bean();
			threeDaysBean.Name = "三日退";
			threeDaysBean.Value = "THREE-DAYS";
			list.Add(threeDaysBean);
			this.cmbztky_refundtype.DataSource = list;
			this.cmbztky_refundtype.DisplayMember = "Name";
			this.cmbztky_refundtype.ValueMember = "Value";
		}

		/// <summary>
		/// Reads all eleven stored strings first, then applies them. An empty stored code leaves
		/// the drop-down on whatever item binding selected. The Inital… methods must have run
		/// before this, or SelectedValue has no items to match.
		/// </summary>
		public void SetView()
		{
			string deliveryType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryTypeValue", "");
			string paymentType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServicePaymentTypeValue", "");
			string transportType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceTransPortTypeValue", "");
			string deliveryReceipt = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryReceiptValue", "");
			string codChecked = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCodCheckedValue", "");
			string codPrice = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryPriceValue", "");
			string codName = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryNameValue", "");
			string codAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryAccountValue", "");
			string codRefundType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryRefundTypeValue", "");
			string insureValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", "");
			string insureChecked = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "");
			if (!string.IsNullOrEmpty(deliveryType))
			{
				this.cmbztky_sendtype.SelectedValue = deliveryType;
			}
			if (!string.IsNullOrEmpty(paymentType))
			{
				this.cmbztky_paytype.SelectedValue = paymentType;
			}
			if (!string.IsNullOrEmpty(transportType))
			{
				this.cmbztky_transporttype.SelectedValue = transportType;
			}
			if (!string.IsNullOrEmpty(deliveryReceipt))
			{
				this.cmbztky_receipt.SelectedValue = deliveryReceipt;
			}
			// The comparison is case-sensitive, so only the exact text "true" that SaveValue
			// writes turns cash on delivery on. Anything else, including a missing key, disables
			// the four inputs.
			if (!string.IsNullOrEmpty(codChecked) && codChecked == "true")
			{
				// Setting Checked in code does not raise Click, so the enabled state is set here
				// rather than left to ckhztky_cod_Click.
				this.ckhztky_cod.Checked = true;
				this.txtztky_price.Enabled = true;
				this.txtztky_account.Enabled = true;
				this.txtztky_name.Enabled = true;
				this.cmbztky_refundtype.Enabled = true;
				this.txtztky_price.Text = codPrice;
				this.txtztky_name.Text = codName;
				this.txtztky_account.Text = codAccount;
				// The stored refund value is the code, so it is matched through SelectedValue
				// against the item values.
				this.cmbztky_refundtype.SelectedValue = codRefundType;
			}
			else
			{
				// The text boxes keep whatever text they already had; they are only disabled.
				this.ckhztky_cod.Checked = false;
				this.txtztky_price.Enabled = false;
				this.txtztky_name.Enabled = false;
				this.txtztky_account.Enabled = false;
				this.cmbztky_refundtype.Enabled = false;
			}
			// There is no else branch: when the stored flag is not "true", the insurance checkbox
			// and amount keep their current state.
			if (insureChecked == "true")
			{
				this.chkztky_insure.Checked = true;
				if (!string.IsNullOrEmpty(insureValue))
				{
					this.txtztky_insure.Text = insureValue;
				}
			}
		}

		/// <summary>
		/// Gathers every value before writing anything. Drop-down codes come from
		/// SelectedValue.ToString() and text inputs from Text; an empty input stays string.Empty.
		/// </summary>
		public void SaveValue()
		{
			string deliveryType = string.Empty;
			string paymentType = string.Empty;
			string transportType = string.Empty;
			string deliveryReceipt = string.Empty;
			string codPrice = string.Empty;
			string codName = string.Empty;
			string codAccount = string.Empty;
			string codRefundType = string.Empty;
			string insureValue = string.Empty;
			if (!string.IsNullOrEmpty(this.cmbztky_sendtype.SelectedValue.ToString()))
			{
				deliveryType = this.cmbztky_sendtype.SelectedValue.ToString();
			}
			if (!string.IsNullOrEmpty(this.cmbztky_paytype.SelectedValue.ToString()))
			{
				paymentType = this.cmbztky_paytype.SelectedValue.ToString();
			}
			if (!string.IsNullOrEmpty(this.cmbztky_transporttype.SelectedValue.ToString()))
			{
				transportType = this.cmbztky_transporttype.SelectedValue.ToString();
			}
			if (!string.IsNullOrEmpty(this.cmbztky_receipt.SelectedValue.ToString()))
			{
				deliveryReceipt = this.cmbztky_receipt.SelectedValue.ToString();
			}
			if (!string.IsNullOrEmpty(this.txtztky_price.Text))
			{
				codPrice = this.txtztky_price.Text;
			}
			if (!string.IsNullOrEmpty(this.txtztky_name.Text))
			{
				codName = this.txtztky_name.Text;
			}
			if (!string.IsNullOrEmpty(this.txtztky_account.Text))
			{
				codAccount = this.txtztky_account.Text;
			}
			if (!string.IsNullOrEmpty(this.cmbztky_refundtype.SelectedValue.ToString()))
			{
				codRefundType = this.cmbztky_refundtype.SelectedValue.ToString();
			}
			if (!string.IsNullOrEmpty(this.txtztky_insure.Text))
			{
				insureValue = this.txtztky_insure.Text;
			}
			// These four keys are written on every save, whatever the checkboxes hold.
			ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryTypeValue", deliveryType);
			ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServicePaymentTypeValue", paymentType);
			ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceTransPortTypeValue", transportType);
			ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryReceiptValue", deliveryReceipt);
			// When cash on delivery is off, only the "false" flag is written. The previous price,
			// name, account and refund type stay in the store and reappear once the flag is "true"
			// again.
			if (this.ckhztky_cod.Checked)
			{
				ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCodCheckedValue", "true");
				ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryPriceValue", codPrice);
				ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryNameValue", codName);
				ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryAccountValue", codAccount);
				ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryRefundTypeValue", codRefundType);
			}
			else
			{
				ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCodCheckedValue", "false");
			}
			// The amount is saved only while insurance is checked, and the return skips the
			// "false" write below.
			if (this.chkztky_insure.Checked)
			{
				ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", insureValue);
				ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "true");
				return;
			}
			ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "false");
		}

		/// <summary>
		/// Runs after a user click has already toggled Checked, so the state read here is the new
		/// one; it mirrors the enabled logic in SetView.
		/// </summary>
		private void ckhztky_cod_Click(object sender, EventArgs e)
		{
			if (this.ckhztky_cod.Checked)
			{
				this.txtztky_price.Enabled = true;
				this.txtztky_name.Enabled = true;
				this.txtztky_account.Enabled = true;
				this.cmbztky_refundtype.Enabled = true;
				return;
			}
			this.txtztky_price.Enabled = false;
			this.txtztky_name.Enabled = false;
			this.txtztky_account.Enabled = false;
			this.cmbztky_refundtype.Enabled = false;
		}

		/// <summary>
		/// Releases the designer container if one exists, then lets the base class dispose the
		/// child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. All five drop-downs use DropDownList, so users cannot type free text
		/// and SelectedValue comes from the bound lists. The insurance checkbox has no handler, so
		/// its amount box stays enabled either way. Layout is suspended while controls are added
		/// and resumed at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.label55 = new Label();
			this.label43 = new Label();
			this.cmbztky_refundtype = new ComboBox();
			this.txtztky_account = new TextBox();
			this.label44 = new Label();
			this.txtztky_name = new TextBox();
			this.label45 = new Label();
			this.txtztky_price = new TextBox();
			this.label46 = new Label();
			this.ckhztky_cod = new CheckBox();
			this.label41 = new Label();
			this.cmbztky_receipt = new ComboBox();
			this.label40 = new Label();
			this.cmbztky_transporttype = new ComboBox();
			this.label39 = new Label();
			this.cmbztky_paytype = new ComboBox();
			this.label38 = new Label();
			this.cmbztky_sendtype = new ComboBox();
			this.txtztky_insure = new TextBox();
			this.chkztky_insure = new CheckBox();
			base.SuspendLayout();
			this.label55.AutoSize = true;
			this.label55.Location = new Point(15, 89);
			this.label55.Name = "label55";
			this.label55.Size = new Size(209, 12);
			this.label55.TabIndex = 112;
			this.label55.Text = "以下为打印菜鸟电子面单时可选服务：";
			this.label43.AutoSize = true;
			this.label43.Location = new Point(287, 179);
			this.label43.Name = "label43";
			this.label43.Size = new Size(53, 12);
			this.label43.TabIndex = 110;
			this.label43.Text = "退款方式";
			this.cmbztky_refundtype.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbztky_refundtype.FormattingEnabled = true;
			this.cmbztky_refundtype.Location = new Point(348, 176);
			this.cmbztky_refundtype.Name = "cmbztky_refundtype";
			this.cmbztky_refundtype.Size = new Size(154, 20);
			this.cmbztky_refundtype.TabIndex = 111;
			this.txtztky_account.Location = new Point(74, 177);
			this.txtztky_account.Name = "txtztky_account";
			this.txtztky_account.Size = new Size(154, 21);
			this.txtztky_account.TabIndex = 109;
			this.label44.AutoSize = true;
			this.label44.Location = new Point(12, 180);
			this.label44.Name = "label44";
			this.label44.Size = new Size(53, 12);
			this.label44.TabIndex = 108;
			this.label44.Text = "开户账户";
			this.txtztky_name.Location = new Point(348, 141);
			this.txtztky_name.Name = "txtztky_name";
			this.txtztky_name.Size = new Size(154, 21);
			this.txtztky_name.TabIndex = 107;
			this.label45.AutoSize = true;
			this.label45.Location = new Point(298, 144);
			this.label45.Name = "label45";
			this.label45.Size = new Size(41, 12);
			this.label45.TabIndex = 106;
			this.label45.Text = "开户名";
			this.txtztky_price.Location = new Point(73, 141);
			this.txtztky_price.Name = "txtztky_price";
			this.txtztky_price.Size = new Size(154, 21);
			this.txtztky_price.TabIndex = 105;
			this.label46.AutoSize = true;
			this.label46.Location = new Point(35, 144);
			this.label46.Name = "label46";
			this.label46.Size = new Size(29, 12);
			this.label46.TabIndex = 104;
			this.label46.Text = "金额";
			this.ckhztky_cod.AutoSize = true;
			this.ckhztky_cod.Location = new Point(18, 113);
			this.ckhztky_cod.Name = "ckhztky_cod";
			this.ckhztky_cod.Size = new Size(72, 16);
			this.ckhztky_cod.TabIndex = 103;
			this.ckhztky_cod.Text = "货到付款";
			this.ckhztky_cod.UseVisualStyleBackColor = true;
			this.ckhztky_cod.Click += new EventHandler(this.ckhztky_cod_Click);
			this.label41.AutoSize = true;
			this.label41.Location = new Point(274, 54);
			this.label41.Name = "label41";
			this.label41.Size = new Size(53, 12);
			this.label41.TabIndex = 96;
			this.label41.Text = "签收回单";
			this.cmbztky_receipt.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbztky_receipt.FormattingEnabled = true;
			this.cmbztky_receipt.Location = new Point(336, 51);
			this.cmbztky_receipt.Name = "cmbztky_receipt";
			this.cmbztky_receipt.Size = new Size(168, 20);
			this.cmbztky_receipt.TabIndex = 95;
			this.label40.AutoSize = true;
			this.label40.Location = new Point(15, 53);
			this.label40.Name = "label40";
			this.label40.Size = new Size(53, 12);
			this.label40.TabIndex = 94;
			this.label40.Text = "运输类型";
			this.cmbztky_transporttype.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbztky_transporttype.FormattingEnabled = true;
			this.cmbztky_transporttype.Location = new Point(77, 50);
			this.cmbztky_transporttype.Name = "cmbztky_transporttype";
			this.cmbztky_transporttype.Size = new Size(168, 20);
			this.cmbztky_transporttype.TabIndex = 93;
			this.label39.AutoSize = true;
			this.label39.Location = new Point(274, 20);
			this.label39.Name = "label39";
			this.label39.Size = new Size(53, 12);
			this.label39.TabIndex = 92;
			this.label39.Text = "付款方式";
			this.cmbztky_paytype.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbztky_paytype.FormattingEnabled = true;
			this.cmbztky_paytype.Location = new Point(336, 17);
			this.cmbztky_paytype.Name = "cmbztky_paytype";
			this.cmbztky_paytype.Size = new Size(168, 20);
			this.cmbztky_paytype.TabIndex = 91;
			this.label38.AutoSize = true;
			this.label38.Location = new Point(15, 20);
			this.label38.Name = "label38";
			this.label38.Size = new Size(53, 12);
			this.label38.TabIndex = 90;
			this.label38.Text = "配送方式";
			this.cmbztky_sendtype.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbztky_sendtype.FormattingEnabled = true;
			this.cmbztky_sendtype.Location = new Point(77, 17);
			this.cmbztky_sendtype.Name = "cmbztky_sendtype";
			this.cmbztky_sendtype.Size = new Size(168, 20);
			this.cmbztky_sendtype.TabIndex = 83;
			this.txtztky_insure.Location = new Point(73, 215);
			this.txtztky_insure.Name = "txtztky_insure";
			this.txtztky_insure.Size = new Size(156, 21);
			this.txtztky_insure.TabIndex = 57;
			this.chkztky_insure.AutoSize = true;
			this.chkztky_insure.Location = new Point(18, 216);
			this.chkztky_insure.Name = "chkztky_insure";
			this.chkztky_insure.Size = new Size(48, 16);
			this.chkztky_insure.TabIndex = 52;
			this.chkztky_insure.Text = "保价";
			this.chkztky_insure.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.label55);
			base.Controls.Add(this.label43);
			base.Controls.Add(this.cmbztky_sendtype);
			base.Controls.Add(this.cmbztky_refundtype);
			base.Controls.Add(this.chkztky_insure);
			base.Controls.Add(this.txtztky_account);
			base.Controls.Add(this.txtztky_insure);
			base.Controls.Add(this.label44);
			base.Controls.Add(this.label38);
			base.Controls.Add(this.txtztky_name);
			base.Controls.Add(this.cmbztky_paytype);
			base.Controls.Add(this.label45);
			base.Controls.Add(this.label39);
			base.Controls.Add(this.txtztky_price);
			base.Controls.Add(this.cmbztky_transporttype);
			base.Controls.Add(this.label46);
			base.Controls.Add(this.label40);
			base.Controls.Add(this.ckhztky_cod);
			base.Controls.Add(this.cmbztky_receipt);
			base.Controls.Add(this.label41);
			base.Name = "ucZTKY";
			base.Size = new Size(540, 290);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
