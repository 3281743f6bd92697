/*
 * Shows the main layout and its navigation drawer. Message and Mission items start that screen and
 * pass this screen's calveRixMember extra along, while Exit finishes every screen in the task. The
 * drawer is closed after any item.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using Google.Android.Material.Navigation;

namespace CalveRix.Activities
{
    /// <summary>
    /// The base of the screens: a drawer whose menu opens the Message and Mission screens, passing
    /// the member on, or closes the app.
    /// </summary>
    public class ActivityMain : AppCompatActivity, NavigationView.IOnNavigationItemSelectedListener
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ActivityMain);
            FindViewById<NavigationView>(Resource.Id.nav_view).SetNavigationItemSelectedListener(this);
        }
        public bool OnNavigationItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.nav_message)
                StartScreen(typeof(ActivityMessage));
            else if (item.ItemId == Resource.Id.nav_mission)
                StartScreen(typeof(ActivityMission));
            else if (item.ItemId == Resource.Id.nav_exit)
                FinishAffinity();
            FindViewById<DrawerLayout>(Resource.Id.drawer_layout).CloseDrawers();
            // Returns true for any id, even one that matches no branch and does nothing.
            return true;
        }
        private void StartScreen(Type screen)
        {
            // Copies the string as received, without parsing it. If this screen got no extra, the
            // new screen gets null under the key.
            StartActivity(new Intent(this, screen).PutExtra("calveRixMember", Intent.GetStringExtra("calveRixMember")));
        }
    }
}
