// The part's files name ItemChangedEventHandler while they use both System.Windows.Forms and
// Quasario.Client, which both have one; it means the client's one.
global using ItemChangedEventHandler = Quasario.Client.ItemChangedEventHandler;
