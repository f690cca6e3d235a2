// ShipTmpAndLogisticNoView: the express-slip template and waybill-number chooser that this tool's print dialogs hold and its ShipTmpAndLogisticNoPresenter
// drives; no part of this tool holds it. The Ixvonex tool's copy (projects/jalrero.IxvonexOrderPrint/View, after the Kuaishou tool's, part 127): printer,
// template (电子面单设置 for an e-waybill one), the starting waybill number with its step, merging, and the numbering and saving of the orders' waybills.
// With the Taobao tool's (part 137) 快递单模板管理, 设置商品信息, 切换网点, the printer's own template and the template's offsets (saved with it).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.YZOrderPrint.View
{
    public class ShipTmpAndLogisticNoView : XtraUserControl
    {
        private readonly ComboBox cmbPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(75, 5), Width = 200 };
        private readonly ComboBox cmbShipTemplate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(75, 33), Width = 200 };
        private readonly Button btnCanDzmdManage = new Button { Text = "电子面单设置", Location = new Point(285, 32), Width = 100 };
        private readonly CheckBox chkAuto = new CheckBox { Text = "自动生成运单号，起始运单号", Location = new Point(5, 62), AutoSize = true };
        private readonly TextBox txtLogisticNo = new TextBox { Location = new Point(200, 60), Width = 140 };
        private readonly ComboBox cmbRule = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(345, 60), Width = 40 };
        private readonly ComboBox cmbAutoType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(5, 90), Width = 270 };
        private readonly CheckBox chkUnite = new CheckBox { Text = "合并运单号", Location = new Point(285, 92), AutoSize = true };
        private readonly Button btnSetContent = new Button { Text = "设置商品信息", Location = new Point(285, 4), Width = 100 };
        private readonly Button btnSetShipTemplate = new Button { Text = "快递单模板管理", Location = new Point(390, 32), Width = 100 };
        private readonly Button btnSendGoodsAddressManage = new Button { Text = "切换网点", Location = new Point(495, 32), Width = 70 };
        private readonly Panel panelLoation = new Panel { Location = new Point(0, 115), Size = new Size(400, 30) };
        private readonly ComboBox cmbLRLocation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(75, 3), Width = 70 };
        private readonly TextBox txtLR = new TextBox { Location = new Point(150, 3), Width = 50 };
        private readonly ComboBox cmbTBLocation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(240, 3), Width = 70 };
        private readonly TextBox txtTB = new TextBox { Location = new Point(315, 3), Width = 50 };
        private bool IsShowPrinter;
        private Bill_printSet _printSet;
        private Bill_logisticsNo bill_logisticsNo;

        public IPrintSetPresenter PrintSetPresenter;
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter;

        public ShipTmpAndLogisticNoView()
        {
            Size = new Size(570, 148);
            Controls.Add(new Label { Text = "打印机", Location = new Point(5, 8), AutoSize = true });
            Controls.Add(new Label { Text = "快递单模板", Location = new Point(5, 36), AutoSize = true });
            Controls.AddRange(new Control[] { cmbPrinter, cmbShipTemplate, btnCanDzmdManage, chkAuto, txtLogisticNo, cmbRule, cmbAutoType, chkUnite,
                btnSetContent, btnSetShipTemplate, btnSendGoodsAddressManage, panelLoation });
            panelLoation.Controls.AddRange(new Control[] { new Label { Text = "偏移设置", Location = new Point(5, 6), AutoSize = true }, cmbLRLocation, txtLR,
                new Label { Text = "毫米", Location = new Point(205, 6), AutoSize = true }, cmbTBLocation, txtTB, new Label { Text = "毫米", Location = new Point(370, 6), AutoSize = true } });
            cmbLRLocation.Items.AddRange(new object[] { "左偏移", "右偏移" });
            cmbTBLocation.Items.AddRange(new object[] { "上偏移", "下偏移" });
            cmbRule.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
            cmbAutoType.Items.AddRange(new object[] { "全部重新生成运单号", "没有运单号时，自动生成运单号" });
            cmbAutoType.SelectedIndex = 0;
            cmbShipTemplate.SelectedIndexChanged += cmbShipTemplate_SelectedIndexChanged;
            btnCanDzmdManage.Click += btnCanDzmdManage_Click;
            cmbPrinter.SelectedIndexChanged += cmbPrinter_SelectedIndexChanged;
            btnSetShipTemplate.Click += btnSetShipTemplate_Click;
            btnSetContent.Click += btnSetContent_Click;
            btnSendGoodsAddressManage.Click += btnSendGoodsAddressManage_Click;
        }

        public string Printer
        {
            get { return cmbPrinter.Text; }
        }

        public Sys_shipTemplate CurrentShipTemplate { get; set; }

        public int AutoType
        {
            get { return cmbAutoType.Text == "没有运单号时，自动生成运单号" ? 2 : 1; }
        }

        public bool AutoCreate
        {
            get { return chkAuto.Checked; }
        }

        public bool UniteLogisticNo
        {
            get { return chkUnite.Checked; }
        }

        public void InitalView(bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount)
        {
            InitalView(IsShowPrinter, IsMultiPrinter, IsShowCount, 0);
        }

        /// <summary>
        /// 初始化：打印机、快递单模板（打印设置中的默认模板，或给定模板）、递增值
        /// </summary>
        public void InitalView(bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int logisticShipCompanyId)
        {
            this.IsShowPrinter = IsShowPrinter;
            _printSet = ShipTmpAndLogisticNoPresenter.GetPrintSet();
            cmbPrinter.Items.Clear();
            foreach (string printer in ShipTmpAndLogisticNoPresenter.GetPrinters())
            {
                cmbPrinter.Items.Add(printer);
            }
            if (_printSet != null && cmbPrinter.Items.Contains(DataConvert.ToString(_printSet.Logisticsprinters)))
            {
                cmbPrinter.SelectedItem = _printSet.Logisticsprinters;
            }
            else if (cmbPrinter.Items.Count > 0)
            {
                cmbPrinter.SelectedIndex = 0;
            }
            cmbRule.SelectedItem = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "AddRude", "1");
            if (cmbRule.SelectedIndex < 0)
            {
                cmbRule.SelectedIndex = 0;
            }
            int templateId = logisticShipCompanyId > 0 ? logisticShipCompanyId : (_printSet != null ? _printSet.Defaultlogisticsid : 0);
            cmbShipTemplate.DisplayMember = "ShipTemplateName";
            cmbShipTemplate.ValueMember = "Id";
            cmbShipTemplate.DataSource = new List<Sys_shipTemplate>(ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true));
            if (templateId > 0)
            {
                cmbShipTemplate.SelectedValue = templateId;
            }
            cmbShipTemplate_SelectedIndexChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// 选中模板：记下当前模板，带出该模板上次保存的运单号
        /// </summary>
        private void cmbShipTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurrentShipTemplate = cmbShipTemplate.SelectedItem as Sys_shipTemplate;
            if (CurrentShipTemplate == null || ShipTmpAndLogisticNoPresenter == null)
            {
                return;
            }
            bool isDzmd = CurrentShipTemplate.IsDzmd || ShipTmpAndLogisticNoPresenter.IsDzmd(CurrentShipTemplate.ShipTemplateName);
            btnCanDzmdManage.Visible = btnSendGoodsAddressManage.Enabled = isDzmd;
            cmbLRLocation.SelectedIndex = CurrentShipTemplate.LeftOffSet < 0 ? 0 : 1;
            txtLR.Text = Math.Abs(CurrentShipTemplate.LeftOffSet).ToString();
            cmbTBLocation.SelectedIndex = CurrentShipTemplate.TopOffSet < 0 ? 0 : 1;
            txtTB.Text = Math.Abs(CurrentShipTemplate.TopOffSet).ToString();
            chkAuto.Enabled = txtLogisticNo.Enabled = !isDzmd;
            bill_logisticsNo = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(CurrentShipTemplate.Id, Printer);
            txtLogisticNo.Text = bill_logisticsNo == null ? string.Empty : bill_logisticsNo.Curlogisticsno;
            chkAuto.Checked = !isDzmd && !string.IsNullOrEmpty(txtLogisticNo.Text);
        }

        private void btnCanDzmdManage_Click(object sender, EventArgs e)
        {
            ShipTmpAndLogisticNoPresenter.CanDzmdManage(CurrentShipTemplate == null ? 0 : CurrentShipTemplate.Id);
        }

        /// <summary>
        /// 选中打印机：打印设置中给它定的快递单模板
        /// </summary>
        private void cmbPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbShipTemplate.DataSource == null)
            {
                return;
            }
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
        /// 快递单模板管理（这个工具没有打印组件的设置，按菜鸟打印）；关闭后重读模板，所选的已删除时不选
        /// </summary>
        private void btnSetShipTemplate_Click(object sender, EventArgs e)
        {
            ShipTmpAndLogisticNoPresenter.OnShipTemplateManage(cmbShipTemplate.Text, true);
            int shipId = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id) == null ? 0 : CurrentShipTemplate.Id;
            cmbShipTemplate.DataSource = new List<Sys_shipTemplate>(ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true));
            cmbShipTemplate.SelectedValue = shipId;
        }

        private void btnSetContent_Click(object sender, EventArgs e)
        {
            CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
            CurrentShipTemplate.IsDzmd = CurrentShipTemplate.ShipTemplateName.Contains("电子面单");
            ShipTmpAndLogisticNoPresenter.ShowSetContent(CurrentShipTemplate, true);
        }

        /// <summary>
        /// 切换网点：按电子面单的打印方式（按账号：集团版，拼多多与非拼多多账号：拼多多的地址）
        /// </summary>
        private void btnSendGoodsAddressManage_Click(object sender, EventArgs e)
        {
            string printType = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "");
            if (printType == "ByAccount")
            {
                ShipTmpAndLogisticNoPresenter.TMSSendGoodsAddressManage(CurrentShipTemplate.Id);
            }
            else if (printType == "ByPDD")
            {
                ShipTmpAndLogisticNoPresenter.PDDSendGoodsAddressManage(CurrentShipTemplate.Id);
            }
            else if (printType == "ByNotPDD")
            {
                ShipTmpAndLogisticNoPresenter.NotPDDSendGoodsAddressManage(CurrentShipTemplate.Id);
            }
            else
            {
                ShipTmpAndLogisticNoPresenter.SendGoodsAddressManage(CurrentShipTemplate.Id);
            }
        }

        /// <summary>
        /// 偏移（毫米，右、下为正）存到模板上，打印时用
        /// </summary>
        private void SaveOffSet()
        {
            CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
            int left = DataConvert.ToInt(txtLR.Text);
            CurrentShipTemplate.LeftOffSet = cmbLRLocation.Text == "右偏移" ? left : -left;
            int top = DataConvert.ToInt(txtTB.Text);
            CurrentShipTemplate.TopOffSet = cmbTBLocation.Text == "下偏移" ? top : -top;
            CurrentShipTemplate.Modifytime = DateTime.Now;
            ShipTmpAndLogisticNoPresenter.SaveShipTemplate(CurrentShipTemplate);
        }

        /// <summary>
        /// 分组并分配运单号：合并时收货人相同的订单一组；自动生成时从起始运单号起按递增值取号
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, ref string errors)
        {
            if (listOrder == null || listOrder.Count == 0)
            {
                errors = "没有要生成运单号的订单";
                return null;
            }
            Dictionary<string, IList<Bill_order>> groups = isUnite ? UniteOrderLogisticNo(listOrder) : SeperateOrderLogisticNo(listOrder);
            groups = CreateNewLogisticNo(groups, needSaveLogisticNo, txtLogisticNo.Text.Trim(), DataConvert.ToInt(cmbRule.Text), ref errors);
            if (_printSet != null && IsShowPrinter)
            {
                _printSet.Logisticsprinters = Printer;
                _printSet.Defaultlogisticsid = CurrentShipTemplate.Id;
                ShipTmpAndLogisticNoPresenter.SavePrinterAndTmp(_printSet);
            }
            if (IsShowPrinter)
            {
                SaveOffSet();
            }
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "AddRude", cmbRule.Text);
            return groups;
        }

        /// <summary>
        /// 电子面单模板：只分组并记下快递公司、模板和打印机，运单号由电子面单接口给出
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, ref string errors)
        {
            if (listOrder == null || listOrder.Count == 0)
            {
                errors = "没有要生成运单号的订单";
                return null;
            }
            Dictionary<string, IList<Bill_order>> groups = isUnite ? UniteOrderLogisticNo(listOrder) : SeperateOrderLogisticNo(listOrder);
            List<Bill_order> orders = new List<Bill_order>();
            foreach (IList<Bill_order> group in groups.Values)
            {
                foreach (Bill_order order in group)
                {
                    SetTemplate(order);
                    orders.Add(order);
                }
            }
            if (needSaveLogisticNo)
            {
                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orders);
            }
            if (IsShowPrinter)
            {
                SaveOffSet();
            }
            return groups;
        }

        /// <summary>
        /// 每单一个打印单号（已打印过发货单的沿用其打印单号）；打印单号是用户配置中的流水号
        /// </summary>
        private Dictionary<string, IList<Bill_order>> SeperateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            Dictionary<string, IList<Bill_order>> result = new Dictionary<string, IList<Bill_order>>();
            long deliverPrintNo = DataConvert.ToLong(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));
            foreach (Bill_order order in listOrder)
            {
                if (AutoCreate && AutoType == 1)
                {
                    order.Logisticsno = string.Empty;
                }
                if (string.IsNullOrEmpty(order.Deliveryprintno) || order.Isdeliveryprinted != 1)
                {
                    deliverPrintNo++;
                    order.Deliveryprintno = string.Format("{0:d9}", deliverPrintNo);
                }
                AddToGroup(result, order.Deliveryprintno, order);
            }
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", string.Format("{0:d9}", deliverPrintNo));
            return result;
        }

        /// <summary>
        /// 合并：收货人相同的未编号订单（ShipTmpAndLogisticNoPresenter.UniteOrder）共用一个打印单号
        /// </summary>
        private Dictionary<string, IList<Bill_order>> UniteOrderLogisticNo(IList<Bill_order> listOrder)
        {
            Dictionary<string, IList<Bill_order>> result = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> newOrders = new List<Bill_order>();
            foreach (Bill_order order in listOrder)
            {
                if (AutoCreate && AutoType == 1)
                {
                    order.Logisticsno = string.Empty;
                }
                if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                {
                    AddToGroup(result, order.Deliveryprintno, order);
                }
                else
                {
                    newOrders.Add(order);
                }
            }
            long deliverPrintNo = DataConvert.ToLong(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));
            foreach (List<Bill_order> orders in ShipTmpAndLogisticNoPresenter.UniteOrder(newOrders).Values)
            {
                deliverPrintNo++;
                foreach (Bill_order order in orders)
                {
                    order.Deliveryprintno = string.Format("{0:d9}", deliverPrintNo);
                    AddToGroup(result, order.Deliveryprintno, order);
                }
            }
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", string.Format("{0:d9}", deliverPrintNo));
            return result;
        }

        private static void AddToGroup(Dictionary<string, IList<Bill_order>> groups, string key, Bill_order order)
        {
            if (!groups.ContainsKey(key))
            {
                groups[key] = new List<Bill_order>();
            }
            groups[key].Add(order);
        }

        private void SetTemplate(Bill_order order)
        {
            order.Logisticscompany = CurrentShipTemplate.Shipcompanyname;
            order.Logisticscompanyid = CurrentShipTemplate.Shipcompanyid;
            order.Logisticsprinttmpname = CurrentShipTemplate.ShipTemplateName;
            order.Logisticsprinttmpid = CurrentShipTemplate.Id;
            order.Logisticsprinter = Printer;
        }

        /// <summary>
        /// 给每组订单记下快递公司与模板；自动生成时每组一个运单号（第一组用起始运单号，之后每组加递增值）；
        /// needSaveLogisticNo 时订单记为已打印并保存，下一个运单号存为该模板的当前运单号
        /// </summary>
        private Dictionary<string, IList<Bill_order>> CreateNewLogisticNo(Dictionary<string, IList<Bill_order>> groups, bool needSaveLogisticNo, string startLogisticNo, int addNum, ref string errors)
        {
            string curLogisticNo = startLogisticNo;
            bool first = true;
            List<Bill_order> orders = new List<Bill_order>();
            foreach (IList<Bill_order> group in groups.Values)
            {
                bool numberGroup = AutoCreate && !string.IsNullOrEmpty(startLogisticNo) && (AutoType == 1 || string.IsNullOrEmpty(group[0].Logisticsno));
                if (numberGroup && !first)
                {
                    curLogisticNo = NextLogisticNo(curLogisticNo, addNum);
                }
                foreach (Bill_order order in group)
                {
                    if (numberGroup)
                    {
                        order.Logisticsno = curLogisticNo;
                    }
                    else if (string.IsNullOrEmpty(order.Logisticsno))
                    {
                        errors += order.Ordercode + "，";
                    }
                    order.PrintCount = order.PrintCount + 1;
                    SetTemplate(order);
                    if (needSaveLogisticNo)
                    {
                        order.Islogisticsprinted = 1;
                        order.Logisticsprinttime = DateTime.Now;
                    }
                    orders.Add(order);
                }
                first = first && !numberGroup;
            }
            if (errors.Length > 0)
            {
                errors = "订单号:" + errors.TrimEnd('，') + "没有运单号，请勾选自动生成运单号并填写起始运单号";
                return groups;
            }
            if (needSaveLogisticNo)
            {
                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orders);
                if (bill_logisticsNo == null)
                {
                    bill_logisticsNo = new Bill_logisticsNo();
                }
                bill_logisticsNo.Logisticstmpid = CurrentShipTemplate.Id;
                bill_logisticsNo.Logisticstmpname = CurrentShipTemplate.ShipTemplateName;
                bill_logisticsNo.Printers = Printer;
                bill_logisticsNo.Modifytime = DateTime.Now;
                bill_logisticsNo.Autoadd = addNum;
                bill_logisticsNo.Curlogisticsno = AutoCreate && !first ? NextLogisticNo(curLogisticNo, addNum) : startLogisticNo;
                ShipTmpAndLogisticNoPresenter.SaveShipTmpLogisticNo(bill_logisticsNo);
                txtLogisticNo.Text = bill_logisticsNo.Curlogisticsno;
            }
            return groups;
        }

        /// <summary>
        /// 下一个运单号：末尾的数字加上递增值，位数不变（如 STO0009 加 1 为 STO0010）
        /// </summary>
        public static string NextLogisticNo(string logisticNo, int addNum)
        {
            int start = logisticNo.Length;
            while (start > 0 && char.IsDigit(logisticNo[start - 1]))
            {
                start--;
            }
            string digits = logisticNo.Substring(start);
            if (digits.Length == 0)
            {
                return logisticNo;
            }
            string next = (decimal.Parse(digits) + addNum).ToString();
            return logisticNo.Substring(0, start) + next.PadLeft(digits.Length, '0');
        }

        /// <summary>
        /// 逐订单保存运单号
        /// </summary>
        public void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            foreach (Dictionary<string, IList<Bill_order>> dicOrders in dicPrinterAndOrders.Values)
            {
                foreach (IList<Bill_order> group in dicOrders.Values)
                {
                    foreach (Bill_order order in group)
                    {
                        order.Modifytime = DateTime.Now;
                        orders.Add(order);
                    }
                }
            }
            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orders);
        }

        /// <summary>
        /// 检查：打印机、模板、起始运单号；电子面单模板返回标记"电子面单"（不是错误）
        /// </summary>
        public string Check()
        {
            StringBuilder s = new StringBuilder();
            if (IsShowPrinter && cmbPrinter.SelectedIndex < 0)
            {
                s.Append("请选择打印机，");
            }
            if (CurrentShipTemplate == null || string.IsNullOrEmpty(CurrentShipTemplate.ShipTemplateName))
            {
                s.Append("请选择快递单模板，");
            }
            else if (CurrentShipTemplate.IsDzmd || ShipTmpAndLogisticNoPresenter.IsDzmd(CurrentShipTemplate.ShipTemplateName))
            {
                s.Append("电子面单");
            }
            else if (chkAuto.Checked && string.IsNullOrEmpty(txtLogisticNo.Text.Trim()))
            {
                s.Append("请输入起始运单号，");
            }
            if (IsShowPrinter && cmbTBLocation.Text == "下偏移" && DataConvert.ToInt(txtTB.Text) > 4)
            {
                s.Append("下偏移不能大于4，");
            }
            return s.ToString().TrimEnd('，');
        }
    }
}
