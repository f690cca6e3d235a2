/*
 * Builds and prints the goods pick sheet with a Grid++Report report. ReportFetchRecord turns a
 * product list into a DataTable of product, quantity, price, amount and picture rows, repeats it
 * once per configured copy, and pushes it into the report. Print and PrintView each load a .grf
 * template by name from the application directory. Print copies the template's design paper
 * settings to the printer and prints, while PrintView attaches the report to a modal preview
 * window. When the template file is absent, both log a message and return without printing or
 * previewing.
 */
using System.Collections.Generic;
using System.Data;
using System;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.CCJOrderPrint.IService;
using grproLib;
using jalrero.CCJOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.Service;
using System.IO;
using System.Windows.Forms;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.View;

namespace jalrero.CCJOrderPrint.Service
{
    public class GetGoodsPrintBaseService : CommonBaseService, IGetGoodsPrintBaseService
    {
        /// <summary>
        /// 提货单报表打印数据提取回调函数
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList)
        {
           
            // The table already holds every copy requested by the PrintCopies setting, so the
            // report receives all copies' rows in one pass.
            DataTable getGoodsPrintDataDt = GetGoodsPrintDt(billOrderProductList);
           
            //填充数据至报表中
            GridReportUtil.FillRecordToReport(Report, getGoodsPrintDataDt.DefaultView);
        }

        /// <summary>
        /// 组装提货单打印数据表格
        /// </summary>
        /// <param name="billOrderProductList">商品列表</param>
        /// <returns></returns>
        private DataTable GetGoodsPrintDt(IList<Bill_orderProduct> billOrderProductList)
        {

            // Every column is added by name only, so each value stored in the table is kept as a
            // string, including the row number and quantities.
            DataTable DeliveryPrintDataDt = GetGoodsPrintDatatable();
            // An empty list still yields a table with the full column set, which then goes through
            // the copy step with no rows.
            if (billOrderProductList.Count > 0)
            {
                AssDeliveryDataRow(DeliveryPrintDataDt, billOrderProductList);
            }
            return GetGoodsPrintData(DeliveryPrintDataDt);
        }

        /// <summary>
        /// 提货单打印数据表格框架
        /// </summary>
        /// <returns></returns>
        private DataTable GetGoodsPrintDatatable()
        {
            // These names are the keys that AssDeliveryDataRow and GetGoodsPrintData write to.
            // Indexing a row by a name not listed here throws an ArgumentException.
            DataTable deliveryPrintDt = new DataTable()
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
            return deliveryPrintDt;
        }

        /// <summary>
        /// 判断商品图是一个web地址
        /// </summary>
        /// <param name="url">商品效果图路径</param>
        /// <returns></returns>
        private bool IsWebImage(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                if (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 ||
                    url.ToLower().IndexOf("https://") >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 组装提货单打印数据表格
        /// </summary>
        /// <param name="deliveryPrintDataDt">整理后的打印数据表格</param>
        /// <param name="orderEntites"></param>
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_orderProduct> orderEntites)
        {
            // Row numbers start at 1 and follow the list order.
            int i = 0;
            foreach (Bill_orderProduct order in orderEntites)
            {
                DataRow dr;
                i++;
                dr = deliveryPrintDataDt.Rows.Add();
                dr["rowNumber"] = i;
                dr["productSellProperty"] = order.Productsellproperty;
                // The item's outer code is preferred; the SKU outer code is used only when the
                // outer code is null or empty.
                if (!string.IsNullOrEmpty(order.Outercode))
                {
                    dr["itemSkuCode"] = order.Outercode;
                }
                else
                {
                    dr["itemSkuCode"] = order.Skuoutercode;
                }

                dr["nums"] = order.Nums;
                dr["price"] = order.Price;
                // A product named "Tee" with sell property "Red" is shown as "Tee(Red)"; without a
                // sell property only the name is shown.
                if (string.IsNullOrEmpty(order.Productsellproperty))
                {
                    dr["itemName"] = order.Productname;
                }
                else
                {
                    dr["itemName"] = order.Productname + "(" + order.Productsellproperty + ")";
                }
                dr["adjustFee"] = order.Adjustfee;
                dr["amount"] = DataConvert.ToDecimal(order.Totalprice);

                if (IsWebImage(order.Photo))
                {
                    string itemPic = order.Photo;
                    if (itemPic.Contains("https"))
                    {
                        itemPic = itemPic.Replace("https", "http");
                    }
                    dr["Photo"] = itemPic;
                }
                else
                {
                    // Otherwise the photo field is read as a '|'-separated list and only its first
                    // entry is used, resolved against the application directory. The Photo cell is
                    // left unset when that entry is empty or the file does not exist.
                    string[] aryPhoto = (order.Photo ?? string.Empty).Split('|');
                    if (aryPhoto.Length > 0)
                    {
                        if (!string.IsNullOrEmpty(aryPhoto[0]))
                        {
                            string photoPath = AppConfig.CurrentDomainDirectory + aryPhoto[0];
                            if (File.Exists(photoPath))
                            {
                                dr["Photo"] = photoPath;
                            }
                        }
                    }
                }
                // copy and memoBox are filled per copy in GetGoodsPrintData.
                dr["copy"] = "";
                dr["memoBox"] = "";
                dr["shortTitle"] = order.Shorttitle;
            }
        }

        /// <summary>
        /// 获取提货单打印数据表格
        /// </summary>
        /// <param name="deliveryPrintData"></param>
        /// <returns></returns>
        private DataTable GetGoodsPrintData(DataTable deliveryPrintData)
        {
            //订单有多联
            int copys = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // Copy 1 is always produced, even when PrintCopies is 0 or negative. Each copy is a
            // full copy of the base table with its own copy number and a title read from
            // CopyTitle1 to CopyTitle4.
            DataTable dtNew = deliveryPrintData.Copy();
            foreach (DataRow dr in dtNew.Rows)
            {
                dr["copy"] = 1;
                dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }
            // Copies 2 to 4 are appended in order once the setting reaches each count, so values
            // above 4 still give four copies. With 3 copies and 5 products the result has 15 rows:
            // the five products as copy 1, then the same five as copy 2, then as copy 3. Merge
            // appends the rows because these tables have no primary key.
            if (copys >= 2)
            {
                DataTable dtNew2 = deliveryPrintData.Copy();
                foreach (DataRow dr in dtNew2.Rows)
                {
                    dr["copy"] = 2;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                dtNew.Merge(dtNew2);
            }
            if (copys >= 3)
            {
                DataTable dtNew3 = deliveryPrintData.Copy();
                foreach (DataRow dr in dtNew3.Rows)
                {
                    dr["copy"] = 3;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                dtNew.Merge(dtNew3);
            }
            if (copys >= 4)
            {
                DataTable dtNew4 = deliveryPrintData.Copy();
                foreach (DataRow dr in dtNew4.Rows)
                {
                    dr["copy"] = 4;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                dtNew.Merge(dtNew4);
            }
            return dtNew;
        }



        /// <summary>
        /// 打印指定报表
        /// </summary>
        /// <param name="printName">打印机名称</param>
        /// <param name="tempName">模版编号</param>
        public void Print(GridppReport Report, string printName, string tempName)
        {
            // Templates are looked up as Tool\ORDERCOMMON\Report\<tempName>.grf under the
            // application directory.
            string filePath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(filePath))
            {
                Report.LoadFromFile(filePath);
            }
            else
            {
                Log.WriteLog("提货单模版不存在");
                return;
            }
            // The printer takes the paper size, name, orientation, dimensions and margins the
            // template was designed with. The numeric values pass through ToString and DataConvert
            // before assignment.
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
        /// 预览指定报表
        /// </summary>
        /// <param name="printName">打印机名称</param>
        /// <param name="tempName">模版编号</param>
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            string filePath = AppConfig.CurrentDomainDirectory +
                              "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(filePath))
            {
                Report.LoadFromFile(filePath);
            }
            else
            {
                Log.WriteLog("提货单模版不存在");
                return;
            }
            // Only the printer name is set here; the paper settings that Print copies are not
            // applied before the preview.
            Report.Printer.PrinterName = printName;
            ReportPrintViewer view = new ReportPrintViewer();
            // The viewer receives the deliverPrint template type name rather than the printName
            // argument.
            view.printName = LogisticsTemplateType.deliverPrint.ToString();
            view.AttachReport(Report);
            // ShowDialog blocks until the preview window closes.
            view.ShowDialog();
        }


    }
}
