#pragma warning disable 1591

namespace elsaren.AgentService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_HospitalityAgent", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseDomainObject))]
    public class HospitalityAgent : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetOutdoorTempFOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendRoomEventOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRoomEventsOperationCompleted;
        
        private System.Threading.SendOrPostCallback BindingStatusChangedOperationCompleted;
        
        private System.Threading.SendOrPostCallback BindingAddedOperationCompleted;
        
        private System.Threading.SendOrPostCallback BindingRemovedOperationCompleted;
        
        private System.Threading.SendOrPostCallback NotifyControllerResponsiveOperationCompleted;
        
        private System.Threading.SendOrPostCallback NotifyAgentInitializedOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAgentLogMessageChangedOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAgentStateChangedOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAgentUpdateTakingLongTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAgentDownloadedPackagesStatsChangedOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAgentPackagesUpdatedChangedOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAgentSoftwareDeviceStatusChangedOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAgentSoftwareDevicesStatusChangedOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAgentDirectorUpdateStartingOperationCompleted;
        
        private System.Threading.SendOrPostCallback FirmwareDeviceVersionChangedOperationCompleted;
        
        private System.Threading.SendOrPostCallback SysmanResponseOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public HospitalityAgent() {
            this.Url = "http://hospitality-server.example/HospitalityService/HospitalityAgent.svc";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event GetOutdoorTempFCompletedEventHandler GetOutdoorTempFCompleted;
        
        /// <remarks/>
        public event SendRoomEventCompletedEventHandler SendRoomEventCompleted;
        
        /// <remarks/>
        public event GetRoomEventsCompletedEventHandler GetRoomEventsCompleted;
        
        /// <remarks/>
        public event BindingStatusChangedCompletedEventHandler BindingStatusChangedCompleted;
        
        /// <remarks/>
        public event BindingAddedCompletedEventHandler BindingAddedCompleted;
        
        /// <remarks/>
        public event BindingRemovedCompletedEventHandler BindingRemovedCompleted;
        
        /// <remarks/>
        public event NotifyControllerResponsiveCompletedEventHandler NotifyControllerResponsiveCompleted;
        
        /// <remarks/>
        public event NotifyAgentInitializedCompletedEventHandler NotifyAgentInitializedCompleted;
        
        /// <remarks/>
        public event UpdateAgentLogMessageChangedCompletedEventHandler UpdateAgentLogMessageChangedCompleted;
        
        /// <remarks/>
        public event UpdateAgentStateChangedCompletedEventHandler UpdateAgentStateChangedCompleted;
        
        /// <remarks/>
        public event UpdateAgentUpdateTakingLongTimeCompletedEventHandler UpdateAgentUpdateTakingLongTimeCompleted;
        
        /// <remarks/>
        public event UpdateAgentDownloadedPackagesStatsChangedCompletedEventHandler UpdateAgentDownloadedPackagesStatsChangedCompleted;
        
        /// <remarks/>
        public event UpdateAgentPackagesUpdatedChangedCompletedEventHandler UpdateAgentPackagesUpdatedChangedCompleted;
        
        /// <remarks/>
        public event UpdateAgentSoftwareDeviceStatusChangedCompletedEventHandler UpdateAgentSoftwareDeviceStatusChangedCompleted;
        
        /// <remarks/>
        public event UpdateAgentSoftwareDevicesStatusChangedCompletedEventHandler UpdateAgentSoftwareDevicesStatusChangedCompleted;
        
        /// <remarks/>
        public event UpdateAgentDirectorUpdateStartingCompletedEventHandler UpdateAgentDirectorUpdateStartingCompleted;
        
        /// <remarks/>
        public event FirmwareDeviceVersionChangedCompletedEventHandler FirmwareDeviceVersionChangedCompleted;
        
        /// <remarks/>
        public event SysmanResponseCompletedEventHandler SysmanResponseCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/GetOutdoorTempF", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetOutdoorTempF(out float GetOutdoorTempFResult, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool GetOutdoorTempFResultSpecified) {
            object[] results = this.Invoke("GetOutdoorTempF", new object[0]);
            GetOutdoorTempFResult = ((float)(results[0]));
            GetOutdoorTempFResultSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetOutdoorTempF(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetOutdoorTempF", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public void EndGetOutdoorTempF(System.IAsyncResult asyncResult, out float GetOutdoorTempFResult, out bool GetOutdoorTempFResultSpecified) {
            object[] results = this.EndInvoke(asyncResult);
            GetOutdoorTempFResult = ((float)(results[0]));
            GetOutdoorTempFResultSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void GetOutdoorTempFAsync() {
            this.GetOutdoorTempFAsync(null);
        }
        
        /// <remarks/>
        public void GetOutdoorTempFAsync(object userState) {
            if ((this.GetOutdoorTempFOperationCompleted == null)) {
                this.GetOutdoorTempFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOutdoorTempFOperationCompleted);
            }
            this.InvokeAsync("GetOutdoorTempF", new object[0], this.GetOutdoorTempFOperationCompleted, userState);
        }
        
        private void OnGetOutdoorTempFOperationCompleted(object arg) {
            if ((this.GetOutdoorTempFCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOutdoorTempFCompleted(this, new GetOutdoorTempFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/SendRoomEvent", RequestNamespace="http://QuasarioSchema", OneWay=true, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendRoomEvent([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string eventID, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string eventData) {
            this.Invoke("SendRoomEvent", new object[] {
                        roomNumber,
                        eventID,
                        eventData});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSendRoomEvent(string roomNumber, string eventID, string eventData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendRoomEvent", new object[] {
                        roomNumber,
                        eventID,
                        eventData}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSendRoomEvent(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SendRoomEventAsync(string roomNumber, string eventID, string eventData) {
            this.SendRoomEventAsync(roomNumber, eventID, eventData, null);
        }
        
        /// <remarks/>
        public void SendRoomEventAsync(string roomNumber, string eventID, string eventData, object userState) {
            if ((this.SendRoomEventOperationCompleted == null)) {
                this.SendRoomEventOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendRoomEventOperationCompleted);
            }
            this.InvokeAsync("SendRoomEvent", new object[] {
                        roomNumber,
                        eventID,
                        eventData}, this.SendRoomEventOperationCompleted, userState);
        }
        
        private void OnSendRoomEventOperationCompleted(object arg) {
            if ((this.SendRoomEventCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendRoomEventCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/GetRoomEvents", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public RoomEvent[] GetRoomEvents() {
            object[] results = this.Invoke("GetRoomEvents", new object[0]);
            return ((RoomEvent[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetRoomEvents(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRoomEvents", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public RoomEvent[] EndGetRoomEvents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RoomEvent[])(results[0]));
        }
        
        /// <remarks/>
        public void GetRoomEventsAsync() {
            this.GetRoomEventsAsync(null);
        }
        
        /// <remarks/>
        public void GetRoomEventsAsync(object userState) {
            if ((this.GetRoomEventsOperationCompleted == null)) {
                this.GetRoomEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRoomEventsOperationCompleted);
            }
            this.InvokeAsync("GetRoomEvents", new object[0], this.GetRoomEventsOperationCompleted, userState);
        }
        
        private void OnGetRoomEventsOperationCompleted(object arg) {
            if ((this.GetRoomEventsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRoomEventsCompleted(this, new GetRoomEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/BindingStatusChanged", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void BindingStatusChanged([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deviceName, int deviceID, [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceIDSpecified, int bindingID, [System.Xml.Serialization.XmlIgnoreAttribute()] bool bindingIDSpecified, DeviceBindingNetworkStatus status, [System.Xml.Serialization.XmlIgnoreAttribute()] bool statusSpecified) {
            this.Invoke("BindingStatusChanged", new object[] {
                        roomNumber,
                        roomName,
                        deviceName,
                        deviceID,
                        deviceIDSpecified,
                        bindingID,
                        bindingIDSpecified,
                        status,
                        statusSpecified});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBindingStatusChanged(string roomNumber, string roomName, string deviceName, int deviceID, bool deviceIDSpecified, int bindingID, bool bindingIDSpecified, DeviceBindingNetworkStatus status, bool statusSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BindingStatusChanged", new object[] {
                        roomNumber,
                        roomName,
                        deviceName,
                        deviceID,
                        deviceIDSpecified,
                        bindingID,
                        bindingIDSpecified,
                        status,
                        statusSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndBindingStatusChanged(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void BindingStatusChangedAsync(string roomNumber, string roomName, string deviceName, int deviceID, bool deviceIDSpecified, int bindingID, bool bindingIDSpecified, DeviceBindingNetworkStatus status, bool statusSpecified) {
            this.BindingStatusChangedAsync(roomNumber, roomName, deviceName, deviceID, deviceIDSpecified, bindingID, bindingIDSpecified, status, statusSpecified, null);
        }
        
        /// <remarks/>
        public void BindingStatusChangedAsync(string roomNumber, string roomName, string deviceName, int deviceID, bool deviceIDSpecified, int bindingID, bool bindingIDSpecified, DeviceBindingNetworkStatus status, bool statusSpecified, object userState) {
            if ((this.BindingStatusChangedOperationCompleted == null)) {
                this.BindingStatusChangedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBindingStatusChangedOperationCompleted);
            }
            this.InvokeAsync("BindingStatusChanged", new object[] {
                        roomNumber,
                        roomName,
                        deviceName,
                        deviceID,
                        deviceIDSpecified,
                        bindingID,
                        bindingIDSpecified,
                        status,
                        statusSpecified}, this.BindingStatusChangedOperationCompleted, userState);
        }
        
        private void OnBindingStatusChangedOperationCompleted(object arg) {
            if ((this.BindingStatusChangedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BindingStatusChangedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/BindingAdded", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void BindingAdded([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber, int deviceID, [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceIDSpecified, int bindingID, [System.Xml.Serialization.XmlIgnoreAttribute()] bool bindingIDSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deviceName, AddressType addressType, [System.Xml.Serialization.XmlIgnoreAttribute()] bool addressTypeSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string address) {
            this.Invoke("BindingAdded", new object[] {
                        roomNumber,
                        deviceID,
                        deviceIDSpecified,
                        bindingID,
                        bindingIDSpecified,
                        roomName,
                        deviceName,
                        addressType,
                        addressTypeSpecified,
                        address});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBindingAdded(string roomNumber, int deviceID, bool deviceIDSpecified, int bindingID, bool bindingIDSpecified, string roomName, string deviceName, AddressType addressType, bool addressTypeSpecified, string address, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BindingAdded", new object[] {
                        roomNumber,
                        deviceID,
                        deviceIDSpecified,
                        bindingID,
                        bindingIDSpecified,
                        roomName,
                        deviceName,
                        addressType,
                        addressTypeSpecified,
                        address}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndBindingAdded(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void BindingAddedAsync(string roomNumber, int deviceID, bool deviceIDSpecified, int bindingID, bool bindingIDSpecified, string roomName, string deviceName, AddressType addressType, bool addressTypeSpecified, string address) {
            this.BindingAddedAsync(roomNumber, deviceID, deviceIDSpecified, bindingID, bindingIDSpecified, roomName, deviceName, addressType, addressTypeSpecified, address, null);
        }
        
        /// <remarks/>
        public void BindingAddedAsync(string roomNumber, int deviceID, bool deviceIDSpecified, int bindingID, bool bindingIDSpecified, string roomName, string deviceName, AddressType addressType, bool addressTypeSpecified, string address, object userState) {
            if ((this.BindingAddedOperationCompleted == null)) {
                this.BindingAddedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBindingAddedOperationCompleted);
            }
            this.InvokeAsync("BindingAdded", new object[] {
                        roomNumber,
                        deviceID,
                        deviceIDSpecified,
                        bindingID,
                        bindingIDSpecified,
                        roomName,
                        deviceName,
                        addressType,
                        addressTypeSpecified,
                        address}, this.BindingAddedOperationCompleted, userState);
        }
        
        private void OnBindingAddedOperationCompleted(object arg) {
            if ((this.BindingAddedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BindingAddedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/BindingRemoved", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void BindingRemoved([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber, int deviceID, [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceIDSpecified, int bindingID, [System.Xml.Serialization.XmlIgnoreAttribute()] bool bindingIDSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deviceName) {
            this.Invoke("BindingRemoved", new object[] {
                        roomNumber,
                        deviceID,
                        deviceIDSpecified,
                        bindingID,
                        bindingIDSpecified,
                        roomName,
                        deviceName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBindingRemoved(string roomNumber, int deviceID, bool deviceIDSpecified, int bindingID, bool bindingIDSpecified, string roomName, string deviceName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BindingRemoved", new object[] {
                        roomNumber,
                        deviceID,
                        deviceIDSpecified,
                        bindingID,
                        bindingIDSpecified,
                        roomName,
                        deviceName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndBindingRemoved(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void BindingRemovedAsync(string roomNumber, int deviceID, bool deviceIDSpecified, int bindingID, bool bindingIDSpecified, string roomName, string deviceName) {
            this.BindingRemovedAsync(roomNumber, deviceID, deviceIDSpecified, bindingID, bindingIDSpecified, roomName, deviceName, null);
        }
        
        /// <remarks/>
        public void BindingRemovedAsync(string roomNumber, int deviceID, bool deviceIDSpecified, int bindingID, bool bindingIDSpecified, string roomName, string deviceName, object userState) {
            if ((this.BindingRemovedOperationCompleted == null)) {
                this.BindingRemovedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBindingRemovedOperationCompleted);
            }
            this.InvokeAsync("BindingRemoved", new object[] {
                        roomNumber,
                        deviceID,
                        deviceIDSpecified,
                        bindingID,
                        bindingIDSpecified,
                        roomName,
                        deviceName}, this.BindingRemovedOperationCompleted, userState);
        }
        
        private void OnBindingRemovedOperationCompleted(object arg) {
            if ((this.BindingRemovedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BindingRemovedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/NotifyControllerResponsive", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void NotifyControllerResponsive([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber) {
            this.Invoke("NotifyControllerResponsive", new object[] {
                        roomNumber});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginNotifyControllerResponsive(string roomNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("NotifyControllerResponsive", new object[] {
                        roomNumber}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndNotifyControllerResponsive(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void NotifyControllerResponsiveAsync(string roomNumber) {
            this.NotifyControllerResponsiveAsync(roomNumber, null);
        }
        
        /// <remarks/>
        public void NotifyControllerResponsiveAsync(string roomNumber, object userState) {
            if ((this.NotifyControllerResponsiveOperationCompleted == null)) {
                this.NotifyControllerResponsiveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNotifyControllerResponsiveOperationCompleted);
            }
            this.InvokeAsync("NotifyControllerResponsive", new object[] {
                        roomNumber}, this.NotifyControllerResponsiveOperationCompleted, userState);
        }
        
        private void OnNotifyControllerResponsiveOperationCompleted(object arg) {
            if ((this.NotifyControllerResponsiveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NotifyControllerResponsiveCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/NotifyAgentInitialized", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void NotifyAgentInitialized([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber, int projectVersion, [System.Xml.Serialization.XmlIgnoreAttribute()] bool projectVersionSpecified) {
            this.Invoke("NotifyAgentInitialized", new object[] {
                        roomNumber,
                        projectVersion,
                        projectVersionSpecified});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginNotifyAgentInitialized(string roomNumber, int projectVersion, bool projectVersionSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("NotifyAgentInitialized", new object[] {
                        roomNumber,
                        projectVersion,
                        projectVersionSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndNotifyAgentInitialized(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void NotifyAgentInitializedAsync(string roomNumber, int projectVersion, bool projectVersionSpecified) {
            this.NotifyAgentInitializedAsync(roomNumber, projectVersion, projectVersionSpecified, null);
        }
        
        /// <remarks/>
        public void NotifyAgentInitializedAsync(string roomNumber, int projectVersion, bool projectVersionSpecified, object userState) {
            if ((this.NotifyAgentInitializedOperationCompleted == null)) {
                this.NotifyAgentInitializedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNotifyAgentInitializedOperationCompleted);
            }
            this.InvokeAsync("NotifyAgentInitialized", new object[] {
                        roomNumber,
                        projectVersion,
                        projectVersionSpecified}, this.NotifyAgentInitializedOperationCompleted, userState);
        }
        
        private void OnNotifyAgentInitializedOperationCompleted(object arg) {
            if ((this.NotifyAgentInitializedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NotifyAgentInitializedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/UpdateAgentLogMessageChanged", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateAgentLogMessageChanged([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string logMessage) {
            this.Invoke("UpdateAgentLogMessageChanged", new object[] {
                        roomNumber,
                        logMessage});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateAgentLogMessageChanged(string roomNumber, string logMessage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAgentLogMessageChanged", new object[] {
                        roomNumber,
                        logMessage}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateAgentLogMessageChanged(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateAgentLogMessageChangedAsync(string roomNumber, string logMessage) {
            this.UpdateAgentLogMessageChangedAsync(roomNumber, logMessage, null);
        }
        
        /// <remarks/>
        public void UpdateAgentLogMessageChangedAsync(string roomNumber, string logMessage, object userState) {
            if ((this.UpdateAgentLogMessageChangedOperationCompleted == null)) {
                this.UpdateAgentLogMessageChangedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAgentLogMessageChangedOperationCompleted);
            }
            this.InvokeAsync("UpdateAgentLogMessageChanged", new object[] {
                        roomNumber,
                        logMessage}, this.UpdateAgentLogMessageChangedOperationCompleted, userState);
        }
        
        private void OnUpdateAgentLogMessageChangedOperationCompleted(object arg) {
            if ((this.UpdateAgentLogMessageChangedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAgentLogMessageChangedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/UpdateAgentStateChanged", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateAgentStateChanged([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber, UpdateAgentState updateAgentState, [System.Xml.Serialization.XmlIgnoreAttribute()] bool updateAgentStateSpecified) {
            this.Invoke("UpdateAgentStateChanged", new object[] {
                        roomNumber,
                        updateAgentState,
                        updateAgentStateSpecified});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateAgentStateChanged(string roomNumber, UpdateAgentState updateAgentState, bool updateAgentStateSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAgentStateChanged", new object[] {
                        roomNumber,
                        updateAgentState,
                        updateAgentStateSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateAgentStateChanged(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateAgentStateChangedAsync(string roomNumber, UpdateAgentState updateAgentState, bool updateAgentStateSpecified) {
            this.UpdateAgentStateChangedAsync(roomNumber, updateAgentState, updateAgentStateSpecified, null);
        }
        
        /// <remarks/>
        public void UpdateAgentStateChangedAsync(string roomNumber, UpdateAgentState updateAgentState, bool updateAgentStateSpecified, object userState) {
            if ((this.UpdateAgentStateChangedOperationCompleted == null)) {
                this.UpdateAgentStateChangedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAgentStateChangedOperationCompleted);
            }
            this.InvokeAsync("UpdateAgentStateChanged", new object[] {
                        roomNumber,
                        updateAgentState,
                        updateAgentStateSpecified}, this.UpdateAgentStateChangedOperationCompleted, userState);
        }
        
        private void OnUpdateAgentStateChangedOperationCompleted(object arg) {
            if ((this.UpdateAgentStateChangedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAgentStateChangedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/UpdateAgentUpdateTakingLongTime", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateAgentUpdateTakingLongTime([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber) {
            this.Invoke("UpdateAgentUpdateTakingLongTime", new object[] {
                        roomNumber});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateAgentUpdateTakingLongTime(string roomNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAgentUpdateTakingLongTime", new object[] {
                        roomNumber}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateAgentUpdateTakingLongTime(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateAgentUpdateTakingLongTimeAsync(string roomNumber) {
            this.UpdateAgentUpdateTakingLongTimeAsync(roomNumber, null);
        }
        
        /// <remarks/>
        public void UpdateAgentUpdateTakingLongTimeAsync(string roomNumber, object userState) {
            if ((this.UpdateAgentUpdateTakingLongTimeOperationCompleted == null)) {
                this.UpdateAgentUpdateTakingLongTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAgentUpdateTakingLongTimeOperationCompleted);
            }
            this.InvokeAsync("UpdateAgentUpdateTakingLongTime", new object[] {
                        roomNumber}, this.UpdateAgentUpdateTakingLongTimeOperationCompleted, userState);
        }
        
        private void OnUpdateAgentUpdateTakingLongTimeOperationCompleted(object arg) {
            if ((this.UpdateAgentUpdateTakingLongTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAgentUpdateTakingLongTimeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/UpdateAgentDownloadedPackagesStatsChanged", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateAgentDownloadedPackagesStatsChanged([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber, int totalPackages, [System.Xml.Serialization.XmlIgnoreAttribute()] bool totalPackagesSpecified, int totalDownloaded, [System.Xml.Serialization.XmlIgnoreAttribute()] bool totalDownloadedSpecified) {
            this.Invoke("UpdateAgentDownloadedPackagesStatsChanged", new object[] {
                        roomNumber,
                        totalPackages,
                        totalPackagesSpecified,
                        totalDownloaded,
                        totalDownloadedSpecified});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateAgentDownloadedPackagesStatsChanged(string roomNumber, int totalPackages, bool totalPackagesSpecified, int totalDownloaded, bool totalDownloadedSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAgentDownloadedPackagesStatsChanged", new object[] {
                        roomNumber,
                        totalPackages,
                        totalPackagesSpecified,
                        totalDownloaded,
                        totalDownloadedSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateAgentDownloadedPackagesStatsChanged(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateAgentDownloadedPackagesStatsChangedAsync(string roomNumber, int totalPackages, bool totalPackagesSpecified, int totalDownloaded, bool totalDownloadedSpecified) {
            this.UpdateAgentDownloadedPackagesStatsChangedAsync(roomNumber, totalPackages, totalPackagesSpecified, totalDownloaded, totalDownloadedSpecified, null);
        }
        
        /// <remarks/>
        public void UpdateAgentDownloadedPackagesStatsChangedAsync(string roomNumber, int totalPackages, bool totalPackagesSpecified, int totalDownloaded, bool totalDownloadedSpecified, object userState) {
            if ((this.UpdateAgentDownloadedPackagesStatsChangedOperationCompleted == null)) {
                this.UpdateAgentDownloadedPackagesStatsChangedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAgentDownloadedPackagesStatsChangedOperationCompleted);
            }
            this.InvokeAsync("UpdateAgentDownloadedPackagesStatsChanged", new object[] {
                        roomNumber,
                        totalPackages,
                        totalPackagesSpecified,
                        totalDownloaded,
                        totalDownloadedSpecified}, this.UpdateAgentDownloadedPackagesStatsChangedOperationCompleted, userState);
        }
        
        private void OnUpdateAgentDownloadedPackagesStatsChangedOperationCompleted(object arg) {
            if ((this.UpdateAgentDownloadedPackagesStatsChangedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAgentDownloadedPackagesStatsChangedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/UpdateAgentPackagesUpdatedChanged", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateAgentPackagesUpdatedChanged([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber, int totalPackages, [System.Xml.Serialization.XmlIgnoreAttribute()] bool totalPackagesSpecified, int updatedPackages, [System.Xml.Serialization.XmlIgnoreAttribute()] bool updatedPackagesSpecified) {
            this.Invoke("UpdateAgentPackagesUpdatedChanged", new object[] {
                        roomNumber,
                        totalPackages,
                        totalPackagesSpecified,
                        updatedPackages,
                        updatedPackagesSpecified});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateAgentPackagesUpdatedChanged(string roomNumber, int totalPackages, bool totalPackagesSpecified, int updatedPackages, bool updatedPackagesSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAgentPackagesUpdatedChanged", new object[] {
                        roomNumber,
                        totalPackages,
                        totalPackagesSpecified,
                        updatedPackages,
                        updatedPackagesSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateAgentPackagesUpdatedChanged(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateAgentPackagesUpdatedChangedAsync(string roomNumber, int totalPackages, bool totalPackagesSpecified, int updatedPackages, bool updatedPackagesSpecified) {
            this.UpdateAgentPackagesUpdatedChangedAsync(roomNumber, totalPackages, totalPackagesSpecified, updatedPackages, updatedPackagesSpecified, null);
        }
        
        /// <remarks/>
        public void UpdateAgentPackagesUpdatedChangedAsync(string roomNumber, int totalPackages, bool totalPackagesSpecified, int updatedPackages, bool updatedPackagesSpecified, object userState) {
            if ((this.UpdateAgentPackagesUpdatedChangedOperationCompleted == null)) {
                this.UpdateAgentPackagesUpdatedChangedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAgentPackagesUpdatedChangedOperationCompleted);
            }
            this.InvokeAsync("UpdateAgentPackagesUpdatedChanged", new object[] {
                        roomNumber,
                        totalPackages,
                        totalPackagesSpecified,
                        updatedPackages,
                        updatedPackagesSpecified}, this.UpdateAgentPackagesUpdatedChangedOperationCompleted, userState);
        }
        
        private void OnUpdateAgentPackagesUpdatedChangedOperationCompleted(object arg) {
            if ((this.UpdateAgentPackagesUpdatedChangedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAgentPackagesUpdatedChangedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/UpdateAgentSoftwareDeviceStatusChanged", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateAgentSoftwareDeviceStatusChanged([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] DeviceUpdateInfo deviceUpdateInfo) {
            this.Invoke("UpdateAgentSoftwareDeviceStatusChanged", new object[] {
                        roomNumber,
                        deviceUpdateInfo});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateAgentSoftwareDeviceStatusChanged(string roomNumber, DeviceUpdateInfo deviceUpdateInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAgentSoftwareDeviceStatusChanged", new object[] {
                        roomNumber,
                        deviceUpdateInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateAgentSoftwareDeviceStatusChanged(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateAgentSoftwareDeviceStatusChangedAsync(string roomNumber, DeviceUpdateInfo deviceUpdateInfo) {
            this.UpdateAgentSoftwareDeviceStatusChangedAsync(roomNumber, deviceUpdateInfo, null);
        }
        
        /// <remarks/>
        public void UpdateAgentSoftwareDeviceStatusChangedAsync(string roomNumber, DeviceUpdateInfo deviceUpdateInfo, object userState) {
            if ((this.UpdateAgentSoftwareDeviceStatusChangedOperationCompleted == null)) {
                this.UpdateAgentSoftwareDeviceStatusChangedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAgentSoftwareDeviceStatusChangedOperationCompleted);
            }
            this.InvokeAsync("UpdateAgentSoftwareDeviceStatusChanged", new object[] {
                        roomNumber,
                        deviceUpdateInfo}, this.UpdateAgentSoftwareDeviceStatusChangedOperationCompleted, userState);
        }
        
        private void OnUpdateAgentSoftwareDeviceStatusChangedOperationCompleted(object arg) {
            if ((this.UpdateAgentSoftwareDeviceStatusChangedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAgentSoftwareDeviceStatusChangedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/UpdateAgentSoftwareDevicesStatusChanged", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateAgentSoftwareDevicesStatusChanged([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] DeviceUpdateInfo[] deviceUpdateInfo) {
            this.Invoke("UpdateAgentSoftwareDevicesStatusChanged", new object[] {
                        roomNumber,
                        deviceUpdateInfo});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateAgentSoftwareDevicesStatusChanged(string roomNumber, DeviceUpdateInfo[] deviceUpdateInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAgentSoftwareDevicesStatusChanged", new object[] {
                        roomNumber,
                        deviceUpdateInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateAgentSoftwareDevicesStatusChanged(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateAgentSoftwareDevicesStatusChangedAsync(string roomNumber, DeviceUpdateInfo[] deviceUpdateInfo) {
            this.UpdateAgentSoftwareDevicesStatusChangedAsync(roomNumber, deviceUpdateInfo, null);
        }
        
        /// <remarks/>
        public void UpdateAgentSoftwareDevicesStatusChangedAsync(string roomNumber, DeviceUpdateInfo[] deviceUpdateInfo, object userState) {
            if ((this.UpdateAgentSoftwareDevicesStatusChangedOperationCompleted == null)) {
                this.UpdateAgentSoftwareDevicesStatusChangedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAgentSoftwareDevicesStatusChangedOperationCompleted);
            }
            this.InvokeAsync("UpdateAgentSoftwareDevicesStatusChanged", new object[] {
                        roomNumber,
                        deviceUpdateInfo}, this.UpdateAgentSoftwareDevicesStatusChangedOperationCompleted, userState);
        }
        
        private void OnUpdateAgentSoftwareDevicesStatusChangedOperationCompleted(object arg) {
            if ((this.UpdateAgentSoftwareDevicesStatusChangedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAgentSoftwareDevicesStatusChangedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/UpdateAgentDirectorUpdateStarting", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateAgentDirectorUpdateStarting([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber) {
            this.Invoke("UpdateAgentDirectorUpdateStarting", new object[] {
                        roomNumber});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateAgentDirectorUpdateStarting(string roomNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAgentDirectorUpdateStarting", new object[] {
                        roomNumber}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateAgentDirectorUpdateStarting(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateAgentDirectorUpdateStartingAsync(string roomNumber) {
            this.UpdateAgentDirectorUpdateStartingAsync(roomNumber, null);
        }
        
        /// <remarks/>
        public void UpdateAgentDirectorUpdateStartingAsync(string roomNumber, object userState) {
            if ((this.UpdateAgentDirectorUpdateStartingOperationCompleted == null)) {
                this.UpdateAgentDirectorUpdateStartingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAgentDirectorUpdateStartingOperationCompleted);
            }
            this.InvokeAsync("UpdateAgentDirectorUpdateStarting", new object[] {
                        roomNumber}, this.UpdateAgentDirectorUpdateStartingOperationCompleted, userState);
        }
        
        private void OnUpdateAgentDirectorUpdateStartingOperationCompleted(object arg) {
            if ((this.UpdateAgentDirectorUpdateStartingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAgentDirectorUpdateStartingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/FirmwareDeviceVersionChanged", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void FirmwareDeviceVersionChanged([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber, int deviceID, [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceIDSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deviceName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string version) {
            this.Invoke("FirmwareDeviceVersionChanged", new object[] {
                        roomNumber,
                        deviceID,
                        deviceIDSpecified,
                        roomName,
                        deviceName,
                        version});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFirmwareDeviceVersionChanged(string roomNumber, int deviceID, bool deviceIDSpecified, string roomName, string deviceName, string version, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FirmwareDeviceVersionChanged", new object[] {
                        roomNumber,
                        deviceID,
                        deviceIDSpecified,
                        roomName,
                        deviceName,
                        version}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndFirmwareDeviceVersionChanged(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void FirmwareDeviceVersionChangedAsync(string roomNumber, int deviceID, bool deviceIDSpecified, string roomName, string deviceName, string version) {
            this.FirmwareDeviceVersionChangedAsync(roomNumber, deviceID, deviceIDSpecified, roomName, deviceName, version, null);
        }
        
        /// <remarks/>
        public void FirmwareDeviceVersionChangedAsync(string roomNumber, int deviceID, bool deviceIDSpecified, string roomName, string deviceName, string version, object userState) {
            if ((this.FirmwareDeviceVersionChangedOperationCompleted == null)) {
                this.FirmwareDeviceVersionChangedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFirmwareDeviceVersionChangedOperationCompleted);
            }
            this.InvokeAsync("FirmwareDeviceVersionChanged", new object[] {
                        roomNumber,
                        deviceID,
                        deviceIDSpecified,
                        roomName,
                        deviceName,
                        version}, this.FirmwareDeviceVersionChangedOperationCompleted, userState);
        }
        
        private void OnFirmwareDeviceVersionChangedOperationCompleted(object arg) {
            if ((this.FirmwareDeviceVersionChangedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FirmwareDeviceVersionChangedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://QuasarioSchema/HospitalityAgent/SysmanResponse", RequestNamespace="http://QuasarioSchema", ResponseNamespace="http://QuasarioSchema", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SysmanResponse([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomNumber, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string commandID, int deviceID, [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceIDSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string response) {
            this.Invoke("SysmanResponse", new object[] {
                        roomNumber,
                        commandID,
                        deviceID,
                        deviceIDSpecified,
                        response});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSysmanResponse(string roomNumber, string commandID, int deviceID, bool deviceIDSpecified, string response, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SysmanResponse", new object[] {
                        roomNumber,
                        commandID,
                        deviceID,
                        deviceIDSpecified,
                        response}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSysmanResponse(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SysmanResponseAsync(string roomNumber, string commandID, int deviceID, bool deviceIDSpecified, string response) {
            this.SysmanResponseAsync(roomNumber, commandID, deviceID, deviceIDSpecified, response, null);
        }
        
        /// <remarks/>
        public void SysmanResponseAsync(string roomNumber, string commandID, int deviceID, bool deviceIDSpecified, string response, object userState) {
            if ((this.SysmanResponseOperationCompleted == null)) {
                this.SysmanResponseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSysmanResponseOperationCompleted);
            }
            this.InvokeAsync("SysmanResponse", new object[] {
                        roomNumber,
                        commandID,
                        deviceID,
                        deviceIDSpecified,
                        response}, this.SysmanResponseOperationCompleted, userState);
        }
        
        private void OnSysmanResponseOperationCompleted(object arg) {
            if ((this.SysmanResponseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SysmanResponseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
