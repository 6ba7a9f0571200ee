/*
 * Shows one code item as an icon and a bold caption, and lets the user either double-click it to
 * add that item or drag it somewhere else. Setting CodeItemData fills the caption through the item
 * manager's text replacement and picks one of five preloaded icons by item type. Double-click adds
 * an item only when CodeItem has been set as the anchor. A press records a drag-threshold box, a
 * move outside that box starts a drag that carries the CodeItemData, and a release clears the box.
 * CodeItemData is a plain holder of device id, type, description and XML, with helpers that test
 * for operator kinds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// Summary description for CodeItemDataControl.
	/// </summary>
	public class CodeItemDataControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox m_codeItemImage;
		private System.Windows.Forms.Label m_codeItemLabel;
		private System.Drawing.Image m_commandImage;
		private System.Drawing.Image m_conditionalImage;
		private System.Drawing.Image m_loopImage;
		private System.Drawing.Image m_elseImage;
		private System.Drawing.Image m_commentImage;
		/// <summary>
		/// Box of the system drag size centred on the last left press; Rectangle.Empty means no
		/// drag is pending.
		/// </summary>
		private System.Drawing.Rectangle m_dragBox;
		/// <summary>
		/// Anchor item handed to AddCodeItem on double-click; while it is null, double-click does
		/// nothing.
		/// </summary>
		private Quasario.Client.CodeItem m_codeItem;
		private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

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

		#region Windows Form Designer generated code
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
            ((System.ComponentModel.ISupportInitialize)(this.m_codeItemImage)).BeginInit();
            this.SuspendLayout();
            // 
            // m_codeItemImage
            // 
            this.m_codeItemImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_codeItemImage.Location = new System.Drawing.Point(8, 8);
            this.m_codeItemImage.Name = "m_codeItemImage";
            this.m_codeItemImage.Size = new System.Drawing.Size(24, 24);
            this.m_codeItemImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_codeItemImage.TabIndex = 3;
            this.m_codeItemImage.TabStop = false;
            this.toolTip1.SetToolTip(this.m_codeItemImage, "Shift + drag to replace existing item");
            this.m_codeItemImage.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.OnGiveDragFeedback);
            this.m_codeItemImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.m_codeItemImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.m_codeItemImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            // 
            // m_codeItemLabel
            // 
            this.m_codeItemLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_codeItemLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_codeItemLabel.Location = new System.Drawing.Point(40, 0);
            this.m_codeItemLabel.Name = "m_codeItemLabel";
            this.m_codeItemLabel.Size = new System.Drawing.Size(256, 40);
            this.m_codeItemLabel.TabIndex = 2;
            this.m_codeItemLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_codeItemLabel.UseMnemonic = false;
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipTitle = "Add/Replace Code Item";
            //
            // CodeItemDataControl
            //
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_codeItemImage,
            this.m_codeItemLabel});
            this.Name = "CodeItemDataControl";
            this.Size = new System.Drawing.Size(304, 40);
            ((System.ComponentModel.ISupportInitialize)(this.m_codeItemImage)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


		private CodeItemData m_codeItemData;
        /// <summary>
        /// While true, double-click only shows a message and adds nothing.
        /// </summary>
        bool m_expressionBuilderActive;

        public CodeItemDataControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            m_expressionBuilderActive = false;

            // Load images
            System.IO.Stream resourceStream;

            // Each icon is read once per control from an embedded resource, and the stream is
            // closed after the Bitmap is built.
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

            resourceStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.hashtag.gif");
            m_commentImage = new Bitmap(resourceStream);
            resourceStream.Close();

        }

		public CodeItemData CodeItemData
		{
			get
			{
				return m_codeItemData;
			}
			set
			{
				m_codeItemData = value;

				// Old text and image are cleared first, so assigning null leaves the control
				// blank.
				m_codeItemLabel.Text = "";
				m_codeItemImage.Image = null;

				// The description is processed first, then passed with the item's DeviceID to
				// ReplaceText to produce the caption.
				if (m_codeItemData != null)
				{

                    // Description

					m_codeItemLabel.Text = Quasario.Client.C4System.Instance.ItemManager.ReplaceText(value.DeviceID, CodeItemCommon.processCodeItemDescription(value.Description));

					// Image
					switch(value.Type)
					{
					// Types with no case here, such as Operator, keep the null image set above.
					case Quasario.Designer.Interfaces.CodeItemType.Command:
						m_codeItemImage.Image = m_commandImage;
						break;

					case Quasario.Designer.Interfaces.CodeItemType.Conditional:
						m_codeItemImage.Image = m_conditionalImage;
						break;

					case Quasario.Designer.Interfaces.CodeItemType.Loop:
						m_codeItemImage.Image = m_loopImage;
						break;

					case Quasario.Designer.Interfaces.CodeItemType.Else:
						m_codeItemImage.Image = m_elseImage;
						break;

					case Quasario.Designer.Interfaces.CodeItemType.Comment:
						m_codeItemImage.Image = m_commentImage;
						break;					
				
					}
				}
			}
		}

        /// <summary>
        /// Write-only; the host sets it and only OnMouseDown reads it.
        /// </summary>
        public bool ExpressionBuilderActive
        {
            set { m_expressionBuilderActive = value; }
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


		private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The image takes focus on every press, before the click count is checked.
			m_codeItemImage.Focus();

			// This is where you double click and it adds...
			if (e.Button == MouseButtons.Left && e.Clicks == 2)
			{
				// A double-click with no anchor item or no data is ignored without a message.
				if (CodeItem != null && m_codeItemData != null)
				{

                    if (m_expressionBuilderActive)
                    {
                        MessageBox.Show("Double Click Not Available in Expression Builder", "Expression Builder Mode", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

					// Because else commands will cause a crash when inserting at the bottom, there was also a problem with if command in expression builder,
					// except it caused a code editor crash to occur, we'll just restrict double-click for all "else commands"
					if(m_codeItemData.Type == Quasario.Designer.Interfaces.CodeItemType.Else)
					{
						MessageBox.Show("Drag Else Command to Desired Conditional", "Double Click Not Available for Else", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}

					// Appends a copy of this item through the shared CodeItemManager, anchored on
					// CodeItem, taking type, device id, description and XML from the data.
					Quasario.Client.C4System.Instance.CodeItemManager.AddCodeItem(CodeItem, null, m_codeItemData.Type, 
						m_codeItemData.DeviceID, 0, m_codeItemData.Description, m_codeItemData.XmlData);
				}
			}
			else if (e.Button == MouseButtons.Left && e.Clicks == 1)
			{
				// Example: with a 4x4 drag size and a press at (10,10), the box spans x 8 to 11.
				// Rectangle.Contains excludes the right edge, so a move to x=12 starts the drag.
				Size dragSize = SystemInformation.DragSize;
				m_dragBox = new Rectangle(new Point(e.X - dragSize.Width / 2,
					e.Y - dragSize.Height / 2), dragSize);
			}
		}

		private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
				// A drag starts only after a press has set the box and the pointer has left it,
				// and only when there is data to carry.
				if (m_dragBox != Rectangle.Empty && !m_dragBox.Contains(e.X, e.Y) && m_codeItemData != null)
				{
					m_codeItemImage.DoDragDrop(m_codeItemData, DragDropEffects.All);
				}
			}
		}

		private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Resetting the box stops further moves from starting another drag until the next
			// press.
			m_dragBox = Rectangle.Empty;
		}

		private void OnGiveDragFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
		{
			// Turns off the standard drag-and-drop cursors, and this handler sets no other cursor.
			e.UseDefaultCursors = false;
		}

	}


	/// <summary>
	/// Summary description for CodeItemData.
	/// </summary>
	public class CodeItemData
	{
		/// <summary>
		/// Public mutable fields; instances are both the drag payload and the source of AddCodeItem
		/// arguments.
		/// </summary>
		public int DeviceID;
		public Quasario.Designer.Interfaces.CodeItemType Type;
		public string Description;
		public string XmlData;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="deviceID"></param>
		/// <param name="type"></param>
		/// <param name="desciption"></param>
		/// <param name="xmlData"></param>
		public CodeItemData(int deviceID, Quasario.Designer.Interfaces.CodeItemType type, string desciption, string xmlData)
		{
			DeviceID	= deviceID;
			Type		= type;
			Description	= desciption;
			XmlData		= xmlData;
		}

		public bool IsConditional
		{
			get{return Type == Quasario.Designer.Interfaces.CodeItemType.Conditional;}
		}

		public bool IsOperator
		{
			get{return Type == Quasario.Designer.Interfaces.CodeItemType.Operator;}
		}

		public bool IsOrOperator
		{
			// ToUpper makes "or" and "Or" match. Description is read before Type is checked, so it
			// must be non-null for every item type.
			get{return Description.ToUpper() == "OR" && Type == Quasario.Designer.Interfaces.CodeItemType.Operator;}
		}

		public bool IsAndOperator
		{
			get{return Description.ToUpper() == "AND" && Type == Quasario.Designer.Interfaces.CodeItemType.Operator;}
		}

	}



}
