using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.ComposerHE;
using Quasario.Designer.Controls;
using Quasario.Designer.Wizard;
using Quasario.Tests.Support;
using Xunit;
using static Quasario.Tests.Support.Ui;

namespace Quasario.Tests.Views
{
    public class DesignerWizardTests
    {
        [Fact]
        public void TheInterviewerNamesTheProjectAddsARoomAndSetsADevicesAddressOnTheDirector()
        {
            using (var director = new DirectorStandIn())
            using (var form = new MainForm())
            {
                Assert.True(C4System.Instance.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    form.Show();
                    // The TV has an IP address on the Director, so the network section lists it.
                    director.Send("AddNetworkBinding", "deviceid", "7", "bindingid", "6001", "addresstype", "IPAddress", "address", "192.168.1.50");
                    // The project's country, which the location page keeps when its lookup is not used.
                    C4System.Instance.ItemManager.UpdateProjectProperties("0", "0", "US", "United States");

                    form.ExecuteCommand("Tools.DesignerWizard");
                    DesignerWizardForm wizard = Application.OpenForms.OfType<DesignerWizardForm>().Single();
                    try
                    {
                        WizardPage Page() => (WizardPage)((Stack)Field(wizard, "m_pageStack")).Peek();
                        void Call(object target, string method, params object[] args) =>
                            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
                        Assert.True(Pump(() => Page() is LocationInfoPage, 5000), "the wizard did not open on its location page");

                        // The lookup's place under a comma-decimal culture is kept with a dot decimal.
                        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                        try
                        {
                            using (Answer(("LocationLookupDlg", dialog =>
                                {
                                    foreach (var (name, value) in new[] { ("Latitude", "51.5"), ("Longitude", "-0.25"), ("CountryCode", "US"), ("CountryName", "United States") })
                                        typeof(LocationLookupDlg).GetProperty(name).SetValue(dialog, value);
                                    dialog.DialogResult = DialogResult.OK;
                                })))
                            {
                                Call(Page(), "m_lookupLinkLabel_LinkClicked", Page(), null);
                            }
                        }
                        finally
                        {
                            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                        }
                        Assert.Equal("51.5", C4System.Instance.SystemRoot.Latitude);

                        // System: the project's name and location.
                        ((TextBox)Field(Page(), "m_nameBox")).Text = "Wizard Home";
                        ((TextBox)Field(Page(), "m_latBox")).Text = "39.75";
                        ((TextBox)Field(Page(), "m_longBox")).Text = "-104.99";
                        wizard.GoNext();
                        Assert.IsType<SystemInfoPage>(Page());
                        ((CheckBox)Field(Page(), "m_lightingCheckBox")).Checked = true;
                        wizard.GoNext();

                        // Rooms: a kitchen from the room templates, renamed in the list.
                        RoomsPage rooms = Assert.IsType<RoomsPage>(Page());
                        ListView templates = (ListView)Field(rooms, "m_templateList");
                        templates.Items.Cast<ListViewItem>().Single(i => i.Text == "Kitchen").Selected = true;
                        Call(rooms, "OnClickAdd", rooms, System.EventArgs.Empty);
                        ((TextBox)Field(rooms, "m_editBox")).Text = "Pantry";
                        Call(rooms, "OnEditKeyDown", rooms, new KeyEventArgs(Keys.Return));

                        // On through each room's pages, the network and the other sections to the finish page;
                        // the pantry has lights, a Light added from the device types its lights page lists, and the TV
                        // gets a new address.
                        bool lightAdded = false;
                        for (int n = 0; n < 100 && !(Page() is FinishPage); n++)
                        {
                            if (Page() is RoomInfoPage && Page().Tag is Room room && room.Name == "Pantry")
                                ((CheckBox)Field(Page(), "m_lightingCheckBox")).Checked = true;
                            if (Page() is LightsPage lights && ((Room)Field(lights, "m_room")).Name == "Pantry")
                            {
                                ListView types = (ListView)Field(lights, "m_typesList");
                                types.Items.Cast<ListViewItem>().Single(i => ((ConfigInfo)i.Tag).Filename == "light.c4i").Selected = true;
                                typeof(AddDevicesPage).GetMethod("OnClickAdd", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lights, new object[] { lights, System.EventArgs.Empty });
                                lightAdded = true;
                            }
                            if (Page() is NetworkIdentifyPage && ((Device)Page().Tag).Name == "TV")
                                ((TextBox)Field(Page(), "m_addressBox")).Text = "192.168.1.77";
                            wizard.GoNext();
                            Application.DoEvents();
                        }
                        Assert.IsType<FinishPage>(Page());

                        string items = director.Send("GetItems");
                        Assert.Contains("<name>Wizard Home</name>", items);
                        Assert.Contains("<name>Pantry</name>", items);
                        Assert.True(lightAdded, "the pantry's lights page was not shown");
                        var pantry = System.Xml.Linq.XDocument.Parse(items).Descendants("item").Single(i => (string)i.Element("name") == "Pantry");
                        Assert.Contains(pantry.Element("subitems").Elements("item"), i => (string)i.Element("c4i") == "light.c4i" && (string)i.Element("type") == "7");
                        string project = director.Send("GetProject");
                        Assert.Contains("<latitude>39.75</latitude>", project);
                        Assert.Contains("<countrycode>US</countrycode>", project);
                        Assert.Contains("<countryname>United States</countryname>", project);
                        Assert.Contains("<address>192.168.1.77</address>", director.Send("GetNetworkBindings"));
                    }
                    finally
                    {
                        wizard.Close();
                    }
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }
    }
}
