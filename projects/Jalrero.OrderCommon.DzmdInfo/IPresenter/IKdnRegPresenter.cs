/*
 * Presenter contract with a parameterless Start and Reg, which takes four strings and returns a
 * string.
 */
using Jalrero.API;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IKdnRegPresenter : IPresenterBase
    {
        void Start();
        string Reg(string name, string mobile, string siteUrl, string joinTime);
    }
}
