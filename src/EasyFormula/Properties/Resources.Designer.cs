namespace EasyFormula.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("EasyFormula.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap EasyFormula_64 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("EasyFormula_64")));
            }
        }
        
        internal static global::System.Drawing.Bitmap ValdaLor {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ValdaLor")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Asterrisk {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Asterrisk")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Error {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Error")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Exclamation {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Exclamation")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Hand {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Hand")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Information {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Information")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Question {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Question")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Stop {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Stop")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Warning {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Warning")));
            }
        }
        
        internal static global::System.Drawing.Icon Message3 {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Message3")));
            }
        }
    }
}
