/*
 * A SOAP-over-HTTP client for a remote web service, plus the XML-serialized types it sends and
 * receives. The constructor fixes the endpoint address. Each remote operation then has a blocking
 * method that passes its single argument to Invoke and casts the first result. Most operations
 * also have a Begin/End pair that splits the same call across BeginInvoke and EndInvoke. Requests
 * come from two abstract hierarchies, receiver and issuer, written as literal document XML in one
 * namespace. An End method must be given the IAsyncResult returned by its own Begin method.
 */
using System;
using System.Xml.Serialization;



namespace MilaZo {
    /// <summary>
    /// XmlInclude names the two abstract request bases so XmlSerializer can reach them from this
    /// client. Their own XmlInclude attributes then make each derived request type known, so a
    /// derived instance can travel where a base type is declared.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LicenseWebServiceSoap", Namespace="https://licensing.example/webservices/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IssuerRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReceiverRequest))]
    public class LicenseWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The endpoint is read once, here. Changing the setting later does not affect an instance
        /// that already exists, but the public Url property can still be reassigned before any
        /// call.
        /// </summary>
        public LicenseWebService() {
            // AppSettings returns null when the key is absent, which is the only case that sends
            // control to the fallback below.
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Lanvitra.LicenseService"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                // Used only when no setting is present, so a deployment without that key talks to
                // this local address.
                this.Url = "http://localhost/Build/MilaZo/LicenseWebService.asmx";
            }
        }
        
        /// <summary>
        /// Bare parameter style makes the request object itself the SOAP body element, with no
        /// wrapper named after the method; each request type has its own element name, since one
        /// name may not stand for two types in the same namespace. Renaming or retyping a public field of DownloadRequest
        /// or its base changes the message the service receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/RequestDownload", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public CustomerProfile RequestDownload([System.Xml.Serialization.XmlElementAttribute("DownloadRequest")] DownloadRequest request_) {
            // Invoke serializes the array in parameter order and blocks until the reply arrives,
            // within the Timeout property. It throws SoapException on a SOAP fault. results[0]
            // holds the deserialized return value.
            object[] results = this.Invoke("RequestDownload", new object[] {
                        request_});
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Returns at once. The callback receives the IAsyncResult, and asyncState comes back
        /// through its AsyncState property.
        /// </summary>
        public System.IAsyncResult BeginRequestDownload(DownloadRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestDownload", new object[] {
                        request_}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke blocks if the call has not finished yet. It also rethrows any fault or
        /// transport error raised during the asynchronous call.
        /// </summary>
        public CustomerProfile EndRequestDownload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Same bare style as RequestDownload, but the body element is named AcknowledgeRequest.
        /// That object also carries the TransferStatus being reported.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/AcknowledgeDownload", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public CustomerProfile AcknowledgeDownload([System.Xml.Serialization.XmlElementAttribute("AcknowledgeRequest")] AcknowledgeRequest request_) {
            object[] results = this.Invoke("AcknowledgeDownload", new object[] {
                        request_});
            return ((CustomerProfile)(results[0]));
        }
        
        public System.IAsyncResult BeginAcknowledgeDownload(AcknowledgeRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcknowledgeDownload", new object[] {
                        request_}, callback, asyncState);
        }
        
        public CustomerProfile EndAcknowledgeDownload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Unlike the download calls, this returns an IssuerRequestStatus rather than a profile. An
        /// AffiliatedRegisterRequest may be passed here; because of RegisterRequest's XmlInclude,
        /// it is written with an xsi:type marking the derived type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/FirstTimeRegister", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public IssuerRequestStatus FirstTimeRegister([System.Xml.Serialization.XmlElementAttribute("RegisterRequest")] RegisterRequest request_) {
            object[] results = this.Invoke("FirstTimeRegister", new object[] {
                        request_});
            return ((IssuerRequestStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginFirstTimeRegister(RegisterRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FirstTimeRegister", new object[] {
                        request_}, callback, asyncState);
        }
        
        public IssuerRequestStatus EndFirstTimeRegister(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IssuerRequestStatus)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/FirstTimeConnect", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public IssuerRequestStatus FirstTimeConnect([System.Xml.Serialization.XmlElementAttribute("ConnectRequest")] ConnectRequest request_) {
            object[] results = this.Invoke("FirstTimeConnect", new object[] {
                        request_});
            return ((IssuerRequestStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginFirstTimeConnect(ConnectRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FirstTimeConnect", new object[] {
                        request_}, callback, asyncState);
        }
        
        public IssuerRequestStatus EndFirstTimeConnect(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IssuerRequestStatus)(results[0]));
        }
        
        /// <summary>
        /// With bare style and no XmlElement attribute on the parameter, the Guid becomes the body
        /// element and takes the parameter's name. Renaming sessionID_ therefore changes the
        /// message.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/GetSessionDownloadStatus", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public DownloadStatus GetSessionDownloadStatus(System.Guid sessionID_) {
            object[] results = this.Invoke("GetSessionDownloadStatus", new object[] {
                        sessionID_});
            return ((DownloadStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSessionDownloadStatus(System.Guid sessionID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSessionDownloadStatus", new object[] {
                        sessionID_}, callback, asyncState);
        }
        
        public DownloadStatus EndGetSessionDownloadStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DownloadStatus)(results[0]));
        }
        
        /// <summary>
        /// The body is identical to GetSessionDownloadStatus, with the same element name and type.
        /// Only the SOAPAction header tells the two operations apart, so the action string above
        /// must stay distinct.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/GetSessionDownloadStatusWait", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public DownloadStatus GetSessionDownloadStatusWait(System.Guid sessionID_) {
            object[] results = this.Invoke("GetSessionDownloadStatusWait", new object[] {
                        sessionID_});
            return ((DownloadStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSessionDownloadStatusWait(System.Guid sessionID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSessionDownloadStatusWait", new object[] {
                        sessionID_}, callback, asyncState);
        }
        
        public DownloadStatus EndGetSessionDownloadStatusWait(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DownloadStatus)(results[0]));
        }
        
        /// <summary>
        /// As with the Guid calls, the bare string parameter becomes an element named session.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/Test", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public string Test(string session) {
            object[] results = this.Invoke("Test", new object[] {
                        session});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginTest(string session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Test", new object[] {
                        session}, callback, asyncState);
        }
        
        public string EndTest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// This is the only operation using wrapped style: the argument sits inside an element
        /// named after the method. It has no Begin/End pair.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/ChangeClient", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ChangeClient(ref ChangeClientRequest request_) {
            object[] results = this.Invoke("ChangeClient", new object[] {
                        request_});
            // Because the parameter is ref, the reply carries the request back. results[1] is that
            // echoed object and results[0] the bool return, and the caller's variable is replaced
            // with the deserialized copy.
            request_ = ((ChangeClientRequest)(results[1]));
            return ((bool)(results[0]));
        }
    }

    /// <summary>
    /// Public fields become child elements in declaration order. Value-type fields are always
    /// written, so an unset SessionID goes out as Guid.Empty and an unset long as 0.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AcknowledgeRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DownloadRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public abstract class ReceiverRequest {
        
        public string ReceiverIPAddress;
        
        public string ReceiverID;
        
        public long Status;
        
        public long FileSize;
        
        public string FileName;
        
        public long FileticketID;
        
        public string EmailAddress;
        
        public long MacAddress;
        
        public System.Guid SessionID;
        
        public string ReceiverCookie;
    }

    /// <summary>
    /// Sent only by RequestDownload and its Begin variant; it adds one flag to the shared receiver
    /// fields.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class DownloadRequest : ReceiverRequest {
        
        public bool IsAdvancedControl;
    }

    /// <summary>
    /// The issuer-side base shared by the connect, register and change-client requests; its two
    /// fields are written ahead of the derived class's fields.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConnectRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegisterRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ChangeClientRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public abstract class IssuerRequest {
        
        public string IssuerIPAddress;
        
        public long MacAddress;
    }

    /// <summary>
    /// Adds no fields, so the ConnectRequest body holds only IssuerIPAddress and MacAddress.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class ConnectRequest : IssuerRequest {
    }

    /// <summary>
    /// This type travels in both directions through ChangeClient. After the call, the returned
    /// object's ActionMessage, ChangeCode and NextCallInSeconds reflect the reply.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class ChangeClientRequest : IssuerRequest {
        
        public string ActionMessage;
        
        public ChangeClientCode ChangeCode;
        
        public int NextCallInSeconds;
    }

    /// <summary>
    /// XmlSerializer writes enum members by name, not number, so renaming a member breaks agreement
    /// with the other side. A name it does not recognize makes deserialization throw
    /// InvalidOperationException. The zero member, ccDoNothing, is what an unset field holds.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public enum ChangeClientCode {
        
        ccDoNothing,
        
        ccChangeMenu,
        
        ccChangeURL,
        
        ccDisplayMessage,
    }

    /// <summary>
    /// Marks AffiliatedRegisterRequest as a permitted derived type, so it can be passed where
    /// FirstTimeRegister declares RegisterRequest.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AffiliatedRegisterRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class RegisterRequest : IssuerRequest {
        
        public int CurrentProcess;
        
        public int CustomerStatusID;
        
        public string Email;
        
        public string Password;
        
        public string PasswordReminderPhrase;
        
        public string FirstName;
        
        /// <summary>
        /// A char field is written by XmlSerializer as its numeric code, not as a letter. For
        /// example, 'J' goes out as 74, and an unset field goes out as 0.
        /// </summary>
        public char MiddleName;
        
        public string LastName;
    }

    /// <summary>
    /// Appends its three fields after all RegisterRequest fields. The element stays
    /// RegisterRequest, with an xsi:type naming this class.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class AffiliatedRegisterRequest : RegisterRequest {
        
        public string AffiliationLabel;
        
        public bool PreRegistered;
        
        public string ClientVersion;
    }

    /// <summary>
    /// The reply to RequestDownload and AcknowledgeDownload. Fields missing from the reply keep
    /// their defaults: false, null, NO_ERROR and 0.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class CustomerProfile {
        
        public bool IsGoodState;
        
        public string Message;
        
        /// <summary>
        /// Deserialized from the member name. An element absent from the reply leaves the value at
        /// NO_ERROR, the zero member.
        /// </summary>
        public ErrorCodes ErrorCode;
        
        public string FirstName;
        
        public string LastName;
        
        public string EmailAddress;
        
        public decimal RemainingBalance;
    }

    /// <summary>
    /// Sent by AcknowledgeDownload, carrying every receiver field plus the transfer outcome.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class AcknowledgeRequest : ReceiverRequest {
        
        public DownloadStatus TransferStatus;
    }

    /// <summary>
    /// Returned by both session-status calls and carried in AcknowledgeRequest.TransferStatus. A
    /// field left unset holds INVALID, the zero member.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public enum DownloadStatus {
        
        INVALID,
        
        INCOMPLETE,
        
        COMPLETED,
        
        CANCELLED,
        
        DROPPED,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public enum ErrorCodes {
        
        NO_ERROR,
        
        INVALID_CUSTOMER_STATUS,
        
        NOT_REGISTERED,
        
        NOT_ENOUGH_FUND,
        
        CUSTOMER_SUSPENDED,
        
        CUSTOMER_DELETED,
        
        FT_READY,
        
        FT_NOTFOUND,
        
        FT_CANCELED,
        
        FT_EXPIRED,
        
        FT_MAXED,
        
        FT_INVALIDPWD,
        
        FT_PWLOCKED,
        
        FT_FILEERROR,
        
        FT_FCTOOBUSY,
        
        FT_FILELOCKED,
        
        FT_FILEMISSING,
        
        CS_ISSUER_DORM,
    }

    /// <summary>
    /// The zero member is GENERAL_ERROR, not SUCCESS. A variable left unassigned therefore reads as
    /// an error rather than as success.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public enum IssuerRequestStatus {
        
        GENERAL_ERROR,
        
        SUCCESS,
        
        PASSWORD_NOT_MATCH,
        
        USER_ACCOUNT_LOCKED,
        
        EMAIL_NOT_FOUND,
        
        ISSUER_NOT_FOUND,
        
        MORE_THAN_ALLOWED_ISSUERS_REGISTERED,
    }
}
