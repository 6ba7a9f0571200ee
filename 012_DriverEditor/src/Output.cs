// The output window: a read-only text log that the editors write their messages to.
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DriverEditor
{
    public class Output : DockContent
    {
        private TextBox outputTextBox;

        public Output()
        {
            outputTextBox = new TextBox();
            outputTextBox.Dock = DockStyle.Fill;
            outputTextBox.Multiline = true;
            outputTextBox.ReadOnly = true;
            outputTextBox.ScrollBars = ScrollBars.Both;
            outputTextBox.WordWrap = false;
            outputTextBox.Font = new System.Drawing.Font("Courier New", 8.25F);
            Controls.Add(outputTextBox);
            ClientSize = new System.Drawing.Size(700, 150);
            DockAreas = DockAreas.Float | DockAreas.DockBottom | DockAreas.DockTop | DockAreas.DockLeft | DockAreas.DockRight;
            HideOnClose = true;
            ShowIcon = false;
        }

        /// <summary>
        /// Safe to call from any thread.
        /// </summary>
        public void AppendText(string text)
        {
            if (outputTextBox.InvokeRequired)
            {
                outputTextBox.BeginInvoke(new Action<string>(AppendText), text);
                return;
            }
            outputTextBox.AppendText(text);
        }

        protected override string GetPersistString()
        {
            return Text;
        }
    }
}
