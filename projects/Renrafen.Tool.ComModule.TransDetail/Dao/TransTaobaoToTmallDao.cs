// Renrafen.Tool.ComModule.TransDetail.Dao.TransTaobaoToTmallDao: an item's properties and sell properties read and rewritten for Tmall, written from ITransTaobaoToTmallDao and its service.
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.Dao
{
    public class TransTaobaoToTmallDao : CommonBaseDao, ITransTaobaoToTmallDao, IDaoBase
    {
        public IList<Sp_property> GetSpPropertyList(int itemId)
        {
            return Session.GetEntityListByWhere<Sp_property>("itemId={0} order by id asc", itemId);
        }

        public IList<Sp_sellProperty> GetSpSellPropertyList(int itemId)
        {
            return Session.GetEntityListByWhere<Sp_sellProperty>("itemId={0} order by id asc", itemId);
        }

        public Sp_item GetItem(int itemId)
        {
            return Session.GetFristEntityByWhere<Sp_item>("id={0}", itemId);
        }

        public void InsertSpPro(IList<Sp_property> proList)
        {
            if (proList != null && proList.Count > 0)
            {
                Session.InsertList(proList);
            }
        }

        public void InsertSpSellPro(IList<Sp_sellProperty> sellProList)
        {
            if (sellProList != null && sellProList.Count > 0)
            {
                Session.InsertList(sellProList);
            }
        }

        public void DeleteSpProAndSellPro(int itemId)
        {
            Session session = this.Session;
            session.DeleteByWhere<Sp_property>("itemId={0}", itemId);
            session.DeleteByWhere<Sp_sellProperty>("itemId={0}", itemId);
        }

        public IList<int> GetItemIdListByTaskId(int taskId)
        {
            return Session.GetEntityListByWhere<Sp_item>("taskId={0} order by id asc", taskId).Select(i => i.Id).ToList();
        }

        public void DeleteNotSellProperty(int itemId)
        {
            Session.DeleteByWhere<Sp_property>("itemId={0} and (isSellPro=0 or isSellPro is null)", itemId);
        }

        public Sp_sysSort GetItemSysSort(int itemId)
        {
            return Session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
        }
    }
}
