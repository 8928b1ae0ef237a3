/*
 * Compares int arrays by content so they can act as keys in hashed collections: Equals checks
 * length and then each element in order, and GetHashCode hashes the joined elements.
 */
using System.Collections.Generic;
using System.Linq;

namespace IxvoLia.JTableLib.Common
{
    public class ArrayIEqualityComparer : IEqualityComparer<int[]>
    {
        public bool Equals(int[] x, int[] y)
        {
            if (x == null || y == null) return false;
            if (x.Length != y.Length) return false;

            bool result=true;
            for (int i = 0; i < x.Length; i++)
            {
                if (x[i] != y[i])
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        public int GetHashCode(int[] obj)
        {
            // Arrays that are equal by content give the same text, for example [1,23] becomes
            // "1-23", so they get matching hashes.
            return string.Join("-", obj).GetHashCode();
        }
    }
}
