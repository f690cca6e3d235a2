// Renrafen.Tool.ComModule.DbEntity.Sp_customProperty (TransDetail half): the columns the TransDetail module reads and writes, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_customProperty
    {
        /// <summary>
        /// 属性:AllowPic(获取/设置)
        /// </summary>
        public int AllowPic
        {
            get { return DataConvert.ToInt(entityCus["allowpic"]); }
            set { entityCus["allowpic"] = value; }
        }
        /// <summary>
        /// 属性:Modifytime(获取/设置)
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        /// <summary>
        /// 属性:Sysid(获取/设置)
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }
    }
}
