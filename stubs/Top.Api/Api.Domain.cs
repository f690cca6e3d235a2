// Stand-in for the Taobao open-platform client SDK (Top.Api): domain types and the security client's check, only the members that this program's files use; written from their callers.
using System;
using System.Collections.Generic;

namespace Top.Api.Domain
{
    /// <summary>面单详情查询条件（taobao.wlb.waybill.i.querydetail）</summary>
    public class WaybillDetailQueryRequest
    {
        public string CpCode { get; set; }

        public long? QueryBy { get; set; }

        public List<string> WaybillCodes { get; set; }
    }

    /// <summary>面单详情</summary>
    public class WaybillDetailQueryInfo
    {
        public string WaybillCode { get; set; }

        /// <summary>揽收时间（空为未揽收）</summary>
        public string PickupTime { get; set; }
    }

    /// <summary>卖家信息（taobao.user.seller.get）</summary>
    public class User
    {
        /// <summary>用户ID</summary>
        public long UserId { get; set; }

        /// <summary>昵称</summary>
        public string Nick { get; set; }

        /// <summary>用户类型：B 商城，C 集市</summary>
        public string Type { get; set; }

        /// <summary>卖家信用</summary>
        public UserCredit SellerCredit { get; set; }
    }

    /// <summary>商品（taobao.items.onsale.get / taobao.items.inventory.get）</summary>
    public partial class Item
    {
        public List<Sku> Skus { get; set; }
        public List<ItemImg> ItemImgs { get; set; }
        public List<PropImg> PropImgs { get; set; }
        public string PropsName { get; set; }
        /// <summary>商品数字ID</summary>
        public long NumIid { get; set; }

        /// <summary>商品标题</summary>
        public string Title { get; set; }

        /// <summary>商家外部编码</summary>
        public string OuterId { get; set; }
    }

    /// <summary>消息服务的用户（taobao.tmc.user.get）</summary>
    public class TmcUser
    {
        /// <summary>已订阅的消息主题</summary>
        public List<string> Topics { get; set; }

        /// <summary>用户的消息服务是否有效</summary>
        public bool IsValid { get; set; }
    }

    /// <summary>数据推送的用户（taobao.jushita.jdp.users.get）</summary>
    public class JdpUser
    {
        /// <summary>用户ID</summary>
        public long UserId { get; set; }
    }

    /// <summary>信用</summary>
    public class UserCredit
    {
        /// <summary>信用等级</summary>
        public long Level { get; set; }
    }

    /// <summary>分销平台的登录用户（taobao.fenxiao.login.user.get）</summary>
    public class LoginUser
    {
        /// <summary>用户ID</summary>
        public long UserId { get; set; }

        /// <summary>昵称</summary>
        public string Nick { get; set; }

        /// <summary>分销用户类型：1 分销商，2 供应商，3 分销商兼供应商</summary>
        public string UserType { get; set; }
    }

    /// <summary>运费模板</summary>
    public class DeliveryTemplate
    {
        /// <summary>模板ID</summary>
        public long TemplateId { get; set; }

        /// <summary>模板名称</summary>
        public string Name { get; set; }

        /// <summary>支持的服务</summary>
        public string Supports { get; set; }
    }

    /// <summary>图片分类</summary>
    public class PictureCategory
    {
        /// <summary>分类ID</summary>
        public long PictureCategoryId { get; set; }

        /// <summary>分类名称</summary>
        public string PictureCategoryName { get; set; }

        /// <summary>上级分类ID</summary>
        public long ParentId { get; set; }
    }

    /// <summary>卖家授权</summary>
    public class SellerAuthorize
    {
        /// <summary>授权的品牌</summary>
        public List<Brand> Brands { get; set; }
    }

    /// <summary>品牌</summary>
    public class Brand
    {
        /// <summary>品牌属性ID</summary>
        public int Pid { get; set; }

        /// <summary>品牌属性名</summary>
        public string PropName { get; set; }

        /// <summary>品牌值ID</summary>
        public int Vid { get; set; }

        /// <summary>品牌名</summary>
        public string Name { get; set; }
    }

    /// <summary>订购关系</summary>
    public class ArticleUserSubscribe
    {
        /// <summary>到期时间</summary>
        public string Deadline { get; set; }

        /// <summary>收费项目代码</summary>
        public string ItemCode { get; set; }
    }

    /// <summary>售后服务模板</summary>
    public class AfterSale
    {
        /// <summary>模板ID</summary>
        public long AfterSaleId { get; set; }

        /// <summary>模板名称</summary>
        public string AfterSaleName { get; set; }
    }

    /// <summary>卖家自定义类目</summary>
    public class SellerCat
    {
        /// <summary>类目ID</summary>
        public long Cid { get; set; }

        /// <summary>上级类目ID，0 为一级类目</summary>
        public long ParentCid { get; set; }

        /// <summary>类目名称</summary>
        public string Name { get; set; }
    }
}

namespace Top.Api.Security
{
    /// <summary>
    /// 隐私数据加解密客户端：此处只有判断数据是否已是密文
    /// </summary>
    public static class SecurityClient
    {
        /// <summary>
        /// 是否是密文：密文以分隔符开头和结尾（手机号用 $，其余类型用 ~），中间至少有两段
        /// </summary>
        public static bool IsEncryptData(string data, string type)
        {
            if (string.IsNullOrEmpty(data) || data.Length < 4)
            {
                return false;
            }
            char separator = "phone".Equals(type, StringComparison.OrdinalIgnoreCase) ? '$' : '~';
            return data[0] == separator && data[data.Length - 1] == separator
                && data.Trim(separator).Split(separator).Length >= 2;
        }
    }
}

namespace Top.Api.Util
{
    /// <summary>
    /// 请求参数表：值为空的参数不加入
    /// </summary>
    public class TopDictionary : Dictionary<string, string>
    {
        /// <summary>加入参数（值为空时忽略）</summary>
        public new void Add(string key, string value)
        {
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
            {
                base[key] = value;
            }
        }
    }

    /// <summary>
    /// HTTP 工具
    /// </summary>
    public class WebUtils
    {
        /// <summary>超时（毫秒）</summary>
        public int Timeout { get; set; } = 20000;

        /// <summary>以表单 POST 参数，返回应答文本</summary>
        public string DoPost(string url, IDictionary<string, string> parameters)
        {
            var req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            req.Method = "POST";
            req.Timeout = this.Timeout;
            req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            var pairs = new List<string>();
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                pairs.Add(kv.Key + "=" + Uri.EscapeDataString(kv.Value ?? string.Empty));
            }
            byte[] data = System.Text.Encoding.UTF8.GetBytes(string.Join("&", pairs));
            using (System.IO.Stream rs = req.GetRequestStream())
            {
                rs.Write(data, 0, data.Length);
            }
            using (var resp = (System.Net.HttpWebResponse)req.GetResponse())
            using (var reader = new System.IO.StreamReader(resp.GetResponseStream(), System.Text.Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
