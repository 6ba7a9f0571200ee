// The audio matrix switch's properties page, which luagen's PropertiesControl makes with the Lua driver. It shows the
// settings of each audio output as the driver reports them (OutputData, with its EQ presets and custom EQs) and sends a
// changed setting back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Newtonsoft.Json.Linq;
using Quasario.Common.Driver;

namespace avswitch_ip_c4Evtalin
{
    /// <summary>
    /// The outputs' settings travel as the driver's JSON: GET_OUTPUTS answers the array of outputs
    /// (one object each, as OutputData.SetSateFromDriver reads it) and SET_OUTPUTS (OUTPUTS) sends
    /// it back whole; GET_EQ_PRESETS answers the array of EQ presets (EQPresetData).
    /// </summary>
    public class PropertiesControl : UserControl
    {
        private readonly lua_gen.Driver m_driver;
        private readonly List<OutputData> m_outputs = new List<OutputData>();
        private readonly List<EQPresetData> m_presets = new List<EQPresetData>();
        // True while the controls show an output's values, so their handlers send nothing.
        private bool m_showing;

        private readonly ComboBox comboBoxOutput = new ComboBox();
        private readonly NumericUpDown numericVolume = new NumericUpDown();
        private readonly NumericUpDown numericMaxVolume = new NumericUpDown();
        private readonly NumericUpDown numericBalance = new NumericUpDown();
        private readonly NumericUpDown numericBass = new NumericUpDown();
        private readonly NumericUpDown numericTreble = new NumericUpDown();
        private readonly ComboBox comboBoxOutputMode = new ComboBox();
        private readonly ComboBox comboBoxEq = new ComboBox();
        private readonly ComboBox comboBoxPairedOutput = new ComboBox();
        private readonly CheckBox checkBoxMute = new CheckBox();
        private readonly CheckBox checkBoxLoudness = new CheckBox();
        private readonly CheckBox checkBoxMonoSum = new CheckBox();
        private readonly CheckBox checkBoxTrigger = new CheckBox();
        private readonly CheckBox checkBoxCopyToneAndEq = new CheckBox();
        private readonly CheckBox checkBoxCopyBalance = new CheckBox();
        private readonly CheckBox checkBoxCopyVolume = new CheckBox();
        private readonly CheckBox checkBoxCopyMaxVolume = new CheckBox();
        private readonly CheckBox checkBoxCopyLoudness = new CheckBox();
        private readonly CheckBox checkBoxCopyMonoSumming = new CheckBox();
        private readonly Button buttonCopyToAll = new Button();

        public PropertiesControl(lua_gen.Driver driver)
        {
            m_driver = driver;
            Name = "PropertiesControl";
            BackColor = System.Drawing.Color.White;
            AutoScroll = true;

            int y = 16;
            AddRow("Audio Output", comboBoxOutput, "comboBoxOutput", ref y);
            AddRow("Volume", numericVolume, "numericVolume", ref y);
            AddRow("Max Volume", numericMaxVolume, "numericMaxVolume", ref y);
            AddRow("Balance", numericBalance, "numericBalance", ref y);
            AddRow("Bass", numericBass, "numericBass", ref y);
            AddRow("Treble", numericTreble, "numericTreble", ref y);
            AddRow("Output Mode", comboBoxOutputMode, "comboBoxOutputMode", ref y);
            AddRow("EQ", comboBoxEq, "comboBoxEq", ref y);
            AddRow("Paired With", comboBoxPairedOutput, "comboBoxPairedOutput", ref y);
            AddCheck(checkBoxMute, "checkBoxMute", "Mute", 16, ref y);
            AddCheck(checkBoxLoudness, "checkBoxLoudness", "Loudness", 16, ref y);
            AddCheck(checkBoxMonoSum, "checkBoxMonoSum", "Mono Summing", 16, ref y);
            AddCheck(checkBoxTrigger, "checkBoxTrigger", "Assignable Trigger", 16, ref y);

            Label copyLabel = new Label();
            copyLabel.Text = "Copy to all outputs:";
            copyLabel.SetBounds(16, y + 8, 300, 16);
            Controls.Add(copyLabel);
            y += 28;
            AddCheck(checkBoxCopyToneAndEq, "checkBoxCopyToneAndEq", "Tone and EQ", 32, ref y);
            AddCheck(checkBoxCopyBalance, "checkBoxCopyBalance", "Balance", 32, ref y);
            AddCheck(checkBoxCopyVolume, "checkBoxCopyVolume", "Volume and Mute", 32, ref y);
            AddCheck(checkBoxCopyMaxVolume, "checkBoxCopyMaxVolume", "Max Volume", 32, ref y);
            AddCheck(checkBoxCopyLoudness, "checkBoxCopyLoudness", "Loudness", 32, ref y);
            AddCheck(checkBoxCopyMonoSumming, "checkBoxCopyMonoSumming", "Mono Summing", 32, ref y);
            buttonCopyToAll.Name = "buttonCopyToAll";
            buttonCopyToAll.Text = "Copy";
            buttonCopyToAll.FlatStyle = FlatStyle.System;
            buttonCopyToAll.SetBounds(32, y, 80, 24);
            buttonCopyToAll.Click += buttonCopyToAll_Click;
            Controls.Add(buttonCopyToAll);
            Size = new System.Drawing.Size(400, y + 40);

            foreach (NumericUpDown level in new[] { numericVolume, numericMaxVolume })
            {
                level.Minimum = 0;
                level.Maximum = 100;
            }
            // Balance, bass and treble are the driver's decimal texts.
            foreach (NumericUpDown tone in new[] { numericBalance, numericBass, numericTreble })
            {
                tone.DecimalPlaces = 1;
                tone.Increment = 0.5M;
                tone.Minimum = -100;
                tone.Maximum = 100;
            }
            foreach (ComboBox combo in new[] { comboBoxOutput, comboBoxOutputMode, comboBoxEq, comboBoxPairedOutput })
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
            // In the order of AudioOutputModes.
            comboBoxOutputMode.Items.AddRange(new object[] { "Bypass", "Tone Control", "EQ" });

            comboBoxOutput.SelectedIndexChanged += comboBoxOutput_SelectedIndexChanged;
            foreach (NumericUpDown numeric in new[] { numericVolume, numericMaxVolume, numericBalance, numericBass, numericTreble })
                numeric.ValueChanged += Setting_Changed;
            foreach (ComboBox combo in new[] { comboBoxOutputMode, comboBoxEq, comboBoxPairedOutput })
                combo.SelectedIndexChanged += Setting_Changed;
            foreach (CheckBox check in new[] { checkBoxMute, checkBoxLoudness, checkBoxMonoSum, checkBoxTrigger })
                check.CheckedChanged += Setting_Changed;

            // Nothing to edit until the driver has reported its outputs.
            SetEditable(false);
            Load += PropertiesControl_Load;
        }

        private void AddRow(string text, Control control, string name, ref int y)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(16, y + 3, 120, 16);
            control.Name = name;
            control.SetBounds(140, y, 160, 20);
            Controls.Add(label);
            Controls.Add(control);
            y += 28;
        }

        private void AddCheck(CheckBox check, string name, string text, int x, ref int y)
        {
            check.Name = name;
            check.Text = text;
            check.FlatStyle = FlatStyle.System;
            check.SetBounds(x, y, 200, 20);
            Controls.Add(check);
            y += 24;
        }

        private void SetEditable(bool editable)
        {
            foreach (Control control in Controls)
            {
                if (!(control is Label))
                    control.Enabled = editable;
            }
        }

        /// <summary>
        /// The driver's decimal text, read with either '.' or ',' as the separator ("-2,5" and
        /// "-2.5" give -2.5); missing or unreadable text gives 0.
        /// </summary>
        internal static decimal FixUpDecimal(string text)
        {
            decimal value;
            if (text != null && decimal.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            return 0m;
        }

        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            JArray outputs = Query("GET_OUTPUTS");
            if (outputs == null)
                return;
            foreach (JObject jtok in outputs.OfType<JObject>())
            {
                OutputData output = new OutputData();
                output.SetSateFromDriver(jtok);
                m_outputs.Add(output);
            }
            JArray presets = Query("GET_EQ_PRESETS");
            if (presets != null)
            {
                int index = 0;
                foreach (JObject jEq in presets.OfType<JObject>())
                {
                    EQPresetData preset = new EQPresetData();
                    preset.InitalizeFromDriverData(index++, jEq);
                    m_presets.Add(preset);
                }
                m_presets.Sort();
            }
            if (m_outputs.Count == 0)
                return;

            for (int i = 0; i < m_outputs.Count; i++)
                comboBoxOutput.Items.Add(new PairedOutputItem(i));
            SetEditable(true);
            comboBoxOutput.SelectedIndex = 0;
        }

        /// <summary>
        /// The JSON array the driver answers to the request (the text of its reply), or null.
        /// </summary>
        private JArray Query(string request)
        {
            XmlNode reply = m_driver.DataToDriverEx(new DriverCommand(request));
            if (reply == null || string.IsNullOrEmpty(reply.InnerText.Trim()))
                return null;
            return JArray.Parse(reply.InnerText);
        }

        private OutputData CurrentOutput
        {
            get { return comboBoxOutput.SelectedIndex < 0 ? null : m_outputs[comboBoxOutput.SelectedIndex]; }
        }

        private void comboBoxOutput_SelectedIndexChanged(object sender, EventArgs e)
        {
            OutputData output = CurrentOutput;
            if (output == null)
                return;
            m_showing = true;
            numericVolume.Value = Clamp(numericVolume, output.volume);
            numericMaxVolume.Value = Clamp(numericMaxVolume, output.maxVolume);
            numericBalance.Value = Clamp(numericBalance, output.balance);
            numericBass.Value = Clamp(numericBass, output.bass);
            numericTreble.Value = Clamp(numericTreble, output.treble);
            comboBoxOutputMode.SelectedIndex = output.outputMode >= 0 && output.outputMode < comboBoxOutputMode.Items.Count ? output.outputMode : -1;

            // The EQ choices: the presets in display order, then the output's custom EQs.
            comboBoxEq.Items.Clear();
            foreach (EQPresetData preset in m_presets)
                comboBoxEq.Items.Add(preset.EqName);
            foreach (CustomEq custom in output.customEqs)
                comboBoxEq.Items.Add(custom.Name);
            comboBoxEq.SelectedIndex = output.eqSelectedIndex >= 0 && output.eqSelectedIndex < comboBoxEq.Items.Count ? output.eqSelectedIndex : -1;
            comboBoxEq.Enabled = output.outputMode == (int)AudioOutputModes.eq;

            // Any other output, or none.
            comboBoxPairedOutput.Items.Clear();
            comboBoxPairedOutput.Items.Add(new PairedOutputItem(-1));
            for (int i = 0; i < m_outputs.Count; i++)
            {
                if (i != comboBoxOutput.SelectedIndex)
                    comboBoxPairedOutput.Items.Add(new PairedOutputItem(i));
            }
            comboBoxPairedOutput.SelectedItem = comboBoxPairedOutput.Items.Cast<PairedOutputItem>().FirstOrDefault(p => p.m_pairing == output.pairedOutput);
            comboBoxPairedOutput.Enabled = !output.isDisabledFromPairing;

            checkBoxMute.Checked = output.muted;
            checkBoxLoudness.Checked = output.outputLoudness;
            checkBoxMonoSum.Checked = output.monoSumEnabled;
            checkBoxTrigger.Checked = output.assignableTriggerEnabled;
            m_showing = false;
        }

        private static decimal Clamp(NumericUpDown numeric, decimal value)
        {
            return Math.Max(numeric.Minimum, Math.Min(numeric.Maximum, value));
        }

        private void Setting_Changed(object sender, EventArgs e)
        {
            OutputData output = CurrentOutput;
            if (m_showing || output == null)
                return;
            output.volume = (int)numericVolume.Value;
            output.maxVolume = (int)numericMaxVolume.Value;
            output.balance = numericBalance.Value;
            output.bass = numericBass.Value;
            output.treble = numericTreble.Value;
            if (comboBoxOutputMode.SelectedIndex >= 0)
                output.outputMode = comboBoxOutputMode.SelectedIndex;
            comboBoxEq.Enabled = output.outputMode == (int)AudioOutputModes.eq;
            if (comboBoxEq.SelectedIndex >= 0)
                output.eqSelectedIndex = comboBoxEq.SelectedIndex;
            PairedOutputItem paired = comboBoxPairedOutput.SelectedItem as PairedOutputItem;
            if (paired != null)
                output.pairedOutput = paired.m_pairing;
            output.muted = checkBoxMute.Checked;
            output.outputLoudness = checkBoxLoudness.Checked;
            output.monoSumEnabled = checkBoxMonoSum.Checked;
            output.assignableTriggerEnabled = checkBoxTrigger.Checked;
            SendOutputs();
        }

        private void buttonCopyToAll_Click(object sender, EventArgs e)
        {
            OutputData output = CurrentOutput;
            if (output == null)
                return;
            SettingsChecked settings = new SettingsChecked();
            settings.toneAndEq = checkBoxCopyToneAndEq.Checked;
            settings.balance = checkBoxCopyBalance.Checked;
            settings.volume = checkBoxCopyVolume.Checked;
            settings.maxVolume = checkBoxCopyMaxVolume.Checked;
            settings.loudness = checkBoxCopyLoudness.Checked;
            settings.monoSumming = checkBoxCopyMonoSumming.Checked;
            settings.useOnAllOutputs = true;
            foreach (OutputData target in m_outputs)
                output.CopyTo(target, settings);
            SendOutputs();
        }

        /// <summary>
        /// Sends every output's settings to the driver, in the form it reports them (pairedOutput
        /// one-based again, decimals as invariant text).
        /// </summary>
        private void SendOutputs()
        {
            JArray outputs = new JArray();
            foreach (OutputData output in m_outputs)
            {
                JObject jtok = new JObject();
                jtok["assignableTriggerEnabled"] = output.assignableTriggerEnabled;
                jtok["balance"] = Text(output.balance);
                jtok["bass"] = Text(output.bass);
                jtok["eqBands"] = Bands(output.eqBands);
                for (int i = 0; i < output.customEqs.Count; i++)
                    jtok["eqBandsCustom" + (i + 1)] = Bands(output.customEqs[i].eqBands);
                jtok["customEqNames"] = new JArray(output.customEqs.Select(c => c.Name));
                jtok["maxVolume"] = output.maxVolume;
                jtok["subVolOffset"] = output.subVolOffset;
                jtok["monoSumEnabled"] = output.monoSumEnabled;
                jtok["pairedOutput"] = output.pairedOutput == -1 ? -1 : output.pairedOutput + 1;
                jtok["muted"] = output.muted;
                jtok["outputLoudnessEnabled"] = output.outputLoudness;
                jtok["outputMode"] = output.outputMode;
                jtok["eqSelectedIndex"] = output.eqSelectedIndex;
                jtok["treble"] = Text(output.treble);
                jtok["volume"] = output.volume;
                outputs.Add(jtok);
            }
            DriverCommand command = new DriverCommand("SET_OUTPUTS");
            command.AddStaticParameter("OUTPUTS", "STRING", outputs.ToString(Newtonsoft.Json.Formatting.None));
            m_driver.DataToDriver(command.Data);
        }

        private static JArray Bands(List<EQBandData> bands)
        {
            return new JArray(bands.Select(b => new JObject { { "freq", b.freq }, { "Q", b.Q }, { "gain", Text(b.gain) } }));
        }

        private static string Text(decimal value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
