using System;
using System.Text;
using System.Collections.Generic;
namespace Quasario.Designer.Programming
{
	/// <summary>
	/// Static helpers for the encoded description format: "#!" then a quoted description, then zero
	/// or more ;name="value" pairs, with backslash escaping quotes and backslashes.
	/// </summary>
	public class CodeItemCommon
	{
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

	}
}
