using System.Linq;
using UnityEngine;
using Xunit;

public class GnatMiscTests
{
    [Fact]
    public void ModAndProjectKeepTheirSigns()
    {
        // The result stays in [0, 6) for a negative input: -4 gives 2, where C# % would give -4.
        Assert.Equal(2, GnatMisc.mod(-4, 6));
        Assert.Equal(1, GnatMisc.mod(7, 6));
        // The projected x keeps its negative sign.
        Assert.Equal(-3f, GnatMisc.Project(new Vector3(-3f, 2f, 5f), Vector3.right).x);
    }

    [Fact]
    public void RandomHelpersGiveEveryAllowedValueAndNoExcludedOne()
    {
        // With 300 draws, every allowed value should turn up and the excluded 1 never should.
        Assert.Equal(new[] { 0, 2, 3 }, Enumerable.Range(0, 300).Select(i => GnatMisc.random.NextExcluding(4, 1)).Distinct().OrderBy(n => n));
        Assert.Equal(new[] { 0, 2, 4, 5 }, Enumerable.Range(0, 300).Select(i => GnatMisc.random.NextExcluding(6, new[] { 3, 1 })).Distinct().OrderBy(n => n));
        // Equal seeds must give equal sequences, so both helpers draw only from the Random they
        // are given.
        System.Random first = new System.Random(7), second = new System.Random(7);
        Assert.Equal(Enumerable.Range(0, 20).Select(i => first.NextExcluding(10, 3) + first.NextExcluding(10, new[] { 2, 5 })),
            Enumerable.Range(0, 20).Select(i => second.NextExcluding(10, 3) + second.NextExcluding(10, new[] { 2, 5 })));
        // 100 shuffles of three letters should reach all 3! = 6 orders.
        var orders = Enumerable.Range(0, 100).Select(i => string.Concat(GnatMisc.RandomPermutation("abc"))).Distinct().ToList();
        Assert.Equal(6, orders.Count);
    }
}
