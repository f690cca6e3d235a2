// ShipTmpAndLogisticNoView: the express-template and printer part of the print dialogs (批量修改打印信息, the express print views), which
// ShipTmpAndLogisticNoPresenter drives; no part of this tool holds it, written after the sister tools' view of the same name
// (projects/jalrero.ZZPTOrderPrint/View) with the controls its callers touch: the template (the last chosen first) and the printer; on a second
// row, as the Taobao tool's (part 137): 快递单模板管理, 设置商品信息, 切换网点 and the template's offsets (saved with it as it prints), and the
// printer's own template.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.View
{
    public class ShipTmpAndLogisticNoView : DevExpress.XtraEditors.XtraUserControl
    {
        private readonly ComboBox cmbShipTemplate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "ShipTemplateName", ValueMember = "Id", Width = 180 };
        private readonly ComboBox cmbPrinter = new ComboBox { Width = 180 };
        private readonly Button btnSetShipTemplate = new Button { Text = "快递单模板管理", AutoSize = true };
        private readonly Button btnSetContent = new Button { Text = "设置商品信息", AutoSize = true };
        private readonly Button btnSendGoodsAddressManage = new Button { Text = "切换网点", AutoSize = true };
        private readonly ComboBox cmbLRLocation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70 };
        private readonly TextBox txtLR = new TextBox { Width = 50 };
        private readonly ComboBox cmbTBLocation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70 };
        private readonly TextBox txtTB = new TextBox { Width = 50 };

        public ShipTmpAndLogisticNoView()
        {
            Height = 32;
            FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Fill };
            row.Controls.AddRange(new Control[] { Caption("快递单模板"), cmbShipTemplate, Caption("打印机"), cmbPrinter, btnSetShipTemplate, btnSetContent, btnSendGoodsAddressManage,
                Caption("偏移设置"), cmbLRLocation, txtLR, Caption("毫米"), cmbTBLocation, txtTB, Caption("毫米") });
            row.SetFlowBreak(cmbPrinter, true);
            Controls.Add(row);
            cmbLRLocation.Items.AddRange(new object[] { "左偏移", "右偏移" });
            cmbTBLocation.Items.AddRange(new object[] { "上偏移", "下偏移" });
            cmbShipTemplate.SelectedIndexChanged += cmbShipTemplate_SelectedIndexChanged;
            cmbPrinter.SelectedIndexChanged += cmbPrinter_SelectedIndexChanged;
            btnSetShipTemplate.Click += btnSetShipTemplate_Click;
            btnSetContent.Click += btnSetContent_Click;
            btnSendGoodsAddressManage.Click += delegate { ShipTmpAndLogisticNoPresenter.SendGoodsAddressManage(CurrentShipTemplate.Id); };
        }

        private static Label Caption(string text)
        {
            return new Label { Text = text, AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
        }

        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }

        public Sys_shipTemplate CurrentShipTemplate
        {
            get { return cmbShipTemplate.SelectedItem as Sys_shipTemplate; }
            set { cmbShipTemplate.SelectedItem = value; }
        }

        public string Printer
        {
            get { return cmbPrinter.Text; }
        }

        /// <summary>
        /// 快递单模板（上次所选的在前）与打印机（打印设置中的快递单打印机在前）
        /// </summary>
        public void InitalView(IList<Sys_shipTemplate> templates, string printer)
        {
            int lastId = DataConvert.ToInt(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", "0"));
            cmbShipTemplate.DataSource = templates.OrderBy(t => t.Id == lastId ? 0 : 1).ToList();
            List<string> printers = new List<string>();
            foreach (string installed in PrinterSettings.InstalledPrinters)
            {
                printers.Add(installed);
            }
            cmbPrinter.DataSource = printers.OrderBy(p => p == printer ? 0 : 1).ToList();
        }

        /// <summary>
        /// 本次打印的设置：打印机、快递单模板（运单号按订单上已有的），用户配置中的打印组件和电子面单来源
        /// </summary>
        public PrintSettingsEntity GetPrintSettings()
        {
            if (CurrentShipTemplate != null)
            {
                SaveOffSet();
            }
            return new PrintSettingsEntity
            {
                Printer = Printer, Sys_shipTemplate = CurrentShipTemplate, AutoCreate = false, AddNum = 1,
                ToolName = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "dyTool", "dyToolValue", ""),
                PrintType = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop"),
                PageType = CurrentShipTemplate == null ? string.Empty : ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "CaiNiaoPrintPage", CurrentShipTemplate.Id + "CaiNiaoPrintPageValue", ""),
                StandardValue = CurrentShipTemplate == null ? string.Empty : ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "NotStandardTemplate", CurrentShipTemplate.Id + "NotStandardTemplateValue", "")
            };
        }

        /// <summary>
        /// 选中模板：它的偏移；切换网点只用于电子面单模板
        /// </summary>
        private void cmbShipTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentShipTemplate == null)
            {
                return;
            }
            btnSendGoodsAddressManage.Enabled = CurrentShipTemplate.ShipTemplateName.Contains("电子面单");
            cmbLRLocation.SelectedIndex = CurrentShipTemplate.LeftOffSet < 0 ? 0 : 1;
            txtLR.Text = Math.Abs(CurrentShipTemplate.LeftOffSet).ToString();
            cmbTBLocation.SelectedIndex = CurrentShipTemplate.TopOffSet < 0 ? 0 : 1;
            txtTB.Text = Math.Abs(CurrentShipTemplate.TopOffSet).ToString();
        }

        /// <summary>
        /// 选中打印机：打印设置中给它定的快递单模板
        /// </summary>
        private void cmbPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (Bill_printerToTemplate item in ShipTmpAndLogisticNoPresenter.GetAllPrinterToTmp())
            {
                if (item.Printers == Printer)
                {
                    cmbShipTemplate.SelectedValue = item.Logisticstmpid;
                    return;
                }
            }
        }

        /// <summary>
        /// 打印组件不是普通打印（pttool）时按菜鸟打印
        /// </summary>
        private bool IsCaiNiaoPrint()
        {
            return ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "dyTool", "dyToolValue", "") != "pttool";
        }

        /// <summary>
        /// 快递单模板管理；关闭后重读模板，所选的已删除时不选
        /// </summary>
        private void btnSetShipTemplate_Click(object sender, EventArgs e)
        {
            ShipTmpAndLogisticNoPresenter.OnShipTemplateManage(cmbShipTemplate.Text, IsCaiNiaoPrint());
            int shipId = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id) == null ? 0 : CurrentShipTemplate.Id;
            InitalView(ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(), Printer);
            cmbShipTemplate.SelectedValue = shipId;
        }

        private void btnSetContent_Click(object sender, EventArgs e)
        {
            Sys_shipTemplate template = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
            template.IsDzmd = template.ShipTemplateName.Contains("电子面单");
            ShipTmpAndLogisticNoPresenter.ShowSetContent(template, IsCaiNiaoPrint());
        }

        /// <summary>
        /// 偏移（毫米，右、下为正）存到模板上，打印时用
        /// </summary>
        private void SaveOffSet()
        {
            Sys_shipTemplate template = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
            int left = DataConvert.ToInt(txtLR.Text);
            template.LeftOffSet = CurrentShipTemplate.LeftOffSet = cmbLRLocation.Text == "右偏移" ? left : -left;
            int top = DataConvert.ToInt(txtTB.Text);
            template.TopOffSet = CurrentShipTemplate.TopOffSet = cmbTBLocation.Text == "下偏移" ? top : -top;
            template.Modifytime = DateTime.Now;
            ShipTmpAndLogisticNoPresenter.SaveShipTemplate(template);
        }
    }
}