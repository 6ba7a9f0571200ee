/*
 * Parses one captured bus frame, given as text in which each hex byte takes three characters (two
 * digits and a space), into display fields for a packet log. The constructor strips any 0x
 * prefixes and trims the text to the header plus the declared payload. Every other property then
 * reads fixed character offsets of that text, computed as byte index times three. A shared static
 * table maps opcode text to readable names, and the driver supplies the gateway subnet and keypad
 * names used to label source and target addresses.
 */
using System;
using System.Collections.Generic;

namespace quasario_485_gateway
{
    class Packet
    {
        /// <summary>
        /// Keys are two lowercase hex bytes separated by one space, the same form Opcode returns.
        /// The lookup is case-sensitive, so opcode text in upper case finds no name.
        /// </summary>
        public static Dictionary<String, String> opcodeDict;

        /// <summary>
        /// Runs once before the type is first used. Dictionary.Add throws on a repeated key, so
        /// adding an opcode whose key is already listed makes the type fail to initialise.
        /// </summary>
        static Packet()
        {
            opcodeDict = new Dictionary<String, String>();

            opcodeDict.Add("00 00", "-- None --");
            opcodeDict.Add("e5 f5", "Ping");
            opcodeDict.Add("e5 f6", "Ping Response");
            opcodeDict.Add("c4 00", "Reflash Block");
            opcodeDict.Add("c4 01", "Reflash Block Rsp");
            opcodeDict.Add("20 00", "Reflash Block Rsp V2");
            opcodeDict.Add("c4 02", "Reflash All Sent");
            opcodeDict.Add("c4 03", "Reflash Started");
            opcodeDict.Add("20 20", "Reflash Started V2");
            opcodeDict.Add("c4 04", "Reflash Init");
            opcodeDict.Add("c4 05", "Reflash Init Rsp");
            opcodeDict.Add("c4 06", "Get FW Version ");
            opcodeDict.Add("10 60", "Get FW Version V2");
            opcodeDict.Add("c4 07", "Get FW Version Rsp");
            opcodeDict.Add("20 60", "Get FW Version Rsp V2");
            opcodeDict.Add("c4 08", "Btn Event");
            opcodeDict.Add("c4 10", "Btn Mgr Config");
            opcodeDict.Add("c4 11", "Btn Mgr Config Rsp");
            opcodeDict.Add("11 00", "Btn Mgr Config V2");
            opcodeDict.Add("21 00", "Btn Mgr Config Rsp V2");
            opcodeDict.Add("14 00", "Btn Config V2");
            opcodeDict.Add("24 00", "Btn Config Rsp V2");
            opcodeDict.Add("11 10", "Btn Mgr Config All Rsp");
            opcodeDict.Add("21 10", "Btn Mgr Config All Rsp V2");
            opcodeDict.Add("c4 13", "Remote Btn Press");
            opcodeDict.Add("01 20", "Remote Btn Press V2");
            opcodeDict.Add("c4 14", "Set Ambient Light");
            opcodeDict.Add("c4 15", "Set Ambient Light Rsp");
            opcodeDict.Add("11 40", "Set Ambient Light V2");
            opcodeDict.Add("21 40", "Set Ambient Light Rsp V2");
            opcodeDict.Add("c4 16", "Ambient Level");
            opcodeDict.Add("11 60", "Ambient Level V2");
            opcodeDict.Add("c4 18", "Backlight Config");
            opcodeDict.Add("11 80", "Backlight Config V2");
            opcodeDict.Add("c4 19", "Backlight Config Rsp");
            opcodeDict.Add("21 80", "Backlight Config Rsp V2");
            opcodeDict.Add("12 80", "Backlight Ambient Config All V2");
            opcodeDict.Add("22 80", "Backlight Ambient Config All Rsp V2");
            opcodeDict.Add("c4 1a", "Status LED Blink");
            opcodeDict.Add("c4 1b", "Status LED Blink Rsp");
            opcodeDict.Add("11 a0", "Status LED Blink V2");
            opcodeDict.Add("21 a0", "Status LED Blink Rsp V2");
            opcodeDict.Add("c4 1c", "Status LED Config");
            opcodeDict.Add("c4 1d", "Status LED Config Rsp");
            opcodeDict.Add("11 c0", "Status LED Config V2");
            opcodeDict.Add("21 c0", "Status LED Config Rsp V2");
            opcodeDict.Add("12 c0", "Status LED Config All V2");
            opcodeDict.Add("22 c0", "Status LED Config All Rsp V2");
            opcodeDict.Add("13 c0", "Backlight LED Config All V2");
            opcodeDict.Add("23 c0", "Backlight LED Config All Rsp V2");
            opcodeDict.Add("14 c0", "Status LED Config Current Color All V2");
            opcodeDict.Add("24 c0", "Status LED Config Current Color All Rsp V2");
            opcodeDict.Add("c4 30", "Get CRC");
            opcodeDict.Add("13 00", "Get CRC V2");
            opcodeDict.Add("c4 31", "Get CRC Rsp");
            opcodeDict.Add("23 00", "Get CRC Rsp V2");
            opcodeDict.Add("c4 20", "Get Network Settings");
            opcodeDict.Add("c4 21", "Get Network Settings Rsp");
            opcodeDict.Add("c4 22", "Set Network Settings");
            opcodeDict.Add("c4 23", "Set Network Settings Rsp");
            opcodeDict.Add("c4 f7", "Bus Config");
            opcodeDict.Add("c4 f8", "Bus Config Rsp");
            opcodeDict.Add("c4 f9", "Announce");
            opcodeDict.Add("1f 90", "Announce V2");
            opcodeDict.Add("c4 fa", "Identify");
            opcodeDict.Add("1f a0", "Identify V2");
            opcodeDict.Add("c4 fb", "Blink Keypad");
            opcodeDict.Add("0f b0", "Blink Keypad V2");
            opcodeDict.Add("c4 fc", "UDP Packet ACK");
            opcodeDict.Add("c4 fd", "Bus State");
            opcodeDict.Add("c4 fe", "Restore Defaults");
            opcodeDict.Add("0f e0", "Restore Defaults V2");
            opcodeDict.Add("c4 ff", "Reboot");
            opcodeDict.Add("0f f0", "Reboot V2");
            opcodeDict.Add("f0 03", "Get MAC Address");
            opcodeDict.Add("f0 04", "Get MAC Address Rsp");
            opcodeDict.Add("f0 05", "Set Bus Address");
            opcodeDict.Add("f0 06", "Set Bus Address Rsp");
            opcodeDict.Add("0f c0", "Announcement Ping");
            opcodeDict.Add("14 10", "Button Sequence Config");
            opcodeDict.Add("24 10", "Button Sequence Config Rsp");
        }

        /// <summary>
        /// Hex text in which each byte is two digits followed by a space, so byte n starts at
        /// character 3n.
        /// </summary>
        private String rawData;
        private Driver driver;
        private DateTime creationTime;

        public Packet(Driver driver, String data, bool tx, int seq)
        {
            this.creationTime = DateTime.Now;
            this.driver = driver;
            this.SeqNum = seq;
            this.Transmit = tx;
            this.rawData = data.Replace("0x", "");

            // PayloadLength reads the already-stripped text, so it must run after the Replace. The
            // cut keeps 14 byte fields plus the payload length: a length byte of 0x10 (16) keeps 3
            // * 30 = 90 characters, which is bytes 0 to 29.
            rawData = rawData.Remove(3 * (14 + this.PayloadLength));
        }

        public int SeqNum { get; private set; }

        public String Time {
            get
            {
                // Time the Packet object was created, in 24-hour form with milliseconds, for
                // example 14:05:09.042.
                return this.creationTime.ToString(@"HH:mm:ss.fff");
            }
        }

        private int TargetSubnet {
            get
            {
                // Reads the two hex digits of byte 23. The target device follows at byte 24
                // (character 72).
                return Convert.ToInt32(rawData.Substring(23 * 3 + 0, 3 - 1), 16);
            }
        }

        private int TargetDevice {
            get
            {
                return Convert.ToInt32(rawData.Substring(23 * 3 + 3, 3 - 1), 16);
            }
        }

        private int OrigSubnet {
            get
            {
                // Source address: byte 17 holds the subnet and byte 18 the device.
                return Convert.ToInt32(rawData.Substring(17 * 3 + 0, 3 - 1), 16);
            }
        }

        private int OrigDevice {
            get
            {
                return Convert.ToInt32(rawData.Substring(17 * 3 + 3, 3 - 1), 16);
            }
        }

        public String HumanOpcode {
            get
            {
                // Unknown opcodes give an empty string, so ToString shows empty parentheses for
                // them.
                if (!opcodeDict.ContainsKey(Opcode))
                    return "";
                else
                    return opcodeDict[Opcode];
            }
        }

        /// <summary>
        /// Determines if this packet is a transmit or receive
        /// </summary>
        public bool Transmit { get; private set; }

        /// <summary>
        /// Length of the payload in bytes
        /// </summary>
        public int PayloadLength
        {
            get
            {
                // Character 48 is byte 16, read as two hex digits: "1a" gives 26.
                return Convert.ToInt32(rawData.Substring(6 * 8, 3 - 1), 16);
            }
        }
        public String Source
        {
            get
            {
                String str = rawData.Substring(17 * 3, 3 * 2);
                // Compared with its trailing space because the six characters cover two full byte
                // fields. This test runs before the gateway test, so if the gateway subnet were
                // 0x0a, address 0a fe would still show as Driver.
                if (str == "0a fe ")
                    return "Driver";

                if ((OrigSubnet == driver.GatewaySubnet) && (OrigDevice == 0xfe))
                    return "Gateway";

                // Falls back to the raw address text. When the driver knows a name it is appended,
                // giving for example "0b 05 (name)", since the text keeps its trailing space.
                String kpName = driver.KeypadNameFromBusID(OrigSubnet, OrigDevice);
                if (kpName != null)
                    str = String.Format("{0}({1})", str, kpName);

                return str;
            }
        }

        public String Target
        {
            get
            {
                String str = rawData.Substring(23 * 3, 3 * 2);
                // Broadcast is tested first, then the same Driver, Gateway and keypad-name order
                // as Source, using bytes 23 and 24.
                if (str == "ff ff ")
                    return "Broadcast";

                if (str == "0a fe ")
                    return "Driver";

                if ((TargetSubnet == driver.GatewaySubnet) && (TargetDevice == 0xfe))
                    return "Gateway";

                String kpName = driver.KeypadNameFromBusID(TargetSubnet, TargetDevice);
                if (kpName != null)
                    str = String.Format("{0}({1})", str, kpName);

                return str;
            }
        }

        /// <summary>
        /// Characters 63 to 68 are bytes 21 and 22. Trim drops the trailing space so the text
        /// matches the opcodeDict keys, for example "c4 fa".
        /// </summary>
        public String Opcode { get { return rawData.Substring(63, 6).Trim(); } }

        /// <summary>
        /// Everything from byte 25 to the end of the trimmed text.
        /// </summary>
        public String Payload { get { return rawData.Substring(5 * 15); } }

        public String Direction { get { return this.Transmit ? ("Tx") : ("Rx"); } }

        public override string ToString()
        {
            // Character 51 is byte 17, so the logged line shows addresses, opcode and payload but
            // drops bytes 0 to 16, including the length byte.
            return Time + " - " + Direction + ": " + rawData.Substring(51) + "(" + HumanOpcode + ")";
        }
    }
}
