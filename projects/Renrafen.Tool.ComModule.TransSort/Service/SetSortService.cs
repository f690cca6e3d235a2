// Renrafen.Tool.ComModule.TransSort.Service.SetSortService: the service of ISetSortService (missing from its part), written from its interface and the Dao.
using Renrafen.Tool.ComModule.TransSort.IDao;
using Renrafen.Tool.ComModule.TransSort.IService;

namespace Renrafen.Tool.ComModule.TransSort.Service
{
    internal class SetSortService : CommonBaseService, ISetSortService
    {
        private ITransSortDao _transSortDao;

        public SetSortService(ITransSortDao transSortDao)
        {
            _transSortDao = transSortDao;
            RegisterDao(_transSortDao);
        }

        /// <summary>
        /// 转换目标网店
        /// </summary>
        public int GetShopId()
        {
            return _transSortDao.GetShopId();
        }
    }
}
