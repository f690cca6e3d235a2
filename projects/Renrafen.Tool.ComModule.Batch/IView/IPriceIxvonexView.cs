using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// Price screen for Ixvonex items, which uses the Ixvonex view entity.
    /// </summary>
    public interface IPriceIxvonexView : ToolBox.Common.IViewBase
    {
        IPriceIxvonexPresenter PriceIxvonexPresenter { get; set; }

        void ShowView();
        void CloseView();
        void ShowChangeResult(string errorInfo);
        void IntialView(IList<IxvonexViewEntity> sourceViewEntityList);
    }
}
