// IToolService: the interface that ToolService (part 138) implements and the tool's start calls (no part holds it); written from its public members.
namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void updateBaseDate10017();
        void updateBaseDate10009();
        void updateBaseDate10010();
        void UpdateSqlofOrder();
        void UpdateSqlofLogisticsNoCount();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void InsertOrderFiled();
    }
}
