/*
 * Evaluates validation rules over numeric report fields and returns each outcome as text. Most
 * numbered FormulaNNN methods first apply a guard, such as a positive or nonzero value, a code
 * list passed to compare, or an equality test on xxlbdm. They then return "True" or "False" from
 * bool.ToString(), or an empty string when the guard does not hold, so callers must read "" as
 * "rule not applied" and not as a failure. The other methods return a single input, a sum or the
 * ratio a rule tests, formatted with double.ToString(). All comparisons use a fixed tolerance of
 * 0.00001 instead of exact equality, and each rule chooses strict or inclusive bounds. The methods
 * read only their arguments, so they can be called in any order, and deriving from
 * MarshalByRefObject lets instances be used by reference across application domain boundaries.
 */
using System;

namespace IxvoLia.Run
{
    public partial class FormulaCSRun : MarshalByRefObject
    {
        //公式 CSJ501101 -> 543
        public string Formula543(double j5_01_01, double j5_03_01)
        {
            // The result starts empty and stays empty when either input fails the guard below, so
            // the caller gets "" and not "False" for a rule that does not apply.
            string _result = string.Empty;
        
            // Both values must exceed zero by more than the 0.00001 tolerance, so a zero or
            // negative j5_01_01 never reaches the division on the next line and cannot turn it
            // into Infinity or NaN.
            if(((j5_01_01 - 0) > 0.00001) && ((j5_03_01 - 0) > 0.00001))
            {
               // True only for a ratio strictly between 400 and 20000, each bound tightened by the
               // tolerance. Example: j5_01_01 = 10 and j5_03_01 = 5000 give 500, which passes both
               // tests, so "True". A ratio of exactly 400 gives 400 - 400 = 0, which is not >
               // 0.00001, so "False".
               _result = (((((j5_03_01/j5_01_01)-(400))>0.00001) && (((j5_03_01/j5_01_01)-(20000))<-0.00001))).ToString();
            }
        
        
            return _result;
        }
        
        //公式 CSJ501101 -> 10fa2c9ebb3aa4df5a95d57bd2288d375
        public string Formula10fa2c9ebb3aa4df5a95d57bd2288d375(double j5_01_01)
        {
            string _result = string.Empty;
        
        
            // Returns the raw value as text for display beside the rule result. double.ToString()
            // uses the current culture, so the decimal separator in the returned string depends on
            // the machine's settings.
            _result = j5_01_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ501101 -> 2fe33dd535a5146ae8f070e3b988d1570
        public string Formula2fe33dd535a5146ae8f070e3b988d1570(double j5_05_01)
        {
            string _result = string.Empty;
        
        
            // Display value of j5_05_01 for Formula544, formatted the same culture-dependent way.
            _result = j5_05_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ501101 -> 38b3cfc6043e54cc2ad6724656d5a8592
        public string Formula38b3cfc6043e54cc2ad6724656d5a8592(double j5_05_01, double j5_01_01)
        {
            string _result = string.Empty;
        
        
            // This is the ratio Formula544 tests, but without its guard: when j5_01_01 is zero,
            // double division returns Infinity or NaN and ToString() renders that as text instead
            // of throwing.
            _result = (j5_05_01/j5_01_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ501101 -> 544
        public string Formula544(double j5_01_01, double j5_05_01)
        {
            string _result = string.Empty;
        
            // This is the same positivity guard as Formula543, here protecting the division by
            // j5_01_01 below.
            if(((j5_01_01 - 0) > 0.00001) && ((j5_05_01 - 0) > 0.00001))
            {
               // This is the same strict 400 to 20000 window as Formula543, applied to j5_05_01.
               // Example: 2 and 50000 give 25000, which is above 20000 by more than the tolerance,
               // so "False".
               _result = (((((j5_05_01/j5_01_01)-(400))>0.00001) && (((j5_05_01/j5_01_01)-(20000))<-0.00001))).ToString();
            }
        
        
            return _result;
        }
        
        //公式 CSJ501101 -> 1188c1064f94442e4ae3d7f0a7b021d27
        public string Formula1188c1064f94442e4ae3d7f0a7b021d27(double j5_01_01)
        {
            string _result = string.Empty;
        
        
            _result = j5_01_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ501101 -> 29f27b147f99945238b15b6d09f96ee71
        public string Formula29f27b147f99945238b15b6d09f96ee71(double j5_07_01)
        {
            string _result = string.Empty;
        
        
            _result = j5_07_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ501101 -> 3debaefc466744c24b0973329a817bb56
        public string Formula3debaefc466744c24b0973329a817bb56(double j5_07_01, double j5_01_01)
        {
            string _result = string.Empty;
        
        
            // This is the ratio Formula545 tests, unguarded like the other ratio helpers, so a
            // zero divisor yields Infinity or NaN text.
            _result = (j5_07_01/j5_01_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ501101 -> 545
        public string Formula545(double j5_01_01, double j5_07_01)
        {
            string _result = string.Empty;
        
            // The guard requires both values to be positive beyond the tolerance before the ratio
            // is taken.
            if(((j5_01_01 - 0) > 0.00001) && ((j5_07_01 - 0) > 0.00001))
            {
               // The lower bound stays at 400, but the upper bound is 50000, wider than the 20000
               // in Formula543 and Formula544. Example: 10 and 40000 give 4000, so "True".
               _result = (((((j5_07_01/j5_01_01)-(400))>0.00001) && (((j5_07_01/j5_01_01)-(50000))<-0.00001))).ToString();
            }
        
        
            return _result;
        }
        
        //公式 CSJ501101 -> 122f7cfdb62304b4080a1312fd9b42ef1
        public string Formula122f7cfdb62304b4080a1312fd9b42ef1(double j5_05_01)
        {
            string _result = string.Empty;
        
        
            _result = j5_05_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ501101 -> 546
        public string Formula546(double j5_05_01)
        {
            string _result = string.Empty;
        
        
            // There is no guard, so a text result is always produced. It is "True" when j5_05_01
            // is below 1000000000000 by more than 0.00001, and "False" for that value itself or
            // anything larger.
            _result = (((j5_05_01-(1000000000000))<-0.00001)).ToString();
        
            return _result;
        }
        
        //公式 CSJB01101 -> 19bcd5b4e2e864cc9af65933026897ebd
        public string Formula19bcd5b4e2e864cc9af65933026897ebd(double jb_01_01)
        {
            string _result = string.Empty;
        
        
            // Each of the next four helpers returns one input of Formula547 unchanged as text.
            _result = jb_01_01.ToString();
        
            return _result;
        }
        
        //公式 CSJB01101 -> 2798d935af805445a8761ab2c63af9966
        public string Formula2798d935af805445a8761ab2c63af9966(double jb_02_01)
        {
            string _result = string.Empty;
        
        
            _result = jb_02_01.ToString();
        
            return _result;
        }
        
        //公式 CSJB01101 -> 3ee20ec920cd54afc8bdd2cf7fd028c98
        public string Formula3ee20ec920cd54afc8bdd2cf7fd028c98(double jb_03_01)
        {
            string _result = string.Empty;
        
        
            _result = jb_03_01.ToString();
        
            return _result;
        }
        
        //公式 CSJB01101 -> 4b2295d0d86714669b3eb370206c1f604
        public string Formula4b2295d0d86714669b3eb370206c1f604(double jb_04_01)
        {
            string _result = string.Empty;
        
        
            _result = jb_04_01.ToString();
        
            return _result;
        }
        
        //公式 CSJB01101 -> 547
        public string Formula547(double jb_01_01, double jb_02_01, double jb_03_01, double jb_04_01)
        {
            string _result = string.Empty;
        
        
            // Each pair must satisfy first ≥ second, and the first may fall short by up to
            // 0.00001. Example: 5 against 5.000005 gives -0.000005, which is ≥ -0.00001, so that
            // pair passes. && skips the second pair once the first fails, and the result is
            // "False" either way.
            _result = (((jb_01_01-(jb_02_01))>=-0.00001) && ((jb_03_01-(jb_04_01))>=-0.00001)).ToString();
        
            return _result;
        }
        
        //公式 CSJ201109 -> 1c3090c814f9e491b88002cc240cbed57
        public string Formula1c3090c814f9e491b88002cc240cbed57(double j2_2f_07_01)
        {
            string _result = string.Empty;
        
        
            // This is the display value of the first operand of Formula3771.
            _result = j2_2f_07_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ201109 -> 290b9a80c69a14271905dcf3a8f0d5196
        public string Formula290b9a80c69a14271905dcf3a8f0d5196(double j2_2f_08_01)
        {
            string _result = string.Empty;
        
        
            _result = j2_2f_08_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ201109 -> 3771
        public string Formula3771(double j2_2f_07_01, double j2_2f_08_01)
        {
            string _result = string.Empty;
        
        
            // This applies the same tolerant ≥ test as each pair in Formula547, to one pair. There
            // is no guard, so the result is never empty.
            _result = (((j2_2f_07_01-(j2_2f_08_01))>=-0.00001)).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 1889959031a294d5dbee03b609db3649f
        public string Formula1889959031a294d5dbee03b609db3649f(double j1_1_14_01)
        {
            string _result = string.Empty;
        
        
            // This is the display value of the field that gates Formula4.
            _result = j1_1_14_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 2a78c2cfc7535483c8bace9d2695df3f3
        public string Formula2a78c2cfc7535483c8bace9d2695df3f3(double j1_1_02_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_02_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 4
        public string Formula4(double j1_1_14_01, string lsgxdm, double j1_1_02_01)
        {
            string _result = string.Empty;
        
            // This is a signed test: a negative j1_1_14_01 fails just like zero and leaves the
            // result "". Formula12 differs because it uses Math.Abs and accepts negative values.
            if((j1_1_14_01 - 0) > 0.00001)
            {
               // The rule applies only when compare returns something other than "0" for lsgxdm
               // and the four listed codes; a "0" result leaves the output empty.
               if(compare(lsgxdm,"11","12","21","22") != "0")
               {
                   // Returns whether j1_1_02_01 is positive beyond the tolerance; a value of
                   // 0.000005 counts as not positive and gives "False".
                   _result = (((j1_1_02_01-(0))>0.00001)).ToString();
               }
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 16771e0fe8d3847cbbb5d2c9dcabe1966
        public string Formula16771e0fe8d3847cbbb5d2c9dcabe1966(double j1_1_14_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_14_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 2ad79c5d862d94210b303b7b3fa9784a9
        public string Formula2ad79c5d862d94210b303b7b3fa9784a9(double j1_1_03_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_03_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 5
        public string Formula5(double j1_1_14_01, string lsgxdm, string xxlbdm, double j1_1_03_01)
        {
            string _result = string.Empty;
        
            // This is the first of three nested guards; any one failing returns "" without
            // evaluating the later ones.
            if((j1_1_14_01 - 0) > 0.00001)
            {
               // This uses the same code list as Formula4, so both rules apply to the same lsgxdm
               // values.
               if(compare(lsgxdm,"11","12","21","22") != "0")
               {
                   // A null xxlbdm passes this test, because the string != operator treats null as
                   // unequal to "12".
                   if((xxlbdm!="12"))
                   {
                       // This is reached only after all three guards pass, and the outcome is
                       // whether j1_1_03_01 is positive.
                       _result = (((j1_1_03_01-(0))>0.00001)).ToString();
                   }
               }
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 1f7e9b24c77d84d3a8d7a885b39d92c8a
        public string Formula1f7e9b24c77d84d3a8d7a885b39d92c8a(double j1_1_21_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_21_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 2ccd35a493a54431dbfe76e60df88b893
        public string Formula2ccd35a493a54431dbfe76e60df88b893(double j1_1_08_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_08_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 7
        public string Formula7(double j1_1_21_01, string lsgxdm, string xxlbdm, double j1_1_08_01)
        {
            string _result = string.Empty;
        
            // This is the same three-step guard chain as Formula5, keyed on j1_1_21_01 instead of
            // j1_1_14_01.
            if((j1_1_21_01 - 0) > 0.00001)
            {
               if(compare(lsgxdm,"11","12","21","22") != "0")
               {
                   if((xxlbdm!="12"))
                   {
                       // Reports whether j1_1_08_01 is positive beyond the tolerance.
                       _result = (((j1_1_08_01-(0))>0.00001)).ToString();
                   }
               }
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 145fa233e38094a2c9b8c35a58f83d2a9
        public string Formula145fa233e38094a2c9b8c35a58f83d2a9(double j1_1_14_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_14_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 28dc876ff710c4780977f59805b6dae64
        public string Formula28dc876ff710c4780977f59805b6dae64(double j1_1_02_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_02_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 8
        public string Formula8(double j1_1_14_01, string lsgxdm, double j1_1_02_01)
        {
            string _result = string.Empty;
        
            // This positive guard matches Formula4; only the code list below differs.
            if((j1_1_14_01 - 0) > 0.00001)
            {
               // This uses a different code list from Formula4, so the positive-j1_1_02_01 check
               // runs for another group of lsgxdm values.
               if(compare(lsgxdm,"14","24","25") != "0")
               {
                   _result = (((j1_1_02_01-(0))>0.00001)).ToString();
               }
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 13475c0dbb8be4dcc9178399b02ac5a28
        public string Formula13475c0dbb8be4dcc9178399b02ac5a28(double j1_1_14_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_14_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 25a0f75116f1c43499bc8d1b3d175b236
        public string Formula25a0f75116f1c43499bc8d1b3d175b236(double j1_1_17_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_17_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 12
        public string Formula12(string xxlbdm, double j1_1_14_01, double j1_1_17_01)
        {
            string _result = string.Empty;
        
            // This is an exact string match on "111"; any other text, including null, skips the
            // rule and returns "".
            if((xxlbdm== "111"))
            {
               // Math.Abs makes this a nonzero test, so both -3 and 3 pass, while anything with
               // |x| ≤ 0.00001 counts as zero.
               if((System.Math.Abs(j1_1_14_01 - 0) >0.00001))
               {
                   // Returns whether j1_1_17_01 is also nonzero by the same tolerance, so "False"
                   // means the second field is effectively zero while the first is not.
                   _result = ((System.Math.Abs(j1_1_17_01 - 0) >0.00001)).ToString();
               }
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 124c6982016e74bd580b769ec330cf383
        public string Formula124c6982016e74bd580b769ec330cf383(double j1_1_21_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_21_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 2e1df7de9175549ac813d92552051fc04
        public string Formula2e1df7de9175549ac813d92552051fc04(double j1_1_24_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_24_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 13
        public string Formula13(string xxlbdm, double j1_1_21_01, double j1_1_24_01)
        {
            string _result = string.Empty;
        
            // This is the same exact "111" gate as Formula12.
            if((xxlbdm == "111"))
            {
               if((System.Math.Abs(j1_1_21_01 - 0) >0.00001))
               {
                   // This is the same nonzero pairing as Formula12, applied to j1_1_21_01 and
                   // j1_1_24_01.
                   _result = ((System.Math.Abs(j1_1_24_01 - 0) >0.00001)).ToString();
               }
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 1a6d05773a0a940d882318c863dd31368
        public string Formula1a6d05773a0a940d882318c863dd31368(double j1_1_34_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_34_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 2831fb88e6aa54c4b9077fb601e9b8121
        public string Formula2831fb88e6aa54c4b9077fb601e9b8121(double j1_1_34_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_34_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 21
        public string Formula21(double j1_1_34_01)
        {
            string _result = string.Empty;
        
            // Zero or negative values return "", so the check below only judges positive values.
            if((j1_1_34_01 - 0) > 0.00001)
            {
               // Strictly above 20 beyond the tolerance: 15 gives "False", 25 gives "True", and 20
               // itself gives "False".
               _result = (((j1_1_34_01-(20))>0.00001)).ToString();
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 17cbb7c8e025348dba2fcf54fbb9f2ae0
        public string Formula17cbb7c8e025348dba2fcf54fbb9f2ae0(double j1_1_35_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_35_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 2d9d77c6816384dc9a96f0c5c47bbe561
        public string Formula2d9d77c6816384dc9a96f0c5c47bbe561(double j1_1_34_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_34_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 22
        public string Formula22(double j1_1_35_01, double j1_1_34_01)
        {
            string _result = string.Empty;
        
        
            // This is a tolerant ≤, so j1_1_35_01 may exceed j1_1_34_01 by up to 0.00001 and still
            // give "True". Example: 10.000005 against 10 passes, but 10.1 against 10 does not.
            _result = (((j1_1_35_01-(j1_1_34_01))<=0.00001)).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 120e4055fb5e640cc949eada4db2f1952
        public string Formula120e4055fb5e640cc949eada4db2f1952(double j1_1_35_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_35_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 21503a14e926c4d788d3f78fa9ef67307
        public string Formula21503a14e926c4d788d3f78fa9ef67307(double j1_1_35_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_35_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 23
        public string Formula23(double j1_1_35_01)
        {
            string _result = string.Empty;
        
            // This is the same positive-then-above-20 rule as Formula21, applied to j1_1_35_01.
            if((j1_1_35_01 - 0) > 0.00001)
            {
               _result = (((j1_1_35_01-(20))>0.00001)).ToString();
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 18d1c27bdca69478dac05bdf1415861d4
        public string Formula18d1c27bdca69478dac05bdf1415861d4(double j1_1_36_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_36_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 24
        public string Formula24(string lsgxdm, double j1_1_36_01)
        {
            string _result = string.Empty;
        
            // Only the code guard applies here, so j1_1_36_01 is tested even when it is zero or
            // negative.
            if(compare(lsgxdm,"11","12","21","22") != "0")
            {
               // This is a strict upper limit: 10000000 itself gives "False", and 9999999 gives
               // "True".
               _result = (((j1_1_36_01-(10000000))<-0.00001)).ToString();
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 13227ef53d1f04f30bb2b5a6b6c0534e6
        public string Formula13227ef53d1f04f30bb2b5a6b6c0534e6(double j1_1_21_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_21_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 21749357da43940e1b38d6ffd6c18650b
        public string Formula21749357da43940e1b38d6ffd6c18650b(double j1_1_07_01, double j1_1_12_01)
        {
            string _result = string.Empty;
        
        
            // This is the sum Formula9 compares with zero, shown as text.
            _result = (j1_1_07_01+j1_1_12_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 9
        public string Formula9(double j1_1_21_01, string lsgxdm, double j1_1_07_01, double j1_1_12_01)
        {
            string _result = string.Empty;
        
            // A positive j1_1_21_01 is required before the code list is consulted, so compare
            // never runs when that field is zero or negative.
            if((j1_1_21_01 - 0) > 0.00001)
            {
               if(compare(lsgxdm,"14","24","25") != "0")
               {
                   // The two fields are added before the test, so a negative j1_1_12_01 can cancel
                   // a positive j1_1_07_01. Example: 5 and -5 give 0, so "False".
                   _result = (((j1_1_07_01+j1_1_12_01-0)>0.00001)).ToString();
               }
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 1940e00344b5a4453bba301fe0e5bb483
        public string Formula1940e00344b5a4453bba301fe0e5bb483(double j1_1_15_01, double j1_1_16_01, double j1_1_22_01, double j1_1_23_01)
        {
            string _result = string.Empty;
        
        
            // This is the four-field sum that Formula17 requires to be zero.
            _result = (j1_1_15_01+j1_1_16_01+j1_1_22_01+j1_1_23_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 17
        public string Formula17(string xxlbdm, double j1_1_15_01, double j1_1_16_01, double j1_1_22_01, double j1_1_23_01)
        {
            string _result = string.Empty;
        
            // Only these three codes enable the rule; any other xxlbdm, including null, returns
            // "".
            if((xxlbdm=="112" || xxlbdm=="113" || xxlbdm=="12"))
            {
               // "True" when the four fields sum to zero within 0.00001. Values of opposite sign
               // can cancel, so 3, -3, 0, 0 also yields "True".
               _result = ((System.Math.Abs(j1_1_15_01+j1_1_16_01+j1_1_22_01+j1_1_23_01-0) <0.00001)).ToString();
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 164ac99feb39446389e957820b8f3e40b
        public string Formula164ac99feb39446389e957820b8f3e40b(double j1_1_52_01)
        {
            string _result = string.Empty;
        
        
            // This is the display value of the divisor used by Formula25.
            _result = j1_1_52_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 260d731e6206845669d22fc8e3b44bfce
        public string Formula260d731e6206845669d22fc8e3b44bfce(double j1_1_36_01, double j1_1_52_01)
        {
            string _result = string.Empty;
        
        
            // This is the ratio behind Formula25, with no guard, so a zero j1_1_52_01 yields
            // Infinity or NaN text.
            _result = (j1_1_36_01/j1_1_52_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 438121b41d7ac4ac2956050359dd70f52
        public string Formula438121b41d7ac4ac2956050359dd70f52(double j1_1_36_01, double j1_1_52_01)
        {
            string _result = string.Empty;
        
        
            _result = (j1_1_36_01/j1_1_52_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 25
        public string Formula25(double j1_1_52_01, string xxlbdm, double j1_1_36_01)
        {
            string _result = string.Empty;
        
            // Both conditions must hold before the block runs; the nonzero check keeps the
            // division below from seeing a zero divisor.
            if((System.Math.Abs(j1_1_52_01 - 0) >0.00001 && xxlbdm!="12"))
            {
               // This is an inclusive window from 10 to 200, each bound loosened by 0.00001.
               // Example: 2000 over 100 gives 20, inside the window; 2000 over 5 gives 400, so
               // "False". Exactly 10 or 200 pass, unlike the strict bounds of Formula543.
               _result = (((((j1_1_36_01/j1_1_52_01)-(10))>=-0.00001) && (((j1_1_36_01/j1_1_52_01)-(200))<=0.00001))).ToString();
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 134e013c0f99a4873b1d043abd23648f6
        public string Formula134e013c0f99a4873b1d043abd23648f6(double j1_1_36_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_36_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 2ff0036e7391a4f63bc01c73539f04df4
        public string Formula2ff0036e7391a4f63bc01c73539f04df4(double j1_1_42_01, double j1_1_36_01)
        {
            string _result = string.Empty;
        
        
            // This is the ratio Formula38 tests, unguarded, so a zero j1_1_36_01 gives Infinity or
            // NaN text.
            _result = (j1_1_42_01/j1_1_36_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 37c141afe5e234bd6acf3c43bd3c0d5e0
        public string Formula37c141afe5e234bd6acf3c43bd3c0d5e0(double j1_1_42_01, double j1_1_36_01)
        {
            string _result = string.Empty;
        
        
            _result = (j1_1_42_01/j1_1_36_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 38
        public string Formula38(double j1_1_36_01, double j1_1_42_01)
        {
            string _result = string.Empty;
        
            // Only the divisor is guarded; unlike Formula25 and Formula39 there is no xxlbdm
            // condition.
            if((System.Math.Abs(j1_1_36_01 - 0) >0.00001))
            {
               // This is an inclusive window from 5 to 150. Example: j1_1_42_01 = 300 and
               // j1_1_36_01 = 20 give 15, so "True"; 3000 over 20 gives 150, exactly on the bound,
               // which still passes.
               _result = (((((j1_1_42_01/j1_1_36_01)-(5))>=-0.00001) && (((j1_1_42_01/j1_1_36_01)-(150))<=0.00001))).ToString();
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 146f4174401954124ad58906e96bfb261
        public string Formula146f4174401954124ad58906e96bfb261(double j1_1_02_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_02_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 267afcc96195443c9a62047953bab3723
        public string Formula267afcc96195443c9a62047953bab3723(double j1_1_03_01, double j1_1_02_01)
        {
            string _result = string.Empty;
        
        
            // This is the ratio Formula39 tests, with no zero check on j1_1_02_01.
            _result = (j1_1_03_01/j1_1_02_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 3cafecd70e34146a1b74821a938c045f9
        public string Formula3cafecd70e34146a1b74821a938c045f9(double j1_1_03_01, double j1_1_02_01)
        {
            string _result = string.Empty;
        
        
            _result = (j1_1_03_01/j1_1_02_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 39
        public string Formula39(double j1_1_02_01, string xxlbdm, double j1_1_03_01)
        {
            string _result = string.Empty;
        
            // The division below runs only for a nonzero j1_1_02_01 and an xxlbdm other than "12".
            if((System.Math.Abs(j1_1_02_01 - 0) >0.00001 && xxlbdm!="12"))
            {
               // This is an inclusive window from 0.3 to 0.7. Example: j1_1_03_01 = 35 and
               // j1_1_02_01 = 100 give 0.35, so "True", while 80 over 100 gives 0.8, so "False".
               _result = (((((j1_1_03_01/j1_1_02_01)-(0.3))>=-0.00001) && (((j1_1_03_01/j1_1_02_01)-(0.7))<=0.00001))).ToString();
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 19cd25439020a443190cde9d4f14810ac
        public string Formula19cd25439020a443190cde9d4f14810ac(double j1_1_07_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_07_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 277a9573066ad4d6394a722fb3818daa1
        public string Formula277a9573066ad4d6394a722fb3818daa1(double j1_1_08_01, double j1_1_07_01)
        {
            string _result = string.Empty;
        
        
            // This is the ratio Formula40 tests, unguarded.
            _result = (j1_1_08_01/j1_1_07_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 34f62e2df227e4c3ab8b7d11bce912943
        public string Formula34f62e2df227e4c3ab8b7d11bce912943(double j1_1_08_01, double j1_1_07_01)
        {
            string _result = string.Empty;
        
        
            _result = (j1_1_08_01/j1_1_07_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 40
        public string Formula40(double j1_1_07_01, string xxlbdm, double j1_1_08_01)
        {
            string _result = string.Empty;
        
            // This is the same two-part guard as Formula39, on j1_1_07_01.
            if((System.Math.Abs(j1_1_07_01 - 0) >0.00001 && xxlbdm!="12"))
            {
               // This is the same inclusive 0.3 to 0.7 window as Formula39, applied to j1_1_08_01
               // over j1_1_07_01.
               _result = (((((j1_1_08_01/j1_1_07_01)-(0.3))>=-0.00001) && (((j1_1_08_01/j1_1_07_01)-(0.7))<=0.00001))).ToString();
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 18269a5d8f2f0470098290b79ff207ab2
        public string Formula18269a5d8f2f0470098290b79ff207ab2(double j1_1_03_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_03_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 2fb159bd794d14b83baddc7d3ce24a7d5
        public string Formula2fb159bd794d14b83baddc7d3ce24a7d5(double j1_1_51_01, double j1_1_03_01)
        {
            string _result = string.Empty;
        
        
            // This is the ratio Formula50 tests, unguarded.
            _result = (j1_1_51_01/j1_1_03_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 35982ac6b273c427c9e1bf134bf72a2f5
        public string Formula35982ac6b273c427c9e1bf134bf72a2f5(double j1_1_51_01, double j1_1_03_01)
        {
            string _result = string.Empty;
        
        
            _result = (j1_1_51_01/j1_1_03_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 50
        public string Formula50(double j1_1_03_01, string xxlbdm, double j1_1_51_01)
        {
            string _result = string.Empty;
        
            // The code test uses the string subs returns for xxlbdm with arguments 1 and 2, not
            // xxlbdm itself, and the rule applies only when that string equals "11".
            if((System.Math.Abs(j1_1_03_01 - 0) >0.00001 && subs(xxlbdm,1,2)=="11"))
            {
               // This is a strict window from 5 to 35, so exactly 5 or 35 gives "False". Example:
               // j1_1_51_01 = 600 over j1_1_03_01 = 40 gives 15, so "True".
               _result = (((((j1_1_51_01/j1_1_03_01)-(5))>0.00001) && (((j1_1_51_01/j1_1_03_01)-(35))<-0.00001))).ToString();
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 1df77c65a0a6343dcbd96eaf07e43e10d
        public string Formula1df77c65a0a6343dcbd96eaf07e43e10d(double j1_1_08_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_08_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 2ad9d35cc46604654b550c5676b5a1957
        public string Formula2ad9d35cc46604654b550c5676b5a1957(double j1_1_52_01, double j1_1_08_01)
        {
            string _result = string.Empty;
        
        
            // This is the ratio Formula51 tests, unguarded.
            _result = (j1_1_52_01/j1_1_08_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 352f2b5988eb94eb7862ed42a4ced2f6c
        public string Formula352f2b5988eb94eb7862ed42a4ced2f6c(double j1_1_52_01, double j1_1_08_01)
        {
            string _result = string.Empty;
        
        
            _result = (j1_1_52_01/j1_1_08_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 51
        public string Formula51(double j1_1_08_01, string xxlbdm, double j1_1_52_01)
        {
            string _result = string.Empty;
        
            // This is the same nonzero-divisor and subs guard as Formula50, on j1_1_08_01.
            if((System.Math.Abs(j1_1_08_01 - 0) >0.00001 && subs(xxlbdm,1,2)=="11"))
            {
               // This is the same strict 5 to 35 window as Formula50, applied to j1_1_52_01 over
               // j1_1_08_01.
               _result = (((((j1_1_52_01/j1_1_08_01)-(5))>0.00001) && (((j1_1_52_01/j1_1_08_01)-(35))<-0.00001))).ToString();
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 18f1b793099474fcdb5e4fac74abe4937
        public string Formula18f1b793099474fcdb5e4fac74abe4937(double j1_1_14_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_14_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 2372f73582f704b80b0717158b333ebd5
        public string Formula2372f73582f704b80b0717158b333ebd5(double j1_1_18_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_18_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 14
        public string Formula14(double j1_1_14_01, string xxlbdm, double j1_1_18_01)
        {
            string _result = string.Empty;
        
            // The nonzero test runs first, then xxlbdm must be "112" or "113"; either failing
            // returns "".
            if((System.Math.Abs(j1_1_14_01 - 0) >0.00001))
            {
               if((xxlbdm=="112" || xxlbdm=="113"))
               {
                   // "True" when j1_1_18_01 is nonzero, negative values included.
                   _result = ((System.Math.Abs(j1_1_18_01 - 0) >0.00001)).ToString();
               }
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 1a3557ffe510b43ed83ba391a60045622
        public string Formula1a3557ffe510b43ed83ba391a60045622(double j1_1_21_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_21_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 2bb014ed0a87c4de19d583459921f1a1a
        public string Formula2bb014ed0a87c4de19d583459921f1a1a(double j1_1_25_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_25_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 15
        public string Formula15(double j1_1_21_01, string xxlbdm, double j1_1_25_01)
        {
            string _result = string.Empty;
        
            // This is the same nonzero-then-code structure as Formula14, keyed on j1_1_21_01.
            if((System.Math.Abs(j1_1_21_01 - 0) >0.00001))
            {
               if((xxlbdm=="112" || xxlbdm=="113"))
               {
                   // Reports whether j1_1_25_01 is nonzero beyond the tolerance.
                   _result = ((System.Math.Abs(j1_1_25_01 - 0) >0.00001)).ToString();
               }
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 147640984c6ad4602b936d700fcec28a5
        public string Formula147640984c6ad4602b936d700fcec28a5(double j1_1_21_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_21_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 2cffad45d6e5747cb98a910aa7a0e3110
        public string Formula2cffad45d6e5747cb98a910aa7a0e3110(double j1_1_07_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_07_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 6
        public string Formula6(double j1_1_21_01, string lsgxdm, double j1_1_07_01)
        {
            string _result = string.Empty;
        
            // This is a signed positive test, matching the structure of Formula4 with j1_1_21_01
            // as the gate.
            if((j1_1_21_01 - 0) > 0.00001)
            {
               if(compare(lsgxdm,"11","12","21","22") != "0")
               {
                   // Reports whether j1_1_07_01 is positive; zero gives "False".
                   _result = (((j1_1_07_01-(0))>0.00001)).ToString();
               }
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 142b7a55b7f3c4f12835736d65155bdb0
        public string Formula142b7a55b7f3c4f12835736d65155bdb0(double j1_1_36_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_36_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 2852c52350bec4a1a979f9ac4b37bd951
        public string Formula2852c52350bec4a1a979f9ac4b37bd951(double j1_1_36_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_36_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 56
        public string Formula56(double j1_1_36_01, string lsgxdm)
        {
            string _result = string.Empty;
        
            // A positive j1_1_36_01 is required before the code list is consulted, so compare is
            // never called for zero or negative values.
            if((j1_1_36_01 - 0) > 0.00001)
            {
               if(compare(lsgxdm,"14","24","25") != "0")
               {
                   // This is an inclusive upper limit: 4000000 itself gives "True", and values up
                   // to 0.00001 above it still pass.
                   _result = (((j1_1_36_01-(4000000))<=0.00001)).ToString();
               }
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 1597f6fa43958424f8dee50e61c430499
        public string Formula1597f6fa43958424f8dee50e61c430499(double j1_1_37_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_37_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 24c7ab55718874786ab15d5366e1ae822
        public string Formula24c7ab55718874786ab15d5366e1ae822(double j1_1_38_01, double j1_1_39_01, double j1_1_40_01, double j1_1_41_01, double j1_1_42_01, double j1_1_43_01)
        {
            string _result = string.Empty;
        
        
            // This is the six-field total that Formula63 compares with j1_1_37_01.
            _result = (j1_1_38_01+j1_1_39_01+j1_1_40_01+j1_1_41_01+j1_1_42_01+j1_1_43_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 63
        public string Formula63(double j1_1_37_01, double j1_1_38_01, double j1_1_39_01, double j1_1_40_01, double j1_1_41_01, double j1_1_42_01, double j1_1_43_01)
        {
            string _result = string.Empty;
        
        
            // "True" when j1_1_37_01 equals the sum of the six fields within 0.00001. Example: 100
            // against 10+20+30+15+15+10 = 100 gives "True", and a total of 99 gives "False". There
            // is no guard, so the result is never empty.
            _result = ((System.Math.Abs(j1_1_37_01-(j1_1_38_01+j1_1_39_01+j1_1_40_01+j1_1_41_01+j1_1_42_01+j1_1_43_01)) <0.00001)).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 18a23f3bc05b640948993e59bd94ebea1
        public string Formula18a23f3bc05b640948993e59bd94ebea1(double j1_1_44_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_1_44_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 20cb8a26204c04e0e8605f7df2f1672a9
        public string Formula20cb8a26204c04e0e8605f7df2f1672a9(double j1_1_45_01, double j1_1_46_01, double j1_1_47_01, double j1_1_48_01)
        {
            string _result = string.Empty;
        
        
            // This is the four-field total that Formula64 compares with j1_1_44_01.
            _result = (j1_1_45_01+j1_1_46_01+j1_1_47_01+j1_1_48_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 64
        public string Formula64(double j1_1_44_01, double j1_1_45_01, double j1_1_46_01, double j1_1_47_01, double j1_1_48_01)
        {
            string _result = string.Empty;
        
        
            // This is the same tolerant equality as Formula63: j1_1_44_01 must match the sum of
            // the four fields within 0.00001.
            _result = ((System.Math.Abs(j1_1_44_01-(j1_1_45_01+j1_1_46_01+j1_1_47_01+j1_1_48_01)) <0.00001)).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 1692122b1da69442ba81aff87469c645e
        public string Formula1692122b1da69442ba81aff87469c645e(double j1_1_51_01, double j1_1_52_01)
        {
            string _result = string.Empty;
        
        
            // This is the plain sum of the two fields, which the ratio rules below use in their
            // guard; it is not the weighted divisor.
            _result = (j1_1_51_01+j1_1_52_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 28700fe3c5a354513b0fccaa608b9aa6a
        public string Formula28700fe3c5a354513b0fccaa608b9aa6a(double j1_2_28_01, double j1_1_51_01, double j1_1_52_01)
        {
            string _result = string.Empty;
        
        
            // The weighted divisor counts j1_1_51_01 at 8/12 and j1_1_52_01 at 4/12. Example: 100
            // and 40 give (800 + 160) / 12 = 80, so j1_2_28_01 = 960000 yields 12000.
            _result = (j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 3f88de185648c417099e27dd0a0fc6f65
        public string Formula3f88de185648c417099e27dd0a0fc6f65(double j1_2_28_01, double j1_1_51_01, double j1_1_52_01)
        {
            string _result = string.Empty;
        
        
            _result = (j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 67
        public string Formula67(double j1_1_51_01, double j1_1_52_01, string xxlbdm, string lsgxdm, double j1_2_28_01)
        {
            string _result = string.Empty;
        
            // Requires j1_1_51_01 + j1_1_52_01 to be nonzero and xxlbdm other than "12" before the
            // code list is consulted.
            if((System.Math.Abs(j1_1_51_01+j1_1_52_01 - 0) >0.00001 && xxlbdm!="12"))
            {
               if(compare(lsgxdm,"11","12","21","22") != "0")
               {
                   // This is a strict window from 2000 to 16000 on the weighted ratio. The 12000
                   // from the helper example gives "True", while a ratio of exactly 2000 or 16000
                   // gives "False".
                   _result = (((((j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12))-(2000))>0.00001) && (((j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12))-(16000))<-0.00001))).ToString();
               }
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 1ad50eea5dea848fa98cb7071c359f33a
        public string Formula1ad50eea5dea848fa98cb7071c359f33a(double j1_1_51_01, double j1_1_52_01)
        {
            string _result = string.Empty;
        
        
            _result = (j1_1_51_01+j1_1_52_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 2184dd4876877404caa8256e058cd536a
        public string Formula2184dd4876877404caa8256e058cd536a(double j1_2_28_01, double j1_1_51_01, double j1_1_52_01)
        {
            string _result = string.Empty;
        
        
            _result = (j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 3f5c15d15005b46d4a5d7e9f25485c4fc
        public string Formula3f5c15d15005b46d4a5d7e9f25485c4fc(double j1_2_28_01, double j1_1_51_01, double j1_1_52_01)
        {
            string _result = string.Empty;
        
        
            _result = (j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 69
        public string Formula69(double j1_1_51_01, double j1_1_52_01, string xxlbdm, string lsgxdm, double j1_2_28_01)
        {
            string _result = string.Empty;
        
            if((System.Math.Abs(j1_1_51_01+j1_1_52_01 - 0) >0.00001 && xxlbdm!="12"))
            {
               // This uses the other code group, the same one used by Formula8, Formula9 and
               // Formula56.
               if(compare(lsgxdm,"14","24","25") != "0")
               {
                   // This is the same weighted ratio as Formula67, but the upper limit is 20000,
                   // so a ratio of 18000 passes here while it fails in Formula67.
                   _result = (((((j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12))-(2000))>0.00001) && (((j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12))-(20000))<-0.00001))).ToString();
               }
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 11243fbdc86d54f28adb9e171dfa61f7d
        public string Formula11243fbdc86d54f28adb9e171dfa61f7d(double j1_1_51_01, double j1_1_52_01)
        {
            string _result = string.Empty;
        
        
            _result = (j1_1_51_01+j1_1_52_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 213cc130126c3464486beba707d0ed9e6
        public string Formula213cc130126c3464486beba707d0ed9e6(double j1_2_28_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_2_28_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 74
        public string Formula74(double j1_1_51_01, double j1_1_52_01, double j1_2_28_01)
        {
            string _result = string.Empty;
        
            // This is the reverse of the guard in Formula67: the rule applies only when the sum is
            // zero within tolerance, and a nonzero sum returns "".
            if((System.Math.Abs(j1_1_51_01+j1_1_52_01 - 0) <0.00001))
            {
               // "True" when j1_2_28_01 is also zero within 0.00001, so a nonzero value against a
               // zero sum gives "False".
               _result = ((System.Math.Abs(j1_2_28_01 - 0) <0.00001)).ToString();
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 129c5fb9588374fd0aa94ac2c25e79fa2
        public string Formula129c5fb9588374fd0aa94ac2c25e79fa2(double j1_1_17_01, double j1_1_18_01, double j1_1_24_01, double j1_1_25_01)
        {
            string _result = string.Empty;
        
        
            _result = (j1_1_17_01+j1_1_18_01+j1_1_24_01+j1_1_25_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 20c0d0dacd7804361abee03322fe271b9
        public string Formula20c0d0dacd7804361abee03322fe271b9(double j1_2_29_01)
        {
            string _result = string.Empty;
        
        
            _result = j1_2_29_01.ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 75
        public string Formula75(double j1_1_17_01, double j1_1_18_01, double j1_1_24_01, double j1_1_25_01, double j1_2_29_01)
        {
            string _result = string.Empty;
        
            // This is the same zero-sum gate as Formula74, over the four fields j1_1_17_01,
            // j1_1_18_01, j1_1_24_01 and j1_1_25_01.
            if((System.Math.Abs(j1_1_17_01+j1_1_18_01+j1_1_24_01+j1_1_25_01 - 0) <0.00001))
            {
               // "True" only when j1_2_29_01 is zero within tolerance.
               _result = ((System.Math.Abs(j1_2_29_01 - 0) <0.00001)).ToString();
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 1eea0907c23e64de39f728837c7837911
        public string Formula1eea0907c23e64de39f728837c7837911(double j1_1_51_01, double j1_1_52_01)
        {
            string _result = string.Empty;
        
        
            _result = (j1_1_51_01+j1_1_52_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 29ef258338ceb4467911b663ae2d20f59
        public string Formula29ef258338ceb4467911b663ae2d20f59(double j1_2_03_01, double j1_1_51_01, double j1_1_52_01)
        {
            string _result = string.Empty;
        
        
            // This uses the same 8 and 4 over 12 weighting as the Formula67 helpers, with
            // j1_2_03_01 as the numerator.
            _result = (j1_2_03_01/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 78
        public string Formula78(double j1_1_51_01, double j1_1_52_01, string lsgxdm, double j1_2_03_01)
        {
            string _result = string.Empty;
        
            if((System.Math.Abs(j1_1_51_01+j1_1_52_01 - 0) >0.00001))
            {
               // Six codes are passed to compare here: all of the first group plus "14" and "24"
               // from the second.
               if(compare(lsgxdm,"11","12","21","22","14","24") != "0")
               {
                   // Division binds tighter than subtraction, so this is the weighted ratio minus
                   // 50000. The result is "True" when the ratio is below 50000 by more than
                   // 0.00001.
                   _result = (((j1_2_03_01/((j1_1_51_01*8+j1_1_52_01*4)/12)-(50000))<-0.00001)).ToString();
               }
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 1b5269e6ec2f04ffcb86a4af9ca22986f
        public string Formula1b5269e6ec2f04ffcb86a4af9ca22986f(double j1_1_17_01, double j1_1_18_01, double j1_1_24_01, double j1_1_25_01)
        {
            string _result = string.Empty;
        
        
            _result = (j1_1_17_01+j1_1_18_01+j1_1_24_01+j1_1_25_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 2e2850a1fb93c4a96b33da1f6efde1107
        public string Formula2e2850a1fb93c4a96b33da1f6efde1107(double j1_2_03_01, double j1_1_17_01, double j1_1_18_01, double j1_1_24_01, double j1_1_25_01)
        {
            string _result = string.Empty;
        
        
            // The divisor groups the fields, weighting (j1_1_17_01 + j1_1_18_01) by 8 and
            // (j1_1_24_01 + j1_1_25_01) by 4, over 12. Example: 30 + 30 and 10 + 20 give (480 +
            // 120) / 12 = 50.
            _result = (j1_2_03_01/(((j1_1_17_01+j1_1_18_01)*8+(j1_1_24_01+j1_1_25_01)*4)/12)).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 79
        public string Formula79(double j1_1_17_01, double j1_1_18_01, double j1_1_24_01, double j1_1_25_01, string xxlbdm, string lsgxdm, double j1_2_03_01)
        {
            string _result = string.Empty;
        
            // The guard sums all four divisor fields and also needs xxlbdm to be exactly "111".
            if((System.Math.Abs(j1_1_17_01+j1_1_18_01+j1_1_24_01+j1_1_25_01 - 0) >0.00001 && xxlbdm=="111"))
            {
               // This uses direct equality instead of compare, so only the exact strings "21" and
               // "22" pass.
               if((lsgxdm== "21" || lsgxdm== "22"))
               {
                   // There is a lower limit only: the ratio must be ≥ 6000 within tolerance. With
                   // the divisor 50 from the helper example, j1_2_03_01 = 300000 gives exactly
                   // 6000, so "True", while 299000 gives 5980, so "False".
                   _result = (((j1_2_03_01/(((j1_1_17_01+j1_1_18_01)*8+(j1_1_24_01+j1_1_25_01)*4)/12)-(6000))>=-0.00001)).ToString();
               }
            }
        
        
            return _result;
        }
        
        //公式 CSJ101001 -> 1f789e6ed07a24ef2b3386eaebb732de9
        public string Formula1f789e6ed07a24ef2b3386eaebb732de9(double j1_1_17_01, double j1_1_18_01, double j1_1_24_01, double j1_1_25_01)
        {
            string _result = string.Empty;
        
        
            // This is the four-field sum shown next to the ratio below.
            _result = (j1_1_17_01+j1_1_18_01+j1_1_24_01+j1_1_25_01).ToString();
        
            return _result;
        }
        
        //公式 CSJ101001 -> 27dd0e62205054472963ad68a32364463
        public string Formula27dd0e62205054472963ad68a32364463(double j1_2_29_01, double j1_1_17_01, double j1_1_18_01, double j1_1_24_01, double j1_1_25_01)
        {
            string _result = string.Empty;
        
        
            // This uses the same grouped 8 and 4 over 12 divisor as the Formula79 helper, with
            // j1_2_29_01 as the numerator. Like the other ratio helpers, it returns Infinity or
            // NaN text when the divisor is zero.
            _result = (j1_2_29_01/(((j1_1_17_01+j1_1_18_01)*8+(j1_1_24_01+j1_1_25_01)*4)/12)).ToString();
        
            return _result;
        }
        
    }
}
