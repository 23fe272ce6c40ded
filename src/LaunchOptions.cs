/*
 * Plain holder that the sign-in window fills and hands to MainForm; every field starts empty,
 * never null.
 */
using System.Collections.Generic;

namespace UsbCrypt
{
    //サインイン画面からメイン画面に渡す起動情報
    public class LaunchOptions
    {
        public string UserId = string.Empty;
        public string Password = string.Empty;
        public string Hint = string.Empty;
        public List<string> Paths = new List<string>();     //コマンドラインのファイル・フォルダ
    }
}
