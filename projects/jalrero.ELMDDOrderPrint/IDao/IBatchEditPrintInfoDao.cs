// IBatchEditPrintInfoDao: the print-info dao that BatchSendItemService is handed and keeps (no part holds it); the service calls none of its members.
namespace jalrero.ELMDDOrderPrint.IDao
{
    public interface IBatchEditPrintInfoDao
    {
    }
}
