/*
 * Data-access contract that loads one task row by its id.
 */
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Download.IDao
{
    interface IDownloadDao : ICommonDaoBase
    {
        Sp_task GetTask(int taskId);
    }
}
