/*
 * Collects request parameters in the order they are added and hands back the live list, not a
 * copy.
 */
using System.Collections.Generic;

namespace ApiClient
{
public class ItemCollector
{
	private readonly IList<RequestParameter> _items;

	public ItemCollector()
	{
		_items = new List<RequestParameter>();
	}

	public void Add(RequestParameter item)
	{
		_items.Add(item);
	}

	public IList<RequestParameter> GetItems()
	{
		return _items;
	}
}
}
