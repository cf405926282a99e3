/*
 * Holds the program's German interface text as public static string fields, grouped into nested
 * classes by use: window titles, status notices, dialog messages, category and field labels,
 * general captions, a data marker and security-mode descriptions. Two static helpers build
 * messages by joining their arguments into fixed German sentences. No instance state exists, and
 * no call order is needed because static field initializers run before the first access.
 */
namespace NArchiveSet
{
    /// <summary>
    /// The fields are static but neither const nor readonly, so an assignment anywhere changes the
    /// text for every later reader in the process.
    /// </summary>
    public class Strings
    {
        /// <summary>
        /// Every title joins the same "Erweitertes Archiv" prefix to a section name with " - ".
        /// </summary>
        public class WindowsTitle
        {
            public static string ArchiveOverview = "Erweitertes Archiv - Übersicht";
            public static string ArchiveSearch = "Erweitertes Archiv - Suche";
            public static string ArchiveSettings = "Erweitertes Archiv - Einstellungen";
            public static string ArchiveExtras = "Erweitertes Archiv - Extras";
            public static string ArchiveAnalyse = "Erweitertes Archiv - Analyse";
            public static string ArchiveFurtherInfo = "Erweitertes Archiv - Weitere Infos";
        }

        /// <summary>
        /// Short status texts; the "...Exists" pairs report whether a sector, category, type or
        /// picture is already present or missing.
        /// </summary>
        public class Infos
        {
            public static string UnknownCategorie = "CC-Typ oder Kategorie ist nicht bekannt!";
            public static string TypDoesNotExist = "Typ existiert in diesem Bereich nicht!";
            public static string Successful = "Erfolgreich!";
            public static string Error = "Fehler!";
            public static string SectorAlreadyExists = "Sektor existiert bereits!";
            public static string SectorDoesNotExists = "Sektor existiert nicht!";
            public static string PictureDoesNotExists = "Bild existiert nicht!";
            public static string CategorieAlreadyExists = "Kategorie existiert bereits!";
            public static string CategorieDoesNotExist = "Kategorie existiert nicht!";
            public static string TypeAlreadyExists = "Typ existiert bereits!";

            /// <summary>
            /// Joins the three numbers into a count-and-page line, for example results 42,
            /// current_page 2 and pages 5 give "42 Treffer (Seite 2 von 5)". No range check is
            /// made, so a page past the last one or zero pages is printed as given.
            /// </summary>
            public static string SearchInfo(int results, int current_page, int pages)
            {
                return results.ToString() + " Treffer (Seite " + current_page.ToString() + " von " + pages.ToString() + ")";
            }
        }

        /// <summary>
        /// Dialog texts; SecurityRequest and DeleteQ are short captions, the others are full
        /// sentences or builders.
        /// </summary>
        public class Message
        {
            /// <summary>
            /// Inserts the file name unchanged between the question words; a null name joins as an
            /// empty string in C#, giving two adjacent spaces in the result.
            /// </summary>
            public static string QuestionOpenFile(string filename)
            {
                return "Wollen Sie " + filename + " wirklich öffnen?";
            }

            /// <summary>
            /// The encryption and decryption notices differ only in the verb and otherwise share
            /// the same waiting text.
            /// </summary>
            public static string EncryptingFiles = "Verschlüssle Dateien... Dies kann einige Momente dauern. Bitte warten!";
            public static string DecryptingFiles = "Entschlüssle Dateien... Dies kann einige Momente dauern. Bitte warten!";
            public static string QuestionRemoveEntrys = "Wollen sie diese Einträge wirklich entfernen? Nach dem Speichern werden diese unwiderruflich gelöscht!";
            public static string SecurityRequest = "Sicherheitsabfrage";
            public static string DeleteQ = "Löschen?";
            public static string EntrysHaveToBeLoad = "Es müssen erst Einträge geladen werden";
        }

        public class Paths
        {
        }

        /// <summary>
        /// Category names; Trade1999 and Trade2000 split trade at the year boundary, and T1999 and
        /// T2000 carry the same split without the "Handel" word.
        /// </summary>
        public class Categorie
        {
            public static string Trade = "Handel";
            public static string Trade1999 = "Handel bis 1999";
            public static string Trade2000 = "Handel ab 2000";
            public static string T1999 = "Bis 1999";
            public static string T2000 = "Ab 2000";
            public static string Literature = "Literatur";
            public static string Finds = "Funde";
            public static string Forums = "Forum";
            public static string Others = "Sonstige";
            public static string MuseumsCollections = "Museen";
            public static string General = "Allgemein";
            /// <summary>
            /// Field labels for entries in the finds category, from place and date to the coin and
            /// find descriptions.
            /// </summary>
            public class Finds_D
            {
                public static string Place = "Fundort";
                public static string Date = "Datum";
                public static string Designation = "Fundbezeichnung";
                public static string Editing = "Fundbearbeitung";
                public static string Coindescription = "Beschreibung der Münze";
                public static string Finddescription = "Fundbeschreibung";
            }
            /// <summary>
            /// Field labels for forum entries: member, forum, contribution title, contribution and
            /// answers.
            /// </summary>
            public class Forums_D
            {
                public static string Member = "Mitglied";
                public static string Forum = "Forum";
                public static string Contributiontitle = "Beitragsname";
                public static string Contribution = "Beitrag";
                public static string Answers = "Antowrten";
            }
            /// <summary>
            /// Labels shared across categories for a free description and a comment.
            /// </summary>
            public class General_D
            {
                public static string Description = "Beschreibung";
                public static string Comment = "Kommentar";
            }
        }

        /// <summary>
        /// Captions for menus, buttons and views across the program.
        /// </summary>
        public class General
        {
            public static string All_Sysnonym = "Alle";
            public static string Mints = "Münzstätten";
            public static string Overview = "Übersicht";
            public static string YearTradeOverview = "Jahres-Handelsüberblick";
            public static string Unfinished = "Unbearbeitet";
            public static string Textes = "Texte";
            public static string Evaluations = "Evaluationen";
            public static string AuctionOccurence = "Auktionsvorkommen";
            public static string Notes = "Notizen";
            public static string OpenFolder = "Ordner öffnen";
            public static string Help = "Hilfe";
            public static string MyCollection = "Meine Sammlung";
            public static string SemiautomatedInput = "Halbautomatisierte Eingabe";
            public static string ManualInput = "Manuelle Eingabe";
            public static string ManageTypesAnsSectors = "Typen und Sektoren verwalten";
            public static string EditEntries = "Einträge bearbeiten";
            public static string Print = "Drucken";
            public static string UserSettings = "Benutzereinstellungen";
            public static string FurtherInfo = "Weitere Infos";
            /// <summary>
            /// The leading spaces are part of the stored value, so any code that trims, measures or
            /// compares this text sees them too; SettingsBtnText carries the same kind of padding.
            /// </summary>
            public static string ExtrasBtnText = "                Extras";
            public static string SettingsBtnText = "     Einstellungen";
            public static string Analyse = "Analyse";
            public static string Search = "Suche";
            public static string SearchText = "Suchtext";
            public static string PictureSearch = "Bildersuche";
            public static string ArchiveExplorer = "Archiv-Explorer";
        }

        /// <summary>
        /// A marker text for entries that did not sell.
        /// </summary>
        public class DataInfo
        {
            public static string Unsold = "Unverkauft";
        }

        /// <summary>
        /// Four descriptions ordered from no protection to the strongest level, each naming whether
        /// a password prompt is shown and how much data is encrypted.
        /// </summary>
        public class SecurityModes
        {
            public static string None = "Keine Sicherheitsvorkehrungen: Freier Zugang, nicht verschlüsselt.";
            public static string Default = "Standarteinstellung: Passwordabfrage, Einige Daten verschlüsselt.";
            public static string Advanced = "Erweiterte Sicherheitvorkehrung: Passwordabfrage, Viele Daten verschlüsselt.";
            public static string Total = "Höchste Sicherheit: Passwordabfrage, Außer Setup-Dateien alle Daten verschlüsselt.";

        }
    }
}
