namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using System.Collections.Generic;
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// Ixvonex stock editing; there is no preview step, and the target list is saved as it stands.
    /// </summary>
    public interface INumsIxvonexPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnSave(IList<IxvonexViewEntity> targetViewEntityList);
    }
}
