/*
 * Imports orders from an .xls, .xlsx or .csv export chosen in a small dialog and hands them to the
 * presenter. btnBrowse_Click fills the path box, and btnConfirm_Click checks its extension and
 * calls Import. Import reads each Excel sheet through the Jet OLE DB provider, or the whole CSV
 * through a StreamReader. getOrderFromExcel and getOrderFromCsv map columns to fields by matching
 * header text against comma-separated alias lists from AppConfig, which fall back to built-in
 * defaults. Rows that share an order code yield one Bill_order plus a list of product lines under
 * that code, and the getDistrictID overloads resolve receiver districts through
 * ToolServer.BaseData.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.DbEntity;
using System.IO;
using System.Data.OleDb;
using System.Data;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using jalrero.OrderSaleQuery.IPresenter;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleQuery.View
{
    /// <summary>
    /// Modal-style import dialog. Presenter must be assigned before the user confirms, because
    /// Import sends every parsed batch to it.
    /// </summary>
    public class OrderImportView : Form
    {
        /// <summary>
        /// Dispose releases this container only when it is non-null. InitializeComponent never
        /// assigns it, so it stays null unless other code sets it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Holds the chosen path. btnConfirm_Click and Import both take the file extension from
        /// this box's text, and Import's filePath argument supplies the actual data source.
        /// </summary>
        private System.Windows.Forms.TextBox filenameText;
        private System.Windows.Forms.Button btnBrowse;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// One static instance serves every MakePassword call. Codes generated back to back within
        /// the same second therefore continue a single random sequence instead of each starting
        /// from a fresh seed.
        /// </summary>
        private static readonly Random random = new Random();

        public OrderImportView()
        {
            InitializeComponent();
            // The window icon comes from the shared tool server, so every tool window shows the
            // same icon.
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }
        /// <summary>
        /// Import calls InsertBillOrderAndProduct on this once per Excel sheet, or once for a CSV
        /// file. If it is null, the resulting exception is caught in Import and reported with the
        /// generic error message.
        /// </summary>
        public IOrderEnterPresenter Presenter { get; set; }


        private void btnBrowse_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openfiledialog = new OpenFileDialog();
            // The first filter entry admits .xls, .xlsx and .csv, and the second admits any file.
            // btnConfirm_Click's extension check is therefore what actually restricts the input.
            openfiledialog.Filter = "Excel文件和CSV文件(*.xls,*.csv)|*.xls;*.xlsx;*.csv|所有文件(*.*)|*.*";
            openfiledialog.ValidateNames = true;
            // The dialog itself refuses names of files or folders that do not exist, so the path
            // box only receives existing files from this button.
            openfiledialog.CheckFileExists = true;
            openfiledialog.CheckPathExists = true;
            try
            {
                // The path box is updated only when the user presses OK. Cancelling keeps whatever
                // path was already there, including text typed by hand.
                if (openfiledialog.ShowDialog() == DialogResult.OK)
                {
                    this.filenameText.Text = openfiledialog.FileName;
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while showing the dialog is reported in a message box
                // instead of ending the application.
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult, so a caller that shows the form modally
            // receives Cancel.
            this.Close();
        }


        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Path.GetExtension returns the extension with its leading dot and in its original
            // case. The comparison below is case-sensitive: a file named ORDERS.XLS yields ".XLS"
            // and is rejected with the format message.
            string fileExc = Path.GetExtension(this.filenameText.Text);
            if (fileExc == ".xls" || fileExc == ".xlsx" || fileExc == ".csv")
            {
                // Import's boolean result is not inspected. DialogResult becomes OK whether the
                // import succeeded or failed, and for a modally shown form, setting it also ends
                // the dialog.
                Import(this.filenameText.Text);
                DialogResult = DialogResult.OK;
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择文件格式错误，请选择.xls或.xlsx格式或.CSV格式");
            }
        }
        #region 导入
        /// <summary>
        /// Returns true after the whole file has been parsed and handed to the presenter, after
        /// showing a completion message and closing the form. Returns false after any exception,
        /// showing one generic message. The Excel or CSV branch is chosen from the path box's
        /// extension, and filePath is what is actually opened.
        /// </summary>
        public bool Import(string filePath)
        {

            try
            {
                string fileExc = Path.GetExtension(this.filenameText.Text);
                if (fileExc == ".xls" || fileExc == ".xlsx")
                {
                    // The connection string sets no HDR option, so the provider's default applies
                    // and the first sheet row is normally exposed as column names.
                    // getOrderFromExcel checks for generated names such as F2 to tell when that
                    // did not happen.
                    string str = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filePath + ";Extended Properties=Excel 8.0;";
                    OleDbConnection con = new OleDbConnection(str);
                    con.Open();
                    // GetExcelSheetNames returns null when the schema query fails. Reading Length
                    // on null then throws, and the catch below turns that into the generic error
                    // message.
                    string[] sheetNames = GetExcelSheetNames(con);
                    if (sheetNames.Length > 0)
                    {
                        // Every sheet gets its own pair of dictionaries and its own presenter
                        // call. An order whose rows are spread over two sheets therefore reaches
                        // the presenter in two separate batches.
                        foreach (string sheetName in sheetNames)
                        {
                            OleDbCommand odc = con.CreateCommand();
                            // The sheet name is wrapped in brackets so that names with spaces or
                            // symbols work as table identifiers in the query.
                            odc.CommandText = string.Format(" select * from [{0}]", sheetName);
                            OleDbDataReader odr = odc.ExecuteReader();
                            Dictionary<string, IList<Bill_orderProduct>> billProductdic = new Dictionary<string, IList<Bill_orderProduct>>();
                            Dictionary<string, Bill_order> odic = new Dictionary<string, Bill_order>();
                            // The freshly created dictionaries above are replaced at once: the
                            // orders come back as the return value and the product lines through
                            // the out parameter.
                            odic = this.getOrderFromExcel(odr, out billProductdic);
                            Presenter.InsertBillOrderAndProduct(odic, billProductdic);
                            odr.Close();
                        }
                    }
                }
                else
                {
                    Dictionary<string, IList<Bill_orderProduct>> billProductdic = new Dictionary<string, IList<Bill_orderProduct>>();
                    Dictionary<string, Bill_order> odic = new Dictionary<string, Bill_order>();
                    // Encoding.Default is the machine's default code page on .NET Framework, so a
                    // CSV saved in another encoding may decode header text differently. If that
                    // happens, no alias matches.
                    using (StreamReader sr = new StreamReader(filePath, System.Text.Encoding.Default))
                    {
                        odic = this.getOrderFromCsv(sr, out billProductdic);
                    }
                    // The reader is already disposed at this point, so the file is no longer held
                    // open while the presenter inserts the data.
                    Presenter.InsertBillOrderAndProduct(odic, billProductdic);
                }
                // Showing the message and closing the form happen only after every batch has been
                // inserted. An exception in any batch skips both.
                DevExpress.XtraEditors.XtraMessageBox.Show("导入完成");
                this.Close();
                return true;
            }
            catch (Exception)
            {
                // The same message covers connection, parsing, lookup and presenter failures.
                // Batches inserted for earlier sheets are not undone here.
                DevExpress.XtraEditors.XtraMessageBox.Show("导入的excel状态异常");
                return false;
            }
        }
        /// <summary>
        /// Reads the provider's table schema restricted to TABLE_TYPE "Table", the fourth
        /// restriction value, and returns the TABLE_NAME values in schema order. The array has zero
        /// length when the workbook exposes no tables, and the method returns null on any
        /// exception.
        /// </summary>
        public static string[] GetExcelSheetNames(OleDbConnection con)
        {
            try
            {
                System.Data.DataTable objtables = con.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });
                System.String[] sheetNames = new string[objtables.Rows.Count];
                for (int i = 0, l = objtables.Rows.Count; i < l; i++)
                {
                    sheetNames[i] = objtables.Rows[i]["TABLE_NAME"].ToString();
                }
                return sheetNames;
            }
            catch { return null; }
        }


        /// <summary>
        /// 获取订单及明细数据
        /// </summary>
        private Dictionary<string, Bill_order> getOrderFromExcel(OleDbDataReader odr, out Dictionary<string, IList<Bill_orderProduct>> billProductDic)
        {
            // billDic maps order code to its single Bill_order. excelHeaderDic maps column index
            // to header text; it is filled from the first row that supplies headers and reused for
            // every later row.
            Dictionary<string, Bill_order> billDic = new Dictionary<string, Bill_order>();
            Dictionary<int, string> excelHeaderDic = new Dictionary<int, string>();
            billProductDic = new Dictionary<string, IList<Bill_orderProduct>>();
            #region 获取系统配置
            // Every alias list is read from the Basic section of AppConfig. A null or empty
            // setting falls back to the default shown, and getValue splits the list on commas, so
            // each entry is one alias.
            string orderCodeStr = AppConfig.GetConfig("AppConfig", "Basic", "orderCodeStr");
            if (string.IsNullOrEmpty(orderCodeStr)) { orderCodeStr = "订单编号,订单号,订单编码"; }
            string postfeeStr = AppConfig.GetConfig("AppConfig", "Basic", "postfeeStr");
            if (string.IsNullOrEmpty(postfeeStr)) { postfeeStr = "运费,邮费,快递费"; }
            string logisticsnoStr = AppConfig.GetConfig("AppConfig", "Basic", "logisticsnoStr");
            if (string.IsNullOrEmpty(logisticsnoStr)) { logisticsnoStr = "运单号,运单编号,快递单号"; }
            string tradecodeStr = AppConfig.GetConfig("AppConfig", "Basic", "tradecodeStr");
            if (string.IsNullOrEmpty(tradecodeStr)) { tradecodeStr = "交易号"; }
            string orderremarkStr = AppConfig.GetConfig("AppConfig", "Basic", "orderremarkStr");
            if (string.IsNullOrEmpty(orderremarkStr)) { orderremarkStr = "卖家发货留言,卖家留言,卖家备注"; }
            string receivernameStr = AppConfig.GetConfig("AppConfig", "Basic", "receivernameStr");
            // These aliases are tested with getEqualValue, an exact match, and not with substring
            // matching. With substring matching, a header that merely contains one of these
            // aliases, such as the receiver-phone header in receiverphoneStr, would be captured by
            // this branch, because it comes earlier in the chain.
            if (string.IsNullOrEmpty(receivernameStr)) { receivernameStr = "收货人姓名,收件人姓名,买家姓名,收件人,收货人,收货人名称,收件人名称,买家名称"; }
            string invoicerequirementStr = AppConfig.GetConfig("AppConfig", "Basic", "invoicerequirementStr");
            if (string.IsNullOrEmpty(invoicerequirementStr)) { invoicerequirementStr = "发票要求,发票备注"; }
            string buyernickStr = AppConfig.GetConfig("AppConfig", "Basic", "buyernickStr");
            if (string.IsNullOrEmpty(buyernickStr)) { buyernickStr = "买家昵称,买家网名,旺旺昵称,购买人昵称"; }
            string buyeraddressStr = AppConfig.GetConfig("AppConfig", "Basic", "buyeraddressStr");
            if (string.IsNullOrEmpty(buyeraddressStr)) { buyeraddressStr = "收货人详细地址,收件人详细地址,地址,收货地址"; }
            string receiverzipStr = AppConfig.GetConfig("AppConfig", "Basic", "receiverzipStr");
            if (string.IsNullOrEmpty(receiverzipStr)) { receiverzipStr = "收货人邮政编码,收货人邮编,收件人邮政编码,收件人邮编"; }
            string invoicenameStr = AppConfig.GetConfig("AppConfig", "Basic", "invoicenameStr");
            if (string.IsNullOrEmpty(invoicenameStr)) { invoicenameStr = "发票抬头"; }
            string receiverphoneStr = AppConfig.GetConfig("AppConfig", "Basic", "receiverphoneStr");
            if (string.IsNullOrEmpty(receiverphoneStr)) { receiverphoneStr = "收件人电话,买家电话,收货人电话,联系电话,电话"; }
            string receivermobileStr = AppConfig.GetConfig("AppConfig", "Basic", "receivermobileStr");
            if (string.IsNullOrEmpty(receivermobileStr)) { receivermobileStr = "收件人手机,买家手机,收货人手机,联系手机,手机,联系方式"; }
            string paymentStr = AppConfig.GetConfig("AppConfig", "Basic", "paymentStr");
            if (string.IsNullOrEmpty(paymentStr)) { paymentStr = "实收款,实收金额"; }
            string buyermessageStr = AppConfig.GetConfig("AppConfig", "Basic", "buyermessageStr");
            if (string.IsNullOrEmpty(buyermessageStr)) { buyermessageStr = "买家备注,买家留言"; }
            string outercodeStr = AppConfig.GetConfig("AppConfig", "Basic", "outercodeStr");
            if (string.IsNullOrEmpty(outercodeStr)) { outercodeStr = "商家编码"; }
            string productnameStr = AppConfig.GetConfig("AppConfig", "Basic", "productnameStr");
            if (string.IsNullOrEmpty(productnameStr)) { productnameStr = "商品名称,货品名称,品名,产品名,物品名称,宝贝名称,宝贝标题"; }
            string shorttitleStr = AppConfig.GetConfig("AppConfig", "Basic", "shorttitleStr");
            if (string.IsNullOrEmpty(shorttitleStr)) { shorttitleStr = "商品简称,商品短名称"; }
            string numsStr = AppConfig.GetConfig("AppConfig", "Basic", "numsStr");
            if (string.IsNullOrEmpty(numsStr)) { numsStr = "商品数量,数量"; }
            string priceStr = AppConfig.GetConfig("AppConfig", "Basic", "priceStr");
            if (string.IsNullOrEmpty(priceStr)) { priceStr = "单价,单品价格,商品价格"; }
            string adjustfeeStr = AppConfig.GetConfig("AppConfig", "Basic", "adjustfeeStr");
            if (string.IsNullOrEmpty(adjustfeeStr)) { adjustfeeStr = "调价,优惠"; }
            // This key differs from logisticsnoStr only by case and maps to the same Logisticsno
            // field. Because of the else-if order, a header matching both lists is caught by the
            // lowercase list first.
            string LogisticsnoStr = AppConfig.GetConfig("AppConfig", "Basic", "LogisticsnoStr");
            if (string.IsNullOrEmpty(LogisticsnoStr)) { LogisticsnoStr = "运单号,运单编号,快递号,快递单号"; }
            string TradetimeStr = AppConfig.GetConfig("AppConfig", "Basic", "TradetimeStr");
            if (string.IsNullOrEmpty(TradetimeStr)) { TradetimeStr = "下单时间"; }
            string PaytimeStr = AppConfig.GetConfig("AppConfig", "Basic", "PaytimeStr");
            if (string.IsNullOrEmpty(PaytimeStr)) { PaytimeStr = "付款时间"; }
            string DeliverytimeStr = AppConfig.GetConfig("AppConfig", "Basic", "DeliverytimeStr");
            if (string.IsNullOrEmpty(DeliverytimeStr)) { DeliverytimeStr = "发货时间"; }
            string buyerProvinceStr = AppConfig.GetConfig("AppConfig", "Basic", "buyerProvinceStr");
            // The province, city and district aliases are single characters, so under substring
            // matching any header containing that character matches. For example, the default
            // region header aliases contain the district character, so such a column can set
            // Receiverdistrictid in the main chain and also add its value to distAddList.
            if (string.IsNullOrEmpty(buyerProvinceStr)) { buyerProvinceStr = "省"; }
            string buyerCityStr = AppConfig.GetConfig("AppConfig", "Basic", "buyerCityStr");
            if (string.IsNullOrEmpty(buyerCityStr)) { buyerCityStr = "市"; }
            string buyerDistrictStr = AppConfig.GetConfig("AppConfig", "Basic", "buyerDistrictStr");
            if (string.IsNullOrEmpty(buyerDistrictStr)) { buyerDistrictStr = "区"; }
            string buyerBuyerAccountStr = AppConfig.GetConfig("AppConfig", "Basic", "buyerBuyerAccountStr");
            // Header aliases for a single column that holds the whole receiver region as text,
            // resolved through the one-argument getDistrictID.
            if (string.IsNullOrEmpty(buyerBuyerAccountStr)) { buyerBuyerAccountStr = "收货人所在地区,收货人所在地,收货人所在城市"; }
            string sellProStr = AppConfig.GetConfig("AppConfig", "Basic", "sellProStr");
            if (string.IsNullOrEmpty(sellProStr)) { sellProStr = "商品属性,销售属性"; }
            #endregion
            // The flag stays true when column 1 is named "F2", the provider's generated name,
            // which means the real headers are in the data. In that case the first data row
            // supplies them. If GetName(1) throws because the sheet has fewer than two columns,
            // the empty catch keeps the flag true.
            bool isExcelSecondRow = true;
            try
            {
                if ((odr.GetName(1).ToString()) != "F2")
                {
                    isExcelSecondRow = false;
                }
            }
            catch { }
            bool isFirst = true;
            while (odr.Read())
            {
                Bill_order bill_order = new Bill_order();
                Bill_orderProduct bop = new Bill_orderProduct();
                IList<string> distAddList = new List<string>();
                for (int i = 0; i < odr.FieldCount; i++)
                {
                    //excel数据头
                    if (isExcelSecondRow)
                    {
                        // While the headers come from the data, a column without a recorded header
                        // takes the current cell as its header, and that cell is not used as data.
                        // An empty header cell leaves the column unrecorded, so the first
                        // non-empty cell further down that column becomes its header instead.
                        if (!excelHeaderDic.ContainsKey(i))
                        {
                            if (!string.IsNullOrEmpty(DataConvert.ToString(odr[i])))
                            {
                                excelHeaderDic.Add(i, DataConvert.ToString(odr[i]));
                            }
                            continue;
                        }
                    }

                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    if (!excelHeaderDic.ContainsKey(i))
                    {
                        // When the provider supplied real column names, each column's name is
                        // recorded the first time the column is seen and reused for later rows.
                        excelHeaderDic.Add(i, odr.GetName(i));
                    }
                    // Only the first matching alias list in this chain claims a column, so order
                    // matters. For example, priceStr is tested before paymentStr, and
                    // logisticsnoStr before LogisticsnoStr.
                    if (this.getValue(excelHeaderDic[i], orderCodeStr))
                    {
                        bill_order.Ordercode = DataConvert.ToString(odr[i]);
                        // The order code goes onto both the header and the product line, because
                        // it is the key that joins them in the two result dictionaries.
                        bop.Ordercode = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], postfeeStr))
                    {
                        bill_order.Postfee = DataConvert.ToDecimal(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], priceStr))
                    {
                        bop.Price = DataConvert.ToDecimal(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], paymentStr))
                    {
                        bill_order.Payment = DataConvert.ToDecimal(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], logisticsnoStr))
                    {
                        bill_order.Logisticsno = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], tradecodeStr))
                    {
                        bill_order.Tradecode = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], orderremarkStr))
                    {
                        bill_order.Orderremark = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getEqualValue(excelHeaderDic[i], receivernameStr))
                    {
                        bill_order.Receivername = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], invoicerequirementStr))
                    {
                        bill_order.Invoicerequirement = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], buyernickStr))
                    {
                        bill_order.Buyernick = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], buyeraddressStr))
                    {
                        bill_order.Buyeraddress = DataConvert.ToString(odr[i]);
                        // The address fills both fields. Receiverstreetaddress is what the
                        // fallback district lookup after the column loop parses.
                        bill_order.Receiverstreetaddress = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], buyermessageStr))
                    {
                        bill_order.Buyermessage = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], receiverzipStr))
                    {
                        bill_order.Receiverzip = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], invoicenameStr))
                    {
                        bill_order.Invoicename = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], receiverphoneStr))
                    {
                        bill_order.Receiverphone = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], receivermobileStr))
                    {
                        bill_order.Receivermobile = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], LogisticsnoStr))
                    {
                        bill_order.Logisticsno = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], TradetimeStr))
                    {
                        bill_order.Tradetime = DataConvert.ToDateTime(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], PaytimeStr))
                    {
                        bill_order.Paytime = DataConvert.ToDateTime(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], DeliverytimeStr))
                    {
                        bill_order.Deliverytime = DataConvert.ToDateTime(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], outercodeStr))
                    {
                        bop.Outercode = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], productnameStr))
                    {
                        // Names are appended with a trailing comma only while the running text is
                        // under 400 characters, so the total can go past 400 by one name. For
                        // example, at 398 characters a 30-character name makes 429, and nothing
                        // more is appended after that. The trailing comma is trimmed once the row
                        // is done.
                        if (bill_order.Productname.Length < 400)
                        {
                            bill_order.Productname = bill_order.Productname + DataConvert.ToString(odr[i]) + ",";
                        }
                        // Unlike the order's combined text, the product line keeps only this row's
                        // name.
                        bop.Productname = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], shorttitleStr))
                    {
                        bop.Shorttitle = DataConvert.ToString(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], numsStr))
                    {
                        bop.Nums = DataConvert.ToInt(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], adjustfeeStr))
                    {
                        bop.Adjustfee = DataConvert.ToDecimal(odr[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], buyerBuyerAccountStr))
                    {
                        // Resolves the region text to a district ID. When one is found, the
                        // display text is built from the parent record's Parent and District
                        // values followed by the district's own name. This uses the district and
                        // its parent, so the district must have a parent record.
                        bill_order.Receiverdistrictid = getDistrictID(DataConvert.ToString(odr[i]));
                        if (bill_order.Receiverdistrictid != 0)
                        {
                            Sys_sysDistrict two = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(bill_order.Receiverdistrictid);
                            Sys_sysDistrict one = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(two.Parentid);
                            bill_order.Receiverdistrict = one.Parent + one.District + two.District;//获取收货人地区
                        }
                    }
                    else if (this.getValue(excelHeaderDic[i], sellProStr))
                    {
                        bop.Productsellproperty = DataConvert.ToString(odr[i]);
                    }
                    // A second, independent chain runs for every column, even one already claimed
                    // above. Only non-empty province, city or district values are collected, in
                    // left-to-right column order.
                    if (this.getValue(excelHeaderDic[i], buyerProvinceStr))
                    {
                        if (!string.IsNullOrEmpty(DataConvert.ToString(odr[i])))
                            distAddList.Add(DataConvert.ToString(odr[i]));
                    }
                    else if (this.getValue(excelHeaderDic[i], buyerCityStr))
                    {
                        if (!string.IsNullOrEmpty(DataConvert.ToString(odr[i])))
                            distAddList.Add(DataConvert.ToString(odr[i]));
                    }
                    else if (this.getValue(excelHeaderDic[i], buyerDistrictStr))
                    {
                        if (!string.IsNullOrEmpty(DataConvert.ToString(odr[i])))
                            distAddList.Add(DataConvert.ToString(odr[i]));
                    }
                }
                // Runs only when exactly three parts were collected and no ID was found from a
                // region column. The parts are passed in column order, so the lookup relies on the
                // province, city and district columns appearing in that order.
                if (distAddList.Count == 3 && bill_order.Receiverdistrictid == 0)
                {
                    int districtID = getDistrictID(distAddList[0], distAddList[1], distAddList[2]);
                    bill_order.Receiverdistrictid = districtID;
                    bill_order.Receiverdistrict = distAddList[0] + distAddList[1] + distAddList[2];//获取收货人地区
                }
                // The last fallback parses the street address when neither the region column nor
                // the three separate columns produced an ID.
                if (bill_order.Receiverdistrictid == 0 && !string.IsNullOrEmpty(bill_order.Receiverstreetaddress))
                {
                    bill_order.Receiverdistrictid = getDistrictID(bill_order.Receiverstreetaddress);
                    if (bill_order.Receiverdistrictid != 0)
                    {
                        Sys_sysDistrict two = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(bill_order.Receiverdistrictid);
                        Sys_sysDistrict one = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(two.Parentid);
                        bill_order.Receiverdistrict = one.Parent + one.District + two.District;//获取收货人地区
                    }
                }
                //商品明细处理
                if (!string.IsNullOrEmpty(bop.Ordercode))
                {
                    if (billProductDic.ContainsKey(bop.Ordercode))
                    {
                        billProductDic[bill_order.Ordercode].Add(bop);
                    }
                    else
                    {
                        IList<Bill_orderProduct> ilistBop = new List<Bill_orderProduct>();
                        ilistBop.Add(bop);
                        billProductDic.Add(bop.Ordercode, ilistBop);
                    }
                }
                else
                {
                    // A row without an order code gets a generated one: fourteen digits of the
                    // current local time down to the second, plus six random characters, twenty
                    // characters in all. Each such row therefore becomes its own order.
                    string billOrderCode = System.DateTime.Now.ToString("yyyyMMddHHmmss") + MakePassword(6);
                    bill_order.Ordercode = billOrderCode;
                    bop.Ordercode = billOrderCode;

                    // A generated-code product line is kept only when the row has a receiver name.
                    // This drops header rows and blank rows, which have no receiver.
                    if (!string.IsNullOrEmpty(bill_order.Receivername))
                    {
                        if (billProductDic.ContainsKey(bop.Ordercode))
                        {
                            billProductDic[bill_order.Ordercode].Add(bop);
                        }
                        else
                        {
                            IList<Bill_orderProduct> ilistBop = new List<Bill_orderProduct>();
                            ilistBop.Add(bop);
                            billProductDic.Add(bop.Ordercode, ilistBop);
                        }
                    }
                }

                bill_order.Productname = bill_order.Productname.Trim(',');
                // An order is kept only when it has both a code and a receiver name. The first
                // such row for a code wins, and later rows with the same code add only product
                // lines; their header fields, such as payment or address, are ignored.
                if (!string.IsNullOrEmpty(bill_order.Ordercode) && !string.IsNullOrEmpty(bill_order.Receivername))
                {
                    if (!billDic.ContainsKey(bill_order.Ordercode))
                    {
                        // New orders start as not deleted and with neither print flag set.
                        bill_order.Isdelete = 0;
                        bill_order.Isdeliveryprinted = 0;
                        bill_order.Islogisticsprinted = 0;
                        billDic.Add(bill_order.Ordercode, bill_order);
                    }
                }
            }
            return billDic;
        }
        /// <summary>
        /// Builds a string of pwdlen characters, each drawn uniformly from the 62-character
        /// alphabet through the shared Random. With pwdlen 6 there are 62^6 possible suffixes, and
        /// with 0 the result is empty.
        /// </summary>
        private static string MakePassword(int pwdlen)
        {
            String pwd = "";
            int i;

            string str = "abcdefghijklmnopqrstuvwxyz0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            for (int k = 0; k < pwdlen; k++)
            {
                i = random.Next(str.Length);
                pwd += str[i];
            }
            return pwd;
        }

        /// <summary>
        /// 获取订单及明细数据(读取CSV)
        /// </summary>
        private Dictionary<string, Bill_order> getOrderFromCsv(StreamReader sr, out Dictionary<string, IList<Bill_orderProduct>> billProductDic)
        {
            // Same mapping as the Excel reader, with these differences: the first line of the file
            // is always the header, cells are split on commas, the price and product-property
            // columns are not mapped, and an order needs only a code.
            Dictionary<string, Bill_order> billDic = new Dictionary<string, Bill_order>();
            Dictionary<int, string> excelHeaderDic = new Dictionary<int, string>();
            billProductDic = new Dictionary<string, IList<Bill_orderProduct>>();
            #region 获取系统配置
            string orderCodeStr = AppConfig.GetConfig("AppConfig", "Basic", "orderCodeStr");
            if (string.IsNullOrEmpty(orderCodeStr)) { orderCodeStr = "订单编号,订单号,订单编码"; }
            string postfeeStr = AppConfig.GetConfig("AppConfig", "Basic", "postfeeStr");
            if (string.IsNullOrEmpty(postfeeStr)) { postfeeStr = "运费,邮费,快递费"; }
            string logisticsnoStr = AppConfig.GetConfig("AppConfig", "Basic", "logisticsnoStr");
            if (string.IsNullOrEmpty(logisticsnoStr)) { logisticsnoStr = "运单号,运单编号,快递单号"; }
            string tradecodeStr = AppConfig.GetConfig("AppConfig", "Basic", "tradecodeStr");
            if (string.IsNullOrEmpty(tradecodeStr)) { tradecodeStr = "交易号"; }
            string orderremarkStr = AppConfig.GetConfig("AppConfig", "Basic", "orderremarkStr");
            if (string.IsNullOrEmpty(orderremarkStr)) { orderremarkStr = "卖家发货留言,卖家留言,卖家备注"; }
            string receivernameStr = AppConfig.GetConfig("AppConfig", "Basic", "receivernameStr");
            if (string.IsNullOrEmpty(receivernameStr)) { receivernameStr = "收货人姓名,收件人姓名,买家姓名,收件人,收货人,收货人名称,收件人名称,买家名称"; }
            string invoicerequirementStr = AppConfig.GetConfig("AppConfig", "Basic", "invoicerequirementStr");
            if (string.IsNullOrEmpty(invoicerequirementStr)) { invoicerequirementStr = "发票要求,发票备注"; }
            string buyernickStr = AppConfig.GetConfig("AppConfig", "Basic", "buyernickStr");
            // These defaults are slightly shorter than the Excel reader's: this list and the
            // mobile list each have one alias fewer. The same header can therefore map in one
            // format and not in the other.
            if (string.IsNullOrEmpty(buyernickStr)) { buyernickStr = "买家昵称,买家网名,旺旺昵称"; }
            string buyeraddressStr = AppConfig.GetConfig("AppConfig", "Basic", "buyeraddressStr");
            if (string.IsNullOrEmpty(buyeraddressStr)) { buyeraddressStr = "收货人详细地址,收件人详细地址,地址,收货地址"; }
            string receiverzipStr = AppConfig.GetConfig("AppConfig", "Basic", "receiverzipStr");
            if (string.IsNullOrEmpty(receiverzipStr)) { receiverzipStr = "收货人邮政编码,收货人邮编,收件人邮政编码,收件人邮编"; }
            string invoicenameStr = AppConfig.GetConfig("AppConfig", "Basic", "invoicenameStr");
            if (string.IsNullOrEmpty(invoicenameStr)) { invoicenameStr = "发票抬头"; }
            string receiverphoneStr = AppConfig.GetConfig("AppConfig", "Basic", "receiverphoneStr");
            if (string.IsNullOrEmpty(receiverphoneStr)) { receiverphoneStr = "收件人电话,买家电话,收货人电话,联系电话,电话"; }
            string receivermobileStr = AppConfig.GetConfig("AppConfig", "Basic", "receivermobileStr");
            if (string.IsNullOrEmpty(receivermobileStr)) { receivermobileStr = "收件人手机,买家手机,收货人手机,联系手机,手机"; }
            string paymentStr = AppConfig.GetConfig("AppConfig", "Basic", "paymentStr");
            if (string.IsNullOrEmpty(paymentStr)) { paymentStr = "实收款,实收金额"; }
            string buyermessageStr = AppConfig.GetConfig("AppConfig", "Basic", "buyermessageStr");
            if (string.IsNullOrEmpty(buyermessageStr)) { buyermessageStr = "买家备注,买家留言"; }
            string outercodeStr = AppConfig.GetConfig("AppConfig", "Basic", "outercodeStr");
            if (string.IsNullOrEmpty(outercodeStr)) { outercodeStr = "商家编码"; }
            string productnameStr = AppConfig.GetConfig("AppConfig", "Basic", "productnameStr");
            if (string.IsNullOrEmpty(productnameStr)) { productnameStr = "商品名称,货品名称,品名,产品名,物品名称,宝贝名称,宝贝标题"; }
            string shorttitleStr = AppConfig.GetConfig("AppConfig", "Basic", "shorttitleStr");
            if (string.IsNullOrEmpty(shorttitleStr)) { shorttitleStr = "商品简称,商品短名称"; }
            string numsStr = AppConfig.GetConfig("AppConfig", "Basic", "numsStr");
            if (string.IsNullOrEmpty(numsStr)) { numsStr = "商品数量,数量"; }
            string priceStr = AppConfig.GetConfig("AppConfig", "Basic", "priceStr");
            if (string.IsNullOrEmpty(priceStr)) { priceStr = "单价,单品价格,商品价格"; }
            string adjustfeeStr = AppConfig.GetConfig("AppConfig", "Basic", "adjustfeeStr");
            if (string.IsNullOrEmpty(adjustfeeStr)) { adjustfeeStr = "调价,优惠"; }
            string LogisticsnoStr = AppConfig.GetConfig("AppConfig", "Basic", "LogisticsnoStr");
            if (string.IsNullOrEmpty(LogisticsnoStr)) { LogisticsnoStr = "运单号,运单编号,快递号,快递单号"; }
            string TradetimeStr = AppConfig.GetConfig("AppConfig", "Basic", "TradetimeStr");
            if (string.IsNullOrEmpty(TradetimeStr)) { TradetimeStr = "下单时间"; }
            string PaytimeStr = AppConfig.GetConfig("AppConfig", "Basic", "PaytimeStr");
            if (string.IsNullOrEmpty(PaytimeStr)) { PaytimeStr = "付款时间"; }
            string DeliverytimeStr = AppConfig.GetConfig("AppConfig", "Basic", "DeliverytimeStr");
            if (string.IsNullOrEmpty(DeliverytimeStr)) { DeliverytimeStr = "发货时间"; }
            string buyerProvinceStr = AppConfig.GetConfig("AppConfig", "Basic", "buyerProvinceStr");
            if (string.IsNullOrEmpty(buyerProvinceStr)) { buyerProvinceStr = "省"; }
            string buyerCityStr = AppConfig.GetConfig("AppConfig", "Basic", "buyerCityStr");
            if (string.IsNullOrEmpty(buyerCityStr)) { buyerCityStr = "市"; }
            string buyerDistrictStr = AppConfig.GetConfig("AppConfig", "Basic", "buyerDistrictStr");
            if (string.IsNullOrEmpty(buyerDistrictStr)) { buyerDistrictStr = "区"; }
            string buyerBuyerAccountStr = AppConfig.GetConfig("AppConfig", "Basic", "buyerBuyerAccountStr");
            if (string.IsNullOrEmpty(buyerBuyerAccountStr)) { buyerBuyerAccountStr = "收货人所在地区,收货人所在地,收货人所在城市"; }
            #endregion
            // Peek returns -1 at the end of the stream, so the loop runs once for every remaining
            // line, including blank ones.
            while (sr.Peek() >= 0)
            {
                // Double quotes and equals signs are removed before splitting on commas. For
                // example, ="123",abc becomes 123,abc and then ["123","abc"]. A quoted field that
                // contains a comma is split into extra cells, which shifts every later column
                // index on that line.
                string[] excel = sr.ReadLine().Replace("\"", "").Replace("=", "").Split(',');
                Bill_order bill_order = new Bill_order();
                Bill_orderProduct bop = new Bill_orderProduct();
                IList<string> distAddList = new List<string>();
                for (int i = 0; i < excel.Length; i++)
                {
                    // Cells with exactly these texts are skipped before header registration. On
                    // the header line, that column therefore gets no header, and the first later
                    // cell in it that is not one of these texts is taken as its header.
                    if (excel[i] == "是否手机订单" || excel[i] == "手机订单")
                        continue;
                    // The first line registers a header for every column. A column index that
                    // first appears on a later line, for example because of extra commas,
                    // registers that line's cell as its header, and the cell is not used as data.
                    if (!excelHeaderDic.ContainsKey(i))
                    {
                        excelHeaderDic.Add(i, excel[i]);
                        continue;
                    }

                    if (this.getValue(excelHeaderDic[i], orderCodeStr))
                    {
                        bill_order.Ordercode = DataConvert.ToString(excel[i]);
                        bop.Ordercode = DataConvert.ToString(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], postfeeStr))
                    {
                        bill_order.Postfee = DataConvert.ToDecimal(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], paymentStr))
                    {
                        bill_order.Payment = DataConvert.ToDecimal(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], logisticsnoStr))
                    {
                        bill_order.Logisticsno = DataConvert.ToString(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], tradecodeStr))
                    {
                        bill_order.Tradecode = DataConvert.ToString(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], orderremarkStr))
                    {
                        bill_order.Orderremark = DataConvert.ToString(excel[i]);
                    }
                    else if (this.getEqualValue(excelHeaderDic[i], receivernameStr))
                    {
                        bill_order.Receivername = DataConvert.ToString(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], invoicerequirementStr))
                    {
                        bill_order.Invoicerequirement = DataConvert.ToString(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], buyernickStr))
                    {
                        bill_order.Buyernick = DataConvert.ToString(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], buyeraddressStr))
                    {
                        // Headers that contain an address alias always overwrite the address,
                        // except the exact header below, which overwrites it only when non-empty.
                        // When several address columns exist, the last one that qualifies wins.
                        if (excelHeaderDic[i] != "修改后的收货地址" || !string.IsNullOrEmpty(excel[i]))
                        {
                            bill_order.Buyeraddress = DataConvert.ToString(excel[i]);
                            bill_order.Receiverstreetaddress = DataConvert.ToString(excel[i]);
                        }
                    }
                    else if (this.getValue(excelHeaderDic[i], buyermessageStr))
                    {
                        bill_order.Buyermessage = DataConvert.ToString(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], receiverzipStr))
                    {
                        bill_order.Receiverzip = DataConvert.ToString(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], invoicenameStr))
                    {
                        bill_order.Invoicename = DataConvert.ToString(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], receiverphoneStr))
                    {
                        // Surrounding apostrophes are stripped from phone numbers, which exports
                        // often add to keep digits as text.
                        bill_order.Receiverphone = DataConvert.ToString(excel[i]).Trim('\'');
                    }
                    else if (this.getValue(excelHeaderDic[i], receivermobileStr))
                    {
                        bill_order.Receivermobile = DataConvert.ToString(excel[i]).Trim('\'');
                    }
                    else if (this.getValue(excelHeaderDic[i], LogisticsnoStr))
                    {
                        bill_order.Logisticsno = DataConvert.ToString(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], TradetimeStr))
                    {
                        bill_order.Tradetime = DataConvert.ToDateTime(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], PaytimeStr))
                    {
                        bill_order.Paytime = DataConvert.ToDateTime(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], DeliverytimeStr))
                    {
                        bill_order.Deliverytime = DataConvert.ToDateTime(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], outercodeStr))
                    {
                        bop.Outercode = DataConvert.ToString(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], productnameStr))
                    {
                        if (bill_order.Productname.Length < 400)
                        {
                            bill_order.Productname = bill_order.Productname + DataConvert.ToString(excel[i]) + ",";
                        }
                        bop.Productname = DataConvert.ToString(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], shorttitleStr))
                    {
                        bop.Shorttitle = DataConvert.ToString(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], numsStr))
                    {
                        bop.Nums = DataConvert.ToInt(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], adjustfeeStr))
                    {
                        bop.Adjustfee = DataConvert.ToDecimal(excel[i]);
                    }
                    else if (this.getValue(excelHeaderDic[i], buyerBuyerAccountStr))
                    {
                        bill_order.Receiverdistrictid = this.getDistrictID(DataConvert.ToString(excel[i]));
                        if (bill_order.Receiverdistrictid != 0)
                        {
                            Sys_sysDistrict two = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(bill_order.Receiverdistrictid);
                            Sys_sysDistrict one = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(two.Parentid);
                            bill_order.Receiverdistrict = one.Parent + one.District + two.District;//获取收货人地区
                        }
                    }
                    // Unlike the Excel reader, this collects empty values too, so an empty
                    // province, city or district column still counts toward the three parts needed
                    // below.
                    if (this.getValue(excelHeaderDic[i], buyerProvinceStr))
                    {
                        distAddList.Add(DataConvert.ToString(excel[i]));
                    }
                    else if (this.getValue(excelHeaderDic[i], buyerCityStr))
                    {
                        distAddList.Add(DataConvert.ToString(excel[i]));
                    }
                    else if (this.getValue(excelHeaderDic[i], buyerDistrictStr))
                    {
                        distAddList.Add(DataConvert.ToString(excel[i]));
                    }
                }
                if (distAddList.Count == 3 && bill_order.Receiverdistrictid == 0)
                {
                    int districtID = getDistrictID(distAddList[0], distAddList[1], distAddList[2]);
                    bill_order.Receiverdistrictid = districtID;
                    bill_order.Receiverdistrict = distAddList[0] + distAddList[1] + distAddList[2];//获取收货人地区
                }
                if (bill_order.Receiverdistrictid == 0 && !string.IsNullOrEmpty(bill_order.Receiverstreetaddress))
                {
                    bill_order.Receiverdistrictid = getDistrictID(bill_order.Receiverstreetaddress);
                    if (bill_order.Receiverdistrictid != 0)
                    {
                        Sys_sysDistrict two = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(bill_order.Receiverdistrictid);
                        Sys_sysDistrict one = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(two.Parentid);
                        bill_order.Receiverdistrict = one.Parent + one.District + two.District;//获取收货人地区
                    }
                }
                //商品明细处理
                if (!string.IsNullOrEmpty(bop.Ordercode))
                {
                    if (billProductDic.ContainsKey(bop.Ordercode))
                    {
                        billProductDic[bill_order.Ordercode].Add(bop);
                    }
                    else
                    {
                        IList<Bill_orderProduct> ilistBop = new List<Bill_orderProduct>();
                        ilistBop.Add(bop);
                        billProductDic.Add(bop.Ordercode, ilistBop);
                    }
                }

                bill_order.Productname = bill_order.Productname.Trim(',');
                // Here an order needs only its code, not a receiver name. The first row for each
                // code still decides the header fields.
                if (!string.IsNullOrEmpty(bill_order.Ordercode))
                {
                    if (!billDic.ContainsKey(bill_order.Ordercode))
                    {
                        bill_order.Isdelete = 0;
                        bill_order.Isdeliveryprinted = 0;
                        bill_order.Islogisticsprinted = 0;
                        billDic.Add(bill_order.Ordercode, bill_order);
                    }
                }
            }


            return billDic;
        }


        /// <summary>
        /// Returns the first district ID found by a chain of text heuristics on the address, or 0.
        /// It first tries the text between the first city or prefecture marker and the first
        /// district or county marker. Next it falls back to everything from the first city or
        /// prefecture marker. It then tries further splits, province-based cuts and last-occurrence
        /// cuts.
        /// </summary>
        private int getDistrictID(string ReceiverAdd)
        {
            if (string.IsNullOrEmpty(ReceiverAdd)) { return 0; }
            string district = "";
            IList<Sys_sysDistrict> districtList = null;
            if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("区") >= 0 && ReceiverAdd.IndexOf("区") > ReceiverAdd.IndexOf("市"))
            {
                // The substring runs from just after the city marker up to and including the
                // district marker. For "A市B区C", the city marker is at index 1 and the district
                // marker at 3, so Substring(2, 2) gives "B区".
                district = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1, ReceiverAdd.IndexOf("区") - ReceiverAdd.IndexOf("市"));
                // Surrounding whitespace, ASCII spaces and full-width spaces are removed before
                // the name lookup. The same normalization is repeated before each later lookup.
                district = district.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                districtList = ToolServer.BaseData.GetDistrictListByName(1, district);
                if (districtList != null && districtList.Count > 0)
                {
                    // A single match is returned directly. Among several matches, the first whose
                    // Parent text occurs in the address wins. If none does, control falls through
                    // to the next heuristic.
                    if (districtList.Count == 1)
                    { return districtList[0].Id; }
                    else
                    {
                        foreach (Sys_sysDistrict districtOne in districtList)
                        {
                            if (ReceiverAdd.IndexOf(districtOne.Parent) >= 0)
                            { return districtOne.Id; }
                        }
                    }
                }
            }
            if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("县") >= 0 && ReceiverAdd.IndexOf("县") > ReceiverAdd.IndexOf("市"))
            {
                district = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1, ReceiverAdd.IndexOf("县") - ReceiverAdd.IndexOf("市"));
                district = district.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                districtList = ToolServer.BaseData.GetDistrictListByName(1, district);
                if (districtList != null && districtList.Count > 0)
                {
                    if (districtList.Count == 1)
                    { return districtList[0].Id; }
                    else
                    {
                        foreach (Sys_sysDistrict districtOne in districtList)
                        {
                            if (ReceiverAdd.IndexOf(districtOne.Parent) >= 0)
                            { return districtOne.Id; }
                        }
                    }
                }
            }
            if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.IndexOf("县") >= 0 && ReceiverAdd.IndexOf("县") > ReceiverAdd.IndexOf("州"))
            {
                district = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1, ReceiverAdd.IndexOf("县") - ReceiverAdd.IndexOf("州"));
                district = district.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                districtList = ToolServer.BaseData.GetDistrictListByName(1, district);
                if (districtList != null && districtList.Count > 0)
                {
                    if (districtList.Count == 1)
                    { return districtList[0].Id; }
                    else
                    {
                        foreach (Sys_sysDistrict districtOne in districtList)
                        {
                            if (ReceiverAdd.IndexOf(districtOne.Parent) >= 0)
                            { return districtOne.Id; }
                        }
                    }
                }
            }
            if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.IndexOf("区") >= 0 && ReceiverAdd.IndexOf("区") > ReceiverAdd.IndexOf("州"))
            {
                district = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1, ReceiverAdd.IndexOf("区") - ReceiverAdd.IndexOf("州"));
                district = district.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                districtList = ToolServer.BaseData.GetDistrictListByName(1, district);
                if (districtList != null && districtList.Count > 0)
                {
                    if (districtList.Count == 1)
                    { return districtList[0].Id; }
                    else
                    {
                        foreach (Sys_sysDistrict districtOne in districtList)
                        {
                            if (ReceiverAdd.IndexOf(districtOne.Parent) >= 0)
                            { return districtOne.Id; }
                        }
                    }
                }
            }
            // district is still empty only when none of the four marker pairs occurred in order. A
            // pair that was cut out but not found keeps its text and skips this fallback.
            if (string.IsNullOrEmpty(district))
            {
                if (ReceiverAdd.IndexOf("市") >= 0)
                {
                    // Takes everything from the first city marker to the end, including the
                    // marker. For example, "A市B路" gives "市B路".
                    district = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市"));
                }
                else if (ReceiverAdd.IndexOf("州") >= 0)
                {
                    district = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州"));
                }

            }
            // Neither a marker pair nor a city or prefecture marker exists, so nothing can be
            // looked up.
            if (string.IsNullOrEmpty(district))
            {
                return 0;
            }
            district = district.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
            districtList = ToolServer.BaseData.GetDistrictListByName(1, district);
            // No record matched the last candidate, so the block below tries further cuts. Each
            // returns as soon as a lookup succeeds; otherwise the method ends with 0.
            if (districtList == null || districtList.Count == 0)
            {
                // Two or more city markers split the address into at least three parts, and the
                // second part plus the marker is tried. For example, "X市Y市Z" gives ["X","Y","Z"]
                // and the candidate "Y市".
                string[] strArrCity = ReceiverAdd.Split('市');
                if (strArrCity.Length > 2)
                {
                    district = (strArrCity[1] + "市").Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                    districtList = ToolServer.BaseData.GetDistrictListByName(1, district);
                    if (districtList != null && districtList.Count > 0)
                    {
                        if (districtList.Count == 1)
                        { return districtList[0].Id; }
                        else
                        {
                            foreach (Sys_sysDistrict districtOne in districtList)
                            {
                                if (ReceiverAdd.IndexOf(districtOne.Parent) >= 0)
                                { return districtOne.Id; }
                            }
                        }
                    }
                }
                // With two or more district markers, the second segment is used: its text after a
                // city or prefecture marker, plus the district marker. If that segment has neither
                // marker, district keeps its previous value and that value is looked up again.
                string[] strArrDistrict = ReceiverAdd.Split('区');
                if (strArrDistrict.Length > 2)
                {
                    string str = strArrDistrict[1];
                    if (str.IndexOf("市") >= 0)
                    {
                        district = str.Substring(str.IndexOf("市") + 1) + "区";
                    }
                    else if (str.IndexOf("州") >= 0)
                    {
                        district = str.Substring(str.IndexOf("州") + 1) + "区";
                    }
                    district = district.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                    districtList = ToolServer.BaseData.GetDistrictListByName(1, district);
                    if (districtList != null && districtList.Count > 0)
                    {
                        if (districtList.Count == 1)
                        { return districtList[0].Id; }
                        else
                        {
                            foreach (Sys_sysDistrict districtOne in districtList)
                            {
                                if (ReceiverAdd.IndexOf(districtOne.Parent) >= 0)
                                { return districtOne.Id; }
                            }
                        }
                    }
                }

                // IndexOf greater than 0 means a province or autonomous-region marker appears
                // somewhere after the first character. The candidate is the text after the
                // province marker up to and including the city marker, or, failing that, the text
                // after the district marker up to and including the city marker.
                if (ReceiverAdd.IndexOf("省") > 0 || ReceiverAdd.IndexOf("自治区") > 0)
                {
                    if (ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("省") > 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("省"))
                    {
                        district = ReceiverAdd.Substring(ReceiverAdd.IndexOf("省") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("省"));
                    }
                    else if (ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("区") > 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("区"))
                    {
                        district = ReceiverAdd.Substring(ReceiverAdd.IndexOf("区") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("区"));
                    }
                    district = district.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                    districtList = ToolServer.BaseData.GetDistrictListByName(1, district);
                }
                else
                {
                    //处理省份后不带"省"字的地址
                    Sys_sysDistrict districtOne = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByName(1, ReceiverAdd.Substring(0, 2));
                    // The first two characters are looked up as a district name. When a record is
                    // found, the address prefix is replaced by that record's full name. Two
                    // three-character prefixes are replaced whole so that no leftover character
                    // remains. The same province and district cuts as above are then tried on the
                    // rewritten address.
                    if (districtOne != null)
                    {
                        if (ReceiverAdd.IndexOf("黑龙江") == 0)
                        {
                            ReceiverAdd = ReceiverAdd.Replace("黑龙江", districtOne.District);
                        }
                        else if (ReceiverAdd.IndexOf("内蒙古") == 0)
                        {
                            ReceiverAdd = ReceiverAdd.Replace("内蒙古", districtOne.District);
                        }
                        else
                        {
                            ReceiverAdd = districtOne.District + ReceiverAdd.Substring(2, ReceiverAdd.Length - 2);
                        }
                        if (ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("省") > 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("省"))
                        {
                            district = ReceiverAdd.Substring(ReceiverAdd.IndexOf("省") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("省"));
                        }
                        else if (ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("区") > 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("区"))
                        {
                            district = ReceiverAdd.Substring(ReceiverAdd.IndexOf("区") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("区"));
                        }
                        district = district.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                        districtList = ToolServer.BaseData.GetDistrictListByName(1, district);
                    }
                }
                // Whenever the lookup just made in this block found anything, the first record's
                // ID is returned.
                if (districtList != null && districtList.Count > 0)
                {
                    IList<Sys_sysDistrict> listdist = ToolServer.BaseData.GetDistrictByParentId(1, districtList[0].Id);
                    if (districtList != null && districtList.Count > 0)
                    { return districtList[0].Id; }
                    else
                    {
                        foreach (Sys_sysDistrict sysdist in listdist)
                        {
                            //支持安康市恒口示范区的地址带'区'
                            if (ReceiverAdd.IndexOf(sysdist.District.Substring(0, sysdist.District.Length - 1)) >= 0)
                            { return sysdist.Id; }
                        }
                    }
                }
                // These four tries mirror the first ones but use the last district or county
                // marker, so the span is longer. For "A市B区C区", the city marker is at 1 and the
                // last district marker at 5, so Substring(2, 4) gives "B区C区".
                if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.LastIndexOf("区") >= 0 && ReceiverAdd.LastIndexOf("区") > ReceiverAdd.IndexOf("市"))
                {
                    district = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1, ReceiverAdd.LastIndexOf("区") - ReceiverAdd.IndexOf("市"));
                    district = district.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                    districtList = ToolServer.BaseData.GetDistrictListByName(1, district);
                    if (districtList != null && districtList.Count > 0)
                    {
                        if (districtList.Count == 1)
                        { return districtList[0].Id; }
                        else
                        {
                            foreach (Sys_sysDistrict districtOne in districtList)
                            {
                                if (ReceiverAdd.IndexOf(districtOne.Parent) >= 0)
                                { return districtOne.Id; }
                            }
                        }
                    }
                }
                if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.LastIndexOf("县") >= 0 && ReceiverAdd.LastIndexOf("县") > ReceiverAdd.IndexOf("市"))
                {
                    district = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1, ReceiverAdd.LastIndexOf("县") - ReceiverAdd.IndexOf("市"));
                    district = district.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                    districtList = ToolServer.BaseData.GetDistrictListByName(1, district);
                    if (districtList != null && districtList.Count > 0)
                    {
                        if (districtList.Count == 1)
                        { return districtList[0].Id; }
                        else
                        {
                            foreach (Sys_sysDistrict districtOne in districtList)
                            {
                                if (ReceiverAdd.IndexOf(districtOne.Parent) >= 0)
                                { return districtOne.Id; }
                            }
                        }
                    }
                }
                if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.LastIndexOf("县") >= 0 && ReceiverAdd.LastIndexOf("县") > ReceiverAdd.IndexOf("州"))
                {
                    district = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1, ReceiverAdd.LastIndexOf("县") - ReceiverAdd.IndexOf("州"));
                    district = district.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                    districtList = ToolServer.BaseData.GetDistrictListByName(1, district);
                    if (districtList != null && districtList.Count > 0)
                    {
                        if (districtList.Count == 1)
                        { return districtList[0].Id; }
                        else
                        {
                            foreach (Sys_sysDistrict districtOne in districtList)
                            {
                                if (ReceiverAdd.IndexOf(districtOne.Parent) >= 0)
                                { return districtOne.Id; }
                            }
                        }
                    }
                }
                if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.LastIndexOf("区") >= 0 && ReceiverAdd.LastIndexOf("区") > ReceiverAdd.IndexOf("州"))
                {
                    district = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1, ReceiverAdd.LastIndexOf("区") - ReceiverAdd.IndexOf("州"));
                    district = district.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                    districtList = ToolServer.BaseData.GetDistrictListByName(1, district);
                    if (districtList != null && districtList.Count > 0)
                    {
                        if (districtList.Count == 1)
                        { return districtList[0].Id; }
                        else
                        {
                            foreach (Sys_sysDistrict districtOne in districtList)
                            {
                                if (ReceiverAdd.IndexOf(districtOne.Parent) >= 0)
                                { return districtOne.Id; }
                            }
                        }
                    }
                }
                // Every heuristic failed.
                return 0;
            }
            else
            {
                // The lookup on the fallback candidate found records, and they are resolved with
                // the same single-match or parent-in-address rule. The result is 0 when several
                // records match and none of their parents occurs in the address.
                if (districtList != null && districtList.Count > 0)
                {
                    if (districtList.Count == 1)
                    { return districtList[0].Id; }
                    else
                    {
                        foreach (Sys_sysDistrict districtOne in districtList)
                        {
                            if (ReceiverAdd.IndexOf(districtOne.Parent) >= 0)
                            { return districtOne.Id; }
                        }
                    }
                }
                return 0;
            }
        }
        /// <summary>
        /// Lists the districts under the named city. An exact name match for the district wins;
        /// otherwise the city's first listed district is used. If the city has no children, the
        /// city is matched exactly among the province's children; failing that, the result is 0.
        /// The cast requires BaseData to return a List&lt;Sys_sysDistrict&gt; instance.
        /// </summary>
        private int getDistrictID(string ReceiverState, string ReceiverCity, string ReceiverDistrict)
        {
            int districtID = 0;
            IList<Sys_sysDistrict> districtList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentName(1, ReceiverCity);
            if (districtList != null && districtList.Count > 0)
            {
                Sys_sysDistrict district = ((List<Sys_sysDistrict>)districtList).Find(p => p.District == ReceiverDistrict);
                if (district != null)
                {
                    districtID = district.Id;
                }
                else
                {
                    Sys_sysDistrict districtOne = districtList[0];
                    if (districtOne != null)
                    {
                        districtID = districtOne.Id;
                    }
                }
            }
            else
            {
                districtList = ToolServer.BaseData.GetDistrictByParentName(1, ReceiverState);
                if (districtList != null && districtList.Count > 0)
                {
                    Sys_sysDistrict district = ((List<Sys_sysDistrict>)districtList).Find(p => p.District == ReceiverCity);
                    if (district != null)
                    {
                        districtID = district.Id;
                    }
                }
            }
            return districtID;
        }

        /// <summary>
        /// 判断表头是否包含配置中的任一名称
        /// </summary>
        /// <param name="excelValue"></param>
        /// <param name="configValue"></param>
        /// <returns></returns>
        private bool getValue(string excelValue, string configValue)
        {
            // True when the header contains any alias as a substring. For example, a header of
            // 收货人详细地址 matches the alias 地址. An empty alias, as from a doubled or trailing comma in
            // a configured list, matches every header, because IndexOf of an empty string returns
            // 0.
            string[] configValueArr = configValue.Split(',');
            foreach (string i in configValueArr)
            {
                if (excelValue.IndexOf(i) >= 0)
                {
                    return true;
                }
            }
            return false;
        }
        private bool getEqualValue(string excelValue, string configValue)
        {
            // Exact, case-sensitive comparison against each alias, so extra spaces or a longer
            // header do not match.
            string[] configValueArr = configValue.Split(',');
            foreach (string i in configValueArr)
            {
                if (excelValue == i)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Standard form disposal: the component container is released only on an explicit dispose,
        /// and the base class disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 428 by 109 dialog with its label, path box and three buttons, and wires
        /// the browse, confirm and cancel click handlers. The constructor calls it before setting
        /// the icon.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.filenameText = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "请选择导入文件";
            // 
            // filenameText
            // 
            this.filenameText.Location = new System.Drawing.Point(107, 26);
            this.filenameText.Name = "filenameText";
            this.filenameText.Size = new System.Drawing.Size(228, 21);
            this.filenameText.TabIndex = 5;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(341, 24);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 7;
            this.btnBrowse.Text = "浏览";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(325, 75);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(227, 75);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 16;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(12, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(185, 12);
            this.label3.TabIndex = 73;
            this.label3.Text = "提示：请选择XLS文件或者CSV文件";
            // 
            // OrderImportView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(247, 245, 241);
            this.ClientSize = new System.Drawing.Size(428, 109);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.filenameText);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderImportView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导入数据";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
