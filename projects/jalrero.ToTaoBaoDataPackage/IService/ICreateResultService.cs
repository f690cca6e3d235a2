using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using System.Data;
using jalrero.Common;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.DbEntity.Enum;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.IDao;
using jalrero.ToTaoBaoDataPackage.IService;

namespace jalrero.ToTaoBaoDataPackage.IService
{
    /// <summary>What the tool's CreateResultService offers its callers (written from the class in the part folder).</summary>
    public interface ICreateResultService
    {
        IList<ItemWirelessDescViewEntity> GetItemEntity(int taskId,GenerateItemStateEnum stateEnum,string itemNameOrCode);
        GenerateResultViewEntity GetGenerateResult(int taskId);
        void DeleteGenerateItem(int taskId,IList<string> onlneKeyList);
        DataTable GetWiressDesc(int taskId);
        List<int> GetExportItem(int taskId);
        IList<jalrero.ToTaoBaoDataPackage.DbEntity.Sp_generateItem> GetGenerateItem(int taskId, IList<string> listOnlineKey);
        string GetStateName(int state);
    }
}
