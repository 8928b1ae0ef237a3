/*
 * Evaluates numeric consistency rules over values passed in by the caller and returns every
 * outcome as a string. Most rules come in a group: one or two methods render a single value or a
 * combination of values (a sum, difference, product or quotient) as text. A numbered method then
 * returns the test of the relation between them as the bool text "True" or "False". Guarded rules
 * return an empty string when their precondition fails, so a caller can tell "not applicable"
 * apart from "False". Apart from calls to compare and subs, the methods read no fields and don't
 * call one another, so they can be called alone and in any order. Deriving from MarshalByRefObject
 * lets instances be used by reference across application-domain boundaries.
 */
using System;
using Beldevo.Run;
namespace Beldevo.Run
{
    public partial class FormulaCSRun:MarshalByRefObject
    {
/// <summary>
/// Tests whether the first value lies within 80% to 120% of the sum of the other two, with both
/// ends included. Example: (90, 50, 40) gives 90/90 = 1, so "True"; (110, 50, 40) gives about
/// 1.222, so "False".
/// </summary>
public string Formula162(double j1_3_01_02, double j1_2_02_01, double j1_2_09_01) 
{ 
	string result = string.Empty;
	// Multiplying numerator by denominator lets one test reject both a zero numerator and a zero
	// sum, so no division by zero reaches the comparison. Either case leaves the result at ""
	// rather than "False".
	if (j1_3_01_02*(j1_2_02_01+j1_2_09_01)!=0)
	{
		// The ratio is recomputed for each bound, and the && stops after the first bound fails.
		result = ((j1_3_01_02/(j1_2_02_01+j1_2_09_01)>=0.8)&&(j1_3_01_02/(j1_2_02_01+j1_2_09_01)<=1.2)).ToString();
	}
	return result; 
}

/// <summary>
/// Renders the product of the two inputs. In the default unchecked context, long multiplication
/// wraps on overflow instead of throwing.
/// </summary>
public string Formula1ac3f30eca4a04dad8237ce593ad0a757(long j1_2_02_01, long j1_3_01_03) 
{ 
	string result = string.Empty; 
	result = (j1_2_02_01*j1_3_01_03).ToString();
	return result; 
}

/// <summary>
/// Double division by zero doesn't throw. It yields positive or negative infinity, or NaN for 0/0,
/// and ToString turns that into text. The text follows the current culture's number format, so the
/// decimal separator can differ between machines.
/// </summary>
public string Formula20fc6673cc4d142a79e21c87713d13811(double j1_3_01_03, double j1_2_02_01) 
{ 
	string result = string.Empty; 
	result = (j1_3_01_03/j1_2_02_01).ToString();
	return result; 
}

/// <summary>
/// Computes exactly what the method above computes, so both return the same text for the same
/// inputs.
/// </summary>
public string Formula3e322db05938645508fe7d21ad534f2f1(double j1_3_01_03, double j1_2_02_01) 
{ 
	string result = string.Empty; 
	result = (j1_3_01_03/j1_2_02_01).ToString();
	return result; 
}

/// <summary>
/// Applies the same inclusive 0.8 to 1.2 band as Formula162. The parameters come in the reverse
/// order of the ratio: the second argument is divided by the first. Example: (100, 120) gives 1.2,
/// so "True"; (100, 121) gives "False"; a zero in either argument gives "".
/// </summary>
public string Formula163(double j1_2_02_01, double j1_3_01_03) 
{ 
	string result = string.Empty;
	if (j1_2_02_01*j1_3_01_03!=0)
	{
		result = ((j1_3_01_03/j1_2_02_01>=0.8)&&(j1_3_01_03/j1_2_02_01<=1.2)).ToString();
	}
	return result; 
}

/// <summary>
/// Multiplies the first value by the sum of the other four. Either long step can wrap on overflow.
/// </summary>
public string Formula1d3843691e9fc4eeda60527edf07dd665(long j1_3_01_04, long j1_2_03_01, long j1_2_04_01, long j1_2_05_01, long j1_2_06_01) 
{ 
	string result = string.Empty; 
	result = (j1_3_01_04*(j1_2_03_01+j1_2_04_01+j1_2_05_01+j1_2_06_01)).ToString();
	return result; 
}

/// <summary>
/// The denominator is a four-part sum. Parts that cancel, such as 3, -3, 0, 0, make it zero, and
/// the result is then infinity or NaN rather than an exception.
/// </summary>
public string Formula28d1e057071824350979722f02e47886e(double j1_3_01_04, double j1_2_03_01, double j1_2_04_01, double j1_2_05_01, double j1_2_06_01) 
{ 
	string result = string.Empty; 
	result = (j1_3_01_04/(j1_2_03_01+j1_2_04_01+j1_2_05_01+j1_2_06_01)).ToString();
	return result; 
}

public string Formula319e12e943429408d86186e9e5732ae44(double j1_3_01_04, double j1_2_03_01, double j1_2_04_01, double j1_2_05_01, double j1_2_06_01) 
{ 
	string result = string.Empty; 
	result = (j1_3_01_04/(j1_2_03_01+j1_2_04_01+j1_2_05_01+j1_2_06_01)).ToString();
	return result; 
}

/// <summary>
/// Applies the inclusive band check against a four-part sum. Example: 95 against 20+30+25+25 = 100
/// gives 0.95, so "True". The guard returns "" when the value is zero or the sum is zero, including
/// when nonzero parts cancel, such as 10, -10, 0, 0.
/// </summary>
public string Formula164(double j1_3_01_04, double j1_2_03_01, double j1_2_04_01, double j1_2_05_01, double j1_2_06_01) 
{ 
	string result = string.Empty;
	if (j1_3_01_04*(j1_2_03_01+j1_2_04_01+j1_2_05_01+j1_2_06_01)!=0)
	{
		result = ((j1_3_01_04/(j1_2_03_01+j1_2_04_01+j1_2_05_01+j1_2_06_01)>=0.8)&&(j1_3_01_04/(j1_2_03_01+j1_2_04_01+j1_2_05_01+j1_2_06_01)<=1.2)).ToString();
	}
	return result; 
}

/// <summary>
/// Same product-as-text pattern as the pairs above, here for the j1_2_03_01 and j1_3_01_05 pair.
/// </summary>
public string Formula140bd2eb8c2bf4f95bea539868cc23e22(long j1_2_03_01, long j1_3_01_05) 
{ 
	string result = string.Empty; 
	result = (j1_2_03_01*j1_3_01_05).ToString();
	return result; 
}

public string Formula2241d2b9e47da41e4b2d694ac0ded36b4(double j1_3_01_05, double j1_2_03_01) 
{ 
	string result = string.Empty; 
	result = (j1_3_01_05/j1_2_03_01).ToString();
	return result; 
}

public string Formula3d8003c278afa437ab577215cc33e704a(double j1_3_01_05, double j1_2_03_01) 
{ 
	string result = string.Empty; 
	result = (j1_3_01_05/j1_2_03_01).ToString();
	return result; 
}

/// <summary>
/// Same inclusive 0.8 to 1.2 band, with j1_3_01_05 divided by j1_2_03_01. A zero in either argument
/// gives "".
/// </summary>
public string Formula165(double j1_2_03_01, double j1_3_01_05) 
{ 
	string result = string.Empty;
	if (j1_2_03_01*j1_3_01_05!=0)
	{
		result = ((j1_3_01_05/j1_2_03_01>=0.8)&&(j1_3_01_05/j1_2_03_01<=1.2)).ToString();
	}
	return result; 
}

public string Formula1adfe09fe20ba4bda8e560138c5d78c07(long j1_3_01_05) 
{ 
	string result = string.Empty; 
	result = j1_3_01_05.ToString();
	return result; 
}

public string Formula236b5506e47b5405fad36bd84092876ba(long j1_2_03_01) 
{ 
	string result = string.Empty; 
	result = j1_2_03_01.ToString();
	return result; 
}

/// <summary>
/// Applies only when the first value is at least 10000000; below that it returns "". When it
/// applies, the result is "True" only if the second value is strictly positive. Example: (10000000,
/// 0) gives "False"; (9999999, 5) gives "".
/// </summary>
public string Formula168(long j1_3_01_05, long j1_2_03_01) 
{ 
	string result = string.Empty;
	if (j1_3_01_05>=10000000)
	{
		result = (j1_2_03_01>0).ToString();
	}
	return result; 
}

public string Formula1d94dde27995f4f85a3343e45688fa306(long j1_2_02_01, long j1_3_01_03) 
{ 
	string result = string.Empty; 
	result = (j1_2_02_01-j1_3_01_03).ToString();
	return result; 
}

public string Formula21bb5c5c0d2b0458686c33da2131a57e0(long j1_3_78_03) 
{ 
	string result = string.Empty; 
	result = j1_3_78_03.ToString();
	return result; 
}

/// <summary>
/// Gives "True" when the amount by which the first value exceeds the second is at most the third.
/// Example: (100, 80, 20) gives 20 &lt;= 20, so "True"; (100, 80, 19) gives "False". If the second
/// value exceeds the first, the difference is negative, and the check passes whenever the third
/// value is not below it.
/// </summary>
public string Formula169(long j1_2_02_01, long j1_3_01_03, long j1_3_78_03) 
{ 
	string result = string.Empty; 
	result = ((j1_2_02_01-j1_3_01_03)<=j1_3_78_03).ToString();
	return result; 
}

/// <summary>
/// Subtracts the fifth value from the sum of the first four, in long arithmetic.
/// </summary>
public string Formula1964a6de35e654b5c87dffbe95627c0e0(long j1_2_03_01, long j1_2_04_01, long j1_2_05_01, long j1_2_06_01, long j1_3_01_04) 
{ 
	string result = string.Empty; 
	result = (j1_2_03_01+j1_2_04_01+j1_2_05_01+j1_2_06_01-j1_3_01_04).ToString();
	return result; 
}

public string Formula24ab5effb5582475d8b7f130547c7535d(long j1_3_78_04) 
{ 
	string result = string.Empty; 
	result = j1_3_78_04.ToString();
	return result; 
}

/// <summary>
/// Same bounded-difference test as Formula169, with the four-part sum in place of the single first
/// value. Example: 10+10+10+10-30 = 10 passes when the bound is 10 or more.
/// </summary>
public string Formula170(long j1_2_03_01, long j1_2_04_01, long j1_2_05_01, long j1_2_06_01, long j1_3_01_04, long j1_3_78_04) 
{ 
	string result = string.Empty; 
	result = ((j1_2_03_01+j1_2_04_01+j1_2_05_01+j1_2_06_01-j1_3_01_04)<=j1_3_78_04).ToString();
	return result; 
}

public string Formula128e852d96e1f4774a521af148301afd2(long j1_2_03_01, long j1_3_01_05) 
{ 
	string result = string.Empty; 
	result = (j1_2_03_01-j1_3_01_05).ToString();
	return result; 
}

public string Formula2a561a929044646818b376e5b3640abdd(long j1_3_78_05) 
{ 
	string result = string.Empty; 
	result = j1_3_78_05.ToString();
	return result; 
}

/// <summary>
/// Same bounded-difference test for the j1_2_03_01 and j1_3_01_05 pair.
/// </summary>
public string Formula171(long j1_2_03_01, long j1_3_01_05, long j1_3_78_05) 
{ 
	string result = string.Empty; 
	result = ((j1_2_03_01-j1_3_01_05)<=j1_3_78_05).ToString();
	return result; 
}

public string Formula1d4d2803e0034478f8068282aead7cf8a(long j1_2_20_01, long j1_3_76_01) 
{ 
	string result = string.Empty; 
	result = (j1_2_20_01+j1_3_76_01).ToString();
	return result; 
}

public string Formula24e81fb120474477494d5d27dc17bb04d(long j1_2_20_01, long j1_3_76_01) 
{ 
	string result = string.Empty; 
	result = (j1_2_20_01*j1_3_76_01).ToString();
	return result; 
}

/// <summary>
/// Gives "True" only when both values are nonzero, "False" when exactly one is zero, and "" when
/// they sum to zero. Example: (5, 0) has sum 5 and product 0, so "False"; (4, 6) gives "True"; (-3,
/// 3) gives "" even though both are nonzero. A product of large values that wraps to zero, such as
/// 2^32 times 2^32, gives "False".
/// </summary>
public string Formula172(long j1_2_20_01, long j1_3_76_01) 
{ 
	string result = string.Empty;
	if (j1_2_20_01+j1_3_76_01!=0)
	{
		result = (!(j1_2_20_01*j1_3_76_01==0)).ToString();
	}
	return result; 
}

public string Formula1d62a7cfa73e14a58bbf6a29e25ad386f(long j1_2f1_01_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_01_01.ToString();
	return result; 
}

public string Formula251daefbb6a994f35b59079a667960019(long j1_2f1_13_01, long j1_2f1_16_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_13_01+j1_2f1_16_01).ToString();
	return result; 
}

/// <summary>
/// Requires exact equality between a total and the sum of its two parts. Example: (30, 10, 20)
/// gives "True" and (31, 10, 20) gives "False". Formulas 174 to 177 and 186 apply the same test to
/// other columns.
/// </summary>
public string Formula173(long j1_2f1_01_01, long j1_2f1_13_01, long j1_2f1_16_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_01_01==j1_2f1_13_01+j1_2f1_16_01).ToString();
	return result; 
}

public string Formula1b4698f325c934150aaa79888a19a91d1(long j1_2f1_13_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_13_01.ToString();
	return result; 
}

public string Formula222d946280c31425f91fe0ebf03279c18(long j1_2f1_14_01, long j1_2f1_15_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_14_01+j1_2f1_15_01).ToString();
	return result; 
}

public string Formula174(long j1_2f1_13_01, long j1_2f1_14_01, long j1_2f1_15_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_13_01==j1_2f1_14_01+j1_2f1_15_01).ToString();
	return result; 
}

public string Formula12f520ff7a2934dd98a82f379ea4410d5(long j1_2f1_02_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_02_01.ToString();
	return result; 
}

public string Formula266e246464e75456795277e9cf4c8caf8(long j1_2f1_14_01, long j1_2f1_17_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_14_01+j1_2f1_17_01).ToString();
	return result; 
}

public string Formula175(long j1_2f1_02_01, long j1_2f1_14_01, long j1_2f1_17_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_02_01==j1_2f1_14_01+j1_2f1_17_01).ToString();
	return result; 
}

public string Formula1360c2eed72f44d2f86a43d2322d007be(long j1_2f1_09_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_09_01.ToString();
	return result; 
}

public string Formula2db82af145a0345818356cad7f8465841(long j1_2f1_15_01, long j1_2f1_18_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_15_01+j1_2f1_18_01).ToString();
	return result; 
}

public string Formula176(long j1_2f1_09_01, long j1_2f1_15_01, long j1_2f1_18_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_09_01==j1_2f1_15_01+j1_2f1_18_01).ToString();
	return result; 
}

public string Formula15e7efe880a644f7da1b86a05c251a95f(long j1_2f1_02_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_02_01.ToString();
	return result; 
}

public string Formula25f0ec249c9dd496aa7abdcde05792603(long j1_2f1_02_02, long j1_2f1_02_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_02_02+j1_2f1_02_03).ToString();
	return result; 
}

public string Formula177(long j1_2f1_02_01, long j1_2f1_02_02, long j1_2f1_02_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_02_01==j1_2f1_02_02+j1_2f1_02_03).ToString();
	return result; 
}

public string Formula1426f75914618473baffe44095acd5e23(long j1_2f1_01_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_01_01.ToString();
	return result; 
}

public string Formula2c00072fcdb044978b7b44ae76c6ea2c3(long j1_2f1_01_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_01_01.ToString();
	return result; 
}

/// <summary>
/// Positive values only. Zero or negative input returns "". Example: 9999 gives "False" and 10000
/// gives "True".
/// </summary>
public string Formula178(long j1_2f1_01_01) 
{ 
	string result = string.Empty;
	if (j1_2f1_01_01>0)
	{
		result = (j1_2f1_01_01>=10000).ToString();
	}
	return result; 
}

public string Formula189b3fb356db245e993b3acc1adda3e84(long j1_2f1_28_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_28_01.ToString();
	return result; 
}

/// <summary>
/// The rule applies unless compare returns the string "0" for lsgxdm and this list. When it
/// applies, the value must be strictly below 1000000000: 999999999 gives "True", and 1000000000
/// gives "False".
/// </summary>
public string Formula179(string lsgxdm, long j1_2f1_28_01) 
{ 
	string result = string.Empty;
	// Only whether compare's return value equals "0" matters here. Any other returned string,
	// including an empty one, lets the check run.
	if (compare(lsgxdm,new string[]{"11","12","21","22",})!="0")
	{
		result = (j1_2f1_28_01<1000000000).ToString();
	}
	return result; 
}

public string Formula167c88c29256b42089a535da3fb5c420d(long j1_2f1_28_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_28_01.ToString();
	return result; 
}

/// <summary>
/// Same gating as Formula179, with a different code list and a strict bound of 10000000. Example:
/// 9999999 gives "True".
/// </summary>
public string Formula180(string lsgxdm, long j1_2f1_28_01) 
{ 
	string result = string.Empty;
	if (compare(lsgxdm,new string[]{"14","24","25",})!="0")
	{
		result = (j1_2f1_28_01<10000000).ToString();
	}
	return result; 
}

public string Formula1fc34b007d64b48ca9ddb508cab172685(long j1_2f1_02_02) 
{ 
	string result = string.Empty; 
	result = j1_2f1_02_02.ToString();
	return result; 
}

public string Formula2c0ed21681a1b43d08f3bf44590cc73e5(long j1_2f1_04_02, long j1_2f1_06_02, long j1_2f1_07_02, long j1_2f1_08_02) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_04_02+j1_2f1_06_02+j1_2f1_07_02+j1_2f1_08_02).ToString();
	return result; 
}

/// <summary>
/// Uses &gt;=, so the total may exceed the sum of the four listed parts, unlike the equality rules.
/// Example: (100, 20, 30, 25, 25) gives "True" and (99, 20, 30, 25, 25) gives "False".
/// </summary>
public string Formula181(long j1_2f1_02_02, long j1_2f1_04_02, long j1_2f1_06_02, long j1_2f1_07_02, long j1_2f1_08_02) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_02_02>=j1_2f1_04_02+j1_2f1_06_02+j1_2f1_07_02+j1_2f1_08_02).ToString();
	return result; 
}

public string Formula1529375ba47fa4526b39076e31e59f60e(long j1_2f1_02_03) 
{ 
	string result = string.Empty; 
	result = j1_2f1_02_03.ToString();
	return result; 
}

public string Formula2b3ee9f82fdd9476495c637fa3d770e96(long j1_2f1_04_03, long j1_2f1_06_03, long j1_2f1_07_03, long j1_2f1_08_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_04_03+j1_2f1_06_03+j1_2f1_07_03+j1_2f1_08_03).ToString();
	return result; 
}

/// <summary>
/// Same at-least test as Formula181, applied to the _03 column of the same rows.
/// </summary>
public string Formula182(long j1_2f1_02_03, long j1_2f1_04_03, long j1_2f1_06_03, long j1_2f1_07_03, long j1_2f1_08_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_02_03>=j1_2f1_04_03+j1_2f1_06_03+j1_2f1_07_03+j1_2f1_08_03).ToString();
	return result; 
}

public string Formula1d7783eb30a4d4e6d8a1c0897c44abf5b(long j1_2f1_02_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_02_01.ToString();
	return result; 
}

public string Formula2cc1e92d792904e18b5d672902df63c43(long j1_2f1_03_01, long j1_2f1_04_01, long j1_2f1_05_01, long j1_2f1_06_01, long j1_2f1_07_01, long j1_2f1_08_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_03_01+j1_2f1_04_01+j1_2f1_05_01+j1_2f1_06_01+j1_2f1_07_01+j1_2f1_08_01).ToString();
	return result; 
}

/// <summary>
/// The total must equal the sum of six parts exactly. Any long sum that wraps on overflow is
/// compared as wrapped.
/// </summary>
public string Formula184(long j1_2f1_02_01, long j1_2f1_03_01, long j1_2f1_04_01, long j1_2f1_05_01, long j1_2f1_06_01, long j1_2f1_07_01, long j1_2f1_08_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_02_01==j1_2f1_03_01+j1_2f1_04_01+j1_2f1_05_01+j1_2f1_06_01+j1_2f1_07_01+j1_2f1_08_01).ToString();
	return result; 
}

public string Formula11e6392cf6ab54c2994b2e56f9356db57(long j1_2f1_09_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_09_01.ToString();
	return result; 
}

public string Formula29461226ba07740379aa181a96ce3d402(long j1_2f1_10_01, long j1_2f1_11_01, long j1_2f1_12_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_10_01+j1_2f1_11_01+j1_2f1_12_01).ToString();
	return result; 
}

/// <summary>
/// The total must equal the sum of three parts exactly.
/// </summary>
public string Formula185(long j1_2f1_09_01, long j1_2f1_10_01, long j1_2f1_11_01, long j1_2f1_12_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_09_01==j1_2f1_10_01+j1_2f1_11_01+j1_2f1_12_01).ToString();
	return result; 
}

public string Formula10f51a5a21cba43209e25d29cb000f135(long j1_2f1_16_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_16_01.ToString();
	return result; 
}

public string Formula2933c417a5f0a48f398fd99ab90e9fe48(long j1_2f1_17_01, long j1_2f1_18_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_17_01+j1_2f1_18_01).ToString();
	return result; 
}

public string Formula186(long j1_2f1_16_01, long j1_2f1_17_01, long j1_2f1_18_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_16_01==j1_2f1_17_01+j1_2f1_18_01).ToString();
	return result; 
}

public string Formula11953f35aa5cd4f8a822c9ad85722520e(long j1_2f1_19_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_19_01.ToString();
	return result; 
}

public string Formula21415af7ed4e945f1ac38ffdab19e40ff(long j1_2f1_20_01, long j1_2f1_21_01, long j1_2f1_22_01, long j1_2f1_23_01, long j1_2f1_24_01, long j1_2f1_25_01, long j1_2f1_26_01, long j1_2f1_27_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_20_01+j1_2f1_21_01+j1_2f1_22_01+j1_2f1_23_01+j1_2f1_24_01+j1_2f1_25_01+j1_2f1_26_01+j1_2f1_27_01).ToString();
	return result; 
}

/// <summary>
/// The total must equal the sum of eight parts exactly. Example: all eight parts 1 and a total of 8
/// gives "True".
/// </summary>
public string Formula187(long j1_2f1_19_01, long j1_2f1_20_01, long j1_2f1_21_01, long j1_2f1_22_01, long j1_2f1_23_01, long j1_2f1_24_01, long j1_2f1_25_01, long j1_2f1_26_01, long j1_2f1_27_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_19_01==j1_2f1_20_01+j1_2f1_21_01+j1_2f1_22_01+j1_2f1_23_01+j1_2f1_24_01+j1_2f1_25_01+j1_2f1_26_01+j1_2f1_27_01).ToString();
	return result; 
}

public string Formula16b0bd1ae075742b9afada7c2f59417e5(long j1_2f1_04_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_04_01.ToString();
	return result; 
}

public string Formula252f0655bbe6f49c68b38879b9008dffb(long j1_2f1_04_02, long j1_2f1_04_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_04_02+j1_2f1_04_03).ToString();
	return result; 
}

/// <summary>
/// The _01 value must equal the sum of its _02 and _03 values. Formulas 189 to 193 repeat this for
/// other rows.
/// </summary>
public string Formula188(long j1_2f1_04_01, long j1_2f1_04_02, long j1_2f1_04_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_04_01==j1_2f1_04_02+j1_2f1_04_03).ToString();
	return result; 
}

public string Formula1ca62e3fedc854a658b2e1ea9146a38ad(long j1_2f1_06_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_06_01.ToString();
	return result; 
}

public string Formula23d24861d810f446f873526d3165d1348(long j1_2f1_06_02, long j1_2f1_06_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_06_02+j1_2f1_06_03).ToString();
	return result; 
}

public string Formula189(long j1_2f1_06_01, long j1_2f1_06_02, long j1_2f1_06_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_06_01==j1_2f1_06_02+j1_2f1_06_03).ToString();
	return result; 
}

public string Formula15fd9bed010b14ed0855cee9dacb87629(long j1_2f1_07_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_07_01.ToString();
	return result; 
}

public string Formula23bdb95e4a028449bba446a0eef907afe(long j1_2f1_07_02, long j1_2f1_07_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_07_02+j1_2f1_07_03).ToString();
	return result; 
}

public string Formula190(long j1_2f1_07_01, long j1_2f1_07_02, long j1_2f1_07_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_07_01==j1_2f1_07_02+j1_2f1_07_03).ToString();
	return result; 
}

public string Formula1d1a130c2e45545d999850189d9112fc3(long j1_2f1_08_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_08_01.ToString();
	return result; 
}

public string Formula2c0e9bd85879741238c7425c034ce5230(long j1_2f1_08_02, long j1_2f1_08_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_08_02+j1_2f1_08_03).ToString();
	return result; 
}

public string Formula191(long j1_2f1_08_01, long j1_2f1_08_02, long j1_2f1_08_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_08_01==j1_2f1_08_02+j1_2f1_08_03).ToString();
	return result; 
}

public string Formula15547256b4d9b481b9c82f57608c7c4c9(long j1_2f1_14_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_14_01.ToString();
	return result; 
}

public string Formula21540e12fb9a2488c8a2aaf693be160c4(long j1_2f1_14_02, long j1_2f1_14_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_14_02+j1_2f1_14_03).ToString();
	return result; 
}

public string Formula192(long j1_2f1_14_01, long j1_2f1_14_02, long j1_2f1_14_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_14_01==j1_2f1_14_02+j1_2f1_14_03).ToString();
	return result; 
}

public string Formula12231299d8fd04bff81eed7af242fad4e(long j1_2f1_17_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_17_01.ToString();
	return result; 
}

public string Formula2cd03ebc8d9b74949a58984cde898518a(long j1_2f1_17_02, long j1_2f1_17_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_17_02+j1_2f1_17_03).ToString();
	return result; 
}

public string Formula193(long j1_2f1_17_01, long j1_2f1_17_02, long j1_2f1_17_03) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_17_01==j1_2f1_17_02+j1_2f1_17_03).ToString();
	return result; 
}

public string Formula1d735e57a3fe847c88c66b918729f5c53(long j1_2f1_19_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_19_01.ToString();
	return result; 
}

public string Formula2e0c57f567ab14a4d9e61cdb0d03c4d8c(long j1_3_01_01) 
{ 
	string result = string.Empty; 
	result = j1_3_01_01.ToString();
	return result; 
}

/// <summary>
/// Non-strict test: equal values give "True".
/// </summary>
public string Formula194(long j1_2f1_19_01, long j1_3_01_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_19_01<=j1_3_01_01).ToString();
	return result; 
}

public string Formula18382a278a95a465c9cd8ffe3d35b2ec0(long j1_3_01_01) 
{ 
	string result = string.Empty; 
	result = j1_3_01_01.ToString();
	return result; 
}

/// <summary>
/// Quotient without a guard. A zero denominator gives infinity or NaN text, while Formula195
/// returns "" in that case.
/// </summary>
public string Formula2be9d6bee82c14f8a9de3fb84cf968911(double j1_2f1_19_01, double j1_3_01_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_19_01/j1_3_01_01).ToString();
	return result; 
}

/// <summary>
/// The rule applies only when the denominator is positive, so zero or negative input returns "".
/// The 0.6 bound is inclusive. Example: 30/50 = 0.6 gives "True" and 31/50 gives "False".
/// </summary>
public string Formula195(double j1_3_01_01, double j1_2f1_19_01) 
{ 
	string result = string.Empty;
	if (j1_3_01_01>0)
	{
		result = (j1_2f1_19_01/j1_3_01_01<=0.6).ToString();
	}
	return result; 
}

public string Formula1aba7f8ed565841759949274ca3f7ee09(long j1_2f1_21_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_21_01.ToString();
	return result; 
}

public string Formula28c91f71b5c1c4ca69a9d5df677146a00(long j1_3_03_01, long j1_3_52_01) 
{ 
	string result = string.Empty; 
	result = (j1_3_03_01+j1_3_52_01).ToString();
	return result; 
}

/// <summary>
/// Strict less-than: a value equal to the two-part sum gives "False".
/// </summary>
public string Formula196(long j1_2f1_21_01, long j1_3_03_01, long j1_3_52_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_21_01<j1_3_03_01+j1_3_52_01).ToString();
	return result; 
}

public string Formula15e882b2c464c4ac9b89d21915d8b1e6e(long j1_2f1_22_01, long j1_2f1_24_01, long j1_2f1_25_01, long j1_2f1_26_01, long j1_2f1_27_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_22_01+j1_2f1_24_01+j1_2f1_25_01+j1_2f1_26_01+j1_2f1_27_01).ToString();
	return result; 
}

public string Formula2f8c8d440eaf344b6bda78bce964f59e8(long j1_3_30_01, long j1_3_65_01, long j1_3_66_01, long j1_3_68_01, long j1_3_69_01, long j1_3_70_01, long j1_3_71_01) 
{ 
	string result = string.Empty; 
	result = (j1_3_30_01+j1_3_65_01+j1_3_66_01+j1_3_68_01+j1_3_69_01+j1_3_70_01+j1_3_71_01).ToString();
	return result; 
}

/// <summary>
/// Strict comparison of a five-part sum against a seven-part sum. Equal sums give "False".
/// </summary>
public string Formula197(long j1_2f1_22_01, long j1_2f1_24_01, long j1_2f1_25_01, long j1_2f1_26_01, long j1_2f1_27_01, long j1_3_30_01, long j1_3_65_01, long j1_3_66_01, long j1_3_68_01, long j1_3_69_01, long j1_3_70_01, long j1_3_71_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_22_01+j1_2f1_24_01+j1_2f1_25_01+j1_2f1_26_01+j1_2f1_27_01<j1_3_30_01+j1_3_65_01+j1_3_66_01+j1_3_68_01+j1_3_69_01+j1_3_70_01+j1_3_71_01).ToString();
	return result; 
}

public string Formula1e87f67d222274ee6843945869142a1b8(long j1_2f1_24_01, long j1_2f1_25_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_24_01+j1_2f1_25_01).ToString();
	return result; 
}

public string Formula2cc50d518826140679f475e2fee0f41b2(long j1_3_65_01, long j1_3_66_01, long j1_3_68_01, long j1_3_69_01, long j1_3_70_01, long j1_3_71_01) 
{ 
	string result = string.Empty; 
	result = (j1_3_65_01+j1_3_66_01+j1_3_68_01+j1_3_69_01+j1_3_70_01+j1_3_71_01).ToString();
	return result; 
}

/// <summary>
/// Non-strict counterpart on a subset of those parts. Equal sums give "True".
/// </summary>
public string Formula198(long j1_2f1_24_01, long j1_2f1_25_01, long j1_3_65_01, long j1_3_66_01, long j1_3_68_01, long j1_3_69_01, long j1_3_70_01, long j1_3_71_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_24_01+j1_2f1_25_01<=j1_3_65_01+j1_3_66_01+j1_3_68_01+j1_3_69_01+j1_3_70_01+j1_3_71_01).ToString();
	return result; 
}

public string Formula1b414b7c36cca4f208846453e1d7a0e56(long j1_2f1_23_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_23_01.ToString();
	return result; 
}

public string Formula266140ad6808744c9bd278dc3a2177bcd(long j1_3_64_01, long j1_3_67_01, long j1_3_73_01) 
{ 
	string result = string.Empty; 
	result = (j1_3_64_01+j1_3_67_01+j1_3_73_01).ToString();
	return result; 
}

/// <summary>
/// The single value must not exceed the three-part sum. Equal values give "True".
/// </summary>
public string Formula199(long j1_2f1_23_01, long j1_3_64_01, long j1_3_67_01, long j1_3_73_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_23_01<=j1_3_64_01+j1_3_67_01+j1_3_73_01).ToString();
	return result; 
}

public string Formula1cb0f0bbf3d1b4890a7cc672a1694d40c(long j1_2f1_25_01) 
{ 
	string result = string.Empty; 
	result = j1_2f1_25_01.ToString();
	return result; 
}

public string Formula2d58cddb6daa8433aba42b1c57bfbeffa(long j1_3_72_01) 
{ 
	string result = string.Empty; 
	result = j1_3_72_01.ToString();
	return result; 
}

public string Formula200(long j1_2f1_25_01, long j1_3_72_01) 
{ 
	string result = string.Empty; 
	result = (j1_2f1_25_01<=j1_3_72_01).ToString();
	return result; 
}

public string Formula1487571b87afa412b8b23b08af91d23ea(long j1_3_01_01) 
{ 
	string result = string.Empty; 
	result = j1_3_01_01.ToString();
	return result; 
}

public string Formula2f93ea7a8adcb48cf8d14b0650b33aa89(long j1_4_13_01) 
{ 
	string result = string.Empty; 
	result = j1_4_13_01.ToString();
	return result; 
}

/// <summary>
/// Formulas 241 to 243 compare two single values with an inclusive bound. Equal inputs always give
/// "True".
/// </summary>
public string Formula241(long j1_3_01_01, long j1_4_13_01) 
{ 
	string result = string.Empty; 
	result = (j1_3_01_01>=j1_4_13_01).ToString();
	return result; 
}

public string Formula11ce8b69069d44809b7f066bbe9fb4b52(long j1_3_01_01) 
{ 
	string result = string.Empty; 
	result = j1_3_01_01.ToString();
	return result; 
}

public string Formula231dcc9cd2db941f58e9e9748cba3ccc3(long j1_4_01_02) 
{ 
	string result = string.Empty; 
	result = j1_4_01_02.ToString();
	return result; 
}

public string Formula242(long j1_3_01_01, long j1_4_01_02) 
{ 
	string result = string.Empty; 
	result = (j1_3_01_01>=j1_4_01_02).ToString();
	return result; 
}

public string Formula199437369459047ce9df2ffc8ada986a5(long j1_4_15_01) 
{ 
	string result = string.Empty; 
	result = j1_4_15_01.ToString();
	return result; 
}

public string Formula2c3f1a9553b4a45dca9aab614f4c0aa93(long j1_3_77_01) 
{ 
	string result = string.Empty; 
	result = j1_3_77_01.ToString();
	return result; 
}

public string Formula243(long j1_4_15_01, long j1_3_77_01) 
{ 
	string result = string.Empty; 
	result = (j1_4_15_01<=j1_3_77_01).ToString();
	return result; 
}

public string Formula1904ca7ed921f487a9f8c9a74e1442a17(long j1_2_05_01, long j1_2_06_01) 
{ 
	string result = string.Empty; 
	result = (j1_2_05_01+j1_2_06_01).ToString();
	return result; 
}

/// <summary>
/// The rule applies only when subs(lsgxdm,1,1) returns exactly "1"; any other return gives "". When
/// it applies, the two values must sum to zero. Opposite values such as (5, -5) also give "True".
/// </summary>
public string Formula1121(string lsgxdm, long j1_2_05_01, long j1_2_06_01) 
{ 
	string result = string.Empty;
	if (subs(lsgxdm,1,1)=="1")
	{
		result = (j1_2_05_01+j1_2_06_01==0).ToString();
	}
	return result; 
}

public string Formula138e2c5bc51b54489b18ca1e04094b254(long j1_2_31_01) 
{ 
	string result = string.Empty; 
	result = j1_2_31_01.ToString();
	return result; 
}

public string Formula26a0218319fd6416c85b7ad633c4ea8c7(double j1_2_14_01, double j1_2_31_01) 
{ 
	string result = string.Empty; 
	result = (j1_2_14_01/j1_2_31_01).ToString();
	return result; 
}

public string Formula383eba8517fc6430ebe62023cda130d77(double j1_2_14_01, double j1_2_31_01) 
{ 
	string result = string.Empty; 
	result = (j1_2_14_01/j1_2_31_01).ToString();
	return result; 
}

/// <summary>
/// Only a positive denominator is checked; otherwise the result is "". Unlike the 0.8 to 1.2 rules,
/// both bounds here are exclusive. Example: 75/50 = 1.5 and 25/50 = 0.5 both give "False", while
/// 74/50 = 1.48 gives "True".
/// </summary>
public string Formula801(double j1_2_31_01, double j1_2_14_01) 
{ 
	string result = string.Empty;
	if (j1_2_31_01>0)
	{
		result = ((j1_2_14_01/j1_2_31_01>0.5)&&(j1_2_14_01/j1_2_31_01<1.5)).ToString();
	}
	return result; 
}

/// <summary>
/// The first value must equal the second minus the third. Example: (70, 100, 30) gives "True".
/// </summary>
public string Formula151(long j1_2_22_01, long j1_2f2_01_01, long j1_2f2_07_01) 
{ 
	string result = string.Empty; 
	result = (j1_2_22_01==j1_2f2_01_01-j1_2f2_07_01).ToString();
	return result; 
}

/// <summary>
/// Non-strict: equal values give "True".
/// </summary>
public string Formula152(long j1_2_36_01, long j1_2f2_07_01) 
{ 
	string result = string.Empty; 
	result = (j1_2_36_01>=j1_2f2_07_01).ToString();
	return result; 
}

/// <summary>
/// The first total must equal the sum of the five others exactly. Every term is long, so an
/// overflowing sum wraps before the comparison.
/// </summary>
public string Formula201(long j1_3_01_all, long j1_3_02_all, long j1_3_74_all, long j1_3_75_all, long j1_3_76_all, long j1_3_77_all) 
{ 
	string result = string.Empty; 
	result = (j1_3_01_all==j1_3_02_all+j1_3_74_all+j1_3_75_all+j1_3_76_all+j1_3_77_all).ToString();
	return result; 
}

    }
}
