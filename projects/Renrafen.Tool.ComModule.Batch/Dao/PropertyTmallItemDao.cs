/*
 * Reads and writes item, category and property rows through the inherited Session for a batch
 * property tool. List lookups turn an id list into a comma-joined IN clause, and they return null
 * rather than an empty list when the input is null or empty. The single-row lookups go by key or
 * by the first match. UpdateSpProperty rewrites an item's property rows one group at a time: it
 * deletes each group once, then inserts the new values.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.ComModule.Batch.Dao {

    public class PropertyTmallItemDao : CommonBaseDao, Renrafen.Tool.ComModule.Batch.IDao.IPropertyTmallItemDao {

        /// <summary>
        /// Builds "1,2,3," from the ids, and the trim turns it into "1,2,3" for the IN clause on
        /// the itemId column.
        /// </summary>
        public System.Collections.Generic.IList<Renrafen.Tool.ComModule.DbEntity.Sp_sysSort> GetSpSysSortList(System.Collections.Generic.IList<int> itemIdList) {
            if ((itemIdList == null) 
                        || (itemIdList.Count <= 0)) {
                return null;
            }
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (int itemId in itemIdList) {
                builder.Append((itemId + ","));
            }
            return base.Session.GetEntityListByWhere<Sp_sysSort>(string.Format("itemId in({0})", 
                        builder.ToString().Trim(new char[] {
                            ','
                        })), null);
        }

        /// <summary>
        /// Matches the itemId column of Cp_item, not its id column, so several rows can come back
        /// for one id.
        /// </summary>
        public System.Collections.Generic.IList<Renrafen.Tool.ComModule.DbEntity.Cp_item> GetCpItemById(System.Collections.Generic.IList<int> idList) {
            if ((idList == null) 
                        || (idList.Count <= 0)) {
                return null;
            }
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (int id in idList) {
                builder.Append((id + ","));
            }
            return base.Session.GetEntityListByWhere<Cp_item>(string.Format("itemId in ({0})", 
                        builder.ToString().Trim(new char[] {
                            ','
                        })), null);
        }

        /// <summary>
        /// Looks up by the id column, and reads ItemId from the first match directly, so a matching
        /// row is expected.
        /// </summary>
        public int GetItemIdByCpitemId(int cpId) {
            return base.Session.GetFristEntityByWhere<Cp_item>("id={0}", new object[] {
                        cpId
                    }).ItemId;
        }

        /// <summary>
        /// Names come back in the order of the returned rows, so they may not match the order of
        /// itemIdList. An empty query result gives null.
        /// </summary>
        public System.Collections.Generic.IList<string> GetItemNames(System.Collections.Generic.IList<int> itemIdList) {
            System.Collections.Generic.IList<Sp_item> spItemlist;
            if ((itemIdList == null) 
                        || (itemIdList.Count <= 0)) {
                return null;
            }
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (int itemId in itemIdList) {
                builder.Append((itemId + ","));
            }
            // The extra string array holding "name" is passed along with the IN filter on the id
            // column.
            spItemlist = base.Session.GetEntityListByWhere<Sp_item>(string.Format("id in({0})", 
                        builder.ToString().Trim(new char[] {
                            ','
                        })), null, new string[] {
                            "name"
                        });
            if ((spItemlist == null) 
                        || (spItemlist.Count <= 0)) {
                return null;
            }

            var  nameList = new System.Collections.Generic.List<string>();
            
            foreach (Sp_item sp_item in spItemlist) {
                nameList.Add(sp_item.Name);
            }
            return nameList;
        }

        public int GetShopIdByItemId(int itemId) {
            return base.Session.GetEntityByKey<Sp_item>(itemId).Shopid;
        }

        public void UpdateCpItem(Renrafen.Tool.ComModule.DbEntity.Cp_item item) {
            base.Session.UpdateByKey<Cp_item>(item);
        }

        /// <summary>
        /// When nothing matches, it returns a new, empty Sp_sysSort instead of null, so callers can
        /// read fields without a null check.
        /// </summary>
        public Renrafen.Tool.ComModule.DbEntity.Sp_sysSort GetItemSysSort(int itemId) {
            Sp_sysSort sort = null;
            sort = base.Session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", new object[] {
                        itemId
                    });
            if (sort == null) {
                sort = new Sp_sysSort();
            }
            return sort;
        }

        public Renrafen.Tool.ComModule.DbEntity.Sp_item GetItem(int itemId) {
            return base.Session.GetEntityByKey<Sp_item>(itemId);
        }

        /// <summary>
        /// Returns the id of the first item whose syssortkeys equals sortId.
        /// </summary>
        public int GetItemIdBySortId(int sortId) {
            return base.Session.GetFirstIdByWhere<Sp_item>("syssortkeys = {0}", new object[] {
                        sortId
                    });
        }

        /// <summary>
        /// For each item, a value such as "a:1" is grouped by its prefix before the first colon
        /// ("a"). The first time a prefix is seen for that item, every stored property whose value
        /// starts with "a" is deleted. After that, each value is inserted. With "a:1" and "a:2",
        /// the delete runs once and both rows are inserted. If the delete ran for every value, it
        /// would wipe the rows just inserted.
        /// </summary>
        public void UpdateSpProperty(Renrafen.Tool.ComModule.Batch.ViewEntity.PropertyTmallItemViewEntity viewEntity) {
            if ((viewEntity.ItemIdList != null) 
                        && (viewEntity.ItemIdList.Count > 0)) {
                foreach (int itemId in viewEntity.ItemIdList) {
                    // Reset for each item, so each prefix's delete runs once per item.
                    var  aliasnameList = new System.Collections.Generic.List<string>();
                    foreach (PropertyItem itemproperty in viewEntity.PropertyValueList) {
                        // Skips values with no colon (-1) or a leading colon (0), because they
                        // have no prefix to group by.
                        if (itemproperty.Value.IndexOf(":") <= 0)
                            continue;
                        var strAliasname =  itemproperty.Value.Substring(0, itemproperty.Value.IndexOf(":"));
                        if (!aliasnameList.Contains(strAliasname)) {
                            aliasnameList.Add(strAliasname);
                            base.Session.DeleteByWhere<Sp_property>("value like {0} and itemId = {1}", new object[] {
                                    (strAliasname+"%"),itemId});
                        }
                        Sp_property spProperty=new Sp_property();
                        spProperty.Itemid=itemId;
                        spProperty.Sysid=1;
                        spProperty.Propertyid = DataConvert.ToInt(itemproperty.PropertyId);
                        spProperty.Name = itemproperty.Name;
                        spProperty.Value = itemproperty.Value;
                        spProperty.Modifytime=System.DateTime.Now;
                        spProperty.Issellpro=0;
                        spProperty.Aliasname = itemproperty.Aliasname;
                        spProperty.Shopid=itemproperty.shopId;
                        base.Session.Insert<Sp_property>(spProperty);
                    }
                }
            }
        }
    }
}
