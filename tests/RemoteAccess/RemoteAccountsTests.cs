using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Quasario.Client;
using Quasario.RemoteAccess;
using Quasario.RemoteAccess.UIv2;
using Quasario.RemoteAccessService.Models;
using Xunit;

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

        private static void Restore(string path, string contents)
        {
            if (contents == null) File.Delete(path);
            else File.WriteAllText(path, contents);
        }
    }
}
