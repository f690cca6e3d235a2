/*
 * Service front for the repeated-item check step. It holds one ISecondItemRepeatedCheckDao,
 * registers it in the constructor, and forwards DelOrUpdateSpItem to it with the same three
 * arguments.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.UploadItemStep.IDao;
using Renrafen.Tool.ComModule.UploadItemStep.IService;

namespace Renrafen.Tool.ComModule.UploadItemStep.Service
{
    public class SecondItemRepeatedCheckService : CommonBaseService,ISecondItemRepeatedCheckService
    {
        private ISecondItemRepeatedCheckDao _secondItemRepeatedCheckDao = null;

        public SecondItemRepeatedCheckService(ISecondItemRepeatedCheckDao SecondItemRepeatedCheckDao)
        {
            _secondItemRepeatedCheckDao = SecondItemRepeatedCheckDao;
            RegisterDao(_secondItemRepeatedCheckDao);//强制性登记DAO,以便他们之间的Session统一.
        }

        #region 统一标记重复的物品

        /// <summary>
        /// 统一标记重复的物品
        /// </summary>
        /// <param name="itemDelId"></param>
        /// <param name="dicItemIdAndOnlinekey"></param>
        /// <param name="dicItemIdAndShowUrl"></param>
        public void DelOrUpdateSpItem(IList<int> itemDelId, Dictionary<int, string> dicItemIdAndOnlinekey, Dictionary<int, string> dicItemIdAndShowUrl)
        {
            // In SecondItemRepeatedCheckDao the deletion list is processed before the online-key
            // updates. The show-URL dictionary must cover the online-key ids as described there.
            _secondItemRepeatedCheckDao.DelOrUpdateSpItem(itemDelId, dicItemIdAndOnlinekey, dicItemIdAndShowUrl);
        }

        #endregion
    }
}
