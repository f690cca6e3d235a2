/*
 * Builds and prints pick lists with a Grid++ report. ReportFetchRecord turns order products into a
 * DataTable with one row per product. GetGoodsPrintData then repeats those rows once for each
 * configured copy, up to four, and marks each set with its copy number and title before the rows
 * go to the report. Print and PrintView load a .grf template by name from the application
 * directory; when that file is missing they write a log entry and return without printing. Print
 * copies the template's design paper settings onto the printer and prints, while PrintView opens a
 * modal preview window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.KSOrderPrint.Service
{
    /// <summary>
    /// 打印提货单GridReport服务类
    /// </summary>
    public class GetGoodsPrintBaseService : CommonBaseService, IGetGoodsPrintBaseService
    {
        /// <summary>
        /// 往Report邦定数据
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="billOrderProductList"></param>
        public void ReportFetchRecord(grproLib.GridppReport Report, IList<Bill_orderProduct> billOrderProductList)
        {
            // The table already holds every copy when it is handed to the report through its
            // DefaultView.
            DataTable dataTable = GetGoodsPrintDt(billOrderProductList);
            GridReportUtil.FillRecordToReport(Report, dataTable.DefaultView);
        }
        /// <summary>
        /// 获取可以用于打印提货单的Table
        /// </summary>
        /// <param name="billOrderProductList">订单商品</param>
        /// <returns></returns>
        private DataTable GetGoodsPrintDt(IList<Bill_orderProduct> billOrderProductList)
        {
            DataTable printDataTable = GetGoodsPrintDatatable();
            // With no products the table stays empty, and copying empty rows for each copy still
            // gives an empty table.
            if (billOrderProductList.Count > 0)
            {
                AssDeliveryDataRow(printDataTable, billOrderProductList);
            }
            return GetGoodsPrintData(printDataTable);
        }
        /// <summary>
        /// 打印数据表行模型
        /// </summary>
        /// <returns></returns>
        private DataTable GetGoodsPrintDatatable()
        {
            // These names are the fields the template binds to. Adding a column by name only gives
            // it the string type, so numbers and decimals set later are stored as text.
            DataTable deliveryPrintDatatable = new DataTable
            {
                Columns =
				{
				    "rowNumber",
					"Photo",
					"nums",
					"price",
					"itemName",
					"adjustFee",
					"amount",
                    "copy",
                    "memoBox",//备注框
                    "productSellProperty",//规格
                    "itemSkuCode",//商家编码
                    "shortTitle"
				}
            };
            return deliveryPrintDatatable;
        }

        /// <summary>
        /// 判断是否为网络图片
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private bool IsWebImage(string url)
        {
            // A null or empty url counts as not a web image.
            if (!string.IsNullOrEmpty(url))
            {
                if (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 给表格赋值
        /// </summary>
        /// <param name="deliveryPrintDataDt">表格</param>
        /// <param name="orderEntites">订单商品</param>
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_orderProduct> orderEntites)
        {
            // Starts at 0 and is raised before each row, so the first product prints as row 1.
            int rowNumber = 0;
            foreach (Bill_orderProduct product in orderEntites)
            {
                rowNumber += 1;
                DataRow deliveryPrintRow = deliveryPrintDataDt.Rows.Add();
                deliveryPrintRow["rowNumber"] = rowNumber;
                deliveryPrintRow["productSellProperty"] = product.Productsellproperty;
                // The outer code is preferred; the SKU outer code is used only when the outer code
                // is null or empty.
                if (!string.IsNullOrEmpty(product.Outercode))
                {
                    deliveryPrintRow["itemSkuCode"] = product.Outercode;
                }
                else
                {
                    deliveryPrintRow["itemSkuCode"] = product.Skuoutercode;
                }
                deliveryPrintRow["nums"] = product.Nums;
                deliveryPrintRow["price"] = product.Price;
                // With a sell property the name becomes name(property), for example "Shirt" and
                // "Red;L" give "Shirt(Red;L)".
                if (string.IsNullOrEmpty(product.Productsellproperty))
                {
                    deliveryPrintRow["itemName"] = product.Productname;
                }
                else
                {

                    deliveryPrintRow["itemName"] = product.Productname + "(" + product.Productsellproperty + ")";
                }
                deliveryPrintRow["adjustFee"] = product.Adjustfee;
                deliveryPrintRow["amount"] = DataConvert.ToDecimal(product.Totalprice);
                if (IsWebImage(product.Photo))
                {
                    string img = product.Photo;
                    if (img.Contains("https"))
                    {
                        img = img.Replace("https", "http");
                    }
                    deliveryPrintRow["Photo"] = img;
                }
                else
                {
                    // A local Photo may hold several paths separated by '|'. Only the first is
                    // used, relative to the application directory, and only if that file exists;
                    // otherwise the Photo cell stays empty. A null Photo becomes "" and so gives
                    // no image.
                    string[] arr = (product.Photo ?? string.Empty).Split('|');
                    if (arr.Length != 0 && !string.IsNullOrEmpty(arr[0]))
                    {
                        string path = AppConfig.CurrentDomainDirectory + arr[0];
                        if (File.Exists(path))
                        {
                            deliveryPrintRow["Photo"] = path;
                        }
                    }

                }
                // Placeholders only; GetGoodsPrintData fills copy and memoBox for each copy.
                deliveryPrintRow["copy"] = "";
                deliveryPrintRow["memoBox"] = "";
                deliveryPrintRow["shortTitle"] = product.Shorttitle;
            }
        }

        /// <summary>
        /// 获取所有的打印联数据
        /// </summary>
        /// <param name="deliveryPrintData"></param>
        /// <returns></returns>
        private DataTable GetGoodsPrintData(DataTable deliveryPrintData)
        {
            // The copy count comes from user config with "1" as default. Set one is always
            // produced, counts of 2 to 4 add sets, and anything above 4 still gives four. For
            // example, 3 copies of 5 products give 15 rows: five each with copy 1, 2 and 3.
            int copies = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // The first set is a copy, so the source table stays untouched for copies 2 to 4.
            DataTable fifnalTable = deliveryPrintData.Copy();
            foreach (DataRow dr in fifnalTable.Rows)
            {
                dr["copy"] = 1;
                // Each set's memo box shows its own title from user config, with a circled-number
                // default.
                dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }
            if (copies >= 2)
            {
                DataTable Table2 = deliveryPrintData.Copy();
                foreach (DataRow dr in Table2.Rows)
                {
                    dr["copy"] = 2;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // The table has no primary key, so Merge appends the second set's rows after the
                // first instead of matching them.
                fifnalTable.Merge(Table2);
            }
            if (copies >= 3)
            {
                DataTable Table3 = deliveryPrintData.Copy();
                foreach (DataRow dr in Table3.Rows)
                {
                    dr["copy"] = 3;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                fifnalTable.Merge(Table3);
            }
            if (copies >= 4)
            {
                DataTable Table4 = deliveryPrintData.Copy();
                foreach (DataRow dr in Table4.Rows)
                {
                    dr["copy"] = 4;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                fifnalTable.Merge(Table4);
            }
            return fifnalTable;
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="Report"></param>
        public void Print(grproLib.GridppReport Report, string printName, string tempName)
        {
            // Template path is the application directory plus Tool\ORDERCOMMON\Report\ plus
            // tempName plus ".grf".
            string reportFile = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            if (File.Exists(reportFile))
            {
                Report.LoadFromFile(reportFile);
            }
            else
            {
                // With no template the report is neither loaded nor printed, and the caller is not
                // told.
                Log.WriteLog("提货单模版不存在");
                return;
            }
            Report.Printer.PrinterName = printName;
            // Paper size, name, orientation, length, width and margins are copied from the
            // template's design values, converted through strings, so the printout matches the
            // template's layout.
            Report.Printer.PaperSize = DataConvert.ToShort(Report.DesignPaperSize.ToString());
            Report.Printer.PaperName = Report.DesignPaperName;
            Report.Printer.PaperOrientation = Report.DesignPaperOrientation;
            Report.Printer.PaperLength = DataConvert.ToDouble(Report.DesignPaperLength.ToString());
            Report.Printer.PaperWidth = DataConvert.ToDouble(Report.DesignPaperWidth.ToString());
            Report.Printer.RightMargin = DataConvert.ToDouble(Report.DesignRightMargin.ToString());
            Report.Printer.TopMargin = DataConvert.ToDouble(Report.DesignTopMargin.ToString());
            Report.Printer.LeftMargin = DataConvert.ToDouble(Report.DesignLeftMargin.ToString());
            Report.Printer.BottomMargin = DataConvert.ToDouble(Report.DesignBottomMargin.ToString());

            // Prints straight to the named printer, passing false so no print dialog is shown.
            Report.Print(false);
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="Report"></param>
        public void PrintView(grproLib.GridppReport Report, string printName, string tempName)
        {
            string reportFile = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            if (File.Exists(reportFile))
            {
                Report.LoadFromFile(reportFile);
            }
            else
            {
                Log.WriteLog("提货单模版不存在");
                return;
            }
            Report.Printer.PrinterName = printName;
            // The viewer gets the fixed name "deliverPrint", while the printer chosen by the
            // caller is set on the report itself. ShowDialog blocks until the preview is closed.
            ReportPrintViewer view = new ReportPrintViewer { printName = "deliverPrint" };
            view.AttachReport(Report);
            view.ShowDialog();
        }

    }
}
