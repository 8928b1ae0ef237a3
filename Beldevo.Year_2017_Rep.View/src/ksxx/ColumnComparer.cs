/*
 * Orders grid columns so that every column in the fixed set comes before every column outside it,
 * and columns within each group follow a set rank of field names.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Beldevo.Year_2017_Rep.View.ksxx
{
    /// <summary>
    /// gridControl列排序器
    /// </summary>
    class ColumnComparer : IComparer<GridColumn>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_fixedCols">固定到左侧的列</param>
        public ColumnComparer(HashSet<GridColumn> _fixedCols)
        {
            // A null set is rejected at once, because Compare calls Contains on it.
            if (_fixedCols == null)
                throw new ArgumentException("参数_fixedCols为null");
            fixedCols = _fixedCols;
        }

        private HashSet<GridColumn> fixedCols;


        public int Compare(GridColumn x, GridColumn y)
        {
            bool fixed_X = fixedCols.Contains(x);
            bool fixed_Y = fixedCols.Contains(y);

            if (fixed_X && !fixed_Y)
            {   //x在y前
                return -1;

            }
            else if (!fixed_X && fixed_Y)
            {
                //x在y后
                return 1;
            }


            // When both columns are fixed or both are not, the rank difference decides: dwmc (3)
            // against xxlb (4) gives -1, so dwmc comes first, and two unlisted fields both rank 6
            // and compare equal.
            return priority(x.FieldName) - priority(y.FieldName);
        }

        private int priority(string fieldName)
        {
            // Field names must match exactly, including case.
            switch (fieldName)
            {
                case "dwdm":
                    return 2;
                case "dwmc":
                    return 3;
                case "dqdm":
                    return 0;
                case "dqmc":
                    return 1;
                case "lsgxdm":
                    return 5;
                case "xxlb":
                    return 4;
                default:
                    return 6;
            }
        }
    }
}
