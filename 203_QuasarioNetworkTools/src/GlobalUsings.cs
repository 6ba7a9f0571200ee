// The ZigBee page's properties window is the shared one of the controls part.
global using PropertiesForm = Quasario.Designer.Controls.Zigbee.PropertiesForm;
