using System.Drawing;

namespace c
{
    //メニューのアイコン（空白のプレースホルダー）
    public static class ResourceIcons
    {
        public static readonly Bitmap zt = new Bitmap(16, 16);   //暗号化
        public static readonly Bitmap zu = new Bitmap(16, 16);   //チェックの付いたファイル
        public static readonly Bitmap zv = new Bitmap(16, 16);   //復号化
        public static readonly Bitmap zw = new Bitmap(16, 16);   //フォルダーの展開
        public static readonly Bitmap zx = new Bitmap(16, 16);   //削除
    }
}
