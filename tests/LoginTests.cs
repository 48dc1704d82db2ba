using NUnit.Framework;
using RenreZa.app;

namespace RenreZa.Tests
{
    [TestFixture]
    public class LoginTests
    {
        [SetUp]
        public void SetUp()
        {
            Workspace.Fresh();
        }

        [Test]
        public void AdminLogsInWithTheInitialPasswordOnly()
        {
            Cdata data = new Cdata();
            Assert.IsTrue(data.CheckUserPass("admin", "admin"));
            Assert.IsFalse(data.CheckUserPass("admin", "wrong"));
        }

        [Test]
        public void ChangedPasswordIsStoredAndAWrongOldOneIsRefused()
        {
            Cdata data = new Cdata();
            Assert.IsFalse(data.EditUserPass("admin", "wrong", "other"));
            Assert.IsTrue(data.CheckUserPass("admin", "admin"));
            Assert.IsTrue(data.EditUserPass("admin", "admin", "secret"));
            Assert.IsTrue(data.CheckUserPass("admin", "secret"));
            Assert.IsFalse(data.CheckUserPass("admin", "admin"));
        }
    }
}
