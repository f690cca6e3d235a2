// IDeleverBillSetCntService: written from its implementer DeleverBillSetCntService (its public members).
using System;
using jalrero.IxvonexOrderPrint.IService;
using jalrero.IxvonexOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
