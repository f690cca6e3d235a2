// IDeleverBillSetCntService: the interface of the order query tool's DeleverBillSetCntService (no part holds it), written from its implementer's public members.
using System;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
