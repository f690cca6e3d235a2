namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using System.Collections.Generic;
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// Ixvonex mixed-batch support flag; preview and save take the same arguments.
    /// </summary>
    public interface IIsSupportMixIxvonexPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnPreviewChange(IList<BatchItemViewEntity> sourceViewEntityList, bool isSupport);

        void OnSaveChange(IList<BatchItemViewEntity> sourceViewEntityList, bool isSupport);
    }
}
