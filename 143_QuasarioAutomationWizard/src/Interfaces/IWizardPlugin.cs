// The wizard plug-in interface.
namespace Quasario.AutomationWizard.Interfaces
{
	/// <summary>
	/// A wizard the automation wizard lists and runs. Plug-ins are assemblies in the Wizards folder
	/// of the program folder; WizardLoader makes one object of each public class that implements
	/// this interface.
	/// </summary>
	public interface IWizardPlugin
	{
		/// <summary>
		/// The wizard's name: its title in the list, and the name "wizard=NAME" starts it by.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// What the wizard does, shown under its name in the list.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// False when the wizard should not run over a remote connection to the controller.
		/// </summary>
		bool AllowRemoteExecute { get; }

		/// <summary>
		/// The window the wizard is started from (the wizard list); null when started by name.
		/// </summary>
		object ParentControl { get; set; }

		/// <summary>
		/// Runs the wizard; returns when it is closed.
		/// </summary>
		void RunWizard();
	}
}
