/*
 * Presenter contract whose only added member, Start, takes the message string.
 */
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IShowMessagePresenter : IPresenterBase
    {
        void Start(string msg);
    }
}
