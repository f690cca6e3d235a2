// ShipTmpAndLogisticNoView: the express-slip template, printer and waybill-number part of the print dialogs, of ShipTmpAndLogisticNoPresenter; no
// part of this tool holds it, written after the Kuaishou tool's (part 127) with the controls its code and presenter touch. It puts the
// template's courier, template and printer on the orders grouped by delivery print number and, with 自动生成运单号, hands each group the next
// waybill number from the typed one on (LogisticNoTool; the number after the last one is kept for the template).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.ZZPTOrderPrint.View
{
    public class ShipTmpAndLogisticNoView : UserControl
    {
        private readonly ComboBox cmbShipTemplate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "ShipTemplateName", Width = 150 };
        private readonly ComboBox cmbPrinter = new ComboBox { Width = 150 };
        private readonly TextBox txtLogisticNo = new TextBox { Width = 130 };
        private readonly CheckBox chkAuto = new CheckBox { Text = "自动生成运单号", AutoSize = true, Checked = true };

        public ShipTmpAndLogisticNoView()
        {
            Height = 32;
            FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Fill };
            row.Controls.AddRange(new Control[] { Caption("快递单模板"), cmbShipTemplate, Caption("打印机"), cmbPrinter, chkAuto, Caption("起始运单号"), txtLogisticNo });
            Controls.Add(row);
            cmbShipTemplate.SelectedIndexChanged += delegate { txtLogisticNo.Text = CurrentShipTemplate == null ? string.Empty : ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "LogisticNo" + CurrentShipTemplate.Id, ""); };
        }

        private static Label Caption(string text)
        {
            return new Label { Text = text, AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
        }

        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }

        public Sys_shipTemplate CurrentShipTemplate
        {
            get { return cmbShipTemplate.SelectedItem as Sys_shipTemplate; }
        }

        public string Printer
        {
            get { return cmbPrinter.Text; }
        }

        /// <summary>
        /// 自动生成运单号（从起始运单号起）
        /// </summary>
        public bool AutoCreate
        {
            get { return chkAuto.Checked; }
        }

        /// <summary>
        /// 快递单模板（上次所选的在前）与打印机
        /// </summary>
        public void InitalView()
        {
            int lastId = DataConvert.ToInt(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", "0"));
            cmbShipTemplate.DataSource = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true).OrderBy(t => t.Id == lastId ? 0 : 1).ToList();
            cmbPrinter.DataSource = ShipTmpAndLogisticNoPresenter.GetPrinters();
        }

        /// <summary>
        /// 选择了模板；不是电子面单模板（其运单号由快递公司给出）时，自动生成运单号须填起始运单号
        /// </summary>
        public string Check()
        {
            if (CurrentShipTemplate == null)
            {
                return "请选择快递单模板！";
            }
            if (AutoCreate && !CurrentShipTemplate.IsDzmd && string.IsNullOrEmpty(txtLogisticNo.Text.Trim()))
            {
                return "请填写起始运单号！";
            }
            return string.Empty;
        }

        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            if (listOrder == null || listOrder.Count == 0)
            {
                errors = "没有要生成运单号的订单";
                return null;
            }
            Dictionary<string, IList<Bill_order>> groups = ShipTmpAndLogisticNoPresenter.GroupByPrintNo(listOrder, isUnite);
            string startLogisticNo = txtLogisticNo.Text.Trim();
            int index = 0;
            foreach (string key in groups.Keys)
            {
                IList<Bill_order> orders = groups[key];
                string curLogisticNo = orders[0].Logisticsno;
                if (AutoCreate)
                {
                    curLogisticNo = startLogisticNo;
                    if (index > 0 && !View.Common.LogisticNoTool.GetLogistNums(CurrentShipTemplate.Shipcompanyname, startLogisticNo, "1", ref curLogisticNo, true))
                    {
                        errors = errors + string.Join("，", orders.Select(o => o.Ordercode)) + "，";
                        continue;
                    }
                    startLogisticNo = curLogisticNo;
                    index++;
                }
                foreach (Bill_order order in orders)
                {
                    order.Logisticsno = curLogisticNo;
                    order.PrintCount = order.PrintCount + 1;
                }
                SetLogisticCompany(orders, needSaveLogisticNo);
            }
            if (AutoCreate && index > 0)
            {
                string nextLogisticNo = string.Empty;
                if (View.Common.LogisticNoTool.GetLogistNums(CurrentShipTemplate.Shipcompanyname, startLogisticNo, "1", ref nextLogisticNo, true))
                {
                    txtLogisticNo.Text = nextLogisticNo;
                    if (needSaveLogisticNo)
                    {
                        ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticNo" + CurrentShipTemplate.Id, nextLogisticNo);
                    }
                }
            }
            Save(groups, needSaveLogisticNo);
            return groups;
        }

        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            Dictionary<string, IList<Bill_order>> groups = ShipTmpAndLogisticNoPresenter.GroupByPrintNo(listOrder, isUnite);
            foreach (string key in groups.Keys)
            {
                SetLogisticCompany(groups[key], needSaveLogisticNo);
            }
            Save(groups, needSaveLogisticNo);
            return groups;
        }

        /// <summary>
        /// 模板的快递公司、模板、打印机写到订单上；保存时记为已打印快递单
        /// </summary>
        private void SetLogisticCompany(IList<Bill_order> orders, bool needSaveLogisticNo)
        {
            foreach (Bill_order order in orders)
            {
                order.Logisticscompany = CurrentShipTemplate.Shipcompanyname;
                order.Logisticscompanyid = CurrentShipTemplate.Shipcompanyid;
                order.Logisticsprinttmpname = CurrentShipTemplate.ShipTemplateName;
                order.Logisticsprinttmpid = CurrentShipTemplate.Id;
                order.Logisticsprinter = Printer;
                if (needSaveLogisticNo)
                {
                    if (!order.Logisticsprinttmpname.Contains("电子面单"))
                    {
                        order.Islogisticsprinted = 1;
                    }
                    order.Logisticsprinttime = DateTime.Now;
                }
            }
        }

        private void Save(Dictionary<string, IList<Bill_order>> groups, bool needSaveLogisticNo)
        {
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", CurrentShipTemplate.Id.ToString());
            if (needSaveLogisticNo)
            {
                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(groups.Values.SelectMany(g => g).ToList());
            }
        }
    }
}
