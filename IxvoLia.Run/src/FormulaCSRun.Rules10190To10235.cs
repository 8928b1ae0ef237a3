/*
 * Each method takes field values as doubles, applies one arithmetic rule and returns the outcome
 * as a string. A check returns "True" or "False", and a value method returns a number formatted by
 * Double.ToString in the current culture. The class keeps no fields, so the methods can be called
 * in any order and share no state. Most checks compare one period's differences against the next
 * period's within a tolerance of 0.00001. The single-value methods next to a check return the
 * operand or difference that the check compares. The class derives from MarshalByRefObject, so an
 * instance can be used by reference across application domain boundaries.
 */
namespace IxvoLia.Run
{
    using System;
    
    /// <summary>
    /// Run Model
    /// </summary>
    public partial class FormulaCSRun:MarshalByRefObject
	{
		
		/// <summary>
		/// Returns "True" when the first four-term difference (61 minus 62, 63 and 64, suffix _03)
		/// is at least the same difference for suffix _04, less 0.00001. For example, _03 values
		/// 100, 20, 10, 5 give 65, and _04 values 100, 20, 10, 4.999995 give 65.000005. The gap of
		/// -0.000005 is above -0.00001, so the result is "True". Without the tolerance, a rounding
		/// gap that small would yield "False".
		/// </summary>
		public String 
Formula10190(Double j1_3f2_61_03,Double j1_3f2_62_03,Double j1_3f2_63_03,Double j1_3f2_64_03,Double j1_3f2_61_04,Double j1_3f2_62_04,Double j1_3f2_63_04,Double j1_3f2_64_04)
{
String r=String.Empty;
r=(j1_3f2_61_03-j1_3f2_62_03-j1_3f2_63_03-j1_3f2_64_03-(j1_3f2_61_04-j1_3f2_62_04-j1_3f2_63_04-j1_3f2_64_04)>=-0.00001).ToString();
return r;}

		/// <summary>
		/// Returns the four-term difference for one suffix, as it enters the comparison below. The
		/// method and its twin for suffix _02 let each side of Formula10192 be read separately.
		/// </summary>
		public String 
Formula7b757a0e3a68436498ff4d554e7d6213945e5fb06f2345b298a3e1f1faa7926d(Double j2_3_67_01,Double j2_3_68_01,Double j2_3_69_01,Double j2_3_70_01)
{
String r=String.Empty;
r=(j2_3_67_01-j2_3_68_01-j2_3_69_01-j2_3_70_01).ToString();
return r;}

		public String 
Formulad3998543fdf34357b2ff892e71c1dcc864284a1a91b8494499a3d5ee40dcadd5(Double j2_3_67_02,Double j2_3_68_02,Double j2_3_69_02,Double j2_3_70_02)
{
String r=String.Empty;
r=(j2_3_67_02-j2_3_68_02-j2_3_69_02-j2_3_70_02).ToString();
return r;}

		/// <summary>
		/// Follows the same pattern as Formula10190, comparing suffix _01 against _02. The
		/// subtraction inside the parentheses is evaluated in full before the comparison, so the
		/// rule is (A01 - B01 - C01 - D01) - (A02 - B02 - C02 - D02) &gt;= -0.00001.
		/// </summary>
		public String 
Formula10192(Double j2_3_67_01,Double j2_3_68_01,Double j2_3_69_01,Double j2_3_70_01,Double j2_3_67_02,Double j2_3_68_02,Double j2_3_69_02,Double j2_3_70_02)
{
String r=String.Empty;
r=(j2_3_67_01-j2_3_68_01-j2_3_69_01-j2_3_70_01-(j2_3_67_02-j2_3_68_02-j2_3_69_02-j2_3_70_02)>=-0.00001).ToString();
return r;}

		public String 
Formula1a1f01f22ac94d85ab2e6455109574c4a077a98106b049708508764591443e5d(Double j2_3_67_03,Double j2_3_68_03,Double j2_3_69_03,Double j2_3_70_03)
{
String r=String.Empty;
r=(j2_3_67_03-j2_3_68_03-j2_3_69_03-j2_3_70_03).ToString();
return r;}

		public String 
Formula326083d00896424ebfd338925101213df86f373fe74648d48a24588ebde9a633(Double j2_3_67_04,Double j2_3_68_04,Double j2_3_69_04,Double j2_3_70_04)
{
String r=String.Empty;
r=(j2_3_67_04-j2_3_68_04-j2_3_69_04-j2_3_70_04).ToString();
return r;}

		/// <summary>
		/// Compares suffix _03 with _04 in the same way. The value methods above it return each
		/// side.
		/// </summary>
		public String 
Formula10194(Double j2_3_67_03,Double j2_3_68_03,Double j2_3_69_03,Double j2_3_70_03,Double j2_3_67_04,Double j2_3_68_04,Double j2_3_69_04,Double j2_3_70_04)
{
String r=String.Empty;
r=(j2_3_67_03-j2_3_68_03-j2_3_69_03-j2_3_70_03-(j2_3_67_04-j2_3_68_04-j2_3_69_04-j2_3_70_04)>=-0.00001).ToString();
return r;}

		public String 
Formula82b990c2ae474270a922041651535c9c4fda42468c744fbda1cd4671b60bb9ac(Double j2_3_67_04,Double j2_3_68_04,Double j2_3_69_04,Double j2_3_70_04)
{
String r=String.Empty;
r=(j2_3_67_04-j2_3_68_04-j2_3_69_04-j2_3_70_04).ToString();
return r;}

		public String 
Formulad8f1098798d046fdb61a8ef197a73a2e568b9c71e2f742aa978bb7308dd599ae(Double j2_3_67_05,Double j2_3_68_05,Double j2_3_69_05,Double j2_3_70_05)
{
String r=String.Empty;
r=(j2_3_67_05-j2_3_68_05-j2_3_69_05-j2_3_70_05).ToString();
return r;}

		/// <summary>
		/// Compares suffix _04 with _05. The _04 side is also returned by a separate value method
		/// whose body is identical to the one before Formula10194.
		/// </summary>
		public String 
Formula10195(Double j2_3_67_04,Double j2_3_68_04,Double j2_3_69_04,Double j2_3_70_04,Double j2_3_67_05,Double j2_3_68_05,Double j2_3_69_05,Double j2_3_70_05)
{
String r=String.Empty;
r=(j2_3_67_04-j2_3_68_04-j2_3_69_04-j2_3_70_04-(j2_3_67_05-j2_3_68_05-j2_3_69_05-j2_3_70_05)>=-0.00001).ToString();
return r;}

		public String 
Formula8f6ac3c7096d493c8e5d9f2bcab6b4d21f3f1a2b4ce0470a8cc6db6d824f2984(Double j2_3f_67_02,Double j2_3f_68_02,Double j2_3f_69_02,Double j2_3f_70_02)
{
String r=String.Empty;
r=(j2_3f_67_02-j2_3f_68_02-j2_3f_69_02-j2_3f_70_02).ToString();
return r;}

		public String 
Formula89c2feb2f82e4de299d593d4e8d8ea60514a475c42ba49b8bfc713b8913db79e(Double j2_3f_67_03,Double j2_3f_68_03,Double j2_3f_69_03,Double j2_3f_70_03)
{
String r=String.Empty;
r=(j2_3f_67_03-j2_3f_68_03-j2_3f_69_03-j2_3f_70_03).ToString();
return r;}

		/// <summary>
		/// Works like the other four-term checks, on the j2_3f fields with suffix _02 against _03.
		/// </summary>
		public String 
Formula10198(Double j2_3f_67_02,Double j2_3f_68_02,Double j2_3f_69_02,Double j2_3f_70_02,Double j2_3f_67_03,Double j2_3f_68_03,Double j2_3f_69_03,Double j2_3f_70_03)
{
String r=String.Empty;
r=(j2_3f_67_02-j2_3f_68_02-j2_3f_69_02-j2_3f_70_02-(j2_3f_67_03-j2_3f_68_03-j2_3f_69_03-j2_3f_70_03)>=-0.00001).ToString();
return r;}

		public String 
Formula6692c26a5f934ec1a675a17133037d7cbbe64927d087477681f2c81eccba4a35(Double j2_3f_67_03,Double j2_3f_68_03,Double j2_3f_69_03,Double j2_3f_70_03)
{
String r=String.Empty;
r=(j2_3f_67_03-j2_3f_68_03-j2_3f_69_03-j2_3f_70_03).ToString();
return r;}

		public String 
Formula726862c371cb4db3bff44755e68ffafbe8bace380deb465f9e6e47d3c4a5d92c(Double j2_3f_67_04,Double j2_3f_68_04,Double j2_3f_69_04,Double j2_3f_70_04)
{
String r=String.Empty;
r=(j2_3f_67_04-j2_3f_68_04-j2_3f_69_04-j2_3f_70_04).ToString();
return r;}

		/// <summary>
		/// Compares j2_3f suffix _03 against _04 with the same tolerance.
		/// </summary>
		public String 
Formula10199(Double j2_3f_67_03,Double j2_3f_68_03,Double j2_3f_69_03,Double j2_3f_70_03,Double j2_3f_67_04,Double j2_3f_68_04,Double j2_3f_69_04,Double j2_3f_70_04)
{
String r=String.Empty;
r=(j2_3f_67_03-j2_3f_68_03-j2_3f_69_03-j2_3f_70_03-(j2_3f_67_04-j2_3f_68_04-j2_3f_69_04-j2_3f_70_04)>=-0.00001).ToString();
return r;}

		/// <summary>
		/// Returns the two-term difference 73 minus 74 for suffix _01. The two-term checks that
		/// follow use this shape.
		/// </summary>
		public String 
Formulaaa0e835eb57e48759be113a4df63040d8c58022e183d4452aef9717324d6cb27(Double j1_3_73_01,Double j1_3_74_01)
{
String r=String.Empty;
r=(j1_3_73_01-j1_3_74_01).ToString();
return r;}

		public String 
Formula4b5d3f5bd82441fa8aa1093777dbc585cc9ac0c8b8c84bd1aae25e13f7401063(Double j1_3_73_02,Double j1_3_74_02)
{
String r=String.Empty;
r=(j1_3_73_02-j1_3_74_02).ToString();
return r;}

		/// <summary>
		/// Returns "True" when (73 - 74) for suffix _01 is at least the same difference for _02,
		/// less 0.00001. For example, _01 gives 50 - 30 = 20 and _02 gives 25 - 4 = 21. The gap is
		/// -1, so the result is "False".
		/// </summary>
		public String 
Formula10201(Double j1_3_73_01,Double j1_3_74_01,Double j1_3_73_02,Double j1_3_74_02)
{
String r=String.Empty;
r=(j1_3_73_01-j1_3_74_01-(j1_3_73_02-j1_3_74_02)>=-0.00001).ToString();
return r;}

		public String 
Formula78b9d593cdf4453a901b37c9f9ceaa981ef3f7f908794bd887936d32809e57fd(Double j1_3_73_03,Double j1_3_74_03)
{
String r=String.Empty;
r=(j1_3_73_03-j1_3_74_03).ToString();
return r;}

		public String 
Formulac99f843b9df446fb938bc0738ba6c9e66aae7f5c8de14902b8d212715da653aa(Double j1_3_73_04,Double j1_3_74_04)
{
String r=String.Empty;
r=(j1_3_73_04-j1_3_74_04).ToString();
return r;}

		/// <summary>
		/// Compares suffix _03 against _04 in the same two-term way.
		/// </summary>
		public String 
Formula10203(Double j1_3_73_03,Double j1_3_74_03,Double j1_3_73_04,Double j1_3_74_04)
{
String r=String.Empty;
r=(j1_3_73_03-j1_3_74_03-(j1_3_73_04-j1_3_74_04)>=-0.00001).ToString();
return r;}

		public String 
Formula35fe5cf2117e4bce93e5fcc2beaa6f3046b4e3ccae994661ba101fa76433d497(Double j1_3_73_04,Double j1_3_74_04)
{
String r=String.Empty;
r=(j1_3_73_04-j1_3_74_04).ToString();
return r;}

		public String 
Formulaf04a52c736e04d639d94b5f55ca9c6c644025bc33c254dbba292725882cb45ed(Double j1_3_73_05,Double j1_3_74_05)
{
String r=String.Empty;
r=(j1_3_73_05-j1_3_74_05).ToString();
return r;}

		/// <summary>
		/// Compares suffix _04 against _05.
		/// </summary>
		public String 
Formula10204(Double j1_3_73_04,Double j1_3_74_04,Double j1_3_73_05,Double j1_3_74_05)
{
String r=String.Empty;
r=(j1_3_73_04-j1_3_74_04-(j1_3_73_05-j1_3_74_05)>=-0.00001).ToString();
return r;}

		public String 
Formula838e587c66eb4863b1a05beb91a3283d116509e67fb84c77b1bae693693a138f(Double j1_3f2_73_02,Double j1_3f2_74_02)
{
String r=String.Empty;
r=(j1_3f2_73_02-j1_3f2_74_02).ToString();
return r;}

		public String 
Formula3eef33c05b7745928ed12eab2449260dc5f8ff17f5d04310b0e1dfddc9e848bd(Double j1_3f2_73_03,Double j1_3f2_74_03)
{
String r=String.Empty;
r=(j1_3f2_73_03-j1_3f2_74_03).ToString();
return r;}

		/// <summary>
		/// Applies the two-term rule to the j1_3f2 fields, suffix _02 against _03.
		/// </summary>
		public String 
Formula10207(Double j1_3f2_73_02,Double j1_3f2_74_02,Double j1_3f2_73_03,Double j1_3f2_74_03)
{
String r=String.Empty;
r=(j1_3f2_73_02-j1_3f2_74_02-(j1_3f2_73_03-j1_3f2_74_03)>=-0.00001).ToString();
return r;}

		public String 
Formula8c55b5b61ea14e339f7a5afa10cbc55d059a584088ef4a078f9425131ab1b97b(Double j1_3f2_73_03,Double j1_3f2_74_03)
{
String r=String.Empty;
r=(j1_3f2_73_03-j1_3f2_74_03).ToString();
return r;}

		public String 
Formuladb07a5541675451785eb69e7b9ab68019067552942a6435b9f68e0dc30635b77(Double j1_3f2_73_04,Double j1_3f2_74_04)
{
String r=String.Empty;
r=(j1_3f2_73_04-j1_3f2_74_04).ToString();
return r;}

		/// <summary>
		/// Compares j1_3f2 suffix _03 against _04.
		/// </summary>
		public String 
Formula10208(Double j1_3f2_73_03,Double j1_3f2_74_03,Double j1_3f2_73_04,Double j1_3f2_74_04)
{
String r=String.Empty;
r=(j1_3f2_73_03-j1_3f2_74_03-(j1_3f2_73_04-j1_3f2_74_04)>=-0.00001).ToString();
return r;}

		public String 
Formula7871aaeb506c4470bf16ce66fbc9defc5db2642e63334534896868f139209256(Double j2_3_79_01,Double j2_3_80_01)
{
String r=String.Empty;
r=(j2_3_79_01-j2_3_80_01).ToString();
return r;}

		public String 
Formula429cdf6e57b94b20bec676a95fc21476e33c31f037514fd794b98d15dd14d486(Double j2_3_79_02,Double j2_3_80_02)
{
String r=String.Empty;
r=(j2_3_79_02-j2_3_80_02).ToString();
return r;}

		/// <summary>
		/// Applies the two-term rule to fields 79 and 80 of j2_3, suffix _01 against _02.
		/// </summary>
		public String 
Formula10210(Double j2_3_79_01,Double j2_3_80_01,Double j2_3_79_02,Double j2_3_80_02)
{
String r=String.Empty;
r=(j2_3_79_01-j2_3_80_01-(j2_3_79_02-j2_3_80_02)>=-0.00001).ToString();
return r;}

		public String 
Formula4ae87aae4d054b4a9a4aeff09172ee158b0e34e470784b80b9beef45c8001fe2(Double j2_3_79_03,Double j2_3_80_03)
{
String r=String.Empty;
r=(j2_3_79_03-j2_3_80_03).ToString();
return r;}

		public String 
Formula311e204c1ade4b2ab55a200b6b5a226601f636247c7e46948bd0aa101d2a12d9(Double j2_3_79_04,Double j2_3_80_04)
{
String r=String.Empty;
r=(j2_3_79_04-j2_3_80_04).ToString();
return r;}

		public String 
Formula10212(Double j2_3_79_03,Double j2_3_80_03,Double j2_3_79_04,Double j2_3_80_04)
{
String r=String.Empty;
r=(j2_3_79_03-j2_3_80_03-(j2_3_79_04-j2_3_80_04)>=-0.00001).ToString();
return r;}

		public String 
Formula704d5e69c4e948f58ffb7b96723877d58417bfae256c4a86b5c53213a4d2f667(Double j2_3_79_04,Double j2_3_80_04)
{
String r=String.Empty;
r=(j2_3_79_04-j2_3_80_04).ToString();
return r;}

		public String 
Formulac4155c3070324c4f92f4d15d9976adb50d82ae2dc5684479a85dd2f82937a549(Double j2_3_79_05,Double j2_3_80_05)
{
String r=String.Empty;
r=(j2_3_79_05-j2_3_80_05).ToString();
return r;}

		/// <summary>
		/// Compares suffix _04 against _05 for fields 79 and 80.
		/// </summary>
		public String 
Formula10213(Double j2_3_79_04,Double j2_3_80_04,Double j2_3_79_05,Double j2_3_80_05)
{
String r=String.Empty;
r=(j2_3_79_04-j2_3_80_04-(j2_3_79_05-j2_3_80_05)>=-0.00001).ToString();
return r;}

		public String 
Formula923c5cb4c9cf4326803098b09d5f6c81832c4c92d9644a99ad80df55f8239e6f(Double j2_3f_79_02,Double j2_3f_80_02)
{
String r=String.Empty;
r=(j2_3f_79_02-j2_3f_80_02).ToString();
return r;}

		public String 
Formulaf4e816272b6742b6890da1f678bf114518aaf6a233ee4d64b227ede3e8255154(Double j2_3f_79_03,Double j2_3f_80_03)
{
String r=String.Empty;
r=(j2_3f_79_03-j2_3f_80_03).ToString();
return r;}

		/// <summary>
		/// Uses the j2_3f counterparts of fields 79 and 80, suffix _02 against _03.
		/// </summary>
		public String 
Formula10216(Double j2_3f_79_02,Double j2_3f_80_02,Double j2_3f_79_03,Double j2_3f_80_03)
{
String r=String.Empty;
r=(j2_3f_79_02-j2_3f_80_02-(j2_3f_79_03-j2_3f_80_03)>=-0.00001).ToString();
return r;}

		public String 
Formuladfbb08155b134149aa8dba45140204aa74b2517ad79e4d6aa1e5a1511e1e423b(Double j2_3f_79_03,Double j2_3f_80_03)
{
String r=String.Empty;
r=(j2_3f_79_03-j2_3f_80_03).ToString();
return r;}

		public String 
Formulab636d3c6ab8846a58ef5554857c7ab26a59f78f8f4194ea383699207f835f209(Double j2_3f_79_04,Double j2_3f_80_04)
{
String r=String.Empty;
r=(j2_3f_79_04-j2_3f_80_04).ToString();
return r;}

		public String 
Formula10217(Double j2_3f_79_03,Double j2_3f_80_03,Double j2_3f_79_04,Double j2_3f_80_04)
{
String r=String.Empty;
r=(j2_3f_79_03-j2_3f_80_03-(j2_3f_79_04-j2_3f_80_04)>=-0.00001).ToString();
return r;}

		public String 
Formulaf06c45b902234c1f80086746d0b2ec56e476c483501742aa863496233d98c3ec(Double j1_3_93_01,Double j1_3_94_01)
{
String r=String.Empty;
r=(j1_3_93_01-j1_3_94_01).ToString();
return r;}

		public String 
Formula5f098859767c497d8d9766259f4afb28d5fb5027f1684c51985f03e4e1f76e3c(Double j1_3_93_02,Double j1_3_94_02)
{
String r=String.Empty;
r=(j1_3_93_02-j1_3_94_02).ToString();
return r;}

		/// <summary>
		/// Applies the two-term rule to fields 93 and 94, suffix _01 against _02. An equal
		/// difference on both sides gives a gap of 0, which yields "True".
		/// </summary>
		public String 
Formula10219(Double j1_3_93_01,Double j1_3_94_01,Double j1_3_93_02,Double j1_3_94_02)
{
String r=String.Empty;
r=(j1_3_93_01-j1_3_94_01-(j1_3_93_02-j1_3_94_02)>=-0.00001).ToString();
return r;}

		public String 
Formulaef3737b31ba843b78291452bfe7d728270c024e9550348198b6ec2305c67ec0d(Double j1_3_93_03,Double j1_3_94_03)
{
String r=String.Empty;
r=(j1_3_93_03-j1_3_94_03).ToString();
return r;}

		public String 
Formulae098a33e2b374e7d851c21d2c83a638c051982e7a0914de0b5201881140acdfb(Double j1_3_93_04,Double j1_3_94_04)
{
String r=String.Empty;
r=(j1_3_93_04-j1_3_94_04).ToString();
return r;}

		public String 
Formula10221(Double j1_3_93_03,Double j1_3_94_03,Double j1_3_93_04,Double j1_3_94_04)
{
String r=String.Empty;
r=(j1_3_93_03-j1_3_94_03-(j1_3_93_04-j1_3_94_04)>=-0.00001).ToString();
return r;}

		public String 
Formulad52fb5a4654942dc9b688822e553a15287a402fb4c1948cd89f149437f33970b(Double j1_3_93_04,Double j1_3_94_04)
{
String r=String.Empty;
r=(j1_3_93_04-j1_3_94_04).ToString();
return r;}

		public String 
Formula2084c69f7dd34ec0b6f3520efad9b02d1641ecfa613644d093c4f10499699994(Double j1_3_93_05,Double j1_3_94_05)
{
String r=String.Empty;
r=(j1_3_93_05-j1_3_94_05).ToString();
return r;}

		/// <summary>
		/// Compares fields 93 and 94 for suffix _04 against _05.
		/// </summary>
		public String 
Formula10222(Double j1_3_93_04,Double j1_3_94_04,Double j1_3_93_05,Double j1_3_94_05)
{
String r=String.Empty;
r=(j1_3_93_04-j1_3_94_04-(j1_3_93_05-j1_3_94_05)>=-0.00001).ToString();
return r;}

		public String 
Formulac00982b3728549ab984478bbfec604ccb3414e00031e404e952d6cd99b33ad87(Double j1_3f2_90_02,Double j1_3f2_91_02)
{
String r=String.Empty;
r=(j1_3f2_90_02-j1_3f2_91_02).ToString();
return r;}

		public String 
Formula1c760318c70b4247b182394b660865e0efd1b90530cc4c5b9cb99217a8ce5e0c(Double j1_3f2_90_03,Double j1_3f2_91_03)
{
String r=String.Empty;
r=(j1_3f2_90_03-j1_3f2_91_03).ToString();
return r;}

		/// <summary>
		/// Applies the two-term rule to j1_3f2 fields 90 and 91, suffix _02 against _03.
		/// </summary>
		public String 
Formula10225(Double j1_3f2_90_02,Double j1_3f2_91_02,Double j1_3f2_90_03,Double j1_3f2_91_03)
{
String r=String.Empty;
r=(j1_3f2_90_02-j1_3f2_91_02-(j1_3f2_90_03-j1_3f2_91_03)>=-0.00001).ToString();
return r;}

		public String 
Formulac6a03dfd248844b8a2df8710ea9bb7bfdef2319841e04eac9e85f6928d46066b(Double j1_3f2_90_03,Double j1_3f2_91_03)
{
String r=String.Empty;
r=(j1_3f2_90_03-j1_3f2_91_03).ToString();
return r;}

		public String 
Formula12fd743c24b243e0912ffcb8fc4439a93352eb5746d94699b58e33312d48eb56(Double j1_3f2_90_04,Double j1_3f2_91_04)
{
String r=String.Empty;
r=(j1_3f2_90_04-j1_3f2_91_04).ToString();
return r;}

		public String 
Formula10226(Double j1_3f2_90_03,Double j1_3f2_91_03,Double j1_3f2_90_04,Double j1_3f2_91_04)
{
String r=String.Empty;
r=(j1_3f2_90_03-j1_3f2_91_03-(j1_3f2_90_04-j1_3f2_91_04)>=-0.00001).ToString();
return r;}

		public String 
Formula7405007587b044ceaf5128267260237cc33285a2ba164423a02e6137579c4cf2(Double j2_3_99_01,Double j2_3_100_01)
{
String r=String.Empty;
r=(j2_3_99_01-j2_3_100_01).ToString();
return r;}

		public String 
Formula383c41c0f684498c80c0dd223d1b0174ab965a26dc9542f3bdd8f2770d3558aa(Double j2_3_99_02,Double j2_3_100_02)
{
String r=String.Empty;
r=(j2_3_99_02-j2_3_100_02).ToString();
return r;}

		/// <summary>
		/// Applies the two-term rule to fields 99 and 100, suffix _01 against _02.
		/// </summary>
		public String 
Formula10228(Double j2_3_99_01,Double j2_3_100_01,Double j2_3_99_02,Double j2_3_100_02)
{
String r=String.Empty;
r=(j2_3_99_01-j2_3_100_01-(j2_3_99_02-j2_3_100_02)>=-0.00001).ToString();
return r;}

		public String 
Formulae370493e261145168d7d0602a5e5d5153170341ff73f48a79e49c6f18871bdc7(Double j2_3_99_03,Double j2_3_100_03)
{
String r=String.Empty;
r=(j2_3_99_03-j2_3_100_03).ToString();
return r;}

		public String 
Formula7a3e241a40234906abebdd0afc5ec165160d1fb27162435baa81fe28ed1be759(Double j2_3_99_04,Double j2_3_100_04)
{
String r=String.Empty;
r=(j2_3_99_04-j2_3_100_04).ToString();
return r;}

		public String 
Formula10230(Double j2_3_99_03,Double j2_3_100_03,Double j2_3_99_04,Double j2_3_100_04)
{
String r=String.Empty;
r=(j2_3_99_03-j2_3_100_03-(j2_3_99_04-j2_3_100_04)>=-0.00001).ToString();
return r;}

		public String 
Formula18b6f3fd290842428dfb5c32a254e4150fe10b21971046ac834f93c0b9e1d6af(Double j2_3_99_05,Double j2_3_100_05)
{
String r=String.Empty;
r=(j2_3_99_05-j2_3_100_05).ToString();
return r;}

		public String 
Formula73d3b6cb31724c519db28a790c0f677c5fb1c5769c114b9b80d7377721c5ef34(Double j2_3_99_04,Double j2_3_100_04)
{
String r=String.Empty;
r=(j2_3_99_04-j2_3_100_04).ToString();
return r;}

		/// <summary>
		/// Compares fields 99 and 100 for suffix _04 against _05. The two value methods before it
		/// return each side, and the _05 side appears first.
		/// </summary>
		public String 
Formula10231(Double j2_3_99_04,Double j2_3_100_04,Double j2_3_99_05,Double j2_3_100_05)
{
String r=String.Empty;
r=(j2_3_99_04-j2_3_100_04-(j2_3_99_05-j2_3_100_05)>=-0.00001).ToString();
return r;}

		public String 
Formulab3d187e42c854b7696a55152046584c8de481943aa194d989dc30750c75170c8(Double j2_3f_96_02,Double j2_3f_97_02)
{
String r=String.Empty;
r=(j2_3f_96_02-j2_3f_97_02).ToString();
return r;}

		public String 
Formulada4dfadd9ffa4e3ba61c1044c605f1a89f9ac201f8b14e42b8d10ee68103789b(Double j2_3f_96_03,Double j2_3f_97_03)
{
String r=String.Empty;
r=(j2_3f_96_03-j2_3f_97_03).ToString();
return r;}

		/// <summary>
		/// Applies the two-term rule to j2_3f fields 96 and 97, suffix _02 against _03.
		/// </summary>
		public String 
Formula10234(Double j2_3f_96_02,Double j2_3f_97_02,Double j2_3f_96_03,Double j2_3f_97_03)
{
String r=String.Empty;
r=(j2_3f_96_02-j2_3f_97_02-(j2_3f_96_03-j2_3f_97_03)>=-0.00001).ToString();
return r;}

		public String 
Formulacff2c278eb174161935822d3a0c3caf07b5581d6ea5d4542b02facca1b65dd37(Double j2_3f_96_03,Double j2_3f_97_03)
{
String r=String.Empty;
r=(j2_3f_96_03-j2_3f_97_03).ToString();
return r;}

		public String 
Formula53b0398e3cae4eceb2bbcb31ce4157b82e92175fdf6c48fe86c8b82f035c13b5(Double j2_3f_96_04,Double j2_3f_97_04)
{
String r=String.Empty;
r=(j2_3f_96_04-j2_3f_97_04).ToString();
return r;}

		/// <summary>
		/// Compares j2_3f fields 96 and 97 for suffix _03 against _04. This is the last of the
		/// period-to-period checks.
		/// </summary>
		public String 
Formula10235(Double j2_3f_96_03,Double j2_3f_97_03,Double j2_3f_96_04,Double j2_3f_97_04)
{
String r=String.Empty;
r=(j2_3f_96_03-j2_3f_97_03-(j2_3f_96_04-j2_3f_97_04)>=-0.00001).ToString();
return r;}

		/// <summary>
		/// Returns the plain sum of the four j1_1 values. This is the same sum that Formula895
		/// tests before it applies its check.
		/// </summary>
		public String 
Formula11e54c0e5215745ff931efd0329fcb9d6(Double j1_1_02_01,Double j1_1_07_01,Double j1_1_14_01,Double j1_1_21_01)
{
String r=String.Empty;
r=(j1_1_02_01 + j1_1_07_01 + j1_1_14_01 + j1_1_21_01).ToString();
return r;}

		/// <summary>
		/// Returns "True" when the sum of j1_2_03_01 and j1_2_07_01 exceeds 0.00001. The "- 0" does
		/// not change the value. A sum of exactly 0, or a negative sum, gives "False".
		/// </summary>
		public String 
Formula219d71aa3213a42fa9d392a414aeb1869(Double j1_2_03_01,Double j1_2_07_01)
{
String r=String.Empty;
r=((j1_2_03_01 + j1_2_07_01 - 0)>0.00001).ToString();
return r;}

		/// <summary>
		/// Runs a conditional check. When the guards do not both pass, it returns String.Empty
		/// rather than "True" or "False", so a caller sees no result at all.
		/// </summary>
		public String 
Formula895(Double j1_1_02_01,Double j1_1_07_01,Double j1_1_14_01,Double j1_1_21_01,String lsgxdm,Double j1_2_03_01,Double j1_2_07_01)
{
String r=String.Empty;
// The inner if is reached only when the four-value sum exceeds 0.00001, and compare then receives
// lsgxdm with the set {"12","22"}. Only a compare result other than "0" assigns r. For example, a
// sum of 5 with compare returning "0" leaves r empty even if j1_2_03_01 is positive.
if((j1_1_02_01 + j1_1_07_01 + j1_1_14_01 + j1_1_21_01 - 0)>0.00001)if(compare(lsgxdm,new String[]{"12","22"})!="0")r=((j1_2_03_01 + j1_2_07_01 - 0)>0.00001).ToString();
return r;}

		public String 
Formula1abecf9e767fc4e098a599f4562e6afa3(Double j1_2_15_01)
{
String r=String.Empty;
r=j1_2_15_01.ToString();
return r;}

		public String 
Formula26c9ef91e51e14c39a47a97779cfaa8d5(Double j1_2_16_01)
{
String r=String.Empty;
r=j1_2_16_01.ToString();
return r;}

		/// <summary>
		/// Returns "True" when j1_2_15_01 is at least j1_2_16_01 less 0.00001. For example, 10
		/// against 10.000001 gives "True", and 10 against 11 gives "False".
		/// </summary>
		public String 
Formula117(Double j1_2_15_01,Double j1_2_16_01)
{
String r=String.Empty;
r=(j1_2_15_01-j1_2_16_01>=-0.00001).ToString();
return r;}

		public String 
Formula1f8c08e715c7b48e6bcfd8da6635df503(Double j2_3_01_01)
{
String r=String.Empty;
r=j2_3_01_01.ToString();
return r;}

		/// <summary>
		/// Returns a result only when the guard on the codes holds. Otherwise it returns
		/// String.Empty.
		/// </summary>
		public String 
Formula363(String dwdm,String dqdm,String xxlbdm,Double j2_3_01_01)
{
String r=String.Empty;
// Because && binds tighter than ||, the guard reads (subs(dwdm,11,1)=="X" && subs(dqdm,5,2)!="00")
// || xxlbdm=="91" || xxlbdm=="92". An xxlbdm of "91" therefore enables the check whatever dwdm and
// dqdm hold. When enabled, the check gives "True" for any j2_3_01_01 up to 100000000 plus 0.00001.
if(subs(dwdm,11,1)=="X"&&subs(dqdm,5,2)!="00"||(xxlbdm=="91"||xxlbdm=="92"))r=((j2_3_01_01-100000000)<=0.00001).ToString();
return r;}

		public String 
Formula16e589163fa334772bef1761d6e08598f(Double j1_1_01_01)
{
String r=String.Empty;
r=j1_1_01_01.ToString();
return r;}

		public String 
Formula2ee4c11abc9354ec5ba60590adabe48ed(Double j1_1_37_01)
{
String r=String.Empty;
r=j1_1_37_01.ToString();
return r;}

		/// <summary>
		/// Produces a result only for xxlbdm equal to "12". A null or any other code returns
		/// String.Empty.
		/// </summary>
		public String 
Formula55(String xxlbdm,String lsgxdm,Double j1_1_37_01)
{
String r=String.Empty;
// After the xxlbdm test, compare receives lsgxdm with the four codes, and a result other than "0"
// enables the check. The check is strict: j1_1_37_01 must be more than 0.00001 below 3000000000. A
// value of exactly 3000000000 gives "False".
if(xxlbdm=="12")if(compare(lsgxdm,new String[]{"11","12","21","22"})!="0")r=((j1_1_37_01-3000000000)<-0.00001).ToString();
return r;}

		public String 
Formula35c695c87e604e16b10089c9998a0d304b05ae03d8dc468db325414d0b9a2ff5(Double j1_1_28_01)
{
String r=String.Empty;
r=j1_1_28_01.ToString();
return r;}

		/// <summary>
		/// Returns the bare quotient with no guard. Double division by zero does not throw; it
		/// gives Infinity, -Infinity or NaN, and that is formatted as text.
		/// </summary>
		public String 
Formula5dada200be2a44a9ae8ac9d89cf2ea7089af04e0415b4deeb89ad15b6b45b412(Double j1_1_35_01,Double j1_1_28_01)
{
String r=String.Empty;
r=(j1_1_35_01/j1_1_28_01).ToString();
return r;}

		/// <summary>
		/// Checks the ratio only when j1_1_28_01 exceeds 0.00001, so a zero or negative denominator
		/// returns String.Empty. For example, 35 divided by 400 is 0.0875, which is within 0.1, so
		/// the result is "True". 50 divided by 400 is 0.125, so the result is "False".
		/// </summary>
		public String 
Formula49(Double j1_1_28_01,Double j1_1_35_01)
{
String r=String.Empty;
if((j1_1_28_01- 0)>0.00001)r=((j1_1_35_01/j1_1_28_01)-0.1<=0.00001).ToString();
return r;}

		public String 
Formulacc30a4e2e8494172a3f761abc8efbfbc15edd1a158634ed7897cd2d0e8e50992(Double j2_1_32_01)
{
String r=String.Empty;
r=j2_1_32_01.ToString();
return r;}

		public String 
Formulab8a7451cdfa64d39b5db23e467d21b21ba059e927e2d4056a22622a9dea63090(Double j2_1_39_01,Double j2_1_32_01)
{
String r=String.Empty;
r=(j2_1_39_01/j2_1_32_01).ToString();
return r;}

		/// <summary>
		/// Applies the same guarded ratio test as Formula49 to j2_1_39_01 over j2_1_32_01, with a
		/// limit of 0.1.
		/// </summary>
		public String 
Formula8530(Double j2_1_32_01,Double j2_1_39_01)
{
String r=String.Empty;
if((j2_1_32_01- 0)>0.00001)r=((j2_1_39_01/j2_1_32_01)-0.1<=0.00001).ToString();
return r;}

		/// <summary>
		/// Returns "True" when j2_3_all_02 equals the sum of _03 and _06 within an absolute
		/// 0.00001, in either direction. For example, 100 against 60 + 40.000005 gives "True".
		/// </summary>
		public String 
Formula4492(Double j2_3_all_02,Double j2_3_all_03,Double j2_3_all_06)
{
String r=String.Empty;
r=(System.Math.Abs(j2_3_all_02-(j2_3_all_03+j2_3_all_06))<0.00001).ToString();
return r;}

		/// <summary>
		/// Checks the same balance on the j2_3f_all fields: _01 against _02 plus _05.
		/// </summary>
		public String 
Formula4493(Double j2_3f_all_01,Double j2_3f_all_02,Double j2_3f_all_05)
{
String r=String.Empty;
r=(System.Math.Abs(j2_3f_all_01-(j2_3f_all_02+j2_3f_all_05))<0.00001).ToString();
return r;}

		public String 
Formula1eaaf886b99144090ad18e032391f59e1(Double j2_1_20_01)
{
String r=String.Empty;
r=j2_1_20_01.ToString();
return r;}

		/// <summary>
		/// Returns the unguarded relative change of j2_1_08_01 from j2_1_20_01. A zero base gives
		/// an infinite or NaN quotient instead of an exception.
		/// </summary>
		public String 
Formula2c9a7c915f42a4e4c9d6829a54a91b842(Double j2_1_08_01,Double j2_1_20_01)
{
String r=String.Empty;
r=((j2_1_08_01-j2_1_20_01)/j2_1_20_01).ToString();
return r;}

		/// <summary>
		/// Returns a result only when the base j2_1_20_01 exceeds 0.00001. It gives "True" when the
		/// growth of j2_1_08_01 over that base is at most 0.3 plus 0.00001. For example, 20 to 25
		/// is 0.25, which gives "True", and 20 to 27 is 0.35, which gives "False". Any decrease
		/// passes, because a negative change is below the limit.
		/// </summary>
		public String 
Formula302(Double j2_1_20_01,Double j2_1_08_01)
{
String r=String.Empty;
if((j2_1_20_01- 0)>0.00001)r=(((j2_1_08_01-j2_1_20_01)/j2_1_20_01)-0.3<=0.00001).ToString();
return r;}

		public String 
Formula1d578e6cac6674fc9b42d7dc763cc0523(Double j2_1_08_01)
{
String r=String.Empty;
r=j2_1_08_01.ToString();
return r;}

		public String 
Formula2f8979ee319644ee8bda359a84c9332c0(Double j2_1_20_01,Double j2_1_08_01)
{
String r=String.Empty;
r=((j2_1_20_01-j2_1_08_01)/j2_1_08_01).ToString();
return r;}

		/// <summary>
		/// Mirrors Formula302 with the roles swapped, so the base is j2_1_08_01. Together the two
		/// methods flag a rise of more than 30 percent in either direction, each relative to its
		/// own base.
		/// </summary>
		public String 
Formula303(Double j2_1_08_01,Double j2_1_20_01)
{
String r=String.Empty;
if((j2_1_08_01- 0)>0.00001)r=(((j2_1_20_01-j2_1_08_01)/j2_1_08_01)-0.3<=0.00001).ToString();
return r;}

		public String 
Formula6d9f55f6ce8542b99571a76c261e88cc35aa78bc6bd74e74ad14123f09e00932(Double j2_3_01_06)
{
String r=String.Empty;
r=j2_3_01_06.ToString();
return r;}

		/// <summary>
		/// Returns the raw quotient. It is not multiplied by 100, so it is on a different scale
		/// from the bounds used in Formula963. The next method has an identical body.
		/// </summary>
		public String 
Formula3331cffc48f9426fa4f87d37b1588f2dbeae0f5f4fcf4e9087beba3466be405e(Double j2_2_07_01,Double j2_3_01_06)
{
String r=String.Empty;
r=(j2_2_07_01/j2_3_01_06).ToString();
return r;}

		public String 
Formulaf559ffb62cb24089ab054baa22a1039edbc4ba0b176a4e86a5abfcfdef8ea98a(Double j2_2_07_01,Double j2_3_01_06)
{
String r=String.Empty;
r=(j2_2_07_01/j2_3_01_06).ToString();
return r;}

		/// <summary>
		/// Returns a result only when j2_3_01_06 exceeds 0.00001. Otherwise it returns
		/// String.Empty.
		/// </summary>
		public String 
Formula963(Double j2_3_01_06,Double j2_2_07_01)
{
String r=String.Empty;
// Both bounds must hold: j2_2_07_01 times 100 divided by j2_3_01_06 must lie between 50 and 120,
// each widened by 0.00001. For example, 3 and 4 give 75, which yields "True". 3 and 2 give 150,
// which yields "False", and 1 and 4 give 25, which also yields "False".
if((j2_3_01_06- 0)>0.00001)r=((((j2_2_07_01*100)/j2_3_01_06)-50>=-0.00001 && ((j2_2_07_01*100)/j2_3_01_06)-120<=0.00001)).ToString();
return r;}

	}
}
