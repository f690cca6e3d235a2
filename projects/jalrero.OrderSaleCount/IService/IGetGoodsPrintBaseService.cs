// IGetGoodsPrintBaseService: the interface of the order query tool's GetGoodsPrintBaseService (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Data;
using System;
using grproLib;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IGetGoodsPrintBaseService
    {
        void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList);
        void Print(grproLib.GridppReport Report, string printName, string tempName);
        void PrintView(grproLib.GridppReport Report, string printName, string tempName);
    }
}
