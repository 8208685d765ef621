/*
 * WCF service contract for the file store. Callers either set a current path and then read or
 * write it, or pass a path on each call.
 */
using System.IO;
using System.ServiceModel;

namespace WarehouseService
{
    [ServiceContract]
    public interface IFileStream
    {
        [OperationContract]
        string GetPath();

        [OperationContract]
        Stream ReadStream();

        [OperationContract]
        string ReadString();

        [OperationContract]
        string ReadFrom(string path);

        [OperationContract]
        void SetPath(string path);

        [OperationContract]
        void WriteString(string stream);

        [OperationContract]
        void WriteTo(string path, string stream);

        [OperationContract]
        void WriteStream(Stream stream);
    }
}
