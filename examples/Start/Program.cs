// The Android host's part, on this machine: it points the app at the backends' stand-in, creates the application and
// the main activity and runs their lifecycle, runs the main thread, delivers the user's input read from standard input,
// and prints the screen shown once the app is idle.
using System.Reflection;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Talvotor.Android;
using Talvotor.Android.Views;
using Talvotor.Server;

const string Help = "commands: tap <view id or text>, type <view id> <text>, back, quit";

var address = args.Length > 0 ? args[0] : "http://127.0.0.1:5080";
ShopServer.PointApiSettingsAt(address);

var mainLooper = Looper.PrepareMainLooper();
var application = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
application.OnCreate();
var activity = new MainActivity();
activity.PerformCreate(null);
activity.PerformStart();
activity.PerformResume();

var idNames = typeof(Resource.Id).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
    .Where(f => f.IsLiteral)
    .GroupBy(f => (int)f.GetRawConstantValue()!)
    .ToDictionary(g => g.Key, g => g.First().Name);

Console.WriteLine(Help);
RunUntilIdle();
PrintScreen();
while (!activity.IsFinishing && Console.ReadLine() is { } line)
{
    var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    switch (words)
    {
        case ["quit"]:
            return;
        case ["back"]:
            activity.OnBackPressed();
            break;
        case ["tap", ..]:
            var name = line.Trim()[4..].Trim();
            if (!Tap(name))
                Console.WriteLine($"nothing to tap: {name}");
            break;
        case ["type", var id, var text] when Find(v => IdName(v) == id) is TextView field:
            field.RequestFocus();
            field.Text = text;
            break;
        default:
            Console.WriteLine(Help);
            continue;
    }
    RunUntilIdle();
    PrintScreen();
}

// The main thread runs what is posted to it until nothing more comes for half a second.
void RunUntilIdle()
{
    while (mainLooper.RunNext(TimeSpan.FromMilliseconds(500)))
    {
    }
}

bool Tap(string name)
{
    if (Dialog.Showing.LastOrDefault() is { } dialog)
    {
        var button = new[] { DialogButtonType.Positive, DialogButtonType.Negative, DialogButtonType.Neutral }
            .Select(which => dialog.GetButton((int)which))
            .FirstOrDefault(b => b?.Text == name);
        return button?.PerformClick() ?? false;
    }
    var view = Find(v => IdName(v) == name) ?? Find(v => v is TextView t && t.Text == name);
    return view?.PerformClick() ?? false;
}

string? IdName(View view) => idNames.GetValueOrDefault(view.Id);

// The first view shown, in tree order, that matches.
View? Find(Func<View, bool> match) => Shown(activity.ContentFrame).FirstOrDefault(match);

IEnumerable<View> Shown(View view)
{
    if (view.Visibility != ViewStates.Visible)
        yield break;
    yield return view;
    if (view is ViewGroup group)
        for (var i = 0; i < group.ChildCount; i++)
            foreach (var child in Shown(group.GetChildAt(i)!))
                yield return child;
}

void PrintScreen()
{
    Console.WriteLine($"=== {string.Join(" > ", ShownFragments(activity.SupportFragmentManager).Select(f => f.GetType().Name))}");
    PrintViews(activity.ContentFrame, 0);
    foreach (var dialog in Dialog.Showing)
    {
        Console.WriteLine($"--- dialog: {dialog.Title} {dialog.Message}".TrimEnd());
        foreach (var which in new[] { DialogButtonType.Negative, DialogButtonType.Neutral, DialogButtonType.Positive })
            if (dialog.GetButton((int)which) is { } button)
                Console.WriteLine($"  [{button.Text}]");
    }
    Console.WriteLine();
}

IEnumerable<AndroidX.Fragment.App.Fragment> ShownFragments(FragmentManager manager)
{
    foreach (var fragment in manager.Fragments.Where(f => !f.IsHidden && f.View != null))
    {
        yield return fragment;
        foreach (var child in ShownFragments(fragment.ChildFragmentManager))
            yield return child;
    }
}

// A view with an id or a text makes a line: its type, #id, "text" (or the hint of an empty field); its children go
// one step in.
void PrintViews(View view, int depth)
{
    if (view.Visibility != ViewStates.Visible)
        return;
    var id = IdName(view);
    var text = view is TextView t ? (string.IsNullOrEmpty(t.Text) && !string.IsNullOrEmpty(t.Hint) ? $"({t.Hint})" : t.Text) : null;
    if (id != null || !string.IsNullOrEmpty(text))
    {
        var enabled = view.Enabled ? "" : " (disabled)";
        Console.WriteLine($"{new string(' ', 2 * depth)}{view.GetType().Name}{(id != null ? " #" + id : "")}{(string.IsNullOrEmpty(text) ? "" : $" \"{text}\"")}{enabled}");
        depth++;
    }
    if (view is ViewGroup group)
        for (var i = 0; i < group.ChildCount; i++)
            PrintViews(group.GetChildAt(i)!, depth);
}
