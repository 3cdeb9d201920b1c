using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml; // for lang
using Xamarin.Essentials;

namespace X_CuneiformDictionary
	{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class P_StudyClosely : TabbedPage
		{
		public P_StudyClosely()
			{
			// Set before InitializeComponent so the XAML resource bindings resolve on first load.
			BindingContext = new ViewModel_Base(); // necessary for the resource bindings
			InitializeComponent();
			}

		//### Logogram -> Sentence/Cuneiform ###
		/// <summary>
		/// User entered cuneiform -> get logograms and meanings
		/// </summary>
		async void Btn_ExplaineGetLogogramms_Clicked(object sender, EventArgs e)
			{
			string logogramm = Ent_Cuneiform.Text;
			if (string.IsNullOrEmpty(logogramm))
				{
				await DisplayAlert("", App.GetResxText("e_enterText"), "OK");
				return;
				}
			List<string> sign = GetPictograms(logogramm);
			ColV_SignMeanings_C2L.ItemsSource = sign;
			}

		/// <summary>
		/// Get cuneiform expression and all corresponding meanings
		/// </summary>
		/// <param name="inhalt"></param>
		/// <returns></returns>
		public static List<string> GetPictograms(string inhalt)
			{
			string[] wort = inhalt.Split(' ');
			string retString = "";
			List<CuneiWord> DesiredCuneiforms = new List<CuneiWord>();
			List<string> added = new List<string>();
			foreach (var item in wort)
				{
				List<CuneiWord> qry = App._cuneiWords.Where(s => s.cuneiform == item).ToList();
				// ToList never returns null, so an unknown sign gives an empty list and adds
				// nothing here.
				if (qry == null)
					{ retString += " ?" + item + "? "; continue; }
				foreach (var i in qry)
					{
					retString += "[" + i.logogram + "]";
					// A sign can map to several rows; only the first row per sign is kept for the
					// result list.
					if (!added.Contains(i.cuneiform)) // must not occur twice
						{ added.Add(i.cuneiform); DesiredCuneiforms.Add(i); }
					}
				}
			List<string> retList = new List<string>();
			foreach (var i in DesiredCuneiforms)
				retList.Add(i.cuneiform + " [" + i.logogram + "]" + "\n" + GetMeaning(i));
			return retList;
			}

		//### Sentence/Cuneiform -> Logogram ###
		/// <summary>
		/// User entered logogram -> get cuneiform
		/// </summary>
		async void Btn_ExplaineGetCuneiform_Clicked(object sender, EventArgs e)
			{
			string cuneiform = Ent_Logograms.Text;
			if (string.IsNullOrEmpty(cuneiform))
				{
				await DisplayAlert("", App.GetResxText("e_enterText"), "OK");
				return;
				}
			List<string> sign = GetCuneiform(cuneiform);
			// GetCuneiform always puts the joined sentence at index 0, so the list is never empty
			// here; the rest are one entry per distinct matched sign.
			Lbl_Cunei.Text = sign[0];						 // first is the cuneiform sentence
			sign.RemoveAt(0);                                // and remove from all
			ColV_SignMeanings.ItemsSource = sign;
			}

		/// <summary>
		/// Get cuneiform expression and all corresponding meanings
		/// </summary>
		/// <param name="sentence"></param>
		/// <returns></returns>
		List<string> GetCuneiform(string sentence)
			{
			string retString = "";
			List<CuneiWord> DesiredCuneiforms = new List<CuneiWord>();
			char[] delim = { ' ', '.', '-' };
			// Input is split on ", " first, then each part on space, '.' and '-'; empty pieces
			// from doubled delimiters are looked up like any other word.
			foreach (string satz in sentence.Split(new[] { ", " }, StringSplitOptions.None))
				{
				string[] w = satz.Split(delim);                         // logogram split by space, '.' and '-'
				for (int i = 0; i < w.Length; i++)
					{
					string log = w[i];
					// Logogram fields may hold several readings joined by ", "; each is compared
					// case-insensitively, and the first matching row wins.
					CuneiWord s = App._cuneiWords.Where(c => c.logogram.ToLower().Split(new[] { ", " }, StringSplitOptions.None).Contains(log.ToLower())).FirstOrDefault();
					retString += s != null  // found?
						? s.cuneiform + " "
						: log + " ";
					if (s != null && !DesiredCuneiforms.Contains(s))
						DesiredCuneiforms.Add(s);
					}
				}
			if (retString.EndsWith(" ")) // remove last space char
				retString = retString.Substring(0, retString.Length - 1);
			List<string> retList = new List<string>() { retString };
			foreach (var i in DesiredCuneiforms)
				retList.Add(i.cuneiform + " [" + i.logogram + "]" + "\n" + GetMeaning(i));
			return retList;
			}

		//### Either Way ###
		/// <summary>
		/// Get meanings and map to string
		/// </summary>
		/// <param name="g"></param>
		/// <returns></returns>
		public static string GetMeaning(CuneiWord g)
			{
			// Arabic and German have their own meaning fields; any other language falls back to
			// English.
			if (App._currentLanguage == "ar")
				return g.meaningAr;
			if (App._currentLanguage == "de")
				return g.meaningDe;
			return g.meaningEn;
			}

		/// <summary>
		/// User choose word from results ( meaning - complete information)
		/// </summary>
		async void ColV_SignMeanings_SelectionChanged(object sender, SelectionChangedEventArgs e)
			{
			var itm = (sender as CollectionView).SelectedItem;
			if (itm == null)        // also happens when the selection is reset
				return;
			// Entries are built as "sign [logogram]\nmeaning", so the text before the first space
			// is the sign key; every dictionary row with that sign is then listed.
			var cuneiDict = App._cuneiWords.Where(c => itm.ToString().Substring(0, itm.ToString().IndexOf(" ")) == c.cuneiform);
			string rstStr = "";
			foreach (var s in cuneiDict)
				{
				rstStr += s.cuneiform + " [" + s.logogram + "] " + s.word + "\n" +
					GetMeaning(s) + "\n-----------\n";
				}
			await DisplayAlert("...", rstStr, "⁐");
			(sender as CollectionView).SelectedItem = null; // prevous selection is redundant
			}
		}
	}
