/*
 * Saves a batch of items waiting for download with one InsertList call, the same insert
 * ChooseItemDao.SaveWaitDownloadItems performs.
 */
using jalrero.CopyTool.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.CopyTool.Dao
{
    public class DownloadDao : CommonBaseDao, IDownloadDao, IDaoBase
    {
        /// <summary>
        /// 保存商品的记录
        /// </summary>
        /// <param name="list"></param>
        public void InsertWaitList(IList<Sp_waitDownloadItem> list)
        {
            Session.InsertList<Sp_waitDownloadItem>(list);
        }
    }
}
