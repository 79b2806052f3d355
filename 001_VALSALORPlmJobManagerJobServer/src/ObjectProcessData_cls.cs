using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using NLog;
using VALSALOR.Tools;

namespace VALSALOR.PlmJobManager.JobServer
{
    // Klasse zur Bereitstellung der Object Prozess Statusinformationen
    public class ObjectProcessData_cls
    {
        private JF_Return_cls _Result_Obj;                  // Ergebnisobjekt
        private string _ProcessState;                       // Prozess-Status
        private string _ProcessStateExtendetEdit_SQL;       // SQL für einen Status-Update
        private DateTime _ProcessTimeStart;                  // Zeitpunkt des Prozessstarts
        private DateTime _ProcessTimeEnd;                    // Zeitpunkt des Prozessendes
        private string _ProcessCMDLine;                     // Aufruf-String des Konverter-Exe
        private string _ProcessResultCode;                  // Prozess-Ergebnis Code
        private long _ProcessResultCodeBinary;              // Integer der alle Fehlerbits des Programmablaufs bitkodiert enthält.
        private string _ProcessResultMsg;                   // Ergebnismeldung
        private string _ProcessResultExtendedData;          // String zur Aufzeichnung der Ergebnisse
        private string _ProcessResultLink;                  // Link auf das Ergebnis
        private bool _ProcessResultHasWarning;              // Warning-Indikator
        private string _ProcessOnComputer;                  // Name des Comps, auf dem der Prozess gerade bearbeitet wird.
        private string _ProcessPrgUsedVer;                  // Version(en) des Programms was zum Abarbeiten benutzt wurde.
        private string _ProcessObjectSaveVersion;           // Version(en) des Programms die das zu speichernde Objekt benutzt hat
        [XmlIgnore()]
        public VALSALOR.Tools.JF_Return_cls Result_Obj
        {
            get
            {
                return _Result_Obj;
            }
            set
            {
                _Result_Obj = value;
            }
        }
        /// <summary>
        /// The logger is static and shared by all instances of this class.
        /// </summary>
        [XmlIgnore()]
        private static NLog.Logger Debug_NLog = NLog.LogManager.GetCurrentClassLogger();      // common debug NLog


        /// <summary>
        /// Result_Obj is set to null first so that ResetToDefaultValues creates a fresh
        /// JF_Return_cls instead of reusing one.
        /// </summary>
        public ObjectProcessData_cls()
        { Result_Obj = null; ResetToDefaultValues(); }           // Prop Result_Obj() wird in ResetToDefautValues() initialisiert.

        
        // *****Methoden*********

        // Initialisiert die Proc-Objektdaten mit Defaultwerten
        public void ResetToDefaultValues()
        {
            // Ergebnisobjekt erzeugen 
            if (Result_Obj == null) { Result_Obj = new JF_Return_cls(); }  
            // On a later reset the existing result object is reused and reset in place, so any
            // other holder of that reference sees the cleared state.
            Result_Obj.ResetToDefaultValues();
            // ResultBol is forced to false after the reset, so a freshly reset object never
            // reports success until processing sets it.
            Result_Obj.ResultBol = false;
            // ..und Defaultvalues setzen
            ProcessState = "";      // zunächst mal auf keinen Status 
            ProcessStateExtendetEdit_SQL = "";      // keine SQL für Status update erst mal keine...
            ProcessCMDLine = "";    // keinen ProzessCommandLine String
            ProcessResultCode = ""; // kein ResultCo
            // Zero means no error bit is set; each fault of the run is meant to be OR-ed in as its
            // own bit.
            ProcessResultCodeBinary = 0;  // keinerlei Fehler sind gesetzt in der bitcodierten Liste
            ProcessResultMsg = "";  // kein ResultMsg ist vorgegeben
            ProcessResultExtendedData = ""; // auch keine Daten für die Auswertung zum Report oder zur Nachbearbeitung
            ProcessResultHasWarning = false;    // auch keine Warnung
            ProcessResultLink = "";
            ProcessOnComputer = "";
            ProcessPrgUsedVer = "";
            ProcessObjectSaveVersion = "";
            // 1900-01-01 00:00:00 stands for "no process time yet"; code comparing times must
            // treat this value as unset, not as a real start.
            ProcessTimeStart = new DateTime(1900, 1, 1);    // keine Prozesszeit - also Defaultdatum 01.01.1900 00:00:00
            ProcessTimeEnd = new DateTime(1900, 1, 1);        // ebenfalls keine Prozesszeit - also Defaultdatum 01.01.1900 00:00:00
            return;
        }

        // Prozessstatus geladener/zu verarbeitender Objecte
        public string ProcessState
        {
            get { return _ProcessState; }
            set { _ProcessState = value; }
        }

        //SQL für einen Status-Update
        public string ProcessStateExtendetEdit_SQL
        {
            get { return _ProcessStateExtendetEdit_SQL; }
            set { _ProcessStateExtendetEdit_SQL = value; }
        }

        public DateTime ProcessTimeStart
        {
            get { return _ProcessTimeStart; }
            set { _ProcessTimeStart = value; }
        }

        public DateTime ProcessTimeEnd
        {
            get { return _ProcessTimeEnd; }
            set { _ProcessTimeEnd = value; }
        }

        // Aufruf-String der Konverter-Exe
        public string ProcessCMDLine
        {
            get { return _ProcessCMDLine; }
            set { _ProcessCMDLine = value; }
        }

        // Prozess-Ergebnis Code aller Prozesse
        public string ProcessResultCode
        {
            get { return _ProcessResultCode; }
            set { _ProcessResultCode = value; }
        }

        // Prozess-Ergebnis Code bitcodiert
        public long ProcessResultCodeBinary
        {
            get { return _ProcessResultCodeBinary; }
            set { _ProcessResultCodeBinary = value; }
        }

        // Ergebnis detailliierter...ggf. Fehlermeldungsstring
        public string ProcessResultMsg
        {
            get { return _ProcessResultMsg; }
            set { _ProcessResultMsg = value; }
        }

        // Ergebnissonderdaten
        public string ProcessResultExtendedData
        {
            get { return _ProcessResultExtendedData; }
            set { _ProcessResultExtendedData = value; }
        }

        // Link auf das letzte Ergebnis
        public string ProcessResultLink
        {
            get { return _ProcessResultLink; }
            set { _ProcessResultLink = value; }
        }

        // Warning-Indikator auf das letzte Ergebnis
        public bool ProcessResultHasWarning
        {
            get { return _ProcessResultHasWarning; }
            set { _ProcessResultHasWarning = value; }
        }

        // Name des Computers
        public string ProcessOnComputer
        {
            get { return _ProcessOnComputer; }
            set { _ProcessOnComputer = value; }
        }

        // Name der Programmversion---diese wurde benuzt für die Process-Ausführung
        public string ProcessPrgUsedVer
        {
            get { return _ProcessPrgUsedVer; }
            set { _ProcessPrgUsedVer = value; }
        }

        // Programmversion, mit der das Objekt gespeichert wurde
        public string ProcessObjectSaveVersion
        {
            get { return _ProcessObjectSaveVersion; }
            set { _ProcessObjectSaveVersion = value; }
        }

        #region " ToString()"
        // Stringrepresentation der Klasseninstanz, hier für debug nutzen
        public override string ToString()
        {
            // Only state, result and version fields are printed; command line, SQL, computer and
            // times are left out of this debug string.
            return String.Format(@"[P.Stat:{0}][P.ResCode:{1}][P.WRN:{2}][P.Msg:{3}][P.MsgExtend:{4}][P.Lnk:{5}][P.PrgUSEDv:{6}][P.Object.SAVEv:{7}]",
              this.ProcessState,
              ProcessResultCode,
              ProcessResultHasWarning,
              ProcessResultMsg,
              ProcessResultExtendedData,
              ProcessResultLink,
              ProcessPrgUsedVer,
              ProcessObjectSaveVersion);
        }
        #endregion

    }       // End of Class
}           // End of Namespace
