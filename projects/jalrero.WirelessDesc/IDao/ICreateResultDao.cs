using System.Collections.Generic;
using System.Data;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.DbEntity.Enum;
using Historydata = Renrafen.Tool.ComModule.DbEntity.Historydata;

namespace jalrero.WirelessDesc.IDao
{
    /// <summary>
    /// CreateResultDao的接口（由其实现类和调用处写出）
    /// </summary>
    public interface ICreateResultDao
    {
        IList<ItemWirelessDescViewEntity> GetItemEntity(int taskId, GenerateItemStateEnum stateEnum, string itemNameOrCode);
        GenerateResultViewEntity GetGenerateResult(int taskId);
        void DeleteGenerateItem(int taskId, IList<string> onlneKeyList);
        DataTable GetWiressDesc(int taskId);
        List<int> GetExportItem(int taskId);
        void InsertHistoryData(IList<Historydata> listHistoryData);
        IList<Sp_generateItem> GetGenerateItem(int taskId, IList<string> listOnlineKey);
        Sp_wirelessDesc GetWirelessDesc(int itemId);
        void AddUploadTask(Sp_uploadTaskDetail taskDetail);
        Sp_item GetSpItem(string onlineKey);
        Sp_item GetSpItemById(int itemId);
        IList<Sp_uploadTaskDetail> GetTaskDetail(int taskId);
        IList<Sp_uploadTaskDetail> GetTaskDetailByCondition(int shopid, int state, string itemname, int taskId);
        void DeleteTaskDetail(int id);
        Sp_uploadTaskDetail GetTaskDetailByItemId(int itemId);
        void UpdateTaskDetail(Sp_uploadTaskDetail taskDetail);
        Sp_sysSort GetEntityByItemId(int itemId);
    }
}
