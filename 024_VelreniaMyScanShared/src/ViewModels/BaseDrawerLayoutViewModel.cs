/*
 * Defines the menu entry model and a base view model for screens with a side drawer. HasMenu
 * reports true, and replacing MenuItems raises a change notification through SetProperty. Version
 * reads from the application information service. NavigateToMenuItemCommand has a public setter
 * and is assigned from outside this class.
 */
using System;
using System.Collections.ObjectModel;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Velrenia.MyScan.Shared.Services;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class MenuItem
    {
        public string Name { get; set; }

        public Type ViewModelType { get; set; }

        public string ImageSource { get; set; }
    }

    public class BaseDrawerLayoutViewModel : BaseViewModel
    {
        ObservableCollection<MenuItem> _menuItems;
        /// <summary>
        /// The service is resolved in the field initializer, which runs before the constructor
        /// body.
        /// </summary>
        private readonly IApplicationInformation _appInfo = Mvx.IoCProvider.Resolve<IApplicationInformation>();

        public BaseDrawerLayoutViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {

        }

        public override bool HasMenu => true;

        public ObservableCollection<MenuItem> MenuItems
        {
            get => _menuItems;
            set => SetProperty(ref _menuItems, value);
        }

        public IMvxCommand<MenuItem> NavigateToMenuItemCommand { get; set; }

        public Version Version => _appInfo.Version;
    }
}
