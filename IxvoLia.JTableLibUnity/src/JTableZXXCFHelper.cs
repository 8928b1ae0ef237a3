/*
 * Static lookup tables over integer category codes, filled once by the static constructor: a
 * display name for each of six codes, three codes marked as needing CF, and for those three the
 * list of codes each one covers.
 */
namespace IxvoLia.JTableLibUnity
{
    using System.Collections.Generic;

    public class JTableZXXCFHelper
    {
        public static readonly Dictionary<int, int[]> xxlbdmcf;
        public static readonly Dictionary<int, string> xxlbdmmc;
        public static readonly HashSet<int> xxlbdmNeedCF;
        public const string CFOptionAuto = "auto";
        public const string CFOptionManual = "manual";
        public const int 完全中学 = 0x19c;
        public const int 九年制学校 = 0x19e;
        public const int 十二年制学校 = 0x19f;
        public const int 高级中学 = 0x19b;
        public const int 普通初中 = 0x19d;
        public const int 普通小学 = 0x3d;

        static JTableZXXCFHelper()
        {
            // Each array starts with its own key and then lists other codes; e.g. 0x19f covers
            // itself, 0x19b, 0x19d and 0x3d.
            xxlbdmcf = new Dictionary<int, int[]> { { 
        0x19f, new int[] { 0x19f, 0x19b, 0x19d, 0x3d }
    }, { 
        0x19c, new int[] { 0x19c, 0x19b, 0x19d }
    }, { 
        0x19e, new int[] { 0x19e, 0x19d, 0x3d }
    } };
            xxlbdmmc = new Dictionary<int, string> { { 
        0x19c, "完全中学"
    }, { 
        0x19e, "九年制学校"
    }, { 
        0x19f, "十二年制学校"
    }, { 
        0x19b, "高级中学"
    }, { 
        0x19d, "普通初中"
    }, { 
        0x3d, "普通小学"
    } };
            // Holds the same three codes as the keys of xxlbdmcf, so the two are changed together.
            xxlbdmNeedCF = new HashSet<int>();
            xxlbdmNeedCF.Add(0x19f);
            xxlbdmNeedCF.Add(0x19c);
            xxlbdmNeedCF.Add(0x19e);
        }
    }
}
