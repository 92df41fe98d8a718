/*
 * Shows sales statistics from the data context passed in. It lists receipts with the waiter's
 * username, issue date and a running sales total, and names the waiter with the highest sales.
 * Picking a date rebuilds the list for that day only and shows the day's total. A receipt's value
 * is the sum of article price times quantity over its line items.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DalsaRio
{
    /// <summary>
    /// Interaction logic for StatistikaWindow.xaml
    /// </summary>
    public partial class StatistikaWindow : Window
    {
        /// <summary>
        /// Every query in the window reads this context, so the window must be built with the
        /// constructor that sets it.
        /// </summary>
        DalsaRioDataContext dc;
        
        public StatistikaWindow()
        {

        }
        public StatistikaWindow(DalsaRioDataContext dc)
        {
            InitializeComponent();
            // Must be assigned before PopuniNajRadnika runs, because that method queries the
            // context at once.
            this.dc = dc;
            PopuniNajRadnika();
        }
        void PopuniNajRadnika()
        {
            // promet is never reset inside the loop, so each row's Suma is a running total:
            // receipts worth 100 and 50 give rows of 100 and 150.
            double promet = 0;
            foreach(var racun in dc.Racuns)
            {
                // The nullable cast makes Sum return null for a receipt without line items, and ??
                // 0 turns that into zero.
                promet += (from a in dc.Artikals
                          join s in dc.StavkaRacunas on a.ID equals s.IDArtikla 
                          where s.IDRacuna == racun.ID
                          select new { a, s }).Sum(x => (double?)(x.a.Cena * x.s.Kolicina)) ?? 0;

                // Items.Add cannot be used while ItemsSource is set, so the source is cleared
                // first.
                listView1.ItemsSource = null;
                // The waiter's username is found through the receipt's waiter ID, which relies on
                // every receipt's waiter existing in Konobars.
                listView1.Items.Add(new { Radnik = (from r in dc.Racuns
                                                   join k in dc.Konobars on r.IDKonobara equals k.ID
                                                   where k.ID == racun.IDKonobara
                                                   select new
                                                   {
                                                       IDKonobara = r.IDKonobara,
                                                       Username = k.Username,
                                                       ID = k.ID
                                                   }).FirstOrDefault().Username, Datum = racun.DatumIzdavanja, Suma = promet });
            }
                
            // Groups line items by waiter and sorts by sales, highest first. The first group is
            // the best waiter; with no line items there is none and lblbest stays empty.
            var radnici = from r in dc.Racuns
                          join s in dc.StavkaRacunas on r.ID equals s.IDRacuna
                          group s by r.IDKonobara into tt
                          orderby tt.Sum(x => x.Kolicina * x.Artikal.Cena)
                          descending
                          select new
                          {
                              Radnik = tt.Key,
                              Suma = tt.Sum(x => x.Kolicina * x.Artikal.Cena)
                          };
            // This check is needed because First() below throws on an empty sequence.
            if (!radnici.Any())
            {
                return;
            }
            var radnikNajbolji = (from k in dc.Konobars where k.ID == radnici.First().Radnik select k.Username);
            // Produces text such as "username (1500 din.)".
            lblbest.Content = radnikNajbolji.First() + " (" + radnici.First().Suma + " din.)";
        }
        void PopuniArtikle()
        {
            var artikli = from a in dc.Artikals
                          join s in dc.StavkaRacunas on a.ID equals s.IDArtikla
                          group s by a.NazivArtikla into tt
                          orderby tt.Count() descending
                          select new {naziv = tt.Key, broj = tt.Count()};
           
            listView1.ItemsSource = artikli;

        }

        private void datePicker1_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clears earlier rows so the list shows only receipts from the chosen day.
            listView1.Items.Clear();
            double promet = 0;
            // Only the date part of the issue time is compared. With no date selected, nothing
            // matches and the label shows 0 din.
            foreach (var racun in dc.Racuns.Where(r => r.DatumIzdavanja.Date == datePicker1.SelectedDate))
            {
                promet += (from a in dc.Artikals
                           join s in dc.StavkaRacunas on a.ID equals s.IDArtikla
                           where s.IDRacuna == racun.ID
                           select new { a, s }).Sum(x => (double?)(x.a.Cena * x.s.Kolicina)) ?? 0;

                listView1.ItemsSource = null;
                listView1.Items.Add(new
                {
                    Radnik = (from r in dc.Racuns
                              join k in dc.Konobars on r.IDKonobara equals k.ID
                              where k.ID == racun.IDKonobara
                              select new
                              {
                                  IDKonobara = r.IDKonobara,
                                  Username = k.Username,
                                  ID = k.ID
                              }).FirstOrDefault().Username,
                    Datum = racun.DatumIzdavanja,
                    Suma = promet
                });
            }
            // The running total left after the last receipt is the whole day's sales.
            lblpromet.Content = promet + " din.";
        }
    }
}
