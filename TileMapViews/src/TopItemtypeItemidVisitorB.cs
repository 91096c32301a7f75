/*
 * Shows a tile on a Button: the tile's top texture fills the background, the icon for its item
 * type sits at half the button's size, and the item ID is the button text. Update reads the
 * BasicTile passed as the modifier and builds thumbnails from the button's current size. It
 * disposes the previous background and icon only after the new ones are assigned.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TileMapClasses;

namespace TileMapViews
{
    public class TopItemtypeItemidVisitorB : ControlVisitorBasicTile
    {
        protected System.Drawing.Font theFont;
        protected System.Drawing.Color theColor;

        /// <summary>
        /// The four flags go into fields of ControlVisitorBasicTile; Update here does not read
        /// them.
        /// </summary>
        public TopItemtypeItemidVisitorB(Font textFont, Color textColor, bool updateItem, bool updateTopTex,
            bool updateSideTex, bool updateHeight)
        {
            b_UpdateItem = updateItem;
            b_UpdateTopTexture = updateTopTex;
            b_UpdateSideTexture = updateSideTex;
            b_UpdateHeight = updateHeight;
            theFont = textFont;
            theColor = textColor;
        }
        
        public override void Update(System.Windows.Forms.Control theControl, object modifier)
        {
            BasicTile theTileStorage = (BasicTile)modifier;
            // The thumbnails from the last update are released once the new ones are set.
            Image oldBackgroundImage = theControl.BackgroundImage;
            Image oldImage = ((Button)theControl).Image;
            
            theControl.BackgroundImage = theTileResourceManager.GetImageResourceInt(theTileStorage.TopTexture);
            // The background is scaled to the full control size, so a 64x48 button gets a 64x48
            // background and a 32x24 item icon.
            theControl.BackgroundImage = theControl.BackgroundImage.GetThumbnailImage(theControl.Size.Width, theControl.Size.Height, null, new System.IntPtr());
            
            ((Button)theControl).Image = theItemResourceManager.GetImageResourceChar(theTileStorage.ItemType);
            // No thumbnail is made when the item-type lookup yields null, so such a tile shows no
            // icon.
            if (((Button)theControl).Image != null) 
                ((Button)theControl).Image = ((Button)theControl).Image.GetThumbnailImage(theControl.Size.Width / 2, theControl.Size.Height / 2, null, new System.IntPtr());
            
            theControl.Font = theFont;
            theControl.ForeColor = theColor;
            theControl.Text = theTileStorage.ItemID.ToString();

            // For a negative item ID, the icon and text set above are cleared, so only the texture
            // shows.
            if (theTileStorage.ItemID < 0)
            {
                ((Button)theControl).Image = null;
                theControl.Text = "";
            }     
            if (oldBackgroundImage != null)
                oldBackgroundImage.Dispose();
            if (oldImage != null)
                oldImage.Dispose();
        }
    }
}
