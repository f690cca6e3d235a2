// PrintLogisticsBaseService: the express-slip print data and print of the purchase orders (打印快递单, 套打); no part of this tool holds it, written
// after the Taobao tool's (projects/jalrero.OrderPrint/Service/PrintLogisticsBaseService.cs) with what OrdersPrintPresenter calls: one record a print
// number (the receiver and courier fields of its first order, the goods of all its orders as the template's labels choose), the template's fixed
// texts, and the print or preview of the template's layout (Tool/ORDERCOMMON/Report/<template>.grf) through Grid++Report.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using grproLib;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.DbEntity.ViewEntity;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.Service
{
    public class PrintLogisticsBaseService : CommonBaseService, IPrintLogisticsBaseService, IServiceBase
    {
        private readonly IOrdersPrintDao _ordersPrintDao;
        private readonly Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService;

        public PrintLogisticsBaseService(IOrdersPrintDao ordersPrintDao, Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService)
        {
            _ordersPrintDao = ordersPrintDao;
            _shipTemplateService = shipTemplateService;
            RegisterDao(_ordersPrintDao);
        }

        /// <summary>
        /// 填充订单数据
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            DataTable table = new DataTable();
            Array.ForEach(("receiverName,receiverAddress,receiverCompanyName,receiverPhone,receiverMobile,receiverZip,receiverCity,buyerAccount,buyerCustom1,buyerCustom2,buyerCustom3,"
                + "senderName,senderPhone,senderMobile,senderCompanyName,senderAddress,senderZip,startCity,sendDate,senderSingner,salerCustom1,salerCustom2,salerCustom3,staticInfo1,staticInfo2,"
                + "staticInfo3,salerMemo,buyerMemo,notepad,billId,billNo,itemInfo,receiverProCityCounty,receiverCityCounty,receiverProvince,receiverCounty,logisticsNo,sellShopName,insuredAmount,"
                + "weight,monthAccount,itemPrice,cardNumber,itemNums,ShortAddress,Payment,PackageCenterCode,PackageCenterName,packCenterCode,printTime").Split(','), c => table.Columns.Add(c));
            // The template's labels (the order module's, as its templates) name the goods fields a slip shows (a label not kept shows nothing).
            IList<Sys_shipTemplateLable> labels = _shipTemplateService.CreateShipTemplateEntity(shipTemp).listTemplayeLabel ?? new List<Sys_shipTemplateLable>();
            Func<string, bool> shown = name => labels.Any(l => l.Name == name && l.Show);
            LoginsiticsLabelShowEntity show = new LoginsiticsLabelShowEntity
            {
                ProCodeIsShow = shown("商家编码"), ProNameIsShow = shown("商品名称"), ProNumsIsShow = shown("数量/总计"),
                ProSellPropertyIsShow = shown("销售属性（仅显示值）"), ProShortNameIsShow = shown("商品简称")
            };
            foreach (IList<Bill_order> orders in dicPrintNoAndOrderList.Values)
            {
                AssignRowData(table.Rows.Add(), orders, show);
            }
            // 直接打印1–3: the template's fixed texts, on every slip.
            foreach (DataRow row in table.Rows)
            {
                for (int i = 1; i <= 3; i++)
                {
                    Sys_shipTemplateLable text = labels.FirstOrDefault(l => l.Name == "直接打印" + i);
                    row["staticInfo" + i] = text == null ? string.Empty : text.Remark;
                }
            }
            Common.GridReportUtil.FillRecordToReport(Report as IGridppReport, table.DefaultView);
        }

        private void AssignRowData(DataRow row, IList<Bill_order> orderList, LoginsiticsLabelShowEntity show)
        {
            Bill_order firstOrder = orderList[0];
            row["billId"] = firstOrder.Id;
            row["receiverName"] = firstOrder.Receivername;
            // The street address already starting with the district is printed as it is.
            row["receiverAddress"] = (firstOrder.Receiverstreetaddress ?? string.Empty).StartsWith(firstOrder.Receiverdistrict ?? string.Empty)
                ? firstOrder.Receiverstreetaddress : firstOrder.Receiverdistrict + firstOrder.Receiverstreetaddress;
            row["receiverPhone"] = firstOrder.Receiverphone;
            row["receiverMobile"] = !string.IsNullOrEmpty(firstOrder.Receivermobile) ? firstOrder.Receivermobile : firstOrder.Receiverphone;
            row["receiverZip"] = firstOrder.Receiverzip;
            string proCityName = string.Empty, disName = string.Empty, proName = string.Empty;
            Renrafen.ToolBox.DbEntity.Sys_sysDistrict district = ToolServer.BaseData.GetDistrictById(firstOrder.Receiverdistrictid);
            if (district != null)
            {
                proCityName = district.Parent;
                disName = district.District;
                Renrafen.ToolBox.DbEntity.Sys_sysDistrict city = district.Parentid > 0 ? ToolServer.BaseData.GetDistrictById(district.Parentid) : null;
                proName = city == null ? string.Empty : city.Parent;
            }
            row["receiverCity"] = string.IsNullOrEmpty(proCityName) ? firstOrder.Receiverdistrict : proCityName;
            row["receiverProCityCounty"] = firstOrder.Receiverdistrict;
            row["receiverCityCounty"] = proCityName + disName;
            row["receiverCounty"] = disName;
            row["receiverProvince"] = proName;
            row["buyerAccount"] = firstOrder.Buyeraccount;
            row["buyerCustom1"] = firstOrder.Buyercustom1;
            row["buyerCustom2"] = firstOrder.Buyercustom2;
            row["buyerCustom3"] = firstOrder.Buyercustom3;

            Bill_deliveryAddress sender = _ordersPrintDao.GetDeliveryAddress(firstOrder.Deliveryaddressid);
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
            row["buyerMemo"] = firstOrder.Buyermessage;
            row["salerMemo"] = firstOrder.Orderremark;
            row["notepad"] = firstOrder.Buyermessage;

            int itemNums = 0;
            string itemInfo = string.Empty;
            Dictionary<string, string> shortNames = _ordersPrintDao.GetAllShortName().Where(s => !string.IsNullOrEmpty(s.Onlinekey)).GroupBy(s => s.Onlinekey).ToDictionary(g => g.Key, g => g.First().Itemshortname);
            foreach (Bill_order bill in orderList)
            {
                foreach (Bill_orderProduct product in _ordersPrintDao.GetBillOrderProducts(bill.Id))
                {
                    string line = string.Empty;
                    if (show.ProNameIsShow && !string.IsNullOrEmpty(product.Productname))
                    {
                        line += product.Productname + "/";
                    }
                    string shortName;
                    if (show.ProShortNameIsShow && shortNames.TryGetValue(product.Productonlinekey ?? string.Empty, out shortName) && !string.IsNullOrEmpty(shortName))
                    {
                        line += shortName + "/";
                    }
                    // 规格商家编码为空时取商品商家编码
                    string proCode = string.IsNullOrEmpty(product.Skuoutercode) ? product.Outercode : product.Skuoutercode;
                    if (show.ProCodeIsShow && !string.IsNullOrEmpty(proCode))
                    {
                        line += proCode + "/";
                    }
                    if (show.ProSellPropertyIsShow && !string.IsNullOrEmpty(product.Productsellproperty))
                    {
                        line += product.Productsellproperty + "/";
                    }
                    itemNums += product.Nums;
                    if (!string.IsNullOrEmpty(line))
                    {
                        itemInfo += line.Trim('/') + Environment.NewLine;
                    }
                }
            }
            if (show.ProNumsIsShow && itemNums > 0)
            {
                itemInfo += "总计：" + itemNums + "件";
            }
            row["itemInfo"] = itemInfo;
            row["billNo"] = string.Join(",", orderList.Select(o => o.Ordercode).ToArray());
            row["logisticsNo"] = firstOrder.Logisticsno;
            row["sellShopName"] = firstOrder.SellShopName;
            row["insuredAmount"] = firstOrder.InsuredAmount;
            row["weight"] = firstOrder.Weight;
            row["monthAccount"] = firstOrder.MonthAccount;
            row["itemPrice"] = firstOrder.ItemPrice;
            row["cardNumber"] = firstOrder.CardNumber;
            row["itemNums"] = itemNums;
            row["ShortAddress"] = firstOrder.ShortAddress + (string.IsNullOrEmpty(firstOrder.RouteCode) ? firstOrder.KcSaleCheckInCode : firstOrder.RouteCode);
            row["Payment"] = "￥" + firstOrder.Payment;
            row["PackageCenterCode"] = firstOrder.PackageCenterCode;
            row["PackageCenterName"] = firstOrder.PackageCenterName;
            row["packCenterCode"] = firstOrder.PackageCenterCode;
            row["printTime"] = firstOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 打印：模板的版式，纸张为模板的宽高与偏移
        /// </summary>
        public void Print(GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            if (!LoadReport(Report, shipTemp))
            {
                return;
            }
            Report.Printer.PrinterName = printName;
            Report.Printer.PaperSize = DataConvert.ToShort("256");
            Report.Printer.PaperLength = DataConvert.ToDouble(shipTemp.Height) / 10;
            Report.Printer.PaperWidth = DataConvert.ToDouble(shipTemp.Width) / 10;
            Report.Printer.PrintOffsetX = DataConvert.ToDouble(shipTemp.LeftOffSet) / 10;
            Report.Printer.PrintOffsetY = DataConvert.ToDouble(shipTemp.TopOffSet) / 10;
            Report.Print(false);
        }

        public void PrintView(GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            if (!LoadReport(Report, shipTemp))
            {
                return;
            }
            Report.Printer.PrinterName = printName;
            Report.DesignPaperLength = DataConvert.ToDouble(shipTemp.Height) / 10;
            Report.DesignPaperWidth = DataConvert.ToDouble(shipTemp.Width) / 10;
            ReportPrintViewer view = new ReportPrintViewer { printName = "LogisticsPrint" };
            view.AttachReport(Report);
            view.ShowDialog();
        }

        private static bool LoadReport(GridppReport Report, Sys_shipTemplate shipTemp)
        {
            string reportPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + shipTemp.ShipTemplateName + ".grf";
            if (!File.Exists(reportPath))
            {
                Log.WriteLog("快递单模版不成在");
                return false;
            }
            Report.LoadFromFile(reportPath);
            return true;
        }
    }
}
