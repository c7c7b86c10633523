// Der Namensraum DAL.Master hat keine Klassen in diesem Teil; 009 Konfigurationen.cs nennt ihn in seinen usings.
// (Die Skripte der Masterdatenbank tragen den Ressourcennamen DAL.Master.SqlScripts.*.)
namespace DAL.Master
{
}
