using System.Collections.Generic;
using System.Data;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.DbEntity.Enum;

namespace jalrero.WirelessDesc.IService
{
    /// <summary>
    /// CreateResultService的接口（由其实现类和调用处写出）
    /// </summary>
    public interface ICreateResultService
    {
        IList<ItemWirelessDescViewEntity> GetItemEntity(int taskId, GenerateItemStateEnum stateEnum, string itemNameOrCode);
        GenerateResultViewEntity GetGenerateResult(int taskId);
        void DeleteGenerateItem(int taskId, IList<string> onlneKeyList);
        DataTable GetWiressDesc(int taskId);
        Sp_wirelessDesc GetWirelessDesc(int itemId);
        List<int> GetExportItem(int taskId);
        IList<Sp_generateItem> GetGenerateItem(int taskId, IList<string> listOnlineKey);
        string GetStateName(int state);
        void AddUploadTask(Sp_uploadTaskDetail taskDetail);
        Sp_item GetSpItem(string onlineKey);
        IList<Sp_uploadTaskDetail> GetTaskDetail(int taskId);
        IList<Sp_uploadTaskDetail> GetTaskDetailByCondition(int shopid, int state, string itemname, int taskId);
        void DeleteTaskDetail(int id);
        Sp_item GetSpItemById(int itemId);
    }
}
