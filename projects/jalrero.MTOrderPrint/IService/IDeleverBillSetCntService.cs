// IDeleverBillSetCntService: no part of this tool holds it; written after the 1688 order tool's IDeleverBillSetCntService (projects/jalrero.IxvonexOrderPrint/IService/IDeleverBillSetCntService.cs), in this tool's namespace.
// IDeleverBillSetCntService: written from its implementer DeleverBillSetCntService (its public members).
using System;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.MTOrderPrint.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
