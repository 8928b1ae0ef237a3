namespace Beldevo.Year_2017_Rep.View.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Beldevo.Year_2017_Rep.View.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] db_jbncnm_gxssxml {
            get {
                object obj = ResourceManager.GetObject("db_jbncnm_gxssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] db_jbncnm_zxxssml {
            get {
                object obj = ResourceManager.GetObject("db_jbncnm_zxxssml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F10Fmapping {
            get {
                object obj = ResourceManager.GetObject("F10Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F10Fssxml {
            get {
                object obj = ResourceManager.GetObject("F10Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F10mapping {
            get {
                object obj = ResourceManager.GetObject("F10mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F10ssxml {
            get {
                object obj = ResourceManager.GetObject("F10ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F1mapping {
            get {
                object obj = ResourceManager.GetObject("F1mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F1ssxml {
            get {
                object obj = ResourceManager.GetObject("F1ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F1X1mapping {
            get {
                object obj = ResourceManager.GetObject("F1X1mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F1X1ssxml {
            get {
                object obj = ResourceManager.GetObject("F1X1ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F1X2mapping {
            get {
                object obj = ResourceManager.GetObject("F1X2mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F1X2ssxml {
            get {
                object obj = ResourceManager.GetObject("F1X2ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_1Fmapping {
            get {
                object obj = ResourceManager.GetObject("F2_1Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_1Fssxml {
            get {
                object obj = ResourceManager.GetObject("F2_1Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_1mapping {
            get {
                object obj = ResourceManager.GetObject("F2_1mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_1ssxml {
            get {
                object obj = ResourceManager.GetObject("F2_1ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_2Fmapping {
            get {
                object obj = ResourceManager.GetObject("F2_2Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_2Fssxml {
            get {
                object obj = ResourceManager.GetObject("F2_2Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_2mapping {
            get {
                object obj = ResourceManager.GetObject("F2_2mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_2ssxml {
            get {
                object obj = ResourceManager.GetObject("F2_2ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_3Fmapping {
            get {
                object obj = ResourceManager.GetObject("F2_3Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_3Fssxml {
            get {
                object obj = ResourceManager.GetObject("F2_3Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_3mapping {
            get {
                object obj = ResourceManager.GetObject("F2_3mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_3ssxml {
            get {
                object obj = ResourceManager.GetObject("F2_3ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_4Fmapping {
            get {
                object obj = ResourceManager.GetObject("F2_4Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_4Fssxml {
            get {
                object obj = ResourceManager.GetObject("F2_4Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_4mapping {
            get {
                object obj = ResourceManager.GetObject("F2_4mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F2_4ssxml {
            get {
                object obj = ResourceManager.GetObject("F2_4ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F3_1Fmapping {
            get {
                object obj = ResourceManager.GetObject("F3_1Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F3_1Fssxml {
            get {
                object obj = ResourceManager.GetObject("F3_1Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F3_1mapping {
            get {
                object obj = ResourceManager.GetObject("F3_1mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F3_1ssxml {
            get {
                object obj = ResourceManager.GetObject("F3_1ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F3_2Fmapping {
            get {
                object obj = ResourceManager.GetObject("F3_2Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F3_2Fssxml {
            get {
                object obj = ResourceManager.GetObject("F3_2Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F3_2mapping {
            get {
                object obj = ResourceManager.GetObject("F3_2mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F3_2ssxml {
            get {
                object obj = ResourceManager.GetObject("F3_2ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F4Fmapping {
            get {
                object obj = ResourceManager.GetObject("F4Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F4Fssxml {
            get {
                object obj = ResourceManager.GetObject("F4Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F4mapping {
            get {
                object obj = ResourceManager.GetObject("F4mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F4ssxml {
            get {
                object obj = ResourceManager.GetObject("F4ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F5Fmapping {
            get {
                object obj = ResourceManager.GetObject("F5Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F5Fssxml {
            get {
                object obj = ResourceManager.GetObject("F5Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F5mapping {
            get {
                object obj = ResourceManager.GetObject("F5mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F5ssxml {
            get {
                object obj = ResourceManager.GetObject("F5ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F6_1Fmapping {
            get {
                object obj = ResourceManager.GetObject("F6_1Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F6_1Fssxml {
            get {
                object obj = ResourceManager.GetObject("F6_1Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F6_1mapping {
            get {
                object obj = ResourceManager.GetObject("F6_1mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F6_1ssxml {
            get {
                object obj = ResourceManager.GetObject("F6_1ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F6_2Fmapping {
            get {
                object obj = ResourceManager.GetObject("F6_2Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F6_2Fssxml {
            get {
                object obj = ResourceManager.GetObject("F6_2Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F6_2mapping {
            get {
                object obj = ResourceManager.GetObject("F6_2mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F6_2ssxml {
            get {
                object obj = ResourceManager.GetObject("F6_2ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F7Fmapping {
            get {
                object obj = ResourceManager.GetObject("F7Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F7Fssxml {
            get {
                object obj = ResourceManager.GetObject("F7Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F7mapping {
            get {
                object obj = ResourceManager.GetObject("F7mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F7ssxml {
            get {
                object obj = ResourceManager.GetObject("F7ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F8_1Fmapping {
            get {
                object obj = ResourceManager.GetObject("F8_1Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F8_1Fssxml {
            get {
                object obj = ResourceManager.GetObject("F8_1Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F8_1mapping {
            get {
                object obj = ResourceManager.GetObject("F8_1mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F8_1ssxml {
            get {
                object obj = ResourceManager.GetObject("F8_1ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F8_2Fmapping {
            get {
                object obj = ResourceManager.GetObject("F8_2Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F8_2Fssxml {
            get {
                object obj = ResourceManager.GetObject("F8_2Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F8_2mapping {
            get {
                object obj = ResourceManager.GetObject("F8_2mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F8_2ssxml {
            get {
                object obj = ResourceManager.GetObject("F8_2ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F9Fmapping {
            get {
                object obj = ResourceManager.GetObject("F9Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F9Fssxml {
            get {
                object obj = ResourceManager.GetObject("F9Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F9mapping {
            get {
                object obj = ResourceManager.GetObject("F9mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] F9ssxml {
            get {
                object obj = ResourceManager.GetObject("F9ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] FMssxml {
            get {
                object obj = ResourceManager.GetObject("FMssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] FXBFengMianssxml {
            get {
                object obj = ResourceManager.GetObject("FXBFengMianssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] FXBJYssxml {
            get {
                object obj = ResourceManager.GetObject("FXBJYssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] fxbjystaticsssxml {
            get {
                object obj = ResourceManager.GetObject("fxbjystaticsssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] yy_j1_1 {
            get {
                object obj = ResourceManager.GetObject("yy_j1_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] yy_j1_2 {
            get {
                object obj = ResourceManager.GetObject("yy_j1_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] yy_j1_3 {
            get {
                object obj = ResourceManager.GetObject("yy_j1_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] yy_j2_1 {
            get {
                object obj = ResourceManager.GetObject("yy_j2_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] yy_j2_2 {
            get {
                object obj = ResourceManager.GetObject("yy_j2_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] yy_j2_3 {
            get {
                object obj = ResourceManager.GetObject("yy_j2_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z10mapping {
            get {
                object obj = ResourceManager.GetObject("Z10mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z10ssxml {
            get {
                object obj = ResourceManager.GetObject("Z10ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z11Fmapping {
            get {
                object obj = ResourceManager.GetObject("Z11Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z11Fssxml {
            get {
                object obj = ResourceManager.GetObject("Z11Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z11mapping {
            get {
                object obj = ResourceManager.GetObject("Z11mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z11ssxml {
            get {
                object obj = ResourceManager.GetObject("Z11ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z12Fmapping {
            get {
                object obj = ResourceManager.GetObject("Z12Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z12Fssxml {
            get {
                object obj = ResourceManager.GetObject("Z12Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z12mapping {
            get {
                object obj = ResourceManager.GetObject("Z12mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z12ssxml {
            get {
                object obj = ResourceManager.GetObject("Z12ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z13mapping {
            get {
                object obj = ResourceManager.GetObject("Z13mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z13ssxml {
            get {
                object obj = ResourceManager.GetObject("Z13ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z14mapping {
            get {
                object obj = ResourceManager.GetObject("Z14mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z14ssxml {
            get {
                object obj = ResourceManager.GetObject("Z14ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z15mapping {
            get {
                object obj = ResourceManager.GetObject("Z15mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z15ssxml {
            get {
                object obj = ResourceManager.GetObject("Z15ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z1Fmapping {
            get {
                object obj = ResourceManager.GetObject("Z1Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z1Fssxml {
            get {
                object obj = ResourceManager.GetObject("Z1Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z1mapping {
            get {
                object obj = ResourceManager.GetObject("Z1mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z1ssxml {
            get {
                object obj = ResourceManager.GetObject("Z1ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z2Fmapping {
            get {
                object obj = ResourceManager.GetObject("Z2Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z2Fssxml {
            get {
                object obj = ResourceManager.GetObject("Z2Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z2mapping {
            get {
                object obj = ResourceManager.GetObject("Z2mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z2ssxml {
            get {
                object obj = ResourceManager.GetObject("Z2ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z3Fmapping {
            get {
                object obj = ResourceManager.GetObject("Z3Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z3Fssxml {
            get {
                object obj = ResourceManager.GetObject("Z3Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z3JFmapping {
            get {
                object obj = ResourceManager.GetObject("Z3JFmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z3JFssxml {
            get {
                object obj = ResourceManager.GetObject("Z3JFssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z3Jmapping {
            get {
                object obj = ResourceManager.GetObject("Z3Jmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z3Jssxml {
            get {
                object obj = ResourceManager.GetObject("Z3Jssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z3mapping {
            get {
                object obj = ResourceManager.GetObject("Z3mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z3ssxml {
            get {
                object obj = ResourceManager.GetObject("Z3ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4AFmapping {
            get {
                object obj = ResourceManager.GetObject("Z4AFmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4AFssxml {
            get {
                object obj = ResourceManager.GetObject("Z4AFssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4Amapping {
            get {
                object obj = ResourceManager.GetObject("Z4Amapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4Assxml {
            get {
                object obj = ResourceManager.GetObject("Z4Assxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4BFmapping {
            get {
                object obj = ResourceManager.GetObject("Z4BFmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4BFssxml {
            get {
                object obj = ResourceManager.GetObject("Z4BFssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4Bmapping {
            get {
                object obj = ResourceManager.GetObject("Z4Bmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4Bssxml {
            get {
                object obj = ResourceManager.GetObject("Z4Bssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4CFmapping {
            get {
                object obj = ResourceManager.GetObject("Z4CFmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4CFssxml {
            get {
                object obj = ResourceManager.GetObject("Z4CFssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4Cmapping {
            get {
                object obj = ResourceManager.GetObject("Z4Cmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4Cssxml {
            get {
                object obj = ResourceManager.GetObject("Z4Cssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4DFmapping {
            get {
                object obj = ResourceManager.GetObject("Z4DFmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4DFssxml {
            get {
                object obj = ResourceManager.GetObject("Z4DFssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4Dmapping {
            get {
                object obj = ResourceManager.GetObject("Z4Dmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4Dssxml {
            get {
                object obj = ResourceManager.GetObject("Z4Dssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4Fmapping {
            get {
                object obj = ResourceManager.GetObject("Z4Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4Fssxml {
            get {
                object obj = ResourceManager.GetObject("Z4Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JAFmapping {
            get {
                object obj = ResourceManager.GetObject("Z4JAFmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JAFssxml {
            get {
                object obj = ResourceManager.GetObject("Z4JAFssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JAmapping {
            get {
                object obj = ResourceManager.GetObject("Z4JAmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JAssxml {
            get {
                object obj = ResourceManager.GetObject("Z4JAssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JBFmapping {
            get {
                object obj = ResourceManager.GetObject("Z4JBFmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JBFssxml {
            get {
                object obj = ResourceManager.GetObject("Z4JBFssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JBmapping {
            get {
                object obj = ResourceManager.GetObject("Z4JBmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JBssxml {
            get {
                object obj = ResourceManager.GetObject("Z4JBssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JCFmapping {
            get {
                object obj = ResourceManager.GetObject("Z4JCFmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JCFssxml {
            get {
                object obj = ResourceManager.GetObject("Z4JCFssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JCmapping {
            get {
                object obj = ResourceManager.GetObject("Z4JCmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JCssxml {
            get {
                object obj = ResourceManager.GetObject("Z4JCssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JDFmapping {
            get {
                object obj = ResourceManager.GetObject("Z4JDFmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JDFssxml {
            get {
                object obj = ResourceManager.GetObject("Z4JDFssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JDmapping {
            get {
                object obj = ResourceManager.GetObject("Z4JDmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JDssxml {
            get {
                object obj = ResourceManager.GetObject("Z4JDssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JFmapping {
            get {
                object obj = ResourceManager.GetObject("Z4JFmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4JFssxml {
            get {
                object obj = ResourceManager.GetObject("Z4JFssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4Jmapping {
            get {
                object obj = ResourceManager.GetObject("Z4Jmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4Jssxml {
            get {
                object obj = ResourceManager.GetObject("Z4Jssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4mapping {
            get {
                object obj = ResourceManager.GetObject("Z4mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z4ssxml {
            get {
                object obj = ResourceManager.GetObject("Z4ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z5Fmapping {
            get {
                object obj = ResourceManager.GetObject("Z5Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z5Fssxml {
            get {
                object obj = ResourceManager.GetObject("Z5Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z5mapping {
            get {
                object obj = ResourceManager.GetObject("Z5mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z5ssxml {
            get {
                object obj = ResourceManager.GetObject("Z5ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z6Fmapping {
            get {
                object obj = ResourceManager.GetObject("Z6Fmapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z6Fssxml {
            get {
                object obj = ResourceManager.GetObject("Z6Fssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z6mapping {
            get {
                object obj = ResourceManager.GetObject("Z6mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z6ssxml {
            get {
                object obj = ResourceManager.GetObject("Z6ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z7_1mapping {
            get {
                object obj = ResourceManager.GetObject("Z7_1mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z7_1ssxml {
            get {
                object obj = ResourceManager.GetObject("Z7_1ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z7_2mapping {
            get {
                object obj = ResourceManager.GetObject("Z7_2mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z7_2ssxml {
            get {
                object obj = ResourceManager.GetObject("Z7_2ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z7_3mapping {
            get {
                object obj = ResourceManager.GetObject("Z7_3mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z7_3ssxml {
            get {
                object obj = ResourceManager.GetObject("Z7_3ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z7_4mapping {
            get {
                object obj = ResourceManager.GetObject("Z7_4mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z7_4ssxml {
            get {
                object obj = ResourceManager.GetObject("Z7_4ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z7_5mapping {
            get {
                object obj = ResourceManager.GetObject("Z7_5mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z7_5ssxml {
            get {
                object obj = ResourceManager.GetObject("Z7_5ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z7_6mapping {
            get {
                object obj = ResourceManager.GetObject("Z7_6mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z7_6ssxml {
            get {
                object obj = ResourceManager.GetObject("Z7_6ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z7_7mapping {
            get {
                object obj = ResourceManager.GetObject("Z7_7mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z7_7ssxml {
            get {
                object obj = ResourceManager.GetObject("Z7_7ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z8_1mapping {
            get {
                object obj = ResourceManager.GetObject("Z8_1mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z8_1ssxml {
            get {
                object obj = ResourceManager.GetObject("Z8_1ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z8_2mapping {
            get {
                object obj = ResourceManager.GetObject("Z8_2mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z8_2ssxml {
            get {
                object obj = ResourceManager.GetObject("Z8_2ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z9mapping {
            get {
                object obj = ResourceManager.GetObject("Z9mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Z9ssxml {
            get {
                object obj = ResourceManager.GetObject("Z9ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] ZB1mapping {
            get {
                object obj = ResourceManager.GetObject("ZB1mapping", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] ZB1ssxml {
            get {
                object obj = ResourceManager.GetObject("ZB1ssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] ZBFengMianssxml {
            get {
                object obj = ResourceManager.GetObject("ZBFengMianssxml", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
