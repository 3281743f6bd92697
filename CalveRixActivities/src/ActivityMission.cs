/*
 * Shows a fixed mission page inside the shared navigation drawer. OnCreate inflates the mission
 * layout into the drawer and deserializes the passed member, which no other code in this class
 * uses. Unlike the message screen, the back key closes this screen.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AndroidX.DrawerLayout.Widget;
using CalveRixBAL;
using System.Net.Http;
using Android.Views;
using CalveRixWebAPIClient.Clients;
using Google.Android.Material.Navigation;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace CalveRix.Activities
{
    [Activity(Label = "D-Force Misssion", Theme = "@style/AppTheme.NoActionBar", MainLauncher = false,
    WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]

    public class ActivityMission : ActivityMain
    {
        public CalveRixMember calveRixMember { get; set; }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // This must run first, because the drawer lookup below needs the content view that the
            // base class provides.
            base.OnCreate(savedInstanceState);

            DrawerLayout drawerMain = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            LayoutInflater layoutInflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
            View viewMission = layoutInflater.Inflate(Resource.Layout.ActivityMission, null, true);
            // Index 0 puts the mission page under any drawer children added later.
            drawerMain.AddView(viewMission, 0);
            // The member is read from the JSON extra named "calveRixMember"; the opening screen
            // must put it under that key.
            calveRixMember = JsonConvert.DeserializeObject<CalveRixMember>(Intent.GetStringExtra(nameof(calveRixMember)));

        }
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // The inherited back handling runs first, and then Finish closes the activity.
            Finish();

        }
        protected override void OnDestroy()
        {
            base.OnDestroy();

        }
    }
}
