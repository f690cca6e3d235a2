namespace jalrero.ToTaoBaoDataPackage.Common
{
	/// <summary>
	/// 让当前窗口进入等待状态(窗口不能关闭)
	/// </summary>
	public interface IViewStop
	{
		/// <summary>
		/// While stopped, the window must not be closed.
		/// </summary>
		void Stop();
	}
}
