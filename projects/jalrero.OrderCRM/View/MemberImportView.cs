// MemberImportView: the import dialog that ImportMemberInfoPresenter opens (会员管理 → 导入会员: import type 1; 指定号码发送 → 导入号码: type 0); no part
// holds it (nor a copy in another tool), written in its plainest form from the presenter's calls: a file (.xls/.xlsx, or .csv/.txt in UTF-8) whose
// first row names the columns; type 1 hands each row on as an order (UpdateMemberInfo), type 0 keeps the numbers (MobileList); OK when done.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using NPOI.SS.UserModel;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.View
{
    public class MemberImportView : XtraForm
    {
        private static readonly string[] NameColumns = { "收货人姓名", "收货人", "姓名", "会员名称" };
        private static readonly string[] MobileColumns = { "收货人手机", "手机号", "手机", "联系手机", "联系方式" };
        private static readonly string[] NickColumns = { "买家旺旺", "旺旺", "买家昵称", "昵称" };
        private static readonly string[] PaymentColumns = { "实付金额", "购买金额", "金额" };
        private static readonly string[] TimeColumns = { "下单时间", "付款时间", "交易时间" };
        private static readonly string[] CodeColumns = { "订单编号", "订单号" };
        private readonly TextBox txtFile = new TextBox { Location = new Point(15, 40), Size = new Size(280, 21), Name = "txtFile" };
        private readonly Label lblHint = new Label { Location = new Point(15, 12), AutoSize = true, Name = "lblHint" };

        public IImportMemberInfoPresenter Presenter { get; set; }

        public int ImportType { get; set; }

        public MemberImportView()
        {
            Button btnBrowse = new Button { Location = new Point(305, 38), Size = new Size(70, 25), Text = "浏览", Name = "btnBrowse" };
            Button btnImport = new Button { Location = new Point(215, 75), Size = new Size(75, 26), Text = "导入", Name = "btnImport" };
            Button btnCancel = new Button { Location = new Point(300, 75), Size = new Size(75, 26), Text = "取消", DialogResult = DialogResult.Cancel };
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            btnImport.Click += new EventHandler(btnImport_Click);
            Controls.AddRange(new Control[] { lblHint, txtFile, btnBrowse, btnImport, btnCancel });
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(390, 115);
        }

        public void initView(int importType)
        {
            Text = importType == 1 ? "导入会员" : "导入号码";
            lblHint.Text = importType == 1 ? "表格列：收货人姓名、手机、买家旺旺、实付金额、下单时间" : "表格列：手机";
            txtFile.Text = string.Empty;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "表格文件|*.xls;*.xlsx;*.csv;*.txt" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    txtFile.Text = dialog.FileName;
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            string path = txtFile.Text.Trim();
            if (!File.Exists(path))
            {
                XtraMessageBox.Show("请选择要导入的文件", "提示", MessageBoxButtons.OK);
                return;
            }
            IList<string[]> rows;
            try
            {
                rows = ReadRows(path);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                XtraMessageBox.Show("导入的文件无法读取", "提示", MessageBoxButtons.OK);
                return;
            }
            int count = rows.Count < 2 ? 0 : ImportType == 1 ? ImportMembers(rows) : ImportMobiles(rows);
            if (count == 0)
            {
                XtraMessageBox.Show("文件中没有可导入的手机号", "提示", MessageBoxButtons.OK);
                return;
            }
            XtraMessageBox.Show("成功导入" + count + "条", "提示", MessageBoxButtons.OK);
            DialogResult = DialogResult.OK;
        }

        private int ImportMobiles(IList<string[]> rows)
        {
            int mobile = Column(rows[0], MobileColumns);
            Presenter.MobileList = rows.Skip(1).Select(r => Cell(r, mobile < 0 ? 0 : mobile)).Where(m => m.Length > 0).Distinct().ToList();
            return Presenter.MobileList.Count;
        }

        private int ImportMembers(IList<string[]> rows)
        {
            string[] header = rows[0];
            int name = Column(header, NameColumns), mobile = Column(header, MobileColumns), nick = Column(header, NickColumns);
            int payment = Column(header, PaymentColumns), time = Column(header, TimeColumns), code = Column(header, CodeColumns);
            Dictionary<string, Bill_order> orders = new Dictionary<string, Bill_order>();
            for (int i = 1; i < rows.Count; i++)
            {
                Bill_order order = new Bill_order();
                order.Receivermobile = Cell(rows[i], mobile);
                if (order.Receivermobile.Length == 0)
                    continue;
                order.Receivername = Cell(rows[i], name);
                order.Buyernick = Cell(rows[i], nick);
                order.Payment = DataConvert.ToDecimal(Cell(rows[i], payment));
                DateTime tradeTime;
                if (DateTime.TryParse(Cell(rows[i], time), out tradeTime))
                    order.Tradetime = tradeTime;
                string key = Cell(rows[i], code);
                orders[key.Length == 0 || orders.ContainsKey(key) ? "row" + i : key] = order;
            }
            if (orders.Count > 0)
                Presenter.UpdateMemberInfo(orders);
            return orders.Count;
        }

        private static int Column(string[] header, string[] names)
        {
            return Array.FindIndex(header, h => names.Contains(h.Trim()));
        }

        private static string Cell(string[] row, int column)
        {
            return column >= 0 && column < row.Length ? row[column].Trim() : string.Empty;
        }

        /// <summary>
        /// 表格的各行（首行为列名）：Excel 取第一张表，其它按逗号分隔的文本
        /// </summary>
        public static IList<string[]> ReadRows(string path)
        {
            string extension = Path.GetExtension(path).ToLowerInvariant();
            if (extension != ".xls" && extension != ".xlsx")
                return File.ReadAllLines(path, Encoding.UTF8).Where(l => l.Trim().Length > 0).Select(l => l.Split(',')).ToList();
            IList<string[]> rows = new List<string[]>();
            DataFormatter formatter = new DataFormatter();
            using (FileStream stream = File.OpenRead(path))
            {
                ISheet sheet = WorkbookFactory.Create(stream).GetSheetAt(0);
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row != null && row.LastCellNum > 0)
                        rows.Add(Enumerable.Range(0, row.LastCellNum).Select(c => formatter.FormatCellValue(row.GetCell(c))).ToArray());
                }
            }
            return rows;
        }
    }
}
