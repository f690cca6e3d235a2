/*
 * Handles task selection for a shop by forwarding every call unchanged to the IChooseShopDao given
 * to the constructor, so all results and side effects come from that DAO.
 */
using jalrero.RepeatItem.IService;
using jalrero.RepeatItem.IDao;
using jalrero.RepeatItem.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.RepeatItem.Service
{
    public class ChooseShopService : IChooseShopService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IChooseShopDao _dao;
        public ChooseShopService(IChooseShopDao dao)
        {
            this._dao = dao;
        }

        #region IChooseShopService 成员

        /// <summary>
        /// The DAO writes the repeat count back through the ref parameter, so one call returns both
        /// the task and its count.
        /// </summary>
        public Sp_task GetLatestTaskAndRepeatCount(ref int count)
        {
            return _dao.GetLatestTaskAndRepeatCount(ref count);
        }
        public void DeleteSpTask()
        {
            _dao.DeleteSpTask();
        }
        public Sp_task CreateNewTask(int shopId) {
            return _dao.CreateNewTask(shopId);
        }
        public Sp_task GetLatestTask() {
            return _dao.GetLatestTask();
        }
        #endregion
    }
}
