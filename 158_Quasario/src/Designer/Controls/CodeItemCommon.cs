// The encoded code item descriptions ("#!" text with substitutions) of the programming views, the
// comparison operators and the variable descriptions: 160_QuasarioDesignerProgramming's
// CodeItemCommon (its text helpers, with VNAME and RNAME values added) made the one shared copy in
// Quasario.Designer.Controls, where the detective suite, the design view, the reports and the Lua
// driver look for it, with the members they call that 160's copy lacks.
using System;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Static helpers for the encoded description format: "#!" then a quoted description, then zero
	/// or more ;name="value" pairs, with backslash escaping quotes and backslashes.
	/// </summary>
	public class CodeItemCommon
	{
		/// <summary>
		/// One comparison choice for a dropdown, holding its shown text, descriptive text and XML
		/// value.
		/// </summary>
		public class CompareOperation
		{
			private readonly string m_DropdownDisplayStr;
			private readonly string m_DescriptionStr;
			private readonly string m_XmlString;

			public CompareOperation(string InDisplayStr, string InDescriptionStr, string InXmlStr)
			{
				m_DropdownDisplayStr = InDisplayStr;
				m_DescriptionStr = InDescriptionStr;
				m_XmlString = InXmlStr;
			}

			public string DropdownDisplayStr { get { return m_DropdownDisplayStr; } }
			public string DescriptionStr { get { return m_DescriptionStr; } }
			public string XmlStr { get { return m_XmlString; } }

			/// <summary>
			/// The dropdown uses ToString, so this controls the text shown in the list.
			/// </summary>
			public override string ToString()
			{
				return DropdownDisplayStr;
			}
		}

		// The XML names are the operators the conditionals' XML carries ("==", "!=", ...).
		public static readonly CompareOperation CompareEqual = new CompareOperation("=", "=", "==");
		public static readonly CompareOperation CompareNotEqual = new CompareOperation("!=", "!=", "!=");
		public static readonly CompareOperation CompareLessThan = new CompareOperation("<", "<", "<");
		public static readonly CompareOperation CompareLessThanEqual = new CompareOperation("<=", "<=", "<=");
		public static readonly CompareOperation CompareGreaterThan = new CompareOperation(">", ">", ">");
		public static readonly CompareOperation CompareGreaterThanEqual = new CompareOperation(">=", ">=", ">=");

		private static readonly CompareOperation[] s_compareOperations =
		{
			CompareEqual, CompareNotEqual, CompareLessThan, CompareLessThanEqual, CompareGreaterThan, CompareGreaterThanEqual
		};

		////////////////////////////////////////////////////////////////////////////////
		// Read contents of a string until non-escaped double quote found or string
		// ends.  On successful exit, "next" will point to character after close quote.
		// If string end reached, return null and set "next" to -1.
		////////////////////////////////////////////////////////////////////////////////
		private static String readEscapedString(String str, int start, out int next)
		{
			StringBuilder result = new StringBuilder();
			// Set after a backslash so the next character, even a quote or backslash, is copied
			// literally.
			Boolean esc = false;
			for (int i = start; i < str.Length; i++)
			{
				char c = str[i];
				if (esc)
					esc = false;
				else if (c == '\\')
				{
					esc = true;
					continue;
				}
				else if (c == '"')
				{
					next = i + 1;
					return result.ToString();
				}
                
				result.Append(c);
			}
            
			// An unterminated string yields null and -1, which ends the substitution loop in the
			// caller.
			next = -1;
			return null;
		}

		////////////////////////////////////////////////////////////////////////////////
		// Format a variable value for display
		////////////////////////////////////////////////////////////////////////////////
		public static String formatVarValue(String val)
		{
			////////////////////////////////////////////////////////////////
			// Device
			////////////////////////////////////////////////////////////////

			if (val.StartsWith("DEV:"))
			{
				var disp = "";
				var str = val.Substring(4);
				// Empty entries are dropped and non-numeric ids are skipped, so "DEV:" or "DEV:,"
				// give an empty string.
				foreach (var idstr in str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int id;
					if (int.TryParse(idstr, out id))
					{
						if (disp.Length > 0)
							disp += ", ";
            
						// Ids with no matching item are shown as the bare number, so stale
						// references still display.
						var dev = Quasario.Client.C4System.Instance.ItemManager.ItemFromID(id);
						if (dev != null)
						{
							if (dev.Parent != null)
								disp += dev.Parent.Name + "->" + dev.Name;
							else
								disp += dev.Name;
						}
						else
							disp += id.ToString();
					}
				}
				return disp;
			}
			////////////////////////////////////////////////////////////////
			// Variable
			////////////////////////////////////////////////////////////////
			else if (val.StartsWith("VAR:"))
			{
				var name = "";
				var str = val.Substring(4);
				// Only the first two tokens are used; fewer than two gives an empty string.
				// int.Parse throws on non-numeric tokens.
				var tokens = str.Split(new char[] { ',' });
				if (tokens.GetLength(0) >= 2)
				{
					// The returned variable is used without a null check.
					var var = Quasario.Client.C4System.Instance.VariableManager.GetVariable(int.Parse(tokens[0]), int.Parse(tokens[1]));
					name = var.ToString() + "  (" + var.DeviceID + ", " + var.VariableID + ")";
				}
				return name;
			}
			////////////////////////////////////////////////////////////////
			// Variable by device and variable id, as the programming views
			// write it ("VNAME:5,12"): Device->Variable
			////////////////////////////////////////////////////////////////
			else if (val.StartsWith("VNAME:"))
			{
				var tokens = val.Substring(6).Split(new char[] { ',' });
				int deviceId, variableId;
				if (tokens.Length >= 2 && int.TryParse(tokens[0], out deviceId) && int.TryParse(tokens[1], out variableId))
				{
					var variable = Quasario.Client.C4System.Instance.VariableManager.GetVariable(deviceId, variableId);
					if (variable != null)
					{
						var owner = Quasario.Client.C4System.Instance.ItemManager.ItemFromID(deviceId);
						return owner != null ? owner.Name + "->" + variable.Name : variable.Name;
					}
				}
				return val.Substring(6);
			}
			////////////////////////////////////////////////////////////////
			// Room by id ("RNAME:7")
			////////////////////////////////////////////////////////////////
			else if (val.StartsWith("RNAME:"))
			{
				int roomId;
				if (int.TryParse(val.Substring(6), out roomId))
				{
					var room = Quasario.Client.C4System.Instance.ItemManager.ItemFromID(roomId);
					if (room != null)
						return room.Name;
				}
				return val.Substring(6);
			}
			////////////////////////////////////////////////////////////////
			// Anything else is returned unchanged
			////////////////////////////////////////////////////////////////
			else
			{
				// Values without a DEV: or VAR: prefix are shown as stored.
				return val;
			}
			
		}

		////////////////////////////////////////////////////////////////////////////////
		// Process code item description for display.
		//
		// The description string is encoded to allow for descriptive text mixed with
		// variable replacements.  If the description string does not conform to the
		// proper encoding, the original string is returned unchanged.
		////////////////////////////////////////////////////////////////////////////////
		public static String processCodeItemDescription(String str)
		{
			////////////////////////////////////////////////////////////////
			// Handle escape codes
			////////////////////////////////////////////////////////////////
			if (str.StartsWith("#!\""))
			{
				int next;
				// Offset 3 skips the three-character "#!\"" prefix.
				String desc = readEscapedString(str, 3, out next);
				if (desc != null)
				{
					////////////////////////////////////////////////////////////////
					// Get substitutions
					////////////////////////////////////////////////////////////////
                    Dictionary<string, string> vars = new Dictionary<string, string>();
					// Each pair must follow the previous closing quote directly with ';'; anything
					// else ends parsing and the rest is ignored.
					while ((next >= 0) && (next < str.Length) && (str[next] == ';'))
					{
						int eq = str.IndexOf("=\"", next + 1);
						// An empty name, or no =" at all, stops parsing.
						if (eq <= (next + 1))
							break;
						
                        string op = str.Substring(next + 1, eq - next - 1);
						String comp = readEscapedString(str, eq + 2, out next);
						// A later pair with the same name overwrites an earlier one; an
						// unterminated value is dropped and sets next to -1, ending the loop.
						if (comp != null)
							vars[op] = comp;
					}

					////////////////////////////////////////////////////////////////
					// Modify description
					////////////////////////////////////////////////////////////////
					StringBuilder newdesc = new StringBuilder();
					int s = 0;

					// Backslashes were already removed once by readEscapedString, so a brace
					// literal needs a doubled backslash in the stored form.
					while (s < desc.Length)
					{
						int chStart, chEnd;
						
						chStart = desc.IndexOfAny(new char[] { '\\', '{' }, s);
						if (chStart < 0)
						{
							// No more magic, append remaining, finish
							newdesc.Append(desc.Substring(s));
							break;
						}
						else
						{
							switch (desc[chStart])
							{
								case '\\':
									// Append Text to just before '\', skip '\',
									// append next char as regular character
									if (chStart > s)
										newdesc.Append(desc.Substring(s, chStart - s));
									// A trailing lone backslash is dropped; s then passes the end
									// and the loop exits.
									if ((chStart + 1) < desc.Length)
										newdesc.Append(desc[chStart + 1]);
									s = chStart + 2;
									break;
								case '{':
									chEnd = desc.IndexOf('}', chStart + 1);
									////////////////////////////////////////////////
									// Handle rest of message has no close brace
									////////////////////////////////////////////////
									if (chEnd < 0)
                                    {
                                        // If no close brace, append till end of string (including brace)
										newdesc.Append(desc.Substring(s, chStart - s + 1));
                                        // Scanning resumes after the brace, so it is kept as plain
                                        // text.
                                        s = chStart + 1;
                                    }
									////////////////////////////////////////////////
									// Variable substitution found
									////////////////////////////////////////////////
									else
									{
                                       	////////////////////////////////////////////
										// Get pre-{ text and store (if htere is any)
										////////////////////////////////////////////
										newdesc.Append(desc.Substring(s, chStart - s));

										////////////////////////////////////////////
										// Match edit box name
										////////////////////////////////////////////
										string name = desc.Substring(chStart + 1, chEnd - chStart - 1);
                                        // Unknown names keep their braces, e.g. "{x}" stays "{x}"
                                        // when no x pair exists.
                                        if (vars.ContainsKey(name))
                                        {
                                            string val = vars[name];
                                        	////////////////////////////////////////
                                        	// Store value of substituted variable
                                        	////////////////////////////////////////
                                            val = formatVarValue(val);
                                            newdesc.Append(val);
                                        }
                                        ////////////////////////////////////////
                                        // No match, store original string
                                        ////////////////////////////////////////
                                        else
                                            newdesc.Append(desc.Substring(chStart, chEnd - chStart + 1));

                                        ////////////////////////////////////////
                                        // Continue after '}'
                                        ////////////////////////////////////////
                                        s = chEnd + 1;
									}
									break;
							}
						}
					}
					return newdesc.ToString();
				}
				else
					return "";
			}
			else
				return str;
		}

		////////////////////////////////////////////////////////////////////////////////
		// Encode code item description for XML.
		////////////////////////////////////////////////////////////////////////////////
		public static String encodeCodeItemDescription(String str, Dictionary<String, String> vars)
		{
			// Produces the format processCodeItemDescription reads; names are not escaped, so a
			// name containing =" would not round-trip. Pair order follows dictionary enumeration
			// order.
			return
				"#!\"" + str.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"" +
				String.Concat(Array.ConvertAll<KeyValuePair<String, String>, String>(
					new List<KeyValuePair<String, String>>(vars).ToArray(),
					delegate(KeyValuePair<String, String> var)
					{
						return ";" + var.Key + "=\"" + var.Value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
					}
				));
		}


		////////////////////////////////////////////////////////////////////////////////
		// Build the encoded description of a variable command or conditional from its
		// XML (<devicecommand>/<deviceconditional> with owneridtype="variable"), for code
		// items whose description was stored plain. Empty when the XML is not that.
		////////////////////////////////////////////////////////////////////////////////
		public static String BuildVariableDescription(CodeItem ci)
		{
			if (ci == null || string.IsNullOrEmpty(ci.XmlData))
				return "";

			XmlElement element;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(ci.XmlData);
				element = doc.DocumentElement;
			}
			catch (XmlException)
			{
				return "";
			}
			// The command or conditional may sit inside the code item's own wrapper element.
			if (element.Name != "devicecommand" && element.Name != "deviceconditional")
			{
				XmlNode inner = element.SelectSingleNode(".//devicecommand|.//deviceconditional");
				if (inner == null)
					return "";
				element = (XmlElement)inner;
			}
			if (element.GetAttribute("owneridtype") != "variable")
				return "";

			int variableId;
			if (!int.TryParse(element.GetAttribute("owneriditem"), out variableId))
				return "";

			string op = element.GetAttribute("name");
			string value = null;
			string sourceDevice = null;
			string sourceVariable = null;
			foreach (XmlNode node in element.SelectNodes("param"))
			{
				XmlElement param = node as XmlElement;
				if (param == null)
					continue;
				switch (param.GetAttribute("name"))
				{
					case "value": value = param.InnerText; break;
					case "deviceid": sourceDevice = param.InnerText; break;
					case "variableid": sourceVariable = param.InnerText; break;
				}
			}

			var vars = new Dictionary<String, String>();
			vars["VNAME"] = string.Format("VNAME:{0},{1}", ci.DeviceID, variableId);
			bool fromVariable = sourceDevice != null && sourceVariable != null;
			if (fromVariable)
				vars["SRC_VNAME"] = string.Format("VNAME:{0},{1}", sourceDevice, sourceVariable);

			string text;
			if (element.Name == "deviceconditional")
			{
				string condition = ci.Type == Quasario.Designer.Interfaces.CodeItemType.Loop ? "While" : "If";
				string description = DescriptionOfOperator(op);
				text = fromVariable
					? string.Format("{0} {{VNAME}} is {1} the value in {{SRC_VNAME}}", condition, description)
					: string.Format("{0} {{VNAME}} {1} {2}", condition, description, value ?? "");
			}
			else if (fromVariable)
			{
				text = "Set {VNAME} to the value of {SRC_VNAME}";
			}
			else if (op == "=" || string.IsNullOrEmpty(op))
			{
				text = string.Format("{{VNAME}} = {0}", value ?? "");
			}
			else
			{
				text = string.Format("{{VNAME}} = {{VNAME}} {0} {1}", op, value ?? "");
			}
			return encodeCodeItemDescription(text.Replace("\\", "\\\\"), vars);
		}

		private static string DescriptionOfOperator(string xmlOperator)
		{
			foreach (CompareOperation operation in s_compareOperations)
			{
				if (operation.XmlStr == xmlOperator)
					return operation.DescriptionStr;
			}
			return xmlOperator;
		}

		////////////////////////////////////////////////////////////////////////////////
		// Tooltip of a code item in the programming and detective lists: its text, the
		// device it talks to, and whether it is disabled.
		////////////////////////////////////////////////////////////////////////////////
		public static String FormatCodeItemTooltip(CodeItem ci)
		{
			if (ci == null)
				return "";

			string description = ci.Description ?? "";
			if (ci.DeviceID == Quasario.Client.VariableManager.VariableAgentID && !description.StartsWith("#!"))
			{
				string built = BuildVariableDescription(ci);
				if (!string.IsNullOrEmpty(built))
					description = built;
			}
			description = processCodeItemDescription(description.Replace("\n", " "));
			description = C4System.Instance.ItemManager.ReplaceText(ci.DeviceID, description);

			StringBuilder tooltip = new StringBuilder(description);
			SystemItem device = C4System.Instance.ItemManager.ItemFromID(ci.DeviceID);
			if (device != null)
			{
				tooltip.AppendLine();
				tooltip.Append("Device: ");
				tooltip.Append(device.Parent != null ? device.Parent.Name + "->" + device.Name : device.Name);
			}
			if (!ci.Enabled)
			{
				tooltip.AppendLine();
				tooltip.Append("(disabled)");
			}
			return tooltip.ToString();
		}
	}
}
