/*
 * Reads one task record by its key through the Session inherited from CommonBaseDao, so ToolCode
 * must already be set.
 */
using Renrafen.Tool.ComModule.Download.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Download.Dao
{
    class DownloadDao : CommonBaseDao, IDownloadDao
    {
        public Sp_task GetTask(int taskId)
        {
            return Session.GetEntityByKey<Sp_task>(taskId);
        }
    }
}
