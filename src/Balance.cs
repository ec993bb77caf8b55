/// <summary>
/// The player's two currencies: cubes (soft) and credits (hard).
/// </summary>
public class Balance
{
	public readonly uint cubes;
	public readonly uint credits;

	public Balance(uint cubes, uint credits)
	{
		this.cubes = cubes;
		this.credits = credits;
	}
}
