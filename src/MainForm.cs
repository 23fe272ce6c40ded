/*
 * Implements a WinForms tool that lets a user pick a folder from a drive tree and encrypt or
 * decrypt the files in it, either in place or as copies in a separate image folder. Selecting in
 * tV1 or typing into txtFolderPath leads to LoadFolder and LoadTree, which fill the checkable tree
 * Trv1. Expanding Trv1 runs addTreeRc and setArray, which build the parallel lists strPathl,
 * checkPathl and trnl; these must stay index-aligned. EncryptFolder and DecryptFolder walk those
 * lists and call EncryptFile or DecryptFile. Those methods optionally deflate-compress, choose
 * Rijndael or TripleDES from the "crypttype" setting, and rename files with an escaped Base64 name
 * plus one of four suffixes. The check states of the TSMimage, TSdoCrypt and TSnotCrypt menu items
 * act as shared flags, so many callers save them, change them and restore them around those calls;
 * per-user settings live in an encrypted tag file under usbcryptset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Diagnostics;
using System.Management;
using System.Security.Cryptography;

namespace UsbCrypt
{
    /// <summary>
    /// Main window holding the whole workflow: drive picker, file tree, option menus, progress
    /// display, folder watcher and the encryption, compression and settings helpers.
    /// </summary>
    public class MainForm : Form
    {
        #region 定数

        /// <summary>
        /// Suffix for a file whose contents and name are both encrypted, with no compression step.
        /// </summary>
        public const string EncryptedFileSuffix = ".crpn";
        /// <summary>
        /// Suffix for a file that was deflate-compressed before encryption and whose name is
        /// encrypted; DecryptFile inflates it after decrypting.
        /// </summary>
        public const string EncryptedCompressedSuffix = ".crpp";
        /// <summary>
        /// Suffix used when the name stays readable: either the option not to encrypt names is on,
        /// or the encrypted destination path would exceed 255 characters.
        /// </summary>
        public const string PlainNameFileSuffix = ".crrn";
        /// <summary>
        /// Readable-name counterpart of the compressed suffix; IsEncryptedFileName treats all four
        /// suffixes alike, and every skip check in the folder loops compares against all four.
        /// </summary>
        public const string PlainNameCompressedSuffix = ".crrp";
        #endregion

        #region フィールド
        //Designer変数
        private System.ComponentModel.IContainer components;
        private FolderBrowserDialog folderBrowserDialog1;
        private MenuStrip menuStrip1;
        private ToolStrip toolStrip1;
        private ToolStripButton TSButEncrypt;
        private ToolStripButton TSButDecrypt;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Current folder; loading, encrypting, image-folder mapping and the watcher all read this
        /// text box, so changing it changes the target of the next operation.
        /// </summary>
        private ToolStripTextBox txtFolderPath;
        private ToolStripSeparator toolStripSeparator3;
        private ImageList imageList1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel STSLSyori;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel stslblName2;
        /// <summary>
        /// Activity log; entries are inserted at index 0, so the newest message is on top, and
        /// double-clicking clears it.
        /// </summary>
        private ListBox listBox1;
        private ToolStripButton TSButExpand;
        private ImageList iList;
        /// <summary>
        /// Drive and folder picker on the left; selecting a node loads that folder into Trv1
        /// through tV1_AfterSelect.
        /// </summary>
        private TreeView tV1;
        /// <summary>
        /// Checkable file tree of the loaded folder; its check marks feed checkPathl and delPath,
        /// and its expansion events are what register files for processing.
        /// </summary>
        private TreeView Trv1;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private ToolTip toolTip1;
        private Label label1;
        /// <summary>
        /// One-shot timer enabled at the end of the constructor, so startup processing (launch
        /// paths or auto folders) runs from the message loop after construction.
        /// </summary>
        private Timer timer1;
        private NotifyIcon notifyIcon1;
        private ToolStripMenuItem オプションOToolStripMenuItem;
        private ToolStripMenuItem 終了XToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 終了ToolStripMenuItem;
        private ToolStripMenuItem フォルダFToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem フォルダーの展開ToolStripMenuItem;
        private ToolStripMenuItem 設定表示SToolStripMenuItem;
        private ToolStripMenuItem TSMUnEnc;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel TSSlNo;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel TSSLTime;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private ToolStripButton TSButTermination;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem harupuToolStripMenuItem;
        private ToolStripMenuItem ヘルプ表示HToolStripMenuItem;
        private ToolStripMenuItem USBCryptのバージョン情報ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem 登録フォルダーを終了時にチェックするToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem タスクトレイに入れるToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem ファイル名を暗号化しないToolStripMenuItem;
        private ToolStripMenuItem 長いファイル名は暗号化しないToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private FolderBrowserDialog folderBrowserDialog2;
        private ToolStripMenuItem TSdoCrypt;
        private ToolStripMenuItem TSnotCrypt;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem 暗号化ToolStripMenuItem;
        private ToolStripMenuItem 復号化ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem 読み取り専用ToolStripMenuItem;
        private ToolStripMenuItem 書き込み可にするToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem フォルダーの展開ToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem 暗号化ToolStripMenuItem1;
        private ToolStripMenuItem 復号化ToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem 読み取り専用にするToolStripMenuItem;
        private ToolStripMenuItem 書き込み可にするToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem 終了ToolStripMenuItem1;
        /// <summary>
        /// When checked, EncryptFile writes output into the configured image folder and keeps the
        /// originals; when unchecked, it encrypts beside the original and wipes it.
        /// </summary>
        private ToolStripMenuItem TSMimage;
        private ToolStripSeparator toolStripSeparator18;
        /// <summary>
        /// Auto mode: decrypts the "autofolder" folders at startup and offers to re-encrypt them on
        /// exit.
        /// </summary>
        private ToolStripMenuItem TSMAuto;
        private ToolStripSeparator toolStripSeparator10;
        /// <summary>
        /// When checked, EncryptFolder records a byte-sum checksum before encryption and
        /// DecryptFolder compares it after decryption.
        /// </summary>
        private ToolStripMenuItem TSMSum;
        private ToolStripProgressBar TSPBar;
        private ToolStripStatusLabel toolStripStatusLabel8;
        private ToolStripStatusLabel TSSfile;
        private ToolStripStatusLabel toolStripStatusLabel7;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem チェックの付いたファイルの暗号化ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem chekkuToolStripMenuItem;
        private ToolStripMenuItem 暗号化ToolStripMenuItem2;
        private ToolStripMenuItem 復号化ToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem アプリケーションでファイルを開くToolStripMenuItem;
        /// <summary>
        /// Armed for 500 ms by every LoadTree; while it runs, watcher events do not trigger another
        /// reload.
        /// </summary>
        private Timer timer2;
        private Label lblname;
        /// <summary>
        /// Hides the hover label showing a decrypted file name one second after it appears.
        /// </summary>
        private Timer timer3;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel txtId;
        private ToolStripStatusLabel lblUSB;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripMenuItem wEBヘルプWToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripMenuItem ドライブ表示の更新ToolStripMenuItem;
        /// <summary>
        /// Delays the drive-tree rebuild after a drive arrives or is removed; its tick turns itself
        /// off.
        /// </summary>
        private Timer timer4;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripMenuItem toolStripMenuItemEject;

        /// <summary>
        /// Source of drive arrival and removal events; the constructor subscribes to them.
        /// </summary>
        private ProgressNotifier notifier;
        /// <summary>
        /// Read by setArray while a tree loads; when true, it triggers the 200-file and 500-file
        /// warnings.
        /// </summary>
        private bool checkFileCount;            //ファイル数の確認を行うか
        public bool ExitRequested;
        /// <summary>
        /// Index of the file EncryptFolder is working on; GetImageFolderTarget picks a fresh
        /// numbered output folder only when this is 0.
        /// </summary>
        private int currentIndex;               //処理中のファイル番号
        /// <summary>
        /// Set during ExitApplication so that EncryptFile encrypts in place and wipes originals
        /// even when image mode is on.
        /// </summary>
        private bool isClosing;                 //終了処理中
        /// <summary>
        /// Set while dropped paths are processed, so EncryptFolder does not reload the folder and
        /// overwrite the list built from the drop.
        /// </summary>
        private bool isDropProcessing;          //ドロップ処理中
        /// <summary>
        /// Polled between files by the encrypt and decrypt loops; when true, the user is asked
        /// whether to stop, and the flag is cleared again after each file.
        /// </summary>
        private bool abortRequested;            //処理の中断要求
        /// <summary>
        /// Host object disposed just before the process exits.
        /// </summary>
        private ApplicationHost host;
        /// <summary>
        /// True while a tV1 selection is loading a folder; setArray then abandons folders with 200
        /// files instead of asking the user.
        /// </summary>
        public bool IsTreeNavigation;
        public bool IsLoadingTree;
        public bool IsWindowHidden;
        /// <summary>
        /// Separate progress window whose stop flag the block loops poll; TSButTermination sets
        /// that flag.
        /// </summary>
        public ProgressDisplay ProgressView;
        public LaunchOptions Launch;
        /// <summary>
        /// Watches the loaded folder recursively and reloads Trv1 on changes; operations that write
        /// files turn it off first.
        /// </summary>
        private FileSystemWatcher folderWatcher;

        /// <summary>
        /// Full paths of the files registered by setArray; the encrypt, decrypt, attribute and
        /// delete operations iterate this list.
        /// </summary>
        private List<string> strPathl = new List<string>();     //選択されたファイルの配列
        /// <summary>
        /// Check state per strPathl entry at the same index; Trv1_AfterCheck keeps it in step with
        /// the tree.
        /// </summary>
        private List<bool> checkPathl = new List<bool>();      //選択されたファイルにチェックがしてあるか
        /// <summary>
        /// Tree node per strPathl entry at the same index, appended together with it.
        /// </summary>
        private List<TreeNode> trnl = new List<TreeNode>();    //Treeのノード読み込み時の状態保存用
        /// <summary>
        /// Full paths of the fixed tV1 nodes (desktop, documents, My Computer and non-USB drives);
        /// LoadFolder refuses them and tV1_AfterSelect does not copy them into the path box.
        /// </summary>
        private List<string> strDispPathl = new List<string>();  //展開できないフォルダーの項目
        /// <summary>
        /// Files collected from a drop, before they replace strPathl.
        /// </summary>
        private List<string> dropPathl = new List<string>();     //ドロップされたファイルの配列
        /// <summary>
        /// Full paths of checked folder nodes, consumed by the two delete menu items.
        /// </summary>
        private List<string> delPath = new List<string>();       //チェックされたディレクトリーのパス

        /// <summary>
        /// Compression threshold in thousands of bytes: a file is compressed only when its length
        /// exceeds swExpStep * 1000, and 0 turns compression off. EncryptFolder replaces this
        /// initial value with the "sizeexpand" setting or 10.
        /// </summary>
        private int swExpStep = 10000;                           //簡易圧縮ファイルサイズ
        private string path = string.Empty;         //表示ディレクトリー名（カレント）
        /// <summary>
        /// Top-level output folder set by GetImageFolderTarget; after an encryption run, Trv1
        /// reloads there instead of the source.
        /// </summary>
        private string nextpath = string.Empty;     //フォルダ暗号化後のパス
        public string UserHint = string.Empty;       //ヒント
        /// <summary>
        /// User password, used both to encrypt the settings file and as the file and name key.
        /// </summary>
        public string Password = string.Empty;    //USB内のパスワード
        public string UserId = string.Empty;
        public string LastStatusText = string.Empty;
        public string DefaultFolderName = string.Empty;
        /// <summary>
        /// Extensions excluded from compression; EncryptFile compares "." + entry with the
        /// lowercased extension, so entries are written without the dot, e.g. "jpg". EncryptFolder
        /// replaces the list with the "noexpand" setting when one exists.
        /// </summary>
        private string[] strExt = { EncryptedFileSuffix, "lzh", "jpg", "gif", "zip" };   //簡易圧縮を適用しないファイル
        /// <summary>
        /// Numbered output folder name (e.g. "work-1") chosen for the first file of a run and
        /// reused for the rest of that run.
        /// </summary>
        private string imagepath = string.Empty;    //イメージ上のフォルダ
        /// <summary>
        /// Started by EncryptFolder and DecryptFolder; the block loops show its elapsed seconds in
        /// TSSLTime.
        /// </summary>
        private Stopwatch sw = new Stopwatch();               //処理時間計測
        /// <summary>
        /// Folder that the current Trv1 contents came from; EncryptFolder refuses to run when the
        /// text box no longer matches it.
        /// </summary>
        private string loadedFolder = string.Empty;     //ツリーに読み込んだフォルダ
        public FolderBrowserDialog DestinationDialog = new FolderBrowserDialog();
        public string BaseDrivePath = string.Empty;
        /// <summary>
        /// Checksums taken before encryption, compared by path in VerifyFileIntegrity; entries
        /// accumulate for the whole session.
        /// </summary>
        private List<FileRecord> fileRecords = new List<FileRecord>();   //整合性チェック用の記録
        /// <summary>
        /// Favorite folders shown in the numbered favorites menu and saved as the "path" setting.
        /// </summary>
        public List<string> RecentFolders = new List<string>();
        /// <summary>
        /// Every folder passed to DecryptFolder, including duplicates; ExitApplication rescans them
        /// when TSMUnEnc is checked.
        /// </summary>
        private List<string> decryptedFolders = new List<string>();     //復号化したフォルダ

        /// <summary>
        /// Copy of the "crypttype" setting; the text "False" selects Rijndael, and any other value,
        /// including empty, selects TripleDES.
        /// </summary>
        public static string CryptTypeSetting = string.Empty;
        /// <summary>
        /// Set by DecryptBytes: true when the last byte-array decryption threw, false when it
        /// succeeded.
        /// </summary>
        public static bool DecryptFailed = false;
        /// <summary>
        /// Single shared TripleDES instance; each user reassigns Key and IV immediately before
        /// creating a transform, so calls must not interleave.
        /// </summary>
        private static TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
        #endregion

        /// <summary>
        /// Checksum snapshot of one file, taken before encryption.
        /// </summary>
        private struct FileRecord
        {
            public DateTime Timestamp;
            public string FilePath;
            /// <summary>
            /// Unsigned sum of every byte of the file, wrapping modulo 2^32.
            /// </summary>
            public uint Checksum;
        }

        private delegate void FlagHandler(bool flg);

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.フォルダFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.フォルダーの展開ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.暗号化ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.復号化ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.読み取り専用にするToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.書き込み可にするToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.終了ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.オプションOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定表示SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.TSMUnEnc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.登録フォルダーを終了時にチェックするToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.タスクトレイに入れるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.ファイル名を暗号化しないToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.長いファイル名は暗号化しないToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.TSdoCrypt = new System.Windows.Forms.ToolStripMenuItem();
            this.TSnotCrypt = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.TSMimage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.TSMAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.TSMSum = new System.Windows.Forms.ToolStripMenuItem();
            this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.harupuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプ表示HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wEBヘルプWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.USBCryptのバージョン情報ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.TSButExpand = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TSButEncrypt = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TSButDecrypt = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.txtFolderPath = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.TSButTermination = new System.Windows.Forms.ToolStripButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblUSB = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtId = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new System.Windows.Forms.ToolStripStatusLabel();
            this.TSSfile = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.TSSlNo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.STSLSyori = new System.Windows.Forms.ToolStripStatusLabel();
            this.stslblName2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.TSPBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.TSSLTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.iList = new System.Windows.Forms.ImageList(this.components);
            this.Trv1 = new System.Windows.Forms.TreeView();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.チェックの付いたファイルの暗号化ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.暗号化ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.復号化ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.chekkuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.アプリケーションでファイルを開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tV1 = new System.Windows.Forms.TreeView();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.フォルダーの展開ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.暗号化ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.復号化ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.読み取り専用ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.書き込み可にするToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.ドライブ表示の更新ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemEject = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.lblname = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderBrowserDialog2 = new System.Windows.Forms.FolderBrowserDialog();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.SelectedPath = "C:\\Documents and Settings\\sampleuser\\デスクトップ";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.フォルダFToolStripMenuItem,
            this.toolStripMenuItem1,
            this.オプションOToolStripMenuItem,
            this.終了XToolStripMenuItem,
            this.harupuToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(9, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(857, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Click += new System.EventHandler(this.menuStrip1_Click);
            // 
            // フォルダFToolStripMenuItem
            // 
            this.フォルダFToolStripMenuItem.Name = "フォルダFToolStripMenuItem";
            this.フォルダFToolStripMenuItem.Size = new System.Drawing.Size(84, 20);
            this.フォルダFToolStripMenuItem.Text = "お気に入り(&O)";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.フォルダーの展開ToolStripMenuItem1,
            this.toolStripSeparator15,
            this.暗号化ToolStripMenuItem1,
            this.復号化ToolStripMenuItem1,
            this.toolStripSeparator16,
            this.読み取り専用にするToolStripMenuItem,
            this.書き込み可にするToolStripMenuItem1,
            this.toolStripSeparator17,
            this.終了ToolStripMenuItem1});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(58, 20);
            this.toolStripMenuItem1.Text = "作業(W)";
            // 
            // フォルダーの展開ToolStripMenuItem1
            // 
            this.フォルダーの展開ToolStripMenuItem1.Image = ResourceIcons.ExpandFolderIcon;
            this.フォルダーの展開ToolStripMenuItem1.Name = "フォルダーの展開ToolStripMenuItem1";
            this.フォルダーの展開ToolStripMenuItem1.Size = new System.Drawing.Size(224, 22);
            this.フォルダーの展開ToolStripMenuItem1.Text = "フォルダーの展開(&E)";
            this.フォルダーの展開ToolStripMenuItem1.Click += new System.EventHandler(this.フォルダーの展開ToolStripMenuItem1_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(221, 6);
            // 
            // 暗号化ToolStripMenuItem1
            // 
            this.暗号化ToolStripMenuItem1.Image = ResourceIcons.EncryptIcon;
            this.暗号化ToolStripMenuItem1.Name = "暗号化ToolStripMenuItem1";
            this.暗号化ToolStripMenuItem1.Size = new System.Drawing.Size(224, 22);
            this.暗号化ToolStripMenuItem1.Text = "暗号化(&C)";
            this.暗号化ToolStripMenuItem1.Click += new System.EventHandler(this.TSButEncrypt_Click);
            // 
            // 復号化ToolStripMenuItem1
            // 
            this.復号化ToolStripMenuItem1.Image = ResourceIcons.DecryptIcon;
            this.復号化ToolStripMenuItem1.Name = "復号化ToolStripMenuItem1";
            this.復号化ToolStripMenuItem1.Size = new System.Drawing.Size(224, 22);
            this.復号化ToolStripMenuItem1.Text = "復号化(&D)";
            this.復号化ToolStripMenuItem1.Click += new System.EventHandler(this.復号化ToolStripMenuItem1_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(221, 6);
            // 
            // 読み取り専用にするToolStripMenuItem
            // 
            this.読み取り専用にするToolStripMenuItem.Name = "読み取り専用にするToolStripMenuItem";
            this.読み取り専用にするToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.読み取り専用にするToolStripMenuItem.Text = "ファイルを読み取り専用にする(&R)";
            this.読み取り専用にするToolStripMenuItem.Click += new System.EventHandler(this.読み取り専用にするToolStripMenuItem_Click);
            // 
            // 書き込み可にするToolStripMenuItem1
            // 
            this.書き込み可にするToolStripMenuItem1.Name = "書き込み可にするToolStripMenuItem1";
            this.書き込み可にするToolStripMenuItem1.Size = new System.Drawing.Size(224, 22);
            this.書き込み可にするToolStripMenuItem1.Text = "ファイルを書き込み可にする(&W)";
            this.書き込み可にするToolStripMenuItem1.Click += new System.EventHandler(this.書き込み可にするToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(221, 6);
            // 
            // 終了ToolStripMenuItem1
            // 
            this.終了ToolStripMenuItem1.Name = "終了ToolStripMenuItem1";
            this.終了ToolStripMenuItem1.Size = new System.Drawing.Size(224, 22);
            this.終了ToolStripMenuItem1.Text = "終了(&X)";
            this.終了ToolStripMenuItem1.Click += new System.EventHandler(this.endToolStripMenuItem_Click);
            // 
            // オプションOToolStripMenuItem
            // 
            this.オプションOToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.設定表示SToolStripMenuItem,
            this.toolStripSeparator5,
            this.TSMUnEnc,
            this.toolStripSeparator6,
            this.登録フォルダーを終了時にチェックするToolStripMenuItem,
            this.toolStripSeparator7,
            this.タスクトレイに入れるToolStripMenuItem,
            this.toolStripSeparator8,
            this.ファイル名を暗号化しないToolStripMenuItem,
            this.長いファイル名は暗号化しないToolStripMenuItem,
            this.toolStripSeparator9,
            this.TSdoCrypt,
            this.TSnotCrypt,
            this.toolStripSeparator12,
            this.TSMimage,
            this.toolStripSeparator18,
            this.TSMAuto,
            this.toolStripSeparator10,
            this.TSMSum});
            this.オプションOToolStripMenuItem.Name = "optionToolStripMenuItem";
            this.オプションOToolStripMenuItem.Size = new System.Drawing.Size(76, 20);
            this.オプションOToolStripMenuItem.Text = "オプション(&O)";
            // 
            // 設定表示SToolStripMenuItem
            // 
            this.設定表示SToolStripMenuItem.Name = "設定表示SToolStripMenuItem";
            this.設定表示SToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.設定表示SToolStripMenuItem.Text = "設定表示(&S)";
            this.設定表示SToolStripMenuItem.Click += new System.EventHandler(this.設定表示SToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(280, 6);
            // 
            // TSMUnEnc
            // 
            this.TSMUnEnc.CheckOnClick = true;
            this.TSMUnEnc.Name = "TSMUnEnc";
            this.TSMUnEnc.Size = new System.Drawing.Size(283, 22);
            this.TSMUnEnc.Text = "復号化されたフォルダーを終了時にチェックする";
            this.TSMUnEnc.Click += new System.EventHandler(this.TSMUnEnc_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(280, 6);
            // 
            // 登録フォルダーを終了時にチェックするToolStripMenuItem
            // 
            this.登録フォルダーを終了時にチェックするToolStripMenuItem.Checked = true;
            this.登録フォルダーを終了時にチェックするToolStripMenuItem.CheckOnClick = true;
            this.登録フォルダーを終了時にチェックするToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.登録フォルダーを終了時にチェックするToolStripMenuItem.Name = "登録フォルダーを終了時にチェックするToolStripMenuItem";
            this.登録フォルダーを終了時にチェックするToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.登録フォルダーを終了時にチェックするToolStripMenuItem.Text = "登録フォルダーを終了時にチェックする";
            this.登録フォルダーを終了時にチェックするToolStripMenuItem.Click += new System.EventHandler(this.登録フォルダーを終了時にチェックするToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(280, 6);
            // 
            // タスクトレイに入れるToolStripMenuItem
            // 
            this.タスクトレイに入れるToolStripMenuItem.Checked = true;
            this.タスクトレイに入れるToolStripMenuItem.CheckOnClick = true;
            this.タスクトレイに入れるToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.タスクトレイに入れるToolStripMenuItem.Name = "タスクトレイに入れるToolStripMenuItem";
            this.タスクトレイに入れるToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.タスクトレイに入れるToolStripMenuItem.Text = "タスクトレイに入れる";
            this.タスクトレイに入れるToolStripMenuItem.Click += new System.EventHandler(this.タスクトレイに入れるToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(280, 6);
            // 
            // ファイル名を暗号化しないToolStripMenuItem
            // 
            this.ファイル名を暗号化しないToolStripMenuItem.CheckOnClick = true;
            this.ファイル名を暗号化しないToolStripMenuItem.Name = "ファイル名を暗号化しないToolStripMenuItem";
            this.ファイル名を暗号化しないToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.ファイル名を暗号化しないToolStripMenuItem.Text = "ファイル名を暗号化しない";
            this.ファイル名を暗号化しないToolStripMenuItem.Click += new System.EventHandler(this.ファイル名を暗号化しないToolStripMenuItem_Click);
            // 
            // 長いファイル名は暗号化しないToolStripMenuItem
            // 
            this.長いファイル名は暗号化しないToolStripMenuItem.CheckOnClick = true;
            this.長いファイル名は暗号化しないToolStripMenuItem.Name = "長いファイル名は暗号化しないToolStripMenuItem";
            this.長いファイル名は暗号化しないToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.長いファイル名は暗号化しないToolStripMenuItem.Text = "長いファイル名は暗号化しない";
            this.長いファイル名は暗号化しないToolStripMenuItem.Click += new System.EventHandler(this.長いファイル名は暗号化しないToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(280, 6);
            // 
            // TSdoCrypt
            // 
            this.TSdoCrypt.CheckOnClick = true;
            this.TSdoCrypt.Name = "TSdoCrypt";
            this.TSdoCrypt.Size = new System.Drawing.Size(283, 22);
            this.TSdoCrypt.Text = "チェックのファイルのみ作業する";
            this.TSdoCrypt.Click += new System.EventHandler(this.TSdoCrypt_Click);
            // 
            // TSnotCrypt
            // 
            this.TSnotCrypt.CheckOnClick = true;
            this.TSnotCrypt.Name = "TSnotCrypt";
            this.TSnotCrypt.Size = new System.Drawing.Size(283, 22);
            this.TSnotCrypt.Text = "チェックのファイルは作業しない";
            this.TSnotCrypt.Click += new System.EventHandler(this.TSnotCrypt_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(280, 6);
            // 
            // TSMimage
            // 
            this.TSMimage.Checked = true;
            this.TSMimage.CheckOnClick = true;
            this.TSMimage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TSMimage.Name = "TSMimage";
            this.TSMimage.Size = new System.Drawing.Size(283, 22);
            this.TSMimage.Text = "イメージフォルダ上にファイルの暗号化を行う";
            this.TSMimage.Click += new System.EventHandler(this.TSMimage_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(280, 6);
            // 
            // TSMAuto
            // 
            this.TSMAuto.CheckOnClick = true;
            this.TSMAuto.Name = "TSMAuto";
            this.TSMAuto.Size = new System.Drawing.Size(283, 22);
            this.TSMAuto.Text = "フォルダーの自動暗号化＆復号化";
            this.TSMAuto.Click += new System.EventHandler(this.TSMAuto_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(280, 6);
            // 
            // TSMSum
            // 
            this.TSMSum.CheckOnClick = true;
            this.TSMSum.Name = "TSMSum";
            this.TSMSum.Size = new System.Drawing.Size(283, 22);
            this.TSMSum.Text = "ファイル整合チェックをする";
            // 
            // 終了XToolStripMenuItem
            // 
            this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
            this.終了XToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.終了XToolStripMenuItem.Text = "終了(&X)";
            this.終了XToolStripMenuItem.Click += new System.EventHandler(this.endToolStripMenuItem_Click);
            // 
            // harupuToolStripMenuItem
            // 
            this.harupuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ヘルプ表示HToolStripMenuItem,
            this.wEBヘルプWToolStripMenuItem,
            this.toolStripSeparator22,
            this.USBCryptのバージョン情報ToolStripMenuItem});
            this.harupuToolStripMenuItem.Name = "harupuToolStripMenuItem";
            this.harupuToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.harupuToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // ヘルプ表示HToolStripMenuItem
            // 
            this.ヘルプ表示HToolStripMenuItem.Name = "ヘルプ表示HToolStripMenuItem";
            this.ヘルプ表示HToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.ヘルプ表示HToolStripMenuItem.Text = "ヘルプ表示(&H)";
            this.ヘルプ表示HToolStripMenuItem.Click += new System.EventHandler(this.ヘルプ表示HToolStripMenuItem_Click);
            // 
            // wEBヘルプWToolStripMenuItem
            // 
            this.wEBヘルプWToolStripMenuItem.Name = "wEBヘルプWToolStripMenuItem";
            this.wEBヘルプWToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.wEBヘルプWToolStripMenuItem.Text = "WEBヘルプ(&W)";
            this.wEBヘルプWToolStripMenuItem.Click += new System.EventHandler(this.wEBヘルプWToolStripMenuItem_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(213, 6);
            // 
            // USBCryptのバージョン情報ToolStripMenuItem
            // 
            this.USBCryptのバージョン情報ToolStripMenuItem.Name = "uSBCryptのバージョン情報VToolStripMenuItem";
            this.USBCryptのバージョン情報ToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.USBCryptのバージョン情報ToolStripMenuItem.Text = "USBCryptのバージョン情報(&V)";
            this.USBCryptのバージョン情報ToolStripMenuItem.Click += new System.EventHandler(this.USBCryptのバージョン情報ToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSButExpand,
            this.toolStripSeparator2,
            this.TSButEncrypt,
            this.toolStripSeparator1,
            this.TSButDecrypt,
            this.toolStripSeparator3,
            this.txtFolderPath,
            this.toolStripSeparator4,
            this.TSButTermination});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(857, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // TSButExpand
            // 
            this.TSButExpand.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.TSButExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TSButExpand.Name = "toolStripButton3";
            this.TSButExpand.Size = new System.Drawing.Size(84, 22);
            this.TSButExpand.Text = "フォルダ展開";
            this.TSButExpand.Click += new System.EventHandler(this.フォルダーの展開ToolStripMenuItem1_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // TSButEncrypt
            // 
            this.TSButEncrypt.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.TSButEncrypt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TSButEncrypt.Name = "toolStripButton1";
            this.TSButEncrypt.Size = new System.Drawing.Size(61, 22);
            this.TSButEncrypt.Text = "暗号化";
            this.TSButEncrypt.Click += new System.EventHandler(this.TSButEncrypt_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // TSButDecrypt
            // 
            this.TSButDecrypt.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.TSButDecrypt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TSButDecrypt.Name = "toolStripButton2";
            this.TSButDecrypt.Size = new System.Drawing.Size(61, 22);
            this.TSButDecrypt.Text = "復号化";
            this.TSButDecrypt.Click += new System.EventHandler(this.復号化ToolStripMenuItem1_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // txtFolderPath
            // 
            this.txtFolderPath.AutoSize = false;
            this.txtFolderPath.BackColor = System.Drawing.Color.White;
            this.txtFolderPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFolderPath.ForeColor = System.Drawing.Color.Gray;
            this.txtFolderPath.Name = "toolStripTextBox1";
            this.txtFolderPath.Size = new System.Drawing.Size(300, 19);
            this.txtFolderPath.TextChanged += new System.EventHandler(this.txtFolderPath_TextChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // TSButTermination
            // 
            this.TSButTermination.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.TSButTermination.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TSButTermination.Name = "toolStripButton4";
            this.TSButTermination.Size = new System.Drawing.Size(49, 22);
            this.TSButTermination.Text = "中止";
            this.TSButTermination.Click += new System.EventHandler(this.TSButTermination_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Close.bmp");
            this.imageList1.Images.SetKeyName(1, "OPEN.BMP");
            this.imageList1.Images.SetKeyName(2, "file.bmp");
            this.imageList1.Images.SetKeyName(3, "filered.bmp");
            this.imageList1.Images.SetKeyName(4, "MyComputerimage.bmp");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblUSB,
            this.toolStripStatusLabel5,
            this.txtId,
            this.toolStripStatusLabel8,
            this.TSSfile,
            this.toolStripStatusLabel2,
            this.TSSlNo,
            this.toolStripStatusLabel1,
            this.STSLSyori,
            this.stslblName2,
            this.toolStripStatusLabel3,
            this.TSPBar,
            this.toolStripStatusLabel7,
            this.toolStripStatusLabel4,
            this.TSSLTime,
            this.toolStripStatusLabel6});
            this.statusStrip1.Location = new System.Drawing.Point(0, 464);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 22, 0);
            this.statusStrip1.Size = new System.Drawing.Size(857, 27);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblUSB
            // 
            this.lblUSB.BackColor = System.Drawing.Color.Black;
            this.lblUSB.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.lblUSB.Enabled = false;
            this.lblUSB.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUSB.ForeColor = System.Drawing.Color.Chartreuse;
            this.lblUSB.Name = "lblUSB";
            this.lblUSB.Size = new System.Drawing.Size(31, 22);
            this.lblUSB.Text = "USB";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(18, 22);
            this.toolStripStatusLabel5.Text = "ID:";
            // 
            // txtId
            // 
            this.txtId.BackColor = System.Drawing.Color.White;
            this.txtId.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.txtId.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.txtId.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtId.ForeColor = System.Drawing.Color.Black;
            this.txtId.Name = "txtId";
            this.txtId.Size = new System.Drawing.Size(52, 22);
            this.txtId.Text = "NoName";
            // 
            // toolStripStatusLabel8
            // 
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            this.toolStripStatusLabel8.Size = new System.Drawing.Size(57, 22);
            this.toolStripStatusLabel8.Text = "ファイル名：";
            // 
            // TSSfile
            // 
            this.TSSfile.AutoSize = false;
            this.TSSfile.BackColor = System.Drawing.Color.White;
            this.TSSfile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TSSfile.Name = "TSSfile";
            this.TSSfile.Size = new System.Drawing.Size(90, 22);
            this.TSSfile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(57, 22);
            this.toolStripStatusLabel2.Text = "ファイル数：";
            // 
            // TSSlNo
            // 
            this.TSSlNo.AutoSize = false;
            this.TSSlNo.BackColor = System.Drawing.Color.White;
            this.TSSlNo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TSSlNo.Name = "TSSlNo";
            this.TSSlNo.Size = new System.Drawing.Size(51, 22);
            this.TSSlNo.Text = "         ";
            this.TSSlNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(35, 22);
            this.toolStripStatusLabel1.Text = "処理：";
            // 
            // STSLSyori
            // 
            this.STSLSyori.AutoSize = false;
            this.STSLSyori.BackColor = System.Drawing.Color.White;
            this.STSLSyori.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.STSLSyori.Name = "STSLSyori";
            this.STSLSyori.Size = new System.Drawing.Size(80, 22);
            this.STSLSyori.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stslblName2
            // 
            this.stslblName2.AutoSize = false;
            this.stslblName2.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.stslblName2.Name = "stslblName2";
            this.stslblName2.Size = new System.Drawing.Size(10, 22);
            this.stslblName2.Text = "   ";
            this.stslblName2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(0, 22);
            // 
            // TSPBar
            // 
            this.TSPBar.Name = "TSPBar";
            this.TSPBar.Size = new System.Drawing.Size(120, 21);
            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.AutoSize = false;
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Size = new System.Drawing.Size(10, 22);
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(55, 22);
            this.toolStripStatusLabel4.Text = "処理時間:";
            // 
            // TSSLTime
            // 
            this.TSSLTime.AutoSize = false;
            this.TSSLTime.BackColor = System.Drawing.Color.White;
            this.TSSLTime.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.TSSLTime.Name = "TSSLTime";
            this.TSSLTime.Size = new System.Drawing.Size(60, 22);
            this.TSSLTime.Text = "0";
            this.TSSLTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(17, 22);
            this.toolStripStatusLabel6.Text = "秒";
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(0, 0);
            this.listBox1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(857, 88);
            this.listBox1.TabIndex = 6;
            this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
            // 
            // iList
            // 
            this.iList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iList.ImageStream")));
            this.iList.TransparentColor = System.Drawing.Color.Transparent;
            this.iList.Images.SetKeyName(0, "MyComputer.bmp");
            this.iList.Images.SetKeyName(1, "FloppyDrive.bmp");
            this.iList.Images.SetKeyName(2, "FolderClose.bmp");
            this.iList.Images.SetKeyName(3, "FolderOpen.bmp");
            this.iList.Images.SetKeyName(4, "file.bmp");
            this.iList.Images.SetKeyName(5, "usb4.jpg");
            this.iList.Images.SetKeyName(6, "525FLOP1.ICO");
            this.iList.Images.SetKeyName(7, "CDDRIVE.ICO");
            this.iList.Images.SetKeyName(8, "DRIVENET.ICO");
            this.iList.Images.SetKeyName(9, "MyComputerimage.bmp");
            // 
            // Trv1
            // 
            this.Trv1.AllowDrop = true;
            this.Trv1.BackColor = System.Drawing.Color.White;
            this.Trv1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Trv1.CheckBoxes = true;
            this.Trv1.ContextMenuStrip = this.contextMenuStrip3;
            this.Trv1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Trv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Trv1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Trv1.ImageIndex = 0;
            this.Trv1.ImageList = this.imageList1;
            this.Trv1.Location = new System.Drawing.Point(0, 0);
            this.Trv1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.Trv1.Name = "Trv1";
            this.Trv1.SelectedImageIndex = 0;
            this.Trv1.Size = new System.Drawing.Size(444, 314);
            this.Trv1.TabIndex = 2;
            this.Trv1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.Trv1_AfterCheck);
            this.Trv1.Resize += new System.EventHandler(this.Trv1_Resize);
            this.Trv1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.Trv1_BeforeExpand);
            this.Trv1.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.Trv1_NodeMouseHover);
            this.Trv1.DoubleClick += new System.EventHandler(this.Trv1_DoubleClick);
            this.Trv1.DragDrop += new System.Windows.Forms.DragEventHandler(this.Trv1_DragDrop);
            this.Trv1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Trv1_AfterSelect);
            this.Trv1.DragEnter += new System.Windows.Forms.DragEventHandler(this.Trv1_DragEnter);
            this.Trv1.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.Trv1_AfterExpand);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.チェックの付いたファイルの暗号化ToolStripMenuItem,
            this.toolStripSeparator11,
            this.暗号化ToolStripMenuItem2,
            this.復号化ToolStripMenuItem2,
            this.toolStripSeparator19,
            this.chekkuToolStripMenuItem,
            this.toolStripSeparator20,
            this.toolStripMenuItem2,
            this.toolStripSeparator21,
            this.アプリケーションでファイルを開くToolStripMenuItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(373, 160);
            // 
            // チェックの付いたファイルの暗号化ToolStripMenuItem
            // 
            this.チェックの付いたファイルの暗号化ToolStripMenuItem.Image = ResourceIcons.CheckedFilesIcon;
            this.チェックの付いたファイルの暗号化ToolStripMenuItem.Name = "チェックの付いたファイルの暗号化ToolStripMenuItem";
            this.チェックの付いたファイルの暗号化ToolStripMenuItem.Size = new System.Drawing.Size(372, 22);
            this.チェックの付いたファイルの暗号化ToolStripMenuItem.Text = "チェックの付いたファイルの暗号化又は復号化(現在のフォルダに） ";
            this.チェックの付いたファイルの暗号化ToolStripMenuItem.Click += new System.EventHandler(this.チェックの付いたファイルの暗号化ToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(369, 6);
            // 
            // 暗号化ToolStripMenuItem2
            // 
            this.暗号化ToolStripMenuItem2.Image = ResourceIcons.EncryptIcon;
            this.暗号化ToolStripMenuItem2.Name = "暗号化ToolStripMenuItem2";
            this.暗号化ToolStripMenuItem2.Size = new System.Drawing.Size(372, 22);
            this.暗号化ToolStripMenuItem2.Text = "現在のフォルダ全体の暗号化(現在のフォルダに）";
            this.暗号化ToolStripMenuItem2.Click += new System.EventHandler(this.暗号化ToolStripMenuItem2_Click);
            // 
            // 復号化ToolStripMenuItem2
            // 
            this.復号化ToolStripMenuItem2.Image = ResourceIcons.DecryptIcon;
            this.復号化ToolStripMenuItem2.Name = "復号化ToolStripMenuItem2";
            this.復号化ToolStripMenuItem2.Size = new System.Drawing.Size(372, 22);
            this.復号化ToolStripMenuItem2.Text = "現在のフォルダ全体の復号化";
            this.復号化ToolStripMenuItem2.Click += new System.EventHandler(this.復号化ToolStripMenuItem2_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(369, 6);
            // 
            // chekkuToolStripMenuItem
            // 
            this.chekkuToolStripMenuItem.Image = ResourceIcons.DeleteIcon;
            this.chekkuToolStripMenuItem.Name = "chekkuToolStripMenuItem";
            this.chekkuToolStripMenuItem.Size = new System.Drawing.Size(372, 22);
            this.chekkuToolStripMenuItem.Text = "チェックの付いたファイル又はフォルダの削除(ごみ箱へ）";
            this.chekkuToolStripMenuItem.Click += new System.EventHandler(this.chekkuToolStripMenuItem_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(369, 6);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(372, 22);
            this.toolStripMenuItem2.Text = "チェックの付いたファイルを完全に削除";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(369, 6);
            // 
            // アプリケーションでファイルを開くToolStripMenuItem
            // 
            this.アプリケーションでファイルを開くToolStripMenuItem.Name = "アプリケーションでファイルを開くToolStripMenuItem";
            this.アプリケーションでファイルを開くToolStripMenuItem.Size = new System.Drawing.Size(372, 22);
            this.アプリケーションでファイルを開くToolStripMenuItem.Text = "アプリケーションでファイルを開く";
            this.アプリケーションでファイルを開くToolStripMenuItem.Click += new System.EventHandler(this.アプリケーションでファイルを開くToolStripMenuItem_Click);
            // 
            // tV1
            // 
            this.tV1.BackColor = System.Drawing.Color.White;
            this.tV1.ContextMenuStrip = this.contextMenuStrip2;
            this.tV1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tV1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tV1.ImageIndex = 0;
            this.tV1.ImageList = this.iList;
            this.tV1.Location = new System.Drawing.Point(0, 0);
            this.tV1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.tV1.Name = "tV1";
            this.tV1.SelectedImageIndex = 0;
            this.tV1.Size = new System.Drawing.Size(411, 314);
            this.tV1.TabIndex = 4;
            this.tV1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tV1_AfterSelect);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.フォルダーの展開ToolStripMenuItem,
            this.toolStripSeparator13,
            this.暗号化ToolStripMenuItem,
            this.復号化ToolStripMenuItem,
            this.toolStripSeparator14,
            this.読み取り専用ToolStripMenuItem,
            this.書き込み可にするToolStripMenuItem,
            this.toolStripSeparator23,
            this.ドライブ表示の更新ToolStripMenuItem,
            this.toolStripSeparator24,
            this.toolStripMenuItemEject});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(179, 182);
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            // 
            // フォルダーの展開ToolStripMenuItem
            // 
            this.フォルダーの展開ToolStripMenuItem.Image = ResourceIcons.ExpandFolderIcon;
            this.フォルダーの展開ToolStripMenuItem.Name = "フォルダーの展開ToolStripMenuItem";
            this.フォルダーの展開ToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.フォルダーの展開ToolStripMenuItem.Text = "フォルダーの展開";
            this.フォルダーの展開ToolStripMenuItem.Click += new System.EventHandler(this.フォルダーの展開ToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(175, 6);
            // 
            // 暗号化ToolStripMenuItem
            // 
            this.暗号化ToolStripMenuItem.Image = ResourceIcons.EncryptIcon;
            this.暗号化ToolStripMenuItem.Name = "暗号化ToolStripMenuItem";
            this.暗号化ToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.暗号化ToolStripMenuItem.Text = "暗号化";
            this.暗号化ToolStripMenuItem.Click += new System.EventHandler(this.TSButEncrypt_Click);
            // 
            // 復号化ToolStripMenuItem
            // 
            this.復号化ToolStripMenuItem.Image = ResourceIcons.DecryptIcon;
            this.復号化ToolStripMenuItem.Name = "復号化ToolStripMenuItem";
            this.復号化ToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.復号化ToolStripMenuItem.Text = "復号化";
            this.復号化ToolStripMenuItem.Click += new System.EventHandler(this.復号化ToolStripMenuItem1_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(175, 6);
            // 
            // 読み取り専用ToolStripMenuItem
            // 
            this.読み取り専用ToolStripMenuItem.Name = "読み取り専用ToolStripMenuItem";
            this.読み取り専用ToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.読み取り専用ToolStripMenuItem.Text = "読み取り専用にする";
            this.読み取り専用ToolStripMenuItem.Click += new System.EventHandler(this.読み取り専用にするToolStripMenuItem_Click);
            // 
            // 書き込み可にするToolStripMenuItem
            // 
            this.書き込み可にするToolStripMenuItem.Name = "書き込み可にするToolStripMenuItem";
            this.書き込み可にするToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.書き込み可にするToolStripMenuItem.Text = "書き込み可にする";
            this.書き込み可にするToolStripMenuItem.Click += new System.EventHandler(this.書き込み可にするToolStripMenuItem_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(175, 6);
            // 
            // ドライブ表示の更新ToolStripMenuItem
            // 
            this.ドライブ表示の更新ToolStripMenuItem.Name = "ドライブ表示の更新ToolStripMenuItem";
            this.ドライブ表示の更新ToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.ドライブ表示の更新ToolStripMenuItem.Text = "ドライブ表示の更新";
            this.ドライブ表示の更新ToolStripMenuItem.Click += new System.EventHandler(this.ドライブ表示の更新ToolStripMenuItem_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(175, 6);
            // 
            // toolStripMenuItemEject
            // 
            this.toolStripMenuItemEject.Name = "toolStripMenuItemEject";
            this.toolStripMenuItemEject.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItemEject.Text = "USBの安全な取り外し";
            this.toolStripMenuItemEject.Click += new System.EventHandler(this.toolStripMenuItemEject_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.listBox1);
            this.splitContainer1.Size = new System.Drawing.Size(857, 415);
            this.splitContainer1.SplitterDistance = 314;
            this.splitContainer1.TabIndex = 7;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tV1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer2.Panel2.Controls.Add(this.label1);
            this.splitContainer2.Panel2.Controls.Add(this.Trv1);
            this.splitContainer2.Size = new System.Drawing.Size(857, 314);
            this.splitContainer2.SplitterDistance = 411;
            this.splitContainer2.SplitterWidth = 2;
            this.splitContainer2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(332, 80);
            this.label1.TabIndex = 3;
            this.label1.Text = "左側のフォルダー選択ツリーで\r\n暗号化したいフォルダーを選択し、\r\n続いて、上のフォルダ選択ボタンを押して下さい。\r\nここにフォルダーをドラッグ＆ドロップすることも\r\n可能です。";
            // 
            // lblname
            // 
            this.lblname.AutoSize = true;
            this.lblname.BackColor = System.Drawing.Color.LemonChiffon;
            this.lblname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblname.Location = new System.Drawing.Point(625, 29);
            this.lblname.Name = "lblname";
            this.lblname.Size = new System.Drawing.Size(71, 17);
            this.lblname.TabIndex = 4;
            this.lblname.Text = "FileName";
            this.lblname.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.終了ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(95, 26);
            // 
            // 終了ToolStripMenuItem
            // 
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.終了ToolStripMenuItem.Text = "終了";
            this.終了ToolStripMenuItem.Click += new System.EventHandler(this.endToolStripMenuItem_Click);
            // 
            // timer2
            // 
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Interval = 1000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // timer4
            // 
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 491);
            this.Controls.Add(this.lblname);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "USBCrypt";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip3.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Copies the credentials from the launch options before anything reads settings, because
        /// RefreshFolderTree and LoadSettings build the per-user settings path from UserId and
        /// decrypt it with Password.
        /// </summary>
        public MainForm(ApplicationHost host, LaunchOptions options)
        {
            Launch = options;
            this.host = host;
            UserId = Launch.UserId;
            Password = Launch.Password;
            UserHint = Launch.Hint;
            Application.DoEvents();
            InitializeComponent();
            // Overrides the designer size at startup.
            this.Height = 458;
            this.Width = 700;
            ProgressView = new ProgressDisplay();
            // Needs the designer controls and the credentials, so it runs after
            // InitializeComponent.
            RefreshFolderTree();
            label1.Top = Trv1.Top + 10;
            LoadSettings();
            timer1.Enabled = true;
            // The path box is still empty here, so the watcher is created but not enabled;
            // LoadTree points it at a real folder later.
            SetupWatcher();
            // Nodes added to Trv1 are ordered by this comparer from now on.
            Trv1.TreeViewNodeSorter = new NodeSorter();
            notifier = new ProgressNotifier();
            // Arrival and removal only enable timer4, so the drive tree is rebuilt later in the
            // timer's tick on the form's thread.
            notifier.DriveArrived += new ProgressEventHandler(OnDriveArrived);
            notifier.DriveRemoved += new ProgressEventHandler(OnDriveRemoved);
            notifier.OtherChange += new ProgressEventHandler(OnNotifierOther);
        }

        #region イベント関連
        private void OnDriveArrived(object sender, ProgressEventArgs e)
        {
            timer4.Enabled = true;
        }

        private void OnDriveRemoved(object sender, ProgressEventArgs e)
        {
            timer4.Enabled = true;
        }

        private void OnNotifierOther(object sender, ProgressEventArgs e)
        {
        }

        /// <summary>
        /// One-shot: it disables itself first, then rebuilds the drive tree and expands it.
        /// </summary>
        private void timer4_Tick(object sender, EventArgs e)
        {
            timer4.Enabled = false;
            RefreshFolderTree();
            tV1.ExpandAll();
        }
        #endregion

        /// <summary>
        /// Polls WMI once a second; the loop ends only when a logical disk with caption "A:" is
        /// listed. Finding a removable disk (DriveType 2) only lights the USB label.
        /// </summary>
        public void WaitForRemovableDrive()
        {
            bool usbFound = false;
            bool floppyFound = false;
            do
            {
                usbFound = false;
                System.Threading.Thread.Sleep(1000);
                ManagementObjectCollection disks = QueryLogicalDisks();
                foreach (ManagementObject disk in disks)
                {
                    int driveType = int.Parse(disk["DriveType"].ToString());
                    if (driveType == 2)
                    {
                        usbFound = true;
                        SetUsbStatus(usbFound);
                    }
                    if (disk["Caption"].ToString() == "A:")
                    {
                        floppyFound = true;
                    }
                }
            } while (!floppyFound);
        }

        public void SetUsbStatus(bool enabled)
        {
            lblUSB.Enabled = enabled;
        }

        /// <summary>
        /// Desktop path with a guaranteed trailing backslash; GetImageFolderTarget and
        /// EncryptFolder compare the image folder with this exact string, so the image folder
        /// setting must also end in a backslash to count as the desktop.
        /// </summary>
        public static string GetDesktopPath()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (!desktop.EndsWith("\\"))
            {
                desktop += "\\";
            }
            return desktop;
        }

        /// <summary>
        /// Folder of the running assembly, with a trailing backslash, so callers can append
        /// "usbcryptset\\" directly.
        /// </summary>
        public static string GetAppDirectory()
        {
            string appDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            if (!appDir.EndsWith("\\"))
            {
                appDir += "\\";
            }
            return appDir;
        }

        #region 設定
        /// <summary>
        /// Restores favorites and option check states from the per-user encrypted settings file,
        /// then rebuilds the favorites menu.
        /// </summary>
        public void LoadSettings()
        {
            string settingsPath = GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            string folders = SettingsForm.ReadSetting(settingsPath, "folder", Password);
            // The "folder" value is a comma-separated list; each entry is added only if it is not
            // already listed and exists on disk.
            string[] folderList = folders.Split(',');
            for (int i = 0; i < folderList.Length; i++)
            {
                bool exists = false;
                for (int j = 0; j < RecentFolders.Count; j++)
                {
                    if (folderList[i] == RecentFolders[j])
                    {
                        exists = true;
                    }
                }
                if (!exists && Directory.Exists(folderList[i]))
                {
                    RecentFolders.Add(folderList[i]);
                }
            }

            // The "path" value holds the favorites saved by SaveSettings, merged into the same
            // list.
            string paths = SettingsForm.ReadSetting(settingsPath, "path", Password);
            string[] pathList = paths.Split(',');
            for (int i = 0; i < pathList.Length; i++)
            {
                bool exists = false;
                for (int j = 0; j < RecentFolders.Count; j++)
                {
                    // Trailing backslashes are stripped from both sides before comparing, so
                    // "D:\data\" and "D:\data" count as one folder. The strip runs inside the
                    // inner loop, so it only happens when RecentFolders already has entries.
                    if (pathList[i].EndsWith("\\"))
                    {
                        pathList[i] = pathList[i].Substring(0, pathList[i].Length - 1);
                    }
                    if (RecentFolders[j].EndsWith("\\"))
                    {
                        RecentFolders[j] = RecentFolders[j].Substring(0, RecentFolders[j].Length - 1);
                    }
                    if (pathList[i] == RecentFolders[j])
                    {
                        exists = true;
                    }
                }
                if (!exists && Directory.Exists(pathList[i]))
                {
                    RecentFolders.Add(pathList[i]);
                }
            }

            string touroku = SettingsForm.ReadSetting(settingsPath, "touroku", Password);
            string fukugou = SettingsForm.ReadSetting(settingsPath, "fukugou", Password);
            string tasktray = SettingsForm.ReadSetting(settingsPath, "tasktray", Password);
            string noCryptFileName = SettingsForm.ReadSetting(settingsPath, "nocrptfilename", Password);
            string noCryptLongFileName = SettingsForm.ReadSetting(settingsPath, "nocrptlongfilename", Password);
            string autoExe = SettingsForm.ReadSetting(settingsPath, "autoexe", Password);
            string doCrypt = SettingsForm.ReadSetting(settingsPath, "docrypt", Password);
            string imageFolder = SettingsForm.ReadSetting(settingsPath, "imagefolder", Password);
            string doNotCrypt = SettingsForm.ReadSetting(settingsPath, "donotcrypt", Password);
            string cryptType = SettingsForm.ReadSetting(settingsPath, "crypttype", Password);
            string doImage = SettingsForm.ReadSetting(settingsPath, "doimage", Password);

            // Each flag is applied only when stored; an empty value keeps the designer default.
            // Convert.ToBoolean throws on text other than "True" or "False".
            if (fukugou != string.Empty)
            {
                TSMUnEnc.Checked = Convert.ToBoolean(fukugou);
            }
            if (touroku != string.Empty)
            {
                // The registered-folder check stays on only if the stored "folder" value names an
                // existing directory; otherwise it is turned off.
                string registered = SettingsForm.ReadSetting(settingsPath, "folder", Password);
                if (Directory.Exists(registered))
                {
                    登録フォルダーを終了時にチェックするToolStripMenuItem.Checked = Convert.ToBoolean(touroku);
                }
                else
                {
                    登録フォルダーを終了時にチェックするToolStripMenuItem.Checked = false;
                }
            }
            if (tasktray != string.Empty)
            {
                タスクトレイに入れるToolStripMenuItem.Checked = Convert.ToBoolean(tasktray);
            }
            if (noCryptFileName != string.Empty)
            {
                ファイル名を暗号化しないToolStripMenuItem.Checked = Convert.ToBoolean(noCryptFileName);
            }
            if (noCryptLongFileName != string.Empty)
            {
                長いファイル名は暗号化しないToolStripMenuItem.Checked = Convert.ToBoolean(noCryptLongFileName);
            }
            if (autoExe != string.Empty)
            {
                TSMAuto.Checked = Convert.ToBoolean(autoExe);
            }
            if (doCrypt != string.Empty)
            {
                TSdoCrypt.Checked = Convert.ToBoolean(doCrypt);
            }
            if (doNotCrypt != string.Empty)
            {
                TSnotCrypt.Checked = Convert.ToBoolean(doNotCrypt);
            }
            // A missing or vanished image folder is reset to the desktop in the settings file.
            if (imageFolder == string.Empty || !Directory.Exists(imageFolder))
            {
                SettingsForm.WriteSetting(settingsPath, "imagefolder", GetDesktopPath(), Password);
            }
            // A missing cipher choice is written as "False", which selects Rijndael for later
            // runs.
            if (cryptType == string.Empty)
            {
                SettingsForm.WriteSetting(settingsPath, "crypttype", false.ToString(), Password);
            }
            if (doImage != string.Empty)
            {
                TSMimage.Checked = Convert.ToBoolean(doImage);
            }
            RebuildFavoritesMenu();
        }

        /// <summary>
        /// Walks RecentFolders from the end and inserts each item at the top, so the menu ends up
        /// in list order. For ["C:\a","D:\b"], "2：D:\b" is inserted first and "1：C:\a" is then
        /// placed above it.
        /// </summary>
        public void RebuildFavoritesMenu()
        {
            フォルダFToolStripMenuItem.DropDownItems.Clear();
            for (int i = RecentFolders.Count - 1; i >= 0; i--)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                // The full-width colon separates the number from the path; favoriteItem_Click
                // splits on the same character.
                item.Text = Convert.ToString(i + 1) + "：" + RecentFolders[i];
                フォルダFToolStripMenuItem.DropDownItems.Insert(0, item);
                item.Click += new EventHandler(favoriteItem_Click);
            }
        }

        /// <summary>
        /// Takes the text after the full-width colon as the folder path; a path that itself
        /// contains that character would be cut at it.
        /// </summary>
        private void favoriteItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            string[] parts = item.Text.Split('：');
            if (Directory.Exists(parts[1]))
            {
                txtFolderPath.Text = parts[1];
                checkFileCount = false;
                // Loads without file-count warnings; the flag is set back to true afterwards.
                LoadFolder(false);
                checkFileCount = true;
            }
        }

        /// <summary>
        /// Saves favorites to the per-user file, then writes the user id and hint to the shared
        /// usbcrypt.cry, which is encrypted with a fixed literal key rather than the user's
        /// password.
        /// </summary>
        public void SaveSettings()
        {
            string settingsPath = GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            SettingsForm.WriteSetting(settingsPath, "path", JoinRecentFolders(), Password);
            settingsPath = GetAppDirectory() + "usbcryptset\\usbcrypt.cry";
            SettingsForm.WriteSetting(settingsPath, "id", UserId, "SETTINGS_PASSWORD_PLACEHOLDER");
            SettingsForm.WriteSetting(settingsPath, "hint" + UserId, UserHint, "SETTINGS_PASSWORD_PLACEHOLDER");
        }

        /// <summary>
        /// Comma-joins the favorites; a comma inside a folder path would split it into two entries
        /// when LoadSettings reads it back.
        /// </summary>
        private string JoinRecentFolders()
        {
            string[] folders = new string[RecentFolders.Count];
            for (int i = 0; i < RecentFolders.Count; i++)
            {
                folders[i] = RecentFolders[i];
            }
            return string.Join(",", folders);
        }

        /// <summary>
        /// Builds tag lines for hint, id and up to 19 favorites, reading RecentFolders from its
        /// last entry backwards. With 25 entries, indices 24 down to 6 are written. Values are
        /// inserted without escaping.
        /// </summary>
        public string BuildDeviceXml()
        {
            string xml = "<hint>" + UserHint + "</hint>\r\n";
            xml = xml + "<id>" + UserId + "</id>\r\n";
            int count = 0;
            for (int i = RecentFolders.Count - 1; i >= 0; i--)
            {
                count++;
                xml = xml + "<path>" + RecentFolders[i] + "</path>\r\n";
                if (count >= 19)
                {
                    break;
                }
            }
            return xml;
        }
        #endregion

        #region フォルダー選択ツリー
        /// <summary>
        /// Rebuilds the drive picker: optional desktop and documents roots, a "My Computer" node
        /// with one child per logical drive, the image folder and any "treefolder" entries. Each
        /// fixed root is recorded in strDispPathl so it cannot be loaded as a folder.
        /// </summary>
        public void RefreshFolderTree()
        {
            TreeNode node;
            int imageIndex = 0;
            int selectedIndex = 0;
            this.Cursor = Cursors.WaitCursor;
            tV1.Nodes.Clear();
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            string myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string settingsPath = GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            // An empty setting counts as "show", so both roots appear until the settings form
            // stores "False".
            if (ReadSettingValue(settingsPath, "checDeskTop", Password) == true.ToString() || ReadSettingValue(settingsPath, "checDeskTop", Password) == string.Empty)
            {
                TreeNode desktopNode = new TreeNode(desktop);
                tV1.Nodes.Add(desktopNode);
                strDispPathl.Add(desktopNode.FullPath);
            }
            if (ReadSettingValue(settingsPath, "checkMyDocumen", Password) == true.ToString() || ReadSettingValue(settingsPath, "checkMyDocumen", Password) == string.Empty)
            {
                TreeNode documentsNode = new TreeNode(myDocuments);
                tV1.Nodes.Add(documentsNode);
                strDispPathl.Add(documentsNode.FullPath);
            }
            // Image index 0 marks this node; tV1_AfterSelect rebuilds the tree when it is
            // selected, and LoadChildFolders skips it.
            node = new TreeNode("My Computer", 0, 0);
            tV1.Nodes.Add(node);
            strDispPathl.Add(node.FullPath);

            string imageFolder = SettingsForm.ReadSetting(settingsPath, "imagefolder", Password);
            try
            {
                imageFolder = Path.GetFullPath(imageFolder);
            }
            catch
            {
            }
            // Path.GetFullPath keeps the trailing backslash, so an image folder stored as the
            // desktop path with a backslash compares equal and is not shown twice.
            if (imageFolder != Path.GetFullPath(desktop + "\\") && Directory.Exists(imageFolder))
            {
                tV1.Nodes.Add(imageFolder);
            }

            TreeNodeCollection driveNodes = node.Nodes;
            lblUSB.Enabled = false;
            ManagementObject disk = new ManagementObject();
            string[] drives = Directory.GetLogicalDrives();
            foreach (string drive in drives)
            {
                // WMI keys logical disks by "C:" without a backslash, hence the TrimEnd.
                disk.Path = new ManagementPath("Win32_LogicalDisk='" + drive.TrimEnd('\\') + "'");
                // Win32_LogicalDisk DriveType: 2 removable, 3 local disk, 4 network, 5 compact
                // disc. Each type picks an icon in iList, and other types fall back to the folder
                // icons.
                switch (Convert.ToInt32(disk.Properties["DriveType"].Value))
                {
                    case 2:
                        if (disk["Caption"].ToString() != "A:")
                        {
                            imageIndex = 5;
                            selectedIndex = 5;
                            // Takes the text after '=' in the management path, with double quotes
                            // removed, as the base drive used by the eject form.
                            string[] pathParts = disk.Path.ToString().Split('=');
                            if (pathParts.Length > 1)
                            {
                                BaseDrivePath = pathParts[1].Replace("\"", "");
                            }
                            lblUSB.Enabled = true;
                        }
                        break;
                    case 3:
                        imageIndex = 6;
                        selectedIndex = 6;
                        break;
                    case 5:
                        imageIndex = 7;
                        selectedIndex = 7;
                        break;
                    case 4:
                        imageIndex = 8;
                        selectedIndex = 8;
                        break;
                    default:
                        imageIndex = 2;
                        selectedIndex = 3;
                        break;
                }
                // Drive nodes get text like "E:\", so a child's FullPath becomes "My
                // Computer\E:\\data", which StripMyComputerPrefix normalises.
                node = new TreeNode(disk["Name"].ToString() + "\\", imageIndex, selectedIndex);
                driveNodes.Add(node);
                // Only removable drives (icon 5) may be selected as folders directly; every other
                // drive root goes into strDispPathl.
                if (selectedIndex != 5)
                {
                    strDispPathl.Add(node.FullPath);
                }
            }

            string treeFolders = SettingsForm.ReadSetting(settingsPath, "treefolder", Password);
            if (treeFolders != string.Empty)
            {
                string[] treeFolderList = treeFolders.Split(',');
                for (int i = 0; i < treeFolderList.Length; i++)
                {
                    try
                    {
                        treeFolderList[i] = Path.GetFullPath(treeFolderList[i]);
                    }
                    catch
                    {
                    }
                    if (Directory.Exists(treeFolderList[i]))
                    {
                        TreeNode folderNode = new TreeNode(treeFolderList[i]);
                        tV1.Nodes.Add(folderNode);
                    }
                }
            }
            // tV1 has no BeforeExpand handler, so this only opens the nodes already added here.
            tV1.ExpandAll();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Adds the immediate subfolders of a tV1 node as children, using only the last path
        /// segment as text. Example: FullPath "My Computer\E:\\data" becomes "E:\data" after
        /// StripMyComputerPrefix.
        /// </summary>
        protected void LoadChildFolders(TreeNode parentNode, TreeNodeCollection nodes)
        {
            TreeNode child;
            int imageIndex = 2;
            int selectedIndex = 3;
            if (parentNode.SelectedImageIndex != 0)
            {
                try
                {
                    if (!Directory.Exists(StripMyComputerPrefix(parentNode.FullPath)))
                    {
                        MessageBox.Show("Directory or path " + parentNode.ToString() + " does not exist.");
                    }
                    else
                    {
                        string[] directories = Directory.GetDirectories(StripMyComputerPrefix(parentNode.FullPath));
                        string folderName = "";
                        foreach (string directory in directories)
                        {
                            folderName = GetLastPathSegment(directory);
                            child = new TreeNode(folderName, imageIndex, selectedIndex);
                            nodes.Add(child);
                        }
                    }
                }
                catch (IOException ex)
                {
                    // IOException (e.g. an empty drive) shows details; any other failure, such as
                    // access denial, gets the generic message.
                    MessageBox.Show("エラー: ドライブの準備が出来ていないかフォルダが存在しません。\r\n" + ex.ToString());
                }
                catch
                {
                    MessageBox.Show("エラー: ドライブまたはフォルダへのアクセスが禁止されました。\r\n");
                }
            }
        }

        /// <summary>
        /// Lists every logical disk through WMI; returns null if the query throws, and
        /// WaitForRemovableDrive iterates the result directly.
        /// </summary>
        protected ManagementObjectCollection QueryLogicalDisks()
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * From Win32_LogicalDisk ");
                ManagementObjectCollection disks = searcher.Get();
                return disks;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Refreshes the encrypt item's caption on every menu-bar click so it reflects the current
        /// option checks.
        /// </summary>
        private void menuStrip1_Click(object sender, EventArgs e)
        {
            暗号化ToolStripMenuItem1.Text = GetEncryptMenuText();
        }

        private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Eject is enabled when a removable drive was found; on systems whose version name is
            // neither "2000" nor "XP" it is always enabled.
            暗号化ToolStripMenuItem.Text = GetEncryptMenuText();
            toolStripMenuItemEject.Enabled = lblUSB.Enabled;
            string osVersion = SystemInfoForm.GetWindowsVersionName();
            if (osVersion != "2000" && osVersion != "XP")
            {
                toolStripMenuItemEject.Enabled = true;
            }
        }

        /// <summary>
        /// Chooses the encrypt caption from three states: image mode off, or on but with a missing
        /// image folder, names the current folder; image mode on with an existing folder names the
        /// image folder. TSdoCrypt takes priority over TSnotCrypt, and with image mode off and
        /// neither checked the plain caption stays.
        /// </summary>
        private string GetEncryptMenuText()
        {
            string text = "暗号化(&C)";
            if (!TSMimage.Checked)
            {
                if (TSdoCrypt.Checked)
                {
                    text = "暗号化 現在のフォルダにチェックのみ(&C)";
                }
                else if (TSnotCrypt.Checked)
                {
                    text = "暗号化 現在のフォルダにチェック無しのみ(&C)";
                }
            }
            else
            {
                string imageFolder = SettingsForm.ReadSetting(GetAppDirectory() + "usbcryptset\\" + UserId + ".cry", "imagefolder", Password);
                if (imageFolder == string.Empty || !Directory.Exists(imageFolder))
                {
                    if (TSdoCrypt.Checked)
                    {
                        text = "暗号化 現在のフォルダにチェックのみ(&C)";
                    }
                    else if (TSnotCrypt.Checked)
                    {
                        text = "暗号化 現在のフォルダにチェック無しのみ(&C)";
                    }
                }
                else if (TSdoCrypt.Checked)
                {
                    text = "暗号化 イメージフォルダにチェックのみ(&C)";
                }
                else if (TSnotCrypt.Checked)
                {
                    text = "暗号化 イメージフォルダにチェック無しのみ(&C)";
                }
                else
                {
                    text = "暗号化 イメージフォルダに(&C)";
                }
            }
            return text;
        }

        #region ファイル読み込み部
        private void フォルダーの展開ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            label1.Visible = false;
            listBox1.Items.Clear();
            Cursor.Current = Cursors.WaitCursor;
            ExpandFolder();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Loads the folder in the path box with file-count warnings on.
        /// </summary>
        private void ExpandFolder()
        {
            LoadFolder(true);
        }

        /// <summary>
        /// Rejects fixed tree items, clears the three parallel lists and Trv1, and loads the folder
        /// with checkFileCount set only for the duration of the load.
        /// </summary>
        private void LoadFolder(bool checkCount)
        {
            for (int i = 0; i < strDispPathl.Count; i++)
            {
                if (strDispPathl[i] == txtFolderPath.Text)
                {
                    MessageBox.Show("このフォルダーは展開出来ません", "フォルダ展開エラー");
                    return;
                }
            }
            label1.Visible = false;
            strPathl.Clear();
            checkPathl.Clear();
            trnl.Clear();
            Trv1.Nodes.Clear();
            checkFileCount = checkCount;
            LoadTree(txtFolderPath.Text);
            checkFileCount = false;
            // delPath is cleared after loading, so folder checks from the previous tree cannot
            // leak into the delete menus.
            delPath.Clear();
        }

        /// <summary>
        /// Fills Trv1 for one folder and, through the expansion events, registers its files in
        /// strPathl.
        /// </summary>
        private void LoadTree(string folder)
        {
            // Starts the 500 ms window during which watcher events are ignored, so changes made
            // while loading do not start another reload.
            timer2.Enabled = true;
            if (Directory.Exists(folder))
            {
                // The watcher follows every folder loaded, provided it exists.
                folderWatcher.Path = Path.GetFullPath(folder);
            }
            try
            {
                // EncryptFolder compares this with the path box to detect a stale tree.
                loadedFolder = folder;
                abortRequested = false;
                Trv1.Visible = false;
                label1.Text = "ただいまTreeの情報を更新しています。\r\nしばらくお待ち下さい。";
                label1.Visible = true;
                if (folder == string.Empty)
                {
                    label1.Visible = false;
                    return;
                }
                Trv1.Nodes.Clear();
                checkPathl.Clear();
                strPathl.Clear();
                trnl.Clear();
                delPath.Clear();
                Cursor.Current = Cursors.WaitCursor;
                txtFolderPath.Text = folder;
                TreeNode root = new TreeNode(folder);
                string imageFolder = SettingsForm.ReadSetting(GetAppDirectory() + "usbcryptset\\" + UserId + ".cry", "imagefolder", Password);
                // Highlights the root when it lies in image output: for a desktop image folder,
                // output folders carry the "cpt-" prefix; otherwise any folder whose path contains
                // the image folder path counts.
                if (imageFolder.EndsWith("デスクトップ\\") || imageFolder.EndsWith("Desktop\\"))
                {
                    if ((folder + "\\").IndexOf("cpt-") > -1)
                    {
                        root.BackColor = System.Drawing.Color.PowderBlue;
                    }
                }
                else if ((folder + "\\").Replace('/', '\\').IndexOf(imageFolder.Replace('/', '\\')) > -1)
                {
                    root.BackColor = System.Drawing.Color.PowderBlue;
                }
                Trv1.Nodes.Add(root);
                root.ImageIndex = 0;
                root.SelectedImageIndex = 1;
                // These first children use full paths as text; they are replaced when ExpandAll
                // raises BeforeExpand on the root.
                DirectoryInfo di = new DirectoryInfo(folder);
                foreach (DirectoryInfo subDir in di.GetDirectories())
                {
                    TreeNode dirNode = new TreeNode(subDir.FullName);
                    root.Nodes.Add(dirNode);
                    root.ImageIndex = 0;
                    root.SelectedImageIndex = 1;
                    dirNode.Expand();
                    // Lets the UI repaint during long listings; other queued events can run here
                    // too.
                    Application.DoEvents();
                }
                foreach (FileInfo file in di.GetFiles())
                {
                    TreeNode fileNode = new TreeNode(file.FullName);
                    root.Nodes.Add(fileNode);
                    Application.DoEvents();
                }
                // Expanding raises Trv1_BeforeExpand for each node with children, which rebuilds
                // it through addTreeRc, so strPathl is complete only after this call.
                Trv1.ExpandAll();
                // Reports how many files setArray registered.
                listBox1.Items.Insert(0, strPathl.Count.ToString() + "個のファイルが有ります。");
                label1.Visible = false;
                Trv1.Visible = true;
                Cursor.Current = Cursors.Default;
            }
            catch
            {
                // Any failure, such as a folder that cannot be read, leaves whatever was loaded
                // and just restores visibility and the cursor.
                Cursor.Current = Cursors.Default;
                label1.Visible = false;
                Trv1.Visible = true;
            }
        }

        //ノードのイメージ番号（0:なし 1:フォルダ 2:ファイル 3:暗号化ファイル）
        private int GetNodeImageIndex(TreeNode node)
        {
            try
            {
                if (node == null)
                {
                    return 0;
                }
                // Node FullPath works as a disk path because the root's text is the absolute
                // folder and the tree joins levels with backslashes.
                if (File.Exists(node.FullPath))
                {
                    if (IsEncryptedFileName(node.FullPath))
                    {
                        return 3;
                    }
                    return 2;
                }
                if (Directory.Exists(node.FullPath))
                {
                    return 1;
                }
                // A path that is neither an existing file nor a directory is also reported as 1,
                // the folder value.
                return 1;
            }
            catch
            {
                // Paths that make File.Exists or Directory.Exists throw fall back to 0.
                return 0;
            }
        }

        /// <summary>
        /// Rebuilds a node from disk on every expansion; files are listed only when the sender is
        /// Trv1, which is the only tree wired to this handler.
        /// </summary>
        private void Trv1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeView treeView = (TreeView)sender;
            bool includeFiles = treeView == Trv1;
            TreeNode node = e.Node;
            string nodePath = node.FullPath;
            node.Nodes.Clear();
            Cursor.Current = Cursors.WaitCursor;
            // Starts at depth 1 so addTreeRc also loads one level of grandchildren, giving
            // subfolders their expand buttons.
            addTreeRc(node, nodePath, includeFiles, 1);
            Cursor.Current = Cursors.Default;
        }

        private void Trv1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string nodePath = GetNodePath(e.Node);
            if (nodePath.EndsWith("\\"))
            {
                nodePath = nodePath.Substring(0, nodePath.Length - 1);
            }
        }

        /// <summary>
        /// Estimates the final path length for the TripleDES name scheme: the directory, the
        /// escaped Base64 of password + node text, and a five-character suffix placeholder.
        /// setArray compares the result with 243.
        /// </summary>
        public int GetEncryptedPathLength(TreeNode node)
        {
            string source = Password + node.Text;
            string directory = Path.GetDirectoryName(node.FullPath);
            string encrypted = EncryptText(source, Password);
            // Base64 has no backslash or dot, so only the '/' replacement changes length, adding
            // two characters per slash. Example: 18 characters become 36 UTF-16 bytes, padded to
            // 40 bytes, which gives 56 Base64 characters.
            encrypted = encrypted.Replace("\\", "$&$");
            encrypted = encrypted.Replace(".", "&&&");
            encrypted = encrypted.Replace("/", "&$&");
            encrypted = directory + "\\" + encrypted + ".****";
            return encrypted.Length;
        }

        /// <summary>
        /// Builds the encrypted-name path for a tree node with the chosen suffix, using the same
        /// escaping as EncryptFile.
        /// </summary>
        public string BuildEncryptedPath(TreeNode node, string suffix)
        {
            string source = Password + node.Text;
            string directory = Path.GetDirectoryName(node.FullPath);
            string encrypted = EncryptText(source, Password);
            // Backslash, dot and slash become "$&$", "&&&" and "&$&"; DecryptFile reverses the
            // three in the same order. Base64 can contain '/', which cannot appear in a file name.
            encrypted = encrypted.Replace("\\", "$&$");
            encrypted = encrypted.Replace(".", "&&&");
            encrypted = encrypted.Replace("/", "&$&");
            encrypted = directory + "\\" + encrypted + suffix;
            return encrypted;
        }

        /// <summary>
        /// String overload: the same name scheme for a file path, with the directory taken from the
        /// path.
        /// </summary>
        public string BuildEncryptedPath(string filePath, string suffix)
        {
            string fileName = Path.GetFileName(filePath);
            string directory = Path.GetDirectoryName(filePath);
            if (!directory.EndsWith("\\"))
            {
                directory += "\\";
            }
            string source = Password + fileName;
            string encrypted = EncryptText(source, Password);
            encrypted = encrypted.Replace("\\", "$&$");
            encrypted = encrypted.Replace(".", "&&&");
            encrypted = encrypted.Replace("/", "&$&");
            encrypted = directory + "\\" + encrypted + suffix;
            return encrypted;
        }

        //ファイルを処理対象の配列に追加
        private void setArray(TreeNode node)
        {
            // Linear duplicate check, so registering n files costs O(n²) comparisons.
            for (int i = 0; i < strPathl.Count; i++)
            {
                if (strPathl[i] == node.FullPath)
                {
                    return;
                }
            }
            // All three lists grow together, keeping each index aligned across path, check state
            // and node.
            strPathl.Add(node.FullPath);
            checkPathl.Add(false);
            trnl.Add(node);
            // The length limit applies only when names will be encrypted, and files that already
            // carry one of the four suffixes are not measured.
            if (!ファイル名を暗号化しないToolStripMenuItem.Checked && !長いファイル名は暗号化しないToolStripMenuItem.Checked)
            {
                string ext = Path.GetExtension(node.Text);
                if (ext != EncryptedFileSuffix && ext != EncryptedCompressedSuffix && ext != PlainNameFileSuffix && ext != PlainNameCompressedSuffix)
                {
                    int length = GetEncryptedPathLength(node);
                    // An estimated path over 243 characters aborts the whole load: all lists and
                    // Trv1 are cleared, which also makes addTreeRc stop.
                    if (length > 243)
                    {
                        MessageBox.Show(node.FullPath + "\r\n パス名＋ファイル名が長すぎて暗号化出来ません。\r\nファイル名の長さ = " + length.ToString()
                            + "\r\nパスワードの長さ = " + Password.Length.ToString()
                            + "\r\nファイルの最終的な長さ = " + (length + 12).ToString() + "\r\n", "ファイル名警告");
                        Trv1.Nodes.Clear();
                        strPathl.Clear();
                        checkPathl.Clear();
                        delPath.Clear();
                        trnl.Clear();
                        return;
                    }
                }
            }
            if (strPathl.Count == 0)
            {
                MessageBox.Show("ファイルが有りません。", "ファイル無し警告");
                return;
            }
            // Count warnings apply only while checkFileCount is set and only when the newest file
            // is not already encrypted.
            if (checkFileCount && !IsEncryptedFileName(strPathl[strPathl.Count - 1]))
            {
                // During tree navigation a folder reaching exactly 200 files is dropped without
                // asking.
                if (IsTreeNavigation && strPathl.Count == 200)
                {
                    Trv1.Nodes.Clear();
                    strPathl.Clear();
                    checkPathl.Clear();
                    delPath.Clear();
                    trnl.Clear();
                    listBox1.Items.Insert(0, "このフォルダーには200以上のファイルが有ります。");
                    return;
                }
                // && binds before ||, so the prompt appears at 200 (outside tree navigation) and
                // at every multiple of 500. A 1,000-file folder prompts at 200, 500 and 1,000;
                // answering No clears everything, which ends the load.
                if (strPathl.Count % 500 == 0 || strPathl.Count == 200 && !IsTreeNavigation)
                {
                    if (MessageBox.Show(strPathl.Count.ToString() + "以上のファイルが有りますが、継続しますか。", "ファイル数の警告", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        Trv1.Nodes.Clear();
                        strPathl.Clear();
                        checkPathl.Clear();
                        delPath.Clear();
                        trnl.Clear();
                        listBox1.Items.Insert(0, "フォルダーの選択はキャンセルされました。");
                    }
                }
            }
        }

        #region 再帰コール
        //再帰コール
        private void addTreeRc(TreeNode node, string strPath, bool includeFiles, int depth)
        {
            // GetDirectories runs before any check and may throw for unreadable folders; the
            // exception goes up to BeforeExpand and, during LoadTree, to its catch.
            DirectoryInfo di = new DirectoryInfo(strPath);
            DirectoryInfo[] subdi = di.GetDirectories();
            // An empty Trv1 means setArray has just cancelled the load.
            if (Trv1.Nodes.Count == 0)
            {
                return;
            }

            //フォルダとファイルの追加
            TreeNode tn;
            foreach (DirectoryInfo drct in subdi)
            {
                // Hidden directories are skipped; hidden files are not filtered.
                if ((drct.Attributes & FileAttributes.Hidden) == 0)
                {
                    tn = new TreeNode(drct.Name);
                    node.Nodes.Add(tn);
                    // New children copy the parent's check, but the tree does not push later check
                    // changes down to existing children.
                    tn.Checked = node.Checked;
                    tn.ImageIndex = GetNodeImageIndex(tn);
                    if (Trv1.Nodes.Count == 0)
                    {
                        return;
                    }
                    if (File.Exists(tn.FullPath))
                    {
                        tn.SelectedImageIndex = 2;
                        setArray(tn);
                        if (strPathl.Count == 0)
                        {
                            return;
                        }
                    }
                    // Recurses only while depth < 2, so one call loads two levels; deeper levels
                    // load when ExpandAll reaches them.
                    if (depth < 2)
                    {
                        //再帰コール
                        addTreeRc(tn, drct.FullName, includeFiles, depth + 1);
                    }
                }
            }

            if (includeFiles)
            {
                //ファイル追加
                FileInfo[] subfi = di.GetFiles();
                foreach (FileInfo fil in subfi)
                {
                    TreeNode fileNode = new TreeNode(fil.Name);
                    node.Nodes.Add(fileNode);
                    fileNode.Checked = node.Checked;
                    fileNode.ImageIndex = GetNodeImageIndex(fileNode);
                    // Each GetNodeImageIndex call hits the disk again; files with index 2 (plain)
                    // or 3 (encrypted) are registered.
                    if (GetNodeImageIndex(fileNode) == 2)
                    {
                        fileNode.SelectedImageIndex = 2;
                    }
                    else if (GetNodeImageIndex(fileNode) == 3)
                    {
                        fileNode.SelectedImageIndex = 3;
                    }
                    if (GetNodeImageIndex(fileNode) == 2 || GetNodeImageIndex(fileNode) == 3)
                    {
                        setArray(fileNode);
                    }
                    // setArray empties strPathl when the user cancels or a name is too long, so no
                    // further files are added.
                    if (strPathl.Count == 0)
                    {
                        break;
                    }
                }
            }
        }
        #endregion

        private string GetNodePath(TreeNode node)
        {
            if (node.Parent == null)
            {
                return node.Text;
            }
            return GetNodePath(node.Parent) + node.Text + (node.Nodes.Count == 0 ? "" : "\\");
        }

        private void Trv1_AfterExpand(object sender, TreeViewEventArgs e)
        {
        }
        #endregion

        #region 暗号化・復号化
        /// <summary>
        /// Hashes the UTF-16 password with SHA-1 (20 bytes), then SetLength truncates or zero-pads
        /// to the requested size. A 24-byte TripleDES key is the 20 hash bytes plus 4 zero bytes;
        /// an 8-byte IV is the first 8 hash bytes.
        /// </summary>
        private static byte[] CreateKey(string password, int length)
        {
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            byte[] passwordBytes = Encoding.Unicode.GetBytes(password);
            byte[] hash = sha1.ComputeHash(passwordBytes);
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(hash, 0, hash.Length);
                ms.SetLength(length);
                byte[] key = ms.ToArray();
                ms.Close();
                return key;
            }
        }

        /// <summary>
        /// Maps a source directory to its output directory. It returns the source when image mode
        /// is off or the app is closing, and an empty string when the image folder is missing or
        /// cannot be created.
        /// </summary>
        public string GetImageFolderTarget(string sourceDir)
        {
            if (!TSMimage.Checked || isClosing)
            {
                return sourceDir;
            }
            string imageFolder = SettingsForm.ReadSetting(GetAppDirectory() + "usbcryptset\\" + UserId + ".cry", "imagefolder", Password);
            if (TSMimage.Checked && !Directory.Exists(imageFolder))
            {
                MessageBox.Show("イメージモードが選択されていますが、フォルダーが存在しません。");
                return string.Empty;
            }
            if (!imageFolder.EndsWith("\\"))
            {
                imageFolder += "\\";
            }
            string baseFolder = txtFolderPath.Text;
            if (baseFolder.EndsWith("\\"))
            {
                baseFolder = baseFolder.TrimEnd('\\');
            }
            // The last segment of the loaded folder names the output folder; a drive root such as
            // "E:" becomes "E".
            string[] parts = baseFolder.Split('\\', '/');
            string folderName = parts[parts.Length - 1];
            if (folderName.EndsWith(":"))
            {
                folderName = folderName.TrimEnd(':');
            }
            // Relative part below the loaded folder. Example: base "D:\work", source "D:\work\sub"
            // and image folder "E:\img\" give "\sub\" and target "E:\img\work\sub\", with nextpath
            // "E:\img\work".
            string relative = sourceDir.Replace(Path.GetFullPath(baseFolder), string.Empty);
            if (!relative.EndsWith("\\"))
            {
                relative += "\\";
            }
            // A loaded folder already inside a non-desktop image folder is encrypted in place.
            if (baseFolder.IndexOf(imageFolder) >= 0 && imageFolder != GetDesktopPath())
            {
                return sourceDir;
            }
            // Files after the first reuse the numbered name chosen for the first file, so one run
            // writes into one output tree.
            if (currentIndex != 0 && imagepath != string.Empty)
            {
                folderName = imagepath;
            }
            string target = string.Empty;
            // A desktop image folder gets the "cpt-" prefix, which LoadTree and EncryptFolder use
            // to recognise output folders there.
            if (imageFolder == GetDesktopPath())
            {
                target = imageFolder + "cpt-" + folderName + relative;
                nextpath = imageFolder + "cpt-" + folderName;
            }
            else
            {
                target = imageFolder + folderName + relative;
                nextpath = imageFolder + folderName;
            }
            if (!Directory.Exists(target))
            {
                if (imageFolder == GetDesktopPath())
                {
                    target = imageFolder + "cpt-" + folderName + relative;
                }
                else
                {
                    target = imageFolder + folderName + relative;
                }
                try
                {
                    // A creation failure is reported, and the empty return stops EncryptFile for
                    // this file.
                    Directory.CreateDirectory(target);
                }
                catch
                {
                    MessageBox.Show(target + "\r\nフォルダーが作成出来ませんでした。", "フォルダ作成エラー");
                    return string.Empty;
                }
            }
            else if (currentIndex == 0)
            {
                int number = 0;
                while (number != -1)
                {
                    number++;
                    if (imageFolder == GetDesktopPath())
                    {
                        target = imageFolder + "cpt-" + folderName + "-" + number.ToString() + relative;
                    }
                    else
                    {
                        target = imageFolder + folderName + "-" + number.ToString() + relative;
                    }
                    if (!Directory.Exists(target))
                    {
                        Directory.CreateDirectory(target);
                        imagepath = folderName + "-" + number.ToString();
                        break;
                    }
                }
            }
            return target;
        }

        /// <summary>
        /// Encrypts one file into its output directory and returns the new path, or an empty string
        /// on any failure. Steps: choose the destination, optionally compress, encrypt the name and
        /// contents with the cipher chosen by "crypttype", then wipe the originals that are no
        /// longer needed.
        /// </summary>
        public string EncryptFile(string filePath, string password)
        {
            string settingsPath = GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            CryptTypeSetting = SettingsForm.ReadSetting(settingsPath, "crypttype", Password);
            string destDir = string.Empty;
            if (txtFolderPath.Text != string.Empty)
            {
                // With an empty path box (the single-path entry point), output goes to the desktop
                // instead.
                destDir = GetImageFolderTarget(Path.GetDirectoryName(filePath));
            }
            else
            {
                destDir = GetDesktopPath();
            }
            if (destDir == string.Empty || !Directory.Exists(destDir))
            {
                return string.Empty;
            }
            if (!destDir.EndsWith("\\"))
            {
                destDir += "\\";
            }
            bool compressed = false;
            string compressedPath = string.Empty;
            try
            {
                FileInfo info = new FileInfo(filePath);
                // Compresses only files larger than swExpStep thousand bytes; with the default 10,
                // a 25,000-byte file qualifies and a 9,000-byte one does not.
                if (info.Length > swExpStep * 1000 && swExpStep != 0)
                {
                    string ext = Path.GetExtension(filePath);
                    bool excluded = false;
                    for (int i = 0; i < strExt.Length; i++)
                    {
                        if (ext.ToLower() == "." + strExt[i])
                        {
                            excluded = true;
                            break;
                        }
                    }
                    if (!excluded)
                    {
                        STSLSyori.Text = "圧縮";
                        ProgressView.SetStep("圧縮");
                        Cursor.Current = Cursors.WaitCursor;
                        // Writes name + ".cppp" into the destination directory; an empty result is
                        // treated as a compression error and clears the lists.
                        compressedPath = CompressFile(filePath, destDir);
                        Cursor.Current = Cursors.Default;
                        if (compressedPath == string.Empty)
                        {
                            Trv1.Nodes.Clear();
                            strPathl.Clear();
                            checkPathl.Clear();
                            delPath.Clear();
                            listBox1.Items.Insert(0, "圧縮エラー:" + filePath);
                            return string.Empty;
                        }
                        listBox1.Items.Insert(0, "File圧縮:" + filePath);
                        if (compressedPath != filePath)
                        {
                            FileInfo compressedInfo = new FileInfo(compressedPath);
                            string message = filePath + " 圧縮前:" + (info.Length / 1000L).ToString() + "kb 圧縮後:" + (compressedInfo.Length / 1000L).ToString() + "kb";
                            listBox1.Items.Insert(0, message);
                            // Keeps the compressed copy only if it is smaller. Example: 100 kb
                            // shrinking to 30 kb is kept; 50 kb growing to 52 kb is wiped and the
                            // original is encrypted instead. The original is wiped here only in
                            // in-place mode.
                            if (info.Length > compressedInfo.Length)
                            {
                                if (!TSMimage.Checked || isClosing)
                                {
                                    WipeFile(filePath);
                                }
                                compressed = true;
                            }
                            else
                            {
                                WipeFile(compressedPath);
                            }
                        }
                    }
                }
                STSLSyori.Text = "暗号化";
                string fileName = Path.GetFileName(filePath);
                string encryptedName = string.Empty;
                ProgressView.SetStep("暗号化");
                // "False" selects Rijndael for the name and later for the contents; the name is
                // encrypted from the bare file name.
                if (CryptTypeSetting == false.ToString())
                {
                    encryptedName = EncryptTextRijndael(fileName, password);
                }
                else
                {
                    encryptedName = EncryptText(fileName, password);
                }
                // Same escaping as BuildEncryptedPath, so DecryptFile can restore the Base64 text.
                encryptedName = encryptedName.Replace("\\", "$&$");
                encryptedName = encryptedName.Replace(".", "&&&");
                encryptedName = encryptedName.Replace("/", "&$&");
                string destPath = string.Empty;
                if (compressed)
                {
                    destPath = destDir + encryptedName + EncryptedCompressedSuffix;
                    // Over 255 characters, or with name encryption off, the readable name with a
                    // plain-name suffix is used instead.
                    if (destPath.Length > 255 || ファイル名を暗号化しないToolStripMenuItem.Checked)
                    {
                        destPath = destDir + fileName + PlainNameCompressedSuffix;
                    }
                }
                else
                {
                    destPath = destDir + encryptedName + EncryptedFileSuffix;
                    if (destPath.Length > 255 || ファイル名を暗号化しないToolStripMenuItem.Checked)
                    {
                        destPath = destDir + fileName + PlainNameFileSuffix;
                    }
                }
                string result = string.Empty;
                if (compressed)
                {
                    if (CryptTypeSetting == false.ToString())
                    {
                        result = EncryptFileRijndael(compressedPath, destPath, password);
                    }
                    else
                    {
                        result = EncryptFileTripleDes(compressedPath, destPath, password);
                    }
                }
                else if (CryptTypeSetting == false.ToString())
                {
                    result = EncryptFileRijndael(filePath, destPath, password);
                }
                else
                {
                    result = EncryptFileTripleDes(filePath, destPath, password);
                }
                // On success the compressed temp file is always wiped, and the uncompressed
                // original only in in-place mode; when both applied, the original was already
                // wiped during compression.
                if (result != string.Empty)
                {
                    try
                    {
                        if (compressed)
                        {
                            WipeFile(compressedPath);
                        }
                        else if (!TSMimage.Checked || isClosing)
                        {
                            WipeFile(filePath);
                        }
                    }
                    catch
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(filePath + "\r\nが消去出来ませんでした。\r\nファイルが読み取り専用か使用されている可能性があります。", "ファイル消去エラー");
                        return string.Empty;
                    }
                    listBox1.Items.Insert(0, "暗号化:" + filePath);
                    Cursor.Current = Cursors.Default;
                    return destPath;
                }
                // A failed encryption clears the lists and tree, and EncryptFolder then reloads
                // and stops the run.
                Trv1.Nodes.Clear();
                strPathl.Clear();
                checkPathl.Clear();
                delPath.Clear();
                listBox1.Items.Insert(0, "暗号化失敗:" + filePath);
                Cursor.Current = Cursors.Default;
                return string.Empty;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(ex.ToString(), "暗号化エラー");
                return string.Empty;
            }
        }

        /// <summary>
        /// Restores a compress-only ".cppp" file. ExtractDeflateFile overwrites it with the
        /// inflated bytes, and it is then renamed without ".cppp", e.g. "a.txt.cppp" becomes
        /// "a.txt". Other extensions are returned unchanged, and failures return empty.
        /// </summary>
        public static string UnwrapCompressedFile(string filePath)
        {
            try
            {
                string ext = Path.GetExtension(filePath);
                if (ext != ".cppp")
                {
                    return filePath;
                }
                string extracted = ExtractDeflateFile(filePath);
                if (extracted != string.Empty)
                {
                    string destPath = filePath.Replace(".cppp", "");
                    File.Move(filePath, destPath);
                    return destPath;
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Decrypts one file next to itself and returns the new path, or empty on failure.
        /// Encrypted names are decoded with the current cipher, readable names just lose their
        /// suffix, collisions get a number, and compressed payloads are inflated after decryption.
        /// </summary>
        public string DecryptFile(string filePath, string password)
        {
            string settingsPath = GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            CryptTypeSetting = SettingsForm.ReadSetting(settingsPath, "crypttype", Password);
            try
            {
                bool compressed = false;
                string directory = string.Empty;
                string plainName = string.Empty;
                string destPath = string.Empty;
                string ext = Path.GetExtension(filePath);
                if (ext == EncryptedCompressedSuffix || ext == EncryptedFileSuffix)
                {
                    string encodedName = Path.GetFileName(filePath);
                    // Undoes the three escapes in reverse order, then strips the suffix; Base64
                    // has no dot, so a suffix can only come from the end.
                    encodedName = encodedName.Replace("$&$", "\\");
                    encodedName = encodedName.Replace("&&&", ".");
                    encodedName = encodedName.Replace("&$&", "/");
                    if (encodedName.IndexOf(EncryptedCompressedSuffix) >= 0)
                    {
                        compressed = true;
                        encodedName = encodedName.Replace(EncryptedCompressedSuffix, string.Empty);
                    }
                    encodedName = encodedName.Replace(EncryptedFileSuffix, "");
                    string decodedName = string.Empty;
                    if (CryptTypeSetting == false.ToString())
                    {
                        decodedName = DecryptTextRijndael(encodedName, password);
                    }
                    else
                    {
                        decodedName = DecryptText(encodedName, password);
                    }
                    // A name that does not decrypt (wrong password or a changed extension) stops
                    // here, before any file is written.
                    if (decodedName == string.Empty)
                    {
                        MessageBox.Show("ファイル名:" + encodedName + "\r\nが復号化出来ません、パスワードが違っているか拡張子が変えられています。", "ファイル名複合化エラー");
                        return string.Empty;
                    }
                    string name = Path.GetFileName(filePath);
                    directory = Path.GetDirectoryName(filePath);
                    if (!directory.EndsWith("\\"))
                    {
                        directory += "\\";
                    }
                    name = name.Replace("$&$", "\\");
                    name = name.Replace("&&&", ".");
                    name = name.Replace("&$&", "/");
                    name = name.Replace(EncryptedFileSuffix, "");
                    name = name.Replace(EncryptedCompressedSuffix, "");
                    name = name.Replace(PlainNameCompressedSuffix, "");
                    name = name.Replace(PlainNameFileSuffix, "");
                    // The name is decrypted a second time, from a copy that also had the
                    // readable-name suffixes stripped, to get the output name.
                    if (CryptTypeSetting == false.ToString())
                    {
                        plainName = DecryptTextRijndael(name, password);
                    }
                    else
                    {
                        plainName = DecryptText(name, password);
                    }
                    destPath = directory + plainName;
                }
                else
                {
                    if (ext == PlainNameCompressedSuffix)
                    {
                        compressed = true;
                    }
                    else if (ext == PlainNameFileSuffix)
                    {
                        compressed = false;
                    }
                    else
                    {
                        return string.Empty;
                    }
                    plainName = Path.GetFileName(filePath);
                    destPath = filePath.Replace(PlainNameFileSuffix, "");
                    destPath = destPath.Replace(PlainNameCompressedSuffix, "");
                }
                // Never overwrites: "report.txt" becomes "report-1.txt", then "-2", up to 999. If
                // all are taken, the original destination path is kept.
                if (File.Exists(destPath))
                {
                    string destDir = Path.GetDirectoryName(destPath);
                    if (!destDir.EndsWith("\\"))
                    {
                        destDir += "\\";
                    }
                    string destName = Path.GetFileName(destPath);
                    for (int i = 1; i < 1000; i++)
                    {
                        string destExt = Path.GetExtension(destPath);
                        string numberedName = destName.Replace(destExt, "-" + i.ToString() + destExt);
                        string candidate = destDir + numberedName;
                        if (!File.Exists(candidate))
                        {
                            destPath = candidate;
                            break;
                        }
                    }
                }
                ProgressView.SetStep("復号化");
                string result = string.Empty;
                if (CryptTypeSetting == false.ToString())
                {
                    result = DecryptFileRijndael(filePath, destPath, password);
                }
                else
                {
                    result = DecryptFileTripleDes(filePath, destPath, password);
                }
                if (result == string.Empty)
                {
                    return string.Empty;
                }
                // The encrypted source is removed with a plain delete once content decryption
                // succeeds.
                File.Delete(filePath);
                if (compressed)
                {
                    STSLSyori.Text = "解凍";
                    ProgressView.SetStep("解凍");
                    // DecompressFile replaces the content at the same path, so destPath stays the
                    // returned path.
                    string decompressed = DecompressFile(destPath);
                    if (decompressed == string.Empty)
                    {
                        return string.Empty;
                    }
                    plainName = Path.GetFileName(decompressed);
                }
                return destPath;
            }
            catch (Exception ex)
            {
                if (MessageBox.Show(filePath + "\r\nの複合化が出来ませんでした。\r\n詳しいエラー内容を表示しますか？", "復号化エラー", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    MessageBox.Show(ex.ToString());
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// TripleDES-encrypts a byte array in memory with the CreateKey key and IV.
        /// </summary>
        public static byte[] EncryptBytes(byte[] data, string password)
        {
            tripleDes.Key = CreateKey(password, tripleDes.KeySize / 8);
            tripleDes.IV = CreateKey("", tripleDes.BlockSize / 8);
            using (MemoryStream ms = new MemoryStream())
            {
                CryptoStream cs = new CryptoStream(ms, tripleDes.CreateEncryptor(), CryptoStreamMode.Write);
                cs.Write(data, 0, data.Length);
                cs.FlushFinalBlock();
                byte[] result = ms.ToArray();
                ms.Close();
                cs.Close();
                return result;
            }
        }

        /// <summary>
        /// Derives 16 characters used as the Rijndael IV. Characters at positions 1–8 of password
        /// plus a fixed literal are summed into a seed, and each output character is the first
        /// Random value in ['A','z') for seed, seed+1, …, i.e. codes 65–121. The combined string
        /// must have at least nine characters, and the output repeats only because Random with a
        /// fixed seed gives the same first value.
        /// </summary>
        public static string DeriveSaltText(string password)
        {
            string source = password + "SALT_PLACEHOLDER";
            int seed = 0;
            for (int i = 1; i <= 8; i++)
            {
                char ch = Convert.ToChar(source.Substring(i, 1));
                seed += Convert.ToInt32(ch);
            }
            string result = string.Empty;
            for (int i = 0; i < 16; i++)
            {
                Random random = new Random(seed++);
                result = result + (char)random.Next(Convert.ToInt32('A'), Convert.ToInt32('z'));
            }
            return result;
        }

        /// <summary>
        /// Encrypts UTF-8 text with Rijndael in CBC mode and returns Base64, or empty if the
        /// transform throws.
        /// </summary>
        public static string EncryptTextRijndael(string text, string password)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            string salt = DeriveSaltText(password);
            int keySize = 256;
            // The 16 ASCII characters give a 16-byte IV, matching Rijndael's default 128-bit
            // block.
            byte[] iv = Encoding.ASCII.GetBytes(salt);
            // No salt, so the same password always derives the same 32-byte (256-bit) key.
            PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes(password, null);
            byte[] key = deriveBytes.GetBytes(keySize / 8);
            RijndaelManaged rijndael = new RijndaelManaged();
            rijndael.Mode = CipherMode.CBC;
            ICryptoTransform encryptor = rijndael.CreateEncryptor(key, iv);
            try
            {
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);
                cs.Write(data, 0, data.Length);
                cs.FlushFinalBlock();
                byte[] encrypted = ms.ToArray();
                ms.Close();
                cs.Close();
                return Convert.ToBase64String(encrypted);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Streams a file through Rijndael in 10,240-byte blocks, updating progress and honouring
        /// stop requests; returns the destination path or empty.
        /// </summary>
        public string EncryptFileRijndael(string sourcePath, string destPath, string password)
        {
            string salt = DeriveSaltText(password);
            int keySize = 256;
            byte[] iv = Encoding.ASCII.GetBytes(salt);
            PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes(password, null);
            byte[] key = deriveBytes.GetBytes(keySize / 8);
            RijndaelManaged rijndael = new RijndaelManaged();
            rijndael.Mode = CipherMode.CBC;
            ICryptoTransform encryptor = rijndael.CreateEncryptor(key, iv);
            FileInfo info = new FileInfo(sourcePath);
            // One progress step per full block: a 35,000-byte file gives Maximum 3 and four reads
            // (3 × 10,240 + 4,280).
            TSPBar.Maximum = (int)info.Length / 10240;
            ProgressView.SetBlockCount((int)info.Length / 10240);
            int block = 0;
            try
            {
                FileStream outStream = new FileStream(destPath, FileMode.Create);
                CryptoStream cryptoStream = new CryptoStream(outStream, encryptor, CryptoStreamMode.Write);
                FileStream inStream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
                byte[] buffer = new byte[10240];
                while (true)
                {
                    int read = inStream.Read(buffer, 0, buffer.Length);
                    if (read == 0)
                    {
                        break;
                    }
                    cryptoStream.Write(buffer, 0, read);
                    // The bar is updated every tenth block and events are pumped every hundredth,
                    // with another DoEvents at the end of each pass.
                    if (block < TSPBar.Maximum && block % 10 == 0)
                    {
                        TSPBar.Value = block;
                        ProgressView.SetBlock(block);
                    }
                    if (block % 100 == 0)
                    {
                        Application.DoEvents();
                    }
                    block++;
                    TSSLTime.Text = (sw.ElapsedMilliseconds / 1000d).ToString();
                    if (ProgressView.IsStopRequested())
                    {
                        if (MessageBox.Show("処理をストップしますか？", "処理中断", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            TSPBar.Value = 0;
                            inStream.Close();
                            // FlushFinalBlock writes the padded last block, so it must run before
                            // the output stream is closed.
                            cryptoStream.FlushFinalBlock();
                            outStream.Close();
                            cryptoStream.Close();
                            return string.Empty;
                        }
                        ProgressView.ClearStopRequest();
                    }
                    Application.DoEvents();
                }
                TSPBar.Value = 0;
                inStream.Close();
                cryptoStream.FlushFinalBlock();
                outStream.Close();
                cryptoStream.Close();
                return destPath;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Same block loop as the Rijndael version, but with the CreateKey TripleDES key and
        /// progress updated on every block; any exception, including failing to open a file,
        /// returns empty.
        /// </summary>
        public string EncryptFileTripleDes(string sourcePath, string destPath, string password)
        {
            try
            {
                tripleDes.Key = CreateKey(password, tripleDes.KeySize / 8);
                tripleDes.IV = CreateKey("", tripleDes.BlockSize / 8);
                FileStream outStream = new FileStream(destPath, FileMode.Create);
                CryptoStream cryptoStream = new CryptoStream(outStream, tripleDes.CreateEncryptor(), CryptoStreamMode.Write);
                FileStream inStream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
                FileInfo info = new FileInfo(sourcePath);
                TSPBar.Maximum = (int)info.Length / 10240;
                ProgressView.SetBlockCount((int)info.Length / 10240);
                int block = 0;
                byte[] buffer = new byte[10240];
                while (true)
                {
                    int read = inStream.Read(buffer, 0, buffer.Length);
                    if (read == 0)
                    {
                        break;
                    }
                    cryptoStream.Write(buffer, 0, read);
                    if (block < TSPBar.Maximum)
                    {
                        TSPBar.Value = block;
                        ProgressView.SetBlock(block);
                    }
                    block++;
                    TSSLTime.Text = (sw.ElapsedMilliseconds / 1000d).ToString();
                    if (ProgressView.IsStopRequested())
                    {
                        if (MessageBox.Show("処理をストップしますか？", "処理中断", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            TSPBar.Value = 0;
                            inStream.Close();
                            cryptoStream.FlushFinalBlock();
                            outStream.Close();
                            cryptoStream.Close();
                            return string.Empty;
                        }
                        ProgressView.ClearStopRequest();
                    }
                    Application.DoEvents();
                }
                TSPBar.Value = 0;
                inStream.Close();
                cryptoStream.FlushFinalBlock();
                outStream.Close();
                cryptoStream.Close();
                return destPath;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reverses EncryptTextRijndael with the same key and IV derivation; a wrong key fails on
        /// padding and returns empty. Text that is not valid Base64 throws before the try.
        /// </summary>
        public static string DecryptTextRijndael(string text, string password)
        {
            byte[] data = Convert.FromBase64String(text);
            int keySize = 256;
            string salt = DeriveSaltText(password);
            byte[] iv = Encoding.ASCII.GetBytes(salt);
            PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes(password, null);
            byte[] key = deriveBytes.GetBytes(keySize / 8);
            RijndaelManaged rijndael = new RijndaelManaged();
            rijndael.Mode = CipherMode.CBC;
            ICryptoTransform decryptor = rijndael.CreateDecryptor(key, iv);
            try
            {
                MemoryStream ms = new MemoryStream(data);
                CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read);
                // The plaintext is never longer than the ciphertext, so one buffer of that size
                // holds it.
                byte[] plain = new byte[data.Length];
                int length = cs.Read(plain, 0, plain.Length);
                ms.Close();
                cs.Close();
                return Encoding.UTF8.GetString(plain, 0, length);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Streams a file through Rijndael decryption in 10,240-byte blocks; a wrong password
        /// usually fails at FlushFinalBlock and returns empty.
        /// </summary>
        public string DecryptFileRijndael(string sourcePath, string destPath, string password)
        {
            int keySize = 256;
            string salt = DeriveSaltText(password);
            byte[] iv = Encoding.ASCII.GetBytes(salt);
            PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes(password, null);
            byte[] key = deriveBytes.GetBytes(keySize / 8);
            RijndaelManaged rijndael = new RijndaelManaged();
            rijndael.Mode = CipherMode.CBC;
            ICryptoTransform decryptor = rijndael.CreateDecryptor(key, iv);
            FileInfo info = new FileInfo(sourcePath);
            TSPBar.Maximum = (int)info.Length / 10240;
            ProgressView.SetBlockCount((int)info.Length / 10240);
            int block = 0;
            try
            {
                FileStream outStream = new FileStream(destPath, FileMode.Create);
                CryptoStream cryptoStream = new CryptoStream(outStream, decryptor, CryptoStreamMode.Write);
                FileStream inStream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
                byte[] buffer = new byte[10240];
                while (true)
                {
                    int read = inStream.Read(buffer, 0, buffer.Length);
                    if (read == 0)
                    {
                        break;
                    }
                    cryptoStream.Write(buffer, 0, read);
                    if (block < TSPBar.Maximum)
                    {
                        TSPBar.Value = block;
                        ProgressView.SetBlock(block);
                    }
                    block++;
                    TSSLTime.Text = (sw.ElapsedMilliseconds / 1000d).ToString();
                    if (ProgressView.IsStopRequested())
                    {
                        if (MessageBox.Show("処理をストップしますか？", "処理中断", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            TSPBar.Value = 0;
                            cryptoStream.FlushFinalBlock();
                            inStream.Close();
                            outStream.Close();
                            cryptoStream.Close();
                            return string.Empty;
                        }
                        ProgressView.ClearStopRequest();
                    }
                    Application.DoEvents();
                }
                TSPBar.Value = 0;
                cryptoStream.FlushFinalBlock();
                inStream.Close();
                outStream.Close();
                cryptoStream.Close();
                return destPath;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// TripleDES file decryption with the same loop; it updates only the status-bar progress,
        /// every tenth block, not ProgressView.
        /// </summary>
        public string DecryptFileTripleDes(string sourcePath, string destPath, string password)
        {
            try
            {
                tripleDes.Key = CreateKey(password, tripleDes.KeySize / 8);
                tripleDes.IV = CreateKey("", tripleDes.BlockSize / 8);
                FileStream outStream = new FileStream(destPath, FileMode.Create);
                CryptoStream cryptoStream = new CryptoStream(outStream, tripleDes.CreateDecryptor(), CryptoStreamMode.Write);
                FileStream inStream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
                FileInfo info = new FileInfo(sourcePath);
                TSPBar.Maximum = (int)info.Length / 10240;
                int block = 0;
                byte[] buffer = new byte[10240];
                while (true)
                {
                    int read = inStream.Read(buffer, 0, buffer.Length);
                    if (read == 0)
                    {
                        break;
                    }
                    cryptoStream.Write(buffer, 0, read);
                    if (block < TSPBar.Maximum && block % 10 == 0)
                    {
                        TSPBar.Value = block;
                    }
                    block++;
                    TSSLTime.Text = (sw.ElapsedMilliseconds / 1000d).ToString();
                    if (ProgressView.IsStopRequested())
                    {
                        if (MessageBox.Show("処理をストップしますか？", "処理中断", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            TSPBar.Value = 0;
                            cryptoStream.FlushFinalBlock();
                            inStream.Close();
                            outStream.Close();
                            cryptoStream.Close();
                            return string.Empty;
                        }
                        ProgressView.ClearStopRequest();
                    }
                    Application.DoEvents();
                }
                TSPBar.Value = 0;
                cryptoStream.FlushFinalBlock();
                inStream.Close();
                outStream.Close();
                cryptoStream.Close();
                return destPath;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Encrypts a whole file in memory with TripleDES and writes the result to destPath;
        /// failures show a message and return empty.
        /// </summary>
        public static string EncryptFileContents(string sourcePath, string destPath, string password)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                byte[] data = File.ReadAllBytes(sourcePath);
                tripleDes.Key = CreateKey(password, tripleDes.KeySize / 8);
                tripleDes.IV = CreateKey("", tripleDes.BlockSize / 8);
                using (MemoryStream ms = new MemoryStream())
                {
                    CryptoStream cs = new CryptoStream(ms, tripleDes.CreateEncryptor(), CryptoStreamMode.Write);
                    cs.Write(data, 0, data.Length);
                    cs.FlushFinalBlock();
                    data = new byte[0];
                    File.WriteAllBytes(destPath, ms.ToArray());
                    ms.Close();
                    cs.Close();
                    Cursor.Current = Cursors.Default;
                    return destPath;
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(sourcePath + "\r\nご迷惑をおかけします、上記ファイルの圧縮過程でエラーが発生しました。\r\n詳しいエラーの内容を以下に表示します。\r\n" + ex.ToString(), "圧縮時エラー");
                return string.Empty;
            }
        }

        /// <summary>
        /// Encrypts UTF-16 text with TripleDES and returns Base64. A 10-character name is 20 bytes,
        /// padded to 24, which gives 32 Base64 characters.
        /// </summary>
        public static string EncryptText(string text, string password)
        {
            tripleDes.Key = CreateKey(password, tripleDes.KeySize / 8);
            tripleDes.IV = CreateKey("", tripleDes.BlockSize / 8);
            byte[] data = Encoding.Unicode.GetBytes(text);
            using (MemoryStream ms = new MemoryStream())
            {
                CryptoStream cs = new CryptoStream(ms, tripleDes.CreateEncryptor(), CryptoStreamMode.Write);
                cs.Write(data, 0, data.Length);
                cs.FlushFinalBlock();
                string result = Convert.ToBase64String(ms.ToArray());
                ms.Close();
                cs.Close();
                return result;
            }
        }

        /// <summary>
        /// Decrypts a byte array with TripleDES, recording success or failure in DecryptFailed and
        /// returning an empty array on failure.
        /// </summary>
        public static byte[] DecryptBytes(ref byte[] data, string password)
        {
            Cursor.Current = Cursors.WaitCursor;
            tripleDes.Key = CreateKey(password, tripleDes.KeySize / 8);
            tripleDes.IV = CreateKey("", tripleDes.BlockSize / 8);
            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    CryptoStream cs = new CryptoStream(ms, tripleDes.CreateDecryptor(), CryptoStreamMode.Write);
                    cs.Write(data, 0, data.Length);
                    cs.FlushFinalBlock();
                    Cursor.Current = Cursors.Default;
                    DecryptFailed = false;
                    return ms.ToArray();
                }
                catch
                {
                    DecryptFailed = true;
                    return new byte[0];
                }
            }
        }

        /// <summary>
        /// Reverses EncryptText; a wrong key returns empty, while invalid Base64 throws before the
        /// try.
        /// </summary>
        public static string DecryptText(string text, string password)
        {
            tripleDes.Key = CreateKey(password, tripleDes.KeySize / 8);
            tripleDes.IV = CreateKey("", tripleDes.BlockSize / 8);
            byte[] data = Convert.FromBase64String(text);
            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    CryptoStream cs = new CryptoStream(ms, tripleDes.CreateDecryptor(), CryptoStreamMode.Write);
                    cs.Write(data, 0, data.Length);
                    cs.FlushFinalBlock();
                    return Encoding.Unicode.GetString(ms.ToArray());
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Looks only at the last extension, case-sensitively, so "a.crpn.txt" is not encrypted and
        /// ".CRPN" does not match.
        /// </summary>
        public static bool IsEncryptedFileName(string filePath)
        {
            string ext = Path.GetExtension(filePath);
            if (ext == EncryptedFileSuffix || ext == EncryptedCompressedSuffix || ext == PlainNameCompressedSuffix || ext == PlainNameFileSuffix)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 圧縮・展開
        /// <summary>
        /// Deflates a file into destDir as name + ".cppp" in 51,200-byte chunks and returns the new
        /// path, or empty on stop or error.
        /// </summary>
        private string CompressFile(string sourcePath, string destDir)
        {
            STSLSyori.Text = "圧縮";
            string fileName = Path.GetFileName(sourcePath);
            string destPath = destDir + fileName + ".cppp";
            try
            {
                FileStream outStream = new FileStream(destPath, FileMode.Create);
                DeflateStream deflate = new DeflateStream(outStream, CompressionMode.Compress);
                FileStream inStream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
                FileInfo info = new FileInfo(sourcePath);
                TSPBar.Maximum = (int)info.Length / 51200;
                ProgressView.SetBlockCount((int)info.Length / 51200);
                int block = 0;
                Application.DoEvents();
                byte[] buffer = new byte[51200];
                while (true)
                {
                    int read = inStream.Read(buffer, 0, buffer.Length);
                    if (read == 0)
                    {
                        break;
                    }
                    deflate.Write(buffer, 0, read);
                    if (block < TSPBar.Maximum)
                    {
                        TSPBar.Value = block;
                        ProgressView.SetBlock(block);
                    }
                    block++;
                    TSSLTime.Text = (sw.ElapsedMilliseconds / 1000d).ToString();
                    if (ProgressView.IsStopRequested())
                    {
                        if (MessageBox.Show("処理をストップしますか？", "処理中断", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            TSPBar.Value = 0;
                            inStream.Close();
                            // Closing the deflate stream also closes the output file stream it
                            // wraps.
                            deflate.Close();
                            return string.Empty;
                        }
                        ProgressView.ClearStopRequest();
                    }
                    Application.DoEvents();
                }
                TSPBar.Value = 0;
                inStream.Close();
                deflate.Close();
                return destPath;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "圧縮エラー");
                return string.Empty;
            }
        }

        /// <summary>
        /// Inflates a file in place: the data goes to name + ".cppll", the compressed file is
        /// wiped, and the temp file takes its name. Progress is measured on the compressed size, so
        /// the bar stops at its maximum while output continues.
        /// </summary>
        private string DecompressFile(string filePath)
        {
            string tempPath = filePath + ".cppll";
            try
            {
                FileStream inStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                DeflateStream deflate = new DeflateStream(inStream, CompressionMode.Decompress);
                FileStream outStream = new FileStream(tempPath, FileMode.Create, FileAccess.Write);
                FileInfo info = new FileInfo(filePath);
                TSPBar.Maximum = (int)info.Length / 20480;
                ProgressView.SetBlockCount((int)info.Length / 20480);
                int block = 0;
                Application.DoEvents();
                byte[] buffer = new byte[20480];
                while (true)
                {
                    int read = deflate.Read(buffer, 0, buffer.Length);
                    if (read == 0)
                    {
                        break;
                    }
                    outStream.Write(buffer, 0, read);
                    if (block < TSPBar.Maximum)
                    {
                        TSPBar.Value = block;
                        ProgressView.SetBlock(block);
                    }
                    block++;
                    TSSLTime.Text = (sw.ElapsedMilliseconds / 1000d).ToString();
                    if (ProgressView.IsStopRequested())
                    {
                        if (MessageBox.Show("処理をストップしますか？", "処理中断", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            outStream.Close();
                            deflate.Close();
                            return string.Empty;
                        }
                        ProgressView.ClearStopRequest();
                    }
                    Application.DoEvents();
                }
                TSPBar.Value = 0;
                outStream.Close();
                // Closing the deflate stream releases the input handle, which WipeFile needs
                // before it can open the same file for writing.
                deflate.Close();
                WipeFile(filePath);
                File.Move(tempPath, filePath);
                return filePath;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "展開エラー");
                return string.Empty;
            }
        }

        /// <summary>
        /// Deflates a whole file in memory into name + ".cppp" in the given folder, or beside the
        /// source when the folder argument is empty.
        /// </summary>
        public static string CompressToFolder(string sourcePath, string destFolder)
        {
            string destDir = string.Empty;
            if (destFolder == string.Empty)
            {
                destDir = Path.GetDirectoryName(sourcePath);
            }
            else
            {
                destDir = destFolder;
            }
            if (!destDir.EndsWith("\\"))
            {
                destDir += "\\";
            }
            if (!Directory.Exists(destDir))
            {
                MessageBox.Show("指定されたフォルダーが見つかりません。", "フォルダーエラー");
                return string.Empty;
            }
            try
            {
                byte[] data = File.ReadAllBytes(sourcePath);
                MemoryStream ms = new MemoryStream();
                // leaveOpen keeps the MemoryStream usable after Close has flushed the compressed
                // data.
                DeflateStream deflate = new DeflateStream(ms, CompressionMode.Compress, true);
                deflate.Write(data, 0, data.Length);
                deflate.Close();
                data = new byte[0];
                string fileName = Path.GetFileName(sourcePath);
                string destPath = destDir + fileName + ".cppp";
                File.WriteAllBytes(destPath, ms.ToArray());
                ms.Close();
                return destPath;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Inflates a file byte by byte and writes the result beside it under the same name with
        /// "$#$" removed; without that marker the source itself is overwritten.
        /// </summary>
        public static string ExtractDeflateFile(string filePath)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                FileStream inStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                MemoryStream ms = new MemoryStream();
                DeflateStream deflate = new DeflateStream(inStream, CompressionMode.Decompress);
                int value;
                while (true)
                {
                    value = deflate.ReadByte();
                    if (value == -1)
                    {
                        break;
                    }
                    ms.WriteByte((byte)value);
                }
                byte[] data = ms.ToArray();
                inStream.Close();
                string directory = Path.GetDirectoryName(filePath);
                if (!directory.EndsWith("\\"))
                {
                    directory += "\\";
                }
                string fileName = Path.GetFileName(filePath);
                fileName = fileName.Replace("$#$", "");
                string destPath = directory + fileName;
                File.WriteAllBytes(destPath, data);
                ms.Close();
                Cursor.Current = Cursors.Default;
                return destPath;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                Cursor.Current = Cursors.Default;
                return string.Empty;
            }
        }
        #endregion

        #region 動作プロシージャ部
        /// <summary>
        /// Decrypts each "autofolder" folder with both check filters off, then restores them.
        /// </summary>
        private void RunAutoFolders()
        {
            bool doCrypt = TSdoCrypt.Checked;
            TSdoCrypt.Checked = false;
            bool notCrypt = TSnotCrypt.Checked;
            TSnotCrypt.Checked = false;
            string settingsPath = GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            string autoFolders = SettingsForm.ReadSetting(settingsPath, "autofolder", Password);
            // An empty setting gives one empty entry, which loads nothing and therefore decrypts
            // nothing.
            string[] folders = autoFolders.Split(',');
            for (int i = 0; i < folders.Length; i++)
            {
                try
                {
                    folders[i] = Path.GetFullPath(folders[i]);
                }
                catch
                {
                }
                txtFolderPath.Text = folders[i];
                label1.Visible = false;
                listBox1.Items.Clear();
                Cursor.Current = Cursors.WaitCursor;
                // Having just filled Trv1, DecryptFolder skips its own confirmation prompt.
                ExpandFolder();
                Cursor.Current = Cursors.Default;
                DecryptFolder();
            }
            TSdoCrypt.Checked = doCrypt;
            TSnotCrypt.Checked = notCrypt;
        }

        /// <summary>
        /// One-shot startup step. With launch paths, it processes them like a drop and terminates
        /// the process without the exit checks; otherwise it runs the auto folders when that mode
        /// is on.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            ProgressView.ClearStopRequest();
            txtId.Text = UserId;
            if (Launch.Paths.Count > 0)
            {
                string[] paths = new string[Launch.Paths.Count];
                for (int i = 0; i < paths.Length; i++)
                {
                    paths[i] = Launch.Paths[i];
                }
                ProgressView.ClearStopRequest();
                ProgressView.Visible = true;
                ProgressView.SetFileCount(Launch.Paths.Count);
                ProcessDroppedPaths(paths);
                登録フォルダーを終了時にチェックするToolStripMenuItem.Checked = false;
                TSMAuto.Checked = false;
                host.Dispose();
                base.Dispose();
                Environment.Exit(0);
                return;
            }
            if (TSMAuto.Checked)
            {
                RunAutoFolders();
            }
        }

        private void TSButEncrypt_Click(object sender, EventArgs e)
        {
            // The watcher stays off during the run so files being written do not trigger reloads.
            folderWatcher.EnableRaisingEvents = false;
            EncryptFolder();
            folderWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Encrypts the registered files of the loaded folder one by one, then reloads the output
        /// folder and records it in the favorites. Each return path restores the image-mode check
        /// saved at the start.
        /// </summary>
        private void EncryptFolder()
        {
            ProgressView.ClearStopRequest();
            listBox1.Items.Clear();
            bool imageMode = TSMimage.Checked;
            string settingsPath = GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            imagepath = string.Empty;
            string imageFolder = SettingsForm.ReadSetting(settingsPath, "imagefolder", Password);
            // && binds before ||: a folder inside a non-desktop image folder, or any path
            // containing "cpt-", is encrypted in place instead of being copied again.
            if ((txtFolderPath.Text + "\\").Replace('/', '\\').IndexOf(imageFolder.Replace('/', '\\')) >= 0 && imageFolder != GetDesktopPath() || txtFolderPath.Text.IndexOf("cpt-") >= 0)
            {
                TSMimage.Checked = false;
            }
            abortRequested = false;
            nextpath = string.Empty;
            sw.Reset();
            sw.Start();
            TSSLTime.Text = "0";
            Application.DoEvents();
            string noExpand = SettingsForm.ReadSetting(settingsPath, "noexpand", Password);
            string sizeExpand = SettingsForm.ReadSetting(settingsPath, "sizeexpand", Password);
            // int.Parse throws on non-numeric text; without a setting the threshold is 10, i.e.
            // 10,000 bytes.
            if (sizeExpand != string.Empty)
            {
                swExpStep = int.Parse(sizeExpand);
            }
            else
            {
                swExpStep = 10;
            }
            if (noExpand != string.Empty)
            {
                strExt = noExpand.Split(',');
            }
            // Without a loaded tree (and outside drop processing), the folder is loaded and the
            // user confirms first.
            if (Trv1.Nodes.Count == 0 && !isDropProcessing)
            {
                label1.Visible = false;
                listBox1.Items.Clear();
                listBox1.Items.Insert(0, "タスク情報:");
                ExpandFolder();
                if (Trv1.Nodes.Count == 0)
                {
                    TSMimage.Checked = imageMode;
                    return;
                }
                if (MessageBox.Show("選択されたフォルダーを暗号化しますか？", "フォルダー選択", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    strPathl.Clear();
                    checkPathl.Clear();
                    Trv1.Nodes.Clear();
                    delPath.Clear();
                    TSMimage.Checked = imageMode;
                    return;
                }
            }
            path = txtFolderPath.Text;
            // A path box edited after loading no longer matches the tree, so the run is refused.
            if (loadedFolder != path)
            {
                MessageBox.Show("もう一度フォルダーを選択して下さい。", "フォルダー選択");
                TSMimage.Checked = imageMode;
                return;
            }
            string noCrypt = SettingsForm.ReadSetting(settingsPath, "nocrpt", Password);
            // Extensions in "nocrpt" are written without the dot and are never encrypted.
            string[] noCryptExts = new string[0];
            if (noCrypt != string.Empty)
            {
                noCryptExts = noCrypt.Split(',');
            }
            STSLSyori.Text = "暗号化";
            ProgressView.SetFileCount(strPathl.Count);
            for (int i = 0; i < strPathl.Count; i++)
            {
                Application.DoEvents();
                currentIndex = i;
                try
                {
                    // TSdoCrypt limits the run to checked files; TSnotCrypt limits it to unchecked
                    // ones.
                    if (TSdoCrypt.Checked && !checkPathl[i])
                    {
                        continue;
                    }
                    if (TSnotCrypt.Checked && checkPathl[i])
                    {
                        continue;
                    }
                    string ext = Path.GetExtension(strPathl[i]);
                    if (ext == EncryptedFileSuffix || ext == EncryptedCompressedSuffix || ext == PlainNameCompressedSuffix || ext == PlainNameFileSuffix)
                    {
                        continue;
                    }
                    bool skip = false;
                    for (int j = 0; j < noCryptExts.Length; j++)
                    {
                        if ("." + noCryptExts[j] == ext)
                        {
                            skip = true;
                        }
                    }
                    if (skip)
                    {
                        continue;
                    }
                    FileAttributes attributes = File.GetAttributes(strPathl[i]);
                    // Read-only files are skipped only in in-place mode, where the original would
                    // have to be wiped; image mode copies them.
                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly && !TSMimage.Checked)
                    {
                        listBox1.Items.Insert(0, strPathl[i]);
                        listBox1.Items.Insert(0, "上記ファイルが読み込み専用でしたので暗号化出来ませんでした。");
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    if (MessageBox.Show("暗号化のファイルプリチェックでエラーが発生しました。\r\n詳しいエラー内容を表示しますか？", "暗号化エラー", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        MessageBox.Show(ex.ToString(), "暗号化エラー");
                    }
                    TSMimage.Checked = imageMode;
                    return;
                }
                if (abortRequested)
                {
                    Cursor.Current = Cursors.Default;
                    if (MessageBox.Show("処理を中断しますか？", "処理の中断", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        abortRequested = false;
                        checkFileCount = false;
                        LoadTree(path);
                        checkFileCount = false;
                        STSLSyori.Text = "暗号化中断";
                        TSMimage.Checked = imageMode;
                        return;
                    }
                    Cursor.Current = Cursors.WaitCursor;
                }
                abortRequested = false;
                Application.DoEvents();
                // The checksum is taken from the plaintext before encryption, for comparison after
                // decryption.
                if (TSMSum.Checked)
                {
                    FileRecord record = default(FileRecord);
                    record.Timestamp = DateTime.Now;
                    record.FilePath = strPathl[i];
                    record.Checksum = ComputeFileChecksum(strPathl[i]);
                    fileRecords.Add(record);
                }
                TSSfile.Text = Path.GetFileName(strPathl[i]);
                TSSlNo.Text = (i + 1).ToString() + "/" + strPathl.Count.ToString();
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();
                ProgressView.SetCurrentFile(strPathl[i]);
                ProgressView.SetFileIndex(i);
                if (ProgressView.IsStopRequested())
                {
                    if (MessageBox.Show("処理をストップしますか？", "処理中断", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        TSMimage.Checked = imageMode;
                        return;
                    }
                    ProgressView.ClearStopRequest();
                }
                string encrypted = EncryptFile(strPathl[i], Password);
                Cursor.Current = Cursors.Default;
                Application.DoEvents();
                // The first failure reloads the source tree and ends the run; files already done
                // stay encrypted.
                if (encrypted == string.Empty)
                {
                    LoadTree(path);
                    TSMimage.Checked = imageMode;
                    return;
                }
            }
            checkFileCount = false;
            string originalFolder = string.Empty;
            // After an image-mode run, the tree shows the output folder; otherwise it reloads the
            // source.
            if (nextpath != string.Empty)
            {
                originalFolder = txtFolderPath.Text;
                txtFolderPath.Text = nextpath;
                LoadTree(nextpath);
            }
            else
            {
                LoadTree(path);
            }
            checkFileCount = false;
            STSLSyori.Text = "暗号化終了";
            bool registered = false;
            // Favorites gain the shown folder and, in image mode, the original one, each only if
            // not already listed.
            for (int i = 0; i < RecentFolders.Count; i++)
            {
                if (RecentFolders[i] == txtFolderPath.Text)
                {
                    registered = true;
                }
            }
            if (!registered)
            {
                RecentFolders.Insert(0, txtFolderPath.Text);
                RebuildFavoritesMenu();
            }
            registered = false;
            if (nextpath != string.Empty)
            {
                for (int i = 0; i < RecentFolders.Count; i++)
                {
                    if (RecentFolders[i] == originalFolder)
                    {
                        registered = true;
                    }
                }
                if (!registered)
                {
                    RecentFolders.Insert(0, originalFolder);
                    RebuildFavoritesMenu();
                }
            }
            TSMimage.Checked = imageMode;
            sw.Stop();
            TSSLTime.Text = (sw.ElapsedMilliseconds / 1000d).ToString();
        }

        private void 読み取り専用にするToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetReadOnly(true);
        }

        private void 書き込み可にするToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetReadOnly(false);
        }

        /// <summary>
        /// Sets or clears the read-only attribute on every registered file that passes the check
        /// filters, logging each; the first error stops the rest.
        /// </summary>
        private void SetReadOnly(bool readOnly)
        {
            listBox1.Items.Clear();
            abortRequested = false;
            nextpath = string.Empty;
            Stopwatch watch = new Stopwatch();
            watch.Start();
            if (Trv1.Nodes.Count == 0)
            {
                label1.Visible = false;
                listBox1.Items.Clear();
                ExpandFolder();
                if (Trv1.Nodes.Count == 0)
                {
                    return;
                }
            }
            path = txtFolderPath.Text;
            if (readOnly)
            {
                STSLSyori.Text = "読取専用処理";
            }
            else
            {
                STSLSyori.Text = "書込可処理";
            }
            for (int i = 0; i < strPathl.Count; i++)
            {
                try
                {
                    if (TSnotCrypt.Checked && checkPathl[i])
                    {
                        continue;
                    }
                    if (TSdoCrypt.Checked && !checkPathl[i])
                    {
                        continue;
                    }
                    string fileName = Path.GetFileName(strPathl[i]);
                    if (readOnly)
                    {
                        File.SetAttributes(strPathl[i], File.GetAttributes(strPathl[i]) | FileAttributes.ReadOnly);
                        listBox1.Items.Insert(0, fileName + "を読み取り専用にしました。");
                    }
                    else
                    {
                        File.SetAttributes(strPathl[i], File.GetAttributes(strPathl[i]) & ~FileAttributes.ReadOnly);
                        listBox1.Items.Insert(0, fileName + "を書き込み可にしました。");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), "属性変更エラー");
                    return;
                }
            }
            checkFileCount = false;
            if (nextpath != string.Empty)
            {
                LoadTree(nextpath);
            }
            else
            {
                LoadTree(path);
            }
            checkFileCount = false;
            STSLSyori.Text = "処理終了";
            watch.Stop();
            TSSLTime.Text = (watch.ElapsedMilliseconds / 1000d).ToString();
        }

        private void 復号化ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            StopWatcher();
            DecryptFolder();
            StartWatcher();
        }

        /// <summary>
        /// Decrypts the registered files of the loaded folder: compress-only ".cppp" files are
        /// inflated, encrypted ones are decrypted, and the tree is reloaded at the end.
        /// </summary>
        private void DecryptFolder()
        {
            string settingsPath = GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            CryptTypeSetting = SettingsForm.ReadSetting(settingsPath, "crypttype", Password);
            abortRequested = false;
            ProgressView.ClearStopRequest();
            sw.Reset();
            sw.Start();
            TSSLTime.Text = "0";
            listBox1.Items.Clear();
            Application.DoEvents();
            if (Trv1.Nodes.Count == 0)
            {
                ExpandFolder();
                if (Trv1.Nodes.Count == 0)
                {
                    return;
                }
                if (MessageBox.Show("選択されたフォルダーを複合化しますか？", "フォルダー選択", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    strPathl.Clear();
                    checkPathl.Clear();
                    delPath.Clear();
                    Trv1.Nodes.Clear();
                    return;
                }
            }
            path = txtFolderPath.Text;
            // Remembered for the exit check of decrypted folders; the same folder may be added
            // repeatedly.
            decryptedFolders.Add(path);
            int decryptedCount = 0;
            STSLSyori.Text = "復号化";
            ProgressView.SetFileCount(strPathl.Count);
            for (int i = 0; i < strPathl.Count; i++)
            {
                Application.DoEvents();
                if (TSdoCrypt.Checked && !checkPathl[i])
                {
                    continue;
                }
                if (TSnotCrypt.Checked && checkPathl[i])
                {
                    continue;
                }
                Application.DoEvents();
                string ext = Path.GetExtension(strPathl[i]);
                if (ext == ".cppp")
                {
                    string decompressed = DecompressFile(strPathl[i]);
                    if (decompressed == string.Empty)
                    {
                        MessageBox.Show("圧縮だけが行われたファイルが有りましたが、伸張出来ませんでした。");
                    }
                }
                if (ext == EncryptedFileSuffix || ext == EncryptedCompressedSuffix || ext == PlainNameFileSuffix || ext == PlainNameCompressedSuffix)
                {
                    STSLSyori.Text = "復号化";
                    TSSfile.Text = Path.GetFileName(strPathl[i]);
                    TSSlNo.Text = (i + 1).ToString() + "/" + strPathl.Count.ToString();
                    ProgressView.SetCurrentFile(strPathl[i]);
                    Cursor.Current = Cursors.WaitCursor;
                    ProgressView.SetFileIndex(i);
                    if (ProgressView.IsStopRequested())
                    {
                        if (MessageBox.Show("処理をストップしますか？", "処理中断", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            return;
                        }
                        ProgressView.ClearStopRequest();
                    }
                    string decrypted = DecryptFile(strPathl[i], Password);
                    TSSfile.Text = Path.GetFileName(decrypted);
                    Cursor.Current = Cursors.Default;
                    STSLSyori.Text = "復号化終了";
                    // The first failure reloads the tree and ends the run.
                    if (decrypted == string.Empty)
                    {
                        checkFileCount = false;
                        LoadTree(path);
                        return;
                    }
                    decryptedCount++;
                    listBox1.Items.Insert(0, "復号化:" + decrypted);
                    // VerifyFileIntegrity returns empty only when a checksum differs and the user
                    // chooses to stop.
                    if (TSMSum.Checked && VerifyFileIntegrity(decrypted) == string.Empty)
                    {
                        return;
                    }
                }
                if (abortRequested)
                {
                    Cursor.Current = Cursors.Default;
                    if (MessageBox.Show("処理を中断しますか？", "処理の中断", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        abortRequested = false;
                        checkFileCount = false;
                        LoadTree(path);
                        checkFileCount = false;
                        STSLSyori.Text = "復号化中断";
                        return;
                    }
                    Cursor.Current = Cursors.WaitCursor;
                }
                abortRequested = false;
                Application.DoEvents();
            }
            STSLSyori.Text = "復号化終了";
            checkFileCount = false;
            LoadTree(path);
            checkFileCount = true;
            sw.Stop();
            TSSLTime.Text = (sw.ElapsedMilliseconds / 1000d).ToString();
        }
        #endregion

        #region 設定ファイル
        /// <summary>
        /// Stores key = value in an encrypted tag file: the whole text is decrypted with Rijndael,
        /// the tag is replaced or appended, and the result is re-encrypted. A file that cannot be
        /// decrypted is left untouched and empty is returned. Example: "&lt;a&gt;1&lt;/a&gt;" with
        /// b = x becomes "&lt;a&gt;1&lt;/a&gt;\r\n\r\n&lt;b&gt;x&lt;/b&gt;".
        /// </summary>
        public static string WriteSettingValue(string filePath, string key, string value, string password)
        {
            string content = string.Empty;
            string newContent = string.Empty;
            string startTag = "<" + key + ">";
            string endTag = "</" + key + ">";
            if (File.Exists(filePath))
            {
                string encrypted = File.ReadAllText(filePath);
                content = DecryptTextRijndael(encrypted, password);
                if (content == string.Empty)
                {
                    return string.Empty;
                }
                int start = content.IndexOf(startTag);
                int end = 0;
                if (start >= 0)
                {
                    end = content.IndexOf(endTag, start);
                }
                if (start >= 0 && end >= 0)
                {
                    string oldValue = content.Substring(start + startTag.Length, end - (start + startTag.Length));
                    // Replace changes every identical key+value+tag sequence, not just the one
                    // found; values are not escaped, so a value containing the closing tag would
                    // break later reads.
                    string replaced = content.Replace(startTag + oldValue + endTag, startTag + value + endTag);
                    string result = EncryptTextRijndael(replaced, password);
                    if (result != string.Empty)
                    {
                        File.WriteAllText(filePath, result);
                        return filePath;
                    }
                    return string.Empty;
                }
                if (!content.EndsWith("\r\n"))
                {
                    content += "\r\n";
                }
                newContent = content + "\r\n" + startTag + value + endTag;
            }
            else
            {
                newContent = startTag + value + endTag;
            }
            string encryptedContent = EncryptTextRijndael(newContent, password);
            File.WriteAllText(filePath, encryptedContent);
            return filePath;
        }

        /// <summary>
        /// Reads the text between the first &lt;key&gt; and the following &lt;/key&gt;; a missing
        /// file, missing tag or undecryptable content gives empty.
        /// </summary>
        public static string ReadSettingValue(string filePath, string key, string password)
        {
            if (!File.Exists(filePath))
            {
                return string.Empty;
            }
            string encrypted = File.ReadAllText(filePath);
            string content = DecryptTextRijndael(encrypted, password);
            string startTag = "<" + key + ">";
            string endTag = "</" + key + ">";
            int start = content.IndexOf(startTag);
            int end = 0;
            if (start >= 0)
            {
                end = content.IndexOf(endTag, start);
            }
            else
            {
                return string.Empty;
            }
            if (start >= 0 && end >= 0)
            {
                return content.Substring(start + startTag.Length, end - (start + startTag.Length));
            }
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Selecting My Computer rebuilds the drive tree, and any other node lists its subfolders.
        /// The node's path then goes into the path box and is loaded with the 200-file cap of tree
        /// navigation. Every exception is swallowed.
        /// </summary>
        private void tV1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                TreeNode node = e.Node;
                node.Nodes.Clear();
                if (node.SelectedImageIndex == 0)
                {
                    RefreshFolderTree();
                }
                else
                {
                    LoadChildFolders(node, node.Nodes);
                }
                this.Cursor = Cursors.Default;
                string selectedPath = e.Node.FullPath;
                // Turns "My Computer\E:\\data" into "\E:\data" and then "E:\data".
                selectedPath = selectedPath.Replace("My Computer", "");
                selectedPath = selectedPath.Replace("\\\\", "\\");
                selectedPath = selectedPath.Replace("/\\", "/");
                if (selectedPath.StartsWith("\\"))
                {
                    selectedPath = selectedPath.Substring(1, selectedPath.Length - 1);
                }
                bool isFixedItem = false;
                for (int i = 0; i < strDispPathl.Count; i++)
                {
                    if (e.Node.FullPath == strDispPathl[i])
                    {
                        isFixedItem = true;
                    }
                }
                Trv1.Nodes.Clear();
                if (!isFixedItem)
                {
                    txtFolderPath.Text = selectedPath;
                }
                else
                {
                    // Fixed items blank the path box, so the following load finds nothing.
                    txtFolderPath.Text = string.Empty;
                }
                IsTreeNavigation = true;
                label1.Visible = false;
                listBox1.Items.Clear();
                ExpandFolder();
                IsTreeNavigation = false;
            }
            catch
            {
            }
        }

        protected string StripMyComputerPrefix(string nodePath)
        {
            // Converts a tV1 FullPath to a disk path by removing the root prefix and the doubled
            // separators that drive nodes produce.
            return nodePath.Replace("My Computer\\", "").Replace("\\\\", "\\").Replace("/\\", "/");
        }

        /// <summary>
        /// Last segment after '\' or '/'; a trailing separator yields an empty string.
        /// </summary>
        protected string GetLastPathSegment(string fullPath)
        {
            string[] parts = fullPath.Split('\\', '/');
            return parts[parts.Length - 1];
        }

        private void Trv1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // ImageIndex 1 marks folders; checked ones are queued for deletion. The loaded root
            // has ImageIndex 0, so it is never queued.
            if (e.Node.ImageIndex == 1 && e.Node.Checked)
            {
                delPath.Add(e.Node.FullPath);
            }
            else if (e.Node.ImageIndex == 1)
            {
                delPath.Remove(e.Node.FullPath);
            }
            string nodePath = e.Node.FullPath;
            // File nodes update their matching checkPathl entry; nodes not in strPathl change
            // nothing.
            for (int i = 0; i < strPathl.Count; i++)
            {
                if (nodePath == strPathl[i])
                {
                    checkPathl[i] = e.Node.Checked;
                    return;
                }
            }
        }

        private void Trv1_Resize(object sender, EventArgs e)
        {
            label1.Width = Trv1.Width - 10;
            label1.Left = Trv1.Left + 5;
            label1.Top = Trv1.Top + 10;
        }

        #region 終了処理
        /// <summary>
        /// Closing is always cancelled: tray mode hides the window, otherwise ExitApplication
        /// either ends the process or returns when the user cancels.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (タスクトレイに入れるToolStripMenuItem.Checked && this.Visible)
            {
                e.Cancel = true;
                HideToTray();
                return;
            }
            ExitApplication();
            e.Cancel = true;
        }

        /// <summary>
        /// Animates the window toward the bottom right in five steps of one tenth of the distance,
        /// then hides it and restores the original geometry for when it is shown again. Example:
        /// width 1920 and Left 100 give steps of (1920 − 30 − 100) / 10 = 179 px.
        /// </summary>
        private void HideToTray()
        {
            int top = this.Top;
            int left = this.Left;
            int width = this.Width;
            int height = this.Height;
            System.Drawing.Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            int screenWidth = workingArea.Width;
            int screenHeight = Screen.PrimaryScreen.WorkingArea.Height;
            int stepX = (screenWidth - 30 - this.Left) / 10;
            int stepY = (screenHeight - this.Top) / 10;
            int stepHeight = this.Height / 10;
            int stepWidth = this.Width / 10;
            splitContainer1.Visible = false;
            splitContainer2.Visible = false;
            for (int i = 0; i < 5; i++)
            {
                this.Left += stepX;
                this.Top += stepY;
                this.Width -= stepWidth;
                this.Height -= stepHeight;
                if (this.Top > screenHeight - 100)
                {
                    this.Visible = false;
                }
                Application.DoEvents();
            }
            this.Visible = false;
            splitContainer1.Visible = true;
            splitContainer2.Visible = true;
            this.Left = left;
            this.Top = top;
            this.Height = height;
            this.Width = width;
            notifyIcon1.Visible = true;
        }

        /// <summary>
        /// Only the left button restores the window; the right button opens the icon's context
        /// menu.
        /// </summary>
        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            MouseEventArgs mouseArgs = (MouseEventArgs)e;
            if (mouseArgs.Button == MouseButtons.Left)
            {
                this.Visible = true;
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                }
                Activate();
            }
        }

        private void endToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("USBCriptを終了しますか?", "プログラムの終了", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            ExitApplication();
        }

        /// <summary>
        /// Runs the exit checks and then terminates the process. isClosing makes any encryption
        /// done here work in place and wipe the originals. Both check filters are cleared so every
        /// file is examined, and they are restored if the user cancels.
        /// </summary>
        private void ExitApplication()
        {
            bool doCrypt = TSdoCrypt.Checked;
            TSdoCrypt.Checked = false;
            bool notCrypt = TSnotCrypt.Checked;
            TSnotCrypt.Checked = false;
            isClosing = true;
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            bool unencryptedFound = false;
            if (TSMUnEnc.Checked)
            {
                for (int i = 0; i < decryptedFolders.Count; i++)
                {
                    LoadTree(decryptedFolders[i]);
                    for (int j = 0; j < strPathl.Count; j++)
                    {
                        string ext = Path.GetExtension(strPathl[j]);
                        string fileName = Path.GetFileName(strPathl[j]).ToLower();
                        // Unchecked files without an encrypted suffix in decrypted folders are
                        // reported; the program's own executable is ignored.
                        if (ext != EncryptedFileSuffix && ext != EncryptedCompressedSuffix && ext != PlainNameCompressedSuffix && ext != PlainNameFileSuffix && !checkPathl[j] && fileName != "usbcrypt.exe")
                        {
                            listBox1.Items.Insert(0, "暗号化されていないファイルが有ります。");
                            listBox1.Items.Insert(1, strPathl[j]);
                            unencryptedFound = true;
                        }
                    }
                }
            }
            string settingsPath = GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            if (TSMAuto.Checked)
            {
                string autoFolders = SettingsForm.ReadSetting(settingsPath, "autofolder", Password);
                string[] folders = autoFolders.Split(',');
                string existing = string.Empty;
                for (int i = 0; i < folders.Length; i++)
                {
                    if (Directory.Exists(folders[i]))
                    {
                        existing = existing + "\r\n" + folders[i];
                    }
                }
                // Offers to encrypt the existing auto folders; the prompt appears even when they
                // are already fully encrypted.
                if (existing != string.Empty && MessageBox.Show("自動フォルダーが設定されています、次のフォルダの中のファイルを暗号化しますか？\r\nこのメッセージは設定ファイルの全てのファイルが暗号化されていても表示されます\r\n" + existing, "ファイル暗号化注意", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    for (int i = 0; i < folders.Length; i++)
                    {
                        if (Directory.Exists(folders[i]))
                        {
                            txtFolderPath.Text = folders[i];
                            LoadFolder(true);
                            folderWatcher.EnableRaisingEvents = false;
                            EncryptFolder();
                            folderWatcher.EnableRaisingEvents = true;
                        }
                    }
                }
            }
            string registeredFolders = SettingsForm.ReadSetting(settingsPath, "folder", Password);
            if (登録フォルダーを終了時にチェックするToolStripMenuItem.Checked)
            {
                string[] folders = registeredFolders.Split(',');
                for (int i = 0; i < folders.Length; i++)
                {
                    if (Directory.Exists(folders[i]))
                    {
                        LoadTree(folders[i]);
                        for (int j = 0; j < strPathl.Count; j++)
                        {
                            string ext = Path.GetExtension(strPathl[j]);
                            // Registered folders are scanned the same way.
                            if (ext != EncryptedFileSuffix && ext != EncryptedCompressedSuffix && ext != PlainNameCompressedSuffix && ext != PlainNameFileSuffix && !checkPathl[j])
                            {
                                listBox1.Items.Insert(0, "暗号化されていないファイルが有ります。");
                                listBox1.Items.Insert(1, strPathl[j]);
                                unencryptedFound = true;
                            }
                        }
                    }
                }
            }
            if (unencryptedFound && MessageBox.Show("暗号化されていないファイルが見つかりました。このまま終了してよろしいでしょうか？", "終了確認", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                TSdoCrypt.Checked = doCrypt;
                TSnotCrypt.Checked = notCrypt;
                isClosing = false;
                Cursor.Current = Cursors.Default;
                return;
            }
            TSdoCrypt.Checked = doCrypt;
            TSnotCrypt.Checked = notCrypt;
            Application.DoEvents();
            Cursor.Current = Cursors.Default;
            // Settings are saved only on a confirmed exit, before the process ends with
            // Environment.Exit.
            SaveSettings();
            notifyIcon1.Visible = false;
            host.Dispose();
            Environment.Exit(0);
        }
        #endregion

        #region メニュー
        private void フォルダーの展開ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            label1.Visible = false;
            listBox1.Items.Clear();
            listBox1.Items.Insert(0, "タスク情報:");
            ExpandFolder();
        }

        private void 設定表示SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the settings dialog modally with this form passed in.
            SettingsForm settings = new SettingsForm(this, UserId, Password);
            settings.ShowDialog();
            Enabled = true;     //Monoでは自分を破棄したダイアログの後も無効のままになる
        }

        private void TSButTermination_Click(object sender, EventArgs e)
        {
            // Only raises the stop flag; the running block loop notices it at its next block and
            // asks the user.
            ProgressView.RequestStop();
            Application.DoEvents();
        }

        private void USBCryptのバージョン情報ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            VersionForm version = new VersionForm();
            version.Show();
        }

        private void TSMUnEnc_Click(object sender, EventArgs e)
        {
            // Each option handler stores its new check state as "True" or "False", which
            // LoadSettings reads back with Convert.ToBoolean.
            SettingsForm.WriteSetting(GetAppDirectory() + "usbcryptset\\" + UserId + ".cry", "fukugou", TSMUnEnc.Checked.ToString(), Password);
        }

        private void 登録フォルダーを終了時にチェックするToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SettingsForm.WriteSetting(GetAppDirectory() + "usbcryptset\\" + UserId + ".cry", "touroku", 登録フォルダーを終了時にチェックするToolStripMenuItem.Checked.ToString(), Password);
        }

        private void タスクトレイに入れるToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SettingsForm.WriteSetting(GetAppDirectory() + "usbcryptset\\" + UserId + ".cry", "tasktray", タスクトレイに入れるToolStripMenuItem.Checked.ToString(), Password);
            // The tray icon's visibility follows the option immediately.
            notifyIcon1.Visible = タスクトレイに入れるToolStripMenuItem.Checked;
        }

        private void ファイル名を暗号化しないToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SettingsForm.WriteSetting(GetAppDirectory() + "usbcryptset\\" + UserId + ".cry", "nocrptfilename", ファイル名を暗号化しないToolStripMenuItem.Checked.ToString(), Password);
        }

        private void 長いファイル名は暗号化しないToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SettingsForm.WriteSetting(GetAppDirectory() + "usbcryptset\\" + UserId + ".cry", "nocrptlongfilename", 長いファイル名は暗号化しないToolStripMenuItem.Checked.ToString(), Password);
        }

        private void ヘルプ表示HToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string helpPath = GetAppDirectory() + "help\\usbcrypt.html";
                // Opens the local help page with the shell's default handler; failures are
                // ignored.
                Process.Start(helpPath);
            }
            catch
            {
            }
        }

        private void TSdoCrypt_Click(object sender, EventArgs e)
        {
            // The two filters are mutually exclusive; both values are written so the stored pair
            // stays consistent.
            if (TSdoCrypt.Checked && TSnotCrypt.Checked)
            {
                TSnotCrypt.Checked = false;
            }
            SettingsForm.WriteSetting(GetAppDirectory() + "usbcryptset\\" + UserId + ".cry", "docrypt", TSdoCrypt.Checked.ToString(), Password);
            SettingsForm.WriteSetting(GetAppDirectory() + "usbcryptset\\" + UserId + ".cry", "donotcrypt", TSnotCrypt.Checked.ToString(), Password);
        }

        private void TSnotCrypt_Click(object sender, EventArgs e)
        {
            // Mirror of TSdoCrypt_Click.
            if (TSnotCrypt.Checked && TSdoCrypt.Checked)
            {
                TSdoCrypt.Checked = false;
            }
            SettingsForm.WriteSetting(GetAppDirectory() + "usbcryptset\\" + UserId + ".cry", "donotcrypt", TSnotCrypt.Checked.ToString(), Password);
            SettingsForm.WriteSetting(GetAppDirectory() + "usbcryptset\\" + UserId + ".cry", "docrypt", TSdoCrypt.Checked.ToString(), Password);
        }

        private void TSMimage_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled the item; turning it off needs confirmation, and
            // Cancel re-checks it without saving.
            if (!TSMimage.Checked)
            {
                string message = "この設定をＯＦＦすると、暗号化は同じフォルダー内で行われ、\r\nファイルが暗号化された後で元のファイルが消去されます。\r\n十分確認の上暗号化を実行して下さい。";
                DialogResult result = MessageBox.Show(message, "ファイル暗号化後の消去に関する注意", MessageBoxButtons.OKCancel);
                if (result == DialogResult.Cancel)
                {
                    TSMimage.Checked = true;
                    return;
                }
            }
            SettingsForm.WriteSetting(GetAppDirectory() + "usbcryptset\\" + UserId + ".cry", "doimage", TSMimage.Checked.ToString(), Password);
        }

        private void TSMAuto_Click(object sender, EventArgs e)
        {
            // Turning auto mode on needs confirmation; Cancel unchecks it without saving.
            if (TSMAuto.Checked)
            {
                string message = "この設定をＯＮにすると、登録してあるフォルダー内のファイルは、\r\n暗号化された後で元のファイルが消去されます。\r\n十分確認の上ＯＮにして下さい。";
                DialogResult result = MessageBox.Show(message, "ファイル暗号化後の消去に関する注意", MessageBoxButtons.OKCancel);
                if (result == DialogResult.Cancel)
                {
                    TSMAuto.Checked = false;
                    return;
                }
            }
            SettingsForm.WriteSetting(GetAppDirectory() + "usbcryptset\\" + UserId + ".cry", "autoexe", TSMAuto.Checked.ToString(), Password);
        }
        #endregion

        #region ドラッグ＆ドロップ
        private void Trv1_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                object data = e.Data.GetData(DataFormats.FileDrop, false);
                // Non-file drops give null here, which throws inside ProcessDroppedPaths and ends
                // up in the error prompt.
                string[] paths = data as string[];
                ProcessDroppedPaths(paths);
            }
            catch (Exception ex)
            {
                if (MessageBox.Show("このファイル又はフォルダは処理できません、詳しい内容を表示しますか？", "ドロップエラー", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    MessageBox.Show(ex.ToString(), "詳しい内容");
                }
            }
        }

        /// <summary>
        /// Collects dropped files (folders are loaded to list their files), picks a base folder,
        /// and runs one encryption or decryption pass over the combined list.
        /// </summary>
        private void ProcessDroppedPaths(string[] paths)
        {
            bool onlyFolders = true;
            Cursor.Current = Cursors.WaitCursor;
            dropPathl.Clear();
            ProgressView.SetFileCount(paths.Length);
            isDropProcessing = true;
            for (int i = 0; i < paths.Length; i++)
            {
                if (Directory.Exists(paths[i]))
                {
                    txtFolderPath.Text = paths[i];
                    ExpandFolder();
                    for (int j = 0; j < strPathl.Count; j++)
                    {
                        dropPathl.Add(strPathl[j]);
                    }
                }
                else if (File.Exists(paths[i]))
                {
                    dropPathl.Add(paths[i]);
                    onlyFolders = false;
                }
            }
            if (dropPathl.Count == 0)
            {
                Cursor.Current = Cursors.Default;
                isDropProcessing = false;
                return;
            }
            // Finds the entry with the fewest path segments; its directory becomes the base
            // folder.
            int minDepth = 1000;
            int minIndex = 0;
            for (int i = 0; i < dropPathl.Count; i++)
            {
                string[] parts = dropPathl[i].Split('\\', '/');
                if (parts.Length < minDepth)
                {
                    minDepth = parts.Length;
                    minIndex = i;
                }
            }
            string baseFolder = Path.GetDirectoryName(dropPathl[minIndex]);
            // For folder-only drops outside the desktop, the base moves up one level, so the
            // dropped folder's name survives in the relative output path. Example: dropping
            // "D:\work\proj" gives base "D:\work" and output "...\work\proj\".
            if (onlyFolders && baseFolder.IndexOf("デスクトップ") < 0)
            {
                string[] parts = baseFolder.Split('\\', '/');
                string[] parentParts = new string[parts.Length - 1];
                for (int i = 0; i < parts.Length - 1; i++)
                {
                    parentParts[i] = parts[i];
                }
                baseFolder = string.Join("\\", parentParts);
            }
            Application.DoEvents();
            // The collected list replaces strPathl with all checks cleared; setting loadedFolder
            // to the base lets EncryptFolder pass its stale-tree check.
            strPathl.Clear();
            checkPathl.Clear();
            for (int i = 0; i < dropPathl.Count; i++)
            {
                strPathl.Add(dropPathl[i]);
                checkPathl.Add(false);
            }
            txtFolderPath.Text = baseFolder;
            loadedFolder = baseFolder;
            folderWatcher.EnableRaisingEvents = false;
            // The first entry alone decides between encrypting and decrypting.
            if (!IsEncryptedFileName(strPathl[0]))
            {
                EncryptFolder();
            }
            else
            {
                DecryptFolder();
            }
            folderWatcher.EnableRaisingEvents = true;
            Cursor.Current = Cursors.Default;
            isDropProcessing = false;
        }

        /// <summary>
        /// Decrypts an encrypted file in place; any other file is encrypted to the desktop, because
        /// image mode is forced on and the path box is blank. Exceptions are swallowed.
        /// </summary>
        public void ProcessSinglePath(string filePath)
        {
            try
            {
                if (IsEncryptedFileName(filePath))
                {
                    DecryptFile(filePath, Password);
                    return;
                }
                bool imageMode = TSMimage.Checked;
                TSMimage.Checked = true;
                txtFolderPath.Text = string.Empty;
                string encrypted = EncryptFile(filePath, Password);
                if (encrypted == string.Empty)
                {
                    return;
                }
                TSMimage.Checked = imageMode;
            }
            catch
            {
            }
        }

        private void Trv1_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts any dragged data; unsuitable data is rejected in the drop handler.
            e.Effect = DragDropEffects.Move;
        }
        #endregion

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // The path box grows with the window, leaving 350 px for the other toolbar items.
            txtFolderPath.Width = this.Width - 350;
        }

        private void txtFolderPath_TextChanged(object sender, EventArgs e)
        {
            this.Text = "選択フォルダ:" + txtFolderPath.Text + "  USBCrypt";
        }

        #region ファイル整合性
        /// <summary>
        /// Recomputes the checksum of a decrypted file and compares it with the first record for
        /// the same path. A mismatch asks the user: No returns empty and stops decryption, Yes
        /// turns integrity checking off. A file without a record passes silently.
        /// </summary>
        public string VerifyFileIntegrity(string filePath)
        {
            FileRecord record = default(FileRecord);
            record.Timestamp = DateTime.Now;
            record.FilePath = filePath;
            record.Checksum = ComputeFileChecksum(filePath);
            for (int i = 0; i < fileRecords.Count; i++)
            {
                if (fileRecords[i].FilePath == record.FilePath)
                {
                    if (fileRecords[i].Checksum != record.Checksum)
                    {
                        listBox1.Items.Insert(0, "整合性NG");
                        string message = "ファイルの中身が異なります、ファイル整合性のチェックを続けますか？\r\nYesを押すとメニューファイルの整合性のチェックをOFFします。\r\n再びファイル整合性のチェックをしたい場合は手動でチェックをして下さい";
                        if (MessageBox.Show(message, "ファイル整合性エラー", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return string.Empty;
                        }
                        TSMSum.Checked = false;
                        break;
                    }
                    listBox1.Items.Insert(0, "整合性OK");
                    break;
                }
            }
            return filePath;
        }

        /// <summary>
        /// Sums all bytes as an unsigned integer that wraps modulo 2^32; bytes 1, 2 and 250 give
        /// 253, and reordered contents give the same sum.
        /// </summary>
        public static uint ComputeFileChecksum(string filePath)
        {
            int value;
            uint sum = 0u;
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            while ((value = fs.ReadByte()) != -1)
            {
                sum += (uint)value;
            }
            fs.Close();
            return sum;
        }
        #endregion

        #region 右クリックメニュー
        private void chekkuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checked folders go to the recycle bin with all confirmation dialogs; errors,
            // including a cancelled dialog, are ignored.
            for (int i = 0; i < delPath.Count; i++)
            {
                try
                {
                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory(delPath[i], Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                }
                catch
                {
                }
            }
            // Checked files go to the recycle bin with error dialogs only, and the folder is
            // reloaded at the end.
            for (int i = 0; i < checkPathl.Count; i++)
            {
                try
                {
                    if (checkPathl[i])
                    {
                        Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(strPathl[i], Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                    }
                }
                catch
                {
                }
            }
            ExpandFolder();
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Permanently wipes checked files after confirmation, then tries to remove the checked
            // folders.
            DialogResult result = MessageBox.Show("ファイルを復活出来ない様に、完全に消去しますか？\r\n", "ファイル消去注意", MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel)
            {
                return;
            }
            for (int i = 0; i < checkPathl.Count; i++)
            {
                try
                {
                    if (checkPathl[i])
                    {
                        WipeFile(strPathl[i]);
                    }
                }
                catch
                {
                }
            }
            for (int i = 0; i < delPath.Count; i++)
            {
                try
                {
                    // Directory.Delete without recursion succeeds only for empty folders, so
                    // wiping the files first lets emptied folders go; other failures are ignored.
                    Directory.Delete(delPath[i]);
                }
                catch
                {
                }
            }
            ExpandFolder();
        }

        private void チェックの付いたファイルの暗号化ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessCheckedFiles();
        }

        /// <summary>
        /// Runs a pass over the checked files only, encrypting in place, then restores the three
        /// option checks. The first pass reloads the tree, which resets every checkPathl entry to
        /// false, so one pass runs, chosen by the first checked entry's extension.
        /// </summary>
        private void ProcessCheckedFiles()
        {
            bool doCrypt = TSdoCrypt.Checked;
            bool notCrypt = TSnotCrypt.Checked;
            bool imageMode = TSMimage.Checked;
            TSdoCrypt.Checked = true;
            TSnotCrypt.Checked = false;
            TSMimage.Checked = false;
            for (int i = 0; i < checkPathl.Count; i++)
            {
                if (checkPathl[i])
                {
                    string filePath = strPathl[i];
                    string ext = Path.GetExtension(filePath);
                    folderWatcher.EnableRaisingEvents = false;
                    if (ext == EncryptedFileSuffix || ext == EncryptedCompressedSuffix || ext == PlainNameFileSuffix || ext == PlainNameCompressedSuffix)
                    {
                        DecryptFolder();
                    }
                    else
                    {
                        EncryptFolder();
                    }
                    folderWatcher.EnableRaisingEvents = true;
                }
            }
            TSdoCrypt.Checked = doCrypt;
            TSnotCrypt.Checked = notCrypt;
            TSMimage.Checked = imageMode;
        }

        private void Trv1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                TreeView treeView = (TreeView)sender;
                // Clears all checks, then checks the double-clicked node, whose AfterCheck marks
                // its entry so the next pass processes only that file; a missing selection throws
                // and is ignored.
                for (int i = 0; i < checkPathl.Count; i++)
                {
                    checkPathl[i] = false;
                }
                TreeNode node = treeView.SelectedNode;
                node.Checked = true;
                ProcessCheckedFiles();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Encrypts the whole loaded folder in place with both filters off, restoring the options
        /// afterwards.
        /// </summary>
        private void 暗号化ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            bool doCrypt = TSdoCrypt.Checked;
            bool notCrypt = TSnotCrypt.Checked;
            bool imageMode = TSMimage.Checked;
            TSdoCrypt.Checked = false;
            TSnotCrypt.Checked = false;
            TSMimage.Checked = false;
            folderWatcher.EnableRaisingEvents = false;
            EncryptFolder();
            folderWatcher.EnableRaisingEvents = true;
            TSdoCrypt.Checked = doCrypt;
            TSnotCrypt.Checked = notCrypt;
            TSMimage.Checked = imageMode;
        }

        /// <summary>
        /// Decrypts the whole loaded folder with the same option handling.
        /// </summary>
        private void 復号化ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            bool doCrypt = TSdoCrypt.Checked;
            bool notCrypt = TSnotCrypt.Checked;
            bool imageMode = TSMimage.Checked;
            TSdoCrypt.Checked = false;
            TSnotCrypt.Checked = false;
            TSMimage.Checked = false;
            folderWatcher.EnableRaisingEvents = false;
            DecryptFolder();
            folderWatcher.EnableRaisingEvents = true;
            TSdoCrypt.Checked = doCrypt;
            TSnotCrypt.Checked = notCrypt;
            TSMimage.Checked = imageMode;
        }

        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            listBox1.Items.Clear();
        }

        /// <summary>
        /// Opens the selected file in its associated application, decrypting it first if needed.
        /// The window hides and this thread blocks until that process exits; a decrypted file is
        /// then re-encrypted in place and the tree reloaded.
        /// </summary>
        private void アプリケーションでファイルを開くToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool wasEncrypted = false;
            string openPath = string.Empty;
            if (Trv1.SelectedNode == null || Trv1.SelectedNode.FullPath == null)
            {
                return;
            }
            if (!File.Exists(Trv1.SelectedNode.FullPath))
            {
                MessageBox.Show("ファイルの選択がされていません。もう一度やり直してください。", "選択エラー");
                return;
            }
            if (IsEncryptedFileName(Trv1.SelectedNode.FullPath))
            {
                openPath = DecryptFile(Trv1.SelectedNode.FullPath, Password);
                if (openPath == string.Empty)
                {
                    return;
                }
                wasEncrypted = true;
            }
            else
            {
                openPath = Trv1.SelectedNode.FullPath;
            }
            try
            {
                try
                {
                    Process process = Process.Start(openPath);
                    this.Visible = false;
                    process.WaitForExit();
                }
                catch
                {
                    MessageBox.Show("このファイルはアプリケーションを関連付けられていません。", "ファイル関連付けエラー");
                }
            }
            finally
            {
                // Runs even when launching failed, so a file decrypted here is always encrypted
                // again.
                if (wasEncrypted)
                {
                    bool imageMode = TSMimage.Checked;
                    TSMimage.Checked = false;
                    EncryptFile(openPath, Password);
                    LoadTree(txtFolderPath.Text);
                    TSMimage.Checked = imageMode;
                }
                this.Visible = true;
            }
        }
        #endregion

        #region フォルダー監視
        /// <summary>
        /// Creates the watcher once; later calls only retarget it. It reports name, folder, write
        /// and access changes in all subfolders, and SynchronizingObject delivers the events on the
        /// form's thread, where the handlers touch controls.
        /// </summary>
        private void SetupWatcher()
        {
            if (folderWatcher != null)
            {
                folderWatcher.Path = txtFolderPath.Text;
                return;
            }
            folderWatcher = new FileSystemWatcher();
            folderWatcher.Path = txtFolderPath.Text;
            folderWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
            folderWatcher.Filter = "";
            folderWatcher.SynchronizingObject = this;
            folderWatcher.IncludeSubdirectories = true;
            folderWatcher.Changed += new FileSystemEventHandler(folderWatcher_Changed);
            folderWatcher.Created += new FileSystemEventHandler(folderWatcher_Changed);
            folderWatcher.Deleted += new FileSystemEventHandler(folderWatcher_Changed);
            folderWatcher.Renamed += new RenamedEventHandler(folderWatcher_Renamed);
            // Events start only for an existing path; at startup the path box is empty, so the
            // watcher stays idle until LoadTree sets a folder.
            if (Directory.Exists(folderWatcher.Path))
            {
                folderWatcher.EnableRaisingEvents = true;
            }
        }

        private void StopWatcher()
        {
            folderWatcher.EnableRaisingEvents = false;
        }

        private void StartWatcher()
        {
            folderWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Reloads the tree on any change unless a LoadTree ran within the last 500 ms.
        /// </summary>
        private void folderWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            if (!timer2.Enabled)
            {
                LoadTree(txtFolderPath.Text);
            }
        }

        private void folderWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            if (!timer2.Enabled)
            {
                LoadTree(txtFolderPath.Text);
            }
        }

        /// <summary>
        /// Ends the 500 ms quiet period started by LoadTree.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
        }
        #endregion

        #region ファイル名表示
        /// <summary>
        /// Decodes the original name of a file with an encrypted name, using the same steps as
        /// DecryptFile; readable-name suffixes and failures return empty.
        /// </summary>
        private string GetDecryptedFileName(string filePath)
        {
            string settingsPath = GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            CryptTypeSetting = SettingsForm.ReadSetting(settingsPath, "crypttype", Password);
            try
            {
                string ext = Path.GetExtension(filePath);
                if (ext == EncryptedCompressedSuffix || ext == EncryptedFileSuffix)
                {
                    string encodedName = Path.GetFileName(filePath);
                    encodedName = encodedName.Replace("$&$", "\\");
                    encodedName = encodedName.Replace("&&&", ".");
                    encodedName = encodedName.Replace("&$&", "/");
                    if (encodedName.IndexOf(EncryptedCompressedSuffix) >= 0)
                    {
                        encodedName = encodedName.Replace(EncryptedCompressedSuffix, string.Empty);
                    }
                    encodedName = encodedName.Replace(EncryptedFileSuffix, "");
                    string decodedName = string.Empty;
                    if (CryptTypeSetting == false.ToString())
                    {
                        decodedName = DecryptTextRijndael(encodedName, Password);
                    }
                    else
                    {
                        decodedName = DecryptText(encodedName, Password);
                    }
                    return decodedName;
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Shows the decrypted name of a hovered encrypted file in a label above and left of the
        /// pointer, and starts timer3 to hide it after a second.
        /// </summary>
        private void Trv1_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            timer3.Enabled = false;
            if (!IsEncryptedFileName(e.Node.FullPath))
            {
                lblname.Text = string.Empty;
                lblname.Visible = false;
                return;
            }
            lblname.Text = GetDecryptedFileName(e.Node.FullPath);
            if (lblname.Text != string.Empty)
            {
                // Screen coordinates minus the form's position give label coordinates relative to
                // the form.
                lblname.Left = Cursor.Position.X - this.Left - lblname.Width - 20;
                lblname.Top = Cursor.Position.Y - this.Top - lblname.Height - 30;
                lblname.Visible = true;
                timer3.Enabled = true;
                return;
            }
            lblname.Visible = false;
        }

        private void timer3_Tick(object sender, EventArgs e)
        {
            timer3.Enabled = false;
            lblname.Visible = false;
        }
        #endregion

        //ファイルを上書きしてから削除する
        private static void WipeFile(string filePath)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (!File.Exists(filePath))
            {
                return;
            }
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite);
            // Overwrites the whole length with the byte value 64 in 1,024-byte writes, the last
            // one trimmed by Math.Min; 2,500 bytes are written as 1,024, 1,024 and 452.
            int length = (int)fs.Length;
            int blockSize = 1024;
            byte[] buffer = new byte[blockSize];
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = 64;
            }
            int remaining = length;
            int written = 0;
            while (remaining > 0)
            {
                fs.Write(buffer, 0, Math.Min(1024, remaining));
                written += blockSize;
                remaining -= blockSize;
            }
            fs.Dispose();
            File.Delete(filePath);
            // After deletion an empty file with the same name is created and deleted again.
            fs = File.Create(filePath);
            fs.Close();
            fs.Dispose();
            File.Delete(filePath);
            Cursor.Current = Cursors.Default;
        }

        private void wEBヘルプWToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts a browser process with the online help address as its argument.
            Process process = new Process();
            process.EnableRaisingEvents = false;
            process.StartInfo.FileName = "iexplore";
            process.StartInfo.Arguments = "http://help.example/usbcrypthelp/usbcrypt.html";
            process.Start();
            process.Dispose();
        }

        private void ドライブ表示の更新ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Rebuilds the drive tree, e.g. after plugging in a drive.
            RefreshFolderTree();
        }

        private void toolStripMenuItemEject_Click(object sender, EventArgs e)
        {
            // The eject form receives the removable drive last found by RefreshFolderTree.
            SystemInfoForm ejectForm = new SystemInfoForm(BaseDrivePath);
            ejectForm.Visible = true;
        }
    }
}
