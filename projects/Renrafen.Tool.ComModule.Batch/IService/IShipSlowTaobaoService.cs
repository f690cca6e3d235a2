/*
 * Declares a batch contract that loads view rows, checks a raw slow-ship string, and saves the
 * rows either with a numeric value or from the list alone.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface IShipSlowTaobaoService : ICommonServiceBase
    {
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);

        bool IsRightForShipSlow(string shipSlow);

        void Save(IList<BatchItemViewEntity> list, double shipSlow);

        void Save(IList<BatchItemViewEntity> list);
    }
}
