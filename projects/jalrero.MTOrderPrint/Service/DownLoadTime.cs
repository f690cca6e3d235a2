// DownLoadTime: the start and end of one download window that DownloadOfPDDOrderDetailService splits its time range into (the CJDD tool's copy, part 102; no part holds this tool's).
using System;
namespace jalrero.MTOrderPrint.Service
{
    /// <summary>
    /// Holds a start and end time that bound a download window.
    /// </summary>
    public class DownLoadTime
    {
        public DateTime startTime;
        public DateTime endTime;
    }
}
