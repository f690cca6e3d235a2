/*
 * Wraps calls to a remote waybill-sharing service and a few related order endpoints. Each public
 * operation builds a parameter set and sends it through DZMDRequest, or directly through doGet or
 * DoPost. It then reads a JSON envelope in which a "code" of "200" means success, and "data" or
 * "msg" carries the payload or the error text. DZMDRequest prefixes the method name with "New" and
 * adds a time-derived password from GetSszgpassword. It then encrypts every value except method
 * with RijndaelCrypt, signs the sorted pairs through AddSign and createSign, posts them, and tries
 * to decrypt the reply. Transport failures in doGet and DoPost come back as an empty string, which
 * every caller treats as failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;


namespace Jalrero.OrderCommon.Common
{
    /// <summary>
    /// Holds only static methods and no fields, so calls share no state. The one time-dependent
    /// input is the password, which each request computes again when it is made.
    /// </summary>
    public class GetResponse
    {
        /// <summary>
        /// 获取本地MAC
        /// </summary>
        /// <returns></returns>
        public static string GetMac()
        {
            // Stays empty when MacGetter returns nothing, so requests that send Mac then carry an
            // empty value.
            string mac = string.Empty;

            string localMac = MacGetter.GetMacAddress();
            if (!string.IsNullOrEmpty(localMac))
            {
                // Joining the pieces only removes colons, so "00:1A:2B:3C:4D:5E" becomes
                // "001A2B3C4D5E". An address written with another separator passes through
                // unchanged.
                string[] macList = localMac.Split(':');
                if (macList != null)
                {
                    foreach (string temp in macList)
                    {
                        mac += temp;
                    }
                }
            }

            return mac;
        }

        /// <summary>
        /// 获取分享电子面单信息列表
        /// </summary>
        /// Status  0：初始化  1:已使用  2：虚拟打印次数用完
        /// <returns></returns>
        public static IList<DZMDShareInfo> GetShareInfoList(string mallId, string cpCode,int sourceFrom)
        {
            // Stays null, not an empty list, on an empty reply, a code other than "200" or a
            // missing data field, so callers must check for null.
            IList<DZMDShareInfo> dzmdShareList = null;

            // The sorted dictionary fixes the key order that AddSign later hashes, so the
            // signature does not depend on the order in which the entries are written here.
            string sortJson = DZMDRequest(
                new SortedDictionary<string, string>()
                {
                  {"method","GetInfoByMallidAndKdcodeAndSysid"},
                  {"mallId",mallId},
                  {"Kdcode",cpCode},
                  {"sysId",sourceFrom.ToString()}
                });

            if (string.IsNullOrEmpty(sortJson))
            {
                return dzmdShareList;
            }

            string code = string.Empty;

            // The JObject cast throws if the reply is a JSON array or a bare value, and non-JSON
            // text makes DeserializeObject throw. Neither is caught in this method, so the
            // exception reaches the caller.
            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(sortJson);
            if (jsonObj != null)
            {
                // The code is converted to text before comparing, because the check is against the
                // string "200".
                JValue codeObj = (JValue)jsonObj["code"];
                if (codeObj != null && codeObj.Value != null)
                {
                    code = DataConvert.ToString(codeObj.Value);
                }

                
                if (code == "200")
                {
                    // data must be a JSON string that itself holds serialized JSON. Casting a
                    // nested object or array to JValue throws instead of returning null.
                    JValue dataObj = (JValue)jsonObj["data"];
                    if (dataObj != null && dataObj.Value != null)
                    {
                        // The "as" cast yields null instead of throwing if the result is not the
                        // expected list type.
                        dzmdShareList = JsonConvert.DeserializeObject(DataConvert.ToString(dataObj.Value), typeof(List<DZMDShareInfo>)) as List<DZMDShareInfo>;
                    }
                }
            }

            return dzmdShareList;
        }

        /// <summary>
        /// 根据ShareId获取分享实体列表
        /// </summary>
        /// Status  0：初始化  1:已使用  2：虚拟打印次数用完
        /// <returns></returns>
        public static DZMDShareInfo GetShareById(int shareId,  int printNum)
        {
            DZMDShareInfo dzmdShare = null;

            // The MAC and print count go with the share id, so the lookup is made on behalf of
            // this machine and the requested number of prints.
            string mac = GetMac();
            
            string sortJson = DZMDRequest(
                new SortedDictionary<string, string>()
                {
                  {"method","GetInfoByShareid"},
                  {"ShareId",shareId.ToString()},
                  {"Mac",mac},
                  {"PrintNum",printNum.ToString()}
                });
            if (string.IsNullOrEmpty(sortJson))
            {
                return dzmdShare;
            }

            string code = string.Empty;

            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(sortJson);
            if (jsonObj != null)
            {
                JValue codeObj = (JValue)jsonObj["code"];
                if (codeObj != null && codeObj.Value != null)
                {
                    code = DataConvert.ToString(codeObj.Value);
                }


                if (code == "200")
                {
                    JValue dataObj = (JValue)jsonObj["data"];
                    if (dataObj != null && dataObj.Value != null)
                    {
                        // Same double-encoded data layout as the list lookups, but deserialized
                        // into a single share object.
                        dzmdShare = JsonConvert.DeserializeObject(DataConvert.ToString(dataObj.Value), typeof(DZMDShareInfo)) as DZMDShareInfo;
                    }
                }
            }

            return dzmdShare;
        }

        /// <summary>
        /// 根据授权码sszgUserName获取分享实体列表
        /// </summary>
        /// <returns></returns>
        public static IList<DZMDShareInfo> GetShare(string renrafenUserName, int sysId)
        {
            // Same null-on-failure contract as GetShareInfoList. Only the lookup key differs: a
            // user name plus system id instead of mall and courier code.
            IList<DZMDShareInfo> dzmdShareList = null;

            string sortJson = DZMDRequest(
                new SortedDictionary<string, string>()
                {
                  {"method","GetInfoByRenrafenUsernameAndSysid"},
                  {"RenrafenUsername",renrafenUserName},
                  {"sysId",sysId.ToString()}
                });

            if (string.IsNullOrEmpty(sortJson))
            {
                return dzmdShareList;
            }

            string code = string.Empty;

            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(sortJson);
            if (jsonObj != null)
            {
                JValue codeObj = (JValue)jsonObj["code"];
                if (codeObj != null && codeObj.Value != null)
                {
                    code = DataConvert.ToString(codeObj.Value);
                }
            

                if (code == "200")
                {
                    JValue dataObj = (JValue)jsonObj["data"];
                    if (dataObj != null&&dataObj.Value!=null)
                    {
                        dzmdShareList = JsonConvert.DeserializeObject(DataConvert.ToString(dataObj.Value), typeof(List<DZMDShareInfo>)) as List<DZMDShareInfo>;
                    }
                }
            }

            return dzmdShareList;
        }


        /// <summary>
        ///添加分享
        /// </summary>
        /// <returns>成功失败，错误信息</returns>
        public static bool AddShare(string jsonShare, ref string errorMsg)
        {
            // Starts true, so it ends false only on an empty reply or a parsed reply whose code is
            // not "200". A reply that parses to null counts as success.
            bool result = true;

            string sortJson = DZMDRequest(
                new SortedDictionary<string, string>()
                {
                    {"method", "AddShare"},
                      {"DZMDShareInfo", jsonShare}
                });
            if (string.IsNullOrEmpty(sortJson))
            {
                // An empty reply means the POST failed or returned nothing. A fixed message is
                // reported instead of server text.
                errorMsg = "添加失败";
                return false;
            }
            if (!string.IsNullOrEmpty(sortJson))
            {
                string code = string.Empty;
                // Cleared before parsing so a message left in the caller's variable does not
                // survive a successful call.
                errorMsg = string.Empty;

                JObject jsonObj = (JObject) JsonConvert.DeserializeObject(sortJson);
                if (jsonObj != null)
                {
                    JValue codeObj = (JValue) jsonObj["code"];
                    if (codeObj != null && codeObj.Value != null)
                    {
                        code = DataConvert.ToString(codeObj.Value);
                    }

                    if (code != "200")
                    {
                        // Error text is read from msg here, whereas StopShare and DeleteShare read
                        // it from data.
                        JValue dataObj = (JValue) jsonObj["msg"];
                        if (dataObj != null && dataObj.Value != null)
                        {
                            errorMsg = DataConvert.ToString(dataObj.Value);
                        }

                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 上传分享电子面单打印记录
        /// </summary>
        /// <param name="uploadJson">Json</param>
        /// <returns>成功返回空字符串，否则返回错误信息</returns>
        public static string UploadSharePrint(string uploadJson)
        {
            try
            {
                    // Sends the machine's MAC along with the caller's already serialized print
                    // records.
                    string mac = GetMac();
                string sortJson = DZMDRequest(
                    new SortedDictionary<string, string>(){
                      {"method","PrintUpload"},
                      {"PrintUpload",uploadJson},
                        {"Mac",mac}});
                
                    // Any non-empty return is treated as an error by the contract in the summary.
                    // An empty reply therefore yields a fixed failure text.
                    if (string.IsNullOrEmpty(sortJson))
                    {
                        return "上传失败";
                    }

                    string code = string.Empty;
                    string msg = string.Empty;
                    string data = string.Empty;

                    JObject jsonObj = (JObject)JsonConvert.DeserializeObject(sortJson);
                    if (jsonObj != null)
                    {
                        JValue codeObj = (JValue)jsonObj["code"];
                        if (codeObj != null && codeObj.Value != null)
                        {
                            code = DataConvert.ToString(codeObj.Value);
                        }

                        JValue msgObj = (JValue)jsonObj["msg"];
                        if (msgObj != null && msgObj.Value != null)
                        {
                            msg = DataConvert.ToString(msgObj.Value);
                        }

                        JValue dataObj = (JValue)jsonObj["data"];
                        if (dataObj != null && dataObj.Value != null)
                        {
                            data = DataConvert.ToString(dataObj.Value);
                        }

                        // On a bad code it logs msg but returns the code value itself. When the
                        // code is "200" but data differs from the fixed completion text, data is
                        // both logged and returned.
                        if (code != "200")
                        {
                            Log.WriteLog(msg);
                            return code;
                        }
                        else if (data != "完成")
                        {
                            Log.WriteLog(data);
                            return data;
                        }
                    }
                }
            catch (Exception ex)
            {
                Log.WriteLog("上传分享电子面单号打印记录失败：" + ex.Message);
                // The exception message becomes the return value, so callers see it as an ordinary
                // error string.
                return ex.Message;
            }

            // Also reached when the reply parses to null, which the caller then reads as success.
            return string.Empty;
        }


        /// <summary>
        /// 上传分享电子面单号——回收记录
        /// </summary>
        public static void RecoverUpload(string uploadJson)
        {
            // Returns nothing. Failures, including an empty reply and exceptions, are only logged
            // or silently dropped.
            try
            {
                string mac = GetMac();
                string sortJson = DZMDRequest(
                    new SortedDictionary<string, string>(){
                      {"method","RecoverUpload"},
                      {"RecoverUpload",uploadJson},
                      {"Mac",mac}});

                if (string.IsNullOrEmpty(sortJson))
                {
                    return;
                }

                string code = string.Empty;
                string msg = string.Empty;

                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(sortJson);
                if (jsonObj != null)
                {
                    JValue codeObj = (JValue)jsonObj["code"];
                    if (codeObj != null && codeObj.Value != null)
                    {
                        code = DataConvert.ToString(codeObj.Value);
                    }

                    JValue msgObj = (JValue)jsonObj["msg"];
                    if (msgObj != null && msgObj.Value != null)
                    {
                        msg = DataConvert.ToString(msgObj.Value);
                    }

                    // A reply without a code counts as a failure here too, and msg is logged even
                    // if it is empty.
                    if (code != "200")
                    {
                        Log.WriteLog(msg);
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("上传分享电子面单号回收记录失败：" + ex.Message);
            }
        }


        /// <summary>
        /// 更改回收的电子面单回收数量
        /// </summary>
        public static void UpdateRecoverNum(int shareId, int recoverNmum, ref string errorMsg)
        {
            // errorMsg is left untouched on an empty reply or an exception. Otherwise it receives
            // msg whether or not the call succeeded.
            try
            {
                string mac = GetMac();
                string sortJson = DZMDRequest(
                    new SortedDictionary<string, string>(){
                      {"method","UpdateRecoverNumByShareId"},
                      {"UpdateRecoverNum",recoverNmum.ToString()},
                      {"ShareId",shareId.ToString()},
                      {"Mac",mac}});

                if (string.IsNullOrEmpty(sortJson))
                {
                    return;
                }

                string code = string.Empty;
                // Reset only after a non-empty reply arrives, so an earlier value survives the
                // early return above.
                errorMsg = string.Empty;

                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(sortJson);
                if (jsonObj != null)
                {
                    JValue codeObj = (JValue)jsonObj["code"];
                    if (codeObj != null && codeObj.Value != null)
                    {
                        code = DataConvert.ToString(codeObj.Value);
                    }

                    JValue msgObj = (JValue)jsonObj["msg"];
                    if (msgObj != null && msgObj.Value != null)
                    {
                        errorMsg = DataConvert.ToString(msgObj.Value);
                    }

                    if (code != "200")
                    {
                        Log.WriteLog(errorMsg);
                    }
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog("UpdateRecoverNumByShareId失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 获取电子面单的回收详情
        /// </summary>
        /// <param name="shareId"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="waybillCode"></param>
        /// <param name="stime"></param>
        /// <param name="etime"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public static IList<RevocerInfo> GetRecoverDetail(int shareId, int page,
            int pageSize,
            string waybillCode,
            string stime,
            string etime, ref int totalCount)
        {
            // Null unless the reply has code "200" and a data string holding an object with a
            // DZMDShareRecoverLogList array.
            IList<RevocerInfo> revocerList = null;

            string sortJson = DZMDRequest(
                new SortedDictionary<string, string>()
                {
                  {"method","GetRecoverDetail"},
                  {"ShareId",shareId.ToString()},
                  {"DzmdExpressBillNo",waybillCode},
                  {"RecoverStartTime",stime},
                  {"RecoverEndTime",etime},
                  {"Page",page.ToString()},
                  {"PageSize",pageSize.ToString()}
                });
            if (string.IsNullOrEmpty(sortJson))
            {
                return revocerList;
            }

            string code = string.Empty;

            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(sortJson);
            if (jsonObj != null)
            {
                JValue codeObj = (JValue)jsonObj["code"];
                if (codeObj != null && codeObj.Value != null)
                {
                    code = DataConvert.ToString(codeObj.Value);
                }


                if (code == "200")
                {
                    JValue dataObj = (JValue)jsonObj["data"];
                    if (dataObj != null && dataObj.Value != null)
                    {
                        // data is parsed again as a JSON object. The same variable now points at
                        // the inner object that holds the list and the count.
                        jsonObj = (JObject)JsonConvert.DeserializeObject(DataConvert.ToString(dataObj.Value));
                        if (jsonObj != null)
                        {
                            JArray logArray = (JArray)jsonObj["DZMDShareRecoverLogList"];
                            if (logArray != null)
                            {
                                // The array is written back to text and deserialized into the
                                // typed list, so field mapping follows RevocerInfo's JSON names.
                                revocerList = JsonConvert.DeserializeObject(DataConvert.ToString(logArray), typeof(List<RevocerInfo>)) as List<RevocerInfo>;
                            }

                            // totalCount is assigned only when present. On any failure the
                            // caller's original value is left as it was, which is why it is passed
                            // by ref.
                            JValue totalC = (JValue)jsonObj["totalCount"];
                            if (totalC != null && totalC.Value != null)
                            {
                                totalCount = DataConvert.ToInt(totalC.Value.ToString());
                            }
                        }
                    }
                }
            }

            return revocerList;
        }

        /// <summary>
        /// 获取电子面单的打印详情
        /// </summary>
        /// <param name="waybillCode"></param>
        /// <returns></returns>
        public static IList<SharePrintInfo> GetSharePrintDetail(int shareId,int page,int pageSize,string waybillCode,string stime,string etime,ref int totalCount)
        {
            // Mirrors GetRecoverDetail, but uses print time bounds and reads the
            // DZMDShareUseLogList array instead of the recover log.
            IList<SharePrintInfo> printlList = null;

            string sortJson = DZMDRequest(
                new SortedDictionary<string, string>()
                {
                  {"method","GetPrintDetail"},
                  {"ShareId",shareId.ToString()},
                  {"DzmdExpressBillNo",waybillCode},
                  {"PrintStartTime",stime},
                  {"PrintEndTime",etime},
                  {"Page",page.ToString()},
                  {"PageSize",pageSize.ToString()}
                });

            if (string.IsNullOrEmpty(sortJson))
            {
                return printlList;
            }

            string code = string.Empty;

            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(sortJson);
            if (jsonObj != null)
            {
                JValue codeObj = (JValue)jsonObj["code"];
                if (codeObj != null && codeObj.Value != null)
                {
                    code = DataConvert.ToString(codeObj.Value);
                }


                if (code == "200")
                {
                    JValue dataObj = (JValue)jsonObj["data"];
                    if (dataObj != null && dataObj.Value != null)
                    {
                        jsonObj = (JObject)JsonConvert.DeserializeObject(DataConvert.ToString(dataObj.Value));
                        if (jsonObj != null)
                        {
                            JArray dmdsharelogArray = (JArray)jsonObj["DZMDShareUseLogList"];
                            if (dmdsharelogArray != null)
                            {
                                printlList = JsonConvert.DeserializeObject(DataConvert.ToString(dmdsharelogArray), typeof(List<SharePrintInfo>)) as List<SharePrintInfo>;
                            }

                            // The total is read from the same inner object as the list, so the
                            // page and the count come from one reply.
                            JValue totalC = (JValue)jsonObj["totalCount"];
                            if (totalC != null && totalC.Value != null)
                            {
                                totalCount = DataConvert.ToInt(totalC.Value.ToString());
                            }
                        }
                    }
                }
            }

            return printlList;
        }

        /// <summary>
        /// 根据运单号获取分享实体
        /// </summary>
        /// <returns>成功，返回分享实体，失败，返回null</returns>
        public static DZMDShareInfo GetShareByWaybillCode(string waybillCode)
        {
            // Null means the share was not found or the call failed. The two cases cannot be told
            // apart.
            DZMDShareInfo shareInfo = null;

            string mac = GetMac();

            string sortJson = DZMDRequest(
                new SortedDictionary<string, string>()
                {
                  {"method","GetInfoByDzmdExpressBillNo"},
                  {"DzmdExpressBillNo",waybillCode},
                  {"Mac",mac}
                });

            if (string.IsNullOrEmpty(sortJson))
            {
                return shareInfo;
            }

            string code = string.Empty;

            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(sortJson);
            if (jsonObj != null)
            {
                JValue codeObj = (JValue)jsonObj["code"];
                if (codeObj != null && codeObj.Value != null)
                {
                    code = DataConvert.ToString(codeObj.Value);
                }


                if (code == "200")
                {
                    JValue dataObj = (JValue)jsonObj["data"];
                    if (dataObj != null && dataObj.Value != null)
                    {
                        shareInfo = JsonConvert.DeserializeObject(DataConvert.ToString(dataObj.Value), typeof(DZMDShareInfo)) as DZMDShareInfo;
                    }
                }
            }

            return shareInfo;
        }


        /// <summary>
        /// 获取分享操作记录列表
        /// </summary>
        /// <param name="shareId"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="stime"></param>
        /// <param name="etime"></param>
        /// <returns></returns>
        public static IList<ShareInfoLog> GetShareInfoLog(string shareId, int page, int pageSize, string stime, string etime)
        {
            // Takes the share id as a string, unlike the other lookups, and returns no total count
            // even though it pages.
            IList<ShareInfoLog> shareLogList = null;

            string sortJson = DZMDRequest(
                new SortedDictionary<string, string>()
                {
                  {"method","GetShareLogDetail"},
                  {"ShareId",shareId},
                  {"ShareStartTime",stime},
                  {"ShareEndTime",etime},
                  {"Page",page.ToString()},
                  {"PageSize",pageSize.ToString()}
                });

            if (string.IsNullOrEmpty(sortJson))
            {
                return shareLogList;
            }

            string code = string.Empty;

            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(sortJson);
            if (jsonObj != null)
            {
                JValue codeObj = (JValue)jsonObj["code"];
                if (codeObj != null && codeObj.Value != null)
                {
                    code = DataConvert.ToString(codeObj.Value);
                }


                if (code == "200")
                {
                    JValue dataObj = (JValue)jsonObj["data"];
                    if (dataObj != null && dataObj.Value != null)
                    {
                        // The inner object is expected to hold a DZMDShareLogList array. Any other
                        // shape leaves the result null.
                        jsonObj = (JObject)JsonConvert.DeserializeObject(DataConvert.ToString(dataObj.Value));
                        if (jsonObj != null)
                        {
                            JArray logArray = (JArray)jsonObj["DZMDShareLogList"];
                            if (logArray != null)
                            {
                                shareLogList = JsonConvert.DeserializeObject(DataConvert.ToString(logArray), typeof(List<ShareInfoLog>)) as List<ShareInfoLog>;
                            }
                        }
                    }
                }
            }

            return shareLogList;
        }

        /// <summary>
        ///停用授权码应用
        /// </summary>
        /// <returns>成功失败，错误信息</returns>
        public static bool StopShare(int shareId, int stopValue, out string erroMsg)
        {
            // erroMsg is set before the request, so every return path leaves it assigned, as an
            // out parameter requires.
            bool result = true;
            erroMsg = string.Empty;

            string sortJson = DZMDRequest(
                new SortedDictionary<string, string>()
                {
                    {"method", "StopShare"},
                      {"ShareId", shareId.ToString()},
                      {"Stop",stopValue.ToString()}
                });

            if (string.IsNullOrEmpty(sortJson))
            {
                // An empty reply returns false with an empty message, so callers cannot show
                // server text in this case.
                return false;
            }

            string code = string.Empty;

            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(sortJson);
            if (jsonObj != null)
            {
                JValue codeObj = (JValue)jsonObj["code"];
                if (codeObj != null && codeObj.Value != null)
                {
                    code = DataConvert.ToString(codeObj.Value);
                }

                if (code != "200")
                {
                    result = false;

                    // Unlike AddShare, the failure text is taken from data, not msg.
                    JValue dataObj = (JValue)jsonObj["data"];
                    if (dataObj != null && dataObj.Value != null)
                    {
                        erroMsg = DataConvert.ToString(dataObj.Value);
                    }
                }
            }

            return result;
        }

        /// <summary>
        ///删除分享记录
        /// </summary>
        /// <returns>成功失败，错误信息</returns>
        public static bool DeleteShare(int shareId, out string erroMsg)
        {
            // Same success rule as StopShare: true on code "200" or on a reply that parses to
            // null.
            bool result = true;
            erroMsg = string.Empty;

            string sortJson = DZMDRequest(
                new SortedDictionary<string, string>()
                {
                    {"method", "DelShareInfo"},
                      {"ShareId", shareId.ToString()}
                });

            if (string.IsNullOrEmpty(sortJson))
            {
                return false;
            }

            string code = string.Empty;

            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(sortJson);
            if (jsonObj != null)
            {
                JValue codeObj = (JValue)jsonObj["code"];
                if (codeObj != null && codeObj.Value != null)
                {
                    code = DataConvert.ToString(codeObj.Value);
                }

                if (code != "200")
                {
                    result = false;

                    JValue dataObj = (JValue)jsonObj["data"];
                    if (dataObj != null && dataObj.Value != null)
                    {
                        erroMsg = DataConvert.ToString(dataObj.Value);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 上传商家信息
        /// </summary>
        public static void UploadOrder(string RenrafenUid, string RenrafenPwd, string OrderCode, string LogisticsNo, string ReceivePhone, string ReceiveName, string OrderJson, string PrintJson, string GoodsJson)
        {
            try
            {
                string mac = GetMac();
                // Builds a GET URL by concatenation and skips DZMDRequest, so nothing is encrypted
                // or signed. Only OrderJson and PrintJson are URL-encoded. The other values go in
                // raw and must not contain characters such as & or = that would split the query.
                string uploadOrderJosn = doGet("http://localhost/api/OrderQueryHandler.ashx" + "?method=Print&OrderCode=" + OrderCode + "&RenrafenUid="+RenrafenUid+ "&RenrafenPwd="+RenrafenPwd + "&LogisticsNo="+ LogisticsNo+ "&ReceivePhone="+ ReceivePhone + "&ReceiveName="+ ReceiveName + "&OrderJson="+ WebUtility.UrlEncode(OrderJson) + "&PrintJson="+  WebUtility.UrlEncode(PrintJson) + "&PrintJson="+ WebUtility.UrlEncode(PrintJson) + "&renrafenPassword=" + GetSszgpassword());

                if (string.IsNullOrEmpty(uploadOrderJosn))
                {
                    return;
                }

                string code = string.Empty;
                string msg = string.Empty;

                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(uploadOrderJosn);
                if (jsonObj != null)
                {
                    JValue codeObj = (JValue)jsonObj["code"];
                    if (codeObj != null && codeObj.Value != null)
                    {
                        code = DataConvert.ToString(codeObj.Value);
                    }

                    JValue msgObj = (JValue)jsonObj["msg"];
                    if (msgObj != null && msgObj.Value != null)
                    {
                        msg = DataConvert.ToString(msgObj.Value);
                    }

                    // Failures are only logged. The method gives the caller no result.
                    if (code != "200")
                    {
                        Log.WriteLog(msg);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("上传分享电子面单号打印记录失败：" + ex.Message);
            }
        }

        /// <summary>
        /// Posts the caller's JSON as a form field together with the time-derived password. There
        /// is no encryption or Sign, unlike DZMDRequest.
        /// </summary>
        public static void UploadOrder(string json)
        {
            try
            {
                string url = "http://orders.example/api/OrderQueryHandler.ashx";

                Dictionary<string, string> list = new Dictionary<string, string>();

                list.Add("method", "Print");
                list.Add("PrintJson", json);
                list.Add("renrafenPassword", GetSszgpassword());
                // DoPost URL-encodes each value, so json may contain any characters. An empty json
                // is dropped from the body by BuildQuery.
                string sortJson = DoPost(url, list);

                if (string.IsNullOrEmpty(sortJson))
                {
                    return;
                }

                string code = string.Empty;
                string msg = string.Empty;

                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(sortJson);
                if (jsonObj != null)
                {
                    JValue codeObj = (JValue)jsonObj["code"];
                    if (codeObj != null && codeObj.Value != null)
                    {
                        code = DataConvert.ToString(codeObj.Value);
                    }

                    JValue msgObj = (JValue)jsonObj["msg"];
                    if (msgObj != null && msgObj.Value != null)
                    {
                        msg = DataConvert.ToString(msgObj.Value);
                    }

                    if (code != "200")
                    {
                        Log.WriteLog(msg);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("上传分享电子面单号打印记录失败：" + ex.Message);
            }
        }

        /// <summary>
        ///获取顺丰图标图片地址
        /// </summary>
        /// <returns></returns> 
        public static string GetSFIconTemplate(string PaperSize, string abFlag, string printIcon, string xbFlag)
        {
            // Returns an empty string when the reply has no non-empty url field.
            string url = "";
            Dictionary<string, string> list = new Dictionary<string, string>();
            list.Add("PaperSize", PaperSize);
            list.Add("abFlag", abFlag);
            list.Add("printIcon", printIcon);
            list.Add("xbFlag", xbFlag);
            list.Add("renrafenPassword", GetSszgpassword());
            // Sign is computed over the five entries already present, in the dictionary's
            // enumeration order, and is added last so it is not part of its own input. The values
            // are signed in plain text, not encrypted.
            list.Add("Sign", AddSign(list));
            string sr = DoPost("http://waybill.example/api/SfExpressTemplateHandler.ashx", list);
            // A non-JSON reply makes DeserializeObject throw. Nothing in this method catches it.
            JObject jo = (JObject)JsonConvert.DeserializeObject(sr);
            if ((jo != null) && (jo["url"] != null) && (!string.IsNullOrEmpty(jo["url"].ToString())))
            {
                url = jo["url"].ToString();
            }

            return url;
        }
        

        /// <summary>
        /// 获取认证密码
        /// </summary>
        /// <returns></returns>
        public static string GetSszgpassword()
        {
            // The result is a fixed prefix followed by the minutes elapsed since midnight of the
            // server time.
            string pwd = "YOUR_PASSWORD_PREFIX";
            // Midnight is obtained by formatting the date and parsing it back with a zero time,
            // which gives the same day at 00:00:00.
            DateTime time = DateTime.Parse(Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00");
            TimeSpan time1 = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(time); // 减去当前时间的天
            // TotalMinutes is a double, so fractions appear. For example, 08:30:15 is 510.25
            // minutes, giving prefix + "510.25". It is formatted with the current culture, and it
            // changes from one call to the next.
            return pwd + time1.TotalMinutes + "";
        }

        #region 公共HTTP方法

        /// <summary>
        /// Returns an empty string on any exception. An HTTP error status also lands there, because
        /// GetResponse throws a WebException for it.
        /// </summary>
        public static string doGet(string url)
        {
            try
            {
                HttpWebRequest req = GetWebRequest(url, "GET");
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // Overrides the 5000 ms default from GetWebRequest with a 50 second limit for GET
                // calls.
                req.Timeout = 50000;
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                string charset = rsp.CharacterSet;
                if (string.IsNullOrEmpty(charset))
                {
                    // Falls back to UTF-8 when the response declares no charset.
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);
                return GetResponseAsString(rsp, encoding);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 公共POST方法，所有的POST操作，请调用这里
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string DoPost(string url, IDictionary<string, string> parameters)
        {
            // Keeps the 5000 ms timeout from GetWebRequest. It swallows every exception into an
            // empty string, which callers read as "no reply".
            try
            {
                HttpWebRequest req = GetWebRequest(url, "POST");

                byte[] postData = null;
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // Parameters are form-encoded by BuildQuery and sent as UTF-8 bytes, matching the
                // declared charset.
                String query = BuildQuery(parameters);
                postData = Encoding.UTF8.GetBytes(query);
                Stream reqStream = req.GetRequestStream();
                reqStream.Write(postData, 0, postData.Length);
                // The request stream is closed before GetResponse so the body is complete when the
                // response is requested.
                reqStream.Close(); reqStream.Dispose();

                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                string charset = rsp.CharacterSet;
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);
                return GetResponseAsString(rsp, encoding);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 组装普通文本请求参
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            // Pairs with an empty name or value are skipped. For example, {a:"1", b:"", c:"x y"}
            // gives "a=1&c=x+y", because WebUtility.UrlEncode writes a space as '+'.
            StringBuilder postData = new StringBuilder();
            Boolean hasParam = false;

            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    // The separator goes in before every pair except the first one kept, so
                    // skipped pairs leave no stray '&'.
                    if (hasParam)
                    {
                        postData.Append("&");
                    }
                    postData.Append(name);
                    postData.Append("=");
                    string value1 = null;
                    value1 = WebUtility.UrlEncode(value);
                    postData.Append(value1);
                    hasParam = true;
                }
            }

            return postData.ToString();
        }

        /// <summary>
        /// 把响应流转换为文本。
        /// </summary>
        /// <param name="rsp">响应流对象</param>
        /// <param name="encoding">编码方式</param>
        /// <returns>响应文本</returns>
        public static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            // Reads the whole body with the given encoding. The finally block closes the reader,
            // the stream and the response even when reading throws, which releases the connection.
            Stream stream = null;
            StreamReader reader = null;

            try
            {
                // 以字符流的方式读取HTTP响应
                stream = rsp.GetResponseStream();
                reader = new StreamReader(stream, encoding);

                return reader.ReadToEnd();
            }
            finally
            {
                // 释放资源
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                if (rsp != null) rsp.Close();
            }
        }

        /// <summary>
        /// 创建HTTP请求对象
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="method">请求方法 GET/POST</param>
        /// <returns>HttpWebRequest对象</returns>
        public static HttpWebRequest GetWebRequest(string url, string method)
        {
            // Shared factory for both verbs: keep-alive, a fixed user agent and a 5000 ms timeout,
            // which doGet raises afterwards.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 5000;

            return req;
        }
        #endregion
        #region 电子面单接口
        /// <summary>
        /// 电子面单请求
        /// </summary>
        /// <param name="SortDic"></param>
        /// <returns></returns>
        public static string DZMDRequest(SortedDictionary<string, string> SortDic)
        {
            // Sends to the default share-service endpoint. All share operations in this class use
            // this overload.
            return DZMDRequest("http://waybill.example/api/DZMDShareHandler.ashx", SortDic);
        }
        /// <summary>
        /// 电子面单请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="SortDic"></param>
        /// <returns></returns>
        public static string DZMDRequest(string url, SortedDictionary<string, string> SortDic)
        {
            // Turns "GetInfoByShareid" into "NewGetInfoByShareid". A method name that already
            // starts with "New" is left unchanged, so it is never prefixed twice.
            if (SortDic.ContainsKey("method"))
            {
                if (SortDic["method"].ToString().IndexOf("New") != 0)
                {
                    SortDic["method"] = "New" + SortDic["method"].ToString();
                }
            }
            // A caller-supplied password is kept. Otherwise one is generated now, so it reflects
            // the moment of sending.
            if (!SortDic.ContainsKey("renrafenPassword"))
            {
                SortDic["renrafenPassword"] = GetSszgpassword();
            }
            // The keys are copied first so the loop can overwrite values without invalidating an
            // enumerator over the dictionary.
            string[] Keys = new string[SortDic.Count];
            SortDic.Keys.CopyTo(Keys, 0);
            for (int i = 0; i < Keys.Length; i++)
            {
                // Only method stays readable. Every other value, including the password, is
                // replaced by its ciphertext, and the caller's dictionary is changed in place.
                if (Keys[i] != "Sign" && Keys[i] != "method")
                {
                    SortDic[Keys[i]] = RijndaelCrypt.EncryptTo(SortDic[Keys[i]]);
                }
            }
            // Added after encryption, so the signature covers the ciphertexts in sorted key order.
            // Passing the same dictionary a second time would throw here, because Sign would
            // already exist.
            SortDic.Add("Sign", AddSign(SortDic));
            string temp = DoPost(url, SortDic);

            if (string.IsNullOrEmpty(temp))
            {
                return temp;
            }

            // Replies may come back encrypted or plain. If decryption throws or yields empty text,
            // the raw reply is returned unchanged.
            try
            {
                string t = RijndaelCrypt.DecryptTo(temp);
                if (!string.IsNullOrEmpty(t))
                {
                    return t;
                }
            }
            catch
            {}
            return temp;
        }
        /// <summary>
        /// Joins the entries as "k=v" pairs with '&amp;', in plain unencoded form. For example,
        /// {a:"1", b:"2"} gives "a=1&amp;b=2", which is placed between two copies of the shared
        /// secret before hashing.
        /// </summary>
        public static string AddSign(IDictionary<string, string> dicparams)
        {
            StringBuilder a = new StringBuilder();
            foreach (var Obj in dicparams)
            {
                a.Append(Obj.Key + "=" + Obj.Value + "&");
            }
            return createSign(CommonHelper.DZMDSecret + a.ToString().TrimEnd('&') + CommonHelper.DZMDSecret);
        }

        public static string createSign(string sigstring)
        {
            // Hashes the UTF-8 bytes with MD5 and returns 32 lowercase hex characters.
            byte[] bytes = Encoding.UTF8.GetBytes(sigstring);
            MD5 md5 = MD5.Create();
            byte[] cbytes = md5.ComputeHash(bytes);

            var sb = new StringBuilder();
            foreach (var Obj in cbytes)
            {
                var a = Obj.ToString("x");
                // A byte below 16 formats as a single digit, so a zero is prepended. For example,
                // 0x0a becomes "0a", which keeps the result at a fixed length.
                if (a.Length == 1)
                {
                    sb.Append("0");
                }
                sb.Append(a);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取认证信息
        /// </summary>
        /// <param name="appkey">分享短信或授权码</param>
        /// <returns>token或者错误信息</returns>
        public static string GetServerToken(string appkey,int sysId)
        {
            string responseStr = string.Empty;
            // The query values are inserted unencoded through string.Format and sent over GET
            // without encryption or a signature.
            responseStr = doGet("http://waybill.example/api/ShopAuthCodeHandler.ashx"  + string.Format("?Method={0}&mallID={1}&SysId={2}&renrafenPassword={3}", "GetAuth", appkey, sysId,GetSszgpassword()));
            if (!string.IsNullOrEmpty(responseStr) && responseStr.StartsWith("ADDACCABB"))
            {
                // A reply starting with the fixed marker is a token. Every occurrence of the
                // marker is removed, not only the leading one.
                return responseStr.Trim().Replace("ADDACCABB", "");
            }
            else
            {
                try
                {
                    // Otherwise the reply is returned only if it parses as JSON, an error object
                    // presumably for the caller to show. Unparseable text becomes an empty string.
                    JObject jsonObj = (JObject)JsonConvert.DeserializeObject(responseStr);
                }
                catch
                {
                    return "";
                }
                return responseStr;
            }
        }
        #endregion
    }
}
