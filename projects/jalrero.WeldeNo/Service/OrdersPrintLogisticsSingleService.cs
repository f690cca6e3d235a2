/*
 * Routes a batch of grouped orders to one of two printing paths: the CaiNiaoPrint/CaiNiaoPrintNew
 * calls on _caiNiaoPrintSetService, or the grid report printed through _printLogisticsBaseService.
 * LogisticsPrinted and LogisticsPrintedView pick the path from the first group's template name,
 * the caller's isCaiNiaoPrint flag and two user config values. Before choosing a path they store
 * the order groups and ship template in fields, which Report_FetchRecord later reads to fill the
 * report. The two methods differ only in passing true or false to the CaiNiao calls and in calling
 * Print or PrintView. The remaining methods forward shop, image, address and count lookups to
 * ToolServer or _ordersPrintDao unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IService;
using Renrafen.ToolBox.Common;
using grproLib;
using jalrero.WeldeNo.IDao;
using Renrafen.ToolBox.Tool;
using jalrero.WeldeNo.Common;
using jalrero.Tool;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.IService;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.Service
{
    public partial class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService
    {
        /// <summary>
        /// Grid report shared by the print, preview and record-fetch calls, so all three work on
        /// the same report instance.
        /// </summary>
        protected GridppReport Report;
        /// <summary>
        /// Order groups keyed by print number, kept from the latest LogisticsPrinted or
        /// LogisticsPrintedView call so Report_FetchRecord can fill the report from them.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList;
        private IOrdersPrintDao _ordersPrintDao;
        /// <summary>
        /// Ship template from the latest print call, read back by Report_FetchRecord together with
        /// the order groups.
        /// </summary>
        private Sys_shipTemplate _shipTemp;
        private IPrintLogisticsBaseService _printLogisticsBaseService;
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;
        /// <summary>
        /// Fills Report from the fields stored by the most recent print or preview call, so it
        /// reflects whichever batch was passed last.
        /// </summary>
        private void Report_FetchRecord()
        {
            _printLogisticsBaseService.ReportFetchRecord(Report, dicPrintNoAndOrderList, _shipTemp);
        }

        /// <summary>
        /// Real print: the CaiNiao calls get true and the report path uses Print. message is passed
        /// by ref only to CaiNiaoPrintNew, so the other paths leave it as the caller set it.
        /// </summary>
        public void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint,
            Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            bool isJd = false;
            bool isJdQuestion = false;
            bool issf = false;
            bool isZT = false;
            string logisticsprinter = string.Empty;
            // Only the first group is inspected: the loop breaks after one pass, so the first
            // order of that group supplies the printer name and the template name that decide the
            // path for the whole batch. An empty dictionary leaves the printer empty and every
            // flag false.
            foreach (string key in dicPrintNoAndOrderList.Keys)
            {
                logisticsprinter = dicPrintNoAndOrderList[key][0].Logisticsprinter;
                // A template name containing the account marker sets issf and skips the next test;
                // otherwise either of two other markers sets isZT, but only when the
                // ZYCaiNiaoPrintType setting equals ByKdn (its default is ByShop).
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    issf = true;
                }
                else if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("中通") >= 0 ||
                dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                {
                    if (ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByShop") == "ByKdn")
                    {
                        isZT = true;
                    }
                }
                // Checked independently of the branches above, so one name can set isJdQuestion
                // together with issf or isZT.
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("京东快递"))
                {
                    isJdQuestion = true;
                }
                break;
            }
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            // UseYunCaiNiao defaults to the string true; the comparisons below are exact and
            // case-sensitive, so any other stored value selects the older CaiNiaoPrint call or the
            // report path.
            string useyun = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            // Example: isCaiNiaoPrint true and a template name matching no marker takes this
            // branch, and with UseYunCaiNiao true goes to CaiNiaoPrintNew. Only issf or isZT keep
            // a CaiNiao request out of this branch; isJdQuestion alone still lands here.
            if (isCaiNiaoPrint && !issf && !isZT && !isJd)
            {
                if (useyun == "true")
                {
                    this._caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, logisticsprinter, 0, ref message);
                    return;
                }
                this._caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, true, logisticsprinter, 0);
                return;

            }
            else if (issf || isZT || isJdQuestion)
            {
                if ((useyun == "true") && isCaiNiaoPrint)
                {
                    this._caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, logisticsprinter, 0, ref message);
                    return;
                }
                this._printLogisticsBaseService.Print(Report, logisticsprinter, shipTemp);
                return;            
            }
            // Reached only when isCaiNiaoPrint is false and issf, isZT and isJdQuestion are all
            // false.
            this._printLogisticsBaseService.Print(Report, logisticsprinter, shipTemp);
        }

        //预览快递单
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            // Same routing as LogisticsPrinted, but each CaiNiao call gets false in place of true
            // and the report path opens PrintView instead of Print; a change to the routing rules
            // has to be made in both methods.
            bool isJd = false;
            bool isJdQuestion = false;
            bool issf = false;
            bool isZT = false;
            string logisticsprinter = string.Empty;
            foreach (string key in dicPrintNoAndOrderList.Keys)
            {
                logisticsprinter = dicPrintNoAndOrderList[key][0].Logisticsprinter;
                 if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    issf = true;
                }
                else if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("中通") >= 0 ||
                dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                {
                    if (ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByShop") == "ByKdn")
                    {
                        isZT = true;
                    }
                }
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("京东快递"))
                {
                    isJdQuestion = true;
                }
                break;
            }
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            string useyun = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            if (isCaiNiaoPrint && !issf && !isZT && !isJd)
            {
                if (useyun == "true")
                {
                    this._caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, logisticsprinter, 0, ref message);
                    return;
                }
                this._caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, false, logisticsprinter, 0);
                return;
            }
            else if (issf || isZT || isJdQuestion)
            {
                if ((useyun == "true") && isCaiNiaoPrint)
                {
                    this._caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false,logisticsprinter,0, ref message);
                    return;
                }
                this._printLogisticsBaseService.PrintView(Report, logisticsprinter, shipTemp);
                return;                
            }
            this._printLogisticsBaseService.PrintView(Report, logisticsprinter, shipTemp);
        }

        /// <summary>
        /// Shop and image lookups go to ToolServer and the rest straight to _ordersPrintDao, with
        /// no checks or caching in this class.
        /// </summary>
        public Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _ordersPrintDao.GetDeliveryAddress(id);
        }

        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            _ordersPrintDao.InsertOrUpdateLogisticNoCount(bill_LogisticsNoCount);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            return _ordersPrintDao.GetLogisticsNoCount(orderCode);
        }

        public IList<Bill_LogisticsNoCount> GetLogisticsNoCountList()
        {
            return _ordersPrintDao.GetLogisticsNoCountList();
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _ordersPrintDao.GetLogisticsNoCountByOrderCode(orderCode);
        }

        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            _ordersPrintDao.SaveWaybillCount(waybillCount);
        }

        public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType);
        }

        public void DeleteCount(string time)
        {
            _ordersPrintDao.DeleteCount(time);
        }

        /// <summary>
        /// Overload that takes an extra string and returns a bool instead of the count record; the
        /// DAO decides what the string means.
        /// </summary>
        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType, str);
        }
    }
}
