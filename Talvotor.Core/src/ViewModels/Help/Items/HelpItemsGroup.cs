/*
 * Groups help items under a title and turns a selection into a call to the owner's
 * ItemClickAction. SelectItemCommand is created on first read and reused after that. A selection
 * with no action assigned does nothing.
 */
using System;
using Talvotor.Core.ViewModels.Common;
using Talvotor.Core.ViewModels.Help.Faq;
using System.Collections.Generic;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Help.Items
{
    public class HelpItemsGroup
    {
        private IMvxCommand _selectItemCommand;

        public Action<HelpItemVm> ItemClickAction { get; set; }
        public string Title { get; set; }
        public List<HelpItemVm> Items { get; set; }
        /// <summary>
        /// The property is typed as plain IMvxCommand, but the command it holds expects a
        /// HelpItemVm argument.
        /// </summary>
        public IMvxCommand SelectItemCommand => _selectItemCommand ??= new MvxCommand<HelpItemVm>(OnSelectItem);


        private void OnSelectItem(HelpItemVm item)
        {
            ItemClickAction?.Invoke(item);
        }
    }

    public class HelpItemVm : MvxViewModel
    {
        public HelpItemType Type { get; set; }
        public string Title { get; set; }
        public string Link { get; set; }
        public string Icon { get; set; }
    }
}
