// IToolDao: the indexes of bill_order that OrderListService asks for, written from its calls (no part holds this tool's Tool Dao).
namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IToolDao
    {
        void InsertPrintIndexForBillOrder();
        void InsertLogisticsIndexForBillOrder();
    }
}
