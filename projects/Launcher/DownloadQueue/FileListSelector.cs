/*
 * Declares a file-list handler that derives from UpgradeFileBase. It keeps a list of FileBean
 * entries in one field and exposes it through public GetFiles and SetFiles, while its other
 * members are private helpers usable only inside this class.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Renrafen.ApiClient.Upgrade;
using UpdateCore;


namespace DownloadQueue
{
	internal class FileListSelector : UpgradeFileBase
	{
		/// <summary>
		/// Holds the list passed to SetFiles; only this class touches it directly.
		/// </summary>
		private IList<FileBean> files;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileListSelector()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IList<FileBean> GetFiles()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetToolName()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFiles(IList<FileBean> lstUpgradeFilePath)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsValidFile(FileBean f)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessFiles()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleFile(FileBean currentFile)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BackupFile(string filePath, string toolName)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ContainsString(string[] arrStrTo, string strTo)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveFile(string filePath)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DownloadFiles(IList<FileBean> lstFiles)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InstallFiles(IList<FileBean> lstFiles)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExtractArchive(string rarFileName, string toolName)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExtractTar(string tarfilePath)
		{
		}
	}
}
