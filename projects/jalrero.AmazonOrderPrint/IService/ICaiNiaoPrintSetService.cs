// ICaiNiaoPrintSetService: the interface of this tool's CaiNiaoPrintSetService (part 004); no part of this tool holds it (the DzmdInfo module's
// takes that module's orders), written from its implementer's public members, as the sale-count tool's copy is.
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.DbEntity;

namespace jalrero.AmazonOrderPrint.IService
{
    public interface ICaiNiaoPrintSetService
    {
        void CaiNiaoPrint(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, bool isPrint, string txtPrinter);
        string GetUserId(int shopID);
        string GetFenxiaoUserId(int shopId);
        string GetzdyValue(IList<Bill_order> orders, string CNPrintPrdInfo);
        string GetServiceTypeKey(string serviceTypeName);
    }
}
