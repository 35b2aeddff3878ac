/*
 * Checks that the current user's name equals the process's user name and that the full name comes
 * back empty.
 */
using System;
using BraviTra.Plot.ResourceAccess.Identity;
using Xunit;

namespace Tests
{
    public class IdentityAccessTests
    {
        [Fact]
        public void OffADomainTheUserIsTheProcessUser()
        {
            UserInfo user = new IdentityAccess().GetCurrentUser();

            Assert.Equal(Environment.UserName, user.UserName);
            Assert.Equal(string.Empty, user.FullName);
        }
    }
}
