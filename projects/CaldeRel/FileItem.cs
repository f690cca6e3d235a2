/*
 * Wraps an upload file given either as an existing file on disk or as a name plus in-memory bytes,
 * with an optional MIME type. Disk-based items read their name and bytes lazily on first request
 * and cache them in the fields. GetMimeType derives a type from the content through MUtils when
 * none was supplied.
 */
using System;
using System.IO;

namespace CaldeRel
{
    public class FileItem
    {
        private string fileName;
        private string mimeType;
        private byte[] content;
        private FileInfo fileInfo;

        public FileItem(FileInfo fileInfo)
        {
            if (fileInfo == null || !fileInfo.Exists)
            {
                throw new ArgumentException("fileInfo is null or not exists!");
            }
            this.fileInfo = fileInfo;
        }

        public FileItem(String filePath) : this(new FileInfo(filePath))
        {
        }


        public FileItem(String fileName, byte[] content)
        {
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
            if (content == null || content.Length == 0) throw new ArgumentNullException("content");
            this.fileName = fileName;
            this.content = content;
        }

        public FileItem(String fileName, byte[] content, String mimeType) : this(fileName, content)
        {
            if (string.IsNullOrEmpty(mimeType)) throw new ArgumentNullException("mimeType");
            this.mimeType = mimeType;
        }

        public String GetFileName()
        {
            // Only disk-based items reach this branch, and the full path, not just the bare name,
            // becomes the cached file name.
            if (fileName == null && fileInfo != null && fileInfo.Exists)
            {
                fileName = fileInfo.FullName;
            }
            return fileName;
        }

        public String GetMimeType()
        {
            if (mimeType == null)
            {
                mimeType = MUtils.GetMimeType(GetContent());
            }
            return mimeType;
        }

        public byte[] GetContent()
        {
            // Reads the whole file once and keeps the bytes, so later changes to the file on disk
            // are not seen by this item.
            if (content == null && fileInfo != null && fileInfo.Exists)
            {
                using (Stream stream = fileInfo.OpenRead())
                {
                    content = new byte[stream.Length];
                    stream.Read(content, 0, content.Length);
                }
            }
            return content;
        }
    }
}
