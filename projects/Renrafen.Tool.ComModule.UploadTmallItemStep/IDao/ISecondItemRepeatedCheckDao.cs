/*
 * Declares one write that takes item ids to delete plus id-keyed online-key and show-URL maps.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IDao
{
    public   interface ISecondItemRepeatedCheckDao : ICommonDaoBase
    { 
        void DelOrUpdateSpItem(IList<int> itemDelId, Dictionary<int, string> dicItemIdAndOnlinekey, Dictionary<int, string> dicItemIdAndShowUrl);
    }
}
