using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Diagnostics;

namespace Sytevo.CommonLib.Sms
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://impl.bulkSms.ws/")]
    public class ViettelException
    {

        private string messageField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://impl.bulkSms.ws/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(resultMultiReceiver))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(resultCp))]
    public class result
    {

        private string messageField;

        private long messageIdField;

        private bool messageIdFieldSpecified;

        private long result1Field;

        private bool result1FieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public long messageId
        {
            get
            {
                return this.messageIdField;
            }
            set
            {
                this.messageIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool messageIdSpecified
        {
            get
            {
                return this.messageIdFieldSpecified;
            }
            set
            {
                this.messageIdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("result", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public long result1
        {
            get
            {
                return this.result1Field;
            }
            set
            {
                this.result1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool result1Specified
        {
            get
            {
                return this.result1FieldSpecified;
            }
            set
            {
                this.result1FieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://impl.bulkSms.ws/")]
    public class resultMultiReceiver : result
    {

        private resultMultiReceiver[] detailsField;

        private string msgIdField;

        private string receiverField;

        [System.Xml.Serialization.XmlElementAttribute("details", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public resultMultiReceiver[] details
        {
            get
            {
                return this.detailsField;
            }
            set
            {
                this.detailsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string msgId
        {
            get
            {
                return this.msgIdField;
            }
            set
            {
                this.msgIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string receiver
        {
            get
            {
                return this.receiverField;
            }
            set
            {
                this.receiverField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://impl.bulkSms.ws/")]
    public class resultCp : result
    {

        private string[] aliasField;

        private string cpCodeField;

        [System.Xml.Serialization.XmlElementAttribute("alias", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public string[] alias
        {
            get
            {
                return this.aliasField;
            }
            set
            {
                this.aliasField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string cpCode
        {
            get
            {
                return this.cpCodeField;
            }
            set
            {
                this.cpCodeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
    [DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "wsGetCpCode", WrapperNamespace = "http://impl.bulkSms.ws/", IsWrapped = true)]
    public class wsGetCpCodeRequest
    {

        [MessageBodyMemberAttribute(Namespace = "http://impl.bulkSms.ws/", Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string User;

        [MessageBodyMemberAttribute(Namespace = "http://impl.bulkSms.ws/", Order = 1)]
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Password;

        [MessageBodyMemberAttribute(Namespace = "http://impl.bulkSms.ws/", Order = 2)]
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CPCode;

        [MessageBodyMemberAttribute(Namespace = "http://impl.bulkSms.ws/", Order = 3)]
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TaxCode;

        public wsGetCpCodeRequest()
        {
        }

        public wsGetCpCodeRequest(string User, string Password, string CPCode, string TaxCode)
        {
            this.User = User;
            this.Password = Password;
            this.CPCode = CPCode;
            this.TaxCode = TaxCode;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
    [DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "wsGetCpCodeResponse", WrapperNamespace = "http://impl.bulkSms.ws/", IsWrapped = true)]
    public class wsGetCpCodeResponse
    {

        [MessageBodyMemberAttribute(Namespace = "http://impl.bulkSms.ws/", Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public resultCp @return;

        public wsGetCpCodeResponse()
        {
        }

        public wsGetCpCodeResponse(resultCp @return)
        {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
    [DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "wsCpMtRegDlrResponse", WrapperNamespace = "http://impl.bulkSms.ws/", IsWrapped = true)]
    public class wsCpMtRegDlrResponse
    {

        [MessageBodyMemberAttribute(Namespace = "http://impl.bulkSms.ws/", Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public result @return;

        public wsCpMtRegDlrResponse()
        {
        }

        public wsCpMtRegDlrResponse(result @return)
        {
            this.@return = @return;
        }
    }



    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://impl.bulkSms.ws/")]
    public class resultDlr
    {

        private resultDlrDetail[] detailsField;

        private string messageField;

        private long resultField;

        [System.Xml.Serialization.XmlElementAttribute("details", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public resultDlrDetail[] details
        {
            get
            {
                return this.detailsField;
            }
            set
            {
                this.detailsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public long result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://impl.bulkSms.ws/")]
    public class resultDlrDetail
    {

        private int dlrStatusField;

        private long messageIdField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public int dlrStatus
        {
            get
            {
                return this.dlrStatusField;
            }
            set
            {
                this.dlrStatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public long messageId
        {
            get
            {
                return this.messageIdField;
            }
            set
            {
                this.messageIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
    [DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "getDlrStatus", WrapperNamespace = "http://impl.bulkSms.ws/", IsWrapped = true)]
    public class getDlrStatusRequest
    {

        [MessageBodyMemberAttribute(Namespace = "http://impl.bulkSms.ws/", Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string User;

        [MessageBodyMemberAttribute(Namespace = "http://impl.bulkSms.ws/", Order = 1)]
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Password;

        [MessageBodyMemberAttribute(Namespace = "http://impl.bulkSms.ws/", Order = 2)]
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CPCode;

        [MessageBodyMemberAttribute(Namespace = "http://impl.bulkSms.ws/", Order = 3)]
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MessageIds;

        public getDlrStatusRequest()
        {
        }

        public getDlrStatusRequest(string User, string Password, string CPCode, string MessageIds)
        {
            this.User = User;
            this.Password = Password;
            this.CPCode = CPCode;
            this.MessageIds = MessageIds;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
    [DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "getDlrStatusResponse", WrapperNamespace = "http://impl.bulkSms.ws/", IsWrapped = true)]
    public class getDlrStatusResponse
    {

        [MessageBodyMemberAttribute(Namespace = "http://impl.bulkSms.ws/", Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public resultDlr @return;

        public getDlrStatusResponse()
        {
        }

        public getDlrStatusResponse(resultDlr @return)
        {
            this.@return = @return;
        }
    }
}
