/*
 * Declares an internal class whose only member is an empty constructor.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace WarehouseService {
    internal class FileStreamService {
        public FileStreamService() {
        }
    }
}
