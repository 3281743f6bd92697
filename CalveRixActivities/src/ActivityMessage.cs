/*
 * Shows a server-sent message for the stored user inside the shared navigation drawer. OnCreate
 * inflates the message layout into the drawer, reads the passed member from the intent, and starts
 * GetMessage only when a login and password are stored. GetMessage posts a GET_MESSAGE request and
 * writes the reply into lblMessage. The back key is disabled, so the user leaves this screen
 * through the drawer menu.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using CalveRixBAL;
using CalveRixWebAPIClient.Clients;
using Google.Android.Material.Navigation;
using Newtonsoft.Json;
using System;
using Xamarin.Essentials;

namespace CalveRix.Activities
{
    [Activity(Label = "D-Force Message", Theme = "@style/AppTheme.NoActionBar", MainLauncher = false,
    WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]

    public class ActivityMessage : ActivityMain
    {
        private TextView lblMessage;
        public CalveRixMember calveRixMember { get; set; }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // This must run first: the drawer lookup below searches the current content view, and
            // this class never sets one itself.
            base.OnCreate(savedInstanceState);

            DrawerLayout drawerMain = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            LayoutInflater layoutInflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
            View viewMessage = layoutInflater.Inflate(Resource.Layout.ActivityMessage, null, true);
            // Index 0 makes the inflated page the drawer's first child, drawn beneath any children
            // added after it.
            drawerMain.AddView(viewMessage, 0);
            // The lookup comes after AddView so that it can reach the label inside the inflated
            // page.
            lblMessage = FindViewById<TextView>(Resource.Id.lblMessage);
            // The member arrives as JSON under the extra key "calveRixMember"; the key must match
            // what the opening screen used.
            calveRixMember = JsonConvert.DeserializeObject<CalveRixMember>(Intent.GetStringExtra(nameof(calveRixMember)));
            // If either stored credential is empty, no request is sent and the label keeps its
            // layout text.
            if (!String.IsNullOrEmpty(Util.AppSettings.UserLogin) && !String.IsNullOrEmpty(Util.AppSettings.UserPassword))
            {
                GetMessage(Util.AppSettings.UserLogin, Util.AppSettings.UserPassword);
            }
            // GetMessage returns at its first await, so this notice appears at once on every
            // launch, without waiting for the reply.
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetMessage("অন্য পেইজে যেতে ও এপ বন্ধ করতে উপরে বাম কোনার মেনু ব্যবহার করুন!");
            builder.Show();

        }
        /// <summary>
        /// The same credentials fill both the login pair and the member pair of the request. A
        /// successful reply sets the label, any other status clears it, and a null reply leaves it
        /// unchanged.
        /// </summary>
        public async void GetMessage(String Email, String Password)
        {
            try
            {
                CalveRixMember calveRixSumittedMember = new CalveRixMember()
                {
                    UserLogin = Email,
                    UserPassword = Password,
                    Email = Email,
                    MemberPassword = Password,
                    Verb = CalveRixVerb.GET_MESSAGE
                };
                CalveRixMember calveRixReturnedMember = await CalveRixRequestClient.SendCalveRixRequest(calveRixSumittedMember);
                if (calveRixReturnedMember != null)
                {
                    if (calveRixReturnedMember.RequestStatus == ServiceRequestStatus.SUCCESS)
                    {
                        lblMessage.Text = calveRixReturnedMember.CalveRixMessage;
                    }
                    else
                    {
                        lblMessage.Text = "";
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure, including a network error, is shown to the user as a dialog with
                // the exception text.
                Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
                builder.SetMessage(ex.Message);
                builder.Show();
            }

        }
        /// <summary>
        /// The empty body does not call the base handler, so the back key does nothing here.
        /// </summary>
        public override void OnBackPressed()
        {

        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
