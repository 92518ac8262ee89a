namespace TalraTia.Tech.RVModules
{
	/// <summary>
	/// Draws one of its items, each as likely as its share of the weights: with weights 1 and 3,
	/// the second comes three times out of four. An item of weight 0 never comes.
	/// </summary>
	public class WeightedRandomizer<T>
	{
		private readonly (T item, float weight)[] items;

		public WeightedRandomizer((T, float)[] _items)
		{
			items = _items;
		}

		public T GetRand()
		{
			var total = 0f;
			foreach (var (_, weight) in items)
				total += weight;
			var rand = UnityEngine.Random.Range(0f, total);
			foreach (var (item, weight) in items)
			{
				if (rand < weight)
					return item;
				rand -= weight;
			}
			return items[items.Length - 1].item;
		}
	}
}
