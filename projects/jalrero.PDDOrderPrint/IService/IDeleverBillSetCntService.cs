// IDeleverBillSetCntService: copied from the SoldaFen tool's; there: the service interface of DeleverBillSetCntService, written from it and its callers (no part holds it).
using System;
using jalrero.PDDOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
