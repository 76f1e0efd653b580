/// <summary>
/// Holds one string payload, set by the constructor and replaceable through Data.
/// </summary>
class AckEvengParams
{
    private string _data;

    public string Data
    {
        get { return _data;}
        set { _data = value; }
    }


    public AckEvengParams(string data)
    {
        _data = data;
    }
}
