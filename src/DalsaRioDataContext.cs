/*
 * Maps four database tables to entity classes and exposes each as a queryable Table on one LINQ to
 * SQL data context. Racun refers to a Konobar only through its plain IDKonobara column. Each
 * StavkaRacuna reaches its Artikal through a mapped association on IDArtikla, loaded on first
 * access.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DalsaRio
{
    /// <summary>
    /// LINQ to SQL data context of the DalsaRio database (schema in DalsaRio.sql).
    /// </summary>
    public class DalsaRioDataContext : DataContext
    {
        /// <summary>
        /// The column mapping is read from the attributes on the classes below.
        /// </summary>
        public DalsaRioDataContext(string connection) : base(connection)
        {
        }
        public Table<Racun> Racuns
        {
            get { return GetTable<Racun>(); }
        }
        public Table<Artikal> Artikals
        {
            get { return GetTable<Artikal>(); }
        }
        public Table<StavkaRacuna> StavkaRacunas
        {
            get { return GetTable<StavkaRacuna>(); }
        }
        public Table<Konobar> Konobars
        {
            get { return GetTable<Konobar>(); }
        }
    }

    /// <summary>
    /// With no Name given, the table name is the class name.
    /// </summary>
    [Table]
    public class Racun
    {
        [Column(IsPrimaryKey = true)]
        public int ID { get; set; }
        [Column]
        public int IDKonobara { get; set; }
        [Column]
        public DateTime DatumIzdavanja { get; set; }
    }

    [Table]
    public class Artikal
    {
        [Column(IsPrimaryKey = true)]
        public int ID { get; set; }
        [Column]
        public string NazivArtikla { get; set; }
        [Column]
        public double Cena { get; set; }
    }

    [Table]
    public class StavkaRacuna
    {
        /// <summary>
        /// The Storage setting names this field, so LINQ to SQL fills it directly instead of going
        /// through the property.
        /// </summary>
        private EntityRef<Artikal> _Artikal;

        /// <summary>
        /// IDRacuna and IDArtikla together form a composite key, so each Racun holds at most one
        /// row per article.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public int IDRacuna { get; set; }
        [Column(IsPrimaryKey = true)]
        public int IDArtikla { get; set; }
        [Column]
        public int Kolicina { get; set; }
        [Association(Storage = "_Artikal", ThisKey = "IDArtikla", OtherKey = "ID", IsForeignKey = true)]
        public Artikal Artikal
        {
            get { return _Artikal.Entity; }
            set { _Artikal.Entity = value; }
        }
    }

    [Table]
    public class Konobar
    {
        [Column(IsPrimaryKey = true)]
        public int ID { get; set; }
        [Column]
        public string Username { get; set; }
    }
}
