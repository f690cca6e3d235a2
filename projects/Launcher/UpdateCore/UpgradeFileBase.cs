/*
 * Base class for ChunkedDownloader and FileListSelector. Its helpers are protected, so only
 * derived types can call them, and each returns a string built from a FileBean or from no input.
 */
using System.Runtime.CompilerServices;
using Renrafen.ApiClient.Upgrade;


namespace UpdateCore
{
	internal class UpgradeFileBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetDownloadUrl()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetFileUrl(FileBean file)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetLocalPath(FileBean file)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UpgradeFileBase()
		{
		}
	}
}
