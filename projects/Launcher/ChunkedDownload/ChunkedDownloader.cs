/*
 * Declares a downloader that derives from UpgradeFileBase and can reach that type's protected URL
 * and path helpers. Its fields hold byte counts, a cancel flag, a thread count, chunks keyed by an
 * int index, an error flag and a completed count. A nested FileChunk type holds a file, a data
 * buffer, an index, an offset and a try count.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Renrafen.ApiClient.Upgrade;
using UpdateCore;


namespace ChunkedDownload
{
	internal class ChunkedDownloader : UpgradeFileBase
	{
		/// <summary>
		/// Protected rather than private, so types that derive from ChunkedDownloader can read and
		/// change both byte counts.
		/// </summary>
		protected long totalBytes;
		protected long downloadedBytes;
		private bool isCancelled;
		private int threadCount;
		/// <summary>
		/// Keyed by an int index, so each index can hold at most one FileChunk.
		/// </summary>
		private Dictionary<int, FileChunk> chunks;
		private bool hasError;
		private int completedCount;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChunkedDownloader()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long GetTotalBytes()
		{
			return 0L;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long GetDownloadedBytes()
		{
			return 0L;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetTempFilePath(string remoteAddr, string localAddr)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DownloadInChunks(FileBean f, string savePath)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool TryDownloadChunk(FileBean f, Dictionary<int, FileChunk> sessions, int idx)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private FileChunk CreateChunk(FileBean file, string savePath, int M0, int M1, int idx, bool getFileLengh)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnChunkDownloaded(IAsyncResult ar)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private byte[] DownloadBytes(string remoteAddr, int fileLength, int maxTryNumber)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DownloadWhole(FileBean f, string localAddr)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DownloadFile(FileBean f, string localAddr)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckFile(FileBean f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsHashMatched(byte[] bytMd5CodeForServer, FileBean file)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetTempFileName(string fileName)
		{
			return null;
		}

		/// <summary>
		/// Private and nested, so only ChunkedDownloader can create or use chunks. Its setters are
		/// private, so only FileChunk's own code can change a chunk's fields once it exists.
		/// </summary>
		private class FileChunk
		{
			private FileBean file;
			private byte[] data;
			private int index;
			private int offset;
			private int tryCount;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public FileBean GetFile()
			{
				return null;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void SetFile(FileBean value)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public byte[] GetData()
			{
				return null;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void SetData(byte[] value)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public int GetIndex()
			{
				return 0;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void SetIndex(int value)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public int GetOffset()
			{
				return 0;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void SetOffset(int value)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public int GetTryCount()
			{
				return 0;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public FileChunk(int fileId, int curPart, int maxTryNumber, byte[] data, FileBean file)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void SetTryCount(int value)
			{
			}
		}
	}
}
