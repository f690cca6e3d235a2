/*
 * Builds the data for a goods pick-up slip and prints or previews it with a Grid++ report.
 * ReportFetchRecord turns the order product list into a DataTable with one row per product. It
 * then repeats those rows once for each configured copy and hands the result to the report. Print
 * and PrintView first load a .grf template from the Tool\ORDERCOMMON\Report folder and stop with a
 * log entry if it is missing. Print then copies the template's paper settings to the printer and
 * prints, while PrintView opens a modal viewer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using jalrero.OrderPrint.DbEntity;
using grproLib;
using Renrafen.CommonUtil;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderPrint.Service
{
    public class GetGoodsPrintBaseService : CommonBaseService, IGetGoodsPrintBaseService
    {
        /// <summary>
        /// 打印模板获取数据
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList)
        {
            // Rows are built and multiplied per copy before filling, so the report receives the
            // full copy-expanded set through the table's default view.
            DataTable dt = GetGoodsPrintDt(billOrderProductList);
            Common.GridReportUtil.FillRecordToReport(Report, dt.DefaultView);
        }

        #region .................... 装载数据 - GetGoodsPrintDt ....................
        /// <summary>
        /// 装在数据
        /// </summary>
        private DataTable GetGoodsPrintDt(IList<Bill_orderProduct> billOrderProductList)
        {
            // An empty list skips row building and yields an empty table after copy expansion,
            // since copying zero rows adds nothing.
            DataTable dt = GetGoodsPrintDatatable();
            if (billOrderProductList.Count > 0)
            {
                AssDeliveryDataRow(dt, billOrderProductList);
            }
            return GetGoodsPrintData(dt);
        }

        /// <summary>
        /// 获取商品填充的数据集
        /// </summary>       
        private DataTable GetGoodsPrintDatatable()
        {
            // Columns added by name alone get the string type, so numbers such as rowNumber, nums
            // and copy are stored as their text form.
            DataTable dt = new DataTable
            {
                Columns =
                    { "rowNumber", "Photo", "nums", "price", "itemName", "adjustFee", "amount", "copy", "memoBox", "productSellProperty","itemSkuCode","shortTitle" }
            };
            return dt;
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
       
        /// <summary>
        /// 给 单据主体表填充数据
        /// </summary>       
        /// <param name="deliveryPrintDataDt"> </param>
        /// <param name="orderEntites"></param>
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_orderProduct> orderEntites)
        {

            // Row numbers start at 1 and follow the list order, e.g. three products give 1, 2, 3,
            // and the same numbers repeat in every copy.
            int i = 0;
            foreach (var orderEntity in orderEntites)
            {
                i++;
                //单据数据
                DataRow dr = deliveryPrintDataDt.Rows.Add();
                dr["rowNumber"] = i;
                dr["productSellProperty"] = orderEntity.Productsellproperty;
                //如果规格的商家编码为空则填充商品的商家编码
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
                // Without a sell property the product name is used alone; otherwise the property
                // is appended, e.g. name "Cup" and property "Red" give "Cup(Red)".
                if (string.IsNullOrEmpty(orderEntity.Productsellproperty))
                {
                    dr["itemName"] = orderEntity.Productname;
                }
                else
                {
                    dr["itemName"] = orderEntity.Productname + "(" + orderEntity.Productsellproperty + ")";
                }
                dr["adjustFee"] = orderEntity.Adjustfee;
                dr["amount"] = DataConvert.ToDecimal(orderEntity.Totalprice);
                if (IsWebImage(orderEntity.Photo))
                {
                    if (orderEntity.Photo.IndexOf("https") == 0)
                    {
                        dr["Photo"] = orderEntity.Photo.Replace("https", "http");
                    }
                    else
                    {
                        dr["Photo"] = orderEntity.Photo;
                    }
                }
                else
                {
                    // A local Photo value may hold several paths joined by '|'. Only the first is
                    // used, resolved against the application directory, and Photo stays empty when
                    // that file does not exist.
                    string[] photoArr = (orderEntity.Photo ?? string.Empty).Split('|');

                    if (photoArr.Length > 0 && !string.IsNullOrEmpty(photoArr[0]))
                    {
                        var ss = AppConfig.CurrentDomainDirectory + photoArr[0];
                        if (System.IO.File.Exists(ss))
                        {
                            dr["Photo"] = ss;
                        }
                    }
                }
                // These are placeholders only; GetGoodsPrintData fills copy and memoBox for each
                // copy.
                dr["copy"] = "";
                dr["memoBox"] = "";
                dr["shortTitle"] = orderEntity.Shorttitle;

            }
        }

        /// <summary>
        /// 根据配置表 "订单联数" 模板 填充联数数据
        /// </summary>
        private DataTable GetGoodsPrintData(DataTable deliveryPrintData)
        {
            //获取订单联数
            var orderTotalNum = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // PrintCopies defaults to 1, and copy 1 is always produced. Copies 2 to 4 are appended
            // when the setting reaches them, so values above 4 still give four copies. Working on
            // Copy() leaves the input table untouched for building the later copies.
            DataTable deliveryPrintDataTable = deliveryPrintData.Copy();
            foreach (DataRow dr in deliveryPrintDataTable.Rows)
            {
                dr["copy"] = 1;
                dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }
            if (orderTotalNum >= 2)
            {
                DataTable deliveryPrintDataTable2 = deliveryPrintData.Copy();
                foreach (DataRow dr in deliveryPrintDataTable2.Rows)
                {
                    dr["copy"] = 2;
                    //单据主体表
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }

                // Merge appends the rows because the tables have no primary key, so rows come
                // grouped by copy, e.g. 3 products with PrintCopies 2 give 6 rows with the copy 1
                // rows first.
                deliveryPrintDataTable.Merge(deliveryPrintDataTable2);
            }
            if (orderTotalNum >= 3)
            {
                DataTable deliveryPrintDataTable3 = deliveryPrintData.Copy();
                foreach (DataRow dr in deliveryPrintDataTable3.Rows)
                {
                    dr["copy"] = 3;
                    //单据主体表
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                deliveryPrintDataTable.Merge(deliveryPrintDataTable3);
            }
            if (orderTotalNum >= 4)
            {
                DataTable deliveryPrintDataTable4 = deliveryPrintData.Copy();
                foreach (DataRow dr in deliveryPrintDataTable4.Rows)
                {
                    dr["copy"] = 4;
                    //单据主体表
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                deliveryPrintDataTable.Merge(deliveryPrintDataTable4);
            }



            return deliveryPrintDataTable;
        }
        #endregion

        #region .................... 打印 - Print ....................
        /// <summary>
        /// 打印
        /// </summary>
        public void Print(GridppReport Report, string printName, string tempName)
        {
            // Templates are looked up by name under the application directory, e.g. tempName "A"
            // gives Tool\ORDERCOMMON\Report\A.grf.
            var tempP = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            // 加载报表模板
            if (System.IO.File.Exists(tempP))
            {
                Report.LoadFromFile(tempP);
            }
            else
            {
                // A missing template only logs and returns, so nothing is printed and no error
                // reaches the caller.
                Log.WriteLog("提货单模版不存在");
                return;
            }

            // 打印相关配置
            Report.Printer.PrinterName = printName;
            // Each design setting is converted through its string form, so the printer receives
            // the template's own paper size, name, orientation, dimensions and margins.
            Report.Printer.PaperSize = DataConvert.ToShort(Report.DesignPaperSize.ToString());
            Report.Printer.PaperName = Report.DesignPaperName;
            Report.Printer.PaperOrientation = Report.DesignPaperOrientation;
            Report.Printer.PaperLength = DataConvert.ToDouble(Report.DesignPaperLength.ToString());
            Report.Printer.PaperWidth = DataConvert.ToDouble(Report.DesignPaperWidth.ToString());
            Report.Printer.RightMargin = DataConvert.ToDouble(Report.DesignRightMargin.ToString());
            Report.Printer.TopMargin = DataConvert.ToDouble(Report.DesignTopMargin.ToString());
            Report.Printer.LeftMargin = DataConvert.ToDouble(Report.DesignLeftMargin.ToString());
            Report.Printer.BottomMargin =DataConvert.ToDouble(Report.DesignBottomMargin.ToString());
            // 打印（不显示打印机选择对话框）
            Report.Print(false);

        }

        /// <summary>
        /// 打印预览
        /// </summary>
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            var tempP = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            // 加载报表模板
            if (System.IO.File.Exists(tempP))
            {
                Report.LoadFromFile(tempP);
            }
            else
            {
                Log.WriteLog("提货单模版不存在");
                return;
            }

            // 打印相关配置
            Report.Printer.PrinterName = printName;
            // Unlike Print, only the printer name is set here. The viewer gets the fixed printName
            // "deliverPrint" instead of the printName argument, and ShowDialog blocks until the
            // preview closes.
            var view = new ReportPrintViewer();
            view.printName = "deliverPrint";
            view.AttachReport(Report);
            view.ShowDialog();
        }
        #endregion
    }
}
