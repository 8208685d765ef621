namespace Warehouse.StringSetReference {
    using System.Threading.Tasks;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    internal class StringSetClient : ClientBase<IStringSet>, IStringSet {
        
        public StringSetClient() {
        }
        
        public StringSetClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public StringSetClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public StringSetClient(string endpointConfigurationName, EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public StringSetClient(Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool Add(string path, string item) {
            return base.Channel.Add(path, item);
        }
        
        public Task<bool> AddAsync(string path, string item) {
            return base.Channel.AddAsync(path, item);
        }
        
        public void Clear(string path) {
            base.Channel.Clear(path);
        }
        
        public Task ClearAsync(string path) {
            return base.Channel.ClearAsync(path);
        }

        public string GetItems(string path) {
            return base.Channel.GetItems(path);
        }
        
        public Task<string> GetItemsAsync(string path) {
            return base.Channel.GetItemsAsync(path);
        }

        public bool Remove(string path, string item) {
            return base.Channel.Remove(path, item);
        }
        
        public Task<bool> RemoveAsync(string path, string item) {
            return base.Channel.RemoveAsync(path, item);
        }
    }
}
