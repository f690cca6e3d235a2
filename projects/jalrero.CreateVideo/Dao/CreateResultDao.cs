/*
 * Reads and updates the per-task generation records in sp_generateItem, joined to the downloaded
 * item rows in sp_item and sp_wirelessDesc. GetItemEntity narrows the rows by generation state in
 * SQL. It then filters by name or code in memory with DataTable.Select, escaping the search text
 * for that expression language first. GetGenerateResult counts the rows of each state code. The
 * other methods delete records, list the ids of items that succeeded, or store history rows. Every
 * Session read opens a fresh session, so the statements within one method do not share a
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.CreateVideo.IDao;
using jalrero.CreateVideo.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.DbFactory;
using Renrafen.DataUtil;
using System.Data;
using jalrero.CreateVideo.DbEntity.Enum;
using Renrafen.CommonUtil;

namespace jalrero.CreateVideo.Dao
{
    public class CreateResultDao : CommonBaseDao,ICreateResultDao, Renrafen.ToolBox.Common.IDaoBase
    {


        /// <summary>
        /// 获取结果列表
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="stateEnum"></param>
        /// <param name="itemNameOrCode"></param>
        /// <returns></returns>
        public IList<ItemWirelessDescViewEntity> GetItemEntity(int taskId, GenerateItemStateEnum stateEnum, string itemNameOrCode)
        {
            // An empty list, never null, is returned when the query or the text filter matches
            // nothing.
            IList<ItemWirelessDescViewEntity> listEntity = new List<ItemWirelessDescViewEntity>();
            StringBuilder builder = new StringBuilder();
            // Joins on onlinekey and taskId, so only sp_item rows of the same task are matched.
            builder.Append("select i.onlinekey,i.generateState,s.name,s.photo,s.code,s.shopSortNames from sp_generateItem i inner join sp_item s on (i.onlinekey=s.onlinekey and i.taskId=s.taskId) where");
            builder.AppendFormat(" i.taskId={0}", taskId);
            // Select hides only state 3, which GetGenerateResult counts as already existing. Any
            // stateEnum other than the four checked adds no state condition, so every row of the
            // task comes back.
            if (stateEnum == GenerateItemStateEnum.Select)
            {
                //排除已存在状态
                builder.AppendFormat(" and i.generateState!={0}", 3);
            }
            else if (stateEnum == GenerateItemStateEnum.Success)
            {
                builder.AppendFormat(" and i.generateState={0}", (int)GenerateItemStateEnum.Success);
            }
            else if (stateEnum == GenerateItemStateEnum.Fail)
            {
                builder.AppendFormat(" and i.generateState={0}", (int)GenerateItemStateEnum.Fail);
            }
            else if (stateEnum == GenerateItemStateEnum.Wait)
            {
                builder.AppendFormat(" and i.generateState={0}", (int)GenerateItemStateEnum.Wait);
            }
            DataTable dt = Session.GetDataTable(builder.ToString());
            if (dt == null || dt.Rows.Count <= 0)
            {
                return listEntity;
            }
            // The name/code filter runs on the fetched DataTable rather than in SQL, so it uses
            // DataColumn expression syntax, where * and % are wildcards.
            if (!string.IsNullOrEmpty(itemNameOrCode))
            {
                // For example, a search for a*b'c becomes a[*]b''c. The pattern then matches those
                // characters literally.
                string filterValue = EscapeLikeValue(itemNameOrCode);
                DataRow[] rows = dt.Select("name like '%" + filterValue + "%' or code like '%" + filterValue + "%'");
                if (rows.Length <= 0)
                {
                    return listEntity;
                }
                foreach (DataRow row in rows)
                {
                    AddData(row, ref listEntity);
                }
            }
            else
            {
                foreach (DataRow dr in dt.Rows)
                {
                    AddData(dr, ref listEntity);
                }
            }            
            return listEntity;
        }

        /// <summary>
        /// 转义筛选表达式中的特殊字符
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder builder = new StringBuilder();
            foreach (char ch in value)
            {
                // In DataTable expressions, wrapping a wildcard or bracket in brackets makes it
                // literal. For example, 50% becomes 50[%] and ] becomes []].
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                {
                    builder.Append('[').Append(ch).Append(']');
                }
                else if (ch == '\'')
                {
                    // The quote is doubled because the value sits inside a single-quoted literal
                    // in the Select expression.
                    builder.Append("''");
                }
                else
                {
                    builder.Append(ch);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 获取生成结果实体
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public GenerateResultViewEntity GetGenerateResult(int taskId)
        {
            GenerateResultViewEntity entity = new GenerateResultViewEntity();
            // Each of the four counts reads Session, so each opens its own session. The counts are
            // not one snapshot, and rows with other state codes are not counted.
            entity.SuccessCount = Session.GetCount<Sp_generateItem>("taskId={0} and generateState={1}", taskId, 1);//成功
            entity.FailCount = Session.GetCount<Sp_generateItem>("taskId={0} and generateState={1}", taskId, 2);//失败
            entity.HasWireelessCount = Session.GetCount<Sp_generateItem>("taskId={0} and generateState={1}", taskId, 3);//已存在
            entity.WaitCount = Session.GetCount<Sp_generateItem>("taskId={0} and generateState={1}", taskId, 0);//等待
            return entity;
        }

        /// <summary>
        /// 删除待生成宝贝
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="onlneKeyList"></param>
        public void DeleteGenerateItem(int taskId, IList<string> onlneKeyList)
        {
            string sql = string.Empty;  
            // This issues one DELETE per key, each on a new session and without a transaction. An
            // empty list deletes nothing.
            foreach (string onlineKey in onlneKeyList)
            {
                sql = string.Format(" delete from sp_generateItem where taskId={0} and onlineKey='{1}'", taskId, EscapeSql(onlineKey));
                this.Session.ExecuteNonQuery(sql);
            }
        }

        /// <summary>
        /// 返回宝贝和描述
        /// [onlineKey,name,wirelessDesc,id]
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public DataTable GetWiressDesc(int taskId)
        {
            // The id column is the sp_wirelessDesc row id, not the item id. Because of the inner
            // join, items without a description row are left out.
            string sql = string.Format("select i.name,i.onlinekey,w.wireless_desc,w.id from sp_item i inner join sp_wirelessDesc w on i.id=w.itemId where i.taskId={0}", taskId);
            return Session.GetDataTable(sql);
        }

        /// <summary>
        /// 获取导出的宝贝uId
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public List<int> GetExportItem(int taskId)
        {
            // The join matches on both onlinekey and taskId, so only item rows of the same task
            // are returned.
            string sql = string.Format("select i.id from sp_item i inner join sp_generateItem g on (i.onlinekey=g.onlinekey and i.taskId=g.taskId) where g.taskId={0} and g.generateState={1}",
                taskId, (int)GenerateItemStateEnum.Success);
            DataTable dt = Session.GetDataTable(sql);
            // Unlike GetItemEntity, this returns null rather than an empty list when nothing
            // succeeded, so callers must check for null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            List<int> listUId = new List<int>();
            foreach (DataRow dr in dt.Rows)
            {
                listUId.Add(Renrafen.CommonUtil.DataConvert.ToInt(dr["id"]));
            }
            return listUId;
        }

        public void InsertHistoryData(IList<Historydata> listHistoryData)
        {
            // SelectDescItemDao.GetShopItem reads these Historydata rows to exclude items that
            // were already generated.
            this.Session.InsertList<Historydata>(listHistoryData);
        }

        /// <summary>
        /// Column names must match the select list in GetItemEntity. Each call appends one entity
        /// to the caller's list.
        /// </summary>
        private void AddData(DataRow row, ref IList<ItemWirelessDescViewEntity> listEntity)
        {
            ItemWirelessDescViewEntity entity = new ItemWirelessDescViewEntity();
            entity.OnlineKey = DataConvert.ToString(row["onlinekey"]);
            entity.ItemName = DataConvert.ToString(row["name"]);
            entity.itemCode = DataConvert.ToString(row["code"]);
            entity.sortName = DataConvert.ToString(row["shopSortNames"]);
            entity.GenerateState = DataConvert.ToInt(row["generateState"]);
            entity.ItemUrl = DataConvert.ToString(row["photo"]);
            listEntity.Add(entity);
        }

        public IList<Sp_generateItem> GetGenerateItem(int taskId, IList<string>  listOnlineKey)
        {
            string condition = string.Empty;
            // For taskId 5 and keys a and b, the condition becomes taskId=5 and onlinekey
            // in('a','b'). Each key is quote-escaped.
            condition = condition + "taskId=" + taskId + " and onlinekey in(";
            foreach (string onlineKey in listOnlineKey)
            {
                condition = condition + "'" + EscapeSql(onlineKey) + "',";
            }
            // TrimEnd drops the comma left after the last key before the closing parenthesis.
            condition = condition.TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Sp_generateItem>(condition);
        }
    }
}
