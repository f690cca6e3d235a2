/*
 * Declares a presenter with Start, an OnFinish that receives a success flag and error text, and
 * OnUpdateBackground.
 */
using Renrafen.ToolBox.Common;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface ISysBaseDataPresenter : IPresenterBase
    {
        void Start();

        void OnFinish(bool suc, string errMsg);

        void OnUpdateBackground();
    }
}
