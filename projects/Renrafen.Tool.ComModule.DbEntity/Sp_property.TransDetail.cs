// Renrafen.Tool.ComModule.DbEntity.Sp_property (TransDetail half): the columns the TransDetail module reads and writes, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_property
    {
        /// <summary>
        /// 属性:SizeGroup(获取/设置)
        /// </summary>
        public string SizeGroup
        {
            get { return DataConvert.ToString(entityCus["sizegroup"]); }
            set { entityCus["sizegroup"] = value; }
        }
    }
}
