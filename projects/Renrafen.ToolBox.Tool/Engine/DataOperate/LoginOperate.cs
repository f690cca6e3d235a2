/*
 * Handles uploads of login tickets against the sys_shop table. It rejects any upload whose first
 * entity is not a shop record. When asked for the entity of a shop id, it loads the shop and
 * returns that shop's entity. If no shop is found, it returns a new sys_shop entity with only the
 * id set.
 */
using System;

using Renrafen.ToolBox.Entity;

using Renrafen.ToolBox.DbEntity;

using ToolServer;


using ToolServer.Utils;

using Renrafen.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.Tool.Engine.DataOperate
{
    /// <summary>
    /// 上传登录票的操作
    /// </summary>
    class LoginOperate : BaseDataOperate
    {
        public override string MainTableName
        {
            get { return "sys_shop"; }
        }

        /// <summary>
        /// 检查上传的登录票的合法性
        /// </summary>
        /// <param name="uploadEntity"></param>
        public override void CheckUploadEntity(EntityCustom uploadEntity)
        {
            // The name comparison ignores case, so "Sys_Shop" passes and any other table name
            // throws.
            if (uploadEntity == null || uploadEntity.Name.ToLower() != "sys_shop")
                throw new Exception("第一个参数必须是网店数据");
        }

        /// <summary>
        /// 获取登录票的数据实体
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        protected override EntityCustom GetEntity(int shopId, string key)
        {
            // The key argument plays no part in the lookup; only shopId is used.
            Sys_shop shop = ShopData.GetShopById(shopId);
            if (shop == null)
            {
                // For an unknown shop this gives a fresh sys_shop entity whose only field is id =
                // shopId, for example id 42.
                return new EntityCustom(MainTableName) { ["id"] = shopId };
            }
            else
            {
                return shop.EntityCustom;
            }
        }
    }
}
