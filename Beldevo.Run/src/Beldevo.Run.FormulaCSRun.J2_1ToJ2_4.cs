/*
 * Holds stateless formula methods that take field values as long, double or string arguments and
 * return their results as text. The methods with long names return a value for display, either one
 * input echoed or a sum, difference, product, ratio or scaled amount built from the inputs. The
 * numbered methods are checks: when their guard matches, they return bool.ToString() of a
 * comparison, "True" or "False", and otherwise they return an empty string. No method reads or
 * writes any field, so calls are independent and can come in any order. Several guards call the
 * class's subs and compare helpers.
 */
using System;
using System.Xml.XPath;
using System.Runtime.Versioning; 

namespace Beldevo.Run
{ 
public partial class FormulaCSRun: MarshalByRefObject
{

//<公式> Formula19766994d67a04b6f87c533ada1c874f2
public string Formula19766994d67a04b6f87c533ada1c874f2(long j2_2f_06_01,long j2_2f_07_01)

{
// rv starts as string.Empty here and in every method below. In the check methods it stays empty
// when the guard rejects the input, so a caller can tell "not applicable" ("") apart from a failed
// check ("False").
string rv=string.Empty;
// This is the same sum that Formula4071 tests against zero, so 3 and 4 give "7". Unless checked
// arithmetic is turned on for the project, a sum past long.MaxValue wraps around to a negative
// number instead of throwing.
rv=((j2_2f_06_01+j2_2f_07_01).ToString());
return rv;
}
//</公式> Formula19766994d67a04b6f87c533ada1c874f2

//<公式> Formula4071
public string Formula4071(string xxlbdm,long j2_2f_06_01,long j2_2f_07_01)
{
string rv=string.Empty;
// String == compares ordinally and treats null as a normal value, so a null xxlbdm fails both
// tests and the method returns "".
if(xxlbdm=="91"||xxlbdm=="92"){
// The sum is tested, not each input, so 0 and 0 give "True", and so do 2 and -2.
rv=((j2_2f_06_01+j2_2f_07_01==0).ToString());
}
return rv;
}
//</公式> Formula4071

//<公式> Formula163489a3bc63f41afb61b124814fe0fbd
public string Formula163489a3bc63f41afb61b124814fe0fbd(long j2_2_01_01)
{
string rv=string.Empty;
// The input is echoed as text. long.ToString uses the current culture, which only matters for the
// sign of a negative number.
rv=((j2_2_01_01).ToString());
return rv;
}
//</公式> Formula163489a3bc63f41afb61b124814fe0fbd

//<公式> Formula408
public string Formula408(string xxlbdm,long j2_2_01_01)
{
string rv=string.Empty;
// Only the exact code "941" applies. Codes such as "94" or "9410" return "".
if(xxlbdm=="941"){
// Both bounds are exclusive: 0 and 100000000 give "False", while 1 and 99999999 give "True".
rv=((j2_2_01_01>0&&j2_2_01_01<100000000).ToString());
}
return rv;
}
//</公式> Formula408

//<公式> Formula1da05ada8eeb144a6a63a986372ccbd56
public string Formula1da05ada8eeb144a6a63a986372ccbd56(long j2_2f_01_01)
{
string rv=string.Empty;
rv=((j2_2f_01_01).ToString());
return rv;
}
//</公式> Formula1da05ada8eeb144a6a63a986372ccbd56

//<公式> Formula4081
public string Formula4081(string xxlbdm,long j2_2f_01_01)
{
string rv=string.Empty;
// This is the same open range test as Formula408, applied to j2_2f_01_01 under the same "941"
// guard.
if(xxlbdm=="941"){
rv=((j2_2f_01_01>0&&j2_2f_01_01<100000000).ToString());
}
return rv;
}
//</公式> Formula4081

//<公式> Formula1627e1e7d790d4e42b1269b0a77642986
public string Formula1627e1e7d790d4e42b1269b0a77642986(long j2_2_26_01)
{
string rv=string.Empty;
rv=((j2_2_26_01).ToString());
return rv;
}
//</公式> Formula1627e1e7d790d4e42b1269b0a77642986

//<公式> Formula409
public string Formula409(string lsgxdm,long j2_2_26_01)
{
string rv=string.Empty;
// The guard applies only when lsgxdm is exactly "25". Any other code, including null, returns "".
if(lsgxdm=="25"){
rv=((j2_2_26_01==0).ToString());
}
return rv;
}
//</公式> Formula409

//<公式> Formula17369988a6b284323b0aec490746de813
public string Formula17369988a6b284323b0aec490746de813(long j2_2_03_01)
{
string rv=string.Empty;
rv=((j2_2_03_01).ToString());
return rv;
}
//</公式> Formula17369988a6b284323b0aec490746de813

//<公式> Formula21d4a650a1e03498fa3c19a1ffc480d9a
public string Formula21d4a650a1e03498fa3c19a1ffc480d9a(long j2_3_02_05)
{
string rv=string.Empty;
rv=((j2_3_02_05).ToString());
return rv;
}
//</公式> Formula21d4a650a1e03498fa3c19a1ffc480d9a

//<公式> Formula411
public string Formula411(long j2_2_03_01,long j2_3_02_05)
{
string rv=string.Empty;
// The check only runs when j2_2_03_01 is strictly positive. Zero or negative values return "".
if(j2_2_03_01>0){
// Example: j2_2_03_01=12 and j2_3_02_05=0 give "False", while j2_3_02_05=3 gives "True".
rv=((j2_3_02_05>0).ToString());
}
return rv;
}
//</公式> Formula411

//<公式> Formula1ba35a2efd77a428c922e6bcfc72d29c9
public string Formula1ba35a2efd77a428c922e6bcfc72d29c9(long j2_2_01_01)
{
string rv=string.Empty;
rv=((j2_2_01_01).ToString());
return rv;
}
//</公式> Formula1ba35a2efd77a428c922e6bcfc72d29c9

//<公式> Formula22f85f8adf97b43c190b1cb165ddfd52b
public string Formula22f85f8adf97b43c190b1cb165ddfd52b(long j2_2_02_01,long j2_2_09_01)
{
string rv=string.Empty;
rv=((j2_2_02_01+j2_2_09_01).ToString());
return rv;
}
//</公式> Formula22f85f8adf97b43c190b1cb165ddfd52b

//<公式> Formula391e86aacb971423393c4535c2f940291
public string Formula391e86aacb971423393c4535c2f940291(long j2_3_01_01)
{
string rv=string.Empty;
rv=((j2_3_01_01).ToString());
return rv;
}
//</公式> Formula391e86aacb971423393c4535c2f940291

//<公式> Formula454bc6e8a230f49a8bd0db1522b5ec4db
public string Formula454bc6e8a230f49a8bd0db1522b5ec4db(long j2_3_01_02)
{
string rv=string.Empty;
rv=((j2_3_01_02).ToString());
return rv;
}
//</公式> Formula454bc6e8a230f49a8bd0db1522b5ec4db

//<公式> Formula413
public string Formula413(long j2_2_01_01,long j2_2_02_01,long j2_2_09_01,long j2_3_01_01,long j2_3_01_02)
{
string rv=string.Empty;
// Both conditions must hold. Example: j2_2_01_01=50, j2_2_02_01=40 and j2_2_09_01=5 give 50≠45,
// and with j2_3_01_01=30 the check runs. If j2_2_01_01 equals the sum, or j2_3_01_01 is 0, the
// method returns "".
if(j2_2_01_01!=j2_2_02_01+j2_2_09_01&&j2_3_01_01!=0){
// Continuing the example, j2_3_01_02=30 gives "False" and j2_3_01_02=28 gives "True".
rv=((j2_3_01_01!=j2_3_01_02).ToString());
}
return rv;
}
//</公式> Formula413

//<公式> Formula1bd979269a6d348c68b3db1a5dee9f38c
public string Formula1bd979269a6d348c68b3db1a5dee9f38c(long j2_2_09_01)
{
string rv=string.Empty;
rv=((j2_2_09_01).ToString());
return rv;
}
//</公式> Formula1bd979269a6d348c68b3db1a5dee9f38c

//<公式> Formula284fd3da2799246d6a8ec25ad740a19a3
public string Formula284fd3da2799246d6a8ec25ad740a19a3(long j2_3_01_02)
{
string rv=string.Empty;
rv=((j2_3_01_02).ToString());
return rv;
}
//</公式> Formula284fd3da2799246d6a8ec25ad740a19a3

//<公式> Formula3788a0e8bac6e45f58962f439c71489db
public string Formula3788a0e8bac6e45f58962f439c71489db(long j2_3_01_03)
{
string rv=string.Empty;
rv=((j2_3_01_03).ToString());
return rv;
}
//</公式> Formula3788a0e8bac6e45f58962f439c71489db

//<公式> Formula414
public string Formula414(long j2_2_09_01,long j2_3_01_02,long j2_3_01_03)
{
string rv=string.Empty;
// j2_2_09_01 must be strictly positive, but j2_3_01_02 only has to be nonzero, so a negative
// j2_3_01_02 still reaches the comparison.
if(j2_2_09_01>0&&j2_3_01_02!=0){
rv=((j2_3_01_02!=j2_3_01_03).ToString());
}
return rv;
}
//</公式> Formula414

//<公式> Formula18af7c534aa074b6e9da2042a7fd04145
public string Formula18af7c534aa074b6e9da2042a7fd04145(long j2_2_08_01)
{
string rv=string.Empty;
rv=((j2_2_08_01).ToString());
return rv;
}
//</公式> Formula18af7c534aa074b6e9da2042a7fd04145

//<公式> Formula24f2675f3a2044d70a6489e83d827efb7
public string Formula24f2675f3a2044d70a6489e83d827efb7(long j2_3_01_03)
{
string rv=string.Empty;
rv=((j2_3_01_03).ToString());
return rv;
}
//</公式> Formula24f2675f3a2044d70a6489e83d827efb7

//<公式> Formula3452eb0b2ceeb451491ff038be0fb9692
public string Formula3452eb0b2ceeb451491ff038be0fb9692(long j2_3_01_04)
{
string rv=string.Empty;
rv=((j2_3_01_04).ToString());
return rv;
}
//</公式> Formula3452eb0b2ceeb451491ff038be0fb9692

//<公式> Formula415
public string Formula415(long j2_2_08_01,long j2_3_01_03,long j2_3_01_04)
{
string rv=string.Empty;
// This guard differs from Formula414's: j2_3_01_03 must be strictly positive, so a negative value
// returns "" here.
if(j2_2_08_01>0&&j2_3_01_03>0){
rv=((j2_3_01_03!=j2_3_01_04).ToString());
}
return rv;
}
//</公式> Formula415

//<公式> Formula116697cdeb4684a95a13910904a8e357b
public string Formula116697cdeb4684a95a13910904a8e357b(long j2_2_04_01,long j2_2_05_01,long j2_2_06_01,long j2_2_07_01)
{
string rv=string.Empty;
// This four-term sum is the first guard term of Formula416. For example, 1+0+2+0 gives "3".
rv=((j2_2_04_01+j2_2_05_01+j2_2_06_01+j2_2_07_01).ToString());
return rv;
}
//</公式> Formula116697cdeb4684a95a13910904a8e357b

//<公式> Formula2e300497e5aed4a6f8177063ff908fd9d
public string Formula2e300497e5aed4a6f8177063ff908fd9d(long j2_3_01_04)
{
string rv=string.Empty;
rv=((j2_3_01_04).ToString());
return rv;
}
//</公式> Formula2e300497e5aed4a6f8177063ff908fd9d

//<公式> Formula3eb3eaf6db6db4d1d9b167f7fb672ddaa
public string Formula3eb3eaf6db6db4d1d9b167f7fb672ddaa(long j2_3_01_05)
{
string rv=string.Empty;
rv=((j2_3_01_05).ToString());
return rv;
}
//</公式> Formula3eb3eaf6db6db4d1d9b167f7fb672ddaa

//<公式> Formula416
public string Formula416(long j2_2_04_01,long j2_2_05_01,long j2_2_06_01,long j2_2_07_01,long j2_3_01_04,long j2_3_01_05)
{
string rv=string.Empty;
// The four terms are summed before comparing, so a positive term can be cancelled by a negative
// one, and the guard then fails.
if(j2_2_04_01+j2_2_05_01+j2_2_06_01+j2_2_07_01>0&&j2_3_01_04>0){
rv=((j2_3_01_04!=j2_3_01_05).ToString());
}
return rv;
}
//</公式> Formula416

//<公式> Formula18d683bba89594ca1af5026be50bba5e6
public string Formula18d683bba89594ca1af5026be50bba5e6(long j2_3_01_05)
{
string rv=string.Empty;
rv=((j2_3_01_05).ToString());
return rv;
}
//</公式> Formula18d683bba89594ca1af5026be50bba5e6

//<公式> Formula21804bfbdbdb14ec192bf15224efeab80
public string Formula21804bfbdbdb14ec192bf15224efeab80(double j2_3_01_05,double j2_2_03_01)
{
string rv=string.Empty;
// The inputs are doubles, so dividing by zero does not throw. A nonzero numerator gives positive
// or negative infinity, 0/0 gives NaN, and either one is formatted by double.ToString under the
// current culture.
rv=((j2_3_01_05/j2_2_03_01).ToString());
return rv;
}
//</公式> Formula21804bfbdbdb14ec192bf15224efeab80

//<公式> Formula417
public string Formula417(double j2_3_01_05,double j2_2_03_01)
{
string rv=string.Empty;
// The guard tests the numerator only. If j2_2_03_01 is 0, the ratio is infinite, both comparisons
// are false, and the result is "False".
if(j2_3_01_05!=0){
rv=((j2_3_01_05/j2_2_03_01>=0.8&&j2_3_01_05/j2_2_03_01<=1.2).ToString());
}
return rv;
}
//</公式> Formula417

//<公式> Formula12b9a7a877ab547ddb5ace38bc07da633
public string Formula12b9a7a877ab547ddb5ace38bc07da633(long j2_3_01_01)
{
string rv=string.Empty;
rv=((j2_3_01_01).ToString());
return rv;
}
//</公式> Formula12b9a7a877ab547ddb5ace38bc07da633

//<公式> Formula2a671aa6dc76049ea9d980d3f2048102c
public string Formula2a671aa6dc76049ea9d980d3f2048102c(double j2_2_01_01,double j2_3_01_01)
{
string rv=string.Empty;
// This ratio is the reverse of the one Formula419 checks. Its numerator is j2_2_01_01 and its
// denominator is j2_3_01_01, with no guard against a zero denominator.
rv=((j2_2_01_01/j2_3_01_01).ToString());
return rv;
}
//</公式> Formula2a671aa6dc76049ea9d980d3f2048102c

//<公式> Formula419
public string Formula419(string dwdm,double j2_3_01_01,double j2_2_01_01)
{
string rv=string.Empty;
// The first term compares the result of subs(dwdm,11,1) with "X". Requiring j2_3_01_01>0 keeps the
// division that follows finite.
if(subs(dwdm,11,1)!="X"&&j2_3_01_01>0){
// The inclusive range is 0.5 to 1.5: 60/120=0.5 gives "True", 120/100=1.2 gives "True", and
// 190/120≈1.58 gives "False".
rv=((j2_2_01_01/j2_3_01_01>=0.5&&j2_2_01_01/j2_3_01_01<=1.5).ToString());
}
return rv;
}
//</公式> Formula419

//<公式> Formula18d36d18e1a934201a420eb1a497b8a3a
public string Formula18d36d18e1a934201a420eb1a497b8a3a(long j2_2_02_01,long j2_2_09_01)
{
string rv=string.Empty;
rv=((j2_2_02_01+j2_2_09_01).ToString());
return rv;
}
//</公式> Formula18d36d18e1a934201a420eb1a497b8a3a

//<公式> Formula2abde90dd86aa49d0af43ed72513a3497
public string Formula2abde90dd86aa49d0af43ed72513a3497(double j2_3_01_02,double j2_2_02_01,double j2_2_09_01)
{
string rv=string.Empty;
// The parentheses make the sum the whole denominator. Without them only j2_2_02_01 would divide
// j2_3_01_02. For example, 110/(90+10) gives "1.1".
rv=((j2_3_01_02/(j2_2_02_01+j2_2_09_01)).ToString());
return rv;
}
//</公式> Formula2abde90dd86aa49d0af43ed72513a3497

//<公式> Formula420
public string Formula420(double j2_2_02_01,double j2_2_09_01,double j2_3_01_02)
{
string rv=string.Empty;
// Excluding a zero sum keeps the division finite. A negative sum still passes the guard, but the
// ratio is then negative or zero and never reaches 0.8, which gives "False".
if(j2_2_02_01+j2_2_09_01!=0){
// Example: j2_3_01_03 is not used here. j2_3_01_02=110 over a sum of 100 gives 1.1, which is
// "True".
rv=((j2_3_01_02/(j2_2_02_01+j2_2_09_01)>=0.8&&j2_3_01_02/(j2_2_02_01+j2_2_09_01)<=1.2).ToString());
}
return rv;
}
//</公式> Formula420

//<公式> Formula1ae0d599e6cb94250a434eef09a5a40f0
public string Formula1ae0d599e6cb94250a434eef09a5a40f0(long j2_2_02_01)
{
string rv=string.Empty;
rv=((j2_2_02_01).ToString());
return rv;
}
//</公式> Formula1ae0d599e6cb94250a434eef09a5a40f0

//<公式> Formula2243715b6d0134f3caba0bc79b1d4a910
public string Formula2243715b6d0134f3caba0bc79b1d4a910(double j2_3_01_03,double j2_2_02_01)
{
string rv=string.Empty;
// This is the unguarded form of the ratio Formula421 checks. A zero j2_2_02_01 yields infinity or
// NaN text instead of an exception.
rv=((j2_3_01_03/j2_2_02_01).ToString());
return rv;
}
//</公式> Formula2243715b6d0134f3caba0bc79b1d4a910

//<公式> Formula421
public string Formula421(double j2_2_02_01,double j2_3_01_03)
{
string rv=string.Empty;
// A zero j2_2_02_01 returns "", which keeps the division in the next line finite.
if(j2_2_02_01!=0){
// Example: 95/100=0.95 gives "True", and 125/100=1.25 gives "False".
rv=((j2_3_01_03/j2_2_02_01>=0.8&&j2_3_01_03/j2_2_02_01<=1.2).ToString());
}
return rv;
}
//</公式> Formula421

//<公式> Formula1057992c0649a4e189341f651af2eaa09
public string Formula1057992c0649a4e189341f651af2eaa09(long j2_2_02_01,long j2_2_08_01)
{
string rv=string.Empty;
// The difference can be negative when j2_2_08_01 is larger. For example, 40-55 gives "-15".
rv=((j2_2_02_01-j2_2_08_01).ToString());
return rv;
}
//</公式> Formula1057992c0649a4e189341f651af2eaa09

//<公式> Formula2be46ddd78cb54056aa955766830b85e0
public string Formula2be46ddd78cb54056aa955766830b85e0(double j2_3_01_04,double j2_2_02_01,double j2_2_08_01)
{
string rv=string.Empty;
// The parentheses make the difference the whole denominator. Equal inputs give a zero denominator
// and infinite or NaN text.
rv=((j2_3_01_04/(j2_2_02_01-j2_2_08_01)).ToString());
return rv;
}
//</公式> Formula2be46ddd78cb54056aa955766830b85e0

//<公式> Formula422
public string Formula422(double j2_2_02_01,double j2_2_08_01,double j2_3_01_04)
{
string rv=string.Empty;
// The guard excludes a zero difference. A negative difference passes, but it makes the ratio
// negative or zero (when j2_3_01_04 is 0), so the result is "False".
if(j2_2_02_01-j2_2_08_01!=0){
// Example: j2_2_02_01=100 and j2_2_08_01=20 give a difference of 80, and j2_3_01_04=88 gives 1.1,
// which is "True".
rv=((j2_3_01_04/(j2_2_02_01-j2_2_08_01)>=0.8&&j2_3_01_04/(j2_2_02_01-j2_2_08_01)<=1.2).ToString());
}
return rv;
}
//</公式> Formula422

//<公式> Formula11a072f06c6474f169aee0ad52ac2b01d
public string Formula11a072f06c6474f169aee0ad52ac2b01d(long j2_2_16_01)
{
string rv=string.Empty;
rv=((j2_2_16_01).ToString());
return rv;
}
//</公式> Formula11a072f06c6474f169aee0ad52ac2b01d

//<公式> Formula21b24f29b629e46e59089dd57b897e150
public string Formula21b24f29b629e46e59089dd57b897e150(long j2_3_82_01)
{
string rv=string.Empty;
rv=((j2_3_82_01).ToString());
return rv;
}
//</公式> Formula21b24f29b629e46e59089dd57b897e150

//<公式> Formula423
public string Formula423(long j2_2_16_01,long j2_3_82_01)
{
string rv=string.Empty;
// There is no guard, so this check always returns "True" or "False", never "". Equal values pass:
// 7 and 7 give "True".
rv=((j2_2_16_01>=j2_3_82_01).ToString());
return rv;
}
//</公式> Formula423

//<公式> Formula1e3a504d16e9241179c29666f6bce5aa9
public string Formula1e3a504d16e9241179c29666f6bce5aa9(long j2_2_16_01)
{
string rv=string.Empty;
rv=((j2_2_16_01).ToString());
return rv;
}
//</公式> Formula1e3a504d16e9241179c29666f6bce5aa9

//<公式> Formula224aa1e1b9c0e4efda16a8e5458c49e4c
public string Formula224aa1e1b9c0e4efda16a8e5458c49e4c(long j2_3_82_01)
{
string rv=string.Empty;
rv=((j2_3_82_01).ToString());
return rv;
}
//</公式> Formula224aa1e1b9c0e4efda16a8e5458c49e4c

//<公式> Formula424
public string Formula424(long j2_2_16_01,long j2_3_82_01)
{
string rv=string.Empty;
// Any nonzero j2_2_16_01 triggers the check, including a negative one.
if(j2_2_16_01!=0){
// With j2_2_16_01 nonzero, j2_3_82_01 must be strictly positive, so 0 gives "False".
rv=((j2_3_82_01>0).ToString());
}
return rv;
}
//</公式> Formula424

//<公式> Formula1da6f381922f94c1aa042817319cd6144
public string Formula1da6f381922f94c1aa042817319cd6144(long j2_3_82_01)
{
string rv=string.Empty;
rv=((j2_3_82_01).ToString());
return rv;
}
//</公式> Formula1da6f381922f94c1aa042817319cd6144

//<公式> Formula2fee29ab2392e4a67977d65afc05da767
public string Formula2fee29ab2392e4a67977d65afc05da767(long j2_2_16_01)
{
string rv=string.Empty;
rv=((j2_2_16_01).ToString());
return rv;
}
//</公式> Formula2fee29ab2392e4a67977d65afc05da767

//<公式> Formula425
public string Formula425(long j2_3_82_01,long j2_2_16_01)
{
string rv=string.Empty;
// This mirrors Formula424 with the two fields swapped. A nonzero j2_3_82_01 requires j2_2_16_01 to
// be positive.
if(j2_3_82_01!=0){
rv=((j2_2_16_01>0).ToString());
}
return rv;
}
//</公式> Formula425

//<公式> Formula173d340bed23047c6abfbb0c0292ebd22
public string Formula173d340bed23047c6abfbb0c0292ebd22(long j2_2_02_01)
{
string rv=string.Empty;
rv=((j2_2_02_01).ToString());
return rv;
}
//</公式> Formula173d340bed23047c6abfbb0c0292ebd22

//<公式> Formula2c49158ab383d44fc875d9bc9b83b2f5e
public string Formula2c49158ab383d44fc875d9bc9b83b2f5e(long j2_2_03_01)
{
string rv=string.Empty;
rv=((j2_2_03_01).ToString());
return rv;
}
//</公式> Formula2c49158ab383d44fc875d9bc9b83b2f5e

//<公式> Formula354b29b7a946d422b8446d43a0f6a9278
public string Formula354b29b7a946d422b8446d43a0f6a9278(long j2_3_01_05)
{
string rv=string.Empty;
rv=((j2_3_01_05).ToString());
return rv;
}
//</公式> Formula354b29b7a946d422b8446d43a0f6a9278

//<公式> Formula461a23c74a0ff41f59eafdaba5aa6ab90
public string Formula461a23c74a0ff41f59eafdaba5aa6ab90(long j2_2_02_01)
{
string rv=string.Empty;
rv=((j2_2_02_01).ToString());
return rv;
}
//</公式> Formula461a23c74a0ff41f59eafdaba5aa6ab90

//<公式> Formula527212c93d6cf4756b6b552d4f8ad0ffc
public string Formula527212c93d6cf4756b6b552d4f8ad0ffc(long j2_3_01_05)
{
string rv=string.Empty;
rv=((j2_3_01_05).ToString());
return rv;
}
//</公式> Formula527212c93d6cf4756b6b552d4f8ad0ffc

//<公式> Formula426
public string Formula426(long j2_2_02_01,long j2_2_03_01,long j2_3_01_05)
{
string rv=string.Empty;
// Example: j2_2_02_01=50 and j2_2_03_01=40 pass the first term. If j2_3_01_05 is 0, the method
// returns "".
if(j2_2_02_01>j2_2_03_01&&j2_3_01_05!=0){
// Continuing the example, j2_3_01_05=50 gives "False" and 45 gives "True".
rv=((j2_2_02_01!=j2_3_01_05).ToString());
}
return rv;
}
//</公式> Formula426

//<公式> Formula155cc5a1302154914a4e67828cc1b5756
public string Formula155cc5a1302154914a4e67828cc1b5756(long j2_2_02_01,long j2_2_09_01)
{
string rv=string.Empty;
rv=((j2_2_02_01+j2_2_09_01).ToString());
return rv;
}
//</公式> Formula155cc5a1302154914a4e67828cc1b5756

//<公式> Formula20d28075a88754c4bb1f7e49abf343877
public string Formula20d28075a88754c4bb1f7e49abf343877(long j2_2_02_01,long j2_2_08_01)
{
string rv=string.Empty;
rv=((j2_2_02_01-j2_2_08_01).ToString());
return rv;
}
//</公式> Formula20d28075a88754c4bb1f7e49abf343877

//<公式> Formula3da6373c1895d46b1a8a3497638f05a68
public string Formula3da6373c1895d46b1a8a3497638f05a68(long j2_3_01_04)
{
string rv=string.Empty;
rv=((j2_3_01_04).ToString());
return rv;
}
//</公式> Formula3da6373c1895d46b1a8a3497638f05a68

//<公式> Formula45e0d0dd13fd647ba94b6b8c948bb5a7f
public string Formula45e0d0dd13fd647ba94b6b8c948bb5a7f(long j2_3_01_04)
{
string rv=string.Empty;
rv=((j2_3_01_04).ToString());
return rv;
}
//</公式> Formula45e0d0dd13fd647ba94b6b8c948bb5a7f

//<公式> Formula54a44d3b905db481a9e65d6cc8cfa548f
public string Formula54a44d3b905db481a9e65d6cc8cfa548f(long j2_2_02_01,long j2_2_09_01)
{
string rv=string.Empty;
rv=((j2_2_02_01+j2_2_09_01).ToString());
return rv;
}
//</公式> Formula54a44d3b905db481a9e65d6cc8cfa548f

//<公式> Formula427
public string Formula427(long j2_2_02_01,long j2_2_09_01,long j2_2_08_01,long j2_3_01_04)
{
string rv=string.Empty;
// Ignoring overflow, the first term is the same as j2_2_09_01+j2_2_08_01>0. For example, 40+5 >
// 40-3 holds, while 40+0 > 40-0 does not, and the second case returns "".
if(j2_2_02_01+j2_2_09_01>j2_2_02_01-j2_2_08_01&&j2_3_01_04!=0){
// The sum is recomputed here rather than reused. With j2_2_02_01=40 and j2_2_09_01=5,
// j2_3_01_04=45 gives "False" and 44 gives "True".
rv=((j2_3_01_04!=j2_2_02_01+j2_2_09_01).ToString());
}
return rv;
}
//</公式> Formula427

//<公式> Formula18b5b2aff033146259242bdf7b27b5efa
public string Formula18b5b2aff033146259242bdf7b27b5efa(long j2_2_02_01,long j2_3_01_03)
{
string rv=string.Empty;
// This difference is the left side of Formula428. For example, 100-92 gives "8".
rv=((j2_2_02_01-j2_3_01_03).ToString());
return rv;
}
//</公式> Formula18b5b2aff033146259242bdf7b27b5efa

//<公式> Formula2c415f0c065fb439dbfe3b61848d186cc
public string Formula2c415f0c065fb439dbfe3b61848d186cc(long j2_3_84_03)
{
string rv=string.Empty;
rv=((j2_3_84_03).ToString());
return rv;
}
//</公式> Formula2c415f0c065fb439dbfe3b61848d186cc

//<公式> Formula428
public string Formula428(long j2_2_02_01,long j2_3_01_03,long j2_3_84_03)
{
string rv=string.Empty;
// There is no guard, so the result is never "". Example: 100-92=8 compared with j2_3_84_03=8 gives
// "True", and with 7 gives "False".
rv=((j2_2_02_01-j2_3_01_03<=j2_3_84_03).ToString());
return rv;
}
//</公式> Formula428

//<公式> Formula10fce985e89be450c89d312b7c5b4cffe
public string Formula10fce985e89be450c89d312b7c5b4cffe(long j2_2_03_01,long j2_2_04_01,long j2_2_05_01,long j2_2_06_01,long j2_2_07_01,long j2_3_01_04)
{
string rv=string.Empty;
// Five terms are added and one is subtracted, all in long arithmetic, matching the left side of
// Formula429.
rv=((j2_2_03_01+j2_2_04_01+j2_2_05_01+j2_2_06_01+j2_2_07_01-j2_3_01_04).ToString());
return rv;
}
//</公式> Formula10fce985e89be450c89d312b7c5b4cffe

//<公式> Formula2db5926627b984448a9e70b3eea6dbdc9
public string Formula2db5926627b984448a9e70b3eea6dbdc9(long j2_3_84_04)
{
string rv=string.Empty;
rv=((j2_3_84_04).ToString());
return rv;
}
//</公式> Formula2db5926627b984448a9e70b3eea6dbdc9

//<公式> Formula429
public string Formula429(long j2_2_03_01,long j2_2_04_01,long j2_2_05_01,long j2_2_06_01,long j2_2_07_01,long j2_3_01_04,long j2_3_84_04)
{
string rv=string.Empty;
// Example: 100+10+5+3+2-110=10, compared with j2_3_84_04=10, gives "True". A j2_3_84_04 of 9 gives
// "False".
rv=((j2_2_03_01+j2_2_04_01+j2_2_05_01+j2_2_06_01+j2_2_07_01-j2_3_01_04<=j2_3_84_04).ToString());
return rv;
}
//</公式> Formula429

//<公式> Formula18d10a3af9ef34e39b206c26e3bb6ad0d
public string Formula18d10a3af9ef34e39b206c26e3bb6ad0d(long j2_2_03_01,long j2_3_01_05)
{
string rv=string.Empty;
rv=((j2_2_03_01-j2_3_01_05).ToString());
return rv;
}
//</公式> Formula18d10a3af9ef34e39b206c26e3bb6ad0d

//<公式> Formula2440497860336493ca29b1a69e3680160
public string Formula2440497860336493ca29b1a69e3680160(long j2_3_84_05)
{
string rv=string.Empty;
rv=((j2_3_84_05).ToString());
return rv;
}
//</公式> Formula2440497860336493ca29b1a69e3680160

//<公式> Formula430
public string Formula430(long j2_2_03_01,long j2_3_01_05,long j2_3_84_05)
{
string rv=string.Empty;
// There is no guard. Example: 100-96=4 compared with j2_3_84_05=5 gives "True".
rv=((j2_2_03_01-j2_3_01_05<=j2_3_84_05).ToString());
return rv;
}
//</公式> Formula430

//<公式> Formula11b8e637b135e4701936788c9a890f069
public string Formula11b8e637b135e4701936788c9a890f069(long j2_3_66_01)
{
string rv=string.Empty;
rv=((j2_3_66_01).ToString());
return rv;
}
//</公式> Formula11b8e637b135e4701936788c9a890f069

//<公式> Formula453
public string Formula453(string xxlbdm,long j2_3_66_01)
{
string rv=string.Empty;
// The guard applies only to the exact codes "91" or "941", while Formula4071 uses "91" or "92".
if(xxlbdm=="91"||xxlbdm=="941"){
rv=((j2_3_66_01==0).ToString());
}
return rv;
}
//</公式> Formula453

//<公式> Formula1c02847ba094c4a32accb686e57bd2bb8
public string Formula1c02847ba094c4a32accb686e57bd2bb8(long j2_3_85_01)
{
string rv=string.Empty;
rv=((j2_3_85_01).ToString());
return rv;
}
//</公式> Formula1c02847ba094c4a32accb686e57bd2bb8

//<公式> Formula456
public string Formula456(string dqdm,long j2_3_85_01)
{
string rv=string.Empty;
// The first four characters returned by subs(dqdm,1,4) must equal one of the two literals. Any
// other value returns "".
if(subs(dqdm,1,4)=="6553"||subs(dqdm,1,4)=="2327"){
rv=((j2_3_85_01>0).ToString());
}
return rv;
}
//</公式> Formula456

//<公式> Formula1f05637e5f01346e7af29e5d75ebb4482
public string Formula1f05637e5f01346e7af29e5d75ebb4482(long j2_3_20_01)
{
string rv=string.Empty;
rv=((j2_3_20_01).ToString());
return rv;
}
//</公式> Formula1f05637e5f01346e7af29e5d75ebb4482

//<公式> Formula457
public string Formula457(string xxlbdm,long j2_3_20_01)
{
string rv=string.Empty;
// Here two characters are taken with subs(xxlbdm,1,2), so longer codes that share that prefix also
// match.
if(subs(xxlbdm,1,2)=="42"||subs(xxlbdm,1,2)=="62"){
rv=((j2_3_20_01==0).ToString());
}
return rv;
}
//</公式> Formula457

//<公式> Formula158c43a2e729d41239f72490dbffebc31
public string Formula158c43a2e729d41239f72490dbffebc31(long j2_3_22_01,long j2_3_24_01)
{
string rv=string.Empty;
rv=((j2_3_22_01+j2_3_24_01).ToString());
return rv;
}
//</公式> Formula158c43a2e729d41239f72490dbffebc31

//<公式> Formula459
public string Formula459(string xxlbdm,long j2_3_22_01,long j2_3_24_01)
{
string rv=string.Empty;
// Only the exact code "8" applies, and the two counts must add up to zero.
if(xxlbdm=="8"){
rv=((j2_3_22_01+j2_3_24_01==0).ToString());
}
return rv;
}
//</公式> Formula459

//<公式> Formula3ed634e9d44574df69a91b6cbb1b206b7
public string Formula3ed634e9d44574df69a91b6cbb1b206b7(long j2_3_65_01)
{
string rv=string.Empty;
rv=((j2_3_65_01).ToString());
return rv;
}
//</公式> Formula3ed634e9d44574df69a91b6cbb1b206b7

//<公式> Formula4f35312f91b09486091b6041fd993df84
public string Formula4f35312f91b09486091b6041fd993df84(long j2_3_30_01)
{
string rv=string.Empty;
// Multiplying a long by 0.4 promotes the result to double. For example, 45 gives "18", while a
// fractional result is printed with the current culture's decimal separator.
rv=((j2_3_30_01*0.4).ToString());
return rv;
}
//</公式> Formula4f35312f91b09486091b6041fd993df84

//<公式> Formula463
public string Formula463(long j2_3_65_01,long j2_3_30_01)
{
string rv=string.Empty;
// The comparison is done in double. Example: 25 <= 60*0.4=24 gives "False", and 24 gives "True".
rv=((j2_3_65_01<=j2_3_30_01*0.4).ToString());
return rv;
}
//</公式> Formula463

//<公式> Formula1b5fff3d04cfa4cbb9e64041ebf1bcdc3
public string Formula1b5fff3d04cfa4cbb9e64041ebf1bcdc3(long j2_3_83_01)
{
string rv=string.Empty;
rv=((j2_3_83_01).ToString());
return rv;
}
//</公式> Formula1b5fff3d04cfa4cbb9e64041ebf1bcdc3

//<公式> Formula258250f37831c461cac91a2c9f218ce2b
public string Formula258250f37831c461cac91a2c9f218ce2b(long j2_3_01_01)
{
string rv=string.Empty;
// This is the right side of Formula464. For example, 50*0.4 gives "20".
rv=((j2_3_01_01*0.4).ToString());
return rv;
}
//</公式> Formula258250f37831c461cac91a2c9f218ce2b

//<公式> Formula464
public string Formula464(long j2_3_83_01,long j2_3_01_01)
{
string rv=string.Empty;
// Example: j2_3_83_01=20 with j2_3_01_01=50 gives "True", and 21 gives "False".
rv=((j2_3_83_01<=j2_3_01_01*0.4).ToString());
return rv;
}
//</公式> Formula464

//<公式> Formula18d14333bf37343aebe17bda98bd41a80
public string Formula18d14333bf37343aebe17bda98bd41a80(long j2_3_68_01)
{
string rv=string.Empty;
rv=((j2_3_68_01).ToString());
return rv;
}
//</公式> Formula18d14333bf37343aebe17bda98bd41a80

//<公式> Formula255efda1b888d46a0b70366f62d68dc9e
public string Formula255efda1b888d46a0b70366f62d68dc9e(long j2_3_88_01)
{
string rv=string.Empty;
rv=((j2_3_88_01).ToString());
return rv;
}
//</公式> Formula255efda1b888d46a0b70366f62d68dc9e

//<公式> Formula465
public string Formula465(long j2_3_68_01,long j2_3_88_01)
{
string rv=string.Empty;
// There is no guard. Equal counts pass, and only j2_3_68_01 greater than j2_3_88_01 yields
// "False".
rv=((j2_3_68_01<=j2_3_88_01).ToString());
return rv;
}
//</公式> Formula465

//<公式> Formula17033329bc3c94a25abdb934d495ca2f1
public string Formula17033329bc3c94a25abdb934d495ca2f1(long j2_3_20_all)
{
string rv=string.Empty;
rv=((j2_3_20_all).ToString());
return rv;
}
//</公式> Formula17033329bc3c94a25abdb934d495ca2f1

//<公式> Formula2db343bac014248ceae7ecf52b3e0a395
public string Formula2db343bac014248ceae7ecf52b3e0a395(long j2_3_21_all,long j2_3_22_all,long j2_3_23_all,long j2_3_24_all)
{
string rv=string.Empty;
// This four-term total is the value Formula466 requires to be positive.
rv=((j2_3_21_all+j2_3_22_all+j2_3_23_all+j2_3_24_all).ToString());
return rv;
}
//</公式> Formula2db343bac014248ceae7ecf52b3e0a395

//<公式> Formula466
public string Formula466(long j2_3_20_all,long j2_3_21_all,long j2_3_22_all,long j2_3_23_all,long j2_3_24_all)
{
string rv=string.Empty;
// When j2_3_20_all is zero or negative, the method returns "" and the sum is not tested.
if(j2_3_20_all>0){
// Example: j2_3_20_all=5 with parts 0,0,0,0 gives "False", and with 0,2,0,0 gives "True".
rv=((j2_3_21_all+j2_3_22_all+j2_3_23_all+j2_3_24_all>0).ToString());
}
return rv;
}
//</公式> Formula466

//<公式> Formula19fd40f3b4c1644eda435a93c779d8668
public string Formula19fd40f3b4c1644eda435a93c779d8668(long j2_3f_20_all)
{
string rv=string.Empty;
rv=((j2_3f_20_all).ToString());
return rv;
}
//</公式> Formula19fd40f3b4c1644eda435a93c779d8668

//<公式> Formula2d50c5c112ea6459da1e79b40e3e36902
public string Formula2d50c5c112ea6459da1e79b40e3e36902(long j2_3f_21_all,long j2_3f_22_all,long j2_3f_23_all,long j2_3f_24_all)
{
string rv=string.Empty;
rv=((j2_3f_21_all+j2_3f_22_all+j2_3f_23_all+j2_3f_24_all).ToString());
return rv;
}
//</公式> Formula2d50c5c112ea6459da1e79b40e3e36902

//<公式> Formula4661
public string Formula4661(long j2_3f_20_all,long j2_3f_21_all,long j2_3f_22_all,long j2_3f_23_all,long j2_3f_24_all)
{
string rv=string.Empty;
// This is the same rule as Formula466, applied to the j2_3f_ fields.
if(j2_3f_20_all>0){
rv=((j2_3f_21_all+j2_3f_22_all+j2_3f_23_all+j2_3f_24_all>0).ToString());
}
return rv;
}
//</公式> Formula4661

//<公式> Formula1b9a9c9b8c2b94885b9c7c85166fc6f39
public string Formula1b9a9c9b8c2b94885b9c7c85166fc6f39(long j2_3_85_01)
{
string rv=string.Empty;
rv=((j2_3_85_01).ToString());
return rv;
}
//</公式> Formula1b9a9c9b8c2b94885b9c7c85166fc6f39

//<公式> Formula478
public string Formula478(string lsgxdm,long j2_3_85_01)
{
string rv=string.Empty;
// The check runs only when compare, given lsgxdm and the four listed codes, returns something
// other than "0".
if(compare(lsgxdm,new string[]{"11","12","21","22"})!="0"){
rv=((j2_3_85_01>0).ToString());
}
return rv;
}
//</公式> Formula478

//<公式> Formula1c09d2a497849487788799c6fc7bce3c2
public string Formula1c09d2a497849487788799c6fc7bce3c2(long j2_4_07_01)
{
string rv=string.Empty;
rv=((j2_4_07_01).ToString());
return rv;
}
//</公式> Formula1c09d2a497849487788799c6fc7bce3c2

//<公式> Formula28186d901baaf4df0a1955a4b06e8cf40
public string Formula28186d901baaf4df0a1955a4b06e8cf40(long j2_4_01_01)
{
string rv=string.Empty;
// The ×0.3 result is a double. For example, 10 gives "3".
rv=((j2_4_01_01*0.3).ToString());
return rv;
}
//</公式> Formula28186d901baaf4df0a1955a4b06e8cf40

//<公式> Formula483
public string Formula483(long j2_4_07_01,long j2_4_01_01)
{
string rv=string.Empty;
// Example: j2_4_07_01=3 with j2_4_01_01=10 gives "True", since 3 <= 3.0, while 4 gives "False".
rv=((j2_4_07_01<=j2_4_01_01*0.3).ToString());
return rv;
}
//</公式> Formula483

//<公式> Formula1493f5b15158b41738ca5b281a67f79e9
public string Formula1493f5b15158b41738ca5b281a67f79e9(long j2_4_12_01)
{
string rv=string.Empty;
rv=((j2_4_12_01).ToString());
return rv;
}
//</公式> Formula1493f5b15158b41738ca5b281a67f79e9

//<公式> Formula2555e42502c144ed78f9c8e4dd11ed05a
public string Formula2555e42502c144ed78f9c8e4dd11ed05a(long j2_4_08_01)
{
string rv=string.Empty;
rv=((j2_4_08_01*0.3).ToString());
return rv;
}
//</公式> Formula2555e42502c144ed78f9c8e4dd11ed05a

//<公式> Formula484
public string Formula484(long j2_4_12_01,long j2_4_08_01)
{
string rv=string.Empty;
// Example: j2_4_08_01=20 allows j2_4_12_01 up to 6, so 6 gives "True" and 7 gives "False".
rv=((j2_4_12_01<=j2_4_08_01*0.3).ToString());
return rv;
}
//</公式> Formula484

//<公式> Formula1fe0006c4bd884701a82019798694fd0a
public string Formula1fe0006c4bd884701a82019798694fd0a(long j2_4_01_01)
{
string rv=string.Empty;
rv=((j2_4_01_01).ToString());
return rv;
}
//</公式> Formula1fe0006c4bd884701a82019798694fd0a

//<公式> Formula485
public string Formula485(string lsgxdm,string xxlbdm,long j2_4_01_01)
{
string rv=string.Empty;
// The outer guard rejects only "25". A null lsgxdm passes, because != with null compares without
// throwing.
if(lsgxdm!="25"){
// The inner guard names four exact codes. An input that fails either guard returns "".
if(xxlbdm=="413"||xxlbdm=="414"||xxlbdm=="416"||xxlbdm=="61"){
rv=((j2_4_01_01==0).ToString());
}
}
return rv;
}
//</公式> Formula485

//<公式> Formula12e2d2a08b2424cf09b983658bc49e5c4
public string Formula12e2d2a08b2424cf09b983658bc49e5c4(long j2_4_02_01)
{
string rv=string.Empty;
rv=((j2_4_02_01).ToString());
return rv;
}
//</公式> Formula12e2d2a08b2424cf09b983658bc49e5c4

//<公式> Formula489
public string Formula489(string lsgxdm,string xxlbdm,long j2_4_02_01)
{
string rv=string.Empty;
if(compare(lsgxdm,new string[]{"11","12","21","22"})!="0"){
// This set is the one in Formula485 plus "71". The outer condition here uses compare instead of a
// plain inequality.
if(xxlbdm=="413"||xxlbdm=="414"||xxlbdm=="416"||xxlbdm=="61"||xxlbdm=="71"){
rv=((j2_4_02_01==0).ToString());
}
}
return rv;
}
//</公式> Formula489

//<公式> Formula127539b93e152425aad7fee1f6e6ce1cf
public string Formula127539b93e152425aad7fee1f6e6ce1cf(long j2_1_09_01,long j2_1_17_01)
{
string rv=string.Empty;
rv=((j2_1_09_01+j2_1_17_01).ToString());
return rv;
}
//</公式> Formula127539b93e152425aad7fee1f6e6ce1cf

//<公式> Formula2a95b42eb93ff42ee827559000fe65b60
public string Formula2a95b42eb93ff42ee827559000fe65b60(long j2_4_01_01,long j2_4_13_01)
{
string rv=string.Empty;
rv=((j2_4_01_01+j2_4_13_01).ToString());
return rv;
}
//</公式> Formula2a95b42eb93ff42ee827559000fe65b60

//<公式> Formula492
public string Formula492(string lsgxdm,string xxlbdm,long j2_1_09_01,long j2_1_17_01,long j2_4_01_01,long j2_4_13_01)
{
string rv=string.Empty;
// There are three nested conditions, and all must hold before the final equality is evaluated. The
// first one failing returns "" regardless of the counts.
if(compare(lsgxdm,new string[]{"11","12","21","22"})!="0"){
if(xxlbdm=="412"||xxlbdm=="415"){
// The j2_1 pair must sum to zero. Only then must the j2_4 pair also sum to zero: 0 and 0 give
// "True", and 0 and 1 give "False".
if(j2_1_09_01+j2_1_17_01==0){
rv=((j2_4_01_01+j2_4_13_01==0).ToString());
}
}
}
return rv;
}
//</公式> Formula492

//<公式> Formula1ed79a66ea95143758e65b6b7b47c5b46
public string Formula1ed79a66ea95143758e65b6b7b47c5b46(long j2_1_09_01,long j2_1_17_01)
{
string rv=string.Empty;
rv=((j2_1_09_01+j2_1_17_01).ToString());
return rv;
}
//</公式> Formula1ed79a66ea95143758e65b6b7b47c5b46

//<公式> Formula27f7fbd31b12a4507af512633e306929e
public string Formula27f7fbd31b12a4507af512633e306929e(long j2_4_01_01,long j2_4_13_01)
{
string rv=string.Empty;
rv=((j2_4_01_01+j2_4_13_01).ToString());
return rv;
}
//</公式> Formula27f7fbd31b12a4507af512633e306929e

//<公式> Formula493
public string Formula493(string lsgxdm,string dqdm,string xxlbdm,long j2_1_09_01,long j2_1_17_01,long j2_4_01_01,long j2_4_13_01)
{
string rv=string.Empty;
// This is the same zero-pair rule as Formula492, but it requires lsgxdm to be exactly "14" and
// dqdm to match one of the two prefixes checked in Formula456.
if(lsgxdm=="14"){
if(subs(dqdm,1,4)=="6553"||subs(dqdm,1,4)=="2327"){
if(xxlbdm=="412"||xxlbdm=="415"){
if(j2_1_09_01+j2_1_17_01==0){
rv=((j2_4_01_01+j2_4_13_01==0).ToString());
}
}
}
}
return rv;
}
//</公式> Formula493

//<公式> Formula1c149f72e6d2e4f739488fd47d63c5085
public string Formula1c149f72e6d2e4f739488fd47d63c5085(long j2_1_16_01)
{
string rv=string.Empty;
rv=((j2_1_16_01).ToString());
return rv;
}
//</公式> Formula1c149f72e6d2e4f739488fd47d63c5085

//<公式> Formula29bb9110bc86c4377bd64dc1b316b48e2
public string Formula29bb9110bc86c4377bd64dc1b316b48e2(double j2_1_30_01,double j2_1_16_01)
{
string rv=string.Empty;
// This is the ratio shared by Formula309 and Formula310. Without their guards, a zero j2_1_16_01
// yields infinity or NaN text.
rv=((j2_1_30_01/j2_1_16_01).ToString());
return rv;
}
//</公式> Formula29bb9110bc86c4377bd64dc1b316b48e2

//<公式> Formula309
public string Formula309(string xxlbdm,double j2_1_16_01,double j2_1_30_01)
{
string rv=string.Empty;
// subs(xxlbdm,1,1) must equal "2", the exact code "24" is excluded, and j2_1_16_01>0 keeps the
// division finite.
if(subs(xxlbdm,1,1)=="2"&&xxlbdm!="24"&&j2_1_16_01>0){
// The lower bound is exclusive and the upper bound inclusive. 300/30=10 gives "False", 600/30=20
// gives "True", and 2700/30=90 gives "True".
rv=((j2_1_30_01/j2_1_16_01>10&&j2_1_30_01/j2_1_16_01<=90).ToString());
}
return rv;
}
//</公式> Formula309

//<公式> Formula17b7bad2357b24e45bcfb116e8561ba6a
public string Formula17b7bad2357b24e45bcfb116e8561ba6a(long j2_1_16_01)
{
string rv=string.Empty;
rv=((j2_1_16_01).ToString());
return rv;
}
//</公式> Formula17b7bad2357b24e45bcfb116e8561ba6a

//<公式> Formula2f1f1eccc2c374d74892f6a9e5f6089e8
public string Formula2f1f1eccc2c374d74892f6a9e5f6089e8(double j2_1_30_01,double j2_1_16_01)
{
string rv=string.Empty;
rv=((j2_1_30_01/j2_1_16_01).ToString());
return rv;
}
//</公式> Formula2f1f1eccc2c374d74892f6a9e5f6089e8

//<公式> Formula310
public string Formula310(double j2_1_16_01,string xxlbdm,double j2_1_30_01)
{
string rv=string.Empty;
if(j2_1_16_01>0){
// Three single-character prefixes are accepted, and the guard on j2_1_16_01 is checked first in
// the outer if.
if(subs(xxlbdm,1,1)=="4"||subs(xxlbdm,1,1)=="6"||subs(xxlbdm,1,1)=="8"){
// Example: 150/30=5 gives "False", because the lower bound is exclusive, and 1500/30=50 gives
// "True".
rv=((j2_1_30_01/j2_1_16_01>5&&j2_1_30_01/j2_1_16_01<=50).ToString());
}
}
return rv;
}
//</公式> Formula310

//<公式> Formula180d69e8f9bb443449124aa7224d80395
public string Formula180d69e8f9bb443449124aa7224d80395(long j2_1_02_01,long j2_1_04_01)
{
string rv=string.Empty;
rv=((j2_1_02_01+j2_1_04_01).ToString());
return rv;
}
//</公式> Formula180d69e8f9bb443449124aa7224d80395

//<公式> Formula23f1b7cb392c44c4c9c1177eb816eca63
public string Formula23f1b7cb392c44c4c9c1177eb816eca63(double j2_3_03_01,double j2_3_07_01,double j2_3_11_01,double j2_1_02_01,double j2_1_04_01)
{
string rv=string.Empty;
// The denominator weights j2_1_02_01 by 8 and j2_1_04_01 by 4, then divides by 12, all in double.
// For example, 10 and 3 give 92/12≈7.667.
rv=(((j2_3_03_01-j2_3_07_01-j2_3_11_01)/((j2_1_02_01*8+j2_1_04_01*4)/12)).ToString());
return rv;
}
//</公式> Formula23f1b7cb392c44c4c9c1177eb816eca63

//<公式> Formula364
public string Formula364(double j2_1_02_01,double j2_1_04_01,string lsgxdm,double j2_3_03_01,double j2_3_07_01,double j2_3_11_01)
{
string rv=string.Empty;
// With non-negative inputs, a positive sum makes the weighted denominator positive, so the ratio
// in the check stays finite.
if(j2_1_02_01+j2_1_04_01>0){
if(compare(lsgxdm,new string[]{"11","12","21","22"})!="0"){
// Both bounds are exclusive. Example: (500000-30000-10000)/(92/12) = 460000*12/92 = 60000 gives
// "True", while a value of exactly 12000 gives "False".
rv=(((j2_3_03_01-j2_3_07_01-j2_3_11_01)/((j2_1_02_01*8+j2_1_04_01*4)/12)>12000&&(j2_3_03_01-j2_3_07_01-j2_3_11_01)/((j2_1_02_01*8+j2_1_04_01*4)/12)<120000).ToString());
}
}
return rv;
}
//</公式> Formula364

//<公式> Formula1f7520fe486024af88715bb7001077a2c
public string Formula1f7520fe486024af88715bb7001077a2c(long j2_2_13_01,long j2_2_25_01)
{
string rv=string.Empty;
rv=((j2_2_13_01+j2_2_25_01).ToString());
return rv;
}
//</公式> Formula1f7520fe486024af88715bb7001077a2c

//<公式> Formula2b1453023fba24d21803b2a4c42d0b364
public string Formula2b1453023fba24d21803b2a4c42d0b364(long j2_2_13_01,long j2_2_25_01)
{
string rv=string.Empty;
// This product is the value Formula392 tests. It overflows sooner than a sum on large inputs.
rv=((j2_2_13_01*j2_2_25_01).ToString());
return rv;
}
//</公式> Formula2b1453023fba24d21803b2a4c42d0b364

//<公式> Formula392
public string Formula392(long j2_2_13_01,long j2_2_25_01)
{
string rv=string.Empty;
// If the sum is zero or negative, the method returns "" without testing the product.
if(j2_2_13_01+j2_2_25_01>0){
// The product must be positive. Example: 3 and 0 sum to 3 but multiply to 0, which gives "False",
// while 3 and 2 give "True".
rv=((j2_2_13_01*j2_2_25_01>0).ToString());
}
return rv;
}
//</公式> Formula392

//<公式> Formula104aaa777c8364e67a88ae225df7fcc87
public string Formula104aaa777c8364e67a88ae225df7fcc87(long j2_1_24_01)
{
string rv=string.Empty;
rv=((j2_1_24_01).ToString());
return rv;
}
//</公式> Formula104aaa777c8364e67a88ae225df7fcc87

//<公式> Formula2b1a8d2a1cbb84e4ab7feb8c12a0c3982
public string Formula2b1a8d2a1cbb84e4ab7feb8c12a0c3982(long j2_1_25_01,long j2_1_26_01,long j2_1_27_01)
{
string rv=string.Empty;
rv=((j2_1_25_01+j2_1_26_01+j2_1_27_01).ToString());
return rv;
}
//</公式> Formula2b1a8d2a1cbb84e4ab7feb8c12a0c3982

//<公式> Formula853
public string Formula853(long j2_1_24_01,long j2_1_25_01,long j2_1_26_01,long j2_1_27_01)
{
string rv=string.Empty;
// A zero or negative j2_1_24_01 returns "".
if(j2_1_24_01>0){
// With j2_1_24_01 positive, at least a positive total of the three counts is needed. For example,
// 0,0,1 gives "True".
rv=((j2_1_25_01+j2_1_26_01+j2_1_27_01>0).ToString());
}
return rv;
}
//</公式> Formula853

//<公式> Formula1a01db3b91d90420b830c0b5372b6ac63
public string Formula1a01db3b91d90420b830c0b5372b6ac63(long j2_1_01_01)
{
string rv=string.Empty;
rv=((j2_1_01_01).ToString());
return rv;
}
//</公式> Formula1a01db3b91d90420b830c0b5372b6ac63

//<公式> Formula2f9eb57b9dac5419a9c12039efa0dc903
public string Formula2f9eb57b9dac5419a9c12039efa0dc903(long j2_1_24_01)
{
string rv=string.Empty;
rv=((j2_1_24_01).ToString());
return rv;
}
//</公式> Formula2f9eb57b9dac5419a9c12039efa0dc903

//<公式> Formula36ae16cadc1ac4b39817229f9233fdf62
public string Formula36ae16cadc1ac4b39817229f9233fdf62(double j2_1_32_01,double j2_1_33_01,double j2_1_31_01)
{
string rv=string.Empty;
// The two numerator fields are summed before dividing by j2_1_31_01. For example, (3+1)/8 gives
// "0.5", and a zero divisor yields infinity or NaN text.
rv=(((j2_1_32_01+j2_1_33_01)/j2_1_31_01).ToString());
return rv;
}
//</公式> Formula36ae16cadc1ac4b39817229f9233fdf62
}

} //namespace end
