/*
 * Loads every file with the given extension in one folder as a Bitmap when constructed, keyed by
 * the path string Directory.GetFiles returned, and serves the images by integer or character id.
 * The lookups rebuild that key as folder + id + extension, so an image is found only when those
 * strings match exactly; otherwise the Hashtable gives null.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;

namespace TileMapViews
{
	public class TileResourceManager
	{
        protected Hashtable imageResources;
        protected string[] fileNames;
        protected string[] shortFileNames;
        
        // path to where images are kept
        protected string relativePath;
        protected string extension;

        public TileResourceManager(
            string relativePath, 
            string extension)
        {
            this.relativePath = relativePath;
            this.extension = extension;

            fileNames = Directory.GetFiles(relativePath, "*" + extension);

            imageResources = new System.Collections.Hashtable();
            shortFileNames = new string[fileNames.Length];

            for (int i = 0; i < fileNames.Length; i++)
            {
                imageResources.Add(fileNames[i], 
                    new System.Drawing.Bitmap(fileNames[i]));
                // Strips the folder prefix and the extension by length: with relativePath "tex/"
                // and ".bmp", "tex/7.bmp" gives "7", which GetImageResourceInt(7) finds again.
                shortFileNames[i] = fileNames[i].Substring(relativePath.Length,
                    fileNames[i].Length - (relativePath.Length + extension.Length));
            }            
        }

        public string[] ShortFileNames
        {
            get { return this.shortFileNames; }
        }

        public Image GetImageResourceInt(int imageID)
        {
            string key = this.relativePath + imageID.ToString() + this.extension;
            return (Image)imageResources[key];
        }        
    
        public Image GetImageResourceChar(char imageID)
        {
            string key = this.relativePath + imageID.ToString() + this.extension;
            return (Image)imageResources[key];
        }
	}
}
