// PrintLogisticsBaseService: the express-slip (快递单) print of this tool that OrdersPrintLogisticsSingleService (part 095) hands its report to;
// no part of this tool holds it. Written after the Kuaishou tool's service of the same name (part 109) in its plainest form: one slip for each
// key of the orders handed (orders printed together share a slip), the receiver of the first order, the sender chosen for it, the orders' codes,
// lines (as the template's print items show them: name, short title, merchant code, sales property, count, total) and notes, and the template's
// fixed texts, printed or previewed on the template's layout (Tool/ORDERCOMMON/Report/<template name>.grf) and paper.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using grproLib;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Common;
using LoginsiticsLabelShowEntity = Jalrero.OrderCommon.LogisticsTmp.DbEntity.LoginsiticsLabelShowEntity;
using Jalrero.OrderCommon.LogisticsTmp.View;
using jalrero.Zhe800OrderPrint.DbEntity;
using jalrero.Zhe800OrderPrint.IDao;
using jalrero.Zhe800OrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.Zhe800OrderPrint.Service
{
    public class PrintLogisticsBaseService : CommonBaseService, IPrintLogisticsBaseService, IServiceBase
    {
        private readonly IOrdersPrintDao _ordersPrintDao;

        public PrintLogisticsBaseService(IOrdersPrintDao ordersPrintDao)
        {
            _ordersPrintDao = ordersPrintDao;
            base.RegisterDao(_ordersPrintDao);
        }

        public string ToolCode { get; set; }

        /// <summary>
        /// 报表取数：每个快递单号一行
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            GridReportUtil.FillRecordToReport(Report, GetLogisticsPrintData(dicPrintNoAndOrderList, shipTemp));
        }

        private DataTable GetLogisticsPrintData(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            DataTable table = new DataTable();
            foreach (string column in new[] { "billId", "billNo", "receiverName", "receiverAddress", "receiverCompanyName", "receiverPhone", "receiverMobile", "receiverZip",
                "receiverProvince", "receiverCity", "receiverCounty", "receiverProCityCounty", "receiverCityCounty", "buyerAccount", "buyerCustom1", "buyerCustom2", "buyerCustom3",
                "senderName", "senderPhone", "senderMobile", "senderCompanyName", "senderAddress", "senderZip", "startCity", "sendDate", "senderSingner",
                "salerCustom1", "salerCustom2", "salerCustom3", "staticInfo1", "staticInfo2", "staticInfo3", "salerMemo", "buyerMemo", "notepad",
                "itemInfo", "itemNums", "logisticsNo", "Payment" })
            {
                table.Columns.Add(column);
            }
            LoginsiticsLabelShowEntity showEntity = _ordersPrintDao.LableGetShow(shipTemp.Id);
            foreach (IList<Bill_order> orderList in dicPrintNoAndOrderList.Values)
            {
                if (orderList.Count > 0)
                {
                    AssignRowData(table.Rows.Add(), orderList, showEntity);
                }
            }
            string[] staticInfos = new string[3];
            foreach (Sys_shipTemplateLable lable in _ordersPrintDao.GetTemplateStaticInfos(shipTemp.Id) ?? new List<Sys_shipTemplateLable>())
            {
                for (int i = 0; i < staticInfos.Length; i++)
                {
                    if (lable.Name == "直接打印" + (i + 1))
                    {
                        staticInfos[i] = lable.Remark;
                    }
                }
            }
            foreach (DataRow row in table.Rows)
            {
                row["staticInfo1"] = staticInfos[0];
                row["staticInfo2"] = staticInfos[1];
                row["staticInfo3"] = staticInfos[2];
            }
            return table;
        }

        /// <summary>
        /// 一张快递单：收件人、寄件人取第一个订单的，订单编号、商品、留言与备注取全部订单的
        /// </summary>
        private void AssignRowData(DataRow row, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showEntity)
        {
            Bill_order order = orderList[0];
            row["billId"] = order.Id;
            row["receiverName"] = order.Receivername;
            string district = order.Receiverdistrict ?? string.Empty;
            string street = order.Receiverstreetaddress ?? string.Empty;
            row["receiverAddress"] = street.Contains(district) ? street : district + street;
            row["receiverPhone"] = order.Receiverphone;
            row["receiverMobile"] = string.IsNullOrEmpty(order.Receivermobile) ? order.Receiverphone : order.Receivermobile;
            row["receiverZip"] = order.Receiverzip;
            row["receiverCompanyName"] = string.Empty;
            string city = district, county = string.Empty, province = string.Empty;
            Sys_sysDistrict sysDistrict = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
            if (sysDistrict != null)
            {
                city = string.IsNullOrEmpty(sysDistrict.Parent) ? district : sysDistrict.Parent;
                county = sysDistrict.District;
                Sys_sysDistrict parent = sysDistrict.Parentid > 0 ? ToolServer.BaseData.GetDistrictById(sysDistrict.Parentid) : null;
                province = parent == null ? string.Empty : parent.Parent;
            }
            row["receiverProvince"] = province;
            row["receiverCity"] = city;
            row["receiverCounty"] = county;
            row["receiverProCityCounty"] = district;
            row["receiverCityCounty"] = city + county;
            row["buyerAccount"] = order.Buyeraccount;
            row["buyerCustom1"] = order.Buyercustom1;
            row["buyerCustom2"] = order.Buyercustom2;
            row["buyerCustom3"] = order.Buyercustom3;
            Bill_deliveryAddress sender = _ordersPrintDao.GetDeliveryAddress(order.Deliveryaddressid);
            if (sender != null)
            {
                row["senderName"] = sender.Contact;
                row["senderPhone"] = sender.Telephone;
                row["senderMobile"] = sender.Mobile;
                row["senderCompanyName"] = sender.Companyname;
                row["senderAddress"] = (sender.Province + sender.City + sender.District).Trim() + " " + sender.Streetaddress;
                row["senderZip"] = sender.Zip;
                row["startCity"] = sender.City;
                row["senderSingner"] = sender.Companyname;
                row["salerCustom1"] = sender.Custom1;
                row["salerCustom2"] = sender.Custom2;
                row["salerCustom3"] = sender.Custom3;
            }
            row["sendDate"] = DateTime.Now.ToString();
            row["buyerMemo"] = order.Buyermessage;
            row["salerMemo"] = order.Orderremark;
            row["notepad"] = order.Buyermessage;

            string itemInfo = string.Empty, codes = string.Empty, buyerMessages = string.Empty, remarks = string.Empty;
            int itemCount = 0;
            foreach (Bill_order one in orderList)
            {
                codes += one.Ordercode + ",";
                foreach (Bill_orderProduct product in _ordersPrintDao.GetBillOrderProducts(one.Id) ?? new List<Bill_orderProduct>())
                {
                    // 退款中的商品不打印（退款状态 -1 为没有退款）
                    if (product.Refundstate >= 0 || product.Productstate == 4)
                    {
                        continue;
                    }
                    string line = string.Empty;
                    if (showEntity.ProNameIsShow && !string.IsNullOrEmpty(product.Productname))
                    {
                        line += product.Productname + "/";
                    }
                    if (showEntity.ProShortNameIsShow && !string.IsNullOrEmpty(product.Shorttitle))
                    {
                        line += product.Shorttitle + "/";
                    }
                    string outerCode = string.IsNullOrEmpty(product.Skuoutercode) ? product.Outercode : product.Skuoutercode;
                    if (showEntity.ProCodeIsShow && !string.IsNullOrEmpty(outerCode))
                    {
                        line += outerCode + "/";
                    }
                    if (showEntity.ProSellPropertyIsShow && !string.IsNullOrEmpty(product.Productsellproperty))
                    {
                        line += product.Productsellproperty + "/";
                    }
                    if (showEntity.Nums)
                    {
                        line += "(" + product.Nums + "件)/";
                    }
                    itemCount += product.Nums;
                    if (line.Length > 0)
                    {
                        itemInfo += line.Trim('/') + Environment.NewLine;
                    }
                }
                if (!string.IsNullOrEmpty(one.Buyermessage))
                {
                    buyerMessages += one.Buyermessage + ";";
                }
                if (!string.IsNullOrEmpty(one.Orderremark))
                {
                    remarks += one.Orderremark + ";";
                }
            }
            if (showEntity.ProNumsIsShow && itemCount > 0)
            {
                itemInfo += "总计：" + itemCount + "件" + Environment.NewLine;
            }
            if (showEntity.BuyerMessage && buyerMessages.Length > 0)
            {
                itemInfo += buyerMessages.Trim(';') + Environment.NewLine;
            }
            if (showEntity.SalerMessage && remarks.Length > 0)
            {
                itemInfo += remarks.Trim(';') + Environment.NewLine;
            }
            row["billNo"] = codes.Trim(',');
            row["itemInfo"] = itemInfo;
            row["itemNums"] = itemCount;
            row["logisticsNo"] = order.Logisticsno;
            row["Payment"] = "￥" + order.Payment;
        }

        /// <summary>
        /// 模板的版式文件（没有时记日志，返回 false）
        /// </summary>
        private static bool LoadTemplate(GridppReport report, Sys_shipTemplate shipTemp)
        {
            string gdForm = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + shipTemp.ShipTemplateName + ".grf";
            if (!File.Exists(gdForm))
            {
                Log.WriteLog("快递单模版不存在:" + gdForm);
                return false;
            }
            report.LoadFromFile(gdForm);
            return true;
        }

        /// <summary>
        /// 打印：模板的纸张大小与偏移（模板里以0.1毫米计），用户设置的纸张方向
        /// </summary>
        public void Print(GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            if (!LoadTemplate(Report, shipTemp))
            {
                return;
            }
            string paperOrientation = ToolServer.ConfigData.GetUserConfig("NetShopClient", "LogisticsPrint", "PrinterPaperOrientation", "");
            if (paperOrientation == "grpoLandscape")
            {
                Report.Printer.PaperOrientation = GRPaperOrientation.grpoLandscape;
            }
            else if (paperOrientation == "grpoPortrait")
            {
                Report.Printer.PaperOrientation = GRPaperOrientation.grpoPortrait;
            }
            Report.Printer.PrinterName = printName;
            Report.Printer.PaperSize = 256;
            Report.Printer.PaperLength = DataConvert.ToDouble(shipTemp.Height) / 10;
            Report.Printer.PaperWidth = DataConvert.ToDouble(shipTemp.Width) / 10;
            Report.Printer.PrintOffsetX = DataConvert.ToDouble(shipTemp.LeftOffSet) / 10;
            Report.Printer.PrintOffsetY = DataConvert.ToDouble(shipTemp.TopOffSet) / 10;
            Report.Print(false);
        }

        /// <summary>
        /// 打印预览：模板的纸张大小，偏移为页边距
        /// </summary>
        public void PrintView(GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            if (!LoadTemplate(Report, shipTemp))
            {
                return;
            }
            Report.Printer.PrinterName = printName;
            Report.DesignPaperLength = DataConvert.ToDouble(shipTemp.Height) / 10;
            Report.DesignPaperWidth = DataConvert.ToDouble(shipTemp.Width) / 10;
            Report.DesignPaperSize = 256;
            Report.DesignLeftMargin = DataConvert.ToDouble(shipTemp.LeftOffSet) / 10;
            Report.DesignTopMargin = DataConvert.ToDouble(shipTemp.TopOffSet) / 10;
            ReportPrintViewer viewer = new ReportPrintViewer();
            viewer.printName = "LogisticsPrint";
            viewer.AttachReport(Report);
            viewer.ShowDialog();
        }
    }
}
