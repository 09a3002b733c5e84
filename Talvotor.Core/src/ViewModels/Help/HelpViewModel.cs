/*
 * Builds the help screen from three fixed groups of items (support, contacts and websites) and
 * routes each tap by item type. Each group passes a selection through its ItemClickAction to
 * HandleClickAction, which runs GoToHelpItemDetailsCommand. Terms and FAQ open screens inside the
 * app, while link items go through ShowDialog. ShowDialog asks the launcher whether the link can
 * be opened. It then confirms in a two-button dialog before launching, launches at once, or shows
 * an alert when the link is unsupported.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Talvotor.Core.Localization.Help;
using Talvotor.Core.Services;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Help.Faq;
using Talvotor.Core.ViewModels.Help.Items;
using Talvotor.Core.ViewModels.Help.Terms;

namespace Talvotor.Core.ViewModels.Help
{
    public class HelpViewModel : BaseViewModel
    {
        /// <summary>
        /// Injected through the constructor and used both to check a link and to open it.
        /// </summary>
        private readonly ILauncher _launcher;

        private MvxObservableCollection<HelpItemsGroup> _helpItems;

        public IMvxCommand<HelpItemVm> GoToHelpItemDetailsCommand { get; private set; }

        public MvxObservableCollection<HelpItemsGroup> HelpItems
        {
            get => _helpItems;
            set => SetProperty(ref _helpItems, value);
        }

        public HelpViewModel(ILauncher launcher)
        {
            Title = HelpResources.Title;

            _launcher = launcher;

            // Assigned to the backing field rather than the property, so no property-changed
            // notification is raised during construction.
            _helpItems = new MvxObservableCollection<HelpItemsGroup>
            {
                new HelpItemsGroup
                {
                    // The method is captured while GoToHelpItemDetailsCommand is still null.
                    // HandleClickAction reads the command only when a tap arrives, so it finds the
                    // command created at the end of the constructor.
                    ItemClickAction = HandleClickAction,
                    Title = HelpResources.Support,
                    Items = new List<HelpItemVm>
                    {
                       new HelpItemVm
                       {
                           // Terms and FAQ items carry no Link because they navigate inside the
                           // app and never reach the launcher.
                           Type = HelpItemType.Terms,
                           Title = HelpResources.Terms,
                           Icon = "Images/Help/help_terms.png"
                       },
                       new HelpItemVm
                       {
                           Type = HelpItemType.Faq,
                           Title = HelpResources.Faq,
                           Icon = "Images/Help/help_faq.png"
                       },
                       new HelpItemVm
                       {
                           Type = HelpItemType.DeliveryAndPayment,
                           Title = HelpResources.DeliveryAndPayment,
                           Icon = "Images/Help/help_dnp.png",
                           Link = "https://www.shop-two.example/faq-page/?from=faqmar#group7"
                       }
                    }
                },
                new HelpItemsGroup
                {
                    ItemClickAction = HandleClickAction,
                    Title = HelpResources.Contacts,
                    Items = new List<HelpItemVm>
                    {
                        new HelpItemVm
                       {
                           // The link uses the tel: scheme. ShowDialog strips that prefix and puts
                           // the remaining number into the CallNumberFormat confirmation text.
                           Type = HelpItemType.Phone,
                           Title = "1234 (беспл. с мобильного)",
                           Icon = "Images/Help/help_phone.png",
                           Link = "tel:1234"
                       },
                       new HelpItemVm
                       {
                           Type = HelpItemType.Mail,
                           Title = HelpResources.Mail,
                           Icon = "Images/Help/help_mail.png",
                           Link = "mailto:shop@shop-one.example"
                       },
                       new HelpItemVm
                       {
                           Type = HelpItemType.Telegram,
                           Title = HelpResources.Telegram,
                           Icon = "Images/Help/help_telegram.png",
                           Link = "https://t.me/examplechatbot"
                       },
                       new HelpItemVm
                       {
                           Type = HelpItemType.Whatsapp,
                           Title = HelpResources.WhatsApp,
                           Icon = "Images/Help/help_whatsapp.png",
                           Link = "whatsapp://send?phone=+77000000000"
                       }
                    }
                },
                new HelpItemsGroup
                {
                    ItemClickAction = HandleClickAction,
                    Title = HelpResources.Websites,
                    Items = new List<HelpItemVm>
                    {
                        new HelpItemVm
                       {
                           // Website items have no case of their own in ShowDialog, so the default
                           // branch opens them without a confirmation dialog.
                           Type = HelpItemType.Website1,
                           Title = HelpResources.WebsiteTalvotor,
                           Icon = "Images/Help/help_talvotor.png",
                           Link = "https://shop-one.example"
                       },
                       new HelpItemVm
                       {
                           Type = HelpItemType.Website2,
                           Title = HelpResources.WebsiteGalvalix,
                           Icon = "Images/Help/help_galvalix.png",
                           Link = "https://shop-two.example"
                       }
                    }
                }
            };

            // Runs after the groups are built. Until it runs, HandleClickAction finds a null
            // command and does nothing.
            InitializeCommands();
        }

        private void HandleClickAction(HelpItemVm item)
        {
            // The null-conditional call turns a tap that arrives before the command exists into a
            // no-op.
            GoToHelpItemDetailsCommand?.Execute(item);
        }

        private void InitializeCommands()
        {
            GoToHelpItemDetailsCommand = new MvxCommand<HelpItemVm>(helpItem =>
            {
                // Only Terms and Faq navigate inside the app. Every link type goes to ShowDialog,
                // and any other type is ignored.
                switch (helpItem.Type)
                {
                    case HelpItemType.Terms:
                        NavigationService.Navigate<HelpTermsViewModel>();
                        break;
                    case HelpItemType.Faq:
                        NavigationService.Navigate<HelpFaqViewModel>();
                        break;
                    case HelpItemType.DeliveryAndPayment:
                    case HelpItemType.Phone:
                    case HelpItemType.Mail:
                    case HelpItemType.Skype:
                    case HelpItemType.Whatsapp:
                    case HelpItemType.Telegram:
                    case HelpItemType.Website1:
                    case HelpItemType.Website2:
                        ShowDialog(helpItem);
                        break;
                    default:
                        break;
                }
            });
        }

        private void ShowDialog(HelpItemVm helpItem)
        {
            // When the launcher reports that it cannot open the link, nothing is launched and the
            // NotSupportApp alert is shown instead.
            if (_launcher.CanLaunchUrl(helpItem.Link))
            {
                switch (helpItem.Type)
                {
                    case HelpItemType.Phone:
                        // A link containing tel: shows the formatted number. Replace removes every
                        // occurrence of the prefix, so "tel:" followed by digits leaves only the
                        // digits. Any other phone link gets the generic Call text.
                        if (helpItem.Link.Contains("tel:"))
                        {
                            string phoneNumber = string.Format(HelpResources.CallNumberFormat, helpItem.Link.Replace("tel:", ""));
                            ShowDialog(phoneNumber, helpItem.Link);
                        }
                        else
                        {
                            ShowDialog(HelpResources.Call, helpItem.Link);
                        }
                        break;

                    // Skype, WhatsApp and mail links each get their own confirmation text and open
                    // only after the user confirms.
                    case HelpItemType.Skype:
                        ShowDialog(HelpResources.OpenSkype, helpItem.Link);
                        break;

                    case HelpItemType.Whatsapp:
                        ShowDialog(HelpResources.OpenWhatsapp, helpItem.Link);
                        break;

                    case HelpItemType.Mail:
                        ShowDialog(HelpResources.SendMessage, helpItem.Link);
                        break;

                    // Reached by DeliveryAndPayment, Telegram, Website1 and Website2, which open
                    // immediately with no confirmation.
                    default:
                        _launcher.LaunchUrl(helpItem.Link);
                        break;
                }
            }
            else
                ShowAlert(HelpResources.NotSupportApp);
        }

        private void ShowDialog(string message, string link)
        {
            // Yes opens the stored link. No is given a null action, so dismissing the dialog does
            // nothing.
            UserDialogs.TwoButtons(message, Localization.CommonResources.Yes, Localization.CommonResources.No, () =>
            {
                _launcher.LaunchUrl(link);
            }, null, Services.UserDialogs.PositiveButtonLocation.AndroidRightIosLeft);
        }

        private void ShowAlert(string message)
        {
            UserDialogs.Alert(message);
        }
    }
}
