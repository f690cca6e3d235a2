// IToolService: the service interface of ToolService, written from it and from ToolPresenter, its caller (no part holds it).
namespace jalrero.TalvoVia.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void InsertOrderFiled();
        void UpdateSqlofLogisticsNoCount();
        void InsertBaseData10033();
        void updateBaseDate10032();
        void updateBaseDate10031();
        void InsertBaseData();
    }
}
