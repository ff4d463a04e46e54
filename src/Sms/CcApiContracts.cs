using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Sytevo.CommonLib.Sms;

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="wsCpMt", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class wsCpMtRequest {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string User;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=1)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string Password;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=2)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string CPCode;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=3)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string RequestID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=4)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string UserID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=5)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string ReceiverID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=6)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string ServiceID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=7)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string CommandCode;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=8)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string Content;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=9)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string ContentType;
    
    public wsCpMtRequest() {
    }
    
    public wsCpMtRequest(string User, string Password, string CPCode, string RequestID, string UserID, string ReceiverID, string ServiceID, string CommandCode, string Content, string ContentType) {
        this.User = User;
        this.Password = Password;
        this.CPCode = CPCode;
        this.RequestID = RequestID;
        this.UserID = UserID;
        this.ReceiverID = ReceiverID;
        this.ServiceID = ServiceID;
        this.CommandCode = CommandCode;
        this.Content = Content;
        this.ContentType = ContentType;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="wsCpMtResponse", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class wsCpMtResponse {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public result @return;
    
    public wsCpMtResponse() {
    }
    
    public wsCpMtResponse(result @return) {
        this.@return = @return;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="wsCpMtRegDlr", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class wsCpMtRegDlrRequest {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string User;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=1)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string Password;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=2)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string CPCode;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=3)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string RequestID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=4)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string UserID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=5)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string ReceiverID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=6)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string ServiceID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=7)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string CommandCode;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=8)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string Content;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=9)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string ContentType;
    
    public wsCpMtRegDlrRequest() {
    }
    
    public wsCpMtRegDlrRequest(string User, string Password, string CPCode, string RequestID, string UserID, string ReceiverID, string ServiceID, string CommandCode, string Content, string ContentType) {
        this.User = User;
        this.Password = Password;
        this.CPCode = CPCode;
        this.RequestID = RequestID;
        this.UserID = UserID;
        this.ReceiverID = ReceiverID;
        this.ServiceID = ServiceID;
        this.CommandCode = CommandCode;
        this.Content = Content;
        this.ContentType = ContentType;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="wsCpMt2", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class wsCpMt2Request {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string User;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=1)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string Password;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=2)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string CPCode;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=3)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string RequestID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=4)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string UserID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=5)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string ReceiverID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=6)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string ServiceID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=7)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string CommandCode;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=8)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string Content;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=9)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string ContentType;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=10)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string senderCpCode;
    
    public wsCpMt2Request() {
    }
    
    public wsCpMt2Request(string User, string Password, string CPCode, string RequestID, string UserID, string ReceiverID, string ServiceID, string CommandCode, string Content, string ContentType, string senderCpCode) {
        this.User = User;
        this.Password = Password;
        this.CPCode = CPCode;
        this.RequestID = RequestID;
        this.UserID = UserID;
        this.ReceiverID = ReceiverID;
        this.ServiceID = ServiceID;
        this.CommandCode = CommandCode;
        this.Content = Content;
        this.ContentType = ContentType;
        this.senderCpCode = senderCpCode;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="wsCpMt2Response", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class wsCpMt2Response {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public result @return;
    
    public wsCpMt2Response() {
    }
    
    public wsCpMt2Response(result @return) {
        this.@return = @return;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="wsEcomCpMt", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class wsEcomCpMtRequest {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string User;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=1)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string Password;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=2)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string CPCode;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=3)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string RequestID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=4)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string UserID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=5)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string ReceiverID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=6)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string ServiceID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=7)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string CommandCode;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=8)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string Content;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=9)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string ContentType;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=10)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string SaleOrderId;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=11)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string PackageId;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=12)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string OrderNum;
    
    public wsEcomCpMtRequest() {
    }
    
    public wsEcomCpMtRequest(string User, string Password, string CPCode, string RequestID, string UserID, string ReceiverID, string ServiceID, string CommandCode, string Content, string ContentType, string SaleOrderId, string PackageId, string OrderNum) {
        this.User = User;
        this.Password = Password;
        this.CPCode = CPCode;
        this.RequestID = RequestID;
        this.UserID = UserID;
        this.ReceiverID = ReceiverID;
        this.ServiceID = ServiceID;
        this.CommandCode = CommandCode;
        this.Content = Content;
        this.ContentType = ContentType;
        this.SaleOrderId = SaleOrderId;
        this.PackageId = PackageId;
        this.OrderNum = OrderNum;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="wsEcomCpMtResponse", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class wsEcomCpMtResponse {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public result @return;
    
    public wsEcomCpMtResponse() {
    }
    
    public wsEcomCpMtResponse(result @return) {
        this.@return = @return;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="wsCpMt4", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class wsCpMt4Request {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string User;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=1)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string Password;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=2)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string CPCode;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=3)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string RequestID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=4)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string ServiceID;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=5)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string CommandCode;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=6)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string ContentType;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=7)]
    [XmlElementAttribute("Msg", Form=XmlSchemaForm.Unqualified)]
    public msgRequest[] Msg;
    
    public wsCpMt4Request() {
    }
    
    public wsCpMt4Request(string User, string Password, string CPCode, string RequestID, string ServiceID, string CommandCode, string ContentType, msgRequest[] Msg) {
        this.User = User;
        this.Password = Password;
        this.CPCode = CPCode;
        this.RequestID = RequestID;
        this.ServiceID = ServiceID;
        this.CommandCode = CommandCode;
        this.ContentType = ContentType;
        this.Msg = Msg;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[XmlTypeAttribute(Namespace="http://impl.bulkSms.ws/")]
public class requestMt {
    
    private string contentField;
    private long contentTypeField;
    private bool contentTypeFieldSpecified;
    private string receiverIDField;
    private string requestIDField;
    private string serviceIDField;
    private string userIDField;

    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=0)]
    public string content {
        get {
            return this.contentField;
        }
        set {
            this.contentField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=1)]
    public long contentType {
        get {
            return this.contentTypeField;
        }
        set {
            this.contentTypeField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool contentTypeSpecified {
        get {
            return this.contentTypeFieldSpecified;
        }
        set {
            this.contentTypeFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=2)]
    public string receiverID {
        get {
            return this.receiverIDField;
        }
        set {
            this.receiverIDField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=3)]
    public string requestID {
        get {
            return this.requestIDField;
        }
        set {
            this.requestIDField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=4)]
    public string serviceID {
        get {
            return this.serviceIDField;
        }
        set {
            this.serviceIDField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=5)]
    public string userID {
        get {
            return this.userIDField;
        }
        set {
            this.userIDField = value;
        }
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[XmlTypeAttribute(Namespace="http://impl.bulkSms.ws/")]
public class responseMt {
    
    private string messageField;
    private string requestIdField;
    private long resultField;
    private bool resultFieldSpecified;

    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=0)]
    public string message {
        get {
            return this.messageField;
        }
        set {
            this.messageField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=1)]
    public string requestId {
        get {
            return this.requestIdField;
        }
        set {
            this.requestIdField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=2)]
    public long result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool resultSpecified {
        get {
            return this.resultFieldSpecified;
        }
        set {
            this.resultFieldSpecified = value;
        }
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[XmlTypeAttribute(Namespace="http://impl.bulkSms.ws/")]
public class createMtResult {
    
    private long errCodeField;
    private bool errCodeFieldSpecified;
    private string errDescField;
    private responseMt[] responseMtField;

    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=0)]
    public long errCode {
        get {
            return this.errCodeField;
        }
        set {
            this.errCodeField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool errCodeSpecified {
        get {
            return this.errCodeFieldSpecified;
        }
        set {
            this.errCodeFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=1)]
    public string errDesc {
        get {
            return this.errDescField;
        }
        set {
            this.errDescField = value;
        }
    }
    
    [XmlElementAttribute("responseMt", Order=2)]
    public responseMt[] responseMt {
        get {
            return this.responseMtField;
        }
        set {
            this.responseMtField = value;
        }
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="wsCpBatchMt", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class wsCpBatchMtRequest {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string User;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=1)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string Password;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=2)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string CPCode;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=3)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string CommandCode;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=4)]
    [XmlElementAttribute("requestMt", Form=XmlSchemaForm.Unqualified)]
    public requestMt[] requestMt;
    
    public wsCpBatchMtRequest() {
    }
    
    public wsCpBatchMtRequest(string User, string Password, string CPCode, string CommandCode, requestMt[] requestMt) {
        this.User = User;
        this.Password = Password;
        this.CPCode = CPCode;
        this.CommandCode = CommandCode;
        this.requestMt = requestMt;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="wsCpBatchMtResponse", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class wsCpBatchMtResponse {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public createMtResult @return;
    
    public wsCpBatchMtResponse() {
    }
    
    public wsCpBatchMtResponse(createMtResult @return) {
        this.@return = @return;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[XmlTypeAttribute(Namespace="http://smsbrand.viettel.com/")]
public class cpBalance {
    
    private decimal balanceField;
    private int errCodeField;
    private string errDescField;

    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=0)]
    public decimal balance {
        get {
            return this.balanceField;
        }
        set {
            this.balanceField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=1)]
    public int errCode {
        get {
            return this.errCodeField;
        }
        set {
            this.errCodeField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=2)]
    public string errDesc {
        get {
            return this.errDescField;
        }
        set {
            this.errDescField = value;
        }
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="checkBalance", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class checkBalanceRequest {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string User;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=1)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string Password;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=2)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string CPCode;
    
    public checkBalanceRequest() {
    }
    
    public checkBalanceRequest(string User, string Password, string CPCode) {
        this.User = User;
        this.Password = Password;
        this.CPCode = CPCode;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="checkBalanceResponse", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class checkBalanceResponse {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public cpBalance @return;
    
    public checkBalanceResponse() {
    }
    
    public checkBalanceResponse(cpBalance @return) {
        this.@return = @return;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[XmlTypeAttribute(Namespace="http://impl.bulkSms.ws/")]
public class failSub {
    
    private string receiverField;
    private string messageField;

    [XmlAttributeAttribute()]
    public string receiver {
        get {
            return this.receiverField;
        }
        set {
            this.receiverField = value;
        }
    }
    
    [XmlAttributeAttribute()]
    public string message {
        get {
            return this.messageField;
        }
        set {
            this.messageField = value;
        }
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[XmlTypeAttribute(Namespace="http://impl.bulkSms.ws/")]
public class failSubReponse {
    
    private string errorCodeField;
    private string messageField;
    private failSub[] resultField;

    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=0)]
    public string errorCode {
        get {
            return this.errorCodeField;
        }
        set {
            this.errorCodeField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=1)]
    public string message {
        get {
            return this.messageField;
        }
        set {
            this.messageField = value;
        }
    }
    
    [XmlElementAttribute("result", Form=XmlSchemaForm.Unqualified, IsNullable=true, Order=2)]
    public failSub[] result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="getFailSub", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class getFailSubRequest {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string username;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=1)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string password;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=2)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string cpCode;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=3)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string alias;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=4)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string date;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=5)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string pageNumber;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=6)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string pageSize;
    
    public getFailSubRequest() {
    }
    
    public getFailSubRequest(string username, string password, string cpCode, string alias, string date, string pageNumber, string pageSize) {
        this.username = username;
        this.password = password;
        this.cpCode = cpCode;
        this.alias = alias;
        this.date = date;
        this.pageNumber = pageNumber;
        this.pageSize = pageSize;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="getFailSubResponse", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class getFailSubResponse {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public failSubReponse @return;
    
    public getFailSubResponse() {
    }
    
    public getFailSubResponse(failSubReponse @return) {
        this.@return = @return;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[XmlTypeAttribute(Namespace="http://impl.bulkSms.ws/")]
public class reportDailyBO {
    
    private string cpAliasField;
    private string cpCodeField;
    private long cpIdField;
    private bool cpIdFieldSpecified;
    private string messageField;
    private long mtErrorField;
    private bool mtErrorFieldSpecified;
    private long mtErrorAliasField;
    private bool mtErrorAliasFieldSpecified;
    private long mtFailureField;
    private bool mtFailureFieldSpecified;
    private long mtSentField;
    private bool mtSentFieldSpecified;
    private long mtSentOutField;
    private bool mtSentOutFieldSpecified;
    private long mtSentVtField;
    private bool mtSentVtFieldSpecified;
    private long reportDailyIdField;
    private bool reportDailyIdFieldSpecified;
    private string reportDateField;
    private long resultField;
    private bool resultFieldSpecified;
    private long smsSentField;
    private bool smsSentFieldSpecified;
    private long smsSentOutField;
    private bool smsSentOutFieldSpecified;
    private long smsSentVtField;
    private bool smsSentVtFieldSpecified;
    private long sumMTField;
    private bool sumMTFieldSpecified;

    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=0)]
    public string cpAlias {
        get {
            return this.cpAliasField;
        }
        set {
            this.cpAliasField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=1)]
    public string cpCode {
        get {
            return this.cpCodeField;
        }
        set {
            this.cpCodeField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=2)]
    public long cpId {
        get {
            return this.cpIdField;
        }
        set {
            this.cpIdField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool cpIdSpecified {
        get {
            return this.cpIdFieldSpecified;
        }
        set {
            this.cpIdFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=3)]
    public string message {
        get {
            return this.messageField;
        }
        set {
            this.messageField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=4)]
    public long mtError {
        get {
            return this.mtErrorField;
        }
        set {
            this.mtErrorField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool mtErrorSpecified {
        get {
            return this.mtErrorFieldSpecified;
        }
        set {
            this.mtErrorFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=5)]
    public long mtErrorAlias {
        get {
            return this.mtErrorAliasField;
        }
        set {
            this.mtErrorAliasField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool mtErrorAliasSpecified {
        get {
            return this.mtErrorAliasFieldSpecified;
        }
        set {
            this.mtErrorAliasFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=6)]
    public long mtFailure {
        get {
            return this.mtFailureField;
        }
        set {
            this.mtFailureField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool mtFailureSpecified {
        get {
            return this.mtFailureFieldSpecified;
        }
        set {
            this.mtFailureFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=7)]
    public long mtSent {
        get {
            return this.mtSentField;
        }
        set {
            this.mtSentField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool mtSentSpecified {
        get {
            return this.mtSentFieldSpecified;
        }
        set {
            this.mtSentFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=8)]
    public long mtSentOut {
        get {
            return this.mtSentOutField;
        }
        set {
            this.mtSentOutField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool mtSentOutSpecified {
        get {
            return this.mtSentOutFieldSpecified;
        }
        set {
            this.mtSentOutFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=9)]
    public long mtSentVt {
        get {
            return this.mtSentVtField;
        }
        set {
            this.mtSentVtField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool mtSentVtSpecified {
        get {
            return this.mtSentVtFieldSpecified;
        }
        set {
            this.mtSentVtFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=10)]
    public long reportDailyId {
        get {
            return this.reportDailyIdField;
        }
        set {
            this.reportDailyIdField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool reportDailyIdSpecified {
        get {
            return this.reportDailyIdFieldSpecified;
        }
        set {
            this.reportDailyIdFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=11)]
    public string reportDate {
        get {
            return this.reportDateField;
        }
        set {
            this.reportDateField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=12)]
    public long result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool resultSpecified {
        get {
            return this.resultFieldSpecified;
        }
        set {
            this.resultFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=13)]
    public long smsSent {
        get {
            return this.smsSentField;
        }
        set {
            this.smsSentField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool smsSentSpecified {
        get {
            return this.smsSentFieldSpecified;
        }
        set {
            this.smsSentFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=14)]
    public long smsSentOut {
        get {
            return this.smsSentOutField;
        }
        set {
            this.smsSentOutField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool smsSentOutSpecified {
        get {
            return this.smsSentOutFieldSpecified;
        }
        set {
            this.smsSentOutFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=15)]
    public long smsSentVt {
        get {
            return this.smsSentVtField;
        }
        set {
            this.smsSentVtField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool smsSentVtSpecified {
        get {
            return this.smsSentVtFieldSpecified;
        }
        set {
            this.smsSentVtFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=16)]
    public long sumMT {
        get {
            return this.sumMTField;
        }
        set {
            this.sumMTField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool sumMTSpecified {
        get {
            return this.sumMTFieldSpecified;
        }
        set {
            this.sumMTFieldSpecified = value;
        }
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[XmlTypeAttribute(Namespace="http://impl.bulkSms.ws/")]
public class reportMonthBO {
    
    private string cpAliasField;
    private string cpCodeField;
    private long cpIdField;
    private bool cpIdFieldSpecified;
    private string messageField;
    private long mtErrorField;
    private bool mtErrorFieldSpecified;
    private long mtErrorAliasField;
    private bool mtErrorAliasFieldSpecified;
    private long mtFailureField;
    private bool mtFailureFieldSpecified;
    private long mtSentField;
    private bool mtSentFieldSpecified;
    private long mtSentOutField;
    private bool mtSentOutFieldSpecified;
    private long mtSentVtField;
    private bool mtSentVtFieldSpecified;
    private string reportMonthField;
    private long reportMonthIdField;
    private bool reportMonthIdFieldSpecified;
    private long resultField;
    private bool resultFieldSpecified;
    private long smsSentField;
    private bool smsSentFieldSpecified;
    private long smsSentOutField;
    private bool smsSentOutFieldSpecified;
    private long smsSentVtField;
    private bool smsSentVtFieldSpecified;
    private long sumMTField;
    private bool sumMTFieldSpecified;

    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=0)]
    public string cpAlias {
        get {
            return this.cpAliasField;
        }
        set {
            this.cpAliasField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=1)]
    public string cpCode {
        get {
            return this.cpCodeField;
        }
        set {
            this.cpCodeField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=2)]
    public long cpId {
        get {
            return this.cpIdField;
        }
        set {
            this.cpIdField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool cpIdSpecified {
        get {
            return this.cpIdFieldSpecified;
        }
        set {
            this.cpIdFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=3)]
    public string message {
        get {
            return this.messageField;
        }
        set {
            this.messageField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=4)]
    public long mtError {
        get {
            return this.mtErrorField;
        }
        set {
            this.mtErrorField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool mtErrorSpecified {
        get {
            return this.mtErrorFieldSpecified;
        }
        set {
            this.mtErrorFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=5)]
    public long mtErrorAlias {
        get {
            return this.mtErrorAliasField;
        }
        set {
            this.mtErrorAliasField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool mtErrorAliasSpecified {
        get {
            return this.mtErrorAliasFieldSpecified;
        }
        set {
            this.mtErrorAliasFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=6)]
    public long mtFailure {
        get {
            return this.mtFailureField;
        }
        set {
            this.mtFailureField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool mtFailureSpecified {
        get {
            return this.mtFailureFieldSpecified;
        }
        set {
            this.mtFailureFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=7)]
    public long mtSent {
        get {
            return this.mtSentField;
        }
        set {
            this.mtSentField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool mtSentSpecified {
        get {
            return this.mtSentFieldSpecified;
        }
        set {
            this.mtSentFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=8)]
    public long mtSentOut {
        get {
            return this.mtSentOutField;
        }
        set {
            this.mtSentOutField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool mtSentOutSpecified {
        get {
            return this.mtSentOutFieldSpecified;
        }
        set {
            this.mtSentOutFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=9)]
    public long mtSentVt {
        get {
            return this.mtSentVtField;
        }
        set {
            this.mtSentVtField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool mtSentVtSpecified {
        get {
            return this.mtSentVtFieldSpecified;
        }
        set {
            this.mtSentVtFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=10)]
    public string reportMonth {
        get {
            return this.reportMonthField;
        }
        set {
            this.reportMonthField = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=11)]
    public long reportMonthId {
        get {
            return this.reportMonthIdField;
        }
        set {
            this.reportMonthIdField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool reportMonthIdSpecified {
        get {
            return this.reportMonthIdFieldSpecified;
        }
        set {
            this.reportMonthIdFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=12)]
    public long result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool resultSpecified {
        get {
            return this.resultFieldSpecified;
        }
        set {
            this.resultFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=13)]
    public long smsSent {
        get {
            return this.smsSentField;
        }
        set {
            this.smsSentField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool smsSentSpecified {
        get {
            return this.smsSentFieldSpecified;
        }
        set {
            this.smsSentFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=14)]
    public long smsSentOut {
        get {
            return this.smsSentOutField;
        }
        set {
            this.smsSentOutField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool smsSentOutSpecified {
        get {
            return this.smsSentOutFieldSpecified;
        }
        set {
            this.smsSentOutFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=15)]
    public long smsSentVt {
        get {
            return this.smsSentVtField;
        }
        set {
            this.smsSentVtField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool smsSentVtSpecified {
        get {
            return this.smsSentVtFieldSpecified;
        }
        set {
            this.smsSentVtFieldSpecified = value;
        }
    }
    
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified, Order=16)]
    public long sumMT {
        get {
            return this.sumMTField;
        }
        set {
            this.sumMTField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool sumMTSpecified {
        get {
            return this.sumMTFieldSpecified;
        }
        set {
            this.sumMTFieldSpecified = value;
        }
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="wsReportDaily", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class wsReportDailyRequest {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string User;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=1)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string Password;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=2)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string CPCode;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=3)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string startDate;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=4)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string endDate;
    
    public wsReportDailyRequest() {
    }
    
    public wsReportDailyRequest(string User, string Password, string CPCode, string startDate, string endDate) {
        this.User = User;
        this.Password = Password;
        this.CPCode = CPCode;
        this.startDate = startDate;
        this.endDate = endDate;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="wsReportDailyResponse", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class wsReportDailyResponse {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute("return", Form=XmlSchemaForm.Unqualified)]
    public reportDailyBO[] @return;
    
    public wsReportDailyResponse() {
    }
    
    public wsReportDailyResponse(reportDailyBO[] @return) {
        this.@return = @return;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="wsReportMonth", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class wsReportMonthRequest {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string User;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=1)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string Password;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=2)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string CPCode;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=3)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string startMonth;
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=4)]
    [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
    public string endMonth;
    
    public wsReportMonthRequest() {
    }
    
    public wsReportMonthRequest(string User, string Password, string CPCode, string startMonth, string endMonth) {
        this.User = User;
        this.Password = Password;
        this.CPCode = CPCode;
        this.startMonth = startMonth;
        this.endMonth = endMonth;
    }
}

[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="wsReportMonthResponse", WrapperNamespace="http://impl.bulkSms.ws/", IsWrapped=true)]
public class wsReportMonthResponse {
    
    [MessageBodyMemberAttribute(Namespace="http://impl.bulkSms.ws/", Order=0)]
    [XmlElementAttribute("return", Form=XmlSchemaForm.Unqualified)]
    public reportMonthBO[] @return;
    
    public wsReportMonthResponse() {
    }
    
    public wsReportMonthResponse(reportMonthBO[] @return) {
        this.@return = @return;
    }
}
