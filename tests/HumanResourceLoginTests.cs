extern alias rtp;
using LicenseXmlHandler;
using rtp::ResourceTimePlanner;
using rtp::ResourceTimePlanner.Model;
using Xunit;

namespace ResourceTimePlanner.Tests
{
    /// <summary>
    /// Login: the program's HumanResourceViewModel over an in-memory entity. (Rights read the
    /// user's groups through a navigation property, which needs the program's EF types loaded, and
    /// that needs WPF.)
    /// </summary>
    public class HumanResourceLoginTests
    {
        private static tbl_HumanResources CreateUser(string strPassword, bool bNoLogin)
        {
            tbl_HumanResources hr = new tbl_HumanResources();
            hr.HR_Name = "jdoe";
            hr.HR_Password = new CPassCrypt(strPassword).PasswordSum;
            hr.HR_NO_LOGIN = bNoLogin;
            return hr;
        }

        [Fact]
        public void CheckPassAcceptsOnlyTheStoredPasswordOfAUserWhoMayLogIn()
        {
            HumanResourceViewModel user = new HumanResourceViewModel(CreateUser("secret", false));

            Assert.True(user.CheckPass("secret"));
            Assert.False(user.CheckPass("Secret"));
            // an empty password never logs in, not even a user who has none
            Assert.False(new HumanResourceViewModel(CreateUser("", false)).CheckPass(""));
            Assert.False(new HumanResourceViewModel(CreateUser("secret", true)).CheckPass("secret"));
        }
    }
}
