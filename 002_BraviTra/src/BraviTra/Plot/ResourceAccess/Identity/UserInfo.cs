using System;

namespace BraviTra.Plot.ResourceAccess.Identity
{
    internal class UserInfo
    {
        public UserInfo(string userName, string fullName)
        {
            if (string.IsNullOrEmpty(userName))
            {
                throw new ArgumentNullException(nameof(userName));
            }

            UserName = userName;
            FullName = fullName;
        }

        public string UserName { get; private set; }
        public string FullName { get; private set; }
    }
}
