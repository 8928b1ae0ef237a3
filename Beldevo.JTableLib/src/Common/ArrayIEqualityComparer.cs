/*
 * Compares int arrays by content, element by element, so arrays can serve as keys in hashed
 * collections such as dictionaries.
 */
using System.Collections.Generic;
using System.Linq;

namespace Beldevo.JTableLib.Common
{
    public class ArrayIEqualityComparer : IEqualityComparer<int[]>
    {
        #region IEqualityComparer<int[]> Members

        public bool Equals(int[] x, int[] y)
        {
            // A null on either side, including two nulls, counts as unequal.
            if (null == x || null == y)
                return false;

            if (x.Length != y.Length)
                return false;

            bool flag = true;
            for (int i = 0; i < x.Length; i++)
            {
                if (x[i] != y[i])
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }

        public int GetHashCode(int[] obj)
        {
            // Equal arrays give equal strings, e.g. {1, 23} becomes "1-23", so their hashes match.
            return string.Join("-", obj).GetHashCode();
        }

        #endregion
    }
}
