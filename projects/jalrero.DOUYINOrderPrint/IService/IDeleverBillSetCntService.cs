// IDeleverBillSetCntService: no part of this tool holds it; this tool's copy of the Kuaishou order tool's class of the same name (projects/jalrero.KSOrderPrint/IService/IDeleverBillSetCntService.cs), in this tool's namespace.
// IDeleverBillSetCntService: written from its implementer DeleverBillSetCntService (its public members).
using System;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
