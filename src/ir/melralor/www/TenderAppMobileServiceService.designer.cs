namespace Melralor.ir.ir.melralor.www {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TenderAppMobileServiceBinding", Namespace="http://www.melralor.example/com/TenderAppService.php")]
    public class TenderAppMobileServiceService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback UserRegisterStep1OperationCompleted;
        
        private System.Threading.SendOrPostCallback UserRegisterStep2OperationCompleted;
        
        private System.Threading.SendOrPostCallback ReNewServiceOperationCompleted;
        
        private System.Threading.SendOrPostCallback ContactUsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CountryUnitedListOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback OnlineDataVersion8OperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterPackageListOperationCompleted;
        
        private System.Threading.SendOrPostCallback MonagheseCategoryListOperationCompleted;
        
        private System.Threading.SendOrPostCallback MonagheseCategorySubCategoryListOperationCompleted;
        
        private System.Threading.SendOrPostCallback CategorySubCategoryListWithFavOperationCompleted;
        
        private System.Threading.SendOrPostCallback MozayedeCategorySubCategoryListOperationCompleted;
        
        private System.Threading.SendOrPostCallback MozayedeCategoryListOperationCompleted;
        
        private System.Threading.SendOrPostCallback MonagheseSubCategoryListOperationCompleted;
        
        private System.Threading.SendOrPostCallback MozayedeSubCategoryListOperationCompleted;
        
        private System.Threading.SendOrPostCallback CompanyListOperationCompleted;
        
        private System.Threading.SendOrPostCallback CompanyListFullOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetMobileNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchMonaghese_EstelamBahaOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEstelamBahaListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMonagheseListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchMozayedeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMozayedeListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFavListOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddToFavOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveFromFavOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddCategoryToFavOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveCategoryFromFavOperationCompleted;
        
        private System.Threading.SendOrPostCallback DetailMonaghese_EstelamBahaOperationCompleted;
        
        private System.Threading.SendOrPostCallback DetailMozayedeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNerkhOperationCompleted;
        
        private System.Threading.SendOrPostCallback MonagheseFavoriteCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback FavoriteCategorysListWithCountOfUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback AllFavoriteTotalCountOfUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback MonagheseMozayedehFavoriteTotalCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback MonagheseMozayedehEstelamFavoriteTotalCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback MozayedeFavoriteCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback EstelamFavoriteCountOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public TenderAppMobileServiceService() {
            this.Url = System.Environment.GetEnvironmentVariable("TENDERAPP_URL") ?? "http://www.melralor.example/com/TenderAppService.php";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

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
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event UserRegisterStep1CompletedEventHandler UserRegisterStep1Completed;
        
        public event UserRegisterStep2CompletedEventHandler UserRegisterStep2Completed;
        
        public event ReNewServiceCompletedEventHandler ReNewServiceCompleted;
        
        public event ContactUsCompletedEventHandler ContactUsCompleted;
        
        public event CountryUnitedListCompletedEventHandler CountryUnitedListCompleted;
        
        public event UserLoginCompletedEventHandler UserLoginCompleted;
        
        public event OnlineDataVersion8CompletedEventHandler OnlineDataVersion8Completed;
        
        public event RegisterPackageListCompletedEventHandler RegisterPackageListCompleted;
        
        public event MonagheseCategoryListCompletedEventHandler MonagheseCategoryListCompleted;
        
        public event MonagheseCategorySubCategoryListCompletedEventHandler MonagheseCategorySubCategoryListCompleted;
        
        public event CategorySubCategoryListWithFavCompletedEventHandler CategorySubCategoryListWithFavCompleted;
        
        public event MozayedeCategorySubCategoryListCompletedEventHandler MozayedeCategorySubCategoryListCompleted;
        
        public event MozayedeCategoryListCompletedEventHandler MozayedeCategoryListCompleted;
        
        public event MonagheseSubCategoryListCompletedEventHandler MonagheseSubCategoryListCompleted;
        
        public event MozayedeSubCategoryListCompletedEventHandler MozayedeSubCategoryListCompleted;
        
        public event CompanyListCompletedEventHandler CompanyListCompleted;
        
        public event CompanyListFullCompletedEventHandler CompanyListFullCompleted;
        
        public event SetMobileNumberCompletedEventHandler SetMobileNumberCompleted;
        
        public event SearchMonaghese_EstelamBahaCompletedEventHandler SearchMonaghese_EstelamBahaCompleted;
        
        public event GetEstelamBahaListCompletedEventHandler GetEstelamBahaListCompleted;
        
        public event GetMonagheseListCompletedEventHandler GetMonagheseListCompleted;
        
        public event SearchMozayedeCompletedEventHandler SearchMozayedeCompleted;
        
        public event GetMozayedeListCompletedEventHandler GetMozayedeListCompleted;
        
        public event GetFavListCompletedEventHandler GetFavListCompleted;
        
        public event AddToFavCompletedEventHandler AddToFavCompleted;
        
        public event RemoveFromFavCompletedEventHandler RemoveFromFavCompleted;
        
        public event AddCategoryToFavCompletedEventHandler AddCategoryToFavCompleted;
        
        public event RemoveCategoryFromFavCompletedEventHandler RemoveCategoryFromFavCompleted;
        
        public event DetailMonaghese_EstelamBahaCompletedEventHandler DetailMonaghese_EstelamBahaCompleted;
        
        public event DetailMozayedeCompletedEventHandler DetailMozayedeCompleted;
        
        public event GetNerkhCompletedEventHandler GetNerkhCompleted;
        
        public event MonagheseFavoriteCountCompletedEventHandler MonagheseFavoriteCountCompleted;
        
        public event FavoriteCategorysListWithCountOfUserCompletedEventHandler FavoriteCategorysListWithCountOfUserCompleted;
        
        public event AllFavoriteTotalCountOfUserCompletedEventHandler AllFavoriteTotalCountOfUserCompleted;
        
        public event MonagheseMozayedehFavoriteTotalCountCompletedEventHandler MonagheseMozayedehFavoriteTotalCountCompleted;
        
        public event MonagheseMozayedehEstelamFavoriteTotalCountCompletedEventHandler MonagheseMozayedehEstelamFavoriteTotalCountCompleted;
        
        public event MozayedeFavoriteCountCompletedEventHandler MozayedeFavoriteCountCompleted;
        
        public event EstelamFavoriteCountCompletedEventHandler EstelamFavoriteCountCompleted;


        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#UserRegisterStep1", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string UserRegisterStep1(string company, string name, string mob) {
            object[] results = this.Invoke("UserRegisterStep1", new object[] {
                        company,
                        name,
                        mob});
            return ((string)(results[0]));
        }
        
        public void UserRegisterStep1Async(string company, string name, string mob) {
            this.UserRegisterStep1Async(company, name, mob, null);
        }
        
        public void UserRegisterStep1Async(string company, string name, string mob, object userState) {
            if ((this.UserRegisterStep1OperationCompleted == null)) {
                this.UserRegisterStep1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserRegisterStep1OperationCompleted);
            }
            this.InvokeAsync("UserRegisterStep1", new object[] {
                        company,
                        name,
                        mob}, this.UserRegisterStep1OperationCompleted, userState);
        }
        
        private void OnUserRegisterStep1OperationCompleted(object arg) {
            if ((this.UserRegisterStep1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserRegisterStep1Completed(this, new UserRegisterStep1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#UserRegisterStep2", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string UserRegisterStep2(string registerid, string packageid) {
            object[] results = this.Invoke("UserRegisterStep2", new object[] {
                        registerid,
                        packageid});
            return ((string)(results[0]));
        }
        
        public void UserRegisterStep2Async(string registerid, string packageid) {
            this.UserRegisterStep2Async(registerid, packageid, null);
        }
        
        public void UserRegisterStep2Async(string registerid, string packageid, object userState) {
            if ((this.UserRegisterStep2OperationCompleted == null)) {
                this.UserRegisterStep2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserRegisterStep2OperationCompleted);
            }
            this.InvokeAsync("UserRegisterStep2", new object[] {
                        registerid,
                        packageid}, this.UserRegisterStep2OperationCompleted, userState);
        }
        
        private void OnUserRegisterStep2OperationCompleted(object arg) {
            if ((this.UserRegisterStep2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserRegisterStep2Completed(this, new UserRegisterStep2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#ReNewService", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string ReNewService(string user, string encoded_token, string name, string tel, string duration) {
            object[] results = this.Invoke("ReNewService", new object[] {
                        user,
                        encoded_token,
                        name,
                        tel,
                        duration});
            return ((string)(results[0]));
        }
        
        public void ReNewServiceAsync(string user, string encoded_token, string name, string tel, string duration) {
            this.ReNewServiceAsync(user, encoded_token, name, tel, duration, null);
        }
        
        public void ReNewServiceAsync(string user, string encoded_token, string name, string tel, string duration, object userState) {
            if ((this.ReNewServiceOperationCompleted == null)) {
                this.ReNewServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReNewServiceOperationCompleted);
            }
            this.InvokeAsync("ReNewService", new object[] {
                        user,
                        encoded_token,
                        name,
                        tel,
                        duration}, this.ReNewServiceOperationCompleted, userState);
        }
        
        private void OnReNewServiceOperationCompleted(object arg) {
            if ((this.ReNewServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReNewServiceCompleted(this, new ReNewServiceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#ContactUs", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string ContactUs(string name, string tel, string message, string user) {
            object[] results = this.Invoke("ContactUs", new object[] {
                        name,
                        tel,
                        message,
                        user});
            return ((string)(results[0]));
        }
        
        public void ContactUsAsync(string name, string tel, string message, string user) {
            this.ContactUsAsync(name, tel, message, user, null);
        }
        
        public void ContactUsAsync(string name, string tel, string message, string user, object userState) {
            if ((this.ContactUsOperationCompleted == null)) {
                this.ContactUsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnContactUsOperationCompleted);
            }
            this.InvokeAsync("ContactUs", new object[] {
                        name,
                        tel,
                        message,
                        user}, this.ContactUsOperationCompleted, userState);
        }
        
        private void OnContactUsOperationCompleted(object arg) {
            if ((this.ContactUsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ContactUsCompleted(this, new ContactUsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#CountryUnitedList", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string CountryUnitedList() {
            object[] results = this.Invoke("CountryUnitedList", new object[0]);
            return ((string)(results[0]));
        }
        
        public void CountryUnitedListAsync() {
            this.CountryUnitedListAsync(null);
        }
        
        public void CountryUnitedListAsync(object userState) {
            if ((this.CountryUnitedListOperationCompleted == null)) {
                this.CountryUnitedListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCountryUnitedListOperationCompleted);
            }
            this.InvokeAsync("CountryUnitedList", new object[0], this.CountryUnitedListOperationCompleted, userState);
        }
        
        private void OnCountryUnitedListOperationCompleted(object arg) {
            if ((this.CountryUnitedListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CountryUnitedListCompleted(this, new CountryUnitedListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#UserLogin", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string UserLogin(string user, string pass) {
            object[] results = this.Invoke("UserLogin", new object[] {
                        user,
                        pass});
            return ((string)(results[0]));
        }
        
        public void UserLoginAsync(string user, string pass) {
            this.UserLoginAsync(user, pass, null);
        }
        
        public void UserLoginAsync(string user, string pass, object userState) {
            if ((this.UserLoginOperationCompleted == null)) {
                this.UserLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserLoginOperationCompleted);
            }
            this.InvokeAsync("UserLogin", new object[] {
                        user,
                        pass}, this.UserLoginOperationCompleted, userState);
        }
        
        private void OnUserLoginOperationCompleted(object arg) {
            if ((this.UserLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserLoginCompleted(this, new UserLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#OnlineDataVersion8", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string OnlineDataVersion8() {
            object[] results = this.Invoke("OnlineDataVersion8", new object[0]);
            return ((string)(results[0]));
        }
        
        public void OnlineDataVersion8Async() {
            this.OnlineDataVersion8Async(null);
        }
        
        public void OnlineDataVersion8Async(object userState) {
            if ((this.OnlineDataVersion8OperationCompleted == null)) {
                this.OnlineDataVersion8OperationCompleted = new System.Threading.SendOrPostCallback(this.OnOnlineDataVersion8OperationCompleted);
            }
            this.InvokeAsync("OnlineDataVersion8", new object[0], this.OnlineDataVersion8OperationCompleted, userState);
        }
        
        private void OnOnlineDataVersion8OperationCompleted(object arg) {
            if ((this.OnlineDataVersion8Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OnlineDataVersion8Completed(this, new OnlineDataVersion8CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#RegisterPackageList", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string RegisterPackageList() {
            object[] results = this.Invoke("RegisterPackageList", new object[0]);
            return ((string)(results[0]));
        }
        
        public void RegisterPackageListAsync() {
            this.RegisterPackageListAsync(null);
        }
        
        public void RegisterPackageListAsync(object userState) {
            if ((this.RegisterPackageListOperationCompleted == null)) {
                this.RegisterPackageListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterPackageListOperationCompleted);
            }
            this.InvokeAsync("RegisterPackageList", new object[0], this.RegisterPackageListOperationCompleted, userState);
        }
        
        private void OnRegisterPackageListOperationCompleted(object arg) {
            if ((this.RegisterPackageListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterPackageListCompleted(this, new RegisterPackageListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#MonagheseCategoryList", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string MonagheseCategoryList() {
            object[] results = this.Invoke("MonagheseCategoryList", new object[0]);
            return ((string)(results[0]));
        }
        
        public void MonagheseCategoryListAsync() {
            this.MonagheseCategoryListAsync(null);
        }
        
        public void MonagheseCategoryListAsync(object userState) {
            if ((this.MonagheseCategoryListOperationCompleted == null)) {
                this.MonagheseCategoryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMonagheseCategoryListOperationCompleted);
            }
            this.InvokeAsync("MonagheseCategoryList", new object[0], this.MonagheseCategoryListOperationCompleted, userState);
        }
        
        private void OnMonagheseCategoryListOperationCompleted(object arg) {
            if ((this.MonagheseCategoryListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MonagheseCategoryListCompleted(this, new MonagheseCategoryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#MonagheseCategorySubCategoryList", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string MonagheseCategorySubCategoryList() {
            object[] results = this.Invoke("MonagheseCategorySubCategoryList", new object[0]);
            return ((string)(results[0]));
        }
        
        public void MonagheseCategorySubCategoryListAsync() {
            this.MonagheseCategorySubCategoryListAsync(null);
        }
        
        public void MonagheseCategorySubCategoryListAsync(object userState) {
            if ((this.MonagheseCategorySubCategoryListOperationCompleted == null)) {
                this.MonagheseCategorySubCategoryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMonagheseCategorySubCategoryListOperationCompleted);
            }
            this.InvokeAsync("MonagheseCategorySubCategoryList", new object[0], this.MonagheseCategorySubCategoryListOperationCompleted, userState);
        }
        
        private void OnMonagheseCategorySubCategoryListOperationCompleted(object arg) {
            if ((this.MonagheseCategorySubCategoryListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MonagheseCategorySubCategoryListCompleted(this, new MonagheseCategorySubCategoryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#CategorySubCategoryListWithFav", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string CategorySubCategoryListWithFav(string encoded_token, int type) {
            object[] results = this.Invoke("CategorySubCategoryListWithFav", new object[] {
                        encoded_token,
                        type});
            return ((string)(results[0]));
        }
        
        public void CategorySubCategoryListWithFavAsync(string encoded_token, int type) {
            this.CategorySubCategoryListWithFavAsync(encoded_token, type, null);
        }
        
        public void CategorySubCategoryListWithFavAsync(string encoded_token, int type, object userState) {
            if ((this.CategorySubCategoryListWithFavOperationCompleted == null)) {
                this.CategorySubCategoryListWithFavOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCategorySubCategoryListWithFavOperationCompleted);
            }
            this.InvokeAsync("CategorySubCategoryListWithFav", new object[] {
                        encoded_token,
                        type}, this.CategorySubCategoryListWithFavOperationCompleted, userState);
        }
        
        private void OnCategorySubCategoryListWithFavOperationCompleted(object arg) {
            if ((this.CategorySubCategoryListWithFavCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CategorySubCategoryListWithFavCompleted(this, new CategorySubCategoryListWithFavCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#MozayedeCategorySubCategoryList", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string MozayedeCategorySubCategoryList() {
            object[] results = this.Invoke("MozayedeCategorySubCategoryList", new object[0]);
            return ((string)(results[0]));
        }
        
        public void MozayedeCategorySubCategoryListAsync() {
            this.MozayedeCategorySubCategoryListAsync(null);
        }
        
        public void MozayedeCategorySubCategoryListAsync(object userState) {
            if ((this.MozayedeCategorySubCategoryListOperationCompleted == null)) {
                this.MozayedeCategorySubCategoryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMozayedeCategorySubCategoryListOperationCompleted);
            }
            this.InvokeAsync("MozayedeCategorySubCategoryList", new object[0], this.MozayedeCategorySubCategoryListOperationCompleted, userState);
        }
        
        private void OnMozayedeCategorySubCategoryListOperationCompleted(object arg) {
            if ((this.MozayedeCategorySubCategoryListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MozayedeCategorySubCategoryListCompleted(this, new MozayedeCategorySubCategoryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#MozayedeCategoryList", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string MozayedeCategoryList() {
            object[] results = this.Invoke("MozayedeCategoryList", new object[0]);
            return ((string)(results[0]));
        }
        
        public void MozayedeCategoryListAsync() {
            this.MozayedeCategoryListAsync(null);
        }
        
        public void MozayedeCategoryListAsync(object userState) {
            if ((this.MozayedeCategoryListOperationCompleted == null)) {
                this.MozayedeCategoryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMozayedeCategoryListOperationCompleted);
            }
            this.InvokeAsync("MozayedeCategoryList", new object[0], this.MozayedeCategoryListOperationCompleted, userState);
        }
        
        private void OnMozayedeCategoryListOperationCompleted(object arg) {
            if ((this.MozayedeCategoryListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MozayedeCategoryListCompleted(this, new MozayedeCategoryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#MonagheseSubCategoryList", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string MonagheseSubCategoryList(int parent_id) {
            object[] results = this.Invoke("MonagheseSubCategoryList", new object[] {
                        parent_id});
            return ((string)(results[0]));
        }
        
        public void MonagheseSubCategoryListAsync(int parent_id) {
            this.MonagheseSubCategoryListAsync(parent_id, null);
        }
        
        public void MonagheseSubCategoryListAsync(int parent_id, object userState) {
            if ((this.MonagheseSubCategoryListOperationCompleted == null)) {
                this.MonagheseSubCategoryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMonagheseSubCategoryListOperationCompleted);
            }
            this.InvokeAsync("MonagheseSubCategoryList", new object[] {
                        parent_id}, this.MonagheseSubCategoryListOperationCompleted, userState);
        }
        
        private void OnMonagheseSubCategoryListOperationCompleted(object arg) {
            if ((this.MonagheseSubCategoryListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MonagheseSubCategoryListCompleted(this, new MonagheseSubCategoryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#MozayedeSubCategoryList", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string MozayedeSubCategoryList(int parent_id) {
            object[] results = this.Invoke("MozayedeSubCategoryList", new object[] {
                        parent_id});
            return ((string)(results[0]));
        }
        
        public void MozayedeSubCategoryListAsync(int parent_id) {
            this.MozayedeSubCategoryListAsync(parent_id, null);
        }
        
        public void MozayedeSubCategoryListAsync(int parent_id, object userState) {
            if ((this.MozayedeSubCategoryListOperationCompleted == null)) {
                this.MozayedeSubCategoryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMozayedeSubCategoryListOperationCompleted);
            }
            this.InvokeAsync("MozayedeSubCategoryList", new object[] {
                        parent_id}, this.MozayedeSubCategoryListOperationCompleted, userState);
        }
        
        private void OnMozayedeSubCategoryListOperationCompleted(object arg) {
            if ((this.MozayedeSubCategoryListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MozayedeSubCategoryListCompleted(this, new MozayedeSubCategoryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#CompanyList", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string CompanyList(string search, int count) {
            object[] results = this.Invoke("CompanyList", new object[] {
                        search,
                        count});
            return ((string)(results[0]));
        }
        
        public void CompanyListAsync(string search, int count) {
            this.CompanyListAsync(search, count, null);
        }
        
        public void CompanyListAsync(string search, int count, object userState) {
            if ((this.CompanyListOperationCompleted == null)) {
                this.CompanyListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCompanyListOperationCompleted);
            }
            this.InvokeAsync("CompanyList", new object[] {
                        search,
                        count}, this.CompanyListOperationCompleted, userState);
        }
        
        private void OnCompanyListOperationCompleted(object arg) {
            if ((this.CompanyListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CompanyListCompleted(this, new CompanyListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#CompanyListFull", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string CompanyListFull() {
            object[] results = this.Invoke("CompanyListFull", new object[0]);
            return ((string)(results[0]));
        }
        
        public void CompanyListFullAsync() {
            this.CompanyListFullAsync(null);
        }
        
        public void CompanyListFullAsync(object userState) {
            if ((this.CompanyListFullOperationCompleted == null)) {
                this.CompanyListFullOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCompanyListFullOperationCompleted);
            }
            this.InvokeAsync("CompanyListFull", new object[0], this.CompanyListFullOperationCompleted, userState);
        }
        
        private void OnCompanyListFullOperationCompleted(object arg) {
            if ((this.CompanyListFullCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CompanyListFullCompleted(this, new CompanyListFullCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#SetMobileNumber", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public int SetMobileNumber(string mob_number, string os_name, string os_version) {
            object[] results = this.Invoke("SetMobileNumber", new object[] {
                        mob_number,
                        os_name,
                        os_version});
            return ((int)(results[0]));
        }
        
        public void SetMobileNumberAsync(string mob_number, string os_name, string os_version) {
            this.SetMobileNumberAsync(mob_number, os_name, os_version, null);
        }
        
        public void SetMobileNumberAsync(string mob_number, string os_name, string os_version, object userState) {
            if ((this.SetMobileNumberOperationCompleted == null)) {
                this.SetMobileNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetMobileNumberOperationCompleted);
            }
            this.InvokeAsync("SetMobileNumber", new object[] {
                        mob_number,
                        os_name,
                        os_version}, this.SetMobileNumberOperationCompleted, userState);
        }
        
        private void OnSetMobileNumberOperationCompleted(object arg) {
            if ((this.SetMobileNumberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetMobileNumberCompleted(this, new SetMobileNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#SearchMonaghese_EstelamBaha", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string SearchMonaghese_EstelamBaha(int only_estelam, int page, int row, string category_id, string subcategory_id, string country_united_id, string keyword, int state, int company_id, string company_name, string date, int irantender_id, string encoded_token) {
            object[] results = this.Invoke("SearchMonaghese_EstelamBaha", new object[] {
                        only_estelam,
                        page,
                        row,
                        category_id,
                        subcategory_id,
                        country_united_id,
                        keyword,
                        state,
                        company_id,
                        company_name,
                        date,
                        irantender_id,
                        encoded_token});
            return ((string)(results[0]));
        }
        
        public void SearchMonaghese_EstelamBahaAsync(int only_estelam, int page, int row, string category_id, string subcategory_id, string country_united_id, string keyword, int state, int company_id, string company_name, string date, int irantender_id, string encoded_token) {
            this.SearchMonaghese_EstelamBahaAsync(only_estelam, page, row, category_id, subcategory_id, country_united_id, keyword, state, company_id, company_name, date, irantender_id, encoded_token, null);
        }
        
        public void SearchMonaghese_EstelamBahaAsync(int only_estelam, int page, int row, string category_id, string subcategory_id, string country_united_id, string keyword, int state, int company_id, string company_name, string date, int irantender_id, string encoded_token, object userState) {
            if ((this.SearchMonaghese_EstelamBahaOperationCompleted == null)) {
                this.SearchMonaghese_EstelamBahaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchMonaghese_EstelamBahaOperationCompleted);
            }
            this.InvokeAsync("SearchMonaghese_EstelamBaha", new object[] {
                        only_estelam,
                        page,
                        row,
                        category_id,
                        subcategory_id,
                        country_united_id,
                        keyword,
                        state,
                        company_id,
                        company_name,
                        date,
                        irantender_id,
                        encoded_token}, this.SearchMonaghese_EstelamBahaOperationCompleted, userState);
        }
        
        private void OnSearchMonaghese_EstelamBahaOperationCompleted(object arg) {
            if ((this.SearchMonaghese_EstelamBahaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchMonaghese_EstelamBahaCompleted(this, new SearchMonaghese_EstelamBahaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#GetEstelamBahaList", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetEstelamBahaList(int page, int row, string encoded_token) {
            object[] results = this.Invoke("GetEstelamBahaList", new object[] {
                        page,
                        row,
                        encoded_token});
            return ((string)(results[0]));
        }
        
        public void GetEstelamBahaListAsync(int page, int row, string encoded_token) {
            this.GetEstelamBahaListAsync(page, row, encoded_token, null);
        }
        
        public void GetEstelamBahaListAsync(int page, int row, string encoded_token, object userState) {
            if ((this.GetEstelamBahaListOperationCompleted == null)) {
                this.GetEstelamBahaListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEstelamBahaListOperationCompleted);
            }
            this.InvokeAsync("GetEstelamBahaList", new object[] {
                        page,
                        row,
                        encoded_token}, this.GetEstelamBahaListOperationCompleted, userState);
        }
        
        private void OnGetEstelamBahaListOperationCompleted(object arg) {
            if ((this.GetEstelamBahaListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEstelamBahaListCompleted(this, new GetEstelamBahaListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#GetMonagheseList", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetMonagheseList(int page, int row, string encoded_token) {
            object[] results = this.Invoke("GetMonagheseList", new object[] {
                        page,
                        row,
                        encoded_token});
            return ((string)(results[0]));
        }
        
        public void GetMonagheseListAsync(int page, int row, string encoded_token) {
            this.GetMonagheseListAsync(page, row, encoded_token, null);
        }
        
        public void GetMonagheseListAsync(int page, int row, string encoded_token, object userState) {
            if ((this.GetMonagheseListOperationCompleted == null)) {
                this.GetMonagheseListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMonagheseListOperationCompleted);
            }
            this.InvokeAsync("GetMonagheseList", new object[] {
                        page,
                        row,
                        encoded_token}, this.GetMonagheseListOperationCompleted, userState);
        }
        
        private void OnGetMonagheseListOperationCompleted(object arg) {
            if ((this.GetMonagheseListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMonagheseListCompleted(this, new GetMonagheseListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#SearchMozayede", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string SearchMozayede(int page, int row, string category_id, string subcategory_id, string country_united_id, string keyword, int state, int company_id, string company_name, string date, int irantender_id, string encoded_token) {
            object[] results = this.Invoke("SearchMozayede", new object[] {
                        page,
                        row,
                        category_id,
                        subcategory_id,
                        country_united_id,
                        keyword,
                        state,
                        company_id,
                        company_name,
                        date,
                        irantender_id,
                        encoded_token});
            return ((string)(results[0]));
        }
        
        public void SearchMozayedeAsync(int page, int row, string category_id, string subcategory_id, string country_united_id, string keyword, int state, int company_id, string company_name, string date, int irantender_id, string encoded_token) {
            this.SearchMozayedeAsync(page, row, category_id, subcategory_id, country_united_id, keyword, state, company_id, company_name, date, irantender_id, encoded_token, null);
        }
        
        public void SearchMozayedeAsync(int page, int row, string category_id, string subcategory_id, string country_united_id, string keyword, int state, int company_id, string company_name, string date, int irantender_id, string encoded_token, object userState) {
            if ((this.SearchMozayedeOperationCompleted == null)) {
                this.SearchMozayedeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchMozayedeOperationCompleted);
            }
            this.InvokeAsync("SearchMozayede", new object[] {
                        page,
                        row,
                        category_id,
                        subcategory_id,
                        country_united_id,
                        keyword,
                        state,
                        company_id,
                        company_name,
                        date,
                        irantender_id,
                        encoded_token}, this.SearchMozayedeOperationCompleted, userState);
        }
        
        private void OnSearchMozayedeOperationCompleted(object arg) {
            if ((this.SearchMozayedeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchMozayedeCompleted(this, new SearchMozayedeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#GetMozayedeList", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetMozayedeList(int page, int row, string encoded_token) {
            object[] results = this.Invoke("GetMozayedeList", new object[] {
                        page,
                        row,
                        encoded_token});
            return ((string)(results[0]));
        }
        
        public void GetMozayedeListAsync(int page, int row, string encoded_token) {
            this.GetMozayedeListAsync(page, row, encoded_token, null);
        }
        
        public void GetMozayedeListAsync(int page, int row, string encoded_token, object userState) {
            if ((this.GetMozayedeListOperationCompleted == null)) {
                this.GetMozayedeListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMozayedeListOperationCompleted);
            }
            this.InvokeAsync("GetMozayedeList", new object[] {
                        page,
                        row,
                        encoded_token}, this.GetMozayedeListOperationCompleted, userState);
        }
        
        private void OnGetMozayedeListOperationCompleted(object arg) {
            if ((this.GetMozayedeListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMozayedeListCompleted(this, new GetMozayedeListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#GetFavList", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetFavList(string encoded_token, int type, int page, int row) {
            object[] results = this.Invoke("GetFavList", new object[] {
                        encoded_token,
                        type,
                        page,
                        row});
            return ((string)(results[0]));
        }
        
        public void GetFavListAsync(string encoded_token, int type, int page, int row) {
            this.GetFavListAsync(encoded_token, type, page, row, null);
        }
        
        public void GetFavListAsync(string encoded_token, int type, int page, int row, object userState) {
            if ((this.GetFavListOperationCompleted == null)) {
                this.GetFavListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFavListOperationCompleted);
            }
            this.InvokeAsync("GetFavList", new object[] {
                        encoded_token,
                        type,
                        page,
                        row}, this.GetFavListOperationCompleted, userState);
        }
        
        private void OnGetFavListOperationCompleted(object arg) {
            if ((this.GetFavListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFavListCompleted(this, new GetFavListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#AddToFav", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string AddToFav(string encoded_token, int IrantenderId, int type) {
            object[] results = this.Invoke("AddToFav", new object[] {
                        encoded_token,
                        IrantenderId,
                        type});
            return ((string)(results[0]));
        }
        
        public void AddToFavAsync(string encoded_token, int IrantenderId, int type) {
            this.AddToFavAsync(encoded_token, IrantenderId, type, null);
        }
        
        public void AddToFavAsync(string encoded_token, int IrantenderId, int type, object userState) {
            if ((this.AddToFavOperationCompleted == null)) {
                this.AddToFavOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddToFavOperationCompleted);
            }
            this.InvokeAsync("AddToFav", new object[] {
                        encoded_token,
                        IrantenderId,
                        type}, this.AddToFavOperationCompleted, userState);
        }
        
        private void OnAddToFavOperationCompleted(object arg) {
            if ((this.AddToFavCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddToFavCompleted(this, new AddToFavCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#RemoveFromFav", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string RemoveFromFav(string encoded_token, int IrantenderId, int type) {
            object[] results = this.Invoke("RemoveFromFav", new object[] {
                        encoded_token,
                        IrantenderId,
                        type});
            return ((string)(results[0]));
        }
        
        public void RemoveFromFavAsync(string encoded_token, int IrantenderId, int type) {
            this.RemoveFromFavAsync(encoded_token, IrantenderId, type, null);
        }
        
        public void RemoveFromFavAsync(string encoded_token, int IrantenderId, int type, object userState) {
            if ((this.RemoveFromFavOperationCompleted == null)) {
                this.RemoveFromFavOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveFromFavOperationCompleted);
            }
            this.InvokeAsync("RemoveFromFav", new object[] {
                        encoded_token,
                        IrantenderId,
                        type}, this.RemoveFromFavOperationCompleted, userState);
        }
        
        private void OnRemoveFromFavOperationCompleted(object arg) {
            if ((this.RemoveFromFavCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveFromFavCompleted(this, new RemoveFromFavCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#AddCategoryToFav", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string AddCategoryToFav(string encoded_token, int CategoryId, int IsSub, int type) {
            object[] results = this.Invoke("AddCategoryToFav", new object[] {
                        encoded_token,
                        CategoryId,
                        IsSub,
                        type});
            return ((string)(results[0]));
        }
        
        public void AddCategoryToFavAsync(string encoded_token, int CategoryId, int IsSub, int type) {
            this.AddCategoryToFavAsync(encoded_token, CategoryId, IsSub, type, null);
        }
        
        public void AddCategoryToFavAsync(string encoded_token, int CategoryId, int IsSub, int type, object userState) {
            if ((this.AddCategoryToFavOperationCompleted == null)) {
                this.AddCategoryToFavOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddCategoryToFavOperationCompleted);
            }
            this.InvokeAsync("AddCategoryToFav", new object[] {
                        encoded_token,
                        CategoryId,
                        IsSub,
                        type}, this.AddCategoryToFavOperationCompleted, userState);
        }
        
        private void OnAddCategoryToFavOperationCompleted(object arg) {
            if ((this.AddCategoryToFavCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddCategoryToFavCompleted(this, new AddCategoryToFavCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#RemoveCategoryFromFav", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string RemoveCategoryFromFav(string encoded_token, int CategoryId, int IsSub, int type) {
            object[] results = this.Invoke("RemoveCategoryFromFav", new object[] {
                        encoded_token,
                        CategoryId,
                        IsSub,
                        type});
            return ((string)(results[0]));
        }
        
        public void RemoveCategoryFromFavAsync(string encoded_token, int CategoryId, int IsSub, int type) {
            this.RemoveCategoryFromFavAsync(encoded_token, CategoryId, IsSub, type, null);
        }
        
        public void RemoveCategoryFromFavAsync(string encoded_token, int CategoryId, int IsSub, int type, object userState) {
            if ((this.RemoveCategoryFromFavOperationCompleted == null)) {
                this.RemoveCategoryFromFavOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveCategoryFromFavOperationCompleted);
            }
            this.InvokeAsync("RemoveCategoryFromFav", new object[] {
                        encoded_token,
                        CategoryId,
                        IsSub,
                        type}, this.RemoveCategoryFromFavOperationCompleted, userState);
        }
        
        private void OnRemoveCategoryFromFavOperationCompleted(object arg) {
            if ((this.RemoveCategoryFromFavCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveCategoryFromFavCompleted(this, new RemoveCategoryFromFavCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#DetailMonaghese_EstelamBaha", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string DetailMonaghese_EstelamBaha(int irantender_id, string encoded_token) {
            object[] results = this.Invoke("DetailMonaghese_EstelamBaha", new object[] {
                        irantender_id,
                        encoded_token});
            return ((string)(results[0]));
        }
        
        public void DetailMonaghese_EstelamBahaAsync(int irantender_id, string encoded_token) {
            this.DetailMonaghese_EstelamBahaAsync(irantender_id, encoded_token, null);
        }
        
        public void DetailMonaghese_EstelamBahaAsync(int irantender_id, string encoded_token, object userState) {
            if ((this.DetailMonaghese_EstelamBahaOperationCompleted == null)) {
                this.DetailMonaghese_EstelamBahaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDetailMonaghese_EstelamBahaOperationCompleted);
            }
            this.InvokeAsync("DetailMonaghese_EstelamBaha", new object[] {
                        irantender_id,
                        encoded_token}, this.DetailMonaghese_EstelamBahaOperationCompleted, userState);
        }
        
        private void OnDetailMonaghese_EstelamBahaOperationCompleted(object arg) {
            if ((this.DetailMonaghese_EstelamBahaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DetailMonaghese_EstelamBahaCompleted(this, new DetailMonaghese_EstelamBahaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#DetailMozayede", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string DetailMozayede(int irantender_id, string encoded_token) {
            object[] results = this.Invoke("DetailMozayede", new object[] {
                        irantender_id,
                        encoded_token});
            return ((string)(results[0]));
        }
        
        public void DetailMozayedeAsync(int irantender_id, string encoded_token) {
            this.DetailMozayedeAsync(irantender_id, encoded_token, null);
        }
        
        public void DetailMozayedeAsync(int irantender_id, string encoded_token, object userState) {
            if ((this.DetailMozayedeOperationCompleted == null)) {
                this.DetailMozayedeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDetailMozayedeOperationCompleted);
            }
            this.InvokeAsync("DetailMozayede", new object[] {
                        irantender_id,
                        encoded_token}, this.DetailMozayedeOperationCompleted, userState);
        }
        
        private void OnDetailMozayedeOperationCompleted(object arg) {
            if ((this.DetailMozayedeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DetailMozayedeCompleted(this, new DetailMozayedeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#GetNerkh", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetNerkh() {
            object[] results = this.Invoke("GetNerkh", new object[0]);
            return ((string)(results[0]));
        }
        
        public void GetNerkhAsync() {
            this.GetNerkhAsync(null);
        }
        
        public void GetNerkhAsync(object userState) {
            if ((this.GetNerkhOperationCompleted == null)) {
                this.GetNerkhOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNerkhOperationCompleted);
            }
            this.InvokeAsync("GetNerkh", new object[0], this.GetNerkhOperationCompleted, userState);
        }
        
        private void OnGetNerkhOperationCompleted(object arg) {
            if ((this.GetNerkhCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNerkhCompleted(this, new GetNerkhCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#MonagheseFavoriteCount", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string MonagheseFavoriteCount(string category_id, string subcategory_id) {
            object[] results = this.Invoke("MonagheseFavoriteCount", new object[] {
                        category_id,
                        subcategory_id});
            return ((string)(results[0]));
        }
        
        public void MonagheseFavoriteCountAsync(string category_id, string subcategory_id) {
            this.MonagheseFavoriteCountAsync(category_id, subcategory_id, null);
        }
        
        public void MonagheseFavoriteCountAsync(string category_id, string subcategory_id, object userState) {
            if ((this.MonagheseFavoriteCountOperationCompleted == null)) {
                this.MonagheseFavoriteCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMonagheseFavoriteCountOperationCompleted);
            }
            this.InvokeAsync("MonagheseFavoriteCount", new object[] {
                        category_id,
                        subcategory_id}, this.MonagheseFavoriteCountOperationCompleted, userState);
        }
        
        private void OnMonagheseFavoriteCountOperationCompleted(object arg) {
            if ((this.MonagheseFavoriteCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MonagheseFavoriteCountCompleted(this, new MonagheseFavoriteCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#FavoriteCategorysListWithCountOfUser", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string FavoriteCategorysListWithCountOfUser(string encoded_token, int type) {
            object[] results = this.Invoke("FavoriteCategorysListWithCountOfUser", new object[] {
                        encoded_token,
                        type});
            return ((string)(results[0]));
        }
        
        public void FavoriteCategorysListWithCountOfUserAsync(string encoded_token, int type) {
            this.FavoriteCategorysListWithCountOfUserAsync(encoded_token, type, null);
        }
        
        public void FavoriteCategorysListWithCountOfUserAsync(string encoded_token, int type, object userState) {
            if ((this.FavoriteCategorysListWithCountOfUserOperationCompleted == null)) {
                this.FavoriteCategorysListWithCountOfUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFavoriteCategorysListWithCountOfUserOperationCompleted);
            }
            this.InvokeAsync("FavoriteCategorysListWithCountOfUser", new object[] {
                        encoded_token,
                        type}, this.FavoriteCategorysListWithCountOfUserOperationCompleted, userState);
        }
        
        private void OnFavoriteCategorysListWithCountOfUserOperationCompleted(object arg) {
            if ((this.FavoriteCategorysListWithCountOfUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FavoriteCategorysListWithCountOfUserCompleted(this, new FavoriteCategorysListWithCountOfUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#AllFavoriteTotalCountOfUser", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string AllFavoriteTotalCountOfUser(string encoded_token) {
            object[] results = this.Invoke("AllFavoriteTotalCountOfUser", new object[] {
                        encoded_token});
            return ((string)(results[0]));
        }
        
        public void AllFavoriteTotalCountOfUserAsync(string encoded_token) {
            this.AllFavoriteTotalCountOfUserAsync(encoded_token, null);
        }
        
        public void AllFavoriteTotalCountOfUserAsync(string encoded_token, object userState) {
            if ((this.AllFavoriteTotalCountOfUserOperationCompleted == null)) {
                this.AllFavoriteTotalCountOfUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAllFavoriteTotalCountOfUserOperationCompleted);
            }
            this.InvokeAsync("AllFavoriteTotalCountOfUser", new object[] {
                        encoded_token}, this.AllFavoriteTotalCountOfUserOperationCompleted, userState);
        }
        
        private void OnAllFavoriteTotalCountOfUserOperationCompleted(object arg) {
            if ((this.AllFavoriteTotalCountOfUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AllFavoriteTotalCountOfUserCompleted(this, new AllFavoriteTotalCountOfUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#MonagheseMozayedehFavoriteTotalCount", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string MonagheseMozayedehFavoriteTotalCount(string category_id, string subcategory_id, string category_id_z, string subcategory_id_z) {
            object[] results = this.Invoke("MonagheseMozayedehFavoriteTotalCount", new object[] {
                        category_id,
                        subcategory_id,
                        category_id_z,
                        subcategory_id_z});
            return ((string)(results[0]));
        }
        
        public void MonagheseMozayedehFavoriteTotalCountAsync(string category_id, string subcategory_id, string category_id_z, string subcategory_id_z) {
            this.MonagheseMozayedehFavoriteTotalCountAsync(category_id, subcategory_id, category_id_z, subcategory_id_z, null);
        }
        
        public void MonagheseMozayedehFavoriteTotalCountAsync(string category_id, string subcategory_id, string category_id_z, string subcategory_id_z, object userState) {
            if ((this.MonagheseMozayedehFavoriteTotalCountOperationCompleted == null)) {
                this.MonagheseMozayedehFavoriteTotalCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMonagheseMozayedehFavoriteTotalCountOperationCompleted);
            }
            this.InvokeAsync("MonagheseMozayedehFavoriteTotalCount", new object[] {
                        category_id,
                        subcategory_id,
                        category_id_z,
                        subcategory_id_z}, this.MonagheseMozayedehFavoriteTotalCountOperationCompleted, userState);
        }
        
        private void OnMonagheseMozayedehFavoriteTotalCountOperationCompleted(object arg) {
            if ((this.MonagheseMozayedehFavoriteTotalCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MonagheseMozayedehFavoriteTotalCountCompleted(this, new MonagheseMozayedehFavoriteTotalCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#MonagheseMozayedehEstelamFavoriteTotalCount", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string MonagheseMozayedehEstelamFavoriteTotalCount(string category_id, string subcategory_id, string category_id_z, string subcategory_id_z, string category_id_e, string subcategory_id_e) {
            object[] results = this.Invoke("MonagheseMozayedehEstelamFavoriteTotalCount", new object[] {
                        category_id,
                        subcategory_id,
                        category_id_z,
                        subcategory_id_z,
                        category_id_e,
                        subcategory_id_e});
            return ((string)(results[0]));
        }
        
        public void MonagheseMozayedehEstelamFavoriteTotalCountAsync(string category_id, string subcategory_id, string category_id_z, string subcategory_id_z, string category_id_e, string subcategory_id_e) {
            this.MonagheseMozayedehEstelamFavoriteTotalCountAsync(category_id, subcategory_id, category_id_z, subcategory_id_z, category_id_e, subcategory_id_e, null);
        }
        
        public void MonagheseMozayedehEstelamFavoriteTotalCountAsync(string category_id, string subcategory_id, string category_id_z, string subcategory_id_z, string category_id_e, string subcategory_id_e, object userState) {
            if ((this.MonagheseMozayedehEstelamFavoriteTotalCountOperationCompleted == null)) {
                this.MonagheseMozayedehEstelamFavoriteTotalCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMonagheseMozayedehEstelamFavoriteTotalCountOperationCompleted);
            }
            this.InvokeAsync("MonagheseMozayedehEstelamFavoriteTotalCount", new object[] {
                        category_id,
                        subcategory_id,
                        category_id_z,
                        subcategory_id_z,
                        category_id_e,
                        subcategory_id_e}, this.MonagheseMozayedehEstelamFavoriteTotalCountOperationCompleted, userState);
        }
        
        private void OnMonagheseMozayedehEstelamFavoriteTotalCountOperationCompleted(object arg) {
            if ((this.MonagheseMozayedehEstelamFavoriteTotalCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MonagheseMozayedehEstelamFavoriteTotalCountCompleted(this, new MonagheseMozayedehEstelamFavoriteTotalCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#MozayedeFavoriteCount", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string MozayedeFavoriteCount(string category_id, string subcategory_id) {
            object[] results = this.Invoke("MozayedeFavoriteCount", new object[] {
                        category_id,
                        subcategory_id});
            return ((string)(results[0]));
        }
        
        public void MozayedeFavoriteCountAsync(string category_id, string subcategory_id) {
            this.MozayedeFavoriteCountAsync(category_id, subcategory_id, null);
        }
        
        public void MozayedeFavoriteCountAsync(string category_id, string subcategory_id, object userState) {
            if ((this.MozayedeFavoriteCountOperationCompleted == null)) {
                this.MozayedeFavoriteCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMozayedeFavoriteCountOperationCompleted);
            }
            this.InvokeAsync("MozayedeFavoriteCount", new object[] {
                        category_id,
                        subcategory_id}, this.MozayedeFavoriteCountOperationCompleted, userState);
        }
        
        private void OnMozayedeFavoriteCountOperationCompleted(object arg) {
            if ((this.MozayedeFavoriteCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MozayedeFavoriteCountCompleted(this, new MozayedeFavoriteCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.melralor.example/com/TenderAppService.php#EstelamFavoriteCount", RequestNamespace="http://www.melralor.example/com/TenderAppService.php", ResponseNamespace="http://www.melralor.example/com/TenderAppService.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string EstelamFavoriteCount(string category_id, string subcategory_id) {
            object[] results = this.Invoke("EstelamFavoriteCount", new object[] {
                        category_id,
                        subcategory_id});
            return ((string)(results[0]));
        }
        
        public void EstelamFavoriteCountAsync(string category_id, string subcategory_id) {
            this.EstelamFavoriteCountAsync(category_id, subcategory_id, null);
        }
        
        public void EstelamFavoriteCountAsync(string category_id, string subcategory_id, object userState) {
            if ((this.EstelamFavoriteCountOperationCompleted == null)) {
                this.EstelamFavoriteCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEstelamFavoriteCountOperationCompleted);
            }
            this.InvokeAsync("EstelamFavoriteCount", new object[] {
                        category_id,
                        subcategory_id}, this.EstelamFavoriteCountOperationCompleted, userState);
        }
        
        private void OnEstelamFavoriteCountOperationCompleted(object arg) {
            if ((this.EstelamFavoriteCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EstelamFavoriteCountCompleted(this, new EstelamFavoriteCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void UserRegisterStep1CompletedEventHandler(object sender, UserRegisterStep1CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserRegisterStep1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UserRegisterStep1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void UserRegisterStep2CompletedEventHandler(object sender, UserRegisterStep2CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserRegisterStep2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UserRegisterStep2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void ReNewServiceCompletedEventHandler(object sender, ReNewServiceCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReNewServiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReNewServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void ContactUsCompletedEventHandler(object sender, ContactUsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ContactUsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ContactUsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void CountryUnitedListCompletedEventHandler(object sender, CountryUnitedListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CountryUnitedListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CountryUnitedListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void UserLoginCompletedEventHandler(object sender, UserLoginCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UserLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void OnlineDataVersion8CompletedEventHandler(object sender, OnlineDataVersion8CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class OnlineDataVersion8CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal OnlineDataVersion8CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void RegisterPackageListCompletedEventHandler(object sender, RegisterPackageListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RegisterPackageListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RegisterPackageListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void MonagheseCategoryListCompletedEventHandler(object sender, MonagheseCategoryListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MonagheseCategoryListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MonagheseCategoryListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void MonagheseCategorySubCategoryListCompletedEventHandler(object sender, MonagheseCategorySubCategoryListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MonagheseCategorySubCategoryListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MonagheseCategorySubCategoryListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void CategorySubCategoryListWithFavCompletedEventHandler(object sender, CategorySubCategoryListWithFavCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CategorySubCategoryListWithFavCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CategorySubCategoryListWithFavCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void MozayedeCategorySubCategoryListCompletedEventHandler(object sender, MozayedeCategorySubCategoryListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MozayedeCategorySubCategoryListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MozayedeCategorySubCategoryListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void MozayedeCategoryListCompletedEventHandler(object sender, MozayedeCategoryListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MozayedeCategoryListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MozayedeCategoryListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void MonagheseSubCategoryListCompletedEventHandler(object sender, MonagheseSubCategoryListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MonagheseSubCategoryListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MonagheseSubCategoryListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void MozayedeSubCategoryListCompletedEventHandler(object sender, MozayedeSubCategoryListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MozayedeSubCategoryListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MozayedeSubCategoryListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void CompanyListCompletedEventHandler(object sender, CompanyListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CompanyListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CompanyListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void CompanyListFullCompletedEventHandler(object sender, CompanyListFullCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CompanyListFullCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CompanyListFullCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void SetMobileNumberCompletedEventHandler(object sender, SetMobileNumberCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SetMobileNumberCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SetMobileNumberCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void SearchMonaghese_EstelamBahaCompletedEventHandler(object sender, SearchMonaghese_EstelamBahaCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchMonaghese_EstelamBahaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SearchMonaghese_EstelamBahaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void GetEstelamBahaListCompletedEventHandler(object sender, GetEstelamBahaListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetEstelamBahaListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEstelamBahaListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void GetMonagheseListCompletedEventHandler(object sender, GetMonagheseListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMonagheseListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMonagheseListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void SearchMozayedeCompletedEventHandler(object sender, SearchMozayedeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchMozayedeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SearchMozayedeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void GetMozayedeListCompletedEventHandler(object sender, GetMozayedeListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMozayedeListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMozayedeListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void GetFavListCompletedEventHandler(object sender, GetFavListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetFavListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFavListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void AddToFavCompletedEventHandler(object sender, AddToFavCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddToFavCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddToFavCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void RemoveFromFavCompletedEventHandler(object sender, RemoveFromFavCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RemoveFromFavCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RemoveFromFavCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void AddCategoryToFavCompletedEventHandler(object sender, AddCategoryToFavCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddCategoryToFavCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddCategoryToFavCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void RemoveCategoryFromFavCompletedEventHandler(object sender, RemoveCategoryFromFavCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RemoveCategoryFromFavCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RemoveCategoryFromFavCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void DetailMonaghese_EstelamBahaCompletedEventHandler(object sender, DetailMonaghese_EstelamBahaCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DetailMonaghese_EstelamBahaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DetailMonaghese_EstelamBahaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void DetailMozayedeCompletedEventHandler(object sender, DetailMozayedeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DetailMozayedeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DetailMozayedeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void GetNerkhCompletedEventHandler(object sender, GetNerkhCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetNerkhCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetNerkhCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void MonagheseFavoriteCountCompletedEventHandler(object sender, MonagheseFavoriteCountCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MonagheseFavoriteCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MonagheseFavoriteCountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void FavoriteCategorysListWithCountOfUserCompletedEventHandler(object sender, FavoriteCategorysListWithCountOfUserCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class FavoriteCategorysListWithCountOfUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FavoriteCategorysListWithCountOfUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void AllFavoriteTotalCountOfUserCompletedEventHandler(object sender, AllFavoriteTotalCountOfUserCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AllFavoriteTotalCountOfUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AllFavoriteTotalCountOfUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void MonagheseMozayedehFavoriteTotalCountCompletedEventHandler(object sender, MonagheseMozayedehFavoriteTotalCountCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MonagheseMozayedehFavoriteTotalCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MonagheseMozayedehFavoriteTotalCountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void MonagheseMozayedehEstelamFavoriteTotalCountCompletedEventHandler(object sender, MonagheseMozayedehEstelamFavoriteTotalCountCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MonagheseMozayedehEstelamFavoriteTotalCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MonagheseMozayedehEstelamFavoriteTotalCountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void MozayedeFavoriteCountCompletedEventHandler(object sender, MozayedeFavoriteCountCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MozayedeFavoriteCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MozayedeFavoriteCountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void EstelamFavoriteCountCompletedEventHandler(object sender, EstelamFavoriteCountCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EstelamFavoriteCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal EstelamFavoriteCountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
}
