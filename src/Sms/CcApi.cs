namespace Sytevo.CommonLib.Sms {
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://impl.bulkSms.ws/", ConfigurationName="CcApi")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
    public interface CcApi {
        
        // CODEGEN: Generating message contract since the wrapper name (wsGetCpCodeRequest) of message wsGetCpCodeRequest does not match the default value (wsGetCpCode)
        [System.ServiceModel.OperationContractAttribute(Action="http://impl.bulkSms.ws/CcApi/wsGetCpCodeRequest", ReplyAction="http://impl.bulkSms.ws/CcApi/wsGetCpCodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Sytevo.CommonLib.Sms.ViettelException), Action="http://impl.bulkSms.ws/CcApi/wsGetCpCode/Fault/Exception", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sytevo.CommonLib.Sms.result))]
        System.Threading.Tasks.Task<Sytevo.CommonLib.Sms.wsGetCpCodeResponse> wsGetCpCodeAsync(Sytevo.CommonLib.Sms.wsGetCpCodeRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (wsCpMtRegDlrRequest) of message wsCpMtRegDlrRequest does not match the default value (wsCpMtRegDlr)
        [System.ServiceModel.OperationContractAttribute(Action="http://impl.bulkSms.ws/CcApi/wsCpMtRegDlrRequest", ReplyAction="http://impl.bulkSms.ws/CcApi/wsCpMtRegDlrResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sytevo.CommonLib.Sms.result))]
        System.Threading.Tasks.Task<Sytevo.CommonLib.Sms.wsCpMtRegDlrResponse> wsCpMtRegDlrAsync(Sytevo.CommonLib.Sms.wsCpMtRegDlrRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (getDlrStatusRequest) of message getDlrStatusRequest does not match the default value (getDlrStatus)
        [System.ServiceModel.OperationContractAttribute(Action="http://impl.bulkSms.ws/CcApi/getDlrStatusRequest", ReplyAction="http://impl.bulkSms.ws/CcApi/getDlrStatusResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sytevo.CommonLib.Sms.result))]
        System.Threading.Tasks.Task<Sytevo.CommonLib.Sms.getDlrStatusResponse> getDlrStatusAsync(Sytevo.CommonLib.Sms.getDlrStatusRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (wsCpMt2Request) of message wsCpMt2Request does not match the default value (wsCpMt2)
        [System.ServiceModel.OperationContractAttribute(Action="http://impl.bulkSms.ws/CcApi/wsCpMt2Request", ReplyAction="http://impl.bulkSms.ws/CcApi/wsCpMt2Response")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sytevo.CommonLib.Sms.result))]
        System.Threading.Tasks.Task<Sytevo.CommonLib.Sms.wsCpMt2Response> wsCpMt2Async(Sytevo.CommonLib.Sms.wsCpMt2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (wsReportDailyRequest) of message wsReportDailyRequest does not match the default value (wsReportDaily)
        [System.ServiceModel.OperationContractAttribute(Action="http://impl.bulkSms.ws/CcApi/wsReportDailyRequest", ReplyAction="http://impl.bulkSms.ws/CcApi/wsReportDailyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Sytevo.CommonLib.Sms.ViettelException), Action="http://impl.bulkSms.ws/CcApi/wsReportDaily/Fault/Exception", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sytevo.CommonLib.Sms.result))]
        System.Threading.Tasks.Task<Sytevo.CommonLib.Sms.wsReportDailyResponse> wsReportDailyAsync(Sytevo.CommonLib.Sms.wsReportDailyRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (wsReportMonthRequest) of message wsReportMonthRequest does not match the default value (wsReportMonth)
        [System.ServiceModel.OperationContractAttribute(Action="http://impl.bulkSms.ws/CcApi/wsReportMonthRequest", ReplyAction="http://impl.bulkSms.ws/CcApi/wsReportMonthResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Sytevo.CommonLib.Sms.ViettelException), Action="http://impl.bulkSms.ws/CcApi/wsReportMonth/Fault/Exception", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sytevo.CommonLib.Sms.result))]
        System.Threading.Tasks.Task<Sytevo.CommonLib.Sms.wsReportMonthResponse> wsReportMonthAsync(Sytevo.CommonLib.Sms.wsReportMonthRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (getFailSubRequest) of message getFailSubRequest does not match the default value (getFailSub)
        [System.ServiceModel.OperationContractAttribute(Action="http://impl.bulkSms.ws/CcApi/getFailSubRequest", ReplyAction="http://impl.bulkSms.ws/CcApi/getFailSubResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sytevo.CommonLib.Sms.result))]
        System.Threading.Tasks.Task<Sytevo.CommonLib.Sms.getFailSubResponse> getFailSubAsync(Sytevo.CommonLib.Sms.getFailSubRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (wsCpBatchMtRequest) of message wsCpBatchMtRequest does not match the default value (wsCpBatchMt)
        [System.ServiceModel.OperationContractAttribute(Action="http://impl.bulkSms.ws/CcApi/wsCpBatchMtRequest", ReplyAction="http://impl.bulkSms.ws/CcApi/wsCpBatchMtResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sytevo.CommonLib.Sms.result))]
        System.Threading.Tasks.Task<Sytevo.CommonLib.Sms.wsCpBatchMtResponse> wsCpBatchMtAsync(Sytevo.CommonLib.Sms.wsCpBatchMtRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (checkBalanceRequest) of message checkBalanceRequest does not match the default value (checkBalance)
        [System.ServiceModel.OperationContractAttribute(Action="http://impl.bulkSms.ws/CcApi/checkBalanceRequest", ReplyAction="http://impl.bulkSms.ws/CcApi/checkBalanceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sytevo.CommonLib.Sms.result))]
        System.Threading.Tasks.Task<Sytevo.CommonLib.Sms.checkBalanceResponse> checkBalanceAsync(Sytevo.CommonLib.Sms.checkBalanceRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (wsCpMtRequest) of message wsCpMtRequest does not match the default value (wsCpMt)
        [System.ServiceModel.OperationContractAttribute(Action="http://impl.bulkSms.ws/CcApi/wsCpMtRequest", ReplyAction="http://impl.bulkSms.ws/CcApi/wsCpMtResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sytevo.CommonLib.Sms.result))]
        System.Threading.Tasks.Task<Sytevo.CommonLib.Sms.wsCpMtResponse> wsCpMtAsync(Sytevo.CommonLib.Sms.wsCpMtRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (wsEcomCpMtRequest) of message wsEcomCpMtRequest does not match the default value (wsEcomCpMt)
        [System.ServiceModel.OperationContractAttribute(Action="http://impl.bulkSms.ws/CcApi/wsEcomCpMtRequest", ReplyAction="http://impl.bulkSms.ws/CcApi/wsEcomCpMtResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sytevo.CommonLib.Sms.result))]
        System.Threading.Tasks.Task<Sytevo.CommonLib.Sms.wsEcomCpMtResponse> wsEcomCpMtAsync(Sytevo.CommonLib.Sms.wsEcomCpMtRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (wsReportHourRequest) of message wsReportHourRequest does not match the default value (wsReportHour)
        [System.ServiceModel.OperationContractAttribute(Action="http://impl.bulkSms.ws/CcApi/wsReportHourRequest", ReplyAction="http://impl.bulkSms.ws/CcApi/wsReportHourResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Sytevo.CommonLib.Sms.ViettelException), Action="http://impl.bulkSms.ws/CcApi/wsReportHour/Fault/Exception", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sytevo.CommonLib.Sms.result))]
        System.Threading.Tasks.Task<Sytevo.CommonLib.Sms.wsReportHourResponse> wsReportHourAsync(Sytevo.CommonLib.Sms.wsReportHourRequest request);

        // CODEGEN: Generating message contract since the wrapper name (wsCpMt4Request) of message wsCpMt4Request does not match the default value (wsCpMt4)
        [System.ServiceModel.OperationContractAttribute(Action="http://impl.bulkSms.ws/CcApi/wsCpMt4Request", ReplyAction="http://impl.bulkSms.ws/CcApi/wsCpMt4Response")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sytevo.CommonLib.Sms.result))]
        System.Threading.Tasks.Task<Sytevo.CommonLib.Sms.wsCpMt4Response> wsCpMt4Async(Sytevo.CommonLib.Sms.wsCpMt4Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (getIpRequest) of message getIpRequest does not match the default value (getIp)
        [System.ServiceModel.OperationContractAttribute(Action="http://impl.bulkSms.ws/CcApi/getIpRequest", ReplyAction="http://impl.bulkSms.ws/CcApi/getIpResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sytevo.CommonLib.Sms.result))]
        System.Threading.Tasks.Task<Sytevo.CommonLib.Sms.getIpResponse> getIpAsync(Sytevo.CommonLib.Sms.getIpRequest request);
    }
}
