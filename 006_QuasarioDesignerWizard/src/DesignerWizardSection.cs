// The section base of the designer wizard: DesignerWizardForm forwards the system's events to it,
// and the five sections are built on it.
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	/// <summary>
	/// A wizard section that follows the project: DesignerWizardForm passes on the system's
	/// SystemChanged, ItemAdded, ItemChanged and ItemRemoved events on the UI thread, and each
	/// section keeps its list and its button in step with them.
	/// </summary>
	public class DesignerWizardSection : WizardSection
	{
		public DesignerWizardSection(WizardForm wizard, bool hasButton, bool hasList) : base(wizard, hasButton, hasList)
		{
		}

		/// <summary>
		/// The whole project changed (connected, loaded, or the form first shown).
		/// </summary>
		public virtual void OnSystemChanged()
		{
		}

		public virtual void OnItemAdded(SystemItem item)
		{
		}

		public virtual void OnItemChanged(SystemItem item)
		{
		}

		public virtual void OnItemRemoved(SystemItem item)
		{
		}
	}
}
