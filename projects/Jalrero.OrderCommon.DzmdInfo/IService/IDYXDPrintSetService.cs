/*
 * Declares a print-manager cycle built on native handles. StartPrintManager receives hLib and
 * hapi3 by ref; hapi3 is what SetPrintConfig and MELLEDORPrintData take with a requestID and
 * printer, and hLib is what ClosePrintManager takes. Every call returns a string.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;

namespace Jalrero.OrderCommon.DzmdInfo.IService
{
    public interface IDYXDPrintSetService : IServiceBase
    {
        string StartPrintManager(int sysId, string cpCode, PrintToolEnum printTool, int logisticsTotalCount, Dictionary<string, Dictionary<int, Dictionary<string, int>>> orderItemSplitDic, ref IntPtr hLib, ref IntPtr hapi3);
        string ClosePrintManager(IntPtr hLib);
        string SetPrintConfig(Sys_shipTemplate sys_shipTemplate, string requestID, string printer, IntPtr hapi3);
        string MELLEDORPrintData(Dictionary<string, IList<Bill_orders>> dicBillOrderList, string requestID, string printer, bool isPrint, IntPtr hapi3);
    }
}
