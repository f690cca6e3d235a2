using Renrafen.CommonUtil;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    /// <summary>
    /// 用于处理条件排序发生改变时，上传到上一级的事件
    /// </summary>
    /// <param name="listCondition">存储改变后的条件集合</param>
    delegate void ConditionChangedHandler(IList<ConditionViewEntity> listCondition);
}
