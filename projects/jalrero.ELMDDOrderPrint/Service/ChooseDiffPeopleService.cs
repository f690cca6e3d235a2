// ChooseDiffPeopleService: the sender choice service that BatchSendItemService is handed (no part of this tool holds it); the service calls none of its members.
using jalrero.ELMDDOrderPrint.IService;

namespace jalrero.ELMDDOrderPrint.Service
{
    public class ChooseDiffPeopleService : IChooseDiffPeopleService
    {
    }
}
