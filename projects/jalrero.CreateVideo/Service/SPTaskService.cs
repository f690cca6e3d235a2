/*
 * Exposes the video-making task record and its parameters to callers, and turns a task's upload
 * state into a message about where the last run stopped. Every method except GetLastOperateInfo
 * passes straight through to the injected task DAO, so any storage rules live there.
 */
using jalrero.CreateVideo.IDao;
using jalrero.CreateVideo.IService;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.CreateVideo.Service
{
    public class SPTaskService: ISPTaskService, IServiceBase
    {
        private ISPTaskDao _spTaskDao;
        private ISelectDescItemDao _selectDescItemDao;

        public SPTaskService(ISPTaskDao spTaskDao, ISelectDescItemDao SelectDescItemDao)
        {
            _spTaskDao = spTaskDao;
            _selectDescItemDao = SelectDescItemDao;
        }

        public Sp_task GetSpTask()
        {
            return _spTaskDao.GetSpTask();
        }

        /// <summary>
        /// Turns the stored step number into a Chinese message naming the step the previous
        /// video-making run reached. A null task, or any state other than 1, 3, 4 or 5 (for example
        /// 2), gives an empty string.
        /// </summary>
        public string GetLastOperateInfo(Sp_task task)
        {
            if (task == null)
            {
                return string.Empty;
            }

            switch (task.Uploadstate)
            {
                case 1:
                    return "你上一次制作主图视频已经执行到了选择待制作主图视频步骤";
                case 3:
                    return "你上一次制作主图视频已经执行到了设置视频图片及添加背景音乐步骤";
                case 4:
                    return "你上一次制作主图视频已经执行到了视频设置步骤";
                case 5:
                    return "你上一次制作主图视频已经执行到了主图视频详情步骤";
                default :
                    return string.Empty;
            }
        }

        public Sp_taskParms GetSpTaskParmsById(int taskId)
        {
            return _spTaskDao.GetSpTaskParmsById(taskId);
        }

        /// <summary>
        /// The shop, state and genarateWhenHas values go unchanged to the DAO, which creates the
        /// task and returns it.
        /// </summary>
        public Sp_task AddTask(Sys_shop shop, int state, int genarateWhenHas)
        {
            return _spTaskDao.AddTask(shop, state, genarateWhenHas);
        }

        public void DeleteAllTask()
        {
            _spTaskDao.DeleteAllTask();
        }

        public void UpdateTask(Sp_task task)
        {
            _spTaskDao.UpdateTask(task);
        }

        public void DeleteCorrelationTask()
        {
            _spTaskDao.DeleteCorrelationTask();
        }
    }
}
