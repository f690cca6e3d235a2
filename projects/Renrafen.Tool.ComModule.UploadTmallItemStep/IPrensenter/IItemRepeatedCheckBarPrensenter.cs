/*
 * Declares a presenter for the repeat-check bar with start and stop calls and a view for
 * embedding.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter
{
    public interface IItemRepeatedCheckBarPrensenter:ICommonPresenterBase
    {
        void Start(Sp_task taskId);
        void Stop();
        void Dispose();
        UserControl DisplayView { get; }

    }
}
