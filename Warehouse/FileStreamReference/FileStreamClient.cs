namespace Warehouse.FileStreamReference {
    using System.Threading.Tasks;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.IO;

    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    internal class FileStreamClient : ClientBase<IFileStream>, IFileStream {
        
        public FileStreamClient() {
        }
        
        public FileStreamClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FileStreamClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FileStreamClient(string endpointConfigurationName, EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FileStreamClient(Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GetPath() {
            return base.Channel.GetPath();
        }
        
        public Task<string> GetPathAsync() {
            return base.Channel.GetPathAsync();
        }
        
        public Stream ReadStream() {
            return base.Channel.ReadStream();
        }
        
        public Task<Stream> ReadStreamAsync() {
            return base.Channel.ReadStreamAsync();
        }
        
        public string ReadString() {
            return base.Channel.ReadString();
        }
        
        public Task<string> ReadStringAsync() {
            return base.Channel.ReadStringAsync();
        }
        
        public string ReadFrom(string path) {
            return base.Channel.ReadFrom(path);
        }
        
        public Task<string> ReadFromAsync(string path) {
            return base.Channel.ReadFromAsync(path);
        }
        
        public void SetPath(string path) {
            base.Channel.SetPath(path);
        }
        
        public Task SetPathAsync(string path) {
            return base.Channel.SetPathAsync(path);
        }
        
        public void WriteString(string stream) {
            base.Channel.WriteString(stream);
        }
        
        public Task WriteStringAsync(string stream) {
            return base.Channel.WriteStringAsync(stream);
        }

        public void WriteTo(string path, string stream) {
            base.Channel.WriteTo(path, stream);
        }
        
        public Task WriteToAsync(string path, string stream) {
            return base.Channel.WriteToAsync(path, stream);
        }
        
        public void WriteStream(Stream stream) {
            base.Channel.WriteStream(stream);
        }
        
        public Task WriteStreamAsync(Stream stream) {
            return base.Channel.WriteStreamAsync(stream);
        }
    }
}
