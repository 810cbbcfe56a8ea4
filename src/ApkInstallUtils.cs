/*
 * Wraps a cached Android Java helper object for installing and downloading APK files; both public
 * methods read install_aobj, which builds the object on first access, and they do nothing, with
 * InstallAPK returning false, when it is null.
 */
using UnityEngine;

public class ApkInstallUtils
{
    static AndroidJavaObject m_install_aobj;
    static AndroidJavaObject install_aobj
    {
        get
        {
            try
            {
                // If the constructor throws, the field stays null, so every later access retries
                // the construction and logs again.
                if (m_install_aobj == null)
                {
                    m_install_aobj = new AndroidJavaObject("com.unity.installtools.InstallUtils");
                }
                return m_install_aobj;
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogError(e.ToString());
            }
            return null;
        }
    }

    public static bool InstallAPK(string destination)
    {
        if (install_aobj != null)
        {
            UnityEngine.Debug.Log("安装apk:" + destination);
            return install_aobj.CallStatic<bool>("InstallApk", destination);
        }
        return false;
    }

    public static void DownloadApk(string url, string destination, string title, string desc, string toast_desc, int eventId = 0)
    {
        if (install_aobj != null)
        {
            // An eventId of zero or less is passed to Java as a null element rather than "0".
            string[] args = new string[] { url, destination, title, desc, toast_desc, eventId > 0 ? eventId.ToString() : null };
            install_aobj.CallStatic<string>("DownLoadApk", args);
        }
    }
}
