// Written for this part from its caller (ControlControl.ExecuteAction): asks the user for the new
// value of the property an action edits, showing the action's help text.
using System.Drawing;
using System.Windows.Forms;

namespace media_service
{
    public static class ActionEditProperty
    {
        /// <summary>
        /// Shows the help text over a box holding value. On OK, value becomes the box's text; on
        /// Cancel it stays as it was.
        /// </summary>
        public static DialogResult show(string helpText, ref string value)
        {
            using (Form form = new Form())
            {
                Label labelHelp = new Label();
                TextBox textValue = new TextBox();
                Button buttonOK = new Button();
                Button buttonCancel = new Button();

                labelHelp.Location = new Point(12, 9);
                labelHelp.Size = new Size(300, 40);
                labelHelp.Text = helpText ?? "";
                textValue.Location = new Point(12, 52);
                textValue.Size = new Size(300, 20);
                textValue.Name = "textValue";
                textValue.Text = value ?? "";
                buttonOK.Location = new Point(156, 84);
                buttonOK.Size = new Size(75, 23);
                buttonOK.Text = "OK";
                buttonOK.DialogResult = DialogResult.OK;
                buttonCancel.Location = new Point(237, 84);
                buttonCancel.Size = new Size(75, 23);
                buttonCancel.Text = "Cancel";
                buttonCancel.DialogResult = DialogResult.Cancel;

                form.Text = "Edit";
                form.ClientSize = new Size(324, 119);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowIcon = false;
                form.ShowInTaskbar = false;
                form.AcceptButton = buttonOK;
                form.CancelButton = buttonCancel;
                form.Controls.AddRange(new Control[] { labelHelp, textValue, buttonOK, buttonCancel });

                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                    value = textValue.Text;
                return result;
            }
        }
    }
}
