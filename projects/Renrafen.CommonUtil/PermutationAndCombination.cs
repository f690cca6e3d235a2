// Renrafen.CommonUtil.PermutationAndCombination: the orderings of an array, as the item tools' detail downloads match a SKU's "pid:vid" parts against keys written in another order; written from its callers.
using System.Collections.Generic;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 排列组合
    /// </summary>
    public static class PermutationAndCombination<T>
    {
        /// <summary>
        /// 数组元素的全排列（n个元素得n!个数组，原顺序在先）
        /// </summary>
        public static List<T[]> GetPermutation(T[] array)
        {
            List<T[]> result = new List<T[]>();
            Permute(array, 0, result);
            return result;
        }

        private static void Permute(T[] array, int start, List<T[]> result)
        {
            if (start >= array.Length - 1)
            {
                result.Add((T[])array.Clone());
                return;
            }
            for (int i = start; i < array.Length; i++)
            {
                Swap(array, start, i);
                Permute(array, start + 1, result);
                Swap(array, start, i);
            }
        }

        private static void Swap(T[] array, int i, int j)
        {
            T temp = array[i];
            array[i] = array[j];
            array[j] = temp;
        }
    }
}
