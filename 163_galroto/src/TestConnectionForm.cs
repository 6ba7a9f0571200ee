using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace galroto
{
	/// <summary>
	/// A form to test the controller's connectivity to needed services
	/// </summary>
	public class TestConnectionForm : Quasario.Client.Settings.SizeManagedForm
	{
		// UI definitions
		private System.Windows.Forms.Button m_closeButton;
		private System.Windows.Forms.ListView m_list;
		private System.Windows.Forms.ColumnHeader column1;
		private System.Windows.Forms.ColumnHeader column2;
		private System.Windows.Forms.ProgressBar m_progress;
		private System.Windows.Forms.Label m_testLabel;
		private System.ComponentModel.Container components = null;
		
		// Connection used for SysService testing
		private SysManager m_sysman = null;

		// Used to keep track of test progress
		private class Connection
		{
			public string Host;
			public int Port;
			public Connection(string host, int port)
			{
				Host = host;
				Port = port;
			}
		}

		#region Public functions

		/// <summary>
		/// Create an instance of the form.
		/// </summary>
		public TestConnectionForm()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Add items to the list
			ListViewItem item = new ListViewItem(new string[]{"Media Web Service", ""});
			item.Tag = new Connection("media-services.example", 80);
			m_list.Items.Add(item);

			item = new ListViewItem(new string[]{"Updates Web Service", ""});
			item.Tag = new Connection("updates.example", 80);
			m_list.Items.Add(item);
		}

		#endregion

		#region Private functions

		/// <summary>
		/// Dispose of any unused resources
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if (disposing)
			{
				if (m_sysman != null)
					m_sysman.Close();

				if (components != null) 
				{
					components.Dispose();
				}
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
			this.m_closeButton = new System.Windows.Forms.Button();
			this.m_list = new System.Windows.Forms.ListView();
			this.column1 = new System.Windows.Forms.ColumnHeader();
			this.column2 = new System.Windows.Forms.ColumnHeader();
			this.m_testLabel = new System.Windows.Forms.Label();
			this.m_progress = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// m_closeButton
			// 
			this.m_closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_closeButton.Location = new System.Drawing.Point(256, 168);
			this.m_closeButton.Name = "m_closeButton";
			this.m_closeButton.TabIndex = 0;
			this.m_closeButton.Text = "Close";
			// 
			// m_list
			// 
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.column1,
																					 this.column2});
			this.m_list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_list.Location = new System.Drawing.Point(8, 48);
			this.m_list.Name = "m_list";
			this.m_list.Size = new System.Drawing.Size(320, 112);
			this.m_list.TabIndex = 1;
			this.m_list.View = System.Windows.Forms.View.Details;
			// 
			// column1
			// 
			this.column1.Text = "Host";
			this.column1.Width = 150;
			// 
			// column2
			// 
			this.column2.Text = "Status";
			this.column2.Width = 164;
			// 
			// m_testLabel
			// 
			this.m_testLabel.Location = new System.Drawing.Point(8, 8);
			this.m_testLabel.Name = "m_testLabel";
			this.m_testLabel.Size = new System.Drawing.Size(168, 32);
			this.m_testLabel.TabIndex = 2;
			this.m_testLabel.Text = "Testing the controller\'s internet connection...";
			this.m_testLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_progress
			// 
			this.m_progress.Location = new System.Drawing.Point(176, 16);
			this.m_progress.Name = "m_progress";
			this.m_progress.Size = new System.Drawing.Size(152, 16);
			this.m_progress.TabIndex = 3;
			// 
			// TestConnectionForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_closeButton;
			this.ClientSize = new System.Drawing.Size(338, 200);
			this.Controls.Add(this.m_progress);
			this.Controls.Add(this.m_testLabel);
			this.Controls.Add(this.m_list);
			this.Controls.Add(this.m_closeButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TestConnectionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Test Internet Connection";
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Test for showing the form after its been loaded.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			Update();
			BeginInvoke(new MethodInvoker(StartTest));
		}

		/// <summary>
		/// Begin the testing by initializing the UI and connecting to sysman
		/// </summary>
		private void StartTest()
		{
			// Init the progress indicator
			m_progress.Minimum = 0;
			m_progress.Maximum = m_list.Items.Count;
			m_progress.Value = 0;
			Update();

			// Test the connection to the controller
			m_sysman = new SysManager();

			if (m_sysman.Connect(C4System.Instance.Controller.IPAddress, 5810, true) ||
				m_sysman.Connect(C4System.Instance.Controller.IPAddress, 5800, false))
			{
				//Continue with testing
				BeginInvoke(new MethodInvoker(DoTest));
			}
			else
			{
				MessageBox.Show(this, "Could not connect to controller", "Error", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
			}
		}
		
		/// <summary>
		/// Gets the connectivity status of the controller for each service in the list.
		/// If the connection fails make the progress bar not moving along so user will know where it failed
		/// </summary>
		/// <remarks>
		/// Recursive after each list item is tested.
		/// </remarks>
		private void DoTest()
		{
			Cursor.Current = Cursors.WaitCursor;

			if (m_progress.Value < m_list.Items.Count)
			{
				ListViewItem item = m_list.Items[m_progress.Value];
				Connection connection = item.Tag as Connection;
				if (connection != null)
				{
					string result = m_sysman.TestInternetConnection(connection.Host, connection.Port);
					if(!string.IsNullOrEmpty(result))
					{
						result = result.Replace(connection.Host, item.SubItems[0].Text);
						result = result.Replace(connection.Port.ToString(), "");
						item.SubItems[1].Text = result;
					}
				}

				m_progress.Value++;
				Update();
				Thread.Sleep(500);
				BeginInvoke(new MethodInvoker(DoTest));
			}
			else
			{
				m_testLabel.Text = "Test Complete";
				Update();
			}
			Cursor.Current = Cursors.Default;
		}
        #endregion
	}
}
