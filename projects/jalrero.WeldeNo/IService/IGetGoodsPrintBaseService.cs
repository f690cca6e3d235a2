// IGetGoodsPrintBaseService: the interface of GetGoodsPrintBaseService (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Data;
using System;
using grproLib;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;

namespace jalrero.WeldeNo.IService
{
    public interface IGetGoodsPrintBaseService
    {
        void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList);
        void Print(grproLib.GridppReport Report, string printName, string tempName);
        void PrintView(grproLib.GridppReport Report, string printName, string tempName);
    }
}
