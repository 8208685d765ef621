namespace Warehouse.FileStreamReference {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FileStreamReference.IFileStream")]
    public interface IFileStream {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/GetPath", ReplyAction="http://tempuri.org/IFileStream/GetPathResponse")]
        string GetPath();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/GetPath", ReplyAction="http://tempuri.org/IFileStream/GetPathResponse")]
        System.Threading.Tasks.Task<string> GetPathAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/ReadStream", ReplyAction="http://tempuri.org/IFileStream/ReadStreamResponse")]
        System.IO.Stream ReadStream();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/ReadStream", ReplyAction="http://tempuri.org/IFileStream/ReadStreamResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> ReadStreamAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/ReadString", ReplyAction="http://tempuri.org/IFileStream/ReadStringResponse")]
        string ReadString();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/ReadString", ReplyAction="http://tempuri.org/IFileStream/ReadStringResponse")]
        System.Threading.Tasks.Task<string> ReadStringAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/ReadFrom", ReplyAction="http://tempuri.org/IFileStream/ReadFromResponse")]
        string ReadFrom(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/ReadFrom", ReplyAction="http://tempuri.org/IFileStream/ReadFromResponse")]
        System.Threading.Tasks.Task<string> ReadFromAsync(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/SetPath", ReplyAction="http://tempuri.org/IFileStream/SetPathResponse")]
        void SetPath(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/SetPath", ReplyAction="http://tempuri.org/IFileStream/SetPathResponse")]
        System.Threading.Tasks.Task SetPathAsync(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/WriteString", ReplyAction="http://tempuri.org/IFileStream/WriteStringResponse")]
        void WriteString(string stream);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/WriteString", ReplyAction="http://tempuri.org/IFileStream/WriteStringResponse")]
        System.Threading.Tasks.Task WriteStringAsync(string stream);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/WriteTo", ReplyAction="http://tempuri.org/IFileStream/WriteToResponse")]
        void WriteTo(string path, string stream);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/WriteTo", ReplyAction="http://tempuri.org/IFileStream/WriteToResponse")]
        System.Threading.Tasks.Task WriteToAsync(string path, string stream);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/WriteStream", ReplyAction="http://tempuri.org/IFileStream/WriteStreamResponse")]
        void WriteStream(System.IO.Stream stream);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStream/WriteStream", ReplyAction="http://tempuri.org/IFileStream/WriteStreamResponse")]
        System.Threading.Tasks.Task WriteStreamAsync(System.IO.Stream stream);
    }
}
