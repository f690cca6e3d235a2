// IDeleverBillSetCntService: the service interface that DeleverBillSetCntPresenter calls, written from that caller after the Amazon tool's copy (no part of this tool holds it).
using jalrero.PelvoNo.Common;

namespace jalrero.PelvoNo.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
