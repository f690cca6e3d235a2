/*
 * Creates a copy task from a source shop and a target shop. It first clears unused data, then
 * looks up both shops, inserts a parent Sp_task built from the source shop and inserts an
 * Sp_childTask that ties the parent's ID to both shops. The returned parent ID is the task ID the
 * other services take; 0 means a shop was not found.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Entities = Renrafen.Tool.ComModule.DbEntity;

using jalrero.CopyTool.IDao;
using jalrero.CopyTool.IService;

namespace jalrero.CopyTool.Service
{
    /// <summary>
    /// 选择转出店铺服务类
    /// </summary>
    public class SetShopService : ISetShopService, IServiceBase
    {
        private ISetShopDao _dao;

        public SetShopService(ISetShopDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 保存新任务
        /// </summary>
        /// <param name="fShopId">从店铺ID</param>
        /// <param name="tShopId">到店铺ID</param>
        public int SaveNewTask(int fShopId, int tShopId)
        {
            // 清除无用数据
            _dao.ClearNoUseData();

            // 查找店铺信息 - 转出
            Sys_shop fShopModel = ToolServer.ShopData.GetShopById(fShopId);
            // Returning 0 here happens after ClearNoUseData has already run, so the cleanup takes
            // effect even when no task is created.
            if (fShopModel == null)
                return 0;

            // 查找店铺信息 - 转入
            Sys_shop tShopModel = ToolServer.ShopData.GetShopById(tShopId);
            if (tShopModel == null)
                return 0;

            // 添加父任务
            Entities.Sp_task parentTask = new Entities.Sp_task()
            {
                Modifytime = System.DateTime.Now,
                Createtime = System.DateTime.Now,
                Datatype = 0,
                Sysid = fShopModel.Sysid,
                Istmall = fShopModel.Istmall,
                Shopid = fShopModel.Id,
                Shopaccount = fShopModel.Username,
                Num = 0,
                Uploadstate = 0,
                Remark = ""
            };
            // The ID returned here becomes the child task's Taskid, so the child can only be
            // inserted after the parent.
            int parentTaskId = _dao.InsertTask(parentTask);

            // 添加子任务
            Entities.Sp_childTask childTask = new Entities.Sp_childTask()
            {
                Taskid = parentTaskId,
                Fromshopid = fShopModel.Id,
                Fromsysid = fShopModel.Sysid,
                Fromfile = "",
                Frompicfolder = "",
                Toshopid = tShopModel.Id,
                Tosysid = tShopModel.Sysid,
                Modifytime = System.DateTime.Now
            };
            _dao.InsertChildTask(childTask);

            // If the child insert fails after the parent insert succeeded, the parent task remains
            // without a child.
            return parentTaskId;
        }
    }
}
