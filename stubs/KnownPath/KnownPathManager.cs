// Stand-in for the host application's toolkit: the machine's known folders.
namespace PELVOVANCareToolkit.KnownPath
{
    using System;
    using System.IO;

    /// <summary>
    /// Known folders of the machine
    /// </summary>
    public class KnownPathManager
    {
        /// <summary>
        /// The known folders
        /// </summary>
        public enum PathEnum
        {
            /// <summary>
            /// The Program Files (x86) folder
            /// </summary>
            PF_x86,

            /// <summary>
            /// The system drive
            /// </summary>
            SystemDrive
        }

        /// <summary>
        /// Gets a known folder, with no trailing separator.
        /// </summary>
        /// <param name="path">The known folder</param>
        /// <returns>The folder's path</returns>
        public string GetKnownPath(PathEnum path)
        {
            string result = path == PathEnum.PF_x86
                ? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86)
                : Path.GetPathRoot(Environment.SystemDirectory);
            return result.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }
    }
}
