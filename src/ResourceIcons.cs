/*
 * Supplies five blank 16×16 bitmaps, fully transparent, as menu images; each static field is
 * created once and shared.
 */
using System.Drawing;

namespace UsbCrypt
{
    //メニューのアイコン（空白のプレースホルダー）
    public static class ResourceIcons
    {
        public static readonly Bitmap EncryptIcon = new Bitmap(16, 16);
        public static readonly Bitmap CheckedFilesIcon = new Bitmap(16, 16);    //チェックの付いたファイル
        public static readonly Bitmap DecryptIcon = new Bitmap(16, 16);
        public static readonly Bitmap ExpandFolderIcon = new Bitmap(16, 16);
        public static readonly Bitmap DeleteIcon = new Bitmap(16, 16);
    }
}
