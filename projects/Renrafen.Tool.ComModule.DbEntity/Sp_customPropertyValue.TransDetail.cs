// Renrafen.Tool.ComModule.DbEntity.Sp_customPropertyValue (TransDetail half): the columns the TransDetail module reads and writes, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_customPropertyValue
    {
        /// <summary>
        /// 属性:Custompropertyaliasname(获取/设置)
        /// </summary>
        public string Custompropertyaliasname
        {
            get { return DataConvert.ToString(entityCus["custompropertyaliasname"]); }
            set { entityCus["custompropertyaliasname"] = value; }
        }
        /// <summary>
        /// 属性:Custompropertyvalueid(获取/设置)
        /// </summary>
        public string Custompropertyvalueid
        {
            get { return DataConvert.ToString(entityCus["custompropertyvalueid"]); }
            set { entityCus["custompropertyvalueid"] = value; }
        }
        /// <summary>
        /// 属性:Custompropertyvaluename(获取/设置)
        /// </summary>
        public string Custompropertyvaluename
        {
            get { return DataConvert.ToString(entityCus["custompropertyvaluename"]); }
            set { entityCus["custompropertyvaluename"] = value; }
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
