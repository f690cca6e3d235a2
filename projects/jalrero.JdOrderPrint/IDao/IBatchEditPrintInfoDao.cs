// IBatchEditPrintInfoDao: the dao interface that BatchSendItemService takes (and calls nothing of); no part of this tool holds it.
namespace jalrero.JdOrderPrint.IDao
{
    public interface IBatchEditPrintInfoDao
    {
    }
}
