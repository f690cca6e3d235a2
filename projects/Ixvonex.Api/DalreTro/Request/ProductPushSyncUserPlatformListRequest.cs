/*
 * Serializes an array of user-platform details into one JSON array string by hand and sends it as
 * the single userPlatformDetails parameter of the product push sync call. GetParameters calls
 * GetUserPlatformDetails, which walks each detail, its optional userPlatform block and its
 * optional userShopDetail list, writing a field only when its value is non-empty. Each field is
 * written with a trailing comma, and each object is closed by trimming that comma before appending
 * the closing brace. EscapeJson is applied to each string value before it is quoted.
 */
using System;
using System.Collections.Generic;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Ixvonex.Api;

namespace DalreTro.Request
{
    public class ProductPushSyncUserPlatformListRequest : IIxvonexRequest<DalreTro.Response.ProductPushSyncUserPlatformListResponse>
    {
        /// <summary>
        /// May be null or empty; either way the parameter becomes "[]".
        /// </summary>
        public UserPlatformDetails[] UserPlatformDetail { get; set; }

        /// <summary>
        /// Builds the JSON by string concatenation. Example: one detail whose userPlatform has only
        /// supported = "Y" and no shops gives [{"userPlatform":{"supported": "Y"}}]. The comma
        /// after "Y" is trimmed before "},", that comma is trimmed before the outer "},", and that
        /// one is trimmed before "]".
        /// </summary>
        private string GetUserPlatformDetails()
        {
            var ss = "[";
            if (UserPlatformDetail != null && UserPlatformDetail.Length > 0)
            {
                UserPlatformDetails temp = null;

                for (var i = 0; i < UserPlatformDetail.Length; i++)
                {
                    temp = UserPlatformDetail[i];
                    // A detail with neither userPlatform nor shops still yields an empty object
                    // {}, since the trims below only remove commas and never the opening brace.
                    ss += "{";

                    // Each sub-field is optional. platformDefinition is written only when its
                    // definitionId is non-empty, so a definition with an empty id is dropped
                    // entirely.
                    if (temp.userPlatform != null)
                    {
                        ss += "\"userPlatform\":{";
                        if (!string.IsNullOrEmpty(temp.userPlatform.supported))
                            ss += "\"supported\": \"" + EscapeJson(temp.userPlatform.supported) + "\",";
                        if (temp.userPlatform.platformDefinition != null && !string.IsNullOrEmpty(temp.userPlatform.platformDefinition.definitionId))
                            ss += "\"platformDefinition\":{ \"definitionId\": \"" + EscapeJson(temp.userPlatform.platformDefinition.definitionId) + "\" },";
                        if (temp.userPlatform.userDefinition != null)
                        {
                            ss += "\"userDefinition\":{";
                            // Each identity field is wrapped as an object with a content member:
                            // identity = "u1" gives "identity":{ "content": "u1"}.
                            if (!string.IsNullOrEmpty(temp.userPlatform.userDefinition.identity))
                                ss += "\"identity\":{ \"content\": \"" + EscapeJson(temp.userPlatform.userDefinition.identity) + "\"},";
                            if (!string.IsNullOrEmpty(temp.userPlatform.userDefinition.identityInPartner))
                                ss += "\"identityInPartner\":{ \"content\": \"" + EscapeJson(temp.userPlatform.userDefinition.identityInPartner) + "\"},";
                            if (!string.IsNullOrEmpty(temp.userPlatform.userDefinition.identityInTargetPlatform))
                                ss += "\"identityInTargetPlatform\":{ \"content\": \"" + EscapeJson(temp.userPlatform.userDefinition.identityInTargetPlatform) + "\"}";
                            // identityInTargetPlatform is appended without a comma, so this trim
                            // only matters when it was absent. An empty userDefinition still
                            // produces "userDefinition":{}.
                            ss = ss.TrimEnd(',');
                            ss += "},";
                        }
                        // anthTime is the last field and has no trailing comma. When it is
                        // missing, the next trim removes the comma left by the previous field.
                        if (!string.IsNullOrEmpty(temp.userPlatform.anthTime))
                            ss += "\"anthTime\": \"" + EscapeJson(temp.userPlatform.anthTime) + "\"";
                        ss = ss.TrimEnd(',');
                        ss += "},";//end userPlatform
                    }

                    // Shop details follow userPlatform as an array. When userPlatform was written,
                    // its "}," already supplies the separating comma.
                    if (temp.userShopDetail != null && temp.userShopDetail.Length > 0)
                    {
                        ss += "\"userShopDetail\":[";
                        UserShopDetail userShopDetail = null;
                        for (var j = 0; j < temp.userShopDetail.Length; j++)
                        {
                            userShopDetail = temp.userShopDetail[j];
                            ss += "{";
                            if (!string.IsNullOrEmpty(userShopDetail.authState))
                                ss += "\"authState\":\"" + EscapeJson(userShopDetail.authState) + "\",";
                            if (!string.IsNullOrEmpty(userShopDetail.authStartTime))
                                ss += "\"authStartTime\":\"" + EscapeJson(userShopDetail.authStartTime) + "\",";
                            if (!string.IsNullOrEmpty(userShopDetail.authExpiredTime))
                                ss += "\"authExpiredTime\":\"" + EscapeJson(userShopDetail.authExpiredTime) + "\",";

                            // userShop is the last member of a shop detail, so its closing brace
                            // gets no comma.
                            if (userShopDetail.userShop != null)
                            {
                                ss += "\"userShop\":{";
                                if (!string.IsNullOrEmpty(userShopDetail.userShop.description))
                                    ss += "\"description\":\"" + EscapeJson(userShopDetail.userShop.description) + "\",";
                                if (!string.IsNullOrEmpty(userShopDetail.userShop.name))
                                    ss += "\"name\":\"" + EscapeJson(userShopDetail.userShop.name) + "\",";
                                if (!string.IsNullOrEmpty(userShopDetail.userShop.shopUrl))
                                    ss += "\"shopUrl\":\"" + EscapeJson(userShopDetail.userShop.shopUrl) + "\",";
                                if (!string.IsNullOrEmpty(userShopDetail.userShop.userIdentityInPartner))
                                    ss += "\"userIdentityInPartner\":{ \"content\": \"" + EscapeJson(userShopDetail.userShop.userIdentityInPartner) + "\"},";
                                if (!string.IsNullOrEmpty(userShopDetail.userShop.userIdentityInTargetPlatform))
                                    ss += "\"userIdentityInTargetPlatform\":{ \"content\": \"" + EscapeJson(userShopDetail.userShop.userIdentityInTargetPlatform) + "\"},";

                                ss = ss.TrimEnd(',');
                                ss += "}";//end userShop
                            }
                            else
                            {
                                // Without userShop, the comma after the last auth field has to be
                                // removed here before the object closes.
                                ss = ss.TrimEnd(',');
                            }

                            ss += "},";//end userShopDetail
                        }
                        // Removes the comma after the last shop detail object.
                        ss = ss.TrimEnd(',');
                        ss += "]";
                    }

                    // Drops the trailing comma from the last userPlatform or shop part before
                    // closing this detail. The comma added after the brace separates it from the
                    // next detail.
                    ss = ss.TrimEnd(',');
                    ss += "},";
                }
            }
            // Removes the separator after the last detail. For a null or empty array ss is still
            // "[", so the result is "[]".
            ss = ss.TrimEnd(',');
            ss += "]";

            return ss;
        }

        /// <summary>
        /// Escapes only backslashes and double quotes, so a value can sit inside JSON string
        /// quotes. Every caller checks the value with IsNullOrEmpty first.
        /// </summary>
        private static string EscapeJson(string value)
        {
            // Backslashes are doubled before quotes are escaped; in the other order, the backslash
            // added before a quote would itself be doubled. Example: a"b\c becomes a\"b\\c.
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        #region IIxvonexRequest 成员

        public string GetApiName()
        {
            return "ixvonex.product.push.syncUserPlatformList";
        }

        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.product.push";
        }

        /// <summary>
        /// The whole array goes as one string value, and the JSON is rebuilt on every call.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            return new IxvonexDictionary
            {             
                {"userPlatformDetails",GetUserPlatformDetails() }
            };
        }

        #endregion
    }
}
