using System;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 网店视图实体
    /// </summary>
    class ShopViewEntity: Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 是否有到期
        /// </summary>
        public bool HasExpiryInfo { set; get; }
        /// <summary>
        /// 是否淘城认证
        /// </summary>
        public bool IsMall { set; get; }
        /// <summary>
        /// 网店ID
        /// </summary>
        public int ShopId { set; get; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public long UserId { set; get; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { set; get; }
        /// <summary>
        /// 网店名称
        /// </summary>
        public string ShopName { set; get; }
        /// <summary>
        /// 授权码
        /// </summary>
        public string AuthCode { set; get; }
        /// <summary>
        /// 主账号
        /// </summary>
        public string Acount { set; get; }
        /// <summary>
        /// 密钥
        /// </summary>
        public string AppKey { set; get; }
        /// <summary>
        /// 安全码
        /// </summary>
        public string AppSecret { set; get; }
        /// <summary>
        /// 亚马逊密钥
        /// </summary>
        public string AwsSecret { set; get; }
        /// <summary>
        /// 系统Id
        /// </summary>
        public int SysId { set; get; }
        /// <summary>
        /// 系统图片
        /// </summary>
        public System.Drawing.Image SysImg { set; get; }
        /// <summary>
        /// 系统名称
        /// </summary>
        public string SysName { set; get; }
        /// <summary>
        /// 速递帐号
        /// </summary>
        public string SsUserName { set; get; }
        /// <summary>
        /// 网点编号
        /// </summary>
        public string SsSequence { set; get; }
        /// <summary>
        /// 密码
        /// </summary>
        public string SsPwd { set; get; }
        /// <summary>
        /// 状态信息
        /// </summary>
        public string StateInfo { set; get; }
        /// <summary>
        /// 错误码
        /// </summary>
        public int ErrCode { set; get; }
        /// <summary>
        /// 订购版本
        /// </summary>
        public string OrderVer { set; get; }
        /// <summary>
        /// 订购版本号
        /// </summary>
        public int OrderVerNum { set; get; }
        /// <summary>
        /// 订购状态
        /// </summary>
        public int OrderState { set; get; }
        /// <summary>
        /// 服务期限
        /// </summary>
        public DateTime OrderDeadLine { set; get; }
        /// <summary>
        /// 读取时效
        /// </summary>
        public DateTime R2_expires_in { set; get; }
        /// <summary>
        /// 写入时效
        /// </summary>
        public DateTime W2_expires_in { set; get; }
        /// <summary>
        /// 平台标志
        /// </summary>
        public string ServiceCode { set; get; }
        /// <summary>
        /// 接口域名
        /// </summary>
        public string ApiDomain { set; get; }

        /// <summary>
        /// 选择所有
        /// </summary>
        public bool checkAll{ get; set; }

    }
}
