using System;
namespace Renrafen.ToolBox.Business.Service.Login
{
    /// <summary>
    /// 登录称返回对象
    /// </summary>
    public class RenrafenLoginResponse
    {
        /// <summary>
        /// 登录用户名
        /// </summary>
        public String UserName { get; set; }
        
        /// <summary>
        /// 真实姓名
        /// </summary>
        public String RealName { get; set; }
        
        /// <summary>
        /// 用户等级
        /// </summary>
        public int UserLevel { get; set; }
        
        /// <summary>
        /// 用户专属期期限的长度，目前是1个月，以年月日返回
        /// </summary>
        public DateTime UsefulLife { get; set; }

        /// <summary>
        /// 本地库表的良好性序号和主键的交互编号规则一致
        /// </summary>
        public String Sequence { get; set; }
        
        /// <summary>
        /// 下载类数据加密密钥Key
        /// </summary>
        public String Key { get; set; }
        
        /// <summary>
        /// 下载类数据加密密钥IV
        /// </summary>
        public String IV { get; set; }
    }
}
