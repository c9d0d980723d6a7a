/*
 * Deletes fixed registration files in four yearly folders under the machine-wide data directory,
 * then three paths under the user's roaming profile folder. Each delete sits in its own try with
 * an empty catch, so a failing step is skipped and the next one still runs, and nothing is
 * reported.
 */
using System;

namespace Delete
{
    class Program
    {
       
        static void Main(string[] args)
        {
            // File.Delete raises no error when the file is absent, so this catch only absorbs
            // failures such as denied access or a locked file.
            try
            {
                System.IO.File.Delete(@"C:\ProgramData\Autodesk\Revit\Addins\2014\ElbeTor.addin");
                
            }
            catch
            {

            }
            try
            {
                System.IO.File.Delete(@"C:\ProgramData\Autodesk\Revit\Addins\2015\ElbeTor.addin");

            }
            catch
            {

            }
            try
            {
                System.IO.File.Delete(@"C:\ProgramData\Autodesk\Revit\Addins\2016\ElbeTor.addin");

            }
            catch
            {

            }
            try
            {
                System.IO.File.Delete(@"C:\ProgramData\Autodesk\Revit\Addins\2017\ElbeTor.addin");

            }
            catch
            {

            }
            // Each profile-folder step reuses path and rebuilds it in full.
            string path;
            try
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ElbeTor";
                System.IO.Directory.Delete(path, true);

            }
            catch
            {

            }
            try
            {
                // Only config.ini is removed; its folder is left in place.
                path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ElbeTorFamilyHelp\config.ini";
                System.IO.File.Delete(path);

            }
            catch
            {

            }
            try
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ElbeTor\系统墙族类型.rvt";
                System.IO.File.Delete(path);

            }
            catch
            {

            }
        }
    }
}
