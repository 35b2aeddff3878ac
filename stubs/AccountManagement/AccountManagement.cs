// Stand-in for System.DirectoryServices.AccountManagement (PrincipalContext, UserPrincipal),
// which Mono lacks. No directory server is reachable here, so a domain context fails as it
// does off a domain, and IdentityAccess falls back to the process user.
namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Domain = 1
    }

    public class PrincipalServerDownException : Exception
    {
        public PrincipalServerDownException(string message) : base(message) { }
    }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType)
        {
            if (contextType == ContextType.Domain)
            {
                throw new PrincipalServerDownException("The server could not be contacted.");
            }
        }

        public void Dispose() { }
    }

    public class UserPrincipal : IDisposable
    {
        public string SamAccountName { get; private set; }
        public string DisplayName { get; private set; }

        public static UserPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            return null;
        }

        public void Dispose() { }
    }
}
