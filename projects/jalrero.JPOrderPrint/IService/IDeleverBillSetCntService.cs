// IDeleverBillSetCntService: the service interface that DeleverBillSetCntPresenter calls, written from that caller after the Amazon tool's copy (no JP part holds it or an implementer).
using System;
using jalrero.JPOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.JPOrderPrint.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
