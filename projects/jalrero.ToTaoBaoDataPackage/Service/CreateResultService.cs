/*
 * Serves the generated-item results for a task. It passes each query to the create-result DAO and
 * returns what that DAO returns. The only added step is in GetItemEntity: before the list goes
 * back to the caller, each item's numeric GenerateState is turned into a readable name by
 * GetStateName.
 */
using System.Collections.Generic;
using jalrero.Common;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.DbEntity.Enum;
using jalrero.ToTaoBaoDataPackage.IDao;
using jalrero.ToTaoBaoDataPackage.IService;
using Renrafen.Tool.ComModule.DbEntity;
using System.Data;


namespace jalrero.ToTaoBaoDataPackage.Service
{
    public class CreateResultService : ICreateResultService, Renrafen.ToolBox.Common.IServiceBase
    {
        private ICreateResultDao _createResultDao;
        private ISelectDescItemDao _selectDescItemDao;

        public CreateResultService(ICreateResultDao createResultDao,ISelectDescItemDao selectDescItemDao)
        {
            this._createResultDao = createResultDao;
            this._selectDescItemDao = selectDescItemDao;
        }

        /// <summary>
        /// Loads the task's items, optionally filtered by state and by a name-or-code string, then
        /// fills GenerateStateName on each item in place. An empty list is returned unchanged.
        /// </summary>
        public IList<ItemWirelessDescViewEntity> GetItemEntity(int taskId,GenerateItemStateEnum stateEnum,string itemNameOrCode)
        {
            //从任务表中获取 详细内容
            IList<ItemWirelessDescViewEntity> resultItemEntity = this._createResultDao.GetItemEntity(taskId, stateEnum, itemNameOrCode);
            foreach (ItemWirelessDescViewEntity item in resultItemEntity)
            {
                // Without this step GenerateStateName keeps whatever value the DAO left in it,
                // because the DAO result does not carry the label.
                item.GenerateStateName = GetStateName(item.GenerateState);
            }

            return resultItemEntity;
        }

        public GenerateResultViewEntity GetGenerateResult(int taskId)
        {
            return this._createResultDao.GetGenerateResult(taskId);
        }

        public void DeleteGenerateItem(int taskId,IList<string> onlneKeyList)
        {
            this._createResultDao.DeleteGenerateItem(taskId,onlneKeyList);
        }

        public DataTable GetWiressDesc(int taskId)
        {
            return _createResultDao.GetWiressDesc(taskId);
        }


        public List<int> GetExportItem(int taskId)
        {
            return _createResultDao.GetExportItem(taskId);
        }

        public IList<jalrero.ToTaoBaoDataPackage.DbEntity.Sp_generateItem> GetGenerateItem(int taskId, IList<string> listOnlineKey)
        {
            return _createResultDao.GetGenerateItem(taskId, listOnlineKey);
        }

        /// <summary>
        /// Maps 1 to "generation succeeded" and 2 to "generation failed". Every other value,
        /// including 0 and negatives, is labelled "waiting for generation", so state 5 reads as
        /// waiting.
        /// </summary>
        public string GetStateName(int state)
        {
            if (state == 1)
            {
                return "生成成功";
            }
            else if (state == 2)
            {
                return "生成失败";
            }
            else
            {
                return "等待生成";
            }
        }
    }
}
