/*
 * Shows a tile on a PictureBoxAndCenteredLabel: the top texture goes in its PictureBox, the
 * item-type image goes to SetAutoLabelImage, and the item ID becomes the label text in the given
 * font and colour. Images go straight from the resource managers, with no thumbnails or disposal
 * here.
 */
using System.Windows.Forms;
using System.Drawing;
using TileMapClasses;

namespace TileMapViews
{
    public class TopItemtypeItemidVisitorPB : ControlVisitorBasicTile
    {
        protected System.Drawing.Font theFont;
        protected System.Drawing.Color theColor;

        /// <summary>
        /// The flags are stored in base-class fields and are not read by Update.
        /// </summary>
        public TopItemtypeItemidVisitorPB(Font textFont, Color textColor, bool updateItem, bool updateTopTex,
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

            ((PictureBoxAndCenteredLabel)theControl).PictureBox.Image = theTileResourceManager.GetImageResourceInt(theTileStorage.TopTexture);
            ((PictureBoxAndCenteredLabel)theControl).SetAutoLabelImage( theItemResourceManager.GetImageResourceChar(theTileStorage.ItemType));
            
            ((PictureBoxAndCenteredLabel)theControl).Label.Font = theFont;
            ((PictureBoxAndCenteredLabel)theControl).Label.ForeColor = theColor;
            ((PictureBoxAndCenteredLabel)theControl).Label.Text = theTileStorage.ItemID.ToString();

            // A negative ID hides the label rather than clearing its text, and any other ID shows
            // it again, so a reused control gets its label back.
            if (theTileStorage.ItemID < 0)
            {
                ((PictureBoxAndCenteredLabel)theControl).Label.Hide();
            }
            else
            {
                ((PictureBoxAndCenteredLabel)theControl).Label.Show();
            }
        }
    }
}
