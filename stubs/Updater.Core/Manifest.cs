// Stand-in for the external updater library (Updater.Core): the manifest that the platform
// serves at update.config's manifestUri, with just the members the program reads.
// Example: <Manifest><Version>1.2</Version><Application><Location>false</Location></Application></Manifest>
namespace Updater.Core
{
    public class Manifest
    {
        /// <summary>Version on the server, compared with update.config's version.</summary>
        public string Version { get; set; }

        public ManifestApplication Application { get; set; }
    }

    public class ManifestApplication
    {
        /// <summary>"true" when the update is compulsory.</summary>
        public string Location { get; set; }
    }
}
