/*
 * Tests run RUser against the shared database: registration, login checks, user and role lists,
 * updates, password changes, and the full-name lookup by account. Each user gets a fresh email
 * from Db.Unique, so a taken-email check is only hit on purpose.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using QualeVik.Models;
using TeltaTo.Repositories;
using TeltaTo.Utilities;
using Xunit;

namespace TeltaTo.Tests
{
    public class RUserTests
    {
        private readonly RUser repo = new RUser(new SqlConnectionFactory(Db.Conn));

        private RegisterUser NewUser(string password)
        {
            // The email is unique for each call, and the email is what the registered user logs in
            // with.
            return new RegisterUser { FNAME = "Ada", LNAME = "Lovelace", EMAIL = Db.Unique("u") + "@example.com", PASSWORD = password, PHONE = "555", ROLEID = "1" };
        }

        [Fact]
        public void RegisterUser_GivesTheNewUser_AndNullForATakenEmail()
        {
            RegisterUser ru = NewUser("pw1");

            RegisterData data = repo.RegisterUser(ru);

            Assert.NotEmpty(data.USER_ID);
            Assert.Equal(ru.EMAIL, data.USERNAME);
            Assert.Equal("Ada", data.FNAME);
            Assert.Equal("1", data.ROLE_ID);
            RegisterUser again = NewUser("pw2");
            again.EMAIL = ru.EMAIL;
            // A second registration with an email already in use gives null rather than another
            // user.
            Assert.Null(repo.RegisterUser(again));
        }

        [Fact]
        public void ValidateUser_GivesTheUserForTheRightPasswordOnly()
        {
            RegisterUser ru = NewUser("secret");
            repo.RegisterUser(ru);

            LUser user = repo.ValidateUser(ru.EMAIL, "secret");

            Assert.Equal(ru.EMAIL, user.EMAIL);
            Assert.True(user.ISACTIVE);
            // After a successful check, the user's last login is expected to be set.
            Assert.NotEqual("", user.strLAST_LOGIN);
            // The returned user never carries the password.
            Assert.Null(user.PASSWORD);
            Assert.Null(repo.ValidateUser(ru.EMAIL, "wrong"));
        }

        [Fact]
        public void UserListLookupAndRoles()
        {
            RegisterUser ru = NewUser("pw");
            string id = repo.RegisterUser(ru).USER_ID;
            int code = new Random().Next(1000, int.MaxValue);
            Db.Exec("INSERT INTO TLET_ROLE (CODE, DESCRIPTION) VALUES (@p0, @p1)", code, "Auditor");

            Assert.Contains(repo.GetAllUserList(), u => u.USER_ID == id && u.EMAIL == ru.EMAIL);
            Assert.Equal(id, repo.CheckUser(ru.EMAIL).USER_ID);
            Assert.Null(repo.CheckUser(Db.Unique("nobody")));
            Assert.Contains(repo.GetRoles(), r => r.CODE == code.ToString() && r.DESCRIPTION == "Auditor");
        }

        [Fact]
        public void UpdateUser_Deactivated_CannotLogIn()
        {
            RegisterUser ru = NewUser("pw");
            repo.RegisterUser(ru);
            LUser user = repo.ValidateUser(ru.EMAIL, "pw");
            user.LNAME = "Byron";
            user.ISACTIVE = false;

            repo.UpdateUser(user);

            LUser stored = repo.CheckUser(ru.EMAIL);
            Assert.Equal("Byron", stored.LNAME);
            Assert.False(stored.ISACTIVE);
            // Once the user is deactivated, the right password no longer logs them in.
            Assert.Null(repo.ValidateUser(ru.EMAIL, "pw"));
        }

        [Fact]
        public void ChangePassword_NewOneLogsIn_UnknownUserGivesEmpty()
        {
            RegisterUser ru = NewUser("old");
            string id = repo.RegisterUser(ru).USER_ID;

            Assert.Equal(id, repo.ChangePassword(id, "new"));

            Assert.NotNull(repo.ValidateUser(ru.EMAIL, "new"));
            Assert.Null(repo.ValidateUser(ru.EMAIL, "old"));
            // An id that matches no user gives "" instead of the id.
            Assert.Equal("", repo.ChangePassword("999999999", "x"));
        }

        [Fact]
        public void GetUserFullName_GivesTheFullNameOfAnAccountOfThisMachine_AndThrowsForAnUnknownOne()
        {
            // The name is read from this machine's account list, matching "LIST" ignoring case;
            // the test expects that account's comment field to begin with this text.
            Assert.Equal("Mailing List Manager", RUser.GetUserFullName("DOMAIN", "LIST"));
            Assert.Throws<COMException>(() => RUser.GetUserFullName("DOMAIN", Db.Unique("nobody")));
        }
    }
}
