using UnityEngine;

namespace BlockBlast
{
    /// <summary>
    /// a tile of the board
    /// </summary>
    public class Tile : MonoBehaviour
    {
        /// <summary>
        /// the sprite the tile shows in screenshots
        /// </summary>
        public Sprite ScreenShotSprite;

        /// <summary>
        /// show the screenshot graphics
        /// </summary>
        public void SetGraphicsSS()
        {
            GetComponent<SpriteRenderer>().sprite = ScreenShotSprite;
        }
    }
}
