/*
 * Lets a user type up to two lines of engraving text with inline icons, and keeps that text in
 * step with an EngravingModel as plain strings in which each icon is written as <icon>N</icon>. At
 * construction the icons are loaded from resources and inserted one at a time into EngravingLine1
 * to capture their RTF picture fragments. Those fragments let ConvertToEncodedString recognise
 * icons when it turns box RTF into tagged text, and ConvertToRtfString does the reverse. Edits in
 * a box go to the model through SetLineText, and model changes come back through PropertyChanged.
 * SetTextBoxValue detaches the box's TextChanged handler while it writes, so those writes are not
 * sent back to the model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Logger;

namespace Quasario.Designer.Controls
{
    public class EngravingText : UserControl
    {
        private static readonly Interfaces.IConfiguredLogger _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Number of characters skipped after the start of "{\pict" before the picture-data
        /// fragment is cut off at the next "}"; CreateRTFIcons and ConvertToEncodedString must use
        /// the same offset or stored and parsed fragments will never compare equal.
        /// </summary>
        private const int RTF_PIC_DATA_OFFSET = 540;
        /// <summary>
        /// Picture-data fragments indexed like Icons.Images, so fragment i stands for the tag
        /// &lt;icon&gt;i+1&lt;/icon&gt;.
        /// </summary>
        protected string[] IconRTFs;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button _iconSelection;
        private System.Windows.Forms.Label _engravingLabel;
        protected RichTextBoxEx EngravingLine1;
        protected RichTextBoxEx EngravingLine2;
        protected System.Windows.Forms.ImageList Icons;
        private System.Windows.Forms.ErrorProvider _errorProvider;

        public EngravingText()
        {
            InitializeComponent();

            EngravingLine1.LanguageOption = RichTextBoxLanguageOptions.DualFont;
            EngravingLine2.LanguageOption = RichTextBoxLanguageOptions.DualFont;

            // SetupIcons runs before the TextChanged handlers are attached, so the inserts and
            // clears CreateRTFIcons makes in EngravingLine1 never reach EngravingLine_TextChanged.
            SetupIcons();

            EngravingLine1.TextChanged += EngravingLine_TextChanged;
            EngravingLine2.TextChanged += EngravingLine_TextChanged;
        }

        /// <summary>
        /// Created in code and not added to this control's Controls; a host has to give it a
        /// parent, otherwise _iconSelection_Click returns without showing it.
        /// </summary>
        public ListView IconView { get; private set; }

        public EngravingModel Model { get; private set; }

        /// <summary>
        /// Passing null detaches the previous model and leaves the control unbound, so text edits
        /// are ignored until a model is set again.
        /// </summary>
        public void ConfigureModel(EngravingModel model)
        {
            if (Model != null)
            {
                EngravingLine2.DataBindings.Clear();
                Model.PropertyChanged -= HandleModelPropertyChanged;
            }

            Model = model;

            if (Model == null)
            {
                return;
            }

            Model.PropertyChanged += HandleModelPropertyChanged;

            EngravingLine2.DataBindings.Add("Enabled", Model, "EnabledLine2");
        }

        private void HandleModelPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            switch(args.PropertyName)
            {
                case "EngravingLine1":
                    string line1 = ConvertToEncodedString(EngravingLine1.Rtf);
                    // If the model sends back the value the box already shows (for instance the
                    // text just pushed from EngravingLine_TextChanged), the box is left alone so
                    // the RTF is not rebuilt and the caret stays put.
                    if (line1.Equals(Model.EngravingLine1))
                    {
                        return;
                    }

                    SetTextBoxValue(EngravingLine1, Model.EngravingLine1);
                    break;
                case "EngravingLine2":
                    string line2 = ConvertToEncodedString(EngravingLine2.Rtf);
                    if (line2.Equals(Model.EngravingLine2))
                    {
                        return;
                    }

                    SetTextBoxValue(EngravingLine2, Model.EngravingLine2);
                    break;
            }
        }

        private void SetTextBoxValue(RichTextBoxEx textBox, string newValue)
        {
            try
            {
                // don't push the value back to the model while it is being written into the box
                textBox.TextChanged -= EngravingLine_TextChanged;
                ConvertToRtfString(newValue, textBox);
            }
            finally
            {
                // Re-attaching in finally keeps the box sending edits to the model even if the
                // conversion throws.
                textBox.TextChanged += EngravingLine_TextChanged;
            }
        }

        private void IconView_ItemActivate(object sender, EventArgs e)
        {
            // Uses the first selected item, and always inserts the icon into EngravingLine1 at its
            // current caret, whichever line had focus.
            var selectedItem = IconView.SelectedItems[0];
            EngravingLine1.InsertImage(Icons.Images[selectedItem.ImageIndex]);
            EngravingLine1.Focus();
            IconView.Hide();
            _iconSelection.Show();
        }

        /// <summary>
        /// Closing the list when the pointer leaves it brings back the Icons button, the same end
        /// state as choosing an icon.
        /// </summary>
        private void _iconView_MouseLeave(object sender, EventArgs e)
        {
            IconView.Hide();
            _iconSelection.Show();
        }

        /// <summary>
        /// LoadIcons must fill the image list before CreateRTFIcons reads it, and the list view is
        /// built from that same list so item i shows icon i.
        /// </summary>
        private void SetupIcons()
        {
            LoadIcons();
            CreateRTFIcons();

            IconView = new ListView
            {
                HideSelection = false,
                LargeImageList = Icons,
                Name = "_iconView",
                Size = new System.Drawing.Size(155, 238),
                TabStop = false,
                TileSize = new System.Drawing.Size(25, 25),
                UseCompatibleStateImageBehavior = false,
                View = View.Tile,
                Visible = false,
                Scrollable = true
            };

            // One tile per image, with the tile's ImageIndex equal to its position, so ImageIndex
            // can index Icons.Images directly on activation.
            IconView.Items.AddRange(
                Enumerable.Range(0, Icons.Images.Count).Select(i => new ListViewItem {ImageIndex = i}).ToArray()
            );

            IconView.ItemActivate += IconView_ItemActivate;
            IconView.MouseLeave += _iconView_MouseLeave;
        }

        private void LoadIcons()
        {
            var i = 1;
            // Reads resources rpe_0001, rpe_0002, … in order (i=1 gives "rpe_0001") and stops at
            // the first name that is missing or not a Bitmap, so a gap in the numbering ends the
            // list.
            while (Properties.Resources.ResourceManager.GetObject(string.Format("rpe_{0:D4}", i++)) is System.Drawing.Bitmap bitmap)
            {
                Icons.Images.Add(bitmap);
            }
        }

        /// <summary>
        /// Uses EngravingLine1 as scratch space: for each icon it inserts the image, reads the RTF
        /// and cuts out the fragment from RTF_PIC_DATA_OFFSET past "{\pict" through the next "}".
        /// It clears the box after each icon so the next read holds only one picture.
        /// </summary>
        private void CreateRTFIcons()
        {
            IconRTFs = new string[Icons.Images.Count];
            for (var i = 0; i < Icons.Images.Count; i++)
            {
                using (var img = Icons.Images[i])
                {
                    EngravingLine1.InsertImage(img);
                    var str = EngravingLine1.Rtf;

                    var start = str.IndexOf("{\\pict", StringComparison.Ordinal) + RTF_PIC_DATA_OFFSET;

                    // this doesn't look like the RTF we expect, try again
                    if (start <= 0)
                    {
                        _log.Error("Engraving icons failed to load, trying again");
                        i--;
                        EngravingLine1.Clear();
                        continue;
                    }

                    var end = str.IndexOf("}", start, StringComparison.Ordinal);
                    // The fragment includes the closing "}", matching the substring
                    // ConvertToEncodedString later takes.
                    IconRTFs[i] = str.Substring(start, end - start + 1);

                    EngravingLine1.Clear();
                }
            }
        }

        private void _iconSelection_Click(object sender, EventArgs e)
        {
            if (IconView.Parent == null)
            {
                return;
            }

            // Places the list over the button in form coordinates, and brings it to the front so
            // sibling controls do not cover it.
            IconView.Location = Utilities.GetBoundsRelativeToForm(_iconSelection).Location;
            IconView.BringToFront();
            IconView.Show();
            _iconSelection.Hide();
        }

        /// <summary>
        /// Encodes the changed box's RTF and passes it to the model with the caret position; the
        /// box is told apart by its Name, so renaming either line stops its updates.
        /// </summary>
        private void EngravingLine_TextChanged(object sender, EventArgs e)
        {
            if (Model == null)
            {
                return;
            }

            var rtfTextBox = sender as RichTextBoxEx;
            if (rtfTextBox == null || Model == null)
            {
                return;
            }

            var text = ConvertToEncodedString(rtfTextBox.Rtf);

            bool shouldErrorFlag = false;

            if (rtfTextBox.Name.Equals("EngravingLine1"))
            {
                shouldErrorFlag = Model.SetLineText(1, text, rtfTextBox.SelectionStart);
            }

            if (rtfTextBox.Name.Equals("EngravingLine2"))
            {
                shouldErrorFlag = Model.SetLineText(2, text, rtfTextBox.SelectionStart);
            }

            // The error is only set here; Engraving_KeyDown clears it on the next key press in
            // either line.
            if (shouldErrorFlag)
            {
                _errorProvider.SetError(rtfTextBox, "The maximum keycap text length has been exceeded");
            }
        }

        private string ConvertToEncodedString(string rtfText)
        {
            if (string.IsNullOrWhiteSpace(rtfText))
            {
                return string.Empty;
            }

            string encodedString = "";

            // we need to try to remove the data the encodes the font and size, this keeps
            // the text size consistent with a limited amount of characters
            // first we remove lang indicators, these do not affect the formatting and only
            // display information necessary for proofing validation
            string langCode = "\\\\lang*\\d+";
            // Strips \lang and \langN control words (for example \lang1033), which would otherwise
            // sit inside the text range and be copied as characters.
            string newText = Regex.Replace(rtfText, langCode, string.Empty);

            // this is an encoding we use for newlines
            //{\b\f0\fs24}
            //{\b\f0\fs24 {\pict\wmetafile8\picw1058\pich582\picwgoal1058\pichgoal582 <some data>...}}
            string startSegment = @"(?:pard)*\\f\d+\\fs\d+";
            string newlineSegment = @"(?:\\f\d+\\fs\d+)*\\par";

            var startRegex = new Regex(startSegment);
            var newlineRegex = new Regex(newlineSegment);

            string matchString = startRegex.IsMatch(newText) ? startRegex.Match(newText).Value : string.Empty;
            if (matchString != string.Empty)
            {
                var startRange = newText.IndexOf(matchString, StringComparison.Ordinal) + matchString.Length;
                // On a failed match Index is 0, so endRange equals startRange and nothing is
                // copied.
                var endRange = newlineRegex.Match(newText.Substring(startRange)).Index + startRange;

                // sometimes the actual text begins at an odd place, like a space
                if (newText[startRange] == ' ')
                {
                    startRange++;
                }

                var builder = new System.Text.StringBuilder(Math.Max(endRange - startRange, 1));
                while (startRange < endRange)
                {
                    int iconStart = newText.IndexOf(@"{\pict", startRange, endRange - startRange, StringComparison.Ordinal);
                    int newlineStart = newText.IndexOf(@"\par", startRange, endRange - startRange, StringComparison.Ordinal);
                    int escapeSequence = newText.IndexOf(@"\", startRange, endRange - startRange, StringComparison.Ordinal);

                    // found an icon match, encode it.  Note it we find an \ first it might be
                    // in the command like {\*\abc
                    if (iconStart != -1 && (escapeSequence == -1 || iconStart < escapeSequence))
                    {
                        builder.Append(newText.Substring(startRange, iconStart - startRange));

                        iconStart += RTF_PIC_DATA_OFFSET;

                        var iconEnd = newText.IndexOf("}", iconStart, StringComparison.Ordinal);

                        string icon = newText.Substring(iconStart, (iconEnd - iconStart + 1));
                        // A picture whose data matches no stored fragment is dropped; only its
                        // preceding text is kept.
                        for (int iconNumber = 0; iconNumber < IconRTFs.Length; iconNumber++)
                        {
                            if (icon == IconRTFs[iconNumber])
                            {
                                builder.Append("<icon>" + (iconNumber + 1) + "</icon>");
                                break;
                            }
                        }

                        startRange = iconEnd + 1;
                    }
                    // found a newline match, encode it.  Note it we find an \ first it might be
                    // in the command like {\*\abc
                    else if (newlineStart != -1 && newlineStart == escapeSequence)
                    {
                        builder.Append(newText.Substring(startRange, newlineStart - startRange));
                        startRange = newlineStart + "\\par".Length;
                    }
                    // just copy characters until we hit something else
                    else if (escapeSequence != -1)
                    {
                        builder.Append(newText.Substring(startRange, escapeSequence - startRange));

                        char prefix = newText[escapeSequence + 1];

                        // skip font and size commands
                        if (startRegex.IsMatch(newText.Substring(escapeSequence)) && startRegex.Match(newText.Substring(escapeSequence)).Index == 0)
                        {
                            startRange = escapeSequence + startRegex.Match(newText.Substring(escapeSequence)).Length;
                        }
                        // try 16-bit encoding, this is generally for text characters like á
                        // these are UTF-16 value encodings proceeded with \u and must end with ?
                        else if (prefix == 'u')
                        {
                            var indexOfTerminator = newText.IndexOf("?", escapeSequence, endRange - escapeSequence, StringComparison.Ordinal);
                            if (indexOfTerminator == -1)
                            {
                                startRange = escapeSequence + 2;
                                continue;
                            }

                            var start = escapeSequence + 2;
                            var encodedString16Bit = newText.Substring(start, indexOfTerminator - start);
                            char decodedChar;

                            try
                            {
                                decodedChar = (char)int.Parse(encodedString16Bit);
                            }
                            catch
                            {
                                decodedChar = ' ';
                            }

                            builder.Append(decodedChar);
                            startRange = indexOfTerminator + 1;
                        }
                        // try 8-bit encoding, this is generally number values like 59
                        // this is a hexadecimal number preceed by \'
                        else if (prefix == '\'')
                        {
                            var start = escapeSequence + 2;
                            var encodedValue = newText.Substring(start, 2);
                            char decodedChar;

                            try
                            {
                                // this convert has a fixed precision of two digits
                                decodedChar = (char)int.Parse(encodedValue, System.Globalization.NumberStyles.HexNumber);
                            }
                            catch
                            {
                                decodedChar = ' ';
                            }

                            builder.Append(decodedChar);
                            startRange = escapeSequence + 4;
                        }
                        else
                        {
                            // Any other escape keeps just the character after the backslash, so
                            // escaped \\, \{ and \} come out as the literal symbol.
                            builder.Append(newText[escapeSequence+1]);
                            startRange = escapeSequence + 2;
                        }
                    }
                    else
                    {
                        // No backslash remains, so the rest of the range is copied as-is and the
                        // loop ends.
                        builder.Append(newText.Substring(startRange, endRange - startRange));

                        startRange = endRange;
                    }
                }

                encodedString = builder.ToString();

                // sometimes we end up with leftover newlines, strip them all
                if (encodedString.Contains(@"\par"))
                {
                    encodedString = encodedString.Replace(@"\par", "");
                }
            }

            return encodedString;
        }

        /// <summary>
        /// Rebuilds the box from an encoded string: text between &lt;icon&gt;N&lt;/icon&gt; tags is
        /// appended and each tag is replaced by image N-1. For example
        /// "A&lt;icon&gt;2&lt;/icon&gt;B" gives "A", Icons.Images[1], "B". A tag whose number is
        /// out of range is removed without inserting anything.
        /// </summary>
        private void ConvertToRtfString(string encodedString, RichTextBoxEx textBox)
        {
            if (string.IsNullOrWhiteSpace(encodedString))
            {
                textBox.Text = null;
                return;
            }

            string nonEncodedString = encodedString;
            // The caret is saved before the box is cleared and restored at the end, so a model
            // update does not move it to the end of the text.
            var index = textBox.SelectionStart;
            textBox.Text = string.Empty;

            var icon = new Regex(@"<icon>([0-9]+)</icon>");
            var iconMatch = icon.Match(nonEncodedString);

            while (iconMatch.Success)
            {
                var group = iconMatch.Groups[0];
                var iconNumber = int.Parse(iconMatch.Groups[1].ToString()) - 1;
                
                var tagIndex = group.Captures[0].Index;
                textBox.AppendText(nonEncodedString.Substring(0, tagIndex));

                if (iconNumber >= 0 && iconNumber < Icons.Images.Count)
                {
                    textBox.InsertImage(Icons.Images[iconNumber]);
                }

                nonEncodedString = nonEncodedString.Substring(tagIndex + group.ToString().Length);
                iconMatch = icon.Match(nonEncodedString);
            }

            textBox.AppendText(nonEncodedString);
            textBox.Select(index, 0);
        }
        /// <summary>
        /// Any key in either line clears that line's error. Ctrl+V is handled here: only the part
        /// of the clipboard's Unicode text that Model.ValidateText accepts replaces the selection,
        /// and an error is shown if anything was rejected.
        /// </summary>
        private void Engraving_KeyDown(object sender, KeyEventArgs e)
        {
            if (Model == null)
            {
                return;
            }

            try
            {
                if (sender is TextBoxBase engravingLine)
                {
                    _errorProvider.SetError(engravingLine, string.Empty);
                }

                if (!(sender is TextBoxBase textBox) || !e.Control || e.KeyCode != Keys.V)
                {
                    return;
                }

                // GetText with UnicodeText reads only the plain-text form of the clipboard, so
                // copied images or RTF formatting are not pasted.
                EngravingValidationResult result = Model.ValidateText(Clipboard.GetText(TextDataFormat.UnicodeText));

                if (!string.IsNullOrWhiteSpace(result.ValidText))
                {
                    textBox.SelectedText = result.ValidText;
                }

                if (!result.IsValid)
                {
                    _errorProvider.SetError(textBox, "Non-supported character(s) were found.  Please check the engraving text for accuracy and fix any incorrect or missing characters.");
                }

                // Ensure that the regular ctrl+v paste of text with icons does not occur
                e.Handled = true;
            }
            catch (Exception exc)
            {
                _log.Error($"Error processing KeyDown event on engraving field: {exc}");
            }
        }

        private void EngravingLine2_EnabledChanged(object sender, EventArgs e)
        {
            if (Model?.EngravingLine2 != null && !Model.EnabledLine2)
            {
                Model.EngravingLine2 = null;
            }
        }

        #region Generated Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns the ImageList and ErrorProvider before the base
            // control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._engravingLabel = new System.Windows.Forms.Label();
            this.EngravingLine1 = new Quasario.Designer.Controls.RichTextBoxEx();
            this.EngravingLine2 = new Quasario.Designer.Controls.RichTextBoxEx();
            this._iconSelection = new System.Windows.Forms.Button();
            this.Icons = new System.Windows.Forms.ImageList(this.components);
            this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _engravingLabel
            // 
            this._engravingLabel.AutoSize = true;
            this._engravingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._engravingLabel.Location = new System.Drawing.Point(1, 25);
            this._engravingLabel.Name = "_engravingLabel";
            this._engravingLabel.Size = new System.Drawing.Size(64, 13);
            this._engravingLabel.TabStop = false;
            this._engravingLabel.Text = "Engraving";
            this._engravingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // EngravingLine1
            // 
            this.EngravingLine1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EngravingLine1.HiglightColor = Quasario.Designer.Controls.RtfColor.White;
            this.EngravingLine1.Location = new System.Drawing.Point(69, 4);
            this.EngravingLine1.Multiline = false;
            this.EngravingLine1.Name = "EngravingLine1";
            this.EngravingLine1.Size = new System.Drawing.Size(97, 29);
            this.EngravingLine1.TabIndex = 0;
            this.EngravingLine1.Text = "";
            this.EngravingLine1.TextColor = Quasario.Designer.Controls.RtfColor.Black;
            this.EngravingLine1.WordWrap = false;
            this.EngravingLine1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Engraving_KeyDown);
            // 
            // EngravingLine2
            // 
            this.EngravingLine2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EngravingLine2.HiglightColor = Quasario.Designer.Controls.RtfColor.White;
            this.EngravingLine2.Location = new System.Drawing.Point(69, 36);
            this.EngravingLine2.Multiline = false;
            this.EngravingLine2.Name = "EngravingLine2";
            this.EngravingLine2.Size = new System.Drawing.Size(97, 29);
            this.EngravingLine2.TabIndex = 1;
            this.EngravingLine2.Text = "";
            this.EngravingLine2.TextColor = Quasario.Designer.Controls.RtfColor.Black;
            this.EngravingLine2.WordWrap = false;
            this.EngravingLine2.EnabledChanged += new System.EventHandler(this.EngravingLine2_EnabledChanged);
            this.EngravingLine2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Engraving_KeyDown);
            // 
            // _iconSelection
            // 
            this._iconSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._iconSelection.Location = new System.Drawing.Point(183, 4);
            this._iconSelection.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this._iconSelection.Name = "_iconSelection";
            this._iconSelection.Size = new System.Drawing.Size(41, 26);
            this._iconSelection.TabIndex = 2;
            this._iconSelection.Text = "Icons";
            this._iconSelection.UseVisualStyleBackColor = true;
            this._iconSelection.Click += new System.EventHandler(this._iconSelection_Click);
            // 
            // Icons
            // 
            this.Icons.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.Icons.ImageSize = new System.Drawing.Size(16, 16);
            this.Icons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            // 
            // EngravingText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._iconSelection);
            this.Controls.Add(this.EngravingLine2);
            this.Controls.Add(this.EngravingLine1);
            this.Controls.Add(this._engravingLabel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximumSize = new System.Drawing.Size(230, 69);
            this.MinimumSize = new System.Drawing.Size(230, 69);
            this.Name = "EngravingText";
            this.Size = new System.Drawing.Size(230, 69);
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
