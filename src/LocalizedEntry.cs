/// <summary>
/// Holds a key, a weight and a resource reference. The constructor removes a pooled prefix from the
/// start of the key with StripPrefix, which returns any other string unchanged.
/// </summary>
internal sealed class LocalizedEntry

{

    public LocalizedEntry(string key, float weight, ResourceRef source)

    {

        this.Key = StripPrefix(key);

        this.Weight = weight;

        this.Source = source;

    }



    public static string StripPrefix(string value)

    {

        string prefix = StringPool.GetString(-685626664);

        if (value.StartsWith(prefix))

        {

            return value.Substring(prefix.Length);

        }

        return value;

    }



    public string Key;



    public float Weight;



    public ResourceRef Source;

}
