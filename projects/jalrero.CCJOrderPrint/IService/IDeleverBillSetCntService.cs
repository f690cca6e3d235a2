// IDeleverBillSetCntService: the interface of DeleverBillSetCntService (part 022), written from it with its public members (no part of this tool holds it).
using System;
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.Common;
using Renrafen.CommonUtil;
using System.Windows.Forms;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
