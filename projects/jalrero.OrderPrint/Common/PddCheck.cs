/*
 * Gathers static helpers for an order-printing program. PddCheck reads up to five configured mall
 * identifiers and checks them against the shops loaded for system id 26; it also builds a password
 * string from the Taobao-side time of day and performs plain HTTP GETs. In doGet, GetWebRequest
 * builds the request and GetResponseAsString reads the body and closes the response. Reverser
 * sorts objects by a property name resolved through reflection, and TextHelper holds pure string
 * routines for CSV, padding, width conversion, numbering and validation. UpdateDbSql concatenates
 * versioned SQL fragments into one XML document, and SysHelper holds process-wide static settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderPrint.Common
{
    /// <summary>
    /// 拼多多相关检查
    /// </summary>
    public class PddCheck 
    {
        /// <summary>
        /// Returns true unconditionally, so callers never get a configuration-dependent answer from
        /// it.
        /// </summary>
        public static bool GetPddShow()
        {
            return true;
        }

        /// <summary>
        /// Returns true as soon as any shop of system 26 matches any configured identifier, and
        /// false otherwise.
        /// </summary>
        public static bool GetPddConfigValue()
        {
            bool bPddDZMDMallId = false;
                 
            string PddDZMDMallId = "";

            // All five keys come from the "AppConfig"/"PDD" section, and each defaults to an empty
            // string when it is absent.
            string PddDZMDMallId1 = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PddDZMDMallId", "");
            string PddDZMDMallId2 = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PddDZMDMallId2", "");
            string PddDZMDMallId3 = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PddDZMDMallId3", "");
            string PddDZMDMallId4 = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PddDZMDMallId4", "");
            string PddDZMDMallId5 = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PddDZMDMallId5", "");
            // Joining with commas lets one Split handle all five values; for example "A", "", "",
            // "", "" join to "A,,,,".
            PddDZMDMallId = PddDZMDMallId1+","+ PddDZMDMallId2 + "," + PddDZMDMallId3 + "," + PddDZMDMallId4 + "," + PddDZMDMallId5;
            if (!string.IsNullOrEmpty(PddDZMDMallId))
            {
                // Trimming removes only leading and trailing commas, so "A,,,,B" keeps its inner
                // empty entries after the split.
                PddDZMDMallId = PddDZMDMallId.Trim(new char[] { ',' });
                int[] arrSysId = new int[] { 26 };
                IList<Sys_shop> dbShopList = ToolServer.ShopData.GetShopsBySys(arrSysId);
                string[] arrPddDZMDMallId = PddDZMDMallId.Split(new char[] { ',' });
                foreach (Sys_shop item in dbShopList)
                {
                    foreach (string s in arrPddDZMDMallId)
                    {
                        // A shop matches when the entry equals its numeric UserId as text, its
                        // Name or its Username, compared exactly and case-sensitively.
                        if (s == item.UserId.ToString() || s == item.Name || s == item.Username)
                        {
                            bPddDZMDMallId = true;
                            break;
                        }
                    }
                    // The inner break leaves only the entry loop, so this second check is needed
                    // to stop scanning the remaining shops.
                    if (bPddDZMDMallId)
                    {
                        break;
                    }
                }
            }                
            return bPddDZMDMallId;
        }

        public static string GetSszgpassword()
        {
            string sszgpassword = "YOUR_PASSWORD_PREFIX";
            // Builds midnight of the same Taobao-side date by formatting to the date alone and
            // parsing it back.
            DateTime endTime = DateTime.Parse(ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00");
            TimeSpan sp = ToolServer.Taobao.TaobaoTime.Subtract(endTime);
            // Appends the minutes elapsed since that midnight; for example, 10:30:00 gives
            // TotalMinutes 630, and 10:30:30 gives 630.5, which is formatted with the current
            // culture's decimal separator.
            return sszgpassword + sp.TotalMinutes.ToString();
        }
       

        /// <summary>
        /// 读取http
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string doGet(string url)
        {
            // Any failure becomes an empty string, including a timeout, an error status
            // (GetResponse throws WebException for it) and an unknown charset name.
            try
            {
                HttpWebRequest request = GetWebRequest(url, "GET");
                request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                request.Timeout = 5000;
                Log.WriteLog("调用白名单接口start:"+DateTime.Now.ToString());
                // GetResponse blocks for up to the 5000 ms Timeout, that is 5 seconds.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                string contentCharset = response.CharacterSet;
                // Falls back to UTF-8 when the response declares no charset, so
                // Encoding.GetEncoding always receives a name.
                if (string.IsNullOrEmpty(contentCharset))
                {
                    contentCharset = Encoding.UTF8.WebName;
                }

                Encoding contentEncoding = Encoding.GetEncoding(contentCharset);

                // GetResponseAsString closes the response, so it must not be used after this call.
                return GetResponseAsString(response, contentEncoding);
            }
            catch (Exception)
            {
                Log.WriteLog("调用白名单接口异常:" + DateTime.Now.ToString());
                return "";
            }

        }

        /// <summary>
        /// Returns a configured but unsent request, and callers may still change its headers before
        /// calling GetResponse.
        /// </summary>
        public static HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 5000;
            return req;
        }
        /// <summary>
        /// Takes ownership of rsp: the reader, the stream and the response itself are all closed in
        /// the finally block, even when reading throws.
        /// </summary>
        public static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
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
                if (reader != null) reader.Close();
                if (stream != null) stream.Close();
                if (rsp != null) rsp.Close();
            }
        }

    }
    

    /// <summary>
    /// Compares two T values by reading one public instance property from each through reflection,
    /// so it needs no compile-time knowledge of that property.
    /// </summary>
    public class Reverser<T> : System.Collections.Generic.IComparer<T>
    {
        private System.Type type;
        /// <summary>
        /// Holds the property name and the sort direction; Compare reads it on every call.
        /// </summary>
        private ReverserInfo info;
        //利用反射,确定是哪一个类以及按哪个指标进行排序
        public Reverser(System.Type type,string name, ReverserInfo.Direction direction)
        {
            this.type = type;
            info.name = name;
            // Direction is stored only when it is not ASC, so an ascending request keeps info's
            // existing direction value.
            if (direction != ReverserInfo.Direction.ASC) //如果选择的是非升序排序，将排序方向保存到info->direction中
              info.direction = direction;

        }
        /// <summary>
        /// The class name is resolved with Type.GetType(className, true), which throws when the
        /// type cannot be found, so a bad name fails at construction time.
        /// </summary>
        public Reverser(string className, string name, ReverserInfo.Direction direction)
            //按类名利用反射,确定是哪一个类以及按哪个指标进行排序
        {
            try
            {
                this.type = System.Type.GetType(className, true);
                info.name = name;
                info.direction = direction;
            }
            catch (System.Exception e)
            {
                // Rethrows as a plain System.Exception that carries only the message text, so
                // callers see neither the original exception type nor its stack trace.
                throw new System.Exception(e.Message);
            }
        }
        /// <summary>
        /// Takes the runtime type of the sample instance, so a null t throws
        /// NullReferenceException.
        /// </summary>
        public Reverser(T t, string name, ReverserInfo.Direction direction)//按实例的类型确定排序的类
        {
            this.type = t.GetType();
            info.name = name;
            info.direction = direction;
        }
        /// <summary>
        /// Both values are fetched by the property name, which throws MissingMethodException when
        /// the type has no such public instance property.
        /// </summary>
        int System.Collections.Generic.IComparer<T>.Compare(T t1, T t2)//比较排序的实现
        {
            object o1 = type.InvokeMember(info.name,
               System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty,
               null, t1, null);
            object o2 = type.InvokeMember(info.name,
               System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty,
               null, t2, null);
            // Swapping the operands reverses the result sign; for example, 1 against 2 gives -1
            // ascending and 1 for any other direction.
            if (info.direction != ReverserInfo.Direction.ASC)
            Swap(ref o1,ref o2);
            // Strings compare ignoring case under the current culture, other values fall back to
            // their IComparable, and a null value sorts before any non-null one.
            return new System.Collections.CaseInsensitiveComparer().Compare(o1, o2);//通过反射取得属性值后比较，为排序提供返回值
        }
        private void Swap(ref object x,ref object y)//将传入的参数交换一下，从而转变升序与降序排序
        {
             object temp=null;
             temp = x;
             x = y;
             y = temp; 
        }
    }

    /// <summary>
    /// Static mutable settings shared by the whole process; any assignment is seen by every later
    /// reader.
    /// </summary>
    public class SysHelper
    {

        public static int CurrSysId = 1;
        public static DbTypeEnum DbType = DbTypeEnum.MSSqlServer;

        

    }
    /// <summary>
    /// 文本辅助类
    /// </summary>
    public class TextHelper
    {
        /// <summary>
        /// CSV格式列：加双引号括起来
        /// </summary>
        public static string CSVColQuote(string col)
        {
            // Only wraps the text in quotes and does not double embedded quotes; use CSVQuote for
            // text that may contain them.
            return "\"" + col + "\"";
        }
        /// <summary>
        /// 字符串转换为CSV格式所需的字符串
        /// </summary>
        /// <param name="s">原始字符串</param>
        /// <param name="addQuoteLR">是否转换后添加左右双引号</param>
        /// <returns></returns>
        public static string CSVQuote(string s, bool addQuoteLR)
        {
            // Doubling quotes follows CSV escaping; for example, a"b becomes a""b.
            s = s.Replace("\"", "\"\"");//“ 变成 “”
            // Only CRLF pairs are removed, so a lone \r or \n survives, and ASCII commas become
            // full-width ones so they cannot split a column.
            s = s.Replace("\r\n", "").Replace(",", "，");
            if (addQuoteLR)
                s = "\"" + s + "\"";
            return s;
        }

        /// <summary>
        ///   过滤无关词
        /// </summary>
        /// <param name = "filterWords">无关词</param>
        /// <param name = "content">待过滤的内容</param>
        /// <returns>过滤后的内容</returns>
        public static string FilterWords(string filterWords, string content)
        {
            if (!string.IsNullOrEmpty(filterWords))
            {
                // Collapses runs of spaces first, so "a  b" yields the words "a" and "b" rather
                // than a blank entry between them.
                filterWords = System.Text.RegularExpressions.Regex.Replace(filterWords, " +", " ");
                string[] aryWord = filterWords.Split(new char[] {' '});
                if (aryWord.Length == 0)
                    return content;

                // Words are removed in the given order from the already-changed content; for
                // example, filtering "ab b" from "abc" gives "c".
                foreach (string word in aryWord)
                    if (word.Trim().Length > 0)
                        content = content.Replace(word, "");
            }
            return content;
        }
        /// <summary>
        /// 截取固定长度的字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="len"></param>
        /// <param name="addTail"></param>
        /// <returns></returns>
        public static string FixLen(string str, int len, bool addTail)
        {
            if (str == null) str = "";
            // With addTail, three characters are reserved for "..." so the result never exceeds
            // len; "abcdefgh" with len 6 gives "abc...".
            if (addTail)
                len = len - 3;
            if (str.Length > len)
                str = str.Substring(0, len) + (addTail ? "..." : "");
            return str;
        }
        /// <summary>
        /// 是否是数字字符串
        /// </summary>
        public static bool IsNumber(string str)
        {
            // An empty string returns true, and char.IsDigit also accepts Unicode decimal digits
            // such as full-width ones.
            foreach (char c in str)
                if (!char.IsDigit(c))
                    return false;
            return true;
        }
        /// <summary>
        /// 生成固定数字位数的字符串，如果需要，左边用0补足
        /// </summary>
        /// <param name="n">整数</param>
        /// <param name="len">目标长度</param>
        /// <returns>长度为指定值的字符串</returns>
        public static string MakeFixNumberString(int n, int len)
        {
            return MakeFixNumberString((long) n, len);
        }

        /// <summary>
        /// 生成固定数字位数的字符串，如果需要，左边用0补足
        /// </summary>
        /// <param name="n">长整数</param>
        /// <param name="len">目标长度</param>
        /// <returns>长度为指定值的字符串</returns>
        public static string MakeFixNumberString(long n, int len)
        {
            // Pads only on the left and never truncates; 42 with len 5 gives "00042", while 123456
            // with len 3 stays "123456".
            string rtn = n.ToString();
            while (rtn.Length < len)
                rtn = "0" + rtn;
            return rtn;
        }

        /// <summary>
        ///   返回第一个匹配项(Group 1)
        /// </summary>
        public static string ParseOne(string pattern, string input)
        {
            // Singleline lets "." cross newlines, and IgnoreCase applies to the whole pattern.
            Regex re = new Regex(pattern, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            Match m = re.Match(input);
            // A pattern without a first capture group yields an unsuccessful group here, so the
            // method returns null instead of throwing.
            if (m.Success && m.Groups[1].Success)
                return m.Groups[1].Value.Trim();
            return null;
        }

        /// <summary>
        ///   将'替换为''
        /// </summary>
        public static string SqlQuote(string s)
        {
            // Doubling single quotes keeps a value inside a T-SQL string literal.
            return s.Replace("'", "''");
        }

        /// <summary>
        /// 全角转为半角
        /// </summary>
        /// <param name="input">要转换的全角字符串</param>
        /// <returns>返回半角字符串</returns>
        public static string StringToDBC(string input)
        {
            //全角转半角： 
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // 12288 is U+3000, the ideographic space, which lies outside the offset range
                // handled below.
                if (c[i] == 12288) //全角空格
                {
                    c[i] = (char)32;
                    continue;
                }
                // U+FF01 to U+FF5E map to ASCII 33 to 126 by subtracting 65248 (0xFEE0); for
                // example, 'Ａ' (65313) becomes 'A' (65).
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }
        /// <summary>
        /// 半角转为全角
        /// </summary>
        /// <param name="input">要转换的半角字符串</param>
        /// <returns>返回全角字符串</returns>
        public static string StringToSBC(string input)
        {
            //半角转全角： 
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // The space needs its own mapping because 32 + 65248 is not the ideographic space.
                if (c[i] == 32) //  空格 半角全角格式不同 
                {
                    c[i] = (char)12288;
                    continue;
                }
                // Adds 65248 to every other code below 127; for example, 'A' (65) becomes 'Ａ'
                // (65313).
                if (c[i] < 127) //其他半角字符
                    c[i] = (char)(c[i] + 65248);
            }
            return new string(c);
        }

        /// <summary>
        ///   将字符串的自动增减的标识加上
        /// </summary>
        /// <param name="no">字符串或者数字</param>
        /// <param name="step">步长</param>
        /// <param name="rule">应用次数</param>
        /// <returns>自动增减后的字符串</returns>
        public static string StrNoAdd(string no, long step, string rule)
        {
            // A zero step returns the input unchanged, with no parsing.
            if (step == 0)
                return no;

            // The text is treated as a pure number when this conversion yields non-zero; otherwise
            // its first run of digits is incremented.
            long v = DataConvert.ToLong(no);
            if (v == 0)
            {
                string newNo = no;
                try
                {
                    // For "AB009X", start is "AB", middle is "009" and end is "X".
                    Match ma = _regNo.Match(no);
                    if (ma.Success)
                    {
                        string start = ma.Groups[1].Value;
                        string middle = ma.Groups[2].Value;
                        string end = ma.Groups[3].Value;

                        // The change is step times the numeric value of rule; with step 1 and rule
                        // "2", "AB009X" gets 9 + 2 = 11.
                        long newMiddle = DataConvert.ToLong(middle) + step*DataConvert.ToInt(rule);
                        // A result below zero yields an empty string rather than a negative
                        // number.
                        if (newMiddle < 0) return "";

                        newNo = newMiddle.ToString();
                        // Pads back to the original digit width, so 11 becomes "011" and the
                        // result is "AB011X"; a wider result such as 1000 is kept as is.
                        if (newNo.Length > 0 && newNo.Length < middle.Length)
                        {
                            while (newNo.Length < middle.Length)
                                newNo = "0" + newNo;
                        }
                        return start + newNo + end;
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                string newNo = no;
                try
                {
                    long newV = v + step*DataConvert.ToInt(rule);
                    if (newV < 0) return "";

                    newNo = newV.ToString();
                    if (newNo.Length > 0 && newNo.Length < no.Length)
                    {
                        while (newNo.Length < no.Length)
                            newNo = "0" + newNo;
                    }
                    return newNo;
                }
                catch
                {
                    // Any exception from conversion or formatting is reported as an empty string,
                    // the same value used for a negative result.
                    return "";
                }
            }
        }

        /// <summary>
        ///   检查是否是6位数字
        /// </summary>
        /// <param name = "areaId">区域Id</param>
        /// <returns>是否通过验证</returns>
        public static bool ValidateAreaId(string areaId)
        {
            // Requires exactly six characters; \d in .NET also matches non-ASCII Unicode digits.
            Regex verifyRegex = new Regex(@"^\d{6}$");
            return verifyRegex.IsMatch(areaId);
        }
        /// <summary>
        /// 手机号
        /// </summary>
        public static bool ValidateMobile(string mobileNo)
        {
            // Accepts 11 digits starting with 1 followed by 3, 4, 5 or 8.
            return System.Text.RegularExpressions.Regex.IsMatch(mobileNo, @"^1[3458][0-9]{9}$");

        }
        /// <summary>
        /// 发短信的手机号
        /// </summary>
        public static bool ValidateMobileSMS(string mobileNo)
        {
            // Looser than ValidateMobile: any 11-digit string starting with 1 passes.
            return _regMobileSMS.IsMatch(mobileNo);
        }

        private static Regex _regMobileSMS = new Regex(@"^1[0-9]{10}$", RegexOptions.None);
        /// <summary>
        /// The greedy \D* stops at the first digit, so \d+ captures the first digit run; for
        /// example, "A12B34" splits into "A", "12" and "B34".
        /// </summary>
        private static Regex _regNo = new Regex(@"(\D*)(\d+)(.*)", RegexOptions.IgnoreCase);
        
    }

    /// <summary>
    /// 更新客户数据库
    /// </summary>
    public static partial class UpdateDbSql
    {
        /// <summary>
        /// 返回需要更新的T SQL语句
        /// </summary>
        /// <returns></returns>
        public static string GetUpdateSql()
        {
            // Fragments are concatenated in ascending version order inside a single root element,
            // so each new version needs both its method and an entry here.
            string sUpdateSql = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                                "<root>" +
                                GetUpdateSqlOf10001() + GetUpdateSqlOf10006() +
                                GetUpdateSqlOf10024() + GetUpdateSqlOf10025() + GetUpdateSqlOf10031() + GetUpdateSqlOf10036() + GetUpdateSqlOf10045() + GetUpdateSqlOf10056() + GetUpdateSqlOf10086() + GetUpdateSqlOf10089() + GetUpdateSqlOf10094() +
 "</root>";
            return sUpdateSql;
        }

        /// <summary>
        /// 100006
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10006()
        {
            // In verbatim strings "" produces one quote, so the attribute reads value="1.00.06";
            // the SQL is XML text, so a literal < or & in it would need escaping for the document
            // to parse.
            string sUpdateSql = @"<version value=""1.00.06"">
                            <sql allowFail=""true"">
                           alter table sys_invoiceTmp alter column hello nvarchar(100) null
                            </sql>
                        </version>";
            return sUpdateSql;
        }



        /// <summary>
        /// 100024
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10024()
        {
            // One version element may hold several sql elements, each carrying its own allowFail
            // attribute.
            string sUpdateSql = @"<version value=""1.00.24"">
                            <sql allowFail=""true"">
                           alter table bill_order add column ppCod nvarchar(100) null
                            </sql>
                            <sql allowFail=""true"">
                           alter table bill_order add column qrCodeUrl nvarchar(100) null
                            </sql>
                        </version>";
            return sUpdateSql;
        }

        /// <summary>
        /// 100025
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10025()
        {
            // The whitespace and newlines inside these literals become part of the sql element's
            // text content.
            string sUpdateSql = @"<version value=""1.00.25"">
                            <sql allowFail=""true"">
                           create table sys_ShopDefault 
							(
							id int identity(1,1),
							shopId int Not Null primary key,
							shopName nvarchar(250),
							deliveryAddressId int,
							peopleInfo nvarchar(300),
							remark nvarchar(300),
							modifyTime datetime
							)
                            </sql>
                        </version>";
            return sUpdateSql;
        }

        /// <summary>
        /// 100031
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10031()
        {
            string sUpdateSql = @"<version value=""1.00.31"">
                            <sql allowFail=""true"">
                           alter table bill_order add column isBillOfLoadingPrinted int DEFAULT 0
                            </sql>
                            <sql allowFail=""true"">
                           alter table bill_order add column isTmcMessageProduceOk int DEFAULT 0
                            </sql>
                        </version>";
            return sUpdateSql;
        }

        /// <summary>
        /// 100036
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10036()
        {
            string sUpdateSql = @"<version value=""1.00.36"">
                            <sql allowFail=""true"">
                           alter table bill_order add column shortAddress nvarchar(100) null
                            </sql>
                            <sql allowFail=""true"">
                           alter table bill_order add column printedShopId int DEFAULT 0
                            </sql>
                        </version>";
            return sUpdateSql;
        }
        /// <summary>
        /// 100045
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10045()
        {
            string sUpdateSql = @"<version value=""1.00.45"">
                            <sql allowFail=""true"">
                            alter table bill_order add column isPackage int null
                            </sql>
                           </version>";
            return sUpdateSql;
        }
        /// <summary>
        /// 100056
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10056()
        {
            string sUpdateSql = @"<version value=""1.00.56"">
                            <sql allowFail=""true"">
                            alter table bill_order alter column invoiceName  nvarchar(200) null
                            </sql>
                           </version>";
            return sUpdateSql;
        }

        private static string GetUpdateSqlOf10086()
        {
            string sUpdateSql = @"<version value=""1.00.86"">
                            <sql allowFail=""true"">
                            alter table bill_order add column productSellPropertys  nvarchar(4000) null
                            </sql>
                           </version>";
            return sUpdateSql;
        }

        private static string GetUpdateSqlOf10089()
        {
            // The version string follows the method's number, so 10089 corresponds to "1.00.89".
            string sUpdateSql = @"<version value=""1.00.89"">
                            <sql allowFail=""true"">
                           create table bill_LogisticsNoCount 
							(
							id int identity(1,1) primary key,
							shopId int Not Null,
							orderCode nvarchar(255),
							logisticsNo nvarchar(1000),
							modifyTime datetime,
                            shopName nvarchar(100)
							)
                            </sql>
                        </version>";
            return sUpdateSql;
        }

        /// <summary>
        /// 100094
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10094()
        {
            // Both columns are declared as nvarchar text.
            string sUpdateSql = @"<version value=""1.00.94"">
                            <sql allowFail=""true"">
                            alter table bill_order add column printPageIndex  nvarchar(1000) null
                            </sql>
                             <sql allowFail=""true"">
                            alter table bill_order add column printBatchTime  nvarchar(100) null
                            </sql>
                           </version>";
            return sUpdateSql;
        }

    }
}
