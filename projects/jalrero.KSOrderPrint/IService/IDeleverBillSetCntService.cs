// IDeleverBillSetCntService: no KS part holds it; this tool's copy of the AliC2M order tool's class of the same name (projects/jalrero.AliC2MOrderPrint), in this tool's namespace.
// IDeleverBillSetCntService: no part of this tool holds it; written after the 1688 order tool's IDeleverBillSetCntService (projects/jalrero.IxvonexOrderPrint/IService/IDeleverBillSetCntService.cs), in this tool's namespace.
// IDeleverBillSetCntService: written from its implementer DeleverBillSetCntService (its public members).
using System;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.KSOrderPrint.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
