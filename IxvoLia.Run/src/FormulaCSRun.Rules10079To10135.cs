/*
 * Validation formulas for report tables j1_3, j1_3f2, j2_3 and j2_3f, each taking cell values as
 * doubles and returning its outcome as text. Apart from the first, filtered zero-sum rule, the
 * methods come in groups of three. Two of them return one column's net value (a leading row minus
 * one or more following rows) as a number string. The third, a rule method, recomputes both net
 * values inline and returns "True" when the left column's value is at least the right one's, less
 * 0.00001. No method reads or writes fields or calls another method of this block, so they can run
 * in any order, and a change to a net-value formula has to be copied by hand wherever it appears.
 * The class derives from MarshalByRefObject, so callers in another application domain reach these
 * methods through a proxy.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace IxvoLia.Run
{
    public partial class FormulaCSRun : MarshalByRefObject
    {
		
		/// <summary>
		/// Zero-sum check on two cells of table j2_1, limited to one kind of unit. Callers must
		/// treat the empty result as "not checked", not as a failure, because string.Empty is
		/// returned whenever the unit filter in the condition does not match.
		/// </summary>
		public string Formula10079(string dwdm,string xxlbdm,double j2_1_08_01,double j2_1_20_01){
			// The default stays string.Empty unless both tests in the condition below pass. The ==
			// tests are ordinal and case-sensitive, so a lowercase "x" from subs, or an xxlbdm of
			// "08" or " 8", fails the filter. Changing this default to "False" would report every
			// unit outside the filter as a failure instead of a skipped check.
			string result=string.Empty;
			// Passes only when the two cells cancel to within 0.00001, e.g. 120.5 and -120.5 give
			// "True" and 120.5 and -120.4 give "False". For any unit code whose character from
			// subs(dwdm, 11, 1) is not "X", or when xxlbdm is not "8", the rule does not apply and
			// the empty string is returned instead of "True" or "False".
			if((subs(dwdm, 11, 1)=="X"&&xxlbdm=="8")){result=(Math.Abs((((j2_1_08_01 + j2_1_20_01)) - (0)))<0.00001).ToString();}
			// The zero test is strict and symmetric: sums of 0.000005 or -0.000005 give "True",
			// while 0.00002 gives "False". The text comes from bool.ToString, so a caller matching
			// it must expect "True" and "False" with a capital first letter.
			return result;
		}
		/// <summary>
		/// Net value of column 01 in table j1_3, computed as row 10 minus row 11, e.g. 300 - 120
		/// gives "180". The result is returned as text from double.ToString, so its format follows
		/// the current culture, and a NaN or infinite cell produces "NaN" or an infinity symbol
		/// rather than a number.
		/// </summary>
		public string Formula5bbed5e905794d84913b8c0006c9bfac2595d15768354522968e7a0b18377139(double j1_3_10_01,double j1_3_11_01){
			string result=string.Empty;
			// Nothing clamps the difference, so a row 11 larger than row 10 gives a negative net
			// value, e.g. 120 - 300 gives "-180". The order rules compare these signed values as
			// they are.
			result=((j1_3_10_01 - j1_3_11_01)).ToString();return result;
		}
		/// <summary>
		/// Column 02 counterpart of the method above. Formula10084 calls neither method and
		/// recomputes both subtractions from its own arguments, so the displayed pair and the
		/// verdict agree only while callers pass the same four cells to all three.
		/// </summary>
		public string Formula57264fe4d1ee4110b445c8dd817e2d6dbf258d6308f74790a4acdbf747796e89(double j1_3_10_02,double j1_3_11_02){
			string result=string.Empty;
			result=((j1_3_10_02 - j1_3_11_02)).ToString();return result;
		}
		/// <summary>
		/// Column-order rule for table j1_3: the net value in each column must be at least the net
		/// value in the following column. This method covers the pair 01 and 02, and the companion
		/// methods repeat it for 03/04 and 04/05. With NaN in any input the comparison is false, so
		/// the rule returns "False".
		/// </summary>
		public string Formula10084(double j1_3_10_01,double j1_3_11_01,double j1_3_10_02,double j1_3_11_02){
			string result=string.Empty;
			// Checks that the net value of column 01 (row 10 minus row 11) is not smaller than the
			// net value of column 02. The -0.00001 tolerance absorbs floating-point noise in
			// doubles. For example, net values 50.00 and 50.000004 differ by -0.000004, which
			// still passes, while 50.00 against 50.01 gives -0.01 and returns "False".
			result=((((j1_3_10_01 - j1_3_11_01)) - ((j1_3_10_02 - j1_3_11_02))) >= (-0.00001)).ToString();return result;
		}
		/// <summary>
		/// Left-hand value of Formula10086, returned so that a failed 03/04 check can be read
		/// against the two numbers it compared.
		/// </summary>
		public string Formula6594e614cf444d16803ebc85356d4ac11058f1b1dfcd485ab1de5af2b0c98b9b(double j1_3_10_03,double j1_3_11_03){
			string result=string.Empty;
			result=((j1_3_10_03 - j1_3_11_03)).ToString();return result;
		}
		/// <summary>
		/// Right-hand value of Formula10086. The same two column 04 cells feed three methods in
		/// this part of the block, and each does its own subtraction.
		/// </summary>
		public string Formulae8eef4d9530f46ce9b27492c6f8362d2b647503af37843b999f6920cabe392dd(double j1_3_10_04,double j1_3_11_04){
			string result=string.Empty;
			result=((j1_3_10_04 - j1_3_11_04)).ToString();return result;
		}
		/// <summary>
		/// Same rule for columns 03 and 04. Column 04 also appears in the 04/05 rule, so a single
		/// bad value in column 04 can fail both rules.
		/// </summary>
		public string Formula10086(double j1_3_10_03,double j1_3_11_03,double j1_3_10_04,double j1_3_11_04){
			string result=string.Empty;
			// Trace: column 03 rows 10 and 11 of 90 and 40 give 50, and column 04 rows of 70 and
			// 25 give 45. The difference 5 is at least -0.00001, so the result is "True". Swapping
			// the columns gives -5 and "False".
			result=((((j1_3_10_03 - j1_3_11_03)) - ((j1_3_10_04 - j1_3_11_04))) >= (-0.00001)).ToString();return result;
		}
		/// <summary>
		/// Repeats the column 04 net value computed by the preceding method. Each rule's display
		/// value is kept separate, so both methods must stay identical if the calculation changes.
		/// </summary>
		public string Formula5891b8321a164d23bc16dceaee3ed79fa5ebe8aaa5904d5a8224e48284f95208(double j1_3_10_04,double j1_3_11_04){
			string result=string.Empty;
			result=((j1_3_10_04 - j1_3_11_04)).ToString();return result;
		}
		/// <summary>
		/// Column 05 net value. As the rightmost column for these rows, it only ever appears on the
		/// right-hand side of a comparison.
		/// </summary>
		public string Formula1c8a29a5d2ef431e841d45636493022f580cb3f0bf4b4abcae0863d03bda6cc5(double j1_3_10_05,double j1_3_11_05){
			string result=string.Empty;
			result=((j1_3_10_05 - j1_3_11_05)).ToString();return result;
		}
		public string Formula10087(double j1_3_10_04,double j1_3_11_04,double j1_3_10_05,double j1_3_11_05){
			string result=string.Empty;
			// Passing this rule and Formula10086 bounds column 05 by column 03 only within twice
			// the tolerance. From 03 >= 04 - 0.00001 and 04 >= 05 - 0.00001 it follows that 03 >=
			// 05 - 0.00002.
			result=((((j1_3_10_04 - j1_3_11_04)) - ((j1_3_10_05 - j1_3_11_05))) >= (-0.00001)).ToString();return result;
		}
		/// <summary>
		/// Table j1_3f2 starts at column 02, so its chain of rules covers 02/03 and 03/04 only and
		/// has no 01 or 05 column.
		/// </summary>
		public string Formula3392282788614a419f8eaed5b6e32e974f4665cfaa724be9b203c6995898f5ad(double j1_3f2_10_02,double j1_3f2_11_02){
			string result=string.Empty;
			result=((j1_3f2_10_02 - j1_3f2_11_02)).ToString();return result;
		}
		/// <summary>
		/// Column 03 net value of j1_3f2 for the 02/03 pair. A later method with the same body
		/// serves the 03/04 pair, so an edit here must be mirrored there.
		/// </summary>
		public string Formula8170434769184b37a7fe6c48d419da58e0f31eb8da0c425d9174aaf2c52fd6ab(double j1_3f2_10_03,double j1_3f2_11_03){
			string result=string.Empty;
			result=((j1_3f2_10_03 - j1_3f2_11_03)).ToString();return result;
		}
		public string Formula10090(double j1_3f2_10_02,double j1_3f2_11_02,double j1_3f2_10_03,double j1_3f2_11_03){
			string result=string.Empty;
			// Net values 10 and 10.00002 differ by -0.00002, which is below -0.00001, so the
			// result is "False". Net values 10 and 10.000005 differ by -0.000005 and pass.
			result=((((j1_3f2_10_02 - j1_3f2_11_02)) - ((j1_3f2_10_03 - j1_3f2_11_03))) >= (-0.00001)).ToString();return result;
		}
		public string Formula0a9c34c6fda6483d84944c312f0827b9f482f0443d6b4ae8afd84c0157fc8c8d(double j1_3f2_10_03,double j1_3f2_11_03){
			string result=string.Empty;
			result=((j1_3f2_10_03 - j1_3f2_11_03)).ToString();return result;
		}
		/// <summary>
		/// Column 04 is the last column checked for rows 10 and 11 of j1_3f2, so this value only
		/// ever stands on the right-hand side of a rule.
		/// </summary>
		public string Formula536237d7566e437b93effd580c6bafb100bce31fd7fd49f1a3a9de214cec0f19(double j1_3f2_10_04,double j1_3f2_11_04){
			string result=string.Empty;
			result=((j1_3f2_10_04 - j1_3f2_11_04)).ToString();return result;
		}
		public string Formula10091(double j1_3f2_10_03,double j1_3f2_11_03,double j1_3f2_10_04,double j1_3f2_11_04){
			string result=string.Empty;
			// The tolerance is absolute, not relative to the size of the cells. Near 1e12,
			// adjacent doubles lie about 0.000122 apart, so at that scale any nonzero difference
			// already exceeds 0.00001 and the rule acts as an exact >= 0 test.
			result=((((j1_3f2_10_03 - j1_3f2_11_03)) - ((j1_3f2_10_04 - j1_3f2_11_04))) >= (-0.00001)).ToString();return result;
		}
		/// <summary>
		/// Same two-row net value as the j1_3 methods, read from table j2_3. No method here
		/// compares j1_3 values with j2_3 values, so each table's columns are checked only against
		/// each other.
		/// </summary>
		public string Formulad295ba8b5c9b4fa3a36449d8b748b7b7fbc1e4c82c4e49e8bc5a25a13c86fe54(double j2_3_10_01,double j2_3_11_01){
			string result=string.Empty;
			result=((j2_3_10_01 - j2_3_11_01)).ToString();return result;
		}
		public string Formulaf5e23cc49a594c769fc59f61b6599991590d19e1388d4e9e87647e055307108c(double j2_3_10_02,double j2_3_11_02){
			string result=string.Empty;
			result=((j2_3_10_02 - j2_3_11_02)).ToString();return result;
		}
		public string Formula10093(double j2_3_10_01,double j2_3_11_01,double j2_3_10_02,double j2_3_11_02){
			string result=string.Empty;
			// An infinite net value on the left passes whatever is on the right. For example,
			// 1e308 - (-1e308) overflows to positive infinity, and infinity minus any finite value
			// is still >= -0.00001. The matching display method then shows an infinity symbol
			// rather than a number.
			result=((((j2_3_10_01 - j2_3_11_01)) - ((j2_3_10_02 - j2_3_11_02))) >= (-0.00001)).ToString();return result;
		}
		/// <summary>
		/// Left-hand value of Formula10095, computed from the same two column 03 cells that the
		/// rule subtracts.
		/// </summary>
		public string Formula814e0407296e4f0eb40061c729121d68c032f62f4be7412aa9e361ac71d7270b(double j2_3_10_03,double j2_3_11_03){
			string result=string.Empty;
			result=((j2_3_10_03 - j2_3_11_03)).ToString();return result;
		}
		public string Formulaabbcb4dfe5004db0bc9a9570e268d3d82c3b6377273642f3aee89989327b9b52(double j2_3_10_04,double j2_3_11_04){
			string result=string.Empty;
			result=((j2_3_10_04 - j2_3_11_04)).ToString();return result;
		}
		public string Formula10095(double j2_3_10_03,double j2_3_11_03,double j2_3_10_04,double j2_3_11_04){
			string result=string.Empty;
			// If both rows of one column hold positive infinity, their difference is infinity
			// minus infinity, which is NaN. That column then fails this rule even though neither
			// cell is NaN itself.
			result=((((j2_3_10_03 - j2_3_11_03)) - ((j2_3_10_04 - j2_3_11_04))) >= (-0.00001)).ToString();return result;
		}
		public string Formulaa81a1f811be348e399a263a5e0f1529717df62614e034cbc98681bcb73294853(double j2_3_10_04,double j2_3_11_04){
			string result=string.Empty;
			result=((j2_3_10_04 - j2_3_11_04)).ToString();return result;
		}
		/// <summary>
		/// Column 05 net value of j2_3, used only as the right-hand side of Formula10096.
		/// </summary>
		public string Formula391ce23e1a8640f68b5a5a33cc239153a2ced4508fac415a99fc778461e6f1ab(double j2_3_10_05,double j2_3_11_05){
			string result=string.Empty;
			result=((j2_3_10_05 - j2_3_11_05)).ToString();return result;
		}
		public string Formula10096(double j2_3_10_04,double j2_3_11_04,double j2_3_10_05,double j2_3_11_05){
			string result=string.Empty;
			result=((((j2_3_10_04 - j2_3_11_04)) - ((j2_3_10_05 - j2_3_11_05))) >= (-0.00001)).ToString();return result;
		}
		/// <summary>
		/// Table j2_3f, like j1_3f2, is checked only over columns 02 to 04.
		/// </summary>
		public string Formula6e19858fa2d44cbaba5e75b3073f643bc67baa259281425da2710258617f9ff4(double j2_3f_10_02,double j2_3f_11_02){
			string result=string.Empty;
			result=((j2_3f_10_02 - j2_3f_11_02)).ToString();return result;
		}
		/// <summary>
		/// Column 03 net value of j2_3f. Its body is identical to the later copy that pairs with
		/// Formula10100, so the two must be changed together.
		/// </summary>
		public string Formula0d6215dedb3a425cb6fb7bbc5d263e3b198004f9aaf447d3b6548b4f77203864(double j2_3f_10_03,double j2_3f_11_03){
			string result=string.Empty;
			result=((j2_3f_10_03 - j2_3f_11_03)).ToString();return result;
		}
		public string Formula10099(double j2_3f_10_02,double j2_3f_11_02,double j2_3f_10_03,double j2_3f_11_03){
			string result=string.Empty;
			// Equal net values, e.g. 60 and 60, give a difference of 0 and return "True". Only a
			// second column that is larger by more than 0.00001 fails.
			result=((((j2_3f_10_02 - j2_3f_11_02)) - ((j2_3f_10_03 - j2_3f_11_03))) >= (-0.00001)).ToString();return result;
		}
		public string Formulae883f79fa3f14756b54fd0883a452246b8dd7cfcf0674918960589acc0b12dcd(double j2_3f_10_03,double j2_3f_11_03){
			string result=string.Empty;
			result=((j2_3f_10_03 - j2_3f_11_03)).ToString();return result;
		}
		public string Formulae72b4a8b86f541c38b8236aff501d6570c4f6bff32824b33be02fea850f234f8(double j2_3f_10_04,double j2_3f_11_04){
			string result=string.Empty;
			result=((j2_3f_10_04 - j2_3f_11_04)).ToString();return result;
		}
		public string Formula10100(double j2_3f_10_03,double j2_3f_11_03,double j2_3f_10_04,double j2_3f_11_04){
			string result=string.Empty;
			// Last rule for rows 10 and 11 of j2_3f. Like the other rules, it returns only "True"
			// or "False" and never the empty string, because no condition guards the assignment.
			result=((((j2_3f_10_03 - j2_3f_11_03)) - ((j2_3f_10_04 - j2_3f_11_04))) >= (-0.00001)).ToString();return result;
		}
		/// <summary>
		/// Net value over five rows of column 01: row 20 minus rows 21, 22, 23 and 24. For example,
		/// 1000 - 200 - 50 - 30 - 20 gives "700". The subtractions run left to right, so results
		/// can differ from a regrouped sum by floating-point rounding, which the 0.00001 tolerance
		/// in the paired rule absorbs.
		/// </summary>
		public string Formula9838de33080f44e88087e56aab714a92696e058eb116408dbbb23bca3b73d850(double j1_3_20_01,double j1_3_21_01,double j1_3_22_01,double j1_3_23_01,double j1_3_24_01){
			string result=string.Empty;
			// Each row is subtracted in turn from the running result, so a NaN in any of the five
			// cells gives "NaN". A negative cell in rows 21 to 24 raises the net value, e.g. a row
			// 24 of -20 adds 20.
			result=(((((((j1_3_20_01 - j1_3_21_01)) - (j1_3_22_01))) - (j1_3_23_01))) - (j1_3_24_01)).ToString();return result;
		}
		/// <summary>
		/// Column 02 five-row net value, the right-hand side of Formula10102. All of rows 21 to 24
		/// are subtracted and none is added back.
		/// </summary>
		public string Formulaaa630222a6f942ee9228b370f996493ce7086c3cff894f209a3d5b55700d5d84(double j1_3_20_02,double j1_3_21_02,double j1_3_22_02,double j1_3_23_02,double j1_3_24_02){
			string result=string.Empty;
			result=(((((((j1_3_20_02 - j1_3_21_02)) - (j1_3_22_02))) - (j1_3_23_02))) - (j1_3_24_02)).ToString();return result;
		}
		/// <summary>
		/// Five-row version of the column-order rule for columns 01 and 02. The expression repeats
		/// the full subtraction chain of both display methods inline, so the order and grouping
		/// must match them exactly. Otherwise the displayed differences and the pass/fail result
		/// could disagree near the tolerance.
		/// </summary>
		public string Formula10102(double j1_3_20_01,double j1_3_21_01,double j1_3_22_01,double j1_3_23_01,double j1_3_24_01,double j1_3_20_02,double j1_3_21_02,double j1_3_22_02,double j1_3_23_02,double j1_3_24_02){
			string result=string.Empty;
			// Trace: column 01 rows 1000, 200, 50, 30 and 20 give 700. Column 02 rows 900, 150,
			// 40, 10 and 0 also give 700, so the difference of 0 passes. Raising column 02 row 20
			// to 901 makes that net value 701, the difference -1, and the result "False".
			result=((((((((j1_3_20_01 - j1_3_21_01)) - (j1_3_22_01))) - (j1_3_23_01))) - (j1_3_24_01)) - (((((((j1_3_20_02 - j1_3_21_02)) - (j1_3_22_02))) - (j1_3_23_02))) - (j1_3_24_02)) >= (-0.00001)).ToString();return result;
		}
		public string Formula35bff46b504747359bfdcfaa63ceaae17ca682fa9ba04fa39d5d5c34edcb150c(double j1_3_20_03,double j1_3_21_03,double j1_3_22_03,double j1_3_23_03,double j1_3_24_03){
			string result=string.Empty;
			result=(((((((j1_3_20_03 - j1_3_21_03)) - (j1_3_22_03))) - (j1_3_23_03))) - (j1_3_24_03)).ToString();return result;
		}
		/// <summary>
		/// Column 04 five-row net value, the right-hand side of Formula10104. The same five cells
		/// also feed the left-hand side of Formula10105.
		/// </summary>
		public string Formula3dd503c7163241868978bda5670628804f013b1707b54bb3a4ea2c97f79c0b38(double j1_3_20_04,double j1_3_21_04,double j1_3_22_04,double j1_3_23_04,double j1_3_24_04){
			string result=string.Empty;
			result=(((((((j1_3_20_04 - j1_3_21_04)) - (j1_3_22_04))) - (j1_3_23_04))) - (j1_3_24_04)).ToString();return result;
		}
		public string Formula10104(double j1_3_20_03,double j1_3_21_03,double j1_3_22_03,double j1_3_23_03,double j1_3_24_03,double j1_3_20_04,double j1_3_21_04,double j1_3_22_04,double j1_3_23_04,double j1_3_24_04){
			string result=string.Empty;
			// When this rule fails, the two display methods above show which column is too large.
			// With column 03 at 700 and column 04 at 710, the difference is -10 and the result is
			// "False".
			result=((((((((j1_3_20_03 - j1_3_21_03)) - (j1_3_22_03))) - (j1_3_23_03))) - (j1_3_24_03)) - (((((((j1_3_20_04 - j1_3_21_04)) - (j1_3_22_04))) - (j1_3_23_04))) - (j1_3_24_04)) >= (-0.00001)).ToString();return result;
		}
		public string Formulab001bbb2b6f0488f889ac087e9df49aee3d58718f47d427ab7aa4d480419a730(double j1_3_20_04,double j1_3_21_04,double j1_3_22_04,double j1_3_23_04,double j1_3_24_04){
			string result=string.Empty;
			result=(((((((j1_3_20_04 - j1_3_21_04)) - (j1_3_22_04))) - (j1_3_23_04))) - (j1_3_24_04)).ToString();return result;
		}
		/// <summary>
		/// Column 05 five-row net value of j1_3, the last column these rows are compared on.
		/// </summary>
		public string Formula4a3a79f8958941198ac16972c5ec8824b1c4f871179b475da639d779da24ce0b(double j1_3_20_05,double j1_3_21_05,double j1_3_22_05,double j1_3_23_05,double j1_3_24_05){
			string result=string.Empty;
			result=(((((((j1_3_20_05 - j1_3_21_05)) - (j1_3_22_05))) - (j1_3_23_05))) - (j1_3_24_05)).ToString();return result;
		}
		/// <summary>
		/// Columns 04 and 05 of the five-row net value. With 700 in column 04 and 700.000008 in
		/// column 05 the difference is -0.000008, which is at or above -0.00001 and so passes.
		/// </summary>
		public string Formula10105(double j1_3_20_04,double j1_3_21_04,double j1_3_22_04,double j1_3_23_04,double j1_3_24_04,double j1_3_20_05,double j1_3_21_05,double j1_3_22_05,double j1_3_23_05,double j1_3_24_05){
			string result=string.Empty;
			result=((((((((j1_3_20_04 - j1_3_21_04)) - (j1_3_22_04))) - (j1_3_23_04))) - (j1_3_24_04)) - (((((((j1_3_20_05 - j1_3_21_05)) - (j1_3_22_05))) - (j1_3_23_05))) - (j1_3_24_05)) >= (-0.00001)).ToString();return result;
		}
		/// <summary>
		/// Five-row net value of j1_3f2 column 02, the first column this table uses for rows 20 to
		/// 24.
		/// </summary>
		public string Formulacc3d46b7de66488ebe638d87ab5624c5744bb86ffd1a42e0acfe73fdbd473e24(double j1_3f2_20_02,double j1_3f2_21_02,double j1_3f2_22_02,double j1_3f2_23_02,double j1_3f2_24_02){
			string result=string.Empty;
			result=(((((((j1_3f2_20_02 - j1_3f2_21_02)) - (j1_3f2_22_02))) - (j1_3f2_23_02))) - (j1_3f2_24_02)).ToString();return result;
		}
		public string Formula6fd1949b94be4991998e657e6a0974832afd66af50664f03a430ac32699d25ed(double j1_3f2_20_03,double j1_3f2_21_03,double j1_3f2_22_03,double j1_3f2_23_03,double j1_3f2_24_03){
			string result=string.Empty;
			result=(((((((j1_3f2_20_03 - j1_3f2_21_03)) - (j1_3f2_22_03))) - (j1_3f2_23_03))) - (j1_3f2_24_03)).ToString();return result;
		}
		public string Formula10108(double j1_3f2_20_02,double j1_3f2_21_02,double j1_3f2_22_02,double j1_3f2_23_02,double j1_3f2_24_02,double j1_3f2_20_03,double j1_3f2_21_03,double j1_3f2_22_03,double j1_3f2_23_03,double j1_3f2_24_03){
			string result=string.Empty;
			// The ten arguments are two blocks of five, column 02 then column 03, each in row
			// order 20 to 24. Passing them in a different order changes which cell is the minuend
			// and so changes the verdict.
			result=((((((((j1_3f2_20_02 - j1_3f2_21_02)) - (j1_3f2_22_02))) - (j1_3f2_23_02))) - (j1_3f2_24_02)) - (((((((j1_3f2_20_03 - j1_3f2_21_03)) - (j1_3f2_22_03))) - (j1_3f2_23_03))) - (j1_3f2_24_03)) >= (-0.00001)).ToString();return result;
		}
		public string Formula82286404a8184baca6f30b171885b3ac67546fcd74d84f9c95ea37f7a216775c(double j1_3f2_20_03,double j1_3f2_21_03,double j1_3f2_22_03,double j1_3f2_23_03,double j1_3f2_24_03){
			string result=string.Empty;
			result=(((((((j1_3f2_20_03 - j1_3f2_21_03)) - (j1_3f2_22_03))) - (j1_3f2_23_03))) - (j1_3f2_24_03)).ToString();return result;
		}
		/// <summary>
		/// Column 04 five-row net value of j1_3f2, the right-hand side of Formula10109 and nothing
		/// else.
		/// </summary>
		public string Formula69a7e6484d85458cad5b4542231512cf5f4eb275681d4c2fa362cfeff98b0413(double j1_3f2_20_04,double j1_3f2_21_04,double j1_3f2_22_04,double j1_3f2_23_04,double j1_3f2_24_04){
			string result=string.Empty;
			result=(((((((j1_3f2_20_04 - j1_3f2_21_04)) - (j1_3f2_22_04))) - (j1_3f2_23_04))) - (j1_3f2_24_04)).ToString();return result;
		}
		public string Formula10109(double j1_3f2_20_03,double j1_3f2_21_03,double j1_3f2_22_03,double j1_3f2_23_03,double j1_3f2_24_03,double j1_3f2_20_04,double j1_3f2_21_04,double j1_3f2_22_04,double j1_3f2_23_04,double j1_3f2_24_04){
			string result=string.Empty;
			result=((((((((j1_3f2_20_03 - j1_3f2_21_03)) - (j1_3f2_22_03))) - (j1_3f2_23_03))) - (j1_3f2_24_03)) - (((((((j1_3f2_20_04 - j1_3f2_21_04)) - (j1_3f2_22_04))) - (j1_3f2_23_04))) - (j1_3f2_24_04)) >= (-0.00001)).ToString();return result;
		}
		/// <summary>
		/// Five-row net value of j2_3 column 01, built with the same left-to-right subtraction
		/// chain as the j1_3 version.
		/// </summary>
		public string Formula1cfa1bbe1f8342f7900739cfad664612331c5e333cbb4acea6ba971c06496443(double j2_3_20_01,double j2_3_21_01,double j2_3_22_01,double j2_3_23_01,double j2_3_24_01){
			string result=string.Empty;
			result=(((((((j2_3_20_01 - j2_3_21_01)) - (j2_3_22_01))) - (j2_3_23_01))) - (j2_3_24_01)).ToString();return result;
		}
		public string Formulac4916af8d0ac46e68fbf607027ed7f893929893d0c394488a7b8587e7cb80d61(double j2_3_20_02,double j2_3_21_02,double j2_3_22_02,double j2_3_23_02,double j2_3_24_02){
			string result=string.Empty;
			result=(((((((j2_3_20_02 - j2_3_21_02)) - (j2_3_22_02))) - (j2_3_23_02))) - (j2_3_24_02)).ToString();return result;
		}
		public string Formula10111(double j2_3_20_01,double j2_3_21_01,double j2_3_22_01,double j2_3_23_01,double j2_3_24_01,double j2_3_20_02,double j2_3_21_02,double j2_3_22_02,double j2_3_23_02,double j2_3_24_02){
			string result=string.Empty;
			// Trace: column 01 rows 50, 10, 5, 5 and 0 give 30, and column 02 rows 40, 5, 2, 3 and
			// 0 give 30. The difference of 0 returns "True".
			result=((((((((j2_3_20_01 - j2_3_21_01)) - (j2_3_22_01))) - (j2_3_23_01))) - (j2_3_24_01)) - (((((((j2_3_20_02 - j2_3_21_02)) - (j2_3_22_02))) - (j2_3_23_02))) - (j2_3_24_02)) >= (-0.00001)).ToString();return result;
		}
		public string Formulae1a5b84d10264457b5ef5ed367b12808e8e9595543b840a7bc78b97dbeea6816(double j2_3_20_03,double j2_3_21_03,double j2_3_22_03,double j2_3_23_03,double j2_3_24_03){
			string result=string.Empty;
			result=(((((((j2_3_20_03 - j2_3_21_03)) - (j2_3_22_03))) - (j2_3_23_03))) - (j2_3_24_03)).ToString();return result;
		}
		public string Formulae433735670144082b0fa708d74384fcc16195a68699544f98d59ab77aa894bb6(double j2_3_20_04,double j2_3_21_04,double j2_3_22_04,double j2_3_23_04,double j2_3_24_04){
			string result=string.Empty;
			result=(((((((j2_3_20_04 - j2_3_21_04)) - (j2_3_22_04))) - (j2_3_23_04))) - (j2_3_24_04)).ToString();return result;
		}
		public string Formula10113(double j2_3_20_03,double j2_3_21_03,double j2_3_22_03,double j2_3_23_03,double j2_3_24_03,double j2_3_20_04,double j2_3_21_04,double j2_3_22_04,double j2_3_23_04,double j2_3_24_04){
			string result=string.Empty;
			result=((((((((j2_3_20_03 - j2_3_21_03)) - (j2_3_22_03))) - (j2_3_23_03))) - (j2_3_24_03)) - (((((((j2_3_20_04 - j2_3_21_04)) - (j2_3_22_04))) - (j2_3_23_04))) - (j2_3_24_04)) >= (-0.00001)).ToString();return result;
		}
		public string Formula1df2f06be680478fae1d04803aedf61ca21805000bfa4f7a9d9293c17bccfd9e(double j2_3_20_04,double j2_3_21_04,double j2_3_22_04,double j2_3_23_04,double j2_3_24_04){
			string result=string.Empty;
			result=(((((((j2_3_20_04 - j2_3_21_04)) - (j2_3_22_04))) - (j2_3_23_04))) - (j2_3_24_04)).ToString();return result;
		}
		/// <summary>
		/// Column 05 five-row net value of j2_3, the right-hand side of Formula10114.
		/// </summary>
		public string Formula7fe45b2e4aa1413095f974b9869ef6497621b341cb7a451e8f6b89feba8b3af4(double j2_3_20_05,double j2_3_21_05,double j2_3_22_05,double j2_3_23_05,double j2_3_24_05){
			string result=string.Empty;
			result=(((((((j2_3_20_05 - j2_3_21_05)) - (j2_3_22_05))) - (j2_3_23_05))) - (j2_3_24_05)).ToString();return result;
		}
		public string Formula10114(double j2_3_20_04,double j2_3_21_04,double j2_3_22_04,double j2_3_23_04,double j2_3_24_04,double j2_3_20_05,double j2_3_21_05,double j2_3_22_05,double j2_3_23_05,double j2_3_24_05){
			string result=string.Empty;
			result=((((((((j2_3_20_04 - j2_3_21_04)) - (j2_3_22_04))) - (j2_3_23_04))) - (j2_3_24_04)) - (((((((j2_3_20_05 - j2_3_21_05)) - (j2_3_22_05))) - (j2_3_23_05))) - (j2_3_24_05)) >= (-0.00001)).ToString();return result;
		}
		/// <summary>
		/// Five-row net value of j2_3f column 02. As with j1_3f2, these rows start at column 02 and
		/// stop at column 04.
		/// </summary>
		public string Formula2e74a5c97f0f4570ac739ac8000af8efa330df3b6a614eaf92a048e87578762f(double j2_3f_20_02,double j2_3f_21_02,double j2_3f_22_02,double j2_3f_23_02,double j2_3f_24_02){
			string result=string.Empty;
			result=(((((((j2_3f_20_02 - j2_3f_21_02)) - (j2_3f_22_02))) - (j2_3f_23_02))) - (j2_3f_24_02)).ToString();return result;
		}
		public string Formula734f61ca6bbf4fda918588e05b12ccb58317d6bb15844f98b9af2b76610f3cf8(double j2_3f_20_03,double j2_3f_21_03,double j2_3f_22_03,double j2_3f_23_03,double j2_3f_24_03){
			string result=string.Empty;
			result=(((((((j2_3f_20_03 - j2_3f_21_03)) - (j2_3f_22_03))) - (j2_3f_23_03))) - (j2_3f_24_03)).ToString();return result;
		}
		public string Formula10117(double j2_3f_20_02,double j2_3f_21_02,double j2_3f_22_02,double j2_3f_23_02,double j2_3f_24_02,double j2_3f_20_03,double j2_3f_21_03,double j2_3f_22_03,double j2_3f_23_03,double j2_3f_24_03){
			string result=string.Empty;
			result=((((((((j2_3f_20_02 - j2_3f_21_02)) - (j2_3f_22_02))) - (j2_3f_23_02))) - (j2_3f_24_02)) - (((((((j2_3f_20_03 - j2_3f_21_03)) - (j2_3f_22_03))) - (j2_3f_23_03))) - (j2_3f_24_03)) >= (-0.00001)).ToString();return result;
		}
		public string Formulaaea2eadd9c0a49c68c7d743602d70e0312b1d0358aa44d5abd110a958953c0ce(double j2_3f_20_03,double j2_3f_21_03,double j2_3f_22_03,double j2_3f_23_03,double j2_3f_24_03){
			string result=string.Empty;
			result=(((((((j2_3f_20_03 - j2_3f_21_03)) - (j2_3f_22_03))) - (j2_3f_23_03))) - (j2_3f_24_03)).ToString();return result;
		}
		public string Formula1b346da2caea4428992587435ddc189f60af72e0ffee405aa8bbe6269c18f632(double j2_3f_20_04,double j2_3f_21_04,double j2_3f_22_04,double j2_3f_23_04,double j2_3f_24_04){
			string result=string.Empty;
			result=(((((((j2_3f_20_04 - j2_3f_21_04)) - (j2_3f_22_04))) - (j2_3f_23_04))) - (j2_3f_24_04)).ToString();return result;
		}
		/// <summary>
		/// Last five-row rule of j2_3f. Its left-hand chain matches the method two above it, and
		/// its right-hand chain matches the method just above it.
		/// </summary>
		public string Formula10118(double j2_3f_20_03,double j2_3f_21_03,double j2_3f_22_03,double j2_3f_23_03,double j2_3f_24_03,double j2_3f_20_04,double j2_3f_21_04,double j2_3f_22_04,double j2_3f_23_04,double j2_3f_24_04){
			string result=string.Empty;
			result=((((((((j2_3f_20_03 - j2_3f_21_03)) - (j2_3f_22_03))) - (j2_3f_23_03))) - (j2_3f_24_03)) - (((((((j2_3f_20_04 - j2_3f_21_04)) - (j2_3f_22_04))) - (j2_3f_23_04))) - (j2_3f_24_04)) >= (-0.00001)).ToString();return result;
		}
		/// <summary>
		/// Three-row net value for column 01: row 43 minus rows 44 and 45. For example, 500 - 100 -
		/// 25 gives "375".
		/// </summary>
		public string Formulaa50a3601becf4665b93a26759503065e94350a09928744e5875e77294c607c2a(double j1_3_43_01,double j1_3_44_01,double j1_3_45_01){
			string result=string.Empty;
			// The grouping is (row 43 - row 44) - row 45, so both following rows are subtracted
			// from row 43, and row 45 is not first subtracted from row 44.
			result=((((j1_3_43_01 - j1_3_44_01)) - (j1_3_45_01))).ToString();return result;
		}
		/// <summary>
		/// Column 02 three-row net value, the right-hand side of Formula10120.
		/// </summary>
		public string Formulaf0beb9aac6e848f2b6392224a0cbd4a3de94aec30aeb401f8c48daab37a435c0(double j1_3_43_02,double j1_3_44_02,double j1_3_45_02){
			string result=string.Empty;
			result=((((j1_3_43_02 - j1_3_44_02)) - (j1_3_45_02))).ToString();return result;
		}
		/// <summary>
		/// Column 01 to 02 order rule on the row 43 to 45 net value. Equal net values pass, because
		/// the comparison is &gt;= against a negative tolerance rather than &gt; 0.
		/// </summary>
		public string Formula10120(double j1_3_43_01,double j1_3_44_01,double j1_3_45_01,double j1_3_43_02,double j1_3_44_02,double j1_3_45_02){
			string result=string.Empty;
			// Trace: column 01 cells 500, 100 and 25 give 375, and column 02 cells 400, 20 and 5
			// give 375, so the difference of 0 passes. A column 02 row 45 of 4.99999 makes the
			// difference about -0.00001, on the boundary, where double rounding decides the
			// outcome.
			result=((((((j1_3_43_01 - j1_3_44_01)) - (j1_3_45_01))) - ((((j1_3_43_02 - j1_3_44_02)) - (j1_3_45_02)))) >= (-0.00001)).ToString();return result;
		}
		public string Formulab227c59f64c44a378cfcb9fb94a6fe18914fb1e491db4e388dc93c1c7c58a6d7(double j1_3_43_03,double j1_3_44_03,double j1_3_45_03){
			string result=string.Empty;
			result=((((j1_3_43_03 - j1_3_44_03)) - (j1_3_45_03))).ToString();return result;
		}
		public string Formula879f4ca9d9ae422eb139ad069dcc8f5cf97b9d4369ff434ba530c6b6cf0cbf34(double j1_3_43_04,double j1_3_44_04,double j1_3_45_04){
			string result=string.Empty;
			result=((((j1_3_43_04 - j1_3_44_04)) - (j1_3_45_04))).ToString();return result;
		}
		/// <summary>
		/// Same three-row rule for columns 03 and 04. A difference of -0.5, e.g. 100 against 100.5,
		/// returns "False".
		/// </summary>
		public string Formula10122(double j1_3_43_03,double j1_3_44_03,double j1_3_45_03,double j1_3_43_04,double j1_3_44_04,double j1_3_45_04){
			string result=string.Empty;
			result=((((((j1_3_43_03 - j1_3_44_03)) - (j1_3_45_03))) - ((((j1_3_43_04 - j1_3_44_04)) - (j1_3_45_04)))) >= (-0.00001)).ToString();return result;
		}
		public string Formula8ef9e9dbb6bb4c25b8c07bc9369986ea70a9cfbc3aae4be5a8cf3f749054977a(double j1_3_43_04,double j1_3_44_04,double j1_3_45_04){
			string result=string.Empty;
			result=((((j1_3_43_04 - j1_3_44_04)) - (j1_3_45_04))).ToString();return result;
		}
		public string Formulafd9d55c306d244aa9d69e35048c0db1d67fc4823f8d1484c825955847242b042(double j1_3_43_05,double j1_3_44_05,double j1_3_45_05){
			string result=string.Empty;
			result=((((j1_3_43_05 - j1_3_44_05)) - (j1_3_45_05))).ToString();return result;
		}
		/// <summary>
		/// Closes the three-row j1_3 checks. Columns 03, 04 and 05 are non-increasing only within
		/// the accumulated 0.00002 when this rule and Formula10122 both pass.
		/// </summary>
		public string Formula10123(double j1_3_43_04,double j1_3_44_04,double j1_3_45_04,double j1_3_43_05,double j1_3_44_05,double j1_3_45_05){
			string result=string.Empty;
			result=((((((j1_3_43_04 - j1_3_44_04)) - (j1_3_45_04))) - ((((j1_3_43_05 - j1_3_44_05)) - (j1_3_45_05)))) >= (-0.00001)).ToString();return result;
		}
		/// <summary>
		/// Three-row net value of j1_3f2 column 02, the leftmost column for rows 43 to 45 of that
		/// table.
		/// </summary>
		public string Formula285a4e0903a54047988ef028ab3e0b99b17b7e14e6614631b5ad6655ac0682fa(double j1_3f2_43_02,double j1_3f2_44_02,double j1_3f2_45_02){
			string result=string.Empty;
			result=((((j1_3f2_43_02 - j1_3f2_44_02)) - (j1_3f2_45_02))).ToString();return result;
		}
		public string Formulaf12e031e28b24178b9bca5386cedd717aa23cdf331974deeb1334515a071c3f3(double j1_3f2_43_03,double j1_3f2_44_03,double j1_3f2_45_03){
			string result=string.Empty;
			result=((((j1_3f2_43_03 - j1_3f2_44_03)) - (j1_3f2_45_03))).ToString();return result;
		}
		public string Formula10126(double j1_3f2_43_02,double j1_3f2_44_02,double j1_3f2_45_02,double j1_3f2_43_03,double j1_3f2_44_03,double j1_3f2_45_03){
			string result=string.Empty;
			result=((((((j1_3f2_43_02 - j1_3f2_44_02)) - (j1_3f2_45_02))) - ((((j1_3f2_43_03 - j1_3f2_44_03)) - (j1_3f2_45_03)))) >= (-0.00001)).ToString();return result;
		}
		public string Formula22293f623cb948359e9889d1c20dec528706e940bf9b4a6e8b1da71e4dd47b21(double j1_3f2_43_03,double j1_3f2_44_03,double j1_3f2_45_03){
			string result=string.Empty;
			result=((((j1_3f2_43_03 - j1_3f2_44_03)) - (j1_3f2_45_03))).ToString();return result;
		}
		public string Formula420334891b55485e8f63bf5c9fc7fb516aa7ca9103344820b2fb92e0ff0026b6(double j1_3f2_43_04,double j1_3f2_44_04,double j1_3f2_45_04){
			string result=string.Empty;
			result=((((j1_3f2_43_04 - j1_3f2_44_04)) - (j1_3f2_45_04))).ToString();return result;
		}
		/// <summary>
		/// Last three-row rule of j1_3f2, comparing columns 03 and 04 with the same grouping as the
		/// display methods above it.
		/// </summary>
		public string Formula10127(double j1_3f2_43_03,double j1_3f2_44_03,double j1_3f2_45_03,double j1_3f2_43_04,double j1_3f2_44_04,double j1_3f2_45_04){
			string result=string.Empty;
			result=((((((j1_3f2_43_03 - j1_3f2_44_03)) - (j1_3f2_45_03))) - ((((j1_3f2_43_04 - j1_3f2_44_04)) - (j1_3f2_45_04)))) >= (-0.00001)).ToString();return result;
		}
		/// <summary>
		/// Two-row net value over rows 40 and 41 of table j2_3, as opposed to the rows 10 and 11
		/// used earlier, e.g. 80 - 30 gives "50".
		/// </summary>
		public string Formula11e6ebbdbf3f489db506515f60f34cb276f2d6d40bf446f1997d578a229c0579(double j2_3_40_01,double j2_3_41_01){
			string result=string.Empty;
			result=((j2_3_40_01 - j2_3_41_01)).ToString();return result;
		}
		/// <summary>
		/// Column 02 net value over rows 40 and 41, the right-hand side of Formula10129.
		/// </summary>
		public string Formula5712957be17949b897dbf662e697941d21075d8bacdb450d852e2508bca392b6(double j2_3_40_02,double j2_3_41_02){
			string result=string.Empty;
			result=((j2_3_40_02 - j2_3_41_02)).ToString();return result;
		}
		/// <summary>
		/// Order rule for columns 01 and 02 on the rows 40 and 41 net value, using the same
		/// -0.00001 tolerance as the other pairwise rules.
		/// </summary>
		public string Formula10129(double j2_3_40_01,double j2_3_41_01,double j2_3_40_02,double j2_3_41_02){
			string result=string.Empty;
			result=((((j2_3_40_01 - j2_3_41_01)) - ((j2_3_40_02 - j2_3_41_02))) >= (-0.00001)).ToString();return result;
		}
		public string Formula6535dc8732f841c98c777cf69819e46d87669a2477f449fa962056a33eea3969(double j2_3_40_03,double j2_3_41_03){
			string result=string.Empty;
			result=((j2_3_40_03 - j2_3_41_03)).ToString();return result;
		}
		/// <summary>
		/// Column 04 net value over rows 40 and 41 of j2_3. A separate method below repeats it so
		/// the 04/05 pair has its own display value.
		/// </summary>
		public string Formula999e612559e9451ebff516819f05e64997cb278733314b30ab0b28202b11f885(double j2_3_40_04,double j2_3_41_04){
			string result=string.Empty;
			result=((j2_3_40_04 - j2_3_41_04)).ToString();return result;
		}
		public string Formula10131(double j2_3_40_03,double j2_3_41_03,double j2_3_40_04,double j2_3_41_04){
			string result=string.Empty;
			// With nets of 20 and 20.000001, the difference -0.000001 passes. With 20 and 21 it is
			// -1 and fails.
			result=((((j2_3_40_03 - j2_3_41_03)) - ((j2_3_40_04 - j2_3_41_04))) >= (-0.00001)).ToString();return result;
		}
		public string Formula70ce776c145c46c7ba60246c94491d49a4d88f76bdea45ef84c408a252a13a31(double j2_3_40_04,double j2_3_41_04){
			string result=string.Empty;
			result=((j2_3_40_04 - j2_3_41_04)).ToString();return result;
		}
		public string Formulac8c7d9483ab944c59924b0a98e048a063fe7cf6475204c4e88087120362a94da(double j2_3_40_05,double j2_3_41_05){
			string result=string.Empty;
			result=((j2_3_40_05 - j2_3_41_05)).ToString();return result;
		}
		/// <summary>
		/// Final j2_3 rule for rows 40 and 41. A column 05 net value more than 0.00001 above column
		/// 04's returns "False".
		/// </summary>
		public string Formula10132(double j2_3_40_04,double j2_3_41_04,double j2_3_40_05,double j2_3_41_05){
			string result=string.Empty;
			result=((((j2_3_40_04 - j2_3_41_04)) - ((j2_3_40_05 - j2_3_41_05))) >= (-0.00001)).ToString();return result;
		}
		/// <summary>
		/// Net value over rows 40 and 41 of j2_3f column 02, the left-hand side of Formula10135.
		/// </summary>
		public string Formulacf7846870f964d09832f81d0816a188918fcecc5fa994d7f8befaf031d151fe6(double j2_3f_40_02,double j2_3f_41_02){
			string result=string.Empty;
			result=((j2_3f_40_02 - j2_3f_41_02)).ToString();return result;
		}
		public string Formulaad12fad5060a4af3a185cf33c44603165f5b6aa78bb14a8d94d392d7470e5fac(double j2_3f_40_03,double j2_3f_41_03){
			string result=string.Empty;
			result=((j2_3f_40_03 - j2_3f_41_03)).ToString();return result;
		}
		/// <summary>
		/// Rows 40 and 41 of table j2_3f are checked only for columns 02 and 03, so no 03/04 rule
		/// follows for this table.
		/// </summary>
		public string Formula10135(double j2_3f_40_02,double j2_3f_41_02,double j2_3f_40_03,double j2_3f_41_03){
			string result=string.Empty;
			// Unlike Formula10079, this rule has no unit filter, so it always returns "True" or
			// "False" for any four doubles it is given.
			result=((((j2_3f_40_02 - j2_3f_41_02)) - ((j2_3f_40_03 - j2_3f_41_03))) >= (-0.00001)).ToString();return result;
		}
	}
}
