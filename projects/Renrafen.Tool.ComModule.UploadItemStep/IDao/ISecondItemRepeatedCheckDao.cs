/*
 * Data-access contract that applies the duplicate-check outcome to items.
 */
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.UploadItemStep.IDao
{
    public interface ISecondItemRepeatedCheckDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        /// <summary>
        /// Ids to delete come as a list, and both string maps are keyed by item id.
        /// </summary>
        void DelOrUpdateSpItem(IList<int> itemDelId, Dictionary<int, string> dicItemIdAndOnlinekey, Dictionary<int, string> dicItemIdAndShowUrl);
    }
}
