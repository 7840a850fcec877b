/*
 * Stand-in for MvvmCross' views container and view model lookup on Android: which view (activity or
 * fragment) shows which view model. A view's view model type is the generic argument of its MvvmCross base
 * (MvxAppCompatActivity<TViewModel>, MvxFragment<TViewModel>, ...), or, where that is an interface or there
 * is none, the view model named after the view (XView shows XViewModel).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views
{
    public interface IMvxAndroidView
    {
        IMvxViewModel ViewModel { get; set; }
    }

    internal static class MvxViewsContainer
    {
        private static readonly Dictionary<Type, Type> _viewTypes = new Dictionary<Type, Type>();
        private static readonly List<Type> _viewModelTypes = new List<Type>();

        public static void Add(IEnumerable<Assembly> viewAssemblies, IEnumerable<Assembly> viewModelAssemblies)
        {
            _viewModelTypes.AddRange(viewModelAssemblies.Distinct().SelectMany(a => a.GetTypes()).Where(t => typeof(IMvxViewModel).IsAssignableFrom(t) && !t.IsAbstract));
            foreach (var view in viewAssemblies.Distinct().SelectMany(a => a.GetTypes()).Where(t => typeof(IMvxAndroidView).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters))
            {
                var viewModel = AssociatedViewModelType(view);
                if (viewModel != null)
                {
                    _viewTypes[viewModel] = view;
                }
            }
        }

        public static Type GetViewType(Type viewModelType)
        {
            return _viewTypes.TryGetValue(viewModelType, out var view) ? view : null;
        }

        public static Type AssociatedViewModelType(Type viewType)
        {
            for (var type = viewType; type != null; type = type.BaseType)
            {
                var argument = type.IsGenericType ? type.GetGenericArguments().FirstOrDefault(a => typeof(IMvxViewModel).IsAssignableFrom(a)) : null;
                if (argument != null && !argument.IsInterface && !argument.IsAbstract)
                {
                    return argument;
                }
            }
            string name = viewType.Name.EndsWith("View") ? viewType.Name.Substring(0, viewType.Name.Length - 4) + "ViewModel" : viewType.Name + "ViewModel";
            return _viewModelTypes.FirstOrDefault(t => t.Name == name);
        }
    }
}
