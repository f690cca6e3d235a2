// ShipTmpAndLogisticNoView: the express-template and printer part of the print dialogs (批量修改打印信息, the express print views), which
// ShipTmpAndLogisticNoPresenter drives; no part of this tool holds it, written after the sister tools' view of the same name
// (projects/jalrero.ZZPTOrderPrint/View) with the controls its callers touch: the template (the last chosen first) and the printer.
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
        private readonly ComboBox cmbShipTemplate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "ShipTemplateName", Width = 180 };
        private readonly ComboBox cmbPrinter = new ComboBox { Width = 180 };

        public ShipTmpAndLogisticNoView()
        {
            Height = 32;
            FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Fill };
            row.Controls.AddRange(new Control[] { Caption("快递单模板"), cmbShipTemplate, Caption("打印机"), cmbPrinter });
            Controls.Add(row);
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
            return new PrintSettingsEntity
            {
                Printer = Printer, Sys_shipTemplate = CurrentShipTemplate, AutoCreate = false, AddNum = 1,
                ToolName = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "dyTool", "dyToolValue", ""),
                PrintType = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop"),
                PageType = CurrentShipTemplate == null ? string.Empty : ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "CaiNiaoPrintPage", CurrentShipTemplate.Id + "CaiNiaoPrintPageValue", ""),
                StandardValue = CurrentShipTemplate == null ? string.Empty : ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "NotStandardTemplate", CurrentShipTemplate.Id + "NotStandardTemplateValue", "")
            };
        }
    }
}
