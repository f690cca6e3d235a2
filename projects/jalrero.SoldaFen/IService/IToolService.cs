// IToolService: the service interface of ToolService, written from it and from ToolPresenter, its caller (no part holds it).
namespace jalrero.SoldaFen.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void updateBaseDate10017();
        void updateBaseDate10009();
        void updateBaseDate10010();
        void UpdateSqlofOrder();
        void UpdateSqlofLogisticsNoCount();
        void InsertOrderFiled();
    }
}
