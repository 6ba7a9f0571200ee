// One member of an advanced lighting scene in the scene editor: ElementPanel asks its MemberPanel
// owner to add and remove element rows, and SceneEditorControl shows one per member.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace jalsalia
{
	/// <summary>
	/// The member's name and tracking settings on a header row, then one ElementPanel per element.
	/// </summary>
	public class MemberPanel : UserControl
	{
		private readonly SceneEditorControl editor;
		private readonly SceneMember member;
		/// <summary>
		/// Set while the controls are filled from the member, so their change handlers send nothing.
		/// </summary>
		private bool loading;

		private Label nameLbl;
		private ComboBox trackingCB;
		private NumericUpDown trackLevelUpDown;
		private CheckBox flashCB;
		private CheckBox ignoreRampCB;
		private Button removeBtn;
		private FlowLayoutPanel elementsPanel;

		public MemberPanel(SceneEditorControl editor, SceneMember member)
		{
			this.editor = editor;
			this.member = member;
			InitializeComponent();
			flashCB.Visible = editor.Agent != null && editor.Agent.ShowFlash;
			RefreshMember();
			RefreshElements();
		}

		public SceneMember Member
		{
			get { return member; }
		}

		/// <summary>
		/// ElementPanel's add button: the driver answers with added_elements, which adds the row.
		/// </summary>
		public void AddNewElement()
		{
			member.NewElement();
		}

		/// <summary>
		/// ElementPanel's remove button: the driver answers with the member's new element list.
		/// </summary>
		public void RemoveElement(SceneElement element)
		{
			member.RemoveElement(element);
		}

		/// <summary>
		/// Shows the member's tracking settings.
		/// </summary>
		public void RefreshMember()
		{
			loading = true;
			nameLbl.Text = string.IsNullOrEmpty(member.RoomName) ? member.Name : member.RoomName + " > " + member.Name;
			trackingCB.SelectedIndex = (int)member.LevelTracking;
			trackLevelUpDown.Value = Math.Max(trackLevelUpDown.Minimum, Math.Min(trackLevelUpDown.Maximum, member.TrackLvl));
			trackLevelUpDown.Enabled = member.LevelTracking == MemberTrackLevelTracking.SPECIFIC_LVL;
			flashCB.Checked = member.Flash;
			ignoreRampCB.Checked = member.IgnoreRamping;
			loading = false;
		}

		/// <summary>
		/// One row per element; the last row carries the add button, and a single row cannot be removed.
		/// </summary>
		public void RefreshElements()
		{
			elementsPanel.SuspendLayout();
			foreach (Control ctrl in new System.Collections.ArrayList(elementsPanel.Controls))
			{
				ctrl.Dispose();
			}
			elementsPanel.Controls.Clear();
			if (member.elements.Count == 0)
			{
				// No element yet: an empty row whose add button creates the first.
				elementsPanel.Controls.Add(new ElementPanel(this, member));
			}
			for (int i = 0; i < member.elements.Count; i++)
			{
				ElementPanel row = new ElementPanel(this, member, member.elements[i], i == member.elements.Count - 1);
				if (member.elements.Count == 1)
					row.disableRemove();
				elementsPanel.Controls.Add(row);
			}
			elementsPanel.ResumeLayout(true);
		}

		/// <summary>
		/// "Scene Final Level" needs a brightness in some action; when every action has lost it the
		/// member tracks "Is On" instead, and the user is told.
		/// </summary>
		public void CheckFinalLevelTracking()
		{
			if (member.LevelTracking != MemberTrackLevelTracking.SCENE_FINAL_LVL || member.elements.Count == 0)
				return;
			foreach (SceneElement element in member.elements)
			{
				if (element.LevelEnabled)
					return;
			}
			member.LevelTracking = MemberTrackLevelTracking.IS_ON;
			RefreshMember();
			using (BrightnessActionsDisabledDialog dialog = new BrightnessActionsDisabledDialog(member.RoomName, member.Name))
			{
				dialog.ShowDialog(this);
			}
		}

		private void trackingCB_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (loading)
				return;
			member.LevelTracking = (MemberTrackLevelTracking)trackingCB.SelectedIndex;
			RefreshMember();
		}

		private void trackLevelUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (!loading)
				member.TrackLvl = (int)trackLevelUpDown.Value;
		}

		private void flashCB_CheckedChanged(object sender, EventArgs e)
		{
			if (!loading)
				member.Flash = flashCB.Checked;
		}

		private void ignoreRampCB_CheckedChanged(object sender, EventArgs e)
		{
			if (!loading)
				member.IgnoreRamping = ignoreRampCB.Checked;
		}

		private void removeBtn_Click(object sender, EventArgs e)
		{
			editor.RemoveMember(this);
		}

		private void InitializeComponent()
		{
			this.nameLbl = new Label();
			this.trackingCB = new ComboBox();
			this.trackLevelUpDown = new NumericUpDown();
			this.flashCB = new CheckBox();
			this.ignoreRampCB = new CheckBox();
			this.removeBtn = new Button();
			this.elementsPanel = new FlowLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.trackLevelUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// nameLbl
			// 
			this.nameLbl.AutoEllipsis = true;
			this.nameLbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
			this.nameLbl.Location = new Point(3, 6);
			this.nameLbl.Name = "nameLbl";
			this.nameLbl.Size = new Size(230, 16);
			// 
			// trackingCB
			// 
			this.trackingCB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.trackingCB.Items.AddRange(new object[] { "Not Tracked", "Is Off", "Is On", "Specific Level", "Scene Final Level" });
			this.trackingCB.Location = new Point(239, 3);
			this.trackingCB.Name = "trackingCB";
			this.trackingCB.Size = new Size(120, 21);
			this.trackingCB.SelectionChangeCommitted += new EventHandler(this.trackingCB_SelectionChangeCommitted);
			// 
			// trackLevelUpDown
			// 
			this.trackLevelUpDown.Location = new Point(365, 3);
			this.trackLevelUpDown.Minimum = 1;
			this.trackLevelUpDown.Name = "trackLevelUpDown";
			this.trackLevelUpDown.Size = new Size(50, 20);
			this.trackLevelUpDown.Value = 100;
			this.trackLevelUpDown.ValueChanged += new EventHandler(this.trackLevelUpDown_ValueChanged);
			// 
			// flashCB
			// 
			this.flashCB.Location = new Point(421, 4);
			this.flashCB.Name = "flashCB";
			this.flashCB.Size = new Size(60, 18);
			this.flashCB.Text = "Flash";
			this.flashCB.CheckedChanged += new EventHandler(this.flashCB_CheckedChanged);
			// 
			// ignoreRampCB
			// 
			this.ignoreRampCB.Location = new Point(487, 4);
			this.ignoreRampCB.Name = "ignoreRampCB";
			this.ignoreRampCB.Size = new Size(160, 18);
			this.ignoreRampCB.Text = "Ignore Scene Ramp";
			this.ignoreRampCB.CheckedChanged += new EventHandler(this.ignoreRampCB_CheckedChanged);
			// 
			// removeBtn
			// 
			this.removeBtn.Location = new Point(653, 2);
			this.removeBtn.Name = "removeBtn";
			this.removeBtn.Size = new Size(70, 23);
			this.removeBtn.Text = "Remove";
			this.removeBtn.Click += new EventHandler(this.removeBtn_Click);
			// 
			// elementsPanel
			// 
			this.elementsPanel.AutoSize = true;
			this.elementsPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.elementsPanel.FlowDirection = FlowDirection.TopDown;
			this.elementsPanel.WrapContents = false;
			this.elementsPanel.Location = new Point(20, 28);
			this.elementsPanel.Name = "elementsPanel";
			// 
			// MemberPanel
			// 
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.nameLbl);
			this.Controls.Add(this.trackingCB);
			this.Controls.Add(this.trackLevelUpDown);
			this.Controls.Add(this.flashCB);
			this.Controls.Add(this.ignoreRampCB);
			this.Controls.Add(this.removeBtn);
			this.Controls.Add(this.elementsPanel);
			this.Name = "MemberPanel";
			((System.ComponentModel.ISupportInitialize)(this.trackLevelUpDown)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
