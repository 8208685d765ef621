/*
 * Installer found through RunInstaller that registers the service using the designer-built
 * installers.
 */
using System.ComponentModel;
using System.Configuration.Install;

namespace WarehouseService {
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer {
        public ProjectInstaller() {
            InitializeComponent();
        }
    }
}
