/*
 * Orders strings by length, longest first: Compare("abc", "a") returns 1 - 3 = -2, so "abc" sorts
 * ahead of "a".
 */
using System;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.ShowItemList.Service
{
    public class StringLengthComparer : IComparer<String>
    {
        public int Compare(string a, string b)
        {
            return (b.Length - a.Length);
        }
    }
}
