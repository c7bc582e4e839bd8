/*
 * Checks ProductImageManager from the caller's side: each test builds a manager over an ImageList,
 * loads pictures, then looks them up by index, by name or by content. Loading with no argument
 * fills the list the manager was given, while loading by file name returns one picture, so a test
 * that looks a picture up by name adds it to the list itself. Out-of-range indexes throw
 * DirectoryNotFoundException, bad file names throw ProductImageManagerException, and that
 * exception keeps its message through binary serialization.
 */
namespace ServiceTool.Data.ProductImage.Tests
{
	/// <summary>
	/// One test a job of ProductImageManager, run as a caller runs it: on the pictures and the
	/// stubs/ links in this program's output.
	/// </summary>
	public class ProductImageManagerTests
	{
		/// <summary>
		/// xUnit creates a new instance of the test class for each test, so every test starts with
		/// its own empty list.
		/// </summary>
		private readonly System.Windows.Forms.ImageList productImageList = new System.Windows.Forms.ImageList();

		[Xunit.Fact]
		public void LoadProductImageFillsTheCallersListOnEachCall()
		{
			ProductImageManager productImageManager = new ProductImageManager( this.productImageList );

			Xunit.Assert.Same( this.productImageList, productImageManager.LoadProductImage() );
			// The returned list is the one passed to the constructor, not a copy.
			Xunit.Assert.Equal( 12, this.productImageList.Images.Count );

			productImageManager.LoadProductImage();
			// A second load appends rather than replaces: 12 + 12 = 24.
			Xunit.Assert.Equal( 24, this.productImageList.Images.Count );
		}

		[Xunit.Fact]
		public void ObsoleteConstructorFillsThePassedList()
		{
			System.Windows.Forms.ImageList passedList = new System.Windows.Forms.ImageList();
#pragma warning disable 612
			// This constructor takes no list, so the list arrives by reference on the load call
			// instead.
			new ProductImageManager().LoadProductImage( ref passedList );
#pragma warning restore 612

			Xunit.Assert.Equal( 12, passedList.Images.Count );
		}

		[Xunit.Fact]
		public void LoadProductImageByNameLoadsThePictureOrThrows()
		{
			ProductImageManager productImageManager = new ProductImageManager( this.productImageList );

			using( System.Drawing.Image productImage = productImageManager.LoadProductImage( "Img.Prod.ILE.jpg" ) )
				Xunit.Assert.Equal( 16, productImage.Width );

			Xunit.Assert.Equal( "Product image filename must not be NULL!",
			                    Xunit.Assert.Throws<ProductImageManagerException>( () => productImageManager.LoadProductImage( null ) ).Message );
			Xunit.Assert.Equal( "Product image filename must not be empty!",
			                    Xunit.Assert.Throws<ProductImageManagerException>( () => productImageManager.LoadProductImage( "" ) ).Message );
			// The message quotes the full path, with a doubled separator before the file name.
			Xunit.Assert.EndsWith( "DataIn\\App\\Img\\\\nope.jpg' could not be found!",
			                       Xunit.Assert.Throws<ProductImageManagerException>( () => productImageManager.LoadProductImage( "nope.jpg" ) ).Message );
		}

		[Xunit.Fact]
		public void GetProductImageByIndexChecksTheBounds()
		{
			ProductImageManager productImageManager = new ProductImageManager( this.productImageList );

			// Nothing is loaded yet, so even index 0 of the unsigned overload throws.
			Xunit.Assert.Throws<System.IO.DirectoryNotFoundException>( () => productImageManager.GetProductImage( 0u ) );

			productImageManager.LoadProductImage();
			Xunit.Assert.NotNull( productImageManager.GetProductImage( 11 ) );
			Xunit.Assert.NotNull( productImageManager.GetProductImage( 11u ) );

			// With 12 pictures loaded the valid indexes are 0 to 11, and the signed and unsigned
			// overloads report 12 with the same message.
			string tooLarge = "Product image index must be smaller than number of images (12)!";
			Xunit.Assert.Equal( "Product image index must be >=0!",
			                    Xunit.Assert.Throws<System.IO.DirectoryNotFoundException>( () => productImageManager.GetProductImage( -1 ) ).Message );
			Xunit.Assert.Equal( tooLarge,
			                    Xunit.Assert.Throws<System.IO.DirectoryNotFoundException>( () => productImageManager.GetProductImage( 12 ) ).Message );
			Xunit.Assert.Equal( tooLarge,
			                    Xunit.Assert.Throws<System.IO.DirectoryNotFoundException>( () => productImageManager.GetProductImage( 12u ) ).Message );
		}

		[Xunit.Fact]
		public void GetProductImageByNameFindsAnAddedPicture()
		{
			ProductImageManager productImageManager = new ProductImageManager( this.productImageList );

			this.productImageList.Images.Add( "Img.Prod.ILE.jpg", productImageManager.LoadProductImage( "Img.Prod.ILE.jpg" ) );

			Xunit.Assert.NotNull( productImageManager.GetProductImage( "Img.Prod.ILE.jpg" ) );
			// An unknown name gives null, unlike an unknown index, which throws.
			Xunit.Assert.Null( productImageManager.GetProductImage( "nope.jpg" ) );
		}

		[Xunit.Fact]
		public void ImageListContainsFindsALoadedPictureByItsContent()
		{
			ProductImageManager productImageManager = new ProductImageManager( this.productImageList );

			productImageManager.LoadProductImage();

			// This picture is a new object read from the file, not the instance held in the list,
			// so the match cannot rest on reference identity.
			using( System.Drawing.Image productImage = productImageManager.LoadProductImage( "Img.Prod.ILE.jpg" ) )
				Xunit.Assert.True( productImageManager.ImageListContains( productImage ) );
			// A blank bitmap of the same 16-pixel width does not match.
			Xunit.Assert.False( productImageManager.ImageListContains( new System.Drawing.Bitmap( 16, 16 ) ) );
		}

		[Xunit.Fact]
		public void ExceptionKeepsItsMessageThroughSerialization()
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

			using( System.IO.MemoryStream stream = new System.IO.MemoryStream() )
			{
				formatter.Serialize( stream, new ProductImageManagerException( "Product image filename must not be empty!" ) );
				// Rewinds the stream so that Deserialize reads from the start.
				stream.Position = 0;

				Xunit.Assert.Equal( "Product image filename must not be empty!",
				                    ( (System.Exception) formatter.Deserialize( stream ) ).Message );
			}
		}
	}
}
