// Renrafen.Tool.ComModule.DbEntity.Sp_jdSkuPic (TransDetail half): the columns the TransDetail module reads and writes, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_jdSkuPic
    {
        /// <summary>
        /// 属性:Colorid(获取/设置)
        /// </summary>
        public string Colorid
        {
            get { return DataConvert.ToString(entityCus["colorid"]); }
            set { entityCus["colorid"] = value; }
        }
        /// <summary>
        /// 属性:Colorname(获取/设置)
        /// </summary>
        public string Colorname
        {
            get { return DataConvert.ToString(entityCus["colorname"]); }
            set { entityCus["colorname"] = value; }
        }
        /// <summary>
        /// 属性:IsMainPic(获取/设置)
        /// </summary>
        public int IsMainPic
        {
            get { return DataConvert.ToInt(entityCus["ismainpic"]); }
            set { entityCus["ismainpic"] = value; }
        }
        /// <summary>
        /// 属性:Ismodify(获取/设置)
        /// </summary>
        public int Ismodify
        {
            get { return DataConvert.ToInt(entityCus["ismodify"]); }
            set { entityCus["ismodify"] = value; }
        }
        /// <summary>
        /// 属性:Localpath(获取/设置)
        /// </summary>
        public string Localpath
        {
            get { return DataConvert.ToString(entityCus["localpath"]); }
            set { entityCus["localpath"] = value; }
        }
        /// <summary>
        /// 属性:Picindex(获取/设置)
        /// </summary>
        public int Picindex
        {
            get { return DataConvert.ToInt(entityCus["picindex"]); }
            set { entityCus["picindex"] = value; }
        }
    }
}
