// IBatchEditPrintInfoDao: the print-info store that BatchSendItemService is given (it calls none of its members); no part of this tool holds it.

namespace jalrero.ZZPTOrderPrint.IDao
{
    public interface IBatchEditPrintInfoDao
    {
    }
}
