/// <summary>
/// The widget self-test's plain notification.
/// </summary>
public class TestItNotification
{
}
