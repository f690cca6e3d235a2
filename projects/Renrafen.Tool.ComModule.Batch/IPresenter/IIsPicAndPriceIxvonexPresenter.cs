namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using System.Collections.Generic;
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// Ixvonex picture and price authorisation flags; preview and save take the same arguments.
    /// </summary>
    public interface IIsPicAndPriceIxvonexPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnPreviewChange(IList<BatchItemViewEntity> sourceViewEntityList, bool isPicAuthOffer, bool isPriceAuthOffer);

        /// <summary>
        /// The flags should match the last preview, so that what is saved is what was shown.
        /// </summary>
        void OnSaveChange(IList<BatchItemViewEntity> sourceViewEntityList, bool isPicAuthOffer, bool isPriceAuthOffer);
    }
}
