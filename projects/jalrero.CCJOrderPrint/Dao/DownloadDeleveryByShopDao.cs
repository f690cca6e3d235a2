// DownloadDeleveryByShopDao: the dao that DownloadDeleveryByShopService (part 022) takes, after the Pinduoduo tool's (part 124); that service calls none of its members (its DownloadDelevery is empty in the part), so it holds none.
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.CCJOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.CCJOrderPrint.IDao;

namespace jalrero.CCJOrderPrint.Dao
{
    public class DownloadDeleveryByShopDao : CommonBaseDao, IDownloadDeleveryByShopDao, IDaoBase
    {
    }
}
