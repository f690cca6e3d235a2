// ICaiNiaoPrintSetService: the interface of the order query tool's CaiNiaoPrintSetService (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IDao;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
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
