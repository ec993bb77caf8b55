/// <summary>
/// Holds a float time that callers set and read, with no other logic.
/// </summary>
internal sealed class ServerTimeClient : IServerTimeClient
  {
    private float currentTime;

    public float time
    {
      get
      {
        return this.currentTime;
      }
      set
      {
        this.currentTime = value;
      }
    }
  }
