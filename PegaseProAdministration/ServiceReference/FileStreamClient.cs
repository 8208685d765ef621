namespace PegaseProAdministration.ServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FileStreamClient : System.ServiceModel.ClientBase<Warehouse.FileStreamReference.IFileStream>, Warehouse.FileStreamReference.IFileStream {
        
        public FileStreamClient() {
        }
        
        public FileStreamClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FileStreamClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FileStreamClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FileStreamClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GetPath() {
            return base.Channel.GetPath();
        }
        
        public System.Threading.Tasks.Task<string> GetPathAsync() {
            return base.Channel.GetPathAsync();
        }
        
        public System.IO.Stream ReadStream() {
            return base.Channel.ReadStream();
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> ReadStreamAsync() {
            return base.Channel.ReadStreamAsync();
        }
        
        public string ReadString() {
            return base.Channel.ReadString();
        }
        
        public System.Threading.Tasks.Task<string> ReadStringAsync() {
            return base.Channel.ReadStringAsync();
        }
        
        public string ReadFrom(string path) {
            return base.Channel.ReadFrom(path);
        }
        
        public System.Threading.Tasks.Task<string> ReadFromAsync(string path) {
            return base.Channel.ReadFromAsync(path);
        }
        
        public void SetPath(string path) {
            base.Channel.SetPath(path);
        }
        
        public System.Threading.Tasks.Task SetPathAsync(string path) {
            return base.Channel.SetPathAsync(path);
        }
        
        public void WriteString(string stream) {
            base.Channel.WriteString(stream);
        }
        
        public System.Threading.Tasks.Task WriteStringAsync(string stream) {
            return base.Channel.WriteStringAsync(stream);
        }
        
        public void WriteTo(string path, string stream) {
            base.Channel.WriteTo(path, stream);
        }
        
        public System.Threading.Tasks.Task WriteToAsync(string path, string stream) {
            return base.Channel.WriteToAsync(path, stream);
        }
        
        public void WriteStream(System.IO.Stream stream) {
            base.Channel.WriteStream(stream);
        }
        
        public System.Threading.Tasks.Task WriteStreamAsync(System.IO.Stream stream) {
            return base.Channel.WriteStreamAsync(stream);
        }
    }
}
