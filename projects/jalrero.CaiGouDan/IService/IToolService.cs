// IToolService: the service that ToolPresenter (part 211) calls when the tool starts; no part of this tool holds it, written from that caller
// (the database upgrades are the tool's ToolDao's, part 018).
namespace jalrero.CaiGouDan.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void InsertOrderFiled();
        void UpdateSqlofLogisticsNoCount();
        void updateBaseDate10062();
        void updateBaseDate10014();
        void updateBaseDate10013();
        void InsertBaseData10033();
        void InsertAndUpdateBaseData();
        void UpdateSqlofOrder();
    }
}
