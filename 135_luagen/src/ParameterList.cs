/*
 * Builds a selectable list parameter from an XML node and reports the chosen entry as its
 * parameter value. The constructor fills PossibleValues either from the node's items/item children
 * or, for the variable-selector kinds, from the variable manager filtered by the variabletype
 * child, then selects the first entry. CurValue accepts only entries already in PossibleValues, so
 * the list must be filled before a value is set, and ParamValue formats the selection according to
 * ListType.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;

using Quasario.Client;

namespace lua_gen
{
    public class ParameterList :  ParameterBase
    {
        string m_ListType;

        #region class implementation
        private ListItem m_CurValue;
        public ListItem CurValue
        {
            get { return m_CurValue; }
            // A null or unlisted value is dropped without error and the previous selection stays.
            set { if (PossibleValues.Contains(value)) m_CurValue = value; }
        }

        public string ListType
        {
            get { return m_ListType; }
            set { m_ListType = value; }
        }

        private List<ListItem> m_PossibleValues = new List<ListItem>();

        public ParameterList(XmlNode ParamNode, int ParamIndex, string listType = "LIST"):base(ParamNode, ParamIndex)
        {
			ListType = listType;

			// Any other listType leaves PossibleValues empty and CurValue null, so ParamValue
			// returns an empty string.
			switch (listType)
			{
				case "LIST":
				case "DYNAMIC_LIST":

                    XmlNode PossibleValuesNode = ParamNode.SelectSingleNode("items");
                    if (PossibleValuesNode != null)
                    {
                        foreach (XmlNode item in PossibleValuesNode.SelectNodes("item"))
                            m_PossibleValues.Add(new ListItem(item.InnerText));
                    }
					// With no items node or no item children the list is empty and CurValue stays
					// null.
					if (PossibleValues.Count > 0)
						CurValue = PossibleValues.ToArray()[0];
					break;

				case "VARIABLE_SELECTOR":
				case "VARIABLE_SELECTOR_VALUE":

					XmlNode VarTypeNode = ParamNode.SelectSingleNode("variabletype");
					if (VarTypeNode != null)
					{
						string varType = VarTypeNode.InnerText;

						ArrayList VarListRaw;

						// An unrecognised variabletype falls back to string variables; 'user' and
						// 'all' differ only in the first flag passed to GetVariables.
						switch (varType)
						{
							case "string": VarListRaw = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.String, true); break ;
							case "number": VarListRaw = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.Number, true); break;
							case "float":  VarListRaw = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.Float, true); break;
							case "device": VarListRaw = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.Device, true); break;
							case "boolean": VarListRaw = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.Boolean, true); break;
							case "media":  VarListRaw = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.Media, true); break;
							case "user":   VarListRaw = C4System.Instance.VariableManager.GetVariables(true, true); break;
							case "all":    VarListRaw = C4System.Instance.VariableManager.GetVariables(false, true) ; break;
							default:  VarListRaw = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.String, true) ; break;
						}

						if (VarListRaw.Count > 0)
						{
							foreach (Variable item in VarListRaw)
								m_PossibleValues.Add(new ListItem(item.ToString(), item.DeviceID, item.VariableID));

							if (PossibleValues.Count > 0)
                            { 
                                CurValue = PossibleValues.ToArray()[0];
                            }
						}
					}
					break;
			}
        }

        public List<ListItem> PossibleValues
        {
            get { return m_PossibleValues; }
        }

        #endregion

        #region base method implementation
        public override string ParamValue
        {
            get
            {
				string result = "";

				switch (ListType)
				{
					case "LIST":
					case "DYNAMIC_LIST":
						if (CurValue != null)
							result = CurValue.ToString();
						break;
					case "VARIABLE_SELECTOR":
					case "VARIABLE_SELECTOR_VALUE":
						if (CurValue != null)
							result = CurValue.DeviceId + "," + CurValue.VariableId;
						break;
				}

				return result;
            }
            set
            {
                // The new ListItem is kept only if Contains finds an equal entry in
                // PossibleValues, so the match depends on how ListItem compares.
                CurValue = new ListItem(value);
            }
        }
        #endregion
    }
}
