/*
 * Declares a preview dialog contract on the Taobao description presenter type. It fills a list box
 * with description entities and refreshes its display for the selected entity.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IDescription_PreviewTaobaoView : ToolBox.Common.IViewBase
    {
        IDescriptionTaobaoPresenter DescriptionTaobaoPresenter { get; set; }

        void ShowView();
        void InitListBox(IList<DescriptionViewEntity> list);
        void RefreshView(DescriptionViewEntity selectedViewEntity);
        void CloseView();
    }
}
