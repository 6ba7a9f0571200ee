// NetworkStatusForm.cs imports both System.Windows.Forms and Quasario.Designer.Controls, and both
// have a TabControl and a TabPage; the form's tabs are the Windows Forms ones. No other file of
// this part uses those names.
global using TabControl = System.Windows.Forms.TabControl;
global using TabPage = System.Windows.Forms.TabPage;
