using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.ImportTool.IService
{
    /// <summary>
    /// 选择数据包Service接口
    /// </summary>
    public interface ISelectImportpackageService
    {
        IList<BeanWithImg> GetShop();
        bool CheckFile(string fileName, out string errMsg, out SysEnum sysEnum);
        IList<Sys_sysInfo> GetAimSysList(SysEnum sysEnum);
        int GetPhotoCnt(string photoPath);
        int CreateImportTask(string csvfilePath, string picfilePath, int shopId, int sysId);
        Sp_task GetTaskById(int taskId);
        void UpdateTaskType(int taskId);
    }
}
