using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using System.Security.Cryptography;
using System.IO;
using System.Management;
using System.Text;
using System.Reflection;

namespace UsbCrypt
{
    /// <summary>
    /// The static ReadSetting, WriteSetting and cipher methods need no instance; everything else
    /// works on this form's controls and on the file named by UserId.
    /// </summary>
    public class SettingsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so setting it affects every DecryptRijndael call in the process: when true, a
        /// failed decrypt returns an empty string without the error message box. The error box in
        /// EncryptRijndael ignores it.
        /// </summary>
        public static bool SuppressErrorDialogs = false;
        /// <summary>
        /// Owner window; used only after a tree-folder save, to make it rebuild its folder tree
        /// through RefreshFolderTree.
        /// </summary>
        private MainForm mainForm;
        /// <summary>
        /// Handed to every ReadSetting and WriteSetting call; both derive the Rijndael key and IV
        /// from it, so it must match the password the file was written with or every read comes
        /// back empty.
        /// </summary>
        public string CryptKey = String.Empty;        //暗号化キー(パスワード)
        /// <summary>
        /// Names the settings file, rebuilt in each handler as the usbcryptset folder under
        /// GetAppDirectory() plus UserId plus ".cry".
        /// </summary>
        public string UserId = String.Empty;        //ユーザー名
        /// <summary>
        /// 102,400-byte (10240 * 10) fill pattern for the free-space wipe; butWipe_Click sets every
        /// byte to '@' and ckWriteBlock writes slices of it, so its length must stay at least the
        /// chunk size wb used there.
        /// </summary>
        private byte[] fillBuffer = new byte[10240 * 10];

        /// <summary>
        /// Set by butWipeCancel_Click and polled between writes in butWipe_Click and ckWriteBlock;
        /// it can only change mid-run because those loops call Application.DoEvents. butWipe_Click
        /// resets it to false at the start of each run.
        /// </summary>
        private bool cancelRequested = false;                //USBを一杯にする処理で使う
        private IContainer components;

        //--メイン画面の宣言
        private TabControl tabControl;
        //一般設定
        private TabPage tabGeneral;
        private TextBox txtNoCrpt;
        private Label lblSizeUnit;
        private TextBox txtSize;
        private Label lblSize;
        private TextBox txtNoExpand;
        private Label lblNoExpand;
        private Label lblNoCrpt;
        private Button butDefault;
        private Button butApply;
        //監視フォルダ設定
        private Label lblWatchFolderSelect;
        private Button butWatchFolderSelect;
        private Label lblWatchFolders;
        private TextBox txtWatchFolder;
        private Button butWatchDelete;
        private ListBox listWatchFolder;
        private FolderBrowserDialog folderBrowserDialog;
        private Button butWatchSave;
        private Button butWatchClose;
        //-----自動化フォルダ設定
        private TabPage tabAutoFolder;
        private Button butAutoFolderClose;
        private Button butAutoFolderSave;
        private Button butAutoDelete;
        private Label lblAutoFolderSelect;
        private Button butAutoFolderSelect;
        private Label lblAutoFolders;
        private TextBox txtAutoFolderSelect;
        private ListBox listBoxAutoFolder;
        private TabPage tabWatchFolder;
        //-----イメージフォルダ設定
        private TabPage tabImageFolder;
        private Button button8;
        private Button button9;
        private Label label9;
        private Button button10;
        private Label label10;
        private TextBox textBox2;
        private Button button11;
        private ListBox listBox2;
        private Button button12;
        private Button button13;
        private Button button14;
        private Label label11;
        private Label label12;
        private TextBox textBox3;
        private Button button15;
        private ListBox listBox3;
        private Button butImageSelect;
       
        private TextBox txtImage;
        private Button butImageClose;
        private Label lblImageFolder;
        private Button butImageDelete;
        private Button butImageSave;
        private Button butCancel;
        /// <summary>
        /// Its Checked state is what gets saved under the crypttype key as "True" or "False";
        /// radioRijndael shares its group, so checking one clears the other.
        /// </summary>
        private RadioButton radioTripleDes;
        private RadioButton radioRijndael;
        private GroupBox groupCryptType;
        private Button butGeneralClose;
        //----左ツリー設定
        private TabPage tabTree;
        private CheckBox checkMyDocument;
        private CheckBox checkDeskTop;

        private TabPage tabUsb;
        private Label lblTotalFree;
        private Label lblAvailable;
        private Label lblTotal;
        private Label lblUsbFolder;
        /// <summary>
        /// Shows DriveInfo.TotalFreeSpace as a plain integer; butWipe_Click parses this text back
        /// with long.Parse to size the wipe, so it must hold digits only.
        /// </summary>
        private Label lblNonUse;
        private Label lblAveByte;
        private Label lblAllByte;
        private Button butWipe;
        private ProgressBar progressWipe;
        private Button butWipeCancel;
        private Label lblProgress;
        private Button button19;
        private ProgressBar progressBar2;
        private Button button20;
        private Label label8;
        private Label label19;
        private Label label20;
        private Label label21;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        /// <summary>
        /// Holds a drive name such as E: chosen by UsbFileSet_Click; butWipe_Click creates its fill
        /// files directly under it.
        /// </summary>
        private TextBox txtUsbFolder;
        private Label lblWipeInfo;
        private Label lblTreeFolders;
        private Button butTreeSelect;
        private ListBox listTreeSet;
        private Button butTreeClose;
        private Button butTreeDelete;
        private Button butTreeSave;
        private TextBox txtTreeSet;
        private Button butUsbClose;
        /// <summary>
        /// Each Relative/Absolute pair feeds radioPath_CheckedChanged, which converts the text box
        /// of its own tab.
        /// </summary>
        private RadioButton radioImageRelative;
        private RadioButton radioImageAbsolute;
        private RadioButton radioWatchAbsolute;
        private RadioButton radioWatchRelative;
        private RadioButton radioAutoRelative;
        private RadioButton radioAutoAbsolute;
        private RadioButton radioTreeAbsolute;
        private RadioButton radioTreeRelative;

        // コンストラクタ
        public SettingsForm(MainForm owner, string userId, string password)
        {
            //デザイン画面で貼り付けた部品などの初期化
            InitializeComponent();               
            // Set after InitializeComponent so the values read below can overwrite the designer's
            // default texts; UserId and CryptKey must be set before InitializeFolderSet, which
            // reads them.
            UserId = userId;                             //画面に渡ってきた変数の取得          
            CryptKey = password;                             //画面に渡ってきた変数の取得
            mainForm = owner;                              //画面に渡ってきた変数の取得

            //設定ファイルは暗号化されている為、復号して画面にセットする
            String settingsPath = MainForm.GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            // An empty result means a missing file, a missing key or a failed decrypt; in each
            // case the designer default stays in the text box.
            String tmp = ReadSetting(settingsPath, "nocrpt", password);
            if (tmp != String.Empty)
            {
                txtNoCrpt.Text = tmp;
            }
            tmp = ReadSetting(settingsPath, "noexpand", password);
            if (tmp != String.Empty)
            {
                txtNoExpand.Text = tmp;
            }
            tmp = ReadSetting(settingsPath, "sizeexpand", password);
            if (tmp != String.Empty)
            {
                txtSize.Text = tmp;
            }
            //フォルダ設定の要素も初期化する
            InitializeFolderSet();
        }
        //フォルダ設定初期化
        private void InitializeFolderSet()
        {
            //いったん中身を空にして
            listWatchFolder.Items.Clear();
            String settingsPath = MainForm.GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";

            //設定ファイルからフォルダパスを探して一つずつ追加していく
            String tmp = ReadSetting(settingsPath, "folder", this.CryptKey);
            if (tmp != String.Empty)
            {
                // Empty pieces are skipped, so "C:\a,,C:\b" gives two items; a folder name
                // containing a comma comes back as two entries.
                String[] tmpSplit = tmp.Split(',');
                for (int i = 0; i < tmpSplit.Length; i++)
                {
                    if (tmpSplit[i] != String.Empty)
                    {
                        listWatchFolder.Items.Add(tmpSplit[i]);
                    }
                }
            }
            //自動化フォルダの方も、設定ファイルから探しだして追加していく
            tmp = ReadSetting(settingsPath, "autofolder", this.CryptKey);
            if (tmp != String.Empty)
            {
                String[] tmpSplit = tmp.Split(',');
                for (int i = 0; i < tmpSplit.Length; i++)
                {
                    if (tmpSplit[i] != String.Empty)
                    {
                        listBoxAutoFolder.Items.Add(tmpSplit[i]);
                    }
                }
            }
            //イメージフォルダ
            tmp = ReadSetting(settingsPath, "imagefolder", this.CryptKey);
            // Falls back to the image folder under the application directory when nothing is
            // stored; that default is only shown, not written to the file here.
            if (tmp != String.Empty)
            {
                txtImage.Text = tmp;
            }
            else
            {
                //初期値をセットする
                txtImage.Text = MainForm.GetAppDirectory() + "image\\";
            }
            //暗号化の設定もしておく
            tmp = ReadSetting(settingsPath, "crypttype", this.CryptKey);
            if (tmp != String.Empty)
            {
                // Stored as bool text, so "True" checks TripleDES and the group unchecks Rijndael;
                // "False" leaves the designer's Rijndael choice.
                radioTripleDes.Checked = System.Convert.ToBoolean(tmp);
            }
            //左ツリーのデスクトップをセットする
            if (ReadSetting(settingsPath, "checDeskTop", this.CryptKey) != String.Empty)
            {
                // The keys checDeskTop and checkMyDocumen must match the strings
                // checkTree_CheckedChanged writes. Changing Checked here raises that handler,
                // which writes the same value straight back to the file.
                checkDeskTop.Checked = Convert.ToBoolean(ReadSetting(settingsPath, "checDeskTop", this.CryptKey));
            }
            //左ツリーにマイドキュメント
            if (ReadSetting(settingsPath, "checkMyDocumen", this.CryptKey) != String.Empty)
            {
                checkMyDocument.Checked = Convert.ToBoolean(ReadSetting(settingsPath, "checkMyDocumen", this.CryptKey));
            }
        }


       

        /// <summary>
        /// Updates or adds one &lt;key&gt;value&lt;/key&gt; element and re-encrypts the whole file,
        /// returning the path on success and an empty string when an existing file decrypts to
        /// nothing or re-encryption fails during a replacement. For example, content
        /// "&lt;nocrpt&gt;crp&lt;/nocrpt&gt;" with key nocrpt and value "a,b" becomes
        /// "&lt;nocrpt&gt;a,b&lt;/nocrpt&gt;"; a key not yet present is appended after a line break
        /// and a blank line; a missing file is created holding only the new element.
        /// </summary>
        public static String WriteSetting(String filePath, String key, String value, String password) {
            String output = String.Empty;
            String content = String.Empty;
            if (System.IO.File.Exists(filePath)) {
                //※暗号化されたままの文章をStringに格納する
                String encrypted = System.IO.File.ReadAllText(filePath);
                //※暗号化されたの文章を復号して先ほどのStringに格納しなおす
                content= DecryptRijndael(encrypted,password);
                // A file that decrypts to nothing, from a wrong password or damage, is left
                // untouched instead of being replaced by a single element.
                if (content == String.Empty) {
                    return String.Empty;
                }
                //細かい追加、編集部分のスクリプト処理。XMLタグの探し方が汚い
                String openTag = "<" + key + ">";
                String closeTag = "</" + key + ">";
                String current = String.Empty;
                Int32 i_oTag = 0;
                Int32 i_cTag = 0;
                i_oTag = content.IndexOf(openTag);
                if (i_oTag >= 0) {
                    // The close tag is searched only from the open tag onward, so the old value is
                    // the text between the first open tag and the next matching close tag.
                    i_cTag = content.IndexOf(closeTag,i_oTag );
                }
                if (i_oTag >= 0 && i_cTag >= 0) {
                    current = content.Substring(i_oTag + openTag.Length, i_cTag - (i_oTag + openTag.Length));
                    String oldElement = "<" + key + ">" + current + "</" + key + ">";
                    String newElement = "<" + key + ">" +  value + "</" + key + ">";
                    // String.Replace swaps every occurrence of the exact old element text, not
                    // only the one found above. The value goes in as is, so a value containing its
                    // own closing tag would end later reads early.
                    String replaced = content.Replace(oldElement, newElement);//引数で渡された値と復号されたテキストファイルの指定した場所を置き換えたものをStringに格納
                    String result = EncryptRijndael(replaced, password);//置き換えた文章を暗号化したものをStringに格納
                    if (result != String.Empty) {
                        System.IO.File.WriteAllText(filePath, result);//暗号化された文章をファイルに書きこむ
                        return filePath;
                    }
                    else {
                        return String.Empty;
                    }
                }
                // Makes the appended element start on a new line; with the extra line break below,
                // elements end up separated by one blank line.
                if (!content.EndsWith("\r\n")) {
                    content += "\r\n";
                }
                output = content + "\r\n<" + key + ">"+ value + "</" + key + ">";
            }
            else
            {
                // No file yet, so the new file holds only this element.
                output = "<" + key + ">"+ value + "</" + key + ">";
            }
            String encryptedContent = EncryptRijndael(output, password);//編集した文章を暗号化したものをStringに格納
            System.IO.File.WriteAllText(filePath, encryptedContent);//暗号化された文章をファイルに書きこむ
            return filePath;
        }
        /// <summary>
        /// Returns the text between the first &lt;key&gt; and the next &lt;/key&gt; in the
        /// decrypted file, or an empty string when the file is missing, the tag pair is absent or
        /// decryption fails. For example "&lt;folder&gt;C:\a,C:\b&lt;/folder&gt;" with key folder
        /// gives "C:\a,C:\b". The open tag includes '&lt;', so folder does not match inside
        /// &lt;autofolder&gt;. An empty stored value and a missing key look the same to callers.
        /// </summary>
        public static String ReadSetting(String filePath, String key, String password) {
            if (!System.IO.File.Exists(filePath)) 
            {
                return String.Empty;
            }
            //※暗号化されたの文章を復号して先ほどのStringに格納しなおす
            String encrypted = System.IO.File.ReadAllText(filePath);
            String content = DecryptRijndael(encrypted, password);
            String openTag = "<" + key + ">";
            String closeTag = "</" + key + ">";
            Int32 i_oTag = 0;
            Int32 i_cTag = 0;
            i_oTag = content.IndexOf(openTag);
            if (i_oTag >= 0)
            {
                i_cTag = content.IndexOf(closeTag, i_oTag);
            }
            else
            {
                return String.Empty;
            }
            if (i_oTag >= 0 && i_cTag >= 0)
            {
                return content.Substring(i_oTag + openTag.Length, i_cTag - (i_oTag + openTag.Length));
            }
            return String.Empty;
        }


        /// <summary>
        /// Turns the password into a fixed 16-character string that both Rijndael methods encode as
        /// ASCII and pass as the 16-byte IV, so one password always gives one IV. The appended
        /// constant guarantees at least 16 characters, so characters 1 to 8 exist even for an empty
        /// password; their char codes are summed into the seed.
        /// </summary>
        public static String BuildSeedText(String password)
        {
            String source = password + "UsbCryptSolravel";
            int seed = 0;
            for (int i = 1; i <= 8; i++)
            {
                char ch = Convert.ToChar(source.Substring(i, 1));
                seed += Convert.ToInt32(ch);
            }

            String key = String.Empty;
            for (int i = 0; i < 16; i++)
            {
                // A new Random per character, seeded seed, seed+1 and so on, makes the output
                // repeatable. Next excludes its upper bound, so each character lies between 'A'
                // and 'y', punctuation between 'Z' and 'a' included, all one byte in ASCII.
                Random rand = new Random(seed++);
                key += (char)rand.Next(
                    Convert.ToInt32('A'),
                    Convert.ToInt32('z'));
            }
            return key;
        }




        // 復号(Rijndael)
        public static string DecryptRijndael(String sDecrypt, String password)//暗号文とパスワード
        {
            byte[] inputBytes = System.Convert.FromBase64String(sDecrypt);
            // Key and IV must be derived exactly as in EncryptRijndael: 32 bytes (256 bits) from
            // PasswordDeriveBytes over the password with no salt, and the array named
            // saltValueBytes passed as the IV, 16 bytes to match Rijndael's default 128-bit block.
            // Changing either side alone makes every existing file unreadable.
            int keySize = 256;
            string passPhrase = BuildSeedText(password);
            byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(passPhrase);
            PasswordDeriveBytes key = new PasswordDeriveBytes(
                password, null);
            byte[] keyBytes = key.GetBytes(
                keySize / 8);
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;
            ICryptoTransform decryptor =
                symmetricKey.CreateDecryptor(keyBytes, saltValueBytes);

            MemoryStream memoryStream;
            CryptoStream cryptoStream;
            try
            {
                memoryStream = new MemoryStream(inputBytes);
                cryptoStream = new CryptoStream(
                    memoryStream, decryptor, CryptoStreamMode.Read);
                // Plaintext can't be longer than its ciphertext, so a buffer of the input length
                // suffices; only decryptedByteCount bytes are decoded as UTF-8.
                byte[] plainBytes = new byte[inputBytes.Length];
                int decryptedByteCount = cryptoStream.Read(
                    plainBytes, 0, plainBytes.Length);
                memoryStream.Close();
                cryptoStream.Close();
                String plainText = System.Text.Encoding.UTF8.GetString(
                    plainBytes, 0, decryptedByteCount);
                return plainText;
            }
            catch
            {
                // A wrong password or damaged data lands here; the user sees the dialog unless
                // SuppressErrorDialogs is set, and the caller gets an empty string either way.
                if( SuppressErrorDialogs==false ){
                    String msg = "ファイルが復号出来ません、暗号化方式の設定に誤りが有るか又は\r\n" +
                        "ファイルが破損しています";
                    MessageBox.Show(msg, "復号化エラー");
                }
                return String.Empty;
            }
        }
        // TripleDESキーの取得
        private static byte[] GetKey(string keyString, int keySize)
        {
            // SHA-1 yields 20 bytes from the UTF-16 text, and SetLength then cuts or zero-pads
            // them to keySize: for a 24-byte TripleDES key that is the 20 hash bytes plus 4 zero
            // bytes, for an 8-byte block the first 8 hash bytes.
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            byte[] plainText = System.Text.Encoding.Unicode.GetBytes(keyString);
            byte[] hash = sha1.ComputeHash(plainText);
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(hash, 0, hash.Length);
                ms.SetLength(keySize);
                byte[] ret = ms.ToArray();
                ms.Close();
                return ret;
            }
        }
        // 復号(TripleDES)
        public static String DecryptTripleDes(String sDecrypt, String password)//暗号文とパスワード
        {

            // TripleDESオブジェクトの作成 
            TripleDESCryptoServiceProvider tDes = new TripleDESCryptoServiceProvider(); 
            // Must match EncryptTripleDes; the IV comes from a constant input, so it is the same
            // for every call.
            tDes.Key = GetKey(password, tDes.KeySize / 8);    //鍵
            tDes.IV = GetKey("", tDes.BlockSize / 8);
            // 復号化する文字列をBase64形式の文字列からバイト型配列に変換
            byte[] bytesDecrypt = System.Convert.FromBase64String(sDecrypt);

            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    // ストリームの作成 
                    CryptoStream cs = new CryptoStream(
                        ms, tDes.CreateDecryptor(),
                        CryptoStreamMode.Write);
                    // ストリームへ書込(復号) 
                    cs.Write(bytesDecrypt, 0, bytesDecrypt.Length);
                    cs.FlushFinalBlock();

                    // Restores the cursor that EncryptTripleDes switches to the wait cursor. Text
                    // is decoded as UTF-16 to match EncryptTripleDes, unlike the UTF-8 Rijndael
                    // pair.
                    Cursor.Current = Cursors.Default;
                    // 復号した内容を文字列型にして返す 
                    return System.Text.Encoding.Unicode.GetString(ms.ToArray());
                }
                catch
                {
                    // A wrong key or damaged data ends here quietly with an empty string; unlike
                    // DecryptRijndael, no dialog is shown.
                    return String.Empty;
                }
            }
        }
        // 暗号化(Rijndael)
        public static String EncryptRijndael(String sEncrypt, String password)
        {


            // UTF-8 bytes are encrypted with the same key and IV derivation as DecryptRijndael and
            // returned as Base64, so the file can be written and read as plain text.
            byte[] plainText = System.Text.Encoding.UTF8.GetBytes(sEncrypt);
            string passPhrase = BuildSeedText(password);
            int keySize = 256;

            byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(passPhrase);
            PasswordDeriveBytes key = new PasswordDeriveBytes(password, null);
            byte[] keyBytes = key.GetBytes(keySize / 8);
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;
            ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, saltValueBytes);

            // Instantiate a new MemoryStream object to contain the encrypted bytes.

            try
            {
                MemoryStream memoryStream = new MemoryStream();
                // Instantiate a new CryptoStream object to process the data and write it to the 
                // memory stream
                CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
                // Write the encrypted information to the stream. Flush the information when done to 
                // ensure everything is out of the buffer.
                cryptoStream.Write(plainText, 0, plainText.Length);
                // FlushFinalBlock writes the final padded block; without it memoryStream would
                // lack the tail and decryption would fail on padding.
                cryptoStream.FlushFinalBlock();
                byte[] cipherBytes = memoryStream.ToArray();
                memoryStream.Close();
                cryptoStream.Close();

                // Convert the encrypted information to a Base64-encoded string.
                string cipherText = Convert.ToBase64String(cipherBytes);
                return cipherText;
            }
            catch (Exception ex)
            {
                // Shown whatever SuppressErrorDialogs holds; the caller then gets an empty string.
                MessageBox.Show(ex.ToString(), "暗号化エラー");

                return String.Empty;
            }
        }

        //暗号化対象文字列とパスワード(TripleDES)
        public static String EncryptTripleDes(String sEncrypt, String password)
        {
            // TripleDESオブジェクトの作成 
            TripleDESCryptoServiceProvider tDes = new TripleDESCryptoServiceProvider();
            // The wait cursor stays until the end of this method or DecryptTripleDes sets the
            // default back.
            Cursor.Current = Cursors.WaitCursor;
            //鍵
            tDes.Key = GetKey(password, tDes.KeySize / 8);    //鍵
            tDes.IV = GetKey("", tDes.BlockSize / 8);
            // 暗号化する文字列、Unicode形式のバイト型配列へ変換 
            byte[] bytesEncrypt = System.Text.Encoding.Unicode.GetBytes(sEncrypt);
            using (MemoryStream ms = new MemoryStream())
            {
                // ストリームの作成 
                CryptoStream cs = new CryptoStream(
                    ms, tDes.CreateEncryptor(),
                    CryptoStreamMode.Write);
                // ストリームへ書込(暗号化) 
                cs.Write(bytesEncrypt, 0, bytesEncrypt.Length);
                // Writes the padded last block before the buffer is read out.
                cs.FlushFinalBlock();
                // 暗号化した内容をBase64形式の文字列へ変換 
                string encStr = System.Convert.ToBase64String(ms.ToArray());
                ms.Close();
                Cursor.Current = Cursors.Default;
                // 文字列を返す 
                return encStr;
            }
        }
        private void SettingsForm_Load(object sender, System.EventArgs e) {
        }
        //キャンセル
        private void CloseButton_Click(object sender, System.EventArgs e) {
            // Disposing closes the dialog; nothing on the general tab is saved.
            base.Dispose(); //使用してるリソースを破棄
        }
     
        //-------------------基本設定
        //設定保存
        private void GeneSaveButton_Click(object sender, System.EventArgs e){
            SaveGeneralSettings();
        }
        private void SaveGeneralSettings(){
            // Each WriteSetting call decrypts and rewrites the whole file, so these four saves are
            // four full rewrites in a row.
            String settingsPath =  MainForm.GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            WriteSetting(settingsPath, "nocrpt", this.txtNoCrpt.Text, this.CryptKey);
            WriteSetting(settingsPath, "noexpand", this.txtNoExpand.Text, this.CryptKey);
            WriteSetting(settingsPath, "sizeexpand", this.txtSize.Text, this.CryptKey);
            WriteSetting(settingsPath, "crypttype", this.radioTripleDes.Checked.ToString(), this.CryptKey);
        }
        //初期値に戻すキーをクリックした時に呼ばれる
        private void NoSetButton_Click(object sender, System.EventArgs e) {
            // Cancel leaves fields and file untouched; OK resets the four general fields and saves
            // them at once.
            if (System.Windows.Forms.MessageBox.Show("設定が全て初期化されますがよろしいですか？",
                "初期化主意",
                System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            { return; }
            this.txtSize.Text = "10";
            this.txtNoExpand.Text = "crp,lzh,jpg,gif,zip,tif";
            this.txtNoCrpt.Text = "crp,cpp";
            // Checking Rijndael clears TripleDES in the group, so crypttype is saved as False.
            this.radioRijndael.Checked = true;
            SaveGeneralSettings();
        }
        //フォルダをクリック
        private void butWatchFolderSelect_Click(object sender, System.EventArgs e){
            //フォルダを選択して'開く'ボタンをクリックした時に
            //テキストボックス内に設定したフォルダを表示する           
            this.folderBrowserDialog.ShowDialog();
            // The dialog result is ignored: after Cancel, SelectedPath keeps its previous value,
            // which is empty the first time.
            this.txtWatchFolder.Text = this.folderBrowserDialog.SelectedPath;
        }
        //フォルダ設定の変更情報をファイルに反映させる
        private void SaveFolderChange()
        {
            String settingsPath = MainForm.GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            // The whole list is rewritten as one comma-joined string, so the file mirrors the list
            // box; an empty list stores an empty value.
            String[] folders = new String[listWatchFolder.Items.Count];
            for (int i = 0; i < listWatchFolder.Items.Count;i++ )
            {
                folders[i] = listWatchFolder.Items[i].ToString();
            }
            String folderList = String.Join(",", folders);
            WriteSetting(settingsPath, "folder", folderList, this.CryptKey);
        }

        //登録フォルダ設定から設定済みのフォルダを削除する
        private void FolderDelButton_Click(object sender, System.EventArgs e){ 
            try {
                // With nothing selected SelectedIndex is -1 and RemoveAt throws; the empty catch
                // then skips both the save and the clearing of the text box.
                this.listWatchFolder.Items.RemoveAt(listWatchFolder.SelectedIndex);
                SaveFolderChange();
                this.txtWatchFolder.Text = String.Empty;
            }
            catch {

            }
        }
        //設定したフォルダを設定ファイルに追加して記録する
        private void FolderAddButton_Click(object sender, System.EventArgs e) {
            try {
                Boolean flag = false;
                // A duplicate is not added again, but the list is still saved. An empty text box
                // is added as an empty item, which InitializeFolderSet skips on the next load.
                for (int i = 0; i < this.listWatchFolder.Items.Count; i++) {
                    if (this.txtWatchFolder.Text == this.listWatchFolder.Items[i].ToString()) {
                        flag = true;
                    }
                }
                if (flag == false){
                    this.listWatchFolder.Items.Add(this.txtWatchFolder.Text);
                }
                SaveFolderChange();
            }
            catch {
            }
        }

        //フォルダ設定からフォルダを選択した時、ファイルパスを表示する
        private void listWatchFolder_Click(object sender, System.EventArgs e) {
            try {
                // SelectedItem is null when the click hits no item; the resulting exception is
                // swallowed.
                this.txtWatchFolder.Text = this.listWatchFolder.SelectedItem.ToString();
            }
            catch {
            }
        }
        /// <summary>
        /// Shared by the auto-folder tab's four buttons and the watch tab's close button, told
        /// apart by caption: the add, delete and browse buttons each have a distinct Text, and any
        /// other caption, such as the close buttons', disposes the form. The captions must stay
        /// distinct or a click runs the wrong branch.
        /// </summary>
        private void butAutoFolderClick(object sender, System.EventArgs e) {
            Button b = (Button)sender;
            if (b.Text == butAutoFolderSave.Text){
                Boolean flag = false;
                // Empty text and duplicates return before the save at the end, so the file is not
                // rewritten for them.
                if (this.txtAutoFolderSelect.Text == String.Empty)
                {
                    return;
                }
                for (int i = 0; i < this.listBoxAutoFolder.Items.Count; i++)
                {
                    if (this.txtAutoFolderSelect.Text == this.listBoxAutoFolder.Items[i].ToString())
                    {
                        flag = true;
                    }
                }
                if (flag == false)
                {
                    this.listBoxAutoFolder.Items.Add(this.txtAutoFolderSelect.Text);
                }
                else
                {
                    return;
                }
            }
            else if (b.Text == butAutoDelete.Text){
                // No selection makes RemoveAt throw; the catch swallows it and the unchanged list
                // is still saved below.
                try {
                    this.listBoxAutoFolder.Items.RemoveAt(this.listBoxAutoFolder.SelectedIndex);
                    this.txtAutoFolderSelect.Text = String.Empty;
                }
                catch{}
            }
            else if (b.Text == butAutoFolderSelect.Text){
                // Browsing also falls through to the save, which rewrites the list unchanged; the
                // chosen path joins the list only when the add button is pressed.
                try {
                    this.folderBrowserDialog.ShowDialog();
                    this.txtAutoFolderSelect.Text = this.folderBrowserDialog.SelectedPath;
                }
                catch{}
            }
            else {
                Dispose();
                return;
            }
            //自動化フォルダの内容を設定ファイルに反映させる
            String settingsPath = MainForm.GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            // Same comma-joined format as the watch list, stored under autofolder.
            String[] folders = new String[this.listBoxAutoFolder.Items.Count];
            for (int i = 0; i < this.listBoxAutoFolder.Items.Count; i++)
            {
                folders[i] = listBoxAutoFolder.Items[i].ToString();
            }
            String folderList = String.Join(",", folders);
            WriteSetting(settingsPath, "autofolder", folderList, this.CryptKey);
        }
        //左ツリーサブフォルダにマイドキュメント、デスクトップトップを表示するか？
        private void checkTree_CheckedChanged(object sender, EventArgs e) {
            //どちらのチェックボックスかを判別して設定ファイルに保存する
            String settingsPath = MainForm.GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            // The sender is compared by reference to pick the key, whose spelling must match what
            // InitializeFolderSet reads. This also runs when the constructor restores the stored
            // state, writing the same value back.
            if (sender == this.checkDeskTop) {
                WriteSetting(settingsPath, "checDeskTop", this.checkDeskTop.Checked.ToString(), this.CryptKey);
                return;
            }
            else if (sender == checkMyDocument)
            {
                WriteSetting(settingsPath, "checkMyDocumen", this.checkMyDocument.Checked.ToString(), this.CryptKey);
            }
        }
        //イメージフォルダのボタン
        private void imagebutton_Click(object sender, EventArgs e) {
            Button b = (Button)sender;
            //設定ファイルの場所
            String settingsPath = MainForm.GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            // Dispatches by button caption, as butAutoFolderClick does.
            if (b.Text == butImageSave.Text) {
                // A trailing backslash is added, so D:\img is saved as D:\img\, the same form as
                // the default image folder; an empty box is saved empty, which the next load
                // replaces with that default.
                if (this.txtImage.Text != String.Empty && !this.txtImage.Text.EndsWith ("\\")) {
                    this.txtImage.Text = this.txtImage.Text + "\\";
                }
                WriteSetting(settingsPath, "imagefolder", this.txtImage.Text, this.CryptKey);
            }
            else if (b.Text == butImageDelete.Text) {
                // Delete stores the desktop path from MainForm rather than removing the key.
                this.txtImage.Text = MainForm.GetDesktopPath();
                WriteSetting(settingsPath, "imagefolder", this.txtImage.Text, this.CryptKey);
            }
            else if (b.Text == butImageSelect.Text) {
                this.folderBrowserDialog.ShowDialog();
                this.txtImage.Text = this.folderBrowserDialog.SelectedPath;
                // An empty selection, as after cancelling with no earlier path, falls back to the
                // desktop path and marks the absolute option. Setting Checked from code raises no
                // Click, so radioPath_CheckedChanged doesn't run for the absolute button here.
                // Nothing is saved until the save button is pressed.
                if (this.txtImage.Text == String.Empty) {
                    this.txtImage.Text = MainForm.GetDesktopPath();
                    this.radioImageAbsolute.Checked = true;
                }
            }
            else if (b.Text == butImageClose.Text) {
                this.Dispose();
            }
        }
        //----------------
        private void setTreeFolder_Click(object sender, EventArgs e) {
            // Wired to clicks on the tab control and the tree tab, so the list is reloaded from
            // the file on each such click; here every comma piece, empty ones included, becomes an
            // item.
            String treeFolders = ReadSetting(MainForm.GetAppDirectory() + "usbcryptset\\" + this.UserId + ".cry", "treefolder", this.CryptKey);
            this.listTreeSet.Items.Clear();
            if (treeFolders != String.Empty) {
                String[] folders = treeFolders.Split(',');
                for (int i = 0; i < folders.Length; i++) {
                    this.listTreeSet.Items.Add(folders[i]);
                }
            }
        }
        /// <summary>
        /// Dispatches by caption like butAutoFolderClick and also serves as the USB tab's close
        /// handler. Only add and delete reach the save at the end, which stores the comma-joined
        /// list under treefolder and asks the owner to rebuild its tree; browsing only fills the
        /// text box.
        /// </summary>
        private void butTreeClick(object sender, EventArgs e) {
            Button b = (Button)sender;
            if (b.Text == butTreeSave.Text) {
                Boolean flag = false;
                if (this.txtTreeSet.Text == String.Empty)
                {
                    return;
                }
                for (int i = 0; i < this.listTreeSet.Items.Count; i++)
                {
                    if (this.txtTreeSet.Text == this.listTreeSet.Items[i].ToString())
                    {
                        flag = true;
                    }
                }
                if (flag == false)
                {
                    this.listTreeSet.Items.Add(this.txtTreeSet.Text);
                }
                else
                {
                    return;
                }
            }
            else if (b.Text == butTreeDelete.Text){
                // Guards RemoveAt against -1, since this handler has no catch.
                if (this.listTreeSet.SelectedIndex < 0)
                {
                    return;
                }
                this.listTreeSet.Items.RemoveAt(this.listTreeSet.SelectedIndex);
                this.txtTreeSet.Text = String.Empty;            
            }
            else if (b.Text == butTreeSelect.Text)
            {
                this.folderBrowserDialog.ShowDialog();
                this.txtTreeSet.Text = this.folderBrowserDialog.SelectedPath;
                return;
            }
            else {
                Dispose();
                return;
            }
            String settingsPath = MainForm.GetAppDirectory() + "usbcryptset\\" + UserId + ".cry";
            String[] folders = new String[this.listTreeSet.Items.Count];
            for (int i = 0; i < this.listTreeSet.Items.Count; i++) {
                folders[i] = this.listTreeSet.Items[i].ToString();
            }
            String folderList = String.Join(",", folders);
            WriteSetting(settingsPath, "treefolder", folderList, this.CryptKey);
            // Runs after the write, so the owner rebuilds from the updated list.
            this.mainForm.RefreshFolderTree();
        }
        private void butGeneralClose_Click(object sender, EventArgs e) {
            Dispose();
        }
        private void tabUsb_Click(object sender, EventArgs e) {

        }

        // WMIからドライブの情報を取得する
        protected ManagementObjectCollection QueryLogicalDisks()
        {
            // Returns every logical disk known to WMI; the caller filters by DriveType.
            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * From Win32_LogicalDisk ");
            ManagementObjectCollection moc = mos.Get(); // コレクションを作る
            return moc;
        }

        //USBの空き容量検査
        private void UsbFileSet_Click(object sender, EventArgs e) {
            String msg = "ドライブの中に残っている消去されたファイルの痕跡を消し去ります。\r\n" +
                "これによりファイル復活プログラム等による消去されたファイルの復活は\r\n" +
                "不可能となります。\r\n" +
                "現在有るファイルには影響を与えません。\r\n" +
                "対象のドライブの空き領域が大きい場合は時間が\r\n" +
                "かかりますのでご注意下さい。";
            lblWipeInfo.Text = msg;
            ManagementObjectCollection moc = QueryLogicalDisks();
            foreach (System.Management.ManagementObject mo in moc)
            {
                //ドライブのタイプを判別する(2=リムーバブル)
                int driveType = int.Parse(mo["DriveType"].ToString()); // ドライブの種類
                if (driveType == 2)
                {
                    //ドライブの文字を表示させる処理
                    //入った文字から空き容量を調べてそれぞれの文字列に代入
                    string[] ss = mo.Path.ToString().Split('=');
                    // Drives with no media are not ready and are skipped; with several ready
                    // removable drives each one overwrites the fields, so the last one enumerated
                    // is shown.
                    if (!new System.IO.DriveInfo(ss[1].Replace("\"", "")).IsReady)
                    {
                        continue;
                    }
                    this.txtUsbFolder.Text = ss[1].Replace("\"", "");
                    System.IO.DriveInfo di = new System.IO.DriveInfo(ss[1].Replace("\"", ""));
                    this.lblAveByte.Text = di.AvailableFreeSpace.ToString();
                    this.lblAllByte.Text = di.TotalSize.ToString();
                    // Total free space, not the per-user available figure, is what butWipe_Click
                    // reads back as the amount to fill.
                    this.lblNonUse.Text = di.TotalFreeSpace.ToString();
                }
            }
        }
        //USBの空き部分の消去スタート処理
        private void butWipe_Click(object sender, EventArgs e)
        {
            // 入力値チェック
            if (!Directory.Exists(this.txtUsbFolder.Text))
            {
                System.Windows.Forms.MessageBox.Show("フォルダ名が不正です", "フォルダエラー");
                return;
            }
            // Blocks a second start and enables cancel for the run; both are restored at the end,
            // cancelled or not.
            this.butWipe.Enabled = false;
            this.butWipeCancel.Enabled = true;
            // 1ブロック=10Mバイト
            int iBlock = 10240 * 1000;
            // For 25,000,000 free bytes and 10,240,000-byte blocks, iCount is 2 and iAmari
            // 4,520,000, so three files are planned.
            long iSize = long.Parse(this.lblNonUse.Text);
            int iAmari = (int)(iSize % iBlock);
            long iCount = (int)(iSize / iBlock);
            //中断検査初期化
            cancelRequested = false;
            // 作成したファイル名取得用の配列
            string[] strFiles;
            // One extra slot holds the remainder file when the size is not a whole number of
            // blocks.
            if (iAmari != 0)
            {
                strFiles = new string[iCount + 1];
            }
            else
            {
                strFiles = new string[iCount];
            }
            
            //一回目のファイル作成確認用のプログレスバー
            this.progressWipe.Value = 0;           
            // One step per 102,400-byte chunk written by ckWriteBlock. In the example above
            // 25,000,000 / 102,400 is 244, plus 1 gives 245, and the writes take 100 + 100 + 45
            // steps, exactly 245.
            this.progressWipe.Maximum = (int)(iSize / (1024 * 100) + 1);
            this.progressWipe.Step = 1;
            // 100kBずつをファイルに出力

            for (int i = 0; i < fillBuffer.Length; i++)
            {
                fillBuffer[i] = 64; // @
            }
            
            for (int i = 0; i < iCount; i++)
            {
                // Lets the form repaint and handle the cancel button between files; ckWriteBlock
                // also checks the flag between chunks.
                Application.DoEvents();
                // 連番のファイル名を作成
                strFiles[i] = this.txtUsbFolder.Text + "\\" + "$$$usb" + i.ToString() + ".txt";
                // Files are named $$$usb0.txt, $$$usb1.txt and so on in the drive root;
                // FileMode.Create in ckWriteBlock overwrites a file with the same name.
                ckWriteBlock(strFiles[i], iBlock);
                if (cancelRequested == true) { break; }
            }
            // The remainder file is skipped once cancel is requested.
            if (iAmari != 0 && cancelRequested == false)
            {
                strFiles[iCount] = this.txtUsbFolder.Text + "\\" + "$$$usb" + iCount.ToString() + ".txt";
                ckWriteBlock(strFiles[iCount], iAmari);
            }
            // 作成したファイルを削除する
            try
            {
                // After a cancel the later slots are null; File.Delete throws on the first null
                // and the catch ends the loop, but files are created in index order, so every
                // created file is deleted by then.
                for (int i = 0; i < strFiles.Length; i++)
                {
                    System.IO.File.Delete(strFiles[i]);
                }
            }
            catch
            {

            }
            this.butWipe.Enabled = true;
            this.butWipeCancel.Enabled = false;
        }
        //指定サイズのファイル作成
        private void ckWriteBlock(String fname, int size)
        {
            // Writes size bytes in chunks of up to 102,400, the last one shorter: 4,520,000 bytes
            // takes 44 full chunks and one of 14,400. Each chunk advances progressWipe by one and
            // pumps messages.
            Cursor.Current = Cursors.WaitCursor;
            System.IO.FileStream fs = new FileStream(fname, FileMode.Create, FileAccess.Write);
            int wb = 10240 * 10; // 書き込むバイト
            int nbyte = size; // 作成するファイルのバイト数
            int i = 0;
            while (nbyte > 0)
            {
                // Checked before each chunk, so a cancel leaves a partly written file that
                // butWipe_Click then deletes.
                if (cancelRequested == true) { break; }
                progressWipe.Value += 1;
                Application.DoEvents();
                try
                {
                    // An IOException, as when the drive is full, ends this file early instead of
                    // failing the run; the stream is still disposed below.
                    fs.Write(fillBuffer, 0, Math.Min(wb, nbyte));
                }
                catch (IOException)
                {
                    //空き領域が一杯になった
                    break;
                }
                i += wb;
                nbyte -= wb;
            }
            fs.Dispose();
            Cursor.Current = Cursors.Default;
        }

        private void lblNonUse_Click(object sender, EventArgs e)
        {

        }
        //USB空き部分一定バイトファイル作成キャンセル処理
        private void butWipeCancel_Click(object sender, EventArgs e) {
            // Only sets the flag; the writing loops notice it at their next check.
            cancelRequested = true;
        }

        //相対パスを取得する
        private String MakeRelativePath(string path)
        {
            //*-* プログラム実行ファイル所在フォルダー取得(ディレクトリ名の最後に"\"付加) *-*
            string strCurrentDir =
            System.IO.Path.GetDirectoryName(
                System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The trailing backslash makes Uri treat the exe folder as a directory; without it the
            // result would be relative to its parent. With exe folder C:\App, C:\App\image\ gives
            // image\ and C:\Data gives ..\Data; a relative input is first resolved against the exe
            // folder. MakeRelativeUri escapes characters such as spaces, so the result is
            // URL-decoded and its '/' turned back into '\'.
            string strCurrentDirSlash = strCurrentDir + "\\";
            //*-* Uri オブジェクト生成 *-*
            System.Uri uCurrentDir = new Uri(strCurrentDirSlash);
            //*-* Uri オブジェクト生成の上、相対パスに変換 *-*
            System.Uri uFile = new Uri(uCurrentDir, path);
            //*-* Uri オブジェクト生成後、相対パスに変換したものを string 型に変換し返す *-*
            string strRelativePath = uCurrentDir.MakeRelativeUri(uFile).ToString();
            //*-* ファイル名はエスケープ解除(%→２進文字コード変換)する *-*
            strRelativePath = System.Web.HttpUtility.UrlDecode(strRelativePath).Replace('/', '\\');
            return strRelativePath;
        }


        /// <summary>
        /// Runs from CheckedChanged on some path radios and from Click on others; in both cases the
        /// rb.Checked tests skip the button being unchecked. The text box is converted only when
        /// the result round-trips to its current text, and left as is otherwise.
        /// </summary>
        private void radioPath_CheckedChanged(object sender, EventArgs e) {
            //引数で渡ってきた値と宣言したRadioButton型変数を比較して処理をしているだけ
            RadioButton rb = (RadioButton)sender;
            // A throwaway empty box for an unknown sender, which the empty-text check below turns
            // into a no-op.
            TextBox t = new TextBox();
            if (rb == radioImageRelative || rb == radioImageAbsolute) {
                t = this.txtImage;
            }
            else if (rb == radioAutoRelative || rb == radioAutoAbsolute) {
                t = this.txtAutoFolderSelect;
            }
            else if (rb == radioWatchRelative || rb == radioWatchAbsolute) {
                t = this.txtWatchFolder;
            }
            else if (rb == radioTreeRelative || rb == radioTreeAbsolute) {
                t = this.txtTreeSet;
            }
            if (t.Text == String.Empty) {
                //文字列が空でであれば何もしない
                return;
            }
            try {
                if (rb.Checked == true && (rb == radioImageRelative || rb == radioAutoRelative || rb == radioWatchRelative || rb == radioTreeRelative)) {
                    //相対パスの変換
                    String t2 = MakeRelativePath(t.Text);
                    // GetFullPath resolves against the process current directory, which the
                    // absolute branch sets to the exe folder; the relative form is used only if it
                    // leads back to exactly the current text, so a path on another drive, which
                    // has no relative form, stays absolute.
                    String t3 = System.IO.Path.GetFullPath(t2);                    
                    if (t3 == t.Text) {
                        t.Text = t2;
                    }
                }
                else if (rb.Checked == true && (rb == radioImageAbsolute || rb == radioAutoAbsolute || rb == radioWatchAbsolute || rb == radioTreeAbsolute)) {
                    //exeフォルダを基点に絶対パスに変換
                    System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(
                        System.Reflection.Assembly.GetExecutingAssembly().Location));
                    // With the current directory now the exe folder, image\ becomes C:\App\image\
                    // when the exe lives in C:\App; SetCurrentDirectory above changes the
                    // directory for the whole process, not just this call.
                    String t2 = System.IO.Path.GetFullPath(t.Text);
                    
                    String t3 = MakeRelativePath(t2);
                    
                    // Replaced only when the current text is the relative form of the result, so
                    // text that is already absolute stays as it is.
                    if (t.Text == t3) {
                        t.Text = t2;
                    }
                }
            }
            catch {

            }
        }

        private void listBoxAutoFolder_Click(object sender, EventArgs e) {
            try {
                // SelectedItem is null when the click hits no item; the exception is swallowed and
                // the text box keeps its text.
                this.txtAutoFolderSelect.Text = this.listBoxAutoFolder.SelectedItem.ToString();
            }
            catch {

            }
        }
        private void listTreeSet_Click(object sender, EventArgs e) {
            try {
                // Same as the auto-folder list: a click on no item is swallowed.
                this.txtTreeSet.Text = this.listTreeSet.SelectedItem.ToString();
            }
            catch {

            }
        }
       
        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from a finalizer, and only
            // if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds every tab and wires the handlers: clicks on the tab control and the tree tab
        /// reload the tree list, entering the USB tab queries the drives, the watch and USB close
        /// buttons go through the auto-folder and tree handlers, and the path radios use a mix of
        /// Click and CheckedChanged. The designer texts set here are the fallbacks the constructor
        /// keeps when a key is missing.
        /// </summary>
        private void InitializeComponent(){
            tabControl = new System.Windows.Forms.TabControl();
            tabGeneral = new System.Windows.Forms.TabPage();
            butGeneralClose = new System.Windows.Forms.Button();
            groupCryptType = new System.Windows.Forms.GroupBox();
            radioRijndael = new System.Windows.Forms.RadioButton();
            radioTripleDes = new System.Windows.Forms.RadioButton();
            butCancel = new System.Windows.Forms.Button();
            lblSizeUnit = new System.Windows.Forms.Label();
            txtSize = new System.Windows.Forms.TextBox();
            lblSize = new System.Windows.Forms.Label();
            txtNoExpand = new System.Windows.Forms.TextBox();
            lblNoExpand = new System.Windows.Forms.Label();
            lblNoCrpt = new System.Windows.Forms.Label();
            butDefault = new System.Windows.Forms.Button();
            butApply = new System.Windows.Forms.Button();
            txtNoCrpt = new System.Windows.Forms.TextBox();
            tabWatchFolder = new System.Windows.Forms.TabPage();
            butWatchClose = new System.Windows.Forms.Button();
            butWatchSave = new System.Windows.Forms.Button();
            lblWatchFolderSelect = new System.Windows.Forms.Label();
            butWatchFolderSelect = new System.Windows.Forms.Button();
            lblWatchFolders = new System.Windows.Forms.Label();
            txtWatchFolder = new System.Windows.Forms.TextBox();
            butWatchDelete = new System.Windows.Forms.Button();
            listWatchFolder = new System.Windows.Forms.ListBox();
            tabAutoFolder = new System.Windows.Forms.TabPage();
            butAutoFolderClose = new System.Windows.Forms.Button();
            butAutoFolderSave = new System.Windows.Forms.Button();
            butAutoDelete = new System.Windows.Forms.Button();
            lblAutoFolderSelect = new System.Windows.Forms.Label();
            butAutoFolderSelect = new System.Windows.Forms.Button();
            lblAutoFolders = new System.Windows.Forms.Label();
            txtAutoFolderSelect = new System.Windows.Forms.TextBox();
            listBoxAutoFolder = new System.Windows.Forms.ListBox();
            tabImageFolder = new System.Windows.Forms.TabPage();
            radioImageRelative = new System.Windows.Forms.RadioButton();
            radioImageAbsolute = new System.Windows.Forms.RadioButton();
            butImageDelete = new System.Windows.Forms.Button();
            butImageSave = new System.Windows.Forms.Button();
            butImageClose = new System.Windows.Forms.Button();
            lblImageFolder = new System.Windows.Forms.Label();
            butImageSelect = new System.Windows.Forms.Button();
            txtImage = new System.Windows.Forms.TextBox();
            tabTree = new System.Windows.Forms.TabPage();
            butTreeClose = new System.Windows.Forms.Button();
            butTreeDelete = new System.Windows.Forms.Button();
            butTreeSave = new System.Windows.Forms.Button();
            txtTreeSet = new System.Windows.Forms.TextBox();
            lblTreeFolders = new System.Windows.Forms.Label();
            butTreeSelect = new System.Windows.Forms.Button();
            listTreeSet = new System.Windows.Forms.ListBox();
            checkMyDocument = new System.Windows.Forms.CheckBox();
            checkDeskTop = new System.Windows.Forms.CheckBox();
            tabUsb = new System.Windows.Forms.TabPage();
            butUsbClose = new System.Windows.Forms.Button();
            lblWipeInfo = new System.Windows.Forms.Label();
            txtUsbFolder = new System.Windows.Forms.TextBox();
            lblProgress = new System.Windows.Forms.Label();
            butWipeCancel = new System.Windows.Forms.Button();
            progressWipe = new System.Windows.Forms.ProgressBar();
            butWipe = new System.Windows.Forms.Button();
            lblNonUse = new System.Windows.Forms.Label();
            lblAveByte = new System.Windows.Forms.Label();
            lblAllByte = new System.Windows.Forms.Label();
            lblTotalFree = new System.Windows.Forms.Label();
            lblAvailable = new System.Windows.Forms.Label();
            lblTotal = new System.Windows.Forms.Label();
            lblUsbFolder = new System.Windows.Forms.Label();
            folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            button8 = new System.Windows.Forms.Button();
            button9 = new System.Windows.Forms.Button();
            label9 = new System.Windows.Forms.Label();
            button10 = new System.Windows.Forms.Button();
            label10 = new System.Windows.Forms.Label();
            textBox2 = new System.Windows.Forms.TextBox();
            button11 = new System.Windows.Forms.Button();
            listBox2 = new System.Windows.Forms.ListBox();
            button12 = new System.Windows.Forms.Button();
            button13 = new System.Windows.Forms.Button();
            button14 = new System.Windows.Forms.Button();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            textBox3 = new System.Windows.Forms.TextBox();
            button15 = new System.Windows.Forms.Button();
            listBox3 = new System.Windows.Forms.ListBox();
            button19 = new System.Windows.Forms.Button();
            progressBar2 = new System.Windows.Forms.ProgressBar();
            button20 = new System.Windows.Forms.Button();
            label8 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            label25 = new System.Windows.Forms.Label();
            radioAutoAbsolute = new System.Windows.Forms.RadioButton();
            radioAutoRelative = new System.Windows.Forms.RadioButton();
            radioWatchAbsolute = new System.Windows.Forms.RadioButton();
            radioWatchRelative = new System.Windows.Forms.RadioButton();
            radioTreeAbsolute = new System.Windows.Forms.RadioButton();
            radioTreeRelative = new System.Windows.Forms.RadioButton();
            tabControl.SuspendLayout();
            tabGeneral.SuspendLayout();
            groupCryptType.SuspendLayout();
            tabWatchFolder.SuspendLayout();
            tabAutoFolder.SuspendLayout();
            tabImageFolder.SuspendLayout();
            tabTree.SuspendLayout();
            tabUsb.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl.Controls.Add(tabGeneral);
            tabControl.Controls.Add(tabWatchFolder);
            tabControl.Controls.Add(tabAutoFolder);
            tabControl.Controls.Add(tabImageFolder);
            tabControl.Controls.Add(tabTree);
            tabControl.Controls.Add(tabUsb);
            tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl.Location = new System.Drawing.Point(0, 0);
            tabControl.Name = "tabControl1";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(399, 333);
            tabControl.TabIndex = 0;
            tabControl.Click += new System.EventHandler(setTreeFolder_Click);
            // 
            // tabPage1
            // 
            tabGeneral.Controls.Add(butGeneralClose);
            tabGeneral.Controls.Add(groupCryptType);
            tabGeneral.Controls.Add(butCancel);
            tabGeneral.Controls.Add(lblSizeUnit);
            tabGeneral.Controls.Add(txtSize);
            tabGeneral.Controls.Add(lblSize);
            tabGeneral.Controls.Add(txtNoExpand);
            tabGeneral.Controls.Add(lblNoExpand);
            tabGeneral.Controls.Add(lblNoCrpt);
            tabGeneral.Controls.Add(butDefault);
            tabGeneral.Controls.Add(butApply);
            tabGeneral.Controls.Add(txtNoCrpt);
            tabGeneral.Location = new System.Drawing.Point(4, 21);
            tabGeneral.Name = "tabPage1";
            tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            tabGeneral.Size = new System.Drawing.Size(391, 308);
            tabGeneral.TabIndex = 0;
            tabGeneral.Text = "一般設定";
            tabGeneral.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            butGeneralClose.Location = new System.Drawing.Point(265, 270);
            butGeneralClose.Name = "button3";
            butGeneralClose.Size = new System.Drawing.Size(55, 25);
            butGeneralClose.TabIndex = 17;
            butGeneralClose.Text = "閉じる";
            butGeneralClose.UseVisualStyleBackColor = true;
            butGeneralClose.Click += new System.EventHandler(butGeneralClose_Click);
            // 
            // groupBox1
            // 
            groupCryptType.Controls.Add(radioRijndael);
            groupCryptType.Controls.Add(radioTripleDes);
            groupCryptType.Location = new System.Drawing.Point(16, 182);
            groupCryptType.Name = "groupBox1";
            groupCryptType.Size = new System.Drawing.Size(296, 58);
            groupCryptType.TabIndex = 16;
            groupCryptType.TabStop = false;
            groupCryptType.Text = "暗号化方式の選択";
            // 
            // radioButton1
            // 
            radioRijndael.AutoSize = true;
            radioRijndael.Checked = true;
            radioRijndael.Location = new System.Drawing.Point(9, 16);
            radioRijndael.Name = "radioButton1";
            radioRijndael.Size = new System.Drawing.Size(139, 16);
            radioRijndael.TabIndex = 14;
            radioRijndael.TabStop = true;
            radioRijndael.Text = "Rijndael  【ラインダール】";
            radioRijndael.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            radioTripleDes.AutoSize = true;
            radioTripleDes.Location = new System.Drawing.Point(9, 38);
            radioTripleDes.Name = "radioButton2";
            radioTripleDes.Size = new System.Drawing.Size(154, 16);
            radioTripleDes.TabIndex = 15;
            radioTripleDes.Text = "Triple DES　【トリプルDES】";
            radioTripleDes.UseVisualStyleBackColor = true;
            // 
            // button16
            // 
            butCancel.Location = new System.Drawing.Point(193, 270);
            butCancel.Name = "button16";
            butCancel.Size = new System.Drawing.Size(66, 25);
            butCancel.TabIndex = 13;
            butCancel.Text = "キャンセル";
            butCancel.UseVisualStyleBackColor = true;
            butCancel.Click += new System.EventHandler(CloseButton_Click);
            // 
            // label4
            // 
            lblSizeUnit.AutoSize = true;
            lblSizeUnit.Location = new System.Drawing.Point(102, 146);
            lblSizeUnit.Name = "label4";
            lblSizeUnit.Size = new System.Drawing.Size(92, 12);
            lblSizeUnit.TabIndex = 8;
            lblSizeUnit.Text = "KByte(キロバイト）";
            // 
            // txtSize
            // 
            txtSize.Location = new System.Drawing.Point(16, 143);
            txtSize.Name = "txtSize";
            txtSize.Size = new System.Drawing.Size(80, 19);
            txtSize.TabIndex = 7;
            txtSize.Text = "10";
            // 
            // label3
            // 
            lblSize.AutoSize = true;
            lblSize.Location = new System.Drawing.Point(14, 128);
            lblSize.Name = "label3";
            lblSize.Size = new System.Drawing.Size(319, 12);
            lblSize.TabIndex = 6;
            lblSize.Text = "圧縮するファイルのサイズ(これ以上のサイズのファイルは圧縮します）";
            // 
            // txtNoExpand
            // 
            txtNoExpand.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            txtNoExpand.Location = new System.Drawing.Point(16, 80);
            txtNoExpand.Multiline = true;
            txtNoExpand.Name = "txtNoExpand";
            txtNoExpand.Size = new System.Drawing.Size(312, 35);
            txtNoExpand.TabIndex = 5;
            txtNoExpand.Text = "crpp,lzh,jpg,gif,zip,tif";
            // 
            // label2
            // 
            lblNoExpand.AutoSize = true;
            lblNoExpand.Location = new System.Drawing.Point(14, 65);
            lblNoExpand.Name = "label2";
            lblNoExpand.Size = new System.Drawing.Size(138, 12);
            lblNoExpand.TabIndex = 4;
            lblNoExpand.Text = "圧縮しないファイルの拡張子";
            // 
            // label1
            // 
            lblNoCrpt.AutoSize = true;
            lblNoCrpt.Location = new System.Drawing.Point(14, 12);
            lblNoCrpt.Name = "label1";
            lblNoCrpt.Size = new System.Drawing.Size(150, 12);
            lblNoCrpt.TabIndex = 3;
            lblNoCrpt.Text = "暗号化しないファイルの拡張子";
            // 
            // button2
            // 
            butDefault.Location = new System.Drawing.Point(20, 270);
            butDefault.Name = "button2";
            butDefault.Size = new System.Drawing.Size(86, 25);
            butDefault.TabIndex = 2;
            butDefault.Text = "初期値に戻す";
            butDefault.UseVisualStyleBackColor = true;
            butDefault.Click += new System.EventHandler(NoSetButton_Click);
            // 
            // button1
            // 
            butApply.Location = new System.Drawing.Point(126, 270);
            butApply.Name = "button1";
            butApply.Size = new System.Drawing.Size(55, 25);
            butApply.TabIndex = 1;
            butApply.Text = "適応";
            butApply.UseVisualStyleBackColor = true;
            butApply.Click += new System.EventHandler(GeneSaveButton_Click);
            // 
            // txtNoCrpt
            // 
            txtNoCrpt.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            txtNoCrpt.Location = new System.Drawing.Point(16, 27);
            txtNoCrpt.Multiline = true;
            txtNoCrpt.Name = "txtNoCrpt";
            txtNoCrpt.Size = new System.Drawing.Size(312, 33);
            txtNoCrpt.TabIndex = 0;
            txtNoCrpt.Text = "crpn,crpp";
            // 
            // tabPage2
            // 
            tabWatchFolder.Controls.Add(radioWatchAbsolute);
            tabWatchFolder.Controls.Add(radioWatchRelative);
            tabWatchFolder.Controls.Add(butWatchClose);
            tabWatchFolder.Controls.Add(butWatchSave);
            tabWatchFolder.Controls.Add(lblWatchFolderSelect);
            tabWatchFolder.Controls.Add(butWatchFolderSelect);
            tabWatchFolder.Controls.Add(lblWatchFolders);
            tabWatchFolder.Controls.Add(txtWatchFolder);
            tabWatchFolder.Controls.Add(butWatchDelete);
            tabWatchFolder.Controls.Add(listWatchFolder);
            tabWatchFolder.Location = new System.Drawing.Point(4, 21);
            tabWatchFolder.Name = "tabPage2";
            tabWatchFolder.Padding = new System.Windows.Forms.Padding(3);
            tabWatchFolder.Size = new System.Drawing.Size(391, 308);
            tabWatchFolder.TabIndex = 1;
            tabWatchFolder.Text = "監視ﾌｫﾙﾀﾞ";
            tabWatchFolder.UseVisualStyleBackColor = true;
            // 
            // button7
            // 
            butWatchClose.Location = new System.Drawing.Point(265, 270);
            butWatchClose.Name = "button7";
            butWatchClose.Size = new System.Drawing.Size(55, 25);
            butWatchClose.TabIndex = 8;
            butWatchClose.Text = "閉じる";
            butWatchClose.UseVisualStyleBackColor = true;
            butWatchClose.Click += new System.EventHandler(butAutoFolderClick);
            // 
            // button6
            // 
            butWatchSave.Location = new System.Drawing.Point(20, 270);
            butWatchSave.Name = "button6";
            butWatchSave.Size = new System.Drawing.Size(86, 25);
            butWatchSave.TabIndex = 7;
            butWatchSave.Text = "追加して保存";
            butWatchSave.UseVisualStyleBackColor = true;
            butWatchSave.Click += new System.EventHandler(FolderAddButton_Click);
            // 
            // label6
            // 
            lblWatchFolderSelect.AutoSize = true;
            lblWatchFolderSelect.Location = new System.Drawing.Point(8, 168);
            lblWatchFolderSelect.Name = "label6";
            lblWatchFolderSelect.Size = new System.Drawing.Size(64, 12);
            lblWatchFolderSelect.TabIndex = 6;
            lblWatchFolderSelect.Text = "フォルダ選択";
            // 
            // button5
            // 
            butWatchFolderSelect.Location = new System.Drawing.Point(8, 183);
            butWatchFolderSelect.Name = "button5";
            butWatchFolderSelect.Size = new System.Drawing.Size(24, 29);
            butWatchFolderSelect.TabIndex = 5;
            butWatchFolderSelect.Text = "....";
            butWatchFolderSelect.UseVisualStyleBackColor = true;
            butWatchFolderSelect.Click += new System.EventHandler(butWatchFolderSelect_Click);
            // 
            // label5
            // 
            lblWatchFolders.AutoSize = true;
            lblWatchFolders.Location = new System.Drawing.Point(8, 14);
            lblWatchFolders.Name = "label5";
            lblWatchFolders.Size = new System.Drawing.Size(170, 12);
            lblWatchFolders.TabIndex = 4;
            lblWatchFolders.Text = "登録されているフォルダ監視フォルダ";
            // 
            // textBox1
            // 
            txtWatchFolder.Location = new System.Drawing.Point(38, 183);
            txtWatchFolder.Multiline = true;
            txtWatchFolder.Name = "textBox1";
            txtWatchFolder.Size = new System.Drawing.Size(299, 36);
            txtWatchFolder.TabIndex = 3;
            // 
            // button4
            // 
            butWatchDelete.Location = new System.Drawing.Point(125, 270);
            butWatchDelete.Name = "button4";
            butWatchDelete.Size = new System.Drawing.Size(85, 25);
            butWatchDelete.TabIndex = 2;
            butWatchDelete.Text = "削除して保存";
            butWatchDelete.UseVisualStyleBackColor = true;
            butWatchDelete.Click += new System.EventHandler(FolderDelButton_Click);
            // 
            // listBox1
            // 
            listWatchFolder.FormattingEnabled = true;
            listWatchFolder.ItemHeight = 12;
            listWatchFolder.Location = new System.Drawing.Point(8, 29);
            listWatchFolder.Name = "listBox1";
            listWatchFolder.Size = new System.Drawing.Size(329, 136);
            listWatchFolder.TabIndex = 0;
            listWatchFolder.Click += new System.EventHandler(listWatchFolder_Click);
            // 
            // tabPage3
            // 
            tabAutoFolder.Controls.Add(radioAutoRelative);
            tabAutoFolder.Controls.Add(radioAutoAbsolute);
            tabAutoFolder.Controls.Add(butAutoFolderClose);
            tabAutoFolder.Controls.Add(butAutoFolderSave);
            tabAutoFolder.Controls.Add(butAutoDelete);
            tabAutoFolder.Controls.Add(lblAutoFolderSelect);
            tabAutoFolder.Controls.Add(butAutoFolderSelect);
            tabAutoFolder.Controls.Add(lblAutoFolders);
            tabAutoFolder.Controls.Add(txtAutoFolderSelect);
            tabAutoFolder.Controls.Add(listBoxAutoFolder);
            tabAutoFolder.Location = new System.Drawing.Point(4, 21);
            tabAutoFolder.Name = "tabPage3";
            tabAutoFolder.Padding = new System.Windows.Forms.Padding(3);
            tabAutoFolder.Size = new System.Drawing.Size(391, 308);
            tabAutoFolder.TabIndex = 2;
            tabAutoFolder.Text = "自動化ﾌｫﾙﾀﾞ";
            tabAutoFolder.UseVisualStyleBackColor = true;
            // 
            // butAutoFolderClose
            // 
            butAutoFolderClose.Location = new System.Drawing.Point(265, 270);
            butAutoFolderClose.Name = "butAutoFolderClose";
            butAutoFolderClose.Size = new System.Drawing.Size(55, 25);
            butAutoFolderClose.TabIndex = 14;
            butAutoFolderClose.Text = "閉じる";
            butAutoFolderClose.UseVisualStyleBackColor = true;
            butAutoFolderClose.Click += new System.EventHandler(butAutoFolderClick);
            // 
            // butAutoFolderSave
            // 
            butAutoFolderSave.Location = new System.Drawing.Point(20, 270);
            butAutoFolderSave.Name = "butAutoFolderSave";
            butAutoFolderSave.Size = new System.Drawing.Size(86, 25);
            butAutoFolderSave.TabIndex = 13;
            butAutoFolderSave.Text = "追加して保存";
            butAutoFolderSave.UseVisualStyleBackColor = true;
            butAutoFolderSave.Click += new System.EventHandler(butAutoFolderClick);
            // 
            // butAutoDelete
            // 
            butAutoDelete.Location = new System.Drawing.Point(125, 270);
            butAutoDelete.Name = "butAutoDelete";
            butAutoDelete.Size = new System.Drawing.Size(85, 25);
            butAutoDelete.TabIndex = 12;
            butAutoDelete.Text = "削除して保存";
            butAutoDelete.UseVisualStyleBackColor = true;
            butAutoDelete.Click += new System.EventHandler(butAutoFolderClick);
            // 
            // label13
            // 
            lblAutoFolderSelect.AutoSize = true;
            lblAutoFolderSelect.Location = new System.Drawing.Point(6, 177);
            lblAutoFolderSelect.Name = "label13";
            lblAutoFolderSelect.Size = new System.Drawing.Size(64, 12);
            lblAutoFolderSelect.TabIndex = 11;
            lblAutoFolderSelect.Text = "フォルダ選択";
            // 
            // butAutoFolderSelect
            // 
            butAutoFolderSelect.Location = new System.Drawing.Point(6, 199);
            butAutoFolderSelect.Name = "butAutoFolderSelect";
            butAutoFolderSelect.Size = new System.Drawing.Size(24, 29);
            butAutoFolderSelect.TabIndex = 10;
            butAutoFolderSelect.Text = "....";
            butAutoFolderSelect.UseVisualStyleBackColor = true;
            butAutoFolderSelect.Click += new System.EventHandler(butAutoFolderClick);
            // 
            // label14
            // 
            lblAutoFolders.AutoSize = true;
            lblAutoFolders.Location = new System.Drawing.Point(6, 13);
            lblAutoFolders.Name = "label14";
            lblAutoFolders.Size = new System.Drawing.Size(182, 12);
            lblAutoFolders.TabIndex = 9;
            lblAutoFolders.Text = "登録されているフォルダ自動化フォルダ";
            // 
            // txtAutoFolderSelect
            // 
            txtAutoFolderSelect.Location = new System.Drawing.Point(36, 192);
            txtAutoFolderSelect.Multiline = true;
            txtAutoFolderSelect.Name = "txtAutoFolderSelect";
            txtAutoFolderSelect.Size = new System.Drawing.Size(299, 36);
            txtAutoFolderSelect.TabIndex = 8;
            // 
            // listBoxAutoFolder
            // 
            listBoxAutoFolder.FormattingEnabled = true;
            listBoxAutoFolder.ItemHeight = 12;
            listBoxAutoFolder.Location = new System.Drawing.Point(6, 31);
            listBoxAutoFolder.Name = "listBoxAutoFolder";
            listBoxAutoFolder.Size = new System.Drawing.Size(329, 136);
            listBoxAutoFolder.TabIndex = 7;
            listBoxAutoFolder.Click += new System.EventHandler(listBoxAutoFolder_Click);
            // 
            // tabPage4
            // 
            tabImageFolder.Controls.Add(radioImageRelative);
            tabImageFolder.Controls.Add(radioImageAbsolute);
            tabImageFolder.Controls.Add(butImageDelete);
            tabImageFolder.Controls.Add(butImageSave);
            tabImageFolder.Controls.Add(butImageClose);
            tabImageFolder.Controls.Add(lblImageFolder);
            tabImageFolder.Controls.Add(butImageSelect);
            tabImageFolder.Controls.Add(txtImage);
            tabImageFolder.Location = new System.Drawing.Point(4, 21);
            tabImageFolder.Name = "tabPage4";
            tabImageFolder.Padding = new System.Windows.Forms.Padding(3);
            tabImageFolder.Size = new System.Drawing.Size(391, 308);
            tabImageFolder.TabIndex = 3;
            tabImageFolder.Text = "ｲﾒｰｼﾞﾌｫﾙﾀﾞ";
            tabImageFolder.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            radioImageRelative.AutoSize = true;
            radioImageRelative.Location = new System.Drawing.Point(119, 85);
            radioImageRelative.Name = "radioButton4";
            radioImageRelative.Size = new System.Drawing.Size(66, 16);
            radioImageRelative.TabIndex = 18;
            radioImageRelative.Text = "相対パス";
            radioImageRelative.UseVisualStyleBackColor = true;
            radioImageRelative.CheckedChanged += new System.EventHandler(radioPath_CheckedChanged);
            // 
            // radioButton3
            // 
            radioImageAbsolute.AutoSize = true;
            radioImageAbsolute.Location = new System.Drawing.Point(38, 85);
            radioImageAbsolute.Name = "radioButton3";
            radioImageAbsolute.Size = new System.Drawing.Size(66, 16);
            radioImageAbsolute.TabIndex = 17;
            radioImageAbsolute.Text = "絶対パス";
            radioImageAbsolute.UseVisualStyleBackColor = true;
            radioImageAbsolute.Click += new System.EventHandler(radioPath_CheckedChanged);
            // 
            // butImageDelete
            // 
            butImageDelete.Location = new System.Drawing.Point(119, 270);
            butImageDelete.Name = "butImageDelete";
            butImageDelete.Size = new System.Drawing.Size(55, 25);
            butImageDelete.TabIndex = 16;
            butImageDelete.Text = "削除";
            butImageDelete.UseVisualStyleBackColor = true;
            butImageDelete.Click += new System.EventHandler(imagebutton_Click);
            // 
            // butImageSave
            // 
            butImageSave.Location = new System.Drawing.Point(19, 270);
            butImageSave.Name = "butImageSave";
            butImageSave.Size = new System.Drawing.Size(55, 25);
            butImageSave.TabIndex = 15;
            butImageSave.Text = "登録";
            butImageSave.UseVisualStyleBackColor = true;
            butImageSave.Click += new System.EventHandler(imagebutton_Click);
            // 
            // butImageClose
            // 
            butImageClose.Location = new System.Drawing.Point(265, 270);
            butImageClose.Name = "butImageClose";
            butImageClose.Size = new System.Drawing.Size(55, 25);
            butImageClose.TabIndex = 14;
            butImageClose.Text = "閉じる";
            butImageClose.UseVisualStyleBackColor = true;
            butImageClose.Click += new System.EventHandler(imagebutton_Click);
            // 
            // label15
            // 
            lblImageFolder.AutoSize = true;
            lblImageFolder.Location = new System.Drawing.Point(26, 19);
            lblImageFolder.Name = "label15";
            lblImageFolder.Size = new System.Drawing.Size(171, 12);
            lblImageFolder.TabIndex = 13;
            lblImageFolder.Text = "イメージフォルダーを選択してください";
            // 
            // butImageSelect
            // 
            butImageSelect.Location = new System.Drawing.Point(8, 50);
            butImageSelect.Name = "butImageSelect";
            butImageSelect.Size = new System.Drawing.Size(24, 29);
            butImageSelect.TabIndex = 12;
            butImageSelect.Text = "....";
            butImageSelect.UseVisualStyleBackColor = true;
            butImageSelect.Click += new System.EventHandler(imagebutton_Click);
            // 
            // txtImage
            // 
            txtImage.Location = new System.Drawing.Point(38, 34);
            txtImage.Multiline = true;
            txtImage.Name = "txtImage";
            txtImage.Size = new System.Drawing.Size(299, 45);
            txtImage.TabIndex = 11;
            // 
            // tabPage5
            // 
            tabTree.Controls.Add(radioTreeAbsolute);
            tabTree.Controls.Add(radioTreeRelative);
            tabTree.Controls.Add(butTreeClose);
            tabTree.Controls.Add(butTreeDelete);
            tabTree.Controls.Add(butTreeSave);
            tabTree.Controls.Add(txtTreeSet);
            tabTree.Controls.Add(lblTreeFolders);
            tabTree.Controls.Add(butTreeSelect);
            tabTree.Controls.Add(listTreeSet);
            tabTree.Controls.Add(checkMyDocument);
            tabTree.Controls.Add(checkDeskTop);
            tabTree.Location = new System.Drawing.Point(4, 21);
            tabTree.Name = "tabPage5";
            tabTree.Size = new System.Drawing.Size(391, 308);
            tabTree.TabIndex = 4;
            tabTree.Text = "左ﾂﾘｰ設定";
            tabTree.UseVisualStyleBackColor = true;
            tabTree.Click += new System.EventHandler(setTreeFolder_Click);
            // 
            // butTreeClose
            // 
            butTreeClose.Location = new System.Drawing.Point(265, 270);
            butTreeClose.Name = "butTreeClose";
            butTreeClose.Size = new System.Drawing.Size(55, 25);
            butTreeClose.TabIndex = 8;
            butTreeClose.Text = "閉じる";
            butTreeClose.UseVisualStyleBackColor = true;
            butTreeClose.Click += new System.EventHandler(butTreeClick);
            // 
            // butTreeDelete
            // 
            butTreeDelete.Location = new System.Drawing.Point(125, 270);
            butTreeDelete.Name = "butTreeDelete";
            butTreeDelete.Size = new System.Drawing.Size(85, 25);
            butTreeDelete.TabIndex = 7;
            butTreeDelete.Text = "削除して保存";
            butTreeDelete.UseVisualStyleBackColor = true;
            butTreeDelete.Click += new System.EventHandler(butTreeClick);
            // 
            // butTreeSave
            // 
            butTreeSave.Location = new System.Drawing.Point(20, 270);
            butTreeSave.Name = "butTreeSave";
            butTreeSave.Size = new System.Drawing.Size(86, 25);
            butTreeSave.TabIndex = 6;
            butTreeSave.Text = "追加して保存";
            butTreeSave.UseVisualStyleBackColor = true;
            butTreeSave.Click += new System.EventHandler(butTreeClick);
            // 
            // txtTreeSet
            // 
            txtTreeSet.Location = new System.Drawing.Point(56, 164);
            txtTreeSet.Multiline = true;
            txtTreeSet.Name = "txtTreeSet";
            txtTreeSet.Size = new System.Drawing.Size(318, 43);
            txtTreeSet.TabIndex = 5;
            // 
            // label28
            // 
            lblTreeFolders.AutoSize = true;
            lblTreeFolders.Location = new System.Drawing.Point(18, 79);
            lblTreeFolders.Name = "label28";
            lblTreeFolders.Size = new System.Drawing.Size(163, 12);
            lblTreeFolders.TabIndex = 4;
            lblTreeFolders.Text = "左ツリーに表示されるフォルダ設定";
            // 
            // butTreeSelect
            // 
            butTreeSelect.Location = new System.Drawing.Point(20, 187);
            butTreeSelect.Name = "butTreeSelect";
            butTreeSelect.Size = new System.Drawing.Size(30, 20);
            butTreeSelect.TabIndex = 3;
            butTreeSelect.Text = "..";
            butTreeSelect.UseVisualStyleBackColor = true;
            butTreeSelect.Click += new System.EventHandler(butTreeClick);
            // 
            // listTreeSet
            // 
            listTreeSet.FormattingEnabled = true;
            listTreeSet.ItemHeight = 12;
            listTreeSet.Location = new System.Drawing.Point(20, 94);
            listTreeSet.Name = "listTreeSet";
            listTreeSet.Size = new System.Drawing.Size(354, 64);
            listTreeSet.TabIndex = 2;
            listTreeSet.Click += new System.EventHandler(listTreeSet_Click);
            // 
            // checkMyDocument
            // 
            checkMyDocument.AutoSize = true;
            checkMyDocument.Checked = true;
            checkMyDocument.CheckState = System.Windows.Forms.CheckState.Checked;
            checkMyDocument.Location = new System.Drawing.Point(20, 40);
            checkMyDocument.Name = "checkMyDocument";
            checkMyDocument.Size = new System.Drawing.Size(193, 16);
            checkMyDocument.TabIndex = 1;
            checkMyDocument.Text = "左ツリーにマイドキュメントを表示する";
            checkMyDocument.UseVisualStyleBackColor = true;
            checkMyDocument.CheckedChanged += new System.EventHandler(checkTree_CheckedChanged);
            // 
            // checkDeskTop
            // 
            checkDeskTop.AutoSize = true;
            checkDeskTop.Checked = true;
            checkDeskTop.CheckState = System.Windows.Forms.CheckState.Checked;
            checkDeskTop.Location = new System.Drawing.Point(20, 18);
            checkDeskTop.Name = "checkDeskTop";
            checkDeskTop.Size = new System.Drawing.Size(174, 16);
            checkDeskTop.TabIndex = 0;
            checkDeskTop.Text = "左ツリーにデスクトップを表示する";
            checkDeskTop.UseVisualStyleBackColor = true;
            checkDeskTop.CheckedChanged += new System.EventHandler(checkTree_CheckedChanged);
            // 
            // tabPage6
            // 
            tabUsb.Controls.Add(butUsbClose);
            tabUsb.Controls.Add(lblWipeInfo);
            tabUsb.Controls.Add(txtUsbFolder);
            tabUsb.Controls.Add(lblProgress);
            tabUsb.Controls.Add(butWipeCancel);
            tabUsb.Controls.Add(progressWipe);
            tabUsb.Controls.Add(butWipe);
            tabUsb.Controls.Add(lblNonUse);
            tabUsb.Controls.Add(lblAveByte);
            tabUsb.Controls.Add(lblAllByte);
            tabUsb.Controls.Add(lblTotalFree);
            tabUsb.Controls.Add(lblAvailable);
            tabUsb.Controls.Add(lblTotal);
            tabUsb.Controls.Add(lblUsbFolder);
            tabUsb.ForeColor = System.Drawing.Color.Black;
            tabUsb.Location = new System.Drawing.Point(4, 21);
            tabUsb.Name = "tabPage6";
            tabUsb.Padding = new System.Windows.Forms.Padding(3);
            tabUsb.Size = new System.Drawing.Size(391, 308);
            tabUsb.TabIndex = 5;
            tabUsb.Text = "USB";
            tabUsb.UseVisualStyleBackColor = true;
            tabUsb.Click += new System.EventHandler(tabUsb_Click);
            tabUsb.Enter += new System.EventHandler(UsbFileSet_Click);
            // 
            // button21
            // 
            butUsbClose.Location = new System.Drawing.Point(265, 270);
            butUsbClose.Name = "button21";
            butUsbClose.Size = new System.Drawing.Size(55, 25);
            butUsbClose.TabIndex = 14;
            butUsbClose.Text = "閉じる";
            butUsbClose.UseVisualStyleBackColor = true;
            butUsbClose.Click += new System.EventHandler(butTreeClick);
            // 
            // label27
            // 
            lblWipeInfo.AutoSize = true;
            lblWipeInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            lblWipeInfo.Location = new System.Drawing.Point(25, 15);
            lblWipeInfo.Name = "label27";
            lblWipeInfo.Size = new System.Drawing.Size(41, 12);
            lblWipeInfo.TabIndex = 13;
            lblWipeInfo.Text = "label27";
            // 
            // textBox4
            // 
            txtUsbFolder.BackColor = System.Drawing.Color.White;
            txtUsbFolder.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            txtUsbFolder.ForeColor = System.Drawing.Color.Black;
            txtUsbFolder.Location = new System.Drawing.Point(107, 99);
            txtUsbFolder.Name = "textBox4";
            txtUsbFolder.Size = new System.Drawing.Size(68, 20);
            txtUsbFolder.TabIndex = 12;
            // 
            // label26
            // 
            lblProgress.AutoSize = true;
            lblProgress.ForeColor = System.Drawing.Color.Black;
            lblProgress.Location = new System.Drawing.Point(25, 205);
            lblProgress.Name = "label26";
            lblProgress.Size = new System.Drawing.Size(53, 12);
            lblProgress.TabIndex = 11;
            lblProgress.Text = "進行状況";
            // 
            // button18
            // 
            butWipeCancel.Enabled = false;
            butWipeCancel.Location = new System.Drawing.Point(194, 270);
            butWipeCancel.Name = "button18";
            butWipeCancel.Size = new System.Drawing.Size(65, 25);
            butWipeCancel.TabIndex = 10;
            butWipeCancel.Text = "中断";
            butWipeCancel.UseVisualStyleBackColor = true;
            butWipeCancel.Click += new System.EventHandler(butWipeCancel_Click);
            // 
            // progressBar1
            // 
            progressWipe.Location = new System.Drawing.Point(21, 220);
            progressWipe.Name = "progressBar1";
            progressWipe.Size = new System.Drawing.Size(281, 23);
            progressWipe.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            progressWipe.TabIndex = 9;
            // 
            // button17
            // 
            butWipe.ForeColor = System.Drawing.Color.Black;
            butWipe.Location = new System.Drawing.Point(21, 270);
            butWipe.Name = "button17";
            butWipe.Size = new System.Drawing.Size(167, 25);
            butWipe.TabIndex = 8;
            butWipe.Text = "空いている部分の完全消去";
            butWipe.UseVisualStyleBackColor = true;
            butWipe.Click += new System.EventHandler(butWipe_Click);
            // 
            // lblNonUse
            // 
            lblNonUse.BackColor = System.Drawing.Color.Transparent;
            lblNonUse.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblNonUse.ForeColor = System.Drawing.Color.Black;
            lblNonUse.Location = new System.Drawing.Point(180, 184);
            lblNonUse.Name = "lblNonUse";
            lblNonUse.Size = new System.Drawing.Size(109, 16);
            lblNonUse.TabIndex = 7;
            lblNonUse.Text = "0";
            lblNonUse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblNonUse.Click += new System.EventHandler(lblNonUse_Click);
            // 
            // lblAveByte
            // 
            lblAveByte.BackColor = System.Drawing.Color.Transparent;
            lblAveByte.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblAveByte.ForeColor = System.Drawing.Color.Black;
            lblAveByte.Location = new System.Drawing.Point(180, 161);
            lblAveByte.Name = "lblAveByte";
            lblAveByte.Size = new System.Drawing.Size(109, 16);
            lblAveByte.TabIndex = 6;
            lblAveByte.Text = "0";
            lblAveByte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAllByte
            // 
            lblAllByte.BackColor = System.Drawing.Color.Transparent;
            lblAllByte.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblAllByte.ForeColor = System.Drawing.Color.Black;
            lblAllByte.Location = new System.Drawing.Point(180, 134);
            lblAllByte.Name = "lblAllByte";
            lblAllByte.Size = new System.Drawing.Size(109, 16);
            lblAllByte.TabIndex = 5;
            lblAllByte.Text = "0";
            lblAllByte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            lblTotalFree.AutoSize = true;
            lblTotalFree.ForeColor = System.Drawing.Color.Black;
            lblTotalFree.Location = new System.Drawing.Point(23, 184);
            lblTotalFree.Name = "label18";
            lblTotalFree.Size = new System.Drawing.Size(134, 12);
            lblTotalFree.TabIndex = 4;
            lblTotalFree.Text = "ドライブ全体の空きバイト数";
            // 
            // label17
            // 
            lblAvailable.AutoSize = true;
            lblAvailable.ForeColor = System.Drawing.Color.Black;
            lblAvailable.Location = new System.Drawing.Point(23, 161);
            lblAvailable.Name = "label17";
            lblAvailable.Size = new System.Drawing.Size(144, 12);
            lblAvailable.TabIndex = 3;
            lblAvailable.Text = "ユーザー利用可能全バイト数";
            // 
            // label16
            // 
            lblTotal.AutoSize = true;
            lblTotal.ForeColor = System.Drawing.Color.Black;
            lblTotal.Location = new System.Drawing.Point(21, 134);
            lblTotal.Name = "label16";
            lblTotal.Size = new System.Drawing.Size(113, 12);
            lblTotal.TabIndex = 2;
            lblTotal.Text = "ドライブ全体のバイト数";
            // 
            // label7
            // 
            lblUsbFolder.AutoSize = true;
            lblUsbFolder.ForeColor = System.Drawing.Color.Black;
            lblUsbFolder.Location = new System.Drawing.Point(21, 107);
            lblUsbFolder.Name = "label7";
            lblUsbFolder.Size = new System.Drawing.Size(80, 12);
            lblUsbFolder.TabIndex = 0;
            lblUsbFolder.Text = "USBのﾌｫﾙﾀﾞ名";
            // 
            // button8
            // 
            button8.Location = new System.Drawing.Point(290, 255);
            button8.Name = "button8";
            button8.Size = new System.Drawing.Size(47, 27);
            button8.TabIndex = 8;
            button8.Text = "閉じる";
            button8.UseVisualStyleBackColor = true;
            // 
            // button9
            // 
            button9.Location = new System.Drawing.Point(21, 255);
            button9.Name = "button9";
            button9.Size = new System.Drawing.Size(86, 27);
            button9.TabIndex = 7;
            button9.Text = "追加して保存";
            button9.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(8, 168);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(64, 12);
            label9.TabIndex = 6;
            label9.Text = "フォルダ選択";
            // 
            // button10
            // 
            button10.Location = new System.Drawing.Point(8, 183);
            button10.Name = "button10";
            button10.Size = new System.Drawing.Size(24, 29);
            button10.TabIndex = 5;
            button10.Text = "....";
            button10.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(8, 14);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(111, 12);
            label10.TabIndex = 4;
            label10.Text = "登録されているフォルダ";
            // 
            // textBox2
            // 
            textBox2.Location = new System.Drawing.Point(38, 183);
            textBox2.Multiline = true;
            textBox2.Name = "textBox2";
            textBox2.Size = new System.Drawing.Size(299, 36);
            textBox2.TabIndex = 3;
            // 
            // button11
            // 
            button11.Location = new System.Drawing.Point(124, 255);
            button11.Name = "button11";
            button11.Size = new System.Drawing.Size(84, 27);
            button11.TabIndex = 2;
            button11.Text = "削除して保存";
            button11.UseVisualStyleBackColor = true;
            // 
            // listBox2
            // 
            listBox2.FormattingEnabled = true;
            listBox2.ItemHeight = 12;
            listBox2.Location = new System.Drawing.Point(8, 29);
            listBox2.Name = "listBox2";
            listBox2.Size = new System.Drawing.Size(329, 136);
            listBox2.TabIndex = 0;
            // 
            // button12
            // 
            button12.Location = new System.Drawing.Point(290, 255);
            button12.Name = "button12";
            button12.Size = new System.Drawing.Size(47, 27);
            button12.TabIndex = 8;
            button12.Text = "閉じる";
            button12.UseVisualStyleBackColor = true;
            // 
            // button13
            // 
            button13.Location = new System.Drawing.Point(21, 255);
            button13.Name = "button13";
            button13.Size = new System.Drawing.Size(86, 27);
            button13.TabIndex = 7;
            button13.Text = "追加して保存";
            button13.UseVisualStyleBackColor = true;
            // 
            // button14
            // 
            button14.Location = new System.Drawing.Point(8, 183);
            button14.Name = "button14";
            button14.Size = new System.Drawing.Size(24, 29);
            button14.TabIndex = 5;
            button14.Text = "....";
            button14.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(8, 14);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(111, 12);
            label11.TabIndex = 4;
            label11.Text = "登録されているフォルダ";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(8, 168);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(64, 12);
            label12.TabIndex = 6;
            label12.Text = "フォルダ選択";
            // 
            // textBox3
            // 
            textBox3.Location = new System.Drawing.Point(38, 183);
            textBox3.Multiline = true;
            textBox3.Name = "textBox3";
            textBox3.Size = new System.Drawing.Size(299, 36);
            textBox3.TabIndex = 3;
            // 
            // button15
            // 
            button15.Location = new System.Drawing.Point(124, 255);
            button15.Name = "button15";
            button15.Size = new System.Drawing.Size(85, 27);
            button15.TabIndex = 2;
            button15.Text = "削除して保存";
            button15.UseVisualStyleBackColor = true;
            // 
            // listBox3
            // 
            listBox3.FormattingEnabled = true;
            listBox3.ItemHeight = 12;
            listBox3.Location = new System.Drawing.Point(8, 29);
            listBox3.Name = "listBox3";
            listBox3.Size = new System.Drawing.Size(329, 136);
            listBox3.TabIndex = 0;
            // 
            // button19
            // 
            button19.Enabled = false;
            button19.Location = new System.Drawing.Point(227, 229);
            button19.Name = "button19";
            button19.Size = new System.Drawing.Size(75, 23);
            button19.TabIndex = 10;
            button19.Text = "中断";
            button19.UseVisualStyleBackColor = true;
            // 
            // progressBar2
            // 
            progressBar2.Location = new System.Drawing.Point(21, 183);
            progressBar2.Name = "progressBar2";
            progressBar2.Size = new System.Drawing.Size(281, 23);
            progressBar2.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            progressBar2.TabIndex = 9;
            // 
            // button20
            // 
            button20.ForeColor = System.Drawing.Color.Black;
            button20.Location = new System.Drawing.Point(23, 229);
            button20.Name = "button20";
            button20.Size = new System.Drawing.Size(176, 25);
            button20.TabIndex = 8;
            button20.Text = "空いている部分の完全消去";
            button20.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            label8.BackColor = System.Drawing.Color.Black;
            label8.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            label8.Location = new System.Drawing.Point(207, 102);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(109, 23);
            label8.TabIndex = 7;
            label8.Text = "0";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            label19.BackColor = System.Drawing.Color.Black;
            label19.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            label19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            label19.Location = new System.Drawing.Point(207, 75);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(109, 23);
            label19.TabIndex = 6;
            label19.Text = "0";
            label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            label20.BackColor = System.Drawing.Color.Black;
            label20.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            label20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            label20.Location = new System.Drawing.Point(207, 48);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(109, 23);
            label20.TabIndex = 5;
            label20.Text = "0";
            label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.ForeColor = System.Drawing.Color.Black;
            label21.Location = new System.Drawing.Point(23, 106);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(134, 12);
            label21.TabIndex = 4;
            label21.Text = "ドライブ全体の空きバイト数";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.ForeColor = System.Drawing.Color.Black;
            label22.Location = new System.Drawing.Point(23, 79);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(144, 12);
            label22.TabIndex = 3;
            label22.Text = "ユーザー利用可能全バイト数";
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.ForeColor = System.Drawing.Color.Black;
            label23.Location = new System.Drawing.Point(21, 52);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(113, 12);
            label23.TabIndex = 2;
            label23.Text = "ドライブ全体のバイト数";
            // 
            // label24
            // 
            label24.BackColor = System.Drawing.Color.Black;
            label24.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            label24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            label24.Location = new System.Drawing.Point(207, 15);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(109, 23);
            label24.TabIndex = 1;
            label24.Text = "NON";
            label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.ForeColor = System.Drawing.Color.Black;
            label25.Location = new System.Drawing.Point(19, 19);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(80, 12);
            label25.TabIndex = 0;
            label25.Text = "USBのﾌｫﾙﾀﾞ名";
            // 
            // radioButton5
            // 
            radioAutoAbsolute.AutoSize = true;
            radioAutoAbsolute.Location = new System.Drawing.Point(36, 234);
            radioAutoAbsolute.Name = "radioButton5";
            radioAutoAbsolute.Size = new System.Drawing.Size(66, 16);
            radioAutoAbsolute.TabIndex = 15;
            radioAutoAbsolute.TabStop = true;
            radioAutoAbsolute.Text = "絶対パス";
            radioAutoAbsolute.UseVisualStyleBackColor = true;
            radioAutoAbsolute.Click += new System.EventHandler(radioPath_CheckedChanged);
            // 
            // radioButton6
            // 
            radioAutoRelative.AutoSize = true;
            radioAutoRelative.Location = new System.Drawing.Point(125, 234);
            radioAutoRelative.Name = "radioButton6";
            radioAutoRelative.Size = new System.Drawing.Size(66, 16);
            radioAutoRelative.TabIndex = 16;
            radioAutoRelative.TabStop = true;
            radioAutoRelative.Text = "相対パス";
            radioAutoRelative.UseVisualStyleBackColor = true;
            radioAutoRelative.CheckedChanged += new System.EventHandler(radioPath_CheckedChanged);
            // 
            // radioButton7
            // 
            radioWatchAbsolute.AutoSize = true;
            radioWatchAbsolute.Location = new System.Drawing.Point(57, 225);
            radioWatchAbsolute.Name = "radioButton7";
            radioWatchAbsolute.Size = new System.Drawing.Size(66, 16);
            radioWatchAbsolute.TabIndex = 18;
            radioWatchAbsolute.TabStop = true;
            radioWatchAbsolute.Text = "絶対パス";
            radioWatchAbsolute.UseVisualStyleBackColor = true;
            radioWatchAbsolute.Click += new System.EventHandler(radioPath_CheckedChanged);
            // 
            // radioButton8
            // 
            radioWatchRelative.AutoSize = true;
            radioWatchRelative.Location = new System.Drawing.Point(144, 225);
            radioWatchRelative.Name = "radioButton8";
            radioWatchRelative.Size = new System.Drawing.Size(66, 16);
            radioWatchRelative.TabIndex = 17;
            radioWatchRelative.TabStop = true;
            radioWatchRelative.Text = "相対パス";
            radioWatchRelative.UseVisualStyleBackColor = true;
            radioWatchRelative.CheckedChanged += new System.EventHandler(radioPath_CheckedChanged);
            // 
            // radioButton9
            // 
            radioTreeAbsolute.AutoSize = true;
            radioTreeAbsolute.Location = new System.Drawing.Point(56, 213);
            radioTreeAbsolute.Name = "radioButton9";
            radioTreeAbsolute.Size = new System.Drawing.Size(66, 16);
            radioTreeAbsolute.TabIndex = 20;
            radioTreeAbsolute.Text = "絶対パス";
            radioTreeAbsolute.UseVisualStyleBackColor = true;
            radioTreeAbsolute.Click += new System.EventHandler(radioPath_CheckedChanged);
            // 
            // radioButton10
            // 
            radioTreeRelative.AutoSize = true;
            radioTreeRelative.Location = new System.Drawing.Point(167, 213);
            radioTreeRelative.Name = "radioButton10";
            radioTreeRelative.Size = new System.Drawing.Size(66, 16);
            radioTreeRelative.TabIndex = 19;
            radioTreeRelative.Text = "相対パス";
            radioTreeRelative.UseVisualStyleBackColor = true;
            radioTreeRelative.Click += new System.EventHandler(radioPath_CheckedChanged);
            // 
            // FomSet
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(399, 333);
            Controls.Add(tabControl);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "FomSet";
            Text = "USBCript_Setting ";
            TopMost = true;
            Load += new System.EventHandler(SettingsForm_Load);
            tabControl.ResumeLayout(false);
            tabGeneral.ResumeLayout(false);
            tabGeneral.PerformLayout();
            groupCryptType.ResumeLayout(false);
            groupCryptType.PerformLayout();
            tabWatchFolder.ResumeLayout(false);
            tabWatchFolder.PerformLayout();
            tabAutoFolder.ResumeLayout(false);
            tabAutoFolder.PerformLayout();
            tabImageFolder.ResumeLayout(false);
            tabImageFolder.PerformLayout();
            tabTree.ResumeLayout(false);
            tabTree.PerformLayout();
            tabUsb.ResumeLayout(false);
            tabUsb.PerformLayout();
            ResumeLayout(false);

        }
        
        
        #endregion
    }
}
