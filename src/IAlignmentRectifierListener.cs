/// <summary>
/// Component notified when alignment rectification starts and when it ends.
/// </summary>
internal interface IAlignmentRectifierListener : Svelto.ES.IComponent
{
    void AlignmentRectifierStarted();
    void AlignmentRectifierEnded();
}
