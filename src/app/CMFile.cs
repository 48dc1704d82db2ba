/*
 * Works on a fixed set of nine database files: it checks that all of them exist under bakout,
 * restores them into data from the copies under factory, and deletes single files, showing any I/O
 * error in a message box.
 */
using System;
using System.IO;

namespace RenreZa.app
{
    class CMFile
    {
        public static bool OutFileExists() {
            string[] dbnames={"record0.mdb","record1.mdb","record2.mdb","record3.mdb","record4.mdb","record5.mdb","record6.mdb","record7.mdb","recordCache.mdb"};
            foreach(string  fn in  dbnames)
                if(!System.IO.File.Exists(Path.Combine("bakout", fn)))return false;
            
            return true;
        }

        public static  void clearuserdb()
        {
            string[] dbnames = { "record0.mdb", "record1.mdb", "record2.mdb", "record3.mdb", "record4.mdb", "record5.mdb", "record6.mdb", "record7.mdb", "recordCache.mdb" };
            try
            {
                // Paths are relative to the current directory, and existing files are overwritten.
                // If one copy throws, the rest are skipped while earlier ones stay replaced.
                foreach (string fn in dbnames)
                    System.IO.File.Copy(Path.Combine("factory", fn), Path.Combine("data", fn), true);
                 
            }
            catch (Exception err)
            {
                CMessageBox.ShowMsg(err.Message, 2);
            }
        }

        public static  void delfile(string fname)
        {
            try
            {
                System.IO.File.Delete(fname);
            }
            catch (Exception err)
            {
                CMessageBox.ShowMsg(err.Message, 2);
            }
        }
    }
}
