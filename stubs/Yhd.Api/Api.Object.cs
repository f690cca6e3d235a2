// Stand-in for the Yihaodian (1号店) open-platform client SDK (Yhd.Api): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Yhd.Api.Object
{
    /// <summary>ErrDetailInfo</summary>
    public class ErrDetailInfo
    {
        /// <summary>错误码</summary>
        public string ErrorCode { get; set; }
        
        /// <summary>错误描述</summary>
        public string ErrorDes { get; set; }
    }

    /// <summary>ErrInfoList</summary>
    public class ErrInfoList
    {
        /// <summary>错误明细列表</summary>
        public List<ErrDetailInfo> ErrDetailInfo { get; set; }
    }

    /// <summary>FuwuApp：用户订购的应用</summary>
    public class FuwuApp
    {
        /// <summary>应用ID</summary>
        public long? AppId { get; set; }

        /// <summary>到期时间</summary>
        public string ExpireDate { get; set; }
    }
}
