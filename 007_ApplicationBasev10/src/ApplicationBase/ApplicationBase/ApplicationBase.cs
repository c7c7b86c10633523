/*
 * Drives the start-up of a Windows Forms program against a database server. It reads the stored
 * connection settings, connects, compares the database version with the entry assembly's version,
 * and can migrate the schema. It then lets a user log in and hands control to an override of
 * MainFunction. The constructor builds one shared ServerConnection, a notify icon bound to it, a
 * startup form and the global server error handler. StartUpLogin loops over connect-and-login
 * passes, reopening the server login dialog whenever a step sets forcelogin, and closes the
 * connection at the end of each pass. For every company, ManuellesDatenbankUpdate renames old
 * columns, adds missing ones and seeds default rows in the constants table, with $NAME$
 * placeholders mapped to real table names by Tabellennamen.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using DBAL;
using DBAL.Forms;
using DAL.Masterdaten;
using DAL.DatabaseUpdate;
using DAL.Common;

namespace ApplicationBase
{
	/// <summary>
	/// The constructor is protected, so instances come only from derived classes. A derived class
	/// calls StartUpLogin and overrides MainFunction(MasterDaten, BenutzerItemView) to run once a
	/// user has logged in; it can also override ForceDatabaseUpToDate to relax the version rule.
	/// </summary>
	public class ApplicationBase
	{
        /// <summary>
        /// Single connection used by every step. The login dialog replaces its Info, and
        /// StartUpLogin opens it at each pass and closes it in that pass's finally block. Dispose
        /// closes it once more at the end.
        /// </summary>
        protected ServerConnection _Server;

        /// <summary>
        /// Holds the startup form, which the login flow closes before its first dialog or message
        /// box. StartUpLogin also uses it unchecked after a successful Open.
        /// </summary>
        private StartupFormThread _StartupFormThread;
        /// <summary>
        /// Notify icon bound to _Server; Dispose hides and releases it, ignoring any error.
        /// </summary>
        private ServerConnectionInfoNotifyIcon _ServerConnectionInfoNotifyIcon;

        protected ApplicationBase()
		{
            // Created first, with the entry assembly's name, so the startup form exists before the
            // connection object is built.
            this._StartupFormThread = new StartupFormThread(Assembly.GetEntryAssembly().GetName());
                
            this._Server = new ServerConnection();
            // The icon is handed the same ServerConnection instance that StartUpLogin later opens
            // and closes on every pass.
            this._ServerConnectionInfoNotifyIcon = new ServerConnectionInfoNotifyIcon(this._Server);
            
            // Installs the dialog-based handler as the process-wide server error callback.
            // StartUpLogin sets SuspressErrorHandler around Open so that open failures are
            // reported by its own catch block's message box.
            ServerErrorProcessingBase.ServerError = new ServerErrorProcessingBase.ServerErrorHandler(ServerErrorDialog.ServerErrorHandler);
		}

        /// <summary>
        /// Releases the notify icon, then the connection, swallowing any exception from either so
        /// the second step still runs. StartUpLogin calls this in its outermost finally, so when
        /// StartUpLogin returns or throws, the icon is gone and the connection is closed.
        /// </summary>
        public void Dispose()
        {
            if(this._ServerConnectionInfoNotifyIcon != null)
            {
                try
                {
                    this._ServerConnectionInfoNotifyIcon.NotifyIcon.Visible = false;
                    this._ServerConnectionInfoNotifyIcon.NotifyIcon.Dispose();
                }
                catch(Exception)
                {
                }
            }
            // Runs even when the icon cleanup above failed, because that failure is caught and
            // ignored.
            try
            {
                this._Server.Close();
            }
            catch(Exception)
            {
            }
        }

        #region updated methods
        /// <summary>
        /// Shows the server login dialog prefilled with the current connection info and returns the
        /// dialog's result. On cancel nothing is saved and _Server.Info stays as it was. Otherwise
        /// the entered server name, login name and password are written to the same AppSettings
        /// keys StartUpLogin reads at start, and the dialog's Info becomes the Info used by the
        /// next Open.
        /// </summary>
        private DBLoginResult ShowServerLoginDialog()
        {
            // The startup form is closed first when a holder exists, so it is gone before the
            // modal dialog appears.
            if(this._StartupFormThread != null) this._StartupFormThread._StartupForm.Close();

			ServerLoginDialog sd = new ServerLoginDialog(this._Server.Info);
			sd.ShowDialog();
			
            // A cancelled dialog skips both the settings write and the Info change.
            if(sd.DBLoginResult == DBLoginResult.Cancled)
				return DBLoginResult.Cancled;

			// Saving Login Info
			ConfigurationSettings.AppSettings["Servername"] = sd.Info.Server;
			ConfigurationSettings.AppSettings["Benutzername"] = sd.Info.LoginInfo.LoginName;
			ConfigurationSettings.AppSettings["Passwort"] = sd.Info.LoginInfo.Password;

			// Assigned only after the settings are stored, so the next _Server.Open in
			// StartUpLogin uses exactly the values just saved.
			this._Server.Info = sd.Info;
			return sd.DBLoginResult;
		}

        /// <summary>
        /// Asks whether the schema should be updated, because major or minor of the database and
        /// program differ, and runs the update if the answer is Yes. Declining returns at once
        /// without touching the database. StartUpLogin re-reads md.Version afterwards; if the
        /// versions still differ, it reports that a program update is needed and returns to the
        /// server login.
        /// </summary>
        private void InternalPerformDatabaseUpdate(MasterDaten md)
        {
			DialogResult k = MessageBox.Show(
				"Die Version der Datenbank stimmt nicht mit der Programmversion überein!"+"\n"+"Soll ein Update durchgeführt werden?",
				"Datenbankupdate",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Exclamation
				);
			if((k != DialogResult.Yes)) return;

			// A wait form is shown for the duration of the update. Refresh paints it immediately,
			// because the update runs on this same UI thread and would otherwise block painting
			// until it finishes.
			Form _WaitUpdate = new WaitUpdate();
			_WaitUpdate.Show();
			_WaitUpdate.Refresh();
			
            bool result = false;
            try
			{
				// The update object gets the open database, the master data and the entry
				// assembly's name. The answer to the backup question chooses between
				// PerformUpdate(false) for Yes and the parameterless PerformUpdate for No.
				DatabaseUpdate du = new DatabaseUpdate(this._Server.CurrentDatabase, md, Assembly.GetEntryAssembly().GetName());
					if(MessageBox.Show("Datensicherung durchgeführt?","Datenbankupdate",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation)==DialogResult.Yes)
						du.PerformUpdate(false); 
					else 
						du.PerformUpdate();

				result = true;
			}
			catch(Exception ex)
			{
				// Any exception from building or running the update is shown in a message box and
				// marks the run as failed; the wait form is still closed below in both cases.
				MessageBox.Show(ex.Message, "Fehler beim Datenbankupdate", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				result = false;
			}

            _WaitUpdate.Close();
            
            // md.Clear is reached only after a successful update; after a failure md is left as it
            // was before the update.
            if(!result) return;

			md.Clear();
		}
		/// <summary>
		/// Convenience overload that passes false for ShowAdministratorAccount to the LoginDialog.
		/// </summary>
		protected int StartUpLogin()
		{
            return StartUpLogin(false);
        }
		/// <summary>
		/// Runs the full start-up sequence and returns 0 on every exit, including a cancelled
		/// server login. The outer loop repeats while forcelogin is set, and each repeat first
		/// shows the server login dialog. The inner loop repeats the user login while MainFunction
		/// returns non-zero. Each pass closes the connection in its finally block, and Dispose runs
		/// on every exit, whether normal, by return, or by exception.
		/// </summary>
		protected int StartUpLogin(bool ShowAdministratorAccount)
		{
            // The configuration file, key and XML root must be set before the first AppSettings
            // read below, and before ShowServerLoginDialog writes to the same settings.
            ConfigurationSettings.ConfigFileName = "GALLELIN.config";
            ConfigurationSettings.CryptoKey = "CONFIG_CRYPTO_KEY_PLACEHOLDER";
            ConfigurationSettings.AppSettings.XmlRoot = "configuration/appSettings";

            // Read Login-Data for Server from Configfile
			string Server = ConfigurationSettings.AppSettings["Servername"];
			string Benutzername = ConfigurationSettings.AppSettings["Benutzername"];
			string Passwort = ConfigurationSettings.AppSettings["Passwort"];

			// Any of the three stored values may be null, for example when nothing has been saved
			// yet. Then the loop opens the server login dialog before the first Open.
			this._Server.Info = new ServerConnectionInfo(Server, new LoginInfo(Benutzername, Passwort));

			int retCode = 0;

			// Every failure path below sets forcelogin before continue, so the do-while condition
			// starts another pass with the server dialog. A successful Open clears the flag, so a
			// pass that ends without a failure also ends the outer loop.
			bool forcelogin = false;  // ServerLoginFlag
			try
			{
			    do
			    {
				    // If Login Data are missing or bad Show Dialog
				    if(Server == null || Benutzername == null || Passwort == null || forcelogin)
				    {
                        // Cancelling returns 0 from inside the try blocks; the inner finally still
                        // closes the connection and the outer finally still runs Dispose.
                        if(ShowServerLoginDialog() == DBLoginResult.Cancled) return 0;
				    }
                    // Nach erstmaliger Eingabe des Server-Logins wird nur noch der Benutzer-Login angezeigt.
                    // Enfernen des Benutzername und Passwort aus der Config-Datei. Schliesst den Server-Login aus.
                    Benutzername = null;
                    // Because the outer loop repeats only when forcelogin is true, the only effect
                    // of nulling these is that the dialog condition is also true on every later
                    // pass.
                    Passwort = null;

                    // The finally below closes the connection at the end of every pass. A continue
                    // inside this try runs it too, so each repeat starts with a freshly opened
                    // connection.
                    try
                    {
				        try
				        {
					        // The global error dialog is suppressed only around Open; a failed
					        // Open lands in the catch below instead.
					        ServerErrorProcessingBase.SuspressErrorHandler = true;

				            _Server.Open(); // versucht auf den Server einzuloggen

                            ServerErrorProcessingBase.SuspressErrorHandler = false;					
				            forcelogin = false;
				        }
				        catch(Exception ex)  
				        {
                            // Failed Open, for example because of a wrong server name or password:
                            // the startup form is closed, the error text is shown, and the pass is
                            // repeated with the server login dialog.
                            if(this._StartupFormThread != null) this._StartupFormThread.CloseStartUpForm();
						    MessageBox.Show(null, ex.Message, "Fehler beim Öffnen der Datenbankverbindung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            forcelogin = true;
						    continue;
					    }

					    // Master data is read from the database just opened. Its Version drives
					    // every check below and is compared with the entry assembly's version, an.
					    MasterDaten md = new MasterDaten(this._Server.CurrentDatabase);
                        this._StartupFormThread.CloseStartUpForm();
                        AssemblyName an = Assembly.GetEntryAssembly().GetName();
    				    //controll for correct version
                        if(md.Version.Major > 1 && (md.Version.Minor < 3))
                        {
                            // Together with the enclosing test, a database with Major above 1,
                            // Minor below 3 and Build below 13 is refused with an end-of-life
                            // notice, and the server dialog returns. For example, 2.2.12 is
                            // refused, while 2.2.13, 2.3.0 and any 1.x pass on.
                            if(md.Version.Build < 13)
                            {
                                MessageBox.Show("Ihre ML-Soft Version ist 'End of Life' und wird nicht mehr gewartet.\nAuf www.ml-soft.example finden sie die aktuellste ML-SOFT Version.", "Update - Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                forcelogin = true;
                                continue;
                            }
                        }
                        // Refuses a database whose major.minor is newer than the program's; the
                        // build is ignored here. For example, program 2.4.x against database 2.5.0
                        // is refused, while database 2.4.9 against program 2.4.1 passes.
                        if(md.Version.Major > an.Version.Major || (md.Version.Major == an.Version.Major && md.Version.Minor > an.Version.Minor))
				        {
						    MessageBox.Show(
                                "Die Datenbank kann mit dieser Programmversion von ML-Soft nicht bearbeitet werden. Es wird mindestens die Version " + md.Version.Major + "." + md.Version.Minor + " von ML-Soft benötigt.", 
                                "Datenbankfehler", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Hand
                            );
                            forcelogin = true;
                            continue;
				        }
				        // Equal major and minor need no schema update. Otherwise, when
				        // ForceDatabaseUpToDate allows it, the update is offered; for example,
				        // program 2.4 against database 2.3 leads to the offer.
				        bool dosomthing = (an.Version.Major == md.Version.Major && an.Version.Minor == md.Version.Minor);
				        if(!dosomthing && ForceDatabaseUpToDate()) this.InternalPerformDatabaseUpdate(md);
				        // Recomputed from md.Version after the update attempt. If the versions
				        // still differ because the user declined, the update failed or the version
				        // did not move, and the override still demands equality, a program-update
				        // notice is shown and the server dialog returns.
				        dosomthing = (an.Version.Major == md.Version.Major && an.Version.Minor == md.Version.Minor);
				        if(!dosomthing && ForceDatabaseUpToDate()) 
				        {
						    MessageBox.Show(
							    "Die Datenbank kann mit dieser Programmversion von ML-Soft nicht bearbeitet werden. Es wird mindestens die Version " + an.Version.Major + "." + an.Version.Minor + " der Datenbank benötigt.\n"
							    +"ProgrammUpdate ist erforderlich!", 
							    "Hinweis auf ProgrammUpdate", 
							    MessageBoxButtons.OK, 
							    MessageBoxIcon.Hand
						    );
                            forcelogin = true;
                            continue;
				        }
                        // Compares builds only. For example, program 2.4.7 against database 2.4.5
                        // runs PerformVersionUpdate(null), while database 2.4.9 skips it. Any
                        // exception from this step is ignored, so login continues regardless.
                        if(an.Version.Build > md.Version.Build)
					    {
						    try
						    {
							    DatabaseUpdate du = new DatabaseUpdate(this._Server.CurrentDatabase, md, Assembly.GetEntryAssembly().GetName());
							    du.PerformVersionUpdate(null);
						    }
						    catch
						    {
						    }
                        }
				        // User login loop on the already open connection, repeated while
				        // MainFunction returns non-zero.
				        bool retry = false;
				        do
				        {
					        retry = false;
					        // The dialog lists the users from md.Benutzer; the flag decides
					        // whether the administrator account is passed along.
					        LoginDialog ld = new LoginDialog(md.Benutzer, ShowAdministratorAccount);

					        // Wenn das Login abgebrochen wird, gehts wieder von vorne los.
					        if(ld.ShowDialog() == DialogResult.Retry)
					        {
							    // Retry sets forcelogin and leaves the inner loop, so this pass
							    // ends, the connection is closed, and the outer loop shows the
							    // server login dialog again.
							    forcelogin = true;
						        break;
					        }
					        // Any result other than Retry or OK, such as Cancel, leaves both retry
					        // and forcelogin false, which ends both loops; the method then returns
					        // 0.
					        if(ld.DialogResult == DialogResult.OK)
					        {
						        // The update-notice check runs before the schema adjustments. On a
						        // database where the switch row is still missing, its read can
						        // yield null, Convert.ToString turns that into an empty string,
						        // and the notice check proceeds as if the switch were on.
						        this.ProgrammUpdateDurchfuehrenJN(md, this._Server.CurrentDatabase);
						        this.ManuellesDatenbankUpdate(md, this._Server.CurrentDatabase);
						    
						        // The per-user settings root is set before MainFunction runs, so
						        // each login name addresses its own section under the same base
						        // path.
						        ConfigurationSettings.UserAppSettings.XmlRoot = "configuration/GalleLinUser/" + ld.BenutzerItemView.Benutzername;
						        // A non-zero result shows the user login again on the same
						        // connection and master data; zero ends both loops.
						        retry = this.MainFunction(md, ld.BenutzerItemView) != 0;
					        }
				        } while(retry);
                    }
                    finally
                    {
                        try
                        {
                            // Close errors are swallowed so they neither replace an exception
                            // already in flight nor stop the outer loop.
                            this._Server.Close();
			            }
			            catch(Exception)
			            {
			            }
                    }
			    } while(forcelogin);
            }
            finally
            {
                // Runs on every exit from the loops, so the notify icon is released and the
                // connection closed once StartUpLogin returns or throws.
                this.Dispose();
            }

			// retCode is never changed, so a normal exit also returns 0.
			return retCode;
		}
        /// <summary>
        /// Default true demands matching major.minor. An override that returns false skips both the
        /// update offer and the program-update refusal, although a database with a newer
        /// major.minor is still refused earlier in StartUpLogin.
        /// </summary>
        protected virtual bool ForceDatabaseUpToDate()
        {
            return true;
        }

        /// <summary>
        /// Default returning 0. StartUpLogin does not call this overload.
        /// </summary>
        public virtual int MainFunction()
        { 
            return 0;
        }
        /// <summary>
        /// Called after each successful user login with the loaded master data and the chosen user.
        /// The default 0 ends StartUpLogin's loops; a non-zero return brings the user login back.
        /// </summary>
        public virtual int MainFunction(MasterDaten md, BenutzerItemView Benutzer)
        {
            return 0;
        }

        /// <summary>
        /// For each company in the master data, reads the program-update switch (PRJSCHALTER,
        /// number 0) from that company's constants table. Unless the value starts with N, it checks
        /// the age of the database version date. With several companies the notice can appear once
        /// per company.
        /// </summary>
        public void ProgrammUpdateDurchfuehrenJN(MasterDaten md, Database Database)
        {
			FirmaItemView[] Firmen = md.Firmen;
			foreach(FirmaItemView _Firma in Firmen)
			{
				FirmaItemView Firma = _Firma;
				// Maps the $...$ placeholders in SQL text to this company's table prefix and table
				// names, so one statement text serves every company.
				Tabellennamen tn = new Tabellennamen(Firma.TabellenPräfix, Firma.Adresstabelle, Firma.Artikeltabelle, Firma.Konstantentabelle, Firma.Textbausteintabelle);
				// Einlesen des Schalters, ob die Programmupdates erfolgen sollen
				string kons = "Select Wert from $KONSTANTEN$ where Kennung = 'PRJSCHALTER' and Nummer = 0";
				kons = tn.ReplaceTablenames(kons);
				// Convert.ToString turns a null result into an empty string, so a missing switch
				// row counts as switched on.
				string tester =  Convert.ToString(Database.ServerConnection.ExecuteScalar(kons));
				// Only a value starting with an uppercase N skips the check; J, an empty string or
				// a lowercase n all proceed.
				if(!tester.StartsWith("N"))
				{
					// The notice appears when the version date is more than 365 days before today.
					// For example, a date 400 days back gives the notice, while exactly 365 days
					// does not.
					if(DateTime.Today - md.Version.Datum>new TimeSpan(365,00,00,00))
					{
						MessageBox.Show(
							"Ihre ML-Soft Version ist älter als 1 Jahr.\nAuf www.ml-soft.example finden sie die aktuellste ML-SOFT Version.", 
							"Update - Hinweis", 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Asterisk
							);
					}
				}
			}
        }
        /// <summary>
        /// Applies a fixed set of schema and data adjustments to every company's tables, each gated
        /// by the same version test. All of them run for, say, 2.3.4, and none for 2.3.5, 2.4.0 or
        /// any 1.x. While the gate holds, they run after every successful user login. Most
        /// statements are guarded by existence or count checks, so repeated runs leave the data as
        /// it is. An exception from any statement is not caught here; it leaves StartUpLogin after
        /// the connection is closed and Dispose has run.
        /// </summary>
        private void ManuellesDatenbankUpdate(MasterDaten md, Database Database)
        {
			FirmaItemView[] Firmen1 = md.Firmen;
			
			foreach(FirmaItemView _Firma in Firmen1)
			{
				FirmaItemView Firma = _Firma;
				Tabellennamen tn = new Tabellennamen(Firma.TabellenPräfix, Firma.Adresstabelle, Firma.Artikeltabelle, Firma.Konstantentabelle, Firma.Textbausteintabelle);
                // Reused for each statement; every statement passes through ReplaceTablenames
                // before execution.
                string s1;
				// Anpassung von Tabelle 'Aktivitäten', Änderung des Datentyps für [Bemerkung] von nvarchar(10) auf nvarchar(3000) 
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                    // Widens the column without an existence check, so it is re-executed on every
                    // run while the version gate holds.
                    s1 = "ALTER TABLE $AKTIVITAETEN$ ALTER COLUMN Bemerkung nvarchar(3000) not null";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}
				
				// Anpassung von Tabelle 'Konstanten', Änderung des Datentyps für [Bezeichnung] auf nvarchar(100)
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                    // Also unguarded, like the statement above.
                    s1 = "ALTER TABLE $KONSTANTEN$ ALTER COLUMN Bezeichnung nvarchar(100) not null";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}

				// Anpassung von Tabelle 'Adressen', ändern des Datentyps für Art in Adressart
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                    // The rename runs only while the old column still exists. After the first run
                    // the check fails, so repeating it changes nothing.
                    s1 = "if (exists (select 'Gruppe' from syscolumns as c, sysobjects as o where o.name = '$ADRESSEN$' and c.name = 'Art' and c.id = o.id)) begin EXEC SP_RENAME '$ADRESSEN$.Art', 'Adressart' end ";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}
				// Anpassung von Tabelle 'Adressen', ändern des Datentyps für Gruppe  in Adressgruppe
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                    // Same guarded rename pattern for the second address column.
                    s1 = "if (exists (select 'Gruppe' from syscolumns as c, sysobjects as o where o.name = '$ADRESSEN$' and c.name = 'Gruppe' and c.id = o.id)) begin EXEC SP_RENAME '$ADRESSEN$.Gruppe', 'Adressgruppe' end ";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}

				// Anpassung von Tabelle 'Preislisten' für 1.4, Umseitigen von GültikkeitAb auf GueltigAb 
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                    s1 = "if (exists (select 'GültikkeitAb' from syscolumns as c, sysobjects as o where o.name = '$PREISLISTEN$' and c.name = 'GültikkeitAb' and c.id = o.id)) begin EXEC SP_RENAME '$PREISLISTEN$.GültikkeitAB', 'GueltigAb' end ";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}

				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5) 
					{
                        // Guarded renames in the purchase price table; each one is skipped once
                        // the old name is gone.
                        s1 = "if (exists (select 'Einkaufspreisteile' from syscolumns as c, sysobjects as o where o.name = '$EINKAUFSPREISE$' and c.name = 'Einkaufspreisteile' and c.id = o.id)) begin EXEC SP_RENAME '$EINKAUFSPREISE$.Einkaufspreisteile', 'Lieferant_Einkaufspreis' end ";
                        s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}

				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                        s1 = "if (exists (select 'Einstandspreisteile' from syscolumns as c, sysobjects as o where o.name = '$EINKAUFSPREISE$' and c.name = 'Einstandspreisteile' and c.id = o.id)) begin EXEC SP_RENAME '$EINKAUFSPREISE$.Einstandspreisteile', 'Lieferant_Einstandspreis' end ";
                        s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}
				// Anpassung von Tabelle 'ArtikelStammdaten','Garantierpreis', Rechtschreibfehler korrigiert 
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                        // Same guarded rename for the article table.
                        s1 = "if (exists (select 'Garantierpreis' from syscolumns as c, sysobjects as o where o.name = '$ARTIKEL$' and c.name = 'Garantierpreis' and c.id = o.id)) begin EXEC SP_RENAME '$ARTIKEL$.Garantierpreis', 'Garantiepreis' end ";
                        s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                    // Adds each column only when it is missing. NOT NULL with a DEFAULT of a
                    // single space lets SQL Server fill the existing rows with that value instead
                    // of failing.
                    s1 = "if not(exists(select * from syscolumns as c, sysobjects as o where o.name = '$MITARBEITERZUSATZDATEN$' and c.name = 'Geburtsdatum' and c.id = o.id)) begin ALTER TABLE $MITARBEITERZUSATZDATEN$ ADD Geburtsdatum nvarchar(20) NOT NULL DEFAULT(' ') end";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
					if(md.Version.Build < 5)
					{
                    s1 = "if not(exists(select * from syscolumns as c, sysobjects as o where o.name = '$MITARBEITERZUSATZDATEN$' and c.name = 'Eintrittsdatum' and c.id = o.id)) begin ALTER TABLE $MITARBEITERZUSATZDATEN$ ADD Eintrittsdatum nvarchar(20) NOT NULL DEFAULT(' ') end";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
					if(md.Version.Build < 5)
					{
                    s1 = "if not(exists(select * from syscolumns as c, sysobjects as o where o.name = '$MITARBEITERZUSATZDATEN$' and c.name = 'Austrittsdatum' and c.id = o.id)) begin ALTER TABLE $MITARBEITERZUSATZDATEN$ ADD Austrittsdatum nvarchar(20) NOT NULL DEFAULT(' ') end";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
					if(md.Version.Build < 5)
					{
                    s1 = "if not(exists(select * from syscolumns as c, sysobjects as o where o.name = '$MITARBEITERZUSATZDATEN$' and c.name = 'Bemerkung1' and c.id = o.id)) begin ALTER TABLE $MITARBEITERZUSATZDATEN$ ADD Bemerkung1 nvarchar(50) NOT NULL DEFAULT(' ') end";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}
				
				// Anpassung von Tabelle '$STÜCKLÄNGEN$', löschen der unerwünschter Spalte Text
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                    // Drops the column only if it is still present.
                    s1 = "if (exists(select * from syscolumns as c, sysobjects as o where o.name = '$STÜCKLÄNGEN$' and c.name = 'Text' and c.id = o.id)) begin ALTER TABLE $STÜCKLÄNGEN$ DROP COLUMN Text end";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}
				// Anpassung von Tabelle '$ADRESSEN$', Löschen von $ADRESSEN$_WerbeCodes
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                    // Drops the table only if an object with that name exists.
                    s1 = "if (exists (select * from sysobjects as o where o.name = '$ADRESSEN$_WerbeCodes')) begin DROP TABLE $ADRESSEN$_WerbeCodes end ";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}

				// Ergänzung der Normelemente in ml_konstanten, AUFTRAGARTEN, ETIKETTARTEN, PFADNAMEN, PROGSCHALTER, PRJSCHALTER
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                    // Seed pattern used from here on: insert the row with a NEWID key only when no
                    // row with that Kennung and Nummer exists, so existing values are never
                    // overwritten.
                    s1 = "IF (select count(*) from $KONSTANTEN$ where Kennung = 'AUFTRAGART' AND Nummer = 0) = 0 "
						+ "BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'AUFTRAGART', 'Auftragsart 00', ' ', 0, 0) END ";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                    // One batch of seven guarded inserts for numbers 1 to 7. Numbers 1 to 5 get
                    // Steuerkonstante 1 and numbers 6 and 7 get 0; a number that already exists
                    // keeps its row.
                    s1 = "IF (select count(*) from $KONSTANTEN$ where Kennung = 'ETIKETTNR' AND Nummer = 1) = 0 \n"
						+ "\tBEGIN \n"
						+ "\t\tINSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) \n"
						+ "\t\tVALUES(NEWID(), 'ETIKETTNR', 'Schlaufenetikett', 'C:\\ML-Soft Daten\\Dateien\\ETIK1.CSV', 1, 1) \n"
						+ "\tEND \n"
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'ETIKETTNR' AND Nummer = 2) = 0 \n"
						+ "\tBEGIN \n"
						+ "\t\tINSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) \n"
						+ "\t\tVALUES(NEWID(), 'ETIKETTNR', 'Etikettenaufkleber', 'C:\\ML-Soft Daten\\Dateien\\ETIK2', 2, 1) \n"
						+ "\tEND \n"
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'ETIKETTNR' AND Nummer = 3) = 0 \n"
						+ "\tBEGIN \n"
						+ "\t\tINSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) \n"
						+ "\t\tVALUES(NEWID(), 'ETIKETTNR', 'Schlaufenetikett 2', 'C:\\ML-Soft Daten\\Dateien\\ETIK3', 3, 1) \n"
						+ "\tEND \n"
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'ETIKETTNR' AND Nummer = 4) = 0 \n"
						+ "\tBEGIN \n"
						+ "\t\tINSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) \n"
						+ "\t\tVALUES(NEWID(), 'ETIKETTNR', 'Etikettenaufkleber 2', 'C:\\ML-Soft Daten\\Dateien\\ETIK4', 4, 1) \n"
						+ "\tEND \n"
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'ETIKETTNR' AND Nummer = 5) = 0 \n"
						+ "\tBEGIN \n"
						+ "\t\tINSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) \n"
						+ "\t\tVALUES(NEWID(), 'ETIKETTNR', 'Globale Etikettendatei', 'C:\\ML-Soft Daten\\Dateien\\ETIK5', 5, 1) \n"
						+ "\tEND \n"
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'ETIKETTNR' AND Nummer = 6) = 0 \n"
						+ "\tBEGIN \n"
						+ "\t\tINSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) \n"
						+ "\t\tVALUES(NEWID(), 'ETIKETTNR', 'Etikettendatei im DBF-Format', 'C:\\ML-Soft Daten\\Dateien\\ETIK6.DBF', 6, 0) \n"
						+ "\tEND \n"
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'ETIKETTNR' AND Nummer = 7) = 0 \n"
						+ "\tBEGIN \n"
						+ "\t\tINSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) \n"
						+ "\t\tVALUES(NEWID(), 'ETIKETTNR', 'Etikettendatei im CSV-Format', 'C:\\ML-Soft Daten\\Dateien\\ETIK7.CSV', 7, 0) \n"
						+ "\tEND ";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                    // Renames the Kennung of numbers 1, 2 and 99 where present. This runs before
                    // the PFADNAME inserts below, so renamed rows count as existing there and are
                    // not inserted a second time.
                    s1 = "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAMEN' AND Nummer = 1) != 0"
						+ "\tBEGIN \n"
						+ "\t\tUPDATE $KONSTANTEN$ SET Kennung = 'PFADNAME' where Kennung = 'PFADNAMEN' AND Nummer = 1 \n"
						+ "\tEND \n"
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAMEN' AND Nummer = 2) != 0"
						+ "\tBEGIN \n"
						+ "\t\tUPDATE $KONSTANTEN$ SET Kennung = 'PFADNAME' where Kennung = 'PFADNAMEN' AND Nummer = 2 \n"
						+ "\tEND \n"
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAMEN' AND Nummer = 99) != 0"
						+ "\tBEGIN \n"
						+ "\t\tUPDATE $KONSTANTEN$ SET Kennung = 'PFADNAME' where Kennung = 'PFADNAMEN' AND Nummer = 99 \n"
						+ "\tEND \n";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					String kon5b = "";
					if(md.Version.Build < 5)
					{
                    // Pattern for each path row: insert it if missing, read its value back, write
                    // a default path when the stored value is empty, and then set the description.
                    s1 = 
						"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAME' AND Nummer = 1) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PFADNAME', 'Pfadname für Artikelexport für Scanner ARTSTAMM.DAT', 'C:\\ML-Soft Daten\\ARTSTAMM.DAT', 1, 0) END"; 
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
                    string SR1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 1";
                    SR1 = tn.ReplaceTablenames(SR1);
						// When no row matches, the read yields null, and null == "" is false, so
						// only a stored empty string gets the default path.
						string p1 = (string) Database.ServerConnection.ExecuteScalar(SR1);
						string EWert11 = p1;
						if(EWert11 == "")
						{
                        kon5b = "UPDATE $KONSTANTEN$ SET Wert='C:\\ML-Soft Daten' WHERE Kennung = 'PFADNAME' AND NUMMER = 1";
						// The UPDATE text is built by swapping the base folder in the SQL for the
						// full file path, so the stored value becomes that folder followed by the
						// ARTSTAMM.DAT file name.
						kon5b = kon5b.Replace("C:\\ML-Soft Daten", "C:\\ML-Soft Daten\\ARTSTAMM.DAT");
                        kon5b = tn.ReplaceTablenames(kon5b);
						Database.ServerConnection.ExecuteSQLQuery(kon5b);
						}
                    kon5b = "UPDATE $KONSTANTEN$ SET Bezeichnung = 'Pfadname für Artikelexport für Scanner ARTSTAMM.DAT' WHERE Kennung = 'PFADNAME' AND NUMMER = 2";
                    kon5b = tn.ReplaceTablenames(kon5b);
						Database.ServerConnection.ExecuteSQLQuery(kon5b);
					
					}
				}
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					String kon5c = "";
					if(md.Version.Build < 5)
					{
                    s1 = 
						"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAME' AND Nummer = 2) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PFADNAME', 'Pfadname für ExportSerienbriefdatei Serienbriefdatei.csv', 'C:\\ML-Soft Daten\\Dateien\\CSV\\Serienbriefdatei.csv', 2, 0) END"; 
                    s1 = tn.ReplaceTablenames(s1);
						// Same pattern for number 2, whose default is the CSV export file for
						// serial letters.
						Database.ServerConnection.ExecuteSQLQuery(s1);
                    string SR1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 2";
                    SR1 = tn.ReplaceTablenames(SR1);
						string p1 = (string) Database.ServerConnection.ExecuteScalar(SR1);
						string EWert11 = p1;
						if(EWert11 == "")
						{
                        kon5c = "UPDATE $KONSTANTEN$ SET Wert='C:\\ML-Soft Daten' WHERE Kennung = 'PFADNAME' AND NUMMER = 2";
                        kon5c = kon5c.Replace("C:\\ML-Soft Daten", "C:\\ML-Soft Daten\\Dateien\\CSV\\Serienbriefdatei.csv");
                        kon5c = tn.ReplaceTablenames(kon5c);
                        Database.ServerConnection.ExecuteSQLQuery(kon5c);
						}
                    kon5c = "UPDATE $KONSTANTEN$ SET Bezeichnung = 'Pfadname für Export Serienbriefdatei Serienbriefdatei.csv' WHERE Kennung = 'PFADNAME' AND NUMMER = 2";
                    kon5c = tn.ReplaceTablenames(kon5c);
						Database.ServerConnection.ExecuteSQLQuery(kon5c);
					}
				}
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					String kon5d = "";
					if(md.Version.Build < 5)
					{
                    s1 = 
						"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAME' AND Nummer = 3) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PFADNAME', 'Pfadname für Export Adressendatei Adressendatei.csv', 'C:\\ML-Soft Daten\\Dateien\\CSV\\Adressendatei.csv', 3, 0) END"; 
                    s1 = tn.ReplaceTablenames(s1);
						// Same pattern for number 3, whose default is the address export CSV file.
						Database.ServerConnection.ExecuteSQLQuery(s1);
                    string SR1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 3";
                    SR1 = tn.ReplaceTablenames(SR1);
						string p1 = (string) Database.ServerConnection.ExecuteScalar(SR1);
						string EWert11 = p1;
						if(EWert11 == "")
						{
                        kon5d = "UPDATE $KONSTANTEN$ SET Wert='C:\\ML-Soft Daten' WHERE Kennung = 'PFADNAME' AND NUMMER = 3";
                        kon5d = kon5d.Replace("C:\\ML-Soft Daten", "C:\\ML-Soft Daten\\Dateien\\CSV\\Adressendatei.csv");
                        kon5d = tn.ReplaceTablenames(kon5d);
                        Database.ServerConnection.ExecuteSQLQuery(kon5d);
						}
                    kon5d = "UPDATE $KONSTANTEN$ SET Bezeichnung = 'Pfadname für Export Adressendatei Adressendatei.csv' WHERE Kennung = 'PFADNAME' AND NUMMER = 3";
                    kon5d = tn.ReplaceTablenames(kon5d);
						Database.ServerConnection.ExecuteSQLQuery(kon5d);
					}
				}
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					String kon5bb = "";
					if(md.Version.Build < 5)
					{
                    s1 =
						"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAME' AND Nummer = 51) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PFADNAME', 'Pfadname für Artikelliste.csv', 'C:\\ML-Soft Daten\\Dateien\\CSV\\Artikelliste.csv', 51, 0) END"; 
                    s1 = tn.ReplaceTablenames(s1);
						// Same pattern for number 51, whose default is the article list CSV file.
						Database.ServerConnection.ExecuteSQLQuery(s1);
                    string SR1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 51";
                    SR1 = tn.ReplaceTablenames(SR1);
						string p1 = (string) Database.ServerConnection.ExecuteScalar(SR1);
						string EWert11 = p1;
						if(EWert11 == "")
						{
                        kon5bb = "UPDATE $KONSTANTEN$ SET Wert='C:\\ML-Soft Daten' WHERE Kennung = 'PFADNAME' AND NUMMER = 51";
                        kon5bb = kon5bb.Replace("C:\\ML-Soft Daten", "C:\\ML-Soft Daten\\Dateien\\CSV\\Artikelliste.csv");
                        kon5bb = tn.ReplaceTablenames(kon5bb);
                        Database.ServerConnection.ExecuteSQLQuery(kon5bb);
						}
                    kon5bb = "UPDATE $KONSTANTEN$ SET Bezeichnung = 'Pfadname für Artikelliste' WHERE Kennung = 'PFADNAME' AND NUMMER = 51";
                    kon5bb = kon5bb.Replace("C:\\ML-Soft Daten", "C:\\ML-Soft Daten");
                    kon5bb = tn.ReplaceTablenames(kon5bb);
						Database.ServerConnection.ExecuteSQLQuery(kon5bb);

					}
				}
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					String kon5g = "";
					if(md.Version.Build < 5)
					{
                    s1 =
						"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAME' AND Nummer = 96) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PFADNAME', 'Pfadname für .csv Dateien', 'C:\\ML-Soft Daten\\Dateien\\CSV', 96, 0) END"; 
                    s1 = tn.ReplaceTablenames(s1);
						// Inserts number 96 with the CSV folder as its default value.
						Database.ServerConnection.ExecuteSQLQuery(s1);
                    string SR1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 96";
                    SR1 = tn.ReplaceTablenames(SR1);
						string p1 = (string) Database.ServerConnection.ExecuteScalar(SR1);
						string EWert11 = p1;
						if(EWert11 == "")
						{
                        kon5g = "UPDATE $KONSTANTEN$ SET Wert='C:\\ML-Soft Daten' WHERE Kennung = 'PFADNAME' AND NUMMER =97";
                        kon5g = kon5g.Replace("C:\\ML-Soft Daten", "C:\\ML-Soft Daten\\Dateien\\MLS");
                        kon5g = tn.ReplaceTablenames(kon5g);
                        Database.ServerConnection.ExecuteSQLQuery(kon5g);
						}
                    kon5g = "UPDATE $KONSTANTEN$ SET Bezeichnung = 'Pfadname für .mls Dateien' WHERE Kennung = 'PFADNAME' AND NUMMER = 97";
                    kon5g = kon5g.Replace("C:\\ML-Soft Daten", "C:\\ML-Soft Daten");
                    kon5g = tn.ReplaceTablenames(kon5g);
                        Database.ServerConnection.ExecuteSQLQuery(kon5g);
						
						// legt ein zusätzliches Verzeichnis an, falls der Pfadname nicht vorhanden ist. 
						EWert11 = "";
                    SR1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 96";
                    SR1 = tn.ReplaceTablenames(SR1);
						p1 = (string) Database.ServerConnection.ExecuteScalar(SR1);
						EWert11 = p1;
						// When the value stored for 96 is empty, the CSV folder is created
						// locally. Directory.CreateDirectory creates any missing parent folders
						// and does nothing if the folder already exists.
						if(EWert11 == "")
						{
							EWert11 = "C:\\ML-SOFT Daten\\Dateien\\CSV"; 
							System.IO.Directory.CreateDirectory(EWert11);
						}
					}
				}
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					String kon5h = "";
					if(md.Version.Build < 5)
					{
                    s1 =
						"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAME' AND Nummer = 97) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PFADNAME', 'Pfadname für .mls Dateien', 'C:\\ML-Soft Daten\\Dateien\\MLS', 97, 0) END"; 
                    s1 = tn.ReplaceTablenames(s1);
						// Same pattern for number 97, whose default is the MLS folder.
						Database.ServerConnection.ExecuteSQLQuery(s1);
                    string SR1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 97";
                    SR1 = tn.ReplaceTablenames(SR1);
						string p1 = (string) Database.ServerConnection.ExecuteScalar(SR1);
						string EWert11 = p1;
						if(EWert11 == "")
						{
                        kon5h = "UPDATE $KONSTANTEN$ SET Wert='C:\\ML-Soft Daten' WHERE Kennung = 'PFADNAME' AND NUMMER =97";
                        kon5h = kon5h.Replace("C:\\ML-Soft Daten", "C:\\ML-Soft Daten\\Dateien\\MLS");
                        kon5h = tn.ReplaceTablenames(kon5h);
                        Database.ServerConnection.ExecuteSQLQuery(kon5h);
						}
                    kon5h = "UPDATE $KONSTANTEN$ SET Bezeichnung = 'Pfadname für .mls Dateien' WHERE Kennung = 'PFADNAME' AND NUMMER = 97";
                    kon5h = kon5h.Replace("C:\\ML-Soft Daten", "C:\\ML-Soft Daten");
                    kon5h = tn.ReplaceTablenames(kon5h);
                    Database.ServerConnection.ExecuteSQLQuery(kon5h);
						
						// legt ein zusätzliches Verzeichnis an, falls der Pfadname nicht vorhanden ist. 
						EWert11 = "";
                    SR1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 97";
                    SR1 = tn.ReplaceTablenames(SR1);
						p1 = (string) Database.ServerConnection.ExecuteScalar(SR1);
						EWert11 = p1;
						// Creates the MLS folder locally when the value stored for 97 is empty.
						if(EWert11 == "")
						{
							EWert11 = "C:\\ML-SOFT Daten\\Dateien\\MLS";
							System.IO.Directory.CreateDirectory(EWert11);
						}
					}
				}
				// Both start as a single space and, inside the gate, are replaced by the values
				// found for 98 and 99 under the given descriptions. If no row matches, the read
				// yields null.
				string kon5h2 = " ";
				string kon5h3 = " ";
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                    s1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Bezeichnung = 'Pfadname für ML-Soft Datenbanksicherungen' AND Kennung = 'PFADNAME' AND Nummer = 98";
                    s1 = tn.ReplaceTablenames(s1);
						string h = (string) Database.ServerConnection.ExecuteScalar(s1);
						kon5h2 = h;

                    s1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Bezeichnung = 'Pfadname für ML-Soft Datenverzeichnis' AND Kennung = 'PFADNAME' AND Nummer = 99";
                    s1 = tn.ReplaceTablenames(s1);
						string i = (string) Database.ServerConnection.ExecuteScalar(s1);
						kon5h3 = i;
					}
				}
				string EWert4 = kon5h3;
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					String kon5h = "";
					if(md.Version.Build < 5)
					{
                    s1 =
						"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAME' AND Nummer = 98) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PFADNAME', 'Pfadname für ML-Soft Datenverzeichnis', 'C:\\ML-Soft Daten', 98, 0) END"; 
                    s1 = tn.ReplaceTablenames(s1);
						// Inserts number 98 with the base data folder, then resets an empty stored
						// value to that same folder.
						Database.ServerConnection.ExecuteSQLQuery(s1);
                    string SR1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 98";
                    SR1 = tn.ReplaceTablenames(SR1);
						string p1 = (string) Database.ServerConnection.ExecuteScalar(SR1);
						string EWert12 = p1;
						EWert4 = EWert12;
						if(EWert4 == "")
						{
                        kon5h = "UPDATE $KONSTANTEN$ SET Wert='C:\\ML-Soft Daten' WHERE Kennung = 'PFADNAME' AND NUMMER =98";
                        kon5h = kon5h.Replace("C:\\ML-Soft Daten", "C:\\ML-Soft Daten");
                        kon5h = tn.ReplaceTablenames(kon5h);
                        Database.ServerConnection.ExecuteSQLQuery(kon5h);
						}
                    kon5h = "UPDATE $KONSTANTEN$ SET Bezeichnung = 'Pfadname für ML-Soft Datenverzeichnis' WHERE Kennung = 'PFADNAME' AND NUMMER = 98";
                    kon5h = kon5h.Replace("C:\\ML-Soft Daten", "C:\\ML-Soft Daten");
                    kon5h = tn.ReplaceTablenames(kon5h);
						Database.ServerConnection.ExecuteSQLQuery(kon5h);

					}
				}
				string EWert5 = kon5h2;
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					String kon5h = "";
					if(md.Version.Build < 5)
					{
                    s1 =
						"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAME' AND Nummer = 99) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PFADNAME', 'Pfadname für ML-Soft Datenbanksicherungen', 'C:\\ML-Soft Daten', 99, 0) END "; 
                    s1 = tn.ReplaceTablenames(s1);
						// Same handling for number 99, also defaulting to the base data folder.
						Database.ServerConnection.ExecuteSQLQuery(s1);
                    string SR1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 99";
                    SR1 = tn.ReplaceTablenames(SR1);
						string p1 = (string) Database.ServerConnection.ExecuteScalar(SR1);
						string EWert13 = p1;
						EWert5 = EWert13;
						if(EWert5 == "")
						{
                        kon5h = "UPDATE $KONSTANTEN$ SET Wert='C:\\ML-Soft Daten' WHERE Kennung = 'PFADNAME' AND NUMMER =99";
                        kon5h = kon5h.Replace("C:\\ML-Soft Daten", "C:\\ML-Soft Daten");
                        kon5h = tn.ReplaceTablenames(kon5h);
                        Database.ServerConnection.ExecuteSQLQuery(kon5h);
						}
                    kon5h = "UPDATE $KONSTANTEN$ SET Bezeichnung = 'Pfadname für ML-Soft 1Datenbanksicherungen' WHERE Kennung = 'PFADNAME' AND NUMMER = 99";
                    kon5h = kon5h.Replace("C:\\ML-Soft Daten", "C:\\ML-Soft Daten");
                    kon5h = tn.ReplaceTablenames(kon5h);
						Database.ServerConnection.ExecuteSQLQuery(kon5h);

					}
				}
				// Ergänzung der Normelemente in ml_konstanten, PROGSCHALTER
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                    // Seeds default cutoff dates, stored as text, for numbers 10 to 222. Each is
                    // inserted only when missing, so values already set by users are kept.
                    s1 = "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 10) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Aktivitäten löschen, wenn Termin älter als ... ist', '01.01.2000', 10, 0) END "
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 12) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'ArchivAngebote löschen, wenn Angebotsdatum älter als ... ist', '01.01.2000', 12, 0) END "
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 13) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'ArchivAufträge löschen, wenn Auftragsdatum älter als ... ist', '01.01.2000', 13, 0) END "
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 15) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Belege (AB, AN, BE, LI, RE) löschen, wenn Belegdatum älter als ... ist', '01.01.2000', 15, 0) END "
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 50) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Einkaufskonditionen löschen, wenn Gültig bis älter', '01.01.2020', 50, 0) END "
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 110) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Kundeninfos löschen, die älter als ... sind', '01.01.2000', 110, 0) END "
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 120) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Lagerbewegungen löschen, die älter als ... sind', '01.01.2000', 120, 0) END "
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 160) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Provisionsabrechnungen löschen, wenn Rechnungsdatum älter als ... ist.', '01.01.2000', 160, 0) END "
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 220) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Verkaufskonditionen löschen, wenn Gültig bis älter', '01.01.2020', 220, 0) END "
						+ "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 222) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Vertreterprovisionen löschen, wenn Gültig bis älter', '01.01.2000', 222, 0) END ";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}
				// Ergänzung der Normelemente in ml_konstanten, PRJSCHALTER
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
				{
					if(md.Version.Build < 5)
					{
                    // Seeds switch 101 with J if it is absent.
                    s1 = "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PRJSCHALTER' AND Nummer = 101) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PRJSCHALTER', 'Liefermenge anzeigen J/N', 'J', 101, 0) END ";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
                    // Seeds switch 102 with N if it is absent; unlike the other inserts, it uses a
                    // fixed ID rather than NEWID.
                    s1 = "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PRJSCHALTER' AND Nummer = 102) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES('{00000000-0000-0000-0000-000000000502}', 'PRJSCHALTER', 'Auftragsbezeichnung anzeigen J/N', 'N', 102, 0) END ";
                    s1 = tn.ReplaceTablenames(s1);
						Database.ServerConnection.ExecuteSQLQuery(s1);
					}
				}
				if( md.Version.Major > 1 && md.Version.Minor < 4 )
					{
					if(md.Version.Build < 5)
						{
                        // Ensures switch 0 exists, the one ProgrammUpdateDurchfuehrenJN reads,
                        // inserting it with J when missing.
                        s1 = "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PRJSCHALTER' AND Nummer = 0) " 
							+ " = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PRJSCHALTER', 'ProgrammUpdate durchführen J/N', 'J', 0, 0) END";
                        s1 = tn.ReplaceTablenames(s1);
							Database.ServerConnection.ExecuteSQLQuery(s1);
                        // Sets switch 0 to J whether it was just inserted or already present.
                        // While the version gate holds, a stored N is therefore overwritten on
                        // every login, after that login's notice check has already run.
                        String dg1 = "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PRJSCHALTER' AND Nummer = 0) != 0" 
							+ "\tBEGIN \n"
							+ "\t\tUPDATE $KONSTANTEN$ SET Wert = 'J' where Kennung = 'PRJSCHALTER' AND Nummer = 0 \n"
							+ "\tEND \n";
                        dg1 = tn.ReplaceTablenames(dg1);
						Database.ServerConnection.ExecuteSQLQuery(dg1);
						}
					}
			}
        }
        #endregion
	}
}
