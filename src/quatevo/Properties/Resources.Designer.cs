namespace quatevo.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("quatevo.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Pen_16x16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Pen_16x16")));
            }
        }

        internal static global::System.Drawing.Bitmap Ok_16x16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Ok_16x16")));
            }
        }

        internal static global::System.Drawing.Bitmap Info_16x16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Info_16x16")));
            }
        }

        internal static global::System.Drawing.Bitmap Close_16x16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Close_16x16")));
            }
        }

        internal static global::System.Drawing.Bitmap Zoom_16x16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Zoom_16x16")));
            }
        }

        internal static global::System.Drawing.Bitmap Printer_16x16_2 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Printer_16x16_2")));
            }
        }

        internal static global::System.Drawing.Bitmap down_16x16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("down_16x16")));
            }
        }

        internal static global::System.Drawing.Bitmap up_16x16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("up_16x16")));
            }
        }

        internal static global::System.Drawing.Bitmap Delete_16x16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Delete_16x16")));
            }
        }
    }
}
