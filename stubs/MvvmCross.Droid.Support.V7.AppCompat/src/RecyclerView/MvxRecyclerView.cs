/*
 * Stand-in for MvvmCross' Support recycler view (MvvmCross.Droid.Support.V7.RecyclerView): a list bound to
 * ItemsSource. Each item gets a row made from the item template layout (local:MvxItemTemplate) and bound to
 * the item; the rows follow the collection's changes. Tapping a row runs ItemClick with its item.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Core;

namespace MvvmCross.Droid.Support.V7.RecyclerView
{
    public interface IMvxRecyclerAdapter
    {
        IEnumerable ItemsSource { get; set; }

        int ItemCount { get; }
    }

    [Register("mvvmcross/droid/support/v7/recyclerview/MvxRecyclerView", DoNotGenerateAcw = true)]
    public class MvxRecyclerView : Android.Support.V7.Widget.RecyclerView
    {
        public MvxRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            string template = attrs?.GetAttributeValue(MvxLayoutInflater.ResAuto, "MvxItemTemplate");
            ItemTemplateId = template == null ? 0 : Resources.GetIdentifier(template.Substring(template.IndexOf('/') + 1), "layout", null);
            Adapter = new MvxRecyclerAdapter(this);
        }

        public new IMvxRecyclerAdapter Adapter { get; }

        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public ICommand ItemClick { get; set; }

        public int ItemTemplateId { get; set; }

        private sealed class MvxRecyclerAdapter : IMvxRecyclerAdapter
        {
            private readonly MvxRecyclerView _view;
            private IEnumerable _itemsSource;
            private MvxAndroidBindingContext[] _rows = new MvxAndroidBindingContext[0];

            public MvxRecyclerAdapter(MvxRecyclerView view)
            {
                _view = view;
            }

            public int ItemCount => _rows.Length;

            public IEnumerable ItemsSource
            {
                get => _itemsSource;
                set
                {
                    if (_itemsSource is INotifyCollectionChanged oldCollection)
                    {
                        oldCollection.CollectionChanged -= OnCollectionChanged;
                    }
                    _itemsSource = value;
                    if (_itemsSource is INotifyCollectionChanged newCollection)
                    {
                        newCollection.CollectionChanged += OnCollectionChanged;
                    }
                    MvxMainThread.Run(Rebuild);
                }
            }

            private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                MvxMainThread.Run(Rebuild);
            }

            private void Rebuild()
            {
                foreach (var row in _rows)
                {
                    row.ClearAllBindings();
                }
                _view.RemoveAllViews();
                var rows = new System.Collections.Generic.List<MvxAndroidBindingContext>();
                foreach (object item in _itemsSource ?? new object[0])
                {
                    var context = new MvxAndroidBindingContext(_view.Context, item);
                    var rowView = context.BindingInflate(_view.ItemTemplateId, null, false);
                    rowView.Click += (sender, e) =>
                    {
                        if (_view.ItemClick?.CanExecute(item) == true)
                        {
                            _view.ItemClick.Execute(item);
                        }
                    };
                    _view.AddView(rowView);
                    rows.Add(context);
                }
                _rows = rows.ToArray();
            }
        }
    }
}
