/*
 * Data access for stocktaking records. InventurItem wraps one editable row together with its
 * article, and InventurItemView is a read-only flat copy with derived values. Inventur loads one
 * record by ID through InventurDataAdapter, whose fetch script returns an inventory table and an
 * article table. The command classes read SQL from embedded resource scripts, replace the $…$
 * table placeholders through Tabellennamen, and bind range filters. InventurViewDataAdapter builds
 * the list query from inclusive ranges and an optional Stichtag.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Diagnostics;
using DAL.Common;
using DAL.Common.DBAL;
using DBAL.SQL.Client;
using DAL.Artikel;
using DAL.Stammdaten;

namespace DAL.Inventur
{
    #region InventurItem
    /// <summary>
    /// Editable wrapper around one stocktaking row. Its properties read and write the row's columns
    /// by name, and the article view travels alongside the row.
    /// </summary>
    public class InventurItem : DALItemRow
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor and never written to the row, so nothing in
        /// InventurDataAdapter saves it.
        /// </summary>
        ArtikelItemView _Artikel;

        #endregion

        #region Constructors
        /// <summary>
        /// The asserts require a row that already belongs to a table and is neither newly added nor
        /// deleted; they only run in Debug builds. AcceptChanges is then called before any property
        /// is touched.
        /// </summary>
        public InventurItem(DataRow drInventur, ArtikelItemView Artikel)
            : base(drInventur)
        {
            Debug.Assert(drInventur.RowState != DataRowState.Detached);
            Debug.Assert(drInventur.RowState != DataRowState.Added);
            Debug.Assert(drInventur.RowState != DataRowState.Deleted);

            _Artikel = Artikel;
            AcceptChanges();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Unboxing to DateTime throws if the column holds DBNull, so a null Datum must not reach
        /// this getter.
        /// </summary>
        public DateTime Datum
        {
            get
            { return (DateTime)this["Datum"]; }
            set
            { this["Datum"] = value; }
        }
        /// <summary>
        /// Read-only; it reflects the article row loaded with this record, not any later change in
        /// the database.
        /// </summary>
        public ArtikelItemView Artikel
        {
            get
            { return _Artikel; }
        }
        /// <summary>
        /// The cast needs an int-typed column; DBNull or any other numeric type throws on unboxing.
        /// </summary>
        public int Lager
        {
            // The cast needs an int-typed column; DBNull or any other numeric type throws on
            // unboxing.
            get { return (int)this["Lager"]; }
            set
            { this["Lager"] = value; }
        }
        /// <summary>
        /// ToString turns DBNull into an empty string, so unlike the numeric getters this one never
        /// throws on null.
        /// </summary>
        public string Lagerplatz
        {
            get
            { return this["Lagerplatz"].ToString(); }
            set
            { this["Lagerplatz"] = value; }
        }
        /// <summary>
        /// Unboxing requires the column to be double exactly; a DBNull or a float or decimal value
        /// throws InvalidCastException.
        /// </summary>
        public double Inventurbestand
        {
            get
            { return (double)this["Inventurbestand"]; }
            set
            { this["Inventurbestand"] = value; }
        }
        /// <summary>
        /// Same exact-double rule as Inventurbestand.
        /// </summary>
        public double InventurPreis
        {
            get { return (double)this["InventurPreis"]; }
            set
            { this["InventurPreis"] = value; }
        }
        /// <summary>
        /// Stored as a percentage, as used by InventurItemView.Abwertungwert.
        /// </summary>
        public double Abwertung
        {
            get { return (double)this["Abwertung"]; }
            set
            { this["Abwertung"] = value; }
        }
        /// <summary>
        /// DBNull comes back as an empty string.
        /// </summary>
        public string Bemerkung
        {
            get { return this["Bemerkung"].ToString(); }
            set
            { this["Bemerkung"] = value; }
        }

        /// <summary>
        /// DBNull comes back as an empty string.
        /// </summary>
        public string ProduktionsID
        {
            get { return this["ProduktionsID"].ToString(); }
            set
            { this["ProduktionsID"] = value; }
        }

        #endregion
    }
    #endregion

    #region InventurItemView
    /// <summary>
    /// Immutable snapshot of one list row, including the current stock and price from the record.
    /// The properties compute the count differences from that snapshot.
    /// </summary>
    public class InventurItemView : DALItemView
    {
        #region Fields

        /// <summary>
        /// Leading zeros are removed, so this can differ from the stored key, for example "000123"
        /// becomes "123".
        /// </summary>
        public readonly string Artikelnummer;
        public readonly string MatchCode;
        public readonly string Lagerplatz;
        public readonly int Lager;
        public readonly string Bezeichnung;
        public readonly int Warengruppe;
        public readonly double Bestand;
        public readonly double Einstandspreis;
        public readonly double Inventurbestand;
        public readonly double InventurPreis;
        public readonly double Abwertung;
        public readonly string Bemerkung;
        public readonly string ProduktionsID;

        #endregion

        #region Constructors
        /// <summary>
        /// Reads by column name, so column order does not matter here. Each direct cast throws on
        /// DBNull or on a column of a different type.
        /// </summary>
        public InventurItemView(DataRow drInventur)
            : base(drInventur)
        {
            // TrimStart removes only leading '0' characters. An all-zero number such as "0000"
            // becomes an empty string.
            Artikelnummer = ((string)drInventur["Artikelnummer"]).TrimStart(Zeros);
            MatchCode = (string)drInventur["MatchCode"];
            Lagerplatz = (string)drInventur["Lagerplatz"];
            Lager = (int)drInventur["Lager"];
            Bezeichnung = (string)drInventur["Bezeichnung"];
            Warengruppe = (int)drInventur["Warengruppe"];
            Bestand = (double)drInventur["Bestand"];
            Einstandspreis = (double)drInventur["Einstandspreis"];
            Inventurbestand = (double)drInventur["Inventurbestand"];
            InventurPreis = (double)drInventur["InventurPreis"];
            Abwertung = (double)drInventur["Abwertung"];
            Bemerkung = (string)drInventur["Bemerkung"];
            ProduktionsID = (string)drInventur["ProduktionsID"];
        }
        /// <summary>
        /// Reads by ordinal, so positions 0 to 13 must keep the order of the SELECT in
        /// InventurViewDataAdapter: ID, Artikelnummer, MatchCode, Lagerplatz, Lager, Bezeichnung,
        /// Warengruppe, Bestand, Einstandspreis, Inventurbestand, InventurPreis, Abwertung,
        /// Bemerkung, ProduktionsID. Column 0 must be a Guid.
        /// </summary>
        public InventurItemView(IDataReader rd)
            : base((Guid)rd.GetValue(0))
        {
            Artikelnummer = "";
            MatchCode = "";
            Lagerplatz = "";
            Lager = 0;
            Bezeichnung = "";
            Warengruppe = 0;
            Bestand = 0;
            Einstandspreis = 0;
            Inventurbestand = 0;
            InventurPreis = 0;
            Abwertung = 0;
            Bemerkung = "";
            ProduktionsID = "";

            // The typed getters throw on DBNull, so every selected column must come back non-null.
            Artikelnummer = rd.GetString(1).TrimStart(Zeros);
            MatchCode = rd.GetString(2);
            Lagerplatz = rd.GetString(3);
            Lager = rd.GetInt32(4);
            Bezeichnung = rd.GetString(5);
            Warengruppe = rd.GetInt32(6);
            Bestand = rd.GetDouble(7);
            Einstandspreis = rd.GetDouble(8);
            Inventurbestand = rd.GetDouble(9);
            InventurPreis = rd.GetDouble(10);
            Abwertung = rd.GetDouble(11);
            Bemerkung = rd.GetString(12);
            ProduktionsID = rd.GetString(13);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Book value before the count, for example Bestand 10 times Einstandspreis 2.5 gives 25.
        /// </summary>
        public double WertAlt
        {
            get
            { return Bestand * Einstandspreis; }
        }
        /// <summary>
        /// Value of the counted quantity, for example Inventurbestand 12 times InventurPreis 2.5
        /// gives 30.
        /// </summary>
        public double Inventurwert
        {
            get
            { return Inventurbestand * InventurPreis; }
        }
        /// <summary>
        /// Counted minus book value, for example 30 minus 25 gives 5. A negative result means a
        /// loss.
        /// </summary>
        public double Differenzwert
        {
            get { return Inventurwert - WertAlt; }
        }
        /// <summary>
        /// Counted minus book quantity, for example 12 minus 10 gives 2.
        /// </summary>
        public double Differenzmenge
        {
            get { return Inventurbestand - Bestand; }
        }
        /// <summary>
        /// Abwertung is a percentage taken off Inventurwert, for example 30 times (100 minus 20)
        /// divided by 100 gives 24. Abwertung 0 keeps the full value and 100 gives 0.
        /// </summary>
        public double Abwertungwert
        {
            get { return Inventurwert * (100 - Abwertung) / 100; }
        }

        #endregion

        #region Fields
        /// <summary>
        /// Static readonly, so it is initialised before any instance constructor calls TrimStart.
        /// </summary>
        static private readonly char[] Zeros = new char[] { '0' };
        #endregion

    }
    #endregion

    #region Inventur
    /// <summary>
    /// Loads and holds a single InventurItem. The data adapter is created from the company's
    /// connection and table names at construction time.
    /// </summary>
    public class Inventur : DALItem
    {
        #region Constructors
        public Inventur(FirmenStammdaten FirmenStammdaten)
            : base(new DBAL.InventurDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen))
        { }

        #endregion

        #region Methods

        public void Refresh(InventurItemView iiv)
        {
            Clear();
            if (iiv == null) return;

            // The constructor always passes an InventurDataAdapter to the base, which makes this
            // cast hold.
            DBAL.InventurDataAdapter da = (DBAL.InventurDataAdapter)this.da;
            da.SetupFetch(iiv.ID);

            if (!Fill())
                return;

            SetupInventur();
        }

        /// <summary>
        /// Uses row 0 of the "Artikel" table, which is mapped from the second result set, and row 0
        /// of DefaultTable. If either is empty, the DataRowCollection indexer throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void SetupInventur()
        {
            ArtikelItemView Artikel = new ArtikelItemView(ds.Tables["Artikel"].Rows[0]);
            InventurItem ii = new InventurItem(this.DefaultTable.Rows[0], Artikel);
            this.Attach(ii);
        }
        #endregion

        #region Operators
        /// <summary>
        /// Lets callers use an Inventur where an InventurItem is expected. It yields the item that
        /// SetupInventur attached, so it is only meaningful after a successful Refresh.
        /// </summary>
        static public implicit operator InventurItem(Inventur obj)
        {
            return (InventurItem)obj._DALItem;
        }

        #endregion

    }
    #endregion
}

namespace DAL.Inventur.DBAL
{
    #region ArtikelbestandCommand
    /// <summary>
    /// Runs the embedded Artikelbestand script and returns its scalar result. If the resource name
    /// does not match, GetManifestResourceStream returns null and the StreamReader constructor
    /// throws.
    /// </summary>
    public class ArtikelbestandCommand : global::DBAL.SQL.Client.SqlCommand
    {
        #region Constructors
        public ArtikelbestandCommand(System.Data.IDbConnection DbConnection, Tabellennamen Tabellennamen)
        {
            Connection = DbConnection;
            CommandText = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().
                GetManifestResourceStream("DAL.Inventur.SqlScripts.Artikelbestand.sql"),
                System.Text.Encoding.Default).ReadToEnd();
            // Runs after the script is loaded, so the script's table placeholders are replaced
            // before execution.
            CommandText = Tabellennamen.ReplaceTablenames(CommandText);
        }
        #endregion

        #region Methods

        public int Save(string ArtikelnummerVon, string ArtikelnummerBis,
            DateTime Stichtag, int LagerVon, int LagerBis, string LagerplatzVon,
            string LagerplatzBis, int WarengruppeVon, int WarengruppeBis,
            bool NurBewegteArtikel)
        {
            Parameters.Clear();

            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelnummerVon", ArtikelnummerVon));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelnummerBis", ArtikelnummerBis));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Stichtag", Stichtag.Date));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Datum", System.DateTime.Today.Date));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerVon", LagerVon));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerBis", LagerBis));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerplatzVon", LagerplatzVon));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerplatzBis", LagerplatzBis));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WarengruppeVon", WarengruppeVon));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WarengruppeBis", WarengruppeBis));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@NurBewegteArtikel", NurBewegteArtikel));

            // The script must produce an int as its first value. A null, DBNull or other type
            // makes the cast throw.
            return (int)ExecuteScalar();
        }
        #endregion
    }
    #endregion

    #region NegativBestandNullCommand
    /// <summary>
    /// Same loading and placeholder pattern as ArtikelbestandCommand, but for the
    /// NegativBestandNull script.
    /// </summary>
    public class NegativBestandNullCommand : global::DBAL.SQL.Client.SqlCommand
    {
        #region Constructors
        public NegativBestandNullCommand(System.Data.IDbConnection DbConnection, Tabellennamen Tabellennamen)
        {
            Connection = DbConnection;
            CommandText = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().
                GetManifestResourceStream("DAL.Inventur.SqlScripts.NegativBestandNull.sql"),
                System.Text.Encoding.Default).ReadToEnd();
            CommandText = Tabellennamen.ReplaceTablenames(CommandText);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Binds the same ranges as ArtikelbestandCommand.Save except NurBewegteArtikel. Clearing
        /// first lets one instance run repeatedly.
        /// </summary>
        public int Start(string ArtikelnummerVon, string ArtikelnummerBis,
            DateTime Stichtag, int LagerVon, int LagerBis, string LagerplatzVon,
            string LagerplatzBis, int WarengruppeVon, int WarengruppeBis)
        {
            Parameters.Clear();

            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelnummerVon", ArtikelnummerVon));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelnummerBis", ArtikelnummerBis));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Stichtag", Stichtag.Date));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Datum", System.DateTime.Today.Date));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerVon", LagerVon));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerBis", LagerBis));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerplatzVon", LagerplatzVon));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerplatzBis", LagerplatzBis));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WarengruppeVon", WarengruppeVon));
            Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WarengruppeBis", WarengruppeBis));

            // The int cast throws unless the script returns an int.
            return (int)ExecuteScalar();
        }
        #endregion
    }
    #endregion

    #region InventurStichtageCommand
    /// <summary>
    /// Distinct Stichtag values in ascending order. There are no parameters, and the caller
    /// executes the command.
    /// </summary>
    public class InventurStichtageCommand : global::DBAL.SQL.Client.SqlCommand
    {
        #region Constructors
        public InventurStichtageCommand(System.Data.IDbConnection DbConnection, Tabellennamen Tabellennamen)
        {
            Connection = DbConnection;
            CommandText = "SELECT DISTINCT Stichtag FROM $INVENTUR$ ORDER BY Stichtag";
            CommandText = Tabellennamen.ReplaceTablenames(CommandText);
        }
        #endregion
    }
    #endregion


    #region Synonym: EndgültigeInventurSQLCommand
    /// <summary>
    /// All parameters are bound in the constructor and never cleared, so each instance stands for
    /// one fixed run. Dates are cut to their day.
    /// </summary>
    public class EndgültigeInventurSQLCommand : global::DBAL.SQL.Client.SqlCommand
    {
        #region Constructors
        public EndgültigeInventurSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen,
            int LagerVon, int LagerBis, int WarengruppeVon, int WarengruppeBis,
            string LagerplatzVon, string LagerplatzBis, string ArtikelnummerVon, string ArtikelnummerBis,
            DateTime InventurStichtag, double Differenzwert)
        {
            this.Connection = DBConnection;

            CommandText = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().
               GetManifestResourceStream("DAL.Inventur.SqlScripts.EndgültigeInventur.sql"), System.Text.Encoding.Default).ReadToEnd();

            this.CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerVon", LagerVon));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerBis", LagerBis));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WarengruppeVon", WarengruppeVon));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WarengruppeBis", WarengruppeBis));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerplatzVon", LagerplatzVon));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerplatzBis", LagerplatzBis));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelnummerVon", ArtikelnummerVon));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelnummerBis", ArtikelnummerBis));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@InventurStichtag", InventurStichtag.Date));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Differenzwert", Differenzwert));
        }
        #endregion
    }
    #endregion

    #region Synonym InventurAbwertungSQLCommand
    /// <summary>
    /// Same range parameters as EndgültigeInventurSQLCommand, plus the percentage Abwertung and a
    /// Bemerkung for the InventurAbwertung script. Everything is bound once in the constructor.
    /// </summary>
    public class InventurAbwertungSQLCommand : global::DBAL.SQL.Client.SqlCommand
    {
        #region Constructors
        public InventurAbwertungSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen,
            int LagerVon, int LagerBis, int WarengruppeVon, int WarengruppeBis,
            string LagerplatzVon, string LagerplatzBis, string ArtikelnummerVon, string ArtikelnummerBis,
            DateTime InventurStichtag, double Abwertung, string Bemerkung)
        {
            this.Connection = DBConnection;

            CommandText = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().
                GetManifestResourceStream("DAL.Inventur.SqlScripts.InventurAbwertung.sql"), System.Text.Encoding.Default).ReadToEnd();

            CommandText = Tabellennamen.ReplaceTablenames(CommandText);

            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Abwertung", Abwertung));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bemerkung", Bemerkung));

            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerVon", LagerVon));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerBis", LagerBis));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WarengruppeVon", WarengruppeVon));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WarengruppeBis", WarengruppeBis));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerplatzVon", LagerplatzVon));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerplatzBis", LagerplatzBis));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelnummerVon", ArtikelnummerVon));
            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelnummerBis", ArtikelnummerBis));

            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@InventurStichtag", InventurStichtag.Date));
        }
        #endregion
    }
    #endregion

    #region Synonym InventurLöschenSQLCommand
    /// <summary>
    /// Binds only the Stichtag date, so the script's scope is decided entirely by that one day.
    /// </summary>
    public class InventurLöschenSQLCommand : global::DBAL.SQL.Client.SqlCommand
    {
        #region Constructors
        public InventurLöschenSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen, DateTime InventurStichtag)
        {
            this.Connection = DBConnection;

            CommandText = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().
               GetManifestResourceStream("DAL.Inventur.SqlScripts.InventurLöschen.sql"), System.Text.Encoding.Default).ReadToEnd();

            this.CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

            this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@InventurStichtag", InventurStichtag.Date));

        }
        #endregion
    }
    #endregion


    #region InventurViewDataAdapter

    /// <summary>
    /// Builds the list query for InventurViewList. Lager and Warengruppe ranges are written into
    /// the SQL as integers, string ranges are passed as parameters, and the Stichtag filter is
    /// optional.
    /// </summary>
    public class InventurViewDataAdapter : DAL.Common.DBAL.DALItemViewDataAdapter
    {
        #region Fields

        private static readonly SortedList ColumnNames = new SortedList();
        /// <summary>
        /// Maps each sort key to a comma-separated column list and is passed to the base
        /// constructor. It is static, so all instances share it.
        /// </summary>
        private static readonly SortedList SortColumns = new SortedList();

        /// <summary>
        /// One instance per adapter. It is added to the SELECT only when a Stichtag is given.
        /// </summary>
        private global::DBAL.SQL.Client.SqlParameter StichtagParameter = new global::DBAL.SQL.Client.SqlParameter("@Stichtag", SqlDbType.DateTime);

        #endregion

        #region Constructors

        public InventurViewDataAdapter(System.Data.IDbConnection DbConnection, Tabellennamen Tabellennamen,
            int LagerVon, int LagerBis, int WarengruppeVon, int WarengruppeBis, string LagerplatzVon,
            string LagerplatzBis, string ArtikelnummerVon, string ArtikelnummerBis, DateTime InventurStichtag)
            : base(DbConnection, Tabellennamen.Inventur, SortColumns)
        {
            #region SelectCommand

            // The column order here is the ordinal contract used by InventurItemView(IDataReader).
            // Lager comes from the joined $KONSTANTEN$ row's Nummer, not from the inventory table.
            da.SelectCommand.CommandText =
                "SELECT i.ID " +
                ", i.Artikelnummer " +
                ", i.MatchCode " +
                ", i.Lagerplatz " +
                ", lg.Nummer as Lager " +
                ", i.Bezeichnung " +
                ", i.Warengruppe " +
                ", i.Bestand " +
                ", i.Einstandspreis " +
                ", i.Inventurbestand " +
                ", i.InventurPreis " +
                ", i.Abwertung " +
                ", i.Bemerkung, i.ProduktionsID\n" +
               "FROM $INVENTUR$ As i\n" +
               "JOIN $KONSTANTEN$ lg ON i.LagerID = lg.ID\n"
               ;

            // All bounds are inclusive (>= and <=), for example LagerVon 1 and LagerBis 3 admit
            // Lager 1, 2 and 3.
            string Where = "WHERE ";
            Where += "lg.Nummer >= " + LagerVon.ToString() + " AND lg.Nummer <= " + LagerBis.ToString();
            Where += " AND i.Warengruppe >= " + WarengruppeVon.ToString() +
                " AND i.Warengruppe <= " + WarengruppeBis.ToString();
            Where += " AND i.Lagerplatz >= @LagerplatzVon AND i.Lagerplatz <= @LagerplatzBis";
            Where += " AND i.Artikelnummer >= @ArtikelnummerVon AND i.Artikelnummer <= @ArtikelnummerBis";

            // Null bounds are replaced with empty strings, so a null upper bound only admits
            // values that compare no greater than the empty string.
            da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerplatzVon", LagerplatzVon ?? ""));
            da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerplatzBis", LagerplatzBis ?? ""));
            da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelnummerVon", ArtikelnummerVon ?? ""));
            da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelnummerBis", ArtikelnummerBis ?? ""));

            if (da.SelectCommand.Parameters.Contains(StichtagParameter))
                da.SelectCommand.Parameters.Remove(StichtagParameter);
            // DateTime.MinValue means no date filter, so records of every Stichtag are returned.
            // Any other value must match i.Stichtag exactly, including its time part.
            if (InventurStichtag != DateTime.MinValue)
            {
                StichtagParameter.Value = InventurStichtag;
                da.SelectCommand.Parameters.Add(StichtagParameter);
                Where += " AND i.Stichtag = @Stichtag";
            }

            // The FROM/JOIN text above ends with a newline, so the WHERE clause starts on its own
            // line.
            da.SelectCommand.CommandText += Where;

            // Runs after the WHERE clause is appended, so placeholders anywhere in the final text
            // are replaced.
            da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(da.SelectCommand.CommandText);

            #endregion
        }

        /// <summary>
        /// Runs once before first use. SortedList.Add throws on a duplicate key, and because the
        /// aliases share values, adding for example Lagernummer next to Lager would throw
        /// ArgumentException.
        /// </summary>
        static InventurViewDataAdapter()
        {
            ColumnNames.Add(InventurViewListSortColumns.Lager, "Lager");
            ColumnNames.Add(InventurViewListSortColumns.Warengruppe, "Warengruppe");
            ColumnNames.Add(InventurViewListSortColumns.Lagerplatz, "Lagerplatz");
            ColumnNames.Add(InventurViewListSortColumns.ProduktionsID, "ProduktionsID");
            ColumnNames.Add(InventurViewListSortColumns.Artikel, "Artikel");
            ColumnNames.Add(InventurViewListSortColumns.Bezeichnung, "Bezeichnung");
            ColumnNames.Add(InventurViewListSortColumns.Inventurmenge, "Inventurmenge");

            SortColumns.Add(InventurViewListSortColumns.WGR_Artikelnummer, "Warengruppe, Artikelnummer");
            SortColumns.Add(InventurViewListSortColumns.WGR_MatchCode, "Warengruppe, MatchCode");
            SortColumns.Add(InventurViewListSortColumns.LP_Artikelnummer, "Lagerplatz, Artikelnummer");
            SortColumns.Add(InventurViewListSortColumns.LP_MatchCode, "Lagerplatz, MatchCode");
            SortColumns.Add(InventurViewListSortColumns.Lager, "Lager, Warengruppe, Artikelnummer");
            SortColumns.Add(InventurViewListSortColumns.Warengruppe, "Warengruppe, Artikelnummer");
            SortColumns.Add(InventurViewListSortColumns.Lagerplatz, "Lagerplatz, Artikelnummer");
            SortColumns.Add(InventurViewListSortColumns.ProduktionsID, "ProduktionsID, Artikelnummer");
            // Produces the column list "Artikelnummer,Lager, Lagerplatz" for the Artikel sort key.
            SortColumns.Add(InventurViewListSortColumns.Artikel, "Artikelnummer,Lager, Lagerplatz");
            SortColumns.Add(InventurViewListSortColumns.Bezeichnung, "Bezeichnung, Artikelnummer, Lager, Lagerplatz");
            SortColumns.Add(InventurViewListSortColumns.Inventurmenge, "Inventurbestand, Artikelnummer, Lager, Lagerplatz");
        }

        #endregion
    }
    #endregion

    #region InventurDataAdapter
    /// <summary>
    /// Fetches one record with its article and writes edits back by ID. The select script and the
    /// update statement both get their table names from Tabellennamen.
    /// </summary>
    public class InventurDataAdapter : DAL.Common.DBAL.DataAdapterBase
    {
        #region Constructors
        public InventurDataAdapter(System.Data.IDbConnection DbConnection, Tabellennamen Tabellennamen)
            : base(DbConnection)
        {
            #region SelectCommand

            SelectCommand.CommandText =
                new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DAL.Inventur.SqlScripts.Inventur.Fetch.sql"), System.Text.Encoding.Default).ReadToEnd();
            // Sets the fetch parameters once at construction, so the select command has them
            // before the first Refresh calls SetupFetch again.
            SetupFetch(Guid.Empty);

            #endregion

            #region UpdateCommand

            // Only the columns in SET are written back. Changes made through InventurItem.Lager
            // are not saved by this command.
            UpdateCommand.CommandText = "UPDATE $INVENTUR$"
            + " SET Datum = @Datum"
            + ", Lagerplatz = @Lagerplatz"
            + ", Inventurbestand = @Inventurbestand"
            + ", InventurPreis = @InventurPreis"
            + ", Abwertung = @Abwertung"
            + ", Bemerkung = @Bemerkung"
            + ", ProduktionsID = @ProduktionsID"            
            + " WHERE ID = @ID";
            // The last argument of each parameter names the DataRow source column whose current
            // value is sent.
            UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
            UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Datum", SqlDbType.DateTime, 8, "Datum"));
            UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Lagerplatz", SqlDbType.NVarChar, 6, "Lagerplatz"));
            UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Inventurbestand", SqlDbType.Float, 8, "Inventurbestand"));
            UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@InventurPreis", SqlDbType.Float, 8, "InventurPreis"));
            UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Abwertung", SqlDbType.Float, 8, "Abwertung"));
            UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bemerkung", SqlDbType.NVarChar, 20, "Bemerkung"));
            UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ProduktionsID", SqlDbType.NVarChar, 30, "ProduktionsID"));
            #endregion

            // Placeholders are replaced only after both command texts are complete.
            SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(SelectCommand.CommandText);
            UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames(UpdateCommand.CommandText);

            // The first result set of the fetch script becomes "Inventur" and the second
            // "Artikel". SetupInventur relies on that order.
            _DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table", "Inventur"));
            _DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table1", "Artikel"));
        }
        #endregion

        #region Methods
        public void SetupFetch(System.Guid InventurID)
        {
            SelectCommand.Parameters.Clear();
            SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@InventurID", InventurID));
            SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelID", System.Guid.Empty));
            SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@FetchDirection", ""));
        }
        #endregion
    }
    #endregion
}
