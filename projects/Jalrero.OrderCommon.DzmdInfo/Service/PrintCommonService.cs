/*
 * Works out the settings a waybill print job needs: paper size, margins, request and task IDs,
 * cloud-print and XML template URLs, carrier code mappings and print-type flags. Almost every
 * value comes from per-user AppConfig entries read through ConfigData, and a few methods write
 * values back. Several methods share config keys, such as CaiNiaoPrintPage keyed by template id,
 * IsvContentFont (Small/Middle/Big) and the pddTool value compared with "pddtool". GetPrintSetData
 * depends on GetToolNameBySysId, and GetTemplateUrl depends on GetCPCodeByBrandCode.
 * GetReceiverDetail and GetDeliveryDetail pass order and sender address text through
 * GetConvertStr, which strips spaces, quotes, backslashes and control characters, and return the
 * results as view entities.
 */
using System;
using System.Linq;
using System.Text;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.LogisticsTmp.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Jalrero.OrderCommon.DzmdInfo.Service
{
    /// <summary>
    /// Holds no fields; any state lasts between calls only through ConfigData, which
    /// GetPrintSetData (RequestID), GetTaskID, GetUserId and the GetOrSetZdyQuantifier setter write
    /// to.
    /// </summary>
    public static class PrintCommonService
    {
        #region 获取运单打印尺寸
        /// <summary>
        /// 获取运单打印尺寸
        /// </summary>
        /// <param name="sys_shipTemplate"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public static void GetPaperSize(Sys_shipTemplate sys_shipTemplate, ref string width, ref string height)
        {
            // These defaults come back unchanged when no branch below matches, for example a
            // template whose names contain none of the keywords tested.
            width = "100";
            height = "180";

            // Read once and compared with the exact text "pddtool". With the empty default, every
            // branch that requires it is skipped.
            string pddTool = ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            // The page type is stored per template Id, and only "firstPage" is tested here. The
            // "secondPage" default and any other value keep the non-first-page sizes.
            string pageType = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", (sys_shipTemplate.Id + "CaiNiaoPrintPageValue"), "secondPage");
            // The branches are tested top to bottom and the first match wins. The first two test
            // ShipTemplateName and the rest test Shipcompanyname, so a template name that matches
            // here takes precedence over a company name that would match a later branch.
            if (sys_shipTemplate.ShipTemplateName.Contains("京东"))
            {
                if (pageType == "firstPage")
                {
                    width = "76";
                    height = "130";
                }
                else
                {
                    // Width keeps its 100 default, so a non-first-page template in this branch
                    // prints at 100 by 113.
                    height = "113";
                }
            }
            else if (sys_shipTemplate.ShipTemplateName.Contains("顺丰"))
            {
                // Reads the same per-template NotStandardTemplate key that GetUserConfigValue
                // returns as standardValue. The substring tests run in the order 150, 210, 130, so
                // the text "150/210" yields height 150. The default "false" contains none of them
                // and gives 180.
                var sfValue = ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", (sys_shipTemplate.Id + "NotStandardTemplateValue"), "false");
                if (sfValue.Contains("150"))
                {
                    height = "150";
                }
                else if (sfValue.Contains("210"))
                {
                    height = "210";
                }
                else if (sfValue.Contains("130"))
                {
                    width = "76";
                    height = "130";
                }
                else
                {
                    // Repeats the default, so an unknown or unset value prints at 100 by 180.
                    height = "180";
                }
            }
            else if (sys_shipTemplate.Shipcompanyname.Contains("跨越") && pddTool == "pddtool")
            {
                height = "210";
            }
            else if (sys_shipTemplate.Shipcompanyname.Contains("顺丰") && pddTool == "pddtool")
            {
                height = "150";
            }
            else if (sys_shipTemplate.Shipcompanyname.Contains("丰网速运") && pddTool == "pddtool")
            {
                width = "76";
                height = "130";
            }
            else if (sys_shipTemplate.Shipcompanyname.Contains("丰网速运") && pddTool != "pddtool")
            {
                if (pageType == "firstPage")
                {
                    width = "76";
                    height = "130";
                }
                else
                {
                    width = "100";
                    height = "150";
                }
            }
            else if (sys_shipTemplate.Shipcompanyname.Contains("百世") ||
                     sys_shipTemplate.Shipcompanyname.Contains("中通") ||
                     sys_shipTemplate.Shipcompanyname.Contains("申通") ||
                     sys_shipTemplate.Shipcompanyname.Contains("圆通") ||
                     sys_shipTemplate.Shipcompanyname.Contains("邮政国内小包") ||
                     sys_shipTemplate.Shipcompanyname.Contains("韵达快递") ||
                     sys_shipTemplate.Shipcompanyname.Contains("德邦快递") ||
                     sys_shipTemplate.Shipcompanyname.Contains("天天快递") ||
                     sys_shipTemplate.Shipcompanyname.Contains("龙邦") ||
                     sys_shipTemplate.Shipcompanyname.Contains("极兔") ||
                     sys_shipTemplate.Shipcompanyname.Contains("EMS") ||
                     sys_shipTemplate.Shipcompanyname.Contains("众邮") ||
                     sys_shipTemplate.ShipTemplateName.Contains("百世快递(供应链)") ||
                     sys_shipTemplate.ShipTemplateName.Contains("宅急送") ||
                     sys_shipTemplate.Shipcompanyname.Contains("京广速递") ||
                     sys_shipTemplate.Shipcompanyname.Contains("邮政快递包裹") || 
                     sys_shipTemplate.Shipcompanyname.Contains("淘特"))
            {
                // Two switches that only adjust the first-page size below. The PostBFirstPrint
                // default is "true" here, while tmsTemplateUrlGet and GetPddZdyTemplateUrl read
                // the same key with the default "false".
                var postBFirstPrint = ConfigData.GetUserConfig("AppConfig", "PostBFirstPrint", "PostBFirstPrintValue", "true");
                var ydFirstDzPrint = ConfigData.GetUserConfig("AppConfig", "YdFirstDzPrint", "YdFirstDzPrintValue", "false");
                // Only the first page changes the size; other page types in this group keep 100 by
                // 180.
                if (pageType == "firstPage")
                {
                    width = "76";
                    height = "130";
                    // The adjustments below run in sequence, so a later match overrides an earlier
                    // one. Example: the company name contains this keyword and the flag is "true",
                    // which gives width 100 and height 130.
                    if (sys_shipTemplate.Shipcompanyname.Contains("韵达快递") && ydFirstDzPrint == "true")
                    {
                        width = "100";
                    }
                    if (sys_shipTemplate.Shipcompanyname.Contains("邮政国内小包"))
                    {
                        // Height drops to 100 only when the stored flag is exactly "false". Any
                        // other text, including the "true" default, keeps 130.
                        if (postBFirstPrint == "false") height = "100";
                        else height = "130";
                    }
                    // This is a company-name check. When it matches, the height becomes 100 and
                    // the width stays 76.
                    if (sys_shipTemplate.Shipcompanyname.Contains("宅急送"))
                    {
                        height = "100";
                    }
                    // Runs last among the adjustments and resets the size to 76 by 130 for this
                    // company when the pdd tool is active.
                    if (sys_shipTemplate.Shipcompanyname.Contains("邮政快递包裹") && pddTool == "pddtool")
                    {
                        width = "76";
                        height = "130";
                    }
                }
            }
        }
        #endregion

        #region 获取打印机配置参数
        /// <summary>
        /// 获取打印机配置参数
        /// </summary>
        /// <param name="sysId">平台ID</param>
        /// <param name="isPrint">打印预览标志</param>
        /// <param name="sys_shipTemplate">运单配置</param>
        /// <param name="preView">是否打印预览</param>
        /// <param name="requestID">请求ID</param>
        /// <param name="topSet">上边距</param>
        /// <param name="leftSet">左边距</param>
        /// <param name="logo">菜鸟Logo</param>
        public static void GetPrintSetData(int sysId, bool isPrint, Sys_shipTemplate sys_shipTemplate, ref string preView, ref string requestID, ref string topSet, ref string leftSet, ref string logo)
        {
            // preView is always the string opposite of isPrint: printing directly means no
            // preview.
            if (isPrint) preView = "false";
            else preView = "true";

            //请求ID
            requestID = ConfigData.GetUserConfig("AppConfig", "RequestID", "RequestIDValue", "");
            // The request ID is generated once and saved to config, so later calls reuse it
            // unchanged. Example: a host named "PC1" at short time "9:05" stores "PC19:05".
            if (string.IsNullOrEmpty(requestID))
            {
                // ToShortTimeString follows the current culture, so the stored text depends on the
                // machine's regional format.
                string time = System.DateTime.Now.ToShortTimeString();
                string hostName = System.Net.Dns.GetHostName();
                requestID = hostName + time;
                // Persists the same value that was just assigned, so the next call takes the
                // non-empty path.
                ConfigData.SetUserConfig("AppConfig", "RequestID", "RequestIDValue", hostName + time);
            }


            //边距
            if (sysId != 45)
            {
                // Runs only when sysId is not 45; for 45 topSet and leftSet keep whatever the
                // caller passed in. The pdd offsets are used when this sysId's tool is "pddtool"
                // and sysId is not 9, 1, 7 or 51; otherwise the general offsets are used.
                if (GetToolNameBySysId(sysId) == "pddtool" && sysId != 9 && sysId != 1 && sysId != 7 && sysId != 51)
                {
                    // Only a non-zero offset overwrites the caller's margin. A zero leaves topSet
                    // or leftSet as passed in.
                    if (sys_shipTemplate.PddTopOffSet != 0 && !string.IsNullOrEmpty(sys_shipTemplate.PddTopOffSet.ToString()))
                    {
                        topSet = sys_shipTemplate.PddTopOffSet.ToString();
                    }
                    if (sys_shipTemplate.PddLeftOffSet != 0 && !string.IsNullOrEmpty(sys_shipTemplate.PddLeftOffSet.ToString()))
                    {
                        leftSet = sys_shipTemplate.PddLeftOffSet.ToString();
                    }
                }
                else
                {
                    // Same rule with the general offsets: zero keeps the caller's value, and any
                    // other value is written out as text.
                    if (sys_shipTemplate.TopOffSet != 0 && !string.IsNullOrEmpty(sys_shipTemplate.TopOffSet.ToString()))
                    {
                        topSet = sys_shipTemplate.TopOffSet.ToString();
                    }
                    if (sys_shipTemplate.LeftOffSet != 0 && !string.IsNullOrEmpty(sys_shipTemplate.LeftOffSet.ToString()))
                    {
                        leftSet = sys_shipTemplate.LeftOffSet.ToString();
                    }
                }
            }




            //菜鸟打印标志
            logo = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaoPrintLogo", "");
            // An empty stored logo flag becomes "false". Any other stored text is passed through
            // as it is.
            if (logo == "") logo = "false";
        }
        #endregion

        #region 自定义运单模板URL获取
        /// <summary>
        /// 自定义运单模板URL获取
        /// </summary>
        /// <param name="cpCode"></param>
        /// <param name="sysId"></param>
        /// <param name="templateUrl"></param>
        /// <param name="zdyUrl"></param>
        public static void GetTemplateUrl(string cpCode, int sysId, ref string templateUrl, ref string zdyUrl)
        {
            // Both outputs are cleared first, so a path that assigns nothing returns empty
            // strings, not the caller's values.
            templateUrl = string.Empty;
            zdyUrl = string.Empty;

            //获取初始配置值
            var useCustomerZdy = ConfigData.GetUserConfig("AppConfig", "NewCaiNiaoPrintZdy", "UseCustomerZdy", "");
            // The font-size setting picks among the Small, Middle and Big branches below. Empty or
            // unrecognised text falls to the last branch, which makes the same choices as Small.
            var tempServer = ConfigData.GetUserConfig("AppConfig", "IsvContentFont", "IsvContentFont", "");
            //生成二维码URL
            var ewmUrl = ConfigData.GetUserConfig("AppConfig", "EwmUrl", "EwmUrlValue", "");

            //获取商模板URL
            templateUrl = ConfigData.GetUserConfig("AppConfig", "TemplateUrl", cpCode + "NewTemplateUrl", "");
            // templateUrl is always read per carrier code before this test. The customer URL path
            // applies only when UseCustomerZdy is "true" and the code does not map to "SF", so SF,
            // SFKY and FW always go through the font-size branches.
            if (useCustomerZdy == "true" && GetCPCodeByBrandCode(cpCode) != "SF")
            {
                // The per-carrier customer URL is preferred; when it is empty, the shared
                // NewIsvUrl entry is used instead.
                zdyUrl = ConfigData.GetUserConfig("AppConfig", "CustomerUrl", (cpCode + "NewCustomerUrl"), "");
                if (string.IsNullOrEmpty(zdyUrl))
                {
                    zdyUrl = ConfigData.GetUserConfig("AppConfig", "IsvUrl", "NewIsvUrl", "");
                }
            }
            else
            {
                // Every size branch makes the same three-way choice. sysId 0, or sysId 26 with a
                // QR URL set, gets that size's disc URL. Code FW gets a fixed standard template.
                // Everything else gets that size's configured ISV URL.
                if (tempServer == "Small")
                {
                    // && binds tighter than ||, so sysId 0 takes the disc URL whatever ewmUrl
                    // holds, while sysId 26 needs a non-empty ewmUrl.
                    if ((!string.IsNullOrEmpty(ewmUrl) && sysId == 26) || sysId == 0)
                    {
                        zdyUrl = ConfigData.GetUserConfig("AppConfig", "IsvUrl", "smallDiscUrl", "");
                    }
                    else if (cpCode == "FW")
                    {
                        // This FW template is hard-coded rather than read from config, unlike the
                        // other choices in this branch.
                        zdyUrl = "http://cloudprint.cainiao.com/template/standard/508802/1";
                    }
                    else
                    {
                        zdyUrl = ConfigData.GetUserConfig("AppConfig", "IsvUrl", "NewIsvUrl", "");
                    }
                }
                else if (tempServer == "Middle")
                {
                    if ((!string.IsNullOrEmpty(ewmUrl) && sysId == 26) || sysId == 0)
                    {
                        zdyUrl = ConfigData.GetUserConfig("AppConfig", "IsvUrl", "middleDiscUrl", "");
                    }
                    else if (cpCode == "FW")
                    {
                        zdyUrl = "http://cloudprint.cainiao.com/template/standard/507704/1";
                    }
                    else
                    {
                        zdyUrl = ConfigData.GetUserConfig("AppConfig", "IsvUrl", "IsvMiddleFontUrl", "");
                    }
                }
                else if (tempServer == "Big")
                {
                    if ((!string.IsNullOrEmpty(ewmUrl) && sysId == 26) || sysId == 0)
                    {
                        zdyUrl = ConfigData.GetUserConfig("AppConfig", "IsvUrl", "bigDiscUrl", "");
                    }
                    else if (cpCode == "FW")
                    {
                        zdyUrl = "http://cloudprint.cainiao.com/template/standard/509103/1";
                    }
                    else
                    {
                        zdyUrl = ConfigData.GetUserConfig("AppConfig", "IsvUrl", "IsvBigFontUrl", "");
                    }
                }
                else
                {
                    // This fallback repeats the Small branch, including its config keys and fixed
                    // FW template.
                    if ((!string.IsNullOrEmpty(ewmUrl) && sysId == 26) || sysId == 0)
                    {
                        zdyUrl = ConfigData.GetUserConfig("AppConfig", "IsvUrl", "smallDiscUrl", "");
                    }
                    else if (cpCode == "FW")
                    {
                        zdyUrl = "http://cloudprint.cainiao.com/template/standard/508802/1";
                    }
                    else
                    {
                        zdyUrl = ConfigData.GetUserConfig("AppConfig", "IsvUrl", "NewIsvUrl", "");
                    }
                }
            }
        }
        #endregion

        #region 获取打印任务TaskID
        /// <summary>
        /// 获取打印任务TaskID
        /// </summary>
        /// <returns></returns>
        public static int GetTaskID()
        {
            // The counter lives only in config. A converted value of 0 restarts it at 1.
            int taskID = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "TaskID", "TaskIDValue", ""));
            // Both branches save the new value before returning, so every call advances the stored
            // counter. Example: stored "41" returns 42 and saves "42".
            if (taskID == 0)
            {
                taskID = 1;
                ConfigData.SetUserConfig("AppConfig", "TaskID", "TaskIDValue", taskID.ToString());
            }
            else
            {
                taskID = taskID + 1;
                ConfigData.SetUserConfig("AppConfig", "TaskID", "TaskIDValue", taskID.ToString());
            }

            return taskID;
        }
        #endregion

        #region 获取配置参数值
        /// <summary>
        /// 获取配置参数值
        /// </summary>
        /// <param name="tempID"></param>
        /// <param name="cpCode"></param>
        /// <param name="sysId"></param>
        /// <param name="encyptValue"></param>
        /// <param name="pageType"></param>
        /// <param name="standardValue"></param>
        /// <param name="isBottomSheet"></param>
        /// <param name="serviceType"></param>
        /// <param name="printText"></param>
        /// <param name="printText2"></param>
        /// <param name="ewmRemark"></param>
        /// <param name="printType"></param>
        /// <param name="ewm"></param>
        /// <returns></returns>
        public static void GetUserConfigValue(int tempID, string cpCode, int sysId, ref string encyptValue, ref string pageType, ref string standardValue,
            ref bool isBottomSheet, ref string serviceType, ref string printText, ref string printText2, ref string ewmRemark, ref string printType, ref string ewm)
        {
            //获取初始配置值
            encyptValue = ConfigData.GetUserConfig("AppConfig", "CNEncypt", "CNEncyptValue", "true");
            // This key is per template id and is the same one GetPaperSize reads; the default is
            // "secondPage".
            pageType = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", tempID + "CaiNiaoPrintPageValue", "secondPage");
            // Text such as "150", "210" or "130" inside this value changes the paper height in
            // GetPaperSize and the Pdd template choice in GetPddZdyTemplateUrl.
            standardValue = ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", tempID + "NotStandardTemplateValue", "false");
            // The stored text is converted to a bool, and the default "false" means no bottom
            // sheet.
            isBottomSheet = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false"));
            // Service type is keyed by carrier code, while the two print texts below are keyed by
            // template id.
            serviceType = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", cpCode + "ServiceType", "");
            printText = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", tempID + "PrintText", "");
            printText2 = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", tempID + "PrintText2", "");

            // ewm and ewmRemark are only assigned for sysId 26. For any other sysId they keep the
            // values the caller passed in. The remark is set only when a QR URL is configured.
            if (sysId == 26)
            {
                //生成二维码URL
                ewm = ConfigData.GetUserConfig("AppConfig", "EwmUrl", "EwmUrlValue", "");
                if (!string.IsNullOrEmpty(ewm))
                {
                    ewmRemark = "扫码有惊喜";
                }
            }

            // Three separate keys hold the print type. sysId 1 and sysId 0 or -1 default to
            // "ByShop", and the rest default to empty. IsJDWJLogisticsPrint later tests this value
            // against "ByJdAlpha".
            if (sysId == 1)
            {
                printType = ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
            }
            else if (sysId == 0 || sysId == -1)
            {
                printType = ConfigData.GetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByShop");

            }
            else
            {
                printType = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "");

            }
        }
        #endregion

        #region 获取收件人地址信息(收件人省市区，收件人详细地址，收件人姓名，收件人手机号，收件人固话号)
        /// <summary>
        /// 获取收件人地址信息(收件人省市区，收件人详细地址，收件人姓名，收件人手机号，收件人固话号)
        /// </summary>
        /// <param name="bill_order"></param>
        /// <param name="isPddWaybill"></param>
        /// <returns></returns>
        public static ReceiverDetailViewEntity GetReceiverDetail(Bill_orders bill_order, bool isPddWaybill)
        {
            // Every output starts empty, so any part that cannot be resolved is returned as ""
            // rather than null.
            string orderReceiverProvince = string.Empty;
            string orderReceiverCity = string.Empty;
            string orderReceiverArea = string.Empty;
            string orderReceiverstreetaddress = string.Empty;
            string orderReceivername = string.Empty;
            string consigneeMobile = string.Empty;
            string consigneePhone = string.Empty;

            // Shared by the waybill and non-waybill lookups below; each branch assigns them before
            // reading them.
            Sys_sysDistrict district = null;
            Sys_sysDistrict parentDistrict = null;

            //先获取收件人省市区                                
            if (isPddWaybill)
            {
                //特殊处理地址中带空格的情况
                if (bill_order.Receiverdistrict.Contains(" "))
                {
                    // The text is split on single spaces: piece 0 becomes province, piece 1 city
                    // and piece 2 area, and extra pieces are ignored. Example: "A B C D" gives A,
                    // B, C. Unlike the other branches, these pieces are not passed through
                    // GetConvertStr.
                    if (!string.IsNullOrEmpty(bill_order.Receiverdistrict))
                    {
                        string[] przArr = bill_order.Receiverdistrict.Split(' ');
                        for (int i = 0; i < przArr.Length; i++)
                        {
                            if (i == 0) orderReceiverProvince = przArr[i];
                            else if (i == 1) orderReceiverCity = przArr[i];
                            else if (i == 2) orderReceiverArea = przArr[i];
                        }
                    }
                }
                else
                {
                    // Reached when the district text has no space, so the parts are resolved from
                    // the district table instead.
                    Sys_sysDistrict grandDistrict = null;

                    // isTb selects the id-based lookup, the same one the non-waybill branch uses.
                    // It applies when the order has no PddReceiverdistrictid and falls back to
                    // Receiverdistrictid.
                    bool isTb = false;
                    if (bill_order.PddReceiverdistrictid != 0)
                    {
                        district = BaseData.GetDistrictById(bill_order.PddReceiverdistrictid);
                    }
                    else
                    {
                        isTb = true;
                        district = BaseData.GetDistrictById(bill_order.Receiverdistrictid);
                    }

                    if (district != null)
                    {
                        // In the id-based path, a parent whose Parentid is 0 means the district
                        // itself is the city level: city comes from District and province from
                        // Parent. Otherwise there are three levels: area is District, city is
                        // district.Parent and province is parentDistrict.Parent.
                        if (isTb)
                        {
                            //淘宝平台的逻辑
                            parentDistrict = BaseData.GetDistrictById(district.Parentid);
                            if (parentDistrict != null)
                            {
                                if (parentDistrict.Parentid == 0)
                                {
                                    orderReceiverCity = GetConvertStr(district.District);
                                    orderReceiverProvince = GetConvertStr(district.Parent);

                                }
                                else
                                {
                                    orderReceiverCity = GetConvertStr(district.Parent);
                                    orderReceiverArea = GetConvertStr(district.District);
                                    orderReceiverProvince = GetConvertStr(parentDistrict.Parent);
                                }
                            }
                        }
                        else
                        {
                            // The code-based path walks up by parent code, with 26 passed as the
                            // first argument, first to the parent and then to the grandparent.
                            parentDistrict = BaseData.GetDistrictByCode(26, district.Parentid.ToString());
                            if (parentDistrict != null)
                            {
                                grandDistrict = BaseData.GetDistrictByCode(26, parentDistrict.Parentid.ToString());
                                if (grandDistrict != null)
                                {
                                    // When the grandparent carries this named intermediate level,
                                    // the lookup moves up one more step, so the province comes
                                    // from the level above it.
                                    if (grandDistrict.District == "省直辖县级行政区划")
                                    {
                                        grandDistrict = BaseData.GetDistrictByCode(26, grandDistrict.Parentid.ToString());
                                    }
                                }                               
                            }
                            
                            // The same two-level versus three-level rule as the id path, but the
                            // names come from each looked-up node's District.
                            if (parentDistrict != null)
                            {
                                if (parentDistrict.Parentid == 0)
                                {
                                    orderReceiverCity = GetConvertStr(district.District);
                                    orderReceiverProvince = GetConvertStr(parentDistrict.District);
                                }
                                else
                                {
                                    orderReceiverCity = GetConvertStr(parentDistrict.District);
                                    orderReceiverArea = GetConvertStr(district.District);

                                    if (grandDistrict != null)
                                    {
                                        orderReceiverProvince = GetConvertStr(grandDistrict.District);
                                    }
                                    else
                                    {
                                        // With no grandparent found, the province falls back to
                                        // the first space-separated piece. This branch only runs
                                        // when Receiverdistrict has no space, so that piece is the
                                        // whole text.
                                        string[] przArr = bill_order.Receiverdistrict.Split(' ');
                                        if (przArr != null)
                                        {
                                            orderReceiverProvince = GetConvertStr(przArr[0]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // No district record was found. Because this branch runs only on text
                        // without spaces, the split gives one piece and none of the two- or
                        // three-part cases apply, so province, city and area stay empty.
                        if (bill_order != null)
                        {
                            string[] przArr = bill_order.Receiverdistrict.Split(' ');
                            if (przArr.Length == 3)
                            {
                                orderReceiverProvince = GetConvertStr(przArr[0]);
                                orderReceiverCity = GetConvertStr(przArr[1]);
                                orderReceiverArea = GetConvertStr(przArr[2]);
                            }
                            else if (przArr.Length == 2)
                            {
                                orderReceiverProvince = GetConvertStr(przArr[0]);
                                orderReceiverCity = GetConvertStr(przArr[1]);
                            }
                        }

                    }
                }




            }
            else if (bill_order.Shopid > 0 && !(!string.IsNullOrEmpty(bill_order.Receiverdistrict) && bill_order.Receiverdistrict.Split(' ').Length == 3))
            {
                // Reached for non-waybill orders with Shopid above 0, unless Receiverdistrict is
                // exactly three space-separated parts. Example: "P C A" skips this branch and goes
                // to the plain split below, while "P C" or a district stored only by id comes
                // here.
                district = BaseData.GetDistrictById(bill_order.Receiverdistrictid);
                if (district != null)
                {
                    //淘宝平台的逻辑
                    parentDistrict = BaseData.GetDistrictById(district.Parentid);
                    if (parentDistrict != null)
                    {
                        if (parentDistrict.Parentid == 0)
                        {
                            orderReceiverCity = GetConvertStr(district.District);
                            orderReceiverProvince = GetConvertStr(district.Parent);

                        }
                        else
                        {
                            orderReceiverCity = GetConvertStr(district.Parent);
                            orderReceiverArea = GetConvertStr(district.District);
                            orderReceiverProvince = GetConvertStr(parentDistrict.Parent);
                        }
                    }
                }
                else
                {
                    // Used when the id lookup fails: three pieces fill province, city and area,
                    // two fill province and city, and any other count leaves all three empty.
                    if (bill_order != null)
                    {
                        string[] przArr = bill_order.Receiverdistrict.Split(' ');
                        if (przArr.Length == 3)
                        {
                            orderReceiverProvince = GetConvertStr(przArr[0]);
                            orderReceiverCity = GetConvertStr(przArr[1]);
                            orderReceiverArea = GetConvertStr(przArr[2]);
                        }
                        else if (przArr.Length == 2)
                        {
                            orderReceiverProvince = GetConvertStr(przArr[0]);
                            orderReceiverCity = GetConvertStr(przArr[1]);
                        }
                    }

                }
            }
            else if (bill_order != null)
            {
                // Plain split for the remaining orders. Example: "P C" gives province P, city C
                // and an empty area.
                string[] przArr = bill_order.Receiverdistrict.Split(' ');
                if (przArr.Length == 3)
                {
                    orderReceiverProvince = GetConvertStr(przArr[0]);
                    orderReceiverCity = GetConvertStr(przArr[1]);
                    orderReceiverArea = GetConvertStr(przArr[2]);
                }
                else if (przArr.Length == 2)
                {
                    orderReceiverProvince = GetConvertStr(przArr[0]);
                    orderReceiverCity = GetConvertStr(przArr[1]);
                }
            }


            //再获取收件人详细地址
            orderReceiverstreetaddress = string.IsNullOrEmpty(bill_order.Receiverstreetaddress) ? string.Empty : GetConvertStr(bill_order.Receiverstreetaddress);

            //再获取收件人姓名
            orderReceivername = string.IsNullOrEmpty(bill_order.Receivername) ? string.Empty : GetConvertStr(bill_order.Receivername);

            //再获取收件人手机号,固话号
            if (!string.IsNullOrEmpty(bill_order.Receivermobile) && !string.IsNullOrEmpty(bill_order.Receiverphone))
            {
                // When both numbers exist and are equal, only consigneePhone is filled. When they
                // differ, both are kept as they arrived, without GetConvertStr.
                if (bill_order.Receivermobile == bill_order.Receiverphone)
                {
                    consigneePhone = bill_order.Receiverphone;
                }
                else
                {
                    consigneePhone = bill_order.Receiverphone;
                    consigneeMobile = bill_order.Receivermobile;
                }
            }
            else if (string.IsNullOrEmpty(bill_order.Receivermobile))
            {
                if (!string.IsNullOrEmpty(bill_order.Receiverphone))
                {
                    // The length test uses the trimmed text, but the cut takes the first 19
                    // characters of the untrimmed text, so leading spaces count toward the 19.
                    // Example: a 25-character number keeps its first 19 characters.
                    if (bill_order.Receiverphone.Trim().Length > 19)
                    {
                        consigneePhone = GetConvertStr(bill_order.Receiverphone.Substring(0, 19));
                    }
                    else
                    {
                        consigneePhone = GetConvertStr(bill_order.Receiverphone);
                    }
                }
            }
            else
            {
                // Mobile present and phone empty: the mobile goes into consigneePhone and
                // ConsigneeMobile stays empty.
                consigneePhone = GetConvertStr(bill_order.Receivermobile);
            }

           // Builds the view entity from the locals; any part not resolved above is an empty
           // string.
           return new ReceiverDetailViewEntity
            {
                Province = orderReceiverProvince,
                City = orderReceiverCity,
                Area = orderReceiverArea,
                OrderReceiverstreetaddress = orderReceiverstreetaddress,
                OrderReceivername = orderReceivername,
                ConsigneeMobile = consigneeMobile,
                ConsigneePhone = consigneePhone
            };

        }
        #endregion

        #region  获取发件人地址信息(发件人省市区，发件人详细地址，发件人姓名，发件人手机号)
        /// <summary>
        /// 获取发件人地址信息(发件人省市区，发件人详细地址，发件人姓名，发件人手机号)
        /// </summary>
        /// <param name="bill_order"></param>
        /// <param name="bill_deliveryAddress"></param>
        /// <param name="isSN"></param>
        /// <returns></returns>
        public static DeliveryDetailViewEntity GetDeliveryDetail(Bill_orders bill_order, Bill_delivery bill_deliveryAddress, ref bool isSN)
        {
            // Every output starts empty, so missing sender data is returned as "".
            string deliveryProvince = string.Empty;
            string deliveryCity = string.Empty;
            string deliveryDistrict = string.Empty;
            string deliveryStreetaddress = string.Empty;
            string deliveryContact = string.Empty;
            string deleveryPhone = string.Empty;

            //获取发货人地址信息
            if (string.IsNullOrEmpty(bill_deliveryAddress.Mobile))
            {
                // A mobile number takes priority. Only when it is empty is the telephone used, cut
                // to 19 characters by the same rule as the receiver phone, so exactly one number
                // is returned.
                if (!string.IsNullOrEmpty(bill_deliveryAddress.Telephone))
                {
                    if (bill_deliveryAddress.Telephone.Trim().Length > 19)
                    {
                        deleveryPhone = GetConvertStr(bill_deliveryAddress.Telephone.Substring(0, 19));
                    }
                    else
                    {
                        deleveryPhone = GetConvertStr(bill_deliveryAddress.Telephone);
                    }
                }
            }
            else
            {
                deleveryPhone = GetConvertStr(bill_deliveryAddress.Mobile);
            }

            // Province, city, district and street go through GetConvertStr only when present;
            // Contact is passed straight in without an empty check.
            deliveryProvince = string.IsNullOrEmpty(bill_deliveryAddress.Province) ? string.Empty : GetConvertStr(bill_deliveryAddress.Province);
            deliveryCity = string.IsNullOrEmpty(bill_deliveryAddress.City) ? string.Empty : GetConvertStr(bill_deliveryAddress.City);
            deliveryDistrict = string.IsNullOrEmpty(bill_deliveryAddress.District) ? string.Empty : GetConvertStr(bill_deliveryAddress.District);
            deliveryStreetaddress = string.IsNullOrEmpty(bill_deliveryAddress.Streetaddress) ? string.Empty : GetConvertStr(bill_deliveryAddress.Streetaddress);
            deliveryContact = GetConvertStr(bill_deliveryAddress.Contact);

            // isSN is only ever set to true, and only when the cleaned province contains this
            // keyword. It is never reset, so a true value passed in stays true.
            if (deliveryProvince.Contains("浙江")) isSN = true;

            return new DeliveryDetailViewEntity
            {
                DeliveryProvince = deliveryProvince,
                DeliveryCity = deliveryCity,
                DeliveryDistrict = deliveryDistrict,
                DeliveryStreetaddress = deliveryStreetaddress,
                DeliveryContact = deliveryContact,
                DeleveryPhone = deleveryPhone
            };
        }
        #endregion

        #region 字符串转化
        /// <summary>
        /// 字符串转化
        /// </summary>
        /// <param name="strContent"></param>
        /// <returns></returns>
        public static string GetConvertStr(string strContent)
        {
            // Trims, then removes every space, double quote, backslash and the listed control
            // characters. Example: "Room 3\t\"A\"" becomes "Room3A": the space, both quotes and
            // the tab are dropped.
            strContent = strContent.Trim();
            if (strContent.Contains(" ")) strContent = strContent.Replace(" ", "");
            if (strContent.Contains("\"")) strContent = strContent.Replace("\"", "");
            if (strContent.Contains("\\")) strContent = strContent.Replace("\\", "");
            if (strContent.Contains("\\/")) strContent = strContent.Replace("\\/", "");
            if (strContent.Contains("\b")) strContent = strContent.Replace("\b", "");
            if (strContent.Contains("\f")) strContent = strContent.Replace("\f", "");
            if (strContent.Contains("\n")) strContent = strContent.Replace("\n", "");
            if (strContent.Contains("\r")) strContent = strContent.Replace("\r", "");
            if (strContent.Contains("\t")) strContent = strContent.Replace("\t", "");
            if (strContent.Contains("\\u")) strContent = strContent.Replace("\\u", "");

            // NUL characters are removed last, after the other replacements.
            if (strContent.Contains("\0")) strContent = strContent.Replace("\0", "");//删除空的Unicode字符

            return strContent;

        }
        #endregion

        #region 自定义模板处理
        /// <summary>
        /// 自定义模板处理
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public static string ConvertJsons(string values)
        {
            // Serialises the string as a JSON string literal, then cuts off the surrounding
            // quotes, leaving only the escaped content. Example: a"b serialises to "a\"b" and
            // returns a\"b.
            string obj = JsonConvert.SerializeObject(values);
            return obj.Substring(1, obj.Length - 2);
        }

        /// <summary>
        /// Same escaping; IsQuotes true returns the literal with its quotes, and false strips them
        /// as in the one-argument overload.
        /// </summary>
        public static string ConvertJsons(string values,bool IsQuotes)
        {
            string obj = JsonConvert.SerializeObject(values);

            if (IsQuotes)
            {
                return obj;
            }
            else
            {
                return obj.Substring(1, obj.Length - 2);
            }
        }

        /// <summary>
        /// Serialises any object with default Json.NET settings.
        /// </summary>
        public static string ConvertModelToString(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
        #endregion

        #region 获取TMS云打印模板
        /// <summary>
        /// 获取TMS云打印模板
        /// </summary>
        /// <param name="cpCode"></param>
        /// <param name="pageType"></param>
        /// <returns></returns>
        public static string tmsTemplateUrlGet(string cpCode, string pageType, Bill_orders bill_order)
        {
            // Stays empty when the code is absent from the table for the chosen page type, so the
            // caller can receive "".
            var templateUrl = string.Empty;
            // Only the POSTB first-page choice reads this flag, and its default is "false".
            var postBFirstPrint = ConfigData.GetUserConfig("AppConfig", "PostBFirstPrint", "PostBFirstPrintValue", "false");

            // These three codes share one configured URL and return before the page type is
            // examined.
            if (cpCode == "SF" || cpCode == "SFKY" || cpCode == "FW")
            {
                templateUrl = ConfigData.GetUserConfig("AppConfig", "TemplateUrl", "SFNewTemplateUrl", "");
                return templateUrl;
            }

            // The first-page table covers a fixed set of codes. Any other code is looked up again
            // as "secondPage", in the default table.
            if (pageType == "firstPage")
            {
                if (cpCode == "HTKY")//百世
                {
                    templateUrl = "http://cloudprint.cainiao.com/template/standard/278716/6";
                }
                else if (cpCode == "STO")//申通
                {
                    templateUrl = "http://cloudprint.cainiao.com/template/standard/288948/6";
                }
                else if (cpCode == "YTO")//圆通
                {
                    templateUrl = "http://cloudprint.cainiao.com/template/standard/290659/4";
                }
                else if (cpCode == "POSTB")//邮政
                {
                    if (postBFirstPrint == "true")
                    {
                        templateUrl = "http://cloudprint.cainiao.com/template/standard/304351/2";
                    }
                    else
                    {
                        templateUrl = "http://cloudprint.cainiao.com/template/standard/275609/10";
                    }
                }
                else if (cpCode == "YUNDA")//韵达
                {
                    templateUrl = "http://cloudprint.cainiao.com/template/standard/288658/6";
                }
                else if (cpCode == "ZTO")//中通
                {
                    templateUrl = "http://cloudprint.cainiao.com/template/standard/300336/9";
                }
                else if (cpCode == "DBKD")//德邦
                {
                    templateUrl = "http://cloudprint.cainiao.com/template/standard/293905/10";
                }
                else if (cpCode == "TTKDEX")//天天
                {
                    templateUrl = "http://cloudprint.cainiao.com/template/standard/298499/9";
                }
                else if (cpCode == "EMS")//EMS
                {
                    templateUrl = "http://cloudprint.cainiao.com/template/standard/345208/2";
                }
                else if (cpCode == "CN7000001003876")//日昱
                {
                    templateUrl = "http://cloudprint.cainiao.com/template/standard/421158/1";
                }
                else if (cpCode == "LE10032270")//众邮
                {
                    templateUrl = "http://cloudprint.cainiao.com/template/standard/439205/1";
                }
                else if (cpCode == "LE10576340")//众邮
                {
                    templateUrl = "http://cloudprint.cainiao.com/template/standard/437791/1";
                }
                else
                {
                    // This recursion goes one level deep: the call uses "secondPage", which goes
                    // to the final else branch and never comes back here.
                    templateUrl = tmsTemplateUrlGet(cpCode, "secondPage", bill_order);
                }

            }
            else if (pageType == "thirdPage")
            {
                // The third-page table is a run of independent ifs on distinct codes, so at most
                // one matches. Codes not listed return "" with no fallback to another table.
                if (cpCode == "YUNDA") templateUrl = "http://cloudprint.cainiao.com/template/standard/76303/35"; //韵达
                if (cpCode == "ZJS") templateUrl = "http://cloudprint.cainiao.com/template/standard/75104/22";//宅急送
                if (cpCode == "GTO") templateUrl = "http://cloudprint.cainiao.com/template/standard/75504/24";//国通
                if (cpCode == "5000000007756") templateUrl = "http://cloudprint.cainiao.com/template/standard/84011/20";//壹米滴答
                if (cpCode == "BESTQJT") templateUrl = "http://cloudprint.cainiao.com/template/standard/83910/71";//百世-结算中心V2
                if (cpCode == "DBKD") templateUrl = "http://cloudprint.cainiao.com/template/standard/75304/26";//德邦
                if (cpCode == "EMS") templateUrl = "http://cloudprint.cainiao.com/template/standard/76503/28";//EMS
                if (cpCode == "QFKD") templateUrl = "http://cloudprint.cainiao.com/template/standard/76802/25";//全峰
                if (cpCode == "POSTB") templateUrl = "http://cloudprint.cainiao.com/template/standard/75704/32";//邮政
                if (cpCode == "UC") templateUrl = "http://cloudprint.cainiao.com/template/standard/75105/23";//优速
                if (cpCode == "STO") templateUrl = "http://cloudprint.cainiao.com/template/standard/75402/33";//申通
                if (cpCode == "EYB") templateUrl = "http://cloudprint.cainiao.com/template/standard/75404/22";//EYB
                if (cpCode == "CN7000001003751") templateUrl = "http://cloudprint.cainiao.com/template/standard/182004/3";//汇智尚品物流
                if (cpCode == "SF") templateUrl = "http://cloudprint.cainiao.com/template/standard/1501/63";//顺丰
                if (cpCode == "ZTO") templateUrl = "http://cloudprint.cainiao.com/template/standard/74805/24";//中通
                if (cpCode == "YTO") templateUrl = "http://cloudprint.cainiao.com/template/standard/72417/71";//圆通
                if (cpCode == "TTKDEX") templateUrl = "http://cloudprint.cainiao.com/template/standard/76403/45";//天天快递
                if (cpCode == "2608021499_235") templateUrl = "http://cloudprint.cainiao.com/template/standard/183020/3";//安能物流
                if (cpCode == "HTKY") templateUrl = "http://cloudprint.cainiao.com/template/standard/74606/33";//百世快运
                if (cpCode == "FAST") templateUrl = "http://cloudprint.cainiao.com/template/standard/74806/25";//快捷速递
                if (cpCode == "100004928") templateUrl = "http://cloudprint.cainiao.com/template/standard/75603/17";//如风达
                if (cpCode == "CP468398") templateUrl = "http://cloudprint.cainiao.com/template/standard/272031/4";//远成
                if (cpCode == "CN7000001000869") templateUrl = "http://cloudprint.cainiao.com/template/standard/251315/6";//安能快运-陆运
                if (cpCode == "CN7000001021040") templateUrl = "http://cloudprint.cainiao.com/template/standard/256622/10";//韵达快运
                if (cpCode == "SURE") templateUrl = "http://cloudprint.cainiao.com/template/standard/281280/3";//速尔
                if (cpCode == "XFWL") templateUrl = "http://cloudprint.cainiao.com/template/standard/249422/7";//先锋
            }
            else
            {
                // Any page type other than "firstPage" or "thirdPage", including "secondPage",
                // uses this table; unlisted codes return "".
                if (cpCode == "YUNDA") templateUrl = "http://cloudprint.cainiao.com/template/standard/401/152"; //韵达
                if (cpCode == "ZJS") templateUrl = "http://cloudprint.cainiao.com/template/standard/901/110";//宅急送
                if (cpCode == "GTO") templateUrl = "http://cloudprint.cainiao.com/template/standard/1101/98";//国通
                if (cpCode == "5000000007756") templateUrl = "http://cloudprint.cainiao.com/template/standard/82710/15";//壹米滴答
                if (cpCode == "BESTQJT") templateUrl = "http://cloudprint.cainiao.com/template/standard/250934/5";//百世-结算中心V2
                if (cpCode == "DBKD") templateUrl = "http://cloudprint.cainiao.com/template/standard/1301/92";//德邦
                if (cpCode == "EMS") templateUrl = "http://cloudprint.cainiao.com/template/standard/701/114";//EMS
                if (cpCode == "QFKD") templateUrl = "http://cloudprint.cainiao.com/template/standard/1401/110";//全峰
                if (cpCode == "POSTB") templateUrl = "http://cloudprint.cainiao.com/template/standard/801/120";//邮政
                if (cpCode == "UC") templateUrl = "http://cloudprint.cainiao.com/template/standard/1001/102";//优速
                if (cpCode == "STO") templateUrl = "http://cloudprint.cainiao.com/template/standard/201/160";//申通
                if (cpCode == "EYB") templateUrl = "http://cloudprint.cainiao.com/template/standard/1601/110";//EYB
                if (cpCode == "CN7000001003751") templateUrl = "http://cloudprint.cainiao.com/template/standard/181603";//汇智尚品物流
                if (cpCode == "SF") templateUrl = "http://cloudprint.cainiao.com/template/standard/1501/62";//顺丰
                if (cpCode == "ZTO") templateUrl = "http://cloudprint.cainiao.com/template/standard/301/176";//中通
                if (cpCode == "YTO") templateUrl = "http://cloudprint.cainiao.com/template/standard/101/572";//圆通
                if (cpCode == "TTKDEX") templateUrl = "http://cloudprint.cainiao.com/template/standard/601/136";//天天快递
                if (cpCode == "2608021499_235") templateUrl = "http://cloudprint.cainiao.com/template/standard/183119";//安能物流
                if (cpCode == "HTKY") templateUrl = "http://cloudprint.cainiao.com/template/standard/501/130";//百世快运
                if (cpCode == "FAST") templateUrl = "http://cloudprint.cainiao.com/template/standard/1201/98";//快捷速递
                if (cpCode == "100004928") templateUrl = "http://cloudprint.cainiao.com/template/standard/34725/40";//如风达
                if (cpCode == "CP468398") templateUrl = "http://cloudprint.cainiao.com/template/standard/272141/4";//远成
                if (cpCode == "CN7000001000869") templateUrl = "http://cloudprint.cainiao.com/template/standard/251315/6";//安能快运-陆运
                if (cpCode == "CN7000001021040") templateUrl = "http://cloudprint.cainiao.com/template/standard/256622/10";//韵达快运
                if (cpCode == "SURE") templateUrl = "http://cloudprint.cainiao.com/template/standard/281280/3";//速尔
                if (cpCode == "3108002701_1011") templateUrl = "http://cloudprint.cainiao.com/template/standard/256771/9";//中铁物流
                if (cpCode == "CN7000001009020") templateUrl = "http://cloudprint.cainiao.com/template/standard/250621/4";//丹鸟快运
                if (cpCode == "2744832184_543") templateUrl = "http://cloudprint.cainiao.com/template/standard/251413/6";//壹米滴答-快运
                if (cpCode == "CP471906") templateUrl = "http://cloudprint.cainiao.com/template/standard/327512/1";//苏心嘉顿
                if (cpCode == "XFWL") templateUrl = "http://cloudprint.cainiao.com/template/standard/249128/7";//先锋
                if (cpCode == "CP449455") templateUrl = "http://cloudprint.cainiao.com/template/standard/403585/1";
                if (cpCode == "ZTKY") templateUrl = "http://cloudprint.cainiao.com/template/standard/407120/3";
                if (cpCode == "CP446881") templateUrl = "http://cloudprint.cainiao.com/template/standard/460038/1";
                if (cpCode == "CN7000001028572") templateUrl = "http://cloudprint.cainiao.com/template/standard/473624/1";
            }
            // Returns "" for a code with no entry in the chosen table; the SF, SFKY and FW codes
            // returned earlier.
            return templateUrl;
        }
        #endregion

        #region 运输路线路标CODE处理
        /// <summary>
        /// 运输路线路标CODE处理
        /// </summary>
        /// <param name="strContent"></param>
        /// <returns></returns>
        public static string ConvertRouteCode(string strContent)
        {
            // Lighter than GetConvertStr: only trims and removes NUL, so spaces, quotes and
            // backslashes inside a route code are kept.
            strContent = strContent.Trim();

            if (strContent.Contains("\0")) strContent = strContent.Replace("\0", "");//删除空的Unicode字符

            return strContent;
        }
        #endregion

        #region 删除控制字符
        /// <summary>
        /// 删除控制字符
        /// </summary>
        /// <param name="sourceString"></param>
        /// <returns></returns>
        public static string DeleteControlChar(string sourceString)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < sourceString.Length; i++)
            {
                //判断Unicode编码是否是控制字符 
                int unicodeDecNum = sourceString[i];
                //删除Unicode编码lower 32和ASCII码表中的Delete控制字符   
                if (unicodeDecNum > 0x1f && unicodeDecNum != 0x7f)
                {
                    sb.Append(sourceString[i]);
                }
            }

            return sb.ToString();
        }
        #endregion

        #region 拼多多获取自定义运单模板URL
        /// <summary>
        /// 拼多多获取自定义运单模板URL
        /// </summary>
        /// <param name="isShow"></param>
        /// <param name="pageType"></param>
        /// <param name="templateName"></param>
        /// <param name="standardValue"></param>
        /// <returns></returns>
        public static string GetPddZdyTemplateUrl(bool isShow, string pageType, string templateName, string standardValue)
        {
            // Holds the chosen URL. The later carrier-keyword blocks can overwrite any earlier
            // choice, so the last matching rule wins.
            var templateUrl = string.Empty;
            // The default here is "Small". Unrecognised values reach each else branch, which picks
            // the same file as Small except in the last keyword block.
            var tempServer = ConfigData.GetUserConfig("AppConfig", "IsvContentFont", "IsvContentFont", "Small");

            // A custom URL is fetched only when this flag converts to true. If the fetch returns
            // empty, the built-in selection below is used instead.
            var useCustomerZdy = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NewPddPrintZdy", "UseCustomerZdy", ""));

            string postBFirstPrint = ConfigData.GetUserConfig("AppConfig", "PostBFirstPrint", "PostBFirstPrintValue", "false");
            string ydFirstDzPrint = ConfigData.GetUserConfig("AppConfig", "YdFirstDzPrint", "YdFirstDzPrintValue", "false");

            if (useCustomerZdy)
            {
                templateUrl = GetPddTemplateUrl();
                if (!string.IsNullOrEmpty(templateUrl)) return templateUrl;
            }

            // The base file depends on isShow and pageType: isShow on a non-first page picks the
            // "Code" files, the first page picks the one-page files, and anything else picks the
            // plain files. Small, Middle and Big map to no suffix, 0 and 1.
            if (isShow && pageType != "firstPage")
            {
                if (tempServer == "Small")
                {
                    templateUrl = "http://pdd.example/template/pddzdyCode.xml";
                }
                else if (tempServer == "Middle")
                {
                    templateUrl = "http://pdd.example/template/pddzdyCode0.xml";
                }
                else if (tempServer == "Big")
                {
                    templateUrl = "http://pdd.example/template/pddzdyCode1.xml";
                }
                else
                {
                    templateUrl = "http://pdd.example/template/pddzdyCode.xml";
                }
            }
            else if (pageType == "firstPage")
            {
                // On the first page, template names with any of these three keywords get their own
                // set of one-page files.
                if (templateName.Contains("中通") || templateName.Contains("圆通") || templateName.Contains("申通"))
                {
                    if (tempServer == "Small")
                    {
                        templateUrl = "http://pdd.example/template/pddzdyZTOOne.xml";
                    }
                    else if (tempServer == "Middle")
                    {
                        templateUrl = "http://pdd.example/template/pddzdyZTOOne0.xml";
                    }
                    else if (tempServer == "Big")
                    {
                        templateUrl = "http://pdd.example/template/pddzdyZTOOne1.xml";
                    }
                    else
                    {
                        templateUrl = "http://pdd.example/template/pddzdyZTOOne.xml";
                    }
                }
                else
                {
                    if (tempServer == "Small")
                    {
                        templateUrl = "http://pdd.example/template/pddzdyOne.xml";
                    }
                    else if (tempServer == "Middle")
                    {
                        templateUrl = "http://pdd.example/template/pddzdyOne0.xml";
                    }
                    else if (tempServer == "Big")
                    {
                        templateUrl = "http://pdd.example/template/pddzdyOne1.xml";
                    }
                    else
                    {
                        templateUrl = "http://pdd.example/template/pddzdyOne.xml";
                    }
                }
            }
            else
            {
                if (tempServer == "Small")
                {
                    templateUrl = "http://pdd.example/template/pddzdy.xml";
                }
                else if (tempServer == "Middle")
                {
                    templateUrl = "http://pdd.example/template/pddzdy0.xml";
                }
                else if (tempServer == "Big")
                {
                    templateUrl = "http://pdd.example/template/pddzdy1.xml";
                }
                else
                {
                    templateUrl = "http://pdd.example/template/pddzdy.xml";
                }
            }



            //特殊处理顺丰打印方式（拼多多平台）
            if (templateName.Contains("顺丰"))
            {
                // This block runs after the base selection and replaces it for this carrier. The
                // first page or a standardValue containing "130" gets a fixed file; otherwise the
                // font size picks the file.
                if (standardValue.Contains("130") || pageType == "firstPage")
                {
                    templateUrl =
                        "https://pos-file.pinduoduo.com/express-common-no-cache/common/xmltemplate/isvtemplate_66f7eeb5-1ee9-40b9-b76d-9d61e1b577f4.xml";
                }
                else if (tempServer == "Small")
                {
                    templateUrl = "http://pdd.example/template/pddzdy-Sf.xml";
                }
                else if (tempServer == "Middle")
                {
                    templateUrl = "http://pdd.example/template/pddzdy-Sf0.xml";
                }
                else if (tempServer == "Big")
                {
                    templateUrl = "http://pdd.example/template/pddzdy-Sf1.xml";
                }
                else
                {
                    templateUrl = "http://pdd.example/template/pddzdy-Sf.xml";
                }

            }

            //特殊处理丰网速运模板
            if (templateName.Contains("丰网速运"))
            {
                // Applied last, so a template name containing this keyword ends up here even if it
                // also matched the block above. Its fallback uses the file that Big uses, unlike
                // the other blocks, which fall back to the Small file.
                if (tempServer == "Small")
                {
                    templateUrl = "http://pdd.example/sftemplate/丰网速运01.xml";
                }
                else if (tempServer == "Middle")
                {
                    templateUrl = "http://pdd.example/sftemplate/丰网速运02.xml";
                }
                else if (tempServer == "Big")
                {
                    templateUrl = "http://pdd.example/sftemplate/丰网速运03.xml";
                }
                else
                {
                    templateUrl = "http://pdd.example/sftemplate/丰网速运03.xml";
                }
            }


            // Can hold a custom URL only through the early return; otherwise it is always one of
            // the built-in files.
            return templateUrl;
        }


        /// <summary>
        /// Makes a GET request for a user's custom template URL. It returns "" when no user name is
        /// stored, when the response is null JSON or lacks templateUrl, or when any exception
        /// occurs, which is logged.
        /// </summary>
        private static string GetPddTemplateUrl()
        {
            var helper = new WebHelper();
            string renrafenUsername = ConfigData.GetUserConfig("AppConfig", "PddZdyTempalte", "PddZdyTempalteRenrafenName", "");
            if (!string.IsNullOrEmpty(renrafenUsername))
            {
                //获取拼多多自定义模板路径
                try
                {
                    // Both query values are URL-escaped, so special characters in the name or
                    // password cannot break the query string.
                    var url = "http://pdd.example/api/updatePddXml.ashx?method=get&renrafenPassword=" +
                              Uri.EscapeDataString(helper.GetSszgpassword()) + "&renrafenUsername=" + Uri.EscapeDataString(renrafenUsername);
                    var responseString = helper.DoGet(url);
                    // The cast to JObject throws on a JSON array or other non-object, and the
                    // catch below turns that into a logged "" result.
                    var jsonObj = (JObject)JsonConvert.DeserializeObject(responseString);
                    if (jsonObj != null)
                    {
                        // The value is converted to text, then its quote characters and
                        // surrounding whitespace are trimmed.
                        var jsonValueObj = (JValue)jsonObj["templateUrl"];
                        if (jsonValueObj != null)
                            return DataConvert.ToString(jsonValueObj).Trim('"').Trim();
                    }
                }
                catch (Exception)
                {
                    Log.WriteLog("获取拼多多自定义模板出错！");
                }
            }
            return "";
        }
        #endregion

        #region 获取或者更新卖家用户信息
        /// <summary>
        /// 获取或者更新卖家用户信息
        /// </summary>
        /// <param name="shopID"></param>
        public static string GetUserId(int shopID)
        {
            // The user id is cached in config per shop, and the remote lookup runs only while that
            // entry is empty.
            string userID = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID, "");
            if (string.IsNullOrEmpty(userID))
            {
                Sys_shop shop = ShopData.GetShopById(shopID);
                // Shops with either of these two app keys, or an unknown shop, skip the remote
                // call and return "".
                if (shop != null && shop.Appkey != "23436752" && shop.Appkey != "33157249")
                {
                    Top.Api.Request.UserSellerGetRequest req = new Top.Api.Request.UserSellerGetRequest();
                    req.Fields = "user_id";
                    var rsp = Taobao.UserSellerGet(req, shopID);
                    if (rsp != null)
                    {
                        // An error message is logged and nothing is cached, so the next call tries
                        // again.
                        if (!string.IsNullOrEmpty(rsp.ErrMsg))
                        {
                            Log.WriteLog("获取卖家用户信息错误：" + rsp.ErrMsg);
                        }
                        else
                        {
                            // On success the id is saved, so later calls for this shop read it
                            // from config.
                            userID = rsp.User.UserId.ToString();
                            ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID, userID);
                        }
                    }
                }
            }

            return userID;
        }
        #endregion

        #region 根据物流公司简码获取物流公司代码
        /// <summary>
        /// 根据物流公司简码获取物流公司代码
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public static string GetCPCode(string cpCode)
        {
            // Maps short carrier codes to the codes used in tmsTemplateUrlGet's tables. Unlisted
            // codes come back unchanged. Example: "AN" maps to the code listed for it and "STO"
            // stays "STO".
            if (cpCode == "RFD") cpCode = "100004928"; //如风达
            else if (cpCode == "YZBK") cpCode = "5000000007756"; //壹米滴答
            else if (cpCode == "AN") cpCode = "2608021499_235"; //安能物流
            else if (cpCode == "KY") cpCode = "CN7000001003751";//汇智尚品物流
            else if (cpCode == "ZTKY") cpCode = "3108002701_1011"; //中铁物流
            else if (cpCode == "YC") cpCode = "2460304407_385"; //佳吉快运
            else if (cpCode == "YDKY") cpCode = "CN7000001021040";//韵达快运
            else if (cpCode == "YTOCND") cpCode = "CP468398";//远成物流
            else if (cpCode == "ANKY") cpCode = "CN7000001000869";//安能快运-陆运
            else if (cpCode == "DBKY") cpCode = "CN7000001009020";//丹鸟快运
            else if (cpCode == "YMDD") cpCode = "2744832184_543";//壹米滴答-快运
            else if (cpCode == "SXJD") cpCode = "CP471906";//苏心嘉顿
            else if (cpCode == "ZTIEKY") cpCode = "ZTKY";//铁行物流
            return cpCode;
        }
        #endregion

        #region 根据物流公司简码获取物流公司代码（这里只处理有面单的情况比如贝海国际）
        /// <summary>
        /// 根据物流公司简码获取物流公司代码（这里只处理有面单的情况比如贝海国际）
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public static string GetCPCodeByBrandCode(string cpCode)
        {
            // Collapses SF, SFKY and FW to "SF" and returns other codes unchanged; GetTemplateUrl
            // uses this to keep the customer URL path away from those codes.
            if (cpCode == "SF") cpCode = "SF"; //顺丰经济快递
            else if (cpCode == "SFKY") cpCode = "SF"; //顺丰速运
            else if (cpCode == "FW") cpCode = "SF"; //丰网标快
            return cpCode;
        }
        #endregion

        #region 根据平台sysid获取工具名称
        /// <summary>
        /// 根据平台sysid获取工具名称
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public static string GetToolNameBySysId(int sysId)
        {
            // Each listed sysId reads its own tool key. Every other sysId, including 0 and 26,
            // reads the pddTool key, and an unset key gives "".
            var toolName = string.Empty;
            if (sysId == 1)
            {
                toolName = ConfigData.GetUserConfig("AppConfig", "tbTool", "tbToolValue", "");
            }
            else if (sysId == 7)
            {
                toolName = ConfigData.GetUserConfig("AppConfig", "aliTool", "aliToolValue", "");
            }
            else if (sysId == 9)
            {
                toolName = ConfigData.GetUserConfig("AppConfig", "jdTool", "jdToolValue", "");
            }
            else if (sysId == 50)
            {
                toolName = ConfigData.GetUserConfig("AppConfig", "dyTool", "dyToolValue", "");
            }
            else if (sysId == 51)
            {
                toolName = ConfigData.GetUserConfig("AppConfig", "c2mTool", "c2mToolValue", "");
            }
            else if (sysId == 59)
            {
                toolName = ConfigData.GetUserConfig("AppConfig", "ksTool", "ksToolValue", "");
            }
            else if (sysId == 61)
            {
                toolName = ConfigData.GetUserConfig("AppConfig", "GALLATORTool", "GALLATORToolValue", "");
            }
            else if (sysId == 63)
            {
                toolName = ConfigData.GetUserConfig("AppConfig", "ELMDDTool", "ELMDDToolValue", "");
            }
            else
            {
                toolName = ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            }

            return toolName;
        }
        #endregion

        #region 是否删除min标志区4段码金额
        /// <summary>
        /// 是否删除min标志区4段码金额
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public static bool GetIsPaging(int sysId)
        {
            // Each flag belongs to one sysId. The result is true only when the flag for the given
            // sysId is exactly "true"; every other sysId returns false.
            string taobaoPaging = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "AlbbCaiNiaopaging", "");
            string tbPaging = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "NewsTaoBaoCaiNiaopaging", "");
            string tbGongChangPaging = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "NewsTaoGongChangCaiNiaopaging", "");
            string dyPaging = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "NewsDouYinCaiNiaopaging", "");


            if (taobaoPaging == "true" && sysId == 7) return true;
            else if (tbPaging == "true" && sysId == 1) return true;
            else if (tbGongChangPaging == "true" && sysId == 51) return true;
            else if (dyPaging == "true" && sysId == 50) return true;
            else return false;
        }
        #endregion

        #region 设置或者读取自定义名称
        /// <summary>
        /// 设置或者读取自定义名称
        /// </summary>
        public static string GetOrSetZdyQuantifier
        {
            // Reads the quantifier word with the default shown. The setter writes straight to the
            // same key, so the value persists between runs.
            get { return Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "zdyQuantifier", "Quantifier", "件"); }
            set { Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "zdyQuantifier", "Quantifier", value); }
        }
        #endregion

        #region 是否为新物流打印（目前京东平台才有的四段码，菜鸟面单）
        /// <summary>
        /// 是否为新物流打印（目前京东平台才有的四段码，菜鸟面单）
        /// </summary>
        /// <param name="_sysID"></param>
        /// <param name="printType"></param>
        /// <param name="bill_order"></param>
        /// <returns></returns>
        public static bool IsJDLogisticsPrint(int _sysID, string printType, Bill_orders bill_order)
        {
            // True only when sysId is one of these nine values and the order's print template name
            // contains this keyword.
            if ((_sysID == 26 || _sysID == 1 || _sysID == 0 || _sysID == 9 || _sysID == 7 ||
                _sysID == 50 || _sysID == 51 || _sysID == 59 || _sysID == 61) &&
                bill_order.Logisticsprinttmpname.Contains("新京东快递"))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region 是否为京东物流平台打印
        /// <summary>
        /// 是否为京东物流平台打印
        /// </summary>
        /// <param name="_sysID"></param>
        /// <param name="printType"></param>
        /// <param name="bill_order"></param>
        /// <returns></returns>
        public static bool IsJDWJLogisticsPrint(int _sysID, string printType, Bill_orders bill_order)
        {
            // sysId 9 takes its print type from this config entry, while 0, 50, 59 and 61 use the
            // printType argument. Every case requires the template name to lack the keyword
            // IsJDLogisticsPrint looks for, so the two methods never both return true for the same
            // order.
            var jdCaiNiaoPrintType = ConfigData.GetUserConfig("AppConfig", "JDCaiNiaoPrintType",
                "JDCaiNiaoPrintTypeValue", "ByShop");

            //如果是京东平台四段码按照京东快递打印
            if (((_sysID == 9 && jdCaiNiaoPrintType == "ByJdAlpha" &&
                  !bill_order.Logisticsprinttmpname.Contains("新京东快递")) //ByJdAlpha表示京东平台四段码
                 || (_sysID == 0 && printType == "ByJdAlpha" && !bill_order.Logisticsprinttmpname.Contains("新京东快递"))
                 || (_sysID == 50 && printType == "ByJdAlpha" && !bill_order.Logisticsprinttmpname.Contains("新京东快递"))//抖音平台四段码
                 || (_sysID == 59 && printType == "ByJdAlpha" && !bill_order.Logisticsprinttmpname.Contains("新京东快递"))//快手平台四段码
                 || (_sysID == 61 && printType == "ByJdAlpha" && !bill_order.Logisticsprinttmpname.Contains("新京东快递"))))//美团团好货平台四段码
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
