// IToolDao: the interface of ToolDao, with the members that this tool's OrderListService calls (no part holds it).
namespace jalrero.ELMDDOrderPrint.IDao
{
    public interface IToolDao
    {
        void InsertPrintIndexForBillOrder();
        void InsertLogisticsIndexForBillOrder();
    }
}
