using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common.Driver;

namespace lua_gen
{
	/// <summary>
	/// Summary description for ConditionalsSimpleControl.
	/// </summary>
	public class ConditionalsSimpleControl : ConditionalsBaseControl
	{
		private DriverConditional m_MyConditionalInfo;
		private ConditionalsControl m_ParentControl;

		private System.ComponentModel.IContainer components;

		public ConditionalsSimpleControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// For conditionals with no operator or value to pick: it adds no controls and sends
		/// nothing itself, leaving the work to the base class.
		/// </summary>
		public ConditionalsSimpleControl(DriverConditional MyConditional, ConditionalsControl ParentControl)
			: base(MyConditional, ParentControl)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_MyConditionalInfo = MyConditional;
			m_ParentControl = ParentControl;

			//	this is for items that need to be called but have no other UI
			//	I don't need to do much with this since everything is 
			//	basically already done in the base class
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
