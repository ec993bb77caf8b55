/// <summary>
/// Which page of the shop's list to load: the page number from 1, the page size and the tier.
/// </summary>
internal sealed class PagingState
{
	int page;
	int pageSize;
	int tier;

	public PagingState(int tier)
	{
		this.tier = tier;
	}

	public void feh(int page)
	{
		this.page = page;
	}

	public int feg()
	{
		return page;
	}

	public void fej(int pageSize)
	{
		this.pageSize = pageSize;
	}

	public int GetPageSize()
	{
		return pageSize;
	}

	public void fel(int tier)
	{
		this.tier = tier;
	}

	public int fek()
	{
		return tier;
	}
}
