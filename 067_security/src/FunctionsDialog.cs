/*
 * Builds a form with one large button for each entry in the driver's FunctionsList, stacked top to
 * bottom in list order. Clicking a button sends that button's text to the driver as a function
 * command and closes the form. The constructor resets the layout cursor, then adds the buttons,
 * and each one grows the client height by 50 pixels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace security
{
    public class FunctionsDialog : Quasario.Client.Settings.SizeManagedForm
    {
        private Driver m_driver;
        /// <summary>
        /// Top edge for the next button. It moves down by c_ButtonSpacing after each button is
        /// added.
        /// </summary>
        private int m_CurrentYLocation = c_YLocationStart;
        /// <summary>
        /// Client height of the form. It starts at 25, so n buttons give 25 + 50n: for example, 3
        /// buttons give 175, with their tops at 15, 65 and 115.
        /// </summary>
        private int m_PanelHeight = c_PanelHeightStart;
        private const int c_YLocationStart = 15;
        private const int c_PanelHeightStart = 25;
        private int m_CurrentTabIndex;
        private const int c_ButtonSpacing = 50;
        private System.ComponentModel.IContainer components = null;

        public FunctionsDialog(Driver driver)
        {
            this.m_driver = driver;
            InitializeComponent();
            m_CurrentYLocation = c_YLocationStart;
            m_PanelHeight = c_PanelHeightStart;
            // InitializeComponent adds no controls, so the form starts empty. If FunctionsList is
            // empty, no button is added and the form keeps the 284 x 77 size from
            // InitializeComponent.
            this.Controls.Clear();
            foreach (FunctionInfo CurInfo in this.m_driver.FunctionsList)
            {
                this.AddFunctionButton(CurInfo);
            }
        }

        private void AddFunctionButton(FunctionInfo CurInfo)
        {
            Button NewButton = new Button();
            NewButton.Font = new Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            NewButton.Location = new Point(13, m_CurrentYLocation);
            NewButton.Name = CurInfo.ToString() + "_button";
            NewButton.Size = new Size(259, 44);
            NewButton.TabIndex = m_CurrentTabIndex++;
            // The click handler sends this text as the command, so it must stay equal to
            // CurInfo.ToString().
            NewButton.Text = CurInfo.ToString();
            NewButton.UseVisualStyleBackColor = true;
            NewButton.Click += new EventHandler(FunctionsButton_click);
            this.Controls.Add(NewButton);

            m_CurrentYLocation += c_ButtonSpacing;
            m_PanelHeight += c_ButtonSpacing;
            this.ClientSize = new Size(284, m_PanelHeight);
        }

        private void FunctionsButton_click(object sender, EventArgs e)
        {
            Button pressedButton = sender as Button;
            if (pressedButton != null)
            {
                m_driver.SendFunctionCommand(pressedButton.Text);
            }
            // Close runs even when the sender is not a Button, so every click ends the dialog.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 77);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FunctionsDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
