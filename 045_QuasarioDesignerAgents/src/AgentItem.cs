/*
 * Pairs a display name with any object, and ToString returns only the name.
 */
namespace Quasario.Designer.Agents
{
    public class AgentItem
    {
        public string Name;
        /// <summary>
        /// The object is stored as given and is not read in this class.
        /// </summary>
        public object Item;

        public AgentItem(string name, object item)
        {
            Name = name;
            Item = item;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
