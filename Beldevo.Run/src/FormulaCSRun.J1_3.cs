/*
 * Evaluates a fixed set of arithmetic checks over long inputs and returns each result as text,
 * either a number string or "True"/"False". The methods share no state and need no call order,
 * because each one reads only its own parameters. Most comparison methods have two companions that
 * each return one of the two differences or sums they compare, so a caller can show both sides
 * next to the verdict. The later methods test a single value against a sum of others, using == or
 * <=. Deriving from MarshalByRefObject lets an instance be called through a proxy from another
 * application domain.
 */
using System;

namespace Beldevo.Run
{
    public partial class FormulaCSRun:MarshalByRefObject
    {
    /// <summary>
    /// Returns the first argument minus the second as a decimal string: j1_3_64_03 = 120 and
    /// j1_3_84_03 = 45 give "75", and swapping them gives "-75". The same two arguments form the
    /// right side of the comparison in Formula2370.
    /// </summary>
    public string Formula242e0f533d1564a7989107cd62660e036(long j1_3_64_03,long j1_3_84_03)
    {
// The empty start value is replaced on the next line, so the method never returns it; every method
// below repeats this shape.
string a = string.Empty;
// Subtracting longs wraps instead of throwing when the result leaves the long range, unless the
// build turns on checked arithmetic. long.ToString writes results below zero with the current
// culture's negative sign.
a = (j1_3_64_03-j1_3_84_03).ToString();
return a;

    }

/// <summary>
/// Tests whether the _02 pair's difference is at least the _03 pair's difference and returns
/// Boolean.ToString of the answer. For example, 100 - 40 = 60 against 90 - 50 = 40 gives "True",
/// equal differences also give "True" because the test is &gt;=, and 60 against 70 gives "False".
/// </summary>
public string Formula2370(long j1_3_64_02 , long j1_3_84_02 , long j1_3_64_03 , long j1_3_84_03)
{
string a = string.Empty;
// Subtraction binds tighter than >=, so each side is computed in full before the comparison
// without extra parentheses.
a = (j1_3_64_02-j1_3_84_02>=j1_3_64_03-j1_3_84_03).ToString();
return a;
}

/// <summary>
/// Same subtraction as Formula242e0f533d1564a7989107cd62660e036, applied to j1_3_65_02 and
/// j1_3_85_02. Its result is the left side that Formula2371 compares.
/// </summary>
public string Formula1f9a361e4fdec4bf09d6dcba6aeb1d702(long j1_3_65_02,long j1_3_85_02)
{
string a = string.Empty;
a = (j1_3_65_02-j1_3_85_02).ToString();
return a;
}

/// <summary>
/// Its result is the right side that Formula2371 compares.
/// </summary>
public string Formula265e27f69e66d488cbcf3ece2b85c2c4e(long j1_3_65_03,long j1_3_85_03)
{
string a = string.Empty;
a = (j1_3_65_03-j1_3_85_03).ToString();
return a;
}

/// <summary>
/// Formula2371 recomputes both differences itself rather than calling the two methods above, so
/// changing either of those methods does not change this result.
/// </summary>
public string Formula2371(long j1_3_65_02 , long j1_3_85_02 , long j1_3_65_03 , long j1_3_85_03)
{
string a = string.Empty;
a = (j1_3_65_02-j1_3_85_02>=j1_3_65_03-j1_3_85_03).ToString();
return a;
}

public string Formula1d5ba842563d448e881c010dfca23e2ab(long j1_3_66_02,long j1_3_86_02)
{
string a = string.Empty;
a = (j1_3_66_02-j1_3_86_02).ToString();
return a;
}

public string Formula2d1d11218a5c74b27b76835813859d6dd(long j1_3_66_03,long j1_3_86_03)
{
string a = string.Empty;
a = (j1_3_66_03-j1_3_86_03).ToString();
return a;
}

public string Formula2372(long j1_3_66_02 , long j1_3_86_02 , long j1_3_66_03 , long j1_3_86_03)
{
string a = string.Empty;
a = (j1_3_66_02-j1_3_86_02>=j1_3_66_03-j1_3_86_03).ToString();
return a;
}

public string Formula177e025e125814e5b9465ee9a9296b569(long j1_3_67_02,long j1_3_87_02)
{
string a = string.Empty;
a = (j1_3_67_02-j1_3_87_02).ToString();
return a;
}

public string Formula2cb44cd3d9b1c4aa1bfd60b4541270fd2(long j1_3_67_03,long j1_3_87_03)
{
string a = string.Empty;
a = (j1_3_67_03-j1_3_87_03).ToString();
return a;
}

public string Formula2373(long j1_3_67_02 , long j1_3_87_02 , long j1_3_67_03 , long j1_3_87_03)
{
string a = string.Empty;
a = (j1_3_67_02-j1_3_87_02>=j1_3_67_03-j1_3_87_03).ToString();
return a;
}

public string Formula1797c6bae1d654a1aaabdd0eeca5f53a4(long j1_3_68_02,long j1_3_88_02)
{
string a = string.Empty;
a = (j1_3_68_02-j1_3_88_02).ToString();
return a;
}

public string Formula24939b8d929014d80bbd4af2a164de8ab(long j1_3_68_03,long j1_3_88_03)
{
string a = string.Empty;
a = (j1_3_68_03-j1_3_88_03).ToString();
return a;
}

/// <summary>
/// Like every comparison here, this returns text rather than a bool, so a caller must compare
/// against "True" or parse the string.
/// </summary>
public string Formula2374(long j1_3_68_02 , long j1_3_88_02 , long j1_3_68_03 , long j1_3_88_03)
{
string a = string.Empty;
a = (j1_3_68_02-j1_3_88_02>=j1_3_68_03-j1_3_88_03).ToString();
return a;
}

public string Formula1752ed30f345140cb98eaebfd279c1034(long j1_3_69_02,long j1_3_89_02)
{
string a = string.Empty;
a = (j1_3_69_02-j1_3_89_02).ToString();
return a;
}

public string Formula233bac3c33d94470ab36ff454ed3148a6(long j1_3_69_03,long j1_3_89_03)
{
string a = string.Empty;
a = (j1_3_69_03-j1_3_89_03).ToString();
return a;
}

public string Formula2375(long j1_3_69_02 , long j1_3_89_02 , long j1_3_69_03 , long j1_3_89_03)
{
string a = string.Empty;
a = (j1_3_69_02-j1_3_89_02>=j1_3_69_03-j1_3_89_03).ToString();
return a;
}

public string Formula11dc7c66cfd4d414caa82932314da624c(long j1_3_70_02,long j1_3_90_02)
{
string a = string.Empty;
a = (j1_3_70_02-j1_3_90_02).ToString();
return a;
}

public string Formula298cfaa57163b41f49e2243bc149f6890(long j1_3_70_03,long j1_3_90_03)
{
string a = string.Empty;
a = (j1_3_70_03-j1_3_90_03).ToString();
return a;
}

public string Formula2376(long j1_3_70_02 , long j1_3_90_02 , long j1_3_70_03 , long j1_3_90_03)
{
string a = string.Empty;
a = (j1_3_70_02-j1_3_90_02>=j1_3_70_03-j1_3_90_03).ToString();
return a;
}

public string Formula196b81cf78be34b3eb8c3c6bf1f794347(long j1_3_71_02,long j1_3_91_02)
{
string a = string.Empty;
a = (j1_3_71_02-j1_3_91_02).ToString();
return a;
}

public string Formula2062361e6693e4d418da2fb41c79362c1(long j1_3_71_03,long j1_3_91_03)
{
string a = string.Empty;
a = (j1_3_71_03-j1_3_91_03).ToString();
return a;
}

public string Formula2377(long j1_3_71_02 , long j1_3_91_02 , long j1_3_71_03 , long j1_3_91_03)
{
string a = string.Empty;
a = (j1_3_71_02-j1_3_91_02>=j1_3_71_03-j1_3_91_03).ToString();
return a;
}

public string Formula105f7e73e796641b9aaba45d4e14f0ec3(long j1_3_72_02,long j1_3_92_02)
{
string a = string.Empty;
a = (j1_3_72_02-j1_3_92_02).ToString();
return a;
}

public string Formula2135842333b944753848240f5483b8227(long j1_3_72_03,long j1_3_92_03)
{
string a = string.Empty;
a = (j1_3_72_03-j1_3_92_03).ToString();
return a;
}

public string Formula2378(long j1_3_72_02 , long j1_3_92_02 , long j1_3_72_03 , long j1_3_92_03)
{
string a = string.Empty;
a = (j1_3_72_02-j1_3_92_02>=j1_3_72_03-j1_3_92_03).ToString();
return a;
}

/// <summary>
/// From here the paired arguments end in _04 and _05 instead of _02 and _03. The first argument of
/// each pair runs through j1_3_02, j1_3_03, j1_3_12, j1_3_30 and j1_3_63 and then 64 to 72, while
/// the arithmetic stays the same.
/// </summary>
public string Formula1e1fa6a159c894974b5ec29c2873f5f04(long j1_3_02_04,long j1_3_79_04)
{
string a = string.Empty;
a = (j1_3_02_04-j1_3_79_04).ToString();
return a;
}

public string Formula2326fc85bf72c4822be2ec06156b2683b(long j1_3_02_05,long j1_3_79_05)
{
string a = string.Empty;
a = (j1_3_02_05-j1_3_79_05).ToString();
return a;
}

/// <summary>
/// For example, 50 - 20 = 30 against 10 - 5 = 5 gives "True", while a negative left side such as 5
/// - 20 = -15 against 0 gives "False".
/// </summary>
public string Formula2379(long j1_3_02_04 , long j1_3_79_04 , long j1_3_02_05 , long j1_3_79_05)
{
string a = string.Empty;
a = (j1_3_02_04-j1_3_79_04>=j1_3_02_05-j1_3_79_05).ToString();
return a;
}

public string Formula19c082a473f004f7f92226f3363f92f93(long j1_3_03_04,long j1_3_80_04)
{
string a = string.Empty;
a = (j1_3_03_04-j1_3_80_04).ToString();
return a;
}

public string Formula29b5cd615a82746c097f674db46c0e55b(long j1_3_03_05,long j1_3_80_05)
{
string a = string.Empty;
a = (j1_3_03_05-j1_3_80_05).ToString();
return a;
}

public string Formula2380(long j1_3_03_04 , long j1_3_80_04 , long j1_3_03_05 , long j1_3_80_05)
{
string a = string.Empty;
a = (j1_3_03_04-j1_3_80_04>=j1_3_03_05-j1_3_80_05).ToString();
return a;
}

public string Formula171a07f92c59a4837867863abb854bcc4(long j1_3_12_04,long j1_3_81_04)
{
string a = string.Empty;
a = (j1_3_12_04-j1_3_81_04).ToString();
return a;
}

public string Formula29f8657c83bac424bbc18c7ba77528773(long j1_3_12_05,long j1_3_81_05)
{
string a = string.Empty;
a = (j1_3_12_05-j1_3_81_05).ToString();
return a;
}

public string Formula2381(long j1_3_12_04 , long j1_3_81_04 , long j1_3_12_05 , long j1_3_81_05)
{
string a = string.Empty;
a = (j1_3_12_04-j1_3_81_04>=j1_3_12_05-j1_3_81_05).ToString();
return a;
}

public string Formula1b851f62d5a7c4f049c89e863acc55c73(long j1_3_30_04,long j1_3_82_04)
{
string a = string.Empty;
a = (j1_3_30_04-j1_3_82_04).ToString();
return a;
}

public string Formula2edd270ea54964277bff258b0a0a04ad1(long j1_3_30_05,long j1_3_82_05)
{
string a = string.Empty;
a = (j1_3_30_05-j1_3_82_05).ToString();
return a;
}

/// <summary>
/// Both sides may be zero or negative: -3 against -8 still gives "True" because -3 is the larger.
/// </summary>
public string Formula2382(long j1_3_30_04 , long j1_3_82_04 , long j1_3_30_05 , long j1_3_82_05)
{
string a = string.Empty;
a = (j1_3_30_04-j1_3_82_04>=j1_3_30_05-j1_3_82_05).ToString();
return a;
}

public string Formula168034ae6c4764b2a918ddae0afe00358(long j1_3_63_04,long j1_3_83_04)
{
string a = string.Empty;
a = (j1_3_63_04-j1_3_83_04).ToString();
return a;
}

public string Formula2013d4ed781464adc99204d7de36cbedc(long j1_3_63_05,long j1_3_83_05)
{
string a = string.Empty;
a = (j1_3_63_05-j1_3_83_05).ToString();
return a;
}

public string Formula2383(long j1_3_63_04 , long j1_3_83_04 , long j1_3_63_05 , long j1_3_83_05)
{
string a = string.Empty;
a = (j1_3_63_04-j1_3_83_04>=j1_3_63_05-j1_3_83_05).ToString();
return a;
}

public string Formula1bfc4400a94df43afaf155fc7dfca4e4a(long j1_3_64_04,long j1_3_84_04)
{
string a = string.Empty;
a = (j1_3_64_04-j1_3_84_04).ToString();
return a;
}

public string Formula2eb16b27906b44d37839221480a9cde62(long j1_3_64_05,long j1_3_84_05)
{
string a = string.Empty;
a = (j1_3_64_05-j1_3_84_05).ToString();
return a;
}

public string Formula2384(long j1_3_64_04 , long j1_3_84_04 , long j1_3_64_05 , long j1_3_84_05)
{
string a = string.Empty;
a = (j1_3_64_04-j1_3_84_04>=j1_3_64_05-j1_3_84_05).ToString();
return a;
}

public string Formula1f5f787283cd8437c986baa49b6098a80(long j1_3_65_04,long j1_3_85_04)
{
string a = string.Empty;
a = (j1_3_65_04-j1_3_85_04).ToString();
return a;
}

public string Formula2c4d1a225838c4d2a80259e649016a1d2(long j1_3_65_05,long j1_3_85_05)
{
string a = string.Empty;
a = (j1_3_65_05-j1_3_85_05).ToString();
return a;
}

public string Formula2385(long j1_3_65_04 , long j1_3_85_04 , long j1_3_65_05 , long j1_3_85_05)
{
string a = string.Empty;
a = (j1_3_65_04-j1_3_85_04>=j1_3_65_05-j1_3_85_05).ToString();
return a;
}

public string Formula1ad855a9883874d0186eff5c13a3552ca(long j1_3_66_04,long j1_3_86_04)
{
string a = string.Empty;
a = (j1_3_66_04-j1_3_86_04).ToString();
return a;
}

public string Formula254f3c3545f1b4e1893e3c62a74acd05a(long j1_3_66_05,long j1_3_86_05)
{
string a = string.Empty;
a = (j1_3_66_05-j1_3_86_05).ToString();
return a;
}

public string Formula2386(long j1_3_66_04 , long j1_3_86_04 , long j1_3_66_05 , long j1_3_86_05)
{
string a = string.Empty;
a = (j1_3_66_04-j1_3_86_04>=j1_3_66_05-j1_3_86_05).ToString();
return a;
}

public string Formula11720eba4d27a46e18d4a05898637ead7(long j1_3_67_04,long j1_3_87_04)
{
string a = string.Empty;
a = (j1_3_67_04-j1_3_87_04).ToString();
return a;
}

public string Formula2bd8f1be8b6e344d5b80550b5616db68e(long j1_3_67_05,long j1_3_87_05)
{
string a = string.Empty;
a = (j1_3_67_05-j1_3_87_05).ToString();
return a;
}

public string Formula2387(long j1_3_67_04 , long j1_3_87_04 , long j1_3_67_05 , long j1_3_87_05)
{
string a = string.Empty;
a = (j1_3_67_04-j1_3_87_04>=j1_3_67_05-j1_3_87_05).ToString();
return a;
}

public string Formula1ba119a561e1a4f4a9f220950c9be26ef(long j1_3_68_04,long j1_3_88_04)
{
string a = string.Empty;
a = (j1_3_68_04-j1_3_88_04).ToString();
return a;
}

public string Formula2427c3e66b0fb4bcf864dac34f93a221c(long j1_3_68_05,long j1_3_88_05)
{
string a = string.Empty;
a = (j1_3_68_05-j1_3_88_05).ToString();
return a;
}

public string Formula2388(long j1_3_68_04 , long j1_3_88_04 , long j1_3_68_05 , long j1_3_88_05)
{
string a = string.Empty;
a = (j1_3_68_04-j1_3_88_04>=j1_3_68_05-j1_3_88_05).ToString();
return a;
}

public string Formula151f1e584311a4072864b290d84d07f14(long j1_3_69_04,long j1_3_89_04)
{
string a = string.Empty;
a = (j1_3_69_04-j1_3_89_04).ToString();
return a;
}

public string Formula2e2d91d51058142ca93e3bad7b851e977(long j1_3_69_05,long j1_3_89_05)
{
string a = string.Empty;
a = (j1_3_69_05-j1_3_89_05).ToString();
return a;
}

public string Formula2389(long j1_3_69_04 , long j1_3_89_04 , long j1_3_69_05 , long j1_3_89_05)
{
string a = string.Empty;
a = (j1_3_69_04-j1_3_89_04>=j1_3_69_05-j1_3_89_05).ToString();
return a;
}

public string Formula109091716f9b34cb8b67840b1e9337c90(long j1_3_70_04,long j1_3_90_04)
{
string a = string.Empty;
a = (j1_3_70_04-j1_3_90_04).ToString();
return a;
}

public string Formula2effd6b8c10e541e589ba9ccc856016f5(long j1_3_70_05,long j1_3_90_05)
{
string a = string.Empty;
a = (j1_3_70_05-j1_3_90_05).ToString();
return a;
}

public string Formula2390(long j1_3_70_04 , long j1_3_90_04 , long j1_3_70_05 , long j1_3_90_05)
{
string a = string.Empty;
a = (j1_3_70_04-j1_3_90_04>=j1_3_70_05-j1_3_90_05).ToString();
return a;
}

public string Formula1558b8e0275264343832f7fed3bf00d10(long j1_3_71_04,long j1_3_91_04)
{
string a = string.Empty;
a = (j1_3_71_04-j1_3_91_04).ToString();
return a;
}

public string Formula2ce177270810540b6a81a7efa1d7a753d(long j1_3_71_05,long j1_3_91_05)
{
string a = string.Empty;
a = (j1_3_71_05-j1_3_91_05).ToString();
return a;
}

public string Formula2391(long j1_3_71_04 , long j1_3_91_04 , long j1_3_71_05 , long j1_3_91_05)
{
string a = string.Empty;
a = (j1_3_71_04-j1_3_91_04>=j1_3_71_05-j1_3_91_05).ToString();
return a;
}

public string Formula1c03da11d6995408083b6d1e3d8aaeacb(long j1_3_72_04,long j1_3_92_04)
{
string a = string.Empty;
a = (j1_3_72_04-j1_3_92_04).ToString();
return a;
}

public string Formula25e970fb5e86a402a97b22e6ecd40734d(long j1_3_72_05,long j1_3_92_05)
{
string a = string.Empty;
a = (j1_3_72_05-j1_3_92_05).ToString();
return a;
}

public string Formula2392(long j1_3_72_04 , long j1_3_92_04 , long j1_3_72_05 , long j1_3_92_05)
{
string a = string.Empty;
a = (j1_3_72_04-j1_3_92_04>=j1_3_72_05-j1_3_92_05).ToString();
return a;
}

/// <summary>
/// From here the suffixes step back to _03 and _04. A single _04 pair, such as j1_3_02_04 with
/// j1_3_79_04, is therefore compared against _05 in Formula2379 and against _03 in Formula2393.
/// </summary>
public string Formula103a4bda55a3644f0bf82116797bd3d2f(long j1_3_02_03,long j1_3_79_03)
{
string a = string.Empty;
a = (j1_3_02_03-j1_3_79_03).ToString();
return a;
}

/// <summary>
/// Returns the same value as Formula1e1fa6a159c894974b5ec29c2873f5f04 for the same arguments, since
/// both subtract j1_3_79_04 from j1_3_02_04.
/// </summary>
public string Formula2ad4f4223b330494eb5b8c334f2a68048(long j1_3_02_04,long j1_3_79_04)
{
string a = string.Empty;
a = (j1_3_02_04-j1_3_79_04).ToString();
return a;
}

/// <summary>
/// Here the _04 difference sits on the right of &gt;=, the reverse of Formula2379. For the same _04
/// values, a large _04 difference pushes this result toward "False" and that one toward "True".
/// </summary>
public string Formula2393(long j1_3_02_03 , long j1_3_79_03 , long j1_3_02_04 , long j1_3_79_04)
{
string a = string.Empty;
a = (j1_3_02_03-j1_3_79_03>=j1_3_02_04-j1_3_79_04).ToString();
return a;
}

public string Formula1abae2f661fad4a99b19e227b06dc288f(long j1_3_03_03,long j1_3_80_03)
{
string a = string.Empty;
a = (j1_3_03_03-j1_3_80_03).ToString();
return a;
}

public string Formula269acff0fb0164c08835c42834fb1f3d1(long j1_3_03_04,long j1_3_80_04)
{
string a = string.Empty;
a = (j1_3_03_04-j1_3_80_04).ToString();
return a;
}

public string Formula2394(long j1_3_03_03 , long j1_3_80_03 , long j1_3_03_04 , long j1_3_80_04)
{
string a = string.Empty;
a = (j1_3_03_03-j1_3_80_03>=j1_3_03_04-j1_3_80_04).ToString();
return a;
}

public string Formula131356201e5d64980a4e9594b85afb888(long j1_3_12_03,long j1_3_81_03)
{
string a = string.Empty;
a = (j1_3_12_03-j1_3_81_03).ToString();
return a;
}

public string Formula22718d69002574cad9c6741e1cef159da(long j1_3_12_04,long j1_3_81_04)
{
string a = string.Empty;
a = (j1_3_12_04-j1_3_81_04).ToString();
return a;
}

public string Formula2395(long j1_3_12_03 , long j1_3_81_03 , long j1_3_12_04 , long j1_3_81_04)
{
string a = string.Empty;
a = (j1_3_12_03-j1_3_81_03>=j1_3_12_04-j1_3_81_04).ToString();
return a;
}

public string Formula1687e4fdeae5c4246b2b04abce3a51ac1(long j1_3_30_03,long j1_3_82_03)
{
string a = string.Empty;
a = (j1_3_30_03-j1_3_82_03).ToString();
return a;
}

public string Formula2f427298176e84a6ba578eb1aaaf1f21d(long j1_3_30_04,long j1_3_82_04)
{
string a = string.Empty;
a = (j1_3_30_04-j1_3_82_04).ToString();
return a;
}

public string Formula2396(long j1_3_30_03 , long j1_3_82_03 , long j1_3_30_04 , long j1_3_82_04)
{
string a = string.Empty;
a = (j1_3_30_03-j1_3_82_03>=j1_3_30_04-j1_3_82_04).ToString();
return a;
}

public string Formula1e2974d91d3f140b9a9d1a118b27be798(long j1_3_63_03,long j1_3_83_03)
{
string a = string.Empty;
a = (j1_3_63_03-j1_3_83_03).ToString();
return a;
}

public string Formula25cbdaa144cfb4a309dd5befb85669a3b(long j1_3_63_04,long j1_3_83_04)
{
string a = string.Empty;
a = (j1_3_63_04-j1_3_83_04).ToString();
return a;
}

/// <summary>
/// Formula2383 puts the same _04 difference on its left side. Both methods therefore return "True"
/// exactly when the _03, _04 and _05 differences never increase, for example 9, 6, 6.
/// </summary>
public string Formula2397(long j1_3_63_03 , long j1_3_83_03 , long j1_3_63_04 , long j1_3_83_04)
{
string a = string.Empty;
a = (j1_3_63_03-j1_3_83_03>=j1_3_63_04-j1_3_83_04).ToString();
return a;
}

public string Formula149f0be5f69014ea686a64a8591faedb8(long j1_3_64_03,long j1_3_84_03)
{
string a = string.Empty;
a = (j1_3_64_03-j1_3_84_03).ToString();
return a;
}

public string Formula2ae08e4ba04884f338bf8b3cb96f783aa(long j1_3_64_04,long j1_3_84_04)
{
string a = string.Empty;
a = (j1_3_64_04-j1_3_84_04).ToString();
return a;
}

public string Formula2398(long j1_3_64_03 , long j1_3_84_03 , long j1_3_64_04 , long j1_3_84_04)
{
string a = string.Empty;
a = (j1_3_64_03-j1_3_84_03>=j1_3_64_04-j1_3_84_04).ToString();
return a;
}

public string Formula1b60ee12bf82240f880be3372b175729b(long j1_3_65_03,long j1_3_85_03)
{
string a = string.Empty;
a = (j1_3_65_03-j1_3_85_03).ToString();
return a;
}

public string Formula23a55ef249773467c8dce61bc8caeb24b(long j1_3_65_04,long j1_3_85_04)
{
string a = string.Empty;
a = (j1_3_65_04-j1_3_85_04).ToString();
return a;
}

public string Formula2399(long j1_3_65_03 , long j1_3_85_03 , long j1_3_65_04 , long j1_3_85_04)
{
string a = string.Empty;
a = (j1_3_65_03-j1_3_85_03>=j1_3_65_04-j1_3_85_04).ToString();
return a;
}

public string Formula1ac4b74be88b84e2095672d3900b99c9f(long j1_3_66_03,long j1_3_86_03)
{
string a = string.Empty;
a = (j1_3_66_03-j1_3_86_03).ToString();
return a;
}

public string Formula262d546f95e0e4270a292ac6a9018ba30(long j1_3_66_04,long j1_3_86_04)
{
string a = string.Empty;
a = (j1_3_66_04-j1_3_86_04).ToString();
return a;
}

public string Formula2400(long j1_3_66_03 , long j1_3_86_03 , long j1_3_66_04 , long j1_3_86_04)
{
string a = string.Empty;
a = (j1_3_66_03-j1_3_86_03>=j1_3_66_04-j1_3_86_04).ToString();
return a;
}

public string Formula15a420496a25440e0bfb3640bbdd85ac1(long j1_3_67_03,long j1_3_87_03)
{
string a = string.Empty;
a = (j1_3_67_03-j1_3_87_03).ToString();
return a;
}

public string Formula2e09ca40b3b264f9b96793e75f435025e(long j1_3_67_04,long j1_3_87_04)
{
string a = string.Empty;
a = (j1_3_67_04-j1_3_87_04).ToString();
return a;
}

public string Formula2401(long j1_3_67_03 , long j1_3_87_03 , long j1_3_67_04 , long j1_3_87_04)
{
string a = string.Empty;
a = (j1_3_67_03-j1_3_87_03>=j1_3_67_04-j1_3_87_04).ToString();
return a;
}

public string Formula1d9424f2cac7540d6a62299638d8280a0(long j1_3_69_03,long j1_3_89_03)
{
string a = string.Empty;
a = (j1_3_69_03-j1_3_89_03).ToString();
return a;
}

public string Formula2adbca2af6ffe4cfbb510a881d609fbb7(long j1_3_69_04,long j1_3_89_04)
{
string a = string.Empty;
a = (j1_3_69_04-j1_3_89_04).ToString();
return a;
}

public string Formula2403(long j1_3_69_03 , long j1_3_89_03 , long j1_3_69_04 , long j1_3_89_04)
{
string a = string.Empty;
a = (j1_3_69_03-j1_3_89_03>=j1_3_69_04-j1_3_89_04).ToString();
return a;
}

public string Formula1b0b9aa906d164bf282039905a29ccb43(long j1_3_70_03,long j1_3_90_03)
{
string a = string.Empty;
a = (j1_3_70_03-j1_3_90_03).ToString();
return a;
}

public string Formula299c9487aa25b4584ac565c3658890b84(long j1_3_70_04,long j1_3_90_04)
{
string a = string.Empty;
a = (j1_3_70_04-j1_3_90_04).ToString();
return a;
}

public string Formula2404(long j1_3_70_03 , long j1_3_90_03 , long j1_3_70_04 , long j1_3_90_04)
{
string a = string.Empty;
a = (j1_3_70_03-j1_3_90_03>=j1_3_70_04-j1_3_90_04).ToString();
return a;
}

public string Formula1c65855cf85844bfca1300150de980d9b(long j1_3_71_03,long j1_3_91_03)
{
string a = string.Empty;
a = (j1_3_71_03-j1_3_91_03).ToString();
return a;
}

public string Formula24768713a64a0459b8e73c73757950682(long j1_3_71_04,long j1_3_91_04)
{
string a = string.Empty;
a = (j1_3_71_04-j1_3_91_04).ToString();
return a;
}

public string Formula2405(long j1_3_71_03 , long j1_3_91_03 , long j1_3_71_04 , long j1_3_91_04)
{
string a = string.Empty;
a = (j1_3_71_03-j1_3_91_03>=j1_3_71_04-j1_3_91_04).ToString();
return a;
}

public string Formula10b5a3836abc24fea819a2a0e75fbbb1e(long j1_3_72_03,long j1_3_92_03)
{
string a = string.Empty;
a = (j1_3_72_03-j1_3_92_03).ToString();
return a;
}

public string Formula2e579965fa4e94928a24d73b2bf7d0483(long j1_3_72_04,long j1_3_92_04)
{
string a = string.Empty;
a = (j1_3_72_04-j1_3_92_04).ToString();
return a;
}

/// <summary>
/// This is the last of the difference comparisons. The methods that follow test single values or
/// sums instead of differences.
/// </summary>
public string Formula2406(long j1_3_72_03 , long j1_3_92_03 , long j1_3_72_04 , long j1_3_92_04)
{
string a = string.Empty;
a = (j1_3_72_03-j1_3_92_03>=j1_3_72_04-j1_3_92_04).ToString();
return a;
}

/// <summary>
/// Returns the argument unchanged as text, so 7 gives "7" and -7 gives "-7". Formula1131 tests this
/// same value.
/// </summary>
public string Formula1ef6ca2358b4b42579adf58fbf107e8ff(long j1_2f2_10_01)
{
    string a=string.Empty;
    a=j1_2f2_10_01.ToString();
    return a;
}

public string Formula2988151781cab46b1bdfc9a40c97002ad(long j1_2f2_09_01)
{
    string a=string.Empty;
    a=j1_2f2_09_01.ToString();
    return a;
}

/// <summary>
/// Returns "True" when j1_2f2_10_01 is at most j1_2f2_09_01, for example 3 and 5 or 5 and 5, and
/// "False" for 6 and 5.
/// </summary>
public string Formula1131(long j1_2f2_10_01,long j1_2f2_09_01)
{
    string a=string.Empty;
    a=(j1_2f2_10_01<=j1_2f2_09_01).ToString();
    return a;
}

public string Formula134034ea009e8492ca481225373a8e6f7(long j1_2f2_01_01)
{
    string a=string.Empty;
    a=j1_2f2_01_01.ToString();
    return a;
}

/// <summary>
/// Adds the two arguments, so 40 and 12 give "52", which is the right side that Formula1371 checks.
/// </summary>
public string Formula29aa20be8bb89418b926e03f4e695d453(long j1_2f2_02_01,long j1_2f2_09_01)
{
    string a=string.Empty;
    a=(j1_2f2_02_01+j1_2f2_09_01).ToString();
    return a;
}

/// <summary>
/// Tests exact equality with the sum, with no tolerance: 52, 40 and 12 give "True", while 53, 40
/// and 12 give "False".
/// </summary>
public string Formula1371(long j1_2f2_01_01,long j1_2f2_02_01,long j1_2f2_09_01)
{
    string a=string.Empty;
    a=(j1_2f2_01_01==j1_2f2_02_01+j1_2f2_09_01).ToString();
    return a;
}

public string Formula1372cc0a897c84bb5a22fb0d5c6fe9259(long j1_2f2_02_01)
{
    string a=string.Empty;
    a=j1_2f2_02_01.ToString();
    return a;
}

/// <summary>
/// Sums six arguments left to right, so 1, 2, 3, 4, 5 and 6 give "21". Any of them may be negative
/// and lower the total.
/// </summary>
public string Formula2e0a6ef903ea240fdb98fef8fb0f26316(long j1_2f2_03_01,long j1_2f2_04_01,long j1_2f2_05_01,long j1_2f2_06_01,long j1_2f2_07_01,long j1_2f2_08_01)
{
    string a=string.Empty;
    a=(j1_2f2_03_01+j1_2f2_04_01+j1_2f2_05_01+j1_2f2_06_01+j1_2f2_07_01+j1_2f2_08_01).ToString();
    return a;
}

/// <summary>
/// Gives "True" only when j1_2f2_02_01 equals the six-term sum exactly; with the values above it
/// must be 21.
/// </summary>
public string Formula1381(long j1_2f2_02_01,long j1_2f2_03_01,long j1_2f2_04_01,long j1_2f2_05_01,long j1_2f2_06_01,long j1_2f2_07_01,long j1_2f2_08_01)
{
    string a=string.Empty;
    a=(j1_2f2_02_01==j1_2f2_03_01+j1_2f2_04_01+j1_2f2_05_01+j1_2f2_06_01+j1_2f2_07_01+j1_2f2_08_01).ToString();
    return a;
}

/// <summary>
/// The _all methods return only the Boolean text, so a caller that wants the sum itself must add
/// the arguments. For example, 100, 60 and 40 give "True".
/// </summary>
public string Formula2011(long j1_3f2_01_all, long j1_3f2_02_all, long j1_3f2_74_all)
{
    string a=string.Empty;
    a=(j1_3f2_01_all==j1_3f2_02_all+j1_3f2_74_all).ToString();
    return a;
}

/// <summary>
/// Tests j1_3f2_02_all against five addends. The same parameter name is an addend in Formula2011.
/// </summary>
public string Formula2021(long j1_3f2_02_all, long j1_3f2_03_all, long j1_3f2_12_all, long j1_3f2_30_all, long j1_3f2_63_all, long j1_3f2_73_all)
{
    string a=string.Empty;
    a=(j1_3f2_02_all==j1_3f2_03_all+j1_3f2_12_all+j1_3f2_30_all+j1_3f2_63_all+j1_3f2_73_all).ToString();
    return a;
}

/// <summary>
/// j1_3f2_03_all is the left side here and an addend in Formula2021. With every addend at 1, it
/// must be 7 for "True".
/// </summary>
public string Formula2031(long j1_3f2_03_all, long j1_3f2_04_all, long j1_3f2_05_all, long j1_3f2_06_all, long j1_3f2_07_all, long j1_3f2_08_all, long j1_3f2_09_all, long j1_3f2_10_all)
{
    string a=string.Empty;
    a=(j1_3f2_03_all==j1_3f2_04_all+j1_3f2_05_all+j1_3f2_06_all+j1_3f2_07_all+j1_3f2_08_all+j1_3f2_09_all+j1_3f2_10_all).ToString();
    return a;
}

/// <summary>
/// Equality passes this &lt;= test. j1_3f2_10_all is also the last addend of Formula2031.
/// </summary>
public string Formula2041(long j1_3f2_11_all, long j1_3f2_10_all)
{
    string a=string.Empty;
    a=(j1_3f2_11_all<=j1_3f2_10_all).ToString();
    return a;
}

/// <summary>
/// Has thirteen addends. The parameter list goes from j1_3f2_20_all straight to j1_3f2_25_all, and
/// only the listed arguments enter the sum.
/// </summary>
public string Formula2051(long j1_3f2_12_all, long j1_3f2_13_all, long j1_3f2_14_all, long j1_3f2_15_all, long j1_3f2_16_all, long j1_3f2_17_all, long j1_3f2_18_all, long j1_3f2_19_all, long j1_3f2_20_all, long j1_3f2_25_all, long j1_3f2_26_all, long j1_3f2_27_all, long j1_3f2_28_all, long j1_3f2_29_all)
{
    string a=string.Empty;
    a=(j1_3f2_12_all==j1_3f2_13_all+j1_3f2_14_all+j1_3f2_15_all+j1_3f2_16_all+j1_3f2_17_all+j1_3f2_18_all+j1_3f2_19_all+j1_3f2_20_all+j1_3f2_25_all+j1_3f2_26_all+j1_3f2_27_all+j1_3f2_28_all+j1_3f2_29_all).ToString();
    return a;
}

/// <summary>
/// Has twenty-six addends. j1_3f2_42_all and j1_3f2_43_all are not among them and are used in
/// Formula2091 instead. Without overflow, the order of the additions does not affect the result.
/// </summary>
public string Formula2081(long j1_3f2_30_all, long j1_3f2_31_all, long j1_3f2_32_all, long j1_3f2_33_all, long j1_3f2_34_all, long j1_3f2_35_all, long j1_3f2_36_all, long j1_3f2_37_all, long j1_3f2_38_all, long j1_3f2_39_all, long j1_3f2_40_all, long j1_3f2_41_all, long j1_3f2_44_all, long j1_3f2_45_all, long j1_3f2_46_all, long j1_3f2_47_all, long j1_3f2_49_all, long j1_3f2_50_all, long j1_3f2_51_all, long j1_3f2_52_all, long j1_3f2_53_all, long j1_3f2_54_all, long j1_3f2_55_all, long j1_3f2_56_all, long j1_3f2_57_all, long j1_3f2_58_all, long j1_3f2_59_all)
{
    string a=string.Empty;
    a=(j1_3f2_30_all==j1_3f2_31_all+j1_3f2_32_all+j1_3f2_33_all+j1_3f2_34_all+j1_3f2_35_all+j1_3f2_36_all+j1_3f2_37_all+j1_3f2_38_all+j1_3f2_39_all+j1_3f2_40_all+j1_3f2_41_all+j1_3f2_44_all+j1_3f2_45_all+j1_3f2_46_all+j1_3f2_47_all+j1_3f2_49_all+j1_3f2_50_all+j1_3f2_51_all+j1_3f2_52_all+j1_3f2_53_all+j1_3f2_54_all+j1_3f2_55_all+j1_3f2_56_all+j1_3f2_57_all+j1_3f2_58_all+j1_3f2_59_all).ToString();
    return a;
}

/// <summary>
/// Checks that j1_3f2_42_all plus j1_3f2_43_all does not exceed j1_3f2_41_all, which is itself an
/// addend of Formula2081. Addition binds tighter than &lt;=, so 10 + 15 against 30 gives "True" and
/// against 20 gives "False".
/// </summary>
public string Formula2091(long j1_3f2_42_all, long j1_3f2_43_all, long j1_3f2_41_all)
{
    string a=string.Empty;
    a=(j1_3f2_42_all+j1_3f2_43_all<=j1_3f2_41_all).ToString();
    return a;
}
    }
}
