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

	public void SetPage(int page)
	{
		this.page = page;
	}

	public int GetPage()
	{
		return page;
	}

	public void SetPageSize(int pageSize)
	{
		this.pageSize = pageSize;
	}

	public int GetPageSize()
	{
		return pageSize;
	}

	public void SetTier(int tier)
	{
		this.tier = tier;
	}

	public int GetTier()
	{
		return tier;
	}
}
