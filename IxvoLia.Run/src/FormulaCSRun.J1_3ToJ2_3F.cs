/*
 * Turns double inputs into text for a set of formula methods on the partial FormulaCSRun class,
 * which derives from MarshalByRefObject so a caller in another application domain can reach an
 * instance through a proxy. Most hash-named methods return one input as its ToString text, and two
 * return the difference of their two inputs; their parameter names match those of the numbered
 * checks beside them. The numbered methods from Formula10034 to Formula10083 test a gate first and
 * return the empty string when it fails. When the gate holds, they return "True" or "False" from
 * comparisons that use a tolerance of 0.00001, while Formula817 to Formula819 have no gate. No
 * method here reads or writes a field, so calls share no state and can come in any order.
 */
using System;
using System.Web;

namespace IxvoLia.Run
{
	public partial class FormulaCSRun : MarshalByRefObject
	{
		#region 此方法填充自公式函数
		
		/// <summary>
		/// Returns the input's double.ToString() text, which uses the current thread culture, so
		/// 2.5 gives "2.5" under the invariant culture but "2,5" where the comma is the decimal
		/// separator; FCSResult starts empty but is always overwritten before the return.
		/// </summary>
		public string Formula0b7171ef5fea4d868485be72862609d6f38583138560482d97737dd692952790(double j1_3f2_83_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3f2_83_05.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Gated check: when j1_3f2_66_05 exceeds 0.00001 the result is "True" if j1_3f2_83_05 also
		/// exceeds 0.00001 and "False" otherwise, and when the gate fails the initial empty string
		/// comes back unchanged, which callers must tell apart from "False". Example: (4, 0) gives
		/// "False", (4, 2) gives "True", (0, 2) gives "".
		/// </summary>
		public string Formula10034(double j1_3f2_66_05, double j1_3f2_83_05)
		{
			string FCSResult = string.Empty;
			// Subtracting 0 changes nothing, so the gate is plain value > 0.00001: exactly
			// 0.00001, zero, any negative value and NaN all fail it.
			if (j1_3f2_66_05 - 0 > 0.00001){
			// bool.ToString() yields "True" or "False" with a capital first letter, whatever the
			// culture, unlike the number text of the pass-through methods.
			FCSResult = (j1_3f2_83_05 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		/// <summary>
		/// Same pass-through as above for j2_3_72_03; a negative input keeps its sign, so -3 gives
		/// "-3" under the invariant culture.
		/// </summary>
		public string Formulacf6196d8a68847cd81663168a0a0b562a4463712a8b5494f9ced3712e05d08d9(double j2_3_72_03)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_72_03.ToString();
			return FCSResult;
		}

		public string Formulaca40701aeed54178a9b8facbc268b6085d8e5744e8e9440792e52d393ddb6dac(double j2_3_92_03)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_92_03.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same gate-then-test shape as Formula10034 on j2_3_72_03 and j2_3_92_03; a tiny positive
		/// such as 0.000005 in the first argument still fails the gate and gives "".
		/// </summary>
		public string Formula10035(double j2_3_72_03, double j2_3_92_03)
		{
			string FCSResult = string.Empty;
			if (j2_3_72_03 - 0 > 0.00001){
			FCSResult = (j2_3_92_03 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formula1e9c1dde2aab4ce99089b4d14c8d560f00d487d5168d465faceac1114099b693(double j2_3_72_04)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_72_04.ToString();
			return FCSResult;
		}

		public string Formulace719093903d416f884870fa123f7caefb91c8a145134871aebdfc97f7f90257(double j2_3_92_04)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_92_04.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same pattern for the _04 pair: (0.00002, 0.00002) passes both tests and gives "True",
		/// while (1, 0.00001) gives "False" because the second test is strict.
		/// </summary>
		public string Formula10036(double j2_3_72_04, double j2_3_92_04)
		{
			string FCSResult = string.Empty;
			if (j2_3_72_04 - 0 > 0.00001){
			FCSResult = (j2_3_92_04 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formula5cab1fd848dc41adaa6c96efb88c3fffcf90abfb80d84ac8ad5e7b5adfbb4b6a(double j2_3_72_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_72_05.ToString();
			return FCSResult;
		}

		public string Formulac3ea1a96fe6f4b089f82903e8b82d03ddfecfbafad494087b99094e73773d178(double j2_3_92_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_92_05.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same pattern for the _05 pair; the second value is only tested after the first one
		/// passes, so a negative second value gives "False" and never "".
		/// </summary>
		public string Formula10037(double j2_3_72_05, double j2_3_92_05)
		{
			string FCSResult = string.Empty;
			if (j2_3_72_05 - 0 > 0.00001){
			FCSResult = (j2_3_92_05 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulad26017092c184a0b9e19d28d18e6ec034e3734ff7d9c45c39a2898e1f7198c8e(double j2_3_72_06)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_72_06.ToString();
			return FCSResult;
		}

		public string Formula61f45128d01042a191f0a2394283c0f5859439dfb74143638cd7a1fc3ab5c90c(double j2_3_92_06)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_92_06.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same pattern for the _06 pair: (1, -1) gives "False", (-1, 1) gives "".
		/// </summary>
		public string Formula10038(double j2_3_72_06, double j2_3_92_06)
		{
			string FCSResult = string.Empty;
			if (j2_3_72_06 - 0 > 0.00001){
			FCSResult = (j2_3_92_06 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formula57599e6770694f34bc093c4461e521444971895cf6b34a6781906dab7975a238(double j2_3f_72_02)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_72_02.ToString();
			return FCSResult;
		}

		public string Formula0e51ba5cb9c845d9a0dba1351dc8e28038bf217036514419a215115e5d0ecf25(double j2_3f_89_02)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_89_02.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same gate-then-test shape for j2_3f_72_02 and j2_3f_89_02; the gate reads only the first
		/// argument, so swapping the two inputs can change "" to "False" or the reverse, e.g. (5,
		/// 0) gives "False" but (0, 5) gives "".
		/// </summary>
		public string Formula10039(double j2_3f_72_02, double j2_3f_89_02)
		{
			string FCSResult = string.Empty;
			if (j2_3f_72_02 - 0 > 0.00001){
			FCSResult = (j2_3f_89_02 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulae64df5bcb0af4f67bf229c576f6c1f259126625d51e84aa19b36ca027edcde71(double j2_3f_72_03)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_72_03.ToString();
			return FCSResult;
		}

		public string Formula9c8c9f6d5e044e2d8aab7d51179299ae6344b43084e84f72b9ae8ae2611ffd32(double j2_3f_89_03)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_89_03.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same pattern for the _03 pair of the j2_3f group.
		/// </summary>
		public string Formula10040(double j2_3f_72_03, double j2_3f_89_03)
		{
			string FCSResult = string.Empty;
			if (j2_3f_72_03 - 0 > 0.00001){
			FCSResult = (j2_3f_89_03 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formula912d7141b5c5498ebc6f8990ad74f065b0206c430eac4186aeaaba3b4122cc52(double j2_3f_72_04)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_72_04.ToString();
			return FCSResult;
		}

		public string Formula720f06508c884020b3b9285012321875c8ba2c96198945a3a72869b98b63a2ab(double j2_3f_89_04)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_89_04.ToString();
			return FCSResult;
		}

		public string Formula10041(double j2_3f_72_04, double j2_3f_89_04)
		{
			string FCSResult = string.Empty;
			if (j2_3f_72_04 - 0 > 0.00001){
			FCSResult = (j2_3f_89_04 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulac3935f6dd8a34bf59006be426d74d766bfbb12b3a5ac4d2ba3d97673710f6aed(double j2_3f_72_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_72_05.ToString();
			return FCSResult;
		}

		public string Formula875244a8c41345a89ccb5acbcd0efb13640ca00db46947218dc1beb5e7d261e2(double j2_3f_89_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_89_05.ToString();
			return FCSResult;
		}

		public string Formula10042(double j2_3f_72_05, double j2_3f_89_05)
		{
			string FCSResult = string.Empty;
			if (j2_3f_72_05 - 0 > 0.00001){
			FCSResult = (j2_3f_89_05 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		/// <summary>
		/// Pass-through for j1_3_69_03; large values print in exponent form, e.g. 1e20 gives
		/// "1E+20".
		/// </summary>
		public string Formula3b3945caf1f64de88b064cf038cacc9744f6333cbbef4725a350d6de4e270616(double j1_3_69_03)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_69_03.ToString();
			return FCSResult;
		}

		public string Formula7e49ae75e1454044b80bb9adfa89c5f54d40328471944ae8a6b66591b550f3d7(double j1_3_89_03)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_89_03.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same gate-then-test shape for j1_3_69_03 and j1_3_89_03: (12, 3) gives "True", (12, 0)
		/// gives "False".
		/// </summary>
		public string Formula10043(double j1_3_69_03, double j1_3_89_03)
		{
			string FCSResult = string.Empty;
			if (j1_3_69_03 - 0 > 0.00001){
			FCSResult = (j1_3_89_03 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulac9b558e8d31d4d088f8489dbb509a625d7c1af2cad3b4a5184ea0cbc4b32b291(double j1_3_69_04)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_69_04.ToString();
			return FCSResult;
		}

		public string Formula5f9c11f65dd140dc9a24f1ac54f6479df7e57eba8ffc4b94a162f873a338bccc(double j1_3_89_04)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_89_04.ToString();
			return FCSResult;
		}

		public string Formula10044(double j1_3_69_04, double j1_3_89_04)
		{
			string FCSResult = string.Empty;
			if (j1_3_69_04 - 0 > 0.00001){
			FCSResult = (j1_3_89_04 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulab931a7a021d849059a4721c9d1f8adea9ebe1494527d4b1e9ce42a2cc51cb890(double j1_3_69_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_69_05.ToString();
			return FCSResult;
		}

		public string Formula27eaf89dc7cb4fcfbbfd99411ed359d939dc4d278108477697aa5875ae607623(double j1_3_89_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_89_05.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same pattern for the _05 pair of the j1_3 group.
		/// </summary>
		public string Formula10045(double j1_3_69_05, double j1_3_89_05)
		{
			string FCSResult = string.Empty;
			if (j1_3_69_05 - 0 > 0.00001){
			FCSResult = (j1_3_89_05 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulac26f46a8cae6422899644a90e31bdc661132a6e07d9f4fd9bc02c61ca84f01fc(double j1_3_69_06)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_69_06.ToString();
			return FCSResult;
		}

		public string Formula7d120d3582b446bfbec32d221e3fcf165924635876184602860809f571a65a9c(double j1_3_89_06)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_89_06.ToString();
			return FCSResult;
		}

		public string Formula10046(double j1_3_69_06, double j1_3_89_06)
		{
			string FCSResult = string.Empty;
			if (j1_3_69_06 - 0 > 0.00001){
			FCSResult = (j1_3_89_06 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		/// <summary>
		/// Pass-through for j1_3f2_69_02, used beside Formula10047.
		/// </summary>
		public string Formulabb10468b73724746b1153201afed9341c4225a0b39254f7aa7a3401d81440d98(double j1_3f2_69_02)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3f2_69_02.ToString();
			return FCSResult;
		}

		public string Formula6457cef1142a4ee4b5a8ceef72d99d43b3004046c7114a01b69ad54e0cff524e(double j1_3f2_86_02)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3f2_86_02.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same gate-then-test shape for j1_3f2_69_02 and j1_3f2_86_02; positive infinity in both
		/// arguments passes both tests and gives "True".
		/// </summary>
		public string Formula10047(double j1_3f2_69_02, double j1_3f2_86_02)
		{
			string FCSResult = string.Empty;
			if (j1_3f2_69_02 - 0 > 0.00001){
			FCSResult = (j1_3f2_86_02 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulad53a4c4bcaa44690b174cd61f87a76630dbed818f7d145649a364ead43a21dc7(double j1_3f2_69_03)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3f2_69_03.ToString();
			return FCSResult;
		}

		public string Formulaa788d2eb052044a8af6b2a18552c1d42c31a277ce0f042a089a0c9b806bf5a16(double j1_3f2_86_03)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3f2_86_03.ToString();
			return FCSResult;
		}

		public string Formula10048(double j1_3f2_69_03, double j1_3f2_86_03)
		{
			string FCSResult = string.Empty;
			if (j1_3f2_69_03 - 0 > 0.00001){
			FCSResult = (j1_3f2_86_03 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formula8ef7ef2569de4c64844d3eac0e9562b74d0914d66bea46dbbafde13c9dea51b0(double j1_3f2_69_04)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3f2_69_04.ToString();
			return FCSResult;
		}

		public string Formula6df651879f414af5b5e607ba13a93abe7e22914d938e4abc8e6052a3fc4d0839(double j1_3f2_86_04)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3f2_86_04.ToString();
			return FCSResult;
		}

		public string Formula10049(double j1_3f2_69_04, double j1_3f2_86_04)
		{
			string FCSResult = string.Empty;
			if (j1_3f2_69_04 - 0 > 0.00001){
			FCSResult = (j1_3f2_86_04 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formula4bf68f64f9e443e5b23c370ec66ae7cf1b8327b90dce49a3969a2a29119dd8d1(double j1_3f2_69_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3f2_69_05.ToString();
			return FCSResult;
		}

		public string Formula00bf84dcc599404d923030a9a0c9dea067b2270f8d59401eaf30f3856aaf1acb(double j1_3f2_86_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3f2_86_05.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same pattern for the _05 pair of the j1_3f2 group.
		/// </summary>
		public string Formula10050(double j1_3f2_69_05, double j1_3f2_86_05)
		{
			string FCSResult = string.Empty;
			if (j1_3f2_69_05 - 0 > 0.00001){
			FCSResult = (j1_3f2_86_05 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		/// <summary>
		/// Pass-through for j2_3_75_03, used beside Formula10051.
		/// </summary>
		public string Formulaf0121c80dba6475b9f0310664fd03cc69f5eac3fe7334f589a5df17d53240c47(double j2_3_75_03)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_75_03.ToString();
			return FCSResult;
		}

		public string Formula11a5666eb56d49c2a40cfb98c3b72314e1af8f87d72c45c7aa32ef7c7d7c2ce5(double j2_3_95_03)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_95_03.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same gate-then-test shape for j2_3_75_03 and j2_3_95_03: (7, 0.5) gives "True".
		/// </summary>
		public string Formula10051(double j2_3_75_03, double j2_3_95_03)
		{
			string FCSResult = string.Empty;
			if (j2_3_75_03 - 0 > 0.00001){
			FCSResult = (j2_3_95_03 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulac182fbcea5d74eafbc62b612de182e17a0ca1414f0154e83a0bf84db69357ba0(double j2_3_75_04)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_75_04.ToString();
			return FCSResult;
		}

		public string Formula135fd08675b441549115d7b0864f244d2674792e9c794de1a46008078d5e4428(double j2_3_95_04)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_95_04.ToString();
			return FCSResult;
		}

		public string Formula10052(double j2_3_75_04, double j2_3_95_04)
		{
			string FCSResult = string.Empty;
			if (j2_3_75_04 - 0 > 0.00001){
			FCSResult = (j2_3_95_04 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formula30c22058b9a34a9299a5372918dcade1195ffac8544f4da2b7cafe6901e1a45a(double j2_3_75_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_75_05.ToString();
			return FCSResult;
		}

		public string Formulabdcf7c2cd0b94e0d81a254a292555fbcf4804157fab84b238b20f2b756a897e3(double j2_3_95_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_95_05.ToString();
			return FCSResult;
		}

		public string Formula10053(double j2_3_75_05, double j2_3_95_05)
		{
			string FCSResult = string.Empty;
			if (j2_3_75_05 - 0 > 0.00001){
			FCSResult = (j2_3_95_05 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulaf987efabae7a47b0977a24d051cbc0281270e5bd24264bd989393e47dd95c6f9(double j2_3_75_06)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_75_06.ToString();
			return FCSResult;
		}

		public string Formula4c8450c61ac34f888192b27489100526e97fe5cc1ced464695bd6b5165c0cf0d(double j2_3_95_06)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_95_06.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same pattern for the _06 pair of the j2_3 75/95 group.
		/// </summary>
		public string Formula10054(double j2_3_75_06, double j2_3_95_06)
		{
			string FCSResult = string.Empty;
			if (j2_3_75_06 - 0 > 0.00001){
			FCSResult = (j2_3_95_06 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulaa4eed85ac36d418fbf3d750b5f2ede9d06c1f85d84364865b0f96eb18ef303a5(double j2_3f_75_02)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_75_02.ToString();
			return FCSResult;
		}

		public string Formulae4aa1941de5f4009b58c9a009e93c61a78c5d830365d45e3a82eaecdb96cf7a4(double j2_3f_92_02)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_92_02.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same gate-then-test shape for j2_3f_75_02 and j2_3f_92_02: (0.00001, 9) gives "" because
		/// the gate needs strictly more than 0.00001.
		/// </summary>
		public string Formula10055(double j2_3f_75_02, double j2_3f_92_02)
		{
			string FCSResult = string.Empty;
			if (j2_3f_75_02 - 0 > 0.00001){
			FCSResult = (j2_3f_92_02 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formula124f31262ab6452983a62f1770d905666b79872117e6470d9d1ad1f7a7d9ea6f(double j2_3f_75_03)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_75_03.ToString();
			return FCSResult;
		}

		public string Formula836d20b42ace45e089c8c6c7219af051dad81fe0468543988720ba11a31ed22f(double j2_3f_92_03)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_92_03.ToString();
			return FCSResult;
		}

		public string Formula10056(double j2_3f_75_03, double j2_3f_92_03)
		{
			string FCSResult = string.Empty;
			if (j2_3f_75_03 - 0 > 0.00001){
			FCSResult = (j2_3f_92_03 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formula070563cde5dc4d8faed97a7e3249002f28a3146c884c4e8496a30cc9d28d48fa(double j2_3f_75_04)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_75_04.ToString();
			return FCSResult;
		}

		public string Formulaff939c66b9ca43639315f65d6f5ba2cf0963af627835482a9e47e8a5dfcd3b81(double j2_3f_92_04)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_92_04.ToString();
			return FCSResult;
		}

		public string Formula10057(double j2_3f_75_04, double j2_3f_92_04)
		{
			string FCSResult = string.Empty;
			if (j2_3f_75_04 - 0 > 0.00001){
			FCSResult = (j2_3f_92_04 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formula5eec62f3edbf437ea937b0a8bb4a2367b88a635f3b7c499d8598c9d0104d6f5d(double j2_3f_75_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_75_05.ToString();
			return FCSResult;
		}

		public string Formula6c6a598049ba4ddfbe5b1ec46bbf83e482d5a72fdc5849a4bde332fc3fe91883(double j2_3f_92_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3f_92_05.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same pattern for the _05 pair of the j2_3f 75/92 group.
		/// </summary>
		public string Formula10058(double j2_3f_75_05, double j2_3f_92_05)
		{
			string FCSResult = string.Empty;
			if (j2_3f_75_05 - 0 > 0.00001){
			FCSResult = (j2_3f_92_05 - 0 > 0.00001).ToString();
			}
			return FCSResult;
		}

		/// <summary>
		/// This method and the next take the same j1_3_47_01 parameter and run the same body, so
		/// they return identical text for the same input.
		/// </summary>
		public string Formula69fc611e411d4604ad24875a22ae4fc53b365e894a984584bcaccae48ba71f0a(double j1_3_47_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_47_01.ToString();
			return FCSResult;
		}

		public string Formula69710caa57fb4ad28339508543ca85038311b9c01fce478596ea915149eea915(double j1_3_47_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_47_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Single-input threshold: a value above 0.00001 passes the gate, then "True" means value -
		/// 50 &gt;= -0.00001, that is at least 49.99999. Example: 49.999995 gives "True", 49.9
		/// gives "False", 0 gives "". Gate and test read the same number.
		/// </summary>
		public string Formula10059(double j1_3_47_01)
		{
			string FCSResult = string.Empty;
			if (j1_3_47_01 - 0 > 0.00001){
			// Comparing the difference with -0.00001 instead of 0 lets values a hair under 50
			// count, so 49.9999999 from floating-point rounding still gives "True".
			FCSResult = (j1_3_47_01 - 50 >= -0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulaa20853a4d9f845d08fb44a797a5a7dc1e566ba186bb24969820b6a5895ffe4a2(double j2_3_51_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_51_01.ToString();
			return FCSResult;
		}

		public string Formula662ab9bdc59d41648e8ed927b528d918a3d31cd05cc34f62a5b885f0b8be572e(double j2_3_51_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_51_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same threshold of 50 as Formula10059, applied to j2_3_51_01.
		/// </summary>
		public string Formula10060(double j2_3_51_01)
		{
			string FCSResult = string.Empty;
			if (j2_3_51_01 - 0 > 0.00001){
			FCSResult = (j2_3_51_01 - 50 >= -0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulacbd3521bc5fb49c78196e4303d6e912b2ebbb23a51ab4d449d5b737ab9018581(double j1_3_48_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_48_01.ToString();
			return FCSResult;
		}

		public string Formula1e986530375a4af0a86f56871d47a1580929d51b615d4fc8af92706aaa558647(double j1_3_48_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_48_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same shape with a threshold of 100: 100 and 99.999995 give "True", 99.99 gives "False",
		/// -5 gives "".
		/// </summary>
		public string Formula10061(double j1_3_48_01)
		{
			string FCSResult = string.Empty;
			if (j1_3_48_01 - 0 > 0.00001){
			FCSResult = (j1_3_48_01 - 100 >= -0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formula1f89f7d31fc94ae4883584534792545d3854bb694d75488cb5d237c621088b2d(double j2_3_52_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_52_01.ToString();
			return FCSResult;
		}

		public string Formula00efb3ee68a34c33b9f38c5b9c1fe1f83565f259a4d146fe877bf0bcc69783cc(double j2_3_52_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_52_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same threshold of 100 applied to j2_3_52_01.
		/// </summary>
		public string Formula10062(double j2_3_52_01)
		{
			string FCSResult = string.Empty;
			if (j2_3_52_01 - 0 > 0.00001){
			FCSResult = (j2_3_52_01 - 100 >= -0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formula78ec220cc1ce4a05b279091515454d7a3ccdce02c0af4e26ba6315641fa29437(double j1_3_51_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_51_01.ToString();
			return FCSResult;
		}

		public string Formula236e7191622748aeb59589deb53ae635fe27c76f60ac45d8a934e1f493997734(double j1_3_51_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_51_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same shape with a threshold of 30: 29.99999 gives "True", 29.9 gives "False".
		/// </summary>
		public string Formula10063(double j1_3_51_01)
		{
			string FCSResult = string.Empty;
			if (j1_3_51_01 - 0 > 0.00001){
			FCSResult = (j1_3_51_01 - 30 >= -0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formula142552d32df648a8b602acffa45a93a126df6e5644104058af4c337d6af96111(double j2_3_54_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_54_01.ToString();
			return FCSResult;
		}

		public string Formulac341731515154e92a2daefd0c6424b1faae85d3306a14224a05ef50108354f07(double j2_3_54_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_3_54_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same threshold of 30 applied to j2_3_54_01.
		/// </summary>
		public string Formula10064(double j2_3_54_01)
		{
			string FCSResult = string.Empty;
			if (j2_3_54_01 - 0 > 0.00001){
			FCSResult = (j2_3_54_01 - 30 >= -0.00001).ToString();
			}
			return FCSResult;
		}

		/// <summary>
		/// Pass-throughs from here to the next numbered check each return one input that
		/// Formula10070 also reads, apart from two that return a difference.
		/// </summary>
		public string Formula163606a9216646dead4f1cf20f9d35979d67802344d44a7f8a40acc45f4ec007(double j1_2_01_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_2_01_01.ToString();
			return FCSResult;
		}

		public string Formulad8a16d8ec8ee40aebbd769acae3d9dcaa2cbfc2c7bde46918b3dfcc399ed42f2(double j1_3_01_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_01_01.ToString();
			return FCSResult;
		}

		public string Formula4df987d158d140fca85cb7a98e21fecf899cbc8bd5fb4fad9d73e0fac5f5b7e9(double j1_2_02_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_2_02_01.ToString();
			return FCSResult;
		}

		public string Formula8823a43d0148473ba2ddcd86944d40aab8d13d1191e046c2a32d3f6e3e92c6af(double j1_3_01_03)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_01_03.ToString();
			return FCSResult;
		}

		public string Formulac7a26a69def14d4793e291636ab7b7e8c702dbf5eb574f3caf508c8682c4232b(double j1_2_03_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_2_03_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Returns j1_3_01_05 minus j1_3_75_05 as text, the same difference Formula10070 compares
		/// j1_2_03_01 against; e.g. 100 and 30 give "70".
		/// </summary>
		public string Formula0b0685dcdb35479da1c2f5dcd2c14ca9d4798c45e4b24fd99bd5f5ee9f3fd91d(double j1_3_01_05, double j1_3_75_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = (j1_3_01_05 - j1_3_75_05).ToString();
			return FCSResult;
		}

		public string Formulae0ff124d7bfb46dbb0a5ef194103ba911bcf991e6e8d4f068cce67cac903bf17(double j1_2_04_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_2_04_01.ToString();
			return FCSResult;
		}

		public string Formula6022cdfef8be4ef39fe83f22ff24a6a9dccb5cb17ead4a538d448c8f72a3592b(double j1_3_75_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_75_05.ToString();
			return FCSResult;
		}

		public string Formulab407817b707e497b84082c7a9891be06d6ccf8fac4c84f7d97a0f6c86327ef9c(double j1_2_05_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_2_05_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Returns j1_3_01_04 minus j1_3_01_05, the difference Formula10070 compares j1_2_05_01
		/// against; e.g. 150 and 100 give "50". Binary rounding can show in the text, e.g. 0.3 -
		/// 0.1 prints "0.2" or "0.19999999999999998" depending on the runtime's default double
		/// formatting.
		/// </summary>
		public string Formulae957f1e25f754063ba09822187975e7971071c290d044f22b34899e0374eb56b(double j1_3_01_04, double j1_3_01_05)
		{
			string FCSResult = string.Empty;
			
			FCSResult = (j1_3_01_04 - j1_3_01_05).ToString();
			return FCSResult;
		}

		public string Formula48910dc987914f3d9b83a1136300c457308d65adf5df4f58a60228501d8fadbe(double j1_2_08_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_2_08_01.ToString();
			return FCSResult;
		}

		public string Formula69b321d497a24732a1e29b83299bd39bb608334a1be9460985e11ebd8a7617e8(double j1_3_01_06)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_01_06.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Gate: j1_2_01_01 and j1_3_01_01 must differ by less than 0.00001 in either direction,
		/// else "" is returned. Past the gate, "True" needs five matches: j1_2_02_01 with
		/// j1_3_01_03, j1_2_03_01 with j1_3_01_05 - j1_3_75_05, j1_2_04_01 with j1_3_75_05,
		/// j1_2_05_01 with j1_3_01_04 - j1_3_01_05, and j1_2_08_01 with j1_3_01_06.
		/// </summary>
		public string Formula10070(double j1_2_01_01, double j1_3_01_01, double j1_2_02_01, double j1_3_01_03, double j1_2_03_01, double j1_3_01_05, double j1_3_75_05, double j1_2_04_01, double j1_2_05_01, double j1_3_01_04, double j1_2_08_01, double j1_3_01_06)
		{
			string FCSResult = string.Empty;
			// Math.Abs makes the tolerance two-sided, and the strict less-than means a gap of
			// exactly 0.00001 fails the gate.
			if (Math.Abs(j1_2_01_01 - j1_3_01_01) < 0.00001){
			// The && chain stops at the first mismatch and returns "False". Worked example:
			// j1_3_01_04 = 150, j1_3_01_05 = 100 and j1_3_75_05 = 30 require j1_2_03_01 near 70,
			// j1_2_04_01 near 30 and j1_2_05_01 near 50; j1_2_03_01 = 70.00002 alone gives
			// "False". j1_3_75_05 feeds two of the five comparisons.
			FCSResult = (Math.Abs(j1_2_02_01 - j1_3_01_03) < 0.00001 && Math.Abs(j1_2_03_01 - (j1_3_01_05 - j1_3_75_05)) < 0.00001 && Math.Abs(j1_2_04_01 - j1_3_75_05) < 0.00001 && Math.Abs(j1_2_05_01 - (j1_3_01_04 - j1_3_01_05)) < 0.00001 && Math.Abs(j1_2_08_01 - j1_3_01_06) < 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulae200842c4ac54c9ab9b57f5939505c1812564a31208f4235b5fd70077d94cddc(double j1_2_01_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_2_01_01.ToString();
			return FCSResult;
		}

		public string Formulad96f3a4fefb649ecb4909bf79a98ce65eebf5e7ce23e4f589a3f361dc14a2b16(double j1_3_01_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3_01_01.ToString();
			return FCSResult;
		}

		public string Formula0d77dcd2cb0a43d1ae2a522d6c602291dfc3b9decfc94ebea8859f9f14f5865c(double j1_2f2_01_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_2f2_01_01.ToString();
			return FCSResult;
		}

		public string Formulad776d31500704c9491fb1e7bcd4397616ac28eb530f848ae8b32c2d6345d0108(double j1_3f2_01_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_3f2_01_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Gate and test both use the two-sided tolerance: when j1_2_01_01 and j1_3_01_01 agree
		/// within 0.00001, "True" means j1_2f2_01_01 and j1_3f2_01_01 agree as well. Example: (5,
		/// 5, 2, 2.000001) gives "True", (5, 5, 2, 2.1) gives "False", (5, 5.1, 2, 2) gives "".
		/// </summary>
		public string Formula10074(double j1_2_01_01, double j1_3_01_01, double j1_2f2_01_01, double j1_3f2_01_01)
		{
			string FCSResult = string.Empty;
			if (Math.Abs(j1_2_01_01 - j1_3_01_01) < 0.00001){
			FCSResult = (Math.Abs(j1_2f2_01_01 - j1_3f2_01_01) < 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulade752241a95d4987b8af63c0fbc07fb8f817ff9bb2974db7bbc68ccb1e755ad2(double j2_1_02_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_1_02_01.ToString();
			return FCSResult;
		}

		public string Formula3e45add1ad894f9793df6a601c7330a629dca79bd0524789a6e63be27b62d00d(double j2_1_04_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_1_04_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// The gate uses ordinal string equality, so xxlbdm must be exactly "91" (null or " 91"
		/// fail), and the text subs returns for dqdm with arguments 5 and 2 must differ from "00";
		/// &amp;&amp; evaluates left to right, so subs is not called when xxlbdm fails. Past the
		/// gate, "True" needs both numbers below 49.99999, e.g. (49, 10) gives "True", (50, 10)
		/// gives "False".
		/// </summary>
		public string Formula10076(string xxlbdm, string dqdm, double j2_1_02_01, double j2_1_04_01)
		{
			string FCSResult = string.Empty;
			if (xxlbdm == "91" && subs(dqdm, 5, 2) != "00"){
			// x - 50 < -0.00001 means x < 49.99999, a strict bound, so exactly 50 and also
			// 49.999995 are rejected.
			FCSResult = (j2_1_02_01 - 50 < -0.00001 && j2_1_04_01 - 50 < -0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulad0b689d5737948299fa35ef684e2c723ae15c40b882a436a98eac8089779b7d8(double j2_1_02_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_1_02_01.ToString();
			return FCSResult;
		}

		public string Formula0342c00ec2914fac9967d24a38adb124b4a9ec87aecd4fd48bc5105d04fc8f6a(double j2_1_04_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_1_04_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Mirror of Formula10076: same xxlbdm test, but subs must return exactly "00", so for any
		/// one value subs returns only one of the two gates can hold; the bound here is 100, e.g.
		/// (99.5, 0) gives "True", (100, 0) gives "False".
		/// </summary>
		public string Formula10077(string xxlbdm, string dqdm, double j2_1_02_01, double j2_1_04_01)
		{
			string FCSResult = string.Empty;
			if (xxlbdm == "91" && subs(dqdm, 5, 2) == "00"){
			FCSResult = (j2_1_02_01 - 100 < -0.00001 && j2_1_04_01 - 100 < -0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulac5f8b7ba27234653b93f85858cb1d4c9c75db79827bd42f8b4a71277673b0cf3(double j2_1_08_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_1_08_01.ToString();
			return FCSResult;
		}

		public string Formula9ed6a1c1d23241be93ea141ade23aad4063bf1b12cdf4bb3aa1eb007e3fd6e0a(double j2_1_20_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_1_20_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// The gate depends only on the text subs returns for dwdm with arguments 11 and 1 being
		/// exactly "X", compared case-sensitively; then both values must be below 999.99999 for
		/// "True", e.g. (999, 500) gives "True", (1000, 500) gives "False".
		/// </summary>
		public string Formula10078(string dwdm, double j2_1_08_01, double j2_1_20_01)
		{
			string FCSResult = string.Empty;
			if (subs(dwdm, 11, 1) == "X"){
			FCSResult = (j2_1_08_01 - 1000 < -0.00001 && j2_1_20_01 - 1000 < -0.00001).ToString();
			}
			return FCSResult;
		}

		/// <summary>
		/// Pass-through for j1_1_29_01; the next method has the same body, so both return identical
		/// text.
		/// </summary>
		public string Formulaa26f9e6ebe4a4c18b14d7c30b34635a0fbdf955c8e014231a65525842ad3617e(double j1_1_29_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_1_29_01.ToString();
			return FCSResult;
		}

		public string Formulaf7f92d02f98a4e4aabc9162f317d30903a398606ebdf4a79885231482f2aecfb(double j1_1_29_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_1_29_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// A positive value passes the gate, and "True" then needs it above 10.00001, a strict
		/// bound unlike the &gt;= form of Formula10059. Example: 10 gives "False", 10.5 gives
		/// "True", a negative value gives "".
		/// </summary>
		public string Formula10080(double j1_1_29_01)
		{
			string FCSResult = string.Empty;
			if (j1_1_29_01 - 0 > 0.00001){
			FCSResult = (j1_1_29_01 - 10 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formula4afe9fd9e4ac468887822ee01153069f74a3d8647c71466c86bb51fef6d32a2e(double j1_1_33_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_1_33_01.ToString();
			return FCSResult;
		}

		public string Formula5cb864aa143e4571a3f25979cd9234214b4f96b969f64b6abd083d81557408cd(double j1_1_33_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j1_1_33_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same strict check above 10 as Formula10080, applied to j1_1_33_01; 10.000005 gives
		/// "False".
		/// </summary>
		public string Formula10081(double j1_1_33_01)
		{
			string FCSResult = string.Empty;
			if (j1_1_33_01 - 0 > 0.00001){
			FCSResult = (j1_1_33_01 - 10 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulaa37c02fd568e43a8bea4242158a36744228fe223d5f9464485e94ac131980827(double j2_1_33_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_1_33_01.ToString();
			return FCSResult;
		}

		public string Formula0b26e7bbe5d54b7283f6cd58888a0d583156664902a6456b853465eec2d4d3cd(double j2_1_33_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_1_33_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same strict check above 10 applied to j2_1_33_01.
		/// </summary>
		public string Formula10082(double j2_1_33_01)
		{
			string FCSResult = string.Empty;
			if (j2_1_33_01 - 0 > 0.00001){
			FCSResult = (j2_1_33_01 - 10 > 0.00001).ToString();
			}
			return FCSResult;
		}

		public string Formulafed146e3e8374eb2be2e6d0ece98f0e39ebd94c0868e4d618ca8bac04821f84c(double j2_1_37_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_1_37_01.ToString();
			return FCSResult;
		}

		public string Formulab4120af74c6041aaba8499c6e85f207480c4d3a72a9743129a8eb3fc476e39ae(double j2_1_37_01)
		{
			string FCSResult = string.Empty;
			
			FCSResult = j2_1_37_01.ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same strict check above 10 applied to j2_1_37_01; any value from 0.00001 down gives "".
		/// </summary>
		public string Formula10083(double j2_1_37_01)
		{
			string FCSResult = string.Empty;
			if (j2_1_37_01 - 0 > 0.00001){
			FCSResult = (j2_1_37_01 - 10 > 0.00001).ToString();
			}
			return FCSResult;
		}

		/// <summary>
		/// Ungated one-sided check that always returns "True" or "False": the first value may
		/// exceed the second by at most 0.00001, and any smaller first value passes. Example: (3,
		/// 8) and (8.000005, 8) give "True", (8.1, 8) gives "False"; NaN in either argument gives
		/// "False".
		/// </summary>
		public string Formula817(double j1_3_86_all, double j1_3_66_all)
		{
			string FCSResult = string.Empty;
			FCSResult = (j1_3_86_all - j1_3_66_all <= 0.00001).ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same &lt;= comparison as Formula817, with j1_3_87_all as the value that must not exceed
		/// j1_3_67_all by more than 0.00001.
		/// </summary>
		public string Formula818(double j1_3_87_all, double j1_3_67_all)
		{
			string FCSResult = string.Empty;
			FCSResult = (j1_3_87_all - j1_3_67_all <= 0.00001).ToString();
			return FCSResult;
		}

		/// <summary>
		/// Same &lt;= comparison as Formula817 for j1_3_88_all against j1_3_68_all; equal values
		/// give "True".
		/// </summary>
		public string Formula819(double j1_3_88_all, double j1_3_68_all)
		{
			string FCSResult = string.Empty;
			FCSResult = (j1_3_88_all - j1_3_68_all <= 0.00001).ToString();
			return FCSResult;
		}

		#endregion
	}
}
