// UIv2/LookupRemoteAccountsControl.cs reads the dealer's sign-in as
// DealerAccountService.DealerAccountInfo, the class of the client library's namespace
// Quasario.Client.DealerAccountService (which StatusForm.cs imports).
global using DealerAccountService = Quasario.Client.DealerAccountService;
