/*
 * Presenter contract with one Start call taking a system id and items awaiting download.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchEdit.IPresenter
{
    public interface IDownLoadItemDetailPresemter : Renrafen.ToolBox.Common.IPresenterBase
    {
       void Start(int sysId, IList<Sp_waitDownloadItem> listWaitDownloadItem);
    }
}
