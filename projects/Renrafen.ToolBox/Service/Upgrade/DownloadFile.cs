/*
 * Downloads files over HTTP into a temp folder under the tool's start path and writes each one
 * only if its MD5 matches the FileBean. DownLoad resets the byte counters and picks a path by
 * size. Small files come in one request; larger ones are split into byte ranges fetched by
 * asynchronous delegate calls whose callbacks fill a shared dictionary. The calling thread polls
 * that dictionary, then joins and verifies the parts. Any failure falls back to one whole-file
 * request, which retries once before rethrowing. CurSize and TotalSize let a poller show progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;

using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service.Upgrade
{
    class DownloadFile : BaseServiceForDownOrUpgrade
    {
        /// <summary>
        /// Part size in bytes. A file no larger than this uses the single-request path. One
        /// twentieth of it, 10240 bytes, is the smallest leftover that gets its own part.
        /// </summary>
        private const int PER_PART = 204800;//每个片段大小

        private string _toolCode = null;

        /// <summary>
        /// Bytes read so far; range reads add to it, and the single-request path overwrites it with
        /// its read position.
        /// </summary>
        protected long _curSize = 0;
        protected long _totalSize = 0;

        /// <summary>
        /// True until the single-request path fails once; while it is false, a further failure is
        /// rethrown instead of retried.
        /// </summary>
        private bool _firstDownload = true;
        //保存分片数据
        private int _partCount = 0;
        /// <summary>
        /// Parts keyed by 1-based index, filled by callbacks on pool threads under a lock on the
        /// dictionary itself.
        /// </summary>
        private Dictionary<int, FileDataPart> _partData = new Dictionary<int, FileDataPart>();


        /// <summary>
        /// Keeps the polling loops waiting; a callback clears it once every part has arrived.
        /// </summary>
        private bool _inDownload = false;
        /// <summary>
        /// Range requests started but not yet finished, changed through Interlocked because
        /// callbacks run on other threads.
        /// </summary>
        private int _threadCount = 0;


        

        public DownloadFile(string toolCode)
        {
            this._toolCode = toolCode;
        }

        public long CurSize
        {
            get { return this._curSize; }
        }

        public long TotalSize
        {
            get { return this._totalSize; }
        }

        private string GetRequestUrl(string filePath, string domainName)
        {
            // A missing domain throws instead of yielding a relative path; the exception leaves
            // DownLoad.
            if (string.IsNullOrEmpty(domainName))
            {
                throw new ArgumentNullException("DomainName", "域名不能为空");
            }
            if (!string.IsNullOrEmpty(filePath))
            {
                // Slashes are trimmed at the join so exactly one separates the parts, e.g. host/
                // and /a/b.zip give host/a/b.zip.
                return domainName.TrimEnd('/') + "/" + filePath.TrimStart('/');
            }
            else
            {
                return domainName;
            }
        }

        #region 使用多线程方式
        //使用多线程分片下载文件
        private void DownloadUseMultiThread(FileBean file, string url)
        {
            this._partData.Clear();
            // A remainder of at least 10240 bytes gets its own part; a smaller one is folded into
            // the last part. E.g. 500000 bytes is 2 full parts with 90400 left, so 3 parts. 415000
            // bytes leaves 5400, so 2 parts.
            if ((file.Size % PER_PART) >= (PER_PART / 20))
            {
                _partCount = (int)(file.Size / PER_PART) + 1;
            }
            else
            {
                _partCount = (int)(file.Size / PER_PART);
            }
            if (_partCount <= 0) _partCount = 1;
            int from = 0;
            int to = 0;

            _curSize = 0;
            _threadCount = 0;

            _inDownload = true;
            for (int i = 0; i < _partCount; i++)
            {
                //计算此片段的结束位置
                from = i * PER_PART;
                // Each part spans PER_PART bytes unless fewer than 10240 bytes follow it, in which
                // case it runs to the end of the file. For 500000 bytes the ranges are 0-204799,
                // 204800-409599 and 409600-499999; for 415000 the second part is 204800-414999.
                if ((file.Size - (from + PER_PART)) >= (PER_PART / 20))
                {
                    to = from + PER_PART - 1;
                }
                else
                {
                    to = (int)file.Size - 1;
                }
                // Holds back new requests while more than three are in flight, checking again each
                // second; it stops waiting once all parts are in or the run has ended.
                while (_threadCount > 3 && _partData.Count != _partCount && _inDownload)
                {//同时使用的线程不能超过3个
                    System.Threading.Thread.Sleep(1000);
                }
                // Counted before the call is queued so the throttle sees it at once; the callback
                // decrements it.
                System.Threading.Interlocked.Increment(ref _threadCount);

                DownloadUseMultiThreadDelegate downDelg = new DownloadUseMultiThreadDelegate(this.DownloadUseMultiThreadFact);
                // Runs the range fetch on a pool thread and passes the delegate itself as state so
                // the callback can call EndInvoke on it.
                downDelg.BeginInvoke(file, url, from, to, i + 1, true, DownloadUseMultiThreadCallBack, downDelg);
            }

            // Polls each second until every part is stored or a callback clears _inDownload.
            while (_partData.Count != _partCount && _inDownload)
            {
                System.Threading.Thread.Sleep(1000);
            }

            bool needDownByOnce = false;
            if (_partData.Count != this._partCount)
            {//使用多线程没有成功，则以单线程方式下载
                needDownByOnce = true;
            }
            else
            {//分片下载完毕，核对文件是否正确
                // Joining fails, and the whole file is fetched again in one request, if any part
                // has no data, bad bounds or too few bytes, or if the joined bytes fail the MD5
                // check.
                needDownByOnce = !CheckAndSaveDownloadData(file, _partData, _partCount);
            }
            if (needDownByOnce)
            {//如果多线程下载或核对后发现不正确，则使用单线程方式重新下载
                DownloadUseSingleThread(file, url);
            }
        }
        //将分片下载的内容整合起来，并进行校验
        private bool CheckAndSaveDownloadData(FileBean file, Dictionary<int, FileDataPart> partData, int partCount)
        {
            if (file == null || partData == null ||
                partCount != partData.Count || partData.Count <= 0)
            {
                return false;
            }
            //用于存放下载的文件流数据
            byte[] downLoadOk = new byte[file.Size];

            FileDataPart thisPart = null;
            int thisIndex = -1;
            for (int i = 1; i <= partCount; i++)
            {
                if (!partData.ContainsKey(i))
                {//数据片段不齐全
                    return false;
                }
                thisPart = partData[i];
                if (thisPart.Data == null)
                {//此数据片段为null
                    return false;
                }

                // A part must start inside the buffer and before its own end, and must end inside
                // the buffer.
                if (!(thisPart.From >= 0 && thisPart.From < thisPart.To && thisPart.From < downLoadOk.Length))
                {//此数据片段的起始位置不正确
                    return false;
                }
                if (thisPart.To < 0 || thisPart.To >= downLoadOk.Length)
                {//此数据片段的结束位置不正确
                    return false;
                }
                thisIndex = 0;
                for (int j = thisPart.From; j <= thisPart.To; j++)
                {//合并此数据片段到整个文件字节流中
                    thisIndex = j - thisPart.From;
                    // A part holding fewer bytes than its range needs stops the merge.
                    if (thisIndex < 0 || thisIndex >= thisPart.Data.Length)
                    {
                        return false;
                    }
                    downLoadOk[j] = thisPart.Data[thisIndex];
                }
            }
            return CheckAndSaveFile(downLoadOk, file);
        }

        //分片下载委托
        private delegate FileDataPart DownloadUseMultiThreadDelegate(FileBean file, string url, int from, int to, int partIndex, bool firstExc);

        //分片下载方法
        private FileDataPart DownloadUseMultiThreadFact(FileBean file, string url, int from, int to, int partIndex, bool firstExc)
        {
            FileDataPart rv = null;
            byte[] data = null;
            try
            {
                data = GetDataFromUrl(url, from, to);
                rv = new FileDataPart(partIndex, from, to, data, file);
            }
            catch (Exception ex)
            {
                try
                {
                    Renrafen.CommonUtil.Log.WriteLog(ex);
                    // If the fetch throws, the same range is tried once more with firstExc false;
                    // a second failure gives up.
                    if (firstExc)
                    {//第一次失败，则再试一次
                        rv = DownloadUseMultiThreadFact(file, url, from, to, partIndex, false);
                    }
                    else
                    {//第二次失败，则放弃
                        rv = null;
                    }
                }
                catch (Exception ex2)
                {
                    try
                    {
                        Renrafen.CommonUtil.Log.WriteLog(ex2);
                    }
                    catch
                    {
                    }
                    rv = null;
                }
            }
            finally
            {
                // A part record is always returned, so the callback stores an entry for every
                // index even when the fetch failed; null Data marks the failure.
                if (rv == null)
                {//下载失败
                    rv = new FileDataPart(partIndex, from, to, null, file);
                }
            }
            return rv;
        }
        //分片下载回调
        private void DownloadUseMultiThreadCallBack(IAsyncResult ar)
        {
            try
            {
                DownloadUseMultiThreadDelegate dlg = (DownloadUseMultiThreadDelegate)ar.AsyncState;
                // EndInvoke returns the part or rethrows what the fetch threw, which the catch
                // below logs.
                FileDataPart fileData = dlg.EndInvoke(ar);
                if (fileData == null)
                {//没能获取到数据
                    _inDownload = false;
                }
                else
                {//获取到数据
                    lock (_partData)
                    {
                        _partData[fileData.PartIndex] = fileData;

                        // The last part to arrive releases the polling loops.
                        if (_partData.Count == _partCount)
                        {
                            _inDownload = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    Renrafen.CommonUtil.Log.WriteLog(ex);
                }
                catch
                {
                }
            }
            // Decremented on every path, including failures, so the throttle does not keep
            // counting a finished call.
            System.Threading.Interlocked.Decrement(ref this._threadCount);
        }
        #endregion

        /// <summary>
        /// 获取指定范围的内容
        /// </summary>
        /// <param name="url"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        private byte[] GetDataFromUrl(string url, int from, int to)
        {
            HttpWebRequest hwrq = null;
            HttpWebResponse hwrs = null;
            Stream fileStream = null;
            try
            {
                hwrq = (HttpWebRequest)WebRequest.Create(url);
                // Timeouts are in milliseconds: 20 s to get a response and 60 s for each read.
                hwrq.Timeout = 20000;
                hwrq.ReadWriteTimeout = 60000;
                hwrq.UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; .NET CLR 2.0.50727; .NET CLR 3.0.04506.648; .NET CLR 3.5.21022)";
                hwrq.KeepAlive = false;
                // Requests only the inclusive byte range from..to through a Range header.
                hwrq.AddRange(from, to);
                hwrs = (HttpWebResponse)hwrq.GetResponse();
                fileStream = hwrs.GetResponseStream();

                //读取文件内容
                int readIndex = 0;
                // Sized to the requested range; if the stream ends early, the rest of the buffer
                // stays zero.
                byte[] buffer = new byte[to - from + 1];
                int each = 0;
                while (readIndex < buffer.Length)
                {
                    if (buffer.Length - readIndex > 1024)
                    {
                        each = fileStream.Read(buffer, readIndex, 1024);
                    }
                    else
                    {
                        each = fileStream.Read(buffer, readIndex, buffer.Length - readIndex);
                    }
                    if (each <= 0)
                    {//数据流已结束
                        break;
                    }
                    readIndex += each;
                    // Adds to the shared counter so progress reflects all parts together.
                    _curSize += each;
                }
                return buffer;
            }
            catch (Exception ex)
            {
                // Errors are logged and null is returned instead of throwing.
                Log.WriteLog(ex);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                    fileStream = null;
                }

                if (hwrs != null)
                {
                    hwrs.Close();
                    hwrs = null;
                }
                if (hwrq != null)
                {
                    hwrq.Abort();
                }
            }
            return null;
        }



        
        
        


        #region 使用单线程下载
        //使用单线程方式下载的方法
        private void DownloadUseSingleThread(FileBean file, string url)
        {
            bool needDownAgain = false;
            HttpWebRequest hwrq = null;
            HttpWebResponse hwrs = null;
            Stream fileStream = null;
            try
            {
                hwrq = (HttpWebRequest)WebRequest.Create(url);
                hwrq.Timeout = 20000;
                // Reads may take 120 s here, twice the per-part limit, since the whole file comes
                // in one response.
                hwrq.ReadWriteTimeout = 120000;
                hwrq.UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; .NET CLR 2.0.50727; .NET CLR 3.0.04506.648; .NET CLR 3.5.21022)";
                hwrq.KeepAlive = false;
                hwrs = (HttpWebResponse)hwrq.GetResponse();
                fileStream = hwrs.GetResponseStream();
                string fileName = GetStoredFileFullName(file.UuidName);

                //读取文件内容
                int readIndex = 0;
                // Sized from the declared file size, not from the response length.
                byte[] bufferByte = new byte[file.Size];
                int each = 0;
                while (readIndex < bufferByte.Length)
                {
                    if (bufferByte.Length - readIndex > 1024)
                    {
                        each = fileStream.Read(bufferByte, readIndex, 1024);
                    }
                    else
                    {
                        each = fileStream.Read(bufferByte, readIndex, bufferByte.Length - readIndex);
                    }
                    if (each <= 0)
                    {//数据流已结束
                        break;
                    }
                    readIndex += each;
                    // Set to the position in this single request instead of added to.
                    _curSize = readIndex;
                }
                //判断文件是否正确，并保存
                bool exist = CheckAndSaveFile(bufferByte, file);
                // A bad file is turned into an exception so it takes the same retry path as a
                // network error.
                if (!exist)
                {
                    throw new Exception("下载的升级文件不正确");
                }
            }
            catch (Exception ex)
            {
                needDownAgain = true;
                Log.WriteLog(ex);
                // Once the retry has been used, the exception propagates out of DownLoad to its
                // caller.
                if (!_firstDownload) throw ex;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                    fileStream = null;
                }

                if (hwrs != null)
                {
                    hwrs.Close();
                    hwrs = null;
                }
                if (hwrq != null)
                {
                    hwrq.Abort();
                }
            }

            // The retry runs after the finally, so the first response is closed before the second
            // request is made.
            if (_firstDownload && needDownAgain)
            {
                _firstDownload = false;//已经第二次下载了，则第三次失败就应该退出了

                DownloadUseSingleThread(file, url);
            }
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 从网络上下载一个文件，并存储到本地
        /// </summary>
        /// <param name="file">下载的文件信息</param>
        /// <param name="domainName">下载的网址</param>
        public void DownLoad(FileBean file, string domainName)
        {
            // A file without a path is skipped with no error.
            if (file == null || string.IsNullOrEmpty(file.FilePath)) return;

            Initial(file);

            string url = GetRequestUrl(file.FilePath, domainName);
            // Files up to 204800 bytes are fetched in one request; larger ones are fetched in
            // ranges.
            if (file.Size <= PER_PART)
            {
                DownloadUseSingleThread(file, url);
            }
            else
            {
                DownloadUseMultiThread(file, url);
            }
        }

        private void Initial(FileBean file)
        {
            this._curSize = 0;
            this._totalSize = file.Size;
        }

        //校验文件md5，并保存文件
        private bool CheckAndSaveFile(byte[] bufferByte, FileBean file)
        {
            if (bufferByte == null || bufferByte.Length <= 0 ||
                file == null)
            {
                return false;
            }

            // Getting the path deletes any earlier copy and creates an empty file, which is why
            // FileMode.Open below succeeds.
            string fileName = GetStoredFileFullName(file.UuidName);
            //计算文件md5
            string md5 = MD5Crypt.Encrypt(bufferByte);
            //校验md5
            if (file.Md5 != md5)
            {//md5校验不正确
                return false;
            }
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open))
                {
                    fs.Write(bufferByte, 0, bufferByte.Length);
                    fs.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return false;
            }
            
        }

        private string GetStoredFileFullName(string fileName)
        {
            // Temp files go in a temp folder appended to the tool's start path, which is created
            // when missing.
            string dirName = GetToolStartPath(_toolCode) + "temp";
            if (!Directory.Exists(dirName)) Directory.CreateDirectory(dirName);
            string fullFileName = dirName + "\\" + fileName;
            // An existing file of that name is deleted so each call yields a fresh empty file. If
            // the delete fails it is only logged, and the existing file is returned as it is.
            if (File.Exists(fullFileName))
            {//如果文件存在则先删除
                try
                {
                    File.Delete(fullFileName);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("删除临时文件" + fullFileName + "失败", ex);
                }
            }
            if (!File.Exists(fullFileName))
            {//文件不存在，则创建一个
                using (FileStream fs = File.Create(fullFileName))
                {
                    fs.Close();
                }
            }
            return fullFileName;
        }

        #endregion


        //下载的分片数据项
        class FileDataPart
        {
            /// <summary>
            /// One requested byte range: 1-based index, inclusive start and end offsets, the bytes
            /// read (null when the fetch failed) and the file it belongs to.
            /// </summary>
            public FileDataPart(int partIndex, int from, int to, byte[] data, FileBean file)
            {
                this.PartIndex = partIndex;
                this.Data = data;
                this.From = from;
                this.To = to;
                this.File = file;
            }

            public FileBean File
            {
                get;
                private set;
            }

            public byte[] Data
            {
                get;
                private set;
            }

            public int PartIndex
            {
                get;
                private set;
            }

            public int From
            {
                get;
                private set;
            }

            public int To
            {
                get;
                private set;
            }
        }
    }
}
