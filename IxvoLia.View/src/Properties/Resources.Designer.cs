namespace IxvoLia.View.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxvoLia.View.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static byte[] F10Fmapping { get { return (byte[])ResourceManager.GetObject("F10Fmapping", resourceCulture); } }
        internal static byte[] F10Fssxml { get { return (byte[])ResourceManager.GetObject("F10Fssxml", resourceCulture); } }
        internal static byte[] F10mapping { get { return (byte[])ResourceManager.GetObject("F10mapping", resourceCulture); } }
        internal static byte[] F10ssxml { get { return (byte[])ResourceManager.GetObject("F10ssxml", resourceCulture); } }
        internal static byte[] F1mapping { get { return (byte[])ResourceManager.GetObject("F1mapping", resourceCulture); } }
        internal static byte[] F1ssxml { get { return (byte[])ResourceManager.GetObject("F1ssxml", resourceCulture); } }
        internal static byte[] F1X1mapping { get { return (byte[])ResourceManager.GetObject("F1X1mapping", resourceCulture); } }
        internal static byte[] F1X1ssxml { get { return (byte[])ResourceManager.GetObject("F1X1ssxml", resourceCulture); } }
        internal static byte[] F1X2mapping { get { return (byte[])ResourceManager.GetObject("F1X2mapping", resourceCulture); } }
        internal static byte[] F1X2ssxml { get { return (byte[])ResourceManager.GetObject("F1X2ssxml", resourceCulture); } }
        internal static byte[] F2_1Fmapping { get { return (byte[])ResourceManager.GetObject("F2_1Fmapping", resourceCulture); } }
        internal static byte[] F2_1Fssxml { get { return (byte[])ResourceManager.GetObject("F2_1Fssxml", resourceCulture); } }
        internal static byte[] F2_1mapping { get { return (byte[])ResourceManager.GetObject("F2_1mapping", resourceCulture); } }
        internal static byte[] F2_1ssxml { get { return (byte[])ResourceManager.GetObject("F2_1ssxml", resourceCulture); } }
        internal static byte[] F2_2Fmapping { get { return (byte[])ResourceManager.GetObject("F2_2Fmapping", resourceCulture); } }
        internal static byte[] F2_2Fssxml { get { return (byte[])ResourceManager.GetObject("F2_2Fssxml", resourceCulture); } }
        internal static byte[] F2_2mapping { get { return (byte[])ResourceManager.GetObject("F2_2mapping", resourceCulture); } }
        internal static byte[] F2_2ssxml { get { return (byte[])ResourceManager.GetObject("F2_2ssxml", resourceCulture); } }
        internal static byte[] F3_1Fmapping { get { return (byte[])ResourceManager.GetObject("F3_1Fmapping", resourceCulture); } }
        internal static byte[] F3_1Fssxml { get { return (byte[])ResourceManager.GetObject("F3_1Fssxml", resourceCulture); } }
        internal static byte[] F3_1mapping { get { return (byte[])ResourceManager.GetObject("F3_1mapping", resourceCulture); } }
        internal static byte[] F3_1ssxml { get { return (byte[])ResourceManager.GetObject("F3_1ssxml", resourceCulture); } }
        internal static byte[] F3_2Fmapping { get { return (byte[])ResourceManager.GetObject("F3_2Fmapping", resourceCulture); } }
        internal static byte[] F3_2Fssxml { get { return (byte[])ResourceManager.GetObject("F3_2Fssxml", resourceCulture); } }
        internal static byte[] F3_2mapping { get { return (byte[])ResourceManager.GetObject("F3_2mapping", resourceCulture); } }
        internal static byte[] F3_2ssxml { get { return (byte[])ResourceManager.GetObject("F3_2ssxml", resourceCulture); } }
        internal static byte[] F4Fmapping { get { return (byte[])ResourceManager.GetObject("F4Fmapping", resourceCulture); } }
        internal static byte[] F4Fssxml { get { return (byte[])ResourceManager.GetObject("F4Fssxml", resourceCulture); } }
        internal static byte[] F4mapping { get { return (byte[])ResourceManager.GetObject("F4mapping", resourceCulture); } }
        internal static byte[] F4ssxml { get { return (byte[])ResourceManager.GetObject("F4ssxml", resourceCulture); } }
        internal static byte[] F5Fmapping { get { return (byte[])ResourceManager.GetObject("F5Fmapping", resourceCulture); } }
        internal static byte[] F5Fssxml { get { return (byte[])ResourceManager.GetObject("F5Fssxml", resourceCulture); } }
        internal static byte[] F5mapping { get { return (byte[])ResourceManager.GetObject("F5mapping", resourceCulture); } }
        internal static byte[] F5ssxml { get { return (byte[])ResourceManager.GetObject("F5ssxml", resourceCulture); } }
        internal static byte[] F6_1Fmapping { get { return (byte[])ResourceManager.GetObject("F6_1Fmapping", resourceCulture); } }
        internal static byte[] F6_1Fssxml { get { return (byte[])ResourceManager.GetObject("F6_1Fssxml", resourceCulture); } }
        internal static byte[] F6_1mapping { get { return (byte[])ResourceManager.GetObject("F6_1mapping", resourceCulture); } }
        internal static byte[] F6_1ssxml { get { return (byte[])ResourceManager.GetObject("F6_1ssxml", resourceCulture); } }
        internal static byte[] F6_2Fmapping { get { return (byte[])ResourceManager.GetObject("F6_2Fmapping", resourceCulture); } }
        internal static byte[] F6_2Fssxml { get { return (byte[])ResourceManager.GetObject("F6_2Fssxml", resourceCulture); } }
        internal static byte[] F6_2mapping { get { return (byte[])ResourceManager.GetObject("F6_2mapping", resourceCulture); } }
        internal static byte[] F6_2ssxml { get { return (byte[])ResourceManager.GetObject("F6_2ssxml", resourceCulture); } }
        internal static byte[] F7Fmapping { get { return (byte[])ResourceManager.GetObject("F7Fmapping", resourceCulture); } }
        internal static byte[] F7Fssxml { get { return (byte[])ResourceManager.GetObject("F7Fssxml", resourceCulture); } }
        internal static byte[] F7mapping { get { return (byte[])ResourceManager.GetObject("F7mapping", resourceCulture); } }
        internal static byte[] F7ssxml { get { return (byte[])ResourceManager.GetObject("F7ssxml", resourceCulture); } }
        internal static byte[] F8_1Fmapping { get { return (byte[])ResourceManager.GetObject("F8_1Fmapping", resourceCulture); } }
        internal static byte[] F8_1Fssxml { get { return (byte[])ResourceManager.GetObject("F8_1Fssxml", resourceCulture); } }
        internal static byte[] F8_1mapping { get { return (byte[])ResourceManager.GetObject("F8_1mapping", resourceCulture); } }
        internal static byte[] F8_1ssxml { get { return (byte[])ResourceManager.GetObject("F8_1ssxml", resourceCulture); } }
        internal static byte[] F8_2Fmapping { get { return (byte[])ResourceManager.GetObject("F8_2Fmapping", resourceCulture); } }
        internal static byte[] F8_2Fssxml { get { return (byte[])ResourceManager.GetObject("F8_2Fssxml", resourceCulture); } }
        internal static byte[] F8_2mapping { get { return (byte[])ResourceManager.GetObject("F8_2mapping", resourceCulture); } }
        internal static byte[] F8_2ssxml { get { return (byte[])ResourceManager.GetObject("F8_2ssxml", resourceCulture); } }
        internal static byte[] F9Fmapping { get { return (byte[])ResourceManager.GetObject("F9Fmapping", resourceCulture); } }
        internal static byte[] F9Fssxml { get { return (byte[])ResourceManager.GetObject("F9Fssxml", resourceCulture); } }
        internal static byte[] F9mapping { get { return (byte[])ResourceManager.GetObject("F9mapping", resourceCulture); } }
        internal static byte[] F9ssxml { get { return (byte[])ResourceManager.GetObject("F9ssxml", resourceCulture); } }
        internal static byte[] FMssxml { get { return (byte[])ResourceManager.GetObject("FMssxml", resourceCulture); } }
        internal static byte[] FXBFengMianssxml { get { return (byte[])ResourceManager.GetObject("FXBFengMianssxml", resourceCulture); } }
        internal static byte[] Z10mapping { get { return (byte[])ResourceManager.GetObject("Z10mapping", resourceCulture); } }
        internal static byte[] Z10ssxml { get { return (byte[])ResourceManager.GetObject("Z10ssxml", resourceCulture); } }
        internal static byte[] Z11Fmapping { get { return (byte[])ResourceManager.GetObject("Z11Fmapping", resourceCulture); } }
        internal static byte[] Z11Fssxml { get { return (byte[])ResourceManager.GetObject("Z11Fssxml", resourceCulture); } }
        internal static byte[] Z11mapping { get { return (byte[])ResourceManager.GetObject("Z11mapping", resourceCulture); } }
        internal static byte[] Z11ssxml { get { return (byte[])ResourceManager.GetObject("Z11ssxml", resourceCulture); } }
        internal static byte[] Z12Fmapping { get { return (byte[])ResourceManager.GetObject("Z12Fmapping", resourceCulture); } }
        internal static byte[] Z12Fssxml { get { return (byte[])ResourceManager.GetObject("Z12Fssxml", resourceCulture); } }
        internal static byte[] Z12mapping { get { return (byte[])ResourceManager.GetObject("Z12mapping", resourceCulture); } }
        internal static byte[] Z12ssxml { get { return (byte[])ResourceManager.GetObject("Z12ssxml", resourceCulture); } }
        internal static byte[] Z13mapping { get { return (byte[])ResourceManager.GetObject("Z13mapping", resourceCulture); } }
        internal static byte[] Z13ssxml { get { return (byte[])ResourceManager.GetObject("Z13ssxml", resourceCulture); } }
        internal static byte[] Z14mapping { get { return (byte[])ResourceManager.GetObject("Z14mapping", resourceCulture); } }
        internal static byte[] Z14ssxml { get { return (byte[])ResourceManager.GetObject("Z14ssxml", resourceCulture); } }
        internal static byte[] Z15mapping { get { return (byte[])ResourceManager.GetObject("Z15mapping", resourceCulture); } }
        internal static byte[] Z15ssxml { get { return (byte[])ResourceManager.GetObject("Z15ssxml", resourceCulture); } }
        internal static byte[] Z1Fmapping { get { return (byte[])ResourceManager.GetObject("Z1Fmapping", resourceCulture); } }
        internal static byte[] Z1Fssxml { get { return (byte[])ResourceManager.GetObject("Z1Fssxml", resourceCulture); } }
        internal static byte[] Z1mapping { get { return (byte[])ResourceManager.GetObject("Z1mapping", resourceCulture); } }
        internal static byte[] Z1ssxml { get { return (byte[])ResourceManager.GetObject("Z1ssxml", resourceCulture); } }
        internal static byte[] Z2Fmapping { get { return (byte[])ResourceManager.GetObject("Z2Fmapping", resourceCulture); } }
        internal static byte[] Z2Fssxml { get { return (byte[])ResourceManager.GetObject("Z2Fssxml", resourceCulture); } }
        internal static byte[] Z2mapping { get { return (byte[])ResourceManager.GetObject("Z2mapping", resourceCulture); } }
        internal static byte[] Z2ssxml { get { return (byte[])ResourceManager.GetObject("Z2ssxml", resourceCulture); } }
        internal static byte[] Z3Fmapping { get { return (byte[])ResourceManager.GetObject("Z3Fmapping", resourceCulture); } }
        internal static byte[] Z3Fssxml { get { return (byte[])ResourceManager.GetObject("Z3Fssxml", resourceCulture); } }
        internal static byte[] Z3JFmapping { get { return (byte[])ResourceManager.GetObject("Z3JFmapping", resourceCulture); } }
        internal static byte[] Z3JFssxml { get { return (byte[])ResourceManager.GetObject("Z3JFssxml", resourceCulture); } }
        internal static byte[] Z3Jmapping { get { return (byte[])ResourceManager.GetObject("Z3Jmapping", resourceCulture); } }
        internal static byte[] Z3Jssxml { get { return (byte[])ResourceManager.GetObject("Z3Jssxml", resourceCulture); } }
        internal static byte[] Z3mapping { get { return (byte[])ResourceManager.GetObject("Z3mapping", resourceCulture); } }
        internal static byte[] Z3ssxml { get { return (byte[])ResourceManager.GetObject("Z3ssxml", resourceCulture); } }
        internal static byte[] Z4AFmapping { get { return (byte[])ResourceManager.GetObject("Z4AFmapping", resourceCulture); } }
        internal static byte[] Z4AFssxml { get { return (byte[])ResourceManager.GetObject("Z4AFssxml", resourceCulture); } }
        internal static byte[] Z4Amapping { get { return (byte[])ResourceManager.GetObject("Z4Amapping", resourceCulture); } }
        internal static byte[] Z4Assxml { get { return (byte[])ResourceManager.GetObject("Z4Assxml", resourceCulture); } }
        internal static byte[] Z4BFmapping { get { return (byte[])ResourceManager.GetObject("Z4BFmapping", resourceCulture); } }
        internal static byte[] Z4BFssxml { get { return (byte[])ResourceManager.GetObject("Z4BFssxml", resourceCulture); } }
        internal static byte[] Z4Bmapping { get { return (byte[])ResourceManager.GetObject("Z4Bmapping", resourceCulture); } }
        internal static byte[] Z4Bssxml { get { return (byte[])ResourceManager.GetObject("Z4Bssxml", resourceCulture); } }
        internal static byte[] Z4CFmapping { get { return (byte[])ResourceManager.GetObject("Z4CFmapping", resourceCulture); } }
        internal static byte[] Z4CFssxml { get { return (byte[])ResourceManager.GetObject("Z4CFssxml", resourceCulture); } }
        internal static byte[] Z4Cmapping { get { return (byte[])ResourceManager.GetObject("Z4Cmapping", resourceCulture); } }
        internal static byte[] Z4Cssxml { get { return (byte[])ResourceManager.GetObject("Z4Cssxml", resourceCulture); } }
        internal static byte[] Z4DFmapping { get { return (byte[])ResourceManager.GetObject("Z4DFmapping", resourceCulture); } }
        internal static byte[] Z4DFssxml { get { return (byte[])ResourceManager.GetObject("Z4DFssxml", resourceCulture); } }
        internal static byte[] Z4Dmapping { get { return (byte[])ResourceManager.GetObject("Z4Dmapping", resourceCulture); } }
        internal static byte[] Z4Dssxml { get { return (byte[])ResourceManager.GetObject("Z4Dssxml", resourceCulture); } }
        internal static byte[] Z4Fmapping { get { return (byte[])ResourceManager.GetObject("Z4Fmapping", resourceCulture); } }
        internal static byte[] Z4Fssxml { get { return (byte[])ResourceManager.GetObject("Z4Fssxml", resourceCulture); } }
        internal static byte[] Z4JAFmapping { get { return (byte[])ResourceManager.GetObject("Z4JAFmapping", resourceCulture); } }
        internal static byte[] Z4JAFssxml { get { return (byte[])ResourceManager.GetObject("Z4JAFssxml", resourceCulture); } }
        internal static byte[] Z4JAmapping { get { return (byte[])ResourceManager.GetObject("Z4JAmapping", resourceCulture); } }
        internal static byte[] Z4JAssxml { get { return (byte[])ResourceManager.GetObject("Z4JAssxml", resourceCulture); } }
        internal static byte[] Z4JBFmapping { get { return (byte[])ResourceManager.GetObject("Z4JBFmapping", resourceCulture); } }
        internal static byte[] Z4JBFssxml { get { return (byte[])ResourceManager.GetObject("Z4JBFssxml", resourceCulture); } }
        internal static byte[] Z4JBmapping { get { return (byte[])ResourceManager.GetObject("Z4JBmapping", resourceCulture); } }
        internal static byte[] Z4JBssxml { get { return (byte[])ResourceManager.GetObject("Z4JBssxml", resourceCulture); } }
        internal static byte[] Z4JCFmapping { get { return (byte[])ResourceManager.GetObject("Z4JCFmapping", resourceCulture); } }
        internal static byte[] Z4JCFssxml { get { return (byte[])ResourceManager.GetObject("Z4JCFssxml", resourceCulture); } }
        internal static byte[] Z4JCmapping { get { return (byte[])ResourceManager.GetObject("Z4JCmapping", resourceCulture); } }
        internal static byte[] Z4JCssxml { get { return (byte[])ResourceManager.GetObject("Z4JCssxml", resourceCulture); } }
        internal static byte[] Z4JDFmapping { get { return (byte[])ResourceManager.GetObject("Z4JDFmapping", resourceCulture); } }
        internal static byte[] Z4JDFssxml { get { return (byte[])ResourceManager.GetObject("Z4JDFssxml", resourceCulture); } }
        internal static byte[] Z4JDmapping { get { return (byte[])ResourceManager.GetObject("Z4JDmapping", resourceCulture); } }
        internal static byte[] Z4JDssxml { get { return (byte[])ResourceManager.GetObject("Z4JDssxml", resourceCulture); } }
        internal static byte[] Z4JFmapping { get { return (byte[])ResourceManager.GetObject("Z4JFmapping", resourceCulture); } }
        internal static byte[] Z4JFssxml { get { return (byte[])ResourceManager.GetObject("Z4JFssxml", resourceCulture); } }
        internal static byte[] Z4Jmapping { get { return (byte[])ResourceManager.GetObject("Z4Jmapping", resourceCulture); } }
        internal static byte[] Z4Jssxml { get { return (byte[])ResourceManager.GetObject("Z4Jssxml", resourceCulture); } }
        internal static byte[] Z4mapping { get { return (byte[])ResourceManager.GetObject("Z4mapping", resourceCulture); } }
        internal static byte[] Z4ssxml { get { return (byte[])ResourceManager.GetObject("Z4ssxml", resourceCulture); } }
        internal static byte[] Z5Fmapping { get { return (byte[])ResourceManager.GetObject("Z5Fmapping", resourceCulture); } }
        internal static byte[] Z5Fssxml { get { return (byte[])ResourceManager.GetObject("Z5Fssxml", resourceCulture); } }
        internal static byte[] Z5mapping { get { return (byte[])ResourceManager.GetObject("Z5mapping", resourceCulture); } }
        internal static byte[] Z5ssxml { get { return (byte[])ResourceManager.GetObject("Z5ssxml", resourceCulture); } }
        internal static byte[] Z6Fmapping { get { return (byte[])ResourceManager.GetObject("Z6Fmapping", resourceCulture); } }
        internal static byte[] Z6Fssxml { get { return (byte[])ResourceManager.GetObject("Z6Fssxml", resourceCulture); } }
        internal static byte[] Z6mapping { get { return (byte[])ResourceManager.GetObject("Z6mapping", resourceCulture); } }
        internal static byte[] Z6ssxml { get { return (byte[])ResourceManager.GetObject("Z6ssxml", resourceCulture); } }
        internal static byte[] Z7_1mapping { get { return (byte[])ResourceManager.GetObject("Z7_1mapping", resourceCulture); } }
        internal static byte[] Z7_1ssxml { get { return (byte[])ResourceManager.GetObject("Z7_1ssxml", resourceCulture); } }
        internal static byte[] Z7_2mapping { get { return (byte[])ResourceManager.GetObject("Z7_2mapping", resourceCulture); } }
        internal static byte[] Z7_2ssxml { get { return (byte[])ResourceManager.GetObject("Z7_2ssxml", resourceCulture); } }
        internal static byte[] Z7_3mapping { get { return (byte[])ResourceManager.GetObject("Z7_3mapping", resourceCulture); } }
        internal static byte[] Z7_3ssxml { get { return (byte[])ResourceManager.GetObject("Z7_3ssxml", resourceCulture); } }
        internal static byte[] Z7_4mapping { get { return (byte[])ResourceManager.GetObject("Z7_4mapping", resourceCulture); } }
        internal static byte[] Z7_4ssxml { get { return (byte[])ResourceManager.GetObject("Z7_4ssxml", resourceCulture); } }
        internal static byte[] Z7_5mapping { get { return (byte[])ResourceManager.GetObject("Z7_5mapping", resourceCulture); } }
        internal static byte[] Z7_5ssxml { get { return (byte[])ResourceManager.GetObject("Z7_5ssxml", resourceCulture); } }
        internal static byte[] Z7_6mapping { get { return (byte[])ResourceManager.GetObject("Z7_6mapping", resourceCulture); } }
        internal static byte[] Z7_6ssxml { get { return (byte[])ResourceManager.GetObject("Z7_6ssxml", resourceCulture); } }
        internal static byte[] Z7_7mapping { get { return (byte[])ResourceManager.GetObject("Z7_7mapping", resourceCulture); } }
        internal static byte[] Z7_7ssxml { get { return (byte[])ResourceManager.GetObject("Z7_7ssxml", resourceCulture); } }
        internal static byte[] Z8_1mapping { get { return (byte[])ResourceManager.GetObject("Z8_1mapping", resourceCulture); } }
        internal static byte[] Z8_1ssxml { get { return (byte[])ResourceManager.GetObject("Z8_1ssxml", resourceCulture); } }
        internal static byte[] Z8_2mapping { get { return (byte[])ResourceManager.GetObject("Z8_2mapping", resourceCulture); } }
        internal static byte[] Z8_2ssxml { get { return (byte[])ResourceManager.GetObject("Z8_2ssxml", resourceCulture); } }
        internal static byte[] Z9mapping { get { return (byte[])ResourceManager.GetObject("Z9mapping", resourceCulture); } }
        internal static byte[] Z9ssxml { get { return (byte[])ResourceManager.GetObject("Z9ssxml", resourceCulture); } }
        internal static byte[] ZB1mapping { get { return (byte[])ResourceManager.GetObject("ZB1mapping", resourceCulture); } }
        internal static byte[] ZB1ssxml { get { return (byte[])ResourceManager.GetObject("ZB1ssxml", resourceCulture); } }
        internal static byte[] ZBFengMianssxml { get { return (byte[])ResourceManager.GetObject("ZBFengMianssxml", resourceCulture); } }
    }
}
