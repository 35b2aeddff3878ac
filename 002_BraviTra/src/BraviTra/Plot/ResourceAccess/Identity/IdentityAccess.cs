using System;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using log4net;
using System.Reflection;

namespace BraviTra.Plot.ResourceAccess.Identity
{
    internal class IdentityAccess : IIdentityAccess
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public UserInfo GetCurrentUser()
        {
            WindowsIdentity currentUser = null;
            try
            {
                currentUser = WindowsIdentity.GetCurrent();
                if (currentUser != null && !string.IsNullOrEmpty(currentUser.Name))
                {
                    using (var domain = new PrincipalContext(ContextType.Domain))
                    {
                        using var user = UserPrincipal.FindByIdentity(domain, currentUser.Name);

                        if (user != null && !string.IsNullOrEmpty(user.SamAccountName))
                        {
                            Log.Debug("User name from domain: " + user.SamAccountName + " / " + user.DisplayName);

                            return new UserInfo(user.SamAccountName, user.DisplayName);
                        }
                    }
                }

                return CreateUserInfoFromCurrentUser(currentUser);
            }
            catch (Exception)
            {
                Log.Warn("Unable to access the WindowsIdentity.");
                return CreateUserInfoFromCurrentUser(currentUser);
            }
        }

        private UserInfo CreateUserInfoFromCurrentUser(WindowsIdentity currentUser)
        {
            if (currentUser != null && !string.IsNullOrEmpty(currentUser.Name))
            {
                var userName = GetUserName(currentUser.Name);
                Log.Warn("Unable to access the principal data of the current user. Using name from WindowsIdentity " + userName);
                return new UserInfo(userName, string.Empty);
            }

            try
            {
                Log.Warn("Try to return the user from the environment.");
                var environmentUser = GetUserName(Environment.UserName);
                Log.Warn("Environment user: " + environmentUser + ".");
                return new UserInfo(environmentUser, string.Empty);
            }
            catch (Exception)
            {
                Log.Warn("No user information can be retrieved.");
                return null;
            }     
        }

        private static string GetUserName(string userName)
        {
            if (userName.Contains("\\"))
            {
                var nameParts = userName.Split('\\');
                if (nameParts.Length > 1)
                {
                    userName = nameParts[1];
                }
            }
            return userName;
        }
    }
}
