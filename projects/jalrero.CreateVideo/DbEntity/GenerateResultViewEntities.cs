// The generation result's view entities and item states of this tool's CreateResultDao (ItemWirelessDescViewEntity, GenerateResultViewEntity,
// GenerateItemStateEnum, whose query choice is Select here), after the data-package tool's copies; no part of this tool holds them.
namespace jalrero.CreateVideo.DbEntity
{
    /// <summary>
    /// 生成结果列表中的一件商品
    /// </summary>
    public class ItemWirelessDescViewEntity
    {
        public string OnlineKey { get; set; }

        public string ItemName { get; set; }

        public string itemCode { get; set; }

        public string sortName { get; set; }

        public int GenerateState { get; set; }

        public string GenerateStateName { get; set; }

        public string ItemUrl { get; set; }
    }

    /// <summary>
    /// 一个任务的生成结果：各状态的商品数
    /// </summary>
    public class GenerateResultViewEntity
    {
        public int SuccessCount { get; set; }

        public int FailCount { get; set; }

        public int HasWireelessCount { get; set; }

        public int WaitCount { get; set; }
    }
}

namespace jalrero.CreateVideo.DbEntity.Enum
{
    /// <summary>
    /// 商品生成状态（Select只用于查询：除已存在(3)以外的所有状态）
    /// </summary>
    public enum GenerateItemStateEnum
    {
        Select = -1,
        Wait = 0,
        Success = 1,
        Fail = 2,
        HasWireless = 3
    }
}
