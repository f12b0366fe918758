/*
 * Reads and writes string values in an INI-format file through the Win32 profile-string functions
 * in kernel32. The file path is held in FilePath, set by the constructor or the property, and must
 * be non-empty before either method is called.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;



public class INIFILE
{
    public string FilePath
    {
        get { return strFilePath; }
        set { strFilePath = value; }
    }
    private string strFilePath;

    [DllImport("kernel32")]
    private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
    [DllImport("kernel32")]
    private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
    public INIFILE() { }
    public INIFILE(string strFilePath)
    {
        this.strFilePath = strFilePath;
    }

    public void WriteValue(string strSection, string strKey, string strValue)
    {
        // If the path was never set, reading Length on null throws NullReferenceException.
        if (FilePath.Length == 0) { throw new Exception("没有设置路径"); }
        WritePrivateProfileString(strSection, strKey, strValue, FilePath);
    }


    public string ReadValue(string strSection, string strKey)
    {
        if (FilePath.Length == 0) { throw new Exception("没有设置路径"); }
        StringBuilder temp = new StringBuilder(255);
        // The default "" makes a missing section or key return an empty string, and longer values
        // are cut to fit the 255-character buffer.
        GetPrivateProfileString(strSection, strKey, "", temp, 255, FilePath);
        return temp.ToString();
    }

}
