/*
 * Defines a data operation bound to the sys_shop table that imposes no checks on uploaded entities
 * and hands back an empty entity for any shop and key.
 */
using System.Windows.Forms;

using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
using Renrafen.Common;
using ToolServer;
using ToolServer.Utils;

using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Entity;

using Renrafen.DbUtil;

namespace Renrafen.ToolBox.Tool.Engine.DataOperate
{
    /// <summary>
    /// API数据操作
    /// </summary>
    public class ApiOperate : BaseDataOperate
    {
        /// <summary>
        /// Returns the same table name as LoginOperate, so both operations work on shop records.
        /// </summary>
        public override string MainTableName
        {
            get { return "sys_shop"; }
        }

        /// <summary>
        /// 检查上传实体的合法性
        /// </summary>
        /// <param name="uploadEntity"></param>
        public override void CheckUploadEntity(EntityCustom uploadEntity)
        {
        }



        /// <summary>
        /// 获取对应的实体
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        protected override EntityCustom GetEntity(int shopId, string key)
        {
            // The result has no table name or fields, whatever shopId or key is passed.
            return new EntityCustom();
        }
    }
}
