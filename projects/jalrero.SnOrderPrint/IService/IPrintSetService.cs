// IPrintSetService: the service interface of PrintSetService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.IService
{
    public interface IPrintSetService
    {
        jalrero.SnOrderPrint.DbEntity.Bill_printSet GetPrintSet();
    }
}
