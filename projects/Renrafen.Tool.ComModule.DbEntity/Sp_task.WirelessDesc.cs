// Renrafen.Tool.ComModule.DbEntity.Sp_task (WirelessDesc half): the shop account, Tmall flag and creation time that the Mobile Description tool keeps on its task, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_task
    {
        /// <summary>
        /// 属性:Shopaccount(获取/设置)
        /// </summary>
        public string Shopaccount
        {
            get { return DataConvert.ToString(entityCus["shopaccount"]); }
            set { entityCus["shopaccount"] = value; }
        }

        /// <summary>
        /// 属性:Istmall(获取/设置)
        /// </summary>
        public int Istmall
        {
            get { return DataConvert.ToInt(entityCus["istmall"]); }
            set { entityCus["istmall"] = value; }
        }

        /// <summary>
        /// 属性:Createtime(获取/设置)
        /// </summary>
        public DateTime Createtime
        {
            get { return DataConvert.ToDateTime(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
        }
    }
}
