/*
 * Declares a print service whose print calls take string-keyed order groups, a print flag, a
 * printer name and sysId. CaiNiaoPrintNew reports back through a ref message string, and one
 * overload also takes the nested split map.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.IService
{
    public interface ICaiNiaoPrintSetService : IServiceBase
    {        
        void CaiNiaoPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isPrint, string txtPrinter, int sysId);

        void CaiNiaoPrintNew(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isPrint, string txtPrinter, int sysId,ref string message);
        void CaiNiaoPrintNew(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isPrint, string txtPrinter, int sysId, ref string message,Dictionary<string,Dictionary<int,Dictionary<string,int>>> OrderItemSplitDic);

        Sys_shipTemplate GetTemplateByName(string shipTemplateName);

        Sys_shipTemplate GetTemplateById(int companyId);

        void StartPrint(string printSet,string printData,string toolName, bool isPreview);

        /// <summary>
        /// Returns the print data and fills printSet by ref; these two strings are what StartPrint
        /// takes, along with a tool name and preview flag.
        /// </summary>
        string GetPrintData(Bill_orders bill_order, int sysId, ref string printSet,bool isPdd);
    }
}
