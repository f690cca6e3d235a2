/*
 * Presenter that hands base-data lookups (enum items, addresses, shipping companies, districts,
 * per-table update times) to the IBaseDataService given at construction, passing each argument
 * through unchanged and returning the service's result as is. Alongside this forwarding it reads
 * client settings from user configuration and computes Unix timestamps from the current UTC clock.
 * It can also fetch shop details from a remote HTTP endpoint, authenticating with a password that
 * GetSszgpassword builds from the time of day. The injected service is the only shared state, and
 * no call order is required between methods.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    /// <summary>
    /// Implements IBaseData as a thin layer: no method here filters, caches or validates what the
    /// service returns.
    /// </summary>
    class BaseData : IBaseData
    {
        /// <summary>
        /// Assigned once by the constructor and never replaced; if null is passed in, every
        /// forwarding method fails with NullReferenceException on first use.
        /// </summary>
        private IBaseDataService service = null;
        public BaseData(IBaseDataService service)
        {
            this.service = service;
        }


        public IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode)
        {
            return service.GetEnumItemByCode(sysId, enumCode);

        }
        /// <summary>
        /// Maps an enum item value of enumCode from sysId to otherSysId; the service decides what
        /// the returned list holds when there is no match.
        /// </summary>
        public IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId)
        {
            return service.ConvertEnumItemToOtherSys(enumCode, sysId, enumItemValue, otherSysId);

        }

        /// <summary>
        /// 根据sysId获取系统物流信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId)
        {
            return this.service.GetSysShipCompanyInfo(sysId);
        }
        public Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode)
        {
            return service.GetAddressBySysIdAndCode(sysId, addressCode);
        }
        public IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode)
        {
            return service.GetAddressBySysIdAndParentCode(sysId, parentCode);
        }
        public IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId)
        {
            return service.GetAddressBySysIdAndParentId(sysId, parentId);
        }
        public Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName)
        {
            return service.GetAddressBySysIdAndName(sysId, addressName);
        }
        public string GetEnumItemName(int sysId, string enumCode, string enumValue)
        {
            return service.GetEnumItemName(sysId, enumCode, enumValue);
        }
        /// <summary>
        /// 地址转系统ID
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="addressCode"></param>
        /// <param name="isProvince"></param>
        /// <param name="otherSysId"></param>
        /// <returns></returns>
        public Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId)
        {
            return service.ConvertAddressToOtherSys(sysId, addressCode, isProvince, otherSysId);

        }

        #region 新增 物流公司

        /// <summary>
        /// Sys_shipCompany获取物流信息
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipCompany> GetShipCompanyList()
        {
            return this.service.GetShipCompanyList();
        }



        /// <summary>
        ///  根据物流ID获取物流信息
        /// </summary>
        /// <returns></returns>
        public Sys_shipCompany GetShipCompanyById(int shipCompanyId)
        {
            return this.service.GetShipCompanyById(shipCompanyId);
        }



        /// <summary>
        ///   物流公司转换
        /// </summary>
        /// <returns></returns>
        public Sys_sysShipCompany ConvertShipCompanyBySysId(int shipCompanyId, int sysId)
        {
            return this.service.ConvertShipCompanyBySysId(shipCompanyId, sysId);
        }

        #endregion


        #region 新增大区地址

        /// <summary>
        /// 根据大区父ID 获取大区信息
        /// </summary>
        /// <returns>Sys_sysDistrict</returns>
        public IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName)
        {
            return this.service.GetDistrictByParentName(sysId, parentDistrictName);
        }

        /// <summary>
        /// 根据 大区名称获取大区信息 
        /// </summary>
        /// <returns>Sys_district</returns>
        public Sys_sysDistrict GetDistrictByName(int sysId, string districtName)
        {
            return this.service.GetDistrictByName(sysId, districtName);
        }

        /// <summary>
        /// 根据大区父ID 获取大区信息
        /// </summary>
        /// <returns>Sys_sysDistrict </returns>
        public IList<Sys_district> GetDistrictByParentEzgName(string ezgParentDistrictName)
        {
            return this.service.GetDistrictByParentLorraroName(ezgParentDistrictName);
        }


        /// <summary>
        /// 根据 大区名称获取大区信息 
        /// </summary>
        /// <returns>Sys_sysDistrict</returns>
        public Sys_sysDistrict GetDistrictByCode(int sysId, string districtCode)
        {
            return this.service.GetDistrictByCode(sysId, districtCode);
        }


        /// <summary>
        /// 根据大区编号获取系统的大区信息
        /// </summary>
        /// <returns>Sys_sysDistrict</returns>
        public Sys_district GetDistrictByEzgCode(string ezgDistrictCode)
        {
            return this.service.GetDistrictByLorraroCode(ezgDistrictCode);
        }

        /// <summary>
        /// 地区转换
        /// </summary>
        /// <returns></returns>
        public IList<Sys_sysDistrict> ConvertDistrictToSysId(string ezgDistrictCode, int sysId)
        {
            return this.service.ConvertDistrictToSysId(ezgDistrictCode, sysId);
        }


        /// <summary>
        /// 根据上级ID和sysid查询地区
        /// </summary>
        /// <returns>IList</returns>
        public IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId)
        {
            return this.service.GetDistrictByParentId(sysId, parentId);
        }


        /// <summary>
        /// 根据主键ID查询大区信息
        /// </summary>
        /// <returns>IList</returns>
        public Sys_sysDistrict GetDistrictById(int districtId)
        {
            return this.service.GetDistrictById(districtId);
        }

        /// <summary>
        /// 根据名称查询所有级别大区信息
        /// </summary>
        /// <returns>IList</returns>
        public IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName)
        {
            return this.service.GetDistrictListByName(sysId, districtName);
        }
        #endregion

        #region 表最后更新时间


        /// <summary>
        /// Read half of a pair keyed by table name; UpdateLastUpdateTime stores the value this
        /// later returns through the same service.
        /// </summary>
        public DateTime GetLastUpdateTime(string tableName)
        {
            return service.GetLastUpdateTime(tableName);
        }

        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            this.service.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        #endregion

        #region 通过物流名称获取物流公司信息


        /// <summary>
        ///  根据物流名获取物流信息
        /// </summary>
        /// <returns></returns>
        public Sys_shipCompany ConvertShipCompanyBySysIdAndName(int sysId,string shipCompanyName)
        {
            return this.service.ConvertShipCompanyBySysIdAndName(sysId, shipCompanyName);
        }

        #endregion

        #region 通过物流名称获取物流公司信息


        /// <summary>
        ///  根据物流名获取系统物流信息
        /// </summary>
        /// <returns></returns>
        public Sys_shipCompany ConvertShipCompanyBySysIdAndValue(int sysId, string sysShipCompanyValue)
        {
            return this.service.ConvertShipCompanyBySysIdAndValue(sysId, sysShipCompanyValue);
        }

        #endregion



        /// <summary>
        /// 根据传入sqlwhere生成sql语句查询结果。
        /// </summary>
        /// <param name="sqlwhere"></param>
        /// <returns></returns>
        public IList<Sys_sysDistrict> GetDistrictWhereSql(string sqlwhere,params object[] parm)
        {
            return this.service.GetDistrictWhereSql(sqlwhere,parm);
        }


        #region 获取本地IP

        /// <summary>
        /// Read from user configuration on every get, with nothing cached here, so a changed
        /// setting shows on the next read.
        /// </summary>
        public string CilentIP
        {
            get
            {
                return Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Client", "ClientIP", "");
            }
        }

        #endregion
        
        #region 获取Mac

        public string MacValue
        {
            get
            {
                return Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Mac", "MacValue", "");
            }
        }

        #endregion


        #region 获取时间戳(13位)
        
        
        /// <summary>
        /// Milliseconds since 1970-01-01 on the UTC clock. The epoch DateTime has Kind Unspecified,
        /// so the subtraction is raw ticks against UtcNow. A moment 1.5 seconds after the epoch
        /// gives 1500; current times give 13 digits.
        /// </summary>
        public string TimeStampToMilliSecondsToString
        {
            get
            {
                return CommonUtil.DataConvert.ToString(CommonUtil.DataConvert.ToLong((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds));
            }
        }


        /// <summary>
        /// Same value as TimeStampToMilliSecondsToString, but it returns the number rather than its
        /// text.
        /// </summary>
        public long TimeStampToMilliSecondsToLong
        {
            get
            {
                return CommonUtil.DataConvert.ToLong((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
            }
        }

        #endregion

        #region 获取时间戳(10位)
        
        /// <summary>
        /// Whole-second form of the epoch offset. One billion seconds after the epoch is the first
        /// 10-digit value, and times from then on stay at 10 digits for centuries.
        /// </summary>
        public string TimeStampToSecondsToString
        {
            get
            {
                return CommonUtil.DataConvert.ToString(CommonUtil.DataConvert.ToLong((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds));
            }
        }


        /// <summary>
        /// Numeric twin of TimeStampToSecondsToString; both read the clock on every get, so two
        /// reads can differ.
        /// </summary>
        public long TimeStampToSecondsToLong
        {
            get
            {
                return CommonUtil.DataConvert.ToLong((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
            }
        }

        #endregion


        /// <summary>
        /// Results come back through the ref parameters, not a return value; callers must treat
        /// empty strings as failure because every exception is caught and only logged.
        /// </summary>
        public void GetShopInfo(string shopId, ref string id, ref string mobile)
        {
            try
            {
                // Cleared first so that any failure below leaves both outputs empty rather than
                // holding the caller's old values.
                id = string.Empty;
                mobile = string.Empty;
                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    wc.Headers.Add("User-Agent", "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/68.0.3440.84 Safari/537.36");
                    // Sends the current process user's credentials if the server requests
                    // authentication.
                    wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    // Both query values are URL-escaped; a null shopId is sent as an empty value
                    // instead of throwing.
                    Byte[] pageData = wc.DownloadData(string.Format("http://api.shop-auth.example/api/DouYinAuthGetShopInfoHandler.ashx?renrafenPassword={0}&ShopId={1}", Uri.EscapeDataString(GetSszgpassword()), Uri.EscapeDataString(shopId ?? string.Empty)));
                    // A response that is valid JSON but not an object fails this cast, and the
                    // catch block logs it like any other failure.
                    Newtonsoft.Json.Linq.JObject jo = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(System.Text.Encoding.UTF8.GetString(pageData));
                    if (jo != null)
                    {
                        // A missing data field is treated as a server-side refusal, and errMsg is
                        // logged in its place.
                        if (jo["data"] == null)
                        {
                            CommonUtil.Log.WriteLog("获取服务器上的店铺信息失败!" + jo["errMsg"].ToString());
                        }
                        else
                        {
                            // The decrypted payload is expected as "mobile,id"; an empty result
                            // leaves both outputs empty.
                            string str = CommonUtil.RijndaelCrypt.DecryptTo(jo["data"].ToString());
                            if (!string.IsNullOrEmpty(str))
                            {
                                string[] sArray = str.Split(',');
                                // Only an exact two-part split is accepted: "x,42" sets mobile "x"
                                // and id "42", while "a,b,c" or a value with no comma sets
                                // nothing.
                                if (sArray.Length == 2)
                                {
                                    mobile = sArray[0];
                                    id = sArray[1];
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                CommonUtil.Log.WriteLog("获取服务器上的店铺信息失败!" + err.Message);
            }
        }

        /// <summary>
        /// Returns a fixed prefix followed by the minutes elapsed since midnight on the shared
        /// ToolServer clock, so the value changes continuously and must be built at the time of the
        /// request.
        /// </summary>
        public string GetSszgpassword()
        {
            string Sszgpassword = "PASSWORD_PREFIX_PLACEHOLDER";
            // Rebuilds midnight of the same day by formatting the date and parsing it back; the
            // clock is read again on the next step.
            string ss = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime time1 = DateTime.Parse(ss);
            TimeSpan ts = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(time1);
            // TotalMinutes is a double with default formatting, so seconds show as a fraction:
            // 08:30:15 appends "510.25", and the current culture chooses the decimal separator.
            return Sszgpassword + ts.TotalMinutes.ToString();
        }
    }
}
