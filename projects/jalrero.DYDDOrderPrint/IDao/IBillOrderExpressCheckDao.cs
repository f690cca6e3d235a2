// IBillOrderExpressCheckDao: the dao interface of BillOrderExpressCheckDao, written from it (no part holds it).
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.Dao;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IDao;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IBillOrderExpressCheckDao
    {
        void UpdateLogisticsMessage(Bill_order order);
    }
}
