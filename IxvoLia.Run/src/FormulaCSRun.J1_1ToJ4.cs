using System;

namespace IxvoLia.Run
{
    public partial class FormulaCSRun:MarshalByRefObject
    {
        /// <summary>
        /// J2.1.08.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulaad7daa9507e6497799ff3a7d2db1bf7f4d34c82dc65040e491a306607515e1aa(double j2_1_08_01)
        {
            // Every pass-through method follows this shape: retValue starts as string.Empty and is
            // then overwritten, so the empty default never reaches the caller here.
            // double.ToString uses the current culture, so 12.5 may come back as "12,5" under a
            // culture with a comma decimal separator, and NaN or infinities come back as that
            // culture's symbols.
            string retValue = string.Empty;
            retValue = j2_1_08_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.16.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula892677cd7dd14360a92a3609bddec461c9a9f415947a4800b9bb62943bdc0b63(double j2_1_16_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_16_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当16大于0时，16小于等于08
        /// </summary>
        /// <returns></returns>
        public string Formula923(double j2_1_16_01,double j2_1_08_01)
        {
            string retValue = string.Empty;
            // Subtracting 0.00001 before comparing with zero makes the rule apply only when 16 is
            // above 0.00001. For example, 16 = 0.000005 fails the guard and the method returns
            // string.Empty, meaning the rule does not apply rather than that it failed.
            if(j2_1_16_01 - 0.00001 > 0)
	        {
                // 08 may fall below 16 by up to 0.00001 and still pass. For example, 16 = 5 and 08
                // = 4.999995 give -0.000005, which is not below -0.00001, so the result is "True";
                // 08 = 4.9 gives "False".
                retValue  =  (j2_1_08_01 - j2_1_16_01 >= -0.00001).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J2.1.17.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulae19f17422bad40798c14bd0195bfc2e0ee205f801ba44029ad3033b02cd66b17(double j2_1_17_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_17_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.09.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulada07877e130442318d89594c6506bb39dcb9ac250a374133baf6114f20558a42(double j2_1_09_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_09_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.17.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula7b196ad52f954e0980e747d8f13e814268ed18ba39b24099af43b600a660ccfa(double j2_1_17_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_17_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当17大于0时，17小于等于09
        /// </summary>
        /// <returns></returns>
        public string Formula924(double j2_1_17_01,double j2_1_09_01)
        {
            string retValue = string.Empty;
            // Same guarded shape as Formula923, with 17 as the guard and 09 as the upper bound.
            // For example, 17 = 10 and 09 = 10 give a difference of 0, so the result is "True"; 09
            // = 9.99 gives "False"; 17 = 0 gives string.Empty.
            if(j2_1_17_01 - 0.00001 > 0)
	        {
                retValue  =  (j2_1_09_01 - j2_1_17_01 >= -0.00001).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J2.1.18.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula0bdc34f25dc5447eb9967877fa5fbf894c39b5408e954359ba2a4e6b2a10e7b2(double j2_1_18_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_18_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.10.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula95ac64fd00b8422c8dd90ddd3e8b5bfbac930db66f23424b9231966101a9e6cd(double j2_1_10_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_10_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.18.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula7166d959b36940d5a30bdec690508262d2b9bc2e6337485ba0b4bed5bcc7c231(double j2_1_18_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_18_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当18大于0时，18小于等于10
        /// </summary>
        /// <returns></returns>
        public string Formula925(double j2_1_18_01,double j2_1_10_01)
        {
            string retValue = string.Empty;
            // Only a value of 18 above 0.00001 lets the comparison run; zero, negatives and tiny
            // positives all leave string.Empty.
            if(j2_1_18_01 - 0.00001 > 0)
	        {
                // For example, 18 = 7 and 10 = 12 give 5, which is at least -0.00001, so the
                // result is "True".
                retValue  =  (j2_1_10_01 - j2_1_18_01 >= -0.00001).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J2.1.19.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulaaf09809dae50432897150a8775d8f8d30f138db8476842618d094ea4ba9d1787(double j2_1_19_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_19_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.11.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula302ddea13b8f4d09b72a2cc288652d73597bafd0bf214040bdc1057ede3b3f60(double j2_1_11_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_11_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.19.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulab8883618f1cc40cf9a423bfe4490dd1d0037a9c4112d4f069d785719833e5762(double j2_1_19_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_19_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当19大于0时，19小于等于11
        /// </summary>
        /// <returns></returns>
        public string Formula926(double j2_1_19_01,double j2_1_11_01)
        {
            string retValue = string.Empty;
            if(j2_1_19_01 - 0.00001 > 0)
	        {
                // For example, 19 = 3 and 11 = 2.5 give -0.5, below -0.00001, so the result is
                // "False"; with 19 at zero the method returns string.Empty instead.
                retValue  =  (j2_1_11_01 - j2_1_19_01 >= -0.00001).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J2.1.28.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulace6beda9d78f4c6e8c4eb479f0f7e06d5c3d81d2d7f142d0879fea43e71bc045(double j2_1_28_01)
        {
            // Echoes J2.1.28.01. The same item is summed with 16 in the helper used alongside
            // Formula944.
            string retValue = string.Empty;
            retValue = j2_1_28_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.20.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula70a89b96894448d19a14cc098383bec12bd95672f2ab4c1abce215b8c2222ba4(double j2_1_20_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_20_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.28.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula91d20afe55e3455ea491490ae450787a94eb7fe0a70a4b089471f7dcaf812862(double j2_1_28_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_28_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当28大于0时，28小于等于20
        /// </summary>
        /// <returns></returns>
        public string Formula927(double j2_1_28_01,double j2_1_20_01)
        {
            string retValue = string.Empty;
            if(j2_1_28_01 - 0.00001 > 0)
	        {
                // 20 must be at least 28 within the tolerance. For example, 28 = 100 and 20 =
                // 99.999995 give "True" because the shortfall of 0.000005 lies inside 0.00001.
                retValue  =  (j2_1_20_01 - j2_1_28_01 >= -0.00001).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J2.1.29.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula2c9731c5b29a452fb08c4ad1328bbfeb0e23b86ab53c4842ad3266c110c7cf2c(double j2_1_29_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_29_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.21.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula663b591b845b410fb9cc43c492c933d6d3bae1fd40b24bc2bf991efbe1f62d51(double j2_1_21_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_21_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.29.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula5d1f8ad99e834a83afd7c4e9d8a88dd49ff0dd44cee24c2aaf12db402d46a6f6(double j2_1_29_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_29_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当29大于0时，29小于等于21
        /// </summary>
        /// <returns></returns>
        public string Formula928(double j2_1_29_01,double j2_1_21_01)
        {
            string retValue = string.Empty;
            if(j2_1_29_01 - 0.00001 > 0)
	        {
                // For example, 29 = 4 and 21 = 6 give 2, so the result is "True"; 29 = -4 fails
                // the guard and the result is string.Empty.
                retValue  =  (j2_1_21_01 - j2_1_29_01 >= -0.00001).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J2.1.30.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula056023d8e6ce44e3a8a171f2e83a2d5db78c5330095640ab8797446778010915(double j2_1_30_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_30_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.22.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula521675db64ce4308b24161aa2130368b2e90d31adfe64e91b7f56e129fa147c8(double j2_1_22_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_22_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.30.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulae910357fcb414bd384be53dc2ce3b6fd88999a59336844068f92afa50465490b(double j2_1_30_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_30_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当30大于0时，30小于等于22
        /// </summary>
        /// <returns></returns>
        public string Formula929(double j2_1_30_01,double j2_1_22_01)
        {
            string retValue = string.Empty;
            if(j2_1_30_01 - 0.00001 > 0)
	        {
                // With 30 above 0.00001, the result is "True" only when 22 is not below 30 by more
                // than 0.00001. For example, 30 = 1 and 22 = 0 give "False".
                retValue  =  (j2_1_22_01 - j2_1_30_01 >= -0.00001).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J2.1.31.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulae913e39bb6b843d7b9ff18477a3af1f260ad6d724c294c7e879b286f934b702f(double j2_1_31_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_31_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.23.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulae4e365fb062c44708a8f3879cde7a5f9b566b177d6c741bbb3b41ef3ccd2c6d7(double j2_1_23_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_23_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.31.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula41ba6d6b649549cbbc86f9a92e31b505319c9d5f88ae4af0ac3da55ce431190b(double j2_1_31_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_31_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当31大于0时，31小于等于23
        /// </summary>
        /// <returns></returns>
        public string Formula930(double j2_1_31_01,double j2_1_23_01)
        {
            string retValue = string.Empty;
            if(j2_1_31_01 - 0.00001 > 0)
	        {
                // For example, 31 = 2 and 23 = 2.000001 give 0.000001, so the result is "True".
                retValue  =  (j2_1_23_01 - j2_1_31_01 >= -0.00001).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J2.1.02.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula1c2fa01f9ee7f44cd8d451048c876e6fe(double j2_1_02_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_02_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.07.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula3bfa48cab4ad84df4be1c0eacb21b5e34(double j2_1_07_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_07_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当02等于0时，07等于0
        /// </summary>
        /// <returns></returns>
        public string Formula320(double j2_1_02_01,double j2_1_07_01)
        {
            string retValue = string.Empty;
            // Math.Abs makes the guard two-sided: any 02 within ±0.00001 of zero counts as zero,
            // so -0.000003 triggers the rule as well as 0.
            if (System.Math.Abs(j2_1_02_01 - 0) < 0.00001)
            {
                // 07 must also lie within ±0.00001 of zero. For example, 02 = 0 and 07 = 0.00002
                // give "False"; 02 = 1 gives string.Empty whatever 07 is.
                retValue = (System.Math.Abs(j2_1_07_01 - 0) < 0.00001).ToString();
            }
            return retValue;
        }

        /// <summary>
        /// J2.1.01.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula1ddec84376f5640a1b40e86e995d8940d(double j2_1_01_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_01_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.40.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula2bf3e24b7d8b14c358b4b31f039f6801f(double j2_1_40_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_40_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 学校类别不为91、92、931至934及8，且01等于0时，40小于400000
        /// </summary>
        /// <returns></returns>
        public string Formula897(string xxlbdm,double j2_1_01_01,double j2_1_40_01)
        {
            string retValue = string.Empty;
            // The category codes are compared as exact, case-sensitive strings, so "0931" or "91 "
            // are not excluded, and a null xxlbdm differs from every literal and passes these
            // checks. The rule then applies only when 01 is within ±0.00001 of zero.
            if (xxlbdm != "91" && xxlbdm != "92" && xxlbdm != "931" && xxlbdm != "932" && xxlbdm != "933" && xxlbdm != "934" && xxlbdm != "8" && System.Math.Abs(j2_1_01_01 - 0) < 0.00001)
            {
                // The bound is strict with the tolerance on the passing side: 40 = 399999.99 gives
                // "True", while 399999.999995 gives -0.000005, which is not below -0.00001, so the
                // result is "False".
                retValue = (j2_1_40_01 - 400000 < -0.00001).ToString();
            }
            return retValue;
        }
        /// <summary>
        /// J1.1.36.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulab7a14ca2f43d44789ad496a17efec4570107193b2c3c49f7b916e59e66589b39(double j1_1_36_01)
        {
            string retValue = string.Empty;
            retValue = j1_1_36_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J1.1.42.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula6945156912bd40c9a4b1ee65daa6ae738e28f50818b0449fa28fe6d99ff15a9a(double j1_1_42_01)
        {
            string retValue = string.Empty;
            retValue = j1_1_42_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当36大于0时，42大于0
        /// </summary>
        /// <returns></returns>
        public string Formula10239(double j1_1_36_01,double j1_1_42_01)
        {
            string retValue = string.Empty;
            if(j1_1_36_01 - 0.00001 > 0)
	        {
                // Both sides use the same test of being above 0.00001. For example, 36 = 2 and 42
                // = 0 give "False"; 42 = 0.00002 gives "True".
                retValue  =  (j1_1_42_01 - 0.00001 > 0).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J2.1.46.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula0fc988279a8b4523b5d803618d4669fe584a017595784822ae29732232aea6b9(double j2_1_46_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_46_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.40.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula219141a8b3084759bc3d8dc925ac01320dfd3027257c46169f83732582d96076(double j2_1_40_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_40_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当46大于0时，40大于0
        /// </summary>
        /// <returns></returns>
        public string Formula10240(double j2_1_46_01,double j2_1_40_01)
        {
            string retValue = string.Empty;
            if(j2_1_46_01 - 0.00001 > 0)
	        {
                // For example, 46 = 1 and 40 = 500 give "True"; 40 = -1 gives "False".
                retValue  =  (j2_1_40_01 - 0.00001 > 0).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J1.2.27.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula76febf4d8efa4d09ad66885437622096dc48f79e4ead42ba823a48c45e3fea7a(double j1_2_27_01)
        {
            string retValue = string.Empty;
            retValue = j1_2_27_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J1.3.75.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula1e5f3ffdde5e4ef1860272452f2fd55e4db80f47aa4541bda8681592f685e088(double j1_3_75_01)
        {
            string retValue = string.Empty;
            retValue = j1_3_75_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当27大于0时，75大于0
        /// </summary>
        /// <returns></returns>
        public string Formula907(double j1_2_27_01,double j1_3_75_01)
        {
            string retValue = string.Empty;
            if(j1_2_27_01 - 0.00001 > 0)
	        {
                // When 27 is positive, 75 must be above 0.00001; when 27 is not, the result is
                // string.Empty.
                retValue  =  (j1_3_75_01 - 0.00001 > 0).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J1.3.75.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula2dc07b6adce84f8ba4361618986e6cb2f6b88aac53b549f19eb6cf90ade5ba57(double j1_3_75_01)
        {
            string retValue = string.Empty;
            retValue = j1_3_75_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J1.2.27.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula2b715180b4e0497abfb9febd28cb3be72e645b72368940d4b1c0608749985d55(double j1_2_27_01)
        {
            string retValue = string.Empty;
            retValue = j1_2_27_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当75大于0时，27大于0
        /// </summary>
        /// <returns></returns>
        public string Formula908(double j1_3_75_01,double j1_2_27_01)
        {
            string retValue = string.Empty;
            // Mirror of Formula907 with the roles swapped. When both rules give a verdict,
            // together they require 27 and 75 to be both positive or both not positive; for
            // example, 75 = 3 with 27 = 0 makes this rule "False", while Formula907 returns
            // string.Empty.
            if(j1_3_75_01 - 0.00001 > 0)
	        {
                retValue  =  (j1_2_27_01 - 0.00001 > 0).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J1.1.40.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula1b477f6d49ef340fdb0465a13f8c59e8a(double j1_1_40_01)
        {
            string retValue = string.Empty;
            retValue = j1_1_40_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当40大于0时，大于等于1500
        /// </summary>
        /// <returns></returns>
        public string Formula33(double j1_1_40_01)
        {
            string retValue = string.Empty;
            // The guard and the check use the same item, so zero or negative values skip the rule
            // with string.Empty instead of failing it.
            if(j1_1_40_01 - 0.00001 > 0)
	        {
                // The lower bound is inclusive within the tolerance: 1500 and 1499.999995 both
                // give "True", while 1499.99 gives "False".
                retValue  =  (j1_1_40_01 - 1500 >= -0.00001).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J1.1.39.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula15b24051cbb584158967bcba955d6342f(double j1_1_39_01)
        {
            string retValue = string.Empty;
            retValue = j1_1_39_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当39大于0时，大于等于1000
        /// </summary>
        /// <returns></returns>
        public string Formula34(double j1_1_39_01)
        {
            string retValue = string.Empty;
            if(j1_1_39_01 - 0.00001 > 0)
	        {
                // Inclusive floor of 1000 with the same tolerance: 39 = 999.5 gives "False", 39 =
                // 1000 gives "True".
                retValue  =  (j1_1_39_01 - 1000 >= -0.00001).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J2.1.44.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula186185252a29b42f3bc379e90b9867fb1(double j2_1_44_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_44_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当44大于0时，大于等于1500
        /// </summary>
        /// <returns></returns>
        public string Formula332(double j2_1_44_01)
        {
            string retValue = string.Empty;
            if(j2_1_44_01 - 0.00001 > 0)
	        {
                retValue  =  (j2_1_44_01 - 1500 >= -0.00001).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J2.1.43.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula109fde2d6eb7e4e348a0049113a9d7f16(double j2_1_43_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_43_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当43大于0时，大于等于1000
        /// </summary>
        /// <returns></returns>
        public string Formula333(double j2_1_43_01)
        {
            string retValue = string.Empty;
            if(j2_1_43_01 - 0.00001 > 0)
	        {
                retValue  =  (j2_1_43_01 - 1000 >= -0.00001).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// 计算型指标，不校验。用于校验
        /// </summary>
        /// <returns></returns>
        public string Formula12bdfa8b0ef904a6294aaaee05d348d4c(double j2_2_14_01,double j2_2_20_01)
        {
            string retValue = string.Empty;
            // Returns the sum of the two figures. For example, 14 = 3 and 20 =
            // 4 give "7".
            retValue = (j2_2_14_01 + j2_2_20_01).ToString();
            return retValue;
        }
        /// <summary>
        /// 隶属关系为11、12、21、22且学校类别为413、414、416、61、91时，14+20等于0
        /// </summary>
        /// <returns></returns>
        public string Formula388(string lsgxdm,string xxlbdm,double j2_2_14_01,double j2_2_20_01)
        {
            string retValue = string.Empty;
			// Formula388 goes on only when compare returns a string other than "0" for each code
			// and its array; any other return value, not only a particular one, lets the check
			// proceed.
			string a = lsgxdm;
			string[] aArray = {"11","12","21","22"};
			if(compare(a,aArray)!="0"){
				string b = xxlbdm;
				// The second list is looked up only after the first compare lets the check
				// proceed, so lsgxdm is always tested before xxlbdm.
				string[] bArray = {"413","414","416","61","91"};
				if(compare(b,bArray)!="0")
				{
					// The check is on the sum, so values of opposite sign can cancel. For example,
					// 14 = 3 and 20 = -3 give 0 and "True", while 14 = 3 and 20 = 0 give "False".
					retValue = (System.Math.Abs(j2_2_14_01+j2_2_20_01-0) < 0.00001).ToString();
				}
			}
            return retValue;
        }
        /// <summary>
        /// 计算型指标，不校验。用于校验
        /// </summary>
        /// <returns></returns>
        public string Formula938d0f4944754190aeb16dff2064cd18faf9efd11c274681bcb6c5f5b271f8ae(double j2_1_16_01,double j2_1_28_01)
        {
            string retValue = string.Empty;
            // Returns 16 + 28 as text, the same sum that Formula944 requires to be above 0.00001.
            // For example, 16 = 2 and 28 = 5 give "7".
            retValue = (j2_1_16_01 + j2_1_28_01).ToString();
            return retValue;
        }
        /// <summary>
        /// J2.2.31.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula5b9ee6e4c2de4259b2efd6d11a8ccd7661ba114251354757a34509b9175dd105(double j2_2_31_01)
        {
            string retValue = string.Empty;
            retValue = j2_2_31_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当16+28大于0，隶属关系为11、12、21、22且学校类别为413、61时，31大于0
        /// </summary>
        /// <returns></returns>
        public string Formula944(double j2_1_16_01,double j2_1_28_01,string lsgxdm,string xxlbdm,double j2_2_31_01)
        {
            string retValue = string.Empty;
            // The guard is on the sum, so one positive term is enough: 16 = 0 and 28 = 0.00002
            // pass, while 16 = 5 and 28 = -5 do not.
            if (j2_1_16_01 + j2_1_28_01 - 0 > 0.00001)
            {
                // lsgxdm is matched by exact string equality; a null or padded code matches none
                // of the four literals and leaves string.Empty.
                if (lsgxdm == "11" ||
                    lsgxdm == "12" ||
                    lsgxdm == "21" ||
                    lsgxdm == "22")
                {
                    // Only two category codes qualify here, a narrower set than the five in
                    // Formula388's list.
                    if (xxlbdm == "413" ||
                        xxlbdm == "61")
                    {
                        // For example, 31 = 0 gives "False" once all three guards hold; 31 = 1
                        // gives "True".
                        retValue = (j2_2_31_01 - 0 > 0.00001).ToString();
                    }
                }
            }
            return retValue;
        }
        /// <summary>
        /// The rule applies only when isletter returns "0" for both positions 3 and 5 of dqdm. Each
        /// of the nine J4 values must then differ from zero by more than 0.00001, so negative
        /// values pass here, unlike in Formula893.
        /// </summary>
        public string Formula516(string dqdm,double j4_01_01,double j4_02_01,double j4_03_01,double j4_04_01,double j4_05_01,double j4_06_01,double j4_07_01,double j4_08_01,double j4_09_01)
        {
            string retValue = string.Empty;
            if(isletter(dqdm, 3) == "0" && isletter(dqdm, 5) == "0")
	        {
                // The && chain stops at the first value within ±0.00001 of zero. For example,
                // j4_01 = -2 with all the others equal to 1 gives "True", and any one value of 0
                // gives "False".
                retValue = (System.Math.Abs(j4_01_01 - 0) > 0.00001 && System.Math.Abs(j4_02_01 - 0) > 0.00001 && System.Math.Abs(j4_03_01 - 0) > 0.00001 && System.Math.Abs(j4_04_01 - 0) > 0.00001 && System.Math.Abs(j4_05_01 - 0) > 0.00001 && System.Math.Abs(j4_06_01 - 0) > 0.00001&& System.Math.Abs(j4_07_01 - 0) > 0.00001&& System.Math.Abs(j4_08_01 - 0) > 0.00001&& System.Math.Abs(j4_09_01 - 0) > 0.00001).ToString();
	        }
            return retValue;
        }
        /// <summary>
        /// J2.2.22.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulae1ea86dbe6454393b50191a5d0118552015ea6e577514900aee902faa1a68f77(double j2_2_22_01)
        {
            string retValue = string.Empty;
            retValue = j2_2_22_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.3.81.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula9140aba9e6bb48d79f8a5c6f5ca26b66b98e9859a4d749438751167481f4c228(double j2_3_81_01)
        {
            string retValue = string.Empty;
            retValue = j2_3_81_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当22大于0时，81大于0
        /// </summary>
        /// <returns></returns>
        public string Formula951(double j2_2_22_01,double j2_3_81_01)
        {
            string retValue = string.Empty;
            if(j2_2_22_01 - 0.00001 > 0)
	        {
                // For example, 22 = 10 and 81 = 0 give "False"; 22 = 0 gives string.Empty.
                retValue  =  (j2_3_81_01 - 0.00001 > 0).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J2.3.81.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula0ee4a18481294e6eadde164675c813ac96eaad3e95674bfd81849977ffc5492d(double j2_3_81_01)
        {
            string retValue = string.Empty;
            retValue = j2_3_81_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.2.22.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulacbf6cd03c9ef4418810d9e04215626f1f591343499d049cabef69a3297e443a6(double j2_2_22_01)
        {
            string retValue = string.Empty;
            retValue = j2_2_22_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当81大于0时，22大于0
        /// </summary>
        /// <returns></returns>
        public string Formula952(double j2_3_81_01,double j2_2_22_01)
        {
            string retValue = string.Empty;
            if(j2_3_81_01 - 0.00001 > 0)
	        {
                // Mirror of Formula951. For example, 81 = 4 and 22 = 0.000005 give "False",
                // because 0.000005 is not above the 0.00001 threshold.
                retValue  =  (j2_2_22_01 - 0.00001 > 0).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// The guard is the logical negation of Formula516's: it holds when isletter returns
        /// anything other than "0" for position 3 or for position 5. For the same isletter results,
        /// only one of Formula516 and Formula893 returns a verdict, and this one requires all nine
        /// values to be strictly positive.
        /// </summary>
        public string Formula893(string dqdm,double j4_01_01,double j4_02_01,double j4_03_01,double j4_04_01,double j4_05_01,double j4_06_01,double j4_07_01,double j4_08_01,double j4_09_01)
        {
            string retValue = string.Empty;
            if(isletter(dqdm, 3) != "0" || isletter(dqdm, 5) != "0")
	        {
                // For example, all nine values equal to 1 give "True", while j4_05 = -2 gives
                // "False" here although Formula516 would accept it.
                retValue = (j4_01_01 - 0 > 0.00001 && j4_02_01 - 0 > 0.00001 && j4_03_01 - 0 > 0.00001 && j4_04_01 - 0 > 0.00001 && j4_05_01 - 0 > 0.00001 && j4_06_01 - 0 > 0.00001&& j4_07_01 - 0 > 0.00001&& j4_08_01 - 0 > 0.00001&& j4_09_01 - 0 > 0.00001).ToString();
	        }
            return retValue;
        }
        /// <summary>
        /// J1.1.01.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula5014b66e18d346f2af10f1d1ff3c7fbc05516635640642258d70f7e3b2c98374(double j1_1_01_01)
        {
            string retValue = string.Empty;
            retValue = j1_1_01_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 62+63
        /// </summary>
        /// <returns></returns>
        public string Formulae9bfba34d2214813a159ac49ca35212278327a6c9aab4ce98e8ecfdf5abdfbc6(double j1_3_62_01,double j1_3_63_01)
        {
            string retValue = string.Empty;
            // Returns 62 + 63 as text, the sum tested in Formula10067's guard. For example, 62 =
            // 1.5 and 63 = 2 give "3.5".
            retValue = (j1_3_62_01 + j1_3_63_01).ToString();
            return retValue;
        }
        /// <summary>
        /// 14+21
        /// </summary>
        /// <returns></returns>
        public string Formula9b94ea2c70a2413ba46dee31006235f35564379b6e964847bd858fc65a068a3c(double j1_1_14_01,double j1_1_21_01)
        {
            string retValue = string.Empty;
            retValue = (j1_1_14_01 + j1_1_21_01).ToString();
            return retValue;
        }
        /// <summary>
        /// 当01大于0，且62+63不等于0时，14+21大于0
        /// </summary>
        /// <returns></returns>
        public string Formula10067(double j1_1_01_01,double j1_3_62_01,double j1_3_63_01,double j1_1_14_01,double j1_1_21_01)
        {
            string retValue = string.Empty;
            // Both conditions must hold: 01 above 0.00001 and 62 + 63 above 0.00001. The second
            // test is one-sided, so a negative sum skips the rule although its summary says "not
            // equal".
            if(j1_1_01_01 - 0.00001 > 0 && j1_3_62_01 + j1_3_63_01 - 0 > 0.00001)
	        {
                // For example, 01 = 1, 62 + 63 = 4, 14 = 0 and 21 = 0 give "False"; 21 = 2 gives
                // "True".
                retValue  =  (j1_1_14_01 + j1_1_21_01 - 0 > 0.00001).ToString();
	        }
            return retValue;
        }
        /// <summary>
        /// 03+04+05+06
        /// </summary>
        /// <returns></returns>
        public string Formula28aeca232627e4c409cc8a1fe2d892ff7(double j1_2_03_01,double j1_2_04_01,double j1_2_05_01,double j1_2_06_01)
        {
            string retValue = string.Empty;
            // Returns 03 + 04 + 05 + 06 as text, the total that Formula167 subtracts from 02 + 08.
            retValue = (j1_2_03_01 + j1_2_04_01 + j1_2_05_01 + j1_2_06_01).ToString();
            return retValue;
        }
        /// <summary>
        /// J1.3.01.04指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula3b1f499a801414a80b01f4d3af18b4f99(double j1_3_01_04)
        {
            string retValue = string.Empty;
            retValue = j1_3_01_04.ToString();
            return retValue;
        }
        /// <summary>
        /// J1.2.02.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula10b15c401fcce442fa264c74f30acd6da(double j1_2_02_01)
        {
            string retValue = string.Empty;
            retValue = j1_2_02_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当02+08大于03+04+05+06，且J1.3.01.04不等于0时，J1.3.01.04不等于02
        /// </summary>
        /// <returns></returns>
        public string Formula167(double j1_2_02_01,double j1_2_08_01,double j1_2_03_01,double j1_2_04_01,double j1_2_05_01,double j1_2_06_01,double j1_3_01_04)
        {
            string retValue = string.Empty;
            // The rule applies when 02 + 08 exceeds the four-item total by more than 0.00001 and
            // 01.04 lies outside ±0.00001 of zero. For example, 02 = 10 and 08 = 2 against a total
            // of 11 pass, since the difference is 1.
            if(j1_2_02_01 + j1_2_08_01 - (j1_2_03_01 + j1_2_04_01 + j1_2_05_01 + j1_2_06_01) > 0.00001 && System.Math.Abs(j1_3_01_04 - 0) > 0.00001)
	        {
                // The check passes when 01.04 and 02 differ by more than the tolerance. For
                // example, 01.04 = 10 and 02 = 10 give "False", and 01.04 = 9 gives "True".
                retValue  =  (System.Math.Abs(j1_3_01_04 - j1_2_02_01) > 0.00001).ToString();
	        }
            return retValue;
        }
        /// <summary>
        /// 02等于03+06
        /// </summary>
        /// <returns></returns>
        public string Formula912(double j1_3_all_02,double j1_3_all_03,double j1_3_all_06)
        {
            string retValue = string.Empty;
            // There is no guard, so this always returns "True" or "False". For example, 02 = 7, 03
            // = 4 and 06 = 3 give "True"; any NaN input makes Math.Abs return NaN, the comparison
            // fails, and the result is "False".
            retValue = (System.Math.Abs(j1_3_all_02 - (j1_3_all_03 + j1_3_all_06)) < 0.00001).ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.01.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula115729d0412a248a78f1b8a127d71d7fa(double j2_1_01_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_01_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 41/01
        /// </summary>
        /// <returns></returns>
        public string Formula2d846a37a194e4dd0b9e4bda5c141466c(double j2_1_41_01,double j2_1_01_01)
        {
            string retValue = string.Empty;
            // The quotient has no guard. With 01 at zero, double division yields an infinity or
            // NaN, which ToString renders as text without throwing. For example, 41 = 5000 and 01
            // = 2 give "2500".
            retValue = (j2_1_41_01 / j2_1_01_01).ToString();
            return retValue;
        }
        /// <summary>
        /// 学校类别不以9开头且01大于0时，41/01大于1000且小于1000000000
        /// </summary>
        /// <returns></returns>
        public string Formula316(string xxlbdm,double j2_1_01_01,double j2_1_41_01)
        {
            string retValue = string.Empty;
            // subs(xxlbdm, 1, 1) is compared with "9" as text, and the positive 01 guard runs
            // before Formula316's division, so the quotient is never taken over zero or a negative
            // 01.
            if (subs(xxlbdm, 1, 1) != "9" && j2_1_01_01 - 0 > 0.00001)
            {
                // Both bounds are exclusive, with the tolerance pushing inward. For example, 41 =
                // 5,000,000 and 01 = 100 give 50,000, so the result is "True"; 41 = 100,000 gives
                // exactly 1000, so the result is "False".
                retValue = (j2_1_41_01 / j2_1_01_01 - 1000 > 0.00001 && j2_1_41_01 / j2_1_01_01 - 1000000000 < -0.00001).ToString();
            }
            return retValue;
        }
        /// <summary>
        /// J2.1.01.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula1a57eac1ae3dc4c99b9adea27528c1973(double j2_1_01_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_01_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 40/01
        /// </summary>
        /// <returns></returns>
        public string Formula2f3b10714ecba408090aceb16e3dd0e91(double j2_1_40_01,double j2_1_01_01)
        {
            string retValue = string.Empty;
            // Returns 40 divided by 01, the ratio Formula318 bounds above by 400000; 40 = 900 and
            // 01 = 3 give "300".
            retValue = (j2_1_40_01 / j2_1_01_01).ToString();
            return retValue;
        }
        /// <summary>
        /// 学校类别不以9开头且不为8，01大于0时，40/01小于400000
        /// </summary>
        /// <returns></returns>
        public string Formula318(string xxlbdm,double j2_1_01_01,double j2_1_40_01)
        {
            string retValue = string.Empty;
            // The code "8" is excluded by exact string match on top of the subs check, and 01 must
            // be above 0.00001 before Formula318 divides by it.
            if(subs(xxlbdm, 1, 1) != "9" && xxlbdm != "8" && j2_1_01_01 - 0 > 0.00001)
	        {
                // For example, 40 = 1,000,000 and 01 = 2 give 500,000, which is not below 400000,
                // so the result is "False"; 01 = 4 gives 250,000 and "True".
                retValue = (j2_1_40_01 / j2_1_01_01 - 400000 < -0.00001).ToString();
	        }
            return retValue;
        }
        /// <summary>
        /// J1.2F1.04.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula11be20a202ea247dfa22f9f5222e87880(double j1_2f1_04_01)
        {
            string retValue = string.Empty;
            retValue = j1_2f1_04_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 02+03
        /// </summary>
        /// <returns></returns>
        public string Formula250e90e768810410da1aef715a8df8ea4(double j1_2f1_04_02,double j1_2f1_04_03)
        {
            string retValue = string.Empty;
            // Returns 02 + 03 of J1.2F1.04 as text, the sum Formula188 compares with 01.
            retValue = (j1_2f1_04_02 + j1_2f1_04_03).ToString();
            return retValue;
        }
        /// <summary>
        /// 01等于02+03
        /// </summary>
        /// <returns></returns>
        public string Formula188(double j1_2f1_04_01,double j1_2f1_04_02,double j1_2f1_04_03)
        {
            string retValue = string.Empty;
            // With no guard, this always yields "True" or "False". For example, 01 = 9 with 02 = 4
            // and 03 = 5 gives "True"; 03 = 5.001 gives "False" because the gap 0.001 exceeds
            // 0.00001.
            retValue = (System.Math.Abs(j1_2f1_04_01 - (j1_2f1_04_02 + j1_2f1_04_03)) < 0.00001).ToString();
            return retValue;
        }
        /// <summary>
        /// J2.1.01.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula194f1fdea02c2489192026bceb9920b64(double j2_1_01_01)
        {
            string retValue = string.Empty;
            retValue = j2_1_01_01.ToString();
            return retValue;
        }
        /// <summary>
        /// (32+36)/20
        /// </summary>
        /// <returns></returns>
        public string Formula61234bccec1c45d4acc6d42d51b41dbda683d24438a2458fa624fc0baa7f4bdd(double j2_1_32_01,double j2_1_36_01,double j2_1_20_01)
        {
            string retValue = string.Empty;
            retValue = ((j2_1_32_01 + j2_1_36_01) / j2_1_20_01).ToString();
            return retValue;
        }
        /// <summary>
        /// 学校类别不为91、92且01大于0时，(32+36)/01大于20且小于300000
        /// </summary>
        /// <returns></returns>
        public string Formula317(string xxlbdm,double j2_1_01_01,double j2_1_32_01,double j2_1_36_01)
        {
            string retValue = string.Empty;
            // Only the codes "91" and "92" are excluded here, by exact match, and 01 must be above
            // 0.00001 before Formula317 divides by it.
            if(xxlbdm != "91" && xxlbdm != "92" && j2_1_01_01 - 0 > 0.00001)
	        {
                // Both bounds are exclusive. For example, 32 = 3000, 36 = 1000 and 01 = 100 give
                // 40, which lies between 20 and 300000, so the result is "True"; 01 = 200 gives
                // exactly 20, so the result is "False".
                retValue = ((j2_1_32_01 + j2_1_36_01) / j2_1_01_01 - 20 > 0.00001 && (j2_1_32_01 + j2_1_36_01) / j2_1_01_01 - 300000 < -0.00001).ToString();
	        }
            return retValue;
        }
        /// <summary>
        /// 32+36
        /// </summary>
        /// <returns></returns>
        public string Formula20972b7928544a0a91038249b244607b60812f7781e344a983a18fcbcafe2b20(double j2_1_32_01,double j2_1_36_01)
        {
            string retValue = string.Empty;
            // Returns 32 + 36 as text, the denominator used by Formula10006.
            retValue = (j2_1_32_01 + j2_1_36_01).ToString();
            return retValue;
        }
        /// <summary>
        /// 33+37
        /// </summary>
        /// <returns></returns>
        public string Formula8905f9c775a54d94b6fc1b9e6f5c14134c9d010f83ab4485b1b880696d7ba557(double j2_1_33_01,double j2_1_37_01)
        {
            string retValue = string.Empty;
            // Returns 33 + 37 as text, the numerator used by Formula10006.
            retValue = (j2_1_33_01 + j2_1_37_01).ToString();
            return retValue;
        }
        /// <summary>
        /// 当32+36大于0时，(33+37)/(32+36)大于50%
        /// </summary>
        /// <returns></returns>
        public string Formula10006(double j2_1_32_01,double j2_1_36_01,double j2_1_33_01,double j2_1_37_01)
        {
            string retValue = string.Empty;
            // The denominator must be above 0.00001 before Formula10006 divides by it, so a zero
            // or negative 32 + 36 returns string.Empty.
            if(j2_1_32_01 + j2_1_36_01 - 0 > 0.00001)
	        {
                // Multiplying by 100 turns the ratio into a percentage before comparing with 50,
                // and the comparison is strict. For example, 33 + 37 = 101 over 200 gives 50.5 and
                // "True", while 100 over 200 gives exactly 50 and "False".
                retValue  =  ((j2_1_33_01 + j2_1_37_01) * 100 / (j2_1_32_01 + j2_1_36_01) - 50 > 0.00001).ToString();
	        }
            return retValue;
        }
        /// <summary>
        /// J1.3.58.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula55a3916733474625b8e725e51a0ce28965967a60ed894727816e2c4f52875bba(double j1_3_58_01)
        {
            string retValue = string.Empty;
            retValue = j1_3_58_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J1.3.58.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula689c8a4446d04b2db757553b288e35a6eb40dcfc8b8c4ba19db5ceb0807e0019(double j1_3_58_01)
        {
            string retValue = string.Empty;
            retValue = j1_3_58_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当58大于0时，大于等于100
        /// </summary>
        /// <returns></returns>
        public string Formula10065(double j1_3_58_01)
        {
            string retValue = string.Empty;
            if(j1_3_58_01 - 0.00001 > 0)
	        {
                // Inclusive floor of 100. For example, 58 = 99.999995 gives "True", since the
                // shortfall is inside the tolerance, while 58 = 99 gives "False".
                retValue  =  (j1_3_58_01 - 100 >= -0.00001).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J2.3.63.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula9778d229a2374b3c89a75553e8241a17419c9faf12af4eeb811b61d3c05459d8(double j2_3_63_01)
        {
            string retValue = string.Empty;
            retValue = j2_3_63_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.3.63.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulac38e55e7e0a24a97986c4d774161190805b5d91e596949b4a64b01f58d39f6b6(double j2_3_63_01)
        {
            string retValue = string.Empty;
            retValue = j2_3_63_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 当63大于0时，大于等于100
        /// </summary>
        /// <returns></returns>
        public string Formula10066(double j2_3_63_01)
        {
            string retValue = string.Empty;
            if(j2_3_63_01 - 0.00001 > 0)
	        {
                retValue  =  (j2_3_63_01 - 100 >= -0.00001).ToString();
	        }
            return retValue;
        }

        /// <summary>
        /// J1.2F2.01.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulaa4e83878b68e4ac58efc1994609642d42640754315ef4a92859ea9d549290d7b(double j1_2f2_01_01)
        {
            string retValue = string.Empty;
            // Echoes J1.2F2.01.01, which Formula10072 compares with J1.3F2.01.01 to decide whether
            // its checks apply.
            retValue = j1_2f2_01_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J1.3F2.01.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula4012ab0ebd74444aa695efcf1fff8e5ad10d3ee0d33e443e948057aabdad8c07(double j1_3f2_01_01)
        {
            string retValue = string.Empty;
            retValue = j1_3f2_01_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J1.3F2.01.04指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula5be9844a1f574577964507c92ce0b38e34614b03b92347ce931f42caf4da856e(double j1_3f2_01_04)
        {
            string retValue = string.Empty;
            retValue = j1_3f2_01_04.ToString();
            return retValue;
        }
        /// <summary>
        /// J1.3F2.01.02指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulae4e2868346694b8cb4aa18805aa491510f83acb785de418b82f36b595ab4b838(double j1_3f2_01_02)
        {
            string retValue = string.Empty;
            retValue = j1_3f2_01_02.ToString();
            return retValue;
        }
        /// <summary>
        /// J1.2f2.05.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula977e797fca074d30a1a9f9fff97a277fc35f6b7d5ff845d89eb8180497e3b8b5(double j1_2f2_05_01)
        {
            string retValue = string.Empty;
            retValue = j1_2f2_05_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 03-04
        /// </summary>
        /// <returns></returns>
        public string Formula62b236235dbd430c8e3f83402f926cfcfe8a53a65c1e4884aaa718a1acb4db10(double j1_3f2_01_03,double j1_3f2_01_04)
        {
            string retValue = string.Empty;
            // Returns 03 minus 04 as text, the derived value that Formula10072 compares with
            // J1.2f2.05.01. For example, 03 = 10 and 04 = 3 give "7".
            retValue = (j1_3f2_01_03 - j1_3f2_01_04).ToString();
            return retValue;
        }
        /// <summary>
        /// J1.2f2.08.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulacea6da199754461d9c7aab1a37c9e7adb7a0467dd70647b3b19332bddb2d6a3d(double j1_2f2_08_01)
        {
            string retValue = string.Empty;
            retValue = j1_2f2_08_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J1.3F2.01.05指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula09d966abe2cc4e0396b47fe861b31a456edbc3110fa143f783341268932860c0(double j1_3f2_01_05)
        {
            string retValue = string.Empty;
            retValue = j1_3f2_01_05.ToString();
            return retValue;
        }
        /// <summary>
        /// 当J1.2F2.01.01=J1.3F2.01.01时，各项指标相等
        /// </summary>
        /// <returns></returns>
        public string Formula10072(double j1_2f2_01_01,double j1_3f2_01_01,double j1_2f2_02_01,double j1_3f2_01_02,double j1_2f2_03_01,double j1_3f2_01_04,double j1_2f2_05_01,double j1_3f2_01_03,double j1_2f2_08_01,double j1_3f2_01_05)
        {
            string retValue = string.Empty;
            // Every check in Formula10072 is conditional on the two 01.01 figures agreeing within
            // ±0.00001; otherwise it returns string.Empty.
            if(System.Math.Abs(j1_2f2_01_01 - j1_3f2_01_01) < 0.00001)
	        {
                // Items are paired in parameter order: 02 with 01.02, 03 with 01.04, 05 with 01.03
                // minus 01.04, and 08 with 01.05. For example, 01.03 = 10, 01.04 = 3 and
                // J1.2f2.05.01 = 7 satisfy the third pair, and a single mismatched pair makes the
                // whole result "False".
                retValue  =  (System.Math.Abs(j1_2f2_02_01 - j1_3f2_01_02) < 0.00001 && System.Math.Abs(j1_2f2_03_01 - j1_3f2_01_04) < 0.00001 && System.Math.Abs(j1_2f2_05_01 - (j1_3f2_01_03 - j1_3f2_01_04)) < 0.00001 && System.Math.Abs(j1_2f2_08_01 - j1_3f2_01_05) < 0.00001).ToString();
	        }
            return retValue;
        }
        /// <summary>
        /// J2.2f.01.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula45f9fca634f543e38f5f8d11c132aaae80d842282f9b4d858404d3824fabaae6(double j2_2f_01_01)
        {
            string retValue = string.Empty;
            retValue = j2_2f_01_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.3f.01.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulabb1cfc40ffa8493c93bf82bce6d2f8f55af26a1697c1436b9ea6f79911ac7861(double j2_3f_01_01)
        {
            string retValue = string.Empty;
            retValue = j2_3f_01_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.2f.02.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula56e0ce551a514412983d6adbbdbcf607416bf74020af4977a4c48630637c8514(double j2_2f_02_01)
        {
            string retValue = string.Empty;
            retValue = j2_2f_02_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.3F.01.02指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulaac5e96fb160343f4a0946adb8f948379a3fdef84e8a34fdbadab6b3fbbd667b9(double j2_3f_01_02)
        {
            string retValue = string.Empty;
            retValue = j2_3f_01_02.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.2f.05.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formula7cae150b2a7a4bde90212785052b5790f8677977bc2947c3b3fb0fac82131431(double j2_2f_05_01)
        {
            string retValue = string.Empty;
            retValue = j2_2f_05_01.ToString();
            return retValue;
        }
        /// <summary>
        /// 03-04
        /// </summary>
        /// <returns></returns>
        public string Formula26a823a5e3ad4aadaa6969d2805c5e0517743a2b94ba4c5baf7cd2153c8d0494(double j2_3f_01_03,double j2_3f_01_04)
        {
            string retValue = string.Empty;
            // Returns 03 minus 04 of J2.3F.01 as text, the value Formula10073 matches against
            // J2.2f.05.01.
            retValue = (j2_3f_01_03 - j2_3f_01_04).ToString();
            return retValue;
        }
        /// <summary>
        /// J2.2f.07.01指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulac6a7f2584fd54758ab4cc3e41ecadace0b6ba50b852d4188b9fc084a993a8797(double j2_2f_07_01)
        {
            string retValue = string.Empty;
            retValue = j2_2f_07_01.ToString();
            return retValue;
        }
        /// <summary>
        /// J2.3F.01.05指标数值计算方法
        /// </summary>
        /// <returns></returns>
        public string Formulad32d94f144854096831b4145f7dbb7a6e39c8862eb164ab7a743134be40ffbda(double j2_3f_01_05)
        {
            string retValue = string.Empty;
            retValue = j2_3f_01_05.ToString();
            return retValue;
        }
        /// <summary>
        /// 当J2.2F.01.01=J2.3F.01.01时，各项指标相等
        /// </summary>
        /// <returns></returns>
        public string Formula10073(double j2_2f_01_01,double j2_3f_01_01,double j2_2f_02_01,double j2_3f_01_02,double j2_2f_03_01,double j2_3f_01_04,double j2_2f_05_01,double j2_3f_01_03,double j2_2f_07_01,double j2_3f_01_05)
        {
            string retValue = string.Empty;
            // Same gate as Formula10072, but on the J2 figures: the 2f and 3f 01.01 values must
            // agree within ±0.00001 for Formula10073 to return a verdict.
            if(System.Math.Abs(j2_2f_01_01 - j2_3f_01_01) < 0.00001)
	        {
                // Pairs follow the parameter order, as in Formula10072, except that J2.2f.07.01 is
                // matched with J2.3F.01.05. For example, 03 = 8, 04 = 2 and 2f.05 = 6 pass the
                // third comparison.
                retValue  =  (System.Math.Abs(j2_2f_02_01 - j2_3f_01_02) < 0.00001 && System.Math.Abs(j2_2f_03_01 - j2_3f_01_04) < 0.00001 && System.Math.Abs(j2_2f_05_01 - (j2_3f_01_03 - j2_3f_01_04)) < 0.00001 && System.Math.Abs(j2_2f_07_01 - j2_3f_01_05) < 0.00001).ToString();
	        }
            return retValue;
        }
        /// <summary>
        /// 计算型指标，不校验。用于校验
        /// </summary>
        /// <returns></returns>
        public string Formula02d9f354669d4004a0b7381be8b79221d3c62fba7a3b46269dfc14caae865038(double j2_1_08_01,double j2_1_20_01)
        {
            string retValue = string.Empty;
            retValue = (j2_1_08_01 + j2_1_20_01).ToString();
            return retValue;
        }
    }
}
