namespace jalrero.OrderCRM.Dao
{
	/// <summary>
	/// SQL文本辅助
	/// </summary>
	internal static class SqlText
	{
		/// <summary>
		/// 转义字符串中的单引号
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		internal static string Escape(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
