/*
 * Modal picker that lists cobrand names and hands back the cobrand value at the chosen index.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace selnevex_rhapsody
{
	public partial class CobrandSelection : Form
	{
		ArrayList cobrands;
		ArrayList cobrandNames;
		public string selectedCobrand;

		public string GetSelectedCobrand()
		{
			return selectedCobrand;
		}

		public CobrandSelection(ArrayList cobrandsIn, ArrayList cobrandNamesIn)
		{
			cobrands = cobrandsIn;
			cobrandNames = cobrandNamesIn;
			InitializeComponent();
			foreach (string s in cobrandNames)
			{
				listBoxCobrands.Items.Add(s);
			}
			// Preselecting item 0 means OK always yields a value, which requires at least one
			// name.
			listBoxCobrands.SelectedIndex = 0;
			listBoxCobrands.SelectedItem = listBoxCobrands.Items[0];
		}

		// close and return selected cobrand.
		private void buttonOk_Click(object sender, EventArgs e)
		{
			// The index from the names list is used on cobrands, so both lists must line up.
			selectedCobrand = (string)cobrands[listBoxCobrands.SelectedIndex];
			Close();
		}
	}
}
