/*
 * Keeps a Windows Forms image list of product pictures and reads picture files from an image
 * folder under the application's base directory. Both constructors set that folder and throw when
 * it does not exist, so every later load builds its paths on a folder that was there at
 * construction. Pictures reach the list through the fill methods, which add a fixed series of
 * files in a set order, so a picture's index follows that order. Lookups then read the list by key
 * or index, and a membership check compares pictures by their bytes.
 */
namespace ServiceTool.Data.ProductImage
{
    public class ProductImageManager
    {
		/// <summary>
		/// The list that lookups and the parameterless fill method work on; it is either created by
		/// the constructor or is the caller's own list.
		/// </summary>
		private System.Windows.Forms.ImageList productImageList;

		public System.Windows.Forms.ImageList ProductImageList
		{
			get { return productImageList; }
			private set { productImageList = value; }
		}

		/// <summary>
		/// Folder path ending in a backslash, set by both constructors; the file methods append
		/// file names to it.
		/// </summary>
		private string productImageFolder
			= string.Empty;

        [System.Obsolete]
        public ProductImageManager()
        {
			// Starts with an empty list of its own, as no list can be supplied later.
			this.productImageList = new System.Windows.Forms.ImageList();

			this.productImageFolder = System.AppDomain.CurrentDomain.BaseDirectory +
			                          "DataIn\\App\\Img\\";

            // The folder is checked only here, so if it disappears later, the failure shows up in
            // the load methods instead.
            if( !System.IO.Directory.Exists( this.productImageFolder ) )
                throw new System.IO.DirectoryNotFoundException();
        }

		/// <summary>
		/// Keeps the caller's list itself, not a copy, so images this manager adds later also
		/// appear in the caller's list.
		/// </summary>
		public ProductImageManager( System.Windows.Forms.ImageList productImageList )
		{
			this.productImageList = productImageList;

			this.productImageFolder = System.AppDomain.CurrentDomain.BaseDirectory +
			                          "DataIn\\App\\Img\\";

			if( !System.IO.Directory.Exists( this.productImageFolder ) )
				throw new System.IO.DirectoryNotFoundException();
		}

		/// <summary>
		/// Returns true at the first stored picture whose bytes match; an empty list gives false.
		/// Every stored picture is converted again on each call, so the cost grows with the list
		/// size.
		/// </summary>
		public bool ImageListContains( System.Drawing.Image productImage )
		{
			// The list hands out new copies made to its own settings, so the picture is copied the
			// same way through a list like it, and the copies are compared by their content.
			System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
			byte[] wanted;

			// Disposing the probe releases the copy it made once its bytes have been taken.
			using( System.Windows.Forms.ImageList probe = new System.Windows.Forms.ImageList() )
			{
				probe.ColorDepth = this.productImageList.ColorDepth;
				probe.ImageSize = this.productImageList.ImageSize;
				probe.TransparentColor = this.productImageList.TransparentColor;
				probe.Images.Add( productImage );
				wanted = (byte[]) converter.ConvertTo( probe.Images[0], typeof( byte[] ) );
			}

			foreach( System.Drawing.Image image in this.productImageList.Images )
			{
				// SequenceEqual needs equal lengths and equal bytes in the same order.
				if( System.Linq.Enumerable.SequenceEqual( (byte[]) converter.ConvertTo( image, typeof( byte[] ) ), wanted ) )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Gives null when no image carries that key; the fill methods add their images without
		/// keys.
		/// </summary>
		public System.Drawing.Image GetProductImage( string productImageFileName )
		{
			return this.productImageList.Images[productImageFileName];
		}

		/// <summary>
		/// An unsigned index needs only the upper bound check; with 12 images, index 11 returns the
		/// last one and 12 throws.
		/// </summary>
		public System.Drawing.Image GetProductImage( uint productImageIndex )
        {
			if( productImageIndex >= this.productImageList.Images.Count )
				throw new System.IO.DirectoryNotFoundException( "Product image index must be smaller than number of images (" +
				                                                this.productImageList.Images.Count + ")!" );

			// The cast stays within int range because the index is already below Count.
			return this.productImageList.Images[(int) productImageIndex];
        }

		/// <summary>
		/// Both bounds are checked, each with its own message; with 12 images, -1 and 12 both
		/// throw.
		/// </summary>
		public System.Drawing.Image GetProductImage( int productImageIndex )
        {
			if( productImageIndex < 0 )
				throw new System.IO.DirectoryNotFoundException( "Product image index must be >=0!" );

			if( productImageIndex >= this.productImageList.Images.Count )
				throw new System.IO.DirectoryNotFoundException( "Product image index must be smaller than number of images (" +
				                                                this.productImageList.Images.Count + ")!" );

			return this.productImageList.Images[productImageIndex];
        }

        /// <summary>
        /// Returns a new Image read from disk without adding it to the list. A null name, an empty
        /// name or a missing file raises ProductImageManagerException before any read.
        /// </summary>
        public System.Drawing.Image LoadProductImage( string productImageFileName )
        {
            if( productImageFileName == null )
                throw new ProductImageManagerException( "Product image filename must not be NULL!" );

            if( productImageFileName == string.Empty )
                throw new ProductImageManagerException( "Product image filename must not be empty!" );

            if( !System.IO.File.Exists( this.productImageFolder+"\\"+productImageFileName ) )
                throw new ProductImageManagerException( "Product image filename '" + this.productImageFolder + "\\" + productImageFileName + "' could not be found!" );

            // Image.FromFile keeps the file locked until the returned image is disposed.
            return System.Drawing.Image.FromFile( this.productImageFolder + "\\" + productImageFileName );
        }

		/// <summary>
		/// Adds twelve pictures in a fixed order, so index 0 is the symbol picture and indexes 1 to
		/// 11 are the product photos as listed. Calling it twice appends the whole series again. A
		/// missing file makes FromFile throw part way through, and the images added before it stay
		/// in the list.
		/// </summary>
		public void LoadProductImage( ref System.Windows.Forms.ImageList productImageList )
		{
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "Img.Sym.Pump.png" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "Img.Prod.Stratos.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "Img.Prod.Stratos.D.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "Img.Prod.TOP.E.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "Img.Prod.TOP.E.D.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "Img.Prod.ILE.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "Img.Prod.DLE.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "Img.Prod.IPE.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "Img.Prod.DPE.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "Img.Prod.Stratos.Giga.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "Img.Prod.Stratos.Giga.D.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "Img.Prod.SC.Panel.jpg" ) );
		}

		/// <summary>
		/// Fills this manager's own list with the same twelve files in the same order and returns
		/// that list. With the list-taking constructor, that list is the caller's.
		/// </summary>
		public System.Windows.Forms.ImageList LoadProductImage()
		{
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "\\\\Img.Sym.Pump.png" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "\\\\Img.Prod.Stratos.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "\\\\Img.Prod.Stratos.D.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "\\\\Img.Prod.TOP.E.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "\\\\Img.Prod.TOP.E.D.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "\\\\Img.Prod.ILE.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "\\\\Img.Prod.DLE.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "\\\\Img.Prod.IPE.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "\\\\Img.Prod.DPE.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "\\\\Img.Prod.Stratos.Giga.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "\\\\Img.Prod.Stratos.Giga.D.jpg" ) );
				productImageList.Images.Add( System.Drawing.Image.FromFile( this.productImageFolder + "\\\\Img.Prod.SC.Panel.jpg" ) );
			return productImageList;
		}
    }
}
