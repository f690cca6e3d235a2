// Renrafen.Tool.ComModule.DbEntity.Sp_item (TransDetail half): the columns the TransDetail module reads and writes, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_item
    {
        /// <summary>
        /// 属性:Aftersaleid(获取/设置)
        /// </summary>
        public int Aftersaleid
        {
            get { return DataConvert.ToInt(entityCus["aftersaleid"]); }
            set { entityCus["aftersaleid"] = value; }
        }
        /// <summary>
        /// 属性:Marketprice(获取/设置)
        /// </summary>
        public decimal Marketprice
        {
            get { return DataConvert.ToDecimal(entityCus["marketprice"]); }
            set { entityCus["marketprice"] = value; }
        }

        /// <summary>
        /// 商品状态: 转换出的新商品为2(与各转换服务所写的值相同)
        /// </summary>
        public enum StateEnum
        {
            UpOk = 2
        }

        /// <summary>
        /// 商品状态(京东转换所用的名称, 值同StateEnum)
        /// </summary>
        public enum SpItemState
        {
            Ok = 2
        }

        /// <summary>
        /// 图片修改状态: 1为已修改未上传(与拍拍转京东所写的值相同)
        /// </summary>
        public enum SpPhotomodified
        {
            ModifiedNotUploded = 1
        }
    }
}
