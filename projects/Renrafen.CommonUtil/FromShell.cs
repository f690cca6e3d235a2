// The shell's part of Renrafen.CommonUtil: the machine's MAC address and the IP information holder, written from their callers.
using System.Linq;
using System.Net.NetworkInformation;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 本机网卡地址
    /// </summary>
    public static partial class MacGetter
    {
        /// <summary>
        /// 第一块在用的非回环网卡的 MAC 地址（如 00-1A-2B-3C-4D-5E）；没有时为空串
        /// </summary>
        public static string GetMacAddress()
        {
            try
            {
                NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length > 0)
                    .OrderByDescending(n => n.OperationalStatus == OperationalStatus.Up)
                    .FirstOrDefault();
                if (nic == null)
                {
                    return string.Empty;
                }
                return string.Join("-", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")).ToArray());
            }
            catch (NetworkInformationException ex)
            {
                Log.WriteLog("获取网卡地址失败", ex);
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// 本机的 IP 信息
    /// </summary>
    public partial class IPInfo
    {
    }
}

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 带图标的名称-值对：店铺、平台列表用（ShopData、SysData 以 名称、值、图标 构造）
    /// </summary>
    public partial class BeanWithImg
    {
        public BeanWithImg()
        {
        }

        public BeanWithImg(string name, string value, System.Drawing.Image img)
            : base(name, value)
        {
            this.Img = img;
        }
    }
}

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 图片与字节数组的转换（工具表 Tool_productsInfo.Pic 存的是图片字节）
    /// </summary>
    public static partial class ImageUtil
    {
        /// <summary>
        /// Base64 文本（工具表存图片的方式）转图片；空串或不是图片时为 null
        /// </summary>
        public static System.Drawing.Image ConvertBytesToImg(string base64)
        {
            if (string.IsNullOrEmpty(base64))
            {
                return null;
            }
            try
            {
                return ConvertBytesToImg(System.Convert.FromBase64String(base64));
            }
            catch (System.FormatException)
            {
                return null;
            }
        }

        /// <summary>
        /// 字节数组转图片；空数组或不是图片时为 null
        /// </summary>
        public static System.Drawing.Image ConvertBytesToImg(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }
            try
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes))
                {
                    // 复制一份，使图片不依赖已关闭的流
                    return new System.Drawing.Bitmap(System.Drawing.Image.FromStream(ms));
                }
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 字符串转换（与 DataConvert 相同的规则：转换不了时为默认值）
    /// </summary>
    public static partial class StringConvertExtensions
    {
        /// <summary>
        /// 转为整数，转换不了时为 0
        /// </summary>
        public static int ToInt(this string value)
        {
            return DataConvert.ToInt(value);
        }

        /// <summary>
        /// 转为时间，转换不了时按 DataConvert.ToDateTime 的默认值
        /// </summary>
        public static System.DateTime ToDateTime(this string value)
        {
            return DataConvert.ToDateTime(value);
        }
    }
}
