using UnityEngine;
using Xunit;

public class SmokeTests : World
{
    [Fact]
    public void PoolReusesDeletedObject()
    {
        var prefab = Prefab("coin", typeof(SpriteRenderer));
        var pool = GamePool((_GamePool.Type.Coin, prefab));
        var a = pool.New(_GamePool.Type.Coin);
        pool.Delete(_GamePool.Type.Coin, a);
        Assert.False(a.activeSelf);
        Assert.Same(a, pool.New(_GamePool.Type.Coin));
        Assert.True(a.activeSelf);
    }
}
