// IBillOrderExpressCheckDao: the dao interface of BillOrderExpressCheckDao, written from it (no part holds it).
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.Dao;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IDao;

namespace jalrero.DOUYINOrderPrint.IDao
{
    public interface IBillOrderExpressCheckDao
    {
        void UpdateLogisticsMessage(Bill_order order);
    }
}
