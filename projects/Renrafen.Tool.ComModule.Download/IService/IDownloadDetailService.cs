/*
 * Service contract that downloads item details from a DownloadItemInfoViewEntity, reports progress
 * through DownloadItemInfoProgressChanged and signals completion through DownloadEnd; StopDownload
 * halts it.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Reflect;
using Renrafen.ToolBox.Reflect.RegisterView;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.ComModule.Download.Dao;
using Renrafen.Tool.ComModule.Download.Register;
namespace Renrafen.Tool.ComModule.Download.IService
{
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity viewEntity);
    public delegate void DownloadEndEventHandler(DownloadEndViewEntity viewEntity);
    /// <summary>
    /// These two delegates share their signatures with the handler types above but are distinct
    /// types, so C# will not assign one to the other directly.
    /// </summary>
    public delegate void FireDownloadEndDel(DownloadEndViewEntity viewEntity);
    public delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);
    public interface IDownloadDetailService : ICommonServiceBase
    {
        event ProgressChangedEventHandler DownloadItemInfoProgressChanged;
        event DownloadEndEventHandler DownloadEnd;
        void StartDownload(DownloadItemInfoViewEntity downloadDetailViewEntity);
        void StopDownload();
    }
}
