/*
 * Collects a new password twice and enables OK only when the first entry passes every check and
 * the two entries match. Each TextChanged handler recomputes the cached check flags and then calls
 * setValidationState. That method drives the OK button, the red border panels and the single error
 * line from those flags. LevenshteinDistance rejects passwords too close to DefaultPassword.
 * Callers read the result with GetNewPassword and can relabel the cancel button with SetMandatory.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Quasario.Designer.Controls.Properties;
using Quasario.Client.Settings;

namespace Quasario.Designer.Controls
{
    public class ChangeLegacyPasswordDialog : SizeManagedForm
    {
        const int MinimumLength = 8;
        const int MaximumLength = 64;
        /// <summary>
        /// A password must be more than 4 edits away from DefaultPassword, so one exactly 4 edits
        /// away is still refused.
        /// </summary>
        const int MinimumLevenshteinDistance = 4;
        const string DefaultPassword = "DEFAULT_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// Cached results of the last check. validatePassword rewrites all six, while validateMatch
        /// rewrites only confirmMatches.
        /// </summary>
        private bool isLongEnough = false;
        private bool isShortEnough = false;
        private bool regExMatches = false;
        private bool isUnlikeDefault = false;
        private bool isValid = false;
        private bool confirmMatches = false;

        private System.ComponentModel.IContainer components = null;
        private Label purposeStatement;
        private Button okButton;
        private Button cancelButton;
        private TextBox confirmPassword;
        private Label newPasswordRepeatLabel;
        private TextBox newPassword;
        private Label newPasswordLabel;
        private Label errorMessage;
        private Panel newPasswordHighlight;
        private Panel confirmPasswordHighlight;
        private PictureBox newPasswordVisibility;
        private PictureBox confirmPasswordVisibility;

        /// <summary>
        /// The lookaheads need a lowercase letter, an uppercase letter, a digit and one of
        /// !@#$%^&amp;*, and they forbid whitespace. Any other characters are allowed. Length is
        /// not tested here because it has its own flags. For example, "Abcdef1!" matches, but
        /// "Abcdef1" fails because it has no symbol.
        /// </summary>
        private Regex ComplexityRegex = new Regex(@"^(?=.*[a-z])(?=.*[A-Z])(?=.*[0-9])(?=.*[!@#\$%\^&\*])(?!.*[\s])");


        public ChangeLegacyPasswordDialog()
		{
			InitializeComponent();
            // These handlers are unhooked in Dispose(), so keep the two lists in step.
            newPassword.TextChanged += validatePassword;
            newPassword.Enter += selectNewPassword;
            confirmPassword.TextChanged += validateMatch;
            confirmPassword.Enter += selectConfirmPassword;
		}

        private void validatePassword(object sender, System.EventArgs e)
        {
            isLongEnough = newPassword.Text.Length >= MinimumLength;
            isShortEnough = newPassword.Text.Length <= MaximumLength;
            regExMatches = ComplexityRegex.IsMatch(newPassword.Text);
            isUnlikeDefault = LevenshteinDistance(newPassword.Text, DefaultPassword) > MinimumLevenshteinDistance;
            // The match is recomputed here too, because editing the first box after the second can
            // make the entries match or stop matching. Without this, OK could stay enabled for
            // entries that differ.
            confirmMatches = newPassword.Text.Equals(confirmPassword.Text);
            // isValid leaves out confirmMatches; setValidationState combines the two.
            isValid = isLongEnough && isShortEnough && regExMatches && isUnlikeDefault;
            setValidationState();
        }

        private void validateMatch(object sender, System.EventArgs e)
        {
            // The other checks are not rerun here, because the confirm box cannot change them.
            confirmMatches = newPassword.Text.Equals(confirmPassword.Text);
            setValidationState();
        }

        private void setValidationState() 
        {
            okButton.Enabled = isValid && confirmMatches;
            // An empty confirm box is not treated as a mismatch for the highlight or the message,
            // so nothing is flagged before the second entry is typed. OK still stays disabled in
            // that case.
            if (!isValid || (!confirmMatches && confirmPassword.Text.Length > 0))
            {
                HighlightTextBox(newPassword, newPasswordHighlight);
                HighlightTextBox(confirmPassword, confirmPasswordHighlight);
            }
            else 
            {
                ClearTextBoxHighlight(newPassword, newPasswordHighlight);
                ClearTextBoxHighlight(confirmPassword, confirmPasswordHighlight);
            }
            
            setUserMessage();
        }

        private void setUserMessage()
        {
            // The checks run in priority order and only the first failing one is shown. For
            // example, "abc" shows the length message even though complexity also fails. The
            // message is empty when everything passes or when only an empty confirm box remains.
            string message = "";
            if(!isLongEnough) {
                message = string.Format("Password must be {0} characters long", MinimumLength);
            } else if (!isShortEnough) {
                message = string.Format ("Password cannot be longer than {0} characters", MaximumLength);
            } else if (!regExMatches) {
                message = "Password must contain upper case, lower case, numerical, and one of the following: !@#$%^&*. Spaces are not permitted.";
            } else if (!isUnlikeDefault) {
                message = "Password is not permitted";
            } else if (!confirmMatches && confirmPassword.Text.Length > 0) {
                message = "Password must match";
            }
            errorMessage.Text = message;
        }

        /// <summary>
        /// Each panel is 1px larger than its textbox and sits behind it, because it is added to
        /// Controls last, so its colour shows as a border. Clearing sets it back to the form's
        /// BackColor.
        /// </summary>
        private void HighlightTextBox(TextBox t, Panel h)
        {
            h.BackColor = System.Drawing.Color.Red;
        }

        private void ClearTextBoxHighlight(TextBox t, Panel h)
        {
            h.BackColor = this.BackColor;
        }

        private void selectConfirmPassword(object sender, System.EventArgs e)
        {
            confirmPassword.SelectAll();
        }

        private void selectNewPassword(object sender, System.EventArgs e)
        {
            newPassword.SelectAll();
        }

        /// <summary>
        /// Only the label changes; the button keeps DialogResult.Cancel either way.
        /// </summary>
        public void SetMandatory(bool mandatory)
        {
            this.cancelButton.Text = mandatory ? "Disconnect" : "Not Now";
        }

        /// <summary>
        /// Returns the raw text whether or not the checks passed, so callers should check for an OK
        /// dialog result first.
        /// </summary>
        public string GetNewPassword()
        {
            return newPassword.Text;
        }

        /// <summary>
        /// d[i, j] holds the fewest single-character inserts, deletes or substitutions needed to
        /// turn the first i characters of s into the first j of t. The first row and column are
        /// seeded with 0..m and 0..n. For example, "cat" vs "cut" fills to d[3,3] = 1 through one
        /// substitution. An empty input returns the other string's length, and a null input throws
        /// on .Length.
        /// </summary>
        public static int LevenshteinDistance(string s, string t)
        {
            // Get Lengths of String
            int n = s.Length;
            int m = t.Length;

            int[,] d = new int[n + 1, m + 1];

            // Step 1

            if (n == 0)
            {
                return m;
            }

            // Step 2

            if (m == 0)
            {
                return n;
            }

            // Step 3
            for (int i = 0; i <= n; d[i, 0] = i++)
            {
            }

            for (int j = 0; j <= m; d[0, j] = j++)
            {
            }

            // Step 4

            for (int i = 1; i <= n; i++)
            {
                // Step 5

                for (int j = 1; j <= m; j++)
                {
                    // Step 6

                    int cost = (t[j - 1] == s[i - 1]) ? 0 : 1;

                    // Step 7
                    d[i, j] = System.Math.Min(
                    System.Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1),
                    d[i - 1, j - 1] + cost);
                }
            }
            // Step 8

            return d[n, m];
        }

        /// <summary>
        /// This hides rather than overrides Form.Dispose, so the unsubscription runs only when the
        /// call goes through a ChangeLegacyPasswordDialog-typed reference.
        /// </summary>
        public new void Dispose()
        {
            newPassword.TextChanged -= validatePassword;
            newPassword.Enter -= selectNewPassword;
            confirmPassword.TextChanged -= validateMatch;
            confirmPassword.Enter -= selectConfirmPassword;
            base.Dispose();
        }

        private void newPasswordVisibility_Click(object sender, EventArgs e)
        {
            toggleVisibility(newPassword, newPasswordVisibility);
        }

        private void confirmPasswordVisibility_Click(object sender, EventArgs e)
        {
            toggleVisibility(confirmPassword, confirmPasswordVisibility);
        }

        /// <summary>
        /// While the text is masked, the hide_password image is shown. Refresh repaints the icon at
        /// once.
        /// </summary>
        private void toggleVisibility(TextBox t, PictureBox p) {
            t.UseSystemPasswordChar = !t.UseSystemPasswordChar;
            if (t.UseSystemPasswordChar)
            {
                p.Image = Resources.hide_password;
            }
            else
            {
                p.Image = Resources.show_password;
            }
            p.Refresh();
        }

        /// <summary>
        /// The designer components are released only on explicit disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK starts disabled and carries DialogResult.OK. AcceptButton and CancelButton map Enter
        /// and Escape to the two buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeLegacyPasswordDialog));
            this.purposeStatement = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.confirmPassword = new System.Windows.Forms.TextBox();
            this.newPasswordRepeatLabel = new System.Windows.Forms.Label();
            this.newPassword = new System.Windows.Forms.TextBox();
            this.newPasswordLabel = new System.Windows.Forms.Label();
            this.errorMessage = new System.Windows.Forms.Label();
            this.newPasswordHighlight = new System.Windows.Forms.Panel();
            this.confirmPasswordHighlight = new System.Windows.Forms.Panel();
            this.newPasswordVisibility = new System.Windows.Forms.PictureBox();
            this.confirmPasswordVisibility = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.newPasswordVisibility)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmPasswordVisibility)).BeginInit();
            this.SuspendLayout();
            // 
            // purposeStatement
            // 
            this.purposeStatement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.purposeStatement.AutoSize = true;
            this.purposeStatement.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.purposeStatement.Location = new System.Drawing.Point(25, 20);
            this.purposeStatement.Margin = new System.Windows.Forms.Padding(5, 20, 5, 0);
            this.purposeStatement.MaximumSize = new System.Drawing.Size(309, 0);
            this.purposeStatement.Name = "purposeStatement";
            this.purposeStatement.Size = new System.Drawing.Size(300, 39);
            this.purposeStatement.TabIndex = 4;
            this.purposeStatement.Text = "It looks like your primary controller still has the default password. An updated password is required to make your project more secure.";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(235, 253);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "Ok";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(129, 253);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // confirmPassword
            // 
            this.confirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.confirmPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.confirmPassword.Location = new System.Drawing.Point(23, 187);
            this.confirmPassword.Name = "confirmPassword";
            this.confirmPassword.Size = new System.Drawing.Size(282, 20);
            this.confirmPassword.TabIndex = 1;
            this.confirmPassword.UseSystemPasswordChar = true;
            // 
            // newPasswordRepeatLabel
            // 
            this.newPasswordRepeatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.newPasswordRepeatLabel.AutoSize = true;
            this.newPasswordRepeatLabel.Location = new System.Drawing.Point(23, 166);
            this.newPasswordRepeatLabel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.newPasswordRepeatLabel.Name = "newPasswordRepeatLabel";
            this.newPasswordRepeatLabel.Size = new System.Drawing.Size(117, 13);
            this.newPasswordRepeatLabel.TabIndex = 4;
            this.newPasswordRepeatLabel.Text = "Repeat your Password:";
            // 
            // newPassword
            // 
            this.newPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.newPassword.BackColor = System.Drawing.SystemColors.Window;
            this.newPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.newPassword.Location = new System.Drawing.Point(23, 126);
            this.newPassword.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.newPassword.Name = "newPassword";
            this.newPassword.Size = new System.Drawing.Size(282, 20);
            this.newPassword.TabIndex = 0;
            this.newPassword.UseSystemPasswordChar = true;
            // 
            // newPasswordLabel
            // 
            this.newPasswordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.newPasswordLabel.AutoSize = true;
            this.newPasswordLabel.Location = new System.Drawing.Point(23, 92);
            this.newPasswordLabel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.newPasswordLabel.MaximumSize = new System.Drawing.Size(309, 0);
            this.newPasswordLabel.Name = "newPasswordLabel";
            this.newPasswordLabel.Size = new System.Drawing.Size(308, 26);
            this.newPasswordLabel.TabIndex = 6;
            this.newPasswordLabel.Text = "Choose a New Password to share with the homeowner. (at least 8 characters long)";
            // 
            // errorMessage
            // 
            this.errorMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.errorMessage.ForeColor = System.Drawing.Color.Red;
            this.errorMessage.Location = new System.Drawing.Point(23, 215);
            this.errorMessage.Margin = new System.Windows.Forms.Padding(3, 5, 3, 20);
            this.errorMessage.Name = "errorMessage";
            this.errorMessage.Size = new System.Drawing.Size(312, 27);
            this.errorMessage.TabIndex = 7;
            // 
            // newPasswordHighlight
            // 
            this.newPasswordHighlight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.newPasswordHighlight.BackColor = System.Drawing.SystemColors.Control;
            this.newPasswordHighlight.Location = new System.Drawing.Point(22, 125);
            this.newPasswordHighlight.Name = "newPasswordHighlight";
            this.newPasswordHighlight.Size = new System.Drawing.Size(284, 22);
            this.newPasswordHighlight.TabIndex = 8;
            // 
            // confirmPasswordHighlight
            // 
            this.confirmPasswordHighlight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.confirmPasswordHighlight.BackColor = System.Drawing.SystemColors.Control;
            this.confirmPasswordHighlight.Location = new System.Drawing.Point(22, 186);
            this.confirmPasswordHighlight.Name = "confirmPasswordHighlight";
            this.confirmPasswordHighlight.Size = new System.Drawing.Size(284, 22);
            this.confirmPasswordHighlight.TabIndex = 9;
            // 
            // newPasswordVisibility
            // 
            this.newPasswordVisibility.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.newPasswordVisibility.BackColor = System.Drawing.SystemColors.Control;
            this.newPasswordVisibility.Image = Resources.hide_password;
            this.newPasswordVisibility.Location = new System.Drawing.Point(311, 127);
            this.newPasswordVisibility.Name = "newPasswordVisibility";
            this.newPasswordVisibility.Size = new System.Drawing.Size(18, 18);
            this.newPasswordVisibility.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.newPasswordVisibility.TabIndex = 10;
            this.newPasswordVisibility.TabStop = false;
            this.newPasswordVisibility.Click += new System.EventHandler(this.newPasswordVisibility_Click);
            // 
            // confirmPasswordVisibility
            // 
            this.confirmPasswordVisibility.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.confirmPasswordVisibility.BackColor = System.Drawing.SystemColors.Control;
            this.confirmPasswordVisibility.Image = Resources.hide_password;
            this.confirmPasswordVisibility.Location = new System.Drawing.Point(311, 188);
            this.confirmPasswordVisibility.Name = "confirmPasswordVisibility";
            this.confirmPasswordVisibility.Size = new System.Drawing.Size(18, 18);
            this.confirmPasswordVisibility.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.confirmPasswordVisibility.TabIndex = 11;
            this.confirmPasswordVisibility.TabStop = false;
            this.confirmPasswordVisibility.Click += new System.EventHandler(this.confirmPasswordVisibility_Click);
            // 
            // ChangeLegacyPasswordDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(358, 292);
            this.Controls.Add(this.confirmPasswordVisibility);
            this.Controls.Add(this.newPasswordVisibility);
            this.Controls.Add(this.errorMessage);
            this.Controls.Add(this.newPasswordLabel);
            this.Controls.Add(this.newPassword);
            this.Controls.Add(this.newPasswordRepeatLabel);
            this.Controls.Add(this.confirmPassword);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.purposeStatement);
            this.Controls.Add(this.newPasswordHighlight);
            this.Controls.Add(this.confirmPasswordHighlight);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeLegacyPasswordDialog";
            this.Padding = new System.Windows.Forms.Padding(20, 0, 20, 20);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create New Password";
            ((System.ComponentModel.ISupportInitialize)(this.newPasswordVisibility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmPasswordVisibility)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
