/*
 * checks the scene one second after boot. The three tile renderers under Sets must use sprites
 * whose names end in _ss. Texts must sit at the origin of TextsHolder, with a hidden first child
 * as the template whose two colours every other child copies.
 */
using UnityEngine;
using Xunit;

public class ScreenShotTests : SceneTest
{
    [Fact]
    public void TilesAndTextsAreSetAfterASecond()
    {
        // tiles and texts are only expected to be set after one second.
        Run(1);

        var tiles = GameObject.Find("Sets").GetComponentsInChildren<SpriteRenderer>(true);
        Assert.Equal(3, tiles.Length);
        Assert.All(tiles, tile => Assert.EndsWith("_ss", tile.sprite.name));
        var texts = GameObject.Find("Texts").transform;
        Assert.Same(GameObject.Find("TextsHolder").transform, texts.parent);
        Assert.Equal(Vector3.zero, texts.localPosition);
        var template = texts.GetChild(0);
        Assert.False(template.gameObject.activeSelf);
        var colours = template.GetComponentsInChildren<SpriteRenderer>(true);
        // starts at 1 to skip the template; only the first two renderers of each child are
        // compared.
        for (int i = 1; i < texts.childCount; i++)
        {
            var renderers = texts.GetChild(i).GetComponentsInChildren<SpriteRenderer>(true);
            Assert.Equal(colours[0].color, renderers[0].color);
            Assert.Equal(colours[1].color, renderers[1].color);
        }
    }
}
