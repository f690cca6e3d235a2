/*
 * Rounds to two decimals using Math.Round's default round-half-to-even rule.
 */
using System;


namespace Jalrero.OrderCommon.Common.Extension
{
	public static class DoubleExtension
	{
        public static double Round(this double d)
        {
            return Math.Round(d, 2);
        }
	}
}
