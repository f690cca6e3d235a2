/*
 * Static holder for two assembly-wide string-to-int dictionaries.
 */
using System.Collections.Generic;

/// <summary>
/// 静态容器
/// </summary>
internal class SingleCollection
{
    /// <summary>
    /// Null until other code assigns it, since there is no initializer.
    /// </summary>
    internal static Dictionary<string, int> ds;

    internal static Dictionary<string, int> dt;    
}
