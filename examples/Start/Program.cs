// The Android host's part, on this machine: it points the app at the backends' stand-in, creates the application and
// the main activity and runs their lifecycle, runs the main thread, delivers the user's input read from standard input,
// and prints the screen shown once the app is idle.
using System.Globalization;
using System.Reflection;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Navigation;
using Google.Android.Material.Tabs;
using Google.Android.Material.TextField;
using Talvotor.Android;
using Talvotor.Android.Views;
using Talvotor.Server;

const string Help = "commands: tap <view id, text or menu item>, type <view id> <text>, date <dd.MM.yyyy>, back, quit";

var address = args.Length > 0 ? args[0] : "http://127.0.0.1:5080";
ShopServer.PointApiSettingsAt(address);

// The device's language, as a phone set to Russian gives it.
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentCulture =
    CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");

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
        case ["type", var id, var text]:
            // A search view is typed into through the edit field it holds.
            if ((Find(v => IdName(v) == id) is SearchView search ? search.GetChildAt(0) : Find(v => IdName(v) == id)) is not TextView field)
            {
                Console.WriteLine($"no text field: {id}");
                continue;
            }
            field.RequestFocus();
            field.Text = text;
            break;
        // The open dialog's date picker is turned to the date.
        case ["date", var text] when DateTime.TryParseExact(text, "dd.MM.yyyy", null, DateTimeStyles.None, out var date):
            if (Dialog.Showing.LastOrDefault() is not { } dateDialog || Shown(dateDialog.Window!.DecorView).OfType<DatePicker>().FirstOrDefault() is not { } picker)
            {
                Console.WriteLine("no date picker");
                continue;
            }
            picker.UpdateDate(date.Year, date.Month - 1, date.Day);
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
        // Else a view of its content.
        return TapOn(button ?? Shown(dialog.Window!.DecorView).FirstOrDefault(v => IdName(v) == name || v is TextView t && t.Text == name));
    }
    // A bottom navigation item or a tab is selected, a toolbar's menu item clicked, a toolbar's own id taps its back arrow.
    foreach (var shown in Shown(activity.ContentFrame))
    {
        if (shown is NavigationBarView bar && Items(bar.Menu).FirstOrDefault(i => MenuName(i) == name) is { } tab)
        {
            bar.SelectedItemId = tab.ItemId;
            return true;
        }
        if (shown is Toolbar toolbar && Items(toolbar.Menu).FirstOrDefault(i => MenuName(i) == name) is { } action)
            return toolbar.Menu.PerformIdentifierAction(action.ItemId, 0);
        if (shown is TabLayout tabs && Tabs(tabs).FirstOrDefault(t => t.Text == name) is { } pageTab)
        {
            pageTab.Select();
            return true;
        }
        if (shown is Toolbar { NavigationIcon: not null } withBack && IdName(withBack) == name)
        {
            withBack.PerformNavigationClick();
            return true;
        }
    }
    return TapOn(Find(v => IdName(v) == name) ?? Find(v => v is TextView t && t.Text == name));
}

// A view that takes no taps hands the tap to the nearest parent that does (a list row), as a touch does.
bool TapOn(View? view)
{
    for (var v = view; v is { Enabled: true }; v = v.Parent)
        if (v.PerformClick())
            return true;
    return false;
}

IEnumerable<TabLayout.Tab> Tabs(TabLayout tabs) => Enumerable.Range(0, tabs.TabCount).Select(i => tabs.GetTabAt(i)!);

IEnumerable<IMenuItem> Items(IMenu menu) => Enumerable.Range(0, menu.Size()).Select(menu.GetItem);

// A menu item goes by its title, else by its id.
string? MenuName(IMenuItem item) => string.IsNullOrEmpty(item.TitleFormatted) ? idNames.GetValueOrDefault(item.ItemId) : item.TitleFormatted;

string? IdName(View view) => idNames.GetValueOrDefault(view.Id);

// The first view shown, in tree order, that matches.
View? Find(Func<View, bool> match) => Shown(activity.ContentFrame).FirstOrDefault(match);

IEnumerable<View> Shown(View view)
{
    if (view.Visibility != ViewStates.Visible)
        yield break;
    yield return view;
    foreach (var child in Children(view).SelectMany(Shown))
        yield return child;
}

// The children on screen: of a pager, its current page.
IEnumerable<View> Children(View view) => view switch
{
    ViewPager pager => new[] { pager.GetChildAt(pager.CurrentItem) }.OfType<View>(),
    AndroidX.ViewPager2.Widget.ViewPager2 pager => new[] { (pager.GetChildAt(0) as ViewGroup)?.GetChildAt(pager.CurrentItem) }.OfType<View>(),
    ViewGroup group => Enumerable.Range(0, group.ChildCount).Select(i => group.GetChildAt(i)!),
    _ => [],
};

void PrintScreen()
{
    Console.WriteLine($"=== {string.Join(" > ", ShownFragments(activity.SupportFragmentManager).Select(f => f.GetType().Name))}");
    PrintViews(activity.ContentFrame, 0);
    foreach (var dialog in Dialog.Showing)
    {
        Console.WriteLine($"--- dialog: {dialog.Title} {dialog.Message}".TrimEnd());
        PrintViews(dialog.Window!.DecorView, 1);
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
    var text = view switch
    {
        NavigationBarView bar => string.Join(" ", Items(bar.Menu).Select(i => i.ItemId == bar.SelectedItemId ? $"[{MenuName(i)}]*" : $"[{MenuName(i)}]")),
        Toolbar toolbar => string.Join(" ", new[] { toolbar.NavigationIcon != null ? "<-" : null, toolbar.Title }
            .Concat(Items(toolbar.Menu).Select(i => $"[{MenuName(i)}]")).OfType<string>()),
        TabLayout tabs => string.Join(" ", Tabs(tabs).Select(t => t.Position == tabs.SelectedTabPosition ? $"[{t.Text}]*" : $"[{t.Text}]")),
        DatePicker picker => new DateTime(picker.Year, picker.Month + 1, picker.DayOfMonth).ToString("dd.MM.yyyy"),
        TextView { Text: null or "", Hint: { Length: > 0 } hint } => $"({hint})",
        TextView t => t.Text,
        TextInputLayout { Hint: { Length: > 0 } hint } => $"({hint})",
        _ => null,
    };
    if (id != null || !string.IsNullOrEmpty(text))
    {
        var state = (view.Enabled ? "" : " (disabled)") + (view.Selected ? " (selected)" : "") + (view is CompoundButton { Checked: true } || view.Parent is ListView list && list.GetChildAt(list.CheckedItemPosition) == view ? " (checked)" : "");
        Console.WriteLine($"{new string(' ', 2 * depth)}{view.GetType().Name}{(id != null ? " #" + id : "")}{(string.IsNullOrEmpty(text) ? "" : $" \"{text}\"")}{state}");
        depth++;
    }
    foreach (var child in Children(view))
        PrintViews(child, depth);
}
