// The cainiao e-waybill print service that part 140 registers (Register/ServiceRegister.cs) and its presenters and LogisticsTmp call, and no part
// holds, written from ICaiNiaoPrintSetService and its callers: the pages go to the cainiao print component (CaiNiaoPrint) through
// TBOldPrintToolSetService, which lays out each order's page.
using System;
using System.Collections.Generic;
using CaiNiaoPrint;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.Service
{
    public class CaiNiaoPrintSetService : ICaiNiaoPrintSetService
    {
        private readonly IOrderPrintByCaiNiaoDao _dao;

        public CaiNiaoPrintSetService(IOrderPrintByCaiNiaoDao dao)
        {
            _dao = dao;
        }

        public void CaiNiaoPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isPrint, string txtPrinter, int sysId)
        {
            new TBOldPrintToolSetService(_dao).CaiNiaoPrint(dicPrintNoAndOrderList, isPrint, txtPrinter, sysId);
        }

        /// <summary>Prints as CaiNiaoPrint does; a failure is given back in message instead of thrown.</summary>
        public void CaiNiaoPrintNew(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isPrint, string txtPrinter, int sysId, ref string message)
        {
            try
            {
                CaiNiaoPrint(dicPrintNoAndOrderList, isPrint, txtPrinter, sysId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                message = ex.Message;
            }
        }

        /// <summary>The split map tells the parcels of an order apart for the cloud-print records; each order group is one page of the component here.</summary>
        public void CaiNiaoPrintNew(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isPrint, string txtPrinter, int sysId, ref string message, Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic)
        {
            CaiNiaoPrintNew(dicPrintNoAndOrderList, isPrint, txtPrinter, sysId, ref message);
        }

        public Sys_shipTemplate GetTemplateByName(string shipTemplateName)
        {
            return _dao.GetTemplateByName(shipTemplateName);
        }

        public Sys_shipTemplate GetTemplateById(int companyId)
        {
            return _dao.GetTemplateById(companyId);
        }

        /// <summary>One page of print data with its settings (from GetPrintData), printed or previewed through the component.</summary>
        public void StartPrint(string printSet, string printData, string toolName, bool isPreview)
        {
            CaiNiaoPrintXClass print = new CaiNiaoPrintXClass();
            print.PRINT_INITA("0mm", "0mm", 100, 180, toolName);
            print.SET_PRINT_MODE("CAINIAOPRINT_MODE", printSet);
            print.ADD_PRINT_DATA("ProgramData", printData);
            print.NewPageA();
            if (isPreview)
                print.PREVIEW();
            else
                print.PRINT();
        }

        /// <summary>The order's cloud-print data (kept with its number); printSet gets the courier code and print config the component's print mode takes.</summary>
        public string GetPrintData(Bill_orders bill_order, int sysId, ref string printSet, bool isPdd)
        {
            string cpCode = PrintCommonService.GetCPCode(LogisticsCompanyGetter.GetLogisticsCompany(bill_order.Logisticscompanyid));
            printSet = "CP_CODE=" + cpCode + "&CONFIG=" + bill_order.PrintConfig;
            if (isPdd)
                printSet += "&SIGNATURE=" + bill_order.Signature;
            return bill_order.EncryptedData;
        }
    }
}
