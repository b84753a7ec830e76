/*
 * A text editor form that reads a file in a chosen or detected character encoding, shows content
 * it cannot treat as text as a hex dump, and writes back through one FileStream held open from
 * opening until NewAll or Dispose closes it. Opening runs NewAll, then FileOpen, then
 * UpdateEncoding, which keeps saved_encoding and saved_encoding_enum in step and decides which
 * menu items are enabled. Saving runs DiscardChanges, then FileSave, which can rotate numbered
 * backups and call Encrypt. Encrypt shifts printable ASCII by a key and wraps the result in a
 * prefix and two checksums, which Decrypt checks and undoes on open. Command-line verbs and script
 * lines drive the same handlers with automation set, which skips the save prompt and some
 * warnings, and Main returns the outcome as errorlevel.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SI_Class;
using ISO8601_Class;

namespace CryptPad {
    public partial class CryptPad : System.Windows.Forms.Form {

        /// <summary>
        /// Runs the designer layout first and only then sets the form's own font; the text box
        /// keeps its own font, which CryptPad_Load later replaces with the one stored in Settings.
        /// </summary>
        public CryptPad() {
            InitializeComponent();
            Font = System.Drawing.SystemFonts.MessageBoxFont;
        }
#region Main
        /// <summary>
        /// Blocks on the message loop until Application.Exit, then hands back errorlevel as the
        /// process exit code. It is 1 if no save ever succeeded, 0 after a successful FileSave, and
        /// 2 after DisplayArguments reported an error, whichever was set last.
        /// </summary>
        [STAThread]
        static int Main(string[] args) {
            System.Windows.Forms.Application.Run(new CryptPad());
            return CryptPad.errorlevel;
        }
#endregion Main
#region Vars
        //------------------------------------------------------------------------------
        //  Variables
        //------------------------------------------------------------------------------
        const string sSafe                     = ".safe";
        /// <summary>
        /// Starts at 1 so that a run which never saves reports failure. FileSave sets it to 0,
        /// DisplayArguments sets it to 2, and Do_Script stops reading lines once it sees 2.
        /// </summary>
        public static int errorlevel = 1;

        public const string CRYPTPAD_URL = "http://www.docs-host.example/Professional/Papers/CryptPad/CryptPad.html";
        /// <summary>
        /// Marks text made in the older layout: this prefix, eight hex digits, then the shifted
        /// body. encryption_prefix2 starts with the same four characters, so any test for both must
        /// try the longer prefix first, as Decrypt does.
        /// </summary>
        const string encryption_prefix         = "~!@#";
        const string encryption_prefix2        = "~!@#$";
        /// <summary>
        /// Set by Force and Do_Script. While it is true, DiscardChanges saves without asking,
        /// FileOpen gives up instead of offering a read-only open, and FileSave skips the ANSI
        /// data-loss prompt.
        /// </summary>
        public bool automation = false;
        /// <summary>
        /// True only while Do_Script runs. It rejects nested SCRIPT and READONLY, is required by
        /// the REPLACE and REGEX verbs through Arg5Test, and keeps Force from exiting after each
        /// line.
        /// </summary>
        public bool automation_script = false;
        /// <summary>
        /// One-based number of the script line being run; DisplayArguments puts it at the top of
        /// its message.
        /// </summary>
        public int automation_script_line = 0;
        /// <summary>
        /// Captured in CryptPad_Load, before any argument handling moves the current directory to a
        /// file's folder, so DisplayArguments can report where the program was started.
        /// </summary>
        string original_CurrentDirectory;

        /// <summary>
        /// Entries 1 to 4 match Open dialog filters 2 to 5: ANSI, UTF-8, little-endian UTF-16 and
        /// big-endian UTF-16. Entry 0 is the same default code page as entry 1 and is used only by
        /// ReOpen Binary, whose decoded text FileOpen turns back into bytes for the hex dump.
        /// menuFileOpen_Click derives its read-only filter index and its default filter index from
        /// Length, so adding an entry shifts both.
        /// </summary>
        System.Text.Encoding[] base_read_encodings = {
            System.Text.Encoding.GetEncoding(0),
            System.Text.Encoding.GetEncoding(0),
            new System.Text.UTF8Encoding(),
            new System.Text.UnicodeEncoding(),
            new System.Text.UnicodeEncoding(true ,false)
        };

        /// <summary>
        /// Indexed by the Encodes enum, so its order must match the enum and the encodings name
        /// list. Binary maps to null, which UpdateEncoding turns into read-only hex view. Every
        /// other entry throws on characters it cannot encode. FileSave relies on that to catch text
        /// ANSI would lose, and TestEncode relies on it to reject bytes that are not valid UTF-16.
        /// </summary>
        System.Text.Encoding[] base_write_encodings = {
            null,
            System.Text.Encoding.GetEncoding(0,System.Text.EncoderFallback.ExceptionFallback,System.Text.DecoderFallback.ExceptionFallback),
            new System.Text.UTF8Encoding(false, true /* false = OutputBOM, true = ThrowOnIllegal */),
            new System.Text.UTF8Encoding( true, true /* true  = OutputBOM, true = ThrowOnIllegal */),
            new System.Text.UnicodeEncoding(false, false, true),
            new System.Text.UnicodeEncoding(false, true , true),
            new System.Text.UnicodeEncoding(true , false, true),
            new System.Text.UnicodeEncoding(true , true , true)
        };

        /// <summary>
        /// Status-bar names indexed by Encodes. For ANSI, UpdateEncoding shows the encoding's
        /// HeaderName instead of this list's entry.
        /// </summary>
        string[] encodings = {
            "Binary","ANSI","UTF-8 (ASCII)","Unicode (UTF-8)",
            "Unicode","Unicode (BOM)","Unicode (Big-Endian)","Unicode (Big-Endian BOM)"
        };

        /// <summary>
        /// Changed only through Title. Null means an untitled buffer, which makes FileSave go
        /// through FileSaveAs and leaves ReOpen Encoded disabled.
        /// </summary>
        string current_file_name = null;
        /// <summary>
        /// Opened with write access and FileShare.Read unless the document is read-only, so other
        /// programs can only read the file while it is being edited. FileSave rewrites through this
        /// same handle.
        /// </summary>
        System.IO.FileStream file_stream = null;
        /// <summary>
        /// Set to true by FileOpen and FileSaveAs. The first FileSave with Backup above zero
        /// rotates the copies and clears it, so later saves of the same open file only overwrite
        /// it.
        /// </summary>
        bool backup = false;

        /// <summary>
        /// Forward and RightToLeft forms of one pattern, built together by checkBoxRegEx. Both stay
        /// null when the search is plain text, and FindNext uses findr_regex for backward searches.
        /// </summary>
        public Regex find_regex = null;
        public Regex findr_regex = null;
        /// <summary>
        /// Raw search text from the Find or Replace dialog. It stays null until the first search,
        /// so FindNext opens the Find dialog instead of searching.
        /// </summary>
        public string find_string = null;
        public string replace_string = null;
        public bool checkBoxMatchCase = false;
        /// <summary>
        /// Key for Encrypt and E. Null means the document is plain. NewAll(true) clears it, and so
        /// does Decrypt when the text lacks a valid encrypted header.
        /// </summary>
        public string encryption_string = null;
        /// <summary>
        /// Read from or written to the header as eight upper-case hex digits; Title adds
        /// "(Encrypted)" whenever it is non-zero.
        /// </summary>
        public uint encryption_checksum = 0;
        /// <summary>
        /// Multiplies the position inside E. While it is 0, the shift depends only on the key
        /// character and the position.
        /// </summary>
        public int random_seed = 0;
        /// <summary>
        /// Always changed together with saved_encoding_enum, through UpdateEncoding. FileSave
        /// encodes the text with saved_encoding; null means binary view.
        /// </summary>
        System.Text.Encoding saved_encoding = null;
        Encodes saved_encoding_enum;
        /// <summary>
        /// One-shot timer that txtBody_KeyDown starts so the status bar is refreshed after the key
        /// has moved the caret.
        /// </summary>
        public System.Windows.Forms.Timer timerStatus = new System.Windows.Forms.Timer();
        /// <summary>
        /// At most one of the Find and Replace dialogs is open at a time: each menu handler closes
        /// the other one and reuses its own if it still exists.
        /// </summary>
        public System.Windows.Forms.Form find_Form;
        public System.Windows.Forms.Form replace_Form;

        global::CryptPad.Properties.Settings Settings = global::CryptPad.Properties.Settings.Default;

        /// <summary>
        /// Lists for the pattern combo boxes. Item 0 is a prompt that
        /// comboBoxPatterns_SelectedIndexChanged never inserts; for every other item, the text
        /// before the first space is what goes into the text box.
        /// </summary>
        public string[] combo_search = { "Insert a search pattern.", };
        public string[] combo_replacement = { "Insert a replacement pattern.", };
        public string[] combo_base = {
            @"\r\n Carriage Return, New Line",
            @"\t Tab",
            @"\\ Backslash"
        };
        /// <summary>
        /// Regex building blocks offered by the find dialogs. Selecting "\d any decimal digit"
        /// inserts just "\d".
        /// </summary>
        public string[] combo_regex_find = {
            ". Any character",
            "* zero or more times",
            "+ one or more times",
            "? zero or one time",
            "^ beginning of line",
            "$ end of line",
            @"\w Any word character",
            @"\W Any non-word character",
            @"\s Any white-space character",
            @"\S Any non-white-space ",
            @"\d any decimal digit",
            @"\D any non-decimal digit",
            "[] Character group",
            "[^] Not Character group" ,
            "[a-z] Character range",
            "() Captures subexpression"
        };
        public string[] combo_regex_replace = {
            "$1 Substitutes subexpression 1"
        };

#endregion Vars
#region Fox_Creator
        //------------------------------------------------------------------------------
        //  Core
        //------------------------------------------------------------------------------
        Remember remember_start;

        //  This local file contains all of the Menu, Timer, Control and Form handlers.
        //  That should make for this file to be clean of most of the automatic
        //  control code.

    #region Constructor
        //------------------------------------------------------------------------------
        //  Constructors, Destructor
        //------------------------------------------------------------------------------
        protected override void Dispose(bool disposing) {
            // Closes the held file handle as well, since file_stream can still be open when the
            // form is disposed without going through NewAll.
            if (disposing) {
                if (!(null == file_stream)) {
                    file_stream.Dispose();
                }
                if (!(null == components)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    #endregion Constructor
    #region Load/Show/Close Handlers
        //------------------------------------------------------------------------------
        //  Load/Show/Close Handlers
        //------------------------------------------------------------------------------
        private void CryptPad_Load(object sender, System.EventArgs e) {
            original_CurrentDirectory = System.Environment.CurrentDirectory;

            // An empty saved window position means nothing has been stored in this settings store
            // yet, so Upgrade is asked to bring in earlier stored values before any are read.
            if (Settings.WindowPosition.IsEmpty) {
                Settings.Upgrade();
            }
            // Each setter applies its value to the controls and menu checks and saves Settings
            // again, so the values stored on disk and the ones shown on screen match from here on.
            Backup = Settings.Backup;
            CurrentFont = Settings.CurrentFont;
            FontColor = Settings.FontColor;
            BackgroundColor = Settings.BackColor;
            DisplayBefore = Settings.DisplayBefore;
            DisplayEncoding = Settings.DisplayEncoding;
            DisplayLines = Settings.DisplayLines;
            IsStatusBarVisible = Settings.IsStatusBarVisible;
            WordWrap = Settings.WordWrap;
            // On a first run the designer's centred bounds are stored; otherwise the stored bounds
            // are restored.
            if (Settings.WindowPosition.IsEmpty) {
                Settings.WindowPosition = this.Bounds;
            } else {
                this.Bounds = Settings.WindowPosition;
            }
            // Switched to Manual only after the bounds are restored. BoundsChanged ignores every
            // move made before this point, so restoring the window does not write the settings
            // back.
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            timerStatus.Tick += new System.EventHandler(timerStatus_Tick);
        }

        /// <summary>
        /// Starts from an empty buffer, then reads the command line. With one argument nothing is
        /// opened. A second argument is a file to open, or a script to run if its extension is
        /// .cryptpad. Three arguments are always a script followed by a file, which is opened
        /// before the script runs. Four or more go to ProcessArguments as a DO command. Example:
        /// "CryptPad notes.txt" opens notes.txt and makes its folder the working directory.
        /// </summary>
        private void CryptPad_Shown(object sender, System.EventArgs e) {
            NewAll(true);
            string[] arguments = System.Environment.GetCommandLineArgs();
            if (1 == arguments.Length) {
                return;
            }
            if (2 == arguments.Length) {
                // The extension is upper-cased before the comparison, so ".CryptPad" and
                // ".cryptpad" both count as scripts.
                if (".CRYPTPAD" == Path.GetExtension(arguments[1]).ToUpper()) {
                    if (File.Exists(arguments[1])) {
                        Do_Script(arguments[1]);
                        return;
                    }
                    DisplayArguments(arguments,"Missing script file!");
                    return;
                }
                FileOpen(false, null, arguments[1]);
                // Makes the file's folder the working directory so the Open and Save dialogs start
                // there.
                System.Environment.CurrentDirectory = Path.GetDirectoryName(Path.GetFullPath(arguments[1]));
                return;
            }
            if (3 == arguments.Length) {
                if (".CRYPTPAD" != Path.GetExtension(arguments[1]).ToUpper()) {
                    DisplayArguments(arguments,"Not CryptPad script!");
                    return;
                }
                if (!File.Exists(arguments[1])) {
                    DisplayArguments(arguments,"Missing script file!");
                    return;
                }
                System.Environment.CurrentDirectory = Path.GetDirectoryName(Path.GetFullPath(arguments[1]));
                // AutoOpen returns true on failure. An empty second argument skips opening, and
                // the script then runs on an empty buffer.
                if (0 < arguments[2].Length && AutoOpen(arguments[2])) {
                    DisplayArguments(arguments,"");
                    return;
                }
                Do_Script(arguments[1]);
                return;
            }
            // True means the named file could not be opened. DisplayArguments is called with ""
            // rather than null so it still counts as an error, setting errorlevel to 2 and
            // exiting.
            if (ProcessArguments(arguments)) {
                DisplayArguments(arguments,"");
            }
        }

        private void CryptPad_LocationChanged(object sender, System.EventArgs e) {
            BoundsChanged();
        }

        private void CryptPad_SizeChanged(object sender, System.EventArgs e) {
            BoundsChanged();
            UpdateStatusBar();
        }

        /// <summary>
        /// Stores the bounds only after CryptPad_Load has switched to Manual placement and only
        /// while the window is in the normal state, so maximizing or minimizing keeps the last
        /// normal size. Every qualifying move or resize writes Settings to disk.
        /// </summary>
        private void BoundsChanged() {
            if (this.StartPosition != System.Windows.Forms.FormStartPosition.Manual) {
                return;
            }
            if (this.WindowState != System.Windows.Forms.FormWindowState.Normal) {
                return;
            }
            Settings.WindowPosition = this.Bounds;
            Settings.Save();
        }

        private void CryptPad_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            // DiscardChanges returns true when the user cancels or the save fails, and the form
            // then stays open. Otherwise NewAll(true) closes the file handle and forgets the key.
            if (DiscardChanges()) {
                e.Cancel = true;
                return;
            }
            NewAll(true);
        }
    #endregion Load/Show/Close Handlers
    #region TextBox Handlers
        //------------------------------------------------------------------------------
        //  TextBox Handlers
        //------------------------------------------------------------------------------
        private void txtBody_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
    //  Mouse clicks do not update SelectionStart during execution of this handler.
            UpdateStatusBar();
        }

        /// <summary>
        /// An interval of 1 makes the tick fire only after the pending key has been applied to the
        /// text.
        /// </summary>
        private void txtBody_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
    //  Key are processed after this handler executes.
            timerStatus.Interval = 1;
            timerStatus.Start();
        }

        /// <summary>
        /// Stopping the timer first makes each key press cause a single status-bar refresh.
        /// </summary>
        private void timerStatus_Tick(object myObject,EventArgs myEventArgs) {
            timerStatus.Stop();
            UpdateStatusBar();
        }
    #endregion TextBox Handlers
    #region Run_Stream_Sub_Menu Handlers
        //------------------------------------------------------------------------------
        //  Run_Stream_Sub_Menu Handlers
        //------------------------------------------------------------------------------
        bool ProcessArguments(string[] arguments) {
            // Runs one DO command from the command line or from a script line: [0] is the program
            // or script path, [1] is "DO", [2] is the verb, and the rest are operands. The verb is
            // compared upper-cased. Returns true only when READONLY, EDIT or Force could not open
            // their file, which callers report through DisplayArguments; every other error is
            // reported here and returns false. Example: the script line "DO REPLACE cat dog" gives
            // five arguments and replaces each "cat" regardless of case.
            if ("DO" != arguments[1].ToUpper()) {
                DisplayArguments(arguments,"Argument 1 must be 'DO'!");
                return false;
            }
            if (3 > arguments.Length) {
                DisplayArguments(arguments,"Not enough arguments!");
                return false;
            }
            string verb = arguments[2].ToUpper();
            switch (verb) {
                case "SCRIPT":
                    // Blocks recursion: a script that names itself would otherwise run forever.
                    if (automation_script) {
                        DisplayArguments(arguments,"Nested SCRIPT is not allowed!");
                        return false;
                    }
                    if (4 != arguments.Length) {
                        DisplayArguments(arguments,"Four arguments required!");
                        return false;
                    }
                    if (!File.Exists(arguments[3])) {
                        DisplayArguments(arguments,"Missing script file!");
                        return false;
                    }
                    Do_Script(arguments[3]);
                    break;
                // Each encoding verb picks one Encodes value. UTF-8 is the form without a
                // byte-order mark, a trailing B adds the byte-order mark, and R selects big-endian
                // UTF-16. So "DO UTF-16RB file.txt" saves big-endian UTF-16 with a BOM.
                case "ANSI":
                    return Force(arguments,Encodes.ANSI);
                case "UTF-8":
                    return Force(arguments,Encodes.UTF_8_ASCII);
                case "UTF-8B":
                    return Force(arguments,Encodes.Unicode_UTF_8);
                case "UTF-16":
                    return Force(arguments,Encodes.Unicode);
                case "UTF-16B":
                    return Force(arguments,Encodes.Unicode_BOM);
                case "UTF-16R":
                    return Force(arguments,Encodes.Unicode_Big_Endian);
                case "UTF-16RB":
                    return Force(arguments,Encodes.Unicode_Big_Endian_BOM);
                case "REPLACE":
                    // Arg5Test returns true when it has already reported the command as unusable.
                    if (Arg5Test(arguments)) {
                        return false;
                    }
                    // Both operands pass through Unescape, so "\n" typed in a script becomes a
                    // real newline before matching.
                    Replace(Unescape(arguments[3]),Unescape(arguments[4]));
                    break;
                case "REPLACEMATCH":
                    if (Arg5Test(arguments)) {
                        return false;
                    }
                    ReplaceMatch(Unescape(arguments[3]),Unescape(arguments[4]));
                    break;
                case "REGEX":
                    if (Arg5Test(arguments)) {
                        return false;
                    }
                    // Multiline lets ^ and $ match at every line break, not only at the ends of
                    // the text. REGEXMATCH below is the same call without IgnoreCase.
                    txtBody.Text = Regex.Replace(
                        txtBody.Text,
                        Unescape(arguments[3]),Unescape(arguments[4]),
                        RegexOptions.IgnoreCase | RegexOptions.Multiline
                    );
                    // Marking the buffer modified makes the automatic save in DiscardChanges write
                    // the result when the script exits.
                    txtBody.Modified = true;
                    break;
                case "REGEXMATCH":
                    if (Arg5Test(arguments)) {
                        return false;
                    }
                    txtBody.Text = Regex.Replace(
                        txtBody.Text,
                        Unescape(arguments[3]),Unescape(arguments[4]),
                        RegexOptions.Multiline
                    );
                    txtBody.Modified = true;
                    break;
                case "READONLY":
                    if (automation_script) {
                        DisplayArguments(arguments,"READONLY is only allowed on command line!");
                        return false;
                    }
                    if (4 != arguments.Length) {
                        DisplayArguments(arguments,"Four arguments required!");
                        return false;
                    }
                    // Set before FileOpen so that it opens a shared read-only handle straight away
                    // instead of first trying write access.
                    this.ReadOnly = true;
                    if (FileOpen(false,null,arguments[3])) {
                        return true;
                    }
                    System.Environment.CurrentDirectory = Path.GetDirectoryName(Path.GetFullPath(arguments[3]));
                    break;
                case "EDIT":
                    if (4 != arguments.Length) {
                        DisplayArguments(arguments,"Four arguments required!");
                        return false;
                    }
                    // AutoOpen keeps any key already entered, so an encrypted file opened by EDIT
                    // can be decrypted with it.
                    if (AutoOpen(arguments[3])) {
                        return true;
                    }
                    System.Environment.CurrentDirectory = Path.GetDirectoryName(Path.GetFullPath(arguments[3]));
                    break;
                default:
                    // An unknown verb counts as an error: DisplayArguments gets a non-null
                    // message, sets errorlevel to 2 and exits.
                    DisplayArguments(arguments,verb + " is an unrecognized command!");
                    break;
            }
            return false;
        }

        /// <summary>
        /// Converts a file to the given encoding. With four arguments it opens arguments[3] first;
        /// with three it works on the file a script already has open. The menu handler and the save
        /// run only when the encoding differs, so converting a file to the encoding it already has
        /// writes nothing and the exit code stays 1. Outside a script the program then exits.
        /// </summary>
        bool Force(string[] arguments,Encodes encode) {
            automation = true;   // Turn this on even if we are running scripts.
            if (3 == arguments.Length && current_file_name == null) {
                DisplayArguments(arguments,"No open file!");
                return false;
            }
            if (4 < arguments.Length) {
                DisplayArguments(arguments,"Too many arguments!");
                return false;
            }
            if (4 == arguments.Length && AutoOpen(arguments[3])) {
                return true;
            }
            // The Force menu handlers only change how the next save encodes the text and mark the
            // buffer modified; menuFileSave_Click then writes it.
            if (encode != saved_encoding_enum) {
                switch (encode) {
                    case Encodes.ANSI:
                        menuFileForceANSI_Click(null,null);
                        break;
                    case Encodes.UTF_8_ASCII:
                        menuFileForceASCII_Click(null,null);
                        break;
                    case Encodes.Unicode_UTF_8:
                        menuFileForceUTF8_Click(null,null);
                        break;
                    case Encodes.Unicode:
                        menuFileForceUnicode_Click(null,null);
                        break;
                    case Encodes.Unicode_BOM:
                        menuFileForceUnicodeBOM_Click(null,null);
                        break;
                    case Encodes.Unicode_Big_Endian:
                        menuFileForceUnicodeBE_Click(null,null);
                        break;
                    case Encodes.Unicode_Big_Endian_BOM:
                        menuFileForceUnicodeBEBOM_Click(null,null);
                        break;
                }
                menuFileSave_Click(null,null);
            }
            if (!automation_script) {
                menuFileExit_Click(null,null);
            }
            return false;
        }

        /// <summary>
        /// Case-sensitive replacement of every occurrence. The search first avoids marking the
        /// buffer modified when there is nothing to replace.
        /// </summary>
        void ReplaceMatch(string f,string r) {
            string s = txtBody.Text;
            if (0 <= s.IndexOf(f)) {
                txtBody.Text = s.Replace(f,r);
                txtBody.Modified = true;
            }
        }

        /// <summary>
        /// Case-insensitive replacement that resumes after each inserted replacement, so text
        /// inside a replacement is never matched again. Example: f "ab", r "xab", text "AB ab". The
        /// match at 0 gives "xab ab", the search resumes at 3 and finds 4, giving "xab xab", and
        /// the next search from 7 finds nothing.
        /// </summary>
        void Replace(string f,string r) {
            string s = txtBody.Text;
            int i = 0;
            int lf = f.Length;
            int lr = r.Length;
            bool did = false;
            while (true) {
                i = s.IndexOf(f,i,StringComparison.CurrentCultureIgnoreCase);
                if (0 > i) {
                    break;
                }
                did = true;
                s = s.Substring(0,i) + r + s.Substring(i + lf);
                i += lr;
            }
            if (did) {
                txtBody.Text = s;
                txtBody.Modified = true;
            }
        }

        /// <summary>
        /// Returns true when the user kept unsaved changes or the open failed. NewAll(false) keeps
        /// the key so an encrypted file can be decrypted without asking for it again.
        /// </summary>
        bool AutoOpen(string path) {
            if (DiscardChanges()) {
                return true;
            }
            NewAll(false);
            if (FileOpen(false,null,path)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A null s means information only, as from Tools &gt; Command Line, and the program
        /// carries on. A non-null s means an error: "" adds no detail line, anything else is shown
        /// as the reason. Every non-null s sets errorlevel to 2 and asks the program to exit, which
        /// DiscardChanges can still cancel outside automation.
        /// </summary>
        void DisplayArguments(string[] arguments,string s) {
            StringBuilder sb = new StringBuilder();
            if (automation_script) {
                sb.AppendLine("Automation Script Line: " + automation_script_line);
                sb.AppendLine();
            }
            if (null != s) {
                sb.AppendLine("Command Line Automation is exiting immediately!");
                sb.AppendLine();
                if ("" != s) {
                    sb.AppendLine(s);
                    sb.AppendLine();
                }
            }
            sb.AppendLine("Environment.CurrentDirectory = " + original_CurrentDirectory);
            sb.AppendLine();
            sb.AppendLine("Environment.GetCommandLineArgs.Length = " + arguments.Length);
            sb.AppendLine();
            for (int i = 0;i < arguments.Length;i++) {
                sb.AppendLine(String.Format("{0} = {1}",i,arguments[i]));
            }
            Messagebox_Class.Messagebox.Show(sb.ToString());
            if (null != s) {
                errorlevel = 2;
                menuFileExit_Click(null,null);
            }
        }

        /// <summary>
        /// Reads a script one line at a time and passes each line to ProcessArguments as an
        /// argument list, with the script's full path as argument 0. Runs of spaces separate words.
        /// A double quote starts an argument that ends at the next quote, which must be followed by
        /// a space or the end of the line, and \q inside any argument becomes a quote. The first
        /// error stops the run, and the program exits when the script ends.
        /// </summary>
        void Do_Script(string path) {
            automation_script = true;
            automation = true;
            path = Path.GetFullPath(path);
            // Relative file names in the script resolve against the script's own folder.
            System.Environment.CurrentDirectory = Path.GetDirectoryName(Path.GetFullPath(path));
            StreamReader s = new StreamReader(new MemoryStream(File.ReadAllBytes(path)));   // The file is not held open while the lines run.
            System.Collections.Generic.List<string> arguments = new System.Collections.Generic.List<string>();
            automation_script_line = 0;
            while (!s.EndOfStream) {
                arguments.Clear();
                arguments.Add(path);    // Argument[0]
                string line = s.ReadLine();
                automation_script_line++;
                line = line.Replace('\0',' ');   // Not allowed in script file.
                // Hiding \" first stops an escaped quote from ending a quoted argument. The
                // placeholder is later restored as the same two characters, a backslash and a
                // quote, not as a bare quote.
                line = line.Replace("\\\"","\0");    // Placeholder for \"
                int i = 0;
                int j = 0;
                while (true) {
                    for (;i < line.Length;i++) {
                        if (' ' != line[i]) {
                            break;
                        }
                    }
                    if (i == line.Length) {
                        break;
                    }
                    if ('"' == line[i]) {
                        i++;
                        j = line.IndexOf('"',i);
                        // When a quote is not closed, the raw line is added as the last argument
                        // so the message shows what was read.
                        if (0 > j) {
                            arguments.Add(line);
                            DisplayArguments(arguments.ToArray(),"No terminating quote!");
                            arguments.Clear();
                            break;
                        }
                        string argument = line.Substring(i,j - i);
                        j++;
                        i = j;
                        // Example: "abc"def on a line is rejected, while "abc" def gives the
                        // arguments abc and def.
                        if (line.Length > j && ' ' != line[j]) {
                            arguments.Add(line);
                            DisplayArguments(arguments.ToArray(),"Terminating quote not followed by a space!");
                            arguments.Clear();
                            break;
                        }
                        argument = argument.Replace("\0","\\\"");  // Restore placeholder.
                        argument = argument.Replace("\\q","\"");
                        arguments.Add(argument);
                        continue;
                    }
                    j = line.IndexOf(' ',i);
                    if (0 > j) {
                        j = line.Length;
                    }
                    string arg = line.Substring(i,j - i);
                    i = j;
                    arg = arg.Replace("\0","\\\"");  // Restore placeholder.
                    arg = arg.Replace("\\q","\"");
                    arguments.Add(arg);
                }
                // The list is cleared only after a parse error has been reported, so an empty list
                // stops the script.
                if (0 == arguments.Count) {
                    break;          //  End of Script
                }
                // Only the script path was added, so the line held nothing but spaces.
                if (1 == arguments.Count) {
                    continue;       //  Blank line.
                }
                if (ProcessArguments(arguments.ToArray())) {
                    DisplayArguments(arguments.ToArray(),"");
                }
                if (2 == errorlevel) {
                    break;  // Errorlevel 2, ProcessArguments found an error.
                }
            }
            s.Close();
            menuFileExit_Click(null,null);
        }

        /// <summary>
        /// Returns true when the command has been rejected and reported. These verbs are allowed
        /// only inside scripts, need exactly five arguments, and need an open file, for example "DO
        /// REGEX pattern replacement".
        /// </summary>
        bool Arg5Test(string[] arguments) {
            if (!automation_script) {
                DisplayArguments(arguments,"SCRIPT command!");
                return true;
            }
            if (5 != arguments.Length) {
                DisplayArguments(arguments,"Five arguments required!");
                return true;
            }
            if (current_file_name == null) {
                DisplayArguments(arguments,"No open file!");
                return true;
            }
            return false;
        }
    #endregion Run_Stream_Sub_Menu Handlers
    #region File_Sub_Menu Handlers
        //------------------------------------------------------------------------------
        //  File_Sub_Menu Handlers
        //------------------------------------------------------------------------------
        private void menuFileNew_Click(object sender, System.EventArgs e) {
            // DiscardChanges returns true when the user cancels or the save fails, and the current
            // document is then kept.
            if (DiscardChanges()) {
                return;
            }
            NewAll(true);
        }

        /// <summary>
        /// Filter indices: 1 is binary, 2 to 5 pick base_read_encodings entries 1 to 4, 6 opens
        /// read-only with detection, and 7 and above detect the encoding. The default is 7,
        /// Encrypted documents, when a key is loaded, and 8, Text Documents, otherwise.
        /// </summary>
        private void menuFileOpen_Click(object sender, System.EventArgs e) {
            if (DiscardChanges()) {
                return;
            }
            // Closes the current file before the dialog opens; cancelling leaves an empty untitled
            // buffer and forgets the key as well.
            NewAll(false);
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.InitialDirectory = System.Environment.CurrentDirectory;
            openFileDialog.Filter = "Binary (*.*)|*.*|"
                + "ANSI encoding (*.*)|*.*|"
                + "UTF-8 encoding (*.*)|*.*|"
                + "Unicode encoding (*.*)|*.*|"
                + "Unicode (Big-Endian) encoding (*.*)|*.*|"
                + "Open read-only (*.*)|*.*|"
                + "Encrypted documents (*.safe)|*.safe|"
                + "Text Documents (*.txt)|*.txt|"
                + "All documents (*.safe, *.txt)|*.safe;*.txt|"
                + "All Files (*.*)|*.*"
                + ""
            ;
            int limit = base_read_encodings.Length + 2;  // automatically accounts for currently added file types.
            if (null == encryption_string) {
                limit++;
            }
            openFileDialog.FilterIndex = limit;
            if (System.Windows.Forms.DialogResult.Cancel == openFileDialog.ShowDialog(this)) {
                NewAll(true);
                return;
            }

        //  This dialog does not allow both read-only and backup file opens so only one of these is set.
            if (base_read_encodings.Length + 1 == openFileDialog.FilterIndex) {
                this.ReadOnly = true;
            } else {
                this.ReadOnly = false;
            }

        //  Map Windows file-types to CryptPad encodes and readonly settings.
            System.Text.Encoding use_encoding = null;
            bool binary_encoding = false;
            // Any filter from 6 up leaves use_encoding null, which makes FileOpen detect the
            // encoding.
            if (1 == openFileDialog.FilterIndex) {
                binary_encoding = true;
            } else if (openFileDialog.FilterIndex < (base_read_encodings.Length + 1)) {
                use_encoding = base_read_encodings[openFileDialog.FilterIndex - 1];
            }
            System.Environment.CurrentDirectory = Path.GetDirectoryName(openFileDialog.FileName);
            FileOpen(binary_encoding,use_encoding,openFileDialog.FileName);
        }

        private void menuFileSave_Click(object sender, System.EventArgs e) {
            FileSave();
        }

        private void menuFileSaveAs_Click(object sender, System.EventArgs e) {
            FileSaveAs(); // Do not chain return status.
        }

        private void menuFileReOpenAuto_Click(object sender, System.EventArgs e) {
            if (DiscardChanges()) {
                return;
            }
            // The name is saved before NewAll because NewAll calls Title(null), which clears
            // current_file_name.
            string filename = current_file_name;
            NewAll(false);
            FileOpen(false,null,filename);
        }

        private void menuFileReOpenBinary_Click(object sender, System.EventArgs e) {
            if (DiscardChanges()) {
                return;
            }
            string filename = current_file_name;
            NewAll(false);
            // The file is first decoded as ANSI; because binary_encoding is true, FileOpen turns
            // that text back into bytes and shows them as a hex dump.
            FileOpen(true,base_read_encodings[0],filename);
        }

        private void menuFileReOpenANSI_Click(object sender, System.EventArgs e) {
            if (DiscardChanges()) {
                return;
            }
            string filename = current_file_name;
            NewAll(false);
            FileOpen(false,base_read_encodings[1],filename);
        }

        private void menuFileReOpenUTF8_Click(object sender, System.EventArgs e) {
            if (DiscardChanges()) {
                return;
            }
            string filename = current_file_name;
            NewAll(false);
            FileOpen(false,base_read_encodings[2],filename);
        }

        private void menuFileReOpenUnicode_Click(object sender, System.EventArgs e) {
            if (DiscardChanges()) {
                return;
            }
            string filename = current_file_name;
            NewAll(false);
            FileOpen(false,base_read_encodings[3],filename);
        }

        private void menuFileReOpenUnicodeBE_Click(object sender, System.EventArgs e) {
            if (DiscardChanges()) {
                return;
            }
            string filename = current_file_name;
            NewAll(false);
            FileOpen(false,base_read_encodings[4],filename);
        }

        private void menuFileForceANSI_Click(object sender, System.EventArgs e) {
            // Only the encoding used by the next save changes, and the text on screen is not
            // decoded again. Marking the buffer modified makes closing ask to save and lets
            // Force's save write the file.
            UpdateEncoding(Encode(Encodes.ANSI));
            txtBody.Modified = true;
        }

        private void menuFileForceASCII_Click(object sender, System.EventArgs e) {
            UpdateEncoding(Encode(Encodes.UTF_8_ASCII));
            txtBody.Modified = true;
        }

        private void menuFileForceUTF8_Click(object sender, System.EventArgs e) {
            UpdateEncoding(Encode(Encodes.Unicode_UTF_8));
            txtBody.Modified = true;
        }

        private void menuFileForceUnicode_Click(object sender, System.EventArgs e) {
            UpdateEncoding(Encode(Encodes.Unicode));
            txtBody.Modified = true;
        }

        private void menuFileForceUnicodeBOM_Click(object sender, System.EventArgs e) {
            UpdateEncoding(Encode(Encodes.Unicode_BOM));
            txtBody.Modified = true;
        }

        private void menuFileForceUnicodeBE_Click(object sender, System.EventArgs e) {
            UpdateEncoding(Encode(Encodes.Unicode_Big_Endian));
            txtBody.Modified = true;
        }

        private void menuFileForceUnicodeBEBOM_Click(object sender, System.EventArgs e) {
            UpdateEncoding(Encode(Encodes.Unicode_Big_Endian_BOM));
            txtBody.Modified = true;
        }

        private void menuFileEncryption_Click(object sender, System.EventArgs e) {
            // The checksum is cleared while the Encryption dialog is open and put back if the
            // dialog is cancelled. On OK the title is refreshed so "(Encrypted)" follows the new
            // value.
            uint s = encryption_checksum;
            encryption_checksum = 0;
            if (System.Windows.Forms.DialogResult.Cancel == Encryption()) {
                encryption_checksum = s;
                return;
            }
            txtBody.Modified = true;
            Title(current_file_name);
        }

        private void menuFileExit_Click(object sender, System.EventArgs e) {
            // After a successful save or a "No" answer nothing is left modified, so the
            // FormClosing handler that Application.Exit raises lets the form close without asking
            // again.
            if (DiscardChanges()) {
                return;
            }
            Application.Exit();
        }
    #endregion File_Sub_Menu Handlers
    #region Edit_Sub_Menu Handlers
        //------------------------------------------------------------------------------
        //  Edit_Sub_Menu Handlers
        //------------------------------------------------------------------------------
        private void menuEdit_Popup(object sender, System.EventArgs e) {
            // Recomputed every time the Edit menu opens, refining what the ReadOnly setter
            // enabled: cutting, deleting and changing case need a selection, and Transpose needs
            // none.
            menuEditUndo.Enabled = (!ReadOnly && txtBody.CanUndo);
            menuEditPaste.Enabled = (!ReadOnly && Clipboard.ContainsText());
            bool selection = (0 < txtBody.SelectionLength);
            menuEditCut.Enabled =       (!ReadOnly && selection);
            menuEditCopy.Enabled =      selection;
            menuEditDelete.Enabled =    (!ReadOnly && selection);
            menuEditCapitalize.Enabled= (!ReadOnly && selection);
            menuEditLowercase.Enabled = (!ReadOnly && selection);
            menuEditUppercase.Enabled = (!ReadOnly && selection);
            menuEditTranspose.Enabled = (!ReadOnly && !selection);
        }

        private void menuEditUndo_Click(object sender, System.EventArgs e) {
            txtBody.Undo();
        }

        private void menuEditCut_Click(object sender, System.EventArgs e) {
            txtBody.Cut();
        }

        private void menuEditCopy_Click(object sender, System.EventArgs e) {
            txtBody.Copy();
        }

        private void menuEditPaste_Click(object sender, System.EventArgs e) {
            txtBody.Paste();
        }

        private void menuEditDelete_Click(object sender, System.EventArgs e) {
            // Pasting an empty string deletes the selection.
            txtBody.Paste("");
        }

        private void menuEditUppercase_Click(object sender, System.EventArgs e) {
            if (0 == txtBody.SelectionLength) {
                return;
            }
            // The start and length are taken before the paste, which leaves the caret after the
            // inserted text, so the changed text can be selected again.
            int cursor = txtBody.SelectionStart;
            int length = txtBody.SelectionLength;
            txtBody.Paste(txtBody.SelectedText.ToUpper());
            txtBody.Select(cursor,length);   // Text preserved after "paste" operation.
        }

        private void menuEditLowercase_Click(object sender, System.EventArgs e) {
            if (0 == txtBody.SelectionLength) {
                return;
            }
            int cursor = txtBody.SelectionStart;
            int length = txtBody.SelectionLength;
            txtBody.Paste(txtBody.SelectedText.ToLower());
            txtBody.Select(cursor,length);   // Text preserved after "paste" operation.
        }

        private void menuEditCapitalize_Click(object sender, System.EventArgs e) {
            if (0 == txtBody.SelectionLength) {
                return;
            }
            int space;
            // Only a space starts a new word. Example: "hello world" becomes " hello world", then
            // " Hello World", and the leading space is dropped on paste, giving "Hello World". The
            // loop stops when the last space is the final character, since no character follows
            // it.
            string s = " " + txtBody.SelectedText.ToLower(); // Solve first word only beginnig of box problem.
            for (space = 0;true;) {
                space = s.IndexOf(' ',space);
                if (0 > space || space == s.Length - 1) {
                    break;
                }
                space++;
                s = s.Substring(0,space) + s.Substring(space,1).ToUpper() + s.Substring(space + 1);
            }
            space = txtBody.SelectionStart;
            int length = txtBody.SelectionLength;
            txtBody.Paste(s.Substring(1));
            txtBody.Select(space,length);   // Text preserved after "paste" operation.
        }

        private void menuEditTranspose_Click(object sender, System.EventArgs e) {
            // Swaps the two characters on either side of the caret, and only when both are
            // printable ASCII. Example: in "abc" with the caret at 2, "bc" becomes "cb", giving
            // "acb", and the caret stays at 2.
            if (0 < txtBody.SelectionLength) {
                return;
            }
            int cursor = txtBody.SelectionStart;
            if (0 == cursor || txtBody.Text.Length == cursor) {
                return;
            }
            txtBody.Select(cursor - 1,2);
            string s = txtBody.SelectedText;
            if (!isASCII(s[0]) || !isASCII(s[1])) {
                return;
            }
            s = s[1].ToString() + s[0].ToString();
            txtBody.Paste(s);
            txtBody.SelectionStart = cursor;   // Text replaced after "paste" operation.
        }

        private void menuEditFind_Click(object sender, System.EventArgs e) {
            // An empty document has nothing to search, so no dialog is opened.
            if (0 == txtBody.Text.Length) {
                return;
            }
            if (!(null == replace_Form)) {
                replace_Form.Close();
            }
            if (null == find_Form) {
                find_Form = new Find();
                find_Form.Show(this);
                return;
            }
            find_Form.Focus();
        }

        private void menuEditFindNext_Click(object sender, System.EventArgs e) {
            FindNext(true);
        }

        private void menuEditFindPrevious_Click(object sender, System.EventArgs e) {
            FindNext(false);
        }

        private void menuEditReplace_Click(object sender, System.EventArgs e) {
            if (0 == txtBody.Text.Length) {
                return;
            }
            if (!(null == find_Form)) {
                find_Form.Close();
            }
            if (null == replace_Form) {
                replace_Form = new Replace();
                replace_Form.Show(this);
                return;
            }
            replace_Form.Focus();
        }

        private void menuEditGoTo_Click(object sender, System.EventArgs e) {
            // Opened modally, so the status bar is refreshed only once the new caret position is
            // known.
            GoTo goto_Form = new GoTo();
            goto_Form.ShowDialog(this);
            UpdateStatusBar();
        }

        private void menuEditSelectAll_Click(object sender, System.EventArgs e) {
            txtBody.SelectAll();
        }

        private void menuEditTimeDate_Click(object sender, System.EventArgs e) {
            // Replaces any selection with the formatted time stamp, as a typed paste would.
            txtBody.Paste(ISO8601.DateTimeHM());
        }
    #endregion Edit_Sub_Menu Handlers
    #region Tools_Sub_Menu Handlers
        //------------------------------------------------------------------------------
        //  Tools_Sub_Menu Handlers
        //------------------------------------------------------------------------------
        private void menuToolsPassword_Click(object sender, System.EventArgs e) {
        //  Generate random 16 character password.
            string s = "";
            // Builds 16 characters from digits, upper-case and lower-case letters. Bytes of 248 or
            // more are drawn again because 248 is 4 × 62, so every remaining value modulo 62 is
            // equally likely.
            byte[] b = new byte[1];
            using (System.Security.Cryptography.RNGCryptoServiceProvider random = new System.Security.Cryptography.RNGCryptoServiceProvider()) {
                for (int i = 0;16 > i;i++) {
                    int j;
                    do {
                        random.GetBytes(b);
                        j = b[0];
                    } while (248 <= j);   // Keep all 62 characters equally likely.
                    // 0 to 9 become digits, 10 to 35 become 'A' to 'Z', and 36 to 61 become 'a' to
                    // 'z'. Examples: a byte of 75 gives 13, which is 'D'; a byte of 40 gives 'e'.
                    j %= 62;
                    if (10 > j) {
                        s += ((char)('0' + j)).ToString();
                        continue;
                    }
                    if (36 > j) {
                        s += ((char)('A' + j - 10)).ToString();
                        continue;
                    }
                    s += ((char)('a' + j - 36)).ToString();
                }
            }
            txtBody.Paste(s);
        }

        private void menuToolsQuickCrypt_Click(object sender, System.EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;
            string s;
            // Text that starts with either prefix is decrypted and anything else is encrypted, so
            // repeated use toggles between the two forms.
            if (txtBody.Text.StartsWith(encryption_prefix) || txtBody.Text.StartsWith(encryption_prefix2)) {
                s = Decrypt(txtBody.Text);
            } else {
                s = Encrypt(txtBody.Text);
            }
            if (null == s) {
                return;
            }
            // The whole text is replaced through a paste of the full selection, and the caret then
            // goes to the start.
            txtBody.SelectAll();
            txtBody.Paste(s);
            txtBody.SelectionStart = 0;
        }

        private void menuToolsASCII_Click(object sender, System.EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;
            int i;
            string s = txtBody.Text;
            int l = txtBody.Text.Length;
            // Starts after the current selection so that repeated use steps through each non-ASCII
            // character in turn; code points above 127 count.
            i = txtBody.SelectionStart + txtBody.SelectionLength; // Start from current position
            for (;i < l;i++) {
                if (127 < s[i]) {
                    break;
                }
            }
            if (i == l) {
                Messagebox_Class.Messagebox.Show("No non-ASCII characters found!");
                return;
            }
            SelectScroll(i,1);
        }

        /// <summary>
        /// Line offsets are counted assuming each line ends in two characters, CR and LF. Example:
        /// for the lines "ab" and "abcd", i becomes 4 and then 10. The second line is longer, so
        /// the caret goes to 8, the end of "abcd". A strict comparison keeps the first of two
        /// equally long lines.
        /// </summary>
        private void menuToolsLong_Click(object sender, System.EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;
            int j;
            string[] sa = txtBody.Lines;
            int l = sa.Length;
            int oldSize = 0;
            int insertionpoint = 2;     // No line holds a character: the start, after the - 2 below.
            int i = 0;
            for (j = 0;j < l;j++) {
                int size = sa[j].Length;
                i += size + 2;
                if (oldSize < size) {
                    oldSize = size;
                    insertionpoint = i;
                }
            }
            SelectScroll(insertionpoint - 2,0); // Don't select \r\n
        }

        private void menuToolsBlank_Click(object sender, System.EventArgs e) {
            RememberCaretPosition();
            // Searches from the caret and replaces the first blank found with a four-character
            // \xNN escape, for example "\xA0", which is then selected so it can be seen.
            int i = Ctrl(txtBody.Text,txtBody.SelectionStart);
            if (0 > i) {
                RestoreCaretPosition();
                Messagebox_Class.Messagebox.Show("No ANSI Blank found!");
                return;
            }
            txtBody.Select(i,1);
            int c = txtBody.Text[i];
            string s = "\\x" + c.ToString("X2");
            txtBody.Paste(s);
            SelectScroll(i,4);
        }

        private void menuToolsCR_Click(object sender, System.EventArgs e) {
            RememberCaretPosition();
            string s = txtBody.Text;
            // Every line end is turned into LF first so that CR/LF pairs are not doubled. Example:
            // "a\rb\r\nc\n" becomes "a\nb\nc\n" and then "a\r\nb\r\nc\r\n".
            s = s.Replace("\r\n","\n");
            s = s.Replace("\r","\n");
            s = s.Replace("\n","\r\n");
            txtBody.SelectAll();
            txtBody.Paste(s);
            RestoreCaretPosition();
        }

        private void menuToolsLF_Click(object sender, System.EventArgs e) {
            RememberCaretPosition();
            string s = txtBody.Text;
            s = s.Replace("\r\n","\n");
            s = s.Replace("\r","\n");
            // LF mode also ends a non-empty text with a line feed.
            if (0 < s.Length && '\n' != s[s.Length - 1]) {
                s += '\n';
            }
            txtBody.SelectAll();
            txtBody.Paste(s);
            RestoreCaretPosition();
        }

        private void menuToolsDangle_Click(object sender, System.EventArgs e) {
            RememberCaretPosition();
            string s = txtBody.Text;
            // CRLF returns the first CR or LF that is not part of a CR/LF pair. That character is
            // replaced by the two visible characters \r or \n, which are then selected.
            int i = CRLF(s);
            if (0 > i) {
                RestoreCaretPosition();
                Messagebox_Class.Messagebox.Show("No Dangling CR or LF found!");
                return;
            }
            txtBody.Select(i,1);
            if ('\r' == s[i]) {
                s = @"\r";
            } else {
                s = @"\n";
            }
            txtBody.Paste(s);
            SelectScroll(i,2);
        }

        private void menuToolsWrap_Click(object sender, System.EventArgs e) {
            RememberCaretPosition();
            string s = txtBody.Text;
            for (int i = txtBody.GetLineFromCharIndex(txtBody.TextLength);0 < i;i--) {
                int n = txtBody.GetFirstCharIndexFromLine(i);
                if (' ' == s[n - 1]) {   // Avoid adding \r\n to the end of another line.
                    s = s.Insert(n,"\r\n");
                }
            }
            txtBody.SelectAll();
            txtBody.Paste(s);
            RestoreCaretPosition();
        }

        private void menuToolsUnwrap_Click(object sender, System.EventArgs e) {
            RememberCaretPosition();
            string s = txtBody.Text;
            // Undoes Hard Wrap by joining each line that ends in a space to the next one.
            s = s.Replace(" " + "\r\n"," ");
            txtBody.SelectAll();
            txtBody.Paste(s);
            RestoreCaretPosition();
        }

        private void menuToolsTrim_Click(object sender, System.EventArgs e) {
            RememberCaretPosition();
            string s = txtBody.Text;
            // The double-space pattern runs first, so up to three trailing spaces are removed from
            // each line: "a   \r\n" becomes "a \r\n" and then "a\r\n". The first line has no CR/LF
            // before it, so its leading spaces stay.
            s = s.Replace("  " + "\r\n","\r\n");
            s = s.Replace(" " + "\r\n","\r\n");
            s = s.Replace("\r\n" + "   ","\r\n");
            s = s.Replace("\r\n" + " ","\r\n");
            txtBody.SelectAll();
            txtBody.Paste(s);
            RestoreCaretPosition();
        }

        private void menuToolsCommandLine_Click(object sender, System.EventArgs e) {
            // Passing null shows the arguments only, without the error that would set errorlevel
            // to 2 and exit.
            DisplayArguments(System.Environment.GetCommandLineArgs(),null);
        }

        private void menuToolsBackup0_Click(object sender, System.EventArgs e) {
            // The number is how many numbered copies FileSave keeps: 0 keeps none and 3 keeps .1
            // to .3.
            Backup = 0;
        }

        private void menuToolsBackup1_Click(object sender, System.EventArgs e) {
            Backup = 1;
        }

        private void menuToolsBackup2_Click(object sender, System.EventArgs e) {
            Backup = 2;
        }

        private void menuToolsBackup3_Click(object sender, System.EventArgs e) {
            Backup = 3;
        }
    #endregion Tools_Sub_Menu Handlers
    #region Format_Sub_Menu Handlers
        //------------------------------------------------------------------------------
        //  Format_Sub_Menu Handlers
        //------------------------------------------------------------------------------
        private void menuFormatWordWrap_Click(object sender, System.EventArgs e) {
            // The caret is saved because changing the wrap mode re-flows the lines; SelectScroll
            // then brings it back into view with nothing selected.
            int saveIndex = txtBody.SelectionStart;
            WordWrap = !menuFormatWordWrap.Checked;
            txtBody.DeselectAll();
            SelectScroll(saveIndex,0);
        }

        private void menuFormatFont_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.FontDialog fontDialog = new System.Windows.Forms.FontDialog();
            fontDialog.Font = CurrentFont;
            fontDialog.FontMustExist = true;
            fontDialog.ShowEffects = false;
            fontDialog.AllowScriptChange = false;
            fontDialog.AllowSimulations = false;
            fontDialog.AllowVectorFonts = false;
            fontDialog.AllowVerticalFonts = false;
            // Cancelling leaves the font unchanged; on OK the CurrentFont setter applies the new
            // font and stores it.
            if (System.Windows.Forms.DialogResult.Cancel == fontDialog.ShowDialog(this)) {
                return;
            }
            CurrentFont = fontDialog.Font;
        }

        private void menuFormatFontColor_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            colorDialog.Color = FontColor;
            colorDialog.AnyColor = true;
            if (System.Windows.Forms.DialogResult.Cancel == colorDialog.ShowDialog(this)) {
                return;
            }
            FontColor = colorDialog.Color;
        }

        private void menuFormatColor_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            colorDialog.Color = BackgroundColor;
            colorDialog.AnyColor = true;
            if (System.Windows.Forms.DialogResult.Cancel == colorDialog.ShowDialog(this)) {
                return;
            }
            BackgroundColor = colorDialog.Color;
        }
    #endregion Format_Sub_Menu Handlers
    #region View_Sub_Menu Handlers
        //------------------------------------------------------------------------------
        //  View_Sub_Menu Handlers
        //------------------------------------------------------------------------------
        private void menuViewStatus_Click(object sender, System.EventArgs e) {
            // Each View handler flips the stored flag through its setter, which updates the menu
            // check and saves Settings. UpdateStatusBar then shows or hides the pane.
            IsStatusBarVisible = !menuViewStatus.Checked;
            UpdateStatusBar();
        }

        private void menuViewBefore_Click(object sender, System.EventArgs e) {
            DisplayBefore = !menuViewBefore.Checked;
            UpdateStatusBar();
        }

        private void menuViewLines_Click(object sender, System.EventArgs e) {
            DisplayLines = !menuViewLines.Checked;
            UpdateStatusBar();
        }

        private void menuViewEncoding_Click(object sender, System.EventArgs e) {
            DisplayEncoding = !menuViewEncoding.Checked;
        }
    #endregion View_Sub_Menu Handlers
    #region Help_Sub_Menu Handlers
        //------------------------------------------------------------------------------
        //  Help_Sub_Menu Handlers
        //------------------------------------------------------------------------------
        private void menuHelpOnline_Click(object sender,System.EventArgs e) {
            // ShellOpen adjusts the start info before Start so that the link opens with the
            // system's default handler.
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = CRYPTPAD_URL;
            ShellOpen(process.StartInfo);
            process.Start();
        }

        private void menuHelpLocal_Click(object sender,System.EventArgs e) {
            // If the local help file is missing, a short text file that names the online location
            // is written in its place, and that file is what gets opened.
            string s = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,"CryptPad.html");
            if (!System.IO.File.Exists(s)) {
                string[] lines = {
                    "Open online location ",
                    CRYPTPAD_URL,
                    " and save a local copy to ",
                    s
                };
                System.IO.File.WriteAllLines(s,lines);
            }
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = s;
            ShellOpen(process.StartInfo);
            process.Start();
        }

        //  Mono's Process.Start runs programs only: a URL or a document goes to the system's
        //  opener, xdg-open, as the Windows shell opens it.
        void ShellOpen(System.Diagnostics.ProcessStartInfo startInfo) {
            // Example: "/opt/app/CryptPad.html" becomes xdg-open with the quoted path as its
            // single argument, so a path with spaces stays one argument.
            if (System.PlatformID.Unix == System.Environment.OSVersion.Platform) {
                startInfo.Arguments = "\"" + startInfo.FileName + "\"";
                startInfo.FileName = "xdg-open";
            }
        }

        private void menuHelpAbout_Click(object sender, System.EventArgs e) {
            About about_Form = new About();
            about_Form.ShowDialog(this);
        }
    #endregion Help_Sub_Menu Handlers
#endregion Fox_Creator
#region Get_Set
        //------------------------------------------------------------------------------
        //  Get/Set
        //------------------------------------------------------------------------------
        int Backup {
            // Reads straight from Settings. The setter clears all four radio checks and then
            // checks one, so any value outside 1 to 3 shows as None.
            get {
                return Settings.Backup;
            }
            set {
                Settings.Backup = value;
                menuToolsBackup0.Checked = false;
                menuToolsBackup1.Checked = false;
                menuToolsBackup2.Checked = false;
                menuToolsBackup3.Checked = false;
                switch (value) {
                    case 1:
                        menuToolsBackup1.Checked = true;
                        break;
                    case 2:
                        menuToolsBackup2.Checked = true;
                        break;
                    case 3:
                        menuToolsBackup3.Checked = true;
                        break;
                    default:
                        menuToolsBackup0.Checked = true;
                        break;
                }
                Settings.Save();
            }
        }

        /// <summary>
        /// Each display property reads from Settings. Its setter stores the value, applies it to
        /// the text box through a chained assignment, and saves Settings at once.
        /// </summary>
        System.Drawing.Font CurrentFont {
            get {
                return Settings.CurrentFont;
            }
            set {
                txtBody.Font = Settings.CurrentFont = value;
                Settings.Save();
            }
        }

        System.Drawing.Color FontColor {
            get {
                return Settings.FontColor;
            }
            set {
                txtBody.ForeColor = Settings.FontColor = value;
                Settings.Save();
            }
        }

        System.Drawing.Color BackgroundColor {
            get {
                return Settings.BackColor;
            }
            set {
                txtBody.BackColor = Settings.BackColor = value;
                Settings.Save();
            }
        }

        public bool DisplayBefore {
            get {
                return Settings.DisplayBefore;
            }
            set {
                menuViewBefore.Checked = Settings.DisplayBefore = value;
                Settings.Save();
            }
        }

        public bool DisplayEncoding {
            get {
                return Settings.DisplayEncoding;
            }
            set {
                // Turning the encoding pane on also forces the whole status strip visible, because
                // UpdateStatusBar may have hidden it while every pane was off.
                menuViewEncoding.Checked = Settings.DisplayEncoding = value;
                Settings.Save();
                if (menuViewEncoding.Checked) {
                    statusStrip.Visible = true;
                    statusStripLabel4.Visible = true;
                    return;
                }
                statusStripLabel4.Visible = false;
            }
        }

        public bool DisplayLines {
            get {
                return Settings.DisplayLines;
            }
            set {
                menuViewLines.Checked = Settings.DisplayLines = value;
                Settings.Save();
            }
        }

        public bool IsStatusBarVisible {
            get {
                return Settings.IsStatusBarVisible;
            }
            set {
                menuViewStatus.Checked = Settings.IsStatusBarVisible = value;
                Settings.Save();
            }
        }

        public bool WordWrap {
            get {
                return Settings.WordWrap;
            }
            set {
                // The menu check, the text box and Settings all take the same value in one chained
                // assignment.
                menuFormatWordWrap.Checked = txtBody.WordWrap = Settings.WordWrap = value;
                Settings.Save();
            }
        }
#endregion Get_Set
#region FileOpen/FileSave
        //------------------------------------------------------------------------------
        //  FileOpen/FileSave
        //------------------------------------------------------------------------------
        void NewAll(bool clear_encrypt) {
            // Closes the current file, resets to a writable UTF-8 buffer without a BOM, clears the
            // text and sets an untitled title. ReadOnly is cleared before UpdateEncoding runs, and
            // the UTF-8 encoding is not null, so the buffer ends up writable even if it was in
            // binary view. Only clear_encrypt true forgets the key.
            if (clear_encrypt) {
                encryption_string = null;
                encryption_checksum = 0;
            }
            if (!(null == file_stream)) {
                file_stream.Close();
                file_stream = null;
            }
            ReadOnly = false;
            UpdateEncoding(Encode(Encodes.UTF_8_ASCII));
            txtBody.Clear();
            txtBody.SelectionStart = 0;
            Title(null);
        }

        /// <summary>
        /// Returns true when the file was not loaded; false means the text, encoding and title now
        /// describe the file. The steps are: refuse missing files and backups, open a writable or
        /// read-only handle, read with a given or detected encoding, fall back to ANSI, check for
        /// NUL bytes and UTF-16, then either clean up and decrypt the text or build a hex dump.
        /// </summary>
        bool FileOpen(bool binary_encoding,System.Text.Encoding use_encoding,string original_filename) {
            int i;
            string errorMsg;
            // Using the full path makes the title, the backup names built from file_stream.Name
            // and the stored name refer to one absolute location.
            string filename = Path.GetFullPath(original_filename);
            if (!File.Exists(filename)) {
                Messagebox_Class.Messagebox.Show("File does not exist!" + Environment.NewLine + Environment.NewLine + filename);
                return true;
            }
            string s = Path.GetExtension(filename);
            // Files ending in .1, .2 or .3 are backup copies that FileSave renames, so they cannot
            // be opened here.
            if (".1" == s || ".2" == s || ".3" == s) {
                Messagebox_Class.Messagebox.Show("Cannot open a backup file!" + Environment.NewLine + Environment.NewLine + filename);
                return true;
            }
            if (!ReadOnly) {
                errorMsg = null;
                try {
                    // A writable handle held for the whole session lets FileSave rewrite the file
                    // in place; FileShare.Read lets other programs only read it meanwhile.
                    file_stream = new FileStream(filename,FileMode.Open,FileAccess.ReadWrite,FileShare.Read);
                    backup = true;   // Only the first save (after user modifications) performs a backup.
                } catch (Exception errorException) {
                    errorMsg = errorException.Message;
                }
                if (!(null == errorMsg)) {
                    // Without a person to answer, recovery is not attempted and the open simply
                    // fails.
                    if (automation) {  // Don't attempt recovery opening readonly for automation.
                        return true;
                    }
                    errorMsg += " Open read-only?";
                    DialogResult dialogResult = Warning_Popup(errorMsg);
                    if (DialogResult.Cancel == dialogResult) {
                        return true;
                    }
                    ReadOnly = true;
                }
            }
            if (ReadOnly) {
                errorMsg = null;
                try {
                    // FileShare.ReadWrite lets this open succeed even while another program is
                    // writing the file.
                    file_stream = new FileStream(filename,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
                } catch (Exception errorException) {
                    errorMsg = errorException.Message;
                }
                if (!(null == errorMsg)) {
                    Messagebox_Class.Messagebox.Show(errorMsg);
                    return true;
                }
            }
            if (file_stream.Length > SI.ParseI32("2M")) {   // Edit files larger than this are slower?
                errorMsg = "File size is about " + SI.ToString(file_stream.Length) + "! While it may possible to edit a file of this size, it will be slow.";
                if (DialogResult.Cancel == Warning_Popup(errorMsg)) {
                    NewAll(false);
                    return true;
                }
            }
            StreamReader reader;
            // With no explicit encoding, the reader starts as UTF-8 that throws on invalid bytes
            // and lets a byte-order mark switch it to the matching UTF-16 or UTF-8. An explicit
            // encoding turns byte-order detection off.
            if (null == use_encoding) {
                reader = new StreamReader(file_stream,Encode(Encodes.UTF_8_ASCII),true);
            } else {
                reader = new StreamReader(file_stream,use_encoding,false);
            }
            Cursor.Current = Cursors.WaitCursor;
            errorMsg = null;
            // CurrentEncoding is read only after ReadToEnd, once any byte-order mark has been
            // seen.
            try {
                s = reader.ReadToEnd();
                UpdateEncoding(reader.CurrentEncoding);
            } catch {
                s = null;
            }
            // Bytes that are not valid UTF-8 make the read throw. The file is then read again from
            // the start as ANSI, which accepts any byte.
            if (null == s && 0 < file_stream.Position) {
                UpdateEncoding(Encode(Encodes.ANSI));
                file_stream.Position = 0;
                reader = new StreamReader(file_stream,saved_encoding);
                s = reader.ReadToEnd();
            }
            // Closing the reader closes file_stream as well, so that happens only for read-only
            // files. A writable handle must stay open for FileSave, so only the reader's buffer is
            // dropped.
            if (ReadOnly) {
                reader.Close();
            } else {
                reader.DiscardBufferedData();
            }
            byte[] bytes = null;
            if (binary_encoding) {
                // The text decoded as ANSI is turned back into its bytes for the dump, and the
                // Binary state then sets saved_encoding to null and makes the view read-only.
                bytes = saved_encoding.GetBytes(s);
                UpdateEncoding(Encode(Encodes.Binary));
            } else {
                // NUL characters in text read without an explicit encoding or BOM suggest UTF-16
                // without a BOM. An even byte count ending in LF then NUL tries little-endian, and
                // one ending in NUL then LF tries big-endian. Example: the bytes 41 00 0A 00 read
                // as UTF-8 hold NULs, end in 0A 00, and decode as little-endian UTF-16 to "A" plus
                // a newline.
                if (null == use_encoding && 0 == saved_encoding.GetPreamble().Length && 0 <= s.IndexOf("\0")) {
                    bytes = saved_encoding.GetBytes(s);
                    i = bytes.Length - 2;
                    if (Encodes.ANSI == saved_encoding_enum) {
                        saved_encoding_enum = Encodes.Binary;
                    }
                    // i is the byte count minus 2, so an even i means an even number of bytes,
                    // which UTF-16 requires.
                    if (0 == (i & 1)) {
                        if (10 == bytes[i] && 0 == bytes[i + 1]) {
                            if (TestEncode(Encode(Encodes.Unicode),bytes)) {
                                s = base_read_encodings[3].GetString(bytes);
                            }
                        } else if (0 == bytes[i] && 10 == bytes[i + 1]) {
                            if (TestEncode(Encode(Encodes.Unicode_Big_Endian),bytes)) {
                                 s = base_read_encodings[4].GetString(bytes);
                            }
                        }
                    }
                    // Only a file first read as ANSI is marked Binary, and it stays Binary if no
                    // UTF-16 test succeeded; UpdateEncoding then switches to the hex view below.
                    if (Encodes.Binary == saved_encoding_enum) {
                        UpdateEncoding(Encode(Encodes.Binary));
                    }
                }
            }
            // A non-null saved_encoding means the content is treated as text. The NUL check can
            // cancel the open, the dangling line-end check can fix line ends, the blank check only
            // reports, and Decrypt runs last on the cleaned text.
            if (!(null == saved_encoding)) {
                bytes = null;
                i = s.IndexOf("\0");
                if (0 <= i) {
                    string prompt = "NUL (zero value) character at index " + i + " found! Select \"OK\" to change all NUL to a space or \"Cancel\" to abort file open.";
                    if (DialogResult.Cancel == Warning_Popup(prompt)) {
                        NewAll(false);
                        return true;
                    }
                    // NUL is replaced here because the text box cannot hold it.
                    s = s.Replace("\0"," ");
                }
                i = CRLF(s);
                if (0 <= i) {
                    string prompt = "A dangling CR or LF character at index " + i + " found! Select \"OK\" to Force CR/LF or \"Cancel\" to ignore.";
                    // On OK every CR is removed and every LF becomes CR/LF. Example: "a\rb\n"
                    // becomes "ab\n" and then "ab\r\n".
                    if (!(DialogResult.Cancel == Warning_Popup(prompt))) {
                        s = s.Replace("\r","");
                        s = s.Replace("\n","\r\n");
                    }
                }
                i = Ctrl(s,0);
                if (0 <= i) {
                    Messagebox_Class.Messagebox.Show("ANSI Blank character at index " + i + " found!");
                }
                // Decrypt returns the text unchanged when it carries no valid encrypted header.
                s = Decrypt(s);
            } else {
                // Each dump line shows 16 bytes as hex, then the same bytes as characters. A short
                // last line is padded with three spaces per missing byte so the character column
                // stays aligned. Example: 20 bytes give one full line and a second line with 4 hex
                // bytes and 12 blank slots.
                s = null;
                Messagebox_Class.Messagebox.Show("Binary file displayed in hexadecimal and ASCII!");
                int l = bytes.Length;
                System.Text.StringBuilder sb = new System.Text.StringBuilder(l * 5);
                for (int j = 0;j < l;j += 16) {
                    for (i = 0;i < 16;i++) {
                        if (j + i < l) {
                            sb.AppendFormat("{0:X2}",bytes[j + i]);
                            // Every fourth byte except the last on a line is followed by a dot
                            // instead of a space, grouping the hex in fours.
                            if (i < 15 && i % 4 == 3) {
                                sb.Append("·");  // Separate every four bytes.
                            } else {
                                sb.Append(" ");
                            }
                        } else {
                            sb.Append("   ");
                        }
                    }
                    for (i = 0;i < 16;i++) {
                        if (j + i < l) {
                            // Bytes from 32 to 127 are shown as themselves and all others as a
                            // dot.
                            if (bytes[j + i] >= 32 && bytes[j + i] < 128) {
                                sb.Append((char)bytes[j + i]);
                            } else {
                                sb.Append("·");
                            }
                        } else {
                            sb.Append(" ");
                        }
                    }
                    sb.AppendLine();
                }
                s = sb.ToString();
            }
            txtBody.Text = s;
            txtBody.SelectionStart = 0;
            Title(filename);
            return false;
        }

        /// <summary>
        /// Returns true when the caller should use this encoding. A clean decode adopts it at once.
        /// A failed decode shows the error, and OK adopts the encoding anyway while Cancel keeps
        /// the one found first.
        /// </summary>
        bool TestEncode(System.Text.Encoding encoding,byte[] t) {
            string errorMsg = null;
            try {
                encoding.GetString(t);
                UpdateEncoding(encoding);
                return true;
            } catch (Exception errorException) {
                errorMsg = errorException.Message;
            }
            if (DialogResult.OK != Warning_Popup(errorMsg)) {
    //          Keep initally detected encoding.
                return false;
            }
    //      Keep User selected encoding even if it is wrong.
            UpdateEncoding(encoding);
            return true;
        }
        /// <summary>
        /// Relies on the enum values being indexes into base_write_encodings; Binary returns null.
        /// </summary>
        public System.Text.Encoding Encode(Encodes encode) {
            return base_write_encodings[(int)encode];
        }

        /// <summary>
        /// Also stores the file name, so Title(null) makes the buffer untitled. Example: a
        /// read-only encrypted notes.txt is titled "notes.txt - CryptPad (read-only) (Encrypted)".
        /// </summary>
        void Title(string filename) {
            current_file_name = filename;
            menuFileReOpen.Enabled = (null != filename);
            this.Text = (null == current_file_name ? "Untitled" : Path.GetFileName(filename)) + " - "
                + this.Name
                + (ReadOnly ? " (read-only)" : "")
                + (0 < encryption_checksum ? " (Encrypted)" : "")
            ;
            UpdateStatusBar();
        }

        /// <summary>
        /// The order is fixed by three things: base_write_encodings and encodings are indexed by
        /// these values, and UpdateEncoding adds 1 to go from a form without a BOM to the same form
        /// with one, so each BOM variant must directly follow its plain one.
        /// </summary>
        public enum Encodes {
            Binary = 0,
            ANSI = 1,
            UTF_8_ASCII = 2,
            Unicode_UTF_8 = 3,
            Unicode = 4,
            Unicode_BOM = 5,
            Unicode_Big_Endian = 6,
            Unicode_Big_Endian_BOM = 7
        }

        /// <summary>
        /// Accepts two layouts. The new one is prefix2, the checksum of everything after it as
        /// eight hex digits, the key checksum as eight hex digits, then the body; 5 + 8 + 8 gives
        /// the minimum length of 21. The old one is the short prefix, the key checksum, then the
        /// body, at least 12 characters. Any header error returns the text unchanged with the key
        /// cleared.
        /// </summary>
        string Decrypt(string s) {
            bool two;
            if (s.StartsWith(encryption_prefix2) && 21 <= s.Length) {
                two = true;
            } else if (s.StartsWith(encryption_prefix) && 12 <= s.Length) {
                two = false;
            } else {
                encryption_string = null;
                encryption_checksum = 0;
                return s;
            }
            StringBuilder sb;
            int l;
            if (two) {
                uint individual_checksum = 0;
                // The header checksum has to be eight upper-case hex digits, or the text is
                // treated as plain.
                if (Checksum(s.Substring(5,8),out individual_checksum)) {
                    encryption_string = null;
                    encryption_checksum = 0;
                    return s;
                }
                l = s.Length;
                uint cumulative_checksum = 0;
                // Rotates left by one bit and then XORs each character, over the key checksum and
                // the body. Example: 'A' (0x41) gives 0x41; 'B' (0x42) then rotates that to 0x82
                // and XORs to 0xC0. Encrypt computes the same value over the same characters.
                for (int i = 13;i < l;i++) {
                    uint c = 0;
                    if (0 < (0x80000000 & cumulative_checksum)) {
                        c = 1;
                    }
                    cumulative_checksum <<= 1;
                    cumulative_checksum |= c;
                    cumulative_checksum ^= s[i];
                }
                if (individual_checksum != cumulative_checksum) {
                    Messagebox_Class.Messagebox.Show("Encrypted data corruption found!");
                    encryption_string = null;
                    encryption_checksum = 0;
                    return s;
                }
                sb = new StringBuilder(s.Substring(21));
            } else {
                sb = new StringBuilder(s.Substring(12));
            }
            // The key checksum is parsed straight into the field before the Encryption dialog
            // opens.
            if (Checksum(s.Substring(two ? 13 : 4,8),out encryption_checksum)) {
                encryption_string = null;
                encryption_checksum = 0;
                return s;
            }
            // If no key is set after the dialog, the text stays encrypted on screen.
            Encryption();
            if (null == encryption_string) {
                return s;
            }
            l = sb.Length;
            // Reverses Encrypt's shift within the 95 printable characters from space to '~', and
            // leaves every other character, such as line ends and tabs, as it is. Adding 95 before
            // the modulo keeps the value from going negative. Example: 'i' (105) with E = 40 gives
            // (105 − 32 − 40 + 95) % 95 = 33, which is 'A'.
            for (int i = 0;i < l;i++) {
                int c = sb[i];
                if (isASCII((char)c)) {
                    c = ' ' + (c - ' ' - E(i) + '~' - ' ' + 1) % ('~' - ' ' + 1);
                    sb[i] = (char)c;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns true on failure. The text must parse as hex and also match its own eight-digit
        /// upper-case form: "0000ABCD" passes, while "0000abcd" and "ABCD" fail.
        /// </summary>
        bool Checksum(string s,out uint checksum) {
            if (!uint.TryParse(s,System.Globalization.NumberStyles.HexNumber,System.Globalization.CultureInfo.InvariantCulture,out checksum)) {
                return true;
            }
            string c = checksum.ToString("X8");
            if (s != c) {
                return true;
            }
            return false;
        }           

        /// <summary>
        /// Returns true when cancelled or when the file cannot be opened, and otherwise returns
        /// FileSave's result. The default filter is 8, Encrypted documents, when a key is loaded,
        /// and 9, Text Documents, otherwise.
        /// </summary>
        bool FileSaveAs() {
            bool ret = false;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = current_file_name;
            saveFileDialog.InitialDirectory = System.Environment.CurrentDirectory;
            saveFileDialog.Filter ="ANSI encoding (*.*)|*.*|" +
                "UTF-8 (ASCII) encoding (*.*)|*.*|" +
                "Unicode (UTF-8) encoding (*.*)|*.*|" +
                "Unicode encoding (*.*)|*.*|" +
                "Unicode (BOM) encoding (*.*)|*.*|" +
                "Unicode (Big-Endian) encoding (*.*)|*.*|" +
                "Unicode (Big-Endian BOM) encoding (*.*)|*.*|" +
                "Encrypted documents (*.safe)|*.safe|" +
                "Text Documents (*.txt)|*.txt|" +
                "All documents (*.safe, *.txt)|*.safe;*.txt|" +
                "All Files (*.*)|*.*"
            ;
            int limit = base_write_encodings.Length;  // automatically accounts for currently added file types.
            if (null == encryption_string) {
                limit++;
            }
            saveFileDialog.FilterIndex = limit;
            if (System.Windows.Forms.DialogResult.Cancel == saveFileDialog.ShowDialog()) {
                return true;
            }

        // Map Windows file-types to CryptPad encodes and readonly settings.
            if (base_write_encodings.Length > saveFileDialog.FilterIndex) {
                UpdateEncoding(base_write_encodings[saveFileDialog.FilterIndex]);
            }
            if (!(null == file_stream)) {
                file_stream.Close();
            }
            System.Environment.CurrentDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
            try {
                // OpenOrCreate keeps any existing content. FileSave then either rotates backups or
                // empties the file before writing.
                file_stream = new FileStream(saveFileDialog.FileName,FileMode.OpenOrCreate,FileAccess.ReadWrite,FileShare.Read);
            } catch (Exception errorException) {
                Messagebox_Class.Messagebox.Show(errorException.Message);
                ret = true;
            }
            if (ret) {
                return true;
            }
            ReadOnly = false;
            Title(saveFileDialog.FileName);
            backup = true;   // Only the first save (after user modifications) performs a backup.
            // backup is set on both sides of the save: the first makes this save rotate backups of
            // an existing target, and the second makes the next ordinary save rotate them again.
            bool ret2 = FileSave();
            backup = true;   // Only the first save (after user modifications) performs a backup.
            return ret2;
        }

        /// <summary>
        /// Returns true when nothing was written. It adds a final line end, encrypts when a key is
        /// set, encodes, falls back from strict ANSI to lossy ANSI if the user agrees, then rotates
        /// backups or empties the file and writes the new content through the held handle.
        /// </summary>
        bool FileSave() {
            if (null == current_file_name) {
                return FileSaveAs();
            }
            Cursor.Current = Cursors.WaitCursor;
            string text_area_output = txtBody.Text;
            // Example: "abc" is saved as "abc\r\n", while text already ending in a line feed is
            // saved as it is.
            if (0 < text_area_output.Length && '\n' != text_area_output[text_area_output.Length - 1]) {
                text_area_output += "\r\n";
            }
            // Encryption comes after the line end is added, so the saved line end stays outside
            // the shifted range and the text keeps its line structure.
            if (!(null == encryption_string)) {
                text_area_output = Encrypt(text_area_output);
            }
            // A binary view has no text encoding of its own, so ANSI is used.
            if (null == saved_encoding) {
                saved_encoding = Encode(Encodes.ANSI);
            }
            string errorMsg = null;
            byte[] bytes = null;
            try {
                // The strict encodings throw here, before anything touches the file, when a
                // character cannot be represented.
                bytes = saved_encoding.GetBytes(text_area_output);
            } catch (Exception errorException) {
                errorMsg = errorException.Message;
            }
            if (!(null == errorMsg)) {
                if (Encodes.ANSI != saved_encoding_enum) {
                    Messagebox_Class.Messagebox.Show(errorMsg + "\n" + "Unexpected Encoding Error!");
                    return true;
                }
                if (!automation && DialogResult.Cancel == Warning_Popup(errorMsg
                    + "\n\n"
                    + "This file appears to contain characters in Unicode format "
                    + "which may be lost if you save this file as an ANSI encoded text "
                    + "file. To keep the Unicode information, click Cancel below and then select one of the Unicode options under "
                    + "\"File, Force Encoding\" or from the \"File, SaveAs, Save as Type\" "
                    + "dropdown list." + Environment.NewLine + Environment.NewLine
                    + "Continue anyway?")) {
                    return true;
                }
                // The default encoding replaces characters it cannot represent instead of
                // throwing, so the second attempt succeeds except for unexpected errors.
                UpdateEncoding(Encoding.Default);
                Cursor.Current = Cursors.WaitCursor;
                errorMsg = null;
                try {
                    bytes = saved_encoding.GetBytes(text_area_output);
                } catch (Exception errorException) {
                    errorMsg = errorException.Message;
                }
                if (!(null == errorMsg)) {
                    Messagebox_Class.Messagebox.Show(errorMsg + "\n" + "Unexpected Error!");
                    return true;
                }
                // The text box is reloaded with exactly what will be written, so characters lost
                // by ANSI show up at once.
                text_area_output = saved_encoding.GetString(bytes);
                txtBody.Text = text_area_output;
                txtBody.SelectionStart = 0;
            }
            // Example with Backup set to 3: .2 is renamed to .3 and .1 to .2, then the handle is
            // closed, the file itself becomes .1, and a new empty file is opened under the
            // original name.
            if (backup && 0 < Backup) {
                backup = false;
                string fn = file_stream.Name;
                for (int i = Backup;1 < i;i--) {
                    Rename(fn + "." + (i - 1),fn + "." + i);
                }
                file_stream.Close();
                Rename(fn,fn + ".1");
                file_stream = new FileStream(fn,FileMode.OpenOrCreate,FileAccess.ReadWrite,FileShare.Read);
            } else {
                // Rewinding to zero and truncating lets StreamWriter write the encoding's
                // byte-order mark, which it adds only at the start of a stream, and removes old
                // bytes beyond the new content.
                file_stream.Seek(0,SeekOrigin.Begin);
                file_stream.SetLength(0);
            }
            // The writer is flushed but not closed, because closing it would also close
            // file_stream, which later saves still need.
            StreamWriter writer = new StreamWriter(file_stream,saved_encoding);
            writer.Write(text_area_output); // WriteLine adds extra \r\n when it already exists.
            writer.Flush();
            txtBody.Modified = false;
            errorlevel = 0;
            return false;
        }

        /// <summary>
        /// Missing sources are skipped quietly, so rotation works when there are fewer backups than
        /// the setting allows. Any existing target is deleted first, and a failure to delete or
        /// move is reported without stopping the save.
        /// </summary>
        void Rename(string source,string destination) {
            if (!File.Exists(source)) {
                return;
            }
            if (File.Exists(destination)) {
                try {
                    File.Delete(destination);
                } catch (Exception errorException) {
                    Messagebox_Class.Messagebox.Show("Error replacing " + destination + Environment.NewLine + Environment.NewLine + errorException.Message);
                    return;
                }
            }
            try {
                File.Move(source,destination);
            } catch (Exception errorException) {
                Messagebox_Class.Messagebox.Show("Error moving " + source + Environment.NewLine + Environment.NewLine + errorException.Message);
            }
        }

        /// <summary>
        /// Without a key it asks for one and returns the text unchanged if none is given. The
        /// result is prefix2, the checksum, the key checksum, then the shifted body, which is the
        /// layout Decrypt reads.
        /// </summary>
        string Encrypt(string s) {
            if (null == encryption_string
                && (System.Windows.Forms.DialogResult.Cancel == Encryption() || null == encryption_string)
            ) {
                return s;
            }
            StringBuilder sb = new StringBuilder(s);
            int l = sb.Length;
            for (int i = 0;i < l;i++) {
                int c = sb[i];
                if (isASCII((char)c)) {
                    // Shifts printable ASCII within the 95 characters from space to '~'. Example:
                    // 'A' (65) with E = 40 gives 32 + (33 + 40) % 95 = 105, which is 'i'.
                    c = ' ' + (c - ' ' + E(i)) % ('~' - ' ' + 1);
                    sb[i] = (char)c;
                }
            }
            // The checksum below also covers these eight key-checksum digits, matching Decrypt,
            // which starts its sum just after prefix2 and the stored checksum.
            s = encryption_checksum.ToString("X8") + sb.ToString();
            l = s.Length;
            uint cumulative_checksum = 0;
            for (int i = 0;i < l;i++) {
                uint c = 0;
                if (0 < (0x80000000 & cumulative_checksum)) {
                    c = 1;
                }
                cumulative_checksum <<= 1;
                cumulative_checksum |= c;
                cumulative_checksum ^= s[i];
            }
            return encryption_prefix2 + cumulative_checksum.ToString("X8") + s;
        }

        /// <summary>
        /// Returns the shift for position i, always 0 to 94. Example: key "ab", random_seed 0, i =
        /// 3 gives ('b' = 98 + 3) % 95 = 6.
        /// </summary>
        int E(int i) {
            return (encryption_string[i % encryption_string.Length] + i + i * this.random_seed) % ('~' - ' ' + 1);
        }

        /// <summary>
        /// Any key or checksum changes are made by the Encryption dialog, not here; callers read
        /// encryption_string afterwards to see whether a key was set.
        /// </summary>
        DialogResult Encryption() {
            Encryption encryption_Form = new Encryption();
            return encryption_Form.ShowDialog(this);
        }

        /// <summary>
        /// Returns true when the caller must stop: the user chose Cancel or the save failed. A
        /// read-only document never needs saving, so its modified flag is simply cleared. In
        /// automation the answer is always Yes, so scripts save without a prompt.
        /// </summary>
        bool DiscardChanges() {
            if (ReadOnly) {
                txtBody.Modified = false;
                return false;
            }
            if (txtBody.Modified) {
                System.Windows.Forms.DialogResult dialogResult;
                if (automation) {
                    dialogResult = System.Windows.Forms.DialogResult.Yes;   // Always save in automation mode
                } else {
                    dialogResult = Messagebox_Class.Messagebox.Show("Save " + current_file_name + "?",null,MessageBoxButtons.YesNoCancel);
                }
                switch (dialogResult) {
                    case DialogResult.Yes:
                        if (FileSave()) {
                            return true;
                        }
                        break;
                    case DialogResult.Cancel:
                        return true;
                    case DialogResult.No:
                        break;
                }
                txtBody.Modified = false;
            }
            return false;
        }
    #endregion FileOpen/FileSave
#region StatusBar
        //------------------------------------------------------------------------------
        //  StatusBar
        //------------------------------------------------------------------------------
        void UpdateStatusBar() {
            // The strip is shown when at least one pane is on; each pane is shown and filled from
            // the current caret position and text.
            bool visible = false;
            if (DisplayEncoding) {
                visible = true;
            }
            int index = txtBody.SelectionStart;
            if (IsStatusBarVisible) {
                visible = true;
                statusStripLabel1.Visible = true;
                int line = txtBody.GetLineFromCharIndex(index);
                // Both numbers are shown starting at 1. Example: a caret at index 12 on the second
                // line, which starts at index 10, shows "Line: 2 Char: 3".
                int column = index - txtBody.GetFirstCharIndexFromLine(line);
                line++;
                column++;
                statusStripLabel1.Text = "Line: " + line.ToString("N0") + " Char: " + column.ToString("N0");
            } else {
                statusStripLabel1.Visible = false;
            }
            if (DisplayBefore) {
                visible = true;
                statusStripLabel2.Visible = true;
                // Counts characters before and after the caret. Example: a caret at 5 in a text of
                // 8 characters shows "Before: 5 After: 3".
                statusStripLabel2.Text = "Before: " + (index).ToString("N0") + " After: " + (txtBody.TextLength - index).ToString("N0");
            } else {
                statusStripLabel2.Visible = false;
            }
            if (DisplayLines) {
                visible = true;
                statusStripLabel3.Visible = true;
                statusStripLabel3.Text = "Lines: " + txtBody.Lines.Length.ToString("N0") + " Chars: " + (txtBody.TextLength).ToString("N0");
            } else {
                statusStripLabel3.Visible = false;
            }
            statusStrip.Visible = visible;
        }

        /// <summary>
        /// Stores the encoding and works out its Encodes value from the code page plus whether it
        /// writes a preamble, then enables every ReOpen and Force item except the one that matches
        /// the current encoding. A null encoding means Binary and makes the document read-only.
        /// </summary>
        void UpdateEncoding(Encoding new_encoding) {
            menuFileReOpenBinary.Enabled = true;
            menuFileReOpenANSI.Enabled = true;
            menuFileReOpenUTF8.Enabled = true;
            menuFileReOpenUnicode.Enabled = true;
            menuFileReOpenUnicodeBE.Enabled = true;
            saved_encoding = new_encoding;
            if (null == saved_encoding) {
                menuFileReOpenBinary.Enabled = false;
                saved_encoding_enum = Encodes.Binary;
                ReadOnly = true;
            } else {
                // Any code page other than the two UTF-16 ones and UTF-8 is treated as ANSI.
                switch (saved_encoding.CodePage) {
                    case 1200:  // Unicode
                        menuFileReOpenUnicode.Enabled = false;
                        saved_encoding_enum = Encodes.Unicode;
                        break;
                    case 1201:  // Unicode Big-Endian
                        menuFileReOpenUnicodeBE.Enabled = false;
                        saved_encoding_enum = Encodes.Unicode_Big_Endian;
                        break;
                    case 65001:  // UTF-8
                        menuFileReOpenUTF8.Enabled = false;
                        saved_encoding_enum = Encodes.UTF_8_ASCII;
                        break;
                    default:  // Assume ANSI
                        menuFileReOpenANSI.Enabled = false;
                        saved_encoding_enum = Encodes.ANSI;
                        break;
                }
                // Relies on each BOM variant directly following its plain form in Encodes.
                // Example: UTF-8 with a preamble starts as UTF_8_ASCII and becomes Unicode_UTF_8.
                if (0 < saved_encoding.GetPreamble().Length) {
                    saved_encoding_enum++;
                }
            }
            menuFileForceANSI.Enabled =             (Encodes.ANSI != saved_encoding_enum);
            menuFileForceASCII.Enabled =            (Encodes.UTF_8_ASCII != saved_encoding_enum);
            menuFileForceUTF8.Enabled =             (Encodes.Unicode_UTF_8 != saved_encoding_enum);
            menuFileForceUnicode.Enabled =          (Encodes.Unicode != saved_encoding_enum);
            menuFileForceUnicodeBOM.Enabled =       (Encodes.Unicode_BOM != saved_encoding_enum);
            menuFileForceUnicodeBE.Enabled =        (Encodes.Unicode_Big_Endian != saved_encoding_enum);
            menuFileForceUnicodeBEBOM.Enabled =     (Encodes.Unicode_Big_Endian_BOM != saved_encoding_enum);
            // For ANSI the encoding's own header name is shown rather than the generic list entry.
            if (Encodes.ANSI == saved_encoding_enum) {
                statusStripLabel4.Text = saved_encoding.HeaderName;
                return;
            }
            statusStripLabel4.Text = encodings[(int)saved_encoding_enum];
        }

        /// <summary>
        /// Returns OK or Cancel; callers go on only with OK.
        /// </summary>
        public DialogResult Warning_Popup(string s) {
            return Messagebox_Class.Messagebox.Show(s,null,MessageBoxButtons.OKCancel);
        }
#endregion StatusBar
#region Find/Replace
        //------------------------------------------------------------------------------
        //  Find/Replace
        //------------------------------------------------------------------------------

        public void Position(Form dialog) {
            // Centres the dialog over the form and keeps it inside the screen's working area
            // horizontally. It then moves the dialog out of a band three font heights above and
            // below the caret, below the band if the band begins above the dialog's top edge and
            // above it otherwise. Example: p = 48 and caret Y = 400 against a dialog at Top 380
            // overlap; 352 < 380, so Top becomes 448.
            dialog.Left = this.Left + (this.Width - dialog.Width) / 2;
            int r = Screen.GetWorkingArea(this).Right;
            if (0 > dialog.Left) {
                dialog.Left = 0;
            } else if (r < dialog.Right) {
                dialog.Left -= dialog.Right - r;
            }
            dialog.Top = this.Top + (this.Height - dialog.Height) / 2;
            int y = txtBody.PointToScreen(txtBody.GetPositionFromCharIndex(txtBody.SelectionStart)).Y;
            int p = txtBody.Font.Height * 3;
            if (y + p > dialog.Top && y - p < dialog.Bottom) {
                if (y - p < dialog.Bottom - dialog.Height) {
                    dialog.Top = y + p;
                    return;
                }
                dialog.Top = y - p - dialog.Height;
            }
        }

        /// <summary>
        /// Searches forward from the end of the selection, so the current match is not found again,
        /// or backward from the character before the selection. With a regex, the RightToLeft twin
        /// handles the backward case. A plain search unescapes the text and honours
        /// checkBoxMatchCase.
        /// </summary>
        public void FindNext(bool next) {
            if (null == find_string) {
                menuEditFind_Click(null,null);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            Match m;
            int i = txtBody.SelectionStart;
            if (null != find_regex) {
                if (next) {
                    m = find_regex.Match(txtBody.Text,i + txtBody.SelectionLength);
                } else {
                    m = findr_regex.Match(txtBody.Text,i);
                }
                if (m.Success) {
                    // A zero-length match would select nothing and never advance, so it is
                    // reported as a pattern problem.
                    if (0 == m.Groups[0].Value.Length) {
                        Messagebox_Class.Messagebox.Show("Incorrect or incomplete Regex pattern:\r\n\r\n\"" + find_string + "\"!");
                        return;
                    }
                    SelectScroll(m.Groups[0].Index,m.Groups[0].Value.Length);
                    return;
                }
                NotFound();
                return;
            }
            string te = Unescape(find_string);
            StringComparison stringComparison;
            if (checkBoxMatchCase) {
                stringComparison = StringComparison.CurrentCulture;
            } else {
                stringComparison = StringComparison.CurrentCultureIgnoreCase;
            }
            if (next) {
    //          Do not allow the find to equal a part of a previous find.
                i += txtBody.SelectionLength;
                i = txtBody.Text.IndexOf(te,i,stringComparison);
            } else {
                // Starting one character before the selection makes Find Previous skip the current
                // match; at index 0 nothing is left to search.
                i--;  // Start at previous char.
                if (0 <= i) {
                    i = txtBody.Text.LastIndexOf(te,i,stringComparison);
                }
            }
            if (0 > i) {    // Not Found?
                NotFound();
                return;
            }
            SelectScroll(i,te.Length);
        }

        public void NotFound() {
            Messagebox_Class.Messagebox.Show("Cannot find \"" + find_string + "\"!");
        }

        /// <summary>
        /// True only for space through '~', the 95 characters that Encrypt and Decrypt shift and
        /// Transpose accepts.
        /// </summary>
        public bool isASCII(char chr) {
            if (' ' <= chr && '~' >= chr) {
                return true;
            }
            return false;
        }
#endregion Find/Replace
#region Read_Only
    //------------------------------------------------------------------------------
    //  Read_Only
    //------------------------------------------------------------------------------
        bool read_only;
        /// <summary>
        /// Besides the text box, this turns off every menu item that could change or save the
        /// document. menuEdit_Popup applies finer rules whenever the Edit menu opens.
        /// </summary>
        public bool ReadOnly {
            get {
                return read_only;
            }
            set {
                txtBody.ReadOnly = read_only = value;
                menuFileSave.Enabled            = !read_only;
                menuFileForce.Enabled           = !read_only;
                menuFileEncryption.Enabled      = !read_only;
                menuEditUndo.Enabled            = !read_only;
                menuEditCut.Enabled             = !read_only;
                menuEditPaste.Enabled           = !read_only;
                menuEditDelete.Enabled          = !read_only;
                menuEditUppercase.Enabled       = !read_only;
                menuEditLowercase.Enabled       = !read_only;
                menuEditCapitalize.Enabled      = !read_only;
                menuEditTranspose.Enabled       = !read_only;
                menuEditReplace.Enabled         = !read_only;
                menuEditTimeDate.Enabled        = !read_only;
                menuToolsPassword.Enabled       = !read_only;
                menuToolsQuickCrypt.Enabled     = !read_only;
                menuToolsCR.Enabled             = !read_only;
                menuToolsLF.Enabled             = !read_only;
                menuToolsDangle.Enabled         = !read_only;
                menuToolsCtrl.Enabled           = !read_only;
                menuToolsTrim.Enabled           = !read_only;
                menuToolsWrap.Enabled           = !read_only;
                menuToolsUnwrap.Enabled         = !read_only;
            }
        }
#endregion Read_Only
#region Helpers
        //------------------------------------------------------------------------------
        //  Helpers
        //------------------------------------------------------------------------------

        int CRLF(string s) {
            // Returns the index of the first CR or LF that is not part of a CR/LF pair, or -1 if
            // there is none. The loop goes from pair to pair while each LF comes two places after
            // the CR searched from the same point. Example: in "a\r\nb\n" the pair at 1 passes,
            // the next search finds no CR and an LF at 4, and 4 is returned. In "a\rb" no LF
            // exists, so the CR at 1 is returned.
            int clf = 0;
            int cr;
            do {
                cr = s.IndexOf('\r',clf);
                clf = s.IndexOf('\n',clf);
                if (clf == cr) {
                    return clf;
                }
                clf++;
            } while (0 <= cr && clf == cr + 2);
            if (0 > cr) {   //  No '\r' found
                return clf - 1;
            }
            if (0 < clf && cr >= clf) {
                return clf - 1;
            }
            return cr;
        }

        /// <summary>
        /// Returns the index of the first character from i onward whose code is in the listed set,
        /// or -1 if there is none.
        /// </summary>
        int Ctrl(string s,int i) {
            for (;i < s.Length;i++) {
                int c = s[i];
                switch (c) {
                    case 1:
                    case 28:    // 0x1C
                    case 29:    // 0x1D
                    case 30:    // 0x1E
                    case 31:    // 0x1F
                    case 129:   // 0x81
                    case 141:   // 0x8D
                    case 143:   // 0x8F
                    case 144:   // 0x90
                    case 157:   // 0x9D
                    case 160:   // 0xA0
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Puts the caret on the target and then two lines further down, scrolling at each step, so
        /// the match is not left on the bottom edge of the view. Only then is the requested range
        /// selected.
        /// </summary>
        public void SelectScroll(int index,int length) {
            txtBody.Select(index,0);
            txtBody.ScrollToCaret();
            int linenow = txtBody.GetLineFromCharIndex(index);
            int linelast = txtBody.GetLineFromCharIndex(txtBody.TextLength);
            linenow += 2;   // Need to see
            if (linenow > linelast) {
                linenow = linelast;
            }
            int i = txtBody.GetFirstCharIndexFromLine(linenow);
            txtBody.Select(i,0);
            txtBody.ScrollToCaret();
            txtBody.Select(index,length);
            UpdateStatusBar();  // Selections don't end up calling this.
        }

        /// <summary>
        /// Stores the caret's line, its column in that line and its pixel height on screen, so a
        /// whole-text replacement can bring the view back to where it was.
        /// </summary>
        public void RememberCaretPosition() {
            int i = txtBody.SelectionStart;
            remember_start.startpoint = txtBody.GetPositionFromCharIndex(i).Y;
            remember_start.startline = txtBody.GetLineFromCharIndex(i);
            remember_start.startcol = i - txtBody.GetFirstCharIndexFromLine(remember_start.startline);
        }

        public void RestoreCaretPosition() {
            int length = txtBody.Text.Length;
            int linenow = txtBody.GetLineFromCharIndex(length);
            // The remembered line is clamped to the last line, and the column to the text length,
            // in case the edit made the text shorter.
            if (linenow < remember_start.startline) {
                remember_start.startline = linenow;
            }
            int i = txtBody.GetFirstCharIndexFromLine(remember_start.startline);
            i += remember_start.startcol;
            if (length < i) {
                i = length;
            }
            // Scrolls to the start of each line from the remembered one upwards until the target
            // character is at or below its old screen height, which rebuilds the earlier scroll
            // position.
            for (linenow = remember_start.startline;0 <= linenow;linenow--) {
                txtBody.SelectionStart = txtBody.GetFirstCharIndexFromLine(linenow);    // Force scroll to line-start
                txtBody.ScrollToCaret();
                if (remember_start.startpoint <= txtBody.GetPositionFromCharIndex(i).Y) {
                    break;
                }
            }
            txtBody.Select(i,0); // Convert Drag selection to Cursor.
        }

        /// <summary>
        /// Returns true when the pattern is invalid. Plain mode just stores the text and clears
        /// both regexes. Regex mode builds a forward and a RightToLeft form with the same options,
        /// so Find Previous can match backwards from the caret.
        /// </summary>
        public bool checkBoxRegEx(bool flag,string s) {
            find_string = s;
            find_regex = null;
            findr_regex = null;
            if (flag) {
                System.Text.RegularExpressions.RegexOptions options= 
                    RegexOptions.Multiline |
                    RegexOptions.Compiled
                ;
                if (!checkBoxMatchCase) {
                    options |= RegexOptions.IgnoreCase;
                }
                try {
                    find_regex = new System.Text.RegularExpressions.Regex(
                        find_string,
                        options
                    );
                } catch (Exception exception) {
                    Messagebox_Class.Messagebox.Show("Regex Exception: " + exception.Message);
                    return true;
                }
                options |= RegexOptions.RightToLeft;
                findr_regex = new System.Text.RegularExpressions.Regex(
                    find_string,
                    options
                );
            }
            return false;
        }

        public void comboBoxPatterns_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.ComboBox comboBox = (ComboBox)sender;
            // Opening the list on click lets a pattern be chosen with one click.
            comboBox.DroppedDown = true;
        }

        public void comboBoxPatterns_SelectedIndexChanged(object sender, System.EventArgs e) {
            System.Windows.Forms.ComboBox comboBox = (ComboBox)sender;
            // Each combo box carries its target text box in Tag.
            TextBox textBox = (TextBox)comboBox.Tag;
            if (0 < comboBox.SelectedIndex) {
                string s = (string)comboBox.SelectedItem;
                textBox.SelectedText = s.Substring(0,s.IndexOf(' '));
            }
            // The combo box goes back to its prompt text so the same pattern can be chosen again.
            comboBox.Text = (string)(comboBox.Items[0]);
            textBox.Focus();
        }

        /// <summary>
        /// Backslashes are doubled first so that the escapes added next are not doubled too;
        /// Unescape reverses this.
        /// </summary>
        public string Escape(string s) {
            if (null == s) {
                return null;
            }
            s = s.Replace(@"\",@"\\");
            s = s.Replace("\n","\\n");
            s = s.Replace("\r","\\r");
            s = s.Replace("\t","\\t");
            return s;
        }

        public string Unescape(string s) {
            if (null == s) {
                return null;
            }
            // Escaped backslashes are parked as NUL first so that a literal backslash followed by
            // n stays as it is. Example: the characters a, \, \, n become a, NUL, n and then a, \,
            // n, not a newline.
            s = s.Replace(@"\\","\0");
            s = s.Replace(@"\n","\n");
            s = s.Replace(@"\r","\r");
            s = s.Replace(@"\t","\t");
            s = s.Replace("\0",@"\");
            return s;
        }

    #endregion Helpers

        /// <summary>
        /// The fields are filled by RememberCaretPosition and read by RestoreCaretPosition: line
        /// number, column within the line and the caret's pixel Y on screen.
        /// </summary>
        public struct Remember {
            public int startline;
            public int startcol;
            public int startpoint;
        }
    }
}
