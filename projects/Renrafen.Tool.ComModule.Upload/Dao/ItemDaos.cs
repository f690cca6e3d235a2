// The upload module's item-table daos that DaoRegister names and no part holds, written from their interfaces (ISpItemDao, ISpItemContentDao, ISpSysSortDao, ISpCustomPropertyValueDao) and their callers, in the shape of the module's SpPicturesDao.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    /// <summary>
    /// 商品
    /// </summary>
    class SpItemDao : CommonBaseDao, ISpItemDao
    {
        public Sp_item Get(int id)
        {
            return Session.GetEntityByKey<Sp_item>(id);
        }

        public void UpdateSpItem(Sp_item item)
        {
            Session.UpdateByKey<Sp_item>(item);
        }
    }

    /// <summary>
    /// 商品描述
    /// </summary>
    class SpItemContentDao : CommonBaseDao, ISpItemContentDao
    {
        public Sp_itemContent GetEntityByItemId(int itemId)
        {
            return Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", new object[] { itemId });
        }
    }

    /// <summary>
    /// 商品的平台类目
    /// </summary>
    class SpSysSortDao : CommonBaseDao, ISpSysSortDao
    {
        public Sp_sysSort GetEntityByItemId(int itemId)
        {
            return Session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", new object[] { itemId });
        }
    }

    /// <summary>
    /// 商品的自定义属性值
    /// </summary>
    class SpCustomPropertyValueDao : CommonBaseDao, ISpCustomPropertyValueDao
    {
        public IList<Sp_customPropertyValue> GetEntityListByItemId(int itemId)
        {
            IList<Sp_customPropertyValue> list = Session.GetEntityListByWhere<Sp_customPropertyValue>("itemId={0}", new object[] { itemId });
            return list ?? new List<Sp_customPropertyValue>();
        }
    }
}
