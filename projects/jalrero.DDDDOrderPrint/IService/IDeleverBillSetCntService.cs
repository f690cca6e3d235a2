// IDeleverBillSetCntService: the service interface of DeleverBillSetCntService (the delivery-note print settings kept in the user config),
// written from it (no part holds it).
using jalrero.DDDDOrderPrint.Common;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
