/*
 * Maps pmc_user_permit_response JSON, whose body holds a single is_success boolean.
 */
namespace OBLALIA.Response
{
    public class PddPmcUserPermitResponse : PDDResponse
    {
        /// <summary>
        /// 
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("pmc_user_permit_response")]
        public PmcUserPermitResponse Response { get; set; }
    }

    /// <summary>
    /// IsSuccess stays false when is_success is absent from the JSON.
    /// </summary>
    public class PmcUserPermitResponse
    {
        /// <summary>
        /// 
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("is_success")]
        public bool IsSuccess { get; set; }
    }
}
