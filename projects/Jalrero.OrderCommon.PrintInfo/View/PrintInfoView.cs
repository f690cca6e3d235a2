// Written from its callers (PrintInfoPresenter, IPrintInfoPresenter): the print-record window (打印记录) of the order tools, queried, printed again and exported through its presenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.PrintInfo.Common;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.PrintInfo.View
{
    /// <summary>
    /// 打印记录
    /// </summary>
    public class PrintInfoView : XtraForm
    {
        private const int PageSize = 100;
        /// <summary>
        /// 导出的列（ExportLogDao.GetData 按这些名称填写）
        /// </summary>
        private static readonly string[] ColumnNames = { "店铺名称", "批次号", "页码", "订单号", "运单号", "收件人", "手机号", "地址信息", "商品名称", "商品信息", "快递公司", "纸张大小", "面单来源", "打印日期" };

        private int _sysId;
        private int _pageNum = 1;
        private int _total;
        private PrintInfoEntity _query;

        private ComboBox cmbShop = NewCombo(), cmbPrintTool = NewCombo(), cmbSource = NewCombo(), cmbCompany = NewCombo(), cmbPrinter = NewCombo();
        private TextBox txtOrderCode = new TextBox(), txtLogisticsNo = new TextBox(), txtReceiverName = new TextBox(), txtReceiverPhone = new TextBox(), txtBatchNumber = new TextBox();
        private DateTimePicker dtStart = new DateTimePicker() { ShowCheckBox = true, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss" };
        private DateTimePicker dtEnd = new DateTimePicker() { ShowCheckBox = true, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss" };
        private DataGridView grid = new DataGridView() { AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        private Label lblPage = new Label() { AutoSize = true };

        public IPrintInfoPresenter Presenter { get; set; }

        public PrintInfoView()
        {
            this.Text = "打印记录";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(1100, 640);

            FlowLayoutPanel filter = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 96 };
            AddField(filter, "店铺", cmbShop);
            AddField(filter, "订单编号", txtOrderCode);
            AddField(filter, "运单号", txtLogisticsNo);
            AddField(filter, "收件人", txtReceiverName);
            AddField(filter, "收件人电话", txtReceiverPhone);
            AddField(filter, "批次号", txtBatchNumber);
            AddField(filter, "打印组件", cmbPrintTool);
            AddField(filter, "面单来源", cmbSource);
            AddField(filter, "快递公司", cmbCompany);
            AddField(filter, "打印时间", dtStart);
            AddField(filter, "至", dtEnd);
            filter.Controls.Add(NewButton("查询", delegate { Query(); }));

            FlowLayoutPanel bottom = new FlowLayoutPanel() { Dock = DockStyle.Bottom, Height = 36 };
            bottom.Controls.Add(NewButton("上一页", delegate { ShowPage(_pageNum - 1); }));
            bottom.Controls.Add(lblPage);
            bottom.Controls.Add(NewButton("下一页", delegate { ShowPage(_pageNum + 1); }));
            AddField(bottom, "打印机", cmbPrinter);
            bottom.Controls.Add(NewButton("重新打印", delegate { PrintAgain(true); }));
            bottom.Controls.Add(NewButton("预览", delegate { PrintAgain(false); }));
            bottom.Controls.Add(NewButton("导出", delegate { Export(null, "导出"); }));

            grid.Dock = DockStyle.Fill;
            grid.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "Column1", HeaderText = "", Width = 30 });
            foreach (string name in ColumnNames)
            {
                grid.Columns.Add(name, name);
                grid.Columns[name].ReadOnly = true;
            }
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("导出选中记录", null, delegate { Export(Checked().Select(p => p.Id).ToList(), "右键导出"); });
            grid.ContextMenuStrip = menu;

            this.Controls.Add(grid);
            this.Controls.Add(filter);
            this.Controls.Add(bottom);
        }

        /// <summary>
        /// 初始化：店铺、打印组件、面单来源、快递公司、打印机的选项，并查询最近的打印记录
        /// </summary>
        public void InitalView(int sysId, IList<BeanWithImg> beans)
        {
            _sysId = sysId;
            cmbShop.Items.Clear();
            cmbShop.Items.Add(new Bean("全部", "-1"));
            if (beans != null)
            {
                foreach (BeanWithImg bean in beans)
                {
                    cmbShop.Items.Add(new Bean(bean.Name, bean.Value));
                }
            }
            cmbPrintTool.Items.Clear();
            cmbPrintTool.Items.Add(new Bean("全部", "-1"));
            foreach (string tool in new[] { "cainiaotool", "pddtool", "jdtool", "dytool" })
            {
                cmbPrintTool.Items.Add(new Bean(PrintToolGetter.GetPrintToolName(PrintToolGetter.GetPrintTool(tool)), tool));
            }
            cmbSource.Items.Clear();
            cmbSource.Items.Add(new Bean("全部", "-1"));
            foreach (string source in new[] { "ByShop", "ByAccount", "ByPDD", "ByNotPDD", "ByJD", "ByJdAlpha", "ByKdn", "ByMELLEDOR" })
            {
                cmbSource.Items.Add(new Bean(DZMDGetter.GetDZMDTypeName(source), source));
            }
            cmbCompany.Items.Clear();
            try
            {
                foreach (Bean company in new PrintCommonMethods().GetShowShipCompnay())
                {
                    cmbCompany.Items.Add(company);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("读取快递公司失败：" + ex);
                cmbCompany.Items.Add(new Bean("全部", "-1"));
            }
            cmbPrinter.Items.Clear();
            cmbPrinter.Items.AddRange(PrintCommonMethods.GetCurrentPrinters().ToArray());
            foreach (ComboBox combo in new[] { cmbShop, cmbPrintTool, cmbSource, cmbCompany, cmbPrinter })
            {
                if (combo.Items.Count > 0) combo.SelectedIndex = 0;
            }
            dtStart.Value = DateTime.Now.Date.AddMonths(-1);
            dtEnd.Value = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            Query();
        }

        /// <summary>
        /// 界面上的查询条件
        /// </summary>
        public PrintInfoEntity GetQuery()
        {
            PrintInfoEntity entity = new PrintInfoEntity();
            entity.ShopId = DataConvert.ToInt(SelectedValue(cmbShop, "-1"));
            entity.OrderCode = txtOrderCode.Text.Trim();
            entity.LogisticsNo = txtLogisticsNo.Text.Trim();
            entity.ReceiverName = txtReceiverName.Text.Trim();
            entity.ReceiverPhone = txtReceiverPhone.Text.Trim();
            entity.BatchNumber = txtBatchNumber.Text.Trim();
            entity.PrintTool = SelectedValue(cmbPrintTool, "-1");
            entity.Source = SelectedValue(cmbSource, "-1");
            entity.LogisticsCompanyId = SelectedValue(cmbCompany, "-1");
            entity.StartPrintTime = dtStart.Checked ? dtStart.Value.ToString("yyyy-MM-dd HH:mm:ss") : "";
            entity.EndPrintTime = dtEnd.Checked ? dtEnd.Value.ToString("yyyy-MM-dd HH:mm:ss") : "";
            return entity;
        }

        private void Query()
        {
            _query = GetQuery();
            _total = Presenter.GetPrintInfoListCount(_sysId, _query);
            ShowPage(1);
        }

        private void ShowPage(int pageNum)
        {
            int pageCount = Math.Max(1, (_total + PageSize - 1) / PageSize);
            if (_query == null || pageNum < 1 || pageNum > pageCount) return;
            _pageNum = pageNum;
            grid.Rows.Clear();
            foreach (Bill_printInfo printInfo in Presenter.GetPrintInfoList(_sysId, _query, pageNum, PageSize))
            {
                int index = grid.Rows.Add();
                DataGridViewRow row = grid.Rows[index];
                row.Tag = printInfo;
                Bean shop = cmbShop.Items.Cast<Bean>().FirstOrDefault(b => b.Value == DataConvert.ToString(printInfo.ShopId));
                row.Cells["店铺名称"].Value = shop != null ? shop.Name : "";
                row.Cells["批次号"].Value = printInfo.BatchNumber;
                row.Cells["页码"].Value = printInfo.SerialNumber;
                row.Cells["订单号"].Value = printInfo.OrderCode;
                row.Cells["运单号"].Value = printInfo.LogisticsNo;
                row.Cells["收件人"].Value = printInfo.ReceiverName;
                row.Cells["手机号"].Value = printInfo.ReceiverPhone;
                row.Cells["地址信息"].Value = printInfo.ReceiverDistrict + printInfo.ReceiverStreetAddress;
                row.Cells["商品名称"].Value = printInfo.ProductName;
                row.Cells["商品信息"].Value = printInfo.ProductSellPropertys;
                row.Cells["快递公司"].Value = printInfo.LogisticsCompany;
                row.Cells["纸张大小"].Value = printInfo.Width + "*" + printInfo.Height;
                row.Cells["面单来源"].Value = DZMDGetter.GetDZMDTypeName(printInfo.Source);
                row.Cells["打印日期"].Value = printInfo.PrintTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            lblPage.Text = "第" + _pageNum + "/" + pageCount + "页，共" + _total + "条";
        }

        private IList<Bill_printInfo> Checked()
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => DataConvert.ToBoolean(r.Cells["Column1"].Value)).Select(r => (Bill_printInfo)r.Tag).ToList();
        }

        /// <summary>
        /// 重新打印（或预览）勾选的记录：同一订单勾选多次时先询问；按打印组件和面单尺寸分组交给打印组件
        /// </summary>
        private void PrintAgain(bool isPrint)
        {
            IList<Bill_printInfo> list = Checked();
            if (list.Count == 0)
            {
                XtraMessageBox.Show("请勾选要打印的记录！", "提示");
                return;
            }
            if (list.GroupBy(p => p.OrderCode).Any(g => g.Count() > 1) && Presenter.ShowRepeatedOrderCodeTips() != DialogResult.OK)
            {
                return;
            }
            bool isOpen;
            try
            {
                isOpen = Presenter.CheckIsOpen(list[0].PrintTool);
            }
            catch (Exception ex)
            {
                Log.WriteLog("检查打印组件失败：" + ex);
                isOpen = false;
            }
            if (!isOpen)
            {
                XtraMessageBox.Show("请先启动" + PrintToolGetter.GetPrintToolName(PrintToolGetter.GetPrintTool(list[0].PrintTool)) + "！", "提示");
                return;
            }
            Dictionary<string, IList<Bill_printInfo>> diPrintInfo = new Dictionary<string, IList<Bill_printInfo>>();
            foreach (Bill_printInfo printInfo in list)
            {
                string key = printInfo.PrintTool + "_" + printInfo.Width + "*" + printInfo.Height;
                if (!diPrintInfo.ContainsKey(key)) diPrintInfo.Add(key, new List<Bill_printInfo>());
                diPrintInfo[key].Add(printInfo);
            }
            string result = Presenter.PrintAgain(_sysId, isPrint, DataConvert.ToString(cmbPrinter.SelectedItem), diPrintInfo);
            if (!string.IsNullOrEmpty(result)) XtraMessageBox.Show(result, "提示");
        }

        private void Export(IList<int> idList, string exportSource)
        {
            if (idList != null && idList.Count == 0)
            {
                XtraMessageBox.Show("请勾选要导出的记录！", "提示");
                return;
            }
            Presenter.ShowExportView(_sysId, idList, _query ?? GetQuery(), ColumnNames.ToList(), exportSource);
        }

        private static string SelectedValue(ComboBox combo, string defaultValue)
        {
            Bean bean = combo.SelectedItem as Bean;
            return bean != null ? bean.Value : defaultValue;
        }

        private static ComboBox NewCombo()
        {
            return new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120, DisplayMember = "Name" };
        }

        private static Button NewButton(string text, EventHandler click)
        {
            Button button = new Button() { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        private static void AddField(Control panel, string caption, Control control)
        {
            panel.Controls.Add(new Label() { Text = caption, AutoSize = true, Margin = new Padding(3, 8, 0, 0) });
            if (control is TextBox) control.Width = 120;
            panel.Controls.Add(control);
        }
    }
}
