// Project type (download note passed to HttpRequest callbacks): written from src/'s calls.
public class NotiData
{
    public string mName;
    public object mParam;
    public long size;
    public float percent;

    public NotiData(string name, object param)
    {
        mName = name;
        mParam = param;
    }
}
