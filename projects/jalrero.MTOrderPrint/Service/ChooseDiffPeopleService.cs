// ChooseDiffPeopleService: no part of this tool holds it; written after the Taobao order tool's ChooseDiffPeopleService (projects/jalrero.OrderPrint/Service/ChooseDiffPeopleService.cs), in this tool's namespace.
namespace jalrero.MTOrderPrint.Service
{
    using jalrero.MTOrderPrint.DbEntity;
    using jalrero.MTOrderPrint.IDao;
    using jalrero.MTOrderPrint.IService;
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
