/*
 * Returns the child task for a task ID straight from the DAO, with no checks; what a missing task
 * yields depends on the DAO.
 */
using jalrero.CopyTool.IDao;
using jalrero.CopyTool.IService;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.CopyTool.Service
{
    /// <summary>
    /// 转移分类服务类
    /// </summary>
    public class TransSortService : ITransSortService, IServiceBase
    {
        private ITransSortDao _iSetShopDo;
        public TransSortService(ITransSortDao iSetShopDo)
        {
            _iSetShopDo = iSetShopDo;
        }

        public Sp_childTask GetSpChildTask(int taskId)
        {
            return _iSetShopDo.GetSpChildTask(taskId);
        }
    }
}
