/*
 * Evaluates numeric consistency checks over form values and returns each outcome as text. Two
 * kinds of method sit side by side. One-line methods turn a single value, sum, difference or
 * quotient into a string with double.ToString, which uses the current culture. Numbered check
 * methods first test code strings (xxlbdm, lsgxdm, dqdm, cxfldm) and nonzero amounts, then return
 * bool.ToString(), "True" or "False", or string.Empty when a guard fails. Every numeric comparison
 * allows a margin of 0.00001. No method reads or writes fields, so calls can come in any order.
 */
using System;

namespace IxvoLia.Run
{
    public partial class FormulaCSRun : MarshalByRefObject
    {

    
        /// <summary>
        /// Checks 96 triples at once: each _01 value must be at least its _02 value plus the
        /// matching f value, give or take 0.00001. From 85 on, the f numbers are offset: _85 pairs
        /// with f_82, _86 with f_83, up to _100 with f_97. The triples are joined with &amp;&amp;,
        /// so evaluation stops at the first failing triple and the whole result is "False". This
        /// method has no guard, so it never returns string.Empty.
        /// </summary>
        public string Formula476(double j2_3_01_01, double j2_3_01_02,double j2_3f_01_01, double j2_3_02_01, double j2_3_02_02,double j2_3f_02_01, double j2_3_03_01, double j2_3_03_02,double j2_3f_03_01, double j2_3_04_01, double j2_3_04_02,double j2_3f_04_01, double j2_3_05_01, double j2_3_05_02,double j2_3f_05_01, double j2_3_06_01, double j2_3_06_02,double j2_3f_06_01, double j2_3_07_01, double j2_3_07_02,double j2_3f_07_01, double j2_3_08_01, double j2_3_08_02,double j2_3f_08_01, double j2_3_09_01, double j2_3_09_02,double j2_3f_09_01, double j2_3_10_01, double j2_3_10_02,double j2_3f_10_01, double j2_3_11_01, double j2_3_11_02,double j2_3f_11_01, double j2_3_12_01, double j2_3_12_02,double j2_3f_12_01, double j2_3_13_01, double j2_3_13_02,double j2_3f_13_01, double j2_3_14_01, double j2_3_14_02,double j2_3f_14_01, double j2_3_15_01, double j2_3_15_02,double j2_3f_15_01, double j2_3_16_01, double j2_3_16_02,double j2_3f_16_01, double j2_3_17_01, double j2_3_17_02,double j2_3f_17_01, double j2_3_18_01, double j2_3_18_02,double j2_3f_18_01, double j2_3_19_01, double j2_3_19_02,double j2_3f_19_01, double j2_3_20_01, double j2_3_20_02,double j2_3f_20_01, double j2_3_21_01, double j2_3_21_02,double j2_3f_21_01, double j2_3_22_01, double j2_3_22_02,double j2_3f_22_01, double j2_3_23_01, double j2_3_23_02,double j2_3f_23_01, double j2_3_24_01, double j2_3_24_02,double j2_3f_24_01, double j2_3_25_01, double j2_3_25_02,double j2_3f_25_01, double j2_3_26_01, double j2_3_26_02,double j2_3f_26_01, double j2_3_27_01, double j2_3_27_02,double j2_3f_27_01, double j2_3_28_01, double j2_3_28_02,double j2_3f_28_01, double j2_3_29_01, double j2_3_29_02,double j2_3f_29_01, double j2_3_30_01, double j2_3_30_02,double j2_3f_30_01, double j2_3_31_01, double j2_3_31_02,double j2_3f_31_01, double j2_3_32_01, double j2_3_32_02,double j2_3f_32_01, double j2_3_33_01, double j2_3_33_02,double j2_3f_33_01, double j2_3_34_01, double j2_3_34_02,double j2_3f_34_01, double j2_3_35_01, double j2_3_35_02,double j2_3f_35_01, double j2_3_36_01, double j2_3_36_02,double j2_3f_36_01, double j2_3_37_01, double j2_3_37_02,double j2_3f_37_01, double j2_3_38_01, double j2_3_38_02,double j2_3f_38_01, double j2_3_39_01, double j2_3_39_02,double j2_3f_39_01, double j2_3_40_01, double j2_3_40_02,double j2_3f_40_01, double j2_3_41_01, double j2_3_41_02,double j2_3f_41_01, double j2_3_42_01, double j2_3_42_02,double j2_3f_42_01, double j2_3_43_01, double j2_3_43_02,double j2_3f_43_01, double j2_3_44_01, double j2_3_44_02,double j2_3f_44_01, double j2_3_45_01, double j2_3_45_02,double j2_3f_45_01, double j2_3_46_01, double j2_3_46_02,double j2_3f_46_01, double j2_3_47_01, double j2_3_47_02,double j2_3f_47_01, double j2_3_48_01, double j2_3_48_02,double j2_3f_48_01, double j2_3_49_01, double j2_3_49_02,double j2_3f_49_01, double j2_3_50_01, double j2_3_50_02,double j2_3f_50_01, double j2_3_51_01, double j2_3_51_02,double j2_3f_51_01, double j2_3_52_01, double j2_3_52_02,double j2_3f_52_01, double j2_3_53_01, double j2_3_53_02,double j2_3f_53_01, double j2_3_54_01, double j2_3_54_02,double j2_3f_54_01, double j2_3_55_01, double j2_3_55_02,double j2_3f_55_01, double j2_3_56_01, double j2_3_56_02,double j2_3f_56_01, double j2_3_57_01, double j2_3_57_02,double j2_3f_57_01, double j2_3_58_01, double j2_3_58_02,double j2_3f_58_01, double j2_3_59_01, double j2_3_59_02,double j2_3f_59_01, double j2_3_60_01, double j2_3_60_02,double j2_3f_60_01, double j2_3_61_01, double j2_3_61_02,double j2_3f_61_01, double j2_3_62_01, double j2_3_62_02,double j2_3f_62_01, double j2_3_63_01, double j2_3_63_02,double j2_3f_63_01, double j2_3_64_01, double j2_3_64_02,double j2_3f_64_01, double j2_3_65_01, double j2_3_65_02,double j2_3f_65_01, double j2_3_66_01, double j2_3_66_02,double j2_3f_66_01, double j2_3_67_01, double j2_3_67_02,double j2_3f_67_01, double j2_3_68_01, double j2_3_68_02,double j2_3f_68_01, double j2_3_69_01, double j2_3_69_02,double j2_3f_69_01, double j2_3_70_01, double j2_3_70_02,double j2_3f_70_01, double j2_3_71_01, double j2_3_71_02,double j2_3f_71_01, double j2_3_72_01, double j2_3_72_02,double j2_3f_72_01, double j2_3_73_01, double j2_3_73_02,double j2_3f_73_01, double j2_3_74_01, double j2_3_74_02,double j2_3f_74_01, double j2_3_75_01, double j2_3_75_02,double j2_3f_75_01, double j2_3_76_01, double j2_3_76_02,double j2_3f_76_01, double j2_3_77_01, double j2_3_77_02,double j2_3f_77_01, double j2_3_78_01, double j2_3_78_02,double j2_3f_78_01, double j2_3_79_01, double j2_3_79_02,double j2_3f_79_01, double j2_3_80_01, double j2_3_80_02,double j2_3f_80_01, double j2_3_85_01, double j2_3_85_02,double j2_3f_82_01, double j2_3_86_01, double j2_3_86_02,double j2_3f_83_01, double j2_3_87_01, double j2_3_87_02,double j2_3f_84_01, double j2_3_88_01, double j2_3_88_02,double j2_3f_85_01, double j2_3_89_01, double j2_3_89_02,double j2_3f_86_01, double j2_3_90_01, double j2_3_90_02,double j2_3f_87_01, double j2_3_91_01, double j2_3_91_02,double j2_3f_88_01, double j2_3_92_01, double j2_3_92_02,double j2_3f_89_01, double j2_3_93_01, double j2_3_93_02,double j2_3f_90_01, double j2_3_94_01, double j2_3_94_02,double j2_3f_91_01, double j2_3_95_01, double j2_3_95_02,double j2_3f_92_01, double j2_3_96_01, double j2_3_96_02,double j2_3f_93_01, double j2_3_97_01, double j2_3_97_02,double j2_3f_94_01, double j2_3_98_01, double j2_3_98_02,double j2_3f_95_01, double j2_3_99_01, double j2_3_99_02,double j2_3f_96_01, double j2_3_100_01, double j2_3_100_02,double j2_3f_97_01)
        {
            // This initial value is overwritten on the next line, so Formula476 always returns
            // "True" or "False".
            string strReturn = string.Empty;
            // Example for one triple: _01 = 10, _02 = 7, f = 3 gives 10 - 10 = 0 >= -0.00001,
            // true. With f = 3.1 it gives -0.1, false, and the whole result becomes "False". A NaN
            // operand makes its comparison false.
            strReturn = ((j2_3_01_01-(j2_3_01_02+j2_3f_01_01) >= -0.00001) && (j2_3_02_01-(j2_3_02_02+j2_3f_02_01) >= -0.00001) && (j2_3_03_01-(j2_3_03_02+j2_3f_03_01) >= -0.00001) && (j2_3_04_01-(j2_3_04_02+j2_3f_04_01) >= -0.00001) && (j2_3_05_01-(j2_3_05_02+j2_3f_05_01) >= -0.00001) && (j2_3_06_01-(j2_3_06_02+j2_3f_06_01) >= -0.00001) && (j2_3_07_01-(j2_3_07_02+j2_3f_07_01) >= -0.00001) && (j2_3_08_01-(j2_3_08_02+j2_3f_08_01) >= -0.00001) && (j2_3_09_01-(j2_3_09_02+j2_3f_09_01) >= -0.00001) && (j2_3_10_01-(j2_3_10_02+j2_3f_10_01) >= -0.00001) && (j2_3_11_01-(j2_3_11_02+j2_3f_11_01) >= -0.00001) && (j2_3_12_01-(j2_3_12_02+j2_3f_12_01) >= -0.00001) && (j2_3_13_01-(j2_3_13_02+j2_3f_13_01) >= -0.00001) && (j2_3_14_01-(j2_3_14_02+j2_3f_14_01) >= -0.00001) && (j2_3_15_01-(j2_3_15_02+j2_3f_15_01) >= -0.00001) && (j2_3_16_01-(j2_3_16_02+j2_3f_16_01) >= -0.00001) && (j2_3_17_01-(j2_3_17_02+j2_3f_17_01) >= -0.00001) && (j2_3_18_01-(j2_3_18_02+j2_3f_18_01) >= -0.00001) && (j2_3_19_01-(j2_3_19_02+j2_3f_19_01) >= -0.00001) && (j2_3_20_01-(j2_3_20_02+j2_3f_20_01) >= -0.00001) && (j2_3_21_01-(j2_3_21_02+j2_3f_21_01) >= -0.00001) && (j2_3_22_01-(j2_3_22_02+j2_3f_22_01) >= -0.00001) && (j2_3_23_01-(j2_3_23_02+j2_3f_23_01) >= -0.00001) && (j2_3_24_01-(j2_3_24_02+j2_3f_24_01) >= -0.00001) && (j2_3_25_01-(j2_3_25_02+j2_3f_25_01) >= -0.00001) && (j2_3_26_01-(j2_3_26_02+j2_3f_26_01) >= -0.00001) && (j2_3_27_01-(j2_3_27_02+j2_3f_27_01) >= -0.00001) && (j2_3_28_01-(j2_3_28_02+j2_3f_28_01) >= -0.00001) && (j2_3_29_01-(j2_3_29_02+j2_3f_29_01) >= -0.00001) && (j2_3_30_01-(j2_3_30_02+j2_3f_30_01) >= -0.00001) && (j2_3_31_01-(j2_3_31_02+j2_3f_31_01) >= -0.00001) && (j2_3_32_01-(j2_3_32_02+j2_3f_32_01) >= -0.00001) && (j2_3_33_01-(j2_3_33_02+j2_3f_33_01) >= -0.00001) && (j2_3_34_01-(j2_3_34_02+j2_3f_34_01) >= -0.00001) && (j2_3_35_01-(j2_3_35_02+j2_3f_35_01) >= -0.00001) && (j2_3_36_01-(j2_3_36_02+j2_3f_36_01) >= -0.00001) && (j2_3_37_01-(j2_3_37_02+j2_3f_37_01) >= -0.00001) && (j2_3_38_01-(j2_3_38_02+j2_3f_38_01) >= -0.00001) && (j2_3_39_01-(j2_3_39_02+j2_3f_39_01) >= -0.00001) && (j2_3_40_01-(j2_3_40_02+j2_3f_40_01) >= -0.00001) && (j2_3_41_01-(j2_3_41_02+j2_3f_41_01) >= -0.00001) && (j2_3_42_01-(j2_3_42_02+j2_3f_42_01) >= -0.00001) && (j2_3_43_01-(j2_3_43_02+j2_3f_43_01) >= -0.00001) && (j2_3_44_01-(j2_3_44_02+j2_3f_44_01) >= -0.00001) && (j2_3_45_01-(j2_3_45_02+j2_3f_45_01) >= -0.00001) && (j2_3_46_01-(j2_3_46_02+j2_3f_46_01) >= -0.00001) && (j2_3_47_01-(j2_3_47_02+j2_3f_47_01) >= -0.00001) && (j2_3_48_01-(j2_3_48_02+j2_3f_48_01) >= -0.00001) && (j2_3_49_01-(j2_3_49_02+j2_3f_49_01) >= -0.00001) && (j2_3_50_01-(j2_3_50_02+j2_3f_50_01) >= -0.00001) && (j2_3_51_01-(j2_3_51_02+j2_3f_51_01) >= -0.00001) && (j2_3_52_01-(j2_3_52_02+j2_3f_52_01) >= -0.00001) && (j2_3_53_01-(j2_3_53_02+j2_3f_53_01) >= -0.00001) && (j2_3_54_01-(j2_3_54_02+j2_3f_54_01) >= -0.00001) && (j2_3_55_01-(j2_3_55_02+j2_3f_55_01) >= -0.00001) && (j2_3_56_01-(j2_3_56_02+j2_3f_56_01) >= -0.00001) && (j2_3_57_01-(j2_3_57_02+j2_3f_57_01) >= -0.00001) && (j2_3_58_01-(j2_3_58_02+j2_3f_58_01) >= -0.00001) && (j2_3_59_01-(j2_3_59_02+j2_3f_59_01) >= -0.00001) && (j2_3_60_01-(j2_3_60_02+j2_3f_60_01) >= -0.00001) && (j2_3_61_01-(j2_3_61_02+j2_3f_61_01) >= -0.00001) && (j2_3_62_01-(j2_3_62_02+j2_3f_62_01) >= -0.00001) && (j2_3_63_01-(j2_3_63_02+j2_3f_63_01) >= -0.00001) && (j2_3_64_01-(j2_3_64_02+j2_3f_64_01) >= -0.00001) && (j2_3_65_01-(j2_3_65_02+j2_3f_65_01) >= -0.00001) && (j2_3_66_01-(j2_3_66_02+j2_3f_66_01) >= -0.00001) && (j2_3_67_01-(j2_3_67_02+j2_3f_67_01) >= -0.00001) && (j2_3_68_01-(j2_3_68_02+j2_3f_68_01) >= -0.00001) && (j2_3_69_01-(j2_3_69_02+j2_3f_69_01) >= -0.00001) && (j2_3_70_01-(j2_3_70_02+j2_3f_70_01) >= -0.00001) && (j2_3_71_01-(j2_3_71_02+j2_3f_71_01) >= -0.00001) && (j2_3_72_01-(j2_3_72_02+j2_3f_72_01) >= -0.00001) && (j2_3_73_01-(j2_3_73_02+j2_3f_73_01) >= -0.00001) && (j2_3_74_01-(j2_3_74_02+j2_3f_74_01) >= -0.00001) && (j2_3_75_01-(j2_3_75_02+j2_3f_75_01) >= -0.00001) && (j2_3_76_01-(j2_3_76_02+j2_3f_76_01) >= -0.00001) && (j2_3_77_01-(j2_3_77_02+j2_3f_77_01) >= -0.00001) && (j2_3_78_01-(j2_3_78_02+j2_3f_78_01) >= -0.00001) && (j2_3_79_01-(j2_3_79_02+j2_3f_79_01) >= -0.00001) && (j2_3_80_01-(j2_3_80_02+j2_3f_80_01) >= -0.00001) && (j2_3_85_01-(j2_3_85_02+j2_3f_82_01) >= -0.00001) && (j2_3_86_01-(j2_3_86_02+j2_3f_83_01) >= -0.00001) && (j2_3_87_01-(j2_3_87_02+j2_3f_84_01) >= -0.00001) && (j2_3_88_01-(j2_3_88_02+j2_3f_85_01) >= -0.00001) && (j2_3_89_01-(j2_3_89_02+j2_3f_86_01) >= -0.00001) && (j2_3_90_01-(j2_3_90_02+j2_3f_87_01) >= -0.00001) && (j2_3_91_01-(j2_3_91_02+j2_3f_88_01) >= -0.00001) && (j2_3_92_01-(j2_3_92_02+j2_3f_89_01) >= -0.00001) && (j2_3_93_01-(j2_3_93_02+j2_3f_90_01) >= -0.00001) && (j2_3_94_01-(j2_3_94_02+j2_3f_91_01) >= -0.00001) && (j2_3_95_01-(j2_3_95_02+j2_3f_92_01) >= -0.00001) && (j2_3_96_01-(j2_3_96_02+j2_3f_93_01) >= -0.00001) && (j2_3_97_01-(j2_3_97_02+j2_3f_94_01) >= -0.00001) && (j2_3_98_01-(j2_3_98_02+j2_3f_95_01) >= -0.00001) && (j2_3_99_01-(j2_3_99_02+j2_3f_96_01) >= -0.00001) && (j2_3_100_01-(j2_3_100_02+j2_3f_97_01) >= -0.00001)).ToString();
            return strReturn;
        }      

            
            
        
        /// <summary>
        /// Returns j1_1_02_01 as text; Formula48 tests this same value.
        /// </summary>
        public string Formula1473cebe4b8ab4593ba8f248b949d3416(double j1_1_02_01)
        {
            string strReturn = string.Empty;
            strReturn = j1_1_02_01.ToString();
            return strReturn;
        }      

            
            
        
        /// <summary>
        /// Returns j1_1_13_01 as text, the value Formula48 compares once its guard passes.
        /// </summary>
        public string Formula26e2d486e42354c82b1c3c60c637ff929(double j1_1_13_01)
        {
            string strReturn = string.Empty;
            strReturn = j1_1_13_01.ToString();
            return strReturn;
        }      

        /// <summary>
        /// Applies only when j1_1_02_01 is zero within 0.00001. It then reports whether j1_1_13_01
        /// is also zero within that margin. For example, 0 and 0.000004 give "True", and 0 and 0.5
        /// give "False".
        /// </summary>
        public string Formula48(double j1_1_02_01, double j1_1_13_01)
        {
            // Stays empty when the guard fails, so the caller can tell "rule not applicable" apart
            // from "False".
            string strReturn = string.Empty;
            // Subtracting 0 changes nothing, so this is simply |j1_1_02_01| < 0.00001. A value of
            // 0.00002 is already outside the margin and gives an empty result.
            if(Math.Abs(j1_1_02_01-0) < 0.00001)
              strReturn = (Math.Abs(j1_1_13_01-0) < 0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns j1_1_42_01 as text, the value that gates Formula36.
        /// </summary>
        public string Formula22c6e3a8ba04748e7a3548ad6d65a793b(double j1_1_42_01)
        {
            string strReturn = string.Empty;
            strReturn = j1_1_42_01.ToString();
            return strReturn;
        }      

            
            
        
        /// <summary>
        /// Returns j1_1_36_01 as text, the value Formula36 tests.
        /// </summary>
        public string Formula276efddd21544279a5dea83ab2668f1519777a4a497c47a4b4a8878f1524a630(double j1_1_36_01)
        {
            string strReturn = string.Empty;
            strReturn = j1_1_36_01.ToString();
            return strReturn;
        }      

        /// <summary>
        /// When j1_1_42_01 is positive by more than 0.00001, reports whether j1_1_36_01 is positive
        /// by more than 0.00001 as well. A zero or negative j1_1_42_01 gives an empty string, not
        /// "False".
        /// </summary>
        public string Formula36(double j1_1_42_01, double j1_1_36_01)
        {
            string strReturn = string.Empty;
            // The test is signed, not Math.Abs, so -5 fails the guard just as 0 does.
            if((j1_1_42_01-0) > 0.00001)
              strReturn = (j1_1_36_01-0 > 0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns the sum j1_1_14_01 + j1_1_21_01, the same sum Formula90 uses as its guard.
        /// </summary>
        public string Formula1c2fdc7adbf6d4bd88af3ad5eb8b7cdfe(double j1_1_14_01, double j1_1_21_01)
        {
            string strReturn = string.Empty;
            strReturn = (j1_1_14_01 + j1_1_21_01).ToString();
            return strReturn;
        }      

            
            
        
        /// <summary>
        /// Returns j1_3_20_01 as text, the value Formula90 compares with 2000.
        /// </summary>
        public string Formula2be01e11585d242c1baa3f3ef889674b6(double j1_3_20_01)
        {
            string strReturn = string.Empty;
            strReturn = j1_3_20_01.ToString();
            return strReturn;
        }      

        /// <summary>
        /// Applies only when xxlbdm is not "12" and j1_1_14_01 + j1_1_21_01 is positive. It then
        /// reports whether j1_3_20_01 exceeds 2000 by more than 0.00001.
        /// </summary>
        public string Formula90(string xxlbdm, double j1_1_14_01, double j1_1_21_01, double j1_3_20_01)
        {
            string strReturn = string.Empty;
            // A null xxlbdm also passes this != test. The nested ifs without braces make each
            // condition a precondition of the next. Example: j1_3_20_01 = 2000.000005 gives
            // "False", because 0.000005 is not more than 0.00001.
            if(xxlbdm != "12")
              if((j1_1_14_01 + j1_1_21_01-0) > 0.00001)
                strReturn = (j1_3_20_01-2000 > 0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns the four-value sum that Formula109 uses as its first guard.
        /// </summary>
        public string Formula1716b2105c57c4807b28bcf47ac2d792a(double j1_1_02_01, double j1_1_07_01, double j1_1_14_01, double j1_1_21_01)
        {
            string strReturn = string.Empty;
            strReturn = (j1_1_02_01 + j1_1_07_01 + j1_1_14_01 + j1_1_21_01).ToString();
            return strReturn;
        }      

            
            
        
        /// <summary>
        /// Returns j1_3_02_01 as text, the second guard value of Formula109.
        /// </summary>
        public string Formula26f93864e996846999abe22cdc5168cd4(double j1_3_02_01)
        {
            string strReturn = string.Empty;
            strReturn = j1_3_02_01.ToString();
            return strReturn;
        }      

            
            
        
        /// <summary>
        /// Returns the difference j1_3_02_01 - j1_3_81_01 that Formula109 compares with zero.
        /// </summary>
        public string Formula300318e36a60041a9a85860eea50c0bb5(double j1_3_02_01, double j1_3_81_01)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3_02_01 - j1_3_81_01).ToString();
            return strReturn;
        }      

        /// <summary>
        /// Requires both the four-value sum and j1_3_02_01 to be positive. It then reports whether
        /// j1_3_02_01 is greater than j1_3_81_01 by more than 0.00001. Example: 50 and 49.99 give
        /// 0.01, which is "True"; 50 and 50 give "False".
        /// </summary>
        public string Formula109(double j1_1_02_01, double j1_1_07_01, double j1_1_14_01, double j1_1_21_01, double j1_3_02_01, double j1_3_81_01)
        {
            string strReturn = string.Empty;
            if((j1_1_02_01 + j1_1_07_01 + j1_1_14_01 + j1_1_21_01-0) > 0.00001)
              if((j1_3_02_01-0) > 0.00001)
                strReturn = (j1_3_02_01 - j1_3_81_01-0 > 0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns j2_1_40_01 as text; it is the guard of Formula292 and the numerator in
        /// Formula309.
        /// </summary>
        public string Formula1f7c4a7cfa0ac4d998a8963fb27fcb103(double j2_1_40_01)
        {
            string strReturn = string.Empty;
            strReturn = j2_1_40_01.ToString();
            return strReturn;
        }      

            
            
        
        /// <summary>
        /// Returns j2_1_46_01 as text, the value Formula292 tests.
        /// </summary>
        public string Formula2505e039d963a43e68ec15f0804b8c33e(double j2_1_46_01)
        {
            string strReturn = string.Empty;
            strReturn = j2_1_46_01.ToString();
            return strReturn;
        }      

        /// <summary>
        /// When j2_1_40_01 is positive, reports whether j2_1_46_01 is positive too; a zero or
        /// negative j2_1_40_01 gives an empty result.
        /// </summary>
        public string Formula292(double j2_1_40_01, double j2_1_46_01)
        {
            string strReturn = string.Empty;
            if((j2_1_40_01-0) > 0.00001)
              strReturn = (j2_1_46_01-0 > 0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns j2_1_20_01 as text, the divisor that Formula309 checks before dividing.
        /// </summary>
        public string Formula141a31ca3cf304246939fee7d621c88a8(double j2_1_20_01)
        {
            string strReturn = string.Empty;
            strReturn = j2_1_20_01.ToString();
            return strReturn;
        }      

            
            
        
        /// <summary>
        /// Divides j2_1_40_01 by j2_1_20_01 with no guard. With doubles, a zero divisor gives
        /// Infinity or NaN in the text rather than an exception.
        /// </summary>
        public string Formula28529e584e9e54a5083667452683c28ce(double j2_1_40_01, double j2_1_20_01)
        {
            string strReturn = string.Empty;
            strReturn = (j2_1_40_01 / j2_1_20_01).ToString();
            return strReturn;
        }      

        /// <summary>
        /// Applies when subs(xxlbdm, 1, 1) equals "2", xxlbdm is not "24" and j2_1_20_01 is
        /// positive. It then checks that j2_1_40_01 / j2_1_20_01 lies above 10 and at most 90, each
        /// limit with a 0.00001 margin.
        /// </summary>
        public string Formula309(string xxlbdm, double j2_1_20_01, double j2_1_40_01)
        {
            string strReturn = string.Empty;
            // The positive-divisor guard sits before the division, so the check itself never
            // divides by zero. Example: 40 / 2 = 20 gives "True", 200 / 2 = 100 gives "False", and
            // exactly 90 gives "True".
            if(subs(xxlbdm, 1, 1) == "2")
              if(xxlbdm != "24")
                if((j2_1_20_01-0) > 0.00001)
                  strReturn = (j2_1_40_01 / j2_1_20_01-10 > 0.00001 && j2_1_40_01 / j2_1_20_01-90 <= 0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns j2_3_22_01 + j2_3_24_01, the sum Formula459 requires to be zero.
        /// </summary>
        public string Formula1ab4bf0ac6c9148238a83bcbfbcae8b99(double j2_3_22_01, double j2_3_24_01)
        {
            string strReturn = string.Empty;
            strReturn = (j2_3_22_01 + j2_3_24_01).ToString();
            return strReturn;
        }      

        /// <summary>
        /// For xxlbdm exactly "8", reports whether j2_3_22_01 + j2_3_24_01 is zero within 0.00001.
        /// Any other code, including null, gives an empty string. Values 3 and -3 also sum to zero
        /// and so pass.
        /// </summary>
        public string Formula459(string xxlbdm, double j2_3_22_01, double j2_3_24_01)
        {
            string strReturn = string.Empty;
            if(xxlbdm == "8")
              strReturn = (Math.Abs(j2_3_22_01 + j2_3_24_01-0) < 0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns j2_3_20_01 as text for Formula457.
        /// </summary>
        public string Formula124a2f17764da4968b62f0bb9dbf94488(double j2_3_20_01)
        {
            string strReturn = string.Empty;
            strReturn = j2_3_20_01.ToString();
            return strReturn;
        }      

        /// <summary>
        /// When subs(xxlbdm, 1, 2) equals "42" or "62", reports whether j2_3_20_01 is zero within
        /// 0.00001.
        /// </summary>
        public string Formula457(string xxlbdm, double j2_3_20_01)
        {
            string strReturn = string.Empty;
            // subs is called again for the second comparison only when the first comparison is
            // false.
            if(subs(xxlbdm, 1, 2) == "42" || subs(xxlbdm, 1, 2) == "62")
              strReturn = (Math.Abs(j2_3_20_01-0) < 0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns j2_3_20_01 as text for Formula458, the same value that Formula457 uses.
        /// </summary>
        public string Formula116aa80635df046a0ba6758a2ce555952(double j2_3_20_01)
        {
            string strReturn = string.Empty;
            strReturn = j2_3_20_01.ToString();
            return strReturn;
        }      

        /// <summary>
        /// Same zero test on j2_3_20_01 as Formula457, but applied when subs(xxlbdm, 1, 2) equals
        /// "93".
        /// </summary>
        public string Formula458(string xxlbdm, double j2_3_20_01)
        {
            string strReturn = string.Empty;
            if(subs(xxlbdm, 1, 2) == "93")
              strReturn = (Math.Abs(j2_3_20_01-0) < 0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns j2_1_08_01 + j2_1_20_01, the headcount-style sum that gates Formula351.
        /// </summary>
        public string Formula18093c5fe23bb485d87f1d5e3745e370b(double j2_1_08_01, double j2_1_20_01)
        {
            string strReturn = string.Empty;
            strReturn = (j2_1_08_01 + j2_1_20_01).ToString();
            return strReturn;
        }      

            
            
        
        /// <summary>
        /// Returns j2_2_23_01 as text, the value Formula351 requires to be positive.
        /// </summary>
        public string Formula22969e860d202437290984798661e54de(double j2_2_23_01)
        {
            string strReturn = string.Empty;
            strReturn = j2_2_23_01.ToString();
            return strReturn;
        }      

        /// <summary>
        /// Needs three things: a positive sum, one code condition and subs(xxlbdm, 1, 1) equal to
        /// "2". If all hold, it reports whether j2_2_23_01 is positive.
        /// </summary>
        public string Formula351(double j2_1_08_01, double j2_1_20_01, string lsgxdm, string dqdm, string xxlbdm, double j2_2_23_01)
        {
            string strReturn = string.Empty;
            // The code condition holds when compare on lsgxdm and the six-code list is not "0" and
            // subs(dqdm, 5, 2) is "00", or when lsgxdm is "25". Because of the ||, a "25" passes
            // regardless of dqdm.
            if((j2_1_08_01 + j2_1_20_01-0) > 0.00001)
              if((compare(lsgxdm, new string[] { "11", "12", "14", "21", "22", "24" }) != "0" && subs(dqdm, 5, 2) == "00") || lsgxdm == "25")
                if(subs(xxlbdm, 1, 1) == "2")
                  strReturn = (j2_2_23_01-0 > 0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns the same j2_1_08_01 + j2_1_20_01 sum, here for Formula352.
        /// </summary>
        public string Formula1d22f4d0e44bb4c9b8583ec4f5b636f4b(double j2_1_08_01, double j2_1_20_01)
        {
            string strReturn = string.Empty;
            strReturn = (j2_1_08_01 + j2_1_20_01).ToString();
            return strReturn;
        }      

            
            
        
        /// <summary>
        /// Returns j2_2_23_01 as text for Formula352.
        /// </summary>
        public string Formula26c13a7724a56436c9bef945d21a3e3f4(double j2_2_23_01)
        {
            string strReturn = string.Empty;
            strReturn = j2_2_23_01.ToString();
            return strReturn;
        }      

        /// <summary>
        /// Works like Formula351, but the code condition needs subs(dqdm, 5, 2) not equal to "00"
        /// and subs(cxfldm, 1, 2) equal to "11". lsgxdm "25" gets no bypass here.
        /// </summary>
        public string Formula352(double j2_1_08_01, double j2_1_20_01, string lsgxdm, string dqdm, string cxfldm, string xxlbdm, double j2_2_23_01)
        {
            string strReturn = string.Empty;
            // The four conditions are joined with && and evaluated left to right, so the later
            // subs calls run only while the earlier tests hold.
            if((j2_1_08_01 + j2_1_20_01-0) > 0.00001)
              if(compare(lsgxdm, new string[] { "11", "12", "14", "21", "22", "24" }) != "0" && subs(dqdm, 5, 2) != "00" && subs(cxfldm, 1, 2) == "11" && subs(xxlbdm, 1, 1) == "2")
                strReturn = (j2_2_23_01-0 > 0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns the j2_1_08_01 + j2_1_20_01 sum that Formula342 tests.
        /// </summary>
        public string Formula1ec48d8679b684912b9ea1ce4ba41db88(double j2_1_08_01, double j2_1_20_01)
        {
            string strReturn = string.Empty;
            strReturn = (j2_1_08_01 + j2_1_20_01).ToString();
            return strReturn;
        }      

            
            
        
        /// <summary>
        /// Divides j2_2_23_01 by a weighted average of the two counts: 8 parts j2_1_08_01 and 4
        /// parts j2_1_20_01, over 12. This is the same quotient Formula342 compares with 3000.
        /// </summary>
        public string Formula2db036a217c9c446a9def84a70a2d1d7a(double j2_2_23_01, double j2_1_08_01, double j2_1_20_01)
        {
            string strReturn = string.Empty;
            strReturn = (j2_2_23_01 / ((j2_1_08_01*8 + j2_1_20_01*4) / 12)).ToString();
            return strReturn;
        }      

        /// <summary>
        /// For lsgxdm in 11, 12, 21 or 22 and xxlbdm in 211, 212, 22 or 23, checks that the
        /// weighted quotient is below 3000. Example: counts 10 and 4 give (80 + 16) / 12 = 8, so
        /// j2_2_23_01 = 20000 gives 2500 and "True".
        /// </summary>
        public string Formula342(double j2_1_08_01, double j2_1_20_01, string lsgxdm, string xxlbdm, double j2_2_23_01)
        {
            string strReturn = string.Empty;
            // Unlike the other guards here, this one uses Math.Abs, so a negative sum such as -3
            // also passes.
            if(Math.Abs(j2_1_08_01 + j2_1_20_01-0) > 0.00001)
              if(lsgxdm == "11" || lsgxdm == "12" || lsgxdm == "21" || lsgxdm == "22")
                if(xxlbdm == "211" || xxlbdm == "212" || xxlbdm == "22" || xxlbdm == "23")
                  strReturn = (j2_2_23_01 / ((j2_1_08_01*8 + j2_1_20_01*4) / 12)-3000 < -0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns the count sum for Formula344.
        /// </summary>
        public string Formula183b0916155d24f1a85c24c09ac81e883(double j2_1_08_01, double j2_1_20_01)
        {
            string strReturn = string.Empty;
            strReturn = (j2_1_08_01 + j2_1_20_01).ToString();
            return strReturn;
        }      

            
            
        
        /// <summary>
        /// Returns the weighted quotient that Formula344 compares with 15000.
        /// </summary>
        public string Formula2885df5e21b3241d3ae91b56f727dfb86(double j2_2_23_01, double j2_1_08_01, double j2_1_20_01)
        {
            string strReturn = string.Empty;
            strReturn = (j2_2_23_01 / ((j2_1_08_01*8 + j2_1_20_01*4) / 12)).ToString();
            return strReturn;
        }      

        /// <summary>
        /// For xxlbdm "8", lsgxdm 14, 24 or 25 and a positive count sum, checks that the weighted
        /// quotient is below 15000 by more than 0.00001. A quotient of exactly 15000 gives "False".
        /// </summary>
        public string Formula344(string xxlbdm, string lsgxdm, double j2_1_08_01, double j2_1_20_01, double j2_2_23_01)
        {
            string strReturn = string.Empty;
            if(xxlbdm == "8")
              if(lsgxdm == "14" || lsgxdm == "24" || lsgxdm == "25")
                if((j2_1_08_01 + j2_1_20_01-0) > 0.00001)
                  strReturn = (j2_2_23_01 / ((j2_1_08_01*8 + j2_1_20_01*4) / 12)-15000 < -0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns the count sum for Formula345.
        /// </summary>
        public string Formula18971742ca46145b9a43980fab62c8eff(double j2_1_08_01, double j2_1_20_01)
        {
            string strReturn = string.Empty;
            strReturn = (j2_1_08_01 + j2_1_20_01).ToString();
            return strReturn;
        }      

            
            
        
        /// <summary>
        /// Returns the weighted quotient that Formula345 compares with 8000.
        /// </summary>
        public string Formula28bab33be17f440b3b1672854be781319(double j2_2_23_01, double j2_1_08_01, double j2_1_20_01)
        {
            string strReturn = string.Empty;
            strReturn = (j2_2_23_01 / ((j2_1_08_01*8 + j2_1_20_01*4) / 12)).ToString();
            return strReturn;
        }      

        /// <summary>
        /// Same shape as Formula344, but for lsgxdm 11, 12, 21 or 22 and a limit of 8000. Example:
        /// counts 3 and 3 give (24 + 12) / 12 = 3, so j2_2_23_01 = 30000 gives 10000 and "False".
        /// </summary>
        public string Formula345(string xxlbdm, string lsgxdm, double j2_1_08_01, double j2_1_20_01, double j2_2_23_01)
        {
            string strReturn = string.Empty;
            if(xxlbdm == "8")
              if(lsgxdm == "11" || lsgxdm == "12" || lsgxdm == "21" || lsgxdm == "22")
                if((j2_1_08_01 + j2_1_20_01-0) > 0.00001)
                  strReturn = (j2_2_23_01 / ((j2_1_08_01*8 + j2_1_20_01*4) / 12)-8000 < -0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns the count sum for Formula346.
        /// </summary>
        public string Formula17af49c1cbc134c69b92d9158758a6b6e(double j2_1_08_01, double j2_1_20_01)
        {
            string strReturn = string.Empty;
            strReturn = (j2_1_08_01 + j2_1_20_01).ToString();
            return strReturn;
        }      

            
            
        
        /// <summary>
        /// Returns the weighted quotient that Formula346 compares with 5000.
        /// </summary>
        public string Formula2b65c56e4f9764c3aaf89dd2c0a30ed83(double j2_2_23_01, double j2_1_08_01, double j2_1_20_01)
        {
            string strReturn = string.Empty;
            strReturn = (j2_2_23_01 / ((j2_1_08_01*8 + j2_1_20_01*4) / 12)).ToString();
            return strReturn;
        }      

        /// <summary>
        /// Applies when compare on lsgxdm and the list 14, 24, 25 does not return "0", and xxlbdm
        /// is one of five codes. It then checks that the weighted quotient is below 5000.
        /// </summary>
        public string Formula346(double j2_1_08_01, double j2_1_20_01, string lsgxdm, string xxlbdm, double j2_2_23_01)
        {
            string strReturn = string.Empty;
            if((j2_1_08_01 + j2_1_20_01-0) > 0.00001)
              if(compare(lsgxdm, new string[] { "14", "24", "25" }) != "0")
                if(xxlbdm == "211" || xxlbdm == "212" || xxlbdm == "22" || xxlbdm == "23" || xxlbdm == "24")
                  strReturn = (j2_2_23_01 / ((j2_1_08_01*8 + j2_1_20_01*4) / 12)-5000 < -0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns j2_1_41_01 as text for Formula313.
        /// </summary>
        public string Formula1cb7d80e49df846fd9a46c31b97b0ddec(double j2_1_41_01)
        {
            string strReturn = string.Empty;
            strReturn = j2_1_41_01.ToString();
            return strReturn;
        }      

        /// <summary>
        /// For xxlbdm "91" or "92", reports whether j2_1_41_01 is below 100000000 by more than
        /// 0.00001.
        /// </summary>
        public string Formula313(string xxlbdm, double j2_1_41_01)
        {
            string strReturn = string.Empty;
            if(xxlbdm == "91" || xxlbdm == "92")
              strReturn = (j2_1_41_01-100000000 < -0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns j2_1_01_01 as text, the value Formula896 requires to be zero.
        /// </summary>
        public string Formula1c86d9a7f25a94046a5cb2b3bd6d18e59(double j2_1_01_01)
        {
            string strReturn = string.Empty;
            strReturn = j2_1_01_01.ToString();
            return strReturn;
        }      

            
            
        
        /// <summary>
        /// Returns j2_1_41_01 as text, the value Formula896 range-checks.
        /// </summary>
        public string Formula204d53578f68e4b61b0c3ee60ac016d4b(double j2_1_41_01)
        {
            string strReturn = string.Empty;
            strReturn = j2_1_41_01.ToString();
            return strReturn;
        }      

        /// <summary>
        /// Applies to any xxlbdm outside the six listed codes, including null, and only when
        /// j2_1_01_01 is zero. It then checks that 1000 &lt; j2_1_41_01 &lt; 1000000000, both
        /// limits strict by 0.00001. Example: exactly 1000 gives "False" and 5000 gives "True".
        /// </summary>
        public string Formula896(string xxlbdm, double j2_1_01_01, double j2_1_41_01)
        {
            string strReturn = string.Empty;
            if(xxlbdm != "91" && xxlbdm != "92" && xxlbdm != "931" && xxlbdm != "932" && xxlbdm != "933" && xxlbdm != "934")
              if(Math.Abs(j2_1_01_01-0) < 0.00001)
                strReturn = (j2_1_41_01-1000 > 0.00001 && j2_1_41_01-1000000000 < -0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns j2_1_07_01 as text for Formula322.
        /// </summary>
        public string Formula199f96c3e88294a29b4cce7862af2bc6c(double j2_1_07_01)
        {
            string strReturn = string.Empty;
            strReturn = j2_1_07_01.ToString();
            return strReturn;
        }      

        /// <summary>
        /// Applies when lsgxdm is "21" and xxlbdm is "91" or "92". It then reports whether
        /// j2_1_07_01 is at most 200; the margin lets 200.000005 through as "True".
        /// </summary>
        public string Formula322(string lsgxdm, string xxlbdm, double j2_1_07_01)
        {
            string strReturn = string.Empty;
            if(lsgxdm == "21")
              if(xxlbdm == "91" || xxlbdm == "92")
                strReturn = (j2_1_07_01-200 <= 0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns j2_1_50_01 as text for Formula323.
        /// </summary>
        public string Formula1abcfa9be8ac640898f232178608a42dc(double j2_1_50_01)
        {
            string strReturn = string.Empty;
            strReturn = j2_1_50_01.ToString();
            return strReturn;
        }      

        /// <summary>
        /// For xxlbdm 931 to 934, reports whether j2_1_50_01 is nonzero beyond 0.00001 in either
        /// direction, so -1 also gives "True".
        /// </summary>
        public string Formula323(string xxlbdm, double j2_1_50_01)
        {
            string strReturn = string.Empty;
            if(xxlbdm == "931" || xxlbdm == "932" || xxlbdm == "933" || xxlbdm == "934")
              strReturn = (Math.Abs(j2_1_50_01-0) > 0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns j2_1_49_01 as text for Formula813.
        /// </summary>
        public string Formula14f786e3d3cab4eaebeb39a47049d6431(double j2_1_49_01)
        {
            string strReturn = string.Empty;
            strReturn = j2_1_49_01.ToString();
            return strReturn;
        }      

        /// <summary>
        /// Applies to every xxlbdm outside the twelve listed codes, null included, since each !=
        /// test is then true. For those codes, it reports whether j2_1_49_01 is zero within
        /// 0.00001.
        /// </summary>
        public string Formula813(string xxlbdm, double j2_1_49_01)
        {
            string strReturn = string.Empty;
            if(xxlbdm != "211" && xxlbdm != "212" && xxlbdm != "22" && xxlbdm != "23" && xxlbdm != "24" && xxlbdm != "421" && xxlbdm != "422" && xxlbdm != "62" && xxlbdm != "931" && xxlbdm != "932" && xxlbdm != "933" && xxlbdm != "934")
              strReturn = (Math.Abs(j2_1_49_01-0) < 0.00001).ToString();
            
            return strReturn;
        }
        
            
            
        
        /// <summary>
        /// Returns j2_1_16_01 as text using double.ToString, like the other one-value methods.
        /// </summary>
        public string Formula093d4e922e0c4935a99b82699c737a0a5f83ede83f5343bdbd22ae49201ba3d5(double j2_1_16_01)
        {
            string strReturn = string.Empty;
            strReturn = j2_1_16_01.ToString();
            return strReturn;
        }      
    }
}
