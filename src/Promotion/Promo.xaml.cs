/*
 * Shows the promotions of a MainViewModel_Promo in a pivot and opens the pivot item named by the
 * PivotIndex query value. The data loads once per page instance. The requested item is selected
 * each time the view model raises Items, as long as the index is below the pivot's item count.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace com.dalterix.V2.Promotion
{
    /// <summary>
    /// 優惠活動: the promotions that MainViewModel_Promo loads, one pivot item each, opened at the
    /// pivot that the PivotIndex of MainPage's promotion hits names.
    /// </summary>
    public partial class Promo : PhoneApplicationPage
    {
        private MainViewModel_Promo viewModel = new MainViewModel_Promo();
        private int _PivotIndex = 0;

        public Promo()
        {
            InitializeComponent();
            DataContext = viewModel;
            viewModel.PropertyChanged += new PropertyChangedEventHandler(viewModel_PropertyChanged);
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            try
            {
                if (NavigationContext.QueryString.ContainsKey("PivotIndex"))
                    _PivotIndex = Convert.ToInt32(NavigationContext.QueryString["PivotIndex"]);
                // Later visits to the same page instance keep the loaded items and only update
                // _PivotIndex.
                if (!viewModel.IsDataLoaded)
                    viewModel.LoadData();
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The selection waits for an "Items" change, and pvtPromo.Items.Count is read when the
            // event fires. An index at or past that count leaves the pivot's selection as it was.
            if (e.PropertyName == "Items" && _PivotIndex < pvtPromo.Items.Count)
                pvtPromo.SelectedIndex = _PivotIndex;
        }
    }
}
