/*
 * Builds the data for delivery-note reports and prints or previews them with Grid++ Report
 * templates. ReportFetchRecord is the entry point for data. Orders arrive grouped by delivery
 * print number, and each group becomes one row per product that passes the refund filter. The
 * whole table is then duplicated once per configured copy before it fills the report. Product
 * photos are downloaded into a dated local folder so the report can show them by local path. Print
 * and PrintView load a named template file first and stop with a log entry when it is missing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using grproLib;
using System.Net;
using System.IO;
using Renrafen.ToolBox.Tool;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;
using jalrero.SelveFenOrderPrint.Common;
using jalrero.SelveFenOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.SelveFenOrderPrint.View;
using TopSdk;
using Pop;


namespace jalrero.SelveFenOrderPrint.Service
{
    public class PrintDeleverBaseService : CommonBaseService, IPrintDeleverBaseService
    {

        /// <summary>
        /// Data access for products, sender addresses and short names; it is also registered with
        /// the base service.
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;
        public PrintDeleverBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;
            RegisterDao(_ordersPrintDao);
        }

        public void ReportFetchRecord(GridppReport Report,Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable deliverDataTable = GetDeliveryPrintDt(dicPrintNoAndOrderList);
            // The report receives the table's default view, so rows keep the order in which they
            // were added: copy 1 rows for all groups first, then copy 2, and so on.
            GridReportUtil.FillRecordToReport(Report, deliverDataTable.DefaultView);
        }

        private DataTable GetDeliveryPrintDt(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable deliveryPrintDataDt = GetDeliveryPrintDatatable();
            // A null or empty dictionary leaves the table with its columns but no rows.
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                // Each key's list is one printed delivery note, and the rows from all groups go
                // into the same table.
                foreach (string orderId in dicPrintNoAndOrderList.Keys)
                {
                    IList<Bill_order> orderEntites = dicPrintNoAndOrderList[orderId];
                    AssDeliveryDataRow(deliveryPrintDataDt, orderEntites);
                }
            }

            return GetDeliveyPrintData(deliveryPrintDataDt);
        }
               

        /// <summary>
        /// Every column is added by name only, so each one is a string column and values such as
        /// row numbers or fees are stored as text. Columns that AssDeliveryDataRow never assigns
        /// stay DBNull.
        /// </summary>
        private DataTable GetDeliveryPrintDatatable()
        {
            DataTable dataTable = new DataTable()
            {
                Columns = 
                {
                "rowNumber",
                "saleCheckCode",
                "title",
                "createTime",
                "customer",
                "buyerPhone",
                "buyerAddress",
                "receiverName",
                "buyerMemo",
                "ordernos",
                "nums",
                "price",
                "itemName",
                "adjustFee",
                "saleName",
                "saleAccount",
                "shopName",
                "salePhone",
                "shipCompany",
                "logisticNo",
                "saleAddress",
                "saleMemo",
                "memo",
                "itemSkuCode",
                "amount",
                "copy",
                "memoBox",
                "postFee",
                "totalFee",
                "orderId",
                "shortTitle",
                "invoiceRequirement",
                "buyerSelectedInvoiceCategory",
                "invoiceTitle",
                "totalAmount",
                "tradeTime",
                "publish" ,
                "payTime",
                "pricing",
                "prePrice",
                "servicePayment",
                "invoiceName",
                "invoiceRequest",
                "invoiceType",
                "bmCodeAndNums",
                "waitForNums",
                "shippingType",
                "sysName",
                "outBoundDate",
                "bfDeliGoodGlag",
                "codTimeName",
                "TAmount",
                "isInvoce",
                "invoiceInfo",
                "invoiceContent",
                "productNo",
                "itemOnlyName",
                "Photo",
                "itemShortName",
                "skuProperties",
                "FXShopName",
                "FXPhone"
                }                
            };
            return dataTable;
        }


        private DataTable GetDeliveyPrintData(DataTable deliveryPrintData)
        {
            // The copy count comes from the user's Logistics settings and defaults to 1. Values
            // below 2 give only the first copy, and values above 4 still give four copies.
            int copiescount = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // The first copy is a full copy of the built rows, marked as copy 1 and given the
            // first copy title.
            DataTable printData = deliveryPrintData.Copy();
            foreach (DataRow dataRow in printData.Rows)
            {
                dataRow["copy"] = 1;
                dataRow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }
            if (copiescount >= 2)
            {
                // Each further copy is taken from the unmarked source table, not from printData,
                // and then merged in. With no primary key the merge appends rows, so 3 rows with a
                // copy count of 3 give 9 rows.
                DataTable deliveryPrintData2 = deliveryPrintData.Copy();
                foreach (DataRow dataRow in deliveryPrintData2.Rows)
                {
                    dataRow["copy"] = 2;
                    dataRow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                printData.Merge(deliveryPrintData2);
            }

            if (copiescount >= 3)
            {
                DataTable deliveryPrintData3 = deliveryPrintData.Copy();
                foreach (DataRow dataRow in deliveryPrintData3.Rows)
                {
                    dataRow["copy"] = 3;
                    dataRow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                printData.Merge(deliveryPrintData3);
            }

            if (copiescount >= 4)
            {
                DataTable deliveryPrintData4 = deliveryPrintData.Copy();
                foreach (DataRow dataRow in deliveryPrintData4.Rows)
                {
                    dataRow["copy"] = 4;
                    dataRow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                printData.Merge(deliveryPrintData4);
            }
            return printData;
        }


        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_order> orderEntites)
        {
            // The first order supplies the delivery print number for the whole group, so an empty
            // list fails here.
            string deliveryPrintNo = orderEntites[0].Deliveryprintno;
            string ordercode = string.Empty;
            string buyermessage = string.Empty;
            string orderremark = string.Empty;
            decimal totalfee = 0;
            decimal payment = 0;
            decimal postfee = 0;
            decimal prepaidfee = 0;
            decimal servicePayment = 0;
            // Short names are loaded again for each group.
            Dictionary<string, string> shortNameDic = GetShortNameDic();
            // Row numbers count across all orders in this group and start again at 1 for the next
            // group.
            int rowNumber = 0;
            foreach (Bill_order order in orderEntites)
            {
                ordercode = ordercode + order.Ordercode + ",";
                if (!string.IsNullOrEmpty(order.Buyermessage))
                {
                    // With several orders, each message is prefixed by its order code, for example
                    // "A1:fast,B2:gift"; a single order keeps the bare message.
                    if (orderEntites.Count > 1)
                    {
                        buyermessage += order.Ordercode + ":" + order.Buyermessage + ",";
                    }
                    else
                    {
                        buyermessage = order.Buyermessage;
                    }
                }
                if (!string.IsNullOrEmpty(order.Orderremark))
                {
                    if (orderEntites.Count > 1)
                    {
                        orderremark += order.Ordercode + ":" + order.Orderremark + ",";
                    }
                    else
                    {
                        orderremark = order.Orderremark;
                    }
                }
                // The money totals cover every order in the group, whatever the refund state of
                // its products.
                payment += DataConvert.ToDecimal(order.Payment);
                postfee += DataConvert.ToDecimal(order.Postfee);
                servicePayment += DataConvert.ToDecimal(order.Servicepayment);
                prepaidfee += DataConvert.ToDecimal(order.Discountfee);
            }

            // Payments of 100 and 50 with postage of 10 and 5 give payment 150, postfee 15 and
            // totalfee 135.
            totalfee = payment - postfee;
            // Trimming removes the trailing comma left by the loops, so "A1,B2," becomes "A1,B2".
            ordercode = ordercode.Trim(' ', ',');
            buyermessage = buyermessage.Trim(' ', ',');
            orderremark = orderremark.Trim(' ', ',');

            // In this second pass, every row repeats the group totals and joined texts computed
            // above, together with the fields of its own order and product.
            foreach (Bill_order order in orderEntites)
            {
                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                int plantId = shop.Sysid;
                // An order whose product list is null adds no rows.
                IList<Bill_orderProduct> billOrderPro = _ordersPrintDao.GetBillOrderProducts(order.Id);
                if (billOrderPro != null)
                {
                    // The sender address is read once per order and shared by all of that order's
                    // product rows. When none is found, the sender fields are blank.
                    Bill_deliveryAddress billDeliveyAddress = _ordersPrintDao.GetDeliveryAddress(order.Deliveryaddressid);
                    foreach (Bill_orderProduct billOrderProduct in billOrderPro)
                    {
                        // Only products whose refund state is negative or exactly 4 are printed;
                        // products in any other state are left off the note.
                        if (billOrderProduct.Refundstate < 0 || billOrderProduct.Refundstate == 4)
                        {
                            rowNumber++;
                            DataRow nRowData = deliveryPrintDataDt.Rows.Add();
                            nRowData["rowNumber"] = rowNumber;
                            nRowData["orderId"] = "";
                            nRowData["saleCheckCode"] = deliveryPrintNo;
                            nRowData["title"] = "发货单";
                            // The creation time is the moment the row is built, not a time stored
                            // on the order.
                            nRowData["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            nRowData["customer"] = order.Buyernick;
                            nRowData["buyerPhone"] = order.Receivermobile + "  " + order.Receiverphone;
                            // The phone field joins the mobile and landline numbers with two
                            // spaces, and the address joins the district and street with one
                            // space.
                            nRowData["buyerAddress"] = order.Receiverdistrict + " " + order.Receiverstreetaddress;
                            nRowData["receiverName"] = order.Receivername; //收货人
                            nRowData["buyerMemo"] = buyermessage;
                            nRowData["ordernos"] = ordercode;
                            nRowData["payTime"] = order.Paytime;
                            if (billDeliveyAddress != null)
                            {
                                nRowData["saleName"] = billDeliveyAddress.Contact;
                                nRowData["salePhone"] = billDeliveyAddress.Mobile + " " + billDeliveyAddress.Telephone;
                                // The sender address joins the trimmed province, city and district
                                // with no spaces, then adds the street after one space.
                                nRowData["saleAddress"] = billDeliveyAddress.Province.Trim() + billDeliveyAddress.City.Trim() + billDeliveyAddress.District.Trim() + " " + billDeliveyAddress.Streetaddress;
                            }
                            else
                            {
                                nRowData["saleName"] = string.Empty;
                                nRowData["salePhone"] = string.Empty;
                                nRowData["saleAddress"] = string.Empty;
                            }
                            nRowData["saleAccount"] = shop.Username;
                            nRowData["shopName"] = shop.Name;
                            nRowData["shipCompany"] = order.Logisticscompany;
                            nRowData["logisticNo"] = order.Logisticsno;
                            nRowData["saleMemo"] = orderremark; //卖家备注
                            nRowData["outBoundDate"] = order.OutBoundDate;
                            // The flag is shown as 是 or 否, meaning yes or no.
                            if (DataConvert.ToBoolean(order.BfDeliGoodGlag))
                            {
                                nRowData["bfDeliGoodGlag"] = "是";
                            }
                            else
                            {
                                nRowData["bfDeliGoodGlag"] = "否";
                            }
                            nRowData["codTimeName"] = order.DeliveryType;
                            nRowData["TAmount"] = payment;
                            nRowData["isInvoce"] = order.Invoicerequirement;
                            nRowData["invoiceInfo"] = order.Buyerselectedinvoicecategory;
                            nRowData["invoiceContent"] = order.Invoiceinformation;
                            nRowData["adjustFee"] = billOrderProduct.Adjustfee;
                            nRowData["nums"] = billOrderProduct.Nums;
                            nRowData["price"] = billOrderProduct.Price;
                            nRowData["itemName"] = billOrderProduct.Productname;
                            nRowData["amount"] = DataConvert.ToDecimal(billOrderProduct.Totalprice);
                            nRowData["productNo"] = billOrderProduct.Outercode;
                            nRowData["itemSkuCode"] = billOrderProduct.Outercode;
                            nRowData["invoiceRequirement"] = order.Invoicerequirement;
                            nRowData["buyerSelectedInvoiceCategory"] = order.Buyerselectedinvoicecategory;
                            nRowData["invoiceTitle"] = order.Invoicename;
                            // Both short-name fields use the same dictionary: the short title is
                            // looked up by the SKU online key and the item short name by the
                            // product online key. Either falls back to an empty string when its
                            // key is missing.
                            if (shortNameDic.ContainsKey(billOrderProduct.Skuonlinekey))
                            {
                                nRowData["shortTitle"] = shortNameDic[billOrderProduct.Skuonlinekey];
                            }
                            else
                            {
                                nRowData["shortTitle"] = "";
                            }

                            if (shortNameDic.ContainsKey(billOrderProduct.Productonlinekey))
                            {
                                nRowData["itemShortName"] = shortNameDic[billOrderProduct.Productonlinekey];
                            }
                            else
                            {
                                nRowData["itemShortName"] = "";
                            }
                            // The copy and memoBox fields are left blank here and filled in for
                            // each copy in GetDeliveyPrintData.
                            nRowData["copy"] = "";
                            nRowData["memo"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");
                            nRowData["memoBox"] = "";
                            nRowData["postFee"] = postfee;
                            nRowData["totalFee"] = totalfee;
                            nRowData["totalAmount"] = payment;
                            nRowData["tradeTime"] = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                            nRowData["prePrice"] = prepaidfee;
                            nRowData["servicePayment"] = servicePayment;
                            nRowData["invoiceName"] = order.Invoicename;
                            nRowData["invoiceRequest"] = order.Invoicerequirement;
                            nRowData["invoiceType"] = order.Buyerselectedinvoicecategory;
                            nRowData["itemOnlyName"] = billOrderProduct.Productname;

                            // Photos are cached in a folder named "Image" plus today's date, so a
                            // new folder is used each day.
                            string imgUrl = "Image" + System.DateTime.Now.ToString("yyyy-MM-dd");
                            string path = AppConfig.CurrentDomainDirectory + "Tool\\WEIDIANORDER\\" + imgUrl + "\\"; //本地存放路径
                            string photoFileName = "";
                            string imgPath = "";
                            // The local file name is the part of the URL after the image host, cut
                            // at the first dot, with the extension the save step picks. The same
                            // rule must be used when saving the image, or the existence check will
                            // never find the file.
                            string photoUrl = billOrderProduct.Photo ?? "";
                            photoFileName = photoUrl.Replace("https://si.geilicdn.com/", "");
                            int dotIndex = photoFileName.IndexOf('.');
                            if (dotIndex >= 0)
                                photoFileName = photoFileName.Substring(0, dotIndex);//截取图片名称，用来做本地临时图片名称

                            // Without a photo URL, imgPath stays empty, no download is tried and
                            // the Photo cell is empty.
                            if (photoUrl != "")
                                imgPath = AppConfig.CurrentDomainDirectory + "Tool\\WEIDIANORDER\\" + imgUrl + "\\" + photoFileName + GetImageExt(photoUrl);//本地临时图片地址

                            // A failed download is only logged. The row still carries imgPath, so
                            // it can point at a file that does not exist.
                            if (imgPath != "" && !System.IO.File.Exists(imgPath))//如果本地临时图片不存在则保存，做二次判断
                            {
                                try
                                {
                                    SaveImageFromWeb(billOrderProduct.Photo, path);
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog("图片下载失败：" + ex.Message);
                                }
                            }

                            nRowData["Photo"] = imgPath;
                            nRowData["skuProperties"] = billOrderProduct.Productsellproperty;
                            nRowData["FXShopName"] = order.FShopName;
                            nRowData["FXPhone"] = order.FPhone;

                        }
                    }
                }
            }
        }


        /// <summary>
        /// Builds a map from online key to short name. Null or empty keys are skipped, and for a
        /// repeated key the first short name wins. A null or empty list gives an empty map.
        /// </summary>
        private Dictionary<string, string> GetShortNameDic()
        {
            Dictionary<string, string> dicShortNameInfo = new Dictionary<string, string>();
            IList<Bill_itemShortName> billItemShortList = GetAllShortName();
            if (billItemShortList == null || billItemShortList.Count <= 0)
            {
                return dicShortNameInfo;
            }
            string onlinekey;
            string itemshortname;
            foreach (Bill_itemShortName billItemshort in billItemShortList)
            {
                onlinekey = billItemshort.Onlinekey;
                itemshortname = billItemshort.Itemshortname;
                if (string.IsNullOrEmpty(onlinekey))
                {
                    continue;
                }
                if (!dicShortNameInfo.ContainsKey(onlinekey))
                {
                    dicShortNameInfo.Add(onlinekey, itemshortname);
                }
            }
            return dicShortNameInfo;
        }

        private IList<Bill_itemShortName> GetAllShortName()
        {
            return _ordersPrintDao.GetAllShortName();
        }

        /// <summary>
        /// Returns the URL's last extension when it is one of five image types, compared without
        /// regard to case but returned as written; otherwise it returns ".jpg". For example,
        /// "a/b.PNG" gives ".PNG", while "a/b.webp" and a URL with no dot give ".jpg". For URLs
        /// that contain a dot, it picks the same extension as SaveImageFromWeb, so the checked
        /// local path matches the saved file.
        /// </summary>
        private static string GetImageExt(string imgUrl)
        {
            int dot = imgUrl.LastIndexOf('.');
            if (dot < 0)
                return ".jpg";
            string ext = imgUrl.Substring(dot);
            foreach (string str in new string[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp" })
            {
                if (ext.ToLower().Equals(str))
                    return ext;
            }
            return ".jpg";
        }



        public void Print(GridppReport Report, string printName, string tempName)
        {
            // Templates are .grf files found by name in the Report folder under the application's
            // tool directory. A missing template is logged and nothing is printed.
            string fileName = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(fileName))
            {
                Report.LoadFromFile(fileName);
            }
            else
            {
                Log.WriteLog("发货单模版不成在");
                return;
            }
            // Paper size, orientation, dimensions and margins are copied from the template's
            // design settings onto the printer, so the print follows the template's layout.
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

        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            string fileName = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(fileName))
            {
                Report.LoadFromFile(fileName);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            // Unlike Print, only the printer name is set before the report is handed to the
            // viewer.
            Report.Printer.PrinterName = printName;
            ReportPrintViewer viewer = new ReportPrintViewer();
            viewer.printName = "deliverPrint";
            viewer.AttachReport(Report);   //关联要被预览的报表对象Report               
            // ShowDialog is modal, so this call returns only when the preview window is closed.
            viewer.ShowDialog();

        }



        /// <summary>
        /// 从Web获取图片并保存到本地
        /// </summary>
        /// <param name="imgUrl">图片URL地址</param>
        /// <param name="path">本地存放路径</param>
        public static string SaveImageFromWeb(string imgUrl, string path)
        {
            //判断是否设置了保存路径
            if (path.Equals(""))
                throw (new Exception("未指定保存文件的路径"));
            //判断是否设置了路径目录，不存在则创建
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            // Downloads an image URL into the given folder and returns the saved file name. It
            // returns an empty string when the response is not an image or when the target path
            // would fall outside the folder. An empty folder path throws, and a missing folder is
            // created.
            string resultFileName = "";//反馈回去的文件名
            // This is the last URL segment; it is used as the file name only when the name worked
            // out below is empty.
            string fileName = imgUrl.ToString().Substring(imgUrl.ToString().LastIndexOf("/") + 1);    //从图片地址截取出图片文件名
            
            string defExt = ".jpg"; //设定缺省的图片扩展名为 .jpg
            //图片扩展名限制
            string[] arrExt = new string[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
            // The suffix after the last dot is kept when it matches a listed type without regard
            // to case. When the loop reaches the last entry without a match, ".jpg" is used; a
            // ".bmp" match breaks out before that switch. For example, ".Png" stays ".Png" and
            // ".webp" becomes ".jpg".
            string ext = imgUrl.ToString().Substring(imgUrl.ToString().LastIndexOf("."));  //截取图片地址的最后一个 . 后的字符串，应为图片的扩展名
            foreach (string str in arrExt)
            {
                if (ext.ToLower().Equals(str))
                {
                    break;
                }
                if (str.Equals(".bmp"))
                {
                    ext = defExt;
                }
            }
            //设置保存文件名和保存路径
            string file_name = imgUrl.Replace("https://si.geilicdn.com/", "");
            // The name is the URL without the fixed image-host prefix, cut at its first dot. This
            // is the same rule AssDeliveryDataRow uses to build the path it checks.
            file_name = file_name.Substring(0, file_name.IndexOf('.'));//截取图片名称

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(imgUrl);
            httpWebRequest.UserAgent = "Mozilla/6.0 (MSIE 6.0; Windows NT 5.1; Natas.Robot)";
            // The timeout is 3000 ms for getting the response.
            httpWebRequest.Timeout = 3000;
            WebResponse webreSponse = httpWebRequest.GetResponse();
            Stream stream = webreSponse.GetResponseStream();
            // Only responses whose content type begins with image/ are written. Anything else
            // returns an empty string without creating a file.
            if (webreSponse.ContentType.ToLower().StartsWith("image/"))
            {
                byte[] arrayByte = new byte[1024];   //读取缓冲区 
                // The declared content length decides how many bytes are read.
                int nIndexRead = (int)webreSponse.ContentLength;                 //图片总容量 
                int nTotal = 0;  //已经下载的容量

                if (file_name == "")
                {
                    file_name = fileName;
                }
                // Both paths are made absolute, so a name that resolves outside the folder fails
                // the prefix check. The trailing separator stops a sibling folder such as photos2
                // from matching photos.
                string basePath = Path.GetFullPath(path);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    basePath += Path.DirectorySeparatorChar;
                string filePath = Path.GetFullPath(path + file_name + ext);
                if (!filePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                {
                    stream.Close();
                    webreSponse.Close();
                    return "";
                }
                // FileMode.Create replaces any existing file with the same name.
                FileStream fileStream = new FileStream(filePath, FileMode.Create);//创建本地文件 
                // Reads 1 KB at a time until the declared length is reached or the stream ends
                // early.
                while (nTotal < nIndexRead)//当已经下载的容量小于图片总容量，继续下载 
                {
                    int ncountRead = stream.Read(arrayByte, 0, 1024);
                    if (ncountRead <= 0)
                        break;
                    fileStream.Write(arrayByte, 0, ncountRead);
                    nTotal += ncountRead;
                }
                fileStream.Close();
                stream.Close();
                webreSponse.Close();
                resultFileName = file_name + ext;
                return resultFileName;
            }
            else
            {
                return "";
            }
        }




    }



}
