// Renrafen.Tool.ComModule.DbEntity.Sp_pictures (TransDetail half): the columns the TransDetail module reads and writes, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_pictures
    {
        /// <summary>
        /// 属性:Shopid(获取/设置)
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }
    }
}
