// The pool proxy's pages look its commands (Commands["SET_POOL_PUMPMODE"]), conditionals
// (Conditionals["IF_PUMPMODE"]) and events (Events[1]) up in the driver, which takes them from its
// driver file (drivers/pool.c4i); the events DriverBase reads, as for every driver.
using System.Xml;
using Quasario.Common.Driver;

namespace pool {
    public partial class Driver {
        /// <summary>
        /// Besides what every driver reads, the driver file's commands and conditionals (keyed by
        /// name); an entry read again replaces the older one.
        /// </summary>
        protected override void LoadDriverFile(XmlNode root) {
            base.LoadDriverFile(root);
            if (root == null)
                return;
            foreach (XmlNode node in root.SelectNodes("commands/command")) {
                var command = new DriverCommand(node);
                Commands[command.Name] = command;
            }
            foreach (XmlNode node in root.SelectNodes("conditionals/conditional")) {
                var conditional = new DriverConditional(node);
                Conditionals[conditional.Name] = conditional;
            }
        }
    }
}
