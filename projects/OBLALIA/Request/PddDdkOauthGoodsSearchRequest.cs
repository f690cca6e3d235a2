using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using System.Text;
using OBLALIA.Response;
using RenrafenCommonUtil;
using System.Security.Cryptography;
using System.Web;

namespace OBLALIA.Request
{
    /// <summary>
    /// 商品列表搜索
    /// </summary>
    public class PddDdkOauthGoodsSearchRequest : IPDDRequest<PddDdkOauthGoodsSearchResponse>
    {
        /// <summary>
        /// This token is what gets signed and sent. The token argument passed to GetParameters is
        /// ignored by this request.
        /// </summary>
        public string access_token { get; set; }

        /// <summary>
        /// keyword
        /// 商品关键词搜索
        /// </summary>
        public string KeyWord { get; set; }

        /// <summary>
        /// opt_id
        /// 商城类目id，可以通过 pdd.goods.opt.get 获取
        /// </summary>
        public string OptId { get; set; }

        /// <summary>
        /// page
        /// 页码，起始从1开始
        /// </summary>
        public string page { get; set; }

        /// <summary>
        /// page_size
        /// 分页，默认值100。
        /// </summary>
        public string pageSize { get; set; }

        /// <summary>
        /// 商品排序方式
        /// 0-综合排序
        ///1-销量升序
        ///2-销量降序
        ///3-价格升序
        ///4-价格降序
        ///5-券后价升序 废弃
        ///6-券后价降序 废弃
        ///7-券后价升序
        ///8-券后价降序
        ///9-佣金比例升序
        ///10-佣金比例降序
        ///11-店铺描述评分升序
        ///12-店铺描述评分降序
        ///13-店铺物流服务评分升序
        ///14-店铺物流服务评分降序
        ///15-店铺服务评分升序
        ///16-店铺服务评分降序
        ///17-佣金金额升序 废弃
        ///18-佣金金额降序 废弃
        ///19-佣金金额升序
        ///20-8月佣金金额降序
        ///24-15天推广量升序
        ///25-15天推广量降序
        ///27-描述评分击败同类店铺百分比升序 废弃
        ///28-描述评分击败同类店铺百分比降序 废弃
        ///29-物流评分击败同类店铺百分比升序 废弃
        ///30-物流评分击败同类店铺百分比降序 废弃
        ///31-服务评分击败同类店铺百分比升序 废弃
        ///32-服务评分击败同类店铺百分比降序 废弃
        ///33-〈新〉描述评分击败同类店铺百分比升序
        ///34-〈新〉描述评分击败同类店铺百分比降序
        ///35-〈新〉物流评分击败同类店铺百分比升序
        ///36-〈新〉物流评分击败同类店铺百分比降序
        ///37-〈新〉服务评分击败同类店铺百分比升序
        ///38-〈新〉服务评分击败同类店铺百分比降序
        ///39-15天销量升序
        ///40-15天销量降序
        ///50-店铺开张天数升序 废弃
        ///51-店铺开张天数降序 废弃
        ///52-加入多多进宝时间升序
        ///53-加入多多进宝时间降序
        ///57-主推商品 (相关枚举值已废弃，查询时请传入其它相关枚举值)
        ///58-佣金比例升序DESC
        ///66-描述评分 击败 同行业 百分比升序(近30天)
        ///67-描述评分 击败 同行业 百分比降序(近30天)
        ///68-物流时效 击败 同行业 百分比升序(近30天)
        ///69-物流时效 击败 同行业 百分比降序(近30天)
        ///70-服务态度 击败 同行业 百分比升序(近30天)
        ///71-服务态度 击败 同行业 百分比降序(近30天)
        ///80-拼单金额升序
        ///81-拼单金额降序
        ///82-团长佣金金额升序
        ///83-团长佣金金额降序
        ///84-升佣金额升序
        ///85-升佣金额降序
        ///86-当前佣金金额或比例升序
        ///87-当前佣金金额或比例降序
        /// </summary>
        public string SortType { get; set; }

        /// <summary>
        /// 商品优惠券信息
        /// 0-不限，1-有券，2-无券
        /// </summary>
        public string WithCoupon { get; set; }

        /// <summary>
        /// 筛选范围
        /// range_id:起开始大小，range_from：起始值，range_to：结束值
        /// type=0:佣金比例筛选，可同时选择多个范围段；
        /// type=1:商品价格筛选（前段展示价格），两次筛选范围不能交叉；
        /// 例如［feature_id=0,range_from=0,range_to=50,type=0］表示佣金比例筛选为0~50
        /// </summary>
        public string RangeList { get; set; }



        /// <summary>
        /// 前台类目id
        /// </summary>
        public string CatId { get; set; }

        /// <summary>
        /// 商品ID列表
        /// 商品ID 查询,如果传入该参数则关键词、分类、商城类目、搜索维度等输入都将失效
        /// </summary>
        public string GoodsIdList { get; set; }

        /// <summary>
        /// 自定义多多客ID
        /// </summary>
        public string ZsDuoId { get; set; }

        /// <summary>
        /// 商家类型0：自营，1：京东，2：拼多多.备选值:0,1,2
        /// </summary>
        public string MerchantType { get; set; }

        /// <summary>
        /// 推广位元信息
        /// </summary>
        public string Pid { get; set; }

        /// <summary>
        /// 备案id
        /// </summary>
        public string duo_id { get; set; }

        /// <summary>
        /// 自定义参数
        /// </summary>
        public string CustomParameters { get; set; }


        /// <summary>
        /// API接口名称
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "pdd.ddk.oauth.goods.search";
        }

        /// <summary>
        /// 请求方式
        /// </summary>
        /// <returns></returns>
        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// 获取请求参数字典
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime now = DateTime.Now;
            string newUrl = AppInfo.RequestNewUrl;
            string sBefore = "";
            // One timestamp is shared by the signed dictionary and the sent dictionary, so the
            // signature stays valid.
            string timestamp = ConvertDateTimeInt(now);
            IDictionary<string, string> parameters = GetBusinessParams(timestamp, token, appkey);

            // The signed text is the secret, then the sorted key-value pairs with no separators,
            // then the secret again, e.g. "Sa1b2S".
            sBefore = appsecret + GetStr(parameters) + appsecret;//获取加签后的字符串.
            string sbFormToken = GetMD5(sBefore);//MD5加密.

            // The request dictionary is rebuilt from the same properties. Both builders must list
            // identical keys and values, or the server will reject the sign.
            IDictionary<string, string> RequestParams = GetRequestParams(timestamp, token, appkey);
            // The sign is appended after hashing, so it is excluded from its own input.
            RequestParams.Add("sign", sbFormToken);
            return RequestParams;
        }

        /// <summary>
        /// 业务参数 名键对
        /// </summary>
        /// <returns></returns>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // access_token here comes from the property, not from the token parameter.
            return new PDDDictionary
            {
                { "access_token", access_token},
                { "type", this.GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey},
                { "timestamp", timeStamp},
                { "keyword", this.KeyWord },
                { "opt_id", this.OptId },
                { "page", this.page },
                { "page_size", this.pageSize },
                { "sort_type", this.SortType },
                { "with_coupon", this.WithCoupon  },
                { "range_list", this.RangeList  },
                { "cat_id", this.CatId },
                { "goods_id_list", this.GoodsIdList },                
                { "zs_duo_id", this.ZsDuoId },
                { "merchant_type", this.MerchantType },
                { "pid", this.Pid },
                { "duo_id",this.duo_id },
                { "custom_parameters", this.CustomParameters },
            };
        }

        /// <summary>
        /// 请求参数 名键对 带JSON
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            return new PDDDictionary
            {
                { "access_token", access_token},
                { "type", this.GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey},
                { "timestamp", timeStamp},
                { "keyword", this.KeyWord },
                { "opt_id", this.OptId },
                { "page", this.page },
                { "page_size", this.pageSize },
                { "sort_type", this.SortType },
                { "with_coupon", this.WithCoupon  },
                { "range_list", this.RangeList  },
                { "cat_id", this.CatId },
                { "goods_id_list", this.GoodsIdList },                
                { "zs_duo_id", this.ZsDuoId },
                { "merchant_type", this.MerchantType },
                { "pid", this.Pid },
                { "duo_id",this.duo_id },
                { "custom_parameters", this.CustomParameters }
            };
        }

        ///<summary>
        /// MD5签名
        /// </summary>
        /// <param name="ConvertString"></param>
        /// <returns></returns>
        public String GetMD5(String ConvertString)
        {
            MD5 md5 = MD5.Create();//实例化一个md5对像
                                   // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
            byte[] encryptdata = md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString));
            //将字符串连接到一起  
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < encryptdata.Length; i++)
            {
                stringBuilder.Append(encryptdata[i].ToString("x2"));
            }
            // Hex pairs are uppercased, giving a 32-character uppercase digest.
            return stringBuilder.ToString().ToUpper();
        }

        /// <summary>
        /// 拼接Str
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private String GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder batchResult = new StringBuilder();
            parameters = this.SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> kvp in parameters)
            {
                String key = kvp.Key;
                String value = kvp.Value;
                // Only pairs whose key and value are both non-empty contribute to the signed
                // string.
                if (!(String.IsNullOrEmpty(key)) && !(String.IsNullOrEmpty(value)))
                {
                    batchResult.Append(String.Format("{0}{1}", key, value));
                }
            }
            return batchResult.ToString();
        }

        /// <summary>
        /// 排序List集合 升序
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);
            //List转回字典
            list.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
                        {
                            // Keys are ordered with culture-sensitive string comparison.
                            return s1.Key.CompareTo(s2.Key);
                        });
            // The caller's dictionary is emptied and refilled in sorted order, so the argument is
            // changed in place.
            dic.Clear();
            foreach (KeyValuePair<string, string> kp in list)
            {
                dic.Add(kp.Key, kp.Value);
            }
            return dic;
        }


        /// <summary>
        /// 获取秒级时间戳
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        /// <summary>
        /// 返回秒级时间戳
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds the fractional seconds to the nearest whole number.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();//相差秒数
        }
    }
}
