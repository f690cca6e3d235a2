/*
 * Builds the rows for a goods pick-up sheet printed with a Grid++ report, and prints or previews
 * that report. ReportFetchRecord turns order product lines into a DataTable, repeats its rows once
 * for each configured copy, and hands the table's view to the report. Print and PrintView each
 * load a named .grf template from the application directory. Print also copies the template's
 * design paper size, orientation and margins onto the printer before printing, while PrintView
 * only sets the printer name and opens a viewer. A missing template is logged and nothing is
 * printed or shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.OrderSaleCount.IService;

using grproLib;
using System.IO;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.Service
{
    public class GetGoodsPrintBaseService : CommonBaseService, IGetGoodsPrintBaseService
    {
        public void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList)
        {
            // The table already holds every copy's rows, so the report gets all copies in one
            // record set.
            DataTable dt = GetGoodsPrintDt(billOrderProductList);
            GridReportUtil.FillRecordToReport(Report, dt.DefaultView);
        }

        private DataTable GetGoodsPrintDt(IList<Bill_orderProduct> billOrderProductList)
        {
            DataTable deliveryPrintDataDt = GetGoodsPrintDatatable();
            // An empty product list still yields the empty column layout, and the copy step then
            // has no rows to repeat.
            if (billOrderProductList.Count > 0)
            {
                AssDeliveryDataRow(deliveryPrintDataDt, billOrderProductList);
            }
            return GetGoodsPrintData(deliveryPrintDataDt);
        }

        private DataTable GetGoodsPrintDatatable()
        {
            // Columns are added without a type, so each cell holds text or DBNull; numbers such as
            // nums and amount are stored as their string form.
            DataTable deliveryPrintData = new DataTable();
            deliveryPrintData.Columns.Add("rowNumber");
            deliveryPrintData.Columns.Add("Photo");
            deliveryPrintData.Columns.Add("nums");
            deliveryPrintData.Columns.Add("price");
            deliveryPrintData.Columns.Add("itemName");
            deliveryPrintData.Columns.Add("adjustFee");
            deliveryPrintData.Columns.Add("amount");
            deliveryPrintData.Columns.Add("copy");
            deliveryPrintData.Columns.Add("memoBox");
            deliveryPrintData.Columns.Add("productSellProperty");
            deliveryPrintData.Columns.Add("itemSkuCode");
            return deliveryPrintData;
        }

        /// <summary>
        /// True when the text contains an http, https or ftp scheme anywhere, not only at the
        /// start, compared case-insensitively; null or empty gives false.
        /// </summary>
        private bool IsWebImage(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            if (url.ToLower().IndexOf("http://") >= 0
             || url.ToLower().IndexOf("ftp://") >= 0
             || url.ToLower().IndexOf("https://") >= 0)
            {
                return true;
            }
            return false;
        }
        
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt,IList<Bill_orderProduct> orderEntites)
        {
            // Row numbers start at 1 and follow the list order.
            int index = 0;
            DataRow dr;

            foreach (var orderEntity in orderEntites)
            {
                index++;
                dr = deliveryPrintDataDt.Rows.Add();
                dr["rowNumber"] = index;
                dr["productSellProperty"] = orderEntity.Productsellproperty;
                // The SKU outer code is preferred; the product outer code is used only when the
                // SKU code is null or empty.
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
                // With a sell property the name becomes name(property): product "Mug" with
                // property "Blue" prints as "Mug(Blue)".
                if (string.IsNullOrEmpty(orderEntity.Productsellproperty))
                {
                    dr["itemName"] = orderEntity.Productname;
                }
                else
                {
                    dr["itemName"] = orderEntity.Productname + "(" + orderEntity.Productsellproperty + ")";
                }
                
                dr["adjustFee"] = orderEntity.Adjustfee;
                dr["amount"] = orderEntity.Totalprice.ToDecimal();
                // A web URL is used as is. Otherwise Photo is read as '|'-separated relative
                // paths, and only the first is joined to the application directory and used if
                // that file exists, e.g. "img/a.jpg|img/b.jpg" gives the directory plus
                // "img/a.jpg". In any other case the Photo cell stays DBNull.
                if (IsWebImage(orderEntity.Photo))
                {
                    dr["Photo"] = orderEntity.Photo;
                }
                else if (!string.IsNullOrEmpty(orderEntity.Photo))
                {
                    var imageUrls = orderEntity.Photo.Split('|');
                    if (imageUrls.Length > 0 && !string.IsNullOrEmpty(imageUrls[0]))
                    {
                        var fileName = AppConfig.CurrentDomainDirectory + imageUrls[0];
                        if (File.Exists(fileName))
                        {
                            dr["Photo"] = fileName;
                        }
                    }
                }

                // Placeholders only; GetGoodsPrintData writes each copy's number and title.
                dr["copy"] = "";
                dr["memoBox"] = "";
            }
        }

        private DataTable GetGoodsPrintData(DataTable deliveryPrintData)
        {
            // PrintCopies comes from user config with a default of 1. Copy 1 is always made, and
            // copies 2, 3 and 4 are each added when the setting reaches that number. So 0 or a
            // negative value still prints one copy and anything above 4 prints four. For example,
            // 3 product lines with PrintCopies 2 give 6 rows: three tagged copy 1, then three
            // tagged copy 2.
            int printNums = DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // Working on copies leaves deliveryPrintData untouched, so each later copy starts from
            // the blank rows.
            DataTable dtAll = deliveryPrintData.Copy();
            foreach (DataRow dr in dtAll.Rows)
            {
                dr["copy"] = 1;
                // Each copy's memoBox takes its CopyTitleN setting, falling back to a built-in
                // title.
                dr["memoBox"] = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }

            if (printNums >= 2)
            {
                DataTable dtTwo = deliveryPrintData.Copy(); 
                foreach (DataRow dr in dtTwo.Rows)
                {
                    dr["copy"] = 2;
                    dr["memoBox"] = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // The tables have no primary key, so Merge appends the rows rather than matching
                // them.
                dtAll.Merge(dtTwo);
            }
            if (printNums >= 3)
            {
                DataTable dtThree = deliveryPrintData.Copy();
                foreach (DataRow dr in dtThree.Rows)
                {
                    dr["copy"] = 3;
                    dr["memoBox"] = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                dtAll.Merge(dtThree);
            }
            if (printNums >= 4)
            {
                DataTable dtFour = deliveryPrintData.Copy();
                foreach (DataRow dr in dtFour.Rows)
                {
                    dr["copy"] = 4;
                    dr["memoBox"] = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                dtAll.Merge(dtFour);
            }
            return dtAll;
        }
        
        public void Print(GridppReport Report, string printName, string tempName)
        {
            // The template path is the application directory plus Tool\ORDERCOMMON\Report\, then
            // tempName with a .grf extension.
            string path = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            
            if (File.Exists(path))
            {
                Report.LoadFromFile(path);
            }
            else
            {
                Log.WriteLog("提货单模版不存在");
                return;
            }
            
            // printName picks the printer. Each paper setting is taken from the template's design
            // value through its string form and converted back to the printer's numeric type.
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

        /// <summary>
        /// Uses the same template lookup and missing-template exit as Print, but the template's
        /// paper settings are not copied to the printer before the viewer opens.
        /// </summary>
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            string path = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            if (File.Exists(path))
            {
                Report.LoadFromFile(path);
            }
            else
            {
                Log.WriteLog("提货单模版不存在");
                return;
            }

            Report.Printer.PrinterName = printName;
            ReportPrintViewer viewer = new ReportPrintViewer();
            // The viewer's printName is the fixed text deliverPrint; the printName argument is
            // applied only to Report.Printer above.
            viewer.printName = "deliverPrint";
            viewer.AttachReport(Report);
            viewer.ShowDialog();
        }
    }
}
