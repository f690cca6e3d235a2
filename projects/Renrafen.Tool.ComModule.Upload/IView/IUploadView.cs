/*
 * Declares the upload screen, which receives either a progress-bar control or an upload-result
 * control as a UserControl.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IPresenter;

namespace Renrafen.Tool.ComModule.Upload.IView
{
    public interface IUploadView:IViewBase
    {
        IUploadPresenter Presenter { get; set; }
        void ShowProcessBar(UserControl progressBarView);
        void ShowUploadResult(UserControl uploadResultView);
    }
}
