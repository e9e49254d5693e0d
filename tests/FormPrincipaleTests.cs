/*
 * NUnit tests drive the installer form through its accept and cancel buttons, then check the
 * window's labels and the files written under the user's application data and desktop folders.
 * Each test gets a new, shown form in setup and disposes it in teardown, so only the folders on
 * disk carry over between tests. The failure test moves the desktop folder aside and uses a timer
 * to capture and close the dialog the click opens.
 */
namespace velrarex.common.AspCloudInstaller.Tests
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using NUnit.Framework;

    // Da eseguire con HOME in una cartella temporanea nuova: vedi README.
    [TestFixture]
    public class FormPrincipaleTests
    {
        private FormPrincipale form;

        [SetUp]
        public void Apri()
        {
            form = new FormPrincipale();
            // Without Show, Visible reads false for every child control, because a control counts
            // as visible only when its parent is.
            form.Show();
        }

        [TearDown]
        public void Chiudi()
        {
            form.Dispose();
        }

        [Test]
        public void MostraLaVersioneDellAssembly()
        {
            Assert.AreEqual("Versione: " + typeof(FormPrincipale).Assembly.GetName().Version, form.Controls["lblVersione"].Text);
        }

        [Test]
        public void InvioInstallaIFileEMostraIlSuccesso()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            string cartella = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Velrarex", "ASPCloud");
            Directory.CreateDirectory(desktop);
            Directory.CreateDirectory(cartella);
            // Un file precedente più lungo deve essere sovrascritto, non solo riscritto in testa.
            File.WriteAllText(Path.Combine(cartella, "ASP Cloud.rdp"), new string('x', 1000));

            // The click must finish the install before returning, since the files are read right
            // after it.
            form.AcceptButton.PerformClick();

            // The expected bytes come from the source resource file, three folders above the test
            // output directory.
            string rdp = Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "src", "Resources", "ASP Cloud.rdp");
            CollectionAssert.AreEqual(File.ReadAllBytes(rdp), File.ReadAllBytes(Path.Combine(cartella, "ASP Cloud.rdp")));
            Assert.IsTrue(File.Exists(Path.Combine(cartella, "ASPCloud.ico")));
            string url = File.ReadAllText(Path.Combine(desktop, "ASP Cloud Velrarex.url"));
            StringAssert.Contains("ASP Cloud.rdp", url);
            StringAssert.Contains("ASPCloud.ico", url);
            Assert.IsTrue(form.Controls["lblCompletato"].Visible);
            Assert.IsFalse(form.Controls["btnInstalla"].Visible);
        }

        [Test]
        public void SenzaDesktopMostraLErroreELasciaInstalla()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            string spostato = desktop + ".test";
            if (Directory.Exists(desktop))
            {
                // With the desktop folder gone, writing the shortcut fails and the error path
                // runs.
                Directory.Move(desktop, spostato);
            }
            string titolo = null;
            // PerformClick blocks while the modal dialog is open, so a timer ticking on the same
            // message loop records the dialog's title and closes it.
            Timer timer = new Timer();
            timer.Tick += delegate
            {
                foreach (Form aperto in Application.OpenForms)
                {
                    if (aperto != form)
                    {
                        titolo = aperto.Text;
                        aperto.Close();
                        timer.Stop();
                        return;
                    }
                }
            };
            timer.Start();
            try
            {
                form.AcceptButton.PerformClick();
            }
            finally
            {
                timer.Dispose();
                // Restored in finally so that a failing click does not leave later tests without a
                // desktop.
                if (Directory.Exists(spostato))
                {
                    Directory.Move(spostato, desktop);
                }
            }

            Assert.AreEqual("Velrarex - ASP Cloud", titolo);
            Assert.IsTrue(form.Controls["btnInstalla"].Visible);
            Assert.IsFalse(form.Controls["lblCompletato"].Visible);
        }

        [Test]
        public void EscChiudeLaFinestra()
        {
            // Closing a shown, modeless form disposes it.
            form.CancelButton.PerformClick();

            Assert.IsTrue(form.IsDisposed);
        }
    }
}
