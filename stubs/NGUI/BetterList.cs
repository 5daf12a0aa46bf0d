// Stand-in for NGUI (the UI toolkit): BetterList, its growable list.
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>A list with NGUI's names.</summary>
public class BetterList<T>
{
    readonly List<T> items = new List<T>();

    public int size => items.Count;
    public T this[int i] => items[i];
    public void Add(T item) => items.Add(item);
    public void Remove(T item) => items.Remove(item);
    public void Clear() => items.Clear();
    public T[] ToArray() => items.ToArray();

    // Stable, as NGUI's is.
    public void Sort(Comparison<T> comparer)
    {
        T[] sorted = items.OrderBy(x => x, Comparer<T>.Create(comparer)).ToArray();
        items.Clear();
        items.AddRange(sorted);
    }
}
