// The remote access windows' images: the check mark of the account list and the caution sign of the status lines, as blank placeholders.
namespace Quasario.RemoteAccess.Properties {
    
    
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Quasario.RemoteAccess.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap checkmark {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("checkmark")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Caution {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Caution")));
            }
        }
    }
}
