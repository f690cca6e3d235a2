/*
 * Declares data access for the upload bar: fetching and saving an Sp_item by id, and listing
 * Cp_Spec and Cp_sellpro records for a cpItemId.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.IDao
{
    /// <summary>
    /// 上传天猫产品获取信息接口
    /// </summary>
    public interface IUploadTmallProductBarDao : ICommonDaoBase
    {
        Sp_item GetSpItemById(int id);
        void ModifySpItem(Sp_item item);
        IList<Cp_Spec> getCpSpecListByCpId(int cpItemId);
        IList<Cp_sellpro> getCpSellProListByCpId(int cpItemId);
    }
}
