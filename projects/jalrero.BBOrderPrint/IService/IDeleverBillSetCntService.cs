// IDeleverBillSetCntService.cs: this tool's copy of the Juanpi tool's file of the same name (projects/jalrero.JPOrderPrint/IService), for the Beibei tool (no part of this tool holds it).
using System;
using jalrero.BBOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.BBOrderPrint.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
