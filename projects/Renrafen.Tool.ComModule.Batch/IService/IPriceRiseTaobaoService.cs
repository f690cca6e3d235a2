/*
 * Declares a batch contract that loads view rows, checks a raw price-rise string, and saves the
 * rows either with a numeric rise or from the list alone.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface IPriceRiseTaobaoService : ICommonServiceBase
    {
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);

        bool IsRightForPriceRise(string priceRise);

        void Save(IList<BatchItemViewEntity> list, double priceRise);

        void Save(IList<BatchItemViewEntity> list);
    }
}
