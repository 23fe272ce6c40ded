using System.Collections.Generic;

namespace UsbCrypt
{
    //サインイン画面からメイン画面に渡す起動情報
    public class LaunchOptions
    {
        public string ut = string.Empty;                    //ID
        public string uu = string.Empty;                    //パスワード
        public string uw = string.Empty;                    //ヒント
        public List<string> uv = new List<string>();        //コマンドラインのファイル・フォルダ
    }
}
