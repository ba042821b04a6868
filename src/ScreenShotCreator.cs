/*
 * Prepares a scene for screenshots one second after Awake. Every BlockBlast and MatchThreeTwo tile
 * under SetsParent switches to its screenshot graphics. A one-time text setup then moves the
 * "Texts" object under "TextsHolder" and recolors its entries from the first child.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// use this to generate animation / offer screenshot automaticly
/// </summary>
public class ScreenShotCreator : MonoBehaviour {

    public static ScreenShotCreator instance;

    public Transform TextsParent;

    public Transform SetsParent;

    public Transform EffectParent;

    bool textSetUp = false;

    List<int> ignoreTextIndex = new List<int>();

    List<int> ignoreSSIndex = new List<int>();

    private void Awake()
    {
        instance = this;
        this.Invoke("Delay", 1f);
    }

    public void Delay()
    {
        // Passing true also finds tiles that are currently inactive.
        var items = SetsParent.GetComponentsInChildren<BlockBlast.Tile>(true);

        foreach (var item in items)
        {
            item.SetGraphicsSS();
        }

        //match three two
        var matchThreeTwoItems = SetsParent.GetComponentsInChildren<MatchThreeTwo.Tile>(true);

        foreach (var item in matchThreeTwoItems)
        {
            item.SetGraphicsSS();
        }

        TextSetUp();
    }

    void TextSetUp()
    {
        // This guard keeps later calls to Delay from reparenting the texts a second time.
        if (textSetUp)
            return;

        textSetUp = true;

        // GameObject.Find only finds active objects, so a missing "TextsHolder" or "Texts" makes
        // the .transform access throw.
        TextsParent = GameObject.Find("TextsHolder").transform;

        var parent = GameObject.Find("Texts").transform;

        parent.SetParent(TextsParent);
        parent.localScale = Vector3.one;
        parent.localEulerAngles = Vector3.zero;
        parent.localPosition = Vector3.zero;

        TextsParent = parent;

        // The first child is hidden and used as a color template. It and every other child need at
        // least two SpriteRenderers, matched by hierarchy order.
        TextsParent.GetChild(0).gameObject.SetActive(false);
        var spriteRenderersToCopy = TextsParent.GetChild(0).GetComponentsInChildren<SpriteRenderer>(true);
        for (int i = 1; i < TextsParent.childCount; i++)
        {
            var child = TextsParent.GetChild(i);

            var spriteRenderers = child.GetComponentsInChildren<SpriteRenderer>(true);

            spriteRenderers[0].color = spriteRenderersToCopy[0].color;
            spriteRenderers[1].color = spriteRenderersToCopy[1].color;
        }
    }
}
