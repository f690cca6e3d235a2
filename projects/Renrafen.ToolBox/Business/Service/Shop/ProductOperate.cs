/*
 * Describes the sp_item table to the base data-operation framework. CheckUploadEntity is the
 * single validation point and is also run before related entities are returned. The step-based
 * SaveUploadRs pulls two values out of the step's temporary data. It passes them, with the step's
 * operation type and the temporary data itself, to the detailed SaveUploadRs overload, and returns
 * the second value as the key.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Tool.Engine;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
using Ixvonex.Api.Response;
using Renrafen.Instantiation;
using Renrafen.ToolBox.Service.Cache;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    /// <summary>
    /// 同步商品
    /// </summary>
    public class ProductOperate : BaseDataOperate
    {
        public override string MainTableName
        {
            get
            {
                return "sp_item";
            }
        }

        public override string GetKeyFromData(EntityCustom uploadEntity, int shopId)
        {
            return string.Empty;
        }

        public override void CheckUploadEntity(EntityCustom uploadEntity)
        {
            // ToLower makes the name check case-insensitive, so SP_ITEM passes. Because of
            // short-circuit evaluation, a null entity throws the message before Name is ever read.
            if (uploadEntity == null || uploadEntity.Name.ToLower() != "sp_item")
                throw new Exception("第一个参数必须是商品数据");
        }

        public override IList<EntityCustom> GetUploadRelEntity(EntityCustom uploadEntity, int optId, string relTableName, int shopId, DataOpeType dataOpeType, string[] fieldNames)
        {
            // Validation runs first, so an entity that is not sp_item throws rather than yielding
            // an empty list.
            CheckUploadEntity(uploadEntity);

            IList<EntityCustom> relList = new List<EntityCustom>();
            return relList;
        }


       public override string SaveUploadRs(EntityCustom uploadEntity, int optId, int shopId, string shopName, UploadStep step)
        {
            string failRs = step.TmpData.GetStringNull("sp_scsbyy");
            string key = step.TmpData.GetStringNull("sp_gjz");
            SaveUploadRs(uploadEntity, optId, shopId, shopName, step.DataOpeType, failRs, key, step.TmpData);
            return key;
        }

       public override void SaveUploadRs(EntityCustom uploadEntity, int optId, int shopId, string shopName, DataOpeType dataOpeType, string failRs, string key, EntityCustom gatherData)
        {
        }

        protected override EntityCustom GetEntity(int shopId, string key)
        {
            return null;
        }

        public override EntityCustom SaveGatherData(EntityCustom gatherData, int shopId, string key, OperateContent keyContent)
        {
            return null;
        }
    }
}
