/*
 * Shows a tile's top and side textures and its height on a Button. The b_Reversed flag picks which
 * texture fills the background at full control size and which becomes the half-size icon; the
 * height is the button text. The new thumbnails are assigned before the previous background and
 * icon are disposed.
 */
using System;
using System.Windows.Forms;
using TileMapClasses;
using System.Drawing;

namespace TileMapViews
{
    public class TopSideHeightVisitorB : ControlVisitorBasicTile
    {
        protected Font theFont;
        protected Color theColor;
        /// <summary>
        /// When true, the side texture is the background and the top texture is the icon; when
        /// false, the roles swap.
        /// </summary>
        protected bool b_Reversed;

        public TopSideHeightVisitorB(Font textFont, Color textColor, bool reversed, bool updateItem, bool updateTopTex,
            bool updateSideTex, bool updateHeight)
        {
            b_UpdateItem = updateItem;
            b_UpdateTopTexture = updateTopTex;
            b_UpdateSideTexture = updateSideTex;
            b_UpdateHeight = updateHeight;
            theFont = textFont;
            theColor = textColor;
            b_Reversed = reversed;
        }

        public override void Update(System.Windows.Forms.Control theControl, object modifier)
        {
            BasicTile theTileStorage = (BasicTile)modifier;
            // The thumbnails from the last update are released once the new ones are set.
            Image oldBackgroundImage = theControl.BackgroundImage;
            Image oldImage = ((Button)theControl).Image;
            
            theControl.BackgroundImage = b_Reversed ? theTileResourceManager.GetImageResourceInt(theTileStorage.SideTexture) : 
                theTileResourceManager.GetImageResourceInt(theTileStorage.TopTexture);
            theControl.BackgroundImage = theControl.BackgroundImage.GetThumbnailImage(theControl.Size.Width, theControl.Size.Height, null, new System.IntPtr());

            ((Button)theControl).Image = b_Reversed ? theTileResourceManager.GetImageResourceInt(theTileStorage.TopTexture).GetThumbnailImage(theControl.Size.Width / 2,
                theControl.Size.Height / 2, null, new System.IntPtr()) :
                theTileResourceManager.GetImageResourceInt(theTileStorage.SideTexture);
            ((Button)theControl).Image = ((Button)theControl).Image.GetThumbnailImage(theControl.Size.Width / 2, theControl.Size.Height / 2, null, new System.IntPtr());
            
            theControl.Font = theFont;
            theControl.ForeColor = theColor;
            theControl.Text = theTileStorage.Height.ToString();
            if (oldBackgroundImage != null)
                oldBackgroundImage.Dispose();
            if (oldImage != null)
                oldImage.Dispose();
        }
    }
}
