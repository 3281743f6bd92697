/*
 * Reads a login and a password from two fields, sends them as a verify-login request through the
 * web API client, and on SUCCESS saves both in the shared AppSettings. It then opens the Message
 * screen with the returned member as JSON under "calveRixMember" and finishes itself. A status
 * other than SUCCESS shows "Login failed."; a thrown exception shows its own message in the same
 * kind of dialog.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using CalveRixBAL;
using CalveRixWebAPIClient.Clients;
using Newtonsoft.Json;
using System;

namespace CalveRix.Activities
{
    /// <summary>
    /// The opening screen: the web API checks the login, which is then saved, and the Message
    /// screen opens with the returned member.
    /// </summary>
    [Activity(Label = "Login", Theme = "@style/AppTheme.NoActionBar", MainLauncher = true,
    WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]

    public class ActivityLogin : AppCompatActivity
    {
        private EditText txtLogin;
        private EditText txtPassword;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be set before the FindViewById calls, or they find no views.
            SetContentView(Resource.Layout.ActivityLogin);
            txtLogin = FindViewById<EditText>(Resource.Id.txtLogin);
            txtPassword = FindViewById<EditText>(Resource.Id.txtPassword);
            FindViewById<Button>(Resource.Id.btnLogin).Click += BtnLogin_Click;
        }
        /// <summary>
        /// This is async void because it is an event handler. The try wraps the awaited request, so
        /// a network or HTTP error ends in a dialog instead of escaping the handler.
        /// </summary>
        private async void BtnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                CalveRixMember calveRixSumittedMember = new CalveRixMember()
                {
                    UserLogin = txtLogin.Text,
                    UserPassword = txtPassword.Text,
                    Email = txtLogin.Text,
                    MemberPassword = txtPassword.Text,
                    Verb = CalveRixVerb.VERIFY_USER_LOGIN
                };
                CalveRixMember calveRixReturnedMember = await CalveRixRequestClient.SendCalveRixRequest(calveRixSumittedMember);
                // Any other status, null included, counts as a failure. A null returned member
                // throws here, and the catch shows that exception's message.
                if (calveRixReturnedMember.RequestStatus == ServiceRequestStatus.SUCCESS)
                {
                    // The values are saved only after a success, and they come from the fields as
                    // typed, not from the returned member.
                    Util.AppSettings.UserLogin = txtLogin.Text;
                    Util.AppSettings.UserPassword = txtPassword.Text;
                    // ActivityMain.StartScreen passes this same JSON string on under the same key.
                    StartActivity(new Intent(this, typeof(ActivityMessage)).PutExtra("calveRixMember", JsonConvert.SerializeObject(calveRixReturnedMember)));
                    // Finishing removes the login screen, so it no longer sits beneath the Message
                    // screen.
                    Finish();
                }
                else
                {
                    ShowDialog("Login failed.");
                }
            }
            catch (Exception ex)
            {
                ShowDialog(ex.Message);
            }
        }
        /// <summary>
        /// The dialog has a message and no buttons.
        /// </summary>
        private void ShowDialog(string message)
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetMessage(message);
            builder.Show();
        }
    }
}
