/*
 * Data access for shop settings: saves, lists, deletes and looks up Sys_shop rows by id, name,
 * account, app key or user id, and also reads config and refreshes tokens.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IDao
{
    /// <summary>
    /// 说明：IShopSetDao
    /// </summary>
    internal interface IShopSetDao : IDaoBase
    {
        void InsertOrUpdateShop(Sys_shop shop);

        IList<Sys_shop> GetShops();

        void DeleteShop(int shopId);
        Sys_shop GetShopBySysIdAndAcount(int sysId,string acount);
        /// <summary>
        /// Has the same parameters as GetShopBySysIdAndAcount, so the ContainsDel suffix alone
        /// decides which lookup runs.
        /// </summary>
        Sys_shop GetShopBySysIdAndAcountContainsDel(int sysId, string acount);
        Sys_shop GetShopByName(string shopName);

        Sys_shop GetShopById(int shopId);
        Sys_shop GetShopBySysIdAndUserId(int sysId, string UserId);
        string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue);
        Sys_shop GetShopBySysIdAndAcountAndAppKey(int sysId, string acount, string appKey);
        Sys_shop GetShopBySysIdAndAcountAndAppKeyContainsDel(int sysId, string acount, string appKey);
        /// <summary>
        /// The arguments run remark, authcode, then id.
        /// </summary>
        void RefrshToken(string remark,string authcode,int id);
    }
}
