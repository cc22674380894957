/*
 * Drives the account dialogs as a user would: each helper opens a modal dialog, then fills its
 * fields and clicks its button from a WinForms timer that ticks inside the dialog's message loop.
 * Server wraps every test in TestDrive.Keeping with the AppConfig.xml path. It starts a
 * StandInServer.Server on a new temp folder and answers each frmSysInformation box with OK,
 * keeping its message in informations. WithDialog waits for the helper's done test and cancels a
 * dialog still open, so each test reads DialogResult and error labels afterwards. Offline sets
 * WINSTUB_OFFLINE around an action, after which the tests expect the no-connection text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using Xunit;

namespace urDrive.Tests
{
    /// <summary>
    /// Sign-in, sign-up and feedback, each against the stand-in server.
    /// </summary>
    public class AccountDialogTests
    {
        /// <summary>
        /// Runs open, which shows a dialog of the type and returns when it closes. Once the dialog
        /// is up, act is taken on it; the dialog is cancelled when done holds and it is still open
        /// (or after 20 s). Gives the dialog.
        /// </summary>
        static T WithDialog<T>(Action open, Action<T> act, Func<T, bool> done) where T : Form
        {
            // Anything act or done throws inside the Tick handler is kept here. It is rethrown,
            // wrapped, once open has returned, so the test fails on its own thread with the cause
            // attached.
            Exception failure = null;
            // Holds the dialog from the first tick that finds one. Later ticks use this instance
            // even after it is disposed, so a second dialog of the same type is never picked up.
            T seen = null;
            // Started only when the dialog is first seen, so the 20000 ms limit counts from act,
            // not from open.
            Stopwatch watch = new Stopwatch();
            // Timer here is System.Windows.Forms.Timer, whose Tick runs on the UI thread from
            // whatever message loop is pumping. That is why the handler can touch the dialog while
            // open is still blocked in ShowDialog.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // Until a form of type T is open, each tick does nothing.
                    T dialog = seen ?? Application.OpenForms.OfType<T>().FirstOrDefault();
                    if (dialog == null) return;
                    try
                    {
                        if (seen == null)
                        {
                            seen = dialog;
                            watch.Start();
                            // act runs only once. The return puts the first check of done at least
                            // one tick (100 ms) after the click.
                            act(dialog);
                            return;
                        }
                        // Keeps waiting while the dialog is open, done is false and less than 20 s
                        // have passed. For example, a Sign In click that disables btnLogin leaves
                        // done false until a reply enables it again.
                        if (!dialog.IsDisposed && !done(dialog) && watch.ElapsedMilliseconds < 20000) return;
                    }
                    catch (Exception e)
                    {
                        failure = e;
                    }
                    // Stopped before the dialog is touched, so no later tick acts on it.
                    timer.Stop();
                    // A result the dialog set itself, such as OK after a sign-in, is left as it
                    // is. Only an undecided dialog gets Cancel, which ends its ShowDialog and lets
                    // open return.
                    if (!dialog.IsDisposed && dialog.DialogResult == DialogResult.None) dialog.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                // Blocks in ShowDialog until the dialog closes; the timer was started first, so
                // its ticks run inside that loop.
                open();
            }
            if (failure != null) throw new Exception("In the dialog", failure);
            Assert.NotNull(seen);
            return seen;
        }

        /// <summary>
        /// Searches all nested controls. Single throws when the name matches no control or several,
        /// so a renamed control fails the test here.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The messages of the information boxes shown during the test; each is closed with OK.
        /// </summary>
        static List<string> informations = new List<string>();

        static void Server(Action<StandInServer.Server> test)
        {
            // Each test body runs inside TestDrive.Keeping, and informations is emptied first, so
            // tests that compare the whole list see only their own boxes.
            TestDrive.Keeping(() =>
            {
                LocalizationWrapper.InitialUrDrive();
                informations.Clear();
                // A new server on a new temp folder for each test, so accounts one test makes
                // (several sign up Bob) are absent in the next. The using ends it when the body
                // returns.
                using (StandInServer.Server server = TestDrive.StartServer(TestDrive.NewTempFolder()))
                using (Timer answer = new Timer { Interval = 100 })
                {
                    answer.Tick += delegate
                    {
                        frmSysInformation information = Application.OpenForms.OfType<frmSysInformation>().FirstOrDefault();
                        // Skips a box that already has a result, so each box is recorded once even
                        // if it is still open at the next tick.
                        if (information == null || information.DialogResult != DialogResult.None) return;
                        informations.Add(information.MSGContent);
                        // Setting DialogResult closes the modal box, so the code that showed it
                        // goes on.
                        information.DialogResult = DialogResult.OK;
                    };
                    answer.Start();
                    // Runs on this thread; the answer timer also ticks inside the nested modal
                    // loops the test opens.
                    test(server);
                }
            }, TestDrive.Config("AppConfig.xml"));
        }

        static void Offline(Action action)
        {
            // The variable is process-wide, so the finally clears it even when the action's
            // assertion fails, keeping later steps online.
            Environment.SetEnvironmentVariable("WINSTUB_OFFLINE", "1");
            try
            {
                action();
            }
            finally
            {
                Environment.SetEnvironmentVariable("WINSTUB_OFFLINE", null);
            }
        }

        /// <summary>
        /// Fills the sign-up dialog, agreeing to the terms, and clicks Sign Up; gives the dialog.
        /// </summary>
        static frmSignUp SignUp(string firstName, string email, string password, bool emailUpdates)
        {
            // done is the Sign Up button being enabled, so a click that disables it while a reply
            // is pending keeps WithDialog waiting. The last name is always Lee.
            return WithDialog<frmSignUp>(() => new frmSignUp(AppCommon.mAppLevelMessenger).ShowDialog(), d =>
            {
                Find<UdTextBox>(d, "_txtFirstName").Text = firstName;
                Find<UdTextBox>(d, "_txtLastName").Text = "Lee";
                Find<UdTextBox>(d, "_txtEmail").Text = email;
                Find<UdTextBox>(d, "_txtPassword").Text = password;
                Find<CheckBox>(d, "_checkAgree").Checked = true;
                Find<CheckBox>(d, "_checkEmail").Checked = emailUpdates;
                Find<UdButton>(d, "_butSignUp").PerformClick();
            }, d => Find<UdButton>(d, "_butSignUp").Enabled);
        }

        /// <summary>
        /// Fills the sign-in dialog and clicks Sign In; gives the error it shows, or null when it
        /// signed in.
        /// </summary>
        static string SignIn(string email, string password)
        {
            frmLogIn dialog = WithDialog<frmLogIn>(() => new frmLogIn(false, AppCommon.mAppLevelMessenger, false).ShowDialog(), d =>
            {
                Find<UdTextBox>(d, "txtEmail").Text = email;
                Find<UdTextBox>(d, "txtPwd").Text = password;
                Find<UdButton>(d, "btnLogin").PerformClick();
            }, d => Find<UdButton>(d, "btnLogin").Enabled);
            // OK means signed in. Any other result means WithDialog cancelled the dialog, whose
            // lbError then holds the refusal.
            return dialog.DialogResult == DialogResult.OK ? null : Find<Label>(dialog, "lbError").Text;
        }

        [Fact]
        public void ASignUpSignsInAndTheAccountSignsInAgain()
        {
            Server(server =>
            {
                // With emailUpdates true, the server records the address in EmailUpdates.
                Assert.Equal(DialogResult.OK, SignUp("Ann", "ann@example.com", "s3cret", true).DialogResult);
                Assert.True(AppCommon.currentUrFoozUser.IsLoginInSucess);
                Assert.Equal(new[] { "ann@example.com" }, server.EmailUpdates.ToArray());

                // A new user object clears IsLoginInSucess, so the next assertion shows that the
                // sign-in itself succeeded.
                AppCommon.currentUrFoozUser = new UrFoozUser();
                Assert.Null(SignIn("ann@example.com", "s3cret"));
                Assert.True(AppCommon.currentUrFoozUser.IsLoginInSucess);
            });
        }

        [Fact]
        public void SignUpRefusesAMissingNameAnAddressTakenAndNoConnection()
        {
            Server(server =>
            {
                // A first name of one space counts as missing: the dialog stays open until it is
                // cancelled, and the field's border turns red.
                frmSignUp dialog = SignUp(" ", "bob@example.com", "s3cret", false);
                Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
                Assert.Equal(Color.Red, Find<UdTextBox>(dialog, "_txtFirstName").BorderColor);

                Assert.Equal(DialogResult.OK, SignUp("Bob", "bob@example.com", "s3cret", false).DialogResult);
                // With emailUpdates false, EmailUpdates stays empty.
                Assert.Empty(server.EmailUpdates);
                // The same address a second time is refused, and the server's message arrives as
                // an information box.
                Assert.Equal(DialogResult.Cancel, SignUp("Bob", "bob@example.com", "other1", false).DialogResult);
                // Closed without its Cancel button, the refused dialog leaves no handler on the
                // shared client, which a later sign-up's reply would reach.
                Delegate handlers = (Delegate)typeof(urDrive.Business.UrDriveUrFoozClient).GetField("UrDriveSignUpCompleted", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .GetValue(urDrive.Business.UrDriveCommon.urDriveWebClient);
                // A null field means no handler at all and is taken as an empty list.
                Assert.DoesNotContain(handlers == null ? new Delegate[0] : handlers.GetInvocationList(), h => h.Target is frmSignUp);
                Offline(() => SignUp("Ann", "ann@example.com", "s3cret", false));
                // Expects exactly two boxes: the taken address and the offline attempt. The
                // blank-name attempt showed none, so that refusal stays inside the dialog.
                Assert.Equal(new[] { "This e-mail address has an account already.", LocalizationWrapper.GetLocalizationText("DISABLED_INTERNET_CONNECTION") }, informations);
            });
        }

        [Fact]
        public void SignInRefusesEmptyFieldsAWrongPasswordAndNoConnection()
        {
            Server(server =>
            {
                // Bob's account is made first and the user object reset, so each refusal below is
                // judged against an existing account.
                Assert.Equal(DialogResult.OK, SignUp("Bob", "bob@example.com", "s3cret", false).DialogResult);
                AppCommon.currentUrFoozUser = new UrFoozUser();

                // An address of one space gives the empty-email text, so blank counts as empty
                // here too.
                Assert.Equal(LocalizationWrapper.GetLocalizationText("PRM_EMAIL_EMPTYMESSAGE"), SignIn(" ", "s3cret"));
                Assert.Equal(LocalizationWrapper.GetLocalizationText("PRM_PASSWORD_EMPTYMESSAGE"), SignIn("bob@example.com", ""));
                // A wrong password leaves the user signed out, as the next line checks.
                Assert.Equal(LocalizationWrapper.GetLocalizationText("PRM_LOGINCHECK_ERRORMESSAGE"), SignIn("bob@example.com", "wrong"));
                Assert.False(AppCommon.currentUrFoozUser.IsLoginInSucess);
                // Offline, sign-in shows the no-connection text in its error label, whereas
                // sign-up showed it in an information box.
                Offline(() => Assert.Equal(LocalizationWrapper.GetLocalizationText("DISABLED_INTERNET_CONNECTION"), SignIn("bob@example.com", "s3cret")));
                Assert.False(AppCommon.currentUrFoozUser.IsLoginInSucess);
            });
        }

        /// <summary>
        /// Fills the feedback dialog (Other is checked from the home page) and clicks Submit;
        /// gives the dialog.
        /// </summary>
        static frmFeedback Feedback(bool backup, string comment, string email)
        {
            // The assertion on submit runs inside act, so its failure reaches the test through
            // WithDialog's "In the dialog" exception.
            return WithDialog<frmFeedback>(() => new frmFeedback(AppPanel.apd_HomePage).ShowDialog(), d =>
            {
                Find<CheckBox>(d, "_checkBackUp").Checked = backup;
                Find<UFeedbackComment>(d, "_txtComment").InputText = comment;
                Find<UdTextBox>(d, "_txtEmail").Text = email;
                UdButton submit = Find<UdButton>(d, "_butSubmit");
                Assert.True(submit.Enabled);
                submit.PerformClick();
            }, d => Find<UdButton>(d, "_butSubmit").Enabled);
        }

        [Fact]
        public void FeedbackSendsItsTopicsCommentAndSender()
        {
            Server(server =>
            {
                // With backup checked, the server receives the topics D,B,O. The record joins
                // sender, topics and comment with ": ".
                Assert.Equal(DialogResult.OK, Feedback(true, "The list is slow", "ann@example.com").DialogResult);
                Assert.Equal(new[] { "ann@example.com: D,B,O: The list is slow" }, server.Feedback.ToArray());
                // The success message is the only box shown.
                Assert.Equal(new[] { LocalizationWrapper.GetLocalizationText("URDRIVE_FEEDBACK_SUCCESSFUL") }, informations);
            });
        }

        [Fact]
        public void FeedbackRefusesAnEmptyAddressAndNoConnection()
        {
            Server(server =>
            {
                // A blank address is refused in _labelErr with the sign-up email error; both sides
                // are trimmed before comparing.
                Assert.Equal(LocalizationWrapper.GetLocalizationText("SIGN_UP_ERR_EMAIL").Trim(), Find<Label>(Feedback(false, "Slow", " "), "_labelErr").Text.Trim());
                // Offline, the refusal is the no-connection text in the same label.
                Offline(() => Assert.Equal(LocalizationWrapper.GetLocalizationText("DISABLED_INTERNET_CONNECTION"), Find<Label>(Feedback(false, "Slow", "ann@example.com"), "_labelErr").Text));
                // Neither refused attempt reached the server.
                Assert.Empty(server.Feedback);
            });
        }
    }
}
