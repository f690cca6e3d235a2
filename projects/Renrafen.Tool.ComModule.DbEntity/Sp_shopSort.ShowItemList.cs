// Renrafen.Tool.ComModule.DbEntity.Sp_shopSort: the list helper that the ShowItemList module calls (an item's shop-sort names joined for the list), written from its caller.
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_shopSort
    {
        /// <summary>
        /// 用指定字符连接列表中指定字段的值
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_shopSort> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            List<EntityCustom> tmpList = new List<EntityCustom>();
            foreach (Sp_shopSort item in list)
            {
                tmpList.Add(item.EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(tmpList, fieldName, connectChar, wrapCharType, trim);
        }
    }
}
