// Der Namensraum DAL.Adressen hat in diesem Teil keine Klassen; FirmenDaten.cs nennt ihn in seinen usings.
// (Die Adresslisten und -formulare liegen in DAL.Adressen.Reports und DAL.Adressen.Forms.)
namespace DAL.Adressen
{
}
