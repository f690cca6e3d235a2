/*
 * Forwards a list of pending-download items to the download DAO for insertion, with no checks of
 * its own, so handling of null or empty lists rests with the DAO.
 */
using System.Collections.Generic;
using jalrero.CopyTool.IDao;
using jalrero.CopyTool.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.CopyTool.Service
{
    /// <summary>
    /// 下载服务类
    /// </summary>
    public class DownloadService : IDownloadService, IServiceBase
    {
        private IDownloadDao _iDownloadDo;

        public DownloadService(IDownloadDao iDownloadDo)
        {
            _iDownloadDo = iDownloadDo;
        }

        public void InsertWaitList(IList<Sp_waitDownloadItem> list)
        {
            _iDownloadDo.InsertWaitList(list);
        }
    }
}
