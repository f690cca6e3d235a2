/*
 * Presenter contract for a progress view. It is started with a task, can be stopped and disposed,
 * and exposes the UserControl that shows its display.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Windows.Forms;
namespace Renrafen.Tool.ComModule.UploadItemStep.IPrensenter
{
    //第二步商品重复检查的进度条界面
    public interface IItemRepeatedCheckBarPrensenter : Renrafen.ToolBox.Common.ICommonPresenterBase
    {
        void Start(Sp_task taskId);
        void Stop();
        void Dispose();
        UserControl DisplayView { get; }
        
    }
}
