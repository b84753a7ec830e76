namespace CryptPad {
    partial class CryptPad {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CryptPad));
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.menuFile = new System.Windows.Forms.MenuItem();
            this.menuFileNew = new System.Windows.Forms.MenuItem();
            this.menuFileOpen = new System.Windows.Forms.MenuItem();
            this.menuFileSave = new System.Windows.Forms.MenuItem();
            this.menuFileSaveAs = new System.Windows.Forms.MenuItem();
            this.menuFileSep1 = new System.Windows.Forms.MenuItem();
            this.menuFileReOpen = new System.Windows.Forms.MenuItem();
            this.menuFileReOpenAuto = new System.Windows.Forms.MenuItem();
            this.menuFileReOpenBinary = new System.Windows.Forms.MenuItem();
            this.menuFileReOpenANSI = new System.Windows.Forms.MenuItem();
            this.menuFileReOpenUTF8 = new System.Windows.Forms.MenuItem();
            this.menuFileReOpenUnicode = new System.Windows.Forms.MenuItem();
            this.menuFileReOpenUnicodeBE = new System.Windows.Forms.MenuItem();
            this.menuFileForce = new System.Windows.Forms.MenuItem();
            this.menuFileForceANSI = new System.Windows.Forms.MenuItem();
            this.menuFileForceASCII = new System.Windows.Forms.MenuItem();
            this.menuFileForceUTF8 = new System.Windows.Forms.MenuItem();
            this.menuFileForceUnicode = new System.Windows.Forms.MenuItem();
            this.menuFileForceUnicodeBOM = new System.Windows.Forms.MenuItem();
            this.menuFileForceUnicodeBE = new System.Windows.Forms.MenuItem();
            this.menuFileForceUnicodeBEBOM = new System.Windows.Forms.MenuItem();
            this.menuFileSep2 = new System.Windows.Forms.MenuItem();
            this.menuFileEncryption = new System.Windows.Forms.MenuItem();
            this.menuFileSep3 = new System.Windows.Forms.MenuItem();
            this.menuFileExit = new System.Windows.Forms.MenuItem();
            this.menuEdit = new System.Windows.Forms.MenuItem();
            this.menuEditUndo = new System.Windows.Forms.MenuItem();
            this.menuEditSep1 = new System.Windows.Forms.MenuItem();
            this.menuEditCut = new System.Windows.Forms.MenuItem();
            this.menuEditCopy = new System.Windows.Forms.MenuItem();
            this.menuEditPaste = new System.Windows.Forms.MenuItem();
            this.menuEditDelete = new System.Windows.Forms.MenuItem();
            this.menuEditUppercase = new System.Windows.Forms.MenuItem();
            this.menuEditLowercase = new System.Windows.Forms.MenuItem();
            this.menuEditCapitalize = new System.Windows.Forms.MenuItem();
            this.menuEditTranspose = new System.Windows.Forms.MenuItem();
            this.menuEditSep2 = new System.Windows.Forms.MenuItem();
            this.menuEditFind = new System.Windows.Forms.MenuItem();
            this.menuEditFindNext = new System.Windows.Forms.MenuItem();
            this.menuEditFindPrevious = new System.Windows.Forms.MenuItem();
            this.menuEditReplace = new System.Windows.Forms.MenuItem();
            this.menuEditGoTo = new System.Windows.Forms.MenuItem();
            this.menuEditSep3 = new System.Windows.Forms.MenuItem();
            this.menuEditSelectAll = new System.Windows.Forms.MenuItem();
            this.menuEditTimeDate = new System.Windows.Forms.MenuItem();
            this.menuTools = new System.Windows.Forms.MenuItem();
            this.menuToolsPassword = new System.Windows.Forms.MenuItem();
            this.menuToolsQuickCrypt = new System.Windows.Forms.MenuItem();
            this.menuToolsSep1 = new System.Windows.Forms.MenuItem();
            this.menuToolsASCII = new System.Windows.Forms.MenuItem();
            this.menuToolsLong = new System.Windows.Forms.MenuItem();
            this.menuToolsCtrl = new System.Windows.Forms.MenuItem();
            this.menuToolsSep2 = new System.Windows.Forms.MenuItem();
            this.menuToolsCR = new System.Windows.Forms.MenuItem();
            this.menuToolsLF = new System.Windows.Forms.MenuItem();
            this.menuToolsDangle = new System.Windows.Forms.MenuItem();
            this.menuToolsSep3 = new System.Windows.Forms.MenuItem();
            this.menuToolsWrap = new System.Windows.Forms.MenuItem();
            this.menuToolsUnwrap = new System.Windows.Forms.MenuItem();
            this.menuToolsTrim = new System.Windows.Forms.MenuItem();
            this.menuToolsSep4 = new System.Windows.Forms.MenuItem();
            this.menuToolsCommandLine = new System.Windows.Forms.MenuItem();
            this.menuToolsSep5 = new System.Windows.Forms.MenuItem();
            this.menuToolsBackup = new System.Windows.Forms.MenuItem();
            this.menuToolsBackup0 = new System.Windows.Forms.MenuItem();
            this.menuToolsBackup1 = new System.Windows.Forms.MenuItem();
            this.menuToolsBackup2 = new System.Windows.Forms.MenuItem();
            this.menuToolsBackup3 = new System.Windows.Forms.MenuItem();
            this.menuFormat = new System.Windows.Forms.MenuItem();
            this.menuFormatWordWrap = new System.Windows.Forms.MenuItem();
            this.menuFormatFont = new System.Windows.Forms.MenuItem();
            this.menuFormatFontColor = new System.Windows.Forms.MenuItem();
            this.menuFormatColor = new System.Windows.Forms.MenuItem();
            this.menuView = new System.Windows.Forms.MenuItem();
            this.menuViewStatus = new System.Windows.Forms.MenuItem();
            this.menuViewBefore = new System.Windows.Forms.MenuItem();
            this.menuViewLines = new System.Windows.Forms.MenuItem();
            this.menuViewEncoding = new System.Windows.Forms.MenuItem();
            this.menuHelp = new System.Windows.Forms.MenuItem();
            this.menuHelpOnline = new System.Windows.Forms.MenuItem();
            this.menuHelpLocal = new System.Windows.Forms.MenuItem();
            this.menuHelpSep1 = new System.Windows.Forms.MenuItem();
            this.menuHelpAbout = new System.Windows.Forms.MenuItem();
            this.txtBody = new global::CryptPad.CompatibleTextBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusStripLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuTools,
            this.menuFormat,
            this.menuView,
            this.menuHelp});
            // 
            // menuFile
            // 
            this.menuFile.Index = 0;
            this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileNew,
            this.menuFileOpen,
            this.menuFileSave,
            this.menuFileSaveAs,
            this.menuFileSep1,
            this.menuFileReOpen,
            this.menuFileForce,
            this.menuFileSep2,
            this.menuFileEncryption,
            this.menuFileSep3,
            this.menuFileExit});
            this.menuFile.Text = "&File";
            // 
            // menuFileNew
            // 
            this.menuFileNew.Index = 0;
            this.menuFileNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.menuFileNew.Text = "&New";
            this.menuFileNew.Click += new System.EventHandler(this.menuFileNew_Click);
            // 
            // menuFileOpen
            // 
            this.menuFileOpen.Index = 1;
            this.menuFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.menuFileOpen.Text = "&Open...";
            this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
            // 
            // menuFileSave
            // 
            this.menuFileSave.Index = 2;
            this.menuFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.menuFileSave.Text = "&Save";
            this.menuFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
            // 
            // menuFileSaveAs
            // 
            this.menuFileSaveAs.Index = 3;
            this.menuFileSaveAs.Text = "Save &As...";
            this.menuFileSaveAs.Click += new System.EventHandler(this.menuFileSaveAs_Click);
            // 
            // menuFileSep1
            // 
            this.menuFileSep1.Index = 4;
            this.menuFileSep1.Text = "-";
            // 
            // menuFileReOpen
            // 
            this.menuFileReOpen.Index = 5;
            this.menuFileReOpen.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileReOpenAuto,
            this.menuFileReOpenBinary,
            this.menuFileReOpenANSI,
            this.menuFileReOpenUTF8,
            this.menuFileReOpenUnicode,
            this.menuFileReOpenUnicodeBE});
            this.menuFileReOpen.Text = "&ReOpen Encoded";
            // 
            // menuFileReOpenAuto
            // 
            this.menuFileReOpenAuto.Index = 0;
            this.menuFileReOpenAuto.Text = "Aut&o";
            this.menuFileReOpenAuto.Click += new System.EventHandler(this.menuFileReOpenAuto_Click);
            // 
            // menuFileReOpenBinary
            // 
            this.menuFileReOpenBinary.Index = 1;
            this.menuFileReOpenBinary.Text = "&Binary";
            this.menuFileReOpenBinary.Click += new System.EventHandler(this.menuFileReOpenBinary_Click);
            // 
            // menuFileReOpenANSI
            // 
            this.menuFileReOpenANSI.Index = 2;
            this.menuFileReOpenANSI.Text = "&ANSI";
            this.menuFileReOpenANSI.Click += new System.EventHandler(this.menuFileReOpenANSI_Click);
            // 
            // menuFileReOpenUTF8
            // 
            this.menuFileReOpenUTF8.Index = 3;
            this.menuFileReOpenUTF8.Text = "&UTF-8";
            this.menuFileReOpenUTF8.Click += new System.EventHandler(this.menuFileReOpenUTF8_Click);
            // 
            // menuFileReOpenUnicode
            // 
            this.menuFileReOpenUnicode.Index = 4;
            this.menuFileReOpenUnicode.Text = "U&nicode";
            this.menuFileReOpenUnicode.Click += new System.EventHandler(this.menuFileReOpenUnicode_Click);
            // 
            // menuFileReOpenUnicodeBE
            // 
            this.menuFileReOpenUnicodeBE.Index = 5;
            this.menuFileReOpenUnicodeBE.Text = "Unicode (Big-&Endian)";
            this.menuFileReOpenUnicodeBE.Click += new System.EventHandler(this.menuFileReOpenUnicodeBE_Click);
            // 
            // menuFileForce
            // 
            this.menuFileForce.Index = 6;
            this.menuFileForce.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileForceANSI,
            this.menuFileForceASCII,
            this.menuFileForceUTF8,
            this.menuFileForceUnicode,
            this.menuFileForceUnicodeBOM,
            this.menuFileForceUnicodeBE,
            this.menuFileForceUnicodeBEBOM});
            this.menuFileForce.Text = "&Force Encoding";
            // 
            // menuFileForceANSI
            // 
            this.menuFileForceANSI.Index = 0;
            this.menuFileForceANSI.Text = "&ANSI";
            this.menuFileForceANSI.Click += new System.EventHandler(this.menuFileForceANSI_Click);
            // 
            // menuFileForceASCII
            // 
            this.menuFileForceASCII.Index = 1;
            this.menuFileForceASCII.Text = "UTF-8 (A&SCII)";
            this.menuFileForceASCII.Click += new System.EventHandler(this.menuFileForceASCII_Click);
            // 
            // menuFileForceUTF8
            // 
            this.menuFileForceUTF8.Index = 2;
            this.menuFileForceUTF8.Text = "&Unicode (UTF-8)";
            this.menuFileForceUTF8.Click += new System.EventHandler(this.menuFileForceUTF8_Click);
            // 
            // menuFileForceUnicode
            // 
            this.menuFileForceUnicode.Index = 3;
            this.menuFileForceUnicode.Text = "U&nicode";
            this.menuFileForceUnicode.Click += new System.EventHandler(this.menuFileForceUnicode_Click);
            // 
            // menuFileForceUnicodeBOM
            // 
            this.menuFileForceUnicodeBOM.Index = 4;
            this.menuFileForceUnicodeBOM.Text = "Unicode (&BOM)";
            this.menuFileForceUnicodeBOM.Click += new System.EventHandler(this.menuFileForceUnicodeBOM_Click);
            // 
            // menuFileForceUnicodeBE
            // 
            this.menuFileForceUnicodeBE.Index = 5;
            this.menuFileForceUnicodeBE.Text = "Unicode (Big-En&dian)";
            this.menuFileForceUnicodeBE.Click += new System.EventHandler(this.menuFileForceUnicodeBE_Click);
            // 
            // menuFileForceUnicodeBEBOM
            // 
            this.menuFileForceUnicodeBEBOM.Index = 6;
            this.menuFileForceUnicodeBEBOM.Text = "Unicode (Big-&Endian BOM)";
            this.menuFileForceUnicodeBEBOM.Click += new System.EventHandler(this.menuFileForceUnicodeBEBOM_Click);
            // 
            // menuFileSep2
            // 
            this.menuFileSep2.Index = 7;
            this.menuFileSep2.Text = "-";
            // 
            // menuFileEncryption
            // 
            this.menuFileEncryption.Index = 8;
            this.menuFileEncryption.Text = "&Encryption";
            this.menuFileEncryption.Click += new System.EventHandler(this.menuFileEncryption_Click);
            // 
            // menuFileSep3
            // 
            this.menuFileSep3.Index = 9;
            this.menuFileSep3.Text = "-";
            // 
            // menuFileExit
            // 
            this.menuFileExit.Index = 10;
            this.menuFileExit.Text = "E&xit";
            this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.Index = 1;
            this.menuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuEditUndo,
            this.menuEditSep1,
            this.menuEditCut,
            this.menuEditCopy,
            this.menuEditPaste,
            this.menuEditDelete,
            this.menuEditUppercase,
            this.menuEditLowercase,
            this.menuEditCapitalize,
            this.menuEditTranspose,
            this.menuEditSep2,
            this.menuEditFind,
            this.menuEditFindNext,
            this.menuEditFindPrevious,
            this.menuEditReplace,
            this.menuEditGoTo,
            this.menuEditSep3,
            this.menuEditSelectAll,
            this.menuEditTimeDate});
            this.menuEdit.Text = "&Edit";
            this.menuEdit.Popup += new System.EventHandler(this.menuEdit_Popup);
            // 
            // menuEditUndo
            // 
            this.menuEditUndo.Index = 0;
            this.menuEditUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.menuEditUndo.Text = "&Undo";
            this.menuEditUndo.Click += new System.EventHandler(this.menuEditUndo_Click);
            // 
            // menuEditSep1
            // 
            this.menuEditSep1.Index = 1;
            this.menuEditSep1.Text = "-";
            // 
            // menuEditCut
            // 
            this.menuEditCut.Index = 2;
            this.menuEditCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.menuEditCut.Text = "Cu&t";
            this.menuEditCut.Click += new System.EventHandler(this.menuEditCut_Click);
            // 
            // menuEditCopy
            // 
            this.menuEditCopy.Index = 3;
            this.menuEditCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.menuEditCopy.Text = "&Copy";
            this.menuEditCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
            // 
            // menuEditPaste
            // 
            this.menuEditPaste.Index = 4;
            this.menuEditPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.menuEditPaste.Text = "&Paste";
            this.menuEditPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
            // 
            // menuEditDelete
            // 
            this.menuEditDelete.Index = 5;
            this.menuEditDelete.Text = "De&lete";
            this.menuEditDelete.Click += new System.EventHandler(this.menuEditDelete_Click);
            // 
            // menuEditUppercase
            // 
            this.menuEditUppercase.Index = 6;
            this.menuEditUppercase.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
            this.menuEditUppercase.Text = "Upp&ercase";
            this.menuEditUppercase.Click += new System.EventHandler(this.menuEditUppercase_Click);
            // 
            // menuEditLowercase
            // 
            this.menuEditLowercase.Index = 7;
            this.menuEditLowercase.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
            this.menuEditLowercase.Text = "&Lowercase";
            this.menuEditLowercase.Click += new System.EventHandler(this.menuEditLowercase_Click);
            // 
            // menuEditCapitalize
            // 
            this.menuEditCapitalize.Index = 8;
            this.menuEditCapitalize.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
            this.menuEditCapitalize.Text = "&Initial Capital";
            this.menuEditCapitalize.Click += new System.EventHandler(this.menuEditCapitalize_Click);
            // 
            // menuEditTranspose
            // 
            this.menuEditTranspose.Index = 9;
            this.menuEditTranspose.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            this.menuEditTranspose.Text = "&Transpose";
            this.menuEditTranspose.Click += new System.EventHandler(this.menuEditTranspose_Click);
            // 
            // menuEditSep2
            // 
            this.menuEditSep2.Index = 10;
            this.menuEditSep2.Text = "-";
            // 
            // menuEditFind
            // 
            this.menuEditFind.Index = 11;
            this.menuEditFind.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            this.menuEditFind.Text = "&Find...";
            this.menuEditFind.Click += new System.EventHandler(this.menuEditFind_Click);
            // 
            // menuEditFindNext
            // 
            this.menuEditFindNext.Index = 12;
            this.menuEditFindNext.Shortcut = System.Windows.Forms.Shortcut.F3;
            this.menuEditFindNext.Text = "Find &Next";
            this.menuEditFindNext.Click += new System.EventHandler(this.menuEditFindNext_Click);
            // 
            // menuEditFindPrevious
            // 
            this.menuEditFindPrevious.Index = 13;
            this.menuEditFindPrevious.Shortcut = System.Windows.Forms.Shortcut.ShiftF3;
            this.menuEditFindPrevious.Text = "Find Previous";
            this.menuEditFindPrevious.Click += new System.EventHandler(this.menuEditFindPrevious_Click);
            // 
            // menuEditReplace
            // 
            this.menuEditReplace.Index = 14;
            this.menuEditReplace.Shortcut = System.Windows.Forms.Shortcut.CtrlH;
            this.menuEditReplace.Text = "&Replace...";
            this.menuEditReplace.Click += new System.EventHandler(this.menuEditReplace_Click);
            // 
            // menuEditGoTo
            // 
            this.menuEditGoTo.Index = 15;
            this.menuEditGoTo.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
            this.menuEditGoTo.Text = "&Go To...";
            this.menuEditGoTo.Click += new System.EventHandler(this.menuEditGoTo_Click);
            // 
            // menuEditSep3
            // 
            this.menuEditSep3.Index = 16;
            this.menuEditSep3.Text = "-";
            // 
            // menuEditSelectAll
            // 
            this.menuEditSelectAll.Index = 17;
            this.menuEditSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.menuEditSelectAll.Text = "Select &All";
            this.menuEditSelectAll.Click += new System.EventHandler(this.menuEditSelectAll_Click);
            // 
            // menuEditTimeDate
            // 
            this.menuEditTimeDate.Index = 18;
            this.menuEditTimeDate.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.menuEditTimeDate.Text = "&Date/Time";
            this.menuEditTimeDate.Click += new System.EventHandler(this.menuEditTimeDate_Click);
            // 
            // menuTools
            // 
            this.menuTools.Index = 2;
            this.menuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuToolsPassword,
            this.menuToolsQuickCrypt,
            this.menuToolsSep1,
            this.menuToolsASCII,
            this.menuToolsLong,
            this.menuToolsCtrl,
            this.menuToolsSep2,
            this.menuToolsCR,
            this.menuToolsLF,
            this.menuToolsDangle,
            this.menuToolsSep3,
            this.menuToolsWrap,
            this.menuToolsUnwrap,
            this.menuToolsTrim,
            this.menuToolsSep4,
            this.menuToolsCommandLine,
            this.menuToolsSep5,
            this.menuToolsBackup});
            this.menuTools.Text = "&Tools";
            // 
            // menuToolsPassword
            // 
            this.menuToolsPassword.Index = 0;
            this.menuToolsPassword.Shortcut = System.Windows.Forms.Shortcut.F6;
            this.menuToolsPassword.Text = "&Password";
            this.menuToolsPassword.Click += new System.EventHandler(this.menuToolsPassword_Click);
            // 
            // menuToolsQuickCrypt
            // 
            this.menuToolsQuickCrypt.Index = 1;
            this.menuToolsQuickCrypt.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
            this.menuToolsQuickCrypt.Text = "&QuickCrypt";
            this.menuToolsQuickCrypt.Click += new System.EventHandler(this.menuToolsQuickCrypt_Click);
            // 
            // menuToolsSep1
            // 
            this.menuToolsSep1.Index = 2;
            this.menuToolsSep1.Text = "-";
            // 
            // menuToolsASCII
            // 
            this.menuToolsASCII.Index = 3;
            this.menuToolsASCII.Text = "Find next non-&ASCII";
            this.menuToolsASCII.Click += new System.EventHandler(this.menuToolsASCII_Click);
            // 
            // menuToolsLong
            // 
            this.menuToolsLong.Index = 4;
            this.menuToolsLong.Text = "Find &Longest line";
            this.menuToolsLong.Click += new System.EventHandler(this.menuToolsLong_Click);
            // 
            // menuToolsCtrl
            // 
            this.menuToolsCtrl.Index = 5;
            this.menuToolsCtrl.Text = "Find next ANSI &Blank";
            this.menuToolsCtrl.Click += new System.EventHandler(this.menuToolsBlank_Click);
            // 
            // menuToolsSep2
            // 
            this.menuToolsSep2.Index = 6;
            this.menuToolsSep2.Text = "-";
            // 
            // menuToolsCR
            // 
            this.menuToolsCR.Index = 7;
            this.menuToolsCR.Text = "Force &CR/LF (Windows)";
            this.menuToolsCR.Click += new System.EventHandler(this.menuToolsCR_Click);
            // 
            // menuToolsLF
            // 
            this.menuToolsLF.Index = 8;
            this.menuToolsLF.Text = "Force &LF (UNIX)";
            this.menuToolsLF.Click += new System.EventHandler(this.menuToolsLF_Click);
            // 
            // menuToolsDangle
            // 
            this.menuToolsDangle.Index = 9;
            this.menuToolsDangle.Text = "Mark &Dangling CR or LF";
            this.menuToolsDangle.Click += new System.EventHandler(this.menuToolsDangle_Click);
            // 
            // menuToolsSep3
            // 
            this.menuToolsSep3.Index = 10;
            this.menuToolsSep3.Text = "-";
            // 
            // menuToolsWrap
            // 
            this.menuToolsWrap.Index = 11;
            this.menuToolsWrap.Text = "Hard &Wrap";
            this.menuToolsWrap.Click += new System.EventHandler(this.menuToolsWrap_Click);
            // 
            // menuToolsUnwrap
            // 
            this.menuToolsUnwrap.Index = 12;
            this.menuToolsUnwrap.Text = "&Unwrap";
            this.menuToolsUnwrap.Click += new System.EventHandler(this.menuToolsUnwrap_Click);
            // 
            // menuToolsTrim
            // 
            this.menuToolsTrim.Index = 13;
            this.menuToolsTrim.Text = "&Trim";
            this.menuToolsTrim.Click += new System.EventHandler(this.menuToolsTrim_Click);
            // 
            // menuToolsSep4
            // 
            this.menuToolsSep4.Index = 14;
            this.menuToolsSep4.Text = "-";
            // 
            // menuToolsCommandLine
            // 
            this.menuToolsCommandLine.Index = 15;
            this.menuToolsCommandLine.Text = "&Command Line";
            this.menuToolsCommandLine.Click += new System.EventHandler(this.menuToolsCommandLine_Click);
            // 
            // menuToolsSep5
            // 
            this.menuToolsSep5.Index = 16;
            this.menuToolsSep5.Text = "-";
            // 
            // menuToolsBackup
            // 
            this.menuToolsBackup.Index = 17;
            this.menuToolsBackup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuToolsBackup0,
            this.menuToolsBackup1,
            this.menuToolsBackup2,
            this.menuToolsBackup3});
            this.menuToolsBackup.Text = "Automatic &Backup";
            // 
            // menuToolsBackup0
            // 
            this.menuToolsBackup0.Checked = true;
            this.menuToolsBackup0.Index = 0;
            this.menuToolsBackup0.RadioCheck = true;
            this.menuToolsBackup0.Text = "None";
            this.menuToolsBackup0.Click += new System.EventHandler(this.menuToolsBackup0_Click);
            // 
            // menuToolsBackup1
            // 
            this.menuToolsBackup1.Checked = true;
            this.menuToolsBackup1.Index = 1;
            this.menuToolsBackup1.RadioCheck = true;
            this.menuToolsBackup1.Text = ".1";
            this.menuToolsBackup1.Click += new System.EventHandler(this.menuToolsBackup1_Click);
            // 
            // menuToolsBackup2
            // 
            this.menuToolsBackup2.Checked = true;
            this.menuToolsBackup2.Index = 2;
            this.menuToolsBackup2.RadioCheck = true;
            this.menuToolsBackup2.Text = ".2";
            this.menuToolsBackup2.Click += new System.EventHandler(this.menuToolsBackup2_Click);
            // 
            // menuToolsBackup3
            // 
            this.menuToolsBackup3.Checked = true;
            this.menuToolsBackup3.Index = 3;
            this.menuToolsBackup3.RadioCheck = true;
            this.menuToolsBackup3.Text = ".3";
            this.menuToolsBackup3.Click += new System.EventHandler(this.menuToolsBackup3_Click);
            // 
            // menuFormat
            // 
            this.menuFormat.Index = 3;
            this.menuFormat.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFormatWordWrap,
            this.menuFormatFont,
            this.menuFormatFontColor,
            this.menuFormatColor});
            this.menuFormat.Text = "F&ormat";
            // 
            // menuFormatWordWrap
            // 
            this.menuFormatWordWrap.Checked = true;
            this.menuFormatWordWrap.Index = 0;
            this.menuFormatWordWrap.Text = "&Word Wrap";
            this.menuFormatWordWrap.Click += new System.EventHandler(this.menuFormatWordWrap_Click);
            // 
            // menuFormatFont
            // 
            this.menuFormatFont.Index = 1;
            this.menuFormatFont.Text = "&Font...";
            this.menuFormatFont.Click += new System.EventHandler(this.menuFormatFont_Click);
            // 
            // menuFormatFontColor
            // 
            this.menuFormatFontColor.Index = 2;
            this.menuFormatFontColor.Text = "Font &Color";
            this.menuFormatFontColor.Click += new System.EventHandler(this.menuFormatFontColor_Click);
            // 
            // menuFormatColor
            // 
            this.menuFormatColor.Index = 3;
            this.menuFormatColor.Text = "&Background Color";
            this.menuFormatColor.Click += new System.EventHandler(this.menuFormatColor_Click);
            // 
            // menuView
            // 
            this.menuView.Index = 4;
            this.menuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuViewStatus,
            this.menuViewBefore,
            this.menuViewLines,
            this.menuViewEncoding});
            this.menuView.Text = "&View";
            // 
            // menuViewStatus
            // 
            this.menuViewStatus.Checked = true;
            this.menuViewStatus.Index = 0;
            this.menuViewStatus.Text = "Line/&Char";
            this.menuViewStatus.Click += new System.EventHandler(this.menuViewStatus_Click);
            // 
            // menuViewBefore
            // 
            this.menuViewBefore.Checked = true;
            this.menuViewBefore.Index = 1;
            this.menuViewBefore.Text = "&Before/After";
            this.menuViewBefore.Click += new System.EventHandler(this.menuViewBefore_Click);
            // 
            // menuViewLines
            // 
            this.menuViewLines.Checked = true;
            this.menuViewLines.Index = 2;
            this.menuViewLines.Text = "&Lines/Chars";
            this.menuViewLines.Click += new System.EventHandler(this.menuViewLines_Click);
            // 
            // menuViewEncoding
            // 
            this.menuViewEncoding.Checked = true;
            this.menuViewEncoding.Index = 3;
            this.menuViewEncoding.Text = "Character &Encoding";
            this.menuViewEncoding.Click += new System.EventHandler(this.menuViewEncoding_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.Index = 5;
            this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuHelpOnline,
            this.menuHelpLocal,
            this.menuHelpSep1,
            this.menuHelpAbout});
            this.menuHelp.Text = "&Help";
            // 
            // menuHelpOnline
            // 
            this.menuHelpOnline.Index = 0;
            this.menuHelpOnline.Shortcut = System.Windows.Forms.Shortcut.CtrlF1;
            this.menuHelpOnline.Text = "Online &Contents";
            this.menuHelpOnline.Click += new System.EventHandler(this.menuHelpOnline_Click);
            // 
            // menuHelpLocal
            // 
            this.menuHelpLocal.Index = 1;
            this.menuHelpLocal.Shortcut = System.Windows.Forms.Shortcut.F1;
            this.menuHelpLocal.Text = "&Local Contents";
            this.menuHelpLocal.Click += new System.EventHandler(this.menuHelpLocal_Click);
            // 
            // menuHelpSep1
            // 
            this.menuHelpSep1.Index = 2;
            this.menuHelpSep1.Text = "-";
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.Index = 3;
            this.menuHelpAbout.Text = "&About CryptPad";
            this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
            // 
            // txtBody
            // 
            this.txtBody.AcceptsReturn = true;
            this.txtBody.AcceptsTab = true;
            this.txtBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBody.Font = new System.Drawing.Font("Lucida Console", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBody.HideSelection = false;
            this.txtBody.Location = new System.Drawing.Point(0, 0);
            this.txtBody.Margin = new System.Windows.Forms.Padding(0);
            this.txtBody.MaxLength = 0;
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtBody.Size = new System.Drawing.Size(843, 194);
            this.txtBody.TabIndex = 0;
            this.txtBody.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBody_KeyDown);
            this.txtBody.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtBody_MouseDown);
            // 
            // statusStrip
            // 
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusStripLabel1,
            this.statusStripLabel2,
            this.statusStripLabel3,
            this.statusStripLabel4});
            this.statusStrip.Location = new System.Drawing.Point(0, 194);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding(0);
            this.statusStrip.Size = new System.Drawing.Size(843, 24);
            this.statusStrip.TabIndex = 1;
            // 
            // statusStripLabel1
            // 
            this.statusStripLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusStripLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.statusStripLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusStripLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.statusStripLabel1.Name = "statusStripLabel1";
            this.statusStripLabel1.Size = new System.Drawing.Size(126, 24);
            this.statusStripLabel1.Text = "statusStripLabel1";
            // 
            // statusStripLabel2
            // 
            this.statusStripLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusStripLabel2.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.statusStripLabel2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusStripLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.statusStripLabel2.Name = "statusStripLabel2";
            this.statusStripLabel2.Size = new System.Drawing.Size(126, 24);
            this.statusStripLabel2.Text = "statusStripLabel2";
            // 
            // statusStripLabel3
            // 
            this.statusStripLabel3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusStripLabel3.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.statusStripLabel3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusStripLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.statusStripLabel3.Name = "statusStripLabel3";
            this.statusStripLabel3.Size = new System.Drawing.Size(126, 24);
            this.statusStripLabel3.Text = "statusStripLabel3";
            // 
            // statusStripLabel4
            // 
            this.statusStripLabel4.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusStripLabel4.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.statusStripLabel4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusStripLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.statusStripLabel4.Name = "statusStripLabel4";
            this.statusStripLabel4.Size = new System.Drawing.Size(126, 24);
            this.statusStripLabel4.Text = "statusStripLabel4";
            // 
            // CryptPad
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(843, 218);
            this.Controls.Add(this.txtBody);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Menu = this.mainMenu;
            this.Name = "CryptPad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Untitled - CryptPad";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CryptPad_FormClosing);
            this.Load += new System.EventHandler(this.CryptPad_Load);
            this.Shown += new System.EventHandler(this.CryptPad_Shown);
            this.LocationChanged += new System.EventHandler(this.CryptPad_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.CryptPad_SizeChanged);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuFile;
        private System.Windows.Forms.MenuItem menuFileNew;
        private System.Windows.Forms.MenuItem menuFileOpen;
        private System.Windows.Forms.MenuItem menuFileSave;
        private System.Windows.Forms.MenuItem menuFileSaveAs;
        private System.Windows.Forms.MenuItem menuFileSep1;
        private System.Windows.Forms.MenuItem menuFileReOpen;
        private System.Windows.Forms.MenuItem menuFileReOpenBinary;
        private System.Windows.Forms.MenuItem menuFileReOpenANSI;
        private System.Windows.Forms.MenuItem menuFileReOpenUTF8;
        private System.Windows.Forms.MenuItem menuFileReOpenUnicode;
        private System.Windows.Forms.MenuItem menuFileReOpenUnicodeBE;
        private System.Windows.Forms.MenuItem menuFileSep2;
        private System.Windows.Forms.MenuItem menuFileForce;
        private System.Windows.Forms.MenuItem menuFileForceUTF8;
        private System.Windows.Forms.MenuItem menuFileForceUnicodeBOM;
        private System.Windows.Forms.MenuItem menuFileForceUnicode;
        private System.Windows.Forms.MenuItem menuFileForceUnicodeBEBOM;
        private System.Windows.Forms.MenuItem menuFileForceUnicodeBE;
        private System.Windows.Forms.MenuItem menuFileForceANSI;
        private System.Windows.Forms.MenuItem menuFileForceASCII;
        private System.Windows.Forms.MenuItem menuFileEncryption;
        private System.Windows.Forms.MenuItem menuFileSep3;
        private System.Windows.Forms.MenuItem menuFileExit;
        private System.Windows.Forms.MenuItem menuEdit;
        private System.Windows.Forms.MenuItem menuEditUndo;
        private System.Windows.Forms.MenuItem menuEditSep1;
        private System.Windows.Forms.MenuItem menuEditCut;
        private System.Windows.Forms.MenuItem menuEditCopy;
        private System.Windows.Forms.MenuItem menuEditPaste;
        private System.Windows.Forms.MenuItem menuEditSelectAll;
        private System.Windows.Forms.MenuItem menuEditDelete;
        private System.Windows.Forms.MenuItem menuEditSep3;
        private System.Windows.Forms.MenuItem menuEditSep2;
        private System.Windows.Forms.MenuItem menuEditFind;
        private System.Windows.Forms.MenuItem menuEditTimeDate;
        private System.Windows.Forms.MenuItem menuEditFindNext;
        private System.Windows.Forms.MenuItem menuEditFindPrevious;
        private System.Windows.Forms.MenuItem menuEditReplace;
        private System.Windows.Forms.MenuItem menuEditGoTo;
        private System.Windows.Forms.MenuItem menuEditUppercase;
        private System.Windows.Forms.MenuItem menuEditLowercase;
        private System.Windows.Forms.MenuItem menuEditCapitalize;
        private System.Windows.Forms.MenuItem menuEditTranspose;
        private System.Windows.Forms.MenuItem menuTools;
        private System.Windows.Forms.MenuItem menuToolsPassword;
        private System.Windows.Forms.MenuItem menuToolsQuickCrypt;
        private System.Windows.Forms.MenuItem menuToolsASCII;
        private System.Windows.Forms.MenuItem menuToolsLong;
        private System.Windows.Forms.MenuItem menuToolsCR;
        private System.Windows.Forms.MenuItem menuToolsLF;
        private System.Windows.Forms.MenuItem menuToolsDangle;
        private System.Windows.Forms.MenuItem menuToolsCommandLine;
        private System.Windows.Forms.MenuItem menuToolsBackup;
        private System.Windows.Forms.MenuItem menuToolsBackup0;
        private System.Windows.Forms.MenuItem menuToolsBackup1;
        private System.Windows.Forms.MenuItem menuToolsBackup2;
        private System.Windows.Forms.MenuItem menuToolsBackup3;
        public global::CryptPad.CompatibleTextBox txtBody;
        private System.Windows.Forms.MenuItem menuToolsCtrl;
        private System.Windows.Forms.MenuItem menuToolsWrap;
        private System.Windows.Forms.MenuItem menuToolsUnwrap;
        private System.Windows.Forms.MenuItem menuToolsTrim;
        private System.Windows.Forms.MenuItem menuToolsSep1;
        private System.Windows.Forms.MenuItem menuToolsSep2;
        private System.Windows.Forms.MenuItem menuToolsSep3;
        private System.Windows.Forms.MenuItem menuToolsSep4;
        private System.Windows.Forms.MenuItem menuToolsSep5;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.MenuItem menuFormat;
        private System.Windows.Forms.MenuItem menuFormatWordWrap;
        private System.Windows.Forms.MenuItem menuFormatFont;
        private System.Windows.Forms.MenuItem menuFormatFontColor;
        private System.Windows.Forms.MenuItem menuFormatColor;
        private System.Windows.Forms.MenuItem menuView;
        private System.Windows.Forms.MenuItem menuViewStatus;
        private System.Windows.Forms.MenuItem menuViewBefore;
        private System.Windows.Forms.ToolStripStatusLabel statusStripLabel1;
        private System.Windows.Forms.ToolStripStatusLabel statusStripLabel2;
        private System.Windows.Forms.ToolStripStatusLabel statusStripLabel3;
        private System.Windows.Forms.ToolStripStatusLabel statusStripLabel4;
        private System.Windows.Forms.MenuItem menuViewLines;
        private System.Windows.Forms.MenuItem menuViewEncoding;
        private System.Windows.Forms.MenuItem menuHelp;
        private System.Windows.Forms.MenuItem menuHelpAbout;
        private System.Windows.Forms.MenuItem menuHelpOnline;
        private System.Windows.Forms.MenuItem menuHelpSep1;
        private System.Windows.Forms.MenuItem menuHelpLocal;
        private System.Windows.Forms.MenuItem menuFileReOpenAuto;
    }
}
