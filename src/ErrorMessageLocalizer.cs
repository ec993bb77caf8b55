/// <summary>
/// The texts of a service error. There is no string table here, so both read the code's name.
/// </summary>
internal sealed class ErrorMessageLocalizer
{
	public string GetTitle(ServiceOperationCode code)
	{
		return code.ToString();
	}

	public string GetBody(ServiceOperationCode code)
	{
		return code.ToString();
	}
}
