using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace avswitch
{
	/// <summary>
	/// Interaction allowing the user to control the matrix switcher. It provides the option
	///		to view the output, the currently selected input, and the rest of the input's connections.
	/// </summary>
	public class OutputControl : UserControl
	{
		private System.Windows.Forms.Label outputLabel;
        private System.Windows.Forms.ComboBox inputsComboBox;
		private DriverConnection _conn;
		private Driver _driver;
		private DriverConnection[] _inputs;
		private int _currentInput;
		private bool _skipInputChangeEvent;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor for design time
		/// </summary>
		/// <remarks>Do not use this constructor - use one of the alternate constructors.</remarks>
		public OutputControl()
		{
			InitializeComponent();
			_conn = null;
			_driver = null;
			// -1 means no input yet, so the first real input ID always counts as a change.
			_currentInput = -1;
			// Starts true so the selection the combo box makes when the list is first bound in
			// Load only records the input and is not reported as a routing change.
			_skipInputChangeEvent = true;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <remarks>
		/// Initializes the UI elements and populates the input control with the matching input connections.
		/// </remarks>
		/// <param name="driver">The Driver this control is attached to.</param>
		/// <param name="conn">The driver's parent connection associated with this control.</param>
		public OutputControl(Driver driver, DriverConnection conn) : this()
		{
			_conn = conn;
			_driver = driver;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <remarks>
		/// Initializes the UI elements and populates the input control with the match input connections.
		/// </remarks>
		/// <param name="driver">The Driver this control is attached to.</param>
		/// <param name="conn">The driver's parent connection associated with this control.</param>
		/// <param name="inputs">An arraylist of the driver's input connection.</param>
		public OutputControl(Driver driver, DriverConnection conn, ArrayList inputs) : this(driver, conn)
		{
			// The items are copied into a new array, so later adds or removes on the caller's
			// ArrayList do not change the drop-down. Every element must be a DriverConnection.
			_inputs = new DriverConnection[inputs.Count];
			inputs.CopyTo(0, _inputs, 0, inputs.Count);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <remarks>
		/// This constructor is mainly used when re-creating the user interface (i.e. after returning from modal UI invocation.
		/// Initializes the UI elements and populates the input control with the matching input connections.
		/// </remarks>
		/// <param name="driver">The Driver this control is attached to.</param>
		/// <param name="conn">The driver's parent connection associated with this control.</param>
		/// <param name="inputs">An arraylist of the driver's input connection.</param>
		/// <param name="currentInput">The current input being displayed.</param>
		public OutputControl(Driver driver, DriverConnection conn, ArrayList inputs, int currentInput) : this(driver, conn, inputs)
		{
			// The stored ID is not applied to the drop-down here, because the list is bound only
			// in Load.
			_currentInput = currentInput;
		}

		[Obsolete("This constructor is incomplete and will soon be removed. Please use OutputControl(Driver driver, DriverConnection conn, ArrayList inputs)")]
		public OutputControl(DriverConnection conn, ArrayList inputs) : this()
		{
			// _driver stays null here. Load does not need it because the inputs are supplied.
			_conn = conn;
			_inputs = new DriverConnection[inputs.Count];
			inputs.CopyTo(0, _inputs, 0, _inputs.Length);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.outputLabel = new System.Windows.Forms.Label();
			this.inputsComboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// outputLabel
			// 
			this.outputLabel.Location = new System.Drawing.Point(8, 0);
			this.outputLabel.Name = "outputLabel";
			this.outputLabel.Size = new System.Drawing.Size(152, 23);
			this.outputLabel.TabIndex = 0;
			this.outputLabel.Text = "outputLabel";
			// 
			// inputsComboBox
			// 
			this.inputsComboBox.Location = new System.Drawing.Point(168, 0);
			this.inputsComboBox.Name = "inputsComboBox";
			this.inputsComboBox.Size = new System.Drawing.Size(152, 21);
			this.inputsComboBox.TabIndex = 1;
			this.inputsComboBox.Text = "Select Input";
			this.inputsComboBox.SelectedIndexChanged += new System.EventHandler(this.inputsComboBox_SelectedIndexChanged);
			// 
			// OutputControl
			// 
			this.Controls.Add(this.inputsComboBox);
			this.Controls.Add(this.outputLabel);
			this.Name = "OutputControl";
			this.Size = new System.Drawing.Size(328, 24);
			this.Load += new System.EventHandler(this.OutputControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void OutputControl_Load(object sender, EventArgs e)
		{
			// Set the output label
			outputLabel.Text = _conn.Name;
			
			// Inputs were not passed in, so they are fetched from the driver by the output's
			// connection type. This path needs _driver and _conn to be set before Load.
			if (_inputs == null)
			{
				ArrayList inputs = _driver.GetInputs(_conn.Type);
				_inputs = new DriverConnection[inputs.Count];
				inputs.CopyTo(0, _inputs, 0, _inputs.Length);
			}
			// Populate the inputs drop-down list
			int storedInput = _currentInput;
			inputsComboBox.DataSource = _inputs;
			// These strings must match DriverConnection's property names. "ID" is what
			// SelectedValue and CurrentInputID work with.
			inputsComboBox.DisplayMember = "Name";
			inputsComboBox.ValueMember = "ID";
			if (storedInput != -1) CurrentInputID = storedInput;
			_skipInputChangeEvent = false;
		}

		private void inputsComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox cb = sender as ComboBox;
			if (cb != null)
			{
				DriverConnection selectedInput = cb.SelectedItem as DriverConnection;
				// An event is raised only when the ID differs from the stored one, so picking the
				// same input again does nothing.
				if (selectedInput != null && _conn != null && _currentInput != selectedInput.ID)
				{
					// Set the current input and fire the input-change event
					InputChangeEventArgs args = new InputChangeEventArgs(_conn, selectedInput);
					// The new ID is stored before handlers run, so a handler reading
					// CurrentInputID sees the input it was told about.
					_currentInput = selectedInput.ID;
					if (!_skipInputChangeEvent) OnInputChange(args);
					// Cleared only after a change that was actually recorded, so from then on
					// every change of input is raised.
					_skipInputChangeEvent = false;
				}
			}
		}

		/// <summary>
		/// Returns the dimensions of the control as a Size object
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get { return DefaultDimensions; }
		}

		/// <summary>
		/// Returns the dimensions of the control as a Size object
		/// </summary>
		public static System.Drawing.Size DefaultDimensions
		{
			get { return new Size(152, 23); }
		}

		#region InputChange Event
		/// <summary>
		/// This event is invoked when the selected input is changed.
		/// </summary>
		public event InputChangeEventHandler InputChange;
		/// <summary>
		/// Called when the input is changed.
		/// </summary>
		public void OnInputChange(InputChangeEventArgs e)
		{
			if (InputChange != null) InputChange(this, e);
		}
		#endregion

		/// <summary>
		/// Access to the ID of the currently selected input
		/// </summary>
		public int CurrentInputID
		{
			get { return _currentInput; }
			set
			{
				// The ID is stored before SelectedValue is set, so the SelectedIndexChanged this
				// causes sees no change and raises no InputChange event.
				_currentInput = value;
				// Matched against the "ID" member set as ValueMember in Load.
				inputsComboBox.SelectedValue = _currentInput;
			}
		}
		/// <summary>
		/// Output connection number
		/// </summary>
		public int OutputConnectionNumber { get { return _conn.ID % 1000; } }
		/// <summary>
		/// Text of the output label
		/// </summary>
		public override string Text
		{
			get { return outputLabel.Text; }
			set { outputLabel.Text = value; }
		}

		/// <summary>
		/// Set the output label to the original value
		/// </summary>
		public override void ResetText()
		{
			// Text goes to the output label, so this puts back the connection's name.
			this.Text = _conn.Name;
		}
	}

	/// <summary>
	/// The InputChangeEventArgs class is used in mutliple places to pass information about an output
	///		and its selected input
	/// </summary>
	public class InputChangeEventArgs : EventArgs
	{
		private DriverConnection _output, _input;

		/// <summary>
		/// InputChangeEventArgs class constructor
		/// </summary>
		/// <param name="output">The DriverConnection of the matrix output</param>
		/// <param name="input">The selected input for the output</param>
		public InputChangeEventArgs(DriverConnection output, DriverConnection input)
		{
			this._output = output;
			this._input = input;
		}

		/// <summary>
		/// The DriverConnection of the matrix output
		/// </summary>
		public DriverConnection Output { get { return _output; } }
		/// <summary>
		/// The DriverConnection of the currently selected input to the specified output
		/// </summary>
		public DriverConnection Input { get { return _input; } }
	}
}
