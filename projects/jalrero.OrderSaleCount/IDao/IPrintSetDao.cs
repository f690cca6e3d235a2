// IPrintSetDao: the interface of the order query tool's PrintSetDao (no part holds it), written from its implementer's public members.
using Open.Paipai.Util;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }
}
