// ChooseDiffPeopleService: no part of this tool holds it; written after the Taobao order tool's ChooseDiffPeopleService (projects/jalrero.OrderPrint/Service/ChooseDiffPeopleService.cs), in this tool's namespace.
namespace jalrero.AliC2MOrderPrint.Service
{
    using jalrero.AliC2MOrderPrint.DbEntity;
    using jalrero.AliC2MOrderPrint.IDao;
    using jalrero.AliC2MOrderPrint.IService;
    using Renrafen.ToolBox.Common;
    using System.Data;

    /// <summary>
    /// Passes sender and default address calls straight through to the DAO, adding no checks of its
    /// own.
    /// </summary>
    public class ChooseDiffPeopleService : IChooseDiffPeopleService, IServiceBase
    {
        private IChooseDiffPeopleDao _chooseDiffPeopleDao;

        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return this._chooseDiffPeopleDao.GetDefaultAddressByShopId(shopId);
        }

        public ChooseDiffPeopleService(IChooseDiffPeopleDao chooseDiffPeopleDao)
        {
            this._chooseDiffPeopleDao = chooseDiffPeopleDao;
        }

        public DataTable GetPeopleByShopId()
        {
            return this._chooseDiffPeopleDao.GetPeopleByShopId();
        }

        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            this._chooseDiffPeopleDao.UpdateShopDefault(shopDefault);
        }

        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return this._chooseDiffPeopleDao.GetShopDefaultByShopId(shopId);
        }
    }
}
