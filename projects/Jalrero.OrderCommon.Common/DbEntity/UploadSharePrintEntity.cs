/*
 * Plain data shapes for uploading a share: one share id with a list of waybill codes and their
 * print times.
 */
using System.Collections.Generic;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class UploadSharePrintEntity
    {
        /// <summary>
        /// 分享的单号
        /// </summary>
        public string ShareId
        { get; set; }
        /// <summary>
        /// 分享的 运单号和打印时间列表
        /// </summary>
        public IList<SharePrint> SharePrintList
        {
            // Starts as null until a caller assigns a list.
            get;
            set;
        }
    }

    public class SharePrint
    { 
        /// <summary>
        /// 运单号
        /// </summary>
        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// 打印时间
        /// </summary>
        public string PrintTime
        {
            // A string, so its format is whatever the caller writes.
            get;
            set;
        }
    }
}
