/*
 * Holds a weekly thermostat schedule as a flat list of 42 items: six slots per day for seven days,
 * addressed as day * 6 + slot, with Monday at 0. The collection constructor fills every slot with
 * defaults. Its Edit, ChangeName, Enable and query methods compute that index and act on the
 * ScheduleItem stored there. Each item carries a day bit mask, a slot number, a time and heat and
 * cool setpoints, and can test itself against day masks. The collection tracks the current
 * temperature scale, so ChangeScale converts each item's setpoints only when the scale actually
 * changes.
 */
using System;

namespace thermostat
{
    /// <summary>
    /// An ArrayList whose entries are ScheduleItem objects, so every accessor below casts what the
    /// indexer returns.
    /// </summary>
    public class ScheduleItemCollection : System.Collections.ArrayList
    {
        public const byte NUM_SETPOINTS_PER_DAY = 6;
        public const byte DAYS_PER_WEEK = 7;
        /// <summary>
        /// 6 * 7 = 42 is passed to the base constructor as initial capacity only; Count starts at
        /// zero and grows as the constructor inserts.
        /// </summary>
        public const byte SCHEDULE_ENTRY_COUNT = (NUM_SETPOINTS_PER_DAY * DAYS_PER_WEEK);

        /// <summary>
        /// The scale the stored setpoints are currently expressed in; it starts as "F" to match the
        /// Fahrenheit defaults built below.
        /// </summary>
        private string m_scale;

        public ScheduleItemCollection() : base(SCHEDULE_ENTRY_COUNT)
        {
            m_scale = "F";

            // c follows the Monday-0 order of the ScheduleItem day constants, so day c's six items
            // sit at c * 6 through c * 6 + 5. Because indexes are inserted in ascending order,
            // each Insert lands at the current end of the list.
            for (byte c = 0; c < DAYS_PER_WEEK; c++)
            {
                byte byteDay = 0;
                if (c == 0)
                    byteDay = ScheduleItem.MONDAY_MASK;
                else if (c == 1)
                    byteDay = ScheduleItem.TUESDAY_MASK;
                else if (c == 2)
                    byteDay = ScheduleItem.WEDNESDAY_MASK;
                else if (c == 3)
                    byteDay = ScheduleItem.THURSDAY_MASK;
                else if (c == 4)
                    byteDay = ScheduleItem.FRIDAY_MASK;
                else if (c == 5)
                    byteDay = ScheduleItem.SATURDAY_MASK;
                else if (c == 6)
                    byteDay = ScheduleItem.SUNDAY_MASK;

                // Slots 0 to 3 are enabled defaults with their own times and setpoints; slot 0
                // here is 06:00 with heat 70 and cool 77.
                ScheduleItem Wake = new ScheduleItem(
                   byteDay,
                   0,
                   true,
                   06,    // hour
                   00,    // min
                   70,    //heat
                   77     // cool
                );
                Wake.Name = "Wake";
                this.Insert(c * NUM_SETPOINTS_PER_DAY + 0, Wake);

                ScheduleItem Away = new ScheduleItem(
                   byteDay,
                   1,
                   true,
                   08,    // hour
                   00,    // min
                   62,    //heat
                   85     // cool
                );
                Away.Name = "Away";
                this.Insert(c * NUM_SETPOINTS_PER_DAY + 1, Away);

                ScheduleItem Return = new ScheduleItem(
                   byteDay,
                   2,
                   true,
                   18,    // hour
                   00,    // min
                   70,    //heat
                   78     // cool
                );
                Return.Name = "Return";
                this.Insert(c * NUM_SETPOINTS_PER_DAY + 2, Return);

                ScheduleItem Sleep = new ScheduleItem(
                   byteDay,
                   3,
                   true,
                   22,    // hour
                   00,    // min
                   62,    // heat
                   82     // cool
                );
                Sleep.Name = "Sleep";
                this.Insert(c * NUM_SETPOINTS_PER_DAY + 3, Sleep);

                // Slots 4 and 5 are created disabled and share identical placeholder values, so
                // every day has six entries even when only four are in use.
                ScheduleItem Custom1 = new ScheduleItem(
                   byteDay,
                   4,
                   false, // disabled
                   23,    // hour
                   00,    // min
                   62,    // heat
                   85     // cool
                );
                Custom1.Name = "Custom1";
                this.Insert(c * NUM_SETPOINTS_PER_DAY + 4, Custom1);

                ScheduleItem Custom2 = new ScheduleItem(
                   byteDay,
                   5,
                   false, // disabled
                   23,    // hour
                   00,    // min
                   62,    // heat
                   85     // cool
                );
                Custom2.Name = "Custom2";
                this.Insert(c * NUM_SETPOINTS_PER_DAY + 5, Custom2);

            }

        }

        public ScheduleItem Edit(byte day, byte dayIndex, bool enabled, byte hour, byte min, byte heatSetpoint, byte coolSetpoint)
        {
            // For example, day 2 slot 3 gives index 2 * 6 + 3 = 15. A null entry gets a new item
            // inserted at that index. Otherwise the existing item is edited in place, which keeps
            // its name, day and slot. Either way the item now at the index is returned.
            int iIndex = day * NUM_SETPOINTS_PER_DAY + dayIndex;
            if (this[iIndex] == null)
            {
                this.Insert(day * NUM_SETPOINTS_PER_DAY + dayIndex, new ScheduleItem(day, dayIndex, enabled, hour, min, heatSetpoint, coolSetpoint));
            }
            else
            {
                ((ScheduleItem) this[iIndex]).Edit(enabled, hour, min, heatSetpoint, coolSetpoint);
            }
            return (ScheduleItem)this[iIndex];
        }

        public ScheduleItem ChangeName(byte day, byte dayIndex, string sName)
        {
            // The Name setter ignores empty strings, so passing "" leaves the current name in
            // place while still returning the item.
            int iIndex = day * NUM_SETPOINTS_PER_DAY + dayIndex;

            ((ScheduleItem)this[iIndex]).Name = sName;

            return (ScheduleItem)this[iIndex];
        }

        public ScheduleItem Enable(byte day, byte dayIndex, bool enabled)
        {
            int iIndex = day * NUM_SETPOINTS_PER_DAY + dayIndex;
            ((ScheduleItem)this[iIndex]).Enabled = enabled;
            return (ScheduleItem)this[iIndex];
        }

        public bool isEnabled(byte day, byte dayIndex)
        {
            int iIndex = day * NUM_SETPOINTS_PER_DAY + dayIndex;
            return ((ScheduleItem)this[iIndex]).Enabled;
        }

        public bool isSame(byte day, byte dayIndex, bool enabled, byte hour, byte min, byte heatSetpoint, byte coolSetpoint)
        {
            // Returns false when the index lies past the list or the entry is null. Otherwise it
            // compares enabled state, time and both setpoints, but not the name.
            int iIndex = (byte)(day * NUM_SETPOINTS_PER_DAY + dayIndex);
            if (iIndex >= this.Count)
                return false;
            if (this[iIndex] == null)
                return false;

            if ((((ScheduleItem)this[iIndex]).Enabled == enabled) && (((ScheduleItem)this[iIndex]).Hour == hour) && (((ScheduleItem)this[iIndex]).Min == min) &&
                (((ScheduleItem)this[iIndex]).HeatSetpoint == heatSetpoint) && (((ScheduleItem)this[iIndex]).CoolSetpoint == coolSetpoint))
                return true;

            return false;
        }

        public void ChangeScale(string scale)
        {
            // Comparing against the stored scale keeps repeated calls with the same scale from
            // converting the setpoints a second time.
            if (scale != m_scale)
            {
                foreach (ScheduleItem si in this)
                {
                    si.ChangeScale(scale);
                }
                m_scale = scale;
            }
        }
    }
    public class ScheduleItem
    {
        /// <summary>
        /// One bit per day, with Sunday in the lowest bit. The combined masks below are built from
        /// these: 0x3e holds the Monday to Friday bits, 0x41 Sunday and Saturday, 0x7f all seven.
        /// </summary>
        public const byte SUNDAY_MASK = 0x1;
        public const byte MONDAY_MASK = 0x02;
        public const byte TUESDAY_MASK = 0x04;
        public const byte WEDNESDAY_MASK = 0x08;
        public const byte THURSDAY_MASK = 0x10;
        public const byte FRIDAY_MASK = 0x20;
        public const byte SATURDAY_MASK = 0x40;
        public const byte WEEKDAYS_MASK = 0x3e;
        public const byte WEEKENDS_MASK = 0x41;
        public const byte DAILY_MASK = 0x7f;
        /// <summary>
        /// Lies outside the seven day bits; isScheduled treats it as matching any item.
        /// </summary>
        public const byte ALL_MASK = 0x80;
        // Day constants
        public const byte MONDAY = 0;
        public const byte TUESDAY = 1;
        public const byte WEDNESDAY = 2;
        public const byte THURSDAY = 3;
        public const byte FRIDAY = 4;
        public const byte SATURDAY = 5;
        public const byte SUNDAY = 6;
        /// <summary>
        /// The slot within the day, 0 to 5, as passed by the collection.
        /// </summary>
        private byte m_DayIndex;
        private string m_Name;
        private bool m_enabled;
        /// <summary>
        /// Holds a day mask as set by the collection constructor.
        /// </summary>
        private byte m_day;
        private byte m_hour;
        private byte m_min;
        private byte m_heatSetpoint;
        private byte m_coolSetpoint;

        public ScheduleItem()
        {
            m_DayIndex = 0;
            m_Name = "";
            m_day = 0;
            m_hour = 0;
            m_min = 0;
            m_enabled = false;
            m_heatSetpoint = 0;
            m_coolSetpoint = 0;
        }

        public ScheduleItem(byte days, byte dayIndex, bool enabled,
                  byte hour, byte min,
                  byte heatSetpoint, byte coolSetpoint)
        {
            m_day = days;
            m_DayIndex = dayIndex;
            m_enabled = enabled;
            m_hour = hour;
            m_min = min;
            m_heatSetpoint = heatSetpoint;
            m_coolSetpoint = coolSetpoint;
            m_Name = "";
        }

        public byte DayIndex
        {
            get
            {
                return m_DayIndex;
            }

            set
            {
                m_DayIndex = value;
            }
        }

        /// <summary>
        /// Computed from the day's position (Monday 0 .. Sunday 6, taken from the stored day bit)
        /// times 6 plus the slot. For example, TUESDAY_MASK with slot 2 gives 1 * 6 + 2 = 8.
        /// </summary>
        public byte SchedIndex
        {
            get
            {
                return (byte)(DayFromMask(m_day) * 6 + m_DayIndex);
            }
        }

        /// <summary>
        /// Scans the seven day bits. A mask equal to bit b maps to (b + 6) % 7, which moves Sunday
        /// from bit 0 to position 6 and Monday from bit 1 to 0; for example FRIDAY_MASK 0x20 is bit
        /// 5 and gives 4. A mask that is not exactly one of those bits, such as a combined mask or
        /// zero, is returned unchanged.
        /// </summary>
        private static int DayFromMask(byte mask)
        {
            for (int b = 0; b < 7; b++)
            {
                if (mask == (1 << b))
                    return (b + 6) % 7;
            }
            return mask;
        }

        public bool Enabled
        {
            get
            {
                return m_enabled;
            }

            set
            {
                m_enabled = value;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }

            set
            {
                // An empty string is ignored, so a name once set can only be replaced by another
                // non-empty name.
                if (value != "")
                {
                    m_Name = value;
                }
            }
        }
        public byte Hour
        {
            get
            {
                return m_hour;
            }

            set
            {
                m_hour = value;
            }
        }

        public byte Min
        {
            get
            {
                return m_min;
            }

            set
            {
                m_min = value;
            }
        }

        public byte HeatSetpoint
        {
            get
            {
                return m_heatSetpoint;
            }

            set
            {
                m_heatSetpoint = value;
            }
        }

        public byte CoolSetpoint
        {
            get
            {
                return m_coolSetpoint;
            }

            set
            {
                m_coolSetpoint = value;
            }
        }

        public byte Day
        {
            get
            {
                return m_day;
            }
            set
            {
                m_day = value;
            }
        }

        /// <summary>
        /// Formats on a 12-hour clock. Hour 0 gives "12:mm AM", hour 12 gives "12:mm PM", and hour
        /// 18 with minute 0 gives "06:00 PM". Other hours are padded to two digits.
        /// </summary>
        public string TimeString
        {
            get
            {
                string time = "";

                if (m_hour <= 12)
                {
                    if (m_hour == 0)
                    {
                        time += "12";
                    }
                    else
                    {
                        time += m_hour.ToString("D2");
                    }
                }
                else
                {
                    time += (m_hour - 12).ToString("D2");
                }

                time += ":";
                time += m_min.ToString("D2");

                if(m_hour >= 12)
                {
                    time += " PM";
                }
                else
                {
                    time += " AM";
                }

                return time;
            }
        }

        /// <summary>
        /// Only enabled state, time and setpoints change; day, slot and name are kept.
        /// </summary>
        public void Edit(bool enabled,
                      byte hour, byte min,
                      byte heatSetpoint, byte coolSetpoint)
        {
            m_enabled = enabled;
            m_hour = hour;
            m_min = min;
            m_heatSetpoint = heatSetpoint;
            m_coolSetpoint = coolSetpoint;
        }

        /// <summary>
        /// True when any bit overlaps. An item with MONDAY_MASK returns true for WEEKDAYS_MASK,
        /// since 0x02 &amp; 0x3e is nonzero.
        /// </summary>
        public bool OccursOn(byte day)
        {
            return ((this.m_day & day) > 0);
        }

        public bool isScheduled(byte day)
        {
            // Requires every bit of the argument to be set in the item's mask, or the argument to
            // be 0x80. A MONDAY_MASK item is not scheduled for WEEKDAYS_MASK, because 0x02 & 0x3e
            // = 0x02, which is not 0x3e.
            return ((((this.m_day & day) == day) || (day == 0x80)) ? true : false);
        }

        public bool isSame(ScheduleItem newItem)
        {
            // Unlike the collection's isSame, this comparison includes the name; it ignores day
            // and slot.
            return (newItem.Name == Name && newItem.Enabled == Enabled && newItem.Hour == Hour && newItem.Min == Min && 
                newItem.HeatSetpoint == HeatSetpoint && newItem.CoolSetpoint == CoolSetpoint);
        }

        public void ChangeScale(string scale)
        {
            // Converts both setpoints in place. For example, "C" turns heat 70 into (70 - 32) *
            // 0.5555556 ≈ 21.1, which rounds to 21, and "F" turns 21 back into 21 * 1.8 + 32 =
            // 69.8, which rounds to 70. Any other string leaves the setpoints unchanged.
            if(scale == "C")
            {
                float tempFTransferF = (HeatSetpoint - 32) * 0.5555556f;
                // Math.Round receives the float as a double and by default rounds exact halves to
                // the nearest even value before the byte cast.
                HeatSetpoint = (byte)Math.Round(tempFTransferF);
                tempFTransferF = (CoolSetpoint - 32) * 0.5555556f;
                CoolSetpoint = (byte)Math.Round(tempFTransferF);
            }
            else if(scale == "F")
            {
                float tempFTransferF = (HeatSetpoint * 1.8f) + 32;
                HeatSetpoint = (byte)Math.Round(tempFTransferF);
                tempFTransferF = (CoolSetpoint * 1.8f) + 32;
                CoolSetpoint = (byte)Math.Round(tempFTransferF);
            }
        }
    }
}
