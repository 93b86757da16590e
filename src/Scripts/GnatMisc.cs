/*
 * Shared helpers: random draws that skip excluded values, a shuffle, a random enum pick, a modulo
 * that stays non-negative for positive m, and vector projections; the random helpers draw from the
 * one static System.Random.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public static class GnatMisc
{
    public static System.Random random = new System.Random();

    /// <summary>
    /// Draws from one fewer value, then shifts past the excluded one; e.g. maxValue 5 excluding 2
    /// draws 0 to 3, and 2 and 3 become 3 and 4.
    /// </summary>
    public static int NextExcluding(this System.Random rand, int maxValue, int excluding)
    {
        int n = rand.Next(maxValue - 1);
        if (n >= excluding)
            n++;
        return n;
    }

    /// <summary>
    /// Shrinks the range by the number of exclusions, then walks them in ascending order, bumping n
    /// past each one it reaches; e.g. maxValue 5 excluding {1, 2} draws 0 to 2, and 1 becomes 3 and
    /// 2 becomes 4.
    /// </summary>
    public static int NextExcluding( this System.Random rand, int maxValue, IEnumerable<int> excluding )
    {
        int n = rand.Next(maxValue - excluding.Count());
        foreach (int e in excluding.OrderBy(x => x))
            if (e <= n)
                n++;
        return n;
    }

    /// <summary>
    /// Fisher–Yates shuffle on the array built by ToArray: each position i swaps with a random
    /// position from i to the end.
    /// </summary>
    public static IEnumerable<T> RandomPermutation<T>( IEnumerable<T> sequence )
    {
        T[] retArray = sequence.ToArray();

        for (int i = 0; i < retArray.Length - 1; i += 1)
        {
            int swapIndex = random.Next(i, retArray.Length);
            T temp = retArray[i];
            retArray[i] = retArray[swapIndex];
            retArray[swapIndex] = temp;
        }

        return retArray;
    }

	public static T RandomEnumValue<T>()
	{
		var v = System.Enum.GetValues(typeof(T));
		return (T) v.GetValue(random.Next(v.Length));
	}

    /// <summary>
    /// C# % keeps the sign of x, so a negative remainder is shifted up; e.g. mod(-1, 6) gives -1
    /// and then 5.
    /// </summary>
    public static int mod(int x, int m)
    {
        int r = x % m;
        return r < 0 ? r + m : r;
    }

    /// <summary>
    /// Subtracts the component along planeNormal; the result is the true projection only when
    /// planeNormal has unit length.
    /// </summary>
    public static Vector3 ProjectOntoPlane(this Vector3 vec, Vector3 planeNormal)
    {
        return vec - Vector3.Dot(vec, planeNormal) * planeNormal;
    }

    public static Vector3 Project(this Vector3 vec, Vector3 targetVec)
    {
        return Vector3.Project(vec, targetVec);
    }
}
