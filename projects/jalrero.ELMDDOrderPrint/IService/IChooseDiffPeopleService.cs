// IChooseDiffPeopleService: the sender choice service that BatchSendItemService is handed and keeps (no part holds it); the service calls none of its members.
namespace jalrero.ELMDDOrderPrint.IService
{
    public interface IChooseDiffPeopleService
    {
    }
}
