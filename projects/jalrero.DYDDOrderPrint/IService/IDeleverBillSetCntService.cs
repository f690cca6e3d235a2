// IDeleverBillSetCntService: no KS part holds it; this tool's copy of the AliC2M order tool's class of the same name (projects/jalrero.AliC2MOrderPrint), in this tool's namespace.
// IDeleverBillSetCntService: written from its implementer DeleverBillSetCntService (its public members).
using System;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
