using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.ComposerHE;
using Quasario.Designer;
using Quasario.RemoteAccess;
using Quasario.RemoteAccess.UIv2;
using Quasario.RemoteAccessService;
using Quasario.RemoteAccessService.Models;
using Xunit;
using static Quasario.Tests.Support.Ui;

namespace Quasario.Tests.RemoteAccess
{
    public class RemoteAccountsTests
    {
        [Fact]
        public async Task TheOlderAccountListBecomesFavoritesWhoseRefreshFailsWhileTheAccountServiceIsUnreachable()
        {
            string folder = Path.Combine(FileManager.GetApplicationPath(), "Quasario");
            string legacyPath = Path.Combine(folder, "vpnaccounts.xml");
            string storePath = Path.Combine(folder, "remoteaccounts.json");
            Directory.CreateDirectory(folder);
            string legacyBefore = File.Exists(legacyPath) ? File.ReadAllText(legacyPath) : null;
            string storeBefore = File.Exists(storePath) ? File.ReadAllText(storePath) : null;
            try
            {
                File.Delete(storePath);
                // The account list as the first account window saves it: only accounts added by
                // hand are written.
                var list = new AccountList();
                list.Accounts.Add(new Account { Name = "Smith Home", User = "tech@dealer.example", Password = new C4Cryptography().Encrypt("secret") });
                list.Accounts.Add(new Account { Name = "Jones Cabin" });
                list.Accounts.Add(new Account { Name = "From The Service", ManualAdd = false });
                AccountList.Save(list, legacyPath);

                var refreshed = new ConcurrentDictionary<string, string>();
                using (var viewModel = new RemoteAccountsViewModel())
                {
                    viewModel.CustomerDataRefreshed += customer => refreshed[customer.Name] = customer.RefreshStatus;
                    FormState state = await viewModel.LoadAsync();

                    Assert.Equal(new[] { "Smith Home", "Jones Cabin" }, viewModel.Favorites.Select(c => c.Name));
                    Customer smith = viewModel.Favorites[0];
                    Assert.Equal("tech@dealer.example", smith.OverrideAccountUserName);
                    Assert.Equal("secret", smith.OverrideAccountPassword);
                    Assert.Equal("Dealer", viewModel.Favorites[1].ConnectAs);
                    // Favourites only, no recent customers: the window opens on the Favorites tab.
                    Assert.Equal(1, state.SelectedTabIndex);

                    // Never refreshed, so both are refreshed at once: the account service cannot be
                    // reached, and the dealer has never signed in.
                    for (int i = 0; i < 200 && refreshed.Count < 2; i++) Thread.Sleep(100);
                    Assert.Equal("Auth Failed", refreshed["Smith Home"]);
                    Assert.Equal("Error", refreshed["Jones Cabin"]);

                    await viewModel.SaveAsync(state);
                }

                // The store keeps the favourites with their login, the password encrypted.
                string store = File.ReadAllText(storePath);
                Assert.Contains("Smith Home", store);
                Assert.DoesNotContain("secret", store);
            }
            finally
            {
                Restore(legacyPath, legacyBefore);
                Restore(storePath, storeBefore);
            }
        }

        [Fact]
        public void TheConnectDialogsRemoteAccessSignsInToTheAccountServiceWhichCannotBeReached()
        {
            using (var form = new MainForm())
            {
                form.Show();
                string message = null;
                bool remoteOpened = false;
                Form firstLogin = null;
                var watch = System.Diagnostics.Stopwatch.StartNew();
                var steps = new System.Windows.Forms.Timer { Interval = 100 };
                steps.Tick += delegate
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (top == null) return;
                    if (watch.ElapsedMilliseconds > 60000)
                    {
                        // Given up: close whatever is open.
                        top.DialogResult = DialogResult.Cancel;
                    }
                    else if (top is ConnectToDirectorForm connect)
                    {
                        // File > Connect to Director: Remote Access, and once it has ended, Cancel.
                        Button remote = All(connect).OfType<Button>().Single(b => b.Name == "m_remoteAccessButton");
                        if (!remoteOpened) { remoteOpened = true; connect.BeginInvoke((MethodInvoker)remote.PerformClick); }
                        else if (message != null) connect.DialogResult = DialogResult.Cancel;
                    }
                    else if (top is RemoteAccountsForm accounts)
                    {
                        // The remote accounts: look up the dealer's customers; once the sign-in has failed, Cancel.
                        TabControl tabs = All(accounts).OfType<TabControl>().Single();
                        if (message != null) accounts.BeginInvoke((MethodInvoker)All(accounts).OfType<Button>().Single(b => b.Name == "_cancelButton").PerformClick);
                        else if (tabs.SelectedTab.Name != "_lookupTabPage") tabs.SelectedTab = tabs.TabPages["_lookupTabPage"];
                    }
                    else if (top is EditLoginForm login)
                    {
                        // The account service's sign-in, once the lookup has ended: the dealer's login, then (asked
                        // again) the service's answer.
                        var lookup = All(Application.OpenForms.OfType<RemoteAccountsForm>().Single()).OfType<LookupRemoteAccountsControl>().Single();
                        object viewModel = Field(lookup, "_viewModel");
                        string error = (string)viewModel.GetType().GetProperty("ErrorMessage").GetValue(viewModel);
                        bool busy = (bool)viewModel.GetType().GetProperty("IsBusy").GetValue(viewModel);
                        if (busy) return;
                        if (firstLogin == null)
                        {
                            firstLogin = login;
                            login.UserName = "dealer@example.com";
                            login.Password = "secret";
                            login.BeginInvoke((MethodInvoker)((Button)login.AcceptButton).PerformClick);
                        }
                        else if (login != firstLogin && !string.IsNullOrEmpty(error))
                        {
                            message = error;
                            login.DialogResult = DialogResult.Cancel;
                        }
                    }
                };
                steps.Start();
                form.ExecuteCommand("File.Connect");
                steps.Dispose();
                Assert.Equal("Could not retrieve service endpoints", message);
                Assert.False(C4System.Instance.Connected);
                // Not connected, the main window offered its startup form.
                form.OwnedForms.OfType<StartupForm>().Single().Close();
            }
        }

        // Signed in to the account service with the dealer's password, a sign-in with another password goes to the service,
        // which refuses it; it is not answered from the first sign-in.
        [Fact]
        public async Task ASignInWithAnotherPasswordIsNotAnsweredFromTheEarlierOne()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            // The locator names the sign-in service, which gives a token for the password "secret" only.
            new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var context = listener.GetContext();
                        string request = new StreamReader(context.Request.InputStream).ReadToEnd();
                        bool signIn = context.Request.HttpMethod == "POST", accepted = request.Contains("\"password\":\"secret\"");
                        string body = !signIn ? "{\"c4ServerEndpoint\":[{\"serviceName\":\"AUTHENTICATION\",\"endPointURL\":\"" + url + "auth\"}]}"
                            : accepted ? "{\"token\":\"t\",\"validSeconds\":600}" : "{\"code\":401,\"subCode\":0,\"message\":\"Wrong password\"}";
                        context.Response.StatusCode = signIn && !accepted ? 401 : 200;
                        byte[] bytes = Encoding.UTF8.GetBytes(body);
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();

            var settings = Quasario.Client.Settings.Settings.Instance;
            string locatorBefore = settings["DealerAccountLocatorUrl"], loginBefore = settings["DealerLogin"];
            settings["DealerAccountLocatorUrl"] = url + "locator";
            try
            {
                var cloud = new CloudServices();
                Assert.NotNull((await cloud.AuthenticateAsync("dealer@example.com", "secret")).Data);
                var again = await cloud.AuthenticateAsync("dealer@example.com", "wrong");
                Assert.Null(again.Data);
                Assert.Equal("Authentication failed", again.Error?.Message);
            }
            finally
            {
                settings["DealerAccountLocatorUrl"] = locatorBefore;
                C4System.Instance.DealerLogin = loginBefore;
                C4System.Instance.DealerAuthorizationToken = null;
                listener.Close();
            }
        }

        private static void Restore(string path, string contents)
        {
            if (contents == null) File.Delete(path);
            else File.WriteAllText(path, contents);
        }
    }
}
