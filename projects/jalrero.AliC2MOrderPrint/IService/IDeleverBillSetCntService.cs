// IDeleverBillSetCntService: no part of this tool holds it; written after the 1688 order tool's IDeleverBillSetCntService (projects/jalrero.IxvonexOrderPrint/IService/IDeleverBillSetCntService.cs), in this tool's namespace.
// IDeleverBillSetCntService: written from its implementer DeleverBillSetCntService (its public members).
using System;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
