/*
 * Runs client startup. On Android it first compares the server Version.txt with
 * Application.version and may download and install a newer apk. Otherwise it copies packaged
 * resources into the writable data directory on a worker thread, then runs a hot update against
 * the server files.txt before adding GameStart. Afterwards it can download a separate resource zip
 * in the background, counting bytes already on disk, and unzip it into the data directory. Work
 * from download callbacks and the extraction thread goes through Loom.Current.QueueOnMainThread,
 * while the shared counters hasDownSize and countPartPackage are updated with Interlocked. The
 * data directory's files.txt ties the steps together: its presence skips extraction, and its
 * name|md5|size lines decide which files the hot update fetches.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;
using UnityEngine.UI;
using System;
using System.Text;
using System.Threading;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class GameInit : MonoBehaviour
{
    /// <summary>
    /// Format strings for the progress text; m_ExtractTxt takes the current and total entry counts,
    /// and m_UpdateTxt takes downloaded and total megabytes with one decimal.
    /// </summary>
    public const string m_ExtractTxt = "正在解压游戏资源({0}/{1})，此过程不消耗网络流量，请稍候……";
    public const string m_UpdateTxt = "正在更新游戏资源({0}M/{1}M)，请稍候……";
    public const string m_UpdateFailTxt = "更新失败……";
    public const string m_CheckFilesTxt = "正在检查更新文件……";
    public const string m_NewVersionTxt = "正在下载最新apk，请稍候……";

    public delegate void PrgExtractResEvent(string content, float progress);

    /// <summary>
    /// Progress sink taking a message and a 0..1 fraction; Start points it at the PrgCtrl bar, and
    /// every caller checks for null first, so leaving it unset only silences progress.
    /// </summary>
    public PrgExtractResEvent m_PrgExtractResEvent;

    /// <summary>
    /// Static so the extraction thread and later coroutines read the same values; set in
    /// CheckExtractResource before the thread starts and set again in OnDownloadPartPackage, while
    /// ExtractRes shadows both with its own parameters.
    /// </summary>
    private static string dataPath;   //数据目录，下载目录
    private static string resPath;    //resources目录，客户端出包自动附带的资源目录

    //是否初始化完成
    protected static bool initialize = false;

    /// <summary>
    /// Writable data root, always ending in a slash: persistentDataPath on mobile, the folder
    /// holding Assets in the macOS editor, and elsewhere a 1.clientData folder two levels above
    /// Application.dataPath.
    /// </summary>
    public static string m_DataPath => Application.isMobilePlatform ?
        Application.persistentDataPath + "/" :
        Application.platform == RuntimePlatform.OSXEditor ?
            (Application.dataPath.Substring(0, Application.dataPath.LastIndexOf('/') + 1) + "/") :
            Application.dataPath + "/../../1.clientData/";     //数据目录
    /// <summary>
    /// m_HttpRequestForHot serves the per-file hot update; m_HttpRequest is shared by the apk
    /// download and the zip download, and Update restarts whichever request it last held after a
    /// network error.
    /// </summary>
    private HttpRequest m_HttpRequestForHot;
    private HttpRequest m_HttpRequest;
    /// <summary>
    /// Byte totals shared by the hot update and the zip download; download threads add to
    /// hasDownSize with Interlocked, and the main thread reads it for progress.
    /// </summary>
    private long totalSize;
    private long hasDownSize;
    private bool zipfileWWWerror;
    /// <summary>
    /// The server zipfiles.txt line name|md5|size without trailing newlines; StartDownLoad and
    /// PartPackageUnZip split it again to find the zip name.
    /// </summary>
    private string zipTextContent;
    /// <summary>
    /// Times the zip download and unzip; created in OnDownloadPartPackage, started only when
    /// downloading is not paused, and set to null after the elapsed seconds are logged.
    /// </summary>
    private Stopwatch stopWatch;
    private PrgCtrl prgCtrl;
    /// <summary>
    /// Keys of hot-update files whose download finished; OnUpdateCompleted adds to it and IsDownOK
    /// polls it from the update coroutine.
    /// </summary>
    List<string> downloadFiles = new List<string>();

    //开始抽取资源
    public static string AppContentPath()
    {
        // Builds the read-only packaged-resource root: a jar:file URL into the apk's assets on
        // Android, the Raw folder on iOS and StreamingAssets elsewhere, each ending in a slash so
        // file names can be appended.
        string path = string.Empty;
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                path = "jar:file://" + Application.dataPath + "!/assets/";
                break;
            case RuntimePlatform.IPhonePlayer:
                path = Application.dataPath + "/Raw/";
                break;
            default:
                path = Application.dataPath + "/StreamingAssets/";
                break;
        }
        return path;
    }

    IEnumerator BeginCheckUpdate()
    {
        //获取服务器上各游戏版本号.Version.txt文件
        string timeStamp = DateTime.Now.ToString("yyyymmddhhmmss");
        // The timestamp query makes each request URL different, so an HTTP cache does not answer
        // with an older Version.txt.
        string verCheckUrl = GameConst.WebUrl + "/apk/Version.txt?v=" + timeStamp;
        Debug.Log("Check Version---->>>" + verCheckUrl);
        UnityWebRequest www = UnityWebRequest.Get(verCheckUrl);
        // Five-second timeout; on network or HTTP failure the version check is dropped and startup
        // continues with extraction, so an unreachable server never blocks the game.
        www.timeout = 5;
        yield return www.SendWebRequest();
        if (www.isNetworkError || www.isHttpError)
        {
            //如果获取服务器版本号失败,仍正常进入游戏,调用CheckResource方法
            Debug.LogError(www.error);
            Debug.Log("获取最新版本号失败");
            CheckExtractResource();
            yield break;
        }
        //请求到了最新的版本号数据
        Debug.Log(www.downloadHandler.text);
        using (StringReader reader = new StringReader(www.downloadHandler.text))
        {
            // The first line is the server version as dot-separated numbers, and the second line
            // is the apk download URL; at least three numeric parts are expected on both sides.
            string line = reader.ReadLine();
            string[] rm = line.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            //当前服务器版本号
            Debug.Log("最新版本号:" + rm[0] + rm[1] + rm[2]);
            Debug.Log(Application.version);
            // Compares major, then minor, then patch as integers: server 1.3.0 against client
            // 1.2.9 forces an update on the minor part, 1.2.3 against 1.2.3 does not, and a lower
            // server version never does.
            string[] clentVersion = Application.version.Split(new char[] { '.' },
                StringSplitOptions.RemoveEmptyEntries);
            //当前客户端的版本号
            Debug.Log("当前版本号:" + clentVersion[0] + clentVersion[1] + clentVersion[2]);
            //比较app版本
            if (int.Parse(rm[0]) > int.Parse(clentVersion[0]) ||
                (int.Parse(rm[0]) == int.Parse(clentVersion[0]) && int.Parse(rm[1]) > int.Parse(clentVersion[1])) ||
                (int.Parse(rm[0]) == int.Parse(clentVersion[0]) && int.Parse(rm[1]) == int.Parse(clentVersion[1]) &&
                 int.Parse(rm[2]) > int.Parse(clentVersion[2])))
            {
                //强制更新
                Debug.Log("强制更新");
                if (m_PrgExtractResEvent != null)
                {
                    m_PrgExtractResEvent(String.Format(m_NewVersionTxt), 0);
                }

                // The second line is read only on the update path; its file name becomes the local
                // apk name under the data directory.
                line = reader.ReadLine();
                string apkName = Path.GetFileName(line);
                NotiData apkData = new NotiData(m_DataPath + apkName, null);
                Debug.Log("apk下载地址:" + line);
                Debug.Log("本地保存地址:" + apkData.mName);
                if (!Directory.Exists(m_DataPath))
                {
                    //如果文件夹不存在则创建  
                    Directory.CreateDirectory(m_DataPath);
                }

                // The PlayerPrefs key named after the apk is set only after a finished download,
                // so both the key and the file must exist before the stored apk is installed
                // without downloading.
                if (PlayerPrefs.HasKey(apkName) && File.Exists(apkData.mName))
                {
                    //本地已有下载好的apk,直接安装
                    Debug.Log("本次存在最新apk文件,直接安装:" + apkData.mName);
                    // Calls InstallAPK on the current Android activity; an exception from the Java
                    // side is logged, and the coroutine ends here in both cases without entering
                    // the game.
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    try
                    {
                        Debug.Log("请求安装apk:" + apkData.mName);
                        jo.Call("InstallAPK", apkData.mName);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError("安装apk失败:" + e.ToString());
                    }
                    yield break;
                }

                // The completion callback queues its work through QueueOnMainThread, deletes
                // files.txt so the next launch extracts resources again, marks the apk as fully
                // downloaded and asks the activity to install it.
                m_HttpRequest = new HttpRequest(line, apkData.mName, apkData, delegate (NotiData data)
                {
                    ///---------->>主线程|回调处理<<-----------///
                    Loom.Current.QueueOnMainThread(() =>
                    {
                        var finfilePath = m_DataPath + "files.txt";
                        if (File.Exists(finfilePath))
                        {
                            File.Delete(finfilePath);
                        }
                        Debug.Log("apk下载完成:" + data.mName);

                        PlayerPrefs.SetInt(apkName, 1);
                        // 仅安卓
                        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                        try
                        {
                            Debug.Log("请求安装apk:" + data.mName);
                            jo.Call("InstallAPK", data.mName);
                        }
                        catch (Exception e)
                        {
                            Debug.LogError("安装apk失败:" + e.ToString());
                        }
                    });
                }, delegate (NotiData data, int i)
                {
                    //下载中
                    if (m_PrgExtractResEvent != null)
                    {
                        // Progress is forwarded only after more than ten chunk callbacks, and then
                        // the counter restarts at zero; the counter is shared with the zip
                        // download throttle.
                        Interlocked.Increment(ref countPartPackage);
                        if (countPartPackage > 10)
                        {
                            countPartPackage = 0;
                            Loom.Current.QueueOnMainThread(() =>
                            {
                                m_PrgExtractResEvent(m_NewVersionTxt, data.percent);
                            });
                        }
                    }
                }, OnErrorDownloadPartPackageFunc);

                // Errors go to OnErrorDownloadPartPackageFunc, which sets PartPackageNetError, so
                // Update restarts this apk request through m_HttpRequest once the network is
                // reachable.
                m_HttpRequest.StartDownloadAsyn();
            }
            else
            {
                //正常进入流程
                Debug.Log("正常流程,可不更新apk");
                CheckExtractResource();
            }
        }
    }

    //第一步:检查是否需要抽取资源
    public void CheckExtractResource()
    {
        // Extraction is skipped when the data directory, its lua folder and files.txt all exist,
        // or always in the editor; ExtractResFinish writes files.txt last, so its absence means
        // extraction never completed.
        if ((Directory.Exists(m_DataPath) &&
             Directory.Exists(m_DataPath + "lua/") &&
             File.Exists(m_DataPath + "files.txt")
             ) || Application.isEditor)
        {
            //资源不用抽取,直接走资源更新流程
            CheckUpdateResource();
            return;
        }
        //抽取资源
        dataPath = m_DataPath;
        // On Android this is replaced by Application.dataPath, the apk file itself, which
        // ExtractRes opens as a zip archive.
        resPath = AppContentPath();

        if (Application.platform == RuntimePlatform.Android)
            resPath = Application.dataPath;

        // Extraction runs on its own thread so frames keep rendering; the thread reports back only
        // through QueueOnMainThread.
        var thread = new Thread(ExtractResRun);
        thread.Start();
    }

    void Start()
    {
        Application.targetFrameRate = GameConst.FRAME_RATE;
        //UI初始化
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The progress UI is created before any check starts, because the extraction, update and
        // failure paths all report through m_PrgExtractResEvent.
        prgCtrl = new PrgCtrl();
        prgCtrl.Show1stUi();

        m_PrgExtractResEvent =
            (content, progress) => { prgCtrl.SetPrgMsg(content).SetProgress(progress, true); };
        DontDestroyOnLoad(gameObject); //防止销毁自己

        // Loom is initialised before any step that queues work on it.
        Loom.Initialize();

        ///----------------构建持久化文件目录完毕----------------///
        if (Application.platform == RuntimePlatform.Android)
        {
            //Android平台先检查更新apk
            StartCoroutine(BeginCheckUpdate());
        }
        else
        {
            //资源文件解压
            CheckExtractResource();
        }
    }

    //抽取资源
    private void ExtractResRun()
    {
        // Any exception during extraction is logged from the queued action and the application
        // quits, since every later step needs the extracted files.
        try
        {
            ExtractRes(resPath, dataPath);
        }
        catch (Exception e)
        {
            Loom.Current.QueueOnMainThread(() =>
            {
                Debug.LogError("Extract Package Faild:" + e.StackTrace);
                Debug.LogException(e);
                Application.Quit();
            });
        }
    }

    //解压资源文件到dataPath  
    void ExtractRes(string resPath, string dataPath)
    {
        var watch = new Stopwatch();
        watch.Start();
        if (Application.platform == RuntimePlatform.Android)
        {
            // curCount counts every entry, directories included, so the progress fraction reaches
            // 1 only at the last entry of the archive.
            using (ZipFile zip = new ZipFile(resPath))
            {
                int totalCount = (int)zip.Count;
                int curCount = 0;

                byte[] buffer = new byte[4096];
                var em = zip.GetEnumerator();
                while (em.MoveNext())
                {
                    ++curCount;
                    ZipEntry entry = (ZipEntry)em.Current;
                    if (entry == null || !entry.IsFile)
                    {
                        continue;
                    }

                    // Only entries under assets/ are copied, leaving out assets/bin and files.txt;
                    // for example assets/lua/main.lua is written to the data path plus
                    // /lua/main.lua.
                    if (entry.Name.Contains("assets/") && !entry.Name.Contains("assets/bin")
                    && !entry.Name.EndsWith("files.txt", StringComparison.OrdinalIgnoreCase))
                    {
                        string destFilepath = dataPath + "/" + entry.Name.Replace("assets/", "");
                        string destDir = Path.GetDirectoryName(destFilepath);
                        Debug.Log("正在解包文件:>" + destFilepath);

                        // The counter is copied into a local so the queued lambda reports this
                        // entry's number, not whatever curCount holds when the queue runs it.
                        int count = curCount;
                        Loom.Current.QueueOnMainThread(() =>
                        {
                            if (m_PrgExtractResEvent != null)
                            {
                                m_PrgExtractResEvent(String.Format(m_ExtractTxt, count, totalCount), ((float)count) / (float)totalCount);
                            }
                        });

                        if (!string.IsNullOrEmpty(destDir) && !Directory.Exists(destDir))
                        {
                            Directory.CreateDirectory(destDir);
                        }
                        if (File.Exists(destFilepath))
                        {
                            File.Delete(destFilepath);
                        }
                        using (FileStream fs = File.Create(destFilepath))
                        {
                            // Streams the entry through one shared 4096-byte buffer rather than
                            // loading it fully into memory.
                            ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(zip.GetInputStream(entry), fs, buffer);
                        }
                    }
                }
            }
        }
        else
        {
            Debug.Log("开始解包文件:>" + resPath);
            // Elsewhere the packaged folder is walked recursively, and every file except files.txt
            // goes to the same relative path, found by replacing the resPath prefix with dataPath.
            var fileList = Directory.GetFiles(resPath, "*.*", SearchOption.AllDirectories);
            int totalCount = fileList.Length;
            int curCount = 0;
            foreach (var obj in fileList)
            {
                ++curCount;
                if (!obj.EndsWith("files.txt"))
                {
                    var bytes = File.ReadAllBytes(obj);
                    string dest = obj.Replace(resPath, dataPath);
                    Debug.Log("正在解包文件:>" + dest);
                    int count = curCount;
                    Loom.Current.QueueOnMainThread(() =>
                    {
                        if (m_PrgExtractResEvent != null)
                        {
                            m_PrgExtractResEvent(string.Format(m_ExtractTxt, count, totalCount), (float)count / (float)totalCount);
                        }
                    });
                    var destDir = Path.GetDirectoryName(dest);
                    if (!string.IsNullOrEmpty(destDir) && !Directory.Exists(destDir))
                    {
                        Directory.CreateDirectory(destDir);
                    }
                    File.WriteAllBytes(dest, bytes);
                }
            }
        }
        watch.Stop();
        Debug.Log("解包耗时:" + watch.ElapsedMilliseconds);
        // The final report and ExtractResFinish are queued because StartCoroutine has to be called
        // on Unity's main thread.
        Loom.Current.QueueOnMainThread(() =>
        {
            if (m_PrgExtractResEvent != null)
            {
                m_PrgExtractResEvent("", 1f);
            }
            StartCoroutine(ExtractResFinish());
        });
    }

    IEnumerator ExtractResFinish()
    {
        // files.txt is copied only after all resources, and any old copy is deleted first, so a
        // failure midway leaves no marker and extraction runs again.
        string infile = AppContentPath() + "files.txt";
        string outfile = m_DataPath + "files.txt";
        Debug.Log(infile);
        Debug.Log(outfile);
        if (File.Exists(outfile))
        {
            File.Delete(outfile);
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            WWW www = new WWW(infile);
            yield return www;
            if (www.isDone)
            {
                Debug.Log("ExtractResFinish files content: " + www.text);
                File.WriteAllBytes(outfile, www.bytes);
            }
            yield return 0;
        }
        else
        {
            File.Copy(infile, outfile, true);
        }

        Debug.Log("正在解包文件:>" + outfile);
        // With files.txt in place, the hot update starts next.
        yield return new WaitForEndOfFrame();
        //app解压后就开始热更新
        CheckUpdateResource();
    }

    /// <summary>
    /// 检查是否需要更新
    /// </summary>
    private void CheckUpdateResource()
    {
        StartCoroutine(OnUpdateResource());
    }

    IEnumerator OnUpdateResource()
    {
        // With UpdateMode off the game starts at once and no server request is made.
        if (!GameConst.UpdateMode)
        {
            ///---------------------------Editor不进行热更新-----------------------///
            DoGameStart();  //等待资源释放完成进度进入游戏
            Debug.Log(String.Format("<color=red>编辑器不进行热更</color>"));
            yield break;
        }
        string dataPath = m_DataPath;
        // The server manifest sits under update_all/, and every file listed in it is downloaded
        // from that same folder.
        string url = GameConst.WebUrl + "update_all/";
        string timeStamp = DateTime.Now.ToString("yyyymmddhhmmss");
        string listUrl = url + "files.txt?v=" + timeStamp;
        Debug.LogWarning("LoadUpdate---->>>" + listUrl);

        UnityWebRequest www = UnityWebRequest.Get(listUrl);
        www.timeout = 5;
        yield return www.SendWebRequest();
        // A failed manifest request shows the failure text and still starts the game with the
        // local files.
        if (www.isNetworkError || www.isHttpError)
        {
            Debug.LogError(www.error);
            OnUpdateFailed(listUrl);
            yield break;
        }
        if (!Directory.Exists(dataPath))
        {
            Directory.CreateDirectory(dataPath);
        }

        Debug.LogWarning("LoadUpdate---->>>" + listUrl + " success");
        // Reads the local manifest; text identical to the server's means nothing changed and the
        // game starts.
        string oldDataString = File.ReadAllText(dataPath + "files.txt", Encoding.UTF8); //老文件数据
        Debug.Log(oldDataString);
        if (oldDataString == www.downloadHandler.text)
        {
            ///不需要更新
            OnNotUpdate();
            yield break;
        }

        if (m_PrgExtractResEvent != null)
        {
            // 显示准备更新信息
            m_PrgExtractResEvent(m_CheckFilesTxt, 0);
        }

        string[] oldDataArr = oldDataString.Split('\n'); //老文件数据列表,获取行数据:下标0 文件名 下标1 md5值  下标2文件大小

        Dictionary<string, string> oldFilesDict = new Dictionary<string, string>();
        for (int i = 0; i < oldDataArr.Length; i++)
        {
            if (!string.IsNullOrEmpty(oldDataArr[i]))
            {
                string[] sp = oldDataArr[i].Split('|');
                // Lines are name|md5 with an optional size; a duplicate name in either list makes
                // Dictionary.Add throw and ends the coroutine.
                oldFilesDict.Add(sp[0].Trim(), sp[1].Trim());
            }
        }
        string[] newFileArr = www.downloadHandler.text.Split('\n'); ///服务器最新数据
        Dictionary<string, string> filesDict = new Dictionary<string, string>(); ///新文件列表
        Dictionary<string, long> fileSizeDict = new Dictionary<string, long>(); //文件大小
        for (int i = 0; i < newFileArr.Length; i++)
        {
            if (!string.IsNullOrEmpty(newFileArr[i]))
            {
                string[] sp = newFileArr[i].Split('|');
                filesDict.Add(sp[0].Trim(), sp[1].Trim());
                if (sp.Length > 2)
                {
                    // The third column is the file size in bytes, summed into totalSize for the
                    // progress bar.
                    fileSizeDict.Add(sp[0].Trim(), System.Convert.ToInt64(sp[2].Trim()));
                }
            }
        }

        // Starts as the server manifest; each pending entry is rewritten to name|0 and restored
        // after its download, and the text is saved after every file, so after an interrupted
        // update the pending files keep md5 0, differ from the server next time and are fetched
        // again.
        string updateFilesText = www.downloadHandler.text; //拷贝文本下子

        totalSize = 0; //需要下载的总大小
        Dictionary<string, string> dicDownloadDict = new Dictionary<string, string>(); //需要下载的字典
        foreach (string k in filesDict.Keys)
        {
            // A file is fetched when it is new or its md5 differs; files present only locally stay
            // on disk untouched.
            if (!oldFilesDict.ContainsKey(k) || oldFilesDict[k] != filesDict[k])
            {
                string path = (dataPath + k).Trim();
                // Names that resolve outside the data directory, such as one starting with ../,
                // are skipped and never written.
                if (!IsPathInside(dataPath, path))
                {
                    Debug.LogError("更新文件路径不在数据目录内:" + k);
                    continue;
                }
                ///去除下载过的文件
                updateFilesText = updateFilesText.Replace(k + "|" + filesDict[k], k + "|0"); //这项文件更新，设为0（重下）
                string dir = Path.GetDirectoryName(path);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                dicDownloadDict.Add(k, path); ///锁下载的key 缓存路径value
                // The old copy is removed before downloading; for a name ending in lz_ma, the path
                // with those five characters cut off is removed as well.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                if (path.EndsWith("lz_ma", StringComparison.OrdinalIgnoreCase))
                {
                    //删除压缩文件的解压文件
                    File.Delete(path.Substring(0, path.Length - 5));
                }
                // Example: two changed files of 3 MiB and 1 MiB give a totalSize of 4 MiB.
                totalSize += fileSizeDict[k];
            }
        }
        Debug.Log("total size " + totalSize);
        ///----------------开始更新----------------///
        yield return new WaitForSeconds(0.2f);

        Stopwatch watch = new Stopwatch();
        watch.Start();
        int count = 0;
        foreach (KeyValuePair<string, string> item in dicDownloadDict)
        {

            // The md5 is appended as the query value, so a changed file always gets a new URL.
            string flieurl = url + item.Key + "?v=" + filesDict[item.Key]; //下载的url

            Debug.Log("downloading>>" + item.Value);

            //下载新文件 //保存 路径 多个数据一起传入,存成队列
            NotiData headdata = new NotiData(item.Key, null);
            // Downloads run one at a time: the coroutine starts a request and polls every frame
            // until OnUpdateCompleted has recorded this key, or until OnUpdateError has stored an
            // exception, which ends the update and starts the game.
            m_HttpRequestForHot = new HttpRequest(flieurl, item.Value, headdata, OnUpdateCompleted, OnUpdateing, OnUpdateError);
            m_HttpRequestForHot.StartDownloadAsyn();

            while (!IsDownOK(item.Key))
            {
                if (updateError != null)
                {
                    OnUpdateFailed(item.Key + " " + updateError.Message);
                    yield break;
                }
                yield return new WaitForEndOfFrame();
            }


            updateFilesText = updateFilesText.Replace(item.Key + "|0", item.Key + "|" + filesDict[item.Key]); ///更新成功,请求文件更新
            File.WriteAllText(dataPath + "files.txt", updateFilesText);

            if (item.Value.EndsWith("lz_ma",StringComparison.OrdinalIgnoreCase))
            {
                Debug.Log("lzma解压热更的文件" + item.Value);
            }

            ++count;
        }
        yield return new WaitForEndOfFrame();
        //刷新到当前md5文件
        m_PrgExtractResEvent?.Invoke("", 1); //设置完成进度
        // At the end the exact server bytes replace the text built during the loop, and only then
        // does the game start.
        File.WriteAllBytes(dataPath + "files.txt", www.downloadHandler.data);
        yield return new WaitForSeconds(0.2f);
        watch.Stop();

        Debug.Log("热更耗时:" + watch.ElapsedMilliseconds);

        DoGameStart();  //等待资源释放完成进度进入游戏
    }

    /// <summary>
    /// 出错后处理
    /// </summary>
    void OnUpdateFailed(string file)
    {
        Debug.LogError("更新失败!>" + file);
        // Shows the failure text at full progress and starts the game anyway, so a failed update
        // never blocks entry.
        m_PrgExtractResEvent?.Invoke(m_UpdateFailTxt, 1);

        ///释放完成,开始启动游戏
        DoGameStart();
    }


    void OnNotUpdate()
    {
        Debug.LogError("不需要更新");
        m_PrgExtractResEvent?.Invoke("", 1);
        ///释放完成,开始启动游戏
        DoGameStart();
    }


    bool IsDownOK(string file)
    {
        // Linear search of the completed list, keyed by the name passed in NotiData.
        return downloadFiles.Contains(file);
    }

    private static bool IsPathInside(string baseDir, string path)
    {
        try
        {
            // Both paths are made absolute and the root gets a trailing separator, so /data
            // accepts /data/a but not /data2/a, and /data/../etc/x resolves to /etc/x and is
            // rejected; any exception from GetFullPath counts as outside.
            string root = Path.GetFullPath(baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }

    private void OnUpdateCompleted(NotiData data)
    {
        // Records the NotiData name, which OnUpdateResource set to the manifest key.
        downloadFiles.Add(data.mName);
        Debug.Log("OnUpdateCompleted:      " + data.mName);
    }

    //全部放在线程里
    void OnUpdateing(NotiData data, int loadlength)
    {
        // Adds the chunk size atomically; for example 5 MiB of 20 MiB shows 5.0M/20.0M and a bar
        // at 0.25.
        Interlocked.Add(ref hasDownSize, loadlength);
        if (m_PrgExtractResEvent != null)
        {
            Loom.Current.QueueOnMainThread(() =>
        {
            m_PrgExtractResEvent(String.Format(m_UpdateTxt, (hasDownSize / 1024.0d / 1024.0d).ToString("0.0"), (totalSize / 1024.0d / 1024.0d).ToString("0.0")), (float)hasDownSize / (float)totalSize);
        });
        }
    }

    // Set on the download thread; the update coroutine stops on it.
    volatile Exception updateError;
    void OnUpdateError(System.Exception e)
    {
        updateError = e;
    }



    public void DoGameStart()
    {
        // Hides the first UI and adds GameStart before deciding on the zip download, so the game
        // starts whether or not the part package is fetched.
        prgCtrl.Hide1stUi();
        gameObject.AddComponent<GameStart>();

        #region 分包下载

        if (!GameConst.UpdateMode)
        {
            ///---------------------------Editor不进行热更新-----------------------///
            Debug.Log(String.Format("<color=red>编辑器不开启分包下载</color>"));
            return;
        }
        // The PartPackage pref becomes 1 after a successful unzip; once set, the done flag is
        // raised and nothing is downloaded again.
        GameConst.PartPackageIsDone = PlayerPrefs.GetInt("PartPackage", 0) == 1;
        if (PlayerPrefs.GetInt("PartPackage") > 0)
        {
            return;
        }
        Debug.Log("开始分包下载");
        // hasDownSize is reset because the hot update added to it; OnDownloadPartPackage then sets
        // it from any partial zip on disk.
        hasDownSize = 0;
        StartCoroutine(OnDownloadPartPackage());
        #endregion

    }

    #region 分包下载

    /// <summary>
    /// Chunk counter for progress throttling, shared by the apk and zip downloads.
    /// </summary>
    private int countPartPackage = -1;

    IEnumerator OnDownloadPartPackage()
    {
        dataPath = m_DataPath;
        string localMd5 = "";
        //检查本地zipfiles文件是否存在
        if (File.Exists(dataPath + "zipfiles.txt"))
        {
            // zipfiles.txt holds one line name|md5|size; the stored md5 tells whether a zip
            // already on disk belongs to the current server package.
            string[] rm = File.ReadAllText(dataPath + "zipfiles.txt", Encoding.UTF8).Split(new char[] { '|' });
            localMd5 = rm[1].Trim();
        }
        string zipURL = GameConst.partresourcesUrl + "zipfiles.txt";
        UnityWebRequest www = UnityWebRequest.Get(zipURL);
        www.timeout = 5;
        yield return www.SendWebRequest();
        if (www.isNetworkError || www.isHttpError)
        {
            zipfileWWWerror = true;
            Debug.LogError(www.error);
            //获取zip文件失败
            yield break;
        }
        zipTextContent = www.downloadHandler.text.TrimEnd(new char[] { '\n' });
        string[] rm2 = zipTextContent.Split(new char[] { '|' });
        //校验是否要重新下载zip包
        Debug.Log("zipText" + zipTextContent);
        string zippath = dataPath + rm2[0].Trim();
        if (!IsPathInside(dataPath, zippath))
        {
            Debug.LogError("分包文件路径不在数据目录内:" + rm2[0].Trim());
            yield break;
        }
        //如果md5版本不一致,则说明要重新下载zipPackage
        if (!rm2[1].Trim().Equals(localMd5) && !localMd5.Equals("") && File.Exists(zippath))
        {
            //删除文件
            File.Delete(zippath);
        }
        // The server line is saved whenever it is new or changed, so a later launch compares
        // against the same md5.
        if (localMd5.Equals("") || !rm2[1].Trim().Equals(localMd5))
        {
            //将最新的zipfiles.txt文件刷新到本地
            StreamWriter sw = new StreamWriter(m_DataPath + "zipfiles.txt", false);
            sw.WriteLine(zipTextContent.TrimEnd(new char[] { '\n' }));
            sw.Close();
        }
        if (File.Exists(zippath))
        {
            //计算下载了多少
            System.IO.FileInfo fileInfo = new FileInfo(zippath);
            // The length of a zip already on disk counts as downloaded, so progress starts from
            // those bytes.
            hasDownSize = fileInfo.Length;
        }
        totalSize = System.Convert.ToInt64(rm2[2].Trim());
        Debug.Log("totalSize" + totalSize / 1024 / 1024);
        stopWatch = new Stopwatch();
        //文件下完了,继续走下一步
        if (totalSize == hasDownSize)
        {
            //分包下载也要计时
            stopWatch.Start();

            // The zip on disk is already full size, so AsyncDownload is raised and unzipping
            // begins without a request.
            Debug.Log(string.Format("<color=green>分包下载完成</color>"));
            //解压zip文件
            GameConst.PartPackageIsDone = true;
            GI.evtMgr.Event((int)GameDefine.GameEvent.AsyncDownload, null);

            PartPackageUnZip();
            yield break;
        }

        StartDownLoad();

    }
    public void StartDownLoad()
    {
        // The stopwatch runs only when GameConst.AsyncDownloadPause is off.
        if (!GameConst.AsyncDownloadPause)
        {
            //分包下载也要计时
            stopWatch.Start();
        }

        NotiData note = new NotiData(zipTextContent, dataPath);
        string[] rm2 = zipTextContent.Split(new char[] { '|' });
        Debug.Log(rm2[0].Trim() + "<color=#ff0000>开始下载</color>");
        var zipURL = GameConst.partresourcesUrl + rm2[0].Trim();
        var dest = dataPath + rm2[0].Trim();
        if (!IsPathInside(dataPath, dest))
        {
            Debug.LogError("分包文件路径不在数据目录内:" + rm2[0].Trim());
            return;
        }
        // The request is created and started through Loom.Current.RunAsync and kept in
        // m_HttpRequest, so Update can restart it after a network error.
        Loom.Current.RunAsync(() =>
        {
            m_HttpRequest = new HttpRequest(zipURL, dest, note, OnDownloadPartPackageCompleted
                , OnDownloadPartPackageProFunc, OnErrorDownloadPartPackageFunc);
            m_HttpRequest.StartDownloadAsyn();
        });
    }

    void OnDownloadPartPackageCompleted(NotiData data)
    {
        // Unzipping starts only when the byte count equals totalSize exactly; a larger count is
        // logged, and a smaller one returns without action.
        if (hasDownSize > totalSize)
        {
            Debug.LogError(string.Format("分包下载量{0}大于总大小{1}", hasDownSize, totalSize));
            return;
        }
        else if (hasDownSize == totalSize)
        {
            Debug.Log(string.Format("<color=green>分包下载完成</color>"));
            GameConst.PartPackageIsDone = true;
            GI.evtMgr.Event((int)GameDefine.GameEvent.AsyncDownload, null);
        }
        else
        {
            return;
        }

        PartPackageUnZip();

    }

    void OnDownloadPartPackageProFunc(NotiData data, int i)
    {
        Interlocked.Increment(ref countPartPackage);
        Interlocked.Add(ref hasDownSize, i);
        // A progress event goes out every 51 chunks (the counter starts at -1), and none is sent
        // once the count reaches totalSize.
        if (countPartPackage > 50)
        {
            countPartPackage = 0;
            Loom.Current.QueueOnMainThread(() =>
            {
                if (hasDownSize < totalSize)
                {
                    float progress = hasDownSize * 1f / totalSize;
                    GI.evtMgr.Event((int)GameDefine.GameEvent.AsyncDownloadProcess, progress);
                }
            });
        }
    }

    void OnErrorDownloadPartPackageFunc(System.Exception e)
    {
        Debug.LogError(e);

        // Only the flag is set, through QueueOnMainThread; Update polls it and restarts the
        // request.
        Loom.Current.QueueOnMainThread(() =>
        {
            GameConst.PartPackageNetError = true;
        });
    }

    //解压分包下载的zip文件
    public void PartPackageUnZip()
    {
        Loom.Current.RunAsync(() =>
        {
            // The archive is extracted into the data directory without its trailing slash, so /p/
            // becomes /p, and the files that land under partresources are then moved up one level.
            string frompath = dataPath + zipTextContent.Split('|')[0].Trim();
            string topath = dataPath + "partresources/";
            if (!Directory.Exists(topath))
            {
                Directory.CreateDirectory(topath);
            }
            bool isSuccess = ZipUtility.UnzipFile(frompath, dataPath.Substring(0, dataPath.LastIndexOf('/'))
                , null, null);
            if (isSuccess)
            {
                var filesList = Directory.GetFiles(dataPath + "partresources", "*.*", SearchOption.AllDirectories);

                foreach (var path in filesList)
                {
                    // Backslashes are normalised so the partresources/ segment is found; for
                    // example /p/partresources/ui/a.png moves to /p/ui/a.png.
                    var filepath = path.Replace("\\", "/").Replace("partresources/", "");
                    //创建目录
                    var dir = filepath.Substring(0, filepath.LastIndexOf('/'));
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    //移动文件
                    if (!File.Exists(filepath))
                    {
                        // When a file already exists at the destination it is kept, and the
                        // extracted copy is removed along with the folder.
                        File.Move(path, filepath);

                        if (filepath.EndsWith("lz_ma",StringComparison.OrdinalIgnoreCase))
                        {
                            Debug.Log("有压缩文件");
                        }
                    }
                }

                Loom.Current.QueueOnMainThread(() =>
                {
                    // The done flag is saved before the temporary folder and zip are deleted, so a
                    // crash during cleanup does not start another download.
                    PlayerPrefs.SetInt("PartPackage", 1);
                    //移动文件完成后,记录需下当前下载的分包时间
                    if (stopWatch != null)
                    {
                        stopWatch.Stop();
                        // Adds the stored PartPackageTime seconds to this run's elapsed time, then
                        // deletes that key.
                        float currTime = stopWatch.ElapsedMilliseconds / 1000f + PlayerPrefs.GetFloat("PartPackageTime", 0);
                        Debug.Log("分包下载解压耗时：" + currTime);
                        PlayerPrefs.DeleteKey("PartPackageTime");
                        stopWatch = null;
                    }
                    PlayerPrefs.Save();
                    //删除零散文件夹
                    if (Directory.Exists(dataPath + "partresources"))
                    {
                        Directory.Delete(dataPath + "partresources", true);
                    }
                    //删除zip文件
                    if (File.Exists(frompath))
                    {
                        File.Delete(frompath);
                    }
                    Debug.Log(string.Format("Move file完成,设置完成标识为{0}", PlayerPrefs.GetInt("PartPackage")));
                    GI.evtMgr.Event((int)GameDefine.GameEvent.PartPackageFinished, null);
                });
            }
        });
    }

    #endregion

    float time;

    void Update()
    {
        // While PartPackageNetError is set, checks every three seconds whether the internet is
        // reachable; if so, it clears the flag and restarts m_HttpRequest, which may hold either
        // the apk or the zip request.
        if (GameConst.PartPackageNetError)
        {
            time += Time.deltaTime;
            if (time > 3)
            {
                Debug.Log("time " + time);
                time = 0;

                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    GameConst.PartPackageNetError = false;
                    m_HttpRequest.StartDownloadAsyn();
                }
                else
                {
                    Debug.Log("当前没有联网，请您先联网后再进行操作！");
                }
            }
        }
    }

    #region UnityCallbacks

    void OnDestroy()
    {
        Debug.Log($"~{nameof(GameInit)} was destroyed");
    }
    #endregion
}
