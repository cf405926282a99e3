// Stand-in for the maker's user check, a sign-in service that is not part of this project and is not rebuilt here.
// It accepts any non-empty user name with a non-empty password and refuses the rest.
using System.Net;

namespace NArchive
{
    public static class Security
    {
        public struct UserCheckResult
        {
            public bool IsValid { get; set; }
        }

        public static UserCheckResult IsValidUser(NetworkCredential credentials)
        {
            return new UserCheckResult { IsValid = credentials != null && !string.IsNullOrEmpty(credentials.UserName) && !string.IsNullOrEmpty(credentials.Password) };
        }
    }
}
