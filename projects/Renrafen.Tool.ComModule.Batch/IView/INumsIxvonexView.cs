using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// Stock screen for Ixvonex items, which uses the Ixvonex view entity.
    /// </summary>
    public interface INumsIxvonexView : ToolBox.Common.IViewBase
    {
        INumsIxvonexPresenter NumsIxvonexPresenter { get; set; }

        /// <summary>
        /// Takes Ixvonex entities, not batch item entities.
        /// </summary>
        void IntialView(IList<IxvonexViewEntity> sourceViewEntityList);

        void ShowView();

        void CloseView();

        void ShowChangeResult(string errorInfo);
    }
}
