/*
 * Reads and writes shop records in the sys_shop table and reads values from the system config
 * table, all through the Session inherited from BaseDao. Shops are soft-deleted by setting
 * Isdelete to 1, so most lookups add an isDelete=0 filter, while the ContainsDel variants also
 * match deleted rows. The appsecret and authcode columns hold values encrypted with RijndaelCrypt,
 * so plain inputs are encrypted before they are compared or written. InsertOrUpdateShop saves a
 * shop and then reports it to an analysis API, using two private helpers that turn Sysid and
 * Istmall into labels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms; 
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Dao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using user.Analysis.SDK.Response;

using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Dao
{
    class ShopSetDao : BaseDao, IShopSetDao
    {
        #region IShopSetDao 成员

        /// <summary>
        /// 获取所有授权的网店
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetShops()
        {
            // Only shops that are not soft-deleted; the query has no placeholders, so the
            // parameter array is null.
            string where = "isDelete=0";
            return Session.GetEntityListByWhere<Sys_shop>(where, null);
        }

        /// <summary>
        /// 删除店铺
        /// </summary>
        /// <param name="shopId"></param>
        public void DeleteShop(int shopId)
        {
            // The new entity carries only the key, the deletion flag and the modification time, so
            // the row stays in the table and is just marked deleted; the isDelete=0 filters
            // elsewhere then skip it.
            var syst = new Sys_shop();
            syst.Isdelete = 1;
            syst.Modifydate = System.DateTime.Now;
            syst.Id =shopId;

            Session.UpdateByKey<Sys_shop>(syst);
        }

        /// <summary>
        /// 查询店铺
        /// </summary>
        /// <param name="sysId">平台购物网站</param>
        /// <param name="acount">授权账号</param>
        /// <returns></returns>
        public Sys_shop GetShopBySysIdAndAcountContainsDel(int sysId, string acount)
        {
            // No isDelete filter, so a soft-deleted shop with the same platform id and account is
            // found too; {0} and {1} are filled from wherePars in order, and the first matching
            // row is returned.
            string where = "sysId={0} and username={1}";
            object[] wherePars = new object[] { sysId, acount };
            return  Session.GetFristEntityByWhere<Sys_shop>(where, wherePars);
        }


        /// <summary>
        /// 查询店铺
        /// </summary>
        /// <param name="sysId">平台购物网站</param>
        /// <param name="acount">授权账号</param>
        /// <returns></returns>
        public Sys_shop GetShopBySysIdAndAcount(int sysId, string acount)
        {
            string where = "isDelete=0 and sysId={0} and username={1}";
            object[] wherePars = new object[] { sysId, acount};
            return  Session.GetFristEntityByWhere<Sys_shop>(where, wherePars);
        }

        /// <summary>
        /// 查询店铺
        /// </summary>
        /// <param name="sysId">平台购物网站</param>
        /// <param name="acount">授权账号</param>
        /// <param name="appKey">授权的APPK</param>
        /// <returns></returns>
        public Sys_shop GetShopBySysIdAndAcountAndAppKey(int sysId, string acount,string appKey)
        {
            string where = "isDelete=0 and sysId={0} and username={1} and appsecret={2}";
            // The plain appKey is encrypted before the comparison because the appsecret column
            // holds the encrypted form; a match is only possible if EncryptTo returns the same
            // output for the same input.
            object[] wherePars = new object[] { sysId, acount, RijndaelCrypt.EncryptTo(appKey) };
            return  Session.GetFristEntityByWhere<Sys_shop>(where, wherePars);
        }


        /// <summary>
        /// 查询店铺
        /// </summary>
        /// <param name="sysId">平台购物网站</param>
        /// <param name="acount">授权账号</param>
        /// <param name="appKey">授权的APPK</param>
        /// <returns></returns>
        public Sys_shop GetShopBySysIdAndAcountAndAppKeyContainsDel(int sysId, string acount, string appKey)
        {
            // Same lookup as the method above but without isDelete, so deleted shops also match.
            string where = "sysId={0} and username={1} and appsecret={2}";
            object[] wherePars = new object[] { sysId, acount, RijndaelCrypt.EncryptTo(appKey) };
            return Session.GetFristEntityByWhere<Sys_shop>(where, wherePars);
        }

         

        /// <summary>
        /// 查询店铺
        /// </summary>
        /// <param name="shopName"></param>
        /// <returns></returns>
        public Sys_shop GetShopByName(string shopName)
        {
            string where = "isDelete=0 and name={0}";
            object[] wherePars = new object[] { shopName };
            return  Session.GetFristEntityByWhere<Sys_shop>(where, wherePars);
        }


        /// <summary>
        /// 查询店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return Session.GetEntityByKey<Sys_shop>(shopId, true);
        }

        /// <summary>
        /// 查询店铺
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public Sys_shop GetShopBySysIdAndUserId(int sysId,string UserId)
        {
            // Matches on the userId column instead of username, still excluding deleted shops.
            string where = "isDelete=0 and sysId={0} and userId={1}";
            object[] wherePars = new object[] { sysId, UserId};
            return Session.GetFristEntityByWhere<Sys_shop>(where, wherePars);
        }

        public void RefrshToken(string remark, string authcode, int id)
        {
            // Single quotes are doubled so each value stays inside its quoted SQL literal, and a
            // null remark or a null encryption result becomes an empty string.
            string safeRemark = (remark ?? string.Empty).Replace("'", "''");
            string safeAuthcode = (RijndaelCrypt.EncryptTo(authcode) ?? string.Empty).Replace("'", "''");
            // The id is an int, so it is appended unquoted as a number.
            string sqlStr = "update sys_shop set remark='" + safeRemark + "',authcode='" + safeAuthcode + "' where id=" + id ;
            Session.ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 增加或修改网店
        /// </summary>
        /// <param name="shop"></param>
        public void InsertOrUpdateShop(Sys_shop shop)
        {
            // A null shop is ignored: nothing is saved and nothing is reported.
            if (shop == null) return;

            //写入DB
            Session.InsertOrUpdateByKey<Sys_shop>(shop);

            //上送统计信息
            ShopGatherResponse shopRes=null;
            // Runs after the database write, so if this call throws, the shop row is already
            // saved; it sends the account, credit, name, type label, platform id and site label
            // together with the GatherBaseInfo admin credentials, and shopRes is never read.
            user.Analysis.SDK.ApiClient.UploadShop(GatherBaseInfo.AdminName,
                   GatherBaseInfo.AdminPwd,
                   GatherBaseInfo.LoginId,
                   shop.Username, shop.Credit.ToString(), shop.Name, "",
                   GetShopType(shop),
                   shop.Sysid.ToString(), GetWebName(shop), true, out shopRes);
        }

        /// <summary>
        /// 系统配置
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <returns></returns>
        public string GetSysConfig(string sectionGroup,string section,string configKey,string defaultValue)
        {
            string where = "sectionGroup={0} and sectionName={1} and configKey={2}";
            object[] wherePars = new object[] { sectionGroup, section, configKey };
            Sys_sysConfig sysConfig =Session.GetFristEntityByWhere<Sys_sysConfig>(where, wherePars);
            // The default is returned only when no row matches all three keys; a matching row
            // returns its stored value even if that value is empty.
            if (sysConfig == null)
            {
                return defaultValue;
            }
            return sysConfig.Configvalue;
        }

        /// <summary>
        /// Chooses a site label from Sysid, and for ids 1 and 2 also from Istmall, where only the
        /// value 1 picks the first label of the pair; any id not listed gets the fallback label.
        /// </summary>
        private string GetWebName(Sys_shop shop)
        {
            if (shop.Sysid == 1)
            {
                if (shop.Istmall == 1)
                {
                    return "天猫";
                }
                else
                {
                    return "淘宝";
                }
            }
            else if (shop.Sysid == 2)
            {
                if (shop.Istmall == 1)
                {
                    return "QQ网购";
                }
                else
                {
                    return "拍拍";
                }
            }
            else if (shop.Sysid == 7)
            {
                return "阿里巴巴";
            }
            else if (shop.Sysid == 9)
            {
                return "京东";
            }
            else if (shop.Sysid == 10)
            {
                return "1号店";
            }
            else if (shop.Sysid == 11)
            {
                return "天猫供应商";
            }
            return "未区分";
        }

        /// <summary>
        /// Uses the same Sysid and Istmall branches as GetWebName but returns shop-type labels, so
        /// a new platform id must be added to both methods to keep the two values sent by
        /// InsertOrUpdateShop consistent.
        /// </summary>
        private string GetShopType(Sys_shop shop)
        {
            if (shop.Sysid == 1) {
                if (shop.Istmall==1)
                {
                    return "天猫店";
                }
                else {
                    return "淘宝店";
                }
            } else if (shop.Sysid==2) {
                if (shop.Istmall == 1)
                {
                    return "QQ网购店";
                }
                else {
                    return "拍拍店";
                }
            } else if (shop.Sysid == 7) {
                return "阿里巴巴店";
            } else if (shop.Sysid == 9)
            {
                return "京东店";
            }
            
            else if (shop.Sysid == 10)
            {
                return "1号店";
            }
            else if (shop.Sysid == 11)
            {
                return "天猫供应商店";
            }
            return "未区分";
        }

        #endregion
    }
}
