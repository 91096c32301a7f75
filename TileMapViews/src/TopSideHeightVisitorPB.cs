/*
 * Shows a tile's top and side textures and its height on a PictureBoxAndCenteredLabel, with
 * b_Reversed choosing which texture goes to the PictureBox and which to SetAutoLabelImage. Unlike
 * the Button version, it makes no thumbnails and disposes nothing, and the height label is never
 * hidden.
 */
using System.Windows.Forms;
using TileMapClasses;
using System.Drawing;

namespace TileMapViews
{
    public class TopSideHeightVisitorPB : ControlVisitorBasicTile
    {
        protected Font theFont;
        protected Color theColor;
        /// <summary>
        /// False puts the top texture in the PictureBox and the side texture on the label; true
        /// swaps them.
        /// </summary>
        protected bool b_Reversed;

        public TopSideHeightVisitorPB(Font textFont, Color textColor, bool reversed, bool updateItem, bool updateTopTex,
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
            // The cast throws InvalidCastException if modifier is not a BasicTile.
            BasicTile theTileStorage = (BasicTile)modifier;
            ((PictureBoxAndCenteredLabel)theControl).PictureBox.Image = b_Reversed ? theTileResourceManager.GetImageResourceInt(theTileStorage.SideTexture) :
                theTileResourceManager.GetImageResourceInt(theTileStorage.TopTexture);
            ((PictureBoxAndCenteredLabel)theControl).SetAutoLabelImage(b_Reversed ? theTileResourceManager.GetImageResourceInt(theTileStorage.TopTexture) :
                theTileResourceManager.GetImageResourceInt(theTileStorage.SideTexture));
            ((PictureBoxAndCenteredLabel)theControl).Label.Font = theFont;
            ((PictureBoxAndCenteredLabel)theControl).Label.ForeColor = theColor;
            ((PictureBoxAndCenteredLabel)theControl).Label.Text = theTileStorage.Height.ToString();
        }
    }
}
