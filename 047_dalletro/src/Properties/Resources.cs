// The agent's resources: the groups page's room images (blank placeholders) and help text.
namespace dalletro.Properties {
    
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("dalletro.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string GroupsHelpRTF {
            get {
                return ResourceManager.GetString("GroupsHelpRTF");
            }
        }
    }
}
