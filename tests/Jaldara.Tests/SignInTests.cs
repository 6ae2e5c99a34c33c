/*
 * Covers the login screen. Start shows the form, SignIn submits the accepted credentials, and a
 * failed login stays on LoginActivity with a toast. In the saved-login test the order matters: the
 * box unticked before the second login decides that the third start finds an empty form.
 */
using Xunit;

namespace Jaldara.Tests
{
    public class SignInTests : AppTest
    {
        public SignInTests(StandInServer server) : base(server)
        {
        }

        [Fact]
        public void GoodCredentialsOpenTheMainScreenWithBothTabs()
        {
            var login = Start();
            Assert.Contains("login_label: \"" + Text("login_label") + "\"", login);
            Assert.Contains("hint \"" + Text("enter_username_hint") + "\"", login);

            var main = SignIn();

            Assert.Contains("0 \"" + Text("calendar_title") + "\" (current) | 1 \"" + Text("contactlist_title") + "\"", main);
            Assert.Contains(ThisMonth.ToString("MMMM yyyy"), main);
            // Six rows of seven day cells.
            Assert.Equal(42, Rows("gridview2").Count);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void WrongPasswordOrNoServerShowsTheToastAndTheFormAgain()
        {
            Start();
            device.Type("tx_username", LogicCoreTests.User);
            device.Type("tx_password", "wrong");
            var screen = device.Click("btn_login");

            Assert.Equal("LoginActivity", Activity);
            Assert.Contains("toast: " + Text("login_failed"), screen);
            Assert.Contains("btn_login [button]", screen);

            // Restarting against a loopback port where nothing listens fails with the same
            // login_failed toast as a wrong password.
            device.Start("http://127.0.0.1:1", "en");
            device.Type("tx_username", LogicCoreTests.User);
            device.Type("tx_password", LogicCoreTests.Password);
            screen = device.Click("btn_login");

            Assert.Equal("LoginActivity", Activity);
            Assert.Contains("toast: " + Text("login_failed"), screen);
            Assert.Contains("btn_login [button]", screen);
        }

        [Fact]
        public void SavedLoginFillsTheFormOnTheNextStartAndUnsavedIsForgotten()
        {
            SignIn();

            var next = Start();
            Assert.Contains("tx_username [edit] \"" + LogicCoreTests.User + "\"", next);
            Assert.Contains("tx_password [edit] \"" + LogicCoreTests.Password + "\"", next);
            Assert.Contains("cb_savedLogin [x]", next);

            // Unticks the box the earlier SignIn left ticked, so this login is not kept.
            device.Click("cb_savedLogin");
            device.Click("btn_login");
            Assert.Equal("MainFragmentHolderActivity", Activity);

            var after = Start();
            Assert.Contains("tx_username [edit] \"\"", after);
            Assert.Contains("cb_savedLogin [ ]", after);
        }

        [Fact]
        public void BackTwiceReturnsToSignIn()
        {
            SignIn();

            // The first Back only warns with a toast; a second one returns to LoginActivity.
            var first = device.Back();
            Assert.Equal("MainFragmentHolderActivity", Activity);
            Assert.Contains("toast: " + Text("double_tap_to_logout"), first);

            device.Back();
            Assert.Equal("LoginActivity", Activity);
        }
    }
}
