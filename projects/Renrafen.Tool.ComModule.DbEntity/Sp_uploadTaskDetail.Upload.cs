// Renrafen.Tool.ComModule.DbEntity.Sp_uploadTaskDetail: the list helper that the Upload module calls (the item ids of the uploaded rows joined for a query), written from its caller.
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_uploadTaskDetail
    {
        /// <summary>
        /// 用逗号连接列表中指定字段的值
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_uploadTaskDetail> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            List<EntityCustom> tmpList = new List<EntityCustom>();
            foreach (Sp_uploadTaskDetail item in list ?? new List<Sp_uploadTaskDetail>())
            {
                tmpList.Add(item.EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(tmpList, fieldName, ',', wrapCharType, trim);
        }
    }
}
