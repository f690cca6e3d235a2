/*
 * Random helpers: NextBool returns true when NextDouble exceeds 0.5, and NextEnum picks one of
 * Enum.GetValues' entries uniformly, with the +1 making Next's exclusive upper bound cover the
 * last index.
 */
using System;


namespace Jalrero.OrderCommon.Common.Extension
{
	public static class RandomExtension
	{
        public static Boolean NextBool(this Random random)
        {
            return random.NextDouble() > 0.5;
        }

        public static T NextEnum<T>(this Random random) where T : struct
        {
            Type type = typeof(T);
            if (!type.IsEnum) throw new InvalidOperationException();

            Array arr = Enum.GetValues(type);
            int index = random.Next(arr.GetLowerBound(0), arr.GetUpperBound(0) + 1);
            return (T)arr.GetValue(index);
        }
	}
}
