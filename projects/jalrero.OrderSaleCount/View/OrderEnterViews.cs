// The order entry dialogs of OrderEnterPresenter (part 065): 订单录入 and 订单导入. No part of this tool holds them; written in their plainest
// form from the presenter's calls, the entry after the WeldeNo tool's (projects/jalrero.WeldeNo/View/OrderEnterView.cs): one row an order, its
// area from the district choice, its products from AddProductView; the import reads an Excel sheet, one row an order line.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.View
{
    /// <summary>
    /// 订单录入：收货人、电话、地址、地区、备注与商品，保存为手工订单（每单一个新订单编号）
    /// </summary>
    public class OrderEnterView : XtraForm
    {
        private readonly DataGridView dgvOrders = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public IOrderEnterPresenter Presenter { get; set; }

        public OrderEnterView()
        {
            Text = "订单录入";
            ClientSize = new Size(760, 360);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            dgvOrders.Columns.Add("buyerName", "收货人");
            dgvOrders.Columns.Add("buyerPhone", "电话");
            dgvOrders.Columns.Add("buyerAddress", "地址");
            dgvOrders.Columns.Add(new DataGridViewButtonColumn { Name = "buyerAdd", HeaderText = "地区" });
            dgvOrders.Columns.Add("remark", "备注");
            dgvOrders.Columns.Add(new DataGridViewButtonColumn { Name = "AddProduct", HeaderText = "商品" });
            dgvOrders.CellContentClick += dgvOrders_CellContentClick;
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Button btnSave = new Button { Text = "保存", Location = new Point(590, 8), Width = 75 };
            Button btnCancel = new Button { Text = "取消", Location = new Point(670, 8), Width = 75 };
            btnSave.Click += btnSave_Click;
            btnCancel.Click += delegate { Close(); };
            bottom.Controls.AddRange(new Control[] { btnSave, btnCancel });
            Controls.Add(dgvOrders);
            Controls.Add(bottom);
        }

        private void dgvOrders_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewCell cell = dgvOrders.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell.OwningColumn.Name == "buyerAdd")
            {
                int districtId;
                string area = Presenter.SettingLocationCity(out districtId);
                if (districtId > 0)
                {
                    cell.Value = area;
                    cell.Tag = districtId;
                }
            }
            else if (cell.OwningColumn.Name == "AddProduct")
            {
                AddProductView addProduct = new AddProductView { Presenter = Presenter };
                if (addProduct.ShowDialog() == DialogResult.OK)
                {
                    cell.Tag = addProduct.ReturnValue;
                    cell.Value = addProduct.ReturnValue.Count + "件商品";
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvOrders.EndEdit();
            int count = 0;
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                string buyerName = DataConvert.ToString(row.Cells["buyerName"].Value);
                string buyerPhone = DataConvert.ToString(row.Cells["buyerPhone"].Value);
                string buyerAddress = DataConvert.ToString(row.Cells["buyerAddress"].Value);
                if (string.IsNullOrEmpty(buyerName) || string.IsNullOrEmpty(buyerPhone) || string.IsNullOrEmpty(buyerAddress))
                {
                    if ((string.IsNullOrEmpty(buyerName) && string.IsNullOrEmpty(buyerPhone) && string.IsNullOrEmpty(buyerAddress)) || XtraMessageBox.Show("姓名，电话，地址中包含空值，确定要继续操作吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        continue;
                    }
                    return;
                }
                Bill_order order = new Bill_order { Buyername = buyerName, Receivername = buyerName, Buyerphone = buyerPhone, Receivermobile = buyerPhone, Buyeraddress = buyerAddress,
                    Receiverstreetaddress = buyerAddress, Receiverdistrict = DataConvert.ToString(row.Cells["buyerAdd"].Value), Receiverdistrictid = DataConvert.ToInt(row.Cells["buyerAdd"].Tag),
                    Orderremark = DataConvert.ToString(row.Cells["remark"].Value), Shopid = 0, Isdelete = 0, Tradetime = DateTime.Now, Ordercode = "SD" + DateTime.Now.ToString("yyyyMMddHHmmss") + count++ };
                IList<int> proIds = row.Cells["AddProduct"].Tag as IList<int> ?? new List<int>();
                Dictionary<string, IList<Bill_orderProduct>> products = Presenter.getProductToBillDic(order.Ordercode, proIds);
                OrderImportView.Sum(order, products);
                Presenter.InsertBillOrderAndProduct(new Dictionary<string, Bill_order> { { order.Ordercode, order } }, products);
            }
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 订单导入：Excel 文件（.xls/.xlsx）第一张表，首行为列名：订单编号、收货人、电话、地址、商品名称、商家编码、数量、单价；同一订单编号的行是一单的商品
    /// </summary>
    public class OrderImportView : XtraForm
    {
        private readonly TextBox txtFile = new TextBox { Location = new Point(10, 12), Width = 330, ReadOnly = true };

        public IOrderEnterPresenter Presenter { get; set; }

        public OrderImportView()
        {
            Text = "订单导入";
            ClientSize = new Size(440, 80);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            Button btnChoose = new Button { Text = "选择文件", Location = new Point(350, 10), Width = 80 };
            Button btnImport = new Button { Text = "导入", Location = new Point(350, 45), Width = 80 };
            btnChoose.Click += delegate
            {
                OpenFileDialog dialog = new OpenFileDialog { Filter = "Excel文件|*.xls;*.xlsx" };
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtFile.Text = dialog.FileName;
                }
            };
            btnImport.Click += delegate
            {
                if (!File.Exists(txtFile.Text))
                {
                    XtraMessageBox.Show("请选择要导入的Excel文件！", "提示信息");
                    return;
                }
                Import(txtFile.Text);
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { txtFile, btnChoose, btnImport });
        }

        /// <summary>
        /// 读入文件中的订单与商品并保存（同一订单编号已有的订单被替换）
        /// </summary>
        public void Import(string file)
        {
            IWorkbook book;
            using (FileStream stream = File.OpenRead(file))
            {
                book = file.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new XSSFWorkbook(stream) : new HSSFWorkbook(stream);
            }
            ISheet sheet = book.GetSheetAt(0);
            Dictionary<string, int> columns = new Dictionary<string, int>();
            foreach (ICell cell in sheet.GetRow(0).Cells)
            {
                columns[cell.ToString().Trim()] = cell.ColumnIndex;
            }
            Dictionary<string, Bill_order> orders = new Dictionary<string, Bill_order>();
            Dictionary<string, IList<Bill_orderProduct>> products = new Dictionary<string, IList<Bill_orderProduct>>();
            for (int i = 1; i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);
                Func<string, string> value = name => row == null || !columns.ContainsKey(name) || row.GetCell(columns[name]) == null ? string.Empty : row.GetCell(columns[name]).ToString().Trim();
                string code = value("订单编号");
                if (string.IsNullOrEmpty(code))
                {
                    continue;
                }
                if (!orders.ContainsKey(code))
                {
                    orders[code] = new Bill_order { Ordercode = code, Buyername = value("收货人"), Receivername = value("收货人"), Receivermobile = value("电话"), Buyerphone = value("电话"),
                        Receiverstreetaddress = value("地址"), Buyeraddress = value("地址"), Shopid = 0, Isdelete = 0, Tradetime = DateTime.Now };
                    products[code] = new List<Bill_orderProduct>();
                }
                Bill_orderProduct product = new Bill_orderProduct { Ordercode = code, Productname = value("商品名称"), Outercode = value("商家编码"), Nums = DataConvert.ToInt(value("数量")), Price = DataConvert.ToDecimal(value("单价")) };
                product.Totalprice = product.Price * product.Nums;
                products[code].Add(product);
            }
            foreach (Bill_order order in orders.Values)
            {
                Sum(order, products);
            }
            Presenter.InsertBillOrderAndProduct(orders, products);
        }

        /// <summary>
        /// 订单的商品名称、件数与金额取自它的商品
        /// </summary>
        public static void Sum(Bill_order order, Dictionary<string, IList<Bill_orderProduct>> products)
        {
            order.Productname = string.Empty;
            if (!products.ContainsKey(order.Ordercode))
            {
                return;
            }
            foreach (Bill_orderProduct product in products[order.Ordercode])
            {
                if (order.Productname.Length < 400)
                {
                    order.Productname = order.Productname + product.Productname + ",";
                }
                order.Nums += product.Nums;
                order.Payment += product.Totalprice;
            }
        }
    }
}
