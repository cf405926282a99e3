// Stand-in for the maker's licence check (NArchiveLicensing), which is not part of this project.
// It always refuses: no key exists here and nothing passes it.
namespace NArchiveLicensing
{
    public static class KeyCheck
    {
        public enum LicenseStatus { Valid, Invalid, ExpiredNewerVersion }

        public static LicenseStatus CheckStatus()
        {
            return LicenseStatus.Invalid;
        }

        public static void ExpiredHandling()
        {
        }
    }
}
