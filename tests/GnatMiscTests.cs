using UnityEngine;
using Xunit;

public class GnatMiscTests
{
    [Fact]
    public void ModAndProjectKeepTheirSigns()
    {
        Assert.Equal(2, GnatMisc.mod(-4, 6));
        Assert.Equal(1, GnatMisc.mod(7, 6));
        Assert.Equal(-3f, GnatMisc.Project(new Vector3(-3f, 2f, 5f), Vector3.right).x);
    }
}
