namespace ObdeBex.Response.Shop
{
    /// <summary>
    ///  查询会话详情接口
    /// </summary>
    public class AppstoreOpenUserGetResponse : MResponse
    {
        /// <summary>
        /// 用店铺 id kdt_id
        ///用户唯一标识 open_id
        ///用店铺手机号 phone
        ///用代表商家姓名 user_name
        ///应用 ID app_id
        /// </summary>
        [Newtonsoft.Json.JsonProperty("data")]
        public Appstore response { get; set; }
    }


    /// <summary>
    /// 查询交易列表内参数
    /// </summary>
    public class Appstore
    {
        /// <summary>
        /// 用户在该店铺是否是管理员 shop_role
        /// </summary>
        public string shop_role { get; set; }

        /// <summary>
        /// 店铺的类型 shop_type
        /// </summary>
        public string shop_type { get; set; }

        /// <summary>
        /// 用店铺手机号 phone
        /// </summary>
        public string phone { get; set; }

        /// <summary>
        /// 用代表商家店铺 idkdt_id
        /// </summary>
        public string kdt_id { get; set; }

        /// <summary>
        /// 商家的id user_id
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 店铺名称 shop_name
        /// </summary>
        public string shop_name { get; set; }

        /// <summary>
        /// 	用户唯一标识 open_id
        /// </summary>
        public string yz_open_id { get; set; }

        /// <summary>
        /// 应用 ID app_id
        /// </summary>
        public string app_id { get; set; }

        /// <summary>
        /// 授权码认证code
        /// </summary>
        public string code { get; set; }
    }
}
