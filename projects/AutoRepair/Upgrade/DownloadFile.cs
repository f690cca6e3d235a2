/*
 * Fetches one FileBean over HTTP and saves it as temp\<UuidName> under the tool start path, only
 * once its MD5 matches FileBean.Md5. Files up to PER_PART bytes use one streamed request; larger
 * ones are split into byte ranges fetched concurrently via delegate BeginInvoke, then reassembled
 * and verified, and any gap or mismatch falls back to one request. The part dictionary, part
 * count, in-progress flag and thread counter are shared between the calling thread and the
 * completion callbacks, and CurSize/TotalSize can be read as progress while a download runs.
 */
using System;
using System.Collections.Generic;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using System.IO;

namespace jalrero.AutoRepair.Upgrade
{
    class DownloadFile : BaseServiceForDownOrUpgrade
    {
        /// <summary>
        /// Part size, 200 KB (204,800 bytes). A remainder under 10 KB is merged into the last part
        /// rather than getting a part of its own.
        /// </summary>
        private const int PER_PART = 204800;




        /// <summary>
        /// Bytes received so far: summed across parts in multi-part mode, set to the running total
        /// in single-request mode; reset to 0 by Initial.
        /// </summary>
        protected long _curSize;
        public long CurSize
        {
            get { return _curSize; }
        }
        protected long _totalSize;
        public long TotalSize
        {
            get { return _totalSize; }
        }

        /// <summary>
        /// Number of ranges for the current file; set before any part starts and compared against
        /// _partData.Count to detect completion.
        /// </summary>
        private int _partCount = 0;
        /// <summary>
        /// Cleared by the callback once every part has arrived; both waiting loops in
        /// DownloadUseMultiThread also stop on it.
        /// </summary>
        private bool _inDownload = false;
        /// <summary>
        /// Parts in flight: incremented by the scheduling loop before each BeginInvoke and
        /// decremented at the end of each callback.
        /// </summary>
        private int _threadCount = 0;
        /// <summary>
        /// One fetched range: From and To are inclusive byte offsets in the file, PartIndex is
        /// 1-based, and Data is null when the range could not be fetched.
        /// </summary>
        private class FileDataPart
        {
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
        /// <summary>
        /// Keyed by 1-based PartIndex; written by callbacks under a lock on itself and cleared at
        /// the start of each multi-part download.
        /// </summary>
        private Dictionary<int, FileDataPart> _partData = new Dictionary<int, FileDataPart>();
        /// <summary>
        /// Allows one retry in DownloadUseSingleThread; it is never set back to true, so on the
        /// same instance only the first single-request failure is retried.
        /// </summary>
        private bool _firstDownload = true;


        public DownloadFile()
        {


        }
        /// <summary>
        /// Joins domain and path with exactly one slash, e.g. "host/" and "/dir/f.dll" give
        /// "host/dir/f.dll"; an empty path returns the domain alone, and an empty domain throws
        /// ArgumentNullException.
        /// </summary>
        private string GetRequestUrl(string filePath, string domainName)
        {
            if (string.IsNullOrEmpty(domainName))
            {
                throw new ArgumentNullException("DomainName", "域名不能为空");
            }
            return string.IsNullOrEmpty(filePath) ? domainName : domainName.TrimEnd('/') + "/" + filePath.TrimStart('/');
        }
        /// <summary>
        /// Schedules every part, then polls once a second until all parts are stored or _inDownload
        /// drops; it returns only after the data was saved or the single-request fallback has run.
        /// </summary>
        private void DownloadUseMultiThread(FileBean file, string url)
        {
            _partData.Clear();
            // Worked example, Size 500,000: 500,000 / 204,800 = 2 remainder 90,400, which is at
            // least 10,240, so 3 parts. Size 414,000 leaves 4,400, so 2 parts and the last one is
            // 209,200 bytes long.
            if (file.Size % PER_PART >= 10 * 1024)
                this._partCount = ((int)(file.Size / PER_PART)) + 1;
            else
            {
                this._partCount = (int)(file.Size / PER_PART);
            }
            // At least one part is always scheduled.
            if (this._partCount <= 0)
            {
                this._partCount = 1;
            }
            int from = 0;
            int to = 0;
            this._curSize = 0;
            this._threadCount = 0;
            this._inDownload = true;
            for (int i = 0; i < this._partCount; i++)
            {
                from = i * PER_PART;
                // The part ends at the 200 KB boundary only if at least 10 KB would remain after
                // it; otherwise it runs to the last byte. E.g. Size 500,000 gives ranges
                // 0-204,799, 204,800-409,599 and 409,600-499,999.
                if (file.Size >= from + PER_PART + 10 * 1024)
                {
                    to = from + PER_PART - 1;
                }
                else
                {
                    to = (int)file.Size - 1;
                }
                // Throttle: since only this loop increments the counter, waiting while more than
                // three are in flight keeps at most four requests running; the wait also ends once
                // all parts are in or the download was stopped.
                while (this._threadCount > 3 && this._partData.Count != this._partCount && this._inDownload)
                {
                    System.Threading.Thread.Sleep(1000);
                }
                System.Threading.Interlocked.Increment(ref this._threadCount);
                DownloadUseMultiThreadDelegate serviceDelegate = new DownloadUseMultiThreadDelegate(this.DownloadUseMultiThreadFact);
                // The delegate itself is passed as state so the callback can call EndInvoke on it;
                // i + 1 makes the index 1-based, as CheckAndSaveDownloadData expects.
                serviceDelegate.BeginInvoke(file, url, from, to, i + 1, true, new AsyncCallback(this.DownloadUseMultiThreadCallBack), serviceDelegate);
            }
            while (this._partData.Count != this._partCount && this._inDownload)
            {
                System.Threading.Thread.Sleep(1000);
            }
            bool useSingle = false;
            // A missing part, a part with null data, bad offsets or an MD5 mismatch all lead to
            // downloading the whole file again in one request.
            if (this._partData.Count != this._partCount)
            {
                useSingle = true;
            }
            else
            {
                useSingle = !this.CheckAndSaveDownloadData(file, this._partData, this._partCount);
            }

            if (useSingle)
            {
                DownloadUseSingleThread(file, url);
            }
        }
        /// <summary>
        /// Copies each part's Data into a buffer of file.Size bytes at its From..To offsets,
        /// rejecting the set if any index 1..partCount is missing, Data is null or shorter than its
        /// range, or an offset falls outside the file, then hands the buffer to CheckAndSaveFile
        /// for the MD5 check and write.
        /// </summary>
        private bool CheckAndSaveDownloadData(FileBean file, Dictionary<int, FileDataPart> partData, int partCount)
        {
            if (file == null || partData == null || partCount != partData.Count || partData.Count <= 0)
            {
                return false;
            }

            byte[] data = new byte[file.Size];
            FileDataPart dataPart = null;
            for (int i = 1; i <= partCount; i++)
            {
                if (!partData.ContainsKey(i))
                {
                    return false;
                }
                dataPart = partData[i];
                if (dataPart.Data == null)
                {
                    return false;
                }
                // From must be below To, so a one-byte range is rejected as well.
                if (dataPart.From < 0 || dataPart.From >= dataPart.To || dataPart.From >= data.Length)
                {
                    return false;
                }
                if (dataPart.To < 0 || dataPart.To >= data.Length)
                {
                    return false;
                }
                int indexCur = 0;
                for (int j = dataPart.From; j <= dataPart.To; j++)
                {
                    indexCur = j - dataPart.From;
                    if (indexCur < 0 || indexCur >= dataPart.Data.Length)
                    {
                        return false;
                    }
                    data[j] = dataPart.Data[indexCur];
                }
            }
            return CheckAndSaveFile(data, file);
        }

        /// <summary>
        /// Runs on a pool thread via BeginInvoke. If fetching throws, it logs and tries once more
        /// with firstExc false; the finally block turns any missing result into a part with null
        /// Data, so a failed range still reaches the callback and is counted.
        /// </summary>
        private FileDataPart DownloadUseMultiThreadFact(FileBean file, string url, int from, int to, int partIndex, bool firstExc)
        {
            FileDataPart dataPart = null;
            byte[] buffer = null;
            try
            {
                buffer = GetDataFromUrl(url, from, to);
                dataPart = new FileDataPart(partIndex, from, to, buffer, file);
                return dataPart;
            }
            catch (Exception ex)
            {
                try
                {
                    Log.WriteLog(ex);
                    if (firstExc)
                    {
                        dataPart = DownloadUseMultiThreadFact(file, url, from, to, partIndex, false);
                    }
                    else
                    {
                        dataPart = null;
                    }
                }
                catch (Exception exx)
                {
                    try
                    {
                        Log.WriteLog(exx);
                    }
                    catch
                    { }
                    dataPart = null;
                }
            }
            finally
            {
                if (dataPart == null)
                {
                    dataPart = new FileDataPart(partIndex, from, to, null, file);
                }
            }
            return dataPart;

        }
        /// <summary>
        /// Runs when a part's delegate completes: stores the part under the lock, clears
        /// _inDownload when the count reaches _partCount, and decrements _threadCount at the end
        /// even if EndInvoke throws.
        /// </summary>
        private void DownloadUseMultiThreadCallBack(IAsyncResult ar)
        {
            try
            {
                DownloadUseMultiThreadDelegate serviceDelegate = (DownloadUseMultiThreadDelegate)ar.AsyncState;
                FileDataPart dataPart = serviceDelegate.EndInvoke(ar);
                if (dataPart == null)
                {
                    this._inDownload = false;
                }
                else
                {
                    lock (this._partData)
                    {
                        // Indexer assignment, so a repeated PartIndex replaces the earlier entry
                        // instead of throwing.
                        this._partData[dataPart.PartIndex] = dataPart;
                        if (this._partData.Count == this._partCount)
                        {
                            this._inDownload = false;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                try
                {
                    Log.WriteLog(ex);
                }
                catch
                { }
            }
            System.Threading.Interlocked.Decrement(ref this._threadCount);
        }
        /// <summary>
        /// Requests the inclusive byte range from..to and reads it into a buffer of to - from + 1
        /// bytes in 1 KB reads, adding each read to _curSize. If the stream ends early the tail
        /// stays zero and the later MD5 check rejects the file; any exception is logged and gives
        /// null.
        /// </summary>
        private byte[] GetDataFromUrl(string url, int from, int to)
        {
            System.Net.HttpWebRequest httpWebRequest = null;
            System.Net.HttpWebResponse httpWebResponse = null;
            Stream stream = null;
            try
            {
                httpWebRequest =
                    (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                // Timeout covers getting the response and ReadWriteTimeout each stream read, both
                // in milliseconds (20 s and 60 s).
                httpWebRequest.Timeout = 20000;
                httpWebRequest.ReadWriteTimeout = 60000;
                httpWebRequest.UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.3; .NET CLR 2.0.50727; .NET CLR 3.0.04506.648; .NET CLR 3.5.21022; Chrome)";
                httpWebRequest.KeepAlive = false;
                httpWebRequest.AddRange(from, to);
                httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
                stream = httpWebResponse.GetResponseStream();
                int readLen = 0;
                byte[] bufferByte = new byte[to - from + 1];
                int limit = 0;
                while (readLen < bufferByte.Length)
                {
                    if ((bufferByte.Length - readLen) > 1024)
                    {
                        limit = stream.Read(bufferByte, readLen, 1024);
                    }
                    else
                    {
                        limit = stream.Read(bufferByte, readLen, bufferByte.Length - readLen);
                    }
                    if (limit <= 0)
                    {
                        break;
                    }
                    readLen += limit;
                    this._curSize += limit;
                }
                return bufferByte;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                    httpWebResponse = null;
                }
                if (httpWebRequest != null)
                {
                  httpWebRequest.Abort();
                }
            }
            return null;
        }
        /// <summary>
        /// Streams the whole file into a buffer of file.Size bytes, setting _curSize to the running
        /// total, then verifies MD5 and saves via CheckAndSaveFile; a bad checksum is raised as an
        /// exception so it goes through the same retry path as network errors.
        /// </summary>
        private void DownloadUseSingleThread(FileBean file, string url)
        {
            bool exc = false;
            System.Net.HttpWebRequest httpWebRequest = null;
            System.Net.HttpWebResponse httpWebResponse = null;
            Stream stream = null;
            try
            {
                httpWebRequest =
                     (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                httpWebRequest.Timeout = 20000;
                httpWebRequest.ReadWriteTimeout = 120000;
                httpWebRequest.UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.3; .NET CLR 2.0.50727; .NET CLR 3.0.04506.648; .NET CLR 3.5.21022; Chrome)";
                httpWebRequest.KeepAlive = false;
                httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
                stream = httpWebResponse.GetResponseStream();
                string fileSavedPath = GetStoredFileFullName(file.UuidName);
                int readLen = 0;
                byte[] bufferByte = new byte[file.Size];
                int limit = 0;
                while (readLen < bufferByte.Length)
                {
                    if ((bufferByte.Length - readLen) > 1024)
                    {
                        limit = stream.Read(bufferByte, readLen, 1024);
                    }
                    else
                    {
                        limit = stream.Read(bufferByte, readLen, bufferByte.Length - readLen);
                    }
                    if (limit <= 0)
                    {
                        break;
                    }
                    readLen += limit;
                    this._curSize = readLen;
                }
                bool bRe = CheckAndSaveFile(bufferByte, file);
                if (!bRe)
                {
                    throw new Exception("下载的修复文件不正确");
                }
            }
            catch (Exception ex)
            {
                exc = true;
                Log.WriteLog(ex);
                // The first failure is swallowed and retried once after the cleanup below; a
                // failure while _firstDownload is already false is rethrown to the caller of
                // DownLoad.
                if (!this._firstDownload)
                {
                    throw ex;
                }
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                    httpWebResponse = null;
                }
                if (httpWebRequest != null)
                {
                    httpWebRequest.Abort();
                }
            }
            // The retry runs only after the finally block has closed the first response.
            if (this._firstDownload)
            {
                if (exc == true)
                {
                    this._firstDownload = false;
                    DownloadUseSingleThread(file, url);
                }
            }
        }

        /// <summary>
        /// Does nothing for a null file or empty FilePath. Initial resets progress before either
        /// path, and the file size alone decides single request or multiple parts.
        /// </summary>
        public void DownLoad(FileBean file, string domainName)
        {
            if (file == null || string.IsNullOrEmpty(file.FilePath))
            {
                return;
            }
            Initial(file);
            string url = GetRequestUrl(file.FilePath, domainName);

            if (file.Size <= PER_PART)
            {
                DownloadUseSingleThread(file, url);
                return;
            }
            DownloadUseMultiThread(file, url);




        }
        /// <summary>
        /// Must run before each download so CurSize restarts at 0 and TotalSize reflects the new
        /// file.
        /// </summary>
        private void Initial(FileBean file)
        {
            this._curSize = 0;
            this._totalSize = file.Size;

        }
        private delegate FileDataPart DownloadUseMultiThreadDelegate(FileBean file, string url, int from, int to, int partIndex, bool firstExc);
        /// <summary>
        /// Returns true only when the buffer is non-empty, a contained temp path can be prepared,
        /// the MD5 of the bytes equals file.Md5, and the write succeeds; write errors are logged
        /// and give false.
        /// </summary>
        private bool CheckAndSaveFile(byte[] bufferByte, FileBean file)
        {
            if (bufferByte == null || bufferByte.Length <= 0 || file == null)
            {
                return false;
            }
            // This call deletes any existing temp file and creates an empty one, which is why
            // FileMode.Open below finds a file to write into.
            string fileSavedPath = GetStoredFileFullName(file.UuidName);
            if (string.IsNullOrEmpty(fileSavedPath))
            {
                return false;
            }
            // Compared to file.Md5 with ordinal string equality, so both must use the same format
            // and letter case.
            string md5 = MD5Crypt.Encrypt(bufferByte);
            if (file.Md5 != md5)
            {
                return false;
            }

            try
            {
                using (FileStream fs = new FileStream(fileSavedPath, FileMode.Open))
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
        /// <summary>
        /// Ensures the temp folder exists, then makes sure an empty file sits at
        /// temp\&lt;fileName&gt;: an existing file is deleted first (a failure is only logged) and
        /// recreated. Returns null when fileName would leave the temp folder, before touching any
        /// file.
        /// </summary>
        private string GetStoredFileFullName(string fileName)
        {
            string directory = GetToolStartPath() + "temp";
            if (!System.IO.Directory.Exists(directory))
            {
                System.IO.Directory.CreateDirectory(directory);
            }
            string fullName = directory + "\\" + fileName;
            if (!IsInsideFolder(directory, fullName))
            {
                return null;
            }

            if (System.IO.File.Exists(fullName))
            {
                try
                {
                    System.IO.File.Delete(fullName);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("删除临时文件" + fullName + "失败", ex);
                }
            }
            if (!System.IO.File.Exists(fullName))
            {
                using (FileStream fs = System.IO.File.Create(fullName))
                {
                    fs.Close();
                }
            }
            return fullName;

        }

        /// <summary>
        /// Same containment rule as the base class: normalised target must start with the root plus
        /// a trailing directory separator, case-insensitively.
        /// </summary>
        private static bool IsInsideFolder(string folder, string fullName)
        {
            string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                root = root + System.IO.Path.DirectorySeparatorChar;
            }
            string target = System.IO.Path.GetFullPath(fullName);
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
