/*
 * Declares a ship-way batch contract that loads view rows and checks a price string. It saves a
 * ship way code and name in one of three forms: alone, with slow, fast and EMS values, or with a
 * template id and flag.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface IShipWayPaipaiService : ICommonServiceBase
    {
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);

        bool IsRightForBuyer(string shipPrice);

        void Save(IList<BatchItemViewEntity> list,string shipWay, string shipWayName);

        void Save(IList<BatchItemViewEntity> list, string shipWay, string shipWayName, double shipSlow, double shipFast, double shipEMS);

        void Save(IList<BatchItemViewEntity> list, string shipWay, string shipWayName, int shipTplId, string useShipTpl);
    }
}
