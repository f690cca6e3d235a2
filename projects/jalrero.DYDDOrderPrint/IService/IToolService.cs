// IToolService: the service interface of ToolService, written from it and its callers (no part holds it).
namespace jalrero.DYDDOrderPrint.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void InsertBaseData();
        string GetUpdateSql();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData10033();
        void UpdateSqlofLogisticsNoCount();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void InsertOrderFiled();
        bool CheckBillOrder(string connString);
        bool CheckTable(string connString);
        void UpdateSqlofbill_order_index();
        void InsertColumnofbill_itemShortName();
        void InsertPackListByorderProduct();
        void AddTable();
        void UpdataBill_column();
    }
}
