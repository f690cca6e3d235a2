/*
 * Maps pmc_user_get_response JSON through three nested levels: the response root, a wrapper object
 * and the PmcUser record. That record holds an owner id, created and modified values, an int flag
 * and an array of topics, each bound through its JsonProperty name.
 */
namespace OBLALIA.Response
{
    /// <summary>
    /// 
    /// </summary>
    public class PddPmcUserGetResponse : PDDResponse
    {
        /// <summary>
        /// 
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("pmc_user_get_response")]
        public PmcUserGetResponse Response { get; set; }
    }

    /// <summary>
    /// PmcUser stays null when the pmc_user key is missing.
    /// </summary>
    public class PmcUserGetResponse
    {
        /// <summary>
        /// 
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("pmc_user")]
        public PmcUser PmcUser { get; set; }
    }

    /// <summary>
    /// Modified and Created are kept as strings, so no date parsing happens during deserialisation.
    /// IsExpire is an int and reads as 0 when is_expire is absent.
    /// </summary>
    public class PmcUser
    {
        /// <summary>
        /// 
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("modified")]
        public string Modified { get; set; }

        /// <summary>
        /// 
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("created")]
        public string Created { get; set; }

        /// <summary>
        /// 
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("is_expire")]
        public int IsExpire { get; set; }

        /// <summary>
        /// 
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("owner_id")]
        public string OwnerId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("topics")]
        public string[] Topics { get; set; }
    }
}
