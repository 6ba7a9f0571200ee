namespace Quasario.Is.Accessorize {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UpdatesSoap", Namespace="http://services.quasario.com/updates/v2_0/")]
    public partial class Updates : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetAuthorizedVersionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLanguagePackagesByVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLanguagePackagesByVersionAndNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVersionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllVersionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPackagesByVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUpdateInfoByVersionOperationCompleted;
        
        /// <remarks/>
        public Updates() {
            this.Url = "http://services.quasario.com/Updates2/v2_0/Updates.asmx";
        }
        
        /// <remarks/>
        public event GetAuthorizedVersionsCompletedEventHandler GetAuthorizedVersionsCompleted;
        
        /// <remarks/>
        public event GetLanguagePackagesByVersionCompletedEventHandler GetLanguagePackagesByVersionCompleted;
        
        /// <remarks/>
        public event GetLanguagePackagesByVersionAndNameCompletedEventHandler GetLanguagePackagesByVersionAndNameCompleted;
        
        /// <remarks/>
        public event GetVersionsCompletedEventHandler GetVersionsCompleted;
        
        /// <remarks/>
        public event GetAllVersionsCompletedEventHandler GetAllVersionsCompleted;
        
        /// <remarks/>
        public event GetPackagesByVersionCompletedEventHandler GetPackagesByVersionCompleted;
        
        /// <remarks/>
        public event GetUpdateInfoByVersionCompletedEventHandler GetUpdateInfoByVersionCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.quasario.com/updates/v2_0/GetAuthorizedVersions", RequestNamespace="http://services.quasario.com/updates/v2_0/", ResponseNamespace="http://services.quasario.com/updates/v2_0/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetAuthorizedVersions(string certificateCommonName, string currentVersion, bool includeEarlierVersions) {
            object[] results = this.Invoke("GetAuthorizedVersions", new object[] {
                        certificateCommonName,
                        currentVersion,
                        includeEarlierVersions});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAuthorizedVersions(string certificateCommonName, string currentVersion, bool includeEarlierVersions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAuthorizedVersions", new object[] {
                        certificateCommonName,
                        currentVersion,
                        includeEarlierVersions}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetAuthorizedVersions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAuthorizedVersionsAsync(string certificateCommonName, string currentVersion, bool includeEarlierVersions) {
            this.GetAuthorizedVersionsAsync(certificateCommonName, currentVersion, includeEarlierVersions, null);
        }
        
        /// <remarks/>
        public void GetAuthorizedVersionsAsync(string certificateCommonName, string currentVersion, bool includeEarlierVersions, object userState) {
            if ((this.GetAuthorizedVersionsOperationCompleted == null)) {
                this.GetAuthorizedVersionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAuthorizedVersionsOperationCompleted);
            }
            this.InvokeAsync("GetAuthorizedVersions", new object[] {
                        certificateCommonName,
                        currentVersion,
                        includeEarlierVersions}, this.GetAuthorizedVersionsOperationCompleted, userState);
        }
        
        private void OnGetAuthorizedVersionsOperationCompleted(object arg) {
            if ((this.GetAuthorizedVersionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAuthorizedVersionsCompleted(this, new GetAuthorizedVersionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.quasario.com/updates/v2_0/GetLanguagePackagesByVersion", RequestNamespace="http://services.quasario.com/updates/v2_0/", ResponseNamespace="http://services.quasario.com/updates/v2_0/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LanguagePackage[] GetLanguagePackagesByVersion(string version) {
            object[] results = this.Invoke("GetLanguagePackagesByVersion", new object[] {
                        version});
            return ((LanguagePackage[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLanguagePackagesByVersion(string version, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLanguagePackagesByVersion", new object[] {
                        version}, callback, asyncState);
        }
        
        /// <remarks/>
        public LanguagePackage[] EndGetLanguagePackagesByVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LanguagePackage[])(results[0]));
        }
        
        /// <remarks/>
        public void GetLanguagePackagesByVersionAsync(string version) {
            this.GetLanguagePackagesByVersionAsync(version, null);
        }
        
        /// <remarks/>
        public void GetLanguagePackagesByVersionAsync(string version, object userState) {
            if ((this.GetLanguagePackagesByVersionOperationCompleted == null)) {
                this.GetLanguagePackagesByVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLanguagePackagesByVersionOperationCompleted);
            }
            this.InvokeAsync("GetLanguagePackagesByVersion", new object[] {
                        version}, this.GetLanguagePackagesByVersionOperationCompleted, userState);
        }
        
        private void OnGetLanguagePackagesByVersionOperationCompleted(object arg) {
            if ((this.GetLanguagePackagesByVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLanguagePackagesByVersionCompleted(this, new GetLanguagePackagesByVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.quasario.com/updates/v2_0/GetLanguagePackagesByVersionAndName", RequestNamespace="http://services.quasario.com/updates/v2_0/", ResponseNamespace="http://services.quasario.com/updates/v2_0/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LanguagePackage[] GetLanguagePackagesByVersionAndName(string version, string name) {
            object[] results = this.Invoke("GetLanguagePackagesByVersionAndName", new object[] {
                        version,
                        name});
            return ((LanguagePackage[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLanguagePackagesByVersionAndName(string version, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLanguagePackagesByVersionAndName", new object[] {
                        version,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public LanguagePackage[] EndGetLanguagePackagesByVersionAndName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LanguagePackage[])(results[0]));
        }
        
        /// <remarks/>
        public void GetLanguagePackagesByVersionAndNameAsync(string version, string name) {
            this.GetLanguagePackagesByVersionAndNameAsync(version, name, null);
        }
        
        /// <remarks/>
        public void GetLanguagePackagesByVersionAndNameAsync(string version, string name, object userState) {
            if ((this.GetLanguagePackagesByVersionAndNameOperationCompleted == null)) {
                this.GetLanguagePackagesByVersionAndNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLanguagePackagesByVersionAndNameOperationCompleted);
            }
            this.InvokeAsync("GetLanguagePackagesByVersionAndName", new object[] {
                        version,
                        name}, this.GetLanguagePackagesByVersionAndNameOperationCompleted, userState);
        }
        
        private void OnGetLanguagePackagesByVersionAndNameOperationCompleted(object arg) {
            if ((this.GetLanguagePackagesByVersionAndNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLanguagePackagesByVersionAndNameCompleted(this, new GetLanguagePackagesByVersionAndNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.quasario.com/updates/v2_0/GetVersions", RequestNamespace="http://services.quasario.com/updates/v2_0/", ResponseNamespace="http://services.quasario.com/updates/v2_0/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetVersions(string currentVersion) {
            object[] results = this.Invoke("GetVersions", new object[] {
                        currentVersion});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetVersions(string currentVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVersions", new object[] {
                        currentVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetVersions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void GetVersionsAsync(string currentVersion) {
            this.GetVersionsAsync(currentVersion, null);
        }
        
        /// <remarks/>
        public void GetVersionsAsync(string currentVersion, object userState) {
            if ((this.GetVersionsOperationCompleted == null)) {
                this.GetVersionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVersionsOperationCompleted);
            }
            this.InvokeAsync("GetVersions", new object[] {
                        currentVersion}, this.GetVersionsOperationCompleted, userState);
        }
        
        private void OnGetVersionsOperationCompleted(object arg) {
            if ((this.GetVersionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVersionsCompleted(this, new GetVersionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.quasario.com/updates/v2_0/GetAllVersions", RequestNamespace="http://services.quasario.com/updates/v2_0/", ResponseNamespace="http://services.quasario.com/updates/v2_0/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetAllVersions(string currentVersion, bool includeEarlierVersions) {
            object[] results = this.Invoke("GetAllVersions", new object[] {
                        currentVersion,
                        includeEarlierVersions});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllVersions(string currentVersion, bool includeEarlierVersions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllVersions", new object[] {
                        currentVersion,
                        includeEarlierVersions}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetAllVersions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAllVersionsAsync(string currentVersion, bool includeEarlierVersions) {
            this.GetAllVersionsAsync(currentVersion, includeEarlierVersions, null);
        }
        
        /// <remarks/>
        public void GetAllVersionsAsync(string currentVersion, bool includeEarlierVersions, object userState) {
            if ((this.GetAllVersionsOperationCompleted == null)) {
                this.GetAllVersionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllVersionsOperationCompleted);
            }
            this.InvokeAsync("GetAllVersions", new object[] {
                        currentVersion,
                        includeEarlierVersions}, this.GetAllVersionsOperationCompleted, userState);
        }
        
        private void OnGetAllVersionsOperationCompleted(object arg) {
            if ((this.GetAllVersionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllVersionsCompleted(this, new GetAllVersionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.quasario.com/updates/v2_0/GetPackagesByVersion", RequestNamespace="http://services.quasario.com/updates/v2_0/", ResponseNamespace="http://services.quasario.com/updates/v2_0/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Package[] GetPackagesByVersion(string version) {
            object[] results = this.Invoke("GetPackagesByVersion", new object[] {
                        version});
            return ((Package[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPackagesByVersion(string version, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPackagesByVersion", new object[] {
                        version}, callback, asyncState);
        }
        
        /// <remarks/>
        public Package[] EndGetPackagesByVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Package[])(results[0]));
        }
        
        /// <remarks/>
        public void GetPackagesByVersionAsync(string version) {
            this.GetPackagesByVersionAsync(version, null);
        }
        
        /// <remarks/>
        public void GetPackagesByVersionAsync(string version, object userState) {
            if ((this.GetPackagesByVersionOperationCompleted == null)) {
                this.GetPackagesByVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPackagesByVersionOperationCompleted);
            }
            this.InvokeAsync("GetPackagesByVersion", new object[] {
                        version}, this.GetPackagesByVersionOperationCompleted, userState);
        }
        
        private void OnGetPackagesByVersionOperationCompleted(object arg) {
            if ((this.GetPackagesByVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPackagesByVersionCompleted(this, new GetPackagesByVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.quasario.com/updates/v2_0/GetUpdateInfoByVersion", RequestNamespace="http://services.quasario.com/updates/v2_0/", ResponseNamespace="http://services.quasario.com/updates/v2_0/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUpdateInfoByVersion(string version) {
            object[] results = this.Invoke("GetUpdateInfoByVersion", new object[] {
                        version});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUpdateInfoByVersion(string version, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUpdateInfoByVersion", new object[] {
                        version}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetUpdateInfoByVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetUpdateInfoByVersionAsync(string version) {
            this.GetUpdateInfoByVersionAsync(version, null);
        }
        
        /// <remarks/>
        public void GetUpdateInfoByVersionAsync(string version, object userState) {
            if ((this.GetUpdateInfoByVersionOperationCompleted == null)) {
                this.GetUpdateInfoByVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUpdateInfoByVersionOperationCompleted);
            }
            this.InvokeAsync("GetUpdateInfoByVersion", new object[] {
                        version}, this.GetUpdateInfoByVersionOperationCompleted, userState);
        }
        
        private void OnGetUpdateInfoByVersionOperationCompleted(object arg) {
            if ((this.GetUpdateInfoByVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUpdateInfoByVersionCompleted(this, new GetUpdateInfoByVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.quasario.com/updates/v2_0/")]
    public partial class LanguagePackage {
        
        private string nameField;
        
        private string languageLocaleField;
        
        private string englishNameField;
        
        private string fileNameField;
        
        private bool loadableField;
        
        private int sizeField;
        
        private string packageInfoField;
        
        private string shutdownServiceField;
        
        private string descriptionField;
        
        private string deviceField;
        
        private string urlField;
        
        private string checksumField;
        
        private int ordinalField;
        
        private int sR250SupportLevelField;
        
        private string sR250EncodingField;
        
        private string platformField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string LanguageLocale {
            get {
                return this.languageLocaleField;
            }
            set {
                this.languageLocaleField = value;
            }
        }
        
        /// <remarks/>
        public string EnglishName {
            get {
                return this.englishNameField;
            }
            set {
                this.englishNameField = value;
            }
        }
        
        /// <remarks/>
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        /// <remarks/>
        public bool Loadable {
            get {
                return this.loadableField;
            }
            set {
                this.loadableField = value;
            }
        }
        
        /// <remarks/>
        public int Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        /// <remarks/>
        public string PackageInfo {
            get {
                return this.packageInfoField;
            }
            set {
                this.packageInfoField = value;
            }
        }
        
        /// <remarks/>
        public string ShutdownService {
            get {
                return this.shutdownServiceField;
            }
            set {
                this.shutdownServiceField = value;
            }
        }
        
        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public string Device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        /// <remarks/>
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        /// <remarks/>
        public string Checksum {
            get {
                return this.checksumField;
            }
            set {
                this.checksumField = value;
            }
        }
        
        /// <remarks/>
        public int Ordinal {
            get {
                return this.ordinalField;
            }
            set {
                this.ordinalField = value;
            }
        }
        
        /// <remarks/>
        public int SR250SupportLevel {
            get {
                return this.sR250SupportLevelField;
            }
            set {
                this.sR250SupportLevelField = value;
            }
        }
        
        /// <remarks/>
        public string SR250Encoding {
            get {
                return this.sR250EncodingField;
            }
            set {
                this.sR250EncodingField = value;
            }
        }
        
        /// <remarks/>
        public string Platform {
            get {
                return this.platformField;
            }
            set {
                this.platformField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.quasario.com/updates/v2_0/")]
    public partial class Package {
        
        private string nameField;
        
        private string fileNameField;
        
        private bool loadableField;
        
        private int sizeField;
        
        private string packageInfoField;
        
        private string shutdownServiceField;
        
        private string descriptionField;
        
        private string deviceField;
        
        private string urlField;
        
        private string checksumField;
        
        private int ordinalField;
        
        private string platformField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        /// <remarks/>
        public bool Loadable {
            get {
                return this.loadableField;
            }
            set {
                this.loadableField = value;
            }
        }
        
        /// <remarks/>
        public int Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        /// <remarks/>
        public string PackageInfo {
            get {
                return this.packageInfoField;
            }
            set {
                this.packageInfoField = value;
            }
        }
        
        /// <remarks/>
        public string ShutdownService {
            get {
                return this.shutdownServiceField;
            }
            set {
                this.shutdownServiceField = value;
            }
        }
        
        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public string Device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        /// <remarks/>
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        /// <remarks/>
        public string Checksum {
            get {
                return this.checksumField;
            }
            set {
                this.checksumField = value;
            }
        }
        
        /// <remarks/>
        public int Ordinal {
            get {
                return this.ordinalField;
            }
            set {
                this.ordinalField = value;
            }
        }
        
        /// <remarks/>
        public string Platform {
            get {
                return this.platformField;
            }
            set {
                this.platformField = value;
            }
        }
    }
}
