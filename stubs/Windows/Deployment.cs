/*
 * Stands in for the Windows Runtime package types that the program uses
 * (Windows.Management.Deployment.PackageManager, Windows.ApplicationModel.Package and PackageId,
 * Windows.Storage.StorageFolder). There is no Store package catalogue here, so PackageManager
 * finds no packages.
 */
using System.Collections.Generic;
using System.Linq;
using Windows.ApplicationModel;

namespace Windows.Management.Deployment
{
    public sealed class PackageManager
    {
        public IEnumerable<Package> FindPackages()
        {
            return Enumerable.Empty<Package>();
        }

        public IEnumerable<Package> FindPackagesForUser(string userSecurityId)
        {
            return Enumerable.Empty<Package>();
        }
    }
}

namespace Windows.ApplicationModel
{
    public sealed class Package
    {
        private Package()
        {
        }

        public PackageId Id { get; private set; }

        public Windows.Storage.StorageFolder InstalledLocation { get; private set; }
    }

    public sealed class PackageId
    {
        private PackageId()
        {
        }

        public string Name { get; private set; }

        public string PublisherId { get; private set; }

        public string FamilyName { get; private set; }
    }
}

namespace Windows.Storage
{
    public sealed class StorageFolder
    {
        private StorageFolder()
        {
        }

        public string Path { get; private set; }
    }
}
