/*
 * WCF service contract whose operations each name a path and then add, remove, list or clear the
 * string items under it.
 */
using System.ServiceModel;

namespace WarehouseService
{
    [ServiceContract]
    public interface IStringSet
    {
        [OperationContract]
        bool Add(string path, string item);

        [OperationContract]
        void Clear(string path);

        [OperationContract]
        string GetItems(string path);

        [OperationContract]
        bool Remove(string path, string item);
    }
}
