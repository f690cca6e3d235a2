/*
 * Exposes generation results and upload task records for a task, mostly by passing each call
 * straight to the injected ICreateResultDao. Only GetItemEntity adds work: after the DAO query it
 * fills each item's display state name through GetStateName.
 */
using System;
using System.Collections.Generic;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.IDao;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.DbEntity;
using System.Data;
using jalrero.WirelessDesc.DbEntity.Enum;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Commom;

namespace jalrero.WirelessDesc.Service
{
    public class CreateResultService : ICreateResultService, IServiceBase
    {
        private ICreateResultDao _createResultDao;
        private ISelectDescItemDao _selectDescItemDao;
        public CreateResultService(ICreateResultDao createResultDao, ISelectDescItemDao selectDescItemDao)
        {
            _createResultDao = createResultDao;
            _selectDescItemDao = selectDescItemDao;
        }

        /// <summary>
        /// Queries items of the task filtered by state and by name or code, then sets
        /// GenerateStateName on each returned entity in place and returns that same list.
        /// </summary>
        public IList<ItemWirelessDescViewEntity> GetItemEntity(int taskId, GenerateItemStateEnum stateEnum, string itemNameOrCode)
        {
           IList<ItemWirelessDescViewEntity> itemViewEntitys=_createResultDao.GetItemEntity(taskId, stateEnum, itemNameOrCode);

           foreach (ItemWirelessDescViewEntity badge in itemViewEntitys)
           { 
               // Each entity's numeric GenerateState is turned into a label here, so callers get
               // the list ready to display.
               badge.GenerateStateName = GetStateName(badge.GenerateState);
           }
            return itemViewEntitys;
        }

        public GenerateResultViewEntity GetGenerateResult(int taskId)
        {
            return _createResultDao.GetGenerateResult(taskId);
        }

        public void DeleteGenerateItem(int taskId, IList<string> onlneKeyList)
        {
            _createResultDao.DeleteGenerateItem(taskId, onlneKeyList);
        }

        public DataTable GetWiressDesc(int taskId)
        {
            return _createResultDao.GetWiressDesc(taskId);
        }

        public Sp_wirelessDesc GetWirelessDesc(int itemId)
        {
            return _createResultDao.GetWirelessDesc(itemId);
        }

        public List<int> GetExportItem(int taskId)
        {
            return _createResultDao.GetExportItem(taskId);
        }

        public IList<Sp_generateItem> GetGenerateItem(int taskId, IList<string> listOnlineKey)
        {
            return _createResultDao.GetGenerateItem(taskId, listOnlineKey);
        }

        /// <summary>
        /// Succeed and Failed get their own labels; every other number, including values outside
        /// the enum, falls through to the waiting label.
        /// </summary>
        public string GetStateName(int state)
        {
            if (state == (int)WirelessDesc.DbEntity.Enum.GenerateItemStateEnum.Succeed)
            {
                return "生成成功";
            }
            else if (state == (int)WirelessDesc.DbEntity.Enum.GenerateItemStateEnum.Failed)
            {
                return "生成失败";
            }
            else
            {
                return "等待生成";
            }
        }

        public void AddUploadTask(Sp_uploadTaskDetail taskDetail)
        {
            _createResultDao.AddUploadTask(taskDetail);
        }

        public Sp_item GetSpItem(string onlineKey)
        {
             return _createResultDao.GetSpItem(onlineKey);
        }

        public IList<Sp_uploadTaskDetail> GetTaskDetail(int taskId)
        {
            return _createResultDao.GetTaskDetail(taskId);
        }

        /// <summary>
        /// Filters upload task rows by shop, upload state, item name and task; how each filter is
        /// applied is left to the DAO.
        /// </summary>
        public IList<Sp_uploadTaskDetail> GetTaskDetailByCondition(int shopid, int state, string itemname, int taskId)
        {
           return  _createResultDao.GetTaskDetailByCondition(shopid, state, itemname, taskId);
        }

        /// <summary>
        /// Removes one upload task row by its own id, not by item or task id.
        /// </summary>
        public void DeleteTaskDetail(int id)
        {
            _createResultDao.DeleteTaskDetail(id);
        }

        public Sp_item GetSpItemById(int itemId)
        {
            return _createResultDao.GetSpItemById(itemId);
        }
    }
}
