// Download note passed to HttpRequest callbacks.
public class NotiData
{
    public string mName;
    public long size;
    public float percent;

    // The second argument is not read by anything in the project.
    public NotiData(string name, object param)
    {
        mName = name;
    }
}
