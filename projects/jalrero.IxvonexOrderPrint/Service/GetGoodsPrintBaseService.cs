/*
 * Builds the data for a goods pick list and prints or previews it with a Grid++ report template.
 * When the report asks for records, ReportFetchRecord turns the product list into a string-column
 * DataTable with one row per product. It then repeats those rows once per configured print copy,
 * adding a copy number and copy title, and fills the report from the result. Print and PrintView
 * first load the caller's .grf template from the application directory and stop with a log entry
 * if it is missing. Print then copies the template's paper layout onto the printer, while
 * PrintView opens a modal viewer.
 */
using System.Collections.Generic;
using System.Data;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IService;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.IO;
using grproLib;
using jalrero.IxvonexOrderPrint.View;

using System.Windows.Forms;

namespace jalrero.IxvonexOrderPrint.Service
{
    public class GetGoodsPrintBaseService : CommonBaseService, IGetGoodsPrintBaseService
    {
        /// <summary>
        /// Runs from the report's record-fetch event. The log lines bracket the two steps, so a
        /// failure can be placed between building the table and filling the report.
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList)
        {
            Log.WriteLog("获取数据源");
            DataTable dt = GetGoodsPrintDt(billOrderProductList);
            Log.WriteLog("填充数据源");
            GridReportUtil.FillRecordToReport(Report, dt.DefaultView);
            Log.WriteLog("数据源填充成功");
        }

        /// <summary>
        /// An empty product list still goes through the copy step, which then yields a table with
        /// the columns but no rows.
        /// </summary>
        private DataTable GetGoodsPrintDt(IList<Bill_orderProduct> billOrderProductList)
        {
            DataTable deliveryPrintData = GetGoodsPrintDatatable();
            if (billOrderProductList.Count>0)
            {
                AssDeliveryDataRow(deliveryPrintData, billOrderProductList);
            }
            return GetGoodsPrintData(deliveryPrintData);

        }

        /// <summary>
        /// Every column is added by name only, so each is a string column and the numbers written
        /// later are stored as text.
        /// </summary>
        private DataTable GetGoodsPrintDatatable()
        {
            return new DataTable()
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
                                   "memoBox",
                                   "productSellProperty",
                                   "itemSkuCode",
                                   "shortTitle"
                               }
                       };
        }

        #region 判断是否是网络路径的图片
        //判断图片路径是否是网络图片
        private bool IsWebImage(string url)
        {
            if(!string.IsNullOrEmpty(url))
            {
                if(url.ToLower().IndexOf("http://") >=0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region  订单商品数据列表

        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_orderProduct> orderEntites)
        {
            int rowNumber = 0;
            foreach (Bill_orderProduct productEntity in orderEntites)
            {
                rowNumber++;
                DataRow printDataRow = deliveryPrintDataDt.Rows.Add();
                printDataRow["rowNumber"] = rowNumber;
                printDataRow["productSellProperty"] = productEntity.Productsellproperty;
                // The SKU outer code wins; the product outer code is used only when the SKU code
                // is null or empty.
                if (string.IsNullOrEmpty(productEntity.Skuoutercode))
                {
                    printDataRow["itemSkuCode"] = productEntity.Outercode;
                }
                else
                {
                    printDataRow["itemSkuCode"] = productEntity.Skuoutercode;
                }
                printDataRow["nums"] = productEntity.Nums;
                printDataRow["price"] = productEntity.Price;
                printDataRow["itemName"] = productEntity.Productname;
                 printDataRow["adjustFee"] = productEntity.Adjustfee;
                 printDataRow["amount"] = DataConvert.ToDecimal(productEntity.Totalprice);
                    if(IsWebImage(productEntity.Photo))
                    {
                        if (productEntity.Photo.IndexOf("https") == 0)
                        {
                            printDataRow["Photo"] = productEntity.Photo.Replace("https","http");
                        }
                        else
                        {
                            printDataRow["Photo"] = productEntity.Photo;
                        }

                    }
                    else if (!string.IsNullOrEmpty(productEntity.Photo))
                    {
                        // A local value may hold several paths separated by '|'. Only the first is
                        // used, joined to the application directory, and the cell stays empty when
                        // that file does not exist.
                        string[] photoArray = productEntity.Photo.Split('|');
                        if (photoArray.Length != 0 && !string.IsNullOrEmpty(photoArray[0]))
                        {
                            string path = AppConfig.CurrentDomainDirectory + photoArray[0];
                            if (System.IO.File.Exists(path))
                            {
                                printDataRow["Photo"] = path;
                            }
                        }
                    }
                // Blank placeholders that GetGoodsPrintData overwrites for each copy.
                printDataRow["copy"] = "";
                printDataRow["memoBox"] = "";
                printDataRow["shortTitle"] = productEntity.Shorttitle;
                

                
            }
        }

        #endregion

        #region 发货单数据

        private DataTable GetGoodsPrintData(DataTable deliveryPrintData)
        {
            // Copy count from the user config, defaulting to "1" when unset.
            int count = DataConvert.ToInt(
                ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));

            // The first copy is always produced, so a count of 0, 1 or anything that converts
            // below 2 still yields one set.
            DataTable printDataTable = deliveryPrintData.Copy();
            foreach (DataRow dr in printDataTable.Rows)
            {
                dr["copy"] = 1;
                dr["memoBox"] =
                    ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1",
                                                        "第①联");
            }

            // Each further copy is a fresh copy of the untagged rows, tagged and appended with
            // Merge; with no primary key, rows are added rather than matched. For example, 5
            // products and a count of 3 give 15 rows: copies 1, 2 and 3 in turn. Counts above 4
            // stop at four copies.
            if (count >= 2)
            {
                DataTable printDataTable2 = deliveryPrintData.Copy();
                foreach (DataRow dr in printDataTable2.Rows)
                {
                    dr["copy"] = 2;
                    dr["memoBox"] =
                        ConfigData.GetUserConfig("AppConfig", "Logistics",
                                                            "CopyTitle2", "第②联");
                }
                printDataTable.Merge(printDataTable2);
            }
            if (count >= 3)
            {
                DataTable printDataTable3 = deliveryPrintData.Copy();
                foreach (DataRow dr in printDataTable3.Rows)
                {
                    dr["copy"] = 3;
                    dr["memoBox"] =
                        ConfigData.GetUserConfig("AppConfig", "Logistics",
                                                            "CopyTitle3", "第③联");
                }
                printDataTable.Merge(printDataTable3);
            }
            if (count >= 4)
            {
                DataTable printDataTable4 = deliveryPrintData.Copy();
                foreach (DataRow dr in printDataTable4.Rows)
                {
                    dr["copy"] = 4;
                    dr["memoBox"] =
                        ConfigData.GetUserConfig("AppConfig", "Logistics",
                                                            "CopyTitle4", "第④联");
                }
                printDataTable.Merge(printDataTable4);
            }

            return printDataTable;
        }

        #endregion
        #region 发货单数据
        /// <summary>
        /// 打印方法
        /// </summary>
        /// <param name="Report"></param>
        public void Print(GridppReport Report, string printName, string tempName)
        {
            // The template is looked up by name under Tool\ORDERCOMMON\Report in the application
            // directory; tempName is given without the extension.
            string ReportFile = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            // A missing template only logs and returns, so the caller gets no error and nothing is
            // printed.
            if (File.Exists(ReportFile))
            {
                Report.LoadFromFile(ReportFile);
            }
            else
            {
                Log.WriteLog("提货单模版不存在");
                return;
            }
            // The printer receives the template's designed paper size, name, orientation,
            // dimensions and margins, each read back through ToString and converted. Output
            // therefore follows the template's layout rather than the printer's defaults.
            Report.Printer.PrinterName = printName;
            Report.Printer.PaperSize = DataConvert.ToShort(Report.DesignPaperSize.ToString());
            Report.Printer.PaperName = Report.DesignPaperName;
            Report.Printer.PaperOrientation = Report.DesignPaperOrientation;
            Report.Printer.PaperLength = DataConvert.ToDouble(Report.DesignPaperLength.ToString());
            Report.Printer.PaperWidth = DataConvert.ToDouble(Report.DesignPaperWidth.ToString());
            Report.Printer.RightMargin = DataConvert.ToDouble(Report.DesignRightMargin.ToString());
            Report.Printer.TopMargin = DataConvert.ToDouble(Report.DesignTopMargin.ToString());
            Report.Printer.LeftMargin = DataConvert.ToDouble(Report.DesignLeftMargin.ToString());
            Report.Printer.BottomMargin = DataConvert.ToDouble(Report.DesignBottomMargin.ToString());
            Report.Print(false);
        }

        #endregion

        #region 发货单实际打印预览数据
        /// <summary>
        /// 打印预览方法
        /// </summary>
        /// <param name="Report"></param>
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            Log.WriteLog("Services:打印预览之前");
            string ReportFile = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            if (File.Exists(ReportFile))
            {
                Report.LoadFromFile(ReportFile);
            }
            else
            {
                Log.WriteLog("提货单模版不存在");
                return;
            }
            // Only the printer name is set here; unlike Print, the template's paper settings are
            // not copied onto the printer before the preview.
            Report.Printer.PrinterName = printName;
            ReportPrintViewer Viewer = new ReportPrintViewer();
            Log.WriteLog("Services:view实例化");
            // The viewer gets a fixed name, not the printName argument.
            Viewer.printName = "deliverPrint";
            Viewer.AttachReport(Report);
            Log.WriteLog("Services:view显示");
            // Modal: the call returns only after the user closes the preview, which the final log
            // line marks.
            Viewer.ShowDialog();
            Log.WriteLog("Services:打印预览后");
        }
        #endregion


    }
}
