/*
 * Checks password checking and changing in CJCommun.dat. Upass reads the stored admin password
 * straight from the SQLite file and can overwrite it first. This lets the tests inspect the stored
 * form and plant an older one. The tests expect two stores of one password to differ. A login
 * against the older form must succeed and rewrite the entry, after which the same password still
 * logs in.
 */
using Mono.Data.Sqlite;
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
            // A fresh workspace for each test keeps a changed password from carrying into the next
            // one.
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
            // A wrong old password is refused and leaves admin's password as it was, which the
            // next line checks.
            Assert.IsFalse(data.EditUserPass("admin", "wrong", "other"));
            Assert.IsTrue(data.CheckUserPass("admin", "admin"));
            Assert.IsTrue(data.EditUserPass("admin", "admin", "secret"));
            Assert.IsTrue(data.CheckUserPass("admin", "secret"));
            Assert.IsFalse(data.CheckUserPass("admin", "admin"));
        }

        static string Upass(string set)
        {
            using (SqliteConnection cn = new SqliteConnection("Data Source=CJCommun.dat"))
            {
                cn.Open();
                if (set != null)
                {
                    // The update has no where clause, so every user row gets this value.
                    SqliteCommand update = new SqliteCommand("update userdb set Upass=@Upass", cn);
                    update.Parameters.AddWithValue("@Upass", set);
                    update.ExecuteNonQuery();
                }
                return new SqliteCommand("select Upass from userdb where Uname='admin'", cn).ExecuteScalar().ToString();
            }
        }

        [Test]
        public void PasswordsAreStoredSaltedAndAnOlderMD5EntryLogsInAndIsStoredSalted()
        {
            Cdata data = new Cdata();
            Assert.IsTrue(data.EditUserPass("admin", "admin", "secret"));
            string first = Upass(null);
            // Setting the same password again must still store a different value.
            Assert.IsTrue(data.EditUserPass("admin", "secret", "secret"));
            Assert.AreNotEqual(first, Upass(null));
            Assert.AreNotEqual("5EBE2294ECD0E0F08EAB7690D2A6EE69", first);
            // The unsalted MD5 of "admin", as older databases hold it.
            Upass("21232F297A57A5A743894A0E4A801FC3");
            // A wrong password against the older entry is refused first.
            Assert.IsFalse(data.CheckUserPass("admin", "wrong"));
            Assert.IsTrue(data.CheckUserPass("admin", "admin"));
            // The successful login has replaced the stored entry.
            Assert.AreNotEqual("21232F297A57A5A743894A0E4A801FC3", Upass(null));
            // The rewritten entry still accepts the same password.
            Assert.IsTrue(data.CheckUserPass("admin", "admin"));
        }
    }
}
