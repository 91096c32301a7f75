/*
 * Fills a control's background with a thumbnail of the tile's top texture, sized to the control,
 * and disposes the previous background once the new one is set.
 */
using System;
using System.Windows.Forms;
using TileMapClasses;

namespace TileMapViews
{
    public class TopVisitorB : ControlVisitorBasicTile
    {
        public TopVisitorB(bool updateItem, bool updateTopTex,
            bool updateSideTex, bool updateHeight) {

            b_UpdateItem = updateItem;
            b_UpdateTopTexture = updateTopTex;
            b_UpdateSideTexture = updateSideTex;
            b_UpdateHeight = updateHeight;
        }

        public override void Update(System.Windows.Forms.Control theControl, object modifier)
        {
            BasicTile theTileStorage = (BasicTile)modifier;
            // The thumbnail from the last update is released once the new one is set.
            System.Drawing.Image oldBackgroundImage = theControl.BackgroundImage;

            theControl.BackgroundImage = theTileResourceManager.GetImageResourceInt(theTileStorage.TopTexture);
            // The resource image is replaced by a thumbnail at the control's current size, so a
            // resize takes effect only on the next Update.
            theControl.BackgroundImage = theControl.BackgroundImage.GetThumbnailImage(theControl.Size.Width, theControl.Size.Height, null, new System.IntPtr());
            if (oldBackgroundImage != null)
                oldBackgroundImage.Dispose();
        }
    }
}
