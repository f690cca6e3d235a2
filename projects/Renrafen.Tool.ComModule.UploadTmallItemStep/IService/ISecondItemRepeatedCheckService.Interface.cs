/*
 * Declares a service contract with one operation that takes item ids plus two dictionaries that
 * map item ids to strings.
 */
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IService
{
    public interface ISecondItemRepeatedCheckService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
        //这里传入的是重复的标题的宝贝
        void DelOrUpdateSpItem(IList<int> itemDelId, Dictionary<int, string> dicItemIdAndOnlinekey, Dictionary<int, string> dicItemIdAndShowUrl);
    }
}
