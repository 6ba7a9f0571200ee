/*
 * Acts as a palette entry for built-in constructs (comment, delay, else, else-if, and, or, break,
 * stop) that can be double-clicked or dragged into code. Setting ProgrammingControlType runs
 * UpdateCodeItem, which sets the caption, builds a CodeItemData with a fixed device id and picks
 * the matching icon. For Comment and Delay it also embeds an editor control, and that editor's
 * CodeItemData is used instead of this control's own. Double-click adds through CodeItemManager,
 * with operators going into the anchor's parent expression. A drag can start from the icon, the
 * caption or the control body. EnabledChanged swaps between the current icon and a greyed copy
 * made when the data was set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Quasario.Designer.Controls;
using System.Windows.Forms;
using Quasario.Client;
using System.Xml.XPath;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// Summary description for CodeItemProgrammingControl.
	/// </summary>
	public class CodeItemProgrammingControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox m_codeItemImage;
		/// <summary>
		/// Defaults to Else, but UpdateCodeItem runs only from the setter, so m_codeItemData stays
		/// null until the type is assigned.
		/// </summary>
		private Quasario.Designer.Interfaces.ProgrammingControlType m_programmingControlType = Quasario.Designer.Interfaces.ProgrammingControlType.Else;
		bool m_expressionBuilderActive;
		private System.Drawing.Image m_commandImage;
		private System.Drawing.Image m_conditionalImage;
		private System.Drawing.Image m_loopImage;
		private System.Drawing.Image m_elseImage;
		private System.Drawing.Image m_elseIfImage;
		private System.Drawing.Image m_commentImage;
        private System.Drawing.Image m_andImage;
        private System.Drawing.Image m_orImage;
        /// <summary>
        /// Icon chosen by the CodeItemData setter. It is not reset there, so a type with no
        /// matching case keeps the previous icon.
        /// </summary>
        private System.Drawing.Image m_currentImage;
        /// <summary>
        /// Greyed copy of m_currentImage, shown while the control is disabled.
        /// </summary>
        private System.Drawing.Image m_disabledImage;
		private System.Drawing.Rectangle m_dragBox;
		private System.Windows.Forms.Label m_codeItemLabel;
		private Quasario.Client.CodeItem m_codeItem;
		private CodeItemData m_codeItemData;
		/// <summary>
		/// Both editors are created in InitializeComponent, but each is added to Controls only when
		/// the matching type is set.
		/// </summary>
		private DelayCodeItemControl m_delayCodeItemControl;
        private CommentCodeItemControl m_commentCodeItemControl;
		private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

		#region Constructor(s)

		public CodeItemProgrammingControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			m_expressionBuilderActive = false;

			// Load images
			System.IO.Stream resourceStream;

			// Icons are loaded once per instance from embedded resources, and each stream is
			// closed after its Bitmap is built.
			resourceStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.command.gif");
			m_commandImage = new Bitmap(resourceStream);
			resourceStream.Close();

			resourceStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.conditional.gif");
			m_conditionalImage = new Bitmap(resourceStream);
			resourceStream.Close();

			resourceStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.loop.gif");
			m_loopImage = new Bitmap(resourceStream);
			resourceStream.Close();

			resourceStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.else.gif");
			m_elseImage = new Bitmap(resourceStream);
			resourceStream.Close();

            resourceStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.elseif.gif");
			m_elseIfImage = new Bitmap(resourceStream);
			resourceStream.Close();

			resourceStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.hashtag.gif");
			m_commentImage = new Bitmap(resourceStream);
			resourceStream.Close();

			resourceStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.and.gif");
			m_andImage = new Bitmap(resourceStream);
			resourceStream.Close();

			resourceStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.or.gif");
			m_orImage = new Bitmap(resourceStream);
			resourceStream.Close();
		}

		#endregion Constructor(s)

		#region Windows designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_codeItemImage = new System.Windows.Forms.PictureBox();
			this.m_codeItemLabel = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.m_delayCodeItemControl = new DelayCodeItemControl();
            this.m_commentCodeItemControl = new CommentCodeItemControl();
			((System.ComponentModel.ISupportInitialize)(this.m_codeItemImage)).BeginInit();
			this.SuspendLayout();
			// 
			// m_codeItemImage
			// 
            this.m_codeItemImage.Location = new System.Drawing.Point(4, 3);
            this.m_codeItemImage.Name = "m_codeItemImage";
            this.m_codeItemImage.Size = new System.Drawing.Size(24, 24);
            this.m_codeItemImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_codeItemImage.TabIndex = 0;
            this.m_codeItemImage.TabStop = false;
            this.toolTip1.SetToolTip(this.m_codeItemImage, "Shift + drag to replace existing item");
            this.m_codeItemImage.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.OnGiveDragFeedback);
            this.m_codeItemImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.m_codeItemImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.m_codeItemImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			// 
			// m_codeItemLabel
			// 
            this.m_codeItemLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.m_codeItemLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_codeItemLabel.Location = new System.Drawing.Point(29, 3);
            this.m_codeItemLabel.Name = "m_codeItemLabel";
            this.m_codeItemLabel.Size = new System.Drawing.Size(62, 24);
            this.m_codeItemLabel.TabIndex = 3;
            this.m_codeItemLabel.Text = "Comment";
            this.m_codeItemLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.m_codeItemLabel, "Shift + drag to replace existing item");
            this.m_codeItemLabel.UseMnemonic = false;
            this.m_codeItemLabel.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.OnGiveDragFeedback);
            this.m_codeItemLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.m_codeItemLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.m_codeItemLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "Add/Replace Code Item";
			// 
			// m_delayCodeItemControl
			// 
			this.m_delayCodeItemControl.Location = new Point(80, 0);
			this.m_delayCodeItemControl.Name = "m_delayCodeItemControl";
			this.m_delayCodeItemControl.Size = new Size(176, 28);
			this.m_delayCodeItemControl.TabIndex = 0;
			// 
			// m_commentCodeItemControl
			// 
			this.m_commentCodeItemControl.Location = new Point(100, 0);
			this.m_commentCodeItemControl.Name = "m_commentCodeItemControl";
            this.m_commentCodeItemControl.Size = new Size(200, 28);
			this.m_commentCodeItemControl.TabIndex = 0;
			// 
			// CodeItemProgrammingControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.m_codeItemLabel);
			this.Controls.Add(this.m_codeItemImage);
			this.Name = "CodeItemProgrammingControl";
			this.Size = new System.Drawing.Size(96, 30);
            this.toolTip1.SetToolTip(this, "Shift + drag to replace existing item");
			this.EnabledChanged += new System.EventHandler(this.CodeItemProgrammingControl_EnabledChanged);
			this.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.OnGiveDragFeedback);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			((System.ComponentModel.ISupportInitialize)(this.m_codeItemImage)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
                components.Dispose();
			}
			base.Dispose( disposing );
		}

		public Quasario.Designer.Interfaces.ProgrammingControlType ProgrammingControlType
		{
			get
			{
				return m_programmingControlType;
			}
			set
			{
				// The value must be stored before UpdateCodeItem runs, because that method
				// switches on the field; every set rebuilds the caption, data and icon.
				m_programmingControlType = value;
				UpdateCodeItem();
			}
		}

		public bool ExpressionBuilderActive
		{
			set{m_expressionBuilderActive = value;}
		}

		/// <summary>
		/// Requires the type to have been set, because m_codeItemData is read without a null check.
		/// Clearing the comment editor makes the next comment start empty.
		/// </summary>
		public void ItemDropped()
		{
			//Clear the comment text if a comment was dropped
			if (m_codeItemData.Type == Quasario.Designer.Interfaces.CodeItemType.Comment)
			{
				m_commentCodeItemControl.ClearText();
			}
		}

		private CodeItemData CodeItemData
		{
			get
			{
				return m_codeItemData;
			}
			set
			{
				m_codeItemData = value;
				// The image is cleared before the switch; a null value leaves it blank and the
				// disabled image unchanged.
				m_codeItemImage.Image = null;

				if (m_codeItemData != null)
				{
					// Image
					switch(m_codeItemData.Type)
					{
						case Quasario.Designer.Interfaces.CodeItemType.Command:
							m_currentImage = m_commandImage;
							break;

						case Quasario.Designer.Interfaces.CodeItemType.Conditional:
							m_currentImage = m_conditionalImage;
							break;

						case Quasario.Designer.Interfaces.CodeItemType.Loop:
							m_currentImage = m_loopImage;
							break;

						case Quasario.Designer.Interfaces.CodeItemType.Else:
							m_currentImage = m_elseImage;
							break;

						case Quasario.Designer.Interfaces.CodeItemType.Comment:
							m_currentImage = m_commentImage;
							break;		
						
						// Only an AND or OR description changes the icon; any other operator keeps
						// whatever m_currentImage held.
						case Quasario.Designer.Interfaces.CodeItemType.Operator:
							if (m_codeItemData.IsAndOperator)
							{
								m_currentImage = m_andImage;
							}
							else if (m_codeItemData.IsOrOperator)
							{
								m_currentImage = m_orImage;
							}
							break;
					}

					// The greyed image is computed from the same icon right away, so
					// EnabledChanged can switch between the two without recomputing.
					m_codeItemImage.Image = m_currentImage;

					// Caculate the disabled image as well.
					m_disabledImage = ToolStripRenderer.CreateDisabledImage(m_currentImage);

				}
			}
		}

		internal Quasario.Client.CodeItem CodeItem
		{
			get
			{
				return m_codeItem;
			}
			set
			{
				m_codeItem = value;
			}
		}

		/// <summary>
		/// Turns the programming type into a CodeItemData. Type starts as Command and the strings
		/// start empty, so any type without a case gets an empty Command item.
		/// </summary>
		private void UpdateCodeItem()
		{
			Quasario.Designer.Interfaces.CodeItemType type = Quasario.Designer.Interfaces.CodeItemType.Command;
			string description = string.Empty;
			string xmlData = string.Empty;
			m_codeItemLabel.Text = "";

			// Set description and xml data to be used when user double clicks

			switch(m_programmingControlType)
			{
				case Quasario.Designer.Interfaces.ProgrammingControlType.Comment:
					type = Quasario.Designer.Interfaces.CodeItemType.Comment;
					description = "";
					xmlData = "";
					// Widens the control to 300 so the comment editor, anchored left and right,
					// stretches with it.
					this.Size = new Size(300, 30);
					m_commentCodeItemControl.Anchor = AnchorStyles.Top |
							AnchorStyles.Left |
							AnchorStyles.Right;
					this.Controls.Add(m_commentCodeItemControl);

					break;
				case Quasario.Designer.Interfaces.ProgrammingControlType.Delay:
					type = Quasario.Designer.Interfaces.CodeItemType.Command;
					description = "";
					xmlData = "";
					// Shrinking the caption to 48 wide makes it end at x=77, just left of the
					// delay editor at x=80.
					m_codeItemLabel.Size = new Size(48, 24);

					// The editor's delay fields are reset to these values each time the type is
					// set to Delay.
					m_delayCodeItemControl.delayTime = 5;
					m_delayCodeItemControl.delayInterval = 1;
					this.Controls.Add(m_delayCodeItemControl);
					
					break;
				case Quasario.Designer.Interfaces.ProgrammingControlType.Else:
					type = Quasario.Designer.Interfaces.CodeItemType.Else;
					// Description is the enum name, so Else yields "Else" and ElseIf yields
					// "ElseIf".
					description = m_programmingControlType.ToString();
					xmlData = "";
					break;

				// If is a Conditional, so its icon is the conditional image.
				case Quasario.Designer.Interfaces.ProgrammingControlType.ElseIf:
					// ElseIf is stored as a Conditional, so it gets the conditional icon.
					type = Quasario.Designer.Interfaces.CodeItemType.Conditional;
					description = m_programmingControlType.ToString();
					xmlData = "";
					break;

				case Quasario.Designer.Interfaces.ProgrammingControlType.And:
					type = Quasario.Designer.Interfaces.CodeItemType.Operator;
					// Upper-case "AND" and "OR" match IsAndOperator and IsOrOperator, which select
					// the and/or icons.
					description = "AND";
					xmlData = "";
					break;

				case Quasario.Designer.Interfaces.ProgrammingControlType.Or:
					type = Quasario.Designer.Interfaces.CodeItemType.Operator;
					description = "OR";
					xmlData = "";
					break;

				case Quasario.Designer.Interfaces.ProgrammingControlType.Break:
					type = Quasario.Designer.Interfaces.CodeItemType.Command;
					description = m_programmingControlType.ToString();
					// Break and Stop carry their command as XML, and Stop maps to RETURN.
					xmlData = "<devicecommand><command>BREAK</command></devicecommand>";
					break;
				case Quasario.Designer.Interfaces.ProgrammingControlType.Stop:
					type = Quasario.Designer.Interfaces.CodeItemType.Command;
					description = m_programmingControlType.ToString();
					xmlData = "<devicecommand><command>RETURN</command></devicecommand>";
					break;
			}

			// The caption is always the enum name, for example "Delay", even when description is
			// empty.
			m_codeItemLabel.Text = m_programmingControlType.ToString();
			// Assigning through the property picks the icon and the greyed image; 100000 is the
			// same device id the operator double-click path passes.
			this.CodeItemData = new CodeItemData(100000, type, description, xmlData);
		}

		private void OnGiveDragFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
		{
			e.UseDefaultCursors = false;
		}

		private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// This is where you double click and it adds...
			if (e.Button == MouseButtons.Left && e.Clicks == 2)
			{
				// Without an anchor item, any double-click shows the operator message, whatever
				// the type.
				if (m_codeItem != null)
				{
					if (m_codeItemData != null)
					{

						// Because else commands will cause a crash when inserting at the bottom, there was also a problem with if command in expression builder,
						// except it caused a code editor crash to occur, we'll just restrict double-click for all "else commands"
						if(m_programmingControlType == Quasario.Designer.Interfaces.ProgrammingControlType.Else)
						{
							MessageBox.Show("Drag Else Command to Desired Conditional", "Double Click Not Available for Else", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return;
						}

						// Comment and Delay add the embedded editor's data, so the text or delay
						// the user entered is what gets added.
						if (m_programmingControlType == Quasario.Designer.Interfaces.ProgrammingControlType.Comment)
						{
							Quasario.Client.C4System.Instance.CodeItemManager.AddCodeItem(m_codeItem, null, m_commentCodeItemControl.CodeItemData.Type, 
								m_commentCodeItemControl.CodeItemData.DeviceID, 0, m_commentCodeItemControl.CodeItemData.Description, m_commentCodeItemControl.CodeItemData.XmlData);
						}
						else if (m_programmingControlType == Quasario.Designer.Interfaces.ProgrammingControlType.Delay)
						{
							Quasario.Client.C4System.Instance.CodeItemManager.AddCodeItem(m_codeItem, null, m_delayCodeItemControl.CodeItemData.Type, 
								m_delayCodeItemControl.CodeItemData.DeviceID, 0, m_delayCodeItemControl.CodeItemData.Description, m_delayCodeItemControl.CodeItemData.XmlData);
						}
						else if (m_programmingControlType == Quasario.Designer.Interfaces.ProgrammingControlType.And)
						{
							// Operators are inserted into the anchor's parent expression, relative
							// to the anchor, rather than appended after it.
							Quasario.Client.C4System.Instance.CodeItemManager.AddCodeItemToExp(m_codeItem.Parent, m_codeItem, null, Quasario.Designer.Interfaces.CodeItemType.Operator, 
								100000, "AND", "");
						}
						else if (m_programmingControlType == Quasario.Designer.Interfaces.ProgrammingControlType.Or)
						{
							Quasario.Client.C4System.Instance.CodeItemManager.AddCodeItemToExp(m_codeItem.Parent, m_codeItem, null, Quasario.Designer.Interfaces.CodeItemType.Operator, 
								100000, "OR", "");
						}
						else
						{
							Quasario.Client.C4System.Instance.CodeItemManager.AddCodeItem(m_codeItem, null, m_codeItemData.Type, 
								m_codeItemData.DeviceID, 0, m_codeItemData.Description, m_codeItemData.XmlData);
						}

					}
				}
				else
				{
					MessageBox.Show("Drag Operator to Desired Conditional", "Double Click Not Available for Operators", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			else if (e.Button == MouseButtons.Left && e.Clicks == 1)
			{
				// Same drag threshold as a single press: a box of the system drag size centred on
				// the press point.
				Size dragSize = SystemInformation.DragSize;
				m_dragBox = new Rectangle(new Point(e.X - dragSize.Width / 2,
					e.Y - dragSize.Height / 2), dragSize);
			}
		}

		private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//Early out if the drag has not started.
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
				// The payload is chosen the same way as on double-click, from the embedded editor
				// for Delay and Comment and from this control's data otherwise.
				if (m_dragBox != Rectangle.Empty && !m_dragBox.Contains(e.X, e.Y))
				{
					if (m_programmingControlType == Quasario.Designer.Interfaces.ProgrammingControlType.Delay)
					{
						// The drag always starts from the icon, even when the press came from the
						// caption or the control body.
						m_codeItemImage.DoDragDrop(m_delayCodeItemControl.CodeItemData, DragDropEffects.All);
					}
					else if (m_programmingControlType == Quasario.Designer.Interfaces.ProgrammingControlType.Comment)
					{
						m_codeItemImage.DoDragDrop(m_commentCodeItemControl.CodeItemData, DragDropEffects.All);
					}
					else
					{
						if (m_codeItemData != null)
							m_codeItemImage.DoDragDrop(m_codeItemData, DragDropEffects.All);
					}
				}
			}
		}

		private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_dragBox = Rectangle.Empty;
		}

		private void CodeItemProgrammingControl_EnabledChanged(object sender, System.EventArgs e)
		{
			// Switches to whichever image the CodeItemData setter prepared; before any type is
			// set, both are null.
			if (this.Enabled)
			{
                m_codeItemImage.Image = m_currentImage;
			}
			else
			{
				m_codeItemImage.Image = m_disabledImage;
			}
		}


		/// <summary>
		/// Text box whose native edit control accepts only digit keystrokes.
		/// </summary>
		private class NumericTextBox : System.Windows.Forms.TextBox
		{
			const int ES_NUMBER = 0x2000;
			public NumericTextBox()
			{

			}

			protected override CreateParams CreateParams 
			{
				get 
				{
					CreateParams result = base.CreateParams;
					// OR-ing ES_NUMBER into the base style keeps every other style and adds the
					// digits-only restriction when the window is created.
					result.Style |= ES_NUMBER;
					return result;
				}
			}
	   
		}

	}
}
