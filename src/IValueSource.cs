/// <summary>
/// Value marker whose GetValue returns a value of type T0.
/// </summary>
internal interface IValueSource<T0> : IValueBase, IValueMarker
{
    T0 GetValue();
}
