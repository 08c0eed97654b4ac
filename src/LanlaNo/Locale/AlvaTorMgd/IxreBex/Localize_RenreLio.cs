/*
 * Keeps the interface strings as fixed lists in a German (DE) class and an English (EN) class.
 * IxreBex.plEngine resolves a command name plus a 1-based position to one German string. Every
 * list property builds a new List on each access, so any change a caller makes to a returned list
 * is lost. Positions are fixed by list order, so inserting or reordering entries shifts every
 * later index that callers use.
 */
namespace LanlaNo.Locale.AlvaTorMgd.IxreBex {
    using System.Collections.Generic;

    public static class DE {
        /// <summary>
        /// Eight category names; position n here corresponds to position n in EN.Common.
        /// </summary>
        public static List<string> Common {
            get {
                return new List<string>() { "Starter", "Licht", "Audio", "Video", "Bühne", "Traversen", "Rigging", "Fairground" };
            }
        }
        public static List<string> AlvaTorXmlDoc {
            get {
                return new List<string>() { "NameDe" };
            }
        }
        /// <summary>
        /// plEngine reads this list with a 1-based index, so position 9 is the last entry,
        /// "Abbrechen", and callers depend on this exact order.
        /// </summary>
        public static List<string> KEYWORD {
            get {
                return new List<string>() { "Alle",
                                            "auSwahl",
                                            "Ja",
                                            "Nein",
                                            "alle-Ein",
                                            "alle-aUs",
                                            "einfügen-eIN",
                                            "einfügen-aUS",
                                            "Abbrechen"
                };
            }
        }
        /// <summary>
        /// Eighteen messages, addressed by plEngine with index 1 to 18; an index of 0 or 19 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static List<string> RenreLio {
            get {
                return new List<string>() { "Herunterladen von",
                                            "Es ist ein Fehler aufgetreten!",
                                            "Das Herunterladen muss abgebrochen werden...",
                                            "Schließen",
                                            "Es ist ein Netzwerkfehler aufgetreten!",
                                            "Bitte prüfen Sie Ihre Internetverbindung.",
                                            "Installiere",
                                            "Die Installation ist abgeschlossen!",
                                            "Drücken Sie LÖSCHEN, um die heruntergeladenen Dateien zu löschen.",
                                            "Löschen",
                                            " Installation",
                                            " für ",
                                            "Die lokale Installationsdatei konnte nicht gefunden werden!",
                                            "Diese wird gesucht in:",
                                            "Die Installationsdateien werden nicht gelöscht.",
                                            "Download abgeschlossen...",
                                            "Installation starten?",
                                            "Die Installation kann eine längere Zeit dauern. Bitte haben Sie etwas Geduld..." };
            }
        }
        /// <summary>
        /// Not translated Results!!!
        /// </summary>
        public static List<string> AlvaTorDownload {
            // Each of the first two entries ends with two LanlaNo.Env.AlvaTorEnv.lf values, and
            // the third has none.
            get {
                return new List<string>() { "Es konnte keine Installation von" + LanlaNo.Env.AlvaTorEnv.lf + LanlaNo.Env.AlvaTorEnv.lf,
                                            "auf diesem Computer gefunden werden!" + LanlaNo.Env.AlvaTorEnv.lf + LanlaNo.Env.AlvaTorEnv.lf,
                                            "Die Installation muss abgebrochen werden..."};
            }
        }
    }

    /// <summary>
    /// English counterparts of the DE lists; plEngine never reads this class.
    /// </summary>
    public static class EN {
        public static List<string> Common {
            get {
                return new List<string>() { "Starter", "Lighting", "Audio", "Video", "Stage", "Trussing", "Rigging", "Fairground" };
            }
        }
        public static List<string> AlvaTorXmlDoc {
            get {
                return new List<string>() { "NameEn" };
            }
        }
        public static List<string> KEYWORD {
            get {
                return new List<string>() { "Alle",
                                            "auSwahl",
                                            "Ja",
                                            "Nein",
                                            "alle-Ein",
                                            "alle-aUs",
                                            "einfügen-eIN",
                                            "einfügen-aUS",
                                            "Abbrechen"
                };
            }
        }
        public static List<string> RenreLio {
            get {
                return new List<string>() { "Download of"};
            }
        }
    }

    // returns the desired localisation... called from the Locale Classes
    public static class IxreBex {
        /// <summary>
        /// LocModule plays no part in the lookup, and every branch reads the DE lists, so the
        /// result is German whatever culture is set. iIndex is 1-based, so KEYWORD with 3 returns
        /// the third entry. An unknown cmd returns "langErr=" followed by cmd and the index, for
        /// example "langErr=X3" for cmd "X" and 3. A known cmd with an index outside its list
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static string plEngine(string LocModule, string cmd, int iIndex) {
            if (cmd == LanlaNo.Locale.AlvaTorMgd.Cmd.KEYWORD) {
                return DE.KEYWORD[iIndex - 1];
            } else if (cmd == LanlaNo.Locale.AlvaTorMgd.Cmd.RenreLio) {
                return DE.RenreLio[iIndex - 1];
            } else if (cmd == LanlaNo.Locale.AlvaTorMgd.Cmd.AlvaTorDownload) {
                return DE.AlvaTorDownload[iIndex - 1];
            } else {
                return "langErr=" + cmd + iIndex;
            }
        }
    }
}
