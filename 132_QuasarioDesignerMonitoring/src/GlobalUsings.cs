// Build glue: the System Design view's device tile (120's DeviceControl.cs, compiled here) imports
// both System.Windows.Forms and Quasario.Client, which both have an ItemChangedEventHandler; it
// means the client's one (Quasario.Client.ItemChangedEventHandler).
global using ItemChangedEventHandler = Quasario.Client.ItemChangedEventHandler;
