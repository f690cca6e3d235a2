using Newtonsoft.Json;

namespace CaldeRel.Response
{
    /// <summary>
    /// 量贩子库存更新响应
    /// </summary>
    public class GoodsInventoryUpdateResponse : MResponse
    {

    }

}
