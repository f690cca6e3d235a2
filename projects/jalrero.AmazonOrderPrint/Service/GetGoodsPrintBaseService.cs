/*
 * Builds the data rows for a product list report and prints or previews it through a GridppReport.
 * When the report asks for records, ReportFetchRecord turns the order products into a DataTable
 * with one row per product. It then repeats that block once per configured copy, from one to four,
 * tags each block with its copy number and copy title, and feeds the result to the report. Print
 * and PrintView first load the named .grf template and stop with a log entry if it is missing.
 * Print then copies the template's paper and margin settings to the printer and prints, while
 * PrintView opens a modal preview.
 */
using System;
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IService;
using System.Data;
using jalrero.AmazonOrderPrint.DbEntity;
using grproLib;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;
using Renrafen.CommonUtil;
using jalrero.AmazonOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using jalrero.AmazonOrderPrint.View;

namespace jalrero.AmazonOrderPrint.Service
{
    public class GetGoodsPrintBaseService : CommonBaseService, IGetGoodsPrintBaseService
    {
        #region 提货单打印



        /// <summary>
        ///报表最终显示的值
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList)
        {
            // This runs from the owning service's FetchRecord handler, with the product list that
            // service stored just before printing or previewing.
            DataTable printDt = GetGoodsPrintDt(billOrderProductList);
            GridReportUtil.FillRecordToReport(Report, printDt.DefaultView);
        }

        private DataTable GetGoodsPrintDt(IList<Bill_orderProduct> billOrderProductList)
        {
            DataTable outDataTable = GetGoodsPrintDatatable();
            // An empty list skips row building, giving a table with all columns and no rows, which
            // GetGoodsPrintData returns with no rows.
            if (billOrderProductList.Count > 0)
            {
                AssDeliveryDataRow(outDataTable, billOrderProductList);// 为DataTable赋值
            }
            return GetGoodsPrintData(outDataTable);
        }

        private DataTable GetGoodsPrintDatatable()
        {
            // Columns added by name alone are string columns, so nums, price and amount are held
            // as text.
            return new DataTable
            {
                Columns =
                    {
                         "rowNumber", "Photo", "nums","price", "itemName", "adjustFee",   "amount", 
                        "copy","memoBox","productSellProperty","itemSkuCode","shortTitle"
                     }
            };
        }

        private bool IsWebImage(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                if (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        // 提货单数据表赋值
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_orderProduct> orderEntites)
        {
            // rowNumber starts at 1 and follows list order.
            int rowNum = 0;
            foreach (Bill_orderProduct orderEntity in orderEntites)
            {
                rowNum = rowNum + 1;
                var dr = deliveryPrintDataDt.Rows.Add();

                dr["rowNumber"] = rowNum;

                dr["productSellProperty"] = orderEntity.Productsellproperty;
                // The SKU code falls back to the product's outer code when the SKU-level code is
                // null or empty.
                if (string.IsNullOrEmpty(orderEntity.Skuoutercode))
                {
                    dr["itemSkuCode"] = orderEntity.Outercode;
                }
                else
                {
                    dr["itemSkuCode"] = orderEntity.Skuoutercode;
                }

                dr["nums"] = orderEntity.Nums;
                dr["price"] = orderEntity.Price;
                if (string.IsNullOrEmpty(orderEntity.Productsellproperty))
                {
                    dr["itemName"] = orderEntity.Productname;
                }
                else
                {
                    // For example, name "Cup" with property "Blue" becomes "Cup(Blue)".
                    dr["itemName"] = orderEntity.Productname + "(" + orderEntity.Productsellproperty + ")";
                }
                dr["adjustFee"] = orderEntity.Adjustfee;
                dr["amount"] = DataConvert.ToDecimal(orderEntity.Totalprice);
                // Web URLs go to the report unchanged; other non-empty values are treated as local
                // paths.
                if (IsWebImage(orderEntity.Photo))
                {
                    dr["Photo"] = orderEntity.Photo;
                }
                else if (!string.IsNullOrEmpty(orderEntity.Photo))
                {
                    // Only the first '|'-separated entry is used, and it is resolved against the
                    // application directory. For example, "img/a.jpg|img/b.jpg" becomes
                    // CurrentDomainDirectory + "img/a.jpg". If that file does not exist, Photo
                    // stays DBNull and the row has no image.
                    string[] previewImage = orderEntity.Photo.Split('|');
                    if (previewImage.Length > 0 && !string.IsNullOrEmpty(previewImage[0]))
                    {
                        var imgPath= AppConfig.CurrentDomainDirectory + previewImage[0];
                        if (File.Exists(imgPath))
                        {
                            dr["Photo"] = imgPath;
                        }
                    }
                    
                }
                // copy and memoBox are blanks that GetGoodsPrintData fills per copy.
                dr["copy"] = "";
                dr["memoBox"] = "";
                dr["shortTitle"] = orderEntity.Shorttitle;
            }
        }
        /// <summary>
        /// For example, 2 products with PrintCopies 3 give 6 rows: both products tagged copy "1",
        /// then both tagged "2", then both tagged "3", each block carrying its own copy title. A
        /// value below 2 yields only the first block, and a value above 4 still stops at four.
        /// </summary>
        private DataTable GetGoodsPrintData(DataTable deliveryPrintData)
        {
            int printCopies = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // The first block is a copy, so deliveryPrintData keeps its blank copy fields and can
            // be copied again for later blocks.
            DataTable resultDt = deliveryPrintData.Copy();

            foreach (DataRow row in resultDt.Rows)
            {
                row["copy"] = 1.ToString();              
                row["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }

            if (printCopies >= 2)
            {
                DataTable deliveryPrintData2 = deliveryPrintData.Copy();
                foreach (DataRow row in deliveryPrintData2.Rows)
                {
                    row["copy"] = 2.ToString();                    
                    row["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // The tables have no primary key, so Merge appends these rows after the earlier
                // blocks.
                resultDt.Merge(deliveryPrintData2);
            }
            if (printCopies >= 3)
            {
                DataTable deliveryPrintData3 = deliveryPrintData.Copy();
                foreach (DataRow row in deliveryPrintData3.Rows)
                {
                    row["copy"] = 3.ToString();                    
                    row["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                resultDt.Merge(deliveryPrintData3);
            }
            if (printCopies >= 4)
            {
                DataTable deliveryPrintData4 = deliveryPrintData.Copy();
                foreach (DataRow row in deliveryPrintData4.Rows)
                {
                    row["copy"] = 4.ToString();                    
                    row["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                resultDt.Merge(deliveryPrintData4);
            }
            return resultDt;
        }

        #region 打印处理
        /// <summary>
        /// 提货单直接打印
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="printName"></param>
        /// <param name="tempName"></param>
        public void Print(GridppReport Report, string printName, string tempName)
        {
            // The template name maps to a .grf file under Tool\ORDERCOMMON\Report in the
            // application directory.
            string fullReportFileName = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            if (File.Exists(fullReportFileName))
            {
                Report.LoadFromFile(fullReportFileName);
            }
            else
            {
                // A missing template is only logged; the caller gets no error and nothing prints.
                Log.WriteLog("提货单模版不存在");
                return;
            }
            Report.Printer.PrinterName = printName;

            //模板中定义的纸张，供打印使用
            Report.Printer.PaperSize = (short)DataConvert.ToShort(Report.DesignPaperSize.ToString());
            // Paper and margins are set from the template's design values, so printing follows the
            // layout stored in the .grf file.
            Report.Printer.PaperName = Report.DesignPaperName;
            Report.Printer.PaperOrientation = Report.DesignPaperOrientation;
            Report.Printer.PaperLength = DataConvert.ToDouble(Report.DesignPaperLength.ToString()); //设置打印的纸张长度
            Report.Printer.PaperWidth = DataConvert.ToDouble(Report.DesignPaperWidth.ToString()); //设置打印的纸张宽度
            Report.Printer.RightMargin = DataConvert.ToDouble(Report.DesignRightMargin.ToString()); //设置打印的右边距离
            Report.Printer.TopMargin = DataConvert.ToDouble(Report.DesignTopMargin.ToString()); //设置打印的上边距离
            Report.Printer.LeftMargin = DataConvert.ToDouble(Report.DesignLeftMargin.ToString()); //设置打印的左边距离
            Report.Printer.BottomMargin = DataConvert.ToDouble(Report.DesignBottomMargin.ToString()); //设置打印的下边距离
            Report.Print(false);
        }

        /// <summary>
        /// 提货单打印预览
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="printName"></param>
        /// <param name="tempName"></param>
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            string fullReportFileName = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            if (File.Exists(fullReportFileName))
            {
                Report.LoadFromFile(fullReportFileName);
            }
            else
            {
                Log.WriteLog("提货单模版不存在");
                return;
            }
            Report.Printer.PrinterName = printName;//指定打印机
            // ShowDialog is modal, so this call returns only after the user closes the preview.
            ReportPrintViewer viewer = new ReportPrintViewer();
            viewer.printName = "deliverPrint";
            viewer.AttachReport(Report);
            viewer.ShowDialog();
        }
        #endregion
        #endregion
    }
}
