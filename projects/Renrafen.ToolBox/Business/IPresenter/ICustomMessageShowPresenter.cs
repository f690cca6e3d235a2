/*
 * Presenter contract that opens the message display view from a nested map, where each outer
 * string key holds its own string-to-string dictionary.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Business.IPresenter
{
    /// <summary>
    /// 团队消息显示界面业务接口
    /// </summary>
    public interface ICustomMessageShowPresenter : IPresenterBase
    {
        void StarCustomMessageShowView(Dictionary<string, Dictionary<string, string>> dicPddActive);
    }
}
