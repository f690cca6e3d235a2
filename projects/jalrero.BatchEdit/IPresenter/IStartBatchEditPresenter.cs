/*
 * Presenter contract whose only own member is a parameterless Start call.
 */
using Renrafen.ToolBox.Common;

namespace jalrero.BatchEdit.IPresenter
{
    public interface IStartBatchEditPresenter : IPresenterBase
    {
        void Start();
    }
}
