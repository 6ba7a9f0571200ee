/*
 * Builds a parameter-editing dialog from a Parameters element: on load it adds one editor control
 * to panel1 for each "param" child, choosing the control by its "type" text. On OK it reads every
 * control back into new "param" elements, stores them in ResultParameters and closes with
 * DialogResult.OK. Every control reports splitter drags to one handler, which applies the same
 * distance to all of them so the name and value columns stay aligned. Parameters must be set
 * before the form loads, or no controls are created.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Linq;

namespace DriverEditor.Execute
{
	#region ActionParameterForm
	/// <summary>
	/// Dialog form for editing Action.Xml Parameters
	/// </summary>
	public partial class ActionParameterForm : Form
	{
		#region Public Properties
		/// <summary>
		/// Action Parameters in XML
		/// </summary>
		public XElement Parameters { get; set; }

		/// <summary>
		/// Action Parameters for Results
		/// </summary>
		public List<XElement> ResultParameters { get; set; }
		#endregion

		#region Constructors
		/// <summary>
		/// Public Constructor
		/// </summary>
		public ActionParameterForm() 
		{
			// Leaves Parameters null, so the caller must set the property before the form is shown
			// for any controls to appear.
			InitializeComponent();
		}

		/// <summary>
		/// Public Constructor
		/// </summary>
		public ActionParameterForm(XElement parameters)
		{
			InitializeComponent();
			Parameters = parameters;
		}

		#endregion

		#region Control Events
		/// <summary>
		/// OK Button Click
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			// Results follow panel1.Controls order, which is the reverse of document order because
			// the load loop adds controls last to first: params A, B, C come back as C, B, A.
			var results = new List<XElement>();
			foreach (Control ctrl in panel1.Controls)
			{
				// The exact-type test means a subclass of one of these controls is skipped. Any
				// other control in the panel is skipped too.
				if (ctrl.GetType() == typeof(ActionColorSelectorControl))
				{
					results.Add(
						new XElement("param",
							new XElement("name", ((ActionColorSelectorControl)ctrl).KeyText),
							new XElement("value",
								new XAttribute("type", "STRING"),
								new XElement("static", ((ActionColorSelectorControl)ctrl).ValueText)
							)
						)
					);
				}
				else if (ctrl.GetType() == typeof(ActionDeviceControl))
				{
					results.Add(
						new XElement("param",
							new XElement("name", ((ActionDeviceControl)ctrl).KeyText),
							new XElement("value",
								new XAttribute("type", "STRING"),
								new XElement("static", ((ActionDeviceControl)ctrl).ValueText)
							)
						)
					);
				}
				else if (ctrl.GetType() == typeof(ActionListControl))
				{
					results.Add(
						new XElement("param",
							new XElement("name", ((ActionListControl)ctrl).KeyText),
							new XElement("value",
								new XAttribute("type", "STRING"),
								new XElement("static", ((ActionListControl)ctrl).ValueText)
							)
						)
					);
				}
				else if(ctrl.GetType() == typeof(ActionNumberControl))
				{
					// Every ActionNumberControl is written with type INTEGER, whether it was built
					// for RANGED_FLOAT or RANGED_INTEGER.
					results.Add(
						new XElement("param",
							new XElement("name", ((ActionNumberControl)ctrl).KeyText),
							new XElement("value",
								new XAttribute("type", "INTEGER"),
								new XElement("static", ((ActionNumberControl)ctrl).ValueText)
							)
						)
					);
				}
				else if(ctrl.GetType() == typeof(ActionStringControl))
				{
					results.Add(
						new XElement("param",
							new XElement("name", ((ActionStringControl)ctrl).KeyText),
							new XElement("value",
								new XAttribute("type", "STRING"),
								new XElement("static", ((ActionStringControl)ctrl).ValueText)
							)
						)
					);
				}
			}
			// ResultParameters is assigned only here, so after Cancel it keeps whatever value it
			// had before.
			ResultParameters = results;
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Cancel Button Click
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			// The designer also gives this button DialogResult.Cancel and makes it the form's
			// CancelButton, so Escape takes the same path.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Form Load
		/// </summary>
		private void ActionParameterForm_Load(object sender, EventArgs e)
		{
			// load paramters
			if (Parameters != null)
			{
				// Materialised to an array so the reverse loop below can index it.
				var elements = Parameters.Elements("param").Select(a=>a).ToArray();
				var count = elements.Count();
				// Walks from the last param to the first, so each control is added to panel1 in
				// reverse document order before Dock = Top stacks them.
				for (var i = count; i > 0; i--)
				{
					var element = elements[i - 1];
					// Each param needs "type" and "name" children: Element returns null when a
					// child is missing, and reading Value on null throws. The type text is
					// upper-cased, so matching ignores case.
					switch (element.Element("type").Value.ToUpper())
					{
						case "DEVICE_SELECTOR":
							var ctrl0 = new ActionDeviceControl();
							ctrl0.Dock = DockStyle.Top;
							ctrl0.KeyText = element.Element("name").Value;
							// Every control subscribes, so dragging any one splitter realigns all
							// the rows.
							ctrl0.SplitterHasMoved += ActionControl_SplitterMoved;
							panel1.Controls.Add(ctrl0);
							break;
						case "LIST" :
							var ctrl1 = new ActionListControl();
							ctrl1.Dock = DockStyle.Top;
							ctrl1.KeyText = element.Element("name").Value;
							// Descendants finds "item" elements at any depth under the param, and
							// they are added to the list in document order.
							var elements1 = element.Descendants("item").Select(it=>it);
							foreach (var item in elements1)
							{
								ctrl1.ValueItems.Add(item.Value);
							}
							ctrl1.SplitterHasMoved += ActionControl_SplitterMoved;
							panel1.Controls.Add(ctrl1);
							break;
						case "RANGED_FLOAT" :
							var ctrl2 = new ActionNumberControl();
							ctrl2.Dock = DockStyle.Top;
							// Three decimal places here versus zero for RANGED_INTEGER is the only
							// difference between the two number cases.
							ctrl2.ValueDecimalPlaces = 3;
							ctrl2.KeyText = element.Element("name").Value;
							// "minimum" and "maximum" are required and are parsed with
							// Convert.ToDecimal, which uses the current culture.
							ctrl2.ValueMinimum = Convert.ToDecimal(element.Element("minimum").Value);
							ctrl2.ValueMaximum = Convert.ToDecimal(element.Element("maximum").Value);
							ctrl2.SplitterHasMoved += ActionControl_SplitterMoved;
							panel1.Controls.Add(ctrl2);
							break;
						case "RANGED_INTEGER" :
							var ctrl3 = new ActionNumberControl();
							ctrl3.Dock = DockStyle.Top;
							ctrl3.ValueDecimalPlaces = 0;
							ctrl3.KeyText = element.Element("name").Value;
							ctrl3.ValueMinimum = Convert.ToDecimal(element.Element("minimum").Value);
							ctrl3.ValueMaximum = Convert.ToDecimal(element.Element("maximum").Value);
							ctrl3.SplitterHasMoved += ActionControl_SplitterMoved;
							panel1.Controls.Add(ctrl3);
							break;
						case "COLOR_SELECTOR" :
							var ctrl4 = new ActionColorSelectorControl();
							ctrl4.Dock = DockStyle.Top;
							ctrl4.KeyText = element.Element("name").Value;
							ctrl4.SplitterHasMoved += ActionControl_SplitterMoved;
							panel1.Controls.Add(ctrl4);
							break;
						// Any type not matched above, including an unknown one, gets a plain
						// string editor.
						default :
							var ctrl5 = new ActionStringControl();
							ctrl5.Dock = DockStyle.Top;
							ctrl5.KeyText = element.Element("name").Value;
							// "password" is optional; Convert.ToBoolean accepts "true" or "false"
							// in any letter case.
							if (element.Element("password") != null)
							{
								ctrl5.Password = Convert.ToBoolean(element.Element("password").Value);
							}
							ctrl5.SplitterHasMoved += ActionControl_SplitterMoved;
							panel1.Controls.Add(ctrl5);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Move Splitter on Action Controls
		/// </summary>
		/// <param name="distance"></param>
		private void ActionControl_SplitterMoved(int distance)
		{
			// Also sets the distance on the control that raised the event.
			foreach (Control ctrl in panel1.Controls)
			{
				if (ctrl.GetType() == typeof(ActionColorSelectorControl))
				{
					((ActionColorSelectorControl)ctrl).SplitterDistance = distance;
				}
				else if (ctrl.GetType() == typeof(ActionDeviceControl))
				{
					((ActionDeviceControl)ctrl).SplitterDistance = distance;
				}
				else if (ctrl.GetType() == typeof(ActionListControl))
				{
					((ActionListControl)ctrl).SplitterDistance = distance;
				}
				else if(ctrl.GetType() == typeof(ActionNumberControl))
				{
					((ActionNumberControl)ctrl).SplitterDistance = distance;
				}
				else if(ctrl.GetType() == typeof(ActionStringControl))
				{
					((ActionStringControl)ctrl).SplitterDistance = distance;
				}

			}
		}
		#endregion
	}
	#endregion
}
