/*
 * Lets the user pick an .xls, .xlsx or .csv file and turns its rows of province, city, area and
 * ship company data into Bill_shipSorting records, which are handed to Presenter for storage.
 * Confirm checks the extension and size, then calls Import either directly or through a progress
 * window. Import opens the file by OLE DB or a StreamReader, maps header text to fields through
 * getOrderFromExcel or getOrderFromCsv, and saves each batch. After saving, the .xlsx and .csv
 * branches call UpateOrder to set each order's company from the district table. Presenter and the
 * system number from InitialView are both used by every save and lookup, so they need to be set
 * before Confirm is clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    /// <summary>
    /// 导入地址库设置
    /// </summary>
    public class ShipSortingImportView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// System number given to InitialView; it is passed to every Presenter call and decides the
        /// SysId written on each parsed row.
        /// </summary>
        private int _sysId;
        /// <summary>
        /// Assigned from outside the form; every import, delete, save and order update goes through
        /// it.
        /// </summary>
        public IShipSortingImportPresenter Presenter;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox filenameText;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private SimpleButton btnBrowse;
        public ShipSortingImportView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Set after InitializeComponent, so the designer's settings cannot replace the shared
            // toolbox icon.
            Icon = ToolServer.ToolBoxIcon;
        }
        
        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="sysId">系统编号</param>
        public void InitialView(int sysId)
        {
            // Only stores the number; nothing is read or loaded until Confirm is clicked.
            _sysId = sysId;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
            // The filter and the extension check in btnConfirm_Click both accept .xls, .xlsx and
            // .csv; the second filter lets any file be picked, which that check then turns away.
            dlg.Filter = "Excel文件和CSV文件(*.xls,*.csv)|*.xls;*.xlsx;*.csv|所有文件(*.*)|*.*";
            dlg.ValidateNames = true;
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;
            try
            {
                // Only a confirmed choice replaces the path; cancelling keeps whatever path the
                // box already holds.
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    filenameText.Text = dlg.FileName;
                }
            }
            catch (System.Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // The comparison is case-sensitive, so a file named DATA.XLS gets the format message;
            // an empty box gives an empty extension and the same message.
            string extension = Path.GetExtension(filenameText.Text);
            if (extension == ".xls" || extension == ".xlsx" || extension == ".csv")
            {
                try
                {
                    var fileinfo = new FileInfo(filenameText.Text);
                    // Files under 102400 bytes (100 KiB) are imported directly; larger ones run
                    // Import through ImportWithBill's progress window. The result array is not
                    // read in either case.
                    if (fileinfo.Length < 102400)
                        Import(filenameText.Text);
                    else
                        ImportWithBill(filenameText.Text);
                    // Reached whenever Import returns. Import reports its own failures and returns
                    // instead of throwing, so the catch below mostly sees FileInfo errors, such as
                    // a file removed after browsing.
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    XtraMessageBox.Show("导入的excel状态异常");
                }
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择文件格式错误，请选择.xls或.xlsx格式或.CSV格式");
            }
        }
        /// <summary>
        /// 匹配订单中的省市地区信息
        /// </summary>
        public void UpateOrder()
        {
            // Both tables come from Presenter. For each order row, the district rows are scanned
            // in order, and only the first one whose tid equals the order's receiverDistrictID is
            // used.
            var dataTable = Presenter.GetOrderInfoBySysId(_sysId);
            var districtDt = Presenter.GetDistrictIdAndCompanyId();
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataRow knowledgeInfoRow in dataTable.Rows)
                {
                    if (districtDt != null && districtDt.Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in districtDt.Rows)
                        {
                            if (DataConvert.ToInt(knowledgeInfoRow["receiverDistrictID"].ToString()) ==
                                DataConvert.ToInt(dataRow["tid"].ToString()))
                            {
                                // An update is made only when the order's buyerIMType differs from
                                // that district's shipcompanyid. Example: an order with
                                // receiverDistrictID 5 and buyerIMType 2, against a district row
                                // with tid 5 and shipcompanyid 3, leads to
                                // UpdateOrderCompanyId(_sysId, 3, ordercode).
                                if (DataConvert.ToInt(knowledgeInfoRow["buyerIMType"].ToString()) !=
                                    DataConvert.ToInt(dataRow["shipcompanyid"].ToString()))
                                {
                                    Presenter.UpdateOrderCompanyId(_sysId,
                                        DataConvert.ToInt(dataRow["shipcompanyid"].ToString()),
                                        knowledgeInfoRow["ordercode"].ToString());
                                }
                                // Stops at the first matching district even when no update was
                                // needed, so later district rows with the same tid are never
                                // looked at.
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 弹出进度窗口
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private object[] ImportWithBill(string path)
        {
            // Passes Import and the path to the progress helper. The returned object is cast with
            // as, so anything other than an object[] comes back as null.
            var so = ExcuteUseProgessBar.Excute("正在导入", Import, new object[] { path });
            return so as object[];
        }
        public object[] Import(params object[] parms)
        {
            // parms[0] is the file path; the params object[] signature lets this same method serve
            // as the progress helper's callback.
            string path = DataConvert.ToString(parms[0]);
            try
            {
                // The branch is chosen from the text box rather than from the path argument; from
                // btnConfirm_Click both name the same file.
                string extension = Path.GetExtension(filenameText.Text);
                if (extension == ".xls")
                {
                    // Jet 4.0 with Excel 8.0 reads the binary .xls format. No header option is
                    // given, so the provider's default decides the column names that
                    // getOrderFromExcel inspects.
                    string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Extended Properties=Excel 8.0;";
                    OleDbConnection conn = new OleDbConnection(strCon);
                    conn.Open();
                    string[] sheetName = GetExcelSheetNames(conn);
                    if (sheetName.Length != 0)
                    {
                        foreach (string str in sheetName)
                        {
                            // Skips the hidden name Excel creates for an AutoFilter range, which
                            // the provider lists among the tables.
                            if (str == "_xlnm#_FilterDatabase")
                            {
                                continue;
                            }
                            OleDbCommand oledb = conn.CreateCommand();
                            oledb.CommandText = string.Format(" select * from [{0}]", str);
                            OleDbDataReader odr = oledb.ExecuteReader();
                            List<Bill_shipSorting> list = new List<Bill_shipSorting>();
                            list = getOrderFromExcel(odr);
                            if (list != null && list.Count > 0)
                            {
                                // In the .xls branch each sheet's rows go to SaveImportData in a
                                // single call without DeleteShipSorting. ChangeSysOrderBuyerIMType
                                // then runs after every sheet, including sheets that gave no rows.
                                Presenter.SaveImportData(list, _sysId);
                            }
                            Presenter.ChangeSysOrderBuyerIMType(_sysId);
                            odr.Close();
                        }
                    }
                    conn.Close();
                }
                else if (extension == ".xlsx")
                {
                    // ACE 12.0 is the OLE DB provider for the .xlsx format; the rest of this
                    // branch follows the .xls one except for how rows are saved and orders
                    // updated.
                    string strCon =
                        "Provider=Microsoft.ACE.OLEDB.12.0 ;Data Source=" + path +
                        ";Extended Properties=Excel 12.0;";
                    OleDbConnection conn = new OleDbConnection(strCon);
                    conn.Open();
                    string[] sheetName = GetExcelSheetNames(conn);
                    if (sheetName.Length != 0)
                    {
                        bool isDeleted = false;
                        foreach (string str in sheetName)
                        {
                            if (str == "_xlnm#_FilterDatabase")
                            {
                                continue;
                            }
                            OleDbCommand oledb = conn.CreateCommand();
                            oledb.CommandText = string.Format(" select * from [{0}]", str);
                            OleDbDataReader odr = oledb.ExecuteReader();
                            List<Bill_shipSorting> list = new List<Bill_shipSorting>();
                            list = getOrderFromExcel(odr);
                            if (list != null && list.Count > 0)
                            {
                                // The table is cleared only before the first sheet with rows, so
                                // later sheets add to it. A sheet with no rows leaves the table
                                // as it is.
                                if (!isDeleted)
                                {
                                    Presenter.DeleteShipSorting();
                                    isDeleted = true;
                                }
                                foreach (var shipSorting in list)
                                {
                                    // Each record is stored by its own Presenter call.
                                    Presenter.SaveShipSortingByImport(shipSorting);
                                }
                            }
                            // Runs after every sheet, so orders are matched again, once per sheet,
                            // against the table as it stands at that point.
                            UpateOrder();
                            odr.Close();
                        }
                    }
                    conn.Close();
                }
                else
                {
                    List<Bill_shipSorting> list = new List<Bill_shipSorting>();
                    // On .NET Framework, Encoding.Default is the system ANSI code page, so the CSV
                    // is decoded in that code page.
                    StreamReader sr = new StreamReader(path, Encoding.Default);
                    list = getOrderFromCsv(sr);
                    sr.Close();
                    if (list != null && list.Count > 0)
                    {
                        // The table is cleared once and refilled from the whole file. A file that
                        // yields no rows clears nothing.
                        Presenter.DeleteShipSorting();
                        foreach (var shipSorting in list)
                        {
                            Presenter.SaveShipSortingByImport(shipSorting);
                        }
                    }
                    UpateOrder();
                }
                // The success message and Close both run inside Import, so the form is already
                // closing when btnConfirm_Click sets DialogResult.
                DevExpress.XtraEditors.XtraMessageBox.Show("导入完成");
                Close();
                return new object[] { true };
            }
            catch (Exception ex)
            {
                // Every failure in any format ends here with the message logged, a generic notice
                // shown and a false result. This includes a null sheet list from
                // GetExcelSheetNames reaching the Length check.
                Log.WriteLog(ex.Message);
                DevExpress.XtraEditors.XtraMessageBox.Show("导入的excel状态异常");
                return new object[] { false };
            }
        }
        /// <summary>
        /// 获得指定 Excel 工作薄内的所有工作表的名称
        /// </summary>
        /// <param name="con">指定 Excel 工作薄的 OleDbConnection 对象</param>
        /// <returns>指定 Excel 工作薄内的所有工作表的名称数组,如果出错则返回 null </returns>
        public static string[] GetExcelSheetNames(System.Data.OleDb.OleDbConnection con)
        {
            try
            {
                // Of the four restrictions (catalog, schema, table name, table type), only the
                // table type is set; names come back in the order the provider lists them.
                DataTable dt = con.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });

                string[] excelSheetsArray = new string[dt.Rows.Count];
                for (int i = 0, len = dt.Rows.Count; i < len; i++)
                {
                    excelSheetsArray[i] = dt.Rows[i]["TABLE_NAME"].ToString();
                }
                return excelSheetsArray;
            }
            catch
            {
                // Any provider error gives null rather than an empty array.
                return null;
            }
        }
        /// <summary>
        /// 从excel解析数据填入List中
        /// </summary>
        /// <param name="odr">从excel中读取的数据</param>
        /// <returns></returns>
        private List<Bill_shipSorting> getOrderFromExcel(OleDbDataReader odr)
        {
            List<Bill_shipSorting> list = new List<Bill_shipSorting>();
            Dictionary<int, string> nameDic = new Dictionary<int, string>();
            //省
            string provinceName = "province";
            //市
            string cityName = "city";
            //区
            string areaName = "area";
            //公司
            string shipCompanyName = "shipCompany";
            //编号
            string districtidName = "districtid";
            //级别
            string levelName = "level";
            //代表值
            string shipCompanyIdName = "companyId";

            //所属系统
            string sysIdName = "systemId";
            // Header detection: when the provider named the second column F2, the column names are
            // not real headers, so header text is taken from the data rows instead. A one-column
            // sheet makes GetName(1) throw, which leaves this true.
            bool isHaveHead = true;
            try
            {
                if (odr.GetName(1).ToString() != "F2")
                {
                    isHaveHead = false;
                }
            }
            catch
            {

            }
            bool isFixExcel = true;
            while (odr.Read())
            {
                Bill_shipSorting item = new Bill_shipSorting();
                for (int i = 0; i < odr.FieldCount; i++)
                {
                    if (isHaveHead)
                    {
                        // With headers taken from the data, the first non-empty cell met in each
                        // column becomes its name and is not read as data. A column that is still
                        // empty at that point stays unnamed until a later row fills it.
                        if (!nameDic.ContainsKey(i))
                        {
                            if (!string.IsNullOrEmpty(DataConvert.ToString(odr[i])))
                                nameDic.Add(i, DataConvert.ToString(odr[i]).Trim());
                            continue;
                        }
                    }
                    else
                    {
                        if (isFixExcel)
                        {
                            isFixExcel = false;
                        }
                        if (!nameDic.ContainsKey(i))
                        {
                            // Otherwise the provider's own column name is used, trimmed.
                            nameDic.Add(i, odr.GetName(i).Trim());
                        }
                    }

                    // Headers are matched by case-sensitive substring in this order, so each
                    // header fills at most one field. Example: "shipCompanyId" contains
                    // "shipCompany" and fills ShipCompany, not ShipCompanyId; only a header such
                    // as "companyId" reaches that branch, and "Province" matches nothing.
                    if (getValue(nameDic[i], provinceName))
                    {
                        item.Province = DataConvert.ToString(odr[i]);
                    }
                    else if (getValue(nameDic[i], cityName))
                    {
                        item.City = DataConvert.ToString(odr[i]);
                    }
                    else if (getValue(nameDic[i], areaName))
                    {
                        item.Area = DataConvert.ToString(odr[i]);
                    }
                    else if (getValue(nameDic[i], shipCompanyName))
                    {
                        item.ShipCompany = DataConvert.ToString(odr[i]);
                    }
                    else if (getValue(nameDic[i], districtidName))
                    {
                        item.Districtid = DataConvert.ToInt(odr[i]);
                    }
                    else if (getValue(nameDic[i], levelName))
                    {
                        item.Level = DataConvert.ToInt(odr[i]);
                    }
                    else if (getValue(nameDic[i], shipCompanyIdName))
                    {
                       item.ShipCompanyId = DataConvert.ToInt(odr[i]);
                    }
                    else if (getEqualValue(nameDic[i], sysIdName))
                    {
                        item.SysId = DataConvert.ToInt(odr[i]);
                    }
                }
                // Rows without a province are dropped, which also drops header rows and blank
                // rows. A kept row gets SysId 9 when _sysId is 9 and 1 for any other value, such
                // as 3.
                if (!string.IsNullOrEmpty(item.Province))
                {
                    //淘宝订单中心自动添加默认为1
                    if (_sysId == 9)
                    {
                        item.SysId = 9;
                    }
                    else
                    {
                       item.SysId = 1;
                    }
                    list.Add(item);
                }
            }
            return list;
        }
        /// <summary>
        /// 从Cs中解析数据填入List中
        /// </summary>
        /// <param name="sr">文件流</param>
        /// <returns></returns>
        private List<Bill_shipSorting> getOrderFromCsv(StreamReader sr)
        {
            List<Bill_shipSorting> list = new List<Bill_shipSorting>();
            Dictionary<int, string> nameDic = new Dictionary<int, string>();
            //省
            string provinceName = "province";
            //市
            string cityName = "city";
            //区
            string areaName = "area";
            //公司
            string shipCompanyName = "shipCompany";
            //编号
            string districtidName = "districtid";
            //级别
            string levelName = "level";
            //代表值
            string shipCompanyIdName = "companyId";
            //所属系统
            string sysIdName = "systemId";
            while (sr.Peek() >= 0)
            {
                // Quotes and equals signs are removed before splitting on commas, so a cell
                // written as ="0101" arrives as 0101, and a comma inside quotes also splits the
                // field.
                string[] fields = sr.ReadLine().Replace("\"", "").Replace("=", "").Split(',');
                Bill_shipSorting item = new Bill_shipSorting();
                for (int i = 0; i < fields.Length; i++)
                {
                    // The first line names every column, empty names included, and is not read as
                    // data. A later line with more fields adds its extra cells as names for those
                    // new columns.
                    if (!nameDic.ContainsKey(i))
                    {
                        nameDic.Add(i, fields[i].Trim());
                    }
                    else
                    {
                        // Uses the same substring matching and field order as getOrderFromExcel.
                        if (getValue(nameDic[i], provinceName))
                        {
                            item.Province = DataConvert.ToString(fields[i]);
                        }
                        else if (getValue(nameDic[i], cityName))
                        {
                            item.City = DataConvert.ToString(fields[i]);
                        }
                        else if (getValue(nameDic[i], areaName))
                        {
                            item.Area = DataConvert.ToString(fields[i]);
                        }
                        else if (getValue(nameDic[i], shipCompanyName))
                        {
                            item.ShipCompany = DataConvert.ToString(fields[i]);
                        }
                        else if (getValue(nameDic[i], districtidName))
                        {
                            item.Districtid = DataConvert.ToInt(fields[i]);
                        }
                        else if (getValue(nameDic[i], levelName))
                        {
                            item.Level = DataConvert.ToInt(fields[i]);
                        }
                        else if (getValue(nameDic[i], shipCompanyIdName))
                        {
                            item.ShipCompanyId = DataConvert.ToInt(fields[i]);
                        }
                        else if (getEqualValue(nameDic[i], sysIdName))
                        {
                            item.SysId = DataConvert.ToInt(fields[i]);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(item.Province))
                {
                    //淘宝订单中心自动添加默认为1
                    if (_sysId == 9)
                    {
                        item.SysId = 9;
                    }
                    else
                    {
                       item.SysId = 1;
                    }
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// True when excelValue contains any comma-separated part of configValue. None of the
        /// configured names holds a comma, so each call is one case-sensitive substring test.
        /// </summary>
        private bool getValue(string excelValue, string configValue)
        {
            string[] arryConfigValue = configValue.Split(',');
            for (int i = 0; i < arryConfigValue.Length; i++)
            {
                if (excelValue.IndexOf(arryConfigValue[i]) >= 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Like getValue but matches the whole string: "systemId" and "**systemId*" match,
        /// "mysystemId" does not.
        /// </summary>
        private bool getEqualValue(string excelValue, string configValue)
        {
            string[] arryConfigValue = configValue.Split(',');
            for (int i = 0; i < arryConfigValue.Length; i++)
            {
                if (excelValue == arryConfigValue[i] || excelValue.Trim('*') == arryConfigValue[i])
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Container components are released only on an explicit Dispose; the finalizer path
            // goes straight to the base class.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.filenameText = new System.Windows.Forms.TextBox();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "请选择导入文件";
            // 
            // filenameText
            // 
            this.filenameText.Location = new System.Drawing.Point(107, 25);
            this.filenameText.Name = "filenameText";
            this.filenameText.Size = new System.Drawing.Size(285, 21);
            this.filenameText.TabIndex = 5;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(407, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(312, 76);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 16;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(407, 23);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 18;
            this.btnBrowse.Text = "浏览";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // ShipSortingImportView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 112);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.filenameText);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShipSortingImportView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导入数据";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
