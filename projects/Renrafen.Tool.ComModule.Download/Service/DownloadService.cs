/*
 * Download service that receives its DAO through the constructor, registers it so ToolCode reaches
 * it, and forwards task lookups to it.
 */
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Download.Service
{
    class DownloadService : CommonBaseService, IDownloadService
    {
        private IDownloadDao _downloadDao = null;

        private IDownloadDetailService _downloadDetailService = null;

        public DownloadService(IDownloadDao downloadDao)
        {
            _downloadDao = downloadDao;
            // Registering lets later ToolCode assignments on this service reach the DAO; a
            // CommonBaseDao without a ToolCode throws on its first query.
            RegisterDao(_downloadDao);
        }

        public Sp_task GetTask(int taskId)
        {
            return _downloadDao.GetTask(taskId);
        }
    }
}
