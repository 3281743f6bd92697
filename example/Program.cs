// Does the phone's part for a run of the app on the stand-in phone: starts the launcher, then performs
// each further argument on the screen on top (id=text types, a button's id clicks, a drawer menu
// item's title chooses it, back presses back) and prints the screen after each step.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using CalveRix;
using CalveRixWebAPIClient.Clients;
using Google.Android.Material.Navigation;

AppSettings.CalveRixWebApiPublicServiceURIHttps = args[0];
FieldInfo[] ids = typeof(Resource.Id).GetFields();
new Context().StartActivity(new Intent(null, typeof(Resource).Assembly.GetTypes().First(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
PrintScreen("start");
foreach (string step in args.Skip(1).TakeWhile(step => Activity.Running.Count > 0))
{
    Activity screen = Activity.Running.Last();
    string[] typed = step.Split('=', 2);
    FieldInfo id = ids.FirstOrDefault(field => field.Name == typed[0]);
    if (step == "back")
        screen.OnBackPressed();
    else if (typed.Length == 2)
        screen.FindViewById<TextView>((int)id.GetValue(null)).Text = typed[1];
    else if (id != null)
        screen.FindViewById<View>((int)id.GetValue(null)).PerformClick();
    else
        screen.ContentView.All().OfType<NavigationView>().SingleOrDefault()?.PerformItemAction(step);
    PrintScreen(step);
}

void PrintScreen(string step)
{
    Console.WriteLine($"[{step}]");
    if (Activity.Running.Count == 0)
        Console.WriteLine("app closed");
    else
    {
        Activity screen = Activity.Running.Last();
        Console.WriteLine(screen.GetType().GetCustomAttribute<ActivityAttribute>().Label);
        foreach (TextView view in screen.ContentView.All().OfType<TextView>())
            Console.WriteLine($"  {ids.First(id => (int)id.GetValue(null) == view.Id).Name}: {view.Text}");
    }
    foreach (string message in AlertDialog.Shown)
        Console.WriteLine($"  dialog: {message}");
    AlertDialog.Shown.Clear();
}
