// Build glue: the client's media item and the shared controls' media pick both carry the name
// MediaInfo; the media views mean the client's one (Quasario.Client.MediaInfo) everywhere.
global using MediaInfo = Quasario.Client.MediaInfo;
// The name the disc changer view asks the device's media kinds (Quasario.Designer.Interfaces.MediaTypes) by.
global using MediaType = Quasario.Designer.Interfaces.MediaTypes;
// System.Windows.Forms and TagLib carry these names too; the media views mean these.
global using ItemChangedEventHandler = Quasario.Client.ItemChangedEventHandler;
global using TextBox = System.Windows.Forms.TextBox;
