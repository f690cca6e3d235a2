// IDeleverBillSetCntService: the interface of the order query tool's DeleverBillSetCntService (no part holds it), written from its implementer's public members.
using System;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.IService;

namespace jalrero.OrderSaleQuery.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
