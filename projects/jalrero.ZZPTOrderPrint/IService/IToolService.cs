// IToolService: the service that ToolPresenter (part 162) calls when the tool starts, written from that caller after the Weidian tool's
// ToolService (part 138), whose members are the same (no part of this tool holds it).
namespace jalrero.ZZPTOrderPrint.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void UpdateSqlofLogisticsNoCount();
        void updateBaseDate10017();
        void updateBaseDate10010();
        void updateBaseDate10009();
        void UpdateSqlofOrder();
    }
}
