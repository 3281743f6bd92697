// Stands in for Android, AndroidX and Material, which can't be had here: only the members the app
// calls, doing plainly what the phone does for it (starting and finishing activities, building views
// from the app's layout XML, keeping the dialogs shown). No drawing.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Navigation;

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : Context
    {
        // The started, unfinished activities in order; the last one is on screen.
        public static readonly List<Activity> Running = new List<Activity>();
        public Intent Intent { get; set; }
        public View ContentView { get; private set; }
        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnDestroy() { }
        public virtual void OnBackPressed() => Finish();
        public void Finish()
        {
            // OnDestroy runs at once inside Finish here. Android runs it later, after the activity
            // has paused and stopped.
            if (Running.Remove(this))
                OnDestroy();
        }
        public void FinishAffinity() => Running.ToList().ForEach(activity => activity.Finish());
        public void SetContentView(int layoutResID) => ContentView = new LayoutInflater(this).Inflate(layoutResID, null, true);
        public T FindViewById<T>(int id) where T : View => ContentView.FindViewById<T>(id);
    }

    public class AlertDialog
    {
        // The messages of the dialogs shown, for whoever reads the screen.
        public static readonly List<string> Shown = new List<string>();

        public class Builder
        {
            private string message;
            /// <summary>
            /// The context is ignored here. Android takes the dialog's theme from it.
            /// </summary>
            public Builder(Context context) { }
            public Builder SetMessage(string message)
            {
                this.message = message;
                return this;
            }
            /// <summary>
            /// Here Show only records the message and returns nothing. Android creates the dialog,
            /// displays it and returns it.
            /// </summary>
            public void Show() => Shown.Add(message);
        }
    }
}

namespace Android.Content
{
    public class Context
    {
        public const string LayoutInflaterService = "layout_inflater";
        /// <summary>
        /// Any other name gives null here, while Android has many more services.
        /// </summary>
        public object GetSystemService(string name) => name == LayoutInflaterService ? new LayoutInflater(this) : null;
        public void StartActivity(Intent intent)
        {
            // The activity is created and its OnCreate finishes before StartActivity returns.
            // Android starts the new activity later, after the caller's code has returned.
            Activity activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            Activity.Running.Add(activity);
            Looper.Run(() => activity.OnCreate(null));
        }
    }

    public class Intent
    {
        private readonly Dictionary<string, string> extras = new Dictionary<string, string>();
        public Intent(Context packageContext, Type type) => Component = type;
        public Type Component { get; }
        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }
        public string GetStringExtra(string name) => extras.GetValueOrDefault(name);
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Portrait }
}

namespace Android.OS
{
    public class Bundle { }

    // The phone's main thread: what the app awaits on it comes back to it, and a step taken on the
    // phone returns once the app's async methods that it started have ended.
    public class Looper : SynchronizationContext
    {
        private static readonly Looper main = new Looper();
        private readonly BlockingCollection<Action> posted = new BlockingCollection<Action>();
        private int running;

        public override void Post(SendOrPostCallback callback, object state) => posted.Add(() => callback(state));
        public override void OperationStarted() => running++;
        public override void OperationCompleted() => running--;

        internal static void Run(Action step)
        {
            SynchronizationContext caller = Current;
            if (caller == main)
            {
                step();
                return;
            }
            SetSynchronizationContext(main);
            try
            {
                // On the phone a handler returns at its first await and the rest runs later. Here
                // the loop runs posted continuations until every async void method started in the
                // step has completed, so the caller sees the finished result.
                step();
                while (main.running > 0)
                    main.posted.Take()();
            }
            finally
            {
                SetSynchronizationContext(caller);
            }
        }
    }
}

namespace Android.Views
{
    public enum SoftInput { AdjustPan }

    public interface IMenuItem
    {
        int ItemId { get; }
        string Title { get; }
    }

    record MenuItem(int ItemId, string Title) : IMenuItem;

    public class View
    {
        public int Id { get; set; }
        public event EventHandler Click;
        public bool PerformClick()
        {
            Looper.Run(() => Click?.Invoke(this, EventArgs.Empty));
            return Click != null;
        }
        // This view and every view inside it.
        public virtual IEnumerable<View> All() => new[] { this };
        public T FindViewById<T>(int id) where T : View => (T)All().FirstOrDefault(view => view.Id == id);
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();
        public void AddView(View child, int index) => Children.Insert(index, child);
        public override IEnumerable<View> All() => base.All().Concat(Children.SelectMany(child => child.All()));
    }

    // Builds views from the app's layout and menu XML, embedded in the app's assembly, with the ids
    // of the app's Resource class.
    public class LayoutInflater
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        private static readonly XNamespace app = "http://schemas.android.com/apk/res-auto";
        private readonly Type resourceClass;

        public LayoutInflater(Context context) => resourceClass = context.GetType().Assembly.GetTypes().First(type => type.Name == "Resource");

        /// <summary>
        /// root and attachToRoot are ignored here. Android attaches the new view to a given root.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            string name = resourceClass.GetNestedType("Layout").GetFields().First(field => (int)field.GetValue(null) == resource).Name;
            // The app inflates its pages without a parent and adds them itself.
            return Build(Load("layout", name));
        }

        private XElement Load(string folder, string name) =>
            XElement.Load(resourceClass.Assembly.GetManifestResourceStream($"{resourceClass.Namespace}.Resources.{folder}.{name}.xml"));

        // "@+id/name" or "@menu/name" to "name".
        private static string Name(XAttribute reference) => reference?.Value.Split('/').Last();

        private int Id(XElement element)
        {
            string name = Name(element.Attribute(android + "id"));
            return name == null ? 0 : (int)resourceClass.GetNestedType("Id").GetField(name).GetValue(null);
        }

        private View Build(XElement element)
        {
            string tag = element.Name.LocalName.Split('.').Last();
            // An unknown tag becomes a plain ViewGroup here, where Android throws an
            // InflateException.
            Type type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == tag && typeof(View).IsAssignableFrom(t)) ?? typeof(ViewGroup);
            View view = (View)Activator.CreateInstance(type);
            view.Id = Id(element);
            if (view is TextView textView)
                textView.Text = (string)element.Attribute(android + "text");
            if (view is NavigationView navigationView)
                navigationView.Menu.AddRange(Load("menu", Name(element.Attribute(app + "menu"))).Descendants("item")
                    .Select(item => new MenuItem(Id(item), (string)item.Attribute(android + "title"))));
            if (view is ViewGroup viewGroup)
                viewGroup.Children.AddRange(element.Elements().Select(Build));
            return view;
        }
    }
}

namespace Android.Widget
{
    public class TextView : View
    {
        public string Text { get; set; }
    }

    public class EditText : TextView { }

    public class Button : TextView { }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Activity { }
}

namespace AndroidX.DrawerLayout.Widget
{
    public class DrawerLayout : ViewGroup
    {
        // Nothing is drawn, so there is no open drawer to close.
        public void CloseDrawers() { }
    }
}

namespace Google.Android.Material.Navigation
{
    public class NavigationView : ViewGroup
    {
        private IOnNavigationItemSelectedListener listener;
        public List<IMenuItem> Menu { get; } = new List<IMenuItem>();
        public void SetNavigationItemSelectedListener(IOnNavigationItemSelectedListener listener) => this.listener = listener;
        // A tap on the item with this title.
        public bool PerformItemAction(string title) => listener.OnNavigationItemSelected(Menu.First(item => item.Title == title));

        public interface IOnNavigationItemSelectedListener
        {
            bool OnNavigationItemSelected(IMenuItem menuItem);
        }
    }
}
