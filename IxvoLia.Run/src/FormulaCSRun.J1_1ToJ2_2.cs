/*
 * Evaluates numeric validation rules over report fields and returns every result as a string, so
 * callers get text whether a method yields a number or a verdict. Methods mostly come in small
 * groups: the ones with hashed suffixes render one operand of a rule (a raw value, a sum, a
 * product or a ratio) through ToString, and the numbered method that follows applies the rule
 * itself, giving "True" or "False" from bool.ToString. Numbered rules start from string.Empty and
 * assign only when their guard conditions hold, so an empty string means the rule was not applied.
 * Floating comparisons use a fixed tolerance of 0.00001 instead of exact equality. The methods
 * share no state, and several call the class's compare and subs helpers on code strings; deriving
 * from MarshalByRefObject lets an instance be called by reference across AppDomain boundaries.
 */
using System;
namespace IxvoLia.Run
{
    public partial class FormulaCSRun:MarshalByRefObject //AppDomain要写配置文件，远程调用必须要集成MarshalByRef
    {
    //开始
public string Formula25fbd5ee717424b418592984b94176b76(double j1_1_12_01,double j1_1_07_01)
{
// Ratio of the two inputs. With a zero divisor, double division yields Infinity, or NaN for 0/0,
// and that text is returned without any exception. Formula3 checks the divisor before dividing for
// this reason.
string aa=string.Empty;
 aa = (j1_1_12_01 / j1_1_07_01).ToString();  return aa;
}
public string Formula3(double j1_1_07_01,string lsgxdm,string xxlbdm,double j1_1_12_01)
{
string aa=string.Empty;
 // `x - 0 > .00001` means x exceeds zero by more than the tolerance. Zero, negative and tiny
 // positive divisors such as 0.000005 leave aa empty, and no division happens.
 if(j1_1_07_01 - 0 > .00001)
 {
 // The rule applies only when compare(lsgxdm, ...) gives anything other than "0" and xxlbdm is not
 // "12". If either test fails, the result stays empty.
 if( compare(lsgxdm, new string[]{ "11", "12", "21", "22" })  != "0" && xxlbdm != "12")
 {
 // True when the ratio is below 0.5 by more than the tolerance. For example, 4 / 10 = 0.4 gives
 // 0.4 - 0.5 = -0.1 < -0.00001, so "True"; 5 / 10 = 0.5 gives 0, so "False".
 aa = (j1_1_12_01 / j1_1_07_01 - 0.5 < -.00001).ToString();
 }
 }
 return aa;
}
public string Formula129de0fda3f0045338ab0263f45072180(double j1_1_46_01)
{
string aa=string.Empty;
 // Echoes the value through double.ToString, which uses the current culture, so the decimal
 // separator in the returned text depends on the thread's culture.
 aa = (j1_1_46_01).ToString();  return aa;
}
public string Formula2ca42f33201ac482d8e382c69bbf18baf(double j1_1_46_01)
{
string aa=string.Empty;
 // Renders the same value as the method above.
 aa = (j1_1_46_01).ToString();  return aa;
}
public string Formula322b3c02f3cbd436887949edb26dc515a(double j1_1_39_01)
{
string aa=string.Empty;
 aa = (j1_1_39_01).ToString();  return aa;
}
public string Formula29(double j1_1_46_01,double j1_1_39_01)
{
string aa=string.Empty;
 // Guard: j1_1_46_01 must be positive beyond the tolerance. Then the result is True when it is
 // smaller than j1_1_39_01 by more than 0.00001. For example, 3 against 5 gives -2, so "True";
 // equal values give "False".
 if(j1_1_46_01 - 0 > .00001){aa = (j1_1_46_01 - j1_1_39_01 < -.00001).ToString();}
 return aa;
}
public string Formula154c45c05d25e4871a31fd45f4d8766b0(double j1_1_47_01)
{
string aa=string.Empty;
 aa = (j1_1_47_01).ToString();  return aa;
}
public string Formula2b137cb40570a44bbbb5bb6dfdb671fd2(double j1_1_47_01)
{
string aa=string.Empty;
 aa = (j1_1_47_01).ToString();  return aa;
}
public string Formula38ac3352a0b5e4dd99a65eb29adc4c475(double j1_1_40_01)
{
string aa=string.Empty;
 aa = (j1_1_40_01).ToString();  return aa;
}
public string Formula30(double j1_1_47_01,double j1_1_40_01)
{
string aa=string.Empty;
 // Same strict less-than pattern as Formula29, applied to the _47/_40 pair; equal values yield
 // "False".
 if(j1_1_47_01 - 0 > .00001){aa = (j1_1_47_01 - j1_1_40_01 < -.00001).ToString();}
 return aa;
}
public string Formula12e0d19253f2d40d680a441413a584e15(double j1_1_50_01)
{
string aa=string.Empty;
 aa = (j1_1_50_01).ToString();  return aa;
}
public string Formula2edb7261b1ca54f5387d9acd6485f2bb0(double j1_1_50_01)
{
string aa=string.Empty;
 aa = (j1_1_50_01).ToString();  return aa;
}
public string Formula3dc0c5ff66a4f4853a2bfd456ab7a3276(double j1_1_49_01)
{
string aa=string.Empty;
 aa = (j1_1_49_01).ToString();  return aa;
}
public string Formula32(double j1_1_50_01,double j1_1_49_01)
{
string aa=string.Empty;
 // Unlike Formula29 and Formula30, this is less-than-or-equal within tolerance. 5 against 5 gives
 // 0 <= 0.00001, so "True", and 5.000005 against 5 also passes.
 if(j1_1_50_01 - 0 > .00001){aa = (j1_1_50_01 - j1_1_49_01 <= .00001).ToString();}
 return aa;
}
public string Formula1bd1a26ebe8f24ebdb9c8aafbaa90e73c(double j1_2_04_01)
{
string aa=string.Empty;
 aa = (j1_2_04_01).ToString();  return aa;
}
public string Formula2c2572cece8e44b95a410a58d2fbd6031(double j1_2_04_01)
{
string aa=string.Empty;
 aa = (j1_2_04_01).ToString();  return aa;
}
public string Formula122(double j1_2_04_01)
{
string aa=string.Empty;
 // Threshold check: positive values at or above 50000 pass. 49999.999995 also passes, because the
 // -0.00001 slack admits values just under the threshold, while 49999 gives "False". Zero or
 // negative input leaves the result empty.
 if(j1_2_04_01 - 0 > .00001){aa = (j1_2_04_01 - 50000 >= -.00001).ToString();}
 return aa;
}
public string Formula117e97fd19aab469cad26acdc62832905(double j1_2f2_04_01)
{
string aa=string.Empty;
 aa = (j1_2f2_04_01).ToString();  return aa;
}
public string Formula2c2a7af8f3e7148a7baff29921a3274a6(double j1_2f2_04_01)
{
string aa=string.Empty;
 aa = (j1_2f2_04_01).ToString();  return aa;
}
public string Formula1221(double j1_2f2_04_01)
{
string aa=string.Empty;
 // Same 50000 threshold as Formula122, applied to the j1_2f2 field.
 if(j1_2f2_04_01 - 0 > .00001){aa = (j1_2f2_04_01 - 50000 >= -.00001).ToString();}
 return aa;
}
public string Formula165163c259b9a4c9c89451c31abd9666d(double j1_1_01_01)
{
string aa=string.Empty;
 aa = (j1_1_01_01).ToString();  return aa;
}
public string Formula2a69ddbcfbea1476fac9b2d9d859fe994(double j1_3_32_05)
{
string aa=string.Empty;
 aa = (j1_3_32_05).ToString();  return aa;
}
public string Formula229(double j1_1_01_01,string xxlbdm,string lsgxdm,double j1_3_32_05)
{
string aa=string.Empty;
 // The three conditions are evaluated left to right with short-circuit &&, so compare runs only
 // when j1_1_01_01 is within 0.00001 of 1 and xxlbdm is not "12".
 if((Math.Abs(j1_1_01_01 - 1) < .00001 && xxlbdm != "12" && compare(lsgxdm, new string[]{ "11", "12", "21", "22" })  != "0"))
{
 // Requires j1_3_32_05 to be strictly positive beyond the tolerance; zero yields "False".
 aa = (j1_3_32_05 - 0 > .00001).ToString();
}
 return aa;
}
public string Formula151b879df15dc418a9d386f9d9fc52d6a(double j2_1_08_01)
{
string aa=string.Empty;
 aa = (j2_1_08_01).ToString();  return aa;
}
public string Formula3bf05bb7041f446b8b9f3c6893264ce7c(double j2_1_10_01,double j2_1_11_01)
{
string aa=string.Empty;
 // Sum rendered as the right-hand side of Formula272's equality.
 aa = (j2_1_10_01 + j2_1_11_01).ToString();  return aa;
}
public string Formula272(string xxlbdm,double j2_1_08_01,double j2_1_10_01,double j2_1_11_01)
{
string aa=string.Empty;
 // Rule limited to xxlbdm exactly "414". Any other code, including null, returns empty.
 if((xxlbdm == "414"))
{
 // Equality within tolerance. For example, 10 against 4 + 6 gives |0| < 0.00001, so "True"; 10
 // against 4 + 5.9 leaves 0.1, so "False".
 aa = (Math.Abs(j2_1_08_01 - (j2_1_10_01 + j2_1_11_01)) < .00001).ToString();
}
 return aa;
}
public string Formula1ffb95158d55845c98d21e0aac5800cd7(double j2_1_20_01)
{
string aa=string.Empty;
 aa = (j2_1_20_01).ToString();  return aa;
}
public string Formula2ccf3217b1b71452b94d2671642fab857(double j2_1_22_01,double j2_1_23_01)
{
string aa=string.Empty;
 aa = (j2_1_22_01 + j2_1_23_01).ToString();  return aa;
}
public string Formula273(string xxlbdm,double j2_1_20_01,double j2_1_22_01,double j2_1_23_01)
{
string aa=string.Empty;
 if((xxlbdm == "414"))
{
 // Same equality test as Formula272, on the _20, _22 and _23 fields.
 aa = (Math.Abs(j2_1_20_01 - (j2_1_22_01 + j2_1_23_01)) < .00001).ToString();
}
 return aa;
}
public string Formula10ed4c5958a9547309c458242826e45af(double j2_1_08_01)
{
string aa=string.Empty;
 aa = (j2_1_08_01).ToString();  return aa;
}
public string Formula288989b9757fc49a4a01f01e5656ea30a(double j2_1_12_01)
{
string aa=string.Empty;
 aa = (j2_1_12_01).ToString();  return aa;
}
public string Formula276(double j2_1_12_01,double j2_1_08_01)
{
string aa=string.Empty;
 // The guard is on j2_1_12_01, but the check asks whether j2_1_08_01 exceeds it by more than the
 // tolerance. For example, 12 against 10 gives "True"; equal values give "False".
 if(j2_1_12_01 - 0 > .00001){aa = (j2_1_08_01 - j2_1_12_01 > .00001).ToString();}
 return aa;
}
public string Formula1750c20ca023b4403873087c0eeb3ecaf(double j2_1_09_01)
{
string aa=string.Empty;
 aa = (j2_1_09_01).ToString();  return aa;
}
public string Formula2da2eceda168d474e9d041ce53620799d(double j2_1_13_01)
{
string aa=string.Empty;
 aa = (j2_1_13_01).ToString();  return aa;
}
public string Formula277(double j2_1_13_01,double j2_1_09_01)
{
string aa=string.Empty;
 // Same strict greater-than pattern as Formula276, pairing _13 as the guarded value with _09.
 if(j2_1_13_01 - 0 > .00001){aa = (j2_1_09_01 - j2_1_13_01 > .00001).ToString();}
 return aa;
}
public string Formula173391b681d534d42a1cd397ed27e9270(double j2_1_10_01)
{
string aa=string.Empty;
 aa = (j2_1_10_01).ToString();  return aa;
}
public string Formula2edee6a64d86d484db9ad72bf3d87de5a(double j2_1_14_01)
{
string aa=string.Empty;
 aa = (j2_1_14_01).ToString();  return aa;
}
public string Formula278(double j2_1_14_01,double j2_1_10_01)
{
string aa=string.Empty;
 // Same pattern again, with _14 as the guard and _10 as the value that must exceed it.
 if(j2_1_14_01 - 0 > .00001){aa = (j2_1_10_01 - j2_1_14_01 > .00001).ToString();}
 return aa;
}
public string Formula178a0364af78b4363905b500af328ed44(double j2_1_11_01)
{
string aa=string.Empty;
 aa = (j2_1_11_01).ToString();  return aa;
}
public string Formula295f22105110b4b96987b41f69cfa0918(double j2_1_15_01)
{
string aa=string.Empty;
 aa = (j2_1_15_01).ToString();  return aa;
}
public string Formula279(double j2_1_15_01,double j2_1_11_01)
{
string aa=string.Empty;
 if(j2_1_15_01 - 0 > .00001){aa = (j2_1_11_01 - j2_1_15_01 > .00001).ToString();}
 return aa;
}
public string Formula1010470064dd642798d0e2f9aa7472081(double j2_1_20_01)
{
string aa=string.Empty;
 aa = (j2_1_20_01).ToString();  return aa;
}
public string Formula2cd515c6bd12e4574800f443017bdec68(double j2_1_24_01)
{
string aa=string.Empty;
 aa = (j2_1_24_01).ToString();  return aa;
}
public string Formula280(double j2_1_24_01,double j2_1_20_01)
{
string aa=string.Empty;
 // Same pattern on the _24/_20 pair; a non-positive _24 leaves the result empty.
 if(j2_1_24_01 - 0 > .00001){aa = (j2_1_20_01 - j2_1_24_01 > .00001).ToString();}
 return aa;
}
public string Formula1651728ce3c2045d8a6a281070789d437(double j2_1_21_01)
{
string aa=string.Empty;
 aa = (j2_1_21_01).ToString();  return aa;
}
public string Formula2cf99e3a2ca4d42229a70913722291632(double j2_1_25_01)
{
string aa=string.Empty;
 aa = (j2_1_25_01).ToString();  return aa;
}
public string Formula281(double j2_1_25_01,double j2_1_21_01)
{
string aa=string.Empty;
 if(j2_1_25_01 - 0 > .00001){aa = (j2_1_21_01 - j2_1_25_01 > .00001).ToString();}
 return aa;
}
public string Formula152393fed79da4e119592eaeaca05c6cf(double j2_1_22_01)
{
string aa=string.Empty;
 aa = (j2_1_22_01).ToString();  return aa;
}
public string Formula24a381fe1c6b3491f916afc12aead4197(double j2_1_26_01)
{
string aa=string.Empty;
 aa = (j2_1_26_01).ToString();  return aa;
}
public string Formula282(double j2_1_26_01,double j2_1_22_01)
{
string aa=string.Empty;
 if(j2_1_26_01 - 0 > .00001){aa = (j2_1_22_01 - j2_1_26_01 > .00001).ToString();}
 return aa;
}
public string Formula161283f6cb1544233a35ff717a5c882d6(double j2_1_23_01)
{
string aa=string.Empty;
 aa = (j2_1_23_01).ToString();  return aa;
}
public string Formula24d63955b45954fbbaf48e10f405050ca(double j2_1_27_01)
{
string aa=string.Empty;
 aa = (j2_1_27_01).ToString();  return aa;
}
public string Formula283(double j2_1_27_01,double j2_1_23_01)
{
string aa=string.Empty;
 // Last of the pairwise checks, _23 against _27, using the same guard and strict comparison.
 if(j2_1_27_01 - 0 > .00001){aa = (j2_1_23_01 - j2_1_27_01 > .00001).ToString();}
 return aa;
}
public string Formula14c99a2c36878479e98b9d783a1b297a7(double j2_2_10_01,double j2_2_23_01)
{
string aa=string.Empty;
 aa = (j2_2_10_01 + j2_2_23_01).ToString();  return aa;
}
public string Formula382(string lsgxdm,string xxlbdm,double j2_2_10_01,double j2_2_23_01)
{
string aa=string.Empty;
 // Nested conditions: the compare result on lsgxdm and membership of xxlbdm in the seven listed
 // codes must both hold before the sum is tested.
 if( compare(lsgxdm, new string[]{ "11", "12", "21", "22" })  != "0")
 {
 if(xxlbdm == "413" || xxlbdm == "414" || xxlbdm == "416" || xxlbdm == "61" || xxlbdm == "72" || xxlbdm == "91" || xxlbdm == "92")
 {
 // True when j2_2_10_01 + j2_2_23_01 is zero within tolerance. For example, 3 + (-3) passes, so a
 // positive and a negative value that cancel also count as zero.
 aa = (Math.Abs(j2_2_10_01 + j2_2_23_01 - 0) < .00001).ToString();
 }
 }
 return aa;
}
public string Formula1b3bb2bf474944976bc6c31abe51d69b1(double j2_2_10_01,double j2_2_23_01)
{
string aa=string.Empty;
 aa = (j2_2_10_01 + j2_2_23_01).ToString();  return aa;
}
public string Formula383(string xxlbdm,string dqdm,double j2_2_10_01,double j2_2_23_01)
{
string aa=string.Empty;
 // The code list here leaves out "72" compared with Formula382, and membership is tested through
 // compare rather than direct equality.
 if( compare(xxlbdm, new string[]{ "413", "414", "416", "61", "91", "92" })  != "0")
 {
 // subs(dqdm,1,4) may be called twice, once per alternative; the rule applies when it returns
 // "6553" or "2327".
 if((subs(dqdm,1,4) == "6553" || subs(dqdm,1,4) == "2327"))
 {
 aa = (Math.Abs(j2_2_10_01 + j2_2_23_01 - 0) < .00001).ToString();
 }
 }
 return aa;
}
public string Formula10aad72b3eb3b4e458b39200b2e9635e0(double j2_3_84_01)
{
string aa=string.Empty;
 aa = (j2_3_84_01).ToString();  return aa;
}
public string Formula454(string lsgxdm,string xxlbdm,double j2_3_84_01)
{
string aa=string.Empty;
 if( compare(lsgxdm, new string[]{ "11", "12", "21", "22" })  != "0")
 {
 if( compare(xxlbdm, new string[]{ "413", "414", "416", "61", "91" })  != "0")
 {
 // Zero test within tolerance on a single field, applied only when both compare results differ
 // from "0".
 aa = (Math.Abs(j2_3_84_01 - 0) < .00001).ToString();
 }
 }
 return aa;
}
public string Formula1de834a5c25bc4ebe803665bf20be14e0(double j2_4_13_01)
{
string aa=string.Empty;
 aa = (j2_4_13_01).ToString();  return aa;
}
public string Formula2e69fd6e8e6c44cde8cddb90c811adecb(double j2_4_14_01,double j2_4_15_01)
{
string aa=string.Empty;
 aa = (j2_4_14_01 + j2_4_15_01).ToString();  return aa;
}
public string Formula488(double j2_4_13_01,double j2_4_14_01,double j2_4_15_01)
{
string aa=string.Empty;
 // No guard here, so the result is always "True" or "False" and never empty.
 aa = (Math.Abs(j2_4_13_01 - (j2_4_14_01 + j2_4_15_01)) < .00001).ToString();  return aa;
}
public string Formula1ffcf057ee89d4e2cbc6f17c34b2dea62(double j2_1_09_01,double j2_1_21_01)
{
string aa=string.Empty;
 aa = (j2_1_09_01 + j2_1_21_01).ToString();  return aa;
}
public string Formula26b0fbb25c84d4491b5eb8a8deb37ed92(double j2_2_10_01,double j2_2_23_01)
{
string aa=string.Empty;
 aa = (j2_2_10_01 + j2_2_23_01).ToString();  return aa;
}
public string Formula491(string lsgxdm,string dqdm,string xxlbdm,double j2_1_09_01,double j2_1_21_01,double j2_2_10_01,double j2_2_23_01)
{
string aa=string.Empty;
 // Four nested conditions must all hold, and failing any level returns empty. Only lsgxdm "14",
 // the two dqdm prefixes, and xxlbdm "412" or "415" reach the sums.
 if((lsgxdm == "14" ))
{
if((subs(dqdm,1,4) == "6553" || subs(dqdm,1,4) == "2327"))
{
if((xxlbdm == "412" ) || (xxlbdm == "415" ))
{
if((Math.Abs(j2_1_09_01 + j2_1_21_01 - 0) < .00001))
{
// Conditional zero rule: when the _09 + _21 sum is zero within tolerance, the _10 + _23 sum must
// also be zero.
aa = (Math.Abs(j2_2_10_01 + j2_2_23_01 - 0) < .00001).ToString();
}
}
}
}
 return aa;
}
public string Formula1d392bd6a747643f790b9931ead42b663(double j1_2_30_01)
{
string aa=string.Empty;
 aa = (j1_2_30_01).ToString();  return aa;
}
public string Formula2a8a4f8487c5b4b6985a6e3b4333ce676(double j1_2_12_01,double j1_2_30_01)
{
string aa=string.Empty;
 // Same ratio as the method below. A zero j1_2_30_01 gives Infinity or NaN text here because there
 // is no guard.
 aa = (j1_2_12_01 / j1_2_30_01).ToString();  return aa;
}
public string Formula3dc9f789260684c369381c8deec0cd522(double j1_2_12_01,double j1_2_30_01)
{
string aa=string.Empty;
 aa = (j1_2_12_01 / j1_2_30_01).ToString();  return aa;
}
public string Formula800(double j1_2_30_01,double j1_2_12_01)
{
string aa=string.Empty;
 if(j1_2_30_01 - 0 > .00001)
 {
 // Open-interval test: the ratio must lie strictly between 0.5 and 1.5 beyond the tolerance. For
 // example, 12 / 10 = 1.2 passes, while exactly 0.5 or 1.5 gives "False".
 aa = ((j1_2_12_01 / j1_2_30_01 - 0.5 > .00001 && j1_2_12_01 / j1_2_30_01 - 1.5 < -.00001)).ToString();
 }
 return aa;
}
public string Formula11b5d341131464740a9dc7225ab2799b2(double j1_2f2_04_01)
{
string aa=string.Empty;
 aa = (j1_2f2_04_01).ToString();  return aa;
}
public string Formula2a8576d046af44673bd9a5897b86c6547(double j1_2f2_04_01)
{
string aa=string.Empty;
 aa = (j1_2f2_04_01).ToString();  return aa;
}
public string Formula1251(double j1_2f2_04_01,string j1_2f2_sourcelsgxdm)
{
string aa=string.Empty;
 if(j1_2f2_04_01 - 0 > .00001)
 {
 if( compare(j1_2f2_sourcelsgxdm, new string[]{ "11", "12", "21", "22" })  != "0")
 {
 // Threshold of 200000 with the same slack as the 50000 rules, applied only when the compare
 // result on j1_2f2_sourcelsgxdm is not "0".
 aa = (j1_2f2_04_01 - 200000 >= -.00001).ToString();
 }
 }
 return aa;
}
public string Formula17e55aab8b7ca4ddd916b8fcc3db3a1a1(double j1_2f2_08_01)
{
string aa=string.Empty;
 aa = (j1_2f2_08_01).ToString();  return aa;
}
public string Formula1281(string j1_2f2_sourcelsgxdm,double j1_2f2_08_01)
{
string aa=string.Empty;
 if((j1_2f2_sourcelsgxdm == "25"))
{
 // For source code "25", the field must be zero within tolerance; any other code returns empty.
 aa = (Math.Abs(j1_2f2_08_01 - 0) < .00001).ToString();
}
 return aa;
}
public string Formula1c6d1e8ce0ba5430b9bf9442e97e4659d(double j2_3_20_01)
{
string aa=string.Empty;
 aa = (j2_3_20_01).ToString();  return aa;
}
public string Formula28b6adcfa0bb1496281ddeb684aa00e95(double j2_1_08_01,double j2_1_20_01)
{
string aa=string.Empty;
 aa = (j2_1_08_01 + j2_1_20_01).ToString();  return aa;
}
public string Formula360(double j2_3_20_01,string dwdm,double j2_1_08_01,double j2_1_20_01)
{
string aa=string.Empty;
 // The && short-circuits, so subs(dwdm,11,1) runs only for a positive j2_3_20_01. The rule is
 // skipped when that character is "X".
 if(j2_3_20_01 - 0 > .00001 && subs(dwdm,11,1) != "X"){aa = (j2_1_08_01 + j2_1_20_01 - 0 > .00001).ToString();}
 return aa;
}
public string Formula14d27a7d7d0974cf2bccabb41146c91cd(double j2_2_11_01,double j2_2_24_01)
{
string aa=string.Empty;
 aa = (j2_2_11_01 + j2_2_24_01).ToString();  return aa;
}
public string Formula404(string lsgxdm,string xxlbdm,string cxfldm,double j2_2_11_01,double j2_2_24_01)
{
string aa=string.Empty;
 if( compare(lsgxdm, new string[]{ "11", "12", "21", "22" })  != "0")
 {
 // Grouping by parentheses: the first branch needs one of four codes and a cxfldm prefix other
 // than "11"; the second branch accepts "72", "91" or "92" regardless of cxfldm.
 if(( compare(xxlbdm, new string[]{ "413", "416", "414", "61" })  != "0" && subs(cxfldm,1,2) != "11" ) || ( compare(xxlbdm, new string[]{ "72", "91", "92" })  != "0" ))
 {
 aa = (Math.Abs(j2_2_11_01 + j2_2_24_01 - 0) < .00001).ToString();
 }
 }
 return aa;
}
public string Formula101534aeea4d842f3a6b1f1cc0e327eaf(double j2_2_11_01,double j2_2_24_01)
{
string aa=string.Empty;
 aa = (j2_2_11_01 + j2_2_24_01).ToString();  return aa;
}
public string Formula405(string dqdm,string xxlbdm,string cxfldm,double j2_2_11_01,double j2_2_24_01)
{
string aa=string.Empty;
 if((subs(dqdm,1,4) == "6553" || subs(dqdm,1,4) == "2327"))
{
 // Without inner parentheses, && binds tighter than ||. This reads as (four-code compare && prefix
 // not "11") || xxlbdm is "91" or "92", so the second branch skips the cxfldm check.
 if( compare(xxlbdm, new string[]{ "413", "414", "416", "61" })  != "0" && subs(cxfldm,1,2) != "11" || (xxlbdm == "91" || xxlbdm == "92"))
 {
 aa = (Math.Abs(j2_2_11_01 + j2_2_24_01 - 0) < .00001).ToString();
 }
 }
 return aa;
}
public string Formula1606eaf440cb8470d9828ad7f99cdcecf(double j2_1_08_01,double j2_1_20_01)
{
string aa=string.Empty;
 aa = (j2_1_08_01 + j2_1_20_01).ToString();  return aa;
}
public string Formula2d0c3ab73931a45379e8be1aa6eba153f(double j2_2_23_01)
{
string aa=string.Empty;
 aa = (j2_2_23_01).ToString();  return aa;
}
public string Formula335(double j2_1_08_01,double j2_1_20_01,double j2_2_23_01)
{
string aa=string.Empty;
 // When the _08 + _20 sum is zero within tolerance, j2_2_23_01 must also be zero; otherwise the
 // result is empty.
 if(Math.Abs(j2_1_08_01 + j2_1_20_01 - 0) < .00001){aa = (Math.Abs(j2_2_23_01 - 0) < .00001).ToString();}
 return aa;
}
public string Formula18925a3e68a5e4eacaff61e09beaeda8b(double j2_2f_04_01)
{
string aa=string.Empty;
 aa = (j2_2f_04_01).ToString();  return aa;
}
public string Formula3741(double j2_2f_04_01)
{
string aa=string.Empty;
 if(j2_2f_04_01 - 0 > .00001)
 {
 // Same 50000 threshold as Formula122, here on j2_2f_04_01.
 aa = (j2_2f_04_01 - 50000 >= -.00001).ToString();
 }
 return aa;
}
public string Formula1454563e8bbae433bb8d549912c6ddf8e(double j1_1_51_01,double j1_1_52_01)
{
string aa=string.Empty;
 aa = (j1_1_51_01 + j1_1_52_01).ToString();  return aa;
}
public string Formula234a643cba4dd44d38d4076de8db4afc2(double j1_3_20_01,double j1_1_51_01,double j1_1_52_01)
{
string aa=string.Empty;
 // Weighted average of the two fields, with weights 8 and 4 over 12, used as the divisor. For
 // example, 10 and 4 give (80 + 16) / 12 = 8, so j1_3_20_01 = 48000 yields 6000.
 aa = (j1_3_20_01 / ((j1_1_51_01 * 8 + j1_1_52_01 * 4)/12)).ToString();  return aa;
}
public string Formula95(double j1_1_51_01,double j1_1_52_01,double j1_3_20_01)
{
string aa=string.Empty;
 // The guard tests the plain sum |a + b|. When it holds, True means the per-unit figure is below
 // 6000 by more than the tolerance; the 48000 over 10 and 4 example gives exactly 6000, so
 // "False".
 if(Math.Abs(j1_1_51_01 + j1_1_52_01 - 0) > .00001){aa = ((j1_3_20_01 / ((j1_1_51_01 * 8 + j1_1_52_01 * 4)/12)) - 6000 < -.00001).ToString();}
 return aa;
}
public string Formula1945417bd27d440fab9436342035b0516(double j1_1_51_01,double j1_1_52_01)
{
string aa=string.Empty;
 aa = (j1_1_51_01 + j1_1_52_01).ToString();  return aa;
}
public string Formula2dec83dbf1b56488d811f66afae6b0c23(double j1_3_20_05,double j1_1_51_01,double j1_1_52_01)
{
string aa=string.Empty;
 aa = (j1_3_20_05 / ((j1_1_51_01 * 8 + j1_1_52_01 * 4)/12)).ToString();  return aa;
}
public string Formula98(double j1_1_51_01,double j1_1_52_01,double j1_3_20_05)
{
string aa=string.Empty;
 // Same as Formula95 with j1_3_20_05 and a 5000 limit. 10 and 4 give divisor 8, so 39992 gives
 // 4999 and "True".
 if(Math.Abs(j1_1_51_01 + j1_1_52_01 - 0) > .00001){aa = ((j1_3_20_05 / ((j1_1_51_01 * 8 + j1_1_52_01 * 4)/12)) - 5000 < -.00001).ToString();}
 return aa;
}
public string Formula206(double j1_3_21_all,double j1_3_22_all,double j1_3_23_all,double j1_3_24_all,double j1_3_20_all)
{
string aa=string.Empty;
 // No guard: True when the four parts sum to at most the total plus 0.00001. For example, parts 1
 // + 2 + 3 + 4 = 10 pass against a total of 10 and fail against 9.5.
 aa = (j1_3_21_all + j1_3_22_all + j1_3_23_all + j1_3_24_all - j1_3_20_all <= .00001).ToString();  return aa;
}
public string Formula17601d1b30eda49af80217ed60e171f90(double j1_3_20_01)
{
string aa=string.Empty;
 aa = (j1_3_20_01).ToString();  return aa;
}
public string Formula25fb186610e7944eaa49e248864969fa6(double j1_3_20_05)
{
string aa=string.Empty;
 aa = (j1_3_20_05).ToString();  return aa;
}
public string Formula207(double j1_3_20_01,double j1_3_20_05)
{
string aa=string.Empty;
 // If j1_3_20_01 is positive, j1_3_20_05 must be positive as well.
 if(j1_3_20_01 - 0 > .00001){aa = (j1_3_20_05 - 0 > .00001).ToString();}
 return aa;
}
public string Formula233(double j1_3_20_all,double j1_3_21_all,double j1_3_22_all,double j1_3_23_all,double j1_3_24_all)
{
string aa=string.Empty;
 // The reverse direction of Formula206: a positive total requires the parts to sum above zero, so
 // four zero parts under a total of 5 give "False".
 if(j1_3_20_all - 0 > .00001){aa = (j1_3_21_all + j1_3_22_all + j1_3_23_all + j1_3_24_all - 0 > .00001).ToString();}
 return aa;
}
public string Formula2061(double j1_3f2_21_all,double j1_3f2_22_all,double j1_3f2_23_all,double j1_3f2_24_all,double j1_3f2_20_all)
{
string aa=string.Empty;
 // Formula206 repeated for the j1_3f2 fields, with the same upper-bound semantics.
 aa = (j1_3f2_21_all + j1_3f2_22_all + j1_3f2_23_all + j1_3f2_24_all - j1_3f2_20_all <= .00001).ToString();  return aa;
}
public string Formula2331(double j1_3f2_20_all,double j1_3f2_21_all,double j1_3f2_22_all,double j1_3f2_23_all,double j1_3f2_24_all)
{
string aa=string.Empty;
 if(j1_3f2_20_all - 0 > .00001){aa = (j1_3f2_21_all + j1_3f2_22_all + j1_3f2_23_all + j1_3f2_24_all - 0 > .00001).ToString();}
 return aa;
}
public string Formula146decdbf73344dca879be6fa69873c28(double j2_1_08_01,double j2_1_20_01,double j2_1_02_01,double j2_1_04_01)
{
string aa=string.Empty;
 aa = (j2_1_08_01 + j2_1_20_01 + j2_1_02_01 + j2_1_04_01).ToString();  return aa;
}
public string Formula264(string dwdm,double j2_1_08_01,double j2_1_20_01,double j2_1_02_01,double j2_1_04_01)
{
string aa=string.Empty;
 // The rule applies only when the character taken by subs(dwdm,11,1) is "X", the opposite of the
 // test Formula360 makes on the same call.
 if(subs(dwdm,11,1) == "X")
{
 // All four fields must sum to zero within tolerance.
 aa = (Math.Abs(j2_1_08_01 + j2_1_20_01 + j2_1_02_01 + j2_1_04_01 - 0) < .00001).ToString();
 }
 return aa;
}
public string Formula1cc01a568d59544c180ab6890e7b695e0(double j2_1_01_01)
{
string aa=string.Empty;
 aa = (j2_1_01_01).ToString();  return aa;
}
public string Formula202fe056958e14cfebc3c80aa67a78579(double j2_1_02_01)
{
string aa=string.Empty;
 aa = (j2_1_02_01).ToString();  return aa;
}
public string Formula338a94f0e1c26458db24531789fa56986(double j2_1_08_01)
{
string aa=string.Empty;
 aa = (j2_1_08_01).ToString();  return aa;
}
public string Formula43a00209d874c4b42a873d837ac3821c5(double j2_1_03_01)
{
string aa=string.Empty;
 aa = (j2_1_03_01).ToString();  return aa;
}
public string Formula266(string xxlbdm,double j2_1_01_01,double j2_1_02_01,double j2_1_08_01,double j2_1_03_01)
{
string aa=string.Empty;
 // Five && conditions are all required: xxlbdm is not "91" or "92", _01 and _02 are positive, and
 // _08 is nonzero in either direction. Only then must _03 be positive.
 if(xxlbdm != "91" && xxlbdm != "92" && j2_1_01_01 - 0 > .00001 && j2_1_02_01 - 0 > .00001 && Math.Abs(j2_1_08_01 - 0) > .00001){aa = (j2_1_03_01 - 0 > .00001).ToString();}
 return aa;
}
public string Formula1b23a9fcf3ca348d6b740530f315595f5(double j2_1_01_01)
{
string aa=string.Empty;
 aa = (j2_1_01_01).ToString();  return aa;
}
public string Formula2eaadb8e5287a489583e7e1c9b49ff32c(double j2_1_04_01)
{
string aa=string.Empty;
 aa = (j2_1_04_01).ToString();  return aa;
}
public string Formula3a8ab3e846aed49c69d10d8aede0aba11(double j2_1_20_01)
{
string aa=string.Empty;
 aa = (j2_1_20_01).ToString();  return aa;
}
public string Formula40f39b552dbf14496a81636ab03af2564(double j2_1_05_01)
{
string aa=string.Empty;
 aa = (j2_1_05_01).ToString();  return aa;
}
public string Formula267(string xxlbdm,double j2_1_01_01,double j2_1_04_01,double j2_1_20_01,double j2_1_05_01)
{
string aa=string.Empty;
 // Same structure as Formula266, with _04 and _20 as the preconditions and _05 as the field that
 // must be positive.
 if(xxlbdm != "91" && xxlbdm != "92" && j2_1_01_01 - 0 > .00001 && j2_1_04_01 - 0 > .00001 && Math.Abs(j2_1_20_01 - 0) > .00001){aa = (j2_1_05_01 - 0 > .00001).ToString();}
 return aa;
}
public string Formula1e5990befa19c4fc5b02b9ecee2ebb2bd(double j2_1_09_01,double j2_1_10_01,double j2_1_11_01)
{
string aa=string.Empty;
 // Product of three fields; a single zero factor makes the product zero.
 aa = (j2_1_09_01 * j2_1_10_01 * j2_1_11_01).ToString();  return aa;
}
public string Formula296(string xxlbdm,double j2_1_09_01,double j2_1_10_01,double j2_1_11_01)
{
string aa=string.Empty;
 if((xxlbdm == "415"))
{
 // The product must be positive beyond tolerance. A zero factor or an odd number of negative
 // factors gives "False", for example 2 * 3 * 0; two negative factors still pass.
 aa = (j2_1_09_01 * j2_1_10_01 * j2_1_11_01 - 0 > .00001).ToString();
}
 return aa;
}
public string Formula1ce20f19abb3442c8a2895001c8b819cd(double j2_1_21_01,double j2_1_22_01,double j2_1_23_01)
{
string aa=string.Empty;
 aa = (j2_1_21_01 * j2_1_22_01 * j2_1_23_01).ToString();  return aa;
}
public string Formula297(string xxlbdm,double j2_1_21_01,double j2_1_22_01,double j2_1_23_01)
{
string aa=string.Empty;
 if((xxlbdm == "415"))
{
 aa = (j2_1_21_01 * j2_1_22_01 * j2_1_23_01 - 0 > .00001).ToString();
}
 return aa;
}
public string Formula15aeaaf68ac4f4cf585f07390c0b6bde6(double j2_1_10_01,double j2_1_11_01)
{
string aa=string.Empty;
 aa = (j2_1_10_01 * j2_1_11_01).ToString();  return aa;
}
public string Formula298(string xxlbdm,double j2_1_10_01,double j2_1_11_01)
{
string aa=string.Empty;
 if((xxlbdm == "414"))
{
 // Two-factor version of the product test, restricted to xxlbdm "414".
 aa = (j2_1_10_01 * j2_1_11_01 - 0 > .00001).ToString();
}
 return aa;
}
public string Formula11651bd3723ba44e89671338cddb867fc(double j2_1_22_01,double j2_1_23_01)
{
string aa=string.Empty;
 aa = (j2_1_22_01 * j2_1_23_01).ToString();  return aa;
}
public string Formula299(string xxlbdm,double j2_1_22_01,double j2_1_23_01)
{
string aa=string.Empty;
 if((xxlbdm == "414"))
{
 aa = (j2_1_22_01 * j2_1_23_01 - 0 > .00001).ToString();
}
 return aa;
}
public string Formula18d2dca492da04d4298acd2e15504f7ae(double j2_1_09_01,double j2_1_10_01)
{
string aa=string.Empty;
 aa = (j2_1_09_01 * j2_1_10_01).ToString();  return aa;
}
public string Formula300(string xxlbdm,double j2_1_09_01,double j2_1_10_01)
{
string aa=string.Empty;
 if((xxlbdm == "412"))
{
 // Same product test for xxlbdm "412", over _09 and _10.
 aa = (j2_1_09_01 * j2_1_10_01 - 0 > .00001).ToString();
}
 return aa;
}
public string Formula1daa3fe6b8b554abea5e1200aeb5bc0c8(double j2_1_21_01,double j2_1_22_01)
{
string aa=string.Empty;
 // Product of _21 and _22 rendered as text, in the same style as the product operands above.
 aa = (j2_1_21_01 * j2_1_22_01).ToString();  return aa;
}
    //结束
    }
}
