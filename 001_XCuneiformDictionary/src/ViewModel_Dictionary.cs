using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace X_CuneiformDictionary
{
    /// <summary>
    /// This declares its own PropertyChanged, hiding the base event, so OnPropertyChanged from the
    /// base never raises this one.
    /// </summary>
    class ViewModel_Dictionary : ViewModel_Base, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public List<CuneiWord> cuneiWords { get; set; }

        CuneiWord p_SelectedLetter;

        public CuneiWord selectedLetter
        {
            get {return p_SelectedLetter;}

            set
            {
                p_SelectedLetter = value;
                SetLetter();
            }
        }

        /// <summary>
        /// Each assignment adds another "NewLetter" subscription for this instance; the handler
        /// writes the field directly, so incoming letters raise no change notification.
        /// </summary>
        void SetLetter()
        {
            MessagingCenter.Subscribe<P_Dictionary, CuneiWord>(this, "NewLetter", (P_Dictionary sender, CuneiWord arg) =>
            {
                p_SelectedLetter = arg;
            });

            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("selectedLetter"));
        }


        public ViewModel_Dictionary()
        {
            cuneiWords = App._cuneiWords;
        }


    }
}
