using Renrafen.CommonUtil;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    /// <summary>
    /// condition被点击时的下发事件 
    /// </summary>
    /// <param name="sender">发送事件对象</param>
    /// <param name="bean">事件的参数，是被点击的Condition的Bean</param>
    delegate void ConditionClickHandler(ConditionLayoutPanel sender, Bean bean);
}
