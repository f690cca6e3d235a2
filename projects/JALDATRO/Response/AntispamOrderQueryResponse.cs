/*
 * Two reply types share one shape: a "data" object holding a "decision" object with three strings.
 * Both classes bind the same AntispamData, so any change to it affects both replies.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    public class AntispamOrderQueryResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public AntispamData data { get; set; }
    }
    public class AntispamUserLoginResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public AntispamData data { get; set; }
    }
    public class AntispamData
    {
        [JsonProperty("decision")]
        public Decision decision { get; set; }
    }

    /// <summary>
    /// Its three properties have no JsonProperty, so the JSON keys must match decision,
    /// decision_detail and hit_status exactly as written; the block comments list the values each
    /// one may hold.
    /// </summary>
    public class Decision
    {
        /*
         * pass:通过 
            review:命中设备验证 
            reject:拦截
            challenge:滑块验证(暂无 不被调用)
        */
        public string decision { get; set; }
        /*
         * third_part:三方验证
           sem_repeat_send:短信验证码重复发送 
    　　  sem_mod:短信验证码拦截規則 
           risk_level_high:信任等级低
        */

        public string decision_detail { get; set; }
        /*
         * THIRD_PART:三方信任验证 
           BLOCK_LIST:黑名单拦截
           SEM_REPEAT_SEND:短信验证码重复发送
           SEM_MOD:短信验证码拦截規則
           RISK_LEVEL_HIGH:信任等级低
        */

        public string hit_status { get; set; }
    }
}
