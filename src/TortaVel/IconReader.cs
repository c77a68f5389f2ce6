using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq;

namespace TortaVel
{
    public class IconReader
    {
        public enum IconSize
        {
            Large = 0,
            Small = 1
        }
        public enum FolderType
        {
            Open = 0,
            Closed = 1
        }

        /// <summary>
        /// Returns the icon of a file, based on its name.
        /// </summary>
        public static System.Drawing.Icon GetFileIcon(string name, IconSize size,
            bool linkOverlay)
        {
            Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
            // SHGFI_USEFILEATTRIBUTES makes the shell pick the icon from the name and the
            // attribute passed below, so the file need not exist.
            uint flags = Shell32.SHGFI_ICON | Shell32.SHGFI_USEFILEATTRIBUTES;

            // Flags are added, not OR-ed; this relies on each flag being a distinct bit that is
            // added only once.
            if (true == linkOverlay) flags += Shell32.SHGFI_LINKOVERLAY;

            /* Check the size specified for return. */
            if (IconSize.Small == size)
                flags += Shell32.SHGFI_SMALLICON;
            else
                flags += Shell32.SHGFI_LARGEICON;

            // A zero hIcon is not checked before FromHandle below.
            Shell32.SHGetFileInfo(name,
                Shell32.FILE_ATTRIBUTE_NORMAL,
                ref shfi,
                (uint)Marshal.SizeOf(shfi),
                flags);

            // Copy (clone) the returned icon to a new object, thus allowing us 
            // To clean-up properly
            System.Drawing.Icon icon = (System.Drawing.Icon)
                System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();
            // The clone owns its own copy, so the shell handle can be destroyed here while the
            // returned icon stays usable.
            User32.DestroyIcon(shfi.hIcon);     // Cleanup
            return icon;

        }

        /// <summary>
        /// A folder based on it's type (open or closed)
        /// </summary>
        public static System.Drawing.Icon GetFolderIcon(IconSize size,
            FolderType folderType)
        {
            // With SHGFI_USEFILEATTRIBUTES and FILE_ATTRIBUTE_DIRECTORY, a null path still yields
            // the generic folder icon.
            uint flags = Shell32.SHGFI_ICON | Shell32.SHGFI_USEFILEATTRIBUTES;

            // Without SHGFI_OPENICON the closed folder icon is returned.
            if (FolderType.Open == folderType) flags += Shell32.SHGFI_OPENICON;

            if (IconSize.Small == size)
                flags += Shell32.SHGFI_SMALLICON;
            else
                flags += Shell32.SHGFI_LARGEICON;


            // Get the folder icon
            Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
            Shell32.SHGetFileInfo(null,
                Shell32.FILE_ATTRIBUTE_DIRECTORY,
                ref  shfi,
                (uint)Marshal.SizeOf(shfi),
                flags);

            System.Drawing.Icon.FromHandle(shfi.hIcon); // Load the icon from an HICON handle

            // Now clone the icon, so that it can be successfully stored in an ImageList
            System.Drawing.Icon icon = (System.Drawing.Icon)
                System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();

            User32.DestroyIcon(shfi.hIcon);     // Cleanup
            return icon;
        }

    }

    public class User32
    {
        [DllImport("user32.dll", EntryPoint = "DestroyIcon")]
        public static extern int DestroyIcon(IntPtr hIcon);
    }

}
