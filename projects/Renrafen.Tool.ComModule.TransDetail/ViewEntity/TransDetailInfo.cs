// Renrafen.Tool.ComModule.TransDetail.ViewEntity.TransDetailInfo: one batch of transfer records handed to a transfer service, written from its callers.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    /// <summary>
    /// 转换商品详情的一批记录及类目自动匹配结果
    /// </summary>
    public class TransDetailInfo
    {
        public IList<Sp_transferRecord> TransferRecordList { get; set; }
        /// <summary>源店铺类目Id -> 目标店铺类目Id(-1:未匹配)</summary>
        public Dictionary<int, int> DicAutoMatchIds { get; set; }
        /// <summary>目标店铺类目Id -> 类目名称</summary>
        public Dictionary<int, string> DicTargetIdAndName { get; set; }
        public int taskId { get; set; }
    }
}
