/*
 * Forwards a task update for the given task id to the refresh DAO supplied in the constructor.
 */
using jalrero.RepeatItem.IService;
using Renrafen.ToolBox.Common;
using jalrero.RepeatItem.IDao;

namespace jalrero.RepeatItem.Service
{
    public class RefreshItemListService : IRefreshItemListService, IServiceBase
    {
        private IRefreshItemListDao _dao;

        public RefreshItemListService(IRefreshItemListDao dao)
        {
            _dao = dao;
        }


        public void UpdateSpTask(int taskId)
        {
            _dao.UpdateSpTask(taskId);
        }
    }
}
