/*
 * Reads and writes a shop's configuration data through the inherited Session: shop records,
 * categories, brands, shipping entries, picture folders, size-mapping templates and sales
 * catalogs. Each Save method that takes a list and a shopId follows one sync pattern. It loads the
 * shop's current rows, matches each incoming item to one of them with a private GetOld… helper,
 * updates matches under the old Id or inserts the rest, then hard-deletes every old row left
 * unmatched, all in one transaction that is rolled back, logged and rethrown on error. The
 * user-sort and shop-sort saves add a second pass that rewrites parent links and paths once every
 * item holds an Id. SaveUserSortToSysSort copies user sorts into Sys_sysSort without beginning a
 * transaction, allocating ids itself and soft-deleting rows it did not touch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.CommonUtil;
using System.Data;

namespace Renrafen.ToolBox.Dao.ToolServer
{
    /// <summary>
    /// Implements IShopDataDao on top of BaseDao, whose Session supplies the queries, writes and
    /// transaction calls made here; the class declares no fields of its own.
    /// </summary>
    internal class ShopDataDao : BaseDao, IShopDataDao
    {

        #region IShopDataDao 成员
        /// <summary>
        /// 保存sn_bookSalescatalog
        /// </summary>
        /// <param name="newList"></param>
        /// <param name="shopId"></param>
        public void SaveBookSalescatalog(IList<Sn_bookSalescatalog> newList, int shopId)
        {
            // A null list leaves the table untouched, whereas an empty list passes through and,
            // with nothing matched, ends with every existing catalog row of the shop deleted.
            if (newList == null)
            {
                return;
            }
            // The shop's current rows are read before the transaction begins; this list also
            // serves as the set of rows still to delete, shrinking as incoming items claim them.
            IList<Sn_bookSalescatalog> listOldSalescatalog = Session.GetEntityListByWhere<Sn_bookSalescatalog>("shopid={0}", shopId);
            Sn_bookSalescatalog oldSalescatalog = null;
            try
            {
                Session.BeginTransaction();
                if (newList.Count > 0)
                {
                    for (int i = 0; i < newList.Count; i++)
                    {
                        // Matching compares the incoming item's own ShopId, which is only
                        // overwritten with shopId below, so an item must already carry this shop's
                        // id to be recognised; otherwise it is inserted and the old row with the
                        // same code falls to the delete step.
                        oldSalescatalog = GetOldSalescatalog(listOldSalescatalog, newList[i]);
                        if (oldSalescatalog == null)
                        {
                            newList[i].ShopId = shopId;
                            // The entity returned by Insert replaces the entry in the caller's
                            // list, so after the call the list holds what Insert returned.
                            newList[i] = Session.Insert<Sn_bookSalescatalog>(newList[i]);
                        }
                        else
                        {
                            // Taking the old Id turns the incoming item into an update of the
                            // existing row, so UpdateByKey overwrites that row with every incoming
                            // value.
                            newList[i].Id = oldSalescatalog.Id;
                            newList[i].ShopId = shopId;
                            newList[i] = Session.UpdateByKey<Sn_bookSalescatalog>(newList[i]);
                            // Removing the matched row keeps it out of the delete step and stops a
                            // second incoming item with the same code from matching it again; such
                            // a duplicate is inserted as a new row. Example: old codes {A, B} and
                            // incoming {A, A} update A, insert a second A and delete B.
                            listOldSalescatalog.Remove(oldSalescatalog);
                        }
                    }
                }
                // Ids of all old rows no incoming item claimed are joined into the text of an
                // id-in filter; an empty result means there is nothing to delete.
                string toDeleteSalescatalogIds = Sn_bookSalescatalog.ConnectValuesWithChar(listOldSalescatalog, "id", WrapCharType.NoWrap, true);
                if (!string.IsNullOrEmpty(toDeleteSalescatalogIds))
                {
                    string whereStr = "id in (" + toDeleteSalescatalogIds + ")";
                    Session.DeleteByWhere<Sn_bookSalescatalog>(whereStr);
                }
                // The commit covers every insert, update and delete above, so the shop's catalog
                // changes together or, on failure, not at all.
                Session.Commit();
            }
            catch (Exception ex)
            {
                // On any failure the transaction is rolled back, the exception logged and then
                // rethrown to the caller.
                Session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// 更新店铺数据
        /// </summary>
        /// <param name="shop"></param>
        public void UpdateShopInfo(Sys_shop shop)
        {
            // A null shop is ignored; otherwise the row with the shop's key is overwritten with
            // its values.
            if (shop == null)
            {
                return;
            }
            Session.UpdateByKey<Sys_shop>(shop);
        }
        /// <summary>
        /// 获得店铺品牌列表
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Cp_Brand> GetBrandList(int shopId)
        {
            // Returns every brand row of the shop; unlike the shop and shop-sort queries, no
            // isDelete filter is applied.
            return Session.GetEntityListByWhere<Cp_Brand>("shopId={0}", shopId);
        }
        /// <summary>
        /// 获得售后物流列表
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_ShopAfterSaleShip> GetAfterSaleShipList(int shopId)
        {
            // Returns every after-sale shipping row of the shop, with no delete flag filter.
            return Session.GetEntityListByWhere<Sys_ShopAfterSaleShip>("shopId={0}", shopId);
        }
        /// <summary>
        /// 获得指定系统类型的,isdelete=0的店铺列表
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetShopsBySysId(int sysId)
        {
            // Shops whose isDelete is anything but 0 are left out; sysId fills the {0}
            // placeholder.
            string whereStr = "isDelete=0 and sysId={0}";
            return Session.GetEntityListByWhere<Sys_shop>(whereStr, sysId);
        }
        /// <summary>
        /// 获得IsDelete为0的店铺
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetShops()
        {
            string whereStr = "isDelete=0";
            // The where text has no placeholders, so the cast passes null as the argument array
            // itself rather than as one null argument.
            return Session.GetEntityListByWhere<Sys_shop>(whereStr, (object[])null);
        }
        /// <summary>
        /// 通过店铺Id获得shop
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return Session.GetEntityByKey<Sys_shop>(shopId);
        }
        /// <summary>
        /// 根据店铺Id获得店铺分类
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        public IList<Sys_shopSort> GetShopSortsByShopId(int shopId)
        {
            // Both the delete flag and the shop id go in as placeholder arguments; only rows with
            // isDelete 0 are returned.
            string whereStr = "isDelete={0} and shopId={1}";
            return Session.GetEntityListByWhere<Sys_shopSort>(whereStr, 0, shopId);
        }

        /// <summary>
        /// 根据分类表中的列表生成最新的Sys_sysSort
        /// </summary>
        /// <param name="sortList"></param>
        /// <returns></returns>
        private Dictionary<string, Sys_sysSort> GetSysSortDic(IList<Sys_sysSort> sortList)
        {
            // Indexes sort rows by their Keys text; a later row with the same key replaces an
            // earlier one, and lookups are case-sensitive, unlike the case-insensitive matching in
            // the GetOld… helpers.
            Dictionary<string, Sys_sysSort> dic = new Dictionary<string, Sys_sysSort>();
            // Null or empty input yields an empty dictionary, never null, so callers can query it
            // without a check.
            if ((sortList == null) || (sortList.Count <= 0))
            {
                return dic;
            }
            for (int i = 0; i < sortList.Count; i++)
            {
                dic[sortList[i].Keys] = sortList[i];
            }
            return dic;
        }
        /// <summary>
        /// 将User_sort中的分类保存到Sys_sysSort中
        /// </summary>
        /// <param name="userSortList"></param>
        public void SaveUserSortToSysSort(IList<User_sort> userSortList)
        {
            // Nothing is written for a null or empty list, so the soft-delete at the end cannot
            // run either.
            if ((userSortList == null) || (userSortList.Count <= 0))
            {
                return;
            }
            Sys_sysSort sysSort = null;
            // Reads the current highest Sys_sysSort id to seed the ids given to new rows.
            int maxSysSortId = Session.ExecuteScalarToInt("select top (1) id from Sys_sysSort with(nolock) order by id desc");
            // New ids start above the larger of 100000000 and the current highest id. Example:
            // with highest id 100000050 the first item, if new, gets 100000051; with highest id
            // 5000 it gets 100000001.
            int minId = 100000000;
            if (maxSysSortId > minId)
            {
                minId = maxSysSortId;
            }
            // dtNow is the cutoff for the soft-delete at the end: active rows of the system whose
            // modify time is still before it were not touched in this run.
            DateTime dtNow = DateTime.Now;
            int sysId = 0;
            // The pause puts at least a second between the cutoff and every modify time written in
            // the loop, so rows refreshed here fall clearly after dtNow, which is compared only to
            // the second.
            System.Threading.Thread.Sleep(1000);
            IList<Sys_sysSort> listNew = new List<Sys_sysSort>();
            IList<Sys_sysSort> listOld = null;
            Dictionary<string, Sys_sysSort> oldSortDic = null;
            for (int i = 0; i < userSortList.Count; i++)
            {
                sysId = userSortList[i].SysId;
                // The counter advances for every item, existing ones included, so ids can skip
                // numbers: with items new, existing, new, the two new rows get the first and third
                // ids.
                minId += 1;
                // Existing rows are loaded once, with the sysId of the first item, and that
                // dictionary is used for every later item whatever its own SysId.
                if (oldSortDic == null)
                {
                    listOld = Session.GetEntityListByWhere<Sys_sysSort>("sysId={0}", new object[] { sysId }, true);
                    oldSortDic = GetSysSortDic(listOld);
                }
                if (!oldSortDic.ContainsKey(userSortList[i].SortKey))
                {
                    sysSort = new Sys_sysSort();
                    // The id is set here from the counter, together with fixed defaults for a
                    // confirmed, undeleted top-level sort.
                    sysSort.Id = minId;
                    sysSort.Del = 0;
                    sysSort.Hassellinfo = 0;
                    sysSort.Isconfirm = true;
                    sysSort.IsNewSellPro = false;
                    sysSort.Keys = userSortList[i].SortKey;
                    sysSort.Levels = 1;
                    sysSort.Modifytime = DateTime.Now;
                    sysSort.Name = userSortList[i].SortName;
                    sysSort.Parentid = 0;
                    sysSort.Parentkey = string.Empty;
                    sysSort.Path = userSortList[i].SortPath;
                    sysSort.Sysid = sysId;
                    // New rows are collected and written together after the loop, whereas existing
                    // rows are updated one by one inside it.
                    listNew.Add(sysSort);
                    continue;
                }
                else
                {
                    sysSort = oldSortDic[userSortList[i].SortKey];
                    // A known key that is already active keeps its data and only has its modify
                    // time refreshed. A key marked deleted is revived and overwritten with the
                    // incoming name and path.
                    if (sysSort.Del == 0)
                    {
                        sysSort.Modifytime = DateTime.Now;
                        Session.UpdateByKey<Sys_sysSort>(sysSort);
                        continue;
                    }
                    else
                    {
                        sysSort.Del = 0;
                        sysSort.Hassellinfo = 0;
                        sysSort.Isconfirm = true;
                        sysSort.IsNewSellPro = false;
                        sysSort.Keys = userSortList[i].SortKey;
                        sysSort.Levels = 1;
                        sysSort.Modifytime = DateTime.Now;
                        sysSort.Name = userSortList[i].SortName;
                        sysSort.Parentid = 0;
                        sysSort.Parentkey = string.Empty;
                        sysSort.Path = userSortList[i].SortPath;
                        sysSort.Sysid = sysId;
                        Session.UpdateByKey<Sys_sysSort>(sysSort);
                        continue;
                    }
                }
            }
            if (listNew.Count > 0)
            {
                // All new rows go in with one InsertList call once the loop is done.
                Session.InsertList<Sys_sysSort>(listNew);
            }
            // Active rows of the last item's sysId that were not refreshed in this run are
            // soft-deleted with del=1; the step only runs when that sysId is above 10. Example:
            // with dtNow 10:00:00, a row last modified at 09:55 is flagged and one refreshed at
            // 10:00:01 is kept.
            if (sysId > 10)
            {
                // The cutoff is written as a yyyy-MM-dd HH:mm:ss literal, so fractions of a second
                // are dropped from the comparison.
                string sql = "update Sys_sysSort set del=1,modifyTime=getdate() where sysid=" + sysId + " and del=0 and modifyTime<'" + dtNow.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                Session.ExecuteNonQuery(sql);
            }
        }
        /// <summary>
        /// 根据店铺Id和父亲Id获得店铺分类
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="parentSortId">父亲Id</param>
        /// <returns></returns>
        public IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId)
        {
            string whereStr = "isDelete={0} and shopId={1} and parentId={2}";
            // Returns the non-deleted children of one parent category in a shop; the flag, shop id
            // and parent id are all placeholder arguments.
            return Session.GetEntityListByWhere<Sys_shopSort>(whereStr, 0, shopId, parentSortId);
        }
        /// <summary>
        /// 根据Id获得店铺分类
        /// </summary>
        /// <param name="shopSortId"></param>
        /// <returns></returns>
        public Sys_shopSort GetShopSortById(int shopSortId)
        {
            return Session.GetEntityByKey<Sys_shopSort>(shopSortId);
        }

        /// <summary>
        /// 根据店铺Id获得店铺物流
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        public IList<Sys_shopShip> GetShopShipsByShopId(int shopId)
        {
            // Returns every shipping row of the shop, with no delete flag filter.
            return Session.GetEntityListByWhere<Sys_shopShip>("shopId={0}", shopId);
        }
        /// <summary>
        /// 根据Id获得店铺物流
        /// </summary>
        /// <param name="shopShipId"></param>
        /// <returns></returns>
        public Sys_shopShip GetShopShipById(int shopShipId)
        {
            return Session.GetEntityByKey<Sys_shopShip>(shopShipId);
        }
        /// <summary>
        /// 获得规格码模板
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_sizeMappingTemplate> GetSizeMappingTemplateList(int shopId)
        {
            string whereStr = "shopid={0}";
            return Session.GetEntityListByWhere<Sys_sizeMappingTemplate>(whereStr, shopId);
        }
        /// <summary>
        /// 获得规格码模板
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_sizeMappingTemplate GetSizeMappingTemplateById(int id)
        {
            return Session.GetEntityByKey<Sys_sizeMappingTemplate>(id);
        }
        /// <summary>
        /// 通过店铺Id和规格码模板Id获得规格码模板
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public Sys_sizeMappingTemplate GetSizeMappingTemplateByShopIdAndTempId(int shopId, int templateId)
        {
            string whereStr = "shopid={0} and template_id={1}";
            // Looks up one template by the same shop and template_id pair that
            // GetOldSizeMappingTemplate matches on.
            return Session.GetFristEntityByWhere<Sys_sizeMappingTemplate>(whereStr, shopId, templateId);
        }
        /// <summary>
        /// 通过图片目录Id，获得图片目录
        /// </summary>
        /// <param name="pictureCategoryId"></param>
        /// <returns></returns>
        public Sys_pictureCategory GetPictureCategory(int pictureCategoryId)
        {
            return Session.GetEntityByKey<Sys_pictureCategory>(pictureCategoryId);
        }
        /// <summary>
        /// 通过店铺Id，获得图片目录列表
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_pictureCategory> GetPictureCategoryList(int shopId)
        {
            return Session.GetEntityListByWhere<Sys_pictureCategory>("shopId={0}", shopId);
        }

        /// <summary>
        /// 插入或更新店铺
        /// </summary>
        /// <param name="shop"></param>
        public void InsertOrUpdateShop(Sys_shop shop)
        {
            // A null shop is ignored; otherwise InsertOrUpdateByKey writes it by its key.
            if (shop == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey<Sys_shop>(shop);
        }

        /// <summary>
        /// 保存图片目录
        /// </summary>
        /// <param name="listPicDirectory"></param>
        /// <param name="shopId"></param>
        public void SavePictureCategory(IList<Sys_pictureCategory> listPicDirectory, int shopId)
        {
            // Same sync as SaveBookSalescatalog: null leaves the picture folders untouched, while
            // an empty list deletes all of the shop's folders.
            if (listPicDirectory == null)
            {
                return;
            }
            IList<Sys_pictureCategory> listOldDirectory = Session.GetEntityListByWhere<Sys_pictureCategory>("Shopid={0}", shopId);
            Sys_pictureCategory oldDirectory = null;
            try
            {
                Session.BeginTransaction();
                if (listPicDirectory.Count > 0)
                {
                    for (int i = 0; i < listPicDirectory.Count; i++)
                    {
                        // Folders match on Categoryid, compared case-insensitively, and on the
                        // incoming item's Shopid, which is set to shopId only after the match.
                        oldDirectory = GetOldPictureCategory(listOldDirectory, listPicDirectory[i]);
                        if (oldDirectory == null)
                        {
                            // New folders and updated ones both take the current time as their
                            // modify time.
                            listPicDirectory[i].Modifytime = DateTime.Now;
                            listPicDirectory[i].Shopid = shopId;
                            Session.Insert<Sys_pictureCategory>(listPicDirectory[i]);
                        }
                        else
                        {
                            listPicDirectory[i].Id = oldDirectory.Id;
                            listPicDirectory[i].Shopid = shopId;
                            listPicDirectory[i].Modifytime = DateTime.Now;
                            Session.UpdateByKey<Sys_pictureCategory>(listPicDirectory[i]);
                            // Claimed rows leave the old list so they survive the delete step and
                            // cannot be matched twice.
                            listOldDirectory.Remove(oldDirectory);
                        }
                    }
                }
                // Whatever remains unclaimed is deleted outright, not flagged.
                string toDelDirIds = Sys_pictureCategory.ConnectValuesWithChar(listOldDirectory, "id", WrapCharType.NoWrap, true);
                if (!string.IsNullOrEmpty(toDelDirIds))
                {
                    string sqlStr = "id in (" + toDelDirIds + ")";
                    Session.DeleteByWhere<Sys_pictureCategory>(sqlStr);
                }
                Session.Commit();
            }
            catch (Exception ex)
            {
                Session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 保存店铺物流
        /// </summary>
        /// <param name="listShopShip"></param>
        /// <param name="shopId"></param> 
        public void SaveShopShip(IList<Sys_shopShip> listShopShip, int shopId)
        {
            if (listShopShip == null)
            {
                return;
            }
            IList<Sys_shopShip> listOldShip = Session.GetEntityListByWhere<Sys_shopShip>("Shopid={0}", shopId);
            Sys_shopShip oldShip = null;
            try
            {
                Session.BeginTransaction();
                if (listShopShip.Count > 0)
                {
                    for (int i = 0; i < listShopShip.Count; i++)
                    {
                        // Shipping entries match on Keys, compared case-insensitively, together
                        // with the incoming Shopid.
                        oldShip = GetOldShopShip(listOldShip, listShopShip[i]);
                        if (oldShip == null)
                        {
                            // Only a new row gets a creation date; the update path below refreshes
                            // Modifydate and leaves Crtdate as the incoming item carries it.
                            listShopShip[i].Crtdate = DateTime.Now;
                            listShopShip[i].Modifydate = DateTime.Now;
                            listShopShip[i].Shopid = shopId;
                            Session.Insert<Sys_shopShip>(listShopShip[i]);
                            continue;
                        }
                        listShopShip[i].Id = oldShip.Id;
                        listShopShip[i].Shopid = shopId;
                        listShopShip[i].Modifydate = DateTime.Now;
                        Session.UpdateByKey<Sys_shopShip>(listShopShip[i]);
                        listOldShip.Remove(oldShip);
                    }
                }
                // Ids of shipping rows left unmatched are joined for a single hard delete.
                string toDelwlIds = Sys_shopShip.ConnectValuesWithChar(listOldShip, "id", WrapCharType.NoWrap, true);
                if (!string.IsNullOrEmpty(toDelwlIds))
                {
                    string sqlStr = "id in (" + toDelwlIds + ")";
                    Session.DeleteByWhere<Sys_shopShip>(sqlStr);
                }
                Session.Commit();
            }
            catch (Exception ex)
            {
                Session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 保存User_sort
        /// </summary>
        /// <param name="listUserShop"></param>
        /// <param name="shopId"></param>
        public void SaveUserSort(IList<User_sort> listUserShop, int shopId)
        {
            if (listUserShop == null)
            {
                return;
            }
            // Loads the shop's existing user sorts, matched below by SortKey ignoring case and by
            // the incoming ShopId.
            IList<User_sort> listOldUserSort = Session.GetEntityListByWhere<User_sort>("shopid={0}", shopId);
            User_sort oldSort = null;
            try
            {
                Session.BeginTransaction();
                if (listUserShop.Count > 0)
                {
                    for (int i = 0; i < listUserShop.Count; i++)
                    {
                        oldSort = GetOldUserSort(listOldUserSort, listUserShop[i]);
                        if (oldSort == null)
                        {
                            listUserShop[i].ShopId = shopId;
                            // Keeping the entity Insert returns lets the parent pass read the Id
                            // the item holds after insertion.
                            listUserShop[i] = Session.Insert<User_sort>(listUserShop[i]);
                            continue;
                        }
                        listUserShop[i].Id = oldSort.Id;
                        listUserShop[i].ShopId = shopId;
                        // The matched row's Id is reused, so UpdateByKey rewrites that row; the
                        // returned entity again replaces the list entry.
                        listUserShop[i] = Session.UpdateByKey<User_sort>(listUserShop[i]);
                        listOldUserSort.Remove(oldSort);
                    }
                }
                //处理其父关系
                ReSetParentUserSort(listUserShop, Session);
                // Unclaimed old user sorts are deleted only after the parent pass, which writes
                // every item a second time with its parent link and path, all within the same
                // transaction.
                string toDeleteUsersortIds = User_sort.ConnectValuesWithChar(listOldUserSort, "id", WrapCharType.NoWrap, true);
                if (!string.IsNullOrEmpty(toDeleteUsersortIds))
                {
                    string whereStr = "id in (" + toDeleteUsersortIds + ")";
                    Session.DeleteByWhere<User_sort>(whereStr);
                }
                Session.Commit();
            }
            catch (Exception ex)
            {
                Session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// 保存Sys_shopSort
        /// </summary>
        /// <param name="listShopSort"></param>
        /// <param name="shopId"></param>
        public void SaveShopSort(IList<Sys_shopSort> listShopSort, int shopId)
        {
            Session Session = this.Session; // the transaction is begun, written and ended on one session (each read of the property opens a new one)
            if (listShopSort == null)
            {
                return;
            }
            // The shop's existing categories are matched below on Apikey ignoring case; this query
            // has no isDelete filter, so rows already flagged as deleted can be matched too.
            IList<Sys_shopSort> listOldShopSort = Session.GetEntityListByWhere<Sys_shopSort>("Shopid={0}", shopId);
            Sys_shopSort oldShopSort = null;
            try
            {
                Session.BeginTransaction();
                if (listShopSort.Count > 0)
                {
                    for (int i = 0; i < listShopSort.Count; i++)
                    {
                        oldShopSort = GetOldShopSort(listOldShopSort, listShopSort[i]);
                        if (oldShopSort == null)
                        {
                            // New categories get both creation and modify dates set to the current
                            // time.
                            listShopSort[i].Crtdate = DateTime.Now;
                            listShopSort[i].Modifydate = DateTime.Now;
                            listShopSort[i].Shopid = shopId;
                            listShopSort[i] = Session.Insert<Sys_shopSort>(listShopSort[i]);
                            continue;
                        }
                        listShopSort[i].Id = oldShopSort.Id;
                        listShopSort[i].Shopid = shopId;
                        listShopSort[i].Modifydate = DateTime.Now;
                        // A matched category is revived: Isdelete is reset to 0 even when the old
                        // row was flagged deleted.
                        listShopSort[i].Isdelete = 0;
                        listShopSort[i] = Session.UpdateByKey<Sys_shopSort>(listShopSort[i]);
                        listOldShopSort.Remove(oldShopSort);
                    }
                }
                //处理其父关系
                ReSetParentShopSort(listShopSort, Session);
                // Old categories left unmatched are removed with a hard delete, not by setting
                // Isdelete.
                string toDeleteShopSortIds = Sys_shopSort.ConnectValuesWithChar(listOldShopSort, "id", WrapCharType.NoWrap, true);
                if (!string.IsNullOrEmpty(toDeleteShopSortIds))
                {
                    string whereStr = "id in (" + toDeleteShopSortIds + ")";
                    Session.DeleteByWhere<Sys_shopSort>(whereStr);
                }
                Session.Commit();
            }
            catch (Exception ex)
            {
                Session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 保存品牌
        /// </summary>
        /// <param name="listBrand"></param>
        /// <param name="shopId"></param>
        public void SaveBrand(IList<Cp_Brand> listBrand, int shopId)
        {
            if (listBrand == null)
            {
                return;
            }
            // Brands are matched below on five fields, so changing any one of them turns the
            // incoming brand into a new row and the old one into a deletion.
            IList<Cp_Brand> listOldBrand = Session.GetEntityListByWhere<Cp_Brand>("Shopid={0}", shopId);
            Cp_Brand oldBrand = null;
            try
            {
                Session.BeginTransaction();
                if (listBrand.Count > 0)
                {
                    for (int i = 0; i < listBrand.Count; i++)
                    {
                        oldBrand = GetOldBrand(listOldBrand, listBrand[i]);
                        if (oldBrand == null)
                        {
                            // A new brand takes the current time as Modifydate and the target shop
                            // id before insertion.
                            listBrand[i].Modifydate = DateTime.Now;
                            listBrand[i].Shopid = shopId;
                            listBrand[i] = Session.Insert<Cp_Brand>(listBrand[i]);
                            continue;
                        }
                        else
                        {
                            listBrand[i].Id = oldBrand.Id;
                            listBrand[i].Shopid = shopId;
                            listBrand[i].Modifydate = DateTime.Now;
                            listBrand[i] = Session.UpdateByKey<Cp_Brand>(listBrand[i]);
                            listOldBrand.Remove(oldBrand);
                        }
                    }
                }
                // Ids of brands no incoming item claimed are joined for one hard delete.
                string toDeleteBrandIds = Cp_Brand.ConnectValuesWithChar(listOldBrand, "id", WrapCharType.NoWrap, true);
                if (!string.IsNullOrEmpty(toDeleteBrandIds))
                {
                    string whereStr = "id in (" + toDeleteBrandIds + ")";
                    Session.DeleteByWhere<Cp_Brand>(whereStr);
                }
                Session.Commit();
            }
            catch (Exception ex)
            {
                Session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// 保存规格码模板
        /// </summary>
        /// <param name="listSizeMappingTemplate"></param>
        /// <param name="shopId"></param> 
        public void SaveSizeMappingTemplate(IList<Sys_sizeMappingTemplate> listSizeMappingTemplate, int shopId)
        {
            if (listSizeMappingTemplate == null)
            {
                return;
            }
            // Templates are matched on Template_id and Shopid, both taken from the incoming item
            // as received.
            IList<Sys_sizeMappingTemplate> listOldSizeMappingTemplate = Session.GetEntityListByWhere<Sys_sizeMappingTemplate>("Shopid={0}", shopId);
            Sys_sizeMappingTemplate SizeMappingTemplateOld = null;
            try
            {
                Session.BeginTransaction();
                if (listSizeMappingTemplate.Count > 0)
                {
                    for (int i = 0; i < listSizeMappingTemplate.Count; i++)
                    {
                        SizeMappingTemplateOld = GetOldSizeMappingTemplate(listOldSizeMappingTemplate, listSizeMappingTemplate[i]);
                        if (SizeMappingTemplateOld == null)
                        {
                            // New and updated templates alike get the current time as ModifyTime.
                            listSizeMappingTemplate[i].ModifyTime = DateTime.Now;
                            listSizeMappingTemplate[i].Shopid = shopId;
                            listSizeMappingTemplate[i] = Session.Insert<Sys_sizeMappingTemplate>(listSizeMappingTemplate[i]);
                            continue;
                        }
                        listSizeMappingTemplate[i].Id = SizeMappingTemplateOld.Id;
                        listSizeMappingTemplate[i].Shopid = shopId;
                        listSizeMappingTemplate[i].ModifyTime = DateTime.Now;
                        listSizeMappingTemplate[i] = Session.UpdateByKey<Sys_sizeMappingTemplate>(listSizeMappingTemplate[i]);
                        listOldSizeMappingTemplate.Remove(SizeMappingTemplateOld);
                    }
                }
                // Templates left unmatched are deleted by id in a single statement.
                string toDelSizeMappingTemplateIds = Sys_sizeMappingTemplate.ConnectValuesWithChar(listOldSizeMappingTemplate, "id", WrapCharType.NoWrap, true);
                if (!string.IsNullOrEmpty(toDelSizeMappingTemplateIds))
                {
                    string sqlStr = "id in (" + toDelSizeMappingTemplateIds + ")";
                    Session.DeleteByWhere<Sys_sizeMappingTemplate>(sqlStr);
                }
                Session.Commit();
            }
            catch (Exception ex)
            {
                Session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// 保存售后物流
        /// </summary>
        /// <param name="listShopAfterSaleShip"></param>
        /// <param name="shopId"></param> 
        public void SaveShopAfterSaleShip(IList<Sys_ShopAfterSaleShip> listShopAfterSaleShip, int shopId)
        {
            if (listShopAfterSaleShip == null)
            {
                return;
            }
            // After-sale shipping rows match on Keys ignoring case, as shop shipping rows do.
            IList<Sys_ShopAfterSaleShip> listOldAfterSaleShip = Session.GetEntityListByWhere<Sys_ShopAfterSaleShip>("Shopid={0}", shopId);
            Sys_ShopAfterSaleShip oldAfterSaleShip = null;
            try
            {
                Session.BeginTransaction();
                if (listShopAfterSaleShip.Count > 0)
                {
                    for (int i = 0; i < listShopAfterSaleShip.Count; i++)
                    {
                        oldAfterSaleShip = GetOldAfterSaleShip(listOldAfterSaleShip, listShopAfterSaleShip[i]);
                        if (oldAfterSaleShip == null)
                        {
                            listShopAfterSaleShip[i].Modifydate = DateTime.Now;
                            listShopAfterSaleShip[i].Shopid = shopId;
                            listShopAfterSaleShip[i] = Session.Insert<Sys_ShopAfterSaleShip>(listShopAfterSaleShip[i]);
                            continue;
                        }
                        listShopAfterSaleShip[i].Id = oldAfterSaleShip.Id;
                        listShopAfterSaleShip[i].Shopid = shopId;
                        listShopAfterSaleShip[i].Modifydate = DateTime.Now;
                        listShopAfterSaleShip[i] = Session.UpdateByKey<Sys_ShopAfterSaleShip>(listShopAfterSaleShip[i]);
                        listOldAfterSaleShip.Remove(oldAfterSaleShip);
                    }
                }
                // Ids of after-sale rows no incoming item claimed are joined for one hard delete.
                string toDelwlIds = Sys_ShopAfterSaleShip.ConnectValuesWithChar(listOldAfterSaleShip, "id", WrapCharType.NoWrap, true);
                if (!string.IsNullOrEmpty(toDelwlIds))
                {
                    string sqlStr = "id in (" + toDelwlIds + ")";
                    Session.DeleteByWhere<Sys_ShopAfterSaleShip>(sqlStr);
                }
                Session.Commit();
            }
            catch (Exception ex)
            {
                Session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }


        #endregion

        #region private method

        /// <summary>
        /// 获得规格码模板
        /// </summary>
        /// <param name="oldSizeMappingTemplateList"></param>
        /// <param name="newSizeMappingTemplate"></param>
        /// <returns></returns>
        private Sys_sizeMappingTemplate GetOldSizeMappingTemplate(IList<Sys_sizeMappingTemplate> oldSizeMappingTemplateList, Sys_sizeMappingTemplate newSizeMappingTemplate)
        {
            // Returns the first old template whose Template_id and Shopid both equal the incoming
            // one; null for a null or empty list, a null item, or no match.
            if ((oldSizeMappingTemplateList == null) || (oldSizeMappingTemplateList.Count <= 0) || (newSizeMappingTemplate == null))
            {
                return null;
            }
            for (int i = 0; i < oldSizeMappingTemplateList.Count; i++)
            {
                if ((oldSizeMappingTemplateList[i].Template_id == newSizeMappingTemplate.Template_id) &&
                    (oldSizeMappingTemplateList[i].Shopid == newSizeMappingTemplate.Shopid))
                {
                    return oldSizeMappingTemplateList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 获得售后物流
        /// </summary>
        /// <param name="oldAfterSaleShipList"></param>
        /// <param name="newAfterSaleShip"></param>
        /// <returns></returns>
        private Sys_ShopAfterSaleShip GetOldAfterSaleShip(IList<Sys_ShopAfterSaleShip> oldAfterSaleShipList, Sys_ShopAfterSaleShip newAfterSaleShip)
        {
            if ((oldAfterSaleShipList == null) || (oldAfterSaleShipList.Count <= 0) || (newAfterSaleShip == null))
            {
                return null;
            }
            for (int i = 0; i < oldAfterSaleShipList.Count; i++)
            {
                // string.Compare with ignoreCase true treats keys that differ only in letter case
                // as the same entry.
                if (string.Compare(oldAfterSaleShipList[i].Keys, newAfterSaleShip.Keys, true) == 0 &&
                    (oldAfterSaleShipList[i].Shopid == newAfterSaleShip.Shopid))
                {
                    return oldAfterSaleShipList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Finds the first old brand equal to the new one on Vid, Pid, Shopid, BrandCode and
        /// CategoryCode, compared with == rather than the case-insensitive string.Compare the other
        /// matchers use; returns null for no input or no match.
        /// </summary>
        private Cp_Brand GetOldBrand(IList<Cp_Brand> oldBrandList, Cp_Brand newBrand)
        {
            if ((oldBrandList == null) || (oldBrandList.Count <= 0) || (newBrand == null))
            {
                return null;
            }
            for (int i = 0; i < oldBrandList.Count; i++)
            {
                if ((oldBrandList[i].Vid == newBrand.Vid) &&
                    (oldBrandList[i].Pid == newBrand.Pid) &&
                    (oldBrandList[i].Shopid == newBrand.Shopid) &&
                    (oldBrandList[i].BrandCode == newBrand.BrandCode) &&
                    (oldBrandList[i].CategoryCode == newBrand.CategoryCode))
                {
                    return oldBrandList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 获得图片目录
        /// </summary>
        /// <param name="oldDirectoryList"></param>
        /// <param name="newDirectory"></param>
        /// <returns></returns>
        private Sys_pictureCategory GetOldPictureCategory(IList<Sys_pictureCategory> oldDirectoryList, Sys_pictureCategory newDirectory)
        {
            if ((oldDirectoryList == null) || (oldDirectoryList.Count <= 0) || (newDirectory == null))
            {
                return null;
            }
            for (int i = 0; i < oldDirectoryList.Count; i++)
            {
                // Folders match on Categoryid ignoring case and on Shopid; the first match in list
                // order wins.
                if (string.Compare(oldDirectoryList[i].Categoryid, newDirectory.Categoryid, true) == 0 &&
                    (oldDirectoryList[i].Shopid == newDirectory.Shopid))
                {
                    return oldDirectoryList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 获得店铺物流
        /// </summary>
        /// <param name="oldShipList"></param>
        /// <param name="newShip"></param>
        /// <returns></returns>
        private Sys_shopShip GetOldShopShip(IList<Sys_shopShip> oldShipList, Sys_shopShip newShip)
        {
            if ((oldShipList == null) || (oldShipList.Count <= 0) || (newShip == null))
            {
                return null;
            }
            for (int i = 0; i < oldShipList.Count; i++)
            {
                // Shipping entries match on Keys ignoring case and on Shopid; null is returned for
                // no input or no match.
                if (string.Compare(oldShipList[i].Keys, newShip.Keys, true) == 0 &&
                    (oldShipList[i].Shopid == newShip.Shopid))
                {
                    return oldShipList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 获得old的目录
        /// </summary>
        /// <param name="oldList"></param>
        /// <param name="newCatalog"></param>
        /// <returns></returns>
        private Sn_bookSalescatalog GetOldSalescatalog(IList<Sn_bookSalescatalog> oldList, Sn_bookSalescatalog newCatalog)
        {
            if ((oldList == null) || (oldList.Count <= 0) || (newCatalog == null))
            {
                return null;
            }
            for (int i = 0; i < oldList.Count; i++)
            {
                // Catalogs match on SalesCatalogCode ignoring case and on ShopId; the first match
                // wins, and once the caller removes it, the next incoming item with that code
                // claims the next old row, if any.
                if (string.Compare(oldList[i].SalesCatalogCode, newCatalog.SalesCatalogCode, true) == 0 &&
                    (oldList[i].ShopId == newCatalog.ShopId))
                {
                    return oldList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 获得UserSort
        /// </summary>
        /// <param name="oldUserSortList"></param>
        /// <param name="newSort"></param>
        /// <returns></returns>
        private User_sort GetOldUserSort(IList<User_sort> oldUserSortList, User_sort newSort)
        {
            if ((oldUserSortList == null) || (oldUserSortList.Count <= 0) || (newSort == null))
            {
                return null;
            }
            for (int i = 0; i < oldUserSortList.Count; i++)
            {
                // User sorts match on SortKey ignoring case and on ShopId, returning the first
                // hit.
                if (string.Compare(oldUserSortList[i].SortKey, newSort.SortKey, true) == 0 &&
                    (oldUserSortList[i].ShopId == newSort.ShopId))
                {
                    return oldUserSortList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 获得UserSort
        /// </summary>
        /// <param name="userSortList"></param>
        /// <param name="parentIdInShop"></param>
        /// <returns></returns>
        private User_sort GetParentUserSort(IList<User_sort> userSortList, int parentIdInShop)
        {
            // A parentIdInShop of 0 or less means no parent and returns null at once.
            if ((userSortList == null) || (userSortList.Count <= 0) || (parentIdInShop <= 0))
            {
                return null;
            }
            for (int i = 0; i < userSortList.Count; i++)
            {
                // The parent is the item whose SortKey equals parentIdInShop written as decimal
                // text, so a parent is referenced by its key, not its Id. Example: ParentId 123
                // finds the sort keyed "123".
                if (string.Compare(userSortList[i].SortKey, parentIdInShop.ToString(), true) == 0)
                {
                    return userSortList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 重设父关系
        /// </summary>
        /// <param name="userSortList"></param>
        /// <param name="session"></param>
        private void ReSetParentUserSort(IList<User_sort> userSortList, Session session)
        {
            // Does nothing for a null or empty list.
            if ((userSortList == null) || (userSortList.Count <= 0))
            {
                return;
            }
            // Builds a quoted, comma-separated list of every SortKey, each passed through
            // DbUtil.OerateSpecialChar, for the Keys-in filter. Example: keys A and B give
            // 'A','B'.
            string keys = string.Empty;
            int sysId = 0;
            for (int i = 0; i < userSortList.Count; i++)
            {
                if (string.IsNullOrEmpty(keys))
                {
                    keys = "'" + DbUtil.OerateSpecialChar(userSortList[i].SortKey) + "'";
                }
                else
                {
                    keys += ",'" + DbUtil.OerateSpecialChar(userSortList[i].SortKey) + "'";
                }
                // sysId comes from the first item whose SysId is positive; every key is looked up
                // under that one system.
                if (sysId <= 0)
                {
                    sysId = userSortList[i].SysId;
                }
            }
            // Maps each Sys_sysSort key found for the system to its id.
            Dictionary<string, int> sortIdDic = new Dictionary<string, int>();
            if (!string.IsNullOrEmpty(keys))
            {
                DataTable dt = session.GetDataTable<Sys_sysSort>("sysId=" + sysId + " and Keys in (" + keys + ")", (object[])null, true);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Values are read by column name and converted with DataConvert; a
                        // repeated key keeps the id of the last row read.
                        sortIdDic[DataConvert.ToString(dt.Rows[i]["keys"])] = DataConvert.ToInt(dt.Rows[i]["id"]);
                    }
                }
            }
            User_sort parentSort = null;
            for (int i = 0; i < userSortList.Count; i++)
            {
                // SortId is set only when a matching system sort exists; otherwise the item keeps
                // whatever SortId it had.
                if (sortIdDic.ContainsKey(userSortList[i].SortKey))
                {
                    userSortList[i].SortId = sortIdDic[userSortList[i].SortKey];
                }
                // The item's ParentId still holds the parent's key as a number here; it is
                // replaced below by the parent's Id, so the lookup must happen before that
                // overwrite.
                parentSort = GetParentUserSort(userSortList, userSortList[i].ParentId);
                if (parentSort == null)
                {
                    // Root sorts have their path cleared, except when sysId is 12, where the
                    // incoming SortPath is kept.
                    if (sysId != 12)
                    {
                        userSortList[i].SortPath = "";
                    }
                    userSortList[i].ParentId = 0;
                }
                else
                {
                    // The path is the parent's path plus the parent's name, joined by >>. Example:
                    // parent path Clothes and name Coats give Clothes>>Coats; a parent without a
                    // path gives just Coats. A parent later in the list has not had its path
                    // rebuilt yet, so its incoming SortPath is used.
                    if (string.IsNullOrEmpty(parentSort.SortPath))
                    {
                        userSortList[i].SortPath = parentSort.SortName;
                    }
                    else
                    {
                        userSortList[i].SortPath = parentSort.SortPath + ">>" + parentSort.SortName;
                    }
                    userSortList[i].ParentId = parentSort.Id;
                }
                // Each item is written again with its resolved SortId, parent and path.
                session.UpdateByKey<User_sort>(userSortList[i]);
            }
        }
        /// <summary>
        /// 获得ShopSort
        /// </summary>
        /// <param name="oldShopSortList"></param>
        /// <param name="newSort"></param>
        /// <returns></returns>
        private Sys_shopSort GetOldShopSort(IList<Sys_shopSort> oldShopSortList, Sys_shopSort newSort)
        {
            if ((oldShopSortList == null) || (oldShopSortList.Count <= 0) || (newSort == null))
            {
                return null;
            }
            for (int i = 0; i < oldShopSortList.Count; i++)
            {
                // Categories match on Apikey ignoring case and on the incoming Shopid; the first
                // match wins.
                if (string.Compare(oldShopSortList[i].Apikey, newSort.Apikey, true) == 0 &&
                    (oldShopSortList[i].Shopid == newSort.Shopid))
                {
                    return oldShopSortList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 获得ShopSort
        /// </summary>
        /// <param name="shopSortList"></param>
        /// <param name="parentIdInShop"></param>
        /// <returns></returns>
        private Sys_shopSort GetParentShopSort(IList<Sys_shopSort> shopSortList, int parentIdInShop)
        {
            // Zero or a negative Parentid means no parent; otherwise the parent is the category
            // whose Apikey equals that number as text.
            if ((shopSortList == null) || (shopSortList.Count <= 0) || (parentIdInShop <= 0))
            {
                return null;
            }
            for (int i = 0; i < shopSortList.Count; i++)
            {
                if (string.Compare(shopSortList[i].Apikey, parentIdInShop.ToString(), true) == 0)
                {
                    return shopSortList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 重设父关系
        /// </summary>
        /// <param name="shopSortList"></param>
        /// <param name="session"></param>
        private void ReSetParentShopSort(IList<Sys_shopSort> shopSortList, Session session)
        {
            if ((shopSortList == null) || (shopSortList.Count <= 0))
            {
                return;
            }
            Sys_shopSort parentSort = null;
            for (int i = 0; i < shopSortList.Count; i++)
            {
                parentSort = GetParentShopSort(shopSortList, shopSortList[i].Parentid);
                // Categories hold two levels only: one without a parent in the list becomes level
                // 1 with empty Path and Parent, and one with a parent becomes level 2.
                if (parentSort == null)
                {
                    shopSortList[i].Path = "";
                    shopSortList[i].Parent = "";
                    shopSortList[i].Parentid = 0;
                    shopSortList[i].Sortlevels = 1;
                }
                else
                {
                    // Path and Parent both take the parent's name, and Parentid switches from the
                    // parent's Apikey number to its Id.
                    shopSortList[i].Path = parentSort.Sortname;
                    shopSortList[i].Parent = parentSort.Sortname;
                    shopSortList[i].Parentid = parentSort.Id;
                    shopSortList[i].Sortlevels = 2;
                }
                // Each category is written a second time with its rebuilt level, path and parent.
                session.UpdateByKey<Sys_shopSort>(shopSortList[i]);
            }
        }
        #endregion

        #region 插入log信息
        /// <summary>
        /// Writes one log row after trimming three text fields to fixed lengths; a null log is
        /// ignored. Url, Tradeids and Userid are each read for their Length, so each must be
        /// non-null.
        /// </summary>
        public void AddNewLog(Sys_sysLog sysSysLog)
        {
            if (sysSysLog != null)
            {
                // Example: a 4000-character Url is stored as its first 3490 characters.
                if (sysSysLog.Url.Length > 3490)
                {
                    sysSysLog.Url = sysSysLog.Url.Substring(0, 3490);
                }
                if (sysSysLog.Tradeids.Length > 2490)
                {
                    sysSysLog.Tradeids = sysSysLog.Tradeids.Substring(0, 2490);
                }
                // A Userid longer than 500 characters is cut to its first 490; one of 491 to 500
                // characters is kept whole.
                if (sysSysLog.Userid.Length > 500)
                {
                    sysSysLog.Userid = sysSysLog.Userid.Substring(0, 490);
                }
                Session.Insert<Sys_sysLog>(sysSysLog);
            }
        }
        #endregion
    }
}
