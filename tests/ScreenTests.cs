using System.Linq;
using Android.App;
using Android.Content;
using Android.Widget;
using CalveRix.Activities;
using Google.Android.Material.Navigation;
using Xunit;

namespace CalveRix.Tests
{
    // The screens as the stand-in phone runs them, against the stand-in server.
    public class ScreenTests
    {
        public ScreenTests()
        {
            StandInServer.Start();
            Activity.Running.Clear();
            AlertDialog.Shown.Clear();
        }

        static Activity OpenMessage(string login, string password)
        {
            Util.AppSettings.UserLogin = login;
            Util.AppSettings.UserPassword = password;
            // The extra is lenient JSON holding only Email, which is enough for the Mission
            // screen's member.
            new Context().StartActivity(new Intent(null, typeof(ActivityMessage)).PutExtra("calveRixMember", "{Email:'ana@example.com'}"));
            return Activity.Running.Last();
        }

        static string Label(Activity screen) => screen.FindViewById<TextView>(Resource.Id.lblMessage).Text;

        [Fact]
        public void MessageScreenShowsTheMessageBeneathTheDrawerAndTheHint()
        {
            Activity screen = OpenMessage("ana@example.com", "pw1");
            Assert.Equal("Hello Ana", Label(screen));
            // The ids come in the layout's document order, and views without an id (0) are
            // dropped. This checks that the label sits between the drawer and the navigation view.
            Assert.Equal(new[] { Resource.Id.drawer_layout, Resource.Id.lblMessage, Resource.Id.nav_view }, screen.ContentView.All().Select(view => view.Id).Where(id => id != 0));
            // Even on success exactly one dialog appears: the hint.
            Assert.Single(AlertDialog.Shown);
        }

        [Fact]
        public void MessageScreenEmptiesTheLabelForAMemberWithoutMessage()
        {
            // Bob has no message, so the label is set to the empty string.
            Assert.Equal("", Label(OpenMessage("bob@example.com", "pw2")));
        }

        [Fact]
        public void WrongSavedPasswordShowsTheErrorInADialog()
        {
            // The label keeps its layout text when the request fails.
            Assert.Equal("No message yet", Label(OpenMessage("ana@example.com", "bad")));
            // The error comes after the hint: the screen did not wait for the server.
            Assert.Equal("Response status code does not indicate success: 401 (Unauthorized).", AlertDialog.Shown.Last());
            // Two dialogs were shown: the hint, then the error.
            Assert.Equal(2, AlertDialog.Shown.Count);
        }

        [Fact]
        public void WithoutSavedLoginNothingIsAsked()
        {
            // With no saved login no request is made, so only the hint dialog appears.
            Assert.Equal("No message yet", Label(OpenMessage(null, null)));
            Assert.Single(AlertDialog.Shown);
        }

        [Fact]
        public void BackLeavesTheMessageScreenOpen()
        {
            // ActivityMessage must override back, because the stub's default back would finish it
            // and leave the list empty.
            OpenMessage("ana@example.com", "pw1").OnBackPressed();
            Assert.IsType<ActivityMessage>(Assert.Single(Activity.Running));
        }

        [Fact]
        public void DrawerOpensMissionWithTheMemberAndExitClosesEveryScreen()
        {
            Activity message = OpenMessage("ana@example.com", "pw1");
            // Drawer items are chosen by their menu title.
            message.FindViewById<NavigationView>(Resource.Id.nav_view).PerformItemAction("Mission");
            ActivityMission mission = Assert.IsType<ActivityMission>(Activity.Running.Last());
            // The Mission screen parsed the member JSON that ActivityMain forwarded.
            Assert.Equal("ana@example.com", mission.calveRixMember.Email);
            // Mission's back finishes it, which leaves the Message screen alone on top.
            mission.OnBackPressed();
            Assert.Same(message, Assert.Single(Activity.Running));
            message.FindViewById<NavigationView>(Resource.Id.nav_view).PerformItemAction("Mission");
            // Exit, chosen from the Mission screen's drawer, finishes both screens through
            // FinishAffinity.
            Activity.Running.Last().FindViewById<NavigationView>(Resource.Id.nav_view).PerformItemAction("Exit");
            Assert.Empty(Activity.Running);
        }

        [Fact]
        public void LoginOpensTheMessageScreenAndSavesTheLoginOrShowsTheError()
        {
            // Clearing the saved login first lets the last assertion prove that a successful login
            // saved it.
            Util.AppSettings.UserLogin = Util.AppSettings.UserPassword = null;
            new Context().StartActivity(new Intent(null, typeof(ActivityLogin)));
            Activity login = Activity.Running.Last();
            login.FindViewById<EditText>(Resource.Id.txtLogin).Text = "ana@example.com";
            login.FindViewById<EditText>(Resource.Id.txtPassword).Text = "bad";
            login.FindViewById<Button>(Resource.Id.btnLogin).PerformClick();
            // The client throws on a 401, so the dialog shows the exception's message rather than
            // "Login failed.", and the login screen stays.
            Assert.Same(login, Assert.Single(Activity.Running));
            Assert.Contains("401 (Unauthorized)", Assert.Single(AlertDialog.Shown));
            login.FindViewById<EditText>(Resource.Id.txtPassword).Text = "pw1";
            login.FindViewById<Button>(Resource.Id.btnLogin).PerformClick();
            // The login screen finished itself, and the Message screen loaded ana's message from
            // the values just saved.
            Assert.Equal("Hello Ana", Label(Assert.IsType<ActivityMessage>(Assert.Single(Activity.Running))));
            Assert.Equal(("ana@example.com", "pw1"), (Util.AppSettings.UserLogin, Util.AppSettings.UserPassword));
        }
    }
}
