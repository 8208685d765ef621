namespace Warehouse.StringSetReference {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="StringSetReference.IStringSet")]
    internal interface IStringSet {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStringSet/Add", ReplyAction="http://tempuri.org/IStringSet/AddResponse")]
        bool Add(string path, string item);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStringSet/Add", ReplyAction="http://tempuri.org/IStringSet/AddResponse")]
        System.Threading.Tasks.Task<bool> AddAsync(string path, string item);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStringSet/Clear", ReplyAction="http://tempuri.org/IStringSet/ClearResponse")]
        void Clear(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStringSet/Clear", ReplyAction="http://tempuri.org/IStringSet/ClearResponse")]
        System.Threading.Tasks.Task ClearAsync(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStringSet/GetItems", ReplyAction="http://tempuri.org/IStringSet/GetItemsResponse")]
        string GetItems(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStringSet/GetItems", ReplyAction="http://tempuri.org/IStringSet/GetItemsResponse")]
        System.Threading.Tasks.Task<string> GetItemsAsync(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStringSet/Remove", ReplyAction="http://tempuri.org/IStringSet/RemoveResponse")]
        bool Remove(string path, string item);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStringSet/Remove", ReplyAction="http://tempuri.org/IStringSet/RemoveResponse")]
        System.Threading.Tasks.Task<bool> RemoveAsync(string path, string item);
    }
}
