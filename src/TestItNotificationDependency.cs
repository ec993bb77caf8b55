/// <summary>
/// The widget self-test's notification that carries an argument.
/// </summary>
public class TestItNotificationDependency
{
}
