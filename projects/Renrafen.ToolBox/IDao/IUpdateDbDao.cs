/*
 * Applies SQL statement lists to the main database or, in the Tool variants, to a database given
 * by connection string; two members return bool for a tool database.
 */
namespace Renrafen.ToolBox.IDao
{
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;

    /// <summary>
    /// 说明：IUpdateDbDao
    /// </summary>
    internal interface IUpdateDbDao : IDaoBase
    {
        /// <summary>
        /// Pairs the statement list with a Dictionary&lt;string,bool&gt;; the AllowAllSqlFail
        /// variants take only the list.
        /// </summary>
        void UpdateDb(IList<string> sqlList, Dictionary<string, bool> dicSqlAllowError);

        void UpdateToolDb(string toolConnString, IList<string> sqlList, Dictionary<string, bool> dicSqlAllowError);

        void UpdateDbAllowAllSqlFail(IList<string> sqlList);

        void UpdateToolDbAllowAllSqlFail(string toolConnString, IList<string> sqlList);

        bool CheckDbIsOk(string toolConnString);

        bool StickUpOrderDbIndex(string toolConnString, DbTypeEnum type, string tableName);
    }
}
