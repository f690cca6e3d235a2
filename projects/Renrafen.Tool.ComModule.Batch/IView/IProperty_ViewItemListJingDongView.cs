/*
 * A view contract whose only own member shows a sort name with item names.
 */
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IProperty_ViewItemListJingDongView : Renrafen.ToolBox.Common.IViewBase
    {
        void ShowView(string sortName, IList<string> itemNameList);
    }
}
