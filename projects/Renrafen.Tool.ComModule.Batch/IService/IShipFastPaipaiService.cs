/*
 * Declares a batch contract that loads view rows, checks a raw fast-ship string, and saves the
 * rows either with a numeric value or from the list alone.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface IShipFastPaipaiService : ICommonServiceBase
    {
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);

        bool IsRightForShipFast(string shipFast);

        void Save(IList<BatchItemViewEntity> list, double shipFast);

        void Save(IList<BatchItemViewEntity> list);
    }
}
