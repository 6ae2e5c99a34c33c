/*
 * Shows a contact search. The user types a query and confirms it with the keyboard's search
 * action, which sends it to LogicCore.GetContacts. The callback runs on the UI thread. On success
 * it hands the shared SimpleCultureManager.Contacts list to the list adapter; on failure it shows
 * a toast. Tapping a contact stores it as the shared current contact and opens its details screen
 * with the contact id. The API key is saved in the instance state and restored on recreation.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Jaldara.Droid.Adapter;
using JaldaRa.Meta.Logic;
using JaldaRa.Meta.Service;
using GalreRa.Logic;
using GalreRa.Model.KkApi;
using GalreRa.Service;
using Contact = GalreRa.Model.KkApi.Contact;
using Strings = GalreRa.l12n.Strings;
using Jaldara.Activities;

namespace Jaldara.Droid.Fragments
{
    public class ContactListFragment : Android.Support.V4.App.Fragment
    {
        private ContactListAdapter _contactAdapter;
        private SearchView _searchView;
        private ListView _listView;
        private EditText _searchField;
        private ProgressBar _progressBar;

        public ContactListFragment()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RetainInstance = false;
        }

        public string GetTag()
        {
            return Tag;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The list starts empty and fills only after a search completes.
            View view = inflater.Inflate(Resource.Layout._05_contact_layout, null);
            _searchField = view.FindViewById<EditText>(Resource.Id.customer_filter_text_customer);
            _searchField.Hint = Strings.Get("contact_searchfield_placeholder");
            // Clicking the field clears it, so each query starts from empty text.
            _searchField.Click += SearchFieldOnClick;
            _searchField.EditorAction += SearchFieldOnEditorAction;
            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar_contact);

            _listView = view.FindViewById<ListView>(Resource.Id.contact_listView);
            _contactAdapter = new ContactListAdapter(new List<Contact>(), Resource.Layout.person_list_prospector,
                Activity);
            _listView.Adapter = _contactAdapter;
            _listView.ItemClick += ListViewOnItemClick;
            // Only the API key is restored here and no search is rerun, so after recreation the
            // list stays empty until the user searches again.
            if (savedInstanceState != null)
            {
                Json.ApiKey = savedInstanceState.GetString("api_key");
            }

            return view;
        }

        /// <summary>
        /// Reacts only to the IME search action; other editor actions are ignored. After starting
        /// the search it hides the soft keyboard.
        /// </summary>
        private void SearchFieldOnEditorAction(object sender, TextView.EditorActionEventArgs editorActionEventArgs)
        {
            if (editorActionEventArgs.ActionId == Android.Views.InputMethods.ImeAction.Search)
            {
                FireSearch();
                var imm = (Android.Views.InputMethods.InputMethodManager) Activity.GetSystemService("input_method");
                imm.HideSoftInputFromWindow(_searchField.WindowToken,
                    Android.Views.InputMethods.HideSoftInputFlags.NotAlways);
            }
        }

        private void SearchFieldOnClick(object sender, EventArgs eventArgs)
        {
            _searchField.Text = string.Empty;
        }

        /// <summary>
        /// Only hides the search field; the list and its current results are left as they are.
        /// </summary>
        public void UpdateContactView()
        {
            _searchField.Visibility = ViewStates.Gone;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString("api_key", Json.ApiKey);
            base.OnSaveInstanceState(outState);
        }

        private void TxNoUserFoundOnAfterTextChanged(object sender,
            Android.Text.AfterTextChangedEventArgs afterTextChangedEventArgs)
        {
            FireSearch();
        }

        /// <summary>
        /// Shows the progress bar and list, then requests contacts for the current field text. An
        /// empty field still sends the request with an empty string.
        /// </summary>
        private void FireSearch()
        {
            _progressBar.Visibility = ViewStates.Visible;
            _listView.Visibility = ViewStates.Visible;
            LogicCore.Instance.GetContacts(_searchField.Text, Callback);
        }

        /// <summary>
        /// Both outcomes hide the progress bar. On success the adapter receives the shared list
        /// object, and NotifyDataSetChanged redraws the rows.
        /// </summary>
        private void Callback(object sender, LogicEventArgs logicEventArgs)
        {
            Activity.RunOnUiThread(() =>
            {
                if (logicEventArgs.Success)
                {
                    _contactAdapter.Contacts = SimpleCultureManager.Contacts;
                    _contactAdapter.NotifyDataSetChanged();
                    _progressBar.Visibility = ViewStates.Gone;
                }
                else
                {
                    Toast.MakeText(Activity, Strings.Get(logicEventArgs.Message), ToastLength.Long).Show();
                    _progressBar.Visibility = ViewStates.Gone;
                }
            });
        }

        /// <summary>
        /// The position indexes the adapter, which holds the list from the last successful search.
        /// </summary>
        private void ListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            SimpleCultureManager.CurrentContact = _contactAdapter.GetItem(itemClickEventArgs.Position);

            Intent intent = new Intent(Activity, typeof (ContactDetailsActivity));
            intent.PutExtra("contact_id", SimpleCultureManager.CurrentContact.Id);
            StartActivity(intent);
        }

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
        }

        /// <summary>
        /// Both action bar items are hidden while this fragment is active; CalendarFragment shows
        /// them.
        /// </summary>
        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            IMenuItem searchItem = menu.FindItem(Resource.Id.actionbar_open_search);
            IMenuItem addItem = menu.FindItem(Resource.Id.actionbar_open_add);
            searchItem.SetVisible(false);
            addItem.SetVisible(false);
            base.OnPrepareOptionsMenu(menu);
        }
    }
}
