/*
 * Reads and updates shop item rows and reads spec and selling-property rows by product id. Each
 * call opens its own Session through the base class, so ToolCode must be set first.
 */
using System.Collections.Generic;

using Renrafen.DataUtil;
using Renrafen.DataUtil.DataEntity;
using Renrafen.CommonUtil;

using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
  
namespace Renrafen.Tool.ComModule.ItemCheck.Dao
{
    #region UploadTmallProductBarDao Class
    /// <summary>
    /// UploadTmallProductBarDao Class
    /// </summary>
    public class UploadTmallProductBarDao : CommonBaseDao, IUploadTmallProductBarDao
    {
        /// <summary>
        /// 根据Id获取SpItem
        /// </summary>
        public Sp_item GetSpItemById(int id)
        {
            // Returns the first row whose id matches. The first call for a new connection string
            // may also run the table script in the base class.
            return Session.GetFristEntityByWhere<Sp_item>(" id ={0} ", id);
        }

        /// <summary>
        /// ModifySpItem
        /// </summary>
        /// <param name="item"></param>
        public void ModifySpItem(Sp_item item)
        {
            Session.UpdateByKey<Sp_item>(item);
        }
        /// <summary>
        /// 获取该商品的cp_spec信息
        /// </summary>
        /// <param name="cpItemId"></param>
        /// <returns></returns>
        public IList<Cp_Spec> getCpSpecListByCpId(int cpItemId)
        {
            // Reads the Cp_Spec rows whose cpItemId column equals the argument.
            return Session.GetEntityListByWhere<Cp_Spec>(" cpItemId={0} ", cpItemId);
        }
        /// <summary>
        /// 获取该商品的cp_spec信息
        /// </summary>
        /// <param name="cpItemId"></param>
        /// <returns></returns>
        public IList<Cp_sellpro> getCpSellProListByCpId(int cpItemId)
        {
            // Uses the same filter as the method above but reads Cp_sellpro rows, not Cp_Spec.
            return Session.GetEntityListByWhere<Cp_sellpro>(" cpItemId={0} ", cpItemId);
        }
    }
    #endregion
}
