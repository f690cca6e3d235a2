/*
 * Fetches a single child task for a task id, using the same query as ChooseItemDao.GetChildTask.
 */
using jalrero.CopyTool.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.CopyTool.Dao
{
    /// <summary>
    /// 点击一个子任务时
    /// </summary>
    public class TransSortDao : CommonBaseDao, ITransSortDao, IDaoBase
    {
        public Sp_childTask GetSpChildTask(int taskId)
        {
            return Session.GetFristEntityByWhere<Sp_childTask>("taskId={0}", taskId);
        }
    }
}
