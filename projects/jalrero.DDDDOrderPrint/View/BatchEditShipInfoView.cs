// BatchEditShipInfoView: the ship dialog's 批量修改 (one courier for all its orders; the chosen one becomes the template presenter's
// current template); no part of this tool holds it, as the Douyin factory tool's (written plain after the JD tool's copy, itself after part 236), the members BatchSendItemView
// reads: the courier (kept), 自动生成运单号 from a start number by 顺序递增 or the courier's own rule (特殊规则联想), 合并运单号 (kept), the start
// number kept with the template presenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDDDOrderPrint.View
{
    public class BatchEditShipInfoView : XtraForm
    {
        private readonly ComboBox cmbShipTemplate = new ComboBox { Location = new Point(90, 18), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox chkAuto = new CheckBox { Text = "自动生成运单号:", Location = new Point(20, 55), AutoSize = true };
        private readonly CheckBox chkUnite = new CheckBox { Text = "合并运单号", Location = new Point(200, 55), AutoSize = true };
        private readonly Panel pnlAuto = new Panel { Location = new Point(20, 80), Size = new Size(420, 60), Visible = false };
        private readonly TextBox txtLogisticNo = new TextBox { Location = new Point(80, 3), Width = 150 };
        private readonly ComboBox cmbRule = new ComboBox { Location = new Point(300, 3), Width = 50, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly RadioButton rdoAdd = new RadioButton { Location = new Point(360, 5), AutoSize = true, Checked = true, Visible = false };
        private readonly RadioButton rdoDefault = new RadioButton { Text = "特殊规则联想", Location = new Point(240, 33), AutoSize = true, Visible = false };
        private readonly IList<Bill_order> listOrder;

        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }

        /// <summary>
        /// 订单号 -> 设好运单号的订单
        /// </summary>
        public Dictionary<string, IList<Bill_order>> dicOrderCodeAndOrder = new Dictionary<string, IList<Bill_order>>();

        public string errorMsg = string.Empty;

        public BatchEditShipInfoView(IList<Bill_order> listOrder)
        {
            this.listOrder = listOrder;
            Text = "批量修改快递发货信息";
            ClientSize = new Size(460, 190);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "快递公司", Location = new Point(20, 21), AutoSize = true });
            cmbRule.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
            cmbRule.SelectedItem = "1";
            pnlAuto.Controls.AddRange(new Control[] { new Label { Text = "起始运单号", Location = new Point(0, 6), AutoSize = true }, txtLogisticNo,
                new Label { Text = "顺序递增", Location = new Point(240, 6), AutoSize = true }, cmbRule, rdoAdd, rdoDefault });
            Controls.AddRange(new Control[] { cmbShipTemplate, chkAuto, chkUnite, pnlAuto });
            SimpleButton btnEdit = new SimpleButton { Text = "确定", Location = new Point(270, 152), Size = new Size(75, 25) };
            btnEdit.Click += btnEdit_Click;
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(360, 152), Size = new Size(75, 25) };
            btnCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { btnEdit, btnCancel });
            chkAuto.CheckedChanged += delegate { pnlAuto.Visible = chkAuto.Checked; };
            Icon = ToolServer.ToolBoxIcon;
        }

        public void BindShipTemplate()
        {
            cmbShipTemplate.DisplayMember = "Shipcompanyname";
            cmbShipTemplate.ValueMember = "Shipcompanyid";
            cmbShipTemplate.DataSource = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
            int shipCompanyId = DataConvert.ToInt(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", "0"));
            if (shipCompanyId <= 0)
            {
                cmbShipTemplate.SelectedIndex = -1;
            }
            else
            {
                cmbShipTemplate.SelectedValue = shipCompanyId;
            }
            cmbShipTemplate.SelectedIndexChanged += cmbShipTemplate_SelectedIndexChanged;
        }

        /// <summary>
        /// 选了快递公司即自动生成运单号；邮政（国内小包除外）、宅急送、顺丰可按其特殊规则联想（上次的选择记在 company 配置中）
        /// </summary>
        private void cmbShipTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = cmbShipTemplate.Text;
            string special = name == "邮政国内小包" ? null : name.ToLower().Contains("ems") || name.Contains("邮政") ? "系统-邮政包裹"
                : name.Contains("宅急送") ? "系统-宅急送" : name.Contains("顺丰") ? "系统-顺丰速运" : null;
            rdoAdd.Visible = rdoDefault.Visible = special != null;
            rdoDefault.Checked = special != null && DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", special, "isDefault", "true"));
            rdoAdd.Checked = !rdoDefault.Checked;
            chkAuto.Checked = true;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            string startNo = txtLogisticNo.Text.Trim();
            int shipCompanyId = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
            if (chkAuto.Checked && string.IsNullOrEmpty(startNo))
            {
                XtraMessageBox.Show("请输入起始运单号", "操作提示");
                return;
            }
            if (chkAuto.Checked && !LogisticNoTool.CheckLogisticsNo(shipCompanyId, startNo)
                && MessageBox.Show("起始运单号不符合快递公司规则，您是否要继续打印快递单", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            if (cmbShipTemplate.SelectedIndex >= 0)
            {
                ShipTmpAndLogisticNoPresenter.ShipTemplate = new Sys_shipTemplate { Shipcompanyid = shipCompanyId, Shipcompanyname = cmbShipTemplate.Text };
            }
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", shipCompanyId.ToString());
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "UniteLogisticNo", chkUnite.Checked.ToString());
            if (chkAuto.Checked)
            {
                dicOrderCodeAndOrder = AutoCreateLogisticNo(shipCompanyId, startNo, out errorMsg);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 自动生成运单号：从起始运单号起逐单按递增数（或快递公司规则）给订单运单号与快递公司（在线下单的订单除外），记下起始运单号
        /// </summary>
        private Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(int shipCompanyId, string startNo, out string errors)
        {
            errors = string.Empty;
            Dictionary<string, IList<Bill_order>> dicOrders = new Dictionary<string, IList<Bill_order>>();
            foreach (Bill_order order in listOrder)
            {
                dicOrders[order.Ordercode] = new List<Bill_order> { order };
            }
            string company = cmbShipTemplate.Text;
            string addNum = string.IsNullOrEmpty(cmbRule.Text) ? "1" : cmbRule.Text;
            string curLogisticNo = startNo;
            int i = 0;
            foreach (IList<Bill_order> orders in dicOrders.Values)
            {
                if (orders[0].Logisticstype == 1)
                {
                    continue;
                }
                string nextLogisticNo = curLogisticNo;
                if (i++ > 0)
                {
                    bool isRight = LogisticNoTool.GetLogistNums(company, curLogisticNo, addNum, ref nextLogisticNo, rdoDefault.Checked);
                    ToolServer.ConfigData.SetUserConfig("company", company, "isDefault", rdoDefault.Checked.ToString());
                    if (!isRight)
                    {
                        errors += orders[0].Ordercode + "，";
                        continue;
                    }
                }
                curLogisticNo = nextLogisticNo;
                foreach (Bill_order order in orders)
                {
                    order.Logisticsno = curLogisticNo;
                    order.Logisticscompany = company;
                    order.Logisticscompanyid = shipCompanyId;
                }
            }
            ShipTmpAndLogisticNoPresenter.SaveShipTmpLogisticNo(new Bill_logisticsNo { Curlogisticsno = startNo, Autoadd = DataConvert.ToInt(addNum), Modifytime = DateTime.Now });
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", shipCompanyId.ToString());
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "AddRude", cmbRule.Text);
            if (errors.Length > 0)
            {
                errors = "订单号:" + errors.TrimEnd('，') + "运单号生成失败";
            }
            return dicOrders;
        }
    }
}
