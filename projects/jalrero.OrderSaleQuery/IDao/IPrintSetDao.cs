// IPrintSetDao: the interface of the order query tool's PrintSetDao (no part holds it), written from its implementer's public members.
using Open.Paipai.Util;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;

namespace jalrero.OrderSaleQuery.IDao
{
    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }
}
