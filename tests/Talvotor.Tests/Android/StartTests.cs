/*
 * Drives the Android app through its real start-up inside the test process: each test awaits the
 * test server, then RunApp points preferences at a new folder, runs the prepare step, creates
 * MainApplication and MainActivity and steps the activity lifecycle by hand on a looper made the
 * main thread. The check callback inspects fragments and views, and pumps that looper with
 * RunUntil so posted work, such as navigation and replies handed back to the main thread, is
 * processed; without pumping nothing on screen advances. Shown walks the visible view tree so
 * tests can find buttons and texts by their text. Prepare runs before the app is created, so what
 * it sets is already there at start-up.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross;
using Talvotor.Android;
using Talvotor.Android.Views;
using Talvotor.Android.Views.Base.Fragment.Tabs;
using Talvotor.Android.Views.Cabinet;
using Talvotor.Android.Views.Cabinet.Enter;
using Talvotor.Android.Views.Coupons;
using Talvotor.Android.Views.Home;
using Talvotor.Android.Views.Main;
using Talvotor.Android.Views.Onboarding;
using Talvotor.API.Services.Basket;
using Talvotor.Core;
using Talvotor.Core.Services.DeeplinkNavigation;
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.ViewModels.Basket;
using Talvotor.Core.ViewModels.Cabinet;
using Talvotor.Server;
using Talvotor.Tests.Jobs;

namespace Talvotor.Tests.Android;

/// <summary>
/// The app as Android starts it: MainApplication, then MainActivity's lifecycle, on a main thread this test runs,
/// against the backends' stand-in.
/// </summary>
[Collection("ApiSettings")]
public class StartTests
{
    [Fact]
    public async Task A_first_start_shows_the_onboarding_and_after_it_the_phone_entry()
    {
        // The server is started and the API hosts are pointed at it before the app is created, so
        // the app's first requests reach it.
        await JobServer.StartAsync();
        // An empty prepare leaves no onboarding flag and no token, which the app treats as a first
        // start.
        RunApp(() => { }, (activity, looper) =>
        {
            // Single() also fails if more than one fragment is on the manager.
            Assert.IsType<OnboardingFragment>(activity.SupportFragmentManager.Fragments.Single());

            var next = activity.FindViewById(Resource.Id.rightButton)!;
            // The loop stops as soon as onboarding is no longer on top; the cap of 10 clicks keeps
            // a dead next button from looping forever, so the assertion below fails instead.
            for (var page = 0; page < 10 && activity.SupportFragmentManager.Fragments.Single() is OnboardingFragment; page++)
            {
                next.PerformClick();
                // The condition is always false, so this only pumps the looper for 100 ms to let
                // the click's page change run.
                RunUntil(looper, () => false, TimeSpan.FromMilliseconds(100));
            }

            Assert.IsType<ByPhoneEnterFragment>(activity.SupportFragmentManager.Fragments.Single());
            Assert.True(AppSettings.OnboardingShown);
        });
    }

    [Fact]
    public async Task A_start_with_a_customer_token_shows_the_main_tabs()
    {
        await JobServer.StartAsync();
        RunApp(() =>
        {
            // Onboarding already seen plus a token the server holds: the start should skip both
            // onboarding and phone entry.
            AppSettings.OnboardingShown = true;
            Customers.SignIn();
        }, (activity, looper) =>
        {
            var main = Assert.IsType<MainFragment>(activity.SupportFragmentManager.Fragments.Single());
            // Five child fragments means all main tabs were created; this waits up to 10 s for
            // them.
            RunUntil(looper, () => main.ChildFragmentManager.Fragments.Count == 5, TimeSpan.FromSeconds(10));
            // Home loads the customer's data with the token; a rejected token would go back to the phone entry.
            RunUntil(looper, () => false, TimeSpan.FromSeconds(1));

            // The same MainFragment after the extra second shows that no redirect to phone entry
            // happened.
            Assert.Same(main, activity.SupportFragmentManager.Fragments.Single());
            Assert.Equal(5, main.ChildFragmentManager.Fragments.Count);
            Assert.IsType<HomeFragment>(((ITabsFragment)main).CurrentTabFragment);

            // A link to a tab's screen (a notification's, a push's) selects that tab.
            _ = Mvx.IoCProvider!.Resolve<IDeeplinkNavigationVmService>().NavigateTo("disclist://");
            // The deeplink's task is discarded, so the tab switch is only seen by pumping the
            // looper.
            RunUntil(looper, () => ((ITabsFragment)main).CurrentTabFragment is CouponsRootFragment, TimeSpan.FromSeconds(10));
            // The count stays 5: the link selected an existing tab rather than adding a fragment.
            Assert.Equal((5, typeof(CouponsRootFragment)), (main.ChildFragmentManager.Fragments.Count, ((ITabsFragment)main).CurrentTabFragment!.GetType()));

            // Back on the catalogue tab first clears the query typed, and the categories show again.
            ((ITabsFragment)main).MoveToTab(1);
            // The view is read after MoveToTab(1), so it belongs to the catalogue tab.
            var catalogue = ((ITabsFragment)main).CurrentTabFragment!.View!;
            var search = catalogue.FindViewById<SearchView>(Resource.Id.searchView)!;
            // Passing false sets only the text, without submitting a search.
            search.SetQuery("муз", false);
            activity.OnBackPressed();
            // Back is taken by the catalogue: the query is emptied, the categories list shows
            // again and the activity does not finish.
            Assert.Equal(("", ViewStates.Visible, false), (search.Query, catalogue.FindViewById(Resource.Id.catalogue_recycler_view)!.Visibility, activity.IsFinishing));
        });
    }

    [Fact]
    public async Task Signing_in_on_the_screens_with_the_code_sent_keeps_the_customer_and_shows_the_main_tabs()
    {
        await JobServer.StartAsync();
        RunApp(() => AppSettings.OnboardingShown = true, (activity, looper) =>
        {
            var manager = activity.SupportFragmentManager;
            var phone = activity.FindViewById<EditText>(Resource.Id.phone_input)!;
            phone.RequestFocus();
            phone.Text = "77011234567";
            activity.FindViewById(Resource.Id.phone_enter_button)!.PerformClick();
            // The code screen is pushed above the phone entry, so the last fragment is checked.
            RunUntil(looper, () => manager.Fragments.LastOrDefault() is CodeEnterFragment, TimeSpan.FromSeconds(10));

            var codeEnter = Assert.IsType<CodeEnterFragment>(manager.Fragments.Last());
            var code = activity.FindViewById<EditText>(Resource.Id.phone_confirm_code_input)!;
            // A wrong code keeps the code screen for the right one.
            code.Text = "000000";
            // Triggers the toolbar's next item as a tap on it would.
            codeEnter.Toolbar!.Menu.PerformIdentifierAction(Resource.Id.action_next, 0);
            RunUntil(looper, () => !codeEnter.ViewModel!.IsLoading, TimeSpan.FromSeconds(10));
            RunUntil(looper, () => false, TimeSpan.FromSeconds(1));
            // Waiting for loading to end and one more second, then finding the same fragment on
            // top, shows the wrong code caused no navigation.
            Assert.Same(codeEnter, manager.Fragments.Last());

            // The right code is read from what the server recorded for this phone.
            code.Text = Customers.SentCode("77011234567");
            codeEnter.Toolbar!.Menu.PerformIdentifierAction(Resource.Id.action_next, 0);
            RunUntil(looper, () => manager.Fragments.FirstOrDefault() is MainFragment { ChildFragmentManager.Fragments.Count: 5 }, TimeSpan.FromSeconds(10));
            // Home loads the customer's data meanwhile; it is let finish before the next start takes the settings.
            RunUntil(looper, () => false, TimeSpan.FromSeconds(1));

            Assert.IsType<MainFragment>(manager.Fragments.Single());
            // These are the seeded customer's values, written into the settings by sign-in.
            Assert.Equal(("100001", "Айгерим", "Алматы"), (AppSettings.CustomerId, AppSettings.UsersName, AppSettings.UsersCity));
            // The token the app keeps must be one the server issued to that customer.
            Assert.Contains(AppSettings.CustomerToken, ShopServer.State.ById("100001")!.Tokens);
        });
    }

    [Fact]
    public async Task An_emptied_basket_hides_its_coupons_and_bonus_line()
    {
        await JobServer.StartAsync();
        RunApp(() =>
        {
            AppSettings.OnboardingShown = true;
            // A new device token gives this test its own basket on the server.
            AppSettings.DeviceToken = Guid.NewGuid();
            Customers.SignIn();
            // Prepare is synchronous, so the async add is run on the pool and waited for; product
            // 10001 is in the basket before the app starts.
            Task.Run(() => new BasketService().AddProductToBasket(null, "10001")).Wait();
        }, (activity, looper) =>
        {
            RunUntil(looper, () => activity.SupportFragmentManager.Fragments.FirstOrDefault() is MainFragment { ChildFragmentManager.Fragments.Count: 5 }, TimeSpan.FromSeconds(10));
            _ = Mvx.IoCProvider.Resolve<INavigationService>().Navigate<BasketViewModel>();
            // A local function so each call re-reads the texts now on screen.
            string[] Texts() => Shown(activity.ContentFrame).OfType<TextView>().Select(t => t.Text ?? "").ToArray();
            // Coupon and bonus lines must first appear for a non-empty basket, or their absence
            // below would prove nothing.
            RunUntil(looper, () => Texts().Contains("Скидка 10% на винил") && Texts().Any(t => t.StartsWith("Бонусов на счёте")), TimeSpan.FromSeconds(10));

            // Single() also asserts there is exactly one delete button, that is one product in the
            // basket.
            Shown(activity.ContentFrame).OfType<Button>().Single(b => b.Text == "Удалить").PerformClick();
            RunUntil(looper, () => Texts().Contains("В корзине пока пусто"), TimeSpan.FromSeconds(10));

            Assert.DoesNotContain("Скидка 10% на винил", Texts());
            Assert.DoesNotContain(Texts(), t => t.StartsWith("Бонусов на счёте"));
        });
    }

    [Fact]
    public async Task The_profile_takes_the_gender_and_birthdate_picked_in_its_dialogs()
    {
        await JobServer.StartAsync();
        // Assigned inside prepare, which runs before check reads it.
        ShopCustomer customer = null!;
        RunApp(() =>
        {
            AppSettings.OnboardingShown = true;
            // SignIn(null) makes a new customer instead of the seeded one, so the edited profile
            // is this test's own.
            customer = Customers.SignIn(null);
        }, (activity, looper) =>
        {
            RunUntil(looper, () => activity.SupportFragmentManager.Fragments.FirstOrDefault() is MainFragment { ChildFragmentManager.Fragments.Count: 5 }, TimeSpan.FromSeconds(10));
            _ = Mvx.IoCProvider.Resolve<INavigationService>().Navigate<FullProfileViewModel>();
            RunUntil(looper, () => activity.FindViewById(Resource.Id.form_gender_click) != null, TimeSpan.FromSeconds(10));
            RunUntil(looper, () => false, TimeSpan.FromSeconds(1));

            // The deletion's question, dismissed without a button, answers no: the profile stays and can be deleted later.
            var delete = Shown(activity.ContentFrame).OfType<Button>().Single(b => b.Text == "Удалить профиль");
            delete.PerformClick();
            // The last showing dialog is the deletion question just opened by the click.
            Dialog.Showing.Last().Dismiss();
            RunUntil(looper, () => delete.Enabled, TimeSpan.FromSeconds(10));
            Assert.True(delete.Enabled);
            // The customer still exists on the server after the dismissed question.
            Assert.NotNull(ShopServer.State.ById(customer.Id));

            activity.FindViewById(Resource.Id.form_gender_click)!.PerformClick();
            var genders = Dialog.Showing.Last();
            // The choice is tapped by its text inside the dialog's own view tree.
            Shown(genders.Window!.DecorView).OfType<TextView>().Single(t => t.Text == "Женский").PerformClick();
            activity.FindViewById(Resource.Id.form_birthdate_click)!.PerformClick();
            var date = Assert.IsType<DatePickerDialog>(Dialog.Showing.Last());
            // Android's DatePicker counts months from 0, so 2 is March, which is why 1992-03-15 is
            // expected below.
            date.DatePicker.UpdateDate(1992, 2, 15);
            date.GetButton((int)DialogButtonType.Positive)!.PerformClick();
            // The profile is a child of the single top fragment, not a fragment of the activity.
            var profile = activity.SupportFragmentManager.Fragments.Single().ChildFragmentManager.Fragments.OfType<FullProfileFragment>().Single();
            profile.Toolbar!.Menu.PerformIdentifierAction(Resource.Id.action_next, 0);
            // Waits until the server's customer record has the saved birthdate.
            RunUntil(looper, () => customer.Birthdate != null, TimeSpan.FromSeconds(10));

            Assert.Equal(("f", new DateTime(1992, 3, 15)), (customer.Gender, customer.Birthdate));
            // Picking a gender also closed its dialog.
            Assert.False(genders.IsShowing);
        });
    }

    /// <summary>
    /// The views on screen: the view and its children, unless hidden.
    /// </summary>
    private static IEnumerable<View> Shown(View view) => view.Visibility != ViewStates.Visible ? []
        : view is ViewGroup group ? Enumerable.Range(0, group.ChildCount).SelectMany(i => Shown(group.GetChildAt(i)!)).Prepend(view) : [view];

    /// <summary>
    /// Prepares the settings in a fresh preferences folder, starts the app, runs the check, then closes the activity.
    /// </summary>
    private static void RunApp(Action prepare, Action<MainActivity, Looper> check)
    {
        // A new temp folder per run keeps preferences from earlier tests out; it is set before
        // prepare so prepare's writes land there.
        System.Environment.SetEnvironmentVariable("MAUI_PREFERENCES_DIR", Path.Combine(Path.GetTempPath(), $"talvotor-start-tests-{Guid.NewGuid()}"));
        prepare();
        // Makes the test thread the main looper that views and the dispatcher post to.
        var looper = Looper.PrepareMainLooper();
        try
        {
            new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
            var activity = new MainActivity();
            // Create, start, resume in Android's order; null saved state means a fresh launch.
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();

            check(activity, looper);

            // These teardown steps are skipped when check throws.
            activity.PerformPause();
            activity.PerformStop();
            activity.PerformDestroy();
        }
        finally
        {
            // Quit in finally so the looper ends even when an assertion fails.
            looper.Quit();
        }
    }

    /// <summary>
    /// Runs the main thread until the condition holds or the time is up.
    /// </summary>
    private static void RunUntil(Looper looper, Func<bool> condition, TimeSpan time)
    {
        // The condition is checked before each step, so a condition already true returns at once;
        // with () => false the loop runs the whole time.
        var end = DateTime.UtcNow + time;
        while (!condition() && DateTime.UtcNow < end)
            looper.RunNext(TimeSpan.FromMilliseconds(20));
    }
}
