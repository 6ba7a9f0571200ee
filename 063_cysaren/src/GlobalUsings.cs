// ViewControl reads the dealer's sign-in as DealerAccountService.DealerAccountInfo, the class of
// the client library's namespace Quasario.Client.DealerAccountService.
global using DealerAccountService = Quasario.Client.DealerAccountService;
