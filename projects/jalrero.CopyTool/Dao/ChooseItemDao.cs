/*
 * Builds SQL filter text for searching a shop's items and runs it through the shared Session. It
 * also reads and clears transfer history, which is keyed by a source and target shop pair.
 * BaseSearch and HighSearch share the same quote-doubled keyword clause over Name, Code and
 * OnlineKey, and HighSearch adds state, system sort and shop sort filters. ClearHistory finds a
 * task's child task to get that shop pair, then deletes the same Historydata rows
 * GetHistorydataList returns.
 */
using jalrero.CopyTool.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.CopyTool.Dao
{
    public class ChooseItemDao : CommonBaseDao, IChooseItemDao, IDaoBase
    {
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="nameOrOnlinekey">商品账号和名称,商品的编码</param>
        /// <param name="shopId">店铺Id</param>
        /// <returns>搜索结果</returns>
        public System.Collections.Generic.IList<Shop_item> BaseSearch(string nameOrOnlinekey, int shopId)
        {
            // A non-positive shop id yields an empty list without querying, whereas HighSearch
            // returns null in the same case.
            if (shopId <= 0)
            {
                return new List<Shop_item>();
            }
            string strWhere = " Shopid= " + shopId;
            if (!string.IsNullOrEmpty(nameOrOnlinekey))
            {
                // Each single quote is doubled so the keyword stays inside the SQL string literal;
                // for example, O'Neil becomes O''Neil.
                string safeKey = nameOrOnlinekey.Replace("'", "''");
                // The keyword matches as a substring of any of the three columns, and the
                // parentheses keep the OR group joined to the shop condition by AND.
                strWhere += " And ( Name like '%" + safeKey + "%'" + " or " + " Code like '%" + safeKey
                            + "%'" + " or " + "OnlineKey like '%" + safeKey + "%' )";
            }
            return Session.GetEntityListByWhere<Shop_item>(strWhere);
        }

        /// <summary>
        /// 获取历史数据
        /// </summary>
        /// <param name="fromShopId">转出店铺Id</param>
        /// <param name="toShopId">转入店铺Id</param>
        /// <returns>历史数据</returns>
        public IList<Historydata> GetHistorydataList(int fromShopId, int toShopId)
        {
            // Rows match on both shops, so history from shop A to shop B is kept apart from
            // history from B to A.
            return Session.GetEntityListByWhere<Historydata>("Shopid={0} and toShopId={1}", fromShopId, toShopId);
        }

        /// <summary>
        /// 高级搜索
        /// </summary>
        /// <param name="shopId">店铺id</param>
        /// <param name="itemNameOrCode">商品名称或主编码</param>
        /// <param name="state">商品状态</param>
        /// <param name="shopSortIds">店铺分类</param>
        /// <param name="sysSortId">系统分类</param>
        /// <returns>查询结果</returns>
        public IList<Shop_item> HighSearch(int shopId, string itemNameOrCode, int state, int[] shopSortIds, int sysSortId)
        {
            if (shopId <= 0)
            {
                // Callers get null here, not an empty list.
                return null;
            }
            string strWhere = " shopid=" + shopId + " ";
            string strShopSort;
            int i;
            if (!string.IsNullOrEmpty(itemNameOrCode))
            {
                string safeKey = itemNameOrCode.Replace("'", "''");
                strWhere += " And ( Name like '%" + safeKey + "%'" + " or " + " Code like '%" + safeKey + "%'" + " or "
                            + "OnlineKey like '%" + safeKey + "%' ) ";
            }
            // The value -2 means no state filter; any other value, including 0 and -1, is matched
            // exactly.
            if (state != -2)
            {
                strWhere += " and state=" + state + " ";
            }
            if (sysSortId > 0)
            {
                strWhere += " and sysSortId=" + sysSortId;
            }
            // 店铺分类Id是用逗号隔开的
            if (shopSortIds != null && shopSortIds.Length > 0)
            {
                strWhere += " and (";
                strShopSort = "";
                // Each id is wrapped in commas, so stored ids must be a comma list with leading
                // and trailing commas; ids {3,5} give "and ( Shopsortids like ('%,3,%') or
                // Shopsortids like ('%,5,%') )", which matches ",2,5," but not ",15,".
                for (i = 0; i < shopSortIds.Length; i++)
                {
                    if (i == shopSortIds.Length - 1)
                    {
                        strShopSort += " Shopsortids like ('%," + shopSortIds[i] + ",%')";
                    }
                    else
                    {
                        strShopSort += " Shopsortids like ('%," + shopSortIds[i] + ",%') or ";
                    }
                }

                strWhere += strShopSort;
                strWhere += ")";
            }
            return Session.GetEntityListByWhere<Shop_item>(strWhere);
        }

        /// <summary>
        /// 根据任务id获取子任务对象
        /// </summary>
        /// <param name="taskId">任务id</param>
        /// <returns>子任务对象</returns>
        public Sp_childTask GetChildTask(int taskId)
        {
            return Session.GetFristEntityByWhere<Sp_childTask>("taskId={0}", taskId);
        }

        /// <summary>
        /// 保存待下载的商品
        /// </summary>
        /// <param name="itemList">商品集合</param>
        public void SaveWaitDownloadItems(IList<Sp_waitDownloadItem> itemList)
        {
            Session.InsertList<Sp_waitDownloadItem>(itemList);
        }

        /// <summary>
        /// 清除历史数据
        /// </summary>
        /// <param name="taskId">任务id</param>
        public void ClearHistory(int taskId)
        {
            // Relies on a child task existing for taskId; its Fromshopid and Toshopid form the
            // pair GetHistorydataList filters on.
            var childTask = GetChildTask(taskId);
            Session.DeleteByWhere<Historydata>("shopId={0} and toShopId={1}", childTask.Fromshopid, childTask.Toshopid);
        }
    }
}
