// IDeleverBillSetCntService: the service interface that DeleverBillSetCntPresenter calls, written from that caller after the Beike tool's copy (no part of this tool holds it).
using jalrero.SnOrderPrint.Common;

namespace jalrero.SnOrderPrint.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
