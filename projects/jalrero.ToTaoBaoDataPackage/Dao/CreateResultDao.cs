/*
 * Reads and changes a task's generate rows (sp_generateItem) and the item rows they join to, for
 * listing, counting and exporting generate results. Queries are built as SQL text: integers are
 * formatted in, and string keys pass through EscapeSql. GetItemEntity filters by task and state in
 * the database, then optionally by name or code in memory through DataTable.Select, and AddData
 * maps each resulting row into a view entity. GetGenerateResult runs one count query per state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.ToTaoBaoDataPackage.IDao;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Data;
using Renrafen.CommonUtil;
using jalrero.ToTaoBaoDataPackage.DbEntity.Enum;
using Renrafen.DataUtil.Interface;

namespace jalrero.ToTaoBaoDataPackage.Dao
{
    public class CreateResultDao : CommonBaseDao, ICreateResultDao
    {
        /// <summary>
        /// Joins generate rows to items on onlinekey and taskId for one task. All means every state except
        /// HasWireless. Success, Fail and Wait each match only their own state, and any other enum
        /// value adds no state filter. The name or code filter runs in memory afterwards.
        /// </summary>
        public IList<ItemWirelessDescViewEntity> GetItemEntity(int taskId, GenerateItemStateEnum stateEnum, string itemNameOrCode)
        {
            IList<ItemWirelessDescViewEntity> list = new List<ItemWirelessDescViewEntity>();
            StringBuilder sb = new StringBuilder();
            // Joining on both onlinekey and taskId stops an item with the same onlinekey in
            // another task from matching. The where clause is left open so that the task condition
            // below always completes it.
            sb.Append("select i.onlinekey,i.generateState,s.name,s.photo,s.code,s.shopSortNames from sp_generateItem i inner join sp_item s on (i.onlinekey=s.onlinekey and i.taskId=s.taskId) where");
            sb.AppendFormat(" i.taskId={0}",taskId);
            if (stateEnum == GenerateItemStateEnum.All)
            {
                sb.AppendFormat(" and i.generateState!={0}", (int)GenerateItemStateEnum.HasWireless);
            }
            else if (stateEnum == GenerateItemStateEnum.Success)
            {
                sb.AppendFormat(" and i.generateState={0}", (int)GenerateItemStateEnum.Success);
            }
            else if (stateEnum == GenerateItemStateEnum.Fail)
            {
                sb.AppendFormat(" and i.generateState={0}", (int)GenerateItemStateEnum.Fail);
            }
            else if (stateEnum == GenerateItemStateEnum.Wait)
            {
                sb.AppendFormat(" and i.generateState={0}", (int)GenerateItemStateEnum.Wait);
            }
            DataTable dt = Session.GetDataTable(sb.ToString());
            // A null table or one with no rows gives an empty list, never null.
            if (dt == null || dt.Rows.Count <= 0)
            {
                return list;
            }
            // A null or empty filter returns every joined row in query order.
            if (!string.IsNullOrEmpty(itemNameOrCode))
            {
                // DataTable.Select expressions escape a quote by doubling it and a wildcard or
                // bracket by enclosing it in brackets.
                DataRow[] dr = dt.Select("name like '%" + EscapeLikeValue(itemNameOrCode) + "%' or code like '%" + EscapeLikeValue(itemNameOrCode) + "%'");//根据商品名称过滤商品
                // No row matching the name or code filter also gives an empty list.
                if (dr.Length <= 0)
                {
                    return list;
                }
                foreach (DataRow row in dr)
                {
                    AddData(row, ref list);
                }
            }
            else
            {
                foreach (DataRow row in dt.Rows)
                {
                    AddData(row, ref list);
                }
            }
            return list;
        }
        public GenerateResultViewEntity GetGenerateResult(int taskId)
        {
            GenerateResultViewEntity entity = new GenerateResultViewEntity();
            // Each state gets its own count query on the same task, so rows in any other state
            // appear in none of the four counts.
            entity.SuccessCount = Session.GetCount<Sp_generateItem>("taskId={0} and generateState={1}",new object[] { taskId,(int)GenerateItemStateEnum.Success});
            entity.FailCount = Session.GetCount<Sp_generateItem>("taskId={0} and generateState={1}",new object[]{ taskId,(int)GenerateItemStateEnum.Fail });
            entity.HasWireelessCount = Session.GetCount<Sp_generateItem>("taskId={0} and generateState={1}", new object[] { taskId,(int)GenerateItemStateEnum.HasWireless});
            entity.WaitCount = Session.GetCount<Sp_generateItem>("taskId={0} and generateState={1}",new object[]{ taskId, (int)GenerateItemStateEnum.Wait});
            return entity;
        }

        /// <summary>
        /// Each key gets its own delete statement, limited to this task. An empty list deletes
        /// nothing, and the list itself must not be null.
        /// </summary>
        public void DeleteGenerateItem(int taskId, IList<string> onlneKeyList)
        {
            string sql= string.Empty;
            foreach (string item in onlneKeyList)
            {

                sql = string.Format(" delete from sp_generateItem where taskId={0} and onlineKey='{1}'", taskId, EscapeSql(item));
                Session.ExecuteNonQuery(sql);
            }
        }

        public DataTable GetWiressDesc(int taskId)
        {
            // Joins on item id rather than onlinekey, so an item yields one row per wireless
            // description row. Items with no description row are dropped by the inner join.
            string sql= string.Format("select i.name,i.onlinekey,w.wireless_desc,w.id from sp_item i inner join sp_wirelessDesc w on i.id=w.itemId where i.taskId={0}",taskId);
            return Session.GetDataTable(sql);
        }

        public List<int> GetExportItem(int taskId)
        {
            string sql = string.Format("select i.id from sp_item i inner join sp_generateItem g on (i.onlinekey=g.onlinekey and i.taskId=g.taskId) where g.taskId={0}", taskId);
            DataTable dt = Session.GetDataTable(sql);
            // Returns null rather than an empty list when the task has no generate rows, so
            // callers must check for null.
            if(dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            List<int> listIds = new List<int>();
            foreach (DataRow row in dt.Rows)
            {
                listIds.Add(DataConvert.ToInt(row["id"]));
            }
            return listIds;
        }

        public void InsertHistoryData(IList<Historydata> listHistoryData)
        {
            Session.InsertList<Historydata>(listHistoryData);
        }

        /// <summary>
        /// Wraps each *, %, [ and ] in brackets and doubles each single quote, so these characters
        /// are matched literally inside the pattern's surrounding % wildcards. For example, 10%'x
        /// becomes 10[%]''x.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Appends one view entity per row, keeping the order in which rows are passed. The columns
        /// read here must all appear in GetItemEntity's select list.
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


        public IList<Sp_generateItem> GetGenerateItem(int taskId, IList<string> listOnlineKey)
        {
           string webSql = string.Empty;


           // Builds a where text such as taskId=5 and onlinekey in('a','b''c') for task 5 and keys
           // a and b'c. TrimEnd removes the comma after the last key.
           webSql = webSql + "taskId=" + taskId;
           webSql = webSql + " and onlinekey in(";
            foreach (var item in listOnlineKey)
            {
                 webSql = webSql + "'" + EscapeSql(item) + "',";
            }
            // An empty key list leaves the clause as in(). The list must not be null.
            webSql = webSql.TrimEnd(',')+")";
            return Session.GetEntityListByWhere<Sp_generateItem>(webSql);
        }
    }
}
