/// <summary>
/// The wheels' tuning shared by every wheel, set by WheelManagerData.
/// </summary>
internal static class WheelSettings
{
	public static InterpollationCurve tpf;

	public static InterpollationCurve tpg;

	public static float tph;

	public static float tpi;

	public static float tpj;

	public static float tpk;

	public static float tpl;

	public static float tpm;
}
