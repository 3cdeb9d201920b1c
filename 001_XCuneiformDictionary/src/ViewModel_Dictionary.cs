/*
 * Exposes the shared word list and the selected word for the dictionary page. Each selection
 * re-subscribes to "NewLetter" messages from P_Dictionary, so a word the page sends becomes the
 * new selection. The class raises its own selectedLetter change event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace X_CuneiformDictionary
{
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
        /// Keeps one "NewLetter" subscription for this instance; an incoming letter is set like an
        /// assignment, so it raises the change notification.
        /// </summary>
        void SetLetter()
        {
            MessagingCenter.Unsubscribe<P_Dictionary, CuneiWord>(this, "NewLetter");
            MessagingCenter.Subscribe<P_Dictionary, CuneiWord>(this, "NewLetter", (P_Dictionary sender, CuneiWord arg) =>
            {
                // Assigning through the setter runs SetLetter again, which re-subscribes and
                // notifies bindings.
                selectedLetter = arg;
            });

            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("selectedLetter"));
        }


        public ViewModel_Dictionary()
        {
            // The list is App's own instance, so changes to it show here too.
            cuneiWords = App._cuneiWords;
        }


    }
}
