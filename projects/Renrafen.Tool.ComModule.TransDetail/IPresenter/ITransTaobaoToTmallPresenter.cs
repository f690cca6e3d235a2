/*
 * Declares the Tmall conversion presenter. It is driven by task id, exposes a view and raises
 * convertFinished, which carries no arguments.
 */
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    public delegate void ConvertFinished();
    public interface ITransTaobaoToTmallPresenter : ICommonPresenterBase
    {
        void TransToTmall(int taskId);
        void Start(int taskId);
        void Stop();
        void Dispose();
        UserControl DisplayView
        {
            get;
        }
        event ConvertFinished convertFinished;
    }
}
