// IDeleverBillSetCntService: no part of this tool holds it; written after the FCC tool's IDeleverBillSetCntService (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using System;
using jalrero.CaiGouDan.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.CaiGouDan.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
