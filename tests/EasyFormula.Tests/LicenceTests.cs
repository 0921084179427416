/*
 * Exercises EasyEncryption and ActivationForm. CheckCode is given codes that do not decrypt or
 * lack the four-field form, and CheckActivation is given a database that cannot be opened. The
 * form's storage of both codes and its fields in both modes are also checked. Every test uses the
 * one key in easyLock, and tests that touch Program.connection call TestHost.Use first.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EasyLock;
using Xunit;

namespace EasyFormula.Tests
{
    public class LicenceTests
    {
        /// <summary>
        /// The second EncryptStringAES call below uses this same key, so its text decrypts and
        /// reaches the format check.
        /// </summary>
        private readonly EasyEncryption easyLock = new EasyEncryption("BrireLor.Pro", "EasyFormula");

        [Fact]
        public void AWrongOrEmptyActiveCodeIsAnActiveError()
        {
            // An empty string decodes to no bytes, so copying out the IV throws. "not a code"
            // loses its spaces in Base64 decoding, and its 8 characters give 6 bytes, still fewer
            // than the 16-byte IV.
            Assert.Equal(CodeValidator.ActiveError, easyLock.CheckCode("", ""));
            Assert.Equal(CodeValidator.ActiveError, easyLock.CheckCode("not a code", "user"));
            // Encrypted under another key: it does not decrypt.
            Assert.Equal(CodeValidator.ActiveError, easyLock.CheckCode(EasyEncryption.EncryptStringAES("some text", "another key"), "user"));
            // Decrypts, but is not of the active code's form.
            Assert.Equal(CodeValidator.ActiveError, easyLock.CheckCode(EasyEncryption.EncryptStringAES("some text", "BrireLor.Pro"), "user"));
        }

        [Fact]
        public void ADatabaseThatCannotBeReadShowsTheActivationWindow()
        {
            List<string> shown = new List<string>();
            bool activated = true;
            // Open throws on the missing folder and CheckActivation swallows it. The empty codes
            // give ActiveError, so exactly one Activation window opens; Cancel closes it and the
            // call returns false.
            Dialogs.Answer(() => activated = easyLock.CheckActivation(new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=/nonexistent/EFormula.mdb")),
                form =>
                {
                    shown.Add(form.Name);
                    Dialogs.Click(form, "btnCancel");
                });
            Assert.False(activated);
            Assert.Equal(new[] { "ActivationForm" }, shown);
        }

        [Fact]
        public void SendStoresBothCodesInTheSingleRowOfAdmPayment()
        {
            TestHost.Use();
            // With no database file, the next Open rebuilds it from EFormula.sql, so the table
            // starts as the schema creates it.
            File.Delete(ApplicationDB.PPath);
            using (ActivationForm form = new ActivationForm(ActivationType.Activation, easyLock, Program.connection, "EasyFormula"))
            {
                Dialogs.Find<TextBox>(form, "txtUserCode").Text = "U-7";
                Dialogs.Find<TextBox>(form, "txtActiveCode").Text = "A-9";
                // What Send does once CheckCode says OK, which no code here can reach.
                typeof(ActivationForm).GetMethod("UpdateActTable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            }
            Program.connection.Open();
            OleDbDataReader reader = new OleDbCommand("SELECT NewCodeEmailSendStatus, ConfirmCode_Status, newCodeEmailSendDate, ConfirmCode_DateTime FROM adm_payment", Program.connection).ExecuteReader();
            Assert.True(reader.Read());
            // Exactly one row is expected, holding both codes in the given order, and the second
            // Read must find nothing.
            Assert.Equal(new object[] { "U-7", "A-9" }, new[] { reader[0], reader[1] });
            // as gives null for anything but a DateTime, DBNull included.
            Assert.NotNull(reader[2] as System.DateTime?);
            Assert.NotNull(reader[3] as System.DateTime?);
            Assert.False(reader.Read());
            reader.Close();
            Program.connection.Close();
        }

        [Fact]
        public void ActivationWindowShowsTheSystemCodeAndMailLinksForEachMode()
        {
            TestHost.Use();
            using (ActivationForm activation = new ActivationForm(ActivationType.Activation, easyLock, Program.connection, "EasyFormula"))
            using (ActivationForm extension = new ActivationForm(ActivationType.Extension, easyLock, Program.connection, "EasyFormula"))
            {
                // Both modes show this machine's code, but only Activation mode lets the user code
                // be edited.
                Assert.Equal(EasyEncryption.GetSystemCode(), Dialogs.Find<TextBox>(activation, "txtSystemCode").Text);
                Assert.Equal(EasyEncryption.GetSystemCode(), Dialogs.Find<TextBox>(extension, "txtSystemCode").Text);
                Assert.False(Dialogs.Find<TextBox>(activation, "txtUserCode").ReadOnly);
                Assert.True(Dialogs.Find<TextBox>(extension, "txtUserCode").ReadOnly);
                foreach (string link in new[] { "linkES1", "linkES2", "linkES3" })
                {
                    // Activation links carry the bare address; Extension links add a subject and a
                    // body.
                    Assert.Equal("mailto:activation@vendor.example", Dialogs.Find<LinkLabel>(activation, link).Links[0].LinkData);
                    Assert.StartsWith("mailto:activation@vendor.example?subject=Request new code&body=", (string)Dialogs.Find<LinkLabel>(extension, link).Links[0].LinkData);
                }
            }
        }
    }
}
