// SecondItemRepeatedCheckService: the Tmall steps' implementer of their ISecondItemRepeatedCheckService (no part holds it), the same as the Taobao steps' (part 036): it passes the repeat marks to this module's SecondItemRepeatedCheckDao.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IDao;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IService;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Service
{
    public class SecondItemRepeatedCheckService : CommonBaseService, ISecondItemRepeatedCheckService
    {
        private ISecondItemRepeatedCheckDao _secondItemRepeatedCheckDao = null;

        public SecondItemRepeatedCheckService(ISecondItemRepeatedCheckDao secondItemRepeatedCheckDao)
        {
            _secondItemRepeatedCheckDao = secondItemRepeatedCheckDao;
            RegisterDao(_secondItemRepeatedCheckDao);
        }

        public void DelOrUpdateSpItem(IList<int> itemDelId, Dictionary<int, string> dicItemIdAndOnlinekey, Dictionary<int, string> dicItemIdAndShowUrl)
        {
            _secondItemRepeatedCheckDao.DelOrUpdateSpItem(itemDelId, dicItemIdAndOnlinekey, dicItemIdAndShowUrl);
        }
    }
}
