/*
 * Lays out one row per driver conditional and turns the row the user picks into display text,
 * reported through CodeItemChanged. On Load it parses conditionals from the driver's XML, removes
 * duplicates by ID and combines them with the driver's Conditionals collection. It then creates a
 * typed row control for each one and docks it to the top. Rows are ordered by SortOrder when the
 * sort checks pass, and otherwise by source order. Rows call back into SendCondition, which
 * prefixes "If " or "While ", fills placeholders in the conditional's description and passes the
 * result with the conditional's Data to any listener.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;

namespace lua_gen
{
    public class ConditionalsControl : System.Windows.Forms.UserControl, Quasario.Designer.Interfaces.ICodeItemControl
    {
        #region Components

        private System.ComponentModel.IContainer components;
        #endregion

        #region Members

        /// <summary>
        /// Source of both the XML conditionals and the Conditionals collection read on Load;
        /// assigned only by the two-argument constructor.
        /// </summary>
        private readonly Driver m_driver;
        /// <summary>
        /// Picks the text prefix: Repeater gets "While ", every other CodeItemType gets "If ".
        /// </summary>
        private readonly CodeItemType m_type;

        /// <summary>
        /// Raised with the code item type, the built text and the conditional's Data; the text is
        /// null when a LIST, ROOM or DEVICE row has an empty value.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;

        #endregion

        #region Constructors/Destructors
        public ConditionalsControl()
        {
            InitializeComponent();
        }

        public ConditionalsControl(Driver driver, CodeItemType type)
        {
            InitializeComponent();
            m_driver = driver;
            m_type = type;
        }

        public void SendCondition(DriverConditional conditional)
        {
            // The prefixed RawDescription is a template whose placeholder words are replaced
            // below; with CurrentValue "5", a NUMBER description "level LOGIC INTEGER" becomes "If
            // level " plus the compare symbol plus " 5".
            string text = Prepend(conditional);

            switch (conditional.Type)
            {
                case "BOOL":
                    // { CONDITION="var_value == TRUE", VALUE="TRUE STRING", PARMS={}}
                    text = text.Replace("STRING", conditional.CurrentValue);
                    break;

                case "NUMBER":
                    // { CONDITION="var_value == INTEGER", VALUE="INTEGER NUMBER", PARMS={} }
                    text = text.Replace("INTEGER", conditional.CurrentValue);
                    text = text.Replace("LOGIC", conditional.Condition.GetCompareSymbol());
                    break;

                case "STRING":
                    // { CONDITION="var_value == STRING", VALUE="QUASARIO STRING", PARMS={} }
                    text = text.Replace("STRING", conditional.CurrentValue);
                    text = text.Replace("LOGIC", conditional.Condition.GetCompareSymbol());
                    break;

                case "LIST":
                    // { CONDITION="var_value == LIST", VALUE="LIST STRING", PARMS={} }
                    if (conditional.CurrentValue != "")
                    {
                        text = text.Replace("STRING", conditional.CurrentValue);
                        text = text.Replace("LOGIC", conditional.Condition.GetCompareSymbol());
                    }
                    else
                        text = null;
                    break;

                case "ROOM":
                    // {CONDITION="var_value == ROOM",VALUE="ROOMID DEVICE", RDEV = "ROOM:DEVICENAME"}
                    if (conditional.CurrentValue != "")
                    {
                        // The prefixed text is quoted after "#!" and followed by an RNAME
                        // assignment; with text "If in ROOM" and value "12" the result is #!"If in
                        // {RNAME}";RNAME="RNAME:12".
                        text = string.Format("#!\"{0}\";RNAME=\"RNAME:{1}\"", text, conditional.CurrentValue);
                        text = text.Replace("ROOM", "{RNAME}");
                        text = text.Replace("LOGIC", conditional.Condition.GetCompareSymbol());
                    }
                    else
                        text = null;
                    break;

                case "DEVICE":
                    // {CONDITION="var_value == DEVICENAME",VALUE="DEVICEID DEVICE", CDEV="DEVICE:PORT:CONNECTION"}
                    if (conditional.CurrentValue != "")
                    {
                        // Same wrapping for devices; text "If DEVICE is on" with value "7" becomes
                        // #!"If {DEV} is on";DEV="DEV:7".
                        text = string.Format("#!\"{0}\";DEV=\"DEV:{1}\"", text, conditional.CurrentValue);
                        text = text.Replace("DEVICE", "{DEV}");
                        text = text.Replace("LOGIC", conditional.Condition.GetCompareSymbol());
                    }
                    else
                        text = null;
                    break;

                case "SIMPLE":
                    // SIMPLE sends the prefixed description unchanged.
                    break;
            }

            NotifyListener(conditional, text);
        }

        /// <summary>
        /// Overload for callers that build their own text; only the If/While prefix is added.
        /// </summary>
        public void SendCondition(DriverConditional conditional, string text) 
        {
            text = Prepend(text);
            NotifyListener(conditional, text);
        }

        private void NotifyListener(DriverConditional conditional, string text)
        {
            // With no subscriber the built text is discarded.
            if (CodeItemChanged != null)
            {
                CodeItemChanged(m_type, text, conditional.Data);
            }
        }

        private string Prepend(DriverConditional conditional)
        {
            string prepend_text = "";
            if(m_type == CodeItemType.Repeater)
                prepend_text = "While ";
            else
                prepend_text = "If ";

            string text = prepend_text + conditional.RawDescription;

            return text;
        }

        private string Prepend(string text) 
        {
            string prepend_text = "";
            if (m_type == CodeItemType.Repeater)
                prepend_text = "While ";
            else
                prepend_text = "If ";

            string output_text = prepend_text + text;

            return output_text;
        }

        private void ConditionalsControl_Load(object sender, System.EventArgs e)
        {
            // Layout is suspended while rows are added and resumed once at the end, so the docked
            // rows are laid out in a single pass.
            this.SuspendLayout();

            // XML sorting is only used as a fallback in case there is an error sorting hard coded conditionals.  It will add also be added to the bottom of the conditionals list.
            DriverConditionalList XMLSortedList = new DriverConditionalList();
            // The driver's fragment is wrapped in a single config root so that several top-level
            // elements parse as one document; a null document leaves the XML list empty.
            XmlDocument doc = Quasario.Client.XmlConvert.CreateDocument(string.Format("<config>{0}</config>", m_driver.GetConditionals()));
            if (doc != null)
            {
                foreach (XmlNode node in doc["config"].SelectNodes("conditionals/conditional"))
                {
                    DriverConditional newConditional = new DriverConditional(node);
                    // The first conditional with a given ID is kept, and later ones with the same
                    // ID are skipped.
                    if (!XMLSortedList.Contains(newConditional.ID)) // skip duplicate conditionals
                    {
                        XMLSortedList.Add(newConditional);
                    }
                }
            }

            // goodSort starts as the result of sorting the XML list.
            bool goodSort = XMLSortedList.SortList();

            // try sorting via hard coded sort methods to get the list in the order we want--it will fall back to the xml sorted list if it finds problems in the hard coded sort.
            if (XMLSortedList.SortList())
            {
                DriverConditionalList hardCodedSortedList = new DriverConditionalList();

                foreach (DriverConditional conditional in m_driver.Conditionals.Values)
                {
                    hardCodedSortedList.Add(conditional);
                }
                goodSort = hardCodedSortedList.SortList();
            }


            int tabIndex = 0;

            if (goodSort) // the list is sorted correctly, add the conditionals in the correct order based on sortOrder
            {
                // The driver's conditionals are appended to the XML list so both sources are laid
                // out as one set of rows.
                foreach (DriverConditional conditional in m_driver.Conditionals.Values)
                {
                    XMLSortedList.Add(conditional);
                }

                // Tab indexes count down from the combined count, e.g. 3, 2, 1 for three rows in
                // the order they are added.
                tabIndex = XMLSortedList.Count;

                // Paired with SortOrder. Conditionals that share a SortOrder are all shown.
                List<KeyValuePair<int, DriverConditional>> sortedList = new List<KeyValuePair<int, DriverConditional>>();

                foreach (DriverConditional conditional in XMLSortedList.Values)
                {
                    sortedList.Add(new KeyValuePair<int, DriverConditional>(conditional.SortOrder, conditional));
                }

                // Rows are added from highest SortOrder to lowest; OrderByDescending is stable, so
                // SortOrders 2, 5, 5 give the two 5s in their original order, then the 2.
                foreach (KeyValuePair<int, DriverConditional> entry in sortedList.OrderByDescending(entry => entry.Key))
                {
                    Control NextConditional = null;

                    // Each Type maps to a row class and a label width; ROOM and DEVICE share
                    // ConditionalsDeviceControl, which is told which one it is by the bool
                    // argument, and an unknown Type produces no row.
                    switch (entry.Value.Type)
                    {
                        case "SIMPLE":
                            NextConditional = new ConditionalsSimpleControl(entry.Value, this);
                            (NextConditional as ConditionalsSimpleControl).StatementWidth = 300;
                            break;
                        case "BOOL":
                            NextConditional = new ConditionalsBooleanControl(entry.Value, this);
                            (NextConditional as ConditionalsBooleanControl).StatementWidth = 125;
                            break;
                        case "NUMBER":
                            NextConditional = new ConditionalsNumberControl(entry.Value, this);
                            (NextConditional as ConditionalsNumberControl).StatementWidth = 175;
                            break;
                        case "STRING":
                            NextConditional = new ConditionalsStringControl(entry.Value, this);
                            (NextConditional as ConditionalsStringControl).StatementWidth = 150;
                            break;
                        case "LIST":
                            NextConditional = new ConditionalsListControl(entry.Value, this);
                            (NextConditional as ConditionalsListControl).StatementWidth = 150;
                            break;
                        case "ROOM":
                            NextConditional = new ConditionalsDeviceControl(entry.Value, this, true);
                            (NextConditional as ConditionalsDeviceControl).StatementWidth = 300;
                            break;
                        case "DEVICE":
                            NextConditional = new ConditionalsDeviceControl(entry.Value, this, false);
                            (NextConditional as ConditionalsDeviceControl).StatementWidth = 300;
                            break;
                    }

                    if (NextConditional != null)
                    {
                        NextConditional.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        // Each row is docked to the top of this control, so the rows stack
                        // vertically.
                        NextConditional.Dock = DockStyle.Top;
                        this.Controls.Add(NextConditional);
                        NextConditional.TabIndex = tabIndex--;
                    }
                }
            }
            else //the list is not sorted correctly.
            {
                // Fallback path: all XML rows first, then a row for each driver conditional,
                // without SortOrder ordering; one countdown runs across both loops starting from
                // the combined count.
                tabIndex = XMLSortedList.Count + m_driver.Conditionals.Count;

                foreach (DriverConditional entry in XMLSortedList.Values)
                {
                    Control NextConditional = null;

                    switch (entry.Type)
                    {
                        case "SIMPLE":
                            NextConditional = new ConditionalsSimpleControl(entry, this);
                            (NextConditional as ConditionalsSimpleControl).StatementWidth = 300;
                            break;
                        case "BOOL":
                            NextConditional = new ConditionalsBooleanControl(entry, this);
                            (NextConditional as ConditionalsBooleanControl).StatementWidth = 125;
                            break;
                        case "NUMBER":
                            NextConditional = new ConditionalsNumberControl(entry, this);
                            (NextConditional as ConditionalsNumberControl).StatementWidth = 175;
                            break;
                        case "STRING":
                            NextConditional = new ConditionalsStringControl(entry, this);
                            (NextConditional as ConditionalsStringControl).StatementWidth = 150;
                            break;
                        case "LIST":
                            NextConditional = new ConditionalsListControl(entry, this);
                            (NextConditional as ConditionalsListControl).StatementWidth = 150;
                            break;
                        case "ROOM":
                            NextConditional = new ConditionalsDeviceControl(entry, this, true);
                            (NextConditional as ConditionalsDeviceControl).StatementWidth = 300;
                            break;
                        case "DEVICE":
                            NextConditional = new ConditionalsDeviceControl(entry, this, false);
                            (NextConditional as ConditionalsDeviceControl).StatementWidth = 300;
                            break;
                    }

                    if (NextConditional != null)
                    {
                        NextConditional.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        NextConditional.Dock = DockStyle.Top;
                        this.Controls.Add(NextConditional);
                        NextConditional.TabIndex = tabIndex--;
                    }
                }

                // Driver conditionals are added after the XML ones, using the same type-to-control
                // mapping and widths.
                foreach (DriverConditional c in m_driver.Conditionals.Values)
                {
                    Control NextConditional = null;

                    switch (c.Type)
                    {
                        case "SIMPLE":
                            NextConditional = new ConditionalsSimpleControl(c, this);
                            (NextConditional as ConditionalsSimpleControl).StatementWidth = 300;
                            break;
                        case "BOOL":
                            NextConditional = new ConditionalsBooleanControl(c, this);
                            (NextConditional as ConditionalsBooleanControl).StatementWidth = 125;
                            break;
                        case "NUMBER":
                            NextConditional = new ConditionalsNumberControl(c, this);
                            (NextConditional as ConditionalsNumberControl).StatementWidth = 175;
                            break;
                        case "STRING":
                            NextConditional = new ConditionalsStringControl(c, this);
                            (NextConditional as ConditionalsStringControl).StatementWidth = 150;
                            break;
                        case "LIST":
                            NextConditional = new ConditionalsListControl(c, this);
                            (NextConditional as ConditionalsListControl).StatementWidth = 150;
                            break;
                        case "ROOM":
                            NextConditional = new ConditionalsDeviceControl(c, this, true);
                            (NextConditional as ConditionalsDeviceControl).StatementWidth = 300;
                            break;
                        case "DEVICE":
                            NextConditional = new ConditionalsDeviceControl(c, this, false);
                            (NextConditional as ConditionalsDeviceControl).StatementWidth = 300;
                            break;
                    }

                    if (NextConditional != null)
                    {
                        NextConditional.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        NextConditional.Dock = DockStyle.Top;
                        this.Controls.Add(NextConditional);
                        NextConditional.TabIndex = tabIndex--;
                    }
                }
            }
            // Passing true performs the layout that was held back since SuspendLayout.
            this.ResumeLayout(true);
        }
        #endregion

        #region Cleanup

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ConditionalsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(370, 338);
            this.Load += new System.EventHandler(this.ConditionalsControl_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
