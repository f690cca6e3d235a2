/*
 * Returns the names of the sorts a tool product belongs to as one joined string. It reads the
 * product's sortCode links, joins the codes in single quotes for an in (...) clause, then loads
 * the matching non-deleted sorts ordered by name and joins their names. A product with no links
 * returns an empty string without the second query.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Dao
{
    internal class ViewToolDao : BaseDao, IViewToolDao
    {
        /// <summary>
        /// 通过工具code获取工具所属分类
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public string GetToolProductSorts(string toolCode)
        {
            string whereStr = "productCode={0} and del=0";
            IList<Tool_productSort> productSort = Session.GetEntityListByWhere<Tool_productSort>(whereStr, new object[] {toolCode},"sortCode");
            string sortCodes = Tool_productSort.ConnectValuesWithChar(productSort, "sortCode", CommonUtil.WrapCharType.SingleQuotationMark, true);
            if (string.IsNullOrEmpty(sortCodes))
            {
                return string.Empty;
            }

            whereStr = "code in (" + sortCodes + ") and del=0";
            IList<Tool_sort> sorts = Session.GetEntityListByWhere<Tool_sort>(whereStr, null, "name");
            return Tool_sort.ConnectValuesWithChar(sorts, "name", CommonUtil.WrapCharType.NoneQuotationMark, true);
        }
    }
}
