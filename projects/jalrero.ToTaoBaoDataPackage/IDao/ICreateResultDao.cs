using Renrafen.CommonUtil;
using Renrafen.DataUtil.Interface;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.DbEntity.Enum;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.IDao;

namespace jalrero.ToTaoBaoDataPackage.IDao
{
    /// <summary>What the tool's CreateResultDao offers its callers (written from the class in the part folder).</summary>
    public interface ICreateResultDao
    {
        IList<ItemWirelessDescViewEntity> GetItemEntity(int taskId, GenerateItemStateEnum stateEnum, string itemNameOrCode);
        GenerateResultViewEntity GetGenerateResult(int taskId);
        void DeleteGenerateItem(int taskId, IList<string> onlneKeyList);
        DataTable GetWiressDesc(int taskId);
        List<int> GetExportItem(int taskId);
        void InsertHistoryData(IList<Historydata> listHistoryData);
        IList<Sp_generateItem> GetGenerateItem(int taskId, IList<string> listOnlineKey);
    }
}
