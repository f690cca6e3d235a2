/*
 * Service contract that passes on the duplicate-check outcome, with the same signature as the
 * data-access method: ids to delete and two string maps keyed by item id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.IService
{
    public interface ISecondItemRepeatedCheckService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
        void DelOrUpdateSpItem(IList<int> itemDelId, Dictionary<int, string> dicItemIdAndOnlinekey, Dictionary<int, string> dicItemIdAndShowUrl);
    }
}
