/*
 * Touches, in methods of a class that cannot be created from outside, the events, properties and
 * constructors of Android widgets and MvvmCross types that bindings reach only through reflection,
 * so the Xamarin linker sees static references to them and keeps them. Each method takes the type
 * whose members must survive, then subscribes to, reads or assigns the members a binding would
 * use. The references are what count, not the runtime effect of the bodies.
 */
using System;
using System.Diagnostics;
using System.Collections.Specialized;
using System.Windows.Input;

using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Text;

using MvvmCross.Core;
using MvvmCross.IoC;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Navigation;
using MvvmCross.Navigation.EventArguments;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates;
using MvvmCross.ViewModels;
using Android.Support.V7.Widget;
using System.ComponentModel;

namespace Velrenia.MyScan.Shared.Droid
{
   /// <summary>
   /// AllMembers extends preservation to every method here, including the private IncludeChecked
   /// and the private constructor, so the references inside them are kept too.
   /// </summary>
   [Preserve(AllMembers = true)]
    public class LinkerForceInclude
    {

        /// <summary>
        /// Private, so nothing outside the class can create an instance; the class exists only to
        /// hold references.
        /// </summary>
        private LinkerForceInclude()
        {
        }


        /// <summary>
        /// Private, unlike the others, but kept by AllMembers; it references ToggleButton's Checked
        /// property and CheckedChange event.
        /// </summary>
        void IncludeChecked (ToggleButton button)
        {
            button.Checked = !button.Checked;
            button.CheckedChange += (sender, args) => button.Checked = !button.Checked;
        }

        public void Include (Android.Widget.Switch @switch)
        {
            @switch.Checked = !@switch.Checked;
            @switch.CheckedChange += (sender, args) => @switch.Checked = !@switch.Checked;
        }

        public void Include (Button button)
        {
            // References Click together with both the Text getter and setter used by button
            // bindings.
            button.Click += delegate {
                button.Text = button.Text ?? "";
            };
        }

        // This doesn't really do anything. It's just to make sure that the Linker doesn't strip out
        // the PropertyChanged EventHandler which is needed for binding :(.
        public void Include (CheckBox checkBox)
        {
            checkBox.CheckedChange += (sender, args) => checkBox.Checked = !checkBox.Checked;
        }

        // This doesn't really do anything. It's just to make sure that the Linker doesn't strip out
        // the PropertyChanged EventHandler which is needed for binding :(.
        public void Include (View view)
        {
            view.Click += delegate {
                view.ContentDescription = view.ContentDescription ?? "";
            };
        }

        public void Include (TextView text)
        {
            // AfterTextChanged, Text and Hint are the members a two-way text binding subscribes
            // to, reads and writes.
            text.AfterTextChanged += (sender, args) => text.Text = text.Text ?? "";
            text.Hint = text.Hint ?? "";
        }

        public void Include (CheckedTextView text)
        {
            text.AfterTextChanged += (sender, args) => text.Text = text.Text ?? "";
            text.Hint = text.Hint ?? "";
        }

        public void Include (CompoundButton cb)
        {
            cb.CheckedChange += (sender, args) => cb.Checked = !cb.Checked;
        }

        public void Include (SeekBar sb)
        {
            // References the ProgressChanged event and both accessors of Progress.
            sb.ProgressChanged += (sender, args) => sb.Progress = sb.Progress + 1;
        }

        public void Include (RadioGroup radioGroup)
        {
            // References CheckedChange, the CheckedId argument and the Check(int) method.
            radioGroup.CheckedChange += (sender, args) => radioGroup.Check(args.CheckedId);
        }

        public void Include (RadioButton radioButton)
        {
            radioButton.CheckedChange += (sender, args) => radioButton.Checked = args.IsChecked;
        }

        public void Include (RatingBar ratingBar)
        {
            ratingBar.RatingBarChange += (sender, args) => ratingBar.Rating = 0 + ratingBar.Rating;
        }

        public void Include (Activity act)
        {
            act.Title = act.Title ?? "";
        }

        public void Include (INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) =>
            {
                // Reads every NotifyCollectionChangedEventArgs property a collection adapter
                // consumes, so their getters are referenced; the built string is discarded.
                var test = $"{e.Action}{e.NewItems}{e.NewStartingIndex}{e.OldItems}{e.OldStartingIndex}";
            };
        }

        public void Include (ICommand command)
        {
            // References CanExecuteChanged, CanExecute and Execute, the three members a command
            // binding uses.
            command.CanExecuteChanged += (s, e) => { if (command.CanExecute (null)) command.Execute (null); };
        }

        public void Include (MvxPropertyInjector injector)
        {
            // Assigning to the parameter only references the parameterless constructor; the
            // caller's value is unchanged.
            injector = new MvxPropertyInjector ();
        }

        public void Include (INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) => { var test = e.PropertyName; };
        }

        public void Include (MvxTaskBasedBindingContext context)
        {
            // References both Dispose and the parameterless constructor.
            context.Dispose();
            var context2 = new MvxTaskBasedBindingContext();
            context2.Dispose();
        }

        public void Include (MvxNavigationService service, IMvxViewModelLoader loader)
        {
            // Null is passed as the first constructor argument; only the constructor reference
            // matters, and the new instance replaces just the local parameter.
            service = new MvxNavigationService (null, loader);
        }

        public void Include(Android.Widget.SearchView search)
        {
            // References Selected, SearchClick, Touch, and QueryTextChange with its NewText
            // argument.
            search.Selected = false;
            search.SearchClick += delegate (object sender, EventArgs e) {
                var test = e.ToString ();
            };
            search.Touch += delegate (object sender, View.TouchEventArgs e) {
                var test = e.ToString ();
            };
            search.QueryTextChange += delegate (object sender, Android.Widget.SearchView.QueryTextChangeEventArgs e) {
                var test = e.NewText;
            };
        }


        //include support. won't do anything
        public void Include (ImageView search)
        {
           search.Visibility = ViewStates.Visible;
        }

        public void Include(RecyclerView.ViewHolder vh, MvxRecyclerView list)
        {
            // Empty handlers are enough, because subscribing alone references ItemView's Click and
            // LongClick; the ItemsSource assignment references the setter that MvxRecyclerView
            // bindings use.
            vh.ItemView.Click += delegate (object sender, EventArgs args) { };
            vh.ItemView.LongClick += delegate (object sender, View.LongClickEventArgs args) { };
            list.ItemsSource = null;
            list.Click += delegate (object sender, EventArgs args) { };
        }
    }
}
