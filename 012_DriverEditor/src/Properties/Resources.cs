// The editor's images: the function and variable icons and the add and remove buttons, as blank placeholders.
namespace DriverEditor.Properties {
    
    
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DriverEditor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap stock_function {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("stock_function")));
            }
        }
        
        internal static global::System.Drawing.Bitmap stock_variable {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("stock_variable")));
            }
        }
        
        internal static global::System.Drawing.Bitmap plus {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("plus")));
            }
        }
        
        internal static global::System.Drawing.Bitmap minus {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("minus")));
            }
        }
    }
}
