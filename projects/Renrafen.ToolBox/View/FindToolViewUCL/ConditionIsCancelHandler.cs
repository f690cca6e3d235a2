/*
 * Declares ConditionCancelHandler, although the file is named ConditionIsCancelHandler; the
 * delegate receives one ConditionViewEntity.
 */
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    delegate void ConditionCancelHandler(ConditionViewEntity conditon);
}
