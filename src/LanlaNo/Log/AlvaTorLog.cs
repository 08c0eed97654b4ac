using LanlaNo.Env;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace LanlaNo.Log
{
    /// <summary>
    /// AlvaTorLog implements a new Log class to dump output to file and/or console stream
    /// </summary>
    public class AlvaTorLog
    {
        #region "Private properties"

        /// <summary>
        /// log
        /// </summary>
        StreamWriter m_log;
        
        /// <summary>
        /// log file
        /// </summary>
        string m_strLogFile;

        /// <summary>
        /// log file path
        /// </summary>
        string m_strLogFilePath;

        /// <summary>
        /// log file name
        /// </summary>
        string m_strLogFileName;

        /// <summary>
        /// log file postfix
        /// </summary>
        string m_strLogFilePostfix;

        /// <summary>
        /// extension name of the log file, by default it's .log
        /// </summary>
        string m_strExtension;

        /// <summary>
        /// indentation
        /// </summary>
        int m_iIndent;

        /// <summary>
        /// counter
        /// </summary>
        int m_iCallNumber;

        /// <summary>
        /// flag to use time stamp, defaults to false
        /// </summary>
        bool m_bAddTimeStamp;

        /// <summary>
        /// stopwatch measuring the elapsed time since creation
        /// </summary>
        Stopwatch _watch;

        /// <summary>
        /// flag to write to console, defaults to true
        /// </summary>
        bool m_bWriteToConsole = true;

        /// <summary>
        /// flag to use the plain file name without timestamp
        /// </summary>
        bool m_bSimpleName = true;

        /// <summary>
        /// prefix written before each line
        /// </summary>
        string _prefix = AlvaTorEnv.dsl + AlvaTorEnv.s;
        #endregion
        #region New session news and close log
        /// <summary>
        /// AlvaTorLog Constructor
        /// </summary>
        /// <param name="strLogFilePath">Logfile path</param>
        /// <param name="strLogFileName">Logfile name</param>
        /// <param name="strLogFilePostfix">Logfile postfix</param>
        /// <param name="bWriteToConsole">write to console or not, default true</param>
        /// <param name="bSimpleName" default="False">defines whether to use the timestamp in the filename or not</param>
        /// <param name="bAddPrefix" default="False">defines whether each line gets the prefix</param>
        /// <param name="strExtension" default=".log">extension name of the log file, by default it's .log</param>
        public AlvaTorLog(string strLogFilePath = "", 
                       string strLogFileName = "", 
                       string strLogFilePostfix = "",
                       bool bWriteToConsole = true, 
                       bool bSimpleName = false,
                       bool bAddPrefix = false,
                       String strExtension = ".log")
        {
            // The path is joined to the file name without a separator, so it must end with one,
            // e.g. "C:\Logs\" + "run" + ".log".
            this.m_strLogFilePath = strLogFilePath;
            this.m_strLogFileName = strLogFileName;
            this.m_strLogFilePostfix = strLogFilePostfix;
            this.m_strExtension = strExtension;
            this.m_bWriteToConsole = bWriteToConsole;
            this.m_bSimpleName = bSimpleName;
            // Without bAddPrefix, lines carry no prefix.
            if (!bAddPrefix)
            {
                _prefix = string.Empty;
            }

            // Started here, so the elapsed time in writeNewFooter counts from construction.
            _watch = new Stopwatch();
            _watch.Start();
            // A file is opened only when a name is given. Otherwise output goes to the console
            // alone, if enabled.
            if (m_strLogFileName != string.Empty)
            {
                newLog();
            }
        }

        /// <summary>
        /// AlvaTorLog finalizer
        /// </summary>
        ~AlvaTorLog()
        {
            m_log = null;
        }
        #endregion

        /// <summary>
        /// These static helpers ignore a null log, so callers may pass null to turn logging off.
        /// </summary>
        public static void w(AlvaTorLog log, string strContent, bool bLead = false, bool bTrail = false)
        {
            if (log == null)
            {
                return;
            }
            log.write(strContent, bLead, bTrail);
        }
        public static void head(AlvaTorLog log, string strContent)
        {
            if (log == null)
            {
                return;
            }
            log.writeHeader(strContent);
        }
        public static void Close(AlvaTorLog log)
        {
            if (log == null)
            {
                return;
            }
            log.close();
        }
        /// <summary>
        /// Sets the filename and location of the log file
        /// </summary>
        protected void SetFileName(string str)
        {
            // Only sets the name; newLog must run to open a file under it.
            this.m_strLogFileName = str;
        }
        /// <summary>
        /// Checks for Filename...passed in as save file path in start of blank file.
        /// </summary>
        /// <returns>Returns Bool</returns>
        protected bool HasFileName()
        {
            if (this.m_strLogFileName == string.Empty)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// This function generates a new log file, overwriting the existing one
        /// </summary>
        /// <returns>Returns Bool</returns>
        protected bool newLog()
        {
            // An existing file of the same name is deleted, so with bSimpleName each run replaces
            // the previous log.
            try
            {
                //SAFEGUARD: return if filename or path is missing
                if ((this.m_strLogFilePath == string.Empty) || (this.m_strLogFileName == string.Empty))
                {
                    return false;
                }

                //create folder if missing
                if (!Directory.Exists(this.m_strLogFilePath))
                {
                    Directory.CreateDirectory(this.m_strLogFilePath);
                }

                if (this.m_bSimpleName == false)
                {
                    // E.g. name "update", postfix "_x" and ".log" give "update_<stamp>_x.log" in
                    // the log folder.
                    this.m_strLogFile = m_strLogFilePath + this.m_strLogFileName + "_" + AlvaTorDate.asGetDateTimeMilliStamp(false) + this.m_strLogFilePostfix + this.m_strExtension;
                }
                else
                {
                    this.m_strLogFile = m_strLogFilePath + this.m_strLogFileName + this.m_strExtension;
                }

                //delete file if exist
                if (File.Exists(m_strLogFile))
                {
                    File.Delete(m_strLogFile);
                }

                //create the new log file
                this.m_log = new StreamWriter(m_strLogFile);

                if (this.m_log == null)
                {
                    MessageBox.Show("Error to new StreamWriter()!\n\n" + this.m_strLogFile);
                }
                return true;
            }
            catch (Exception ex)
            {
                // After a failure the writer stays null, so later lines reach the console only.
                this.m_log = null;
                MessageBox.Show(ex.ToString(), AlvaTorEnv.sAlvaTor, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return false;
        }
        #region New properties
        /// <summary>
        /// Name of the log file
        /// </summary>
        public string Name
        {
            get
            {
                // Null until a file has been created, since m_strLogFile is unset before then.
                return Path.GetFileName(this.m_strLogFile);
            }
        }
        public string FullName
        {
            get
            {
                return this.m_strLogFile;
            }
        }
        public int Indent
        {
            get { return m_iIndent; }
            set { m_iIndent = value; }
        }
        public bool UseTimeStamp
        {
            set
            {
                m_bAddTimeStamp = value;
            }
        }
        #endregion // New properties
        #region Write functions
        /// <summary>
        /// Determines the time stamp to use
        /// </summary>
        private string TimeStamp()
        {
            string strTimeStamp = string.Empty;
            if (m_bAddTimeStamp)
            {
                strTimeStamp = AlvaTorDate.asGetDateTimeMilliStamp(true) + AlvaTorEnv.tab;
            }
            return strTimeStamp;
        }
        /// <summary>
        /// Writes the given content to the defined log
        /// </summary>
        /// <param name="strContent"></param>
        public void write(string strContent, bool bLead = false, bool bTrail = false)
        {
            // Here the indent goes after the time stamp; the two-argument write puts it before.
            string strLogLine = TimeStamp() + strContent.PadLeft(strContent.Length + m_iIndent, ' ');
            if (bLead)
            {
                write();
            }
            if (m_bWriteToConsole)
            {
                Console.WriteLine(_prefix + strLogLine);
            }

            if (m_log != null)
            {
                m_log.WriteLine(_prefix + strLogLine);
                // Flushed after every line so the file holds everything written up to a crash.
                m_log.Flush();
            }
            if (bTrail)
            {
                write();
            }
        }

        /// <summary>
        /// Write function used for info
        /// <para>Ex. </para>
        /// <para>Success  entry; (Add two blank lines before content)</para>
        /// <para>Success  entry; colon is automatically added</para>
        /// <para>Success  entry; (Add two blank lines after content)</para>
        /// </summary>
        public void write(string strLogLineHeader, string strLogEntry, bool bLead = false, bool bTrail = false)
        {
            //Add colon
            strLogLineHeader = strLogLineHeader + ":";
            //DETERMINE the header length for logfile - fixed col for uniform readability despite indentation
            if (strLogLineHeader.Length < 30)
            {
                // Padding to 30 minus the indent, then adding the indent below, starts the entry
                // at column 30. For example, with indent 4, "Path:" is padded to 26 plus 4 leading
                // spaces. Headers of 30 or more characters (colon included) are not padded. An
                // indent above 30 gives a negative width, and PadRight throws.
                strLogLineHeader = strLogLineHeader.PadRight(30 - m_iIndent);
            }

            //BUILD the data string - prefix timestamp as necessary 
            string strLogLine = TimeStamp() + strLogLineHeader + strLogEntry;

            //BUILD the prepend x-number of spacings before data for better log readability despite similarity header length
            strLogLine = strLogLine.PadLeft(strLogLine.Length + m_iIndent, ' ');

            //INSERT blank line on top
            if (bLead)
            {
                write();
            }

            //SAVE to global log
            if (m_bWriteToConsole)
            {
                Console.WriteLine(_prefix + strLogLine);
            }

            //SAVE to personal log file
            if (m_log != null)
            {
                m_log.WriteLine(_prefix + strLogLine);
                m_log.Flush();
            }

            //INSERT blank line at the bottom
            if (bTrail)
            {
                write();
            }
        }


        /// <summary>
        /// Writes N separator lines, the content, then N more. bAddSpace puts blank lines around
        /// the content.
        /// </summary>
        public void writeNewHeader(string strContent, int iNumberOfSeparators = 3, bool bAddSpace = false)
        {
            writeSeparator(iNumberOfSeparators);
            if (bAddSpace == true)
            {
                write();
            }
            write(strContent);
            if (bAddSpace == true)
            {
                write();
            }
            writeSeparator(iNumberOfSeparators);
        }


        public void writeNewFooter(string strContent, int iNumberOfSeparators = 3, bool bStopWatch = true)
        {
            writeSeparator(iNumberOfSeparators);
            write();
            write(strContent);
            write();
            if (bStopWatch == true)
            {
                // The stopwatch stays stopped, so any later footer reports the same elapsed time.
                _watch.Stop();
                write("Elapsed Time --> " + _watch.Elapsed.ToString());
                write();
            }
            writeSeparator(iNumberOfSeparators);
        }


        public void writeHeader(string strContent)
        {
            // Pair each writeHeader with writeFooter, which undoes this increment. The counter
            // numbers nested headers, e.g. "(2) Copy".
            m_iCallNumber++;
            write();
            string strMsg = "(" + m_iCallNumber.ToString() + ")" + " " + strContent;
            strMsg = strMsg.PadLeft(m_iCallNumber);
            write(strMsg);
        }
        public void writeFooter()
        {
            write();
            m_iCallNumber--;
        }
        public void writeDone(string strContent, bool bLead = false, bool bTrail = false)
        {
            string str = strContent + "DONE!";
            write(str, bLead, bTrail);
        }
        public void writeFailed(string strContent, bool bLead = false, bool bTrail = false)
        {
            string str = strContent + "FAILED!";
            write(str, bLead, bTrail);
        }
        public void writeFoundFile(string strContent, bool bLead = false, bool bTrail = false)
        {
            string str = "FOUND -> " + strContent;
            // write adds the indent again, so with indent 4 the text starts after 12 spaces.
            // writeMissingFile and writePadded do the same.
            str = str.PadLeft(str.Length + (m_iIndent * 2), ' ');
            write(str, bLead, bTrail);
        }
        public void writeMissingFile(string strContent, bool bLead = false, bool bTrail = false)
        {
            string str = "MISSING -> " + strContent;
            str = str.PadLeft(str.Length + (m_iIndent * 2), ' ');
            write(str, bLead, bTrail);
        }
        public void writePadded(string strContent, bool bLead = false, bool bTrail = false)
        {
            strContent = strContent.PadLeft(strContent.Length + m_iIndent * 2, ' ');
            write(strContent, bLead, bTrail);
        }
        public void writePad1(string strContent, bool bLead = false, bool bTrail = false)
        {
            writePadX(4, strContent, bLead, bTrail);
        }
        public void writePad2(string strContent, bool bLead = false, bool bTrail = false)
        {
            writePadX(8, strContent, bLead, bTrail);
        }
        public void writePad3(string strContent, bool bLead = false, bool bTrail = false)
        {
            writePadX(12, strContent, bLead, bTrail);
        }
        public void writePad4(string strContent, bool bLead = false, bool bTrail = false)
        {
            writePadX(16, strContent, bLead, bTrail);
        }
        private void writePadX(int padding, string strContent, bool bLead = false, bool bTrail = false)
        {
            // The indent is swapped for padding and restored afterwards. write pads again, so
            // writePad1 yields 8 leading spaces.
            int iCurrentPadding = m_iIndent;
            m_iIndent = padding;
            strContent = strContent.PadLeft(strContent.Length + m_iIndent, ' ');
            write(strContent, bLead, bTrail);
            m_iIndent = iCurrentPadding;
        }
        public void write()
        {
            write(string.Empty, false, false);
        }
        public void writeSeparator(bool bLead = false, bool bTrail = false)
        {
            write("-------------------------------------------------------------------", bLead, bTrail);
        }
        public void writeSeparator(int iNumberOfSeparators, bool bLead = false, bool bTrail = false)
        {
            // bLead and bTrail apply to each separator line, so every line gets its own blank
            // lines.
            for (int i = 0; i < iNumberOfSeparators; i++)
            {
                writeSeparator(bLead, bTrail);
            }
        }
        public void newline()
        {
            write(AlvaTorEnv.lf, false, false);
        }
        #endregion // Write functions
        public void close()
        {
            // A second call does nothing; later writes go to the console only.
            if (m_log != null)
            {
                m_log.Close();
                m_log.Dispose();
                m_log = null;
            }
        }
        public bool fileExists()
        {
            // False when no file was ever created.
            if (File.Exists(m_strLogFile))
            {
                return true;
            }
            return false;
        }
    }
}
