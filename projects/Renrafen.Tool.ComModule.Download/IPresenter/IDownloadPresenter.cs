/*
 * Presenter contract that starts a detail download for a task id and shows it in DisplayView. It
 * raises DownloadFinished with that task id, and exposes Stop to halt a run and Dispose to release
 * it.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Reflect;
using Renrafen.ToolBox.Reflect.RegisterView;
using Renrafen.Tool.ComModule.Download.Dao;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.Register;
using System.Windows.Forms;
namespace Renrafen.Tool.ComModule.Download.IPresenter
{
    public delegate void DownloadFinished(int taskId);
    public interface IDownloadPresenter : ICommonPresenterBase
    {
        event DownloadFinished DownloadFinished;
        /// <summary>
        /// 开始下货品详情
        /// </summary>
        void Start(int taskId);
        void Stop();
        void Dispose();
        UserControl DisplayView { get; }

    }
}
